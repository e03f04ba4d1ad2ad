/*
 * Builds and runs supplier statement reports against MySQL through Dapper, returning invoice rows
 * and payment-detail rows mapped to RapportFournisseur. Each method follows the same path. It
 * reads the default currency id from Parametre.Comptabilite, then builds a two-part UNION ALL
 * query: the first part yields invoice rows (ModuleFournisseur 0) and the second yields
 * payment-detail rows (ModuleFournisseur 2). It adds optional supplier-range, currency and branch
 * clauses, binds the parameters for the filters that are set, and runs the query on a Connexion
 * for the same database and address. The as-of-date methods keep only invoices with a nonzero
 * balance and the payments against them, while the period method lists every invoice and payment
 * in a date range.
 */
namespace RENSATIX.Entites
{
    using Dapper;
    using MySqlConnector;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.Data;

    public partial class GetDatabase
    {
        public partial class RapportFournisseur
        {
			/// <summary>
			/// Statement as of du: invoices dated on or before du whose balance is not zero, plus
			/// the payment lines applied to them, sorted by supplier name and then by each row's
			/// own date.
			/// </summary>
			public List<RENSATIX.Comptabilite.Fournisseur.RapportFournisseur> GetReleveFournisseurEnDateDu(DateTime du, string fournDe, string fournA, int idDevise, int idSucc, string database = null, string address = null)
			{
				// Supplies IdDeviseDefaut, the default currency that decides when a payment amount
				// is divided by the invoice exchange rate.
				var parametre = new Parametre.Comptabilite(database, address);
				// Paye adds, for each payment that is not cancelled and is dated on or before du,
				// the detail amount plus its discount. Each term is divided by the invoice
				// exchange_rate only when the payment currency is not the default and the invoice
				// payable is in the default currency; a null rate counts as 1. Example: 125.00
				// paid in another currency on a default-currency invoice with rate 1.25 gives
				// 100.00, rounded to two decimals per term. Reference joins the distinct reception
				// numbers and transaction references with a space, and trim removes that space
				// when one side is empty.
				var query = @"select fact.idfacture IdFacture, fourn.idfournisseur IdFournisseur, fact.type TypeTransaction, fact.mode_inscription ModeInscription, null TypePaiement, fact.date Date, fact.numero Numero, fourn.numero NumeroFournisseur, fourn.nom NomFournisseur, fourn.adresse AdresseFournisseur1, concat(fourn.ville, ' (', prov.nom_an, ') ', fourn.code_postal) AdresseFournisseur2, ctrl.montant Montant, ifnull((select sum(cast(dtl.montant / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2)) + cast(ifnull(dtl.escompte, 0) / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2))) from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and pmt.cheque_annule = 0 and date(pmt.date) <= date(@du) where dtl.idfournisseur_facture = fact.idfacture) , 0) Paye, null Escompte, p_fact.iddevise IdDevise, d.iso_code Devise, trim(concat(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = fact.idfacture), ''), ' ', ifnull((select group_concat(distinct(t.reference) separator ', ') from fournisseur_s_facture_detail as dtl join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail join transactions as t on t.idtransactions = dtlTransac.idtransaction where dtl.idfacture = fact.idfacture), ''))) Reference, 0 ModuleFournisseur from fournisseur_s_facture as fact join fournisseur_s as fourn on (/*fourn.idfournisseur = fact.idfournisseur or */fourn.idfournisseur = fact.idpaye_a) ";
				// The range is appended to the supplier join's ON clause, so the inner join drops
				// suppliers outside it. It applies only when both bounds are given and compares
				// fourn.numero as text.
				if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
					query += "and fourn.numero between @fournDe and @fournA ";
				// Montant comes from the invoice's GL line on the payable account: type 1 selects
				// debit_credit 0, any other type selects 1, and only the line with ordre 1 is
				// used. date() is applied to both sides, so the cutoff is a calendar day and
				// includes du.
				query += "join province_s as prov on prov.idprovince = fourn.idprovince join payable as p_fact on p_fact.idpayable = fact.idpayable join devise as d on d.iddevise = p_fact.iddevise join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture and ctrl.idcompte = p_fact.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) and ctrl.ordre = 1 where date(fact.date) <= date(@du) ";
				// Invoice rows filter on the invoice's currency, while the Devise column comes
				// from the payable's currency.
				if (idDevise > 0)
					query += "and fact.iddevise = @idDev ";
				// Branch filter for invoice rows, appended only for a positive id.
				if (idSucc > 0)
					query += "and fact.idsuccursale = @idSucc ";
				// HAVING is used because it can refer to the select aliases Montant and Paye; e.g.
				// Montant 500 against 490 paid plus 10 discount leaves 0, so the invoice is
				// dropped. Payment rows have Montant 0, so their values sit in Paye and Escompte,
				// converted with the same rule as the invoice half.
				query += "having Montant -Paye <> 0 union all select pmt.idfournisseur_paiement IdFacture, pmt.idfournisseur IdFournisseur, null TypeTransaction, false ModeInscription, pmt.type TypePaiement, pmt.date Date, pmt.numero Numero, fourn.numero NumeroFournisseur, fourn.nom NomFournisseur, fourn.adresse AdresseFournisseur1, concat(fourn.ville, ' (', prov.nom_an, ') ', fourn.code_postal) AdresseFournisseur2, 0 Montant, cast(dtl.montant / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2)) Paye, cast(dtl.escompte / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2)) Escompte, p_fact.iddevise IdDevise, d.iso_code Devise, fact.numero Reference, 2 ModuleFournisseur from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and pmt.cheque_annule = 0 and date(pmt.date) <= date(@du) join fournisseur_s as fourn on fourn.idfournisseur = pmt.idfournisseur ";
				// Same supplier range, applied to the payment's supplier so both halves cover the
				// same suppliers.
				if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
					query += "and fourn.numero between @fournDe and @fournA ";
				// The WHERE recomputes the paid invoice's balance, which is its control amount
				// minus converted payments and discounts up to du. Payment lines therefore appear
				// only for invoices that are still open, the same invoices the HAVING above keeps.
				query += "join fournisseur_s_facture as fact on fact.idfacture = dtl.idfournisseur_facture join province_s as prov on prov.idprovince = fourn.idprovince join payable as p_fact on p_fact.idpayable = fact.idpayable join devise as d on d.iddevise = p_fact.iddevise where(select ctrl.montant from fournisseur_s_facture as fact2 join payable as p2 on p2.idpayable = fact2.idpayable join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact2.idfacture and ctrl.idcompte = p2.idcompte_a_payer and ctrl.debit_credit = if (fact2.type = 1, 0, 1) and ctrl.ordre = 1 where fact2.idfacture = dtl.idfournisseur_facture) -ifnull((select sum((cast(dtl2.montant / if (pmt2.iddevise <> @idDeviseDefault and p_fact2.iddevise = @idDeviseDefault, ifnull(fact2.exchange_rate, 1), 1) as decimal(10, 2))) +  (cast(ifnull(dtl2.escompte, 0) / if (pmt2.iddevise <> @idDeviseDefault and p_fact2.iddevise = @idDeviseDefault, ifnull(fact2.exchange_rate, 1), 1) as decimal(10, 2)))) from fournisseur_s_paiement_detail as dtl2 join fournisseur_s_paiement as pmt2 on pmt2.idfournisseur_paiement = dtl2.idfournisseur_paiement and pmt2.cheque_annule = 0 and date(pmt2.date) <= date(@du) join fournisseur_s_facture as fact2 on fact2.idfacture = dtl2.idfournisseur_facture join payable as p_fact2 on p_fact2.idpayable = fact2.idpayable where dtl2.idfournisseur_facture = dtl.idfournisseur_facture) , 0) <> 0 ";
				// Payment rows filter on the payment's currency, not the invoice's.
				if (idDevise > 0)
					query += "and pmt.iddevise = @idDev ";
				// Branch filter for payment rows uses the payment's branch.
				if (idSucc > 0)
					query += "and pmt.idsuccursale = @idSucc ";
				// A single ORDER BY after the UNION ALL sorts the combined invoice and payment
				// rows.
				query += "order by NomFournisseur, Date;";

				List<RENSATIX.Comptabilite.Fournisseur.RapportFournisseur> list;
				// ToList runs inside the using block, so all rows are read before the Connexion is
				// disposed.
				using (var cnx = new Connexion(database, address))
				{
					var connection = cnx.MySqlCommande.Connection;
					DynamicParameters parameters = new DynamicParameters();
					// Always bound, because the conversion expressions in both halves refer to it.
					parameters.Add("@idDeviseDefault", parametre.IdDeviseDefaut, DbType.Int32);
					// The time of day is removed so the value matches the date() comparisons in
					// the query.
					parameters.Add("@du", du.Date, DbType.Date);
					// Each bound is added on its own when it is not blank, but the SQL refers to
					// them only when both are present.
					if (!string.IsNullOrWhiteSpace(fournDe))
						parameters.Add("@fournDe", fournDe, DbType.String);
					if (!string.IsNullOrWhiteSpace(fournA))
						parameters.Add("@fournA", fournA, DbType.String);
					// Bound under the same positive-id test that added @idDev to the SQL, which
					// keeps the query text and its parameters in step.
					if (idDevise > 0)
						parameters.Add("@idDev", idDevise, DbType.Int32);
					// Same pairing as @idDev: this is added only when the branch clauses were
					// appended.
					if (idSucc > 0)
						parameters.Add("@idSucc", idSucc, DbType.Int32);
					// Dapper maps each column to a RapportFournisseur property by its alias, so
					// any renamed alias must match a property name.
					list = connection.Query<RENSATIX.Comptabilite.Fournisseur.RapportFournisseur>(query, parameters).ToList();
				}
				return list;
			}

