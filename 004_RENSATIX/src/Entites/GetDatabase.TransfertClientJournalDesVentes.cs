/*
 * Reads from MySQL through Dapper the client-side accounting rows whose impact_au_gl and
 * inscrit_au_gl flags are both 0 and whose date falls on or before a given day, in two shapes:
 * ledger lines per account, and a sales journal per invoice line. Each method builds one SQL text
 * by joining UNION ALL branches and optional filter fragments as strings. It then adds a Dapper
 * parameter for every placeholder it wrote, under the same conditions. It opens its own connection
 * and returns a buffered list that Dapper maps by column alias onto InscriptionGL or JournalVente.
 * A filter is added only when its id is positive, its text is not blank or its amount is nonzero.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using static RENSATIX.Entites.GetDatabase.TransfertClient;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class TransfertClient
        {
            /// <summary>
            /// Returns the pending ledger lines of every client module as one list. Each branch
            /// aliases the same twenty columns in the same order, which UNION ALL needs.
            /// TypeInscriptionAff and ModuleClient tell the sources apart: invoice entries are
            /// module 0, payments 1, sample payments 2, deposit settlements 3, sample settlements 4
            /// and cash differences 7. The seulement value picks whether the invoice branch, the
            /// payment branches or both are included.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.TransfertClient.InscriptionGL> GetLstInscriptionGLPourImp(DateTime date,
                Parametre.Comptabilite.Usager.TransfererSeulement seulement, int idSuccursale)
            {
                // Starts empty so that, when only payments are wanted, the payment branches below
                // are appended to nothing and form the whole query.
                string sql = string.Empty;

                // The invoice-entry branch has one row per inscription_client_detail line, with
                // its account, amount and order. The account's currency fills Devise, and the
                // linked invoice number is added by a left join, so entries with no invoice keep
                // Facture null.
                if (seulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements)
                {
                    sql = @"select ins.idinscription_client IdInscription, ins.type TypeInscriptionAff, r.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, ins.numero Numero, ins.date Date, if (cli.type_client = 1, trim(ifnull(cli.nom, '')), trim(concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')))) NomClient, c.idcomptes_gl IdCompte, c.numero NumeroCompte, c.description Compte, dtl.montant Montant, dtl.ordre Ordre, null IdReglement, 0 ModuleClient, ins.exchange_rate ExchangeRate, f.numero Facture, ins.description Commentaire, ins.idsuccursale IdSucc from inscription_client as ins join recevable as r on r.idrecevable = ins.idrecevable join client_s as cli on cli.idclient = ins.idclient join inscription_client_detail as dtl on dtl.idinscription_client = ins.idinscription_client join comptes_gl as c on c.idcomptes_gl = dtl.idcompte join devise as d on d.iddevise = c.iddevise left join transactions_facture as f on f.idtransactions_facture = ins.idfacture where date(ins.date) <= date(@date) and ins.impact_au_gl = 0 and ins.inscrit_au_gl = 0 ";
                    // Applied only for a positive branch id; @succ is bound under the same test
                    // further down.
                    if (idSuccursale > 0) sql += "and ins.idsuccursale = @succ ";
                }

                // The two groups are joined only for na, since that is the only value that
                // includes both the invoice branch and the payment branches.
                if (seulement == Parametre.Comptabilite.Usager.TransfererSeulement.na) sql += "union all ";

                // Payment branch: transactions_paiement rows, skipping cancelled ones, where
                // annule is null or 0. Amounts are summed per payment and account by the GROUP BY
                // appended next, so a payment gives one row per account. Facture lists,
                // comma-separated, the numbers of every invoice the payment's detail rows point
                // to.
                if (seulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures)
                {
                    sql += "select p.idpaiement IdInscription, p.type + 4 TypeInscriptionAff, p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, p.numero Numero, p.date Date, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, comp.idcomptes_gl IdCompte, comp.numero NumeroCompte, comp.description Compte, sum(gl.montant)Montant, gl.ordre Ordre, null IdReglement, 1 ModuleClient, p.exchange_rate ExchangeRate, (select group_concat(f.numero separator ', ') from transactions_paiement_detail as dtl join transactions_facture as f on f.idtransactions_facture = dtl.idfacture where dtl.idpaiement = p.idpaiement) Facture, p.description Commentaire, p.idsuccursale IdSucc from transactions_paiement as p join recevable as r on r.idrecevable = p.idrecevable join client_s as c on c.idclient = p.idclient join transactions_paiement_gl as gl on gl.idpaiement = p.idpaiement join comptes_gl as comp on comp.idcomptes_gl = gl.idcompte join devise as d on d.iddevise = comp.iddevise where date(p.date) <= date(@date) and p.impact_au_gl = 0 and p.inscrit_au_gl = 0 and (p.annule is null or p.annule = 0) ";
                    if (idSuccursale > 0) sql += "and p.idsuccursale = @succ ";
                    // The sample-payment branch uses the sample id as both IdInscription and
                    // Numero and a fixed TypeInscriptionAff of 8. The client is reached through
                    // the echantillons row, and ExchangeRate and Facture are null.
                    sql += "group by p.idpaiement, gl.idcompte union all select p.idechantillons IdInscription, 8 TypeInscriptionAff, p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, p.idechantillons Numero, p.date Date, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, comp.idcomptes_gl IdCompte, comp.numero NumeroCompte, comp.description Compte, gl.montant Montant, gl.ordre Ordre, null IdReglement, 2 ModuleClient, null ExchangeRate, null Facture, '' Commentaire, p.idsuccursale IdSucc from echantillons_paiement as p join recevable as r on r.idrecevable = p.idrecevable join echantillons as e on e.idechantillons = p.idechantillons join client_s as c on c.idclient = e.idclient join echantillons_paiement_gl as gl on gl.idechantillons_paiement = p.idechantillons_paiement join comptes_gl as comp on comp.idcomptes_gl = gl.idcompte join devise as d on d.iddevise = comp.iddevise where date(p.date) <= date(@date) and p.impact_au_gl = 0 and p.inscrit_au_gl = 0 ";
                    if (idSuccursale > 0) sql += "and p.idsuccursale = @succ ";
                    // The deposit-settlement branch takes its date and receivable from the
                    // settlement row, not from the payment. IdReglement carries the settlement id,
                    // so several settlements of one payment stay separate rows.
                    sql += "union all select p.idpaiement IdInscription, p.type + 4 TypeInscriptionAff, reg.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, p.numero Numero, reg.date Date, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, comp.idcomptes_gl IdCompte, comp.numero NumeroCompte, comp.description Compte, dtl.montant Montant, dtl.ordre Ordre, reg.idtransactions_reglement_depot IdReglement, 3 ModuleClient, p.exchange_rate ExchangeRate, (select group_concat(f.numero separator ', ') from transactions_paiement_detail as dtl join transactions_facture as f on f.idtransactions_facture = dtl.idfacture where dtl.idpaiement = p.idpaiement) Facture, '' Commentaire, p.idsuccursale IdSucc from transactions_reglement_depot as reg join transactions_paiement as p on p.idpaiement = reg.idpaiement ";
                    // This fragment lands in the ON clause of the inner join to
                    // transactions_paiement. It therefore drops settlements of other branches just
                    // as a WHERE condition would.
                    if (idSuccursale > 0) sql += "and p.idsuccursale = @succ ";
                    // The sample-settlement branch starts at the end of this string. Its rows come
                    // from echantillons_reglement, with the date taken from the settlement and the
                    // receivable from the sample payment.
                    sql += "join recevable as r on r.idrecevable = reg.idrecevable join client_s as c on c.idclient = p.idclient join transactions_reglement_depot_detail as dtl on dtl.idreglement_depot = reg.idtransactions_reglement_depot join comptes_gl as comp on comp.idcomptes_gl = dtl.idcompte join devise as d on d.iddevise = comp.iddevise where date(reg.date) <= date(@date) and reg.impact_au_gl = 0 and reg.inscrit_au_gl = 0 union all select p.idechantillons IdInscription, 8 TypeInscriptionAff, p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, p.idechantillons Numero, reg.date Date, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, comp.idcomptes_gl IdCompte, comp.numero NumeroCompte, comp.description Compte, dtl.montant Montant, dtl.ordre Ordre, reg.idechantillons_reglement IdReglement, 4 ModuleClient, null ExchangeRate, null Facture, '' Commentaire, reg.idsuccursale IdSucc from echantillons_reglement as reg join echantillons_paiement as p on p.idechantillons_paiement = reg.idechantillons_paiement ";
                    sql += "join recevable as r on r.idrecevable = p.idrecevable join echantillons as e on e.idechantillons = p.idechantillons join client_s as c on c.idclient = e.idclient join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement join comptes_gl as comp on comp.idcomptes_gl = dtl.idcompte join devise as d on d.iddevise = comp.iddevise where date(reg.date) <= date(@date) and reg.impact_au_gl = 0 and reg.inscrit_au_gl = 0 ";
                    // Here the branch filter uses the settlement's own idsuccursale, not the
                    // payment's.
                    if (idSuccursale > 0) sql += "and reg.idsuccursale = @succ ";
                    // The cash-difference branch has no client, so NomClient is empty. The
                    // currency comes from the receivable instead of the account, IdReglement is 0
                    // and TypeInscriptionAff is 9.
                    sql += "union all select ec.idecart_caisse IdInscription, 9 TypeInscriptionAff, ec.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, ec.numero Numero, ec.date Date, '' NomClient, comp.idcomptes_gl IdCompte, comp.numero NumeroCompte, comp.description Compte, gl.montant Montant, gl.ordre Ordre, 0 IdReglement, 7 ModuleClient, null ExchangeRate, /*(select group_concat(f.numero separator ', ') from ecart_caisse_detail as dtl join transactions_facture as f on f.idtransactions_facture = dtl.idfacture where dtl.idecart_caisse = ec.idecart_caisse)*/ '' Facture, '' Commentaire, ec.idsuccursale IdSucc from ecart_caisse as ec join recevable as r on r.idrecevable = ec.idrecevable join devise as d on d.iddevise = r.iddevise join ecart_caisse_gl as gl on gl.idecart_caisse = ec.idecart_caisse join comptes_gl as comp on comp.idcomptes_gl = gl.idcompte where date(ec.date) <= date(@date) and ec.impact_aU_gl = 0 and ec.inscrit_au_gl = 0 ";
                    if (idSuccursale > 0) sql += "and ec.idsuccursale = @succ ";
                }

                // Applies to the whole union and sorts by the aliased names. Rows come grouped by
                // receivable and then by source module, with each document's lines in their stored
                // order.
                sql += "order by IdRecevable, ModuleClient, Date, IdInscription, Ordre;";

                using (IDbConnection conn = new MySqlConnection(Util.GetConnectionString(null, true)))

                {
                    DynamicParameters param = new DynamicParameters();
                    // Bound as a date; every branch also compares date() on both sides, so any
                    // time of day on either side is ignored.
                    param.Add("@date", date, DbType.Date, ParameterDirection.Input);

                    if (idSuccursale > 0) param.Add("@succ", idSuccursale, DbType.Int32, ParameterDirection.Input);

                    // The arguments are no transaction, buffered results, the default timeout and
                    // plain text. All rows are read before the connection closes at the end of the
                    // using block.
                    var lst = conn.Query<RENSATIX.Comptabilite.Client.TransfertClient.InscriptionGL>(sql, param, null, true, null, CommandType.Text);

                    return lst.ToList();
                }
            }

            /// <summary>
            /// Builds the sales journal from pending invoice entries. Each row is one invoice line
            /// with its sale amount (Vendant) and cost (Coutant) and the sales and purchase ledger
            /// accounts they go to. It unions up to three branches: ordinary invoice detail lines,
            /// flat-rate lines and lines billed through multi-transaction invoices. Each parameter
            /// left at zero or blank disables its filter.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.TransfertClient.JournalVente> GetJournalDesVentes(DateTime date,
                int idRec, int idCat, string facture, string produit, string stock, string compteVente,
                decimal vente, string compteAchat, decimal achat, int idDev, int idSuccursale)
            {
                // Vendant is the quantity times the discounted unit price, where the price is
                // rounded to cents before multiplying. For example, qte 10, prix 20 and escompte
                // 0.1 give 18.00 and then 180.00. Coutant is the quantity times cost plus
                // transport provision, and missing values count as 0.
                string sql = "select ins.idinscription_client IdInscription, ifnull(c.idcategories, 0) IdCategorie, ifnull(c.code, '') CodeCategorie, f.numero NoFacture, ifnull(p.numero, dtl.description) Produit, ifnull(stck.numero, 0) Stock, ifnull(vente.numero, '') GLVente, cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) Vendant, ifnull(achat.numero, '') GLAchat, cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) Coutant, ifnull(c.descriptionfr, '') DescriptionFrCategorie, ifnull(c.descriptionan, '') DescriptionAnCategorie, r.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, 1 TypeDeLigne from inscription_client as ins join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";

                // Added to the ON clause of the inner invoice join, so entries whose invoice
                // number does not start with the given text are dropped.
                if (!string.IsNullOrWhiteSpace(facture)) sql += "and f.numero like @fact ";

                // Detail lines where both cost and price are null are left out.
                sql += "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and(dtl.cout is not null or dtl.prix is not null) ";

                // With any product, category or stock filter, the product, stock and category
                // joins become inner joins carrying the filters. Lines without a product then
                // disappear, which is why the flat-rate branch below is skipped in that case.
                if (idCat > 0 || !string.IsNullOrWhiteSpace(produit) || !string.IsNullOrWhiteSpace(stock))
                {
                    sql += "join produit as p on p.id = dtl.idproduit ";

                    if (idCat > 0) sql += "and p.categorieproduit = @idCat ";
                    if (!string.IsNullOrWhiteSpace(produit))
                    {
                        // A product matches if its number starts with the whole search text, or if
                        // every word of the text appears in its French or English description. For
                        // "vis acier", @mot0 is %vis% and @mot1 is %acier%.
                        sql += "and (p.numero like @prod or (1 = 1 ";
                        // The same split is repeated when binding, so the @mot index written here
                        // matches the one bound there.
                        string[] mots = produit.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < mots.Length; i++)
                        {
                            sql += $"and (p.descriptionfr like @mot{i} or p.descriptionan like @mot{i}) ";
                        }
                        sql += ")) ";
                    }

                    sql += "join stock as stck on stck.id = dtl.idstock ";
                    if (!string.IsNullOrWhiteSpace(stock)) sql += "and stck.numero like @stck ";

                    sql += "join categories as c on c.idcategories = p.categorieproduit ";
                }
                else sql += "left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock left join categories as c on c.idcategories = p.categorieproduit ";

                // The sales account is the category's own account, or else the
                // idcompte_gl_description_facture account of parametre_comptabilite row 1. The
                // purchase account comes only from the category and stays empty otherwise.
                sql += "left join comptes_gl as vente on vente.idcomptes_gl =  ifnull(c.idcompte_gl_vente, (select idcompte_gl_description_facture from parametre_comptabilite where idparametre_comptabilite = 1)) left join comptes_gl aS achat on achat.idcomptes_gl = c.idcompte_gl_achat join recevable as r on r.idrecevable = ins.idrecevable ";
                if (idDev > 0) sql += "and r.iddevise = @idDev ";
                sql += "join devise as d on d.iddevise = r.iddevise where date(ins.date) <= date(@date) and ins.impact_au_gl = 0 and ins.inscrit_au_gl = 0 ";

                if (idRec > 0) sql += "and ins.idrecevable = @idRec ";
                if (idSuccursale > 0) sql += "and ins.idsuccursale = @succ ";

                // There is no GROUP BY, so MySQL's HAVING here filters on the computed select
                // aliases, which a WHERE clause could not reference. The "1 = 1" lets each
                // condition start with "and". Amount filters match exact values only, so a zero
                // amount cannot be searched for.
                if (!string.IsNullOrWhiteSpace(compteVente) || vente != 0 || !string.IsNullOrWhiteSpace(compteAchat) || achat != 0) sql += "having 1 = 1 ";
                if (!string.IsNullOrWhiteSpace(compteVente)) sql += "and GLVente like @cmpV ";
                if (vente != 0) sql += "and Vendant = @vente ";
                if (!string.IsNullOrWhiteSpace(compteAchat)) sql += "and GLAchat like @cmpA ";
                if (achat != 0) sql += "and Coutant = @achat ";

                if (idCat <= 0 && string.IsNullOrWhiteSpace(produit) && string.IsNullOrWhiteSpace(stock))
                {
                    // Flat-rate branch: transactions_forfaitaire lines with a nonzero cost or
                    // price, with no category or stock. Both GL columns use the same account,
                    // picked by tf.type: 0 selects the material account and anything else the
                    // labour account, both read from parametre_comptabilite row 1.
                    sql += "union all select ins.idinscription_client IdInscription, 0 IdCategorie, '' CodeCategorie, f.numero NoFacture, tf.description Produit, 0 Stock, if (tf.type = 0, cMat.numero, cIns.numero) GLVente, tf.prix Vendant, if (tf.type = 0, cMat.numero, cIns.numero) GLAchat, tf.cout Coutant, '' DescriptionFrCategorie, '' DescriptionAnCategorie, r.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, 1 TypeDeLigne from inscription_client as ins join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";
                    if (!string.IsNullOrWhiteSpace(facture)) sql += "and f.numero like @fact ";

                    sql += "join transactions_forfaitaire as tf on tf.idtransactions_facture = f.idtransactions_facture and (tf.cout <> 0 or tf.prix <> 0) join comptes_gl as cMat on cMat.idcomptes_gl = (select p.idcompte_gl_mat_forfaitaire from parametre_comptabilite as p where p.idparametre_comptabilite = 1) join comptes_gl as cIns on cIns.idcomptes_gl = (select p.idcompte_gl_ins_forfaitaire from parametre_comptabilite as p where p.idparametre_comptabilite = 1) join recevable as r on r.idrecevable = ins.idrecevable ";
                    if (idDev > 0) sql += "and r.iddevise = @idDev ";
                    sql += "join devise as d on d.iddevise = r.iddevise where date(ins.date) <= date(@date) and ins.impact_au_gl = 0 and ins.inscrit_au_gl = 0 ";
                    if (idRec > 0) sql += "and ins.idrecevable = @idRec ";
                    if (idSuccursale > 0) sql += "and ins.idsuccursale = @succ ";

                    // Each union branch repeats the whole filter set, because HAVING and WHERE
                    // apply only to the branch they follow.
                    if (!string.IsNullOrWhiteSpace(compteVente) || vente != 0 || !string.IsNullOrWhiteSpace(compteAchat) || achat != 0) sql += "having 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(compteVente)) sql += "and GLVente like @cmpV ";
                    if (vente != 0) sql += "and Vendant = @vente ";
                    if (!string.IsNullOrWhiteSpace(compteAchat)) sql += "and GLAchat like @cmpA ";
                    if (achat != 0) sql += "and Coutant = @achat ";
                }

                // Multi-transaction branch: when the invoice type equals @modeQte,
                // quantite_facturer is a billed quantity times the net unit price. Otherwise it is
                // a percentage of the full line amount. With a 180.00 line, 25 gives 45.00; in
                // quantity mode with a net price of 18.00, 4 gives 72.00. Coutant follows the same
                // rule.
                sql += "union all select ins.idinscription_client IdInscription, ifnull(c.idcategories, 0) IdCategorie, ifnull(c.code, '') CodeCategorie, f.numero NoFacture, ifnull(p.numero, dtl.description) Produit, ifnull(stck.numero, 0) Stock, ifnull(vente.numero, '') GLVente, if (f.type = @modeQte, cast(dtl_mt.quantite_facturer * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)), cast((cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) * (dtl_mt.quantite_facturer / 100) as decimal(10,2))) Vendant, ifnull(achat.numero, '') GLAchat, if (f.type = @modeQte, cast(dtl_mt.quantite_facturer * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)), cast((cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2))) * (dtl_mt.quantite_facturer / 100) as decimal(10,2))) Coutant, ifnull(c.descriptionfr, '') DescriptionFrCategorie, ifnull(c.descriptionan, '') DescriptionAnCategorie, r.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, 1 TypeDeLigne from inscription_client as ins join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";
                if (!string.IsNullOrWhiteSpace(facture)) sql += "and f.numero like @fact ";

                // The detail lines are reached through the invoice's multi-transaction id instead
                // of the invoice id. This lets one invoice bill lines that belong to other
                // transactions.
                sql += "join facturation_multitransaction_detail as dtl_mt on dtl_mt.idmultitransaction = f.idmultitransaction join transactions_detail as dtl on dtl.idtransactions_detail = dtl_mt.idlignetransaction and (dtl.cout is not null or dtl.prix is not null) ";
                if (idCat > 0 || !string.IsNullOrWhiteSpace(produit) || !string.IsNullOrWhiteSpace(stock))
                {
                    sql += "join produit as p on p.id = dtl.idproduit ";

                    if (idCat > 0) sql += "and p.categorieproduit = @idCat ";
                    if (!string.IsNullOrWhiteSpace(produit))
                    {
                        sql += "and (p.numero like @prod or (1 = 1 ";
                        string[] mots = produit.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < mots.Length; i++)
                        {
                            sql += $"and (p.descriptionfr like @mot{i} or p.descriptionan like @mot{i}) ";
                        }
                        sql += ")) ";
                    }

                    sql += "join stock as stck on stck.id = dtl.idstock ";
                    if (!string.IsNullOrWhiteSpace(stock)) sql += "and stck.numero like @stck ";

                    sql += "join categories as c on c.idcategories = p.categorieproduit ";
                }
                else sql += "left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock left join categories as c on c.idcategories = p.categorieproduit ";

                sql += "left join comptes_gl as vente on vente.idcomptes_gl =  ifnull(c.idcompte_gl_vente, (select idcompte_gl_description_facture from parametre_comptabilite where idparametre_comptabilite = 1)) left join comptes_gl aS achat on achat.idcomptes_gl = c.idcompte_gl_achat join recevable as r on r.idrecevable = ins.idrecevable ";
                if (idDev > 0) sql += "and r.iddevise = @idDev ";
                sql += "join devise as d on d.iddevise = r.iddevise where date(ins.date) <= date(@date) and ins.impact_au_gl = 0 and ins.inscrit_au_gl = 0 ";

                if (idRec > 0) sql += "and ins.idrecevable = @idRec ";
                if (idSuccursale > 0) sql += "and ins.idsuccursale = @succ ";

                if (!string.IsNullOrWhiteSpace(compteVente) || vente != 0 || !string.IsNullOrWhiteSpace(compteAchat) || achat != 0) sql += "having 1 = 1 ";
                if (!string.IsNullOrWhiteSpace(compteVente)) sql += "and GLVente like @cmpV ";
                if (vente != 0) sql += "and Vendant = @vente ";
                if (!string.IsNullOrWhiteSpace(compteAchat)) sql += "and GLAchat like @cmpA ";
                if (achat != 0) sql += "and Coutant = @achat ";

                // Sorts the whole union by receivable, then category code, then entry. TypeDeLigne
                // is 1 in every branch here.
                sql += "order by IdRecevable, ifnull(CodeCategorie, ''), IdInscription, TypeDeLigne;";

                using (IDbConnection conn = new MySqlConnection(Util.GetConnectionString(null, true)))
                {
                    DynamicParameters param = new DynamicParameters();
                    param.Add("@date", date, DbType.Date, ParameterDirection.Input);
                    // Always bound, since the multi-transaction branch, which reads it, is always
                    // present.
                    param.Add("@modeQte", 3, DbType.Int16, ParameterDirection.Input);
                    // Each binding uses the same test as the fragment that wrote its placeholder,
                    // so every placeholder in the SQL gets a value. Changing one test without the
                    // other breaks that match.
                    if (idRec > 0) param.Add("@idRec", idRec, DbType.Int32, ParameterDirection.Input);
                    if (idCat > 0) param.Add("@idCat", idCat, DbType.Int32, ParameterDirection.Input);
                    // The trailing % turns the invoice, product, stock and account filters into
                    // "starts with" matches. Product words get % on both sides and match anywhere.
                    if (!string.IsNullOrWhiteSpace(facture)) param.Add("@fact", $"{facture}%", DbType.String, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(produit))
                    {
                        param.Add("@prod", $"{produit}%", DbType.String, ParameterDirection.Input);
                        string[] mots = produit.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < mots.Length; i++)
                            param.Add($"@mot{i}", $"%{mots[i]}%", DbType.String, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrWhiteSpace(stock)) param.Add("@stck", $"{stock}%", DbType.String, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(compteVente)) param.Add("@cmpV", $"{compteVente}%", DbType.String, ParameterDirection.Input);
                    if (vente != 0) param.Add("@vente", vente, DbType.Decimal, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(compteAchat)) param.Add("@cmpA", $"{compteAchat}%", DbType.String, ParameterDirection.Input);
                    if (achat != 0) param.Add("@achat", achat, DbType.Decimal, ParameterDirection.Input);
                    if (idDev > 0) param.Add("@idDev", idDev, DbType.Int32, ParameterDirection.Input);
                    if (idSuccursale > 0) param.Add("@succ", idSuccursale, DbType.Int32, ParameterDirection.Input);

                    // Returns every branch's rows in the order set above, read fully before the
                    // connection is disposed.
                    var lst = conn.Query<RENSATIX.Comptabilite.Client.TransfertClient.JournalVente>(sql, param, null, true, null, CommandType.Text);

                    return lst.ToList();
                }
            }
        }
    }
}
