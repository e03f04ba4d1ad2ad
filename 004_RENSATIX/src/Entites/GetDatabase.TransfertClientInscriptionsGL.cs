/*
 * Lists client-side transactions still waiting for general-ledger posting, meaning rows whose
 * impact_au_gl and inscrit_au_gl flags are both 0 and whose date is on or before a cutoff. Each
 * method first parses a partial date entry. It then builds one UNION ALL SQL text, adding an
 * optional filter only when its argument is set, and binds exactly the matching Dapper parameters
 * before mapping rows to InscriptionGL. The SQL text and the parameter list must stay in step:
 * every @name appended to the SQL needs a parameter. The client and account words are split the
 * same way in both places, so their @cliN and @cmpN counts match.
 */
using MySqlConnector;
using Dapper;
using System.Linq;
using System.Data;
using System;
using System.Collections.Generic;
using ControlesRensatix;
using System.Windows.Forms;
using System.ServiceModel.Configuration;
using Qios.DevSuite.Components;
using RENSATIX.Comptabilite;
using Microsoft.Identity.Client;
using InscriptionGL = RENSATIX.Comptabilite.Client.TransfertClient.InscriptionGL;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class TransfertClient
        {

            /// <summary>
            /// Returns GL lines of client payments (summed per payment and account) followed by GL
            /// lines of sample payments. An argument applies no filter when it is null or
            /// whitespace, 0 for mtn, 0 or less for the ids, or null for type. Only date always
            /// applies.
            /// </summary>
            public List<InscriptionGL> GetLstInscriptionPaiementGL(DateTime date, int idRec, RENSATIX.Comptabilite.EcritureComptable.TypeInscription? type, string numero, string facture, string dateSaisie,
                string client, string noCompte, string compte, decimal mtn, int idDev, int idSuccursale)
            {
                // A part left at 0 means no filter on that part. The year, month and day tests
                // below and their parameters are added only for values above 0.
                int year = 0;
                int month = 0;
                int day = 0;

                // dateSaisie is read by position. The first four characters are the year, the next
                // two the month and the last two the day. For example, "123456" gives year 1234,
                // month 56 and day 0, so only the year and month filters apply. No range check is
                // made; month 56 simply matches no row.
                if (!string.IsNullOrWhiteSpace(dateSaisie) && dateSaisie.Length >= 4)
                {
                    // Non-digit text throws FormatException, which is swallowed. Parts parsed
                    // before the failure keep their values, so "1234ab" keeps year 1234 with month
                    // 0.
                    try
                    {
                        // Lengths of 5, 7 or more than 8 match no branch, so no date-part filter
                        // is applied.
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
                    catch (FormatException)
                    {

                    }
                }

                #region Requête
                // The column aliases are the InscriptionGL property names Dapper maps by, and
                // every later UNION ALL select must give the same columns in the same order.
                // NomClient uses only nom when type_client is 1; otherwise it joins prenom and nom
                // with a space and trims, so a null prenom yields just the nom. Facture joins all
                // invoice numbers linked to the payment with ", ".
                string str = "select p.idpaiement IdInscription, p.type + 4 TypeInscriptionAff, p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, " +
                    "p.numero Numero, p.date Date, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, " +
                    "comp.numero NumeroCompte, comp.description Compte, sum(gl.montant)Montant, 1 TypeDeLigne, gl.ordre Ordre, 1 ModuleClient, " +
                    "(select group_concat(f.numero separator ', ') from transactions_paiement_detail as dtl join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                    "where dtl.idpaiement = p.idpaiement) Facture " +
                    "from transactions_paiement as p join recevable as r on r.idrecevable = p.idrecevable " +
                    "join client_s as c on c.idclient = p.idclient ";

                // This text lands inside the ON clause of the client_s join. Because the join is
                // inner, payments whose client fails the test drop out, just as with a WHERE
                // clause. A client passes if its numero starts with the whole entry, or if its
                // full name contains every word.
                if (!string.IsNullOrWhiteSpace(client))
                {
                    str += "and (c.numero like @client or (1 = 1 ";

                    // Splitting on spaces with RemoveEmptyEntries turns "ab  cd" into two words,
                    // which produces @cli0 and @cli1. The parameter loop further down splits the
                    // same string the same way, so the names line up.
                    string[] arrClient = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < arrClient.Length; i++)
                    {
                        str += $"and concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like @cli{i} ";
                    }

                    str += ")) ";
                }

                // date() drops the time part on both sides, so every payment of the cutoff day is
                // included. Rows with a nonzero annule value are left out.
                str += "join transactions_paiement_gl as gl on gl.idpaiement = p.idpaiement " +
                    "join comptes_gl as comp on comp.idcomptes_gl = gl.idcompte " +
                    "join devise as d on d.iddevise = comp.iddevise " +
                    "where date(p.date) <= date(@date) and p.impact_au_gl = 0 and p.inscrit_au_gl = 0 and(p.annule is null or p.annule = 0) ";
                #endregion

                #region Optionels
                // These filters follow the WHERE clause, so each starts with "and".
                if (idRec > 0)
                    str += "and p.idrecevable = @idRec ";

                if (!string.IsNullOrWhiteSpace(numero))
                    str += "and p.numero like @num ";

                if (year > 0)
                    str += "and year(p.date) = @year ";

                if (month > 0)
                    str += "and month(p.date) = @month ";

                if (day > 0)
                    str += "and day(p.date) = @day ";

                if (idSuccursale > 0)
                    str += "and p.idsuccursale = @succ ";

                // The count subquery keeps the whole payment if any of its GL lines is on a
                // matching account. All its lines are still returned, not only the matching ones.
                // The number and description tests sit in the ON clause of an inner join inside
                // the subquery, which makes them act as filters.
                if (!string.IsNullOrWhiteSpace(noCompte) || !string.IsNullOrWhiteSpace(compte))
                {
                    str += "and (select count(gl2.idpaiement) from transactions_paiement_gl as gl2 " +
                        "join comptes_gl as c on c.idcomptes_gl = gl2.idcompte ";

                    if (!string.IsNullOrWhiteSpace(noCompte))
                        str += "and c.numero like @noCmp ";

                    if (!string.IsNullOrWhiteSpace(compte))
                    {
                        string[] arrCompte = compte.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < arrCompte.Length; i++)
                        {
                            // Each description word must appear; "ab cd" requires both '%ab%' and
                            // '%cd%' on the same account.
                            str += $"and c.description like @cmp{i} ";
                        }
                    }

                    str += $"where gl2.idpaiement = p.idpaiement) > 0 ";
                }

                // The amount is compared with each single GL line exactly. The displayed Montant,
                // however, is the per-account sum, so a payment with two lines of 5 on one account
                // matches mtn 5 and shows 10.
                if (mtn != 0)
                    str += "and (select count(gl2.idpaiement) from transactions_paiement_gl as gl2 where gl2.idpaiement = p.idpaiement and gl2.montant = @mtn) > 0 ";

                // This keeps payments having at least one GL line on an account in that currency.
                // Lines in other currencies of the same payment are still listed.
                if (idDev > 0)
                    str += "and (select count(gl2.idpaiement) from transactions_paiement_gl as gl2 join comptes_gl as c on c.idcomptes_gl = gl2.idcompte and c.iddevise = @idDev " +
                        "where gl2.idpaiement = p.idpaiement) > 0 ";
                #endregion

                // Several GL lines of one payment on the same account collapse into one row whose
                // Montant is their sum.
                str += "group by p.idpaiement, gl.idcompte ";

                // The 1 = 1 lets each following test begin with "and". HAVING is used because it
                // can refer to the select aliases TypeInscriptionAff and Facture, which WHERE
                // cannot.
                if (type.HasValue || !string.IsNullOrWhiteSpace(facture))
                    str += "having 1 = 1 ";

                if (type.HasValue)
                    str += "and TypeInscriptionAff = @type ";

                if (!string.IsNullOrWhiteSpace(facture))
                    str += "and Facture like @fact ";

                #region Union
                // The sample-payment branch lists one row per GL line without grouping. Numero is
                // the sample id, and TypeInscriptionAff is fixed at 4, so a type filter keeps this
                // branch only when it equals 4.
                str += "union all " +
                    "select p.idechantillons IdInscription, 4 TypeInscriptionAff, p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, " +
                    "p.idechantillons Numero, p.date Date, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, " +
                    "comp.numero NumeroCompte, comp.description Compte, gl.montant Montant, 1 TypeDeLigne, gl.ordre Ordre, 2 ModuleClient, ";

                // Facture holds a fixed label chosen by the interface language, not invoice
                // numbers.
                str += Langue.IsAnglais() ? "'Sample' " : "'Échantillon' ";

                // The client is reached through the sample record, since the sample payment is
                // joined to echantillons and then to client_s.
                str += "Facture from echantillons_paiement as p join recevable as r on r.idrecevable = p.idrecevable join echantillons as e on e.idechantillons = p.idechantillons " +
                    "join client_s as c on c.idclient = e.idclient ";

                // This is the same client test as the payment branch, again placed in the inner
                // join's ON clause, and it reuses @client and @cliN.
                if (!string.IsNullOrWhiteSpace(client))
                {
                    str += "and (c.numero like @client or (1 = 1 ";

                    string[] arrClient = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < arrClient.Length; i++)
                    {
                        str += $"and concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like @cli{i} ";
                    }

                    str += ")) ";
                }

                str += "join echantillons_paiement_gl as gl on gl.idechantillons_paiement = p.idechantillons_paiement " +
                    "join comptes_gl as comp on comp.idcomptes_gl = gl.idcompte " +
                    "join devise as d on d.iddevise = comp.iddevise " +
                    "where date(p.date) <= date(@date) and p.impact_au_gl = 0 and p.inscrit_au_gl = 0 ";

                if (idRec > 0)
                    str += "and p.idrecevable = @idRec ";

                // The numero entry is compared with the sample id as a prefix.
                if (!string.IsNullOrWhiteSpace(numero))
                    str += "and p.idechantillons like @num ";

                if (year > 0)
                    str += "and year(p.date) = @year ";

                if (month > 0)
                    str += "and month(p.date) = @month ";

                if (day > 0)
                    str += "and day(p.date) = @day ";

                if (idSuccursale > 0)
                    str += "and p.idsuccursale = @succ ";

                // The account filter works the same way over echantillons_paiement_gl. Any
                // matching line keeps every line of that sample payment.
                if (!string.IsNullOrWhiteSpace(noCompte) || !string.IsNullOrWhiteSpace(compte))
                {
                    str += "and (select count(gl2.idechantillons_paiement) from echantillons_paiement_gl as gl2 " +
                        "join comptes_gl as c on c.idcomptes_gl = gl2.idcompte ";

                    if (!string.IsNullOrWhiteSpace(noCompte))
                        str += "and c.numero like @noCmp ";

                    if (!string.IsNullOrWhiteSpace(compte))
                    {
                        string[] arrCompte = compte.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < arrCompte.Length; i++)
                        {
                            str += $"and c.description like @cmp{i} ";
                        }
                    }

                    str += $"where gl2.idechantillons_paiement = p.idechantillons_paiement) > 0 ";
                }

                if (mtn != 0)
                    str += "and (select count(gl2.idechantillons_paiement) from echantillons_paiement_gl as gl2 where gl2.idechantillons_paiement = p.idechantillons_paiement and gl2.montant = @mtn) > 0 ";

                if (idDev > 0)
                    str += "and (select count(gl2.idechantillons_paiement) from echantillons_paiement_gl as gl2 join comptes_gl as c on c.idcomptes_gl = gl2.idcompte and c.iddevise = @idDev " +
                        "where gl2.idechantillons_paiement = p.idechantillons_paiement) > 0 ";

                // MySQL accepts HAVING without GROUP BY, and here it only filters on the alias.
                // The facture filter is not applied to this branch.
                if (type.HasValue)
                    str += "having TypeInscriptionAff = @type ";
                #endregion

                // An ORDER BY after the last union sorts the combined result, so all payments
                // (ModuleClient 1) come before sample payments (2). Inside each group, rows sort
                // by date, transaction and line order.
                str += "order by ModuleClient, Date, IdInscription, TypeDeLigne, Ordre; ";



                // The using block disposes the connection. Dapper opens a closed connection for
                // the query and closes it again.
                using (IDbConnection connection = new MySqlConnection(Util.GetConnectionString()))
                {
                    DynamicParameters param = new DynamicParameters();
                    // @date is always bound because every branch's WHERE uses it.
                    param.Add("@date", date, DbType.Date, ParameterDirection.Input);

                    if (idRec > 0)
                        param.Add("@idRec", idRec, DbType.Int32, ParameterDirection.Input);

                    // The enum is cast to int and sent as a 16-bit value to compare with the
                    // computed TypeInscriptionAff.
                    if (type.HasValue)
                        param.Add("@type", (int)type.Value, DbType.Int16, ParameterDirection.Input);

                    // A trailing % makes this a prefix match, so "12" finds "120" and "12A".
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

                    // The whole entry becomes a prefix for the client number, while each word is
                    // wrapped in % for a contains match; "ab cd" gives @client 'ab cd%', @cli0
                    // '%ab%' and @cli1 '%cd%'.
                    if (!string.IsNullOrWhiteSpace(client))
                    {
                        param.Add("@client", $"{client}%", DbType.String, ParameterDirection.Input);

                        string[] arrClient = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < arrClient.Length; i++)
                            param.Add($"@cli{i}", $"%{arrClient[i]}%", DbType.String, ParameterDirection.Input);
                    }

                    if (!string.IsNullOrWhiteSpace(noCompte))
                        param.Add("@noCmp", $"{noCompte}%", DbType.String, ParameterDirection.Input);

                    if (!string.IsNullOrWhiteSpace(compte))
                    {
                        string[] arrCompte = compte.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < arrCompte.Length; i++)
                            param.Add($"@cmp{i}", $"%{arrCompte[i]}%", DbType.String, ParameterDirection.Input);
                    }

                    if (mtn != 0)
                        param.Add("@mtn", mtn, DbType.Decimal, ParameterDirection.Input);

                    if (idDev > 0)
                        param.Add("@idDev", idDev, DbType.Int32, ParameterDirection.Input);
                    
                    if (idSuccursale > 0)
                        param.Add("@succ", idSuccursale, DbType.Int32, ParameterDirection.Input);

                    // Dapper buffers the rows by default. ToList gives the caller a List, which is
                    // empty when nothing matches.
                    return connection.Query<InscriptionGL>(str, param, commandType: CommandType.Text).ToList();
                }
            }

            /// <summary>
            /// Returns three groups of unposted lines with dates on or before the cutoff: lines of
            /// deposit settlements linked to client payments, lines of sample settlements, and GL
            /// lines of cash variances. Arguments are skipped under the same rules as the payment
            /// method above. The date-part filters test the settlement or variance date, not the
            /// payment date.
            /// </summary>
            public List<InscriptionGL> GetLstInscriptionReglementEscomptetGL(DateTime date, int idRec, RENSATIX.Comptabilite.EcritureComptable.TypeInscription? type, string numero, string facture,
                string dateSaisie, string client, string noCompte, string compte, decimal mtn, int idDev, int idSuccursale)
            {
                // Parsing is identical to the payment method: 8, 6 or 4 characters give year,
                // month and day, and bad digits leave the remaining parts at 0.
                int year = 0;
                int month = 0;
                int day = 0;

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
                    catch (FormatException)
                    {

                    }
                }

                #region Requête
                // The deposit-settlement branch makes one row per settlement detail line, with no
                // grouping. IdInscription, Numero, NomClient and Facture come from the linked
                // payment, while IdRecevable and Date come from the settlement itself.
                string str = "select p.idpaiement IdInscription, p.type + 4 TypeInscriptionAff, reg.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, " +
                        "p.numero Numero, reg.date Date, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, " +
                        "comp.numero NumeroCompte, comp.description Compte, dtl.montant Montant, 1 TypeDeLigne, dtl.ordre Ordre, 3 ModuleClient, " +
                        "(select group_concat(f.numero separator ', ') from transactions_paiement_detail as dtl join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                        "where dtl.idpaiement = p.idpaiement) Facture " +
                        "from transactions_reglement_depot as reg " +
                        "join transactions_paiement as p on p.idpaiement = reg.idpaiement ";

                // These tests are appended right after "on p.idpaiement = reg.idpaiement", so they
                // join the ON clause. With an inner join, settlements whose payment or date fails
                // them are dropped.
                if (!string.IsNullOrWhiteSpace(numero))
                    str += "and p.numero like @num ";

                if (year > 0)
                    str += "and year(reg.date) = @year ";

                if (month > 0)
                    str += "and month(reg.date) = @month ";

                if (day > 0)
                    str += "and day(reg.date) = @day ";

                if (idSuccursale > 0)
                    str += "and p.idsuccursale = @succ ";

                // The receivable is taken from the settlement, not the payment, so idRec below
                // also tests reg.
                str += "join recevable as r on r.idrecevable = reg.idrecevable " +
                    "join client_s as c on c.idclient = p.idclient ";

                // As above, the client test sits in the ON clause of the inner client_s join and
                // reuses @client and @cliN.
                if (!string.IsNullOrWhiteSpace(client))
                {
                    str += "and (c.numero like @client or (1 = 1 ";

                    string[] arrClient = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < arrClient.Length; i++)
                    {
                        str += $"and concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like @cli{i} ";
                    }

                    str += ")) ";
                }

                // The posting flags checked here belong to the settlement row, not the payment.
                str += "join transactions_reglement_depot_detail as dtl on dtl.idreglement_depot = reg.idtransactions_reglement_depot " +
                    "join comptes_gl as comp on comp.idcomptes_gl = dtl.idcompte " +
                    "join devise as d on d.iddevise = comp.iddevise " +
                    "where date(reg.date) <= date(@date) and reg.impact_au_gl = 0 and reg.inscrit_au_gl = 0 ";
                #endregion

                #region Optionels
                if (idRec > 0)
                    str += "and reg.idrecevable = @idRec ";

                // The account filter counts the settlement's detail lines on a matching account.
                // One match keeps all detail lines of that settlement.
                if (!string.IsNullOrWhiteSpace(noCompte) || !string.IsNullOrWhiteSpace(compte))
                {
                    str += "and (select count(dtl2.idreglement_depot) from transactions_reglement_depot_detail as dtl2 " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte ";

                    if (!string.IsNullOrWhiteSpace(noCompte))
                        str += "and c.numero like @noCmp ";

                    if (!string.IsNullOrWhiteSpace(compte))
                    {
                        string[] arrCompte = compte.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < arrCompte.Length; i++)
                        {
                            str += $"and c.description like @cmp{i} ";
                        }
                    }

                    str += $"where dtl2.idreglement_depot = reg.idtransactions_reglement_depot) > 0 ";
                }
                
                // The amount must equal one detail line exactly. Since this branch has no
                // grouping, the compared value is also the displayed Montant.
                if (mtn != 0)
                    str += "and (select count(dtl2.idreglement_depot) from transactions_reglement_depot_detail as dtl2 where dtl2.idreglement_depot = reg.idtransactions_reglement_depot and dtl2.montant = @mtn) > 0 ";

                if (idDev > 0)
                    str += "and (select count(dtl2.idreglement_depot) from transactions_reglement_depot_detail as dtl2 join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte and c.iddevise = @idDev " +
                        "where dtl2.idreglement_depot = reg.idtransactions_reglement_depot) > 0 ";
                #endregion

                // This branch has no GROUP BY, so HAVING acts as a plain filter that can use the
                // TypeInscriptionAff and Facture aliases.
                if (type.HasValue || !string.IsNullOrWhiteSpace(facture))
                    str += "having 1 = 1 ";

                if (type.HasValue)
                    str += "and TypeInscriptionAff = @type ";

                if (!string.IsNullOrWhiteSpace(facture))
                    str += "and Facture like @fact ";

                #region Union
                // The sample-settlement branch fixes TypeInscriptionAff at 6 and ModuleClient at
                // 4, and lists one row per settlement detail line.
                str += "union all " +
                    "select p.idechantillons IdInscription, 6 TypeInscriptionAff, p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, " +
                    "p.idechantillons Numero, reg.date Date, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, " +
                    "comp.numero NumeroCompte, comp.description Compte, dtl.montant Montant, 1 TypeDeLigne, dtl.ordre Ordre, 4 ModuleClient, ";

                // Facture again holds a language-dependent label instead of invoice numbers.
                str += Langue.IsAnglais() ? "'Sample '" : "'Échantillon '";

                str += "Facture from echantillons_reglement as reg " +
                    "join echantillons_paiement as p on p.idechantillons_paiement = reg.idechantillons_paiement ";

                // These conditions sit in the ON clause of the sample-payment join. Like the
                // upper bound, the year, month and day test the settlement date.
                if (idRec > 0)
                    str += "and p.idrecevable = @idRec ";

                if (!string.IsNullOrWhiteSpace(numero))
                    str += "and p.idechantillons like @num ";

                if (year > 0)
                    str += "and year(reg.date) = @year ";

                if (month > 0)
                    str += "and month(reg.date) = @month ";

                if (day > 0)
                    str += "and day(reg.date) = @day ";

                // The receivable comes from the sample payment, and the client from the sample
                // record.
                str += "join recevable as r on r.idrecevable = p.idrecevable " +
                    "join echantillons as e on e.idechantillons = p.idechantillons " +
                    "join client_s as c on c.idclient = e.idclient ";

                // The client test again narrows the inner client_s join through its ON clause.
                if (!string.IsNullOrWhiteSpace(client))
                {
                    str += "and (c.numero like @client or (1 = 1 ";

                    string[] arrClient = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < arrClient.Length; i++)
                    {
                        str += $"and concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like @cli{i} ";
                    }

                    str += ")) ";
                }

                // The posting flags checked here are those of the sample settlement.
                str += "join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement " +
                    "join comptes_gl as comp on comp.idcomptes_gl = dtl.idcompte " +
                    "join devise as d on d.iddevise = comp.iddevise " +
                    "where date(reg.date) <= date(@date) and reg.impact_au_gl = 0 and reg.inscrit_au_gl = 0 ";

                // In this branch the branch id is tested on the settlement in WHERE, while the
                // deposit branch tests it on the payment.
                if (idSuccursale > 0)
                    str += "and reg.idsuccursale = @succ ";

                // The account filter keeps the whole sample settlement when any detail line is on
                // a matching account.
                if (!string.IsNullOrWhiteSpace(noCompte) || !string.IsNullOrWhiteSpace(compte))
                {
                    str += "and (select count(dtl2.idechantillons_reglement) from echantillons_reglement_detail as dtl2 " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte ";

                    if (!string.IsNullOrWhiteSpace(noCompte))
                        str += "and c.numero like @noCmp ";

                    if (!string.IsNullOrWhiteSpace(compte))
                    {
                        string[] arrCompte = compte.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < arrCompte.Length; i++)
                        {
                            str += $"and c.description like @cmp{i} ";
                        }
                    }

                    str += $"where dtl2.idechantillons_reglement = reg.idechantillons_reglement) > 0 ";
                }

                if (mtn != 0)
                    str += "and (select count(dtl2.idechantillons_reglement) from echantillons_reglement_detail as dtl2 where dtl2.idechantillons_reglement = reg.idechantillons_reglement and dtl2.montant = @mtn) > 0 ";

                if (idDev > 0)
                    str += "and (select count(dtl2.idechantillons_reglement) from echantillons_reglement_detail as dtl2 join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte and c.iddevise = @idDev " +
                        "where dtl2.idechantillons_reglement = reg.idechantillons_reglement) > 0 ";

                // The type filter on the fixed value 6 either keeps every row of this branch or
                // none.
                if (type.HasValue)
                    str += "having TypeInscriptionAff = @type ";
                #endregion

                #region Union
                // The cash-variance branch fixes TypeInscriptionAff at 9 and ModuleClient at 7.
                // NomClient is empty, and Facture is always '' because the invoice subquery sits
                // inside an SQL comment. The currency comes from the receivable rather than from
                // the GL account as in the other branches.
                str += "union all " +
                    "select ec.idecart_caisse IdInscription, 9 TypeInscriptionAff, ec.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, " +
                    "ec.numero Numero, ec.date Date, '' NomClient, comp.numero NumeroCompte, comp.description Compte, gl.montant Montant, 1 TypeDeLigne, gl.ordre Ordre, " +
                    "7 ModuleClient, " +
                    "/*(select group_concat(f.numero separator ', ') from ecart_caisse_detail as dtl join transactions_facture as f on f.idtransactions_facture = dtl.idfacture where dtl.idecart_caisse = ec.idecart_caisse)*/'' Facture " +
                    "from ecart_caisse as ec " +
                    "join recevable as r on r.idrecevable = ec.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "join ecart_caisse_gl as gl on gl.idecart_caisse = ec.idecart_caisse " +
                    "join comptes_gl as comp on comp.idcomptes_gl = gl.idcompte " +
                    "where date(ec.date) <= date(@date) and ec.impact_aU_gl = 0 and ec.inscrit_au_gl = 0 ";

                // These filters go straight into WHERE. No client or branch test is added in this
                // branch, so those arguments do not narrow variance rows.
                if (idRec > 0)
                    str += "and ec.idrecevable = @idRec ";

                if (!string.IsNullOrWhiteSpace(numero))
                    str += "and ec.numero like @num ";

                if (year > 0)
                    str += "and year(ec.date) = @year ";

                if (month > 0)
                    str += "and month(ec.date) = @month ";

                if (day > 0)
                    str += "and day(ec.date) = @day ";

                // Any GL line of the variance on a matching account keeps all of that variance's
                // lines.
                if (!string.IsNullOrWhiteSpace(noCompte) || !string.IsNullOrWhiteSpace(compte))
                {
                    str += "and (select count(dtl2.idecart_caisse) from ecart_caisse_gl as dtl2 " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte ";

                    if (!string.IsNullOrWhiteSpace(noCompte))
                        str += "and c.numero like @noCmp ";

                    if (!string.IsNullOrWhiteSpace(compte))
                    {
                        string[] arrCompte = compte.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < arrCompte.Length; i++)
                        {
                            str += $"and c.description like @cmp{i} ";
                        }
                    }

                    str += $"where dtl2.idecart_caisse = ec.idecart_caisse) > 0 ";
                }

                if (mtn != 0)
                    str += "and (select count(dtl2.idecart_caisse) from ecart_caisse_gl as dtl2 where dtl2.idecart_caisse = ec.idecart_caisse and dtl2.montant = @mtn) > 0 ";

                if (idDev > 0)
                    str += "and (select count(dtl2.idecart_caisse) from ecart_caisse_gl as dtl2 join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte and c.iddevise = @idDev " +
                        "where dtl2.idecart_caisse = ec.idecart_caisse) > 0 ";

                // The type filter on the fixed value 9 either keeps every row of this branch or
                // none.
                if (type.HasValue)
                    str += "having TypeInscriptionAff = @type ";
                #endregion

                // The sort covers the whole union: deposit settlements (3) come first, then sample
                // settlements (4), then cash variances (7), each ordered by date, transaction and
                // line order.
                str += "order by ModuleClient, Date, IdInscription, TypeDeLigne, Ordre;";

                using (IDbConnection connection = new MySqlConnection(Util.GetConnectionString()))
                {
                    DynamicParameters param = new DynamicParameters();
                    // The parameter set mirrors the payment method. @succ and @fact are bound
                    // whenever set, because the SQL text above uses them.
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

                        string[] arrClient = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < arrClient.Length; i++)
                            param.Add($"@cli{i}", $"%{arrClient[i]}%", DbType.String, ParameterDirection.Input);
                    }

                    if (!string.IsNullOrWhiteSpace(noCompte))
                        param.Add("@noCmp", $"{noCompte}%", DbType.String, ParameterDirection.Input);

                    if (!string.IsNullOrWhiteSpace(compte))
                    {
                        string[] arrCompte = compte.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < arrCompte.Length; i++)
                            param.Add($"@cmp{i}", $"%{arrCompte[i]}%", DbType.String, ParameterDirection.Input);
                    }

                    if (mtn != 0)
                        param.Add("@mtn", mtn, DbType.Decimal, ParameterDirection.Input);

                    if (idDev > 0)
                        param.Add("@idDev", idDev, DbType.Int32, ParameterDirection.Input);
                    
                    if (idSuccursale > 0)
                        param.Add("@succ", idSuccursale, DbType.Int32, ParameterDirection.Input);

                    // All three branches run as one command, and the result is returned as a List
                    // that is empty when nothing matches.
                    return connection.Query<InscriptionGL>(str, param, commandType: CommandType.Text).ToList();
                }
            }
        }
    }
}
