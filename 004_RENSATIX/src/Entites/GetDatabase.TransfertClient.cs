/*
 * Builds and runs two search queries through Dapper on a MySQL connection. Both look at client
 * inscriptions, up to a cutoff date, that are not yet flagged as impacting or entered in the
 * general ledger. Each method first splits an optional partial entry date into year, month and
 * day. It then assembles its SQL text piece by piece, adding a join condition or where clause only
 * for criteria that are set, and finally binds the matching named parameters under the same tests.
 * The first method returns one row per inscription, combining single-transaction and
 * multi-transaction invoices through a union; the second returns one row per ledger detail line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dapper;
using MySqlConnector;
using static RENSATIX.Comptabilite.Client.TransfertClient;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Entité utilisée pour effectuerdes requêtes SQL.
    /// </summary>
    public partial class GetDatabase
    {
        /// <summary>
        /// Entité utilisée pour effectuerdes requêtes SQL concernant l'entité "TransfertClient".
        /// </summary>
        public partial class TransfertClient
        {
            /// <summary>
            /// Retourne une liste des inscriptions formaté en objet de type Inscription correspondant au auriers de recherche spécifiés.
            /// </summary>
            /// <param name="date">Date au quelle arrêtée les inscriptions à retourner.</param>
            /// <param name="idRec">Id du recevable concerné par les inscriptions. Si 0, pas de filtre sur le recevable.</param>
            /// <param name="type">Type d'inscription.</param>
            /// <param name="facture">Numéro de facture.</param>
            /// <param name="dateSaisie">Date de saisie de la facture.</param>
            /// <param name="reference">Reférence de la facture.</param>
            /// <param name="client">Code ou nom du client.</param>
            /// <param name="vendeur">Code ou nom de l'utilisateur ayant réaliser la transaction.</param>
            /// <param name="st">Sous-total de la facture à rechercher.</param>
            /// <param name="tps">Taxe TPS de la facture à rechercher.</param>
            /// <param name="tvp">Taxe TVP de la facture à rechercher.</param>
            /// <param name="total">Total de la facture à rechercher.</param>
            /// <param name="idTypeVente">Id du type de vente de la facture à rechercher.</param>
            /// <param name="idDev">Id de la devise en institution de la compagnie.</param>
            /// <param name="idSuccursale">Id de la sucursale de la facture à rechercher.</param>
            /// <returns>Retourne une liste d'objet de type "TransfertClient.Inscription" correspondant aux paramètres envoyés.</returns>
            public List<Inscription> GetLstInscription(DateTime date, int idRec, Comptabilite.Client.InscriptionClient.Type? type, string facture, string dateSaisie, string reference, string client, string vendeur, decimal st, decimal tps, decimal tvp, decimal total, int? idTypeVente, int idDev, int idSuccursale)
            {
                // Zero in any of these means no filter on that date part; all three stay zero when
                // dateSaisie is empty, shorter than four characters, or of a length other than 4,
                // 6 or 8.
                var year = 0;
                var month = 0;
                var day = 0;

                if (!string.IsNullOrWhiteSpace(dateSaisie) && dateSaisie.Length >= 4)
                {
                    try
                    {
                        // The text is read as yyyyMMdd from the left: "20240315" gives 2024, 3 and
                        // 15, "202403" gives 2024 and 3, and "2024" gives only 2024. With
                        // "2024ab", year becomes 2024 and the month conversion then fails; the
                        // catch keeps the parts already parsed, so only the year filter applies.
                        if (dateSaisie.Length == 8)
                        {
                            year = Convert.ToInt32(dateSaisie.Substring(0, 4));
                            month = Convert.ToInt32(dateSaisie.Substring(4, 2));
                            day = Convert.ToInt32(dateSaisie.Substring(6, 2));
                        }
                        else if (dateSaisie.Length == 6)
                        {
                            year = Convert.ToInt32(dateSaisie.Substring(0, 4));
                            month = Convert.ToInt32(dateSaisie.Substring(4, 2));
                        }
                        else if (dateSaisie.Length == 4)
                            year = Convert.ToInt32(dateSaisie);
                    }
                    catch (FormatException) { }
                }

                // First union branch: inscriptions whose invoice is tied to a single transaction
                // row. NomClient takes only the last name when type_client is 1, otherwise first
                // name plus last name, with nulls turned into empty strings and the result
                // trimmed. MtnInscription is selected as null.
                var qry = "select ins.idinscription_client IdInscription, f.idtransactions_facture IdFacture, f.numero Numero, ins.date Date, t.reference Reference, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, concat(u.prenom, ' ', u.nom) NomVendeur, f.sous_total SousTotal, f.taxe1 Taxe1, f.taxe2 Taxe2, ins.idrecevable IdRecevable, r.description Recevable, r.iddevise IdDevise, d.iso_code Devise, ins.type TypeInscription, null MtnInscription, ifnull(ty.descriptionfr, '') TypeVenteFr, ifnull(ty.descriptionan, '') TypeVenteAn from inscription_client as ins join recevable as r on r.idrecevable = ins.idrecevable ";
                // Filters are appended to the on clause of the join just written, so each must be
                // added before the next join keyword. Because these are inner joins, a failed
                // condition drops the inscription just as a where clause would.
                if (idDev > 0)
                    qry += "and r.iddevise = @idDev ";
                qry += "join devise as d on d.iddevise = r.iddevise join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";

                if (!string.IsNullOrWhiteSpace(facture))
                    qry += "and f.numero like @fact ";
                // A zero amount means no filter, so these criteria cannot search for invoices
                // whose amount really is zero.
                if (st != 0)
                    qry += "and f.sous_total = @st ";
                if (tps != 0)
                    qry += "and f.taxe1 = @tps ";
                if (tvp != 0)
                    qry += "and f.taxe2 = @tvp ";
                // The total is recomputed from the three stored columns: a sous_total of 100.00,
                // taxe1 of 5.00 and taxe2 of 9.98 match a total of 114.98.
                if (total != 0)
                    qry += "and f.sous_total + f.taxe1 + f.taxe2 = @total ";

                qry += "join transactions as t on t.idtransactions = f.idtransaction ";
                if (!string.IsNullOrWhiteSpace(reference))
                    qry += "and t.reference like @ref ";
                // Unlike the integer ids, a sale type id of 0 still filters, because only a null
                // value skips this condition.
                if (idTypeVente.HasValue)
                    qry += "and t.idtype_vente = @idTypeVente ";
                if (idSuccursale > 0)
                    qry += "and t.idsuccursale = @succ ";

                qry += "join client_s as c on c.idclient = ins.idclient ";
                if (!string.IsNullOrWhiteSpace(client))
                {
                    // The client matches when its number starts with the whole search text, or
                    // when every space-separated word appears somewhere in "prenom nom"; the 1 = 1
                    // lets each word clause start with and.
                    qry += "and (c.numero like @client or (1 = 1 ";
                    // This split and the one used when binding parameters use the same separator
                    // and options, so word i in the SQL and @cliMot{i} always line up; changing
                    // one without the other leaves placeholders without values.
                    var tmp = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    for (var i = 0; i < tmp.Length; i++)
                        qry += $"and concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like @cliMot{i} ";

                    qry += ")) ";
                }

                // With a seller search, the user table is inner-joined with its criteria, so
                // inscriptions whose transaction has no matching seller are dropped. Without one,
                // a left join keeps every row and leaves NomVendeur null when no user matches.
                // Seller number and user name must match exactly, while name words use contains
                // matching as for clients.
                if (!string.IsNullOrWhiteSpace(vendeur))
                {
                    qry += "join usager as u on u.id = t.idusager_vendeur and (u.novendeur = @vendeur or u.nomusager = @vendeur or (1 = 1 ";
                    var tmp = vendeur.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    for (var i = 0; i < tmp.Length; i++)
                        qry += $"and concat(u.prenom, ' ', u.nom) like @vendMot{i} ";

                    qry += ")) ";
                }
                else
                    qry += "left join usager as u on u.id = t.idusager_vendeur ";

                // The sale type is left-joined, so a missing type yields empty strings through
                // ifnull. The date comparison uses only the day part, so every inscription on the
                // cutoff day is included whatever its time.
                qry += "left join typeentite as ty on ty.id = t.idtype_vente where date(ins.date) <= date(@date) and ins.impact_au_gl = 0 and ins.inscrit_au_gl = 0 ";

                if (idRec > 0)
                    qry += "and ins.idrecevable = @idRec ";
                if (type.HasValue)
                    qry += "and ins.type = @type ";
                // These three tests are independent, so a parsed year and month with a day of 0
                // matches the whole month.
                if (year > 0)
                    qry += "and year(ins.date) = @year ";
                if (month > 0)
                    qry += "and month(ins.date) = @month ";
                if (day > 0)
                    qry += "and day(ins.date) = @day ";

                // Second union branch: inscriptions whose invoice is linked to a multi-transaction
                // billing. UNION ALL needs the same column count and order as the first select, so
                // the seller and sale-type columns are filled with empty strings; any column added
                // to one select must be added to the other at the same position.
                qry += "union all select ins.idinscription_client IdInscription, f.idtransactions_facture IdFacture, f.numero Numero, ins.date Date, mt.reference Reference, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, '' NomVendeur, f.sous_total SousTotal, f.taxe1 Taxe1, f.taxe2 Taxe2, ins.idrecevable IdRecevable, r.description Recevable, r.iddevise IdDevise, d.iso_code Devise, ins.type TypeInscription, null MtnInscription, '' TypeVenteFr, '' TypeVenteAn from inscription_client as ins join recevable as r on r.idrecevable = ins.idrecevable ";
                // The currency, invoice, amount and client conditions repeat those of the first
                // branch and reuse the same named parameters, so each value is bound once and
                // serves both branches.
                if (idDev > 0)
                    qry += "and r.iddevise = @idDev ";
                qry += "join devise as d on d.iddevise = r.iddevise join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";

                if (!string.IsNullOrWhiteSpace(facture))
                    qry += "and f.numero like @fact ";
                if (st != 0)
                    qry += "and f.sous_total = @st ";
                if (tps != 0)
                    qry += "and f.taxe1 = @tps ";
                if (tvp != 0)
                    qry += "and f.taxe2 = @tvp ";
                if (total != 0)
                    qry += "and f.sous_total + f.taxe1 + f.taxe2 = @total ";

                // Reference and branch are read from the multi-transaction record instead of a
                // transaction row.
                qry += "join facturation_multitransaction as mt on mt.idmultitransaction = f.idmultitransaction ";
                if (!string.IsNullOrWhiteSpace(reference))
                    qry += "and mt.reference like @ref ";
                if (idSuccursale > 0)
                    qry += "and mt.idsuccursale = @succ ";

                qry += "join client_s as c on c.idclient = ins.idclient ";
                if (!string.IsNullOrWhiteSpace(client))
                {
                    qry += "and (c.numero like @client or (1 = 1 ";
                    var tmp = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    for (var i = 0; i < tmp.Length; i++)
                        qry += $"and concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like @cliMot{i} ";

                    qry += ")) ";
                }

                // Both branches carry the same where clause, so the cutoff date, ledger flags,
                // receivable, type and date-part filters apply to either kind of invoice.
                qry += "where date(ins.date) <= date(@date) and ins.impact_au_gl = 0 and ins.inscrit_au_gl = 0 ";
                if (idRec > 0)
                    qry += "and ins.idrecevable = @idRec ";
                if (type.HasValue)
                    qry += "and ins.type = @type ";
                if (year > 0)
                    qry += "and year(ins.date) = @year ";
                if (month > 0)
                    qry += "and month(ins.date) = @month ";
                if (day > 0)
                    qry += "and day(ins.date) = @day ";

                // This order by sorts the whole union result by the column aliases, not only the
                // second select.
                qry += "order by IdRecevable, Date, NomClient;";

                // Dapper opens the closed connection for the query, and the using block disposes
                // it afterward.
                using (IDbConnection conn = new MySqlConnection(Util.GetConnectionString(null, true, null)))
                {
                    // Each parameter below is added under the same test that added its placeholder
                    // to the SQL, so the two sets of conditions must stay in step.
                    var param = new DynamicParameters();
                    param.Add("@date", date, DbType.Date, ParameterDirection.Input);

                    if (idRec > 0)
                        param.Add("@idRec", idRec, DbType.Int32, ParameterDirection.Input);
                    // The enum is bound through its integer value, which is compared with
                    // ins.type.
                    if (type.HasValue)
                        param.Add("@type", (int)type.Value, DbType.Int16, ParameterDirection.Input);
                    // Invoice number, reference and client number use prefix matching: a facture
                    // of "1024" becomes "1024%" and also matches "10245".
                    if (!string.IsNullOrWhiteSpace(facture))
                        param.Add("@fact", $"{facture}%", DbType.String, ParameterDirection.Input);
                    if (year > 0)
                        param.Add("@year", year, DbType.Int32, ParameterDirection.Input);
                    if (month > 0)
                        param.Add("@month", month, DbType.Int32, ParameterDirection.Input);
                    if (day > 0)
                        param.Add("@day", day, DbType.Int32, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(reference))
                        param.Add("@ref", $"{reference}%", DbType.String, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(client))
                    {
                        // For client "abc def", @client is "abc def%", @cliMot0 is "%abc%" and
                        // @cliMot1 is "%def%"; both words must then be found in the full name, in
                        // any order.
                        param.Add("@client", $"{client}%", DbType.String, ParameterDirection.Input);
                        var mots = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (var i = 0; i < mots.Length; i++)
                            param.Add($"@cliMot{i}", $"%{mots[i]}%", DbType.String, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrWhiteSpace(vendeur))
                    {
                        // The seller text is bound as is, without wildcards, for the exact number
                        // and user name comparisons.
                        param.Add("@vendeur", vendeur, DbType.String, ParameterDirection.Input);
                        var mots = vendeur.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (var i = 0; i < mots.Length; i++)
                            param.Add($"@vendMot{i}", $"%{mots[i]}%", DbType.String, ParameterDirection.Input);
                    }
                    if (st != 0)
                        param.Add("@st", st, DbType.Decimal, ParameterDirection.Input);
                    if (tps != 0)
                        param.Add("@tps", tps, DbType.Decimal, ParameterDirection.Input);
                    if (tvp != 0)
                        param.Add("@tvp", tvp, DbType.Decimal, ParameterDirection.Input);
                    if (total != 0)
                        param.Add("@total", total, DbType.Decimal, ParameterDirection.Input);
                    if (idTypeVente.HasValue)
                        param.Add("@idTypeVente", idTypeVente.Value, DbType.Int32, ParameterDirection.Input);
                    if (idDev > 0)
                        param.Add("@idDev", idDev, DbType.Int32, ParameterDirection.Input);
                    if (idSuccursale > 0)
                        param.Add("@succ", idSuccursale, DbType.Int32, ParameterDirection.Input);

                    // Dapper maps each column to the Inscription member with the same name as its
                    // alias, so renaming an alias in either select breaks that mapping.
                    return (List<Inscription>)conn.Query<Inscription>(qry, param);
                }
            }

            /// <summary>
            /// Retourne la liste des inscriptions de type transaction non reflétés comptablement formaté en objet de type InscriptionGL correspondant au auriers de recherche spécifiés.
            /// </summary>
            /// <param name="date">Date au quelle arrêtée les inscriptions à retourner.</param>
            /// <param name="idRec">Id du recevable concerné par les inscriptions. Si 0, pas de filtre sur le recevable.</param>
            /// <param name="type">Type d'inscription.</param>
            /// <param name="numero">Numéro de l'inscription à transférer.</param>
            /// <param name="facture">Numéro de la facture.</param>
            /// <param name="dateSaisie">Date de saisie de l'inscription.</param>
            /// <param name="client">Code ou nom du client.</param>
            /// <param name="noCompte">Numéro du compte comptable.</param>
            /// <param name="compte">Nom du compte comptable.</param>
            /// <param name="mtn">Montant au débit ou au crédit à rechercher.</param>
            /// <param name="idDev">Id de la devise en institution de la compagnie.</param>
            /// <param name="idSuccursale">Id de la sucursale de la facture à rechercher.</param>
            /// <returns>Retourne une liste d'objet de type "TransfertClient.InscriptionGL" correspondant aux paramètres envoyés.</returns>
            public List<InscriptionGL> GetLstInscriptionTransactionGL(DateTime date, int idRec, Comptabilite.EcritureComptable.TypeInscription? type, string numero, string facture, string dateSaisie, string client, string noCompte, string compte, decimal mtn, int idDev, int idSuccursale)
            {
                // As in the first method, dateSaisie is read as yyyyMMdd, yyyyMM or yyyy. Any part
                // left at 0 is not filtered, and a failed conversion keeps the parts parsed before
                // it.
                var year = 0;
                var month = 0;
                var day = 0;

                if (!string.IsNullOrWhiteSpace(dateSaisie) && dateSaisie.Length >= 4)
                {
                    try
                    {
                        if (dateSaisie.Length == 8)
                        {
                            year = Convert.ToInt32(dateSaisie.Substring(0, 4));
                            month = Convert.ToInt32(dateSaisie.Substring(4, 2));
                            day = Convert.ToInt32(dateSaisie.Substring(6, 2));
                        }
                        else if (dateSaisie.Length == 6)
                        {
                            year = Convert.ToInt32(dateSaisie.Substring(0, 4));
                            month = Convert.ToInt32(dateSaisie.Substring(4, 2));
                        }
                        else if (dateSaisie.Length == 4)
                            year = Convert.ToInt32(dateSaisie);
                    }
                    catch (FormatException) { }
                }

                // One row is produced for each detail line of each inscription, carrying the
                // line's account, amount and order. TypeDeLigne and ModuleClient are the constants
                // 1 and 0 in every row. The currency comes from the line's ledger account, not
                // from the receivable.
                var qry = "select ins.idinscription_client IdInscription, ins.type TypeInscriptionAff, r.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, ins.numero Numero, ins.date Date, if (cli.type_client = 1, trim(ifnull(cli.nom, '')), trim(concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')))) NomClient, c.numero NumeroCompte, c.description Compte, dtl.montant Montant, 1 TypeDeLigne, dtl.ordre Ordre, 0 ModuleClient, f.numero Facture from inscription_client as ins join recevable as r on r.idrecevable = ins.idrecevable join client_s as cli on cli.idclient = ins.idclient ";
                // The client condition sits on the client join's on clause and uses the same rule
                // as the first method: a number prefix, or all name words.
                if (!string.IsNullOrWhiteSpace(client))
                {
                    qry += "and (cli.numero like @client or (1 = 1 ";
                    var tmp = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    for (var i = 0; i < tmp.Length; i++)
                        qry += $"and concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) like @cliMot{i} ";

                    qry += ")) ";
                }
                // The invoice is left-joined, so inscriptions without an invoice are kept with a
                // null Facture unless an invoice filter is given.
                qry += "join inscription_client_detail as dtl on dtl.idinscription_client = ins.idinscription_client join comptes_gl as c on c.idcomptes_gl = dtl.idcompte join devise as d on d.iddevise = c.iddevise left join transactions_facture as f on f.idtransactions_facture = ins.idfacture where date(ins.date) <= date(@date) and ins.impact_au_gl = 0 and ins.inscrit_au_gl = 0 ";

                if (idRec > 0)
                    qry += "and ins.idrecevable = @idRec ";
                if (type.HasValue)
                    qry += "and ins.type = @type ";
                // numero matches the inscription number by prefix.
                if (!string.IsNullOrWhiteSpace(numero))
                    qry += "and ins.numero like @num ";
                if (year > 0)
                    qry += "and year(ins.date) = @year ";
                if (month > 0)
                    qry += "and month(ins.date) = @month ";
                if (day > 0)
                    qry += "and day(ins.date) = @day ";
                // Here the branch is taken from the inscription itself, not from a transaction.
                if (idSuccursale > 0)
                    qry += "and ins.idsuccursale = @succ ";

                // Account filters are tested through a correlated subquery instead of restricting
                // the detail join. An inscription is kept when at least one of its lines matches,
                // and all of its lines are then returned, not only the matching ones.
                if (!string.IsNullOrWhiteSpace(noCompte) || !string.IsNullOrWhiteSpace(compte))
                {
                    // Inside the subquery the alias c names the subquery's own account join. The
                    // number and description conditions are added to that join, so a single
                    // account must meet both.
                    qry += "and (select count(dtl2.idinscription_client) from inscription_client_detail as dtl2 join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte ";

                    if (!string.IsNullOrWhiteSpace(noCompte))
                        qry += "and c.numero like @noCmp ";
                    if (!string.IsNullOrWhiteSpace(compte))
                    {
                        var tmp = compte.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        // Each word of compte must appear in the account description, in any
                        // order.
                        for (var i = 0; i < tmp.Length; i++)
                            qry += $"and c.description like @cmpMot{i} ";
                    }

                    qry += "where dtl2.idinscription_client = ins.idinscription_client) > 0 ";
                }

                // The amount follows the same pattern: one line of the inscription with exactly
                // this amount keeps all of its lines, and 0 means no filter.
                if (mtn != 0)
                    qry += "and (select count(dtl2.idinscription_client) from inscription_client_detail as dtl2 where dtl2.idinscription_client = ins.idinscription_client and dtl2.montant = @mtn) > 0 ";
                // The currency filter keeps an inscription when any of its lines uses an account
                // in that currency, so lines of the same inscription in other currencies still
                // appear.
                if (idDev > 0)
                    qry += "and (select count(dtl2.idinscription_client) from inscription_client_detail as dtl2 join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte and c.iddevise = @idDev where dtl2.idinscription_client = ins.idinscription_client) > 0 ";
                // With no group by, MySQL applies this having to each result row and accepts the
                // select alias Facture. Rows whose invoice number does not start with the text are
                // removed, including those with a null invoice. It must stay the last condition
                // appended before order by.
                if (!string.IsNullOrWhiteSpace(facture))
                    qry += "having Facture like @fact ";

                // Sorting by date, then inscription, then line order keeps the lines of one
                // inscription together and in sequence.
                qry += "order by Date, IdInscription, TypeDeLigne, Ordre;";

                using (IDbConnection conn = new MySqlConnection(Util.GetConnectionString(null, true, null)))
                {
                    var param = new DynamicParameters();
                    // The parameters mirror the SQL conditions above, one test for each.
                    param.Add("@date", date, DbType.Date, ParameterDirection.Input);

                    if (idRec > 0)
                        param.Add("@idRec", idRec, DbType.Int32, ParameterDirection.Input);
                    if (type.HasValue)
                        param.Add("@type", (int)type.Value, DbType.Int16, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(numero))
                        param.Add("@num", $"{numero}%", DbType.String, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(facture))
                        param.Add("@fact", $"{facture}%", DbType.String, ParameterDirection.Input);
                    if (year > 0)
                        param.Add("@year", year, DbType.Int32, ParameterDirection.Input);
                    if (month > 0)
                        param.Add("@month", month, DbType.Int32, ParameterDirection.Input);
                    if (day > 0)
                        param.Add("@day", day, DbType.Int32, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(client))
                    {
                        param.Add("@client", $"{client}%", DbType.String, ParameterDirection.Input);
                        var mots = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (var i = 0; i < mots.Length; i++)
                            param.Add($"@cliMot{i}", $"%{mots[i]}%", DbType.String, ParameterDirection.Input);
                    }
                    // The account number uses prefix matching, while each description word is
                    // wrapped in % for contains matching.
                    if (!string.IsNullOrWhiteSpace(noCompte))
                        param.Add("@noCmp", $"{noCompte}%", DbType.String, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(compte))
                    {
                        var mots = compte.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (var i = 0; i < mots.Length; i++)
                            param.Add($"@cmpMot{i}", $"%{mots[i]}%", DbType.String, ParameterDirection.Input);
                    }
                    if (mtn != 0)
                        param.Add("@mtn", mtn, DbType.Decimal, ParameterDirection.Input);
                    if (idDev > 0)
                        param.Add("@idDev", idDev, DbType.Int32, ParameterDirection.Input);
                    if (idSuccursale > 0)
                        param.Add("@succ", idSuccursale, DbType.Int32, ParameterDirection.Input);

                    // Columns map to InscriptionGL members by alias name, so aliases and member
                    // names must stay identical.
                    return (List<InscriptionGL>)conn.Query<InscriptionGL>(qry, param);
                }
            }
        }
    }
}
