/*
 * Builds and runs two search queries over billing transactions, turning optional text filters into
 * a MySQL query assembled piece by piece with a matching set of named parameters, then maps each
 * returned row to a Transaction. Both methods follow the same path: bind the fixed-form
 * parameters, parse the transaction and invoice date strings into year, month and day parts,
 * append joins whose ON clauses carry the invoice, client and vendor filters, append WHERE
 * conditions, then read the reader by column position. The general search groups by transaction,
 * can keep only the user's divisions and can attach activity dates for a client file; the second
 * search starts from commande_poseur rows and groups by them. Parameter names in the SQL text must
 * stay paired with those in cmd.Parameters, and select-list positions must stay aligned with the
 * reader indexes.
 */
using Qios.DevSuite.Components;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Usager;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Le but de cette classe est de s'occuper de récupérer les bonnes informations dans la bases de données selons certains critères
    /// </summary>
    public partial class GetDatabase
    {
        public partial class Facturation
        {
            /// <summary>
            /// Returns at most 500 transactions matching every non-empty filter, newest transaction
            /// date first. Reference, invoice, client number and vendor are prefix matches; client
            /// and vendor names and the ship-to address are matched word by word as substrings;
            /// date strings may be yyyy, yyyymm or yyyymmdd. With ficheClient the client number
            /// must match exactly and each row gets an activity date. When billing by division is
            /// on, rows outside the user's divisions are dropped after the query, so fewer than 500
            /// may come back even when more match.
            /// </summary>
            public List<Transaction> GetLstTransactionPourRecherche(DateTime? date, TypeDeTransaction? typeTransac, string strReference, string strDateTransac, string facture, string strDateFacture, string client, string vendeur, string livreA, bool ficheClient)
            {
                List<Entites.Usager.Division> divisions = null;
                Parametre parametre = new Parametre();
                // Divisions are loaded only when billing by division is enabled; the same
                // Parametre instance is checked again in the read loop before divisions is used,
                // so it is never read while null.
                if (parametre.FacturationParDivision)
                    divisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id);

                using (Connexion cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;
                    // Only the date part is bound; the condition that uses @date is added later,
                    // and only when this date is before today.
                    if (date.HasValue) cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;
                    if (typeTransac.HasValue) cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)typeTransac.Value;
                    // The trailing % makes the reference a prefix match: 12 finds 12, 120 and
                    // 1234.
                    if (!string.IsNullOrWhiteSpace(strReference)) cmd.Parameters.Add("@ref", MySqlDbType.String).Value = string.Format("{0}%", strReference);
                    if (!string.IsNullOrWhiteSpace(facture)) cmd.Parameters.Add("@fact", MySqlDbType.String).Value = string.Format("{0}%", facture);
                    // The client text is bound twice: as typed for the exact number match of a
                    // client file, and with a trailing % for the prefix number match of the
                    // general search.
                    if (!string.IsNullOrWhiteSpace(client)) cmd.Parameters.Add("@noClientFiche", MySqlDbType.String).Value = client;
                    if (!string.IsNullOrWhiteSpace(client)) cmd.Parameters.Add("@noClient", MySqlDbType.String).Value = string.Format("{0}%", client);
                    if (!string.IsNullOrWhiteSpace(vendeur)) cmd.Parameters.Add("@vendeur", MySqlDbType.String).Value = string.Format("{0}%", vendeur);
                    // These four values are always bound but are referenced only by the activity
                    // join built when ficheClient is true.
                    cmd.Parameters.Add("@transactiontype", MySqlDbType.Int16).Value = (int)Comptabilite.Client.Activite.TypeActivite.transaction;
                    cmd.Parameters.Add("@cat_note", MySqlDbType.Int16).Value = (int)Comptabilite.Client.Activite.Category.note;
                    cmd.Parameters.Add("@cat_lead", MySqlDbType.Int16).Value = (int)Comptabilite.Client.Activite.Category.nouveauLead;
                    cmd.Parameters.Add("@cat_rencontre", MySqlDbType.Int16).Value = (int)Comptabilite.Client.Activite.Category.rencontre;

                    // Each part stays 0 when absent, and 0 means no condition on that part. The
                    // string is read by length: 20240315 gives year 2024, month 3, day 15; 202403
                    // gives year and month; 2024 gives the year alone. Lengths 5 and 7, or above
                    // 8, match no branch, so no date condition is added.
                    int yearTr = 0, monthTr = 0, dayTr = 0;
                    if (!string.IsNullOrWhiteSpace(strDateTransac) && strDateTransac.Length >= 4)
                    {
                        // A non-numeric part stops parsing where it fails but keeps what was
                        // already set: 2024ab15 yields year 2024 only, so the search narrows by
                        // year alone instead of throwing.
                        try
                        {
                            if (strDateTransac.Length == 8)
                            {
                                yearTr = Convert.ToInt32(strDateTransac.Substring(0, 4));
                                monthTr = Convert.ToInt32(strDateTransac.Substring(4, 2));
                                dayTr = Convert.ToInt32(strDateTransac.Substring(6, 2));
                            }
                            else if (strDateTransac.Length == 6)
                            {
                                yearTr = Convert.ToInt32(strDateTransac.Substring(0, 4));
                                monthTr = Convert.ToInt32(strDateTransac.Substring(4, 2));
                            }
                            else if (strDateTransac.Length == 4)
                                yearTr = Convert.ToInt32(strDateTransac);
                        }
                        catch (FormatException) { }

                        // A month or day parsed from 00 stays 0 and adds no condition; an
                        // out-of-range value such as month 13 is bound as is and no date satisfies
                        // it.
                        if (yearTr > 0) cmd.Parameters.Add("@yearTr", MySqlDbType.Int32).Value = yearTr;
                        if (monthTr > 0) cmd.Parameters.Add("@monthTr", MySqlDbType.Int32).Value = monthTr;
                        if (dayTr > 0) cmd.Parameters.Add("@dayTr", MySqlDbType.Int32).Value = dayTr;
                    }

                    // The invoice date string follows the same length rules as the transaction
                    // date, but its parts constrain the attached invoice row rather than the
                    // transaction.
                    int yearFact = 0, monthFact = 0, dayFact = 0;
                    if (!string.IsNullOrWhiteSpace(strDateFacture) && strDateFacture.Length >= 4)
                    {
                        try
                        {
                            if (strDateFacture.Length == 8)
                            {
                                yearFact = Convert.ToInt32(strDateFacture.Substring(0, 4));
                                monthFact = Convert.ToInt32(strDateFacture.Substring(4, 2));
                                dayFact = Convert.ToInt32(strDateFacture.Substring(6, 2));
                            }
                            else if (strDateFacture.Length == 6)
                            {
                                yearFact = Convert.ToInt32(strDateFacture.Substring(0, 4));
                                monthFact = Convert.ToInt32(strDateFacture.Substring(4, 2));
                            }
                            else if (strDateFacture.Length == 4)
                                yearFact = Convert.ToInt32(strDateFacture);
                        }
                        catch (FormatException) { }

                        if (yearFact > 0) cmd.Parameters.Add("@yearFact", MySqlDbType.Int32).Value = yearFact;
                        if (monthFact > 0) cmd.Parameters.Add("@monthFact", MySqlDbType.Int32).Value = monthFact;
                        if (dayFact > 0) cmd.Parameters.Add("@dayFact", MySqlDbType.Int32).Value = dayFact;
                    }

                    // Reader indexes below follow this list: 0 id, 1 reference, 2 transaction
                    // date, 3 invoice number, 4 invoice date, 5 client name, 6 vendor name, 7
                    // amount, 8 type, 9 ship-to address, 10 tax group, 11 f.numero_acomba, 12
                    // constant Type, 13 division, 14 and 15 activity, 16 taxable subtotal. Client
                    // name is nom alone when type_client is 1, otherwise prenom and nom. Moving or
                    // adding a column means updating every index in the loop.
                    cmd.CommandText = @"select t.idtransactions, t.reference Reference, t.date_transaction DateTransac, ifnull(f.numero, t.facture), f.date, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), t.type_transaction, concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')), ifnull(t.idtaxe_groupe, rec.idgroupe_taxe_defaut), f.numero_acomba, 1 Type, t.iddivision, activite.date_du, activite.idtransaction, sum(if((p.id is not null and p.non_taxable = 0) or p.id is null,cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)),0)) from transactions as t join recevable as rec on rec.idrecevable = t.idrecevable ";
                    // An invoice date filter uses an inner join so only transactions with an
                    // invoice remain; an invoice number filter alone uses a left join. With
                    // neither, the join to the highest-id invoice is appended further down
                    // instead, so f is joined exactly once in every case.
                    if (!string.IsNullOrWhiteSpace(strDateFacture))
                        cmd.CommandText += "join transactions_facture as f on f.idtransaction = t.idtransactions ";
                    else if (!string.IsNullOrWhiteSpace(facture))
                        cmd.CommandText += "left join transactions_facture as f on f.idtransaction = t.idtransactions ";

                    // These conditions extend the ON clause of the invoice join just appended;
                    // with the left join they only decide which invoice row attaches, while the
                    // transaction itself is filtered by the t.facture condition in the WHERE part.
                    if (!string.IsNullOrWhiteSpace(facture))
                        cmd.CommandText += "and f.numero like @fact ";

                    // Date parts are non-zero only when strDateFacture was non-empty, which is
                    // exactly when the inner join was chosen, so these conditions remove
                    // transactions whose invoice date does not match.
                    if (yearFact > 0) cmd.CommandText += "and year(f.date) = @yearFact ";
                    if (monthFact > 0) cmd.CommandText += "and month(f.date) = @monthFact ";
                    if (dayFact > 0) cmd.CommandText += "and day(f.date) = @dayFact ";


                    // Detail and product rows are left-joined so a transaction without lines still
                    // appears with a null amount; the client join is inner, so the client
                    // condition appended to its ON clause next acts as a filter.
                    cmd.CommandText += "left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions left join produit as p on p.id = dtl.idproduit join client_s as c on c.idclient = t.idclient ";

                    // In a client file the client number must equal the text exactly.
                    if (ficheClient == true && !string.IsNullOrWhiteSpace(client))
                        cmd.CommandText += " and c.numero = @noClientFiche ";
                    else if (!string.IsNullOrWhiteSpace(client))
                    {
                        // The general client search splits the text on spaces and requires every
                        // word in the first or last name, or the whole text at the start of the
                        // client number. For abc def this gives (prenom or nom like %abc%) and
                        // (prenom or nom like %def%) or numero like abc def%; since and binds
                        // tighter than or, a number match alone is enough.
                        cmd.CommandText += "and (";
                        string[] noms = client.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        bool premierLoop = true;
                        int noNom = 0;
                        foreach (string nom in noms)
                        {
                            string paramNom = "@nomClient" + noNom++;
                            // Apostrophes in each word become spaces before the word is wrapped in
                            // % for a substring match; numbering the names @nomClient0,
                            // @nomClient1 and so on binds each word separately.
                            cmd.Parameters.Add(paramNom, MySqlDbType.String).Value = "%" + nom.Replace('\'', ' ') + "%";
                            if (premierLoop)
                            {
                                cmd.CommandText += "(c.prenom like " + paramNom + " or c.nom like " + paramNom + ") ";
                                premierLoop = false;
                            }
                            else
                                cmd.CommandText += "and (c.prenom like " + paramNom + " or c.nom like " + paramNom + ") ";
                        }
                        // The text is not whitespace-only, so splitting on spaces yields at least
                        // one word and the parentheses always hold a name condition before this
                        // or.
                        cmd.CommandText += "or c.numero like @noClient) ";
                    }


                    // The vendor join is inner, so the condition appended to its ON clause below
                    // filters on the vendor.
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur ";

                    if (!string.IsNullOrWhiteSpace(vendeur))
                    {
                        // A vendor matches when the text starts its vendor number or user name, or
                        // when every space-separated word appears in its first or last name, with
                        // the same per-word parameters as the client search.
                        cmd.CommandText += "and (u.novendeur like @vendeur or u.nomusager like @vendeur or ( ";
                        string[] nomsVendeur = vendeur.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        bool premierLoop = true;
                        int noNom = 0;
                        foreach (string nom in nomsVendeur)
                        {
                            string paramNom = "@nomVendeur" + noNom++;
                            cmd.Parameters.Add(paramNom, MySqlDbType.String).Value = "%" + nom.Replace('\'', ' ') + "%";
                            if (premierLoop)
                            {
                                cmd.CommandText += "(u.prenom like " + paramNom + " or u.nom like " + paramNom + ") ";
                                premierLoop = false;
                            }
                            else
                                cmd.CommandText += "and (u.prenom like " + paramNom + " or u.nom like " + paramNom + ") ";
                        }
                        cmd.CommandText += ")) ";


                    }

                    // Without an invoice filter, only the invoice with the highest id for the
                    // transaction is attached, giving one invoice row per transaction for columns
                    // 3, 4 and 11; a transaction with no invoice still appears with nulls there.
                    if (string.IsNullOrWhiteSpace(facture) && string.IsNullOrWhiteSpace(strDateFacture))
                        cmd.CommandText += "left join transactions_facture as f on f.idtransactions_facture = (select max(ff.idtransactions_facture) from transactions_facture as ff where ff.idtransaction = t.idtransactions) ";

                    if (ficheClient == true)
                    {
                        // In a client file, activities of the transaction type are attached except
                        // notes, new leads and meetings; with no such activity, columns 14 and 15
                        // come back null.
                        cmd.CommandText += " left join client_s_activite as activite on activite.idtransaction = t.idtransactions and activite.type_activite = @transactiontype and activite.categorie != @cat_note and activite.categorie != @cat_lead and activite.categorie != @cat_rencontre ";
                    }
                    else
                    {
                        // Outside a client file, a one-row constant table is joined to every row
                        // so the select list still has columns 14 and 15; the loop does not read
                        // them in this case.
                        cmd.CommandText += " join (select '1111-11-11' date_du,null idtransaction) as activite on 1 = 1 ";
                    }

                    // where 1 = 1 lets every following condition start with and, whichever filters
                    // are present.
                    cmd.CommandText += "where 1 = 1 ";

                    // The lower bound applies only to a past date, and a row passes when either
                    // its transaction date or its invoice date is on or after it; today or a later
                    // date adds no condition.
                    if (date.HasValue && date.Value.Date < DateTime.Now.Date)
                        cmd.CommandText += "and (date(t.date_transaction) >= date(@date) or date(f.date) >= date(@date)) ";

                    // Both invoice types widen to rows whose type value is 3 or 4, instead of the
                    // single @type value used for every other type.
                    if (typeTransac.HasValue && (typeTransac == TypeDeTransaction.facture || typeTransac == TypeDeTransaction.factureDirecte))
                        cmd.CommandText += "and (t.type_transaction = 3 or t.type_transaction = 4) ";
                    else if (typeTransac.HasValue)
                        cmd.CommandText += "and t.type_transaction = @type ";

                    if (!string.IsNullOrWhiteSpace(strReference))
                        cmd.CommandText += "and t.reference like @ref ";

                    // With invoice 55, transactions whose own facture column starts with 55 are
                    // kept; column 3 then shows the attached invoice number when one matched the
                    // join condition, else t.facture.
                    if (!string.IsNullOrWhiteSpace(facture))
                        cmd.CommandText += "and t.facture like @fact ";

                    if (!string.IsNullOrWhiteSpace(livreA))
                    {
                        // Each space-separated word must appear somewhere in the four ship-to
                        // lines joined by spaces, so a word can match any line; the words are
                        // combined with and.
                        string[] lieux = livreA.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int noLieu = 0;
                        foreach (string lieu in lieux)
                        {
                            string paramLieu = "@lieu" + noLieu++;
                            cmd.Parameters.Add(paramLieu, MySqlDbType.String).Value = "%" + lieu.Replace('\'', ' ') + "%";
                            cmd.CommandText += "and concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')) like " + paramLieu + " ";
                        }
                    }

                    // Transaction date parts are tested one by one, so a year-and-month string
                    // keeps every day of that month.
                    if (yearTr > 0) cmd.CommandText += "and year(t.date_transaction) = @yearTr ";
                    if (monthTr > 0) cmd.CommandText += "and month(t.date_transaction) = @monthTr ";
                    if (dayTr > 0) cmd.CommandText += "and day(t.date_transaction) = @dayTr ";

                    // Type is the constant 1 on every row, so the order is effectively newest
                    // transaction date, then highest reference; limit 500 is applied by the server
                    // before the division check in the loop.
                    cmd.CommandText += "group by t.idtransactions order by Type asc, DateTransac desc, Reference desc limit 500;";

                    // The connection is opened only once the text and parameters are complete.
                    cmd.Connection.Open();
                    MySqlDataReader drTransaction = cmd.ExecuteReader();
                    List<Transaction> lstTransaction = new List<Transaction>();
                    while (drTransaction.Read())
                    {
                        int? idDivision = null;
                        // A null division leaves idDivision null, and such rows are never removed
                        // by the division check below.
                        if (!drTransaction.IsDBNull(13))
                            idDivision = drTransaction.GetInt32(13);

                        // Rows are skipped when billing by division is on and their division is
                        // not among the divisions loaded for the user at the start.
                        if (parametre.FacturationParDivision && idDivision.HasValue && !divisions.Exists(d => d.IdDivision == idDivision))
                            continue;

                        string facturefac = null;
                        // Column 3 is the attached invoice number, or the transaction's facture
                        // column when no invoice row is attached.
                        if (!drTransaction.IsDBNull(3))
                            facturefac = drTransaction.GetString(3);

                        DateTime? dateFact = null;
                        if (!drTransaction.IsDBNull(4))
                            dateFact = drTransaction.GetDateTime(4);

                        decimal? montant = null;
                        // Column 7 sums quantity times unit price after discount over the detail
                        // lines, each price and product rounded to two decimals: quantity 3, price
                        // 10.00 and discount 0.15 give 8.50 each, so 25.50. It is null when the
                        // transaction has no detail lines.
                        if (!drTransaction.IsDBNull(7))
                            montant = drTransaction.GetDecimal(7);

                        string expedierLieu = null;
                        if (!drTransaction.IsDBNull(9))
                            expedierLieu = drTransaction.GetString(9);


                        string factureAcomba = null;
                        if (!drTransaction.IsDBNull(11))
                            factureAcomba = drTransaction.GetString(11);

                        // The reference at column 1 is read as an integer here, whereas the order
                        // search reads it as text; column 10 is the transaction's tax group or,
                        // when null, the receivable's default group.
                        Transaction transac = new Transaction(drTransaction.GetInt32(0), drTransaction.GetInt32(1), drTransaction.GetDateTime(2), facturefac, dateFact, drTransaction.GetString(5), drTransaction.GetString(6), montant, (TypeDeTransaction)drTransaction.GetInt16(8), expedierLieu, drTransaction.GetInt32(10), factureAcomba, (TypeRecherche)drTransaction.GetInt16(12), false, idDivision);
                        if (ficheClient)
                        {
                            // The activity date is the due date when one exists; DateTime.MinValue
                            // when no activity row joined, detected by its null idtransaction; and
                            // null when an activity exists without a due date.
                            if (!drTransaction.IsDBNull(14))
                                transac.DateActivite = drTransaction.GetDateTime(14);
                            else if (drTransaction.IsDBNull(15))
                                transac.DateActivite = DateTime.MinValue;
                            else
                                transac.DateActivite = null;
                        }

                        // Column 16 repeats the amount formula but counts only lines with no
                        // product or a product whose non_taxable is 0.
                        if (!drTransaction.IsDBNull(16))
                            transac.SousTotalTaxable = drTransaction.GetDecimal(16);

                        lstTransaction.Add(transac);
                    }
                    cmd.Connection.Close();
                    // Clearing after reading leaves the command without this search's parameters.
                    cmd.Parameters.Clear();

                    return lstTransaction;
                }
            }

            /// <summary>
            /// Searches commande_poseur rows with the same filters as the general search, grouping
            /// by order so a transaction with several such orders appears once per order. The
            /// reference filter and the returned reference use the order number, read as text.
            /// There is no client-file mode and no division check, and client, vendor and ship-to
            /// words keep their apostrophes.
            /// </summary>
            public List<Transaction> GetLstCommandeFSPourRecherche(DateTime? date, TypeDeTransaction? typeTransac, string strReference, string strDateTransac, string facture, string strDateFacture, string client, string vendeur, string livreA)
            {
                using (Connexion cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;
                    if (date.HasValue) cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;
                    if (typeTransac.HasValue) cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)typeTransac.Value;
                    if (!string.IsNullOrWhiteSpace(strReference)) cmd.Parameters.Add("@ref", MySqlDbType.String).Value = string.Format("{0}%", strReference);
                    if (!string.IsNullOrWhiteSpace(facture)) cmd.Parameters.Add("@fact", MySqlDbType.String).Value = string.Format("{0}%", facture);
                    // Only the prefix form of the client text is bound, since this search has no
                    // exact-number mode.
                    if (!string.IsNullOrWhiteSpace(client)) cmd.Parameters.Add("@noClient", MySqlDbType.String).Value = string.Format("{0}%", client);
                    if (!string.IsNullOrWhiteSpace(vendeur)) cmd.Parameters.Add("@vendeur", MySqlDbType.String).Value = string.Format("{0}%", vendeur);

                    // Same date string rules as the general search: yyyy, yyyymm or yyyymmdd,
                    // keeping parts already parsed when a later part is not numeric.
                    int yearTr = 0, monthTr = 0, dayTr = 0;
                    if (!string.IsNullOrWhiteSpace(strDateTransac) && strDateTransac.Length >= 4)
                    {
                        try
                        {
                            if (strDateTransac.Length == 8)
                            {
                                yearTr = Convert.ToInt32(strDateTransac.Substring(0, 4));
                                monthTr = Convert.ToInt32(strDateTransac.Substring(4, 2));
                                dayTr = Convert.ToInt32(strDateTransac.Substring(6, 2));
                            }
                            else if (strDateTransac.Length == 6)
                            {
                                yearTr = Convert.ToInt32(strDateTransac.Substring(0, 4));
                                monthTr = Convert.ToInt32(strDateTransac.Substring(4, 2));
                            }
                            else if (strDateTransac.Length == 4)
                                yearTr = Convert.ToInt32(strDateTransac);
                        }
                        catch (FormatException) { }

                        if (yearTr > 0) cmd.Parameters.Add("@yearTr", MySqlDbType.Int32).Value = yearTr;
                        if (monthTr > 0) cmd.Parameters.Add("@monthTr", MySqlDbType.Int32).Value = monthTr;
                        if (dayTr > 0) cmd.Parameters.Add("@dayTr", MySqlDbType.Int32).Value = dayTr;
                    }

                    int yearFact = 0, monthFact = 0, dayFact = 0;
                    if (!string.IsNullOrWhiteSpace(strDateFacture) && strDateFacture.Length >= 4)
                    {
                        try
                        {
                            if (strDateFacture.Length == 8)
                            {
                                yearFact = Convert.ToInt32(strDateFacture.Substring(0, 4));
                                monthFact = Convert.ToInt32(strDateFacture.Substring(4, 2));
                                dayFact = Convert.ToInt32(strDateFacture.Substring(6, 2));
                            }
                            else if (strDateFacture.Length == 6)
                            {
                                yearFact = Convert.ToInt32(strDateFacture.Substring(0, 4));
                                monthFact = Convert.ToInt32(strDateFacture.Substring(4, 2));
                            }
                            else if (strDateFacture.Length == 4)
                                yearFact = Convert.ToInt32(strDateFacture);
                        }
                        catch (FormatException) { }

                        if (yearFact > 0) cmd.Parameters.Add("@yearFact", MySqlDbType.Int32).Value = yearFact;
                        if (monthFact > 0) cmd.Parameters.Add("@monthFact", MySqlDbType.Int32).Value = monthFact;
                        if (dayFact > 0) cmd.Parameters.Add("@dayFact", MySqlDbType.Int32).Value = dayFact;
                    }

                    // The select list matches the general search up to column 12, then column 13
                    // is the taxable subtotal; there are no division or activity columns, so
                    // indexes after 12 differ from the first method.
                    cmd.CommandText = @"select t.idtransactions, comm.numero Reference, t.date_transaction DateTransac, ifnull(f.numero, t.facture), f.date, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), t.type_transaction, concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')), ifnull(t.idtaxe_groupe, rec.idgroupe_taxe_defaut), f.numero_acomba, 1 Type, sum(if((p.id is not null and p.non_taxable = 0) or p.id is null,cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)),0)) from commande_poseur as comm join transactions as t on t.idtransactions = comm.idtransaction join recevable as rec on rec.idrecevable = t.idrecevable ";
                    // The invoice join is chosen by the same rule as the general search, so f is
                    // joined exactly once whatever the filters.
                    if (!string.IsNullOrWhiteSpace(strDateFacture))
                        cmd.CommandText += "join transactions_facture as f on f.idtransaction = t.idtransactions ";
                    else if (!string.IsNullOrWhiteSpace(facture))
                        cmd.CommandText += "left join transactions_facture as f on f.idtransaction = t.idtransactions ";

                    if (!string.IsNullOrWhiteSpace(facture))
                        cmd.CommandText += "and f.numero like @fact ";

                    if (yearFact > 0) cmd.CommandText += "and year(f.date) = @yearFact ";
                    if (monthFact > 0) cmd.CommandText += "and month(f.date) = @monthFact ";
                    if (dayFact > 0) cmd.CommandText += "and day(f.date) = @dayFact ";


                    cmd.CommandText += "left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions left join produit as p on p.id = dtl.idproduit join client_s as c on c.idclient = t.idclient ";

                    // Client words combine as in the general search, each required in the first or
                    // last name, or the whole text as a number prefix.
                    if (!string.IsNullOrWhiteSpace(client))
                    {
                        cmd.CommandText += "and (";
                        string[] noms = client.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        bool premierLoop = true;
                        int noNom = 0;
                        foreach (string nom in noms)
                        {
                            string paramNom = "@nomClient" + noNom++;
                            // Unlike the general search, apostrophes are kept in the bound word.
                            cmd.Parameters.Add(paramNom, MySqlDbType.String).Value = "%" + nom + "%";
                            if (premierLoop)
                            {
                                cmd.CommandText += "(c.prenom like " + paramNom + " or c.nom like " + paramNom + ") ";
                                premierLoop = false;
                            }
                            else
                                cmd.CommandText += "and (c.prenom like " + paramNom + " or c.nom like " + paramNom + ") ";
                        }
                        cmd.CommandText += "or c.numero like @noClient) ";
                    }


                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur ";

                    // A vendor matches by number or user name prefix, or by every word appearing
                    // in its first or last name.
                    if (!string.IsNullOrWhiteSpace(vendeur))
                    {
                        cmd.CommandText += "and (u.novendeur like @vendeur or u.nomusager like @vendeur or ( ";
                        string[] nomsVendeur = vendeur.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        bool premierLoop = true;
                        int noNom = 0;
                        foreach (string nom in nomsVendeur)
                        {
                            string paramNom = "@nomVendeur" + noNom++;
                            cmd.Parameters.Add(paramNom, MySqlDbType.String).Value = "%" + nom + "%";
                            if (premierLoop)
                            {
                                cmd.CommandText += "(u.prenom like " + paramNom + " or u.nom like " + paramNom + ") ";
                                premierLoop = false;
                            }
                            else
                                cmd.CommandText += "and (u.prenom like " + paramNom + " or u.nom like " + paramNom + ") ";
                        }
                        cmd.CommandText += ")) ";


                    }

                    // Without invoice filters, each order's transaction is paired with its
                    // highest-id invoice.
                    if (string.IsNullOrWhiteSpace(facture) && string.IsNullOrWhiteSpace(strDateFacture))
                        cmd.CommandText += "left join transactions_facture as f on f.idtransactions_facture = (select max(ff.idtransactions_facture) from transactions_facture as ff where ff.idtransaction = t.idtransactions) ";

                    cmd.CommandText += "where 1 = 1 ";

                    // Same past-date lower bound, passing when either the transaction date or the
                    // invoice date is on or after it.
                    if (date.HasValue && date.Value.Date < DateTime.Now.Date)
                        cmd.CommandText += "and (date(t.date_transaction) >= date(@date) or date(f.date) >= date(@date)) ";

                    if (typeTransac.HasValue && (typeTransac == TypeDeTransaction.facture || typeTransac == TypeDeTransaction.factureDirecte))
                        cmd.CommandText += "and (t.type_transaction = 3 or t.type_transaction = 4) ";
                    else if (typeTransac.HasValue)
                        cmd.CommandText += "and t.type_transaction = @type ";

                    // The reference filter is a prefix match on the order number rather than on
                    // t.reference.
                    if (!string.IsNullOrWhiteSpace(strReference))
                        cmd.CommandText += "and comm.numero like @ref ";

                    if (!string.IsNullOrWhiteSpace(facture))
                        cmd.CommandText += "and t.facture like @fact ";

                    // Each ship-to word must appear somewhere in the combined address lines.
                    if (!string.IsNullOrWhiteSpace(livreA))
                    {
                        string[] lieux = livreA.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int noLieu = 0;
                        foreach (string lieu in lieux)
                        {
                            string paramLieu = "@lieu" + noLieu++;
                            cmd.Parameters.Add(paramLieu, MySqlDbType.String).Value = "%" + lieu + "%";
                            cmd.CommandText += "and concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')) like " + paramLieu + " ";
                        }
                    }

                    if (yearTr > 0) cmd.CommandText += "and year(t.date_transaction) = @yearTr ";
                    if (monthTr > 0) cmd.CommandText += "and month(t.date_transaction) = @monthTr ";
                    if (dayTr > 0) cmd.CommandText += "and day(t.date_transaction) = @dayTr ";

                    // Grouping by order keeps one row per commande_poseur row, so columns 7 and 13
                    // sum the detail lines of that order's transaction.
                    cmd.CommandText += "group by comm.idcommande_poseur order by Type asc, DateTransac desc, Reference desc limit 500;";

                    cmd.Connection.Open();
                    MySqlDataReader drTransaction = cmd.ExecuteReader();
                    List<Transaction> lstTransaction = new List<Transaction>();
                    while (drTransaction.Read())
                    {
                        string facturefac = null;
                        if (!drTransaction.IsDBNull(3))
                            facturefac = drTransaction.GetString(3);

                        DateTime? dateFact = null;
                        if (!drTransaction.IsDBNull(4))
                            dateFact = drTransaction.GetDateTime(4);

                        decimal? montant = null;
                        if (!drTransaction.IsDBNull(7))
                            montant = drTransaction.GetDecimal(7);

                        string expedierLieu = null;
                        if (!drTransaction.IsDBNull(9))
                            expedierLieu = drTransaction.GetString(9);


                        string factureAcomba = null;
                        if (!drTransaction.IsDBNull(11))
                            factureAcomba = drTransaction.GetString(11);

                        // Column 1 is the order number read as a string, and no division id is
                        // passed.
                        Transaction transac = new Transaction(drTransaction.GetInt32(0), drTransaction.GetString(1), drTransaction.GetDateTime(2), facturefac, dateFact, drTransaction.GetString(5), drTransaction.GetString(6), montant, (TypeDeTransaction)drTransaction.GetInt16(8), expedierLieu, drTransaction.GetInt32(10), factureAcomba, (TypeRecherche)drTransaction.GetInt16(12));
                        // Column 13 holds the taxable subtotal here, at the position the general
                        // search uses for the division.
                        if (!drTransaction.IsDBNull(13))
                            transac.SousTotalTaxable = drTransaction.GetDecimal(13);
                        lstTransaction.Add(transac);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstTransaction;
                }
            }
        }
    }
}
