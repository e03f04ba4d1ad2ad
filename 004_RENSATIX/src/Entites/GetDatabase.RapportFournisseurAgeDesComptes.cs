/*
 * Produces four supplier reports (open-balance aging, contractual holdbacks, statement of open
 * invoices, and a dated ledger of invoices and payments) by assembling one MySQL query per report
 * and mapping its rows onto Comptabilite.Fournisseur.RapportFournisseur through Dapper. Each
 * method follows the same path: it concatenates a fixed SELECT with optional clauses for
 * supplier-number range, branch and currency, appends a sort, then binds only the parameters those
 * clauses need and runs the query inside a Connexion that the using block disposes. The four
 * open-balance or holdback queries compute a Paye amount from authorised, non-cancelled payments
 * up to @date and keep only invoices whose control amount minus Paye is not zero. The column
 * aliases must keep matching the property names of the report class, since Dapper maps by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportFournisseur
        {

            #region Méthodes

            /// <summary>
            /// Aging of accounts: returns one row per supplier invoice still open at the given
            /// date, with its control amount, the amount paid by then and supplier and currency
            /// details. The seulementDepot inclusion short-circuits to an empty list before any
            /// query is built or run.
            /// </summary>
            public List<Comptabilite.Fournisseur.RapportFournisseur> GetAgeDesComptes(DateTime? date, string fournDe, string fournA,
                int idDevise, Comptabilite.Fournisseur.RapportFournisseur.InclusionAgeDesComptes inclusion,
                Comptabilite.Fournisseur.RapportFournisseur.TriePar triePar, int idSucc, string database = null, string address = null)
            {
                Parametre.Comptabilite parametreComptabilite = new Parametre.Comptabilite(database, address);

                //si la personne veut voir les comptes ayant un dépot de garantie, on retourne une liste vide
                if (inclusion == Comptabilite.Fournisseur.RapportFournisseur.InclusionAgeDesComptes.seulementDepot)
                    return new List<Comptabilite.Fournisseur.RapportFournisseur>();

                string requete = String.Empty;

                if (inclusion != Comptabilite.Fournisseur.RapportFournisseur.InclusionAgeDesComptes.seulementDepot)
                {
                    // Paye adds each payment line's amount and discount, dividing by the invoice
                    // exchange rate only when the payment currency differs from the control
                    // account currency, and falls back to 1 when no rate is stored. Example: a
                    // line of 450 plus 50 discount with a rate of 1.25 counts as 400. Only
                    // payments dated on or before @date, authorised and not cancelled are counted,
                    // and the sum is rounded to two decimals.
                    requete += "select ctrl.montant Montant, cast(ifnull((select " +
                        "sum((dtl.montant + ifnull(dtl.escompte, 0)) / if (pmt.iddevise <> compt.iddevise, ifnull(fact.exchange_rate, 1), 1) ) " +
                        "from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement " +
                        "and date(pmt.date) <= date(@date) and pmt.paiement_autorise = 1 and pmt.cheque_annule = 0 " +
                        "where dtl.idfournisseur_facture = fact.idfacture) , 0) as decimal(10, 2)) Paye, " +
                        "d.iddevise IdDevise, d.iso_code Devise, fact.idpaye_a IdFournisseur, f.numero NumeroFournisseur, f.nom NomFournisseur, f.adresse AdresseFournisseur1, " +
                        "concat(f.ville, ' (', prov.nom_an, ') ', f.code_postal) AdresseFournisseur2, fact.idpayable IdPayable, p.description Payable, fact.date Date, f.cle_tri CleTri, fact.type TypeTransaction " +
                        "from fournisseur_s_facture as fact " +
                        "join payable as p on p.idpayable = fact.idpayable " +
                        "join fournisseur_s as f on f.idfournisseur = fact.idpaye_a ";
                    // The range is part of the supplier join condition, so with the inner join it
                    // drops invoices from suppliers outside the inclusive range. It is added only
                    // when both bounds are given; one bound alone filters nothing.
                    if (!String.IsNullOrWhiteSpace(fournDe) && !String.IsNullOrWhiteSpace(fournA))
                        requete += "and f.numero between @fournDe and @fournA ";

                    // The control row is the invoice's first (ordre = 1) GL line on the payable's
                    // accounts-payable account, taken on the credit side (1) unless the invoice
                    // type is 1, which uses the debit side (0). The reported currency comes from
                    // that GL account, not from the invoice.
                    requete += "join province_s as prov on prov.idprovince = f.idprovince " +
                        "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture " +
                        "and ctrl.idcompte = p.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) and ctrl.ordre = 1 " +
                        "join comptes_gl as compt on compt.idcomptes_gl = ctrl.idcompte join devise as d on d.iddevise = compt.iddevise " +
                        "where date(fact.date) <= date(@date) ";

                    // Branch and currency filters apply only to positive ids; zero or less means
                    // all branches or all currencies.
                    if (idSucc > 0)
                        requete += "and fact.idsuccursale = @idSucc ";
                    if (idDevise > 0)
                        requete += "and fact.iddevise = @idDev ";

                    // Grouping by invoice gives one row per invoice. The having clause drops fully
                    // settled ones. Example: Montant 1000 and Paye 1000 is dropped, while Paye 400
                    // leaves 600 and the row is kept.
                    requete += "group by fact.idfacture having Montant - Paye <> 0 ";
                }

                // Any sort value other than these three adds no order by clause, so rows come back
                // in the database's own order.
                if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.numero)
                    requete += "order by NumeroFournisseur;";
                else if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.nom)
                    requete += "order by NomFournisseur, NumeroFournisseur;";
                else if(triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.cleTri)
                    requete += "order by CleTri, NumeroFournisseur;";

                List<Comptabilite.Fournisseur.RapportFournisseur> lstRapportFournisseurs;

                // The Connexion is disposed when the block ends, so the list is fully read with
                // ToList before leaving the block.
                using (Connexion acces = new Connexion(database, address))
                {
                    MySqlConnection cn = acces.MySqlCommande.Connection;

                    DynamicParameters p = new DynamicParameters();
                    p.Add("@idDeviseDefault", parametreComptabilite.IdDeviseDefaut, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                    // The query always compares with @date: without a date the report is as of today.
                    p.Add("@date", (date ?? DateTime.Now).Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);
                    // Each bound is bound on its own, but the query references them only when both
                    // were given.
                    if (!String.IsNullOrWhiteSpace(fournDe))
                        p.Add("@fournDe", fournDe, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                    if (!String.IsNullOrWhiteSpace(fournA))
                        p.Add("@fournA", fournA, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                    if (idDevise > 0)
                        p.Add("@idDev", idDevise, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                    if (idSucc > 0)
                        p.Add("@idSucc", idSucc, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);

                    // Dapper maps each column alias to the property of the same name. An empty
                    // result gives an empty list.
                    lstRapportFournisseurs = cn.Query<Comptabilite.Fournisseur.RapportFournisseur>(requete, p).ToList();
                }

                return lstRapportFournisseurs;
            }

            /// <summary>
            /// Contractual holdback report: lists invoices up to the given date that carry a
            /// holdback rate and still have an unpaid balance, adding the held amount and the
            /// transaction references and project names linked to the invoice.
            /// </summary>
            public List<Comptabilite.Fournisseur.RapportFournisseur> GetRetenueContractuelle(DateTime? date, string fournDe, string fournA,
                int idDevise, Comptabilite.Fournisseur.RapportFournisseur.TriePar triePar, int idSucc, string database = null, string address = null)
            {
                // Supplies the default currency id bound as @idDeviseDefault and used in the Paye
                // divisor.
                Parametre.Comptabilite parametreComptabilite = new Parametre.Comptabilite(database, address);

                string requete = String.Empty;

                // Paye sums payment amounts plus discounts, then divides the total by the invoice
                // exchange rate only when the invoice currency is not the default while the
                // payable's currency is. Example: 650 paid, rate 1.3, gives 500. Retenue is the
                // control amount times the invoice holdback factor: 2000 at 0.10 gives 200.00.
                // Reference and Projet are comma-separated lists gathered through the invoice
                // detail lines, or an empty string when none are linked.
                requete += "select fact.numero Facture, ctrl.montant Montant, " +
                    "cast(ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) " +
                    "from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement " +
                    "and date(pmt.date) <= date(@date) and pmt.paiement_autorise = 1 and pmt.cheque_annule = 0 where dtl.idfournisseur_facture = fact.idfacture) , 0) / " +
                    "if (d.iddevise <> @idDeviseDefault and p.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2)) Paye, " +
                    "d.iddevise IdDevise, d.iso_code Devise, fact.idpaye_a IdFournisseur, f.numero NumeroFournisseur, f.nom NomFournisseur, f.adresse AdresseFournisseur1, " +
                    "concat(f.ville, ' (', prov.nom_an, ') ', f.code_postal) AdresseFournisseur2, fact.idpayable IdPayable, p.description Payable, fact.date Date, f.cle_tri CleTri, fact.type TypeTransaction, " +
                    "cast(ctrl.montant * fact.retenue_contractuelle as decimal(10,2)) Retenue, " +
                    "ifnull((select group_concat(t.reference separator ', ') from fournisseur_s_facture_detail as dtl join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail " +
                    "join transactions as t on t.idtransactions = dtlTransac.idtransaction where dtl.idfacture = fact.idfacture),'') Reference, " +
                    "ifnull((select group_concat(proj.nom separator ', ') from fournisseur_s_facture_detail as dtl join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail " +
                    "join transactions as t on t.idtransactions = dtlTransac.idtransaction join projet_contracteur as proj on proj.id = t.idprojet_contracteur where dtl.idfacture = fact.idfacture),'') Projet " +
                    "from fournisseur_s_facture as fact " +
                    "join payable as p on p.idpayable = fact.idpayable " +
                    "join devise as d on d.iddevise = fact.iddevise " +
                    "join fournisseur_s as f on f.idfournisseur = fact.idpaye_a ";
                    // Same inclusive supplier-number range as the aging report, applied in the
                    // join condition and only when both bounds are present.
                    if (!String.IsNullOrWhiteSpace(fournDe) && !String.IsNullOrWhiteSpace(fournA))
                    requete += "and f.numero between @fournDe and @fournA ";

                // Only invoices dated on or before @date with a holdback factor above zero are
                // kept. Here the currency comes from the invoice itself.
                requete += "join province_s as prov on prov.idprovince = f.idprovince " +
                    "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture " +
                    "and ctrl.idcompte = p.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) and ctrl.ordre = 1 " +
                    "where date(fact.date) <= date(@date) and fact.retenue_contractuelle > 0 ";

                if (idSucc > 0)
                    requete += "and fact.idsuccursale = @idSucc ";
                if (idDevise > 0)
                    requete += "and fact.iddevise = @idDev ";

                // One row per invoice, dropped once Montant minus Paye reaches zero.
                requete += "group by fact.idfacture having Montant - Paye <> 0 ";

                // Same sort choices as the aging report; any other value leaves the rows unsorted.
                if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.numero)
                    requete += "order by NumeroFournisseur;";
                else if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.nom)
                    requete += "order by NomFournisseur, NumeroFournisseur;";
                else if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.cleTri)
                    requete += "order by CleTri, NumeroFournisseur;";

                List<Comptabilite.Fournisseur.RapportFournisseur> lstRapportFournisseurs;

                using (Connexion acces = new Connexion(database, address))
                {
                    MySqlConnection cn = acces.MySqlCommande.Connection;

                    DynamicParameters p = new DynamicParameters();
                    // Needed here because the Paye divisor compares the invoice and payable
                    // currencies with this default id.
                    p.Add("@idDeviseDefault", parametreComptabilite.IdDeviseDefaut, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                    // The query always compares with @date: without a date the report is as of today.
                    p.Add("@date", (date ?? DateTime.Now).Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);
                    if (!String.IsNullOrWhiteSpace(fournDe))
                        p.Add("@fournDe", fournDe, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                    if (!String.IsNullOrWhiteSpace(fournA))
                        p.Add("@fournA", fournA, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                    if (idDevise > 0)
                        p.Add("@idDev", idDevise, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                    if (idSucc > 0)
                        p.Add("@idSucc", idSucc, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);

                    // Rows map to the report class by alias, including Retenue, Reference and
                    // Projet.
                    lstRapportFournisseurs = cn.Query<Comptabilite.Fournisseur.RapportFournisseur>(requete, p).ToList();
                }

                return lstRapportFournisseurs;
            }

            /// <summary>
            /// Statement of account: lists invoices up to the given date that still have a balance,
            /// with their number, payment terms and exchange rate, sorted by supplier and then by
            /// invoice date.
            /// </summary>
            public List<Comptabilite.Fournisseur.RapportFournisseur> GetEtatDeCompte(DateTime? date, string fournDe, string fournA,
                int idDevise, Comptabilite.Fournisseur.RapportFournisseur.TriePar triePar, int idSucc, string database = null, string address = null)
            {
                // Montant takes the foreign-currency amount of the control line when one is
                // stored, and the plain amount otherwise. Paye is the raw sum of authorised,
                // non-cancelled payment amounts and discounts up to @date, with no exchange-rate
                // conversion. ExchangeRate is returned so the caller can convert if needed.
                string requete = "select fact.idfacture IdFacture, fact.numero NumeroFacture, fact.idterme_paiement IdTermePaiement, terme.description DescriptionTermePaiement, " +
                    "if (ctrl.montant_devise_etrangere is not null, ctrl.montant_devise_etrangere, ctrl.montant) Montant, " +
                    "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) " +
                    "from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement " +
                    "and date(pmt.date) <= date(@date) and pmt.paiement_autorise = 1 and pmt.cheque_annule = 0 " +
                    "where dtl.idfournisseur_facture = fact.idfacture) , 0) Paye, " +
                    "d.iddevise IdDevise, d.iso_code Devise, fact.idpaye_a IdFournisseur, f.numero NumeroFournisseur, f.nom NomFournisseur, f.adresse AdresseFournisseur1, " +
                    "concat(f.ville, ' (', prov.nom_an, ') ', f.code_postal) AdresseFournisseur2, fact.idpayable IdPayable, p.description Payable, fact.date Date, f.cle_tri CleTri, fact.type TypeTransaction, fact.exchange_rate ExchangeRate " +
                    "from fournisseur_s_facture as fact " +
                    "join payable as p on p.idpayable = fact.idpayable " +
                    "join devise as d on d.iddevise = fact.iddevise " +
                    "join fournisseur_s as f on f.idfournisseur = fact.idpaye_a ";
                // Inclusive supplier-number range in the join condition, only when both bounds are
                // given.
                if (!String.IsNullOrWhiteSpace(fournDe) && !String.IsNullOrWhiteSpace(fournA))
                    requete += "and f.numero between @fournDe and @fournA ";

                // Payment terms use a left join, so invoices without terms stay in the report with
                // a null description.
                requete += "join province_s as prov on prov.idprovince = f.idprovince " +
                    "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture " +
                    "and ctrl.idcompte = p.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) and ctrl.ordre = 1 " +
                    "left join terme_paiement as terme on terme.idterme_paiement = fact.idterme_paiement " +
                    "where date(fact.date) <= date(@date) "; 
                
                // Positive ids restrict branch and invoice currency; zero or less leaves them
                // open.
                if (idSucc > 0)
                    requete += "and fact.idsuccursale = @idSucc ";
                if (idDevise > 0)
                    requete += "and fact.iddevise = @idDev ";

                // The balance test compares the chosen Montant, which may be in foreign currency,
                // with the unconverted Paye sum.
                requete += "group by fact.idfacture having Montant - Paye <> 0 ";

                // Each supplier's invoices are listed oldest first. Any other sort value adds no
                // order by.
                if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.nom)
                    requete += "order by NomFournisseur, Date;";
                else if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.numero)
                    requete += "order by NumeroFournisseur, Date;";
                else if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.cleTri)
                    requete += "order by CleTri, Date;";

                List<Comptabilite.Fournisseur.RapportFournisseur> lstRapportFournisseurs;

                using (Connexion acces = new Connexion(database, address))
                {
                    MySqlConnection cn = acces.MySqlCommande.Connection;

                    // No default-currency parameter is bound because this query does not convert
                    // amounts.
                    DynamicParameters p = new DynamicParameters();
                    // The query always compares with @date: without a date the report is as of today.
                    p.Add("@date", (date ?? DateTime.Now).Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);
                    if (!String.IsNullOrWhiteSpace(fournDe))
                        p.Add("@fournDe", fournDe, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                    if (!String.IsNullOrWhiteSpace(fournA))
                        p.Add("@fournA", fournA, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                    if (idDevise > 0)
                        p.Add("@idDev", idDevise, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                    if (idSucc > 0)
                        p.Add("@idSucc", idSucc, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);

                    // Rows map by alias, including IdFacture, NumeroFacture and ExchangeRate.
                    lstRapportFournisseurs = cn.Query<Comptabilite.Fournisseur.RapportFournisseur>(requete, p).ToList();
                }

                return lstRapportFournisseurs;
            }

            /// <summary>
            /// Supplier ledger for a period: combines invoices dated between du and au with payment
            /// lines dated in the same period into a single list, sorted by supplier name and date.
            /// Invoice rows carry the amount and zero paid. Payment rows carry zero amount with the
            /// paid amount and discount.
            /// </summary>
            public List<Comptabilite.Fournisseur.RapportFournisseur> GetReleveFournisseur(DateTime du, DateTime au,
                string fournDe, string fournA, int idDevise, int idSucc, string database = null, string address = null)
            {
                // Supplies the default currency id used to convert payment rows.
                Parametre.Comptabilite parametreComptabilite = new Parametre.Comptabilite(database, address);

                // Invoice branch: ModuleFournisseur 0 marks these rows. The supplier is the payee
                // of the invoice. Reference joins distinct reception numbers and distinct
                // transaction references with a space. The trim removes the leading or trailing
                // space when one of the two lists is empty.
                string requete = "select fact.idfacture IdFacture, fourn.idfournisseur IdFournisseur, " +
                    "fact.type TypeTransaction, fact.mode_inscription ModeInscription, null TypePaiement, fact.date Date, " +
                    "fact.numero Numero, fourn.numero NumeroFournisseur, fourn.nom NomFournisseur, " +
                    "fourn.adresse AdresseFournisseur1, concat(fourn.ville, ' (', prov.nom_an, ') ', fourn.code_postal) AdresseFournisseur2, " +
                    "ctrl.montant Montant, 0 Paye, null Escompte, p.iddevise IdDevise, d.iso_code Devise, " +
                    "trim(concat(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl " +
                    "join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = fact.idfacture), ''), " +
                    "' ', ifnull((select group_concat(distinct(t.reference) separator ', ') from fournisseur_s_facture_detail as dtl join transactions_detail as dtlTransac on " +
                    "dtlTransac.idtransactions_detail = dtl.idtransaction_detail join transactions as t on t.idtransactions = dtlTransac.idtransaction where dtl.idfacture = fact.idfacture), ''))) Reference, " +
                    "0 ModuleFournisseur " +
                    "from fournisseur_s_facture as fact " +
                    "join fournisseur_s as fourn on (/*fourn.idfournisseur = fact.idfournisseur or */fourn.idfournisseur = fact.idpaye_a) ";
                // Supplier range for the invoice branch, in the join condition, only when both
                // bounds are given.
                if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                    requete += "and fourn.numero between @fournDe and @fournA ";

                // The currency shown comes from the payable. The period test is inclusive on both
                // dates.
                requete += "join province_s as prov on prov.idprovince = fourn.idprovince " +
                    "join payable as p on p.idpayable = fact.idpayable " +
                    "join devise as d on d.iddevise = p.iddevise " +
                    "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture " +
                    "and ctrl.idcompte = p.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) and ctrl.ordre = 1 " +
                    "where date(fact.date) between date(@du) and date(@au) ";
                // These filters use the invoice's own currency and branch columns.
                if (idDevise > 0)
                    requete += "and fact.iddevise = @idDev ";
                if (idSucc > 0)
                    requete += "and fact.idsuccursale = @idSucc ";

                //join avec les paiements
                requete += "union all " +
                    "select pmt.idfournisseur_paiement IdFacture, pmt.idfournisseur IdFournisseur, null TypeTransaction, false ModeInscription, " +
                    "pmt.type TypePaiement, " +
                    "pmt.date Date,  pmt.numero Numero, fourn.numero NumeroFournisseur, fourn.nom NomFournisseur, " +
                    "fourn.adresse AdresseFournisseur1, concat(fourn.ville, ' (', prov.nom_an, ') ', fourn.code_postal) AdresseFournisseur2, " +
                    "0 Montant, cast(dtl.montant / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate,1), 1) as decimal(10,2)) Paye, " +
                    "cast(dtl.escompte / if (pmt.iddevise <> @idDeviseDefault and p_fact.iddevise = @idDeviseDefault, ifnull(fact.exchange_rate, 1), 1) as decimal(10, 2)) Escompte, " +
                    "p_fact.iddevise IdDevise, d.iso_code Devise, fact.numero Reference, 2 ModuleFournisseur " +
                    "from fournisseur_s_paiement as pmt " +
                    "join fournisseur_s as fourn on fourn.idfournisseur = pmt.idfournisseur ";
                // In the payment branch (ModuleFournisseur 2), the union takes its column names
                // from the invoice select, so both selects must keep the same number and order of
                // columns. The same supplier range is applied to the paying supplier.
                if (!String.IsNullOrWhiteSpace(fournDe) && !String.IsNullOrWhiteSpace(fournA))
                    requete += "and fourn.numero between @fournDe and @fournA ";

                // Joining payment lines gives one row per paid invoice, so a payment covering
                // three invoices yields three rows. Each row's Paye and Escompte are divided by
                // the invoice exchange rate when the payment is in a non-default currency and the
                // payable is in the default one. Only cancelled cheques are excluded. The
                // authorisation flag is not checked here.
                requete += "join fournisseur_s_paiement_detail as dtl on dtl.idfournisseur_paiement = pmt.idfournisseur_paiement " +
                    "join fournisseur_s_facture as fact on fact.idfacture = dtl.idfournisseur_facture " +
                    "join province_s as prov on prov.idprovince = fourn.idprovince " +
                    "join payable as p_fact on p_fact.idpayable = fact.idpayable " +
                    "join devise as d on d.iddevise = p_fact.iddevise " +
                    "where pmt.cheque_annule = 0 and date(pmt.date) between date(@du) and date(@au) ";
                // Payment rows are filtered on the payment's own currency and branch rather than
                // the invoice's.
                if (idDevise > 0)
                    requete += "and pmt.iddevise = @idDev ";
                if (idSucc > 0)
                    requete += "and pmt.idsuccursale = @idSucc ";

                // This order by applies to the whole union, so invoices and payments interleave by
                // date within each supplier.
                requete += "order by NomFournisseur, Date;";

                List<Comptabilite.Fournisseur.RapportFournisseur> lstRapportFournisseurs;

                using (Connexion acces = new Connexion(database, address))
                {
                    MySqlConnection cn = acces.MySqlCommande.Connection;

                    DynamicParameters p = new DynamicParameters();
                    // Both period bounds are bound as dates, so any time of day in du or au is
                    // ignored.
                    p.Add("@idDeviseDefault", parametreComptabilite.IdDeviseDefaut, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                    p.Add("@du", du.Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);
                    p.Add("@au", au.Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);
                    if (!String.IsNullOrWhiteSpace(fournDe))
                        p.Add("@fournDe", fournDe, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                    if (!String.IsNullOrWhiteSpace(fournA))
                        p.Add("@fournA", fournA, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                    if (idDevise > 0)
                        p.Add("@idDev", idDevise, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                    if (idSucc > 0)
                        p.Add("@idSucc", idSucc, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);

                    // Columns map by the aliases of the first select.
                    lstRapportFournisseurs = cn.Query<Comptabilite.Fournisseur.RapportFournisseur>(requete, p).ToList();
                }

                return lstRapportFournisseurs;
            }

            #endregion

        }
    }
}