			/// <summary>
			/// Period statement: every invoice and every uncancelled payment line dated from du
			/// through au, with no balance filter. DateReference and IdReference hold the invoice's
			/// date and id on both kinds of row, so each payment line sorts with the invoice it
			/// pays. If that invoice falls outside the period, the payment line is placed by the
			/// invoice's date.
			/// </summary>
			public List<RENSATIX.Comptabilite.Fournisseur.RapportFournisseur> GetReleveFournisseurParTransaction(DateTime du, DateTime au, string fournDe, string fournA, int idDevise, int idSucc, string database = null, string address = null)
			{
				var parametre = new Parametre.Comptabilite(database, address);
				// Paye is fixed at 0, so invoice rows show only their amount and the paid values
				// come from the payment rows.
				var query = @"select fact.idfacture IdFacture, fourn.idfournisseur IdFournisseur, fact.type TypeTransaction, fact.mode_inscription ModeInscription, null TypePaiement, fact.date Date, fact.date DateReference, fact.numero Numero, fourn.numero NumeroFournisseur, fourn.nom NomFournisseur, fourn.adresse AdresseFournisseur1, concat(fourn.ville, ' (', prov.nom_an, ') ', fourn.code_postal) AdresseFournisseur2, ctrl.montant Montant, 0 Paye, null Escompte, p.iddevise IdDevise, d.iso_code Devise, fact.idfacture IdReference, trim(concat(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = fact.idfacture), ''), ' ', ifnull((select group_concat(distinct(t.reference) separator ', ') from fournisseur_s_facture_detail as dtl join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail join transactions as t on t.idtransactions = dtlTransac.idtransaction where dtl.idfacture = fact.idfacture), ''))) Reference, 0 ModuleFournisseur from fournisseur_s_facture as fact join fournisseur_s as fourn on (/*fourn.idfournisseur = fact.idfournisseur or*/ fourn.idfournisseur = fact.idpaye_a) ";
				if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
					query += "and fourn.numero between @fournDe and @fournA ";
				// Both dates are inclusive calendar days because date() is applied to the column
				// and to both bounds.
				query += "join province_s as prov on prov.idprovince = fourn.idprovince join payable as p on p.idpayable = fact.idpayable join devise as d on d.iddevise = p.iddevise join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture and ctrl.idcompte = p.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) and ctrl.ordre = 1 where date(fact.date) between date(@du) and date(@au) ";
				if (idDevise > 0)
					query += "and fact.iddevise = @idDev ";
				if (idSucc > 0)
					query += "and fact.idsuccursale = @idSucc ";
				// Unlike the as-of queries, the payment join has no cancellation or date test;
				// those tests sit in the WHERE clause that follows.
				query += "union all select pmt.idfournisseur_paiement IdFacture, pmt.idfournisseur IdFournisseur, null TypeTransaction, false ModeInscription, pmt.type TypePaiement, pmt.date Date, fact.date DateReference, pmt.numero Numero, fourn.numero NumeroFournisseur, fourn.nom NomFournisseur, fourn.adresse AdresseFournisseur1, concat(fourn.ville, ' (', prov.nom_an, ') ', fourn.code_postal) AdresseFournisseur2, 0 Montant, cast(dtl.montant / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2)) Paye, cast(dtl.escompte / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2)) Escompte, p_fact.iddevise IdDevise, d.iso_code Devise, dtl.idfournisseur_facture IdReference, fact.numero Reference, 2 ModuleFournisseur from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement join fournisseur_s as fourn on fourn.idfournisseur = pmt.idfournisseur ";
				if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
					query += "and fourn.numero between @fournDe and @fournA ";
				// Filters out cancelled cheques and keeps payment lines dated within the period,
				// whether or not the invoice is settled.
				query += "join fournisseur_s_facture as fact on fact.idfacture = dtl.idfournisseur_facture join province_s as prov on prov.idprovince = fourn.idprovince join payable as p_fact on p_fact.idpayable = fact.idpayable join devise as d on d.iddevise = p_fact.iddevise where pmt.cheque_annule = 0 and date(pmt.date) between date(@du) and date(@au) ";
				if (idDevise > 0)
					query += "and pmt.iddevise = @idDev ";
				if (idSucc > 0)
					query += "and pmt.idsuccursale = @idSucc ";
				// Rows are sorted by invoice date and id within each supplier, so each invoice is
				// grouped with its payment lines.
				query += "order by NomFournisseur, DateReference, IdReference;";

				List<RENSATIX.Comptabilite.Fournisseur.RapportFournisseur> list;
				using (var cnx = new Connexion(database, address))
				{
					var connection = cnx.MySqlCommande.Connection;
					DynamicParameters parameters = new DynamicParameters();
					// Still needed, because the payment half converts amounts even though no
					// balance is computed.
					parameters.Add("@idDeviseDefault", parametre.IdDeviseDefaut, DbType.Int32);
					parameters.Add("@du", du.Date, DbType.Date);
					// The end of the period, truncated to a date like du.
					parameters.Add("@au", au.Date, DbType.Date);
					if (!string.IsNullOrWhiteSpace(fournDe))
						parameters.Add("@fournDe", fournDe, DbType.String);
					if (!string.IsNullOrWhiteSpace(fournA))
						parameters.Add("@fournA", fournA, DbType.String);
					if (idDevise > 0)
						parameters.Add("@idDev", idDevise, DbType.Int32);
					if (idSucc > 0)
						parameters.Add("@idSucc", idSucc, DbType.Int32);
					list = connection.Query<RENSATIX.Comptabilite.Fournisseur.RapportFournisseur>(query, parameters).ToList();
				}
				return list;
			}

