/*
 * Reads from MySQL, through Dapper, the accounting lines not yet posted to the general ledger up
 * to a given day. The first method returns the sales and flat-rate invoice lines for the sales
 * journal; the second returns payment, sample-payment and sample-settlement lines. Each method
 * builds one SQL text as a UNION ALL of branches and appends optional filter clauses to it. It
 * then adds the matching named parameters under the same conditions, so the clauses and the
 * parameters must be kept in step. Both methods open their own connection from
 * Util.GetConnectionString(null), map rows by column alias onto the
 * Comptabilite.Client.TransfertClient types, and share no state.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using static RENSATIX.Entites.GetDatabase;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Transfert Comptable
        public partial class TransfertClient
        {
            #region Journal des ventes

            /// <summary>
            /// Returns invoice detail lines whose client entry is dated on or before the day of
            /// date and has both impact_au_gl and inscrit_au_gl at 0. An idSuccursale of 0 or less
            /// disables the branch filter. The first branch reads product and stock detail lines,
            /// the second reads flat-rate lines. Both select the same aliases in the same order, as
            /// UNION ALL requires.
            /// </summary>
            public List<Comptabilite.Client.TransfertClient.JournalVente> GetJournalDesVentesPourIMP(DateTime date, int idSuccursale)
            {
                // Vendant rounds the discounted unit price to two decimals before multiplying by
                // quantity: quantity 3, price 10.00 and escompte 0.15 give 10.00 - 1.50 = 8.50,
                // then 3 × 8.50 = 25.50. Coutant is quantity times cost plus transport provision,
                // so 2 × (4.00 + 0.50) = 9.00. A detail line is kept when it has a cost or a
                // price, and missing values count as 0. Without a category, GLVente falls back to
                // idcompte_gl_description_facture of parametre_comptabilite row 1, while GLAchat
                // stays ''.
                string sql =
                    "select ins.idinscription_client IdInscription, ifnull(c.idcategories, 0) IdCategorie, ifnull(c.code, '') CodeCategorie, " +
                    "f.numero NoFacture, ifnull(p.numero, dtl.description) Produit, ifnull(stck.numero, 0) Stock, " +
                    "ifnull(vente.numero, '') GLVente, cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) Vendant, " +
                    "ifnull(achat.numero, '') GLAchat, cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) Coutant, " +
                    "ifnull(c.descriptionfr, '') DescriptionFrCategorie, ifnull(c.descriptionan, '') DescriptionAnCategorie, " +
                    "r.idrecevable IdRecevable, r.description Recevable, " +
                    "d.iddevise IdDevise, d.iso_code Devise, " +
                    "1 TypeDeLigne " +
                    "from inscription_client as ins " +
                    "join transactions_facture as f on f.idtransactions_facture = ins.idfacture " +
                    "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and (dtl.cout is not null or dtl.prix is not null) " +
                    "left join produit as p on p.id = dtl.idproduit " +
                    "left join stock as stck on stck.id = dtl.idstock " +
                    "left join categories as c on c.idcategories = p.categorieproduit " +
                    "left join comptes_gl as vente on vente.idcomptes_gl = ifnull(c.idcompte_gl_vente, (select idcompte_gl_description_facture from parametre_comptabilite where idparametre_comptabilite = 1)) " +
                    "left join comptes_gl as achat on achat.idcomptes_gl = c.idcompte_gl_achat " +
                    "join recevable as r on r.idrecevable = ins.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "where date(ins.date) <= date(@date) " +
                    "and ins.impact_au_gl = 0 " +
                    "and ins.inscrit_au_gl = 0 ";

                if (idSuccursale > 0) sql += "and ins.idsuccursale = @succ ";

                // Flat-rate lines take both GL columns from one account:
                // idcompte_gl_mat_forfaitaire of parametre_comptabilite row 1 when tf.type is 0,
                // otherwise idcompte_gl_ins_forfaitaire. These joins are inner, so a flat-rate
                // line is dropped when that setting finds no account. Lines where both cout and
                // prix are 0 are skipped.
                sql += "union all " +
                    "select ins.idinscription_client IdInscription, 0 IdCategorie, '' CodeCategorie, " +
                    "f.numero NoFacture, tf.description Produit, 0 Stock, if (tf.type = 0, cMat.numero, cIns.numero) GLVente, tf.prix Vendant, " +
                    "if (tf.type = 0, cMat.numero, cIns.numero) GLAchat, tf.cout Coutant, '' DescriptionFrCategorie, '' DescriptionAnCategorie, " +
                    "r.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, 1 TypeDeLigne " +
                    "from inscription_client as ins " +
                    "join transactions_facture as f on f.idtransactions_facture = ins.idfacture " +
                    "join transactions_forfaitaire as tf on tf.idtransactions_facture = f.idtransactions_facture and (tf.cout <> 0 or tf.prix <> 0) " +
                    "join comptes_gl as cMat on cMat.idcomptes_gl = (select p.idcompte_gl_mat_forfaitaire from parametre_comptabilite as p where p.idparametre_comptabilite = 1) " +
                    "join comptes_gl as cIns on cIns.idcomptes_gl = (select p.idcompte_gl_ins_forfaitaire from parametre_comptabilite as p where p.idparametre_comptabilite = 1) " +
                    "join recevable as r on r.idrecevable = ins.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "where date(ins.date) <= date(@date) " +
                    "and ins.impact_au_gl = 0 " +
                    "and ins.inscrit_au_gl = 0 ";

                if (idSuccursale > 0) sql += "and ins.idsuccursale = @succ ";

                // The ORDER BY applies to the whole union and groups lines by category code, then
                // by client entry. Lines without a category carry the code '' and therefore sort
                // first. Both branches emit TypeDeLigne 1.
                sql += "order by ifnull(CodeCategorie, ''), IdInscription, TypeDeLigne;";

                using (IDbConnection cnn = new MySqlConnection(Util.GetConnectionString(null)))
                {
                    DynamicParameters p = new DynamicParameters();
                    // The date goes in as DbType.Date and the SQL compares date() values, so the
                    // time part is ignored and the whole day is included.
                    p.Add("@date", date, DbType.Date, ParameterDirection.Input);
                    if (idSuccursale > 0) p.Add("@succ", idSuccursale, DbType.Int32, ParameterDirection.Input);

                    // Dapper opens the closed connection for the call, and ToList materialises the
                    // rows before the using block disposes the connection.
                    return cnn.Query<Comptabilite.Client.TransfertClient.JournalVente>(sql, p, commandType: CommandType.Text).ToList();
                }
            }

            /// <summary>
            /// Returns unposted payments plus sample payments and sample settlements dated up to
            /// date. Payments must also be non-cancelled. Every filter is optional: a null or blank
            /// string, 0 for an id or for mtn, and a null type each leave that filter out.
            /// numClient, facture and reference match as prefixes. client and user are split on
            /// spaces, and each word must appear somewhere in the full name.
            /// </summary>
            public List<Comptabilite.Client.TransfertClient.Paiement> GetLstPaiements(DateTime date, int idRec, Transaction.Paiement.Type? type, string facture, string reference,
                string dateRef, string numClient, string client, string datePaye, decimal mtn, int idDev, int idMp, string user, int idSuccursale)
            {
                #region Paramétrage des dates
                // dateRef and datePaye accept four, six or eight characters, read as a year, a
                // year and month, or a year, month and day, split into 4, 2 and 2 digits. Any
                // other length leaves all three parts at 0, which disables that date filter.
                int yearRef = 0;
                int monthRef = 0;
                int dayRef = 0;

                if (!string.IsNullOrWhiteSpace(dateRef) && dateRef.Length >= 4)
                {
                    // A non-numeric part throws FormatException, which is swallowed, and parts
                    // already converted keep their value. For example, "1234xx56" sets the year to
                    // 1234, fails on the month and leaves the day at 0, so only the year is
                    // filtered.
                    try
                    {
                        if (dateRef.Length == 8)
                        {
                            yearRef = Convert.ToInt32(dateRef.Substring(0, 4));
                            monthRef = Convert.ToInt32(dateRef.Substring(4, 2));
                            dayRef = Convert.ToInt32(dateRef.Substring(6, 2));
                        }
                        else if (dateRef.Length == 6)
                        {
                            yearRef = Convert.ToInt32(dateRef.Substring(0, 4));
                            monthRef = Convert.ToInt32(dateRef.Substring(4, 2));
                        }
                        else if (dateRef.Length == 4) yearRef = Convert.ToInt32(dateRef);
                    }
                    catch (FormatException) { }
                }

                // datePaye is parsed with the same rules into the payment-date parts.
                int yearPaye = 0;
                int monthPaye = 0;
                int dayPaye = 0;

                if (!string.IsNullOrWhiteSpace(datePaye) && datePaye.Length >= 4)
                {
                    try
                    {
                        if (datePaye.Length == 8)
                        {
                            yearPaye = Convert.ToInt32(datePaye.Substring(0, 4));
                            monthPaye = Convert.ToInt32(datePaye.Substring(4, 2));
                            dayPaye = Convert.ToInt32(datePaye.Substring(6, 2));
                        }
                        else if (datePaye.Length == 6)
                        {
                            yearPaye = Convert.ToInt32(datePaye.Substring(0, 4));
                            monthPaye = Convert.ToInt32(datePaye.Substring(4, 2));
                        }
                        else if (datePaye.Length == 4) yearPaye = Convert.ToInt32(datePaye);
                    }
                    catch (FormatException) { }
                }
                #endregion

                // The first branch yields one row per payment detail line. The invoice and
                // transaction joins are left joins, so Reference and DateRef fall back to the
                // payment's own numero and date when the detail has no transaction. NomClient uses
                // only nom when type_client is 1, otherwise it joins prenom and nom.
                string sql = "SELECT e.idpaiement IdPaiement, e.type TypePaiement, f.numero Facture, ifnull(t.reference, e.numero) Reference, " +
                    "ifnull(t.date_transaction, e.date) DateRef, c.numero Client, " +
                    "if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, dtl.montant Montant, " +
                    "dtl.escompte Escompte, e.date DatePaye, e.idmode_paiement IdModePaiement, mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, " +
                    "e.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, t.idtransactions IdTransaction " +
                    "FROM transactions_paiement as e " +
                    "join transactions_paiement_detail as dtl on dtl.idpaiement = e.idpaiement " +
                    "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                    "left join transactions as t on t.idtransactions = dtl.idtransaction " +
                    "join client_s as c on c.idclient = e.idclient ";
                // Client and user filters are appended to the JOIN's ON condition rather than to
                // WHERE. These joins are inner, so a row whose client or user fails the condition
                // is dropped just as WHERE would drop it. Each clause must follow its own join
                // directly.
                if (!string.IsNullOrWhiteSpace(numClient)) sql += "and c.numero like @client ";
                if (!string.IsNullOrWhiteSpace(client))
                {
                    // "1 = 1" opens the group so that every word can be added as "and ... like
                    // @subClientN". With client "ab cd" the group becomes (1 = 1 and ... like
                    // @subClient0 and ... like @subClient1), with the values "%ab%" and "%cd%".
                    sql += "and (1 = 1 ";
                    string[] subClients = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < subClients.Length; i++)
                    {
                        sql += "and concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like @subClient" + i + " ";
                    }
                    sql += ") ";
                }
                sql += "join usager as u on u.id = e.idusager ";
                if (!string.IsNullOrWhiteSpace(user))
                {
                    // A user matches on an exact seller number or user name, or when every
                    // space-separated word appears in "prenom nom". The parentheses keep these OR
                    // alternatives inside this join condition.
                    sql += "and (u.novendeur = @user or u.nomusager = @user or (1 = 1 ";
                    string[] subUsers = user.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < subUsers.Length; i++)
                    {
                        sql += "and concat(u.prenom, ' ', u.nom) like @subUser" + i + " ";
                    }
                    sql += ")) ";
                }
                sql += "join recevable as r on r.idrecevable = e.idrecevable ";
                // Limiting the receivable to currency @idDev in this join removes payments held in
                // other currencies.
                if (idDev > 0) sql += "and r.iddevise = @idDev ";
                // The annule test keeps payments where it is null or 0. Only this branch has such
                // a test.
                sql += "join devise as d on d.iddevise = r.iddevise " +
                    "join mode_paiement_s as mp on mp.idmode_paiement = e.idmode_paiement " +
                    "where date(e.date) <= date(@date) " +
                    "and e.impact_au_gl = 0 " +
                    "and e.inscrit_au_gl = 0 " +
                    "and (e.annule is null or e.annule = 0) ";
                if (idRec > 0) sql += "and e.idrecevable = @idRec ";
                if (type != null) sql += "and e.type = @type ";
                // mtn matches either the payment total or a single detail line's amount, so a
                // split payment is found through any of its parts.
                if (mtn != 0) sql += "and (e.montant = @mtn or dtl.montant = @mtn) ";
                if (idMp > 0) sql += "and e.idmode_paiement = @idMp ";
                if (idSuccursale > 0) sql += "and e.idsuccursale = @succ ";
                // Facture, Reference, DateRef and DatePaye are select-list aliases, which MySQL
                // accepts in HAVING but not in WHERE, so these filters go into a HAVING clause.
                // "having 1 = 1" is emitted whenever at least one of the lines below will add an
                // "and" clause. In this branch the type test is already in WHERE, on e.type.
                if (!(string.IsNullOrWhiteSpace(facture) && string.IsNullOrWhiteSpace(reference) && yearRef <= 0 && monthRef <= 0
                    && dayRef <= 0 && yearPaye <= 0 && monthPaye <= 0) || dayPaye > 0) sql += "having 1 = 1 ";
                if (!string.IsNullOrWhiteSpace(facture)) sql += "and Facture like @fact ";
                if (!string.IsNullOrWhiteSpace(reference)) sql += "and Reference like @ref ";
                if (yearRef > 0) sql += "and year(DateRef) = @yearRef ";
                if (monthRef > 0) sql += "and month(DateRef) = @monthRef ";
                if (dayRef > 0) sql += "and day(DateRef) = @dayRef ";
                if (yearPaye > 0) sql += "and year(DatePaye) = @yearPaye ";
                if (monthPaye > 0) sql += "and month(DatePaye) = @monthPaye ";
                if (dayPaye > 0) sql += "and day(DatePaye) = @dayPaye ";

                // The second branch returns sample payments with TypePaiement 0. Its Facture
                // column holds 'Sample' or 'Échantillon', depending on Langue.IsAnglais().
                // IdPaiement, Escompte and IdTransaction are null, Reference is the sample id and
                // DateRef is the sample's sortie date.
                sql += "union all " +
                    "select null IdPaiement, 0 TypePaiement, " +
                    (Langue.IsAnglais() ? "'Sample' " : "'Échantillon' ") +
                    "Facture, p.idechantillons Reference, e.sortie DateRef, c.numero Client, " +
                    "if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, p.montant Montant, " +
                    "null Escompte, p.date DatePaye, p.idmode_paiement IdModePaiement, mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, " +
                    "p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, null IdTransaction " +
                    "from echantillons_paiement as p " +
                    "join echantillons as e on e.idechantillons = p.idechantillons " +
                    "join client_s as c on c.idclient = e.idclient ";
                // The same client, user and currency clauses and parameter names repeat in every
                // branch, and a named parameter added once serves every occurrence.
                if (!string.IsNullOrWhiteSpace(numClient)) sql += "and c.numero like @client ";
                if (!string.IsNullOrWhiteSpace(client))
                {
                    sql += "and (1 = 1 ";
                    string[] subClients = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < subClients.Length; i++)
                    {
                        sql += "and concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like @subClient" + i + " ";
                    }
                    sql += ") ";
                }
                sql += "join usager as u on u.id = p.idusager ";
                if (!string.IsNullOrWhiteSpace(user))
                {
                    sql += "and (u.novendeur = @user or u.nomusager = @user or (1 = 1 ";
                    string[] subUsers = user.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < subUsers.Length; i++)
                    {
                        sql += "and concat(u.prenom, ' ', u.nom) like @subUser" + i + " ";
                    }
                    sql += ")) ";
                }
                sql += "join recevable as r on r.idrecevable = p.idrecevable ";
                if (idDev > 0) sql += "and r.iddevise = @idDev ";
                sql += "join devise as d on d.iddevise = r.iddevise " +
                    "join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement " +
                    "where date(p.date) <= date(@date) " +
                    "and p.impact_au_gl = 0 " +
                    "and p.inscrit_au_gl = 0 ";
                if (idRec > 0) sql += "and p.idrecevable = @idRec ";
                // mtn is compared only with the sample payment's own montant.
                if (mtn != 0) sql += "and p.montant = @mtn ";
                if (idMp > 0) sql += "and p.idmode_paiement = @idMp ";
                if (idSuccursale > 0) sql += "and p.idsuccursale = @succ ";
                // Here type is one of the conditions that open HAVING, because TypePaiement is the
                // literal 0 and can only be tested through its alias. A type filter whose numeric
                // value is not 0 therefore removes every row of this branch.
                if (!(string.IsNullOrWhiteSpace(facture) && string.IsNullOrWhiteSpace(reference) && yearRef <= 0 && monthRef <= 0
                    && dayRef <= 0 && yearPaye <= 0 && monthPaye <= 0 && dayPaye <= 0) || type != null) sql += "having 1 = 1 ";
                if (!string.IsNullOrWhiteSpace(facture)) sql += "and Facture like @fact ";
                if (!string.IsNullOrWhiteSpace(reference)) sql += "and Reference like @ref ";
                if (yearRef > 0) sql += "and year(DateRef) = @yearRef ";
                if (monthRef > 0) sql += "and month(DateRef) = @monthRef ";
                if (dayRef > 0) sql += "and day(DateRef) = @dayRef ";
                if (yearPaye > 0) sql += "and year(DatePaye) = @yearPaye ";
                if (monthPaye > 0) sql += "and month(DatePaye) = @monthPaye ";
                if (dayPaye > 0) sql += "and day(DatePaye) = @dayPaye ";
                if (type != null) sql += "and TypePaiement = @type ";

                // The third branch returns sample settlements with TypePaiement 2 and forces the
                // amount negative: a detail montant of 50 becomes -50, and -50 stays -50. The date
                // and payment mode come from the settlement. The receivable and user come from the
                // sample payment.
                sql += "union all " +
                    "select null IdPaiement, 2 TypePaiement, " +
                    (Langue.IsAnglais() ? "'Sample' " : "'Échantillon' ") +
                    "Facture, p.idechantillons Reference, e.sortie DateRef, c.numero Client, " +
                    "if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, if (dtl.montant > 0, dtl.montant * -1, dtl.montant) Montant, " +
                    "null Escompte, reg.date DatePaye, reg.idmode_paiement IdModePaiement, mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, " +
                    "p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, null IdTransaction " +
                    "from echantillons_reglement as reg " +
                    "join echantillons_paiement as p on p.idechantillons_paiement = reg.idechantillons_paiement " +
                    "join echantillons as e on e.idechantillons = p.idechantillons " +
                    "join client_s as c on c.idclient = e.idclient ";
                if (!string.IsNullOrWhiteSpace(numClient)) sql += "and c.numero like @client ";
                if (!string.IsNullOrWhiteSpace(client))
                {
                    sql += "and (1 = 1 ";
                    string[] subClients = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < subClients.Length; i++)
                    {
                        sql += "and concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like @subClient" + i + " ";
                    }
                    sql += ") ";
                }
                sql += "join usager as u on u.id = p.idusager ";
                if (!string.IsNullOrWhiteSpace(user))
                {
                    sql += "and (u.novendeur = @user or u.nomusager = @user or (1 = 1 ";
                    string[] subUsers = user.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < subUsers.Length; i++)
                    {
                        sql += "and concat(u.prenom, ' ', u.nom) like @subUser" + i + " ";
                    }
                    sql += ")) ";
                }
                sql += "join recevable as r on r.idrecevable = p.idrecevable ";
                if (idDev > 0) sql += "and r.iddevise = @idDev ";
                // Only settlement detail lines posted to the receivable's
                // idcompte_depot_echantillon are kept. A settlement with several such lines yields
                // one row for each.
                sql += "join devise as d on d.iddevise = r.iddevise " +
                    "join mode_paiement_s as mp on mp.idmode_paiement = reg.idmode_paiement " +
                    "join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement and dtl.idcompte = r.idcompte_depot_echantillon " +
                    "where date(reg.date) <= date(@date) " +
                    "and reg.impact_au_gl = 0 " +
                    "and reg.inscrit_au_gl = 0 ";
                if (idRec > 0) sql += "and p.idrecevable = @idRec ";
                // mtn is compared with the detail amount before the sign change, so a filter of 50
                // finds a row that is shown as -50.
                if (mtn != 0) sql += "and dtl.montant = @mtn ";
                if (idMp > 0) sql += "and reg.idmode_paiement = @idMp ";
                if (idSuccursale > 0) sql += "and reg.idsuccursale = @succ ";
                if (!(string.IsNullOrWhiteSpace(facture) && string.IsNullOrWhiteSpace(reference) && yearRef <= 0 && monthRef <= 0
                    && dayRef <= 0 && yearPaye <= 0 && monthPaye <= 0 && dayPaye <= 0) || type != null) sql += "having 1 = 1 ";
                if (!string.IsNullOrWhiteSpace(facture)) sql += "and Facture like @fact ";
                if (!string.IsNullOrWhiteSpace(reference)) sql += "and Reference like @ref ";
                if (yearRef > 0) sql += "and year(DateRef) = @yearRef ";
                if (monthRef > 0) sql += "and month(DateRef) = @monthRef ";
                if (dayRef > 0) sql += "and day(DateRef) = @dayRef ";
                if (yearPaye > 0) sql += "and year(DatePaye) = @yearPaye ";
                if (monthPaye > 0) sql += "and month(DatePaye) = @monthPaye ";
                if (dayPaye > 0) sql += "and day(DatePaye) = @dayPaye ";
                // TypePaiement is the literal 2 here, so a type filter keeps rows of this branch
                // only when its value is 2.
                if (type != null) sql += "and TypePaiement = @type ";

                // The ordering covers all three branches together: by receivable first, then by
                // payment date.
                sql += "order by IdRecevable, DatePaye;";

                using (IDbConnection cnn = new MySqlConnection(Util.GetConnectionString(null)))
                {
                    // Each parameter is added under the same condition that put its placeholder
                    // into the SQL above. Changing a condition on one side only leaves a
                    // placeholder without a value, or a value without a placeholder.
                    DynamicParameters p = new DynamicParameters();
                    p.Add("@date", date, DbType.Date, ParameterDirection.Input);
                    if (idRec > 0) p.Add("@idRec", idRec, DbType.Int32, ParameterDirection.Input);
                    // The nullable enum is sent as its integer value, which the branches compare
                    // with e.type or with the literals 0 and 2.
                    if (type != null) p.Add("@type", (int)type, DbType.Int16, ParameterDirection.Input);
                    // A trailing % makes facture, reference and numClient match as prefixes, so
                    // "12" finds both "120" and "12A".
                    if (!string.IsNullOrWhiteSpace(facture)) p.Add("@fact", facture + "%", DbType.String, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(reference)) p.Add("@ref", reference + "%", DbType.String, ParameterDirection.Input);
                    if (yearRef > 0) p.Add("@yearRef", yearRef, DbType.Int32, ParameterDirection.Input);
                    if (monthRef > 0) p.Add("@monthRef", monthRef, DbType.Int32, ParameterDirection.Input);
                    if (dayRef > 0) p.Add("@dayRef", dayRef, DbType.Int32, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(numClient)) p.Add("@client", numClient + "%", DbType.String, ParameterDirection.Input);
                    if (yearPaye > 0) p.Add("@yearPaye", yearPaye, DbType.Int32, ParameterDirection.Input);
                    if (monthPaye > 0) p.Add("@monthPaye", monthPaye, DbType.Int32, ParameterDirection.Input);
                    if (dayPaye > 0) p.Add("@dayPaye", dayPaye, DbType.Int32, ParameterDirection.Input);
                    if (mtn != 0) p.Add("@mtn", mtn, DbType.Decimal, ParameterDirection.Input);
                    if (idDev > 0) p.Add("@idDev", idDev, DbType.Int32, ParameterDirection.Input);
                    if (idMp > 0) p.Add("@idMp", idMp, DbType.Int32, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(user)) p.Add("@user", user, DbType.String, ParameterDirection.Input);
                    if (idSuccursale > 0) p.Add("@succ", idSuccursale, DbType.Int32, ParameterDirection.Input);
                    // Splitting again with the same separator and options yields the same words in
                    // the same order. Index i here therefore names the same @subClientN and
                    // @subUserN placeholders written into each branch.
                    if (!string.IsNullOrWhiteSpace(client))
                    {
                        string[] subClients = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < subClients.Length; i++)
                            p.Add("@subClient" + i, "%" + subClients[i] + "%", DbType.String, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrWhiteSpace(user))
                    {
                        string[] subUsers = user.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < subUsers.Length; i++)
                            p.Add("@subUser" + i, "%" + subUsers[i] + "%", DbType.String, ParameterDirection.Input);
                    }

                    return cnn.Query<Comptabilite.Client.TransfertClient.Paiement>(sql, p, commandType: CommandType.Text).ToList();
                }
            }
            #endregion
        }
        #endregion
    }
}
