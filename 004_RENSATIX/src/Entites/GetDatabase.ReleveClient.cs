/*
 * Builds customer statement reports from MySQL by assembling one UNION ALL query per method and
 * mapping its rows onto RENSATIX.Comptabilite.Client.RapportClient with Dapper.
 * GetReleveClientEnDateDu and GetReleveClientParTransactionEnDateDu list, as of one date, only
 * entries that still carry a balance, plus the payments on them and cash-register adjustments.
 * GetReleveClientParTransaction lists everything dated within a period, deposits included. Every
 * branch projects the same aliases in the same order so the union lines up, and TypeTransaction
 * tags the branch: 0 entry, 2 payment, 3 deposit, 5 adjustment. Each optional filter adds a SQL
 * fragment and a matching parameter only when set, and each call opens its own Connexion.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using Dapper;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportClient
        {
            /// <summary>
            /// du is the statement date. clientDe and clientA bound the customer number, and idSucc
            /// and idProjet filter only when above zero. database and address go to Connexion
            /// unchanged. The result is an empty list when no row matches.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.RapportClient> GetReleveClientEnDateDu(DateTime du, string clientDe, string clientA, int idSucc, int idProjet, string database = null, string address = null)
            {
                // Montant is the entry's receivable line, and Paye is what was paid by @du. Paye
                // adds payment details (amount plus discount) from payments that are not cancelled
                // to cash-register adjustments on the entry's invoice. Example: Montant 1000, a
                // payment of 600 with 20 of discount and an adjustment of 30 give Paye 650, a
                // balance of 350, and the row stays. With no invoice, f is null, the adjustment
                // sum is null and ifnull turns it into 0.
                string sql = "select ins.idinscription_client IdInscriptionClient" +
                    ", ins.idclient IdClient, ins.type TypeInscription, null TypePaiement, ins.date Date" +
                    ", if (f.numero is not null, f.numero, ins.numero) Reference, c.numero NumeroClient" +
                    ", if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", ctrl.montant Montant, null Escompte" +
                    ", ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and p.date <= @du where dtl.idinscription_client = ins.idinscription_client) , 0) " +
                    "+ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and ec2.date <= @du where ec.idfacture = f.idtransactions_facture),0) Paye" +
                    ", r.iddevise IdDevise, d.iso_code Devise, 0 TypeTransaction from inscription_client as ins join client_s as c on c.idclient = ins.idclient ";
                // The customer range filter sits in the join condition rather than the WHERE; on
                // an inner join the result is the same. It applies only when both bounds are
                // given. The comparison is between strings, so "10" falls before "9".
                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    sql += "and c.numero between @clientDe and @clientA ";
                // The receivable line is the detail with ordre 1 on the receivable's account,
                // taken on the debit side unless ins.type is 3, when the credit side is used. It
                // is an inner join, so an entry with no such line never appears.
                sql += "join province_s as p on p.idprovince = c.idprovince join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise " +
                    "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0)and ctrl.ordre = 1 ";
                // With a project, the invoice join turns inner, so entries with no invoice or on
                // another project disappear. Without one, the left join keeps them, and Reference
                // falls back to the entry's own number.
                if (idProjet > 0)
                    sql += "join transactions_facture as f on f.idtransactions_facture = ins.idfacture join transactions as t on t.idtransactions = f.idtransaction and t.idprojet_contracteur = @idProj ";
                else
                    sql += "left join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";
                // Unlike the adjustment branch below, this comparison does not wrap ins.date in
                // date().
                sql += "where ins.date <= @du ";
                // The branch filter goes in the WHERE, so it runs before the HAVING balance test.
                if (idSucc > 0)
                    sql += "and ins.idsuccursale = @idSucc ";
                // HAVING with no GROUP BY relies on MySQL letting it filter on select aliases; it
                // drops entries whose amount less what was paid by @du is zero, so fully settled
                // entries vanish while credits or overpayments (a negative balance) stay.
                sql += "having Montant -Paye <> 0 " +
                    "union all select pmt.idpaiement IdInscriptionClient, pmt.idclient IdClient, null TypeInscription, pmt.type TypePaiement, pmt.date Date, pmt.numero Reference, c.numero NumeroClient" +
                    ", if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", 0 Montant, dtl.escompte Escompte, dtl.montant Paye, r.iddevise IdDevise, d.iso_code Devise, 2 TypeTransaction " +
                    "from transactions_paiement_detail as dtl ";
                // With a project, the payment detail must carry a transaction of that project.
                // Details with no transaction or with another project's transaction are dropped.
                // The placement ahead of the payment join does not change an inner-join result.
                if (idProjet > 0)
                    sql += "join transactions as t on t.idtransactions = dtl.idtransaction and t.idprojet_contracteur = @idProj ";
                // Cancelled payments (annule set) and payments dated after @du are left out, the
                // same rule the Paye subqueries use.
                sql += "join transactions_paiement as pmt on pmt.idpaiement = dtl.idpaiement and pmt.annule is null and pmt.date <= @du ";
                // The branch filter sits on the payment header, not on the entry the payment
                // settles.
                if (idSucc > 0)
                    sql += "and pmt.idsuccursale = @idSucc ";
                // The customer comes from the payment header, so the range filter below tests the
                // paying customer.
                sql += "join client_s as c on c.idclient = pmt.idclient ";
                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    sql += "and c.numero between @clientDe and @clientA ";
                // The WHERE recomputes, for the entry the payment detail points at, the same
                // Montant minus Paye as the first branch. A payment therefore shows only while its
                // entry is still open, and it disappears together with a settled entry. When the
                // detail has no entry, the scalar subquery is NULL, the difference is NULL and the
                // row is dropped. The adjustment sum here keys on dtl.idfacture rather than on f.
                sql += "join province_s as p on p.idprovince = c.idprovince " +
                    "join recevable as r on r.idrecevable = pmt.idrecevable join devise as d on d.iddevise = r.iddevise " +
                    "where (select ctrl.montant from inscription_client as ins join recevable as rr on rr.idrecevable = ins.idrecevable join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = rr.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 where ins.idinscription_client = dtl.idinscription_client) - (ifnull((select sum(dtl2.montant + ifnull(dtl2.escompte, 0)) from transactions_paiement_detail as dtl2 join transactions_paiement as p on p.idpaiement = dtl2.idpaiement and p.annule is null and p.date <= @du where dtl2.idinscription_client = dtl.idinscription_client) , 0) " +
                    "+ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and ec2.date <= @du where ec.idfacture = dtl.idfacture),0)" +
                    ") <> 0 ";
                // Cash-register adjustments cannot be tied to a project here, so this branch is
                // left out whenever a project is chosen.
                if (idProjet <= 0)
                {
                    // The adjustment detail has no customer column here, so the customer is
                    // reached through invoice, then transaction, then client. The row carries
                    // Montant 0 and its amount as Paye, with TypePaiement fixed at 4. No
                    // open-balance test applies, so adjustments show even on settled invoices.
                    sql += "union all select ec.idecart_caisse IdInscriptionClient, t.idclient IdClient, null TypeInscription, 4 TypePaiement, ec.date Date, ec.numero Reference" +
                    ", c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", 0 Montant, null Escompte, dtl.montant Paye, r.iddevise IdDevise, d.iso_code Devise, 5 TypeTransaction " +
                    "from ecart_caisse as ec join ecart_caisse_detail as dtl on dtl.idecart_caisse = ec.idecart_caisse join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join transactions as t on t.idtransactions = f.idtransaction join client_s as c on c.idclient = t.idclient ";
                    // The range filter goes into the client join condition, as in the other
                    // branches.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        sql += "and c.numero between @clientDe and @clientA ";
                    // Both sides go through date(), so an adjustment stamped at any time on the
                    // @du day still counts.
                    sql += "join province_s as p on p.idprovince = c.idprovince join recevable as r on r.idrecevable = ec.idrecevable join devise as d on d.iddevise = r.iddevise where date(ec.date) <= date(@du) ";
                    // The branch filter is read from the adjustment header.
                    if (idSucc > 0)
                        sql += "and ec.idsuccursale = @idSucc ";
                }
                // The ORDER BY applies to the whole union result, so it can only name the shared
                // aliases.
                sql += "order by NomClient, Date;";
                // A new Connexion is built for each call from database and address, which may both
                // be null by default.
                using (Connexion connexion = new Connexion(database, address))
                {
                    // The connection comes from the Connexion's MySqlCommande and is disposed by
                    // this inner using. Dapper opens a closed connection itself for the query.
                    using (IDbConnection dbConnection = connexion.MySqlCommande.Connection)
                    {
                        // Parameters are collected here to match the fragments added above. Any
                        // name the SQL uses must be added, or MySQL rejects the query.
                        DynamicParameters parameters = new DynamicParameters();
                        // du.Date drops the time of day, and the value is sent as a DATE.
                        parameters.Add("@du", du.Date, DbType.Date, ParameterDirection.Input);
                        // Each bound is added on its own, while the SQL uses them only when both
                        // are set. A lone bound is sent but never used.
                        if (!string.IsNullOrWhiteSpace(clientDe))
                            parameters.Add("@clientDe", clientDe, DbType.String, ParameterDirection.Input);
                        if (!string.IsNullOrWhiteSpace(clientA))
                            parameters.Add("@clientA", clientA, DbType.String, ParameterDirection.Input);
                        // A single @idSucc serves every branch that tests the branch.
                        if (idSucc > 0)
                            parameters.Add("@idSucc", idSucc, DbType.Int32, ParameterDirection.Input);
                        // @idProj is added only when idProjet is above zero, the same test that
                        // adds the project joins.
                        if (idProjet > 0)
                            parameters.Add("@idProj", idProjet, DbType.Int32, ParameterDirection.Input);
                        // A null transaction, buffered results and the default timeout and command
                        // type, so the reader is drained before the using blocks close the
                        // connection.
                        return dbConnection.Query<RENSATIX.Comptabilite.Client.RapportClient>(sql, parameters, null, true, null, null).ToList();
                    }
                }
            }

            /// <summary>
            /// Lists every movement between du and au for each customer, with no open-balance test.
            /// Entries, payments, and, when no project is given, deposits, deposit settlements and
            /// cash-register adjustments all appear. Filters and arguments behave as in
            /// GetReleveClientEnDateDu.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.RapportClient> GetReleveClientParTransaction(DateTime du, DateTime au, string clientDe, string clientA, int idSucc, int idProjet, string database = null, string address = null)
            {
                // Date and DateReference take the invoice date when there is one, else the entry
                // date. IdReference is 't_' plus the invoice's transaction id, or 'ins_' plus the
                // entry id when there is no invoice, because concat with a null yields null and
                // ifnull falls back. Example: an invoice on transaction 42 gives 't_42', and an
                // entry 17 with no invoice gives 'ins_17'. Paye is 0 for every entry row, so
                // payments show only as their own rows.
                string sql = "select ins.idinscription_client IdInscriptionClient" +
                    ", ins.idclient IdClient, ins.type TypeInscription, null TypePaiement, ifnull(f.date, ins.date) Date, ifnull(f.date, ins.date) DateReference" +
                    ", if (f.numero is not null, f.numero, ins.numero) Reference, c.numero NumeroClient" +
                    ", if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", ctrl.montant Montant, null Escompte, 0/*ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and p.date <= @au where dtl.idinscription_client = ins.idinscription_client) , 0) " +
                    "+ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and ec2.date <= @au where ec.idfacture = f.idtransactions_facture),0)*/ Paye" +
                    ", r.iddevise IdDevise, d.iso_code Devise, ifnull(concat('t_', f.idtransaction), concat('ins_', ins.idinscription_client)) IdReference, 0 TypeTransaction from inscription_client as ins join client_s as c on c.idclient = ins.idclient ";
                // The customer range applies only when both bounds are given.
                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    sql += "and c.numero between @clientDe and @clientA ";
                sql += "join province_s as p on p.idprovince = c.idprovince join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise " +
                    "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0)and ctrl.ordre = 1 ";
                // As in GetReleveClientEnDateDu, a project turns the invoice join inner and keeps
                // only that project's entries.
                if (idProjet > 0)
                    sql += "join transactions_facture as f on f.idtransactions_facture = ins.idfacture join transactions as t on t.idtransactions = f.idtransaction and t.idprojet_contracteur = @idProj ";
                else
                    sql += "left join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";
                // A DATETIME column checked against a DATE parameter: the column goes through
                // date(), so a row stamped at any time on the @au day still falls in the range.
                sql += "where date(ins.date) between @du and @au ";
                // The branch filter is ANDed after the period test.
                if (idSucc > 0)
                    sql += "and ins.idsuccursale = @idSucc ";
                // IdInscriptionClient holds the payment id here. DateReference falls back from
                // invoice date to transaction date to entry date, so a payment sorts with its
                // document. IdReference from dtl.idtransaction matches the 't_' key of entries
                // whose invoice is on the same transaction, which puts them side by side.
                sql += "union all select dtl.idpaiement IdInscriptionClient, pmt.idclient IdClient, null TypeInscription, pmt.type TypePaiement, pmt.date Date" +
                    ", ifnull(f.date, ifnull(t.date_transaction, ins.date)) DateReference, pmt.numero Reference, c.numero NumeroClient" +
                    ", if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", 0 Montant, dtl.escompte Escompte, dtl.montant Paye, r.iddevise IdDevise, d.iso_code Devise, ifnull(concat('t_', dtl.idtransaction), concat('ins_', dtl.idinscription_client)) IdReference, 2 TypeTransaction from transactions_paiement_detail as dtl " +
                    "join transactions_paiement as pmt on pmt.idpaiement = dtl.idpaiement ";
                // The branch filter is on the payment header.
                if (idSucc > 0)
                    sql += "and pmt.idsuccursale = @idSucc ";
                sql += "join client_s as c on c.idclient = pmt.idclient ";
                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    sql += "and c.numero between @clientDe and @clientA ";
                sql += "join province_s as p on p.idprovince = c.idprovince " +
                    "join recevable as r on r.idrecevable = pmt.idrecevable join devise as d on d.iddevise = r.iddevise ";
                // With a project, both joins are inner, so the payment detail needs an invoice and
                // a transaction of that project. Without one, the left joins only feed
                // DateReference and keep details with neither.
                if (idProjet > 0)
                    sql += "join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join transactions as t on t.idtransactions = dtl.idtransaction and t.idprojet_contracteur = @idProj ";
                else
                    sql += "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture left join transactions as t on t.idtransactions = dtl.idtransaction ";
                // The entry join is left and serves only the DateReference fallback. The cancelled
                // test sits in the WHERE here rather than in the join, which gives the same result
                // for an inner join.
                sql += "left join inscription_client as ins on ins.idinscription_client = dtl.idinscription_client " +
                    "where pmt.annule is null and pmt.date between @du and @au ";
                if (idProjet <= 0)
                {
                    // Deposits come from the receivable deposit tables and are reported as type 3,
                    // so the project filter cannot reach them and they are left out when a project
                    // is chosen.
                    sql += "union all select pmt.idechantillons_paiement IdInscriptionClient, e.idclient IdClient, null TypeInscription, 0 TypePaiement, pmt.date Date, pmt.date DateReference, pmt.idechantillons Reference, c.numero NumeroClient" +
                    ", if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", 0 Montant, null Escompte, pmt.montant Paye, r.iddevise IdDevise, d.iso_code Devise, concat('e_', pmt.idechantillons_paiement) IdReference, 3 TypeTransaction " +
                    "from echantillons_paiement as pmt join echantillons as e on e.idechantillons = pmt.idechantillons ";
                    // The deposit branch filter tests the succursale column on the deposit itself.
                    if (idSucc > 0)
                        sql += "and e.succursale = @idSucc ";
                    // The customer comes from the deposit, not from the deposit payment.
                    sql += "join client_s as c on c.idclient = e.idclient ";
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        sql += "and c.numero between @clientDe and @clientA ";
                    // Here only the lower bound goes through date(), while @au is used as it
                    // stands.
                    sql += "join province_s as p on p.idprovince = c.idprovince join recevable as r on r.idrecevable = pmt.idrecevable join devise as d on d.iddevise = r.iddevise where date(pmt.date) between date(@du) and @au " +
                    "union all select reg.idechantillons_paiement IdInscriptionClient, e.idclient IdClient, null TypeInscription, 2 TypePaiement, reg.date Date, pmt.date DateReference, pmt.idechantillons Reference" +
                    ", c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", 0 Montant, null Escompte, if (dtl.montant > 0, dtl.montant * -1, dtl.montant) Paye, r.iddevise IdDevise, d.iso_code Devise, concat('e_', reg.idechantillons_paiement) IdReference, 3 TypeTransaction " +
                    "from echantillons_reglement as reg join echantillons_paiement as pmt on pmt.idechantillons_paiement = reg.idechantillons_paiement join echantillons as e on e.idechantillons = pmt.idechantillons ";
                    // This branch lists deposit settlements. Paye is forced negative, so
                    // settlements lower the deposit balance: 250 becomes -250, and -40 stays -40.
                    // DateReference is the deposit payment's date, and IdReference reuses its 'e_'
                    // key, so a settlement sorts right after its deposit. The branch filter again
                    // reads the deposit.
                    if (idSucc > 0)
                        sql += "and e.succursale = @idSucc ";
                    sql += "join client_s as c on c.idclient = e.idclient ";
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        sql += "and c.numero between @clientDe and @clientA ";
                    // Only the settlement detail on the receivable's deposit account is joined,
                    // and both range ends go through date().
                    sql += "join province_s as p on p.idprovince = c.idprovince join recevable as r on r.idrecevable = pmt.idrecevable join devise as d on d.iddevise = r.iddevise join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement and dtl.idcompte = r.idcompte_depot_echantillon where date(reg.date) between date(@du) and date(@au) ";
                    // Adjustments carry 't_' plus the invoice's transaction, so they sort with
                    // that invoice's entry and payments, and take the invoice date as
                    // DateReference.
                    sql += "union all select ec.idecart_caisse IdInscriptionClient, t.idclient IdClient, null TypeInscription, 4 TypePaiement, ec.date Date, f.date DateReference, ec.numero Reference" +
                    ", c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", 0 Montant, null Escompte, dtl.montant Paye, r.iddevise IdDevise, d.iso_code Devise, concat('t_', t.idtransactions) IdReference, 5 TypeTransaction " +
                    "from ecart_caisse as ec join ecart_caisse_detail as dtl on dtl.idecart_caisse = ec.idecart_caisse join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join transactions as t on t.idtransactions = f.idtransaction join client_s as c on c.idclient = t.idclient ";
                    // The range filter is on the customer reached through the transaction.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        sql += "and c.numero between @clientDe and @clientA ";
                    // Both period ends go through date(), so the whole @au day counts.
                    sql += "join province_s as p on p.idprovince = c.idprovince join recevable as r on r.idrecevable = ec.idrecevable join devise as d on d.iddevise = r.iddevise where date(ec.date) between date(@du) and date(@au) ";
                    // The branch filter is read from the adjustment header.
                    if (idSucc > 0)
                        sql += "and ec.idsuccursale = @idSucc ";
                }
                // Sorting by IdReference before the dates keeps each document's rows together
                // under a client, and then in date order within the document.
                sql += "order by NomClient, IdReference, DateReference, Date;";
                // Each call opens its own Connexion, and nothing is shared between methods.
                using (Connexion connexion = new Connexion(database, address))
                {
                    using (IDbConnection dbConnection = connexion.MySqlCommande.Connection)
                    {
                        DynamicParameters parameters = new DynamicParameters();
                        // Both dates are trimmed to the day. When du is later than au, every
                        // BETWEEN is empty and the method returns an empty list.
                        parameters.Add("@du", du.Date, DbType.Date, ParameterDirection.Input);
                        // @au is needed by every branch, so it is always added, unlike the
                        // optional filters below.
                        parameters.Add("@au", au.Date, DbType.Date, ParameterDirection.Input);
                        if (!string.IsNullOrWhiteSpace(clientDe))
                            parameters.Add("@clientDe", clientDe, DbType.String, ParameterDirection.Input);
                        if (!string.IsNullOrWhiteSpace(clientA))
                            parameters.Add("@clientA", clientA, DbType.String, ParameterDirection.Input);
                        if (idSucc > 0)
                            parameters.Add("@idSucc", idSucc, DbType.Int32, ParameterDirection.Input);
                        if (idProjet > 0)
                            parameters.Add("@idProj", idProjet, DbType.Int32, ParameterDirection.Input);
                        // As in GetReleveClientEnDateDu, the results are buffered and copied into
                        // a list before the connection is disposed.
                        return dbConnection.Query<RENSATIX.Comptabilite.Client.RapportClient>(sql, parameters, null, true, null, null).ToList();
                    }
                }
            }
            /// <summary>
            /// Combines the open-balance rule of GetReleveClientEnDateDu with the IdReference and
            /// DateReference keys of GetReleveClientParTransaction, as of the single date du.
            /// Deposits are not included.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.RapportClient> GetReleveClientParTransactionEnDateDu(DateTime du, string clientDe, string clientA, int idSucc, int idProjet, string database = null, string address = null)
            {
                // Unlike GetReleveClientEnDateDu, Date takes the invoice date when there is one.
                // Paye counts payments and adjustments up to @du, so the HAVING below keeps only
                // open entries.
                string sql = "select ins.idinscription_client IdInscriptionClient" +
                    ", ins.idclient IdClient, ins.type TypeInscription, null TypePaiement, ifnull(f.date, ins.date) Date, ifnull(f.date, ins.date) DateReference" +
                    ", if (f.numero is not null, f.numero, ins.numero) Reference, c.numero NumeroClient" +
                    ", if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", ctrl.montant Montant, null Escompte" +
                    ", ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and p.date <= @du where dtl.idinscription_client = ins.idinscription_client) , 0) " +
                    "+ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and ec2.date <= @du where ec.idfacture = f.idtransactions_facture),0) Paye" +
                    ", r.iddevise IdDevise, d.iso_code Devise, ifnull(concat('t_', f.idtransaction), concat('ins_', ins.idinscription_client)) IdReference, 0 TypeTransaction from inscription_client as ins join client_s as c on c.idclient = ins.idclient ";
                // The range filter applies only when both bounds are set.
                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    sql += "and c.numero between @clientDe and @clientA ";
                sql += "join province_s as p on p.idprovince = c.idprovince join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise " +
                    "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if(ins.type = 3, 1, 0)and ctrl.ordre = 1 ";
                // A project makes the invoice and transaction joins inner and drops entries from
                // other projects.
                if (idProjet > 0)
                    sql += "join transactions_facture as f on f.idtransactions_facture = ins.idfacture join transactions as t on t.idtransactions = f.idtransaction and t.idprojet_contracteur = @idProj ";
                else
                    sql += "left join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";
                // Entries dated after @du are excluded before the balance test.
                sql += "where ins.date <= @du ";
                if (idSucc > 0)
                    sql += "and ins.idsuccursale = @idSucc ";
                // The HAVING keeps entries whose Montant minus Paye is not zero. The payment
                // branch then brings the same DateReference fallback and IdReference key as
                // GetReleveClientParTransaction.
                sql += "having Montant -Paye <> 0 " +
                    "union all select dtl.idpaiement IdInscriptionClient, pmt.idclient IdClient, null TypeInscription, pmt.type TypePaiement, pmt.date Date" +
                    ", ifnull(f.date, ifnull(t.date_transaction, ins.date)) DateReference, pmt.numero Reference, c.numero NumeroClient" +
                    ", if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", 0 Montant, dtl.escompte Escompte, dtl.montant Paye, r.iddevise IdDevise, d.iso_code Devise" +
                    ", ifnull(concat('t_', dtl.idtransaction), concat('ins_', dtl.idinscription_client)) IdReference, 2 TypeTransaction from transactions_paiement_detail as dtl " +
                    "join transactions_paiement as pmt on pmt.idpaiement = dtl.idpaiement and pmt.annule is null and pmt.date <= @du ";
                // The branch filter is on the payment header.
                if (idSucc > 0)
                    sql += "and pmt.idsuccursale = @idSucc ";
                sql += "join client_s as c on c.idclient = pmt.idclient ";
                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    sql += "and c.numero between @clientDe and @clientA ";
                sql += "join province_s as p on p.idprovince = c.idprovince " +
                    "join recevable as r on r.idrecevable = pmt.idrecevable join devise as d on d.iddevise = r.iddevise ";
                // The project joins here also decide which payments survive. Without a project,
                // left joins keep payments with no invoice or transaction.
                if (idProjet > 0)
                    sql += "join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join transactions as t on t.idtransactions = dtl.idtransaction and t.idprojet_contracteur = @idProj ";
                else
                    sql += "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture left join transactions as t on t.idtransactions = dtl.idtransaction ";
                // The outer query already uses ins, so the balance subquery names its entry ins2.
                // It keeps a payment only while the entry it pays still has a balance at @du, and
                // it drops details with no entry.
                sql += "left join inscription_client as ins on ins.idinscription_client = dtl.idinscription_client " +
                    "where (select ctrl.montant from inscription_client as ins2 join recevable as rr on rr.idrecevable = ins2.idrecevable join inscription_client_detail as ctrl on ctrl.idinscription_client = ins2.idinscription_client and ctrl.idcompte = rr.idcompte_a_recevoir and ctrl.debit_credit = if (ins2.type = 3, 1, 0) and ctrl.ordre = 1 where ins2.idinscription_client = dtl.idinscription_client) - (ifnull((select sum(dtl2.montant + ifnull(dtl2.escompte, 0)) from transactions_paiement_detail as dtl2 join transactions_paiement as p on p.idpaiement = dtl2.idpaiement and p.annule is null and p.date <= @du where dtl2.idinscription_client = dtl.idinscription_client), 0) " +
                    "+ ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and ec2.date <= @du where ec.idfacture = dtl.idfacture),0)) <> 0 ";
                // Adjustments are added only when no project is chosen.
                if (idProjet <= 0)
                {
                    // The adjustment row takes the invoice date as DateReference and the invoice's
                    // transaction as its 't_' key, so it groups with that invoice.
                    sql += "union all select ec.idecart_caisse IdInscriptionClient, t.idclient IdClient, null TypeInscription, 4 TypePaiement, ec.date Date, f.date DateReference, ec.numero Reference" +
                    ", c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2" +
                    ", 0 Montant, null Escompte, dtl.montant Paye, r.iddevise IdDevise, d.iso_code Devise, concat('t_', t.idtransactions) IdReference, 5 TypeTransaction from ecart_caisse as ec join ecart_caisse_detail as dtl on dtl.idecart_caisse = ec.idecart_caisse join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join transactions as t on t.idtransactions = f.idtransaction join client_s as c on c.idclient = t.idclient ";
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        sql += "and c.numero between @clientDe and @clientA ";
                    // Adjustments up to the end of the @du day are counted, with no open-balance
                    // test.
                    sql += "join province_s as p on p.idprovince = c.idprovince join recevable as r on r.idrecevable = ec.idrecevable join devise as d on d.iddevise = r.iddevise where date(ec.date) <= date(@du) ";
                    if (idSucc > 0)
                        sql += "and ec.idsuccursale = @idSucc ";
                }
                // Here the order is date first and then IdReference, so lines follow the calendar
                // rather than being grouped by document as in GetReleveClientParTransaction.
                sql += "order by NomClient, DateReference, Date, IdReference;";
                // A fresh Connexion is opened for this call, as in the other methods.
                using (Connexion connexion = new Connexion(database, address))
                {
                    using (IDbConnection dbConnection = connexion.MySqlCommande.Connection)
                    {
                        DynamicParameters parameters = new DynamicParameters();
                        // Only @du is needed, since this statement has no period start.
                        parameters.Add("@du", du.Date, DbType.Date, ParameterDirection.Input);
                        if (!string.IsNullOrWhiteSpace(clientDe))
                            parameters.Add("@clientDe", clientDe, DbType.String, ParameterDirection.Input);
                        if (!string.IsNullOrWhiteSpace(clientA))
                            parameters.Add("@clientA", clientA, DbType.String, ParameterDirection.Input);
                        if (idSucc > 0)
                            parameters.Add("@idSucc", idSucc, DbType.Int32, ParameterDirection.Input);
                        if (idProjet > 0)
                            parameters.Add("@idProj", idProjet, DbType.Int32, ParameterDirection.Input);
                        // The rows are returned as a list and are mapped by column alias onto
                        // RapportClient.
                        return dbConnection.Query<RENSATIX.Comptabilite.Client.RapportClient>(sql, parameters, null, true, null, null).ToList();
                    }
                }
            }
        }
    }
}
