/*
 * Builds and runs the MySQL queries behind three client reports: open receivables and unapplied
 * deposits at a cutoff date, contractual holdbacks not yet billed at a cutoff date, and a
 * statement of every client movement between two dates. Each method builds one SQL string piece by
 * piece. Optional filters for client number range, branch and project go into join conditions or
 * where clauses only when their argument is set, and the same conditions are then bound as Dapper
 * parameters. The parts of each query are joined with union all, so every select must give the
 * same columns in the same order, and the aliases of the first select name the fields Dapper fills
 * on Comptabilite.Client.RapportClient. Each method opens its own Connexion, runs one query and
 * returns the rows as a list.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportClient
        {
            /// <summary>
            /// Returns open receivable lines as of date, chosen by inclusion. seulementDepot keeps
            /// only the deposit selects, seulementFacture keeps only the inscription select, and
            /// tous joins both with union all. Inscription rows are kept while their converted
            /// amount differs from what was paid by the cutoff. Deposit rows are money received but
            /// not applied to anything that existed at the cutoff. Rows are sorted by triePar, and
            /// NomProjet is added as a last sort key when grouperParProjet is set.
            /// </summary>
            public List<Comptabilite.Client.RapportClient> GetAgeDesComptes(DateTime? date, string clientDe, string clientA, Comptabilite.Client.RapportClient.InclusionAgeDesComptes inclusion, Comptabilite.Client.RapportClient.TriePar triePar, int idSucc = 0, bool grouperParProjet = false, int idProjet = 0, string database = null, string address = null)
            {
                // Supplies the default currency id, which the inscription select compares with
                // each receivable's currency to decide whether to apply the exchange rate.
                var paramCompta = new Parametre.Comptabilite(database, address);

                var cmd = string.Empty;

                if (inclusion != Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementDepot)
                {
                    // Montant is the receivable control line converted to the default currency.
                    // For example, 100 in another currency with exchange_rate 1.35 gives 135.00, a
                    // null rate leaves 100, and a line already in the default currency is never
                    // multiplied. Paye adds every non-cancelled payment detail dated up to @date
                    // that points at this inscription, counting amount plus discount, and then the
                    // cash-discrepancy lines up to @date on the linked invoice. Each subquery
                    // falls back to 0 when nothing matches. The control join takes the first-order
                    // line on the receivable account: the credit side for inscriptions of type 3
                    // and the debit side otherwise.
                    cmd += "select cast(ctrl.montant * if (d.iddevise <> @idDeviseDefault, " +
                                @"ifnull(ins.exchange_rate, 1),1) as decimal(10, 2)) Montant, " +
                                @"ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) 
                                            from transactions_paiement_detail as dtl 
                                            join transactions_paiement as p 
                                              on p.idpaiement = dtl.idpaiement 
                                             and p.annule is null 
                                             and p.date <= @date 
                                            where dtl.idinscription_client = ins.idinscription_client) , 0) + ifnull((select sum(ec.montant)
                                                        from ecart_caisse_detail as ec
                                                                join ecart_caisse as ec2
                                                        on ec2.idecart_caisse = ec.idecart_caisse
                                                        and ec2.date <= @date
                                                        where ec.idfacture = f.idtransactions_facture),0) Paye, " +
                        @"d.iddevise IdDevise, d.iso_code Devise, 
                            ins.idfacture_a IdClient, c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2,
                            ins.idRecevable IdRecevable, r.description Recevable,
                            ins.date Date,
                            ifnull(u.novendeur, 'N/A') NumeroVendeur, ifnull(concat(u.prenom, ' ', u.nom), 'N/A') Vendeur,
                            c.cle_tri CleTri,
                            0 TypeTransaction,
                            ifnull(ins.idterme_paiement,0) IdTermePaiement,
                            ifnull(f.retenue_contractuelle, 0) Retenue,
                            ifnull(t.idprojet_contracteur,0) IdProjet, ifnull(proj.num,'') NumeroProjet,
                            ifnull(proj.nom,'') NomProjet
                        from inscription_client as ins 
                        join recevable as r 
                          on r.idrecevable = ins.idrecevable 
                        join devise as d 
                          on d.iddevise = r.iddevise 
                        join inscription_client_detail as ctrl 
                          on ctrl.idinscription_client = ins.idinscription_client 
                         and ctrl.idcompte = r.idcompte_a_recevoir 
                         and ctrl.debit_credit = if (ins.type = 3, 1, 0)
                         and ctrl.ordre = 1  
                        join client_s as c 
                          on c.idclient = ins.idfacture_a ";

                    // The client range is added to the client join condition only when both bounds
                    // are given. With one bound alone, no range filter is added, although that
                    // bound is still bound as a parameter further down.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        cmd += "and c.numero between @clientDe and @clientA ";

                    // This is an inner join, so an inscription whose client has no matching
                    // province row gives no row.
                    cmd += @"join province_s as p 
                          on p.idprovince = c.idprovince ";

                    // With a project, the invoice and transaction joins become inner and carry the
                    // project test, so inscriptions without an invoice or with another project
                    // drop out. Without a project they stay left joins, so those inscriptions
                    // still appear with IdProjet 0 and empty project fields.
                    if (idProjet > 0)
                        cmd += @"join transactions_facture as f 
                              on f.idtransactions_facture = ins.idfacture 
                            join transactions as t 
                              on t.idtransactions = f.idtransaction 
                              and t.idprojet_contracteur = @idProj ";
                    else
                        cmd += @"left join transactions_facture as f 
                               on f.idtransactions_facture = ins.idfacture 
                              left join transactions as t 
                                on t.idtransactions = f.idtransaction ";

                    // Seller and project joins are optional and fall back to 'N/A' or empty
                    // values. The cutoff keeps only inscriptions dated on or before @date.
                    cmd += @"left join usager as u 
                            on u.id = t.idusager_vendeur 
                           left join projet_contracteur as proj 
                             on proj.id = t.idprojet_contracteur 
                        where ins.date <= @date ";

                    // The branch test applies to the inscription's own branch.
                    if (idSucc > 0)
                        cmd += "and ins.idsuccursale = @idSucc ";

                    // Grouping per inscription gives one line for each inscription, and the having
                    // clause drops lines that are fully settled. For example, Montant 135 with
                    // Paye 135 is removed, while Paye 100 keeps the row with 35 still open. With
                    // tous, the deposit selects follow through union all and must match these
                    // columns by position.
                    cmd += "group by ins.idinscription_client " +
                            "having Montant - Paye <> 0 ";
                }

                //-----------------------------------------------------------------------------

                if (inclusion == Comptabilite.Client.RapportClient.InclusionAgeDesComptes.tous)
                    cmd += "union all ";

                //-----------------------------------------------------------------------------

                if (inclusion != Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementFacture)
                {
                    //--------------Paiement des réceptions------------
                    //--------------------------------------------------
                    //--------------------------------------------------
                    cmd += "select sum(dtl.montant + ifnull(dtl.escompte, 0)) Montant, 0 Paye, d.iddevise IdDevise, d.iso_code Devise, p.idclient,  " +
                        @"c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', prov.nom_an, ') ', c.code_postal) AdresseClient2, 
                            p.idrecevable IdRecevable, r.description Recevable,
                            p.date Date,
                            ifnull(u.novendeur, 'N/A') NumeroVendeur, ifnull(concat(u.prenom, ' ', u.nom), 'N/A') Vendeur,
                            c.cle_tri CleTri,";

                    // TypeTransaction separates the two kinds of row. With tous, inscription rows
                    // are 0 and deposit rows are 1. When only deposits are requested, deposit rows
                    // are reported as 0 as well.
                    if (inclusion == Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementDepot)
                        cmd += "0 TypeTransaction ";
                    else
                        cmd += "1 TypeTransaction ";

                    // Deposit rows carry no payment term and no holdback. The payment join itself
                    // removes cancelled payments and payments dated after @date.
                    cmd += ", 0 IdTermePaiement, 0 Retenue, ifnull(t.idprojet_contracteur,0) IdProjet, ifnull(proj.num,'') NumeroProjet, ifnull(proj.nom,'') NomProjet " +
                                @"from transactions_paiement_detail as dtl 
                                join transactions_paiement as p 
                                    on p.idpaiement = dtl.idpaiement 
                                    and p.annule is null 
                                    and p.date <= @date 
                                join recevable as r 
                                    on r.idrecevable = p.idrecevable 
                                join devise as d 
                                    on d.iddevise = r.iddevise 
                                join client_s as c 
                                    on c.idclient = p.idclient ";

                    // Same client range rule as the inscription select: it applies only when both
                    // bounds are present.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        cmd += "and c.numero between @clientDe and @clientA ";

                    // The transaction join is inner, so a payment detail line without a matching
                    // transaction is not reported. The project and branch tests below are added to
                    // this join, and here the branch comes from the transaction.
                    cmd += @"join transactions as t 
                                on t.idtransactions = dtl.idtransaction ";

                    if (idProjet > 0)
                        cmd += "and t.idprojet_contracteur = @idProj ";

                    if (idSucc > 0)
                        cmd += "and t.idsuccursale = @idSucc ";

                    // A payment line counts as an unapplied deposit when it is tied to neither an
                    // invoice nor an inscription, or when its invoice is dated after @date,
                    // because that invoice did not yet exist at the cutoff. Lines are summed per
                    // transaction and payment, so a payment split over several lines of one
                    // transaction shows as one row, and totals of zero are dropped.
                    cmd += @"
                                join province_s as prov 
                                    on prov.idprovince = c.idprovince 
                                left join transactions_facture as f 
                                    on f.idtransactions_facture = dtl.idfacture 
                                left join usager as u 
                                    on u.id = t.idusager_vendeur 
                                left join projet_contracteur as proj 
                                    on proj.id = t.idprojet_contracteur 
                            where ((dtl.idfacture is null and dtl.idinscription_client is null) or f.date > @date) 
                            /*and ifnull((select sum(dtl2.montant + ifnull(dtl2.escompte, 0)) 
                                        from transactions_paiement_detail as dtl2 
                                        join transactions_paiement as p2 
                                          on p2.idpaiement = dtl2.idpaiement 
                                         and p2.annule is null 
                                         and p2.date <= @date 
                                        where dtl2.idtransaction = dtl.idtransaction), 0) <> 0*/ 
                            group by dtl.idtransaction, dtl.idpaiement " +
                            @"having Montant <> 0 ";

                    //------------------------Paiement des échantillons----------------------------/
                    cmd += "union all " +
                            @"select pmt.montant - ifnull((select sum(abs(dtl.montant)) from echantillons_reglement as reg 
                                                            join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement
                                                            where reg.idechantillons_paiement = pmt.idechantillons_paiement 
                                                            and dtl.idcompte = r.idcompte_depot_echantillon and reg.date <= @date), 0) Montant, 0 Paye, d.iddevise IdDevise, d.iso_code Devise, e.idclient,  
                            c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', prov.nom_an, ') ', c.code_postal) AdresseClient2, 
                            pmt.idrecevable IdRecevable, r.description Recevable,
                            pmt.date Date,
                            ifnull(u.novendeur, 'N/A') NumeroVendeur, ifnull(concat(u.prenom, ' ', u.nom), 'N/A') Vendeur,
                            c.cle_tri CleTri,";

                    // Sample deposits: Montant is the payment minus the absolute value of
                    // settlement lines on the receivable's sample-deposit account dated up to
                    // @date. For example, 200 paid with 150 settled leaves 50, and with nothing
                    // settled the full 200 remains. TypeTransaction follows the same rule as the
                    // receipt select above.
                    if (inclusion == Comptabilite.Client.RapportClient.InclusionAgeDesComptes.seulementDepot)
                        cmd += "0 TypeTransaction ";
                    else
                        cmd += "1 TypeTransaction ";

                    // Sample rows have no project link, so they always carry IdProjet 0 and empty
                    // project fields, whatever idProjet is. Their seller comes from the sample's
                    // user rather than from a transaction.
                    cmd += ", 0 IdTermePaiement, 0 Retenue, 0 IdProjet, '' NumeroProjet, '' NomProjet " +
                        @"from echantillons_paiement as pmt 
                            join recevable as r 
                              on r.idrecevable = pmt.idrecevable 
                            join devise as d 
                              on d.iddevise = r.iddevise 
                            join echantillons as e 
                              on e.idechantillons = pmt.idechantillons ";

                    // The branch test is placed on the sample join and uses the sample's
                    // succursale column.
                    if (idSucc > 0)
                        cmd += "and e.succursale = @idSucc ";

                    cmd += @"join client_s as c 
                                on c.idclient = e.idclient ";

                    // Same client range rule as the other selects.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        cmd += "and c.numero between @clientDe and @clientA ";

                    // There is no group by here, so each sample payment is its own row. MySQL
                    // accepts the having clause on the Montant alias, which drops payments already
                    // fully settled. Payments dated after @date are excluded.
                    cmd += @"join province_s as prov 
                                on prov.idprovince = c.idprovince 
                            left join usager as u 
                                on u.id = e.idusager 
                        where pmt.date <= @date 
                        /*and pmt.montant - ifnull((select sum(abs(dtl.montant)) from echantillons_reglement as reg 
                                                            join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement
                                                            where reg.idechantillons_paiement = pmt.idechantillons_paiement 
                                                            and dtl.idcompte = r.idcompte_depot_echantillon and reg.date <= @date), 0) <> 0*/ 
                        having Montant <> 0 ";
                }

                //-----------------------------------------------------------------------------

                if (triePar == Comptabilite.Client.RapportClient.TriePar.numero)
                    cmd += "order by NumeroClient";
                else if (triePar == Comptabilite.Client.RapportClient.TriePar.nom)
                    cmd += "order by NomClient, NumeroClient";
                else if (triePar == Comptabilite.Client.RapportClient.TriePar.cleTri)
                    cmd += "order by isnull(CleTri), CleTri, NumeroClient";
                else if (triePar == Comptabilite.Client.RapportClient.TriePar.numeroVendeur)
                    cmd += $"order by isnull(NumeroVendeur), NumeroVendeur, NumeroClient";

                // The chosen sort applies to the whole union. For cleTri, rows are sorted on
                // isnull(CleTri) first, which puts rows without a key after the others, and then
                // by the key and the client number. grouperParProjet appends NomProjet as a final
                // key after the chosen order.
                if (grouperParProjet)
                    cmd += ", NomProjet";

                cmd += ";";

                //------------------------------------------
                List<Comptabilite.Client.RapportClient> ls;

                // The connection comes from the Connexion's MySqlCommande. Both the Connexion and
                // the connection are disposed when the query returns or throws.
                using (var c = new Connexion(database, address, true))
                {
                    using (var conn = c.MySqlCommande.Connection)
                    {
                        var param = new DynamicParameters();
                        // @idDeviseDefault is always bound, even when only deposits are requested
                        // and the SQL does not use it.
                        param.Add("@idDeviseDefault", paramCompta.IdDeviseDefaut, DbType.Int32, ParameterDirection.Input);

                        // The cutoff is bound with its time part removed.
                        if (date != null)
                            param.Add("@date", date.Value.Date, DbType.Date, ParameterDirection.Input);

                        // Each client bound is added on its own, but the SQL refers to them only
                        // when both were given.
                        if (!string.IsNullOrWhiteSpace(clientDe))
                            param.Add("@clientDe", clientDe, DbType.String, ParameterDirection.Input);

                        if (!string.IsNullOrWhiteSpace(clientA))
                            param.Add("@clientA", clientA, DbType.String, ParameterDirection.Input);

                        if (idSucc > 0)
                            param.Add("@idSucc", idSucc, DbType.Int32, ParameterDirection.Input);

                        if (idProjet > 0)
                            param.Add("@idProj", idProjet, DbType.Int32, ParameterDirection.Input);

                        // Dapper fills each RapportClient field from the column alias of the same
                        // name. The timeout is 120 seconds for this long union query.
                        ls = conn.Query<Comptabilite.Client.RapportClient>(cmd, param, commandTimeout: 120).ToList();
                    }
                }

                return ls;
            }

            //-------------------------------------------------------------------------
            //-------------------------------------------------------------------------
            //-------------------------------------------------------------------------

            public List<Comptabilite.Client.RapportClient> GetRetenueContractuelle(DateTime? date, string clientDe, string clientA, Comptabilite.Client.RapportClient.TriePar triePar, int idSucc, bool grouperParProjet, int idProjet, string database = null, string address = null)
            {
                // Lists contractual holdbacks still open at date. Montant is the amount held back,
                // and Paye equals that same amount only when its holdback billing invoice exists
                // and is dated on or before @date, so each holdback is either fully open or gone.
                // For example, 500 held with billing after the cutoff gives Paye 0 and a row of
                // 500, while billing before the cutoff gives 500 - 500 = 0 and no row. This first
                // select covers original invoices tied to a single transaction and dated up to
                // @date.
                var cmd = "select r.retenue_montant Montant, ifnull((select r.retenue_montant from transactions_facture as f2 where f2.idtransactions_facture = r.idfacture_retenue_facturer and f2.date <= @date ),0) Paye,  " +
                    "d.iddevise IdDevise, d.iso_code Devise, t.idclient IdClient, c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                    "t.idRecevable IdRecevable, rec.description Recevable, " +
                    "f.date Date, " +
                    "ifnull(u.novendeur, 'N/A') NumeroVendeur, ifnull(concat(u.prenom, ' ', u.nom), 'N/A') Vendeur, " +
                    "c.cle_tri CleTri, " +
                    "0 TypeTransaction, " +
                    "0 IdTermePaiement, " +
                    "r.retenue_pourcentage Retenue, " +
                    "ifnull(t.idprojet_contracteur, 0) IdProjet, ifnull(proj.num, '') NumeroProjet, " +
                    "ifnull(proj.nom, '') NomProjet, " +
                    "f.numero Reference, f.idtransactions_facture IdFacture " +
                    "from transactions_retenue_contractuelle as r " +
                    "join transactions_facture as f on f.idtransactions_facture = r.idfacture_original and f.date <= @date " +
                    "join transactions as t on t.idtransactions = f.idtransaction ";
                // The project and branch tests are added to the transaction join condition.
                if (idProjet > 0)
                    cmd += "and t.idprojet_contracteur = @idProj ";

                if (idSucc > 0)
                    cmd += "and t.idsuccursale = @idSucc ";

                // Receivable and currency come from the transaction. No exchange rate is applied
                // anywhere in this method.
                cmd += "join recevable as rec on rec.idrecevable = t.idrecevable join devise as d on d.iddevise = rec.iddevise " +
                    "join client_s as c on c.idclient = t.idclient ";

                // The client range applies only when both bounds are given.
                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    cmd += "and c.numero between @clientDe and @clientA ";

                // The seller join is optional in this part, so transactions without a matching user
                // show 'N/A'.
                cmd += "join province_s as p on p.idprovince = c.idprovince " +
                        "left join usager as u on u.id = t.idusager_vendeur " +
                        "left join projet_contracteur as proj on proj.id = t.idprojet_contracteur " +
                        "group by r.idtransactions_retenue_contractuelle " +
                        "having Montant - Paye <> 0 ";

                //*******************************
                cmd += "union all select r.retenue_montant Montant, ifnull((select r.retenue_montant from transactions_facture as f2 where f2.idtransactions_facture = r.idfacture_retenue_facturer and f2.date <= @date),0) Paye, " +
                    "d.iddevise IdDevise, d.iso_code Devise, multi.idclient IdClient, c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                    "c.idRecevable IdRecevable, rec.description Recevable, " +
                    "f.date Date, " +
                    "'N/A' NumeroVendeur, 'N/A' Vendeur, " +
                    "c.cle_tri CleTri, " +
                    "0 TypeTransaction, " +
                    "0 IdTermePaiement, " +
                    "r.retenue_pourcentage Retenue, " +
                    "0 IdProjet, '' NumeroProjet, " +
                    "ifnull((select group_concat(pj.nom separator ', ') from facturation_multitransaction_projet as mtp join projet_contracteur as pj on pj.id = mtp.idprojet where mtp.idtransaction = multi.idmultitransaction), '') NomProjet, " +
                    "f.numero Reference, f.idtransactions_facture IdFacture " +
                    "from transactions_retenue_contractuelle as r " +
                    "join transactions_facture as f on f.idtransactions_facture = r.idfacture_original and f.date <= @date " +
                    "join facturation_multitransaction as multi on multi.idmultitransaction = f.idmultitransaction ";
                // The second select covers original invoices built from a multi-transaction
                // billing. Seller fields are fixed to 'N/A', IdProjet is 0, and NomProjet lists
                // every linked project name separated by commas, or is empty. Here the branch test
                // is placed on the multi-transaction join.
                if (idSucc > 0)
                    cmd += "and multi.idsuccursale = @idSucc ";

                // With a project, this inner join keeps only billings linked to that project. Its
                // alias pj is separate from the pj inside the NomProjet subquery.
                if (idProjet > 0)
                    cmd += "join facturation_multitransaction_projet as pj on pj.idtransaction = f.idmultitransaction and pj.idprojet = @idProj ";

                // The client comes from the multi-transaction billing, not from a transaction.
                cmd += "join client_s as c on c.idclient = multi.idclient ";

                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    cmd += "and c.numero between @clientDe and @clientA ";

                // The receivable here is the client's own default receivable. Grouping per
                // holdback with the same having rule keeps only holdbacks not yet billed.
                cmd += "join province_s as p on p.idprovince = c.idprovince " +
                        "join recevable as rec on rec.idrecevable = c.idrecevable join devise as d on d.iddevise = rec.iddevise " +
                        "group by r.idtransactions_retenue_contractuelle " +
                        "having Montant - Paye <> 0 ";

                // Same sort rules as the receivables query, applied across both selects.
                if (triePar == Comptabilite.Client.RapportClient.TriePar.numero)
                    cmd += "order by NumeroClient";
                else if (triePar == Comptabilite.Client.RapportClient.TriePar.nom)
                    cmd += "order by NomClient, NumeroClient";
                else if (triePar == Comptabilite.Client.RapportClient.TriePar.cleTri)
                    cmd += "order by isnull(CleTri), CleTri, NumeroClient";
                else if (triePar == Comptabilite.Client.RapportClient.TriePar.numeroVendeur)
                    cmd += $"order by isnull(NumeroVendeur), NumeroVendeur, NumeroClient";

                if (grouperParProjet)
                    cmd += ", NomProjet";

                cmd += ";";

                List<Comptabilite.Client.RapportClient> ls;

                using (var c = new Connexion(database, address, true))
                {
                    using (var conn = c.MySqlCommande.Connection)
                    {
                        // Only the parameters this SQL uses are bound. There is no default
                        // currency here.
                        var param = new DynamicParameters();
                        if (date != null)
                            param.Add("@date", date.Value.Date, DbType.Date, ParameterDirection.Input);

                        if (!string.IsNullOrWhiteSpace(clientDe))
                            param.Add("@clientDe", clientDe, DbType.String, ParameterDirection.Input);

                        if (!string.IsNullOrWhiteSpace(clientA))
                            param.Add("@clientA", clientA, DbType.String, ParameterDirection.Input);

                        if (idSucc > 0)
                            param.Add("@idSucc", idSucc, DbType.Int32, ParameterDirection.Input);

                        if (idProjet > 0)
                            param.Add("@idProj", idProjet, DbType.Int32, ParameterDirection.Input);

                        // Same 120-second timeout and alias-based mapping as the receivables
                        // query.
                        ls = conn.Query<Comptabilite.Client.RapportClient>(cmd, param, commandTimeout: 120).ToList();
                    }
                }

                return ls;
            }

            /// <summary>
            /// Builds a client statement between du and au. It gives one row per inscription
            /// (TypeTransaction 0) and one per non-cancelled payment (2). When no project is
            /// requested it also gives one per sample payment and sample settlement line (3) and
            /// one per cash-discrepancy line (5). Inscription rows fill Montant and leave Paye at
            /// 0, while every other select leaves Montant at 0 and fills Paye. Nothing is netted
            /// here.
            /// </summary>
            public List<Comptabilite.Client.RapportClient> GetReleveClient(DateTime du, DateTime au, string clientDe, string clientA, int idSucc, int idProjet, string database = null, string address = null)
            {
                //Inscription
                var cmd = "select ins.idinscription_client IdInscriptionClient, ins.idclient IdClient, ins.type TypeInscription, null TypePaiement, ins.date Date, " +
                    "if (f.numero is not null, f.numero, ins.numero) Reference, " +
                    "c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                    "ctrl.montant Montant, " +
                    "null Escompte, " +
                    "0 Paye, " +
                    "r.iddevise IdDevise, d.iso_code Devise, " +
                    "0 TypeTransaction " +
                    "from inscription_client as ins join client_s as c on c.idclient = ins.idclient ";

                // The client range applies only when both bounds are given.
                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    cmd += "and c.numero between @clientDe and @clientA ";

                // The control-line join picks the first-order line on the receivable account: the
                // credit side for type 3 inscriptions and the debit side otherwise. Its amount is
                // reported without conversion, in the receivable's currency.
                cmd += "join province_s as p on p.idprovince = c.idprovince join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise " +
                    "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0)" +
                    "and ctrl.ordre = 1 ";

                // With a project, the invoice and transaction joins are inner and filtered.
                // Otherwise the invoice join is a left join, so Reference falls back to the
                // inscription's own number when no invoice is linked.
                if (idProjet > 0)
                    cmd += "join transactions_facture as f on f.idtransactions_facture = ins.idfacture join transactions as t on t.idtransactions = f.idtransaction and t.idprojet_contracteur = @idProj ";
                else
                    cmd += "left join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";

                // date() removes the time of the inscription, so entries made at any hour on au
                // are included.
                cmd += "where date(ins.date) between @du and @au ";

                if (idSucc > 0)
                    cmd += "and ins.idsuccursale = @idSucc ";

                //Paiement
                cmd += "union all select pmt.idpaiement IdInscriptionClient, pmt.idclient IdClient, null TypeInscription, pmt.type TypePaiement, pmt.date Date, pmt.numero Reference, " +
                    "c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                    "0 Montant, " +
                    "pmt.escompte Escompte, " +
                    "pmt.montant Paye, " +
                    "r.iddevise IdDevise, d.iso_code Devise, " +
                    "2 TypeTransaction " +
                    "from transactions_paiement as pmt " +
                    "join client_s as c on c.idclient = pmt.idclient ";

                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    cmd += "and c.numero between @clientDe and @clientA ";

                // With a project, a payment is kept only when one of its detail lines points at a
                // transaction of that project. Because one payment can have several such lines,
                // the group by added below brings them back to one row.
                if (idProjet > 0)
                    cmd += "join transactions_paiement_detail as dtl on dtl.idpaiement = pmt.idpaiement join transactions as t on t.idtransactions = dtl.idtransaction and t.idprojet_contracteur = @idProj ";

                // Cancelled payments are excluded. TypePaiement carries the payment's own type,
                // and Escompte its discount.
                cmd += "join province_s as p on p.idprovince = c.idprovince " +
                    "join recevable as r on r.idrecevable = pmt.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "where pmt.annule is null and pmt.date between @du and @au ";

                if (idSucc > 0)
                    cmd += "and pmt.idsuccursale = @idSucc ";

                if (idProjet > 0)
                    cmd += "group by pmt.idpaiement ";

                //Échantillon
                if (idProjet <= 0)
                {
                    // Sample rows, and the settlement and cash-discrepancy selects after them,
                    // have no project link, so they are added only when no project is requested. A
                    // sample payment has TypePaiement 0 and uses the sample id as Reference.
                    cmd += "union all select pmt.idechantillons_paiement IdInscriptionClient, e.idclient IdClient, null TypeInscription, 0 TypePaiement, pmt.date Date, pmt.idechantillons Reference, " +
                        "c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                        "0 Montant, " +
                        "null Escompte, " +
                        "pmt.montant Paye, " +
                        "r.iddevise IdDevise, d.iso_code Devise, " +
                        "3 TypeTransaction " +
                        "from echantillons_paiement as pmt join echantillons as e on e.idechantillons = pmt.idechantillons ";

                    // The branch test is placed on the sample join and uses the sample's
                    // succursale column.
                    if (idSucc > 0)
                        cmd += "and e.succursale = @idSucc ";

                    cmd += "join client_s as c on c.idclient = e.idclient ";

                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        cmd += "and c.numero between @clientDe and @clientA ";

                    // Sample payments are kept when the day of pmt.date falls between du and au.
                    cmd += "join province_s as p on p.idprovince = c.idprovince join recevable as r on r.idrecevable = pmt.idrecevable join devise as d on d.iddevise = r.iddevise " +
                        "where date(pmt.date) between date(@du) and @au " +

                        //Règlement
                        "union all select reg.idechantillons_paiement IdInscriptionClient, e.idclient IdClient, null TypeInscription, 2 TypePaiement, reg.date Date, pmt.idechantillons Reference, " +
                        "c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                        "0 Montant, " +
                        "null Escompte, " +
                        "if (dtl.montant > 0, dtl.montant * -1, dtl.montant) Paye, " +
                        "r.iddevise IdDevise, d.iso_code Devise, " +
                        "3 TypeTransaction " +
                        "from echantillons_reglement as reg " +
                        "join echantillons_paiement as pmt on pmt.idechantillons_paiement = reg.idechantillons_paiement " +
                        "join echantillons as e on e.idechantillons = pmt.idechantillons ";

                    if (idSucc > 0)
                        cmd += "and e.succursale = @idSucc ";

                    cmd += "join client_s as c on c.idclient = e.idclient ";

                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        cmd += "and c.numero between @clientDe and @clientA ";

                    // Only settlement lines posted to the receivable's sample-deposit account are
                    // joined, and each such line becomes its own row. A positive line amount is
                    // negated, so Paye is never positive: 150 becomes -150, and -150 stays -150.
                    cmd += "join province_s as p on p.idprovince = c.idprovince " +
                        "join recevable as r on r.idrecevable = pmt.idrecevable " +
                        "join devise as d on d.iddevise = r.iddevise " +
                        "join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement and dtl.idcompte = r.idcompte_depot_echantillon " +
                        "where date(reg.date) between date(@du) and date(@au) " +

                        //Écart caisse
                        "union all select ec.idecart_caisse IdInscriptionClient, t.idclient IdClient, null TypeInscription, 4 TypePaiement, ec.date Date, ec.numero Reference, " +
                        "c.numero NumeroClient, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, c.adresse AdresseClient1, concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                        "0 Montant, " +
                        "null Escompte, " +
                        "dtl.montant Paye, " +
                        "r.iddevise IdDevise, d.iso_code Devise, " +
                        "5 TypeTransaction " +
                        "from ecart_caisse as ec " +
                        "join ecart_caisse_detail as dtl on dtl.idecart_caisse = ec.idecart_caisse " +
                        "join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                        "join transactions as t on t.idtransactions = f.idtransaction " +
                        "join client_s as c on c.idclient = t.idclient ";

                    // Cash discrepancies reach a client through the invoice and transaction of
                    // each detail line. Each line reports its amount in Paye with TypePaiement 4.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        cmd += "and c.numero between @clientDe and @clientA ";

                    cmd += "join province_s as p on p.idprovince = c.idprovince " +
                        "join recevable as r on r.idrecevable = ec.idrecevable " +
                        "join devise as d on d.iddevise = r.iddevise " +
                        "where date(ec.date) between date(@du) and date(@au) ";

                    // The branch test here applies to the cash discrepancy itself.
                    if (idSucc > 0)
                        cmd += "and ec.idsuccursale = @idSucc ";
                }

                // Sorting by NomClient and then Date puts each client's movements in date order
                // across all selects.
                cmd += "order by NomClient, Date;";

                List<Comptabilite.Client.RapportClient> ls;

                using (var c = new Connexion(database, address, true))
                {
                    using (var conn = c.MySqlCommande.Connection)
                    {
                        var param = new DynamicParameters();
                        // Both bounds are always bound, without their time part, because every
                        // select filters on them.
                        param.Add("@du", du.Date, DbType.Date, ParameterDirection.Input);
                        param.Add("@au", au.Date, DbType.Date, ParameterDirection.Input);

                        if (!string.IsNullOrWhiteSpace(clientDe))
                            param.Add("@clientDe", clientDe, DbType.String, ParameterDirection.Input);

                        if (!string.IsNullOrWhiteSpace(clientA))
                            param.Add("@clientA", clientA, DbType.String, ParameterDirection.Input);

                        if (idSucc > 0)
                            param.Add("@idSucc", idSucc, DbType.Int32, ParameterDirection.Input);

                        if (idProjet > 0)
                            param.Add("@idProj", idProjet, DbType.Int32, ParameterDirection.Input);

                        // No timeout is passed here, so the command's default timeout applies.
                        ls = conn.Query<Comptabilite.Client.RapportClient>(cmd, param).ToList();
                    }
                }

                return ls;
            }
        }
    }
}