			/// <summary>
			/// Same as-of-du selection as GetReleveFournisseurEnDateDu, but it adds DateReference
			/// and IdReference and sorts by them. Payment lines are therefore grouped under the
			/// open invoice they pay rather than placed by their own date.
			/// </summary>
			public List<RENSATIX.Comptabilite.Fournisseur.RapportFournisseur> GetReleveFournisseurParTransactionEnDateDu(DateTime du, string fournDe, string fournA, int idDevise, int idSucc, string database = null, string address = null)
			{
				var parametre = new Parametre.Comptabilite(database, address);
				// Uses the same Paye computation as the first method: payments and discounts up to
				// du, converted only for a non-default payment against a default-currency invoice.
				var query = @"select fact.idfacture IdFacture, fourn.idfournisseur IdFournisseur, fact.type TypeTransaction, fact.mode_inscription ModeInscription, null TypePaiement, fact.date Date, fact.date DateReference, fact.numero Numero, fourn.numero NumeroFournisseur, fourn.nom NomFournisseur, fourn.adresse AdresseFournisseur1, concat(fourn.ville, ' (', prov.nom_an, ') ', fourn.code_postal) AdresseFournisseur2, ctrl.montant Montant, ifnull((select sum(cast(dtl.montant / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2)) + cast(ifnull(dtl.escompte, 0) / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2))) from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and pmt.cheque_annule = 0 and date(pmt.date) <= date(@du) where dtl.idfournisseur_facture = fact.idfacture) , 0) Paye, null Escompte, p_fact.iddevise IdDevise, d.iso_code Devise, fact.idfacture IdReference, trim(concat(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = fact.idfacture), ''), ' ', ifnull((select group_concat(distinct(t.reference) separator ', ') from fournisseur_s_facture_detail as dtl	join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail join transactions as t on t.idtransactions = dtlTransac.idtransaction where dtl.idfacture = fact.idfacture), ''))) Reference, 0 ModuleFournisseur from fournisseur_s_facture as fact join fournisseur_s as fourn on (/*fourn.idfournisseur = fact.idfournisseur or*/ fourn.idfournisseur = fact.idpaye_a) ";
				if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
					query += "and fourn.numero between @fournDe and @fournA ";
				// The invoice cutoff is du inclusive, and Montant comes from the ordre 1 control
				// line on the payable account.
				query += "join province_s as prov on prov.idprovince = fourn.idprovince join payable as p_fact on p_fact.idpayable = fact.idpayable join devise as d on d.iddevise = p_fact.iddevise join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture and ctrl.idcompte = p_fact.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) and ctrl.ordre = 1 where date(fact.date) <= date(@du) ";
				if (idDevise > 0)
					query += "and fact.iddevise = @idDev ";
				if (idSucc > 0)
					query += "and fact.idsuccursale = @idSucc ";
				// HAVING drops invoices whose Montant minus Paye is 0; the payment half gives each
				// line the invoice's date and id for sorting.
				query += "having Montant -Paye <> 0 union all select pmt.idfournisseur_paiement IdFacture, pmt.idfournisseur IdFournisseur, null TypeTransaction, false ModeInscription, pmt.type TypePaiement, pmt.date Date, fact.date DateReference, pmt.numero Numero, fourn.numero NumeroFournisseur, fourn.nom NomFournisseur, fourn.adresse AdresseFournisseur1, concat(fourn.ville, ' (', prov.nom_an, ') ', fourn.code_postal) AdresseFournisseur2, 0 Montant, cast(dtl.montant / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate,1), 1) as decimal(10,2)) Paye, cast(dtl.escompte / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2)) Escompte, p_fact.iddevise IdDevise, d.iso_code Devise, dtl.idfournisseur_facture IdReference, fact.numero Reference, 2 ModuleFournisseur from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and pmt.cheque_annule = 0 and date(pmt.date) <= date(@du) join fournisseur_s as fourn on fourn.idfournisseur = pmt.idfournisseur ";
				if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
					query += "and fourn.numero between @fournDe and @fournA ";
				// Keeps payment lines only while their invoice's balance up to du is nonzero,
				// matching the invoices kept above.
				query += "join fournisseur_s_facture as fact on fact.idfacture = dtl.idfournisseur_facture join province_s as prov on prov.idprovince = fourn.idprovince join payable as p_fact on p_fact.idpayable = fact.idpayable join devise as d on d.iddevise = p_fact.iddevise where(select ctrl.montant from fournisseur_s_facture as fact2 join payable as p2 on p2.idpayable = fact2.idpayable join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact2.idfacture and ctrl.idcompte = p2.idcompte_a_payer and ctrl.debit_credit = if (fact2.type = 1, 0, 1) and ctrl.ordre = 1 where fact2.idfacture = dtl.idfournisseur_facture) - ifnull((select sum((cast(dtl2.montant / if (pmt2.iddevise <> @idDeviseDefault and p_fact2.iddevise = @idDeviseDefault, ifnull(fact2.exchange_rate, 1), 1) as decimal(10, 2))) +  (cast(ifnull(dtl2.escompte, 0) / if (pmt2.iddevise <> @idDeviseDefault and p_fact2.iddevise = @idDeviseDefault, ifnull(fact2.exchange_rate, 1), 1) as decimal(10, 2)))) from fournisseur_s_paiement_detail as dtl2 join fournisseur_s_paiement as pmt2 on pmt2.idfournisseur_paiement = dtl2.idfournisseur_paiement and pmt2.cheque_annule = 0 and date(pmt2.date) <= date(@du) join fournisseur_s_facture as fact2 on fact2.idfacture = dtl2.idfournisseur_facture join payable as p_fact2 on p_fact2.idpayable = fact2.idpayable where dtl2.idfournisseur_facture = dtl.idfournisseur_facture) , 0) <> 0 ";
				if (idDevise > 0)
					query += "and pmt.iddevise = @idDev ";
				if (idSucc > 0)
					query += "and pmt.idsuccursale = @idSucc ";
				// Sorting by invoice date and id groups each open invoice with its payment lines.
				query += "order by NomFournisseur, DateReference, IdReference;";

				List<RENSATIX.Comptabilite.Fournisseur.RapportFournisseur> list;
				using (var cnx = new Connexion(database, address))
				{
					var connection = cnx.MySqlCommande.Connection;
					DynamicParameters parameters = new DynamicParameters();
					parameters.Add("@idDeviseDefault", parametre.IdDeviseDefaut, DbType.Int32);
					// Only du is bound, because this statement has no period end.
					parameters.Add("@du", du.Date, DbType.Date);
					if (!string.IsNullOrWhiteSpace(fournDe))
						parameters.Add("@fournDe", fournDe, DbType.String);
					if (!string.IsNullOrWhiteSpace(fournA))
						parameters.Add("@fournA", fournA, DbType.String);
					if (idDevise > 0)
						parameters.Add("@idDev", idDevise, DbType.Int32);
					if (idSucc > 0)
						parameters.Add("@idSucc", idSucc, DbType.Int32);
					// The mapping is the same as in the other methods, so the new DateReference
					// and IdReference aliases must match properties.
					list = connection.Query<RENSATIX.Comptabilite.Fournisseur.RapportFournisseur>(query, parameters).ToList();
				}
				return list;
			}
		}
    }
}
