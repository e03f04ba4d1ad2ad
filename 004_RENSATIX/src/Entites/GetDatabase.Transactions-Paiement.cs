/*
 * Reads customer payments from MySQL and turns each row into a Transaction.Paiement. The rows come
 * from payment headers (transactions_paiement) joined to their detail lines
 * (transactions_paiement_detail), and one query also adds sample payments from
 * echantillons_paiement. Every method follows the same steps: create a Connexion, take its
 * MySqlCommande, add a typed parameter, set the SQL, open the connection, read columns by ordinal,
 * then close the connection and clear the parameters before returning. Column positions in each
 * select list are tied to the ordinal reads and to the positional constructor arguments, so a
 * column added or moved in the SQL must be matched in the reads. Nullable columns become 0, false,
 * an empty string or null before construction, and the remaining columns are read directly.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites {

    public partial class GetDatabase {

        public partial class PaiementClient {

            #region "Transfert Acomba"

            /// <summary>
            /// Returns one Paiement per open detail line of the customer, combining the line's own
            /// amounts with its header's data, or an empty list when nothing matches.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementNonTransfereParClient(Int32 idClient) {

                // The using block disposes the Connexion even when the query throws, but in that
                // case the Close and Parameters.Clear calls below are skipped.
                using (Connexion connexion = new Connexion()) {

                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;

                    // The join itself filters on cancelled (annule is null), on not yet
                    // transferred (dtl.numero_acomba is null) and on the customer, so only open
                    // payment lines of that customer come back, one row per detail line.
                    cmd.CommandText = "select dtl.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, dtl.montant, dtl.used_amount, dtl.escompte, dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail from transactions_paiement_detail as dtl " +
                                        "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and dtl.numero_acomba is null and p.idclient = @idClient;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Paiement> data = new List<Transaction.Paiement>();

                    while (reader.Read()) {

                        // idtransaction and idfacture belong to the detail line and can be null,
                        // in which case they become 0.
                        Int32 idTransaction = 0;
                        if (!reader.IsDBNull(4)) { idTransaction = reader.GetInt32(4); }

                        Int32 idFacture = 0;
                        if (!reader.IsDBNull(5)) { idFacture = reader.GetInt32(5); }

                        Boolean annule = false;
                        // The join keeps only rows where p.annule is null, so this branch is never
                        // taken here and annule is always false; the check matches the other
                        // readers.
                        if (!reader.IsDBNull(8)) { annule = Convert.ToBoolean(reader.GetInt16(8)); }

                        Decimal usedAmount = 0;
                        if (!reader.IsDBNull(11)) { usedAmount = reader.GetDecimal(11); }

                        Decimal escompte = 0;
                        if (!reader.IsDBNull(12)) { escompte = reader.GetDecimal(12); }

                        // The join also requires numero_acomba to be null, so numAcom stays an
                        // empty string for every row this method returns.
                        String numAcom = string.Empty;
                        if (!reader.IsDBNull(13)) { numAcom = reader.GetString(13); }

                        Int32 idCheque = 0;
                        if (!reader.IsDBNull(14)) { idCheque = reader.GetInt32(14); }

                        // description stays null rather than becoming an empty string, unlike
                        // numAcom.
                        String description = null;
                        if (!reader.IsDBNull(18)) { description = reader.GetString(18); }

                        // A missing exchange_rate stays null instead of becoming 0, so the object
                        // can tell a missing rate from a rate of zero.
                        decimal? exRate = null;
                        if (!reader.IsDBNull(19)) { exRate = reader.GetDecimal(19); }

                        // Ordinals 0, 1, 2, 3, 6, 7, 9, 10, 15, 16, 17, 20, 21 and 22 are read
                        // without a null check, so a null in any of them makes the Get call throw
                        // out of the method. Column 16 is cast to Transaction.Paiement.Type, and
                        // columns 20 and 21 become true for any non-zero value.
                        data.Add(new Transaction.Paiement(
                            reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), idTransaction, idFacture, reader.GetInt32(6), reader.GetInt32(7), annule,
                            reader.GetDateTime(9), reader.GetDecimal(10), usedAmount, escompte, numAcom, idCheque, reader.GetInt32(15), (Transaction.Paiement.Type)reader.GetInt16(16),
                            reader.GetInt32(17), description, exRate, Convert.ToBoolean(reader.GetInt16(20)), Convert.ToBoolean(reader.GetInt16(21)), reader.GetInt32(22)));
                    }

                    cmd.Connection.Close();
                    // Clearing removes @idClient from the command, so a later Add of the same name
                    // on this command does not meet a leftover parameter.
                    cmd.Parameters.Clear();

                    return data;
                }
            }

            /// <summary>
            /// Collects every open payment line dated up to a given day, from regular payments and
            /// from sample payments. The result holds one entry per regular detail line and one per
            /// untransferred sample payment.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementPourMAJ(DateTime date) {

                using (Connexion connexion = new Connexion()) {

                    MySqlCommand cmd = connexion.MySqlCommande;

                    // Both sides of the comparison are also wrapped in date() in the SQL, so the
                    // time of day is ignored. With @date set to a given day, a payment at 23:59
                    // that day is kept and one at 00:01 the next day is not.
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date;

                    // Both selects of the union all must keep the same 24 columns in the same
                    // order. Regular rows are lines that are not cancelled and have no
                    // numero_acomba; sample rows have transfere = 0. Column 22 is a literal marker
                    // read as Transaction.Paiement.Module: 0 for regular rows, 1 for samples.
                    // Sample rows fill the columns they lack with 0 or null: idechantillons takes
                    // the numero slot, facture_acomba takes the numero_acomba slot, and the detail
                    // id is 0.
                    cmd.CommandText = "SELECT dtl.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, dtl.montant, dtl.used_amount, dtl.escompte, dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, 0, dtl.idtransactions_paiement_detail " +
                                        "FROM transactions_paiement_detail as dtl " +
                                        "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and dtl.numero_acomba is null and date(p.date) <= date(@date) " +
                                        "union all " +
                                        "select p.idechantillons_paiement, p.idechantillons, e.idclient, p.idrecevable, 0, 0, p.idmode_paiement, p.idsuccursale, null, p.date, p.montant, null, null, p.facture_acomba, null, p.idusager, 0, p.idperiode, null, null, p.impact_au_gl, p.inscrit_au_gl, 1, 0 " +
                                        "from echantillons_paiement as p join echantillons as e on e.idechantillons = p.idechantillons where p.transfere = 0 and date(p.date) <= date(@date);";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Paiement> data = new List<Transaction.Paiement>();

                    while (reader.Read()) {

                        Int32 idTransaction = 0;
                        if (!reader.IsDBNull(4)) { idTransaction = reader.GetInt32(4); }

                        Int32 idFacture = 0;
                        if (!reader.IsDBNull(5)) { idFacture = reader.GetInt32(5); }

                        Boolean annule = false;
                        if (!reader.IsDBNull(8)) { annule = Convert.ToBoolean(reader.GetInt16(8)); }

                        // Column 11 is used_amount, so despite its name montant holds the used
                        // amount and fills the same argument slot as usedAmount in the other
                        // readers; the line amount comes from column 10. Sample rows give null
                        // here, so montant is 0 for them.
                        Decimal montant = 0;
                        if (!reader.IsDBNull(11)) { montant = reader.GetDecimal(11); }

                        Decimal escompte = 0;
                        if (!reader.IsDBNull(12)) { escompte = reader.GetDecimal(12); }

                        // For sample rows this column is facture_acomba, so a sample payment
                        // carries its facture_acomba value here.
                        String numAcom = string.Empty;
                        if (!reader.IsDBNull(13)) { numAcom = reader.GetString(13); }

                        Int32 idCheque = 0;
                        if (!reader.IsDBNull(14)) { idCheque = reader.GetInt32(14); }

                        String description = null;
                        if (!reader.IsDBNull(18)) { description = reader.GetString(18); }

                        decimal? exRate = null;
                        if (!reader.IsDBNull(19)) { exRate = reader.GetDecimal(19); }

                        // This constructor overload takes the module from column 22 before the
                        // detail id in column 23. A sample row therefore gets module 1, detail id
                        // 0 and type 0, the literal cast to Transaction.Paiement.Type.
                        data.Add(new Transaction.Paiement(
                            reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), idTransaction, idFacture, reader.GetInt32(6), reader.GetInt32(7), annule,
                            reader.GetDateTime(9), reader.GetDecimal(10), montant, escompte, numAcom, idCheque, reader.GetInt32(15), (Transaction.Paiement.Type)reader.GetInt16(16),
                            reader.GetInt32(17), description, exRate, Convert.ToBoolean(reader.GetInt16(20)), Convert.ToBoolean(reader.GetInt16(21)), (Transaction.Paiement.Module)reader.GetInt16(22), reader.GetInt32(23)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return data;
                }
            }

            /// <summary>
            /// Gère les paiements qui ne sont pas séparés en deux paiements pour la transaction :
            /// Un montant à paye et l'autre à recevoir.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementPourImpMAJ(DateTime date) {

                using (Connexion connexion = new Connexion()) {

                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date;

                    // The final order by applies to the whole union, so rows from both parts are
                    // sorted together on the Ref column named in the first select.
                    cmd.CommandText = "SELECT e.*, 0, t.reference Ref FROM transactions_paiement as e join transactions as t on t.idtransactions = e.idtransaction where e.numero_acomba is null and e.annule is null and date(e.date) <= date(@date) " +
                                      "union all " +
                                      "select idechantillons_paiement, idechantillons Ref, null, idmode_paiement, idsuccursale, null, date, montant, null, null, null, null, idusager, 1, 0 from echantillons_paiement where transfere = 0 and date(date) <= date(@date) order by Ref;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Paiement> data = new List<Transaction.Paiement>();

                    while (reader.Read()) {

                        Int32 idMode = 0;
                        if (!reader.IsDBNull(2)) { idMode = reader.GetInt32(2); }

                        Boolean annule = false;
                        if (!reader.IsDBNull(5)) { annule = Convert.ToBoolean(reader.GetInt16(5)); }

                        Decimal montant = 0;
                        if (!reader.IsDBNull(8)) { montant = reader.GetDecimal(8); }

                        Decimal escompte = 0;
                        if (!reader.IsDBNull(9)) { escompte = reader.GetDecimal(9); }

                        String numAcom = string.Empty;
                        if (!reader.IsDBNull(10)) { numAcom = reader.GetString(10); }

                        Int32 idCheque = 0;
                        if (!reader.IsDBNull(11)) { idCheque = reader.GetInt32(11); }
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return data;
                }
            }

            #endregion

            #region "Sous-objets"

            /// <summary>
            /// Récupère la liste de paiement avec montant flottant pour une facture
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementFlottantParFacture(Int32 idFact) {

                using (Connexion connexion = new Connexion()) {

                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;

                    // A detail line qualifies while its used amount, with null counted as 0, is
                    // below the absolute value of its amount. For example, a line of -150 with 100
                    // used is returned, and one with 150 used is not. The join leaves out
                    // cancelled payments, and unlike the transfer queries there is no filter on
                    // numero_acomba.
                    cmd.CommandText = "SELECT p.idpaiement, dtl.numero_acomba, dtl.used_amount, p.escompte, dtl.idtransactions_paiement_detail from transactions_paiement_detail as dtl " +
                                        "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where ifnull(dtl.used_amount, 0) < abs(dtl.montant) and dtl.idfacture = @idFact;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Paiement> data = new List<Transaction.Paiement>();

                    while (reader.Read()) {

                        String numAcomb = string.Empty;
                        if (!reader.IsDBNull(1)) { numAcomb = reader.GetString(1); }

                        //Le montant reçu
                        Decimal usedAmount = 0;
                        if (!reader.IsDBNull(2)) { usedAmount = reader.GetDecimal(2); }

                        //L'escompte reçu
                        Decimal escompte = 0;
                        // escompte comes from the payment header (p.escompte), not from the detail
                        // line, so every line of one payment reports the same discount.
                        if (!reader.IsDBNull(3)) { escompte = reader.GetDecimal(3); }

                        // The short constructor is filled from only five values: payment id,
                        // numero_acomba, used amount, discount and detail line id.
                        data.Add(new Transaction.Paiement(reader.GetInt32(0), numAcomb, usedAmount, escompte, reader.GetInt32(4)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return data;
                }
            }

            /// <summary>
            /// Récupère le paiement par son numéro acomba
            /// </summary>
            public Transaction.Paiement GetPaiementParNumeroAcomba(String numAcomba) {

                using (Connexion connexion = new Connexion()) {

                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@numAcom", MySqlDbType.String).Value = numAcomba;

                    // sum() without a group by folds every matching detail line, across all
                    // payments, into a single row; lines of 60 and 40 give a montant of 100. The
                    // other detail columns (idtransaction, idfacture, used_amount and the detail
                    // id) come from one of those lines, not from a total. Cancelled payments are
                    // not excluded.
                    cmd.CommandText = "select p.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, sum(dtl.montant), dtl.used_amount, sum(dtl.escompte), dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail from transactions_paiement_detail as dtl " +
                                        "join transactions_paiement as p on p.idpaiement = dtl.idpaiement where dtl.numero_acomba = @numAcom;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    Transaction.Paiement paiement = null;

                    // Only the first row is read, and the method returns null when nothing is
                    // read or when no detail line matched.
                    if (reader.Read() && !reader.IsDBNull(0)) {

                        // This point is reached only when at least one detail line matched, so
                        // column 0 holds a real payment id.
                        Int32 idTransaction = 0;
                        if (!reader.IsDBNull(4)) { idTransaction = reader.GetInt32(4); }

                        Int32 idFacture = 0;
                        if (!reader.IsDBNull(5)) { idFacture = reader.GetInt32(5); }

                        Boolean annule = false;
                        if (!reader.IsDBNull(8)) { annule = Convert.ToBoolean(reader.GetInt16(8)); }

                        Decimal usedAmount = 0;
                        if (!reader.IsDBNull(11)) { usedAmount = reader.GetDecimal(11); }

                        Decimal escompte = 0;
                        if (!reader.IsDBNull(12)) { escompte = reader.GetDecimal(12); }

                        String numAcom = string.Empty;
                        if (!reader.IsDBNull(13)) { numAcom = reader.GetString(13); }

                        Int32 idCheque = 0;
                        if (!reader.IsDBNull(14)) { idCheque = reader.GetInt32(14); }

                        String description = null;
                        if (!reader.IsDBNull(18)) { description = reader.GetString(18); }

                        decimal? exRate = null;
                        if (!reader.IsDBNull(19)) { exRate = reader.GetDecimal(19); }

                        paiement = new Transaction.Paiement(
                            reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), idTransaction, idFacture, reader.GetInt32(6), reader.GetInt32(7), annule,
                            reader.GetDateTime(9), reader.GetDecimal(10), usedAmount, escompte, numAcom, idCheque, reader.GetInt32(15), (Transaction.Paiement.Type)reader.GetInt16(16),
                            reader.GetInt32(17), description, exRate, Convert.ToBoolean(reader.GetInt16(20)), Convert.ToBoolean(reader.GetInt16(21)), reader.GetInt32(22));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return paiement;
                }
            }

            /// <summary>
            /// Loads one payment by id. database and address are passed unchanged to the Connexion
            /// constructor, which lets the caller read from another database or server.
            /// </summary>
            public Transaction.Paiement GetPaiementParId(Int32 idPmt, string database = null, string address = null) {

                using (Connexion connexion = new Connexion(database, address)) {

                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idPmt;

                    // group by p.idpaiement collapses the payment's detail lines into one row.
                    // montant and escompte are summed over those lines (60 and 40 give 100), while
                    // idtransaction, idfacture, used_amount, numero_acomba and the detail id come
                    // from one line only. Because of the inner join, a payment with no detail line
                    // yields no row, and the method then returns null. Cancelled payments are
                    // returned too, with their annule value read into the object.
                    cmd.CommandText = "select p.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, sum(dtl.montant), dtl.used_amount, sum(dtl.escompte), dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail, p.renverser, p.numero_cheque, p.id_terminal_paiement,p.trn_id_globalpayment,p.nom_carte_terminal from transactions_paiement as p " +
                                        "join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement where p.idpaiement = @id group by p.idpaiement;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    Transaction.Paiement paiement = null;

                    // Unlike the single-row aggregate in GetPaiementParNumeroAcomba, a grouped
                    // query with no match returns no row at all, so Read alone decides whether a
                    // payment is built.
                    if (reader.Read()) {
                        
                        Int32 idTransaction = 0;
                        if (!reader.IsDBNull(4)) { idTransaction = reader.GetInt32(4); }

                        Int32 idFacture = 0;
                        if (!reader.IsDBNull(5)) { idFacture = reader.GetInt32(5); }

                        Boolean annule = false;
                        if (!reader.IsDBNull(8)) { annule = Convert.ToBoolean(reader.GetInt16(8)); }

                        Decimal usedAmount = 0;
                        if (!reader.IsDBNull(11)) { usedAmount = reader.GetDecimal(11); }

                        Decimal escompte = 0;
                        if (!reader.IsDBNull(12)) { escompte = reader.GetDecimal(12); }

                        String numAcom = string.Empty;
                        if (!reader.IsDBNull(13)) { numAcom = reader.GetString(13); }

                        Int32 idCheque = 0;
                        if (!reader.IsDBNull(14)) { idCheque = reader.GetInt32(14); }

                        String description = null;
                        if (!reader.IsDBNull(18)) { description = reader.GetString(18); }

                        decimal? exRate = null;
                        if (!reader.IsDBNull(19)) { exRate = reader.GetDecimal(19); }


                        paiement = new Transaction.Paiement(
                            reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), idTransaction, idFacture, reader.GetInt32(6), reader.GetInt32(7), annule,
                            reader.GetDateTime(9), reader.GetDecimal(10), usedAmount, escompte, numAcom, idCheque, reader.GetInt32(15), (Transaction.Paiement.Type)reader.GetInt16(16),
                            reader.GetInt32(17), description, exRate, Convert.ToBoolean(reader.GetInt16(20)), Convert.ToBoolean(reader.GetInt16(21)), reader.GetInt32(22));

                        // renverser is read without a null check, so a null there throws. Columns
                        // 24 to 27 are optional, and when one is null its property keeps whatever
                        // value the constructor gave it.
                        paiement.Renverser = Convert.ToBoolean(reader.GetInt16(23));

                        if (!reader.IsDBNull(24)) { paiement.NumeroCheque = reader.GetInt32(24); }

                        if (!reader.IsDBNull(25)) { paiement.IdTerminalPaiement = reader.GetInt32(25); }
    
                        if (!reader.IsDBNull(26)) { paiement.TRN_ID_GlobalPayment = reader.GetString(26); }
    
                        if (!reader.IsDBNull(27)) { paiement.NomCarteTerminal = reader.GetString(27); }

                }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return paiement;
                }
            }

            /// <summary>
            /// Builds the payment exactly as GetPaiementParId does, including the summed amounts
            /// and the optional terminal columns, but searches on p.numero.
            /// </summary>
            public Transaction.Paiement GetPaiementParNumero(Int32 num) {

                using (Connexion connexion = new Connexion()) {

                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = num;

                    // Grouping is by p.idpaiement, not by numero, so when several payments share a
                    // numero there is one row per payment. Only the first row read is returned, in
                    // no set order.
                    cmd.CommandText = "select p.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, sum(dtl.montant), dtl.used_amount, sum(dtl.escompte), dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail, p.renverser, p.numero_cheque, p.id_terminal_paiement,p.trn_id_globalpayment,p.nom_carte_terminal from transactions_paiement as p " +
                                        "join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement where p.numero = @num group by p.idpaiement;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    Transaction.Paiement paiement = null;

                    if (reader.Read()) {

                        Int32 idTransaction = 0;
                        if (!reader.IsDBNull(4)) { idTransaction = reader.GetInt32(4); }

                        Int32 idFacture = 0;
                        if (!reader.IsDBNull(5)) { idFacture = reader.GetInt32(5); }

                        Boolean annule = false;
                        if (!reader.IsDBNull(8)) { annule = Convert.ToBoolean(reader.GetInt16(8)); }

                        Decimal usedAmount = 0;
                        if (!reader.IsDBNull(11)) { usedAmount = reader.GetDecimal(11); }

                        Decimal escompte = 0;
                        if (!reader.IsDBNull(12)) { escompte = reader.GetDecimal(12); }

                        String numAcom = string.Empty;
                        if (!reader.IsDBNull(13)) { numAcom = reader.GetString(13); }

                        Int32 idCheque = 0;
                        if (!reader.IsDBNull(14)) { idCheque = reader.GetInt32(14); }

                        String description = null;
                        if (!reader.IsDBNull(18)) { description = reader.GetString(18); }

                        decimal? exRate = null;
                        if (!reader.IsDBNull(19)) { exRate = reader.GetDecimal(19); }

                        paiement = new Transaction.Paiement(
                            reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), idTransaction, idFacture, reader.GetInt32(6), reader.GetInt32(7), annule,
                            reader.GetDateTime(9), reader.GetDecimal(10), usedAmount, escompte, numAcom, idCheque, reader.GetInt32(15), (Transaction.Paiement.Type)reader.GetInt16(16),
                            reader.GetInt32(17), description, exRate, Convert.ToBoolean(reader.GetInt16(20)), Convert.ToBoolean(reader.GetInt16(21)), reader.GetInt32(22));

                        paiement.Renverser = Convert.ToBoolean(reader.GetInt16(23));

                        if (!reader.IsDBNull(24)) { paiement.NumeroCheque = reader.GetInt32(24); }

                        if (!reader.IsDBNull(25)) { paiement.IdTerminalPaiement = reader.GetInt32(25); }

                        if (!reader.IsDBNull(26)) { paiement.TRN_ID_GlobalPayment = reader.GetString(26); }

                        if (!reader.IsDBNull(27)) { paiement.NomCarteTerminal = reader.GetString(27); }

                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Returns null when no payment has this numero or when the matching payment
                    // has no detail line.
                    return paiement;
                }
            }

            #endregion
        }
    }
}
