/*
 * Reads and updates customer payments, their detail lines, their GL lines, deposit settlements,
 * destroyed-payment records and user reminders in MySQL. Each query method opens its own
 * Connexion, takes the MySqlCommand it exposes, adds typed parameters, sets the SQL, opens the
 * connection, runs it, maps reader columns by position into Transaction objects, then closes the
 * connection and, in most methods, clears the parameters. Methods share no state, so they can be
 * called in any order. Several queries filter on inscrit_au_gl = 0 and only touch payments whose
 * flag is still 0.
 */
using Google.Api.Gax.ResourceNames;
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class PaiementClient
        {
            /// <summary>
            /// Returns two day totals of amount plus discount for payments that have a client, no
            /// numero_acomba and no Annule value. Index 0 sums payments tied to an invoice; index 1
            /// sums those with no invoice. For example, a qualifying payment whose invoice line has
            /// montant 100 and escompte 5 adds 105 to index 0, and one with no invoice, montant 50
            /// and a null escompte, adds 50 to index 1.
            /// </summary>
            public decimal[] GetTotalRecevableATransfererParJour(DateTime date, int idSucc)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date;

                    // An idSucc of 0 or less means every branch, so the parameter is bound only
                    // when the matching filter is appended below.
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // Each outer row runs two scalar subqueries on the same payment id: one for
                    // lines with an invoice id above 0, one for lines with a null invoice id. The
                    // trailing space lets the branch filter be appended directly.
                    cmd.CommandText = "SELECT (select cast(r.montant + ifnull(r.escompte, 0) as decimal(9, 2)) from transactions_paiement as r where r.idpaiement = e.idpaiement and r.idfacture is not null and r.idfacture > 0 group by r.idpaiement), (select cast(r.montant + ifnull(r.escompte, 0) as decimal(9, 2)) from transactions_paiement as r where r.idpaiement = e.idpaiement and r.idfacture is null) from transactions_paiement as e where e.numero_acomba is null and e.Annule is null and date(e.date) = date(@date) and e.idclient > 0 ";
                    
                    if (idSucc > 0)
                        cmd.CommandText += "and idsuccursale = @idSucc";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Both totals start at 0, so a day with no matching payments returns {0, 0}
                    // rather than null.
                    decimal[] retour = new decimal[2];
                    while (reader.Read())
                    {
                        // A subquery that finds no line yields NULL, and skipping it here keeps
                        // that row from adding anything to the total.
                        if (!reader.IsDBNull(0))
                            retour[0] += reader.GetDecimal(0);

                        if (!reader.IsDBNull(1))
                            retour[1] += reader.GetDecimal(1);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Detaches an invoice from every payment that referenced it and removes the deposit
            /// settlements built on those payment lines.
            /// </summary>
            public void RetirerFactureDesPaiements(int idFact)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;

                    // The four statements run in one batch and their order matters. Both deletes
                    // find their rows through detail lines whose idfacture is still @idFact, so
                    // the final update that nulls idfacture must come last, or they would match
                    // nothing. Deposit detail rows are deleted before their deposit headers
                    // because they are reached through those headers.
                    cmd.CommandText = @"update transactions_paiement as p 
                                        join transactions_paiement_detail as dtl
                                        on dtl.idpaiement = p.idpaiement 
                                        and dtl.idfacture = @idFact
                                        set p.type = 0;

                                        delete dtl from transactions_reglement_depot_detail as dtl
                                        join transactions_reglement_depot as d
                                        on d.idtransactions_reglement_depot = dtl.idreglement_depot
                                        join transactions_paiement_detail as dtl2
                                        on dtl2.idtransactions_paiement_detail = d.idpaiement_detail
                                        and dtl2.idfacture = @idFact;

                                        delete d from transactions_reglement_depot as d
                                        join transactions_paiement_detail as dtl
                                        on dtl.idtransactions_paiement_detail = d.idpaiement_detail
                                        and dtl.idfacture = @idFact;

                                        update transactions_paiement_detail set idfacture = null, idinscription_client = null where idfacture = @idFact;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Moves payments to another client. It matches payments that have a detail line for
            /// the given transaction and still have inscrit_au_gl = 0. database and address go
            /// straight to the Connexion constructor, while most other methods use Connexion(true).
            /// </summary>
            public void UpdateClientParTransaction(int idTransac, int idClient, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;

                    cmd.CommandText = @"update transactions_paiement as pmt 
                    join transactions_paiement_detail as dtl 
                    on dtl.idpaiement = pmt.idpaiement and dtl.idtransaction = @idTransac set pmt.idclient = @idClient where pmt.inscrit_au_gl = 0;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Lists the detail lines of one payment. Each line also carries the exchange rate of
            /// its linked inscription_client row.
            /// </summary>
            public List<Transaction.Paiement.Detail> GetLstDetailPaiement(int idPmt, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;

                    // dtl.* is read by position, so columns 0 to 8 follow the table's column order
                    // and ins.exchange_rate lands at index 9. Adding or reordering columns in
                    // transactions_paiement_detail shifts every index below.
                    cmd.CommandText = "select dtl.*, ins.exchange_rate from transactions_paiement_detail as dtl left join inscription_client as ins on ins.idinscription_client = dtl.idinscription_client where dtl.idpaiement = @idPmt;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Paiement.Detail> retour = new List<Transaction.Paiement.Detail>();
                    while (reader.Read())
                    {
                        // Columns 2, 3, 4 and 6 are nullable and stay null. A missing reference
                        // becomes an empty string, and a missing exchange rate in column 8 becomes
                        // 0.
                        int? editionCheque = null;
                        if (!reader.IsDBNull(2))
                            editionCheque = reader.GetInt32(2);

                        int? operationCompte = null;
                        if (!reader.IsDBNull(3))
                            operationCompte = reader.GetInt32(3);

                        int? typePaiement = null;
                        if (!reader.IsDBNull(4))
                            typePaiement = reader.GetInt32(4);

                        decimal? escompte = null;
                        if (!reader.IsDBNull(6))
                            escompte = reader.GetDecimal(6);

                        string reference = string.Empty;
                        if (!reader.IsDBNull(7))
                            reference = reader.GetString(7);

                        decimal exchangeRateOperationCompte = 0;
                        if (!reader.IsDBNull(8))
                            exchangeRateOperationCompte = reader.GetDecimal(8);

                        var dtl = new Transaction.Paiement.Detail(reader.GetInt32(0), reader.GetInt32(1), editionCheque, operationCompte, typePaiement, reader.GetDecimal(5), escompte, reference, exchangeRateOperationCompte);
                        // The left join leaves column 9 null when the line has no
                        // inscription_client, and ExchangeRateFacture is then left unset.
                        if (!reader.IsDBNull(9))
                            dtl.ExchangeRateFacture = reader.GetDecimal(9);

                        retour.Add(dtl);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Uses the same positional mapping as GetLstDetailPaiement but without the inscription
            /// join. ExchangeRateFacture is therefore never set on these details.
            /// </summary>
            public List<Transaction.Paiement.Detail> GetLstDetailPaiementParInscriptionClient(int idInscriptionClient)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idInscriptionClient;

                    cmd.CommandText = "select * from transactions_paiement_detail where idinscription_client = @idIns;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Paiement.Detail> retour = new List<Transaction.Paiement.Detail>();
                    while (reader.Read())
                    {
                        int? editionCheque = null;
                        if (!reader.IsDBNull(2))
                            editionCheque = reader.GetInt32(2);

                        int? operationCompte = null;
                        if (!reader.IsDBNull(3))
                            operationCompte = reader.GetInt32(3);

                        int? typePaiement = null;
                        if (!reader.IsDBNull(4))
                            typePaiement = reader.GetInt32(4);

                        decimal? escompte = null;
                        if (!reader.IsDBNull(6))
                            escompte = reader.GetDecimal(6);

                        string reference = string.Empty;
                        if (!reader.IsDBNull(7))
                            reference = reader.GetString(7);

                        decimal exchangeRateOperationCompte = 0;
                        if (!reader.IsDBNull(8))
                            exchangeRateOperationCompte = reader.GetDecimal(8);

                        retour.Add(new Transaction.Paiement.Detail(reader.GetInt32(0), reader.GetInt32(1), editionCheque, operationCompte, typePaiement, reader.GetDecimal(5), escompte, reference, exchangeRateOperationCompte));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Collects the GL lines of every payment detail tied to the invoice. Payments already
            /// marked inscrit_au_gl are excluded by the join condition.
            /// </summary>
            public List<Transaction.Paiement.GL> GetLstGLsParFacture(int idFacture)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;

                    cmd.CommandText = "select gl.* from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.inscrit_au_gl = 0 join transactions_paiement_gl as gl on gl.idpaiement_detail = dtl.idtransactions_paiement_detail where dtl.idfacture = @idFact;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Paiement.GL> retour = new List<Transaction.Paiement.GL>();
                    // Column 6 is a small integer cast directly to DebitCredit, so stored values
                    // must match that enum. Column 7 becomes true for any nonzero value.
                    while (reader.Read())
                        retour.Add(new Transaction.Paiement.GL(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetDecimal(5), (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)reader.GetInt16(6), Convert.ToBoolean(reader.GetInt16(7))));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Returns every GL line stored for the payment, whatever its inscrit_au_gl state,
            /// mapped the same way as GetLstGLsParFacture.
            /// </summary>
            public List<Transaction.Paiement.GL> GetLstGLsParPaiement(int idPaiement)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPaiement;

                    cmd.CommandText = "select * from transactions_paiement_gl where idpaiement = @idPmt;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Paiement.GL> retour = new List<Transaction.Paiement.GL>();
                    while (reader.Read())
                    {
                        Transaction.Paiement.GL gl = new Transaction.Paiement.GL(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt16(4), reader.GetDecimal(5), (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)reader.GetInt16(6), Convert.ToBoolean(reader.GetInt16(7)));
                        retour.Add(gl);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Returns null when no settlement has that id. Only the first row is read.
            /// </summary>
            public Transaction.ReglementDepot GetReglementParId(int idReglement)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@idReg", MySqlDbType.Int32).Value = idReglement;

                    cmd.CommandText = "select * from transactions_reglement_depot where idtransactions_reglement_depot = @idReg;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    Transaction.ReglementDepot retour = null;
                    if (reader.Read())
                        retour = new Transaction.ReglementDepot(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetDateTime(6), Convert.ToBoolean(reader.GetInt16(7)), Convert.ToBoolean(reader.GetInt16(8)), reader.GetInt32(9));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Looks the settlement up through its payment detail line. It returns null when none
            /// exists, and only the first match if several share the line.
            /// </summary>
            public Transaction.ReglementDepot GetReglementParIdDetailPaiement(int idDtlPmt)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idDtlPmt;

                    cmd.CommandText = "select * from transactions_reglement_depot where idpaiement_detail = @id;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    Transaction.ReglementDepot retour = null;
                    if (reader.Read())
                        retour = new Transaction.ReglementDepot(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetDateTime(6), Convert.ToBoolean(reader.GetInt16(7)), Convert.ToBoolean(reader.GetInt16(8)), reader.GetInt32(9));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Joins on the payment id, not on the detail line. It reports true when any deposit
            /// settlement exists for any payment that has at least one line on the invoice, even if
            /// the settlement belongs to another line.
            /// </summary>
            public bool ContainsReglementParFacture(int idfacture)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idfacture;

                    cmd.CommandText = "select reg.idtransactions_reglement_depot from transactions_paiement_detail as dtl join transactions_reglement_depot as reg on reg.idpaiement = dtl.idpaiement  where dtl.idfacture = @idFact;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    // HasRows answers the question without reading any row, so the selected id is
                    // never used.
                    bool containReg = reader.HasRows;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return containReg;
                }
            }

            /// <summary>
            /// Lists destroyed-payment records not yet processed (traite = 0), with client number,
            /// display name, invoice number, amount, an empty fifth field and the transaction
            /// reference.
            /// </summary>
            public List<Transaction.Paiement.Detruit> GetLstDetruitNonTraite()
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;

                    // When type_client is 1 the name is nom alone, otherwise prenom and nom joined
                    // by a space. The left join on the invoice turns a missing invoice into an
                    // empty string. The inner joins drop records whose transaction or client row
                    // is missing.
                    cmd.CommandText = "select c.numero, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ifnull(f.numero, ''), d.montant, '', t.reference from transactions_paiement_detruit as d join transactions as t on t.idtransactions = d.idtransaction left join transactions_facture as f on f.idtransactions_facture = d.idfacture join client_s as c on c.idclient = t.idclient where d.traite = 0;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Paiement.Detruit> retour = new List<Transaction.Paiement.Detruit>();
                    while (reader.Read())
                        retour.Add(new Transaction.Paiement.Detruit(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetDecimal(3), reader.GetString(4), reader.GetInt32(5)));

                    cmd.Connection.Close();
                    return retour;
                }
            }

            /// <summary>
            /// Flags every pending destroyed-payment record as processed. It filters only on traite
            /// = 0, so it also flags rows added after an earlier call to GetLstDetruitNonTraite.
            /// </summary>
            public void UpdateNonTraite()
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;

                    cmd.CommandText = "update transactions_paiement_detruit set traite = 1 where traite = 0;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }

        }

        public class Rappel
        {
            public Rappel()
            {
            }
            /// <summary>
            /// Searches one user's reminders with optional filters. Filters left empty, or numbers
            /// at 0 or below, are not applied. Results come newest first.
            /// </summary>
            public List<Transaction.Rappel> GetLstRappelParUsager(int idUser, int reference, string client, string comment, string expedieA, string date, string envPar)
            {
                int year = 0, month = 0, day = 0;
                // date is read as yyyyMMdd, yyyyMM or yyyy. Any other length leaves all three
                // parts at 0, so no date filter is applied.
                if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                {
                    // A FormatException is swallowed after the parts already parsed are kept. For
                    // "2023ab", year becomes 2023 before the month fails, so only the year filter
                    // applies.
                    try
                    {
                        if (date.Length == 8)
                        {
                            year = Convert.ToInt32(date.Substring(0, 4));
                            month = Convert.ToInt32(date.Substring(4, 2));
                            day = Convert.ToInt32(date.Substring(6, 2));
                        }
                        else if (date.Length == 6)
                        {
                            year = Convert.ToInt32(date.Substring(0, 4));
                            month = Convert.ToInt32(date.Substring(4, 2));
                        }
                        else if (date.Length == 4)
                            year = Convert.ToInt32(date);
                    }
                    catch (FormatException)
                    {

                    }
                }

                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;

                    // The reference is matched as a prefix: 12 becomes "12%" and matches
                    // references 12, 123 or 1200. client and envPar match anywhere in the text.
                    if (reference > 0)
                        cmd.Parameters.Add("@ref", MySqlDbType.String).Value = string.Format("{0}%", reference);

                    if (!string.IsNullOrWhiteSpace(client))
                        cmd.Parameters.Add("@client", MySqlDbType.String).Value = string.Format("%{0}%", client);

                    if (!string.IsNullOrWhiteSpace(envPar))
                        cmd.Parameters.Add("@envPar", MySqlDbType.String).Value = string.Format("%{0}%", envPar);

                    if (year > 0)
                        cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = year;

                    if (month > 0)
                        cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = month;

                    if (day > 0)
                        cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = day;

                    // Optional conditions are appended after "having 1 = 1" so they can filter on
                    // the select aliases (Reference, Client, EnvPar, Date, Comment, ExpedieA),
                    // which MySQL does not allow in WHERE. EnvPar is empty when the user sent the
                    // reminder to themselves, so an envPar filter only finds reminders sent by
                    // someone else. The inner join on usager drops reminders whose sender row is
                    // missing.
                    cmd.CommandText = "select r.idtransactions_rappel, r.idtransaction, r.idusager, r.date Date, r.commentaire Comment, ifnull(t.reference, 0) Reference, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), '') Client, concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, ''), ' ', ifnull(t.expedie_a3, ''), ' ', ifnull(t.expedie_a4, '')) ExpedieA, r.idlignetransaction, if (r.idenvoye_par <> r.idusager, concat(u.prenom, ' ', u.nom), '') EnvPar from transactions_rappel as r left join transactions as t on t.idtransactions = r.idtransaction left join client_s as c on c.idclient = t.idclient join usager as u on u.id = r.idenvoye_par where r.idusager = @idUser having 1 = 1 ";

                    if (reference > 0)
                        cmd.CommandText += "and Reference like @ref ";

                    if (!string.IsNullOrWhiteSpace(client))
                        cmd.CommandText += "and Client like @client ";

                    if (!string.IsNullOrWhiteSpace(envPar))
                        cmd.CommandText += "and EnvPar like @envPar ";

                    if (year > 0)
                        cmd.CommandText += "and year(Date) = @year ";

                    if (month > 0)
                        cmd.CommandText += "and month(Date) = @month ";

                    if (day > 0)
                        cmd.CommandText += "and day(Date) = @day ";

                    // Each space-separated word adds its own LIKE joined by AND, so every word
                    // must appear, in any order. For "urgent facture", @com0 is "%urgent%" and
                    // @com1 is "%facture%". The index keeps the parameter names unique.
                    if (!string.IsNullOrWhiteSpace(comment))
                    {
                        string[] comments = comment.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int indexCom = 0;
                        foreach (string com in comments)
                        {
                            cmd.CommandText += "and Comment like @com" + indexCom + " ";
                            cmd.Parameters.Add("@com" + indexCom, MySqlDbType.String).Value = "%" + com + "%";
                            indexCom++;
                        }
                    }

                    // ExpedieA is the four address lines joined by spaces, so each word is
                    // searched across all of them. The words are combined the same way as the
                    // comment words.
                    if (!string.IsNullOrWhiteSpace(expedieA))
                    {
                        string[] expedies = expedieA.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int indexExp = 0;
                        foreach (string exp in expedies)
                        {
                            cmd.CommandText += "and ExpedieA like @exp" + indexExp + " ";
                            cmd.Parameters.Add("@exp" + indexExp, MySqlDbType.String).Value = "%" + exp + "%";
                            indexExp++;
                        }
                    }

                    cmd.CommandText += "order by r.date desc;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Rappel> lstRappel = new List<Transaction.Rappel>();
                    while (reader.Read())
                    {
                        // idlignetransaction is nullable. Reference in column 5 is already 0 when
                        // the reminder has no transaction, because of the ifnull in the query.
                        int? idLigneTranssaction = null;
                        if (!reader.IsDBNull(8))
                            idLigneTranssaction = reader.GetInt32(8);

                        lstRappel.Add(new Transaction.Rappel(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDateTime(3), reader.GetString(4), reader.GetInt32(5), reader.GetString(6), reader.GetString(7), idLigneTranssaction, reader.GetString(9)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstRappel;
                }
            }

            /// <summary>
            /// Uses the same projection as GetLstRappelParUsager but selects by reminder id. It
            /// returns null when no row matches, for example when the id is unknown or the sender
            /// user row is missing.
            /// </summary>
            public Transaction.Rappel GetRappel(int idRappel)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand cmd = connection.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idRappel;

                    cmd.CommandText = "select r.idtransactions_rappel, r.idtransaction, r.idusager, r.date Date, r.commentaire Comment, ifnull(t.reference, 0) Reference, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), '') Client, concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, ''), ' ', ifnull(t.expedie_a3, ''), ' ', ifnull(t.expedie_a4, '')) ExpedieA, r.idlignetransaction, if (r.idenvoye_par <> r.idusager, concat(u.prenom, ' ', u.nom), '') EnvPar from transactions_rappel as r left join transactions as t on t.idtransactions = r.idtransaction left join client_s as c on c.idclient = t.idclient join usager as u on u.id = r.idenvoye_par where r.idtransactions_rappel = @id;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    Transaction.Rappel retour = null;
                    if (reader.Read())
                    {
                        int? idLigneTranssaction = null;
                        if (!reader.IsDBNull(8))
                            idLigneTranssaction = reader.GetInt32(8);

                        retour = new Transaction.Rappel(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDateTime(3), reader.GetString(4), reader.GetInt32(5), reader.GetString(6), reader.GetString(7), idLigneTranssaction, reader.GetString(9));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }
        }
        public partial class AppelService
        {
            public AppelService()
            {

            }
        }
    }
}
