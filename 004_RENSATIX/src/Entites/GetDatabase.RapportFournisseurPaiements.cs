/*
 * Runs three MySQL report queries: supplier payments in a date range, supplier invoices that still
 * carry a balance, and supplier invoices linked to one transaction up to a given day. Each method
 * opens its own Connexion and binds a parameter only for filters that are set. It appends the
 * matching SQL fragment, so any placeholder in the final text is bound. It then reads rows by
 * column ordinal into transfer objects, closes the connection and clears the parameters. The
 * column order in each SELECT must stay aligned with the ordinals in the reading loop below it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportFournisseur
        {
            /// <summary>
            /// Returns payments whose day falls between du and au inclusive, optionally narrowed by
            /// supplier number range, payment type, cancelled cheques, payment mode, currency and
            /// branch. Rows are sorted by trierPar, then by cheque number and payment number.
            /// </summary>
            public List<Comptabilite.Fournisseur.Transfert.Paiement> GetLstPaiements(DateTime du, DateTime au, string fournDe, string fournA, bool paiement, bool remboursement, bool chequeAnnule, int? idMP, int idDevise, int idSucc, Comptabilite.Fournisseur.RapportFournisseur.TriePar trierPar,
                string database = null, string address = null)
            {
                // The using block ends the Connexion's scope on return or on an exception; the
                // explicit Close further down runs only on the normal path.
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    // .Date drops the time part and the query also wraps both sides in date(), so
                    // a payment stamped late on the au day still matches.
                    cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    // The supplier range applies only when both bounds are given; a single bound
                    // is ignored here and in the SQL below, which tests the same condition.
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                    {
                        cmd.Parameters.Add("@fournDe", MySqlDbType.String).Value = fournDe;
                        cmd.Parameters.Add("@fournA", MySqlDbType.String).Value = fournA;
                    }

                    // These constants feed the exclusion fragments: paiement = false drops rows
                    // with pmt.type 0, and remboursement = false drops rows with pmt.type 2;
                    // passing both false leaves only other types.
                    if (!paiement)
                        cmd.Parameters.Add("@pmt", MySqlDbType.Int16).Value = 0;
                    if (!remboursement)
                        cmd.Parameters.Add("@remb", MySqlDbType.Int16).Value = 2;
                    if (idMP.HasValue)
                        cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = idMP.Value;
                    // A currency or branch id of 0 or less means no filter, so neither a parameter
                    // nor a condition is added.
                    if (idDevise > 0)
                        cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDevise;
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // Facture is the comma-separated list of invoice numbers settled by the
                    // payment through its detail rows, or '' when there are none; with ifnull on
                    // the discount, this lets GetString(6) and GetDecimal(9) read without null
                    // checks.
                    cmd.CommandText = "select pmt.idfournisseur_paiement, pmt.idpayable, p.description, pmt.type, pmt.numero, f.nom, ifnull((select group_concat(f2.numero separator ', ') from fournisseur_s_paiement_detail as dtl2 join fournisseur_s_facture as f2 on f2.idfacture = dtl2.idfournisseur_facture where dtl2.idfournisseur_paiement = pmt.idfournisseur_paiement), '') Facture, pmt.date, pmt.montant, ifnull(pmt.escompte, 0), d.iso_code, pmt.idmode_paiement, mp.nom, concat(u.prenom, ' ', u.nom), pmt.numero_cheque, pmt.iddevise " +
                        "from fournisseur_s_paiement as pmt " +
                        "join payable as p on p.idpayable = pmt.idpayable " +
                        "join fournisseur_s as f on f.idfournisseur = pmt.idfournisseur ";
                    // This is appended right after the supplier join, so it extends that inner
                    // join's ON clause and removes payments whose supplier number lies outside the
                    // range; it must stay before the next join.
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                        cmd.CommandText += "and f.numero between @fournDe and @fournA ";
                    // All joins are inner, so a payment lacking a matching currency, mode or user
                    // row is dropped; the WHERE is always present, which lets each later filter
                    // start with "and".
                    cmd.CommandText += "join devise as d on d.iddevise = pmt.iddevise " +
                        "join mode_paiement_s as mp on mp.idmode_paiement = pmt.idmode_paiement " +
                        "join usager as u on u.id = pmt.idusager " +
                        "where date(pmt.date) between date(@du) and date(@au) ";
                    if (!paiement)
                        cmd.CommandText += "and pmt.type <> @pmt ";
                    if (!remboursement)
                        cmd.CommandText += "and pmt.type <> @remb ";
                    // When chequeAnnule is false, only payments whose cheque_annule is 0 are kept.
                    if (!chequeAnnule)
                        cmd.CommandText += "and pmt.cheque_annule = 0 ";
                    if (idMP.HasValue)
                        cmd.CommandText += "and pmt.idmode_paiement = @idMP ";
                    if (idDevise > 0)
                        cmd.CommandText += "and pmt.iddevise = @idDev ";
                    if (idSucc > 0)
                        cmd.CommandText += "and pmt.idsuccursale = @idSucc ";
                    // Each ORDER BY branch ends with a comma because the statement always finishes
                    // with cheque number and payment number as the last sort keys; for example,
                    // sorting by nom gives f.nom, pmt.date, pmt.numero_cheque, pmt.numero.
                    if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.date)
                        cmd.CommandText += "order by pmt.date, ";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.cleTri)
                        cmd.CommandText += "order by f.cle_tri, pmt.date, ";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.nom)
                        cmd.CommandText += "order by f.nom, pmt.date, ";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.numero)
                        cmd.CommandText += "order by pmt.numero, ";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.reference)
                        cmd.CommandText += "order by Facture, f.nom, pmt.date,";
                    cmd.CommandText += "pmt.numero_cheque, pmt.numero;";

                    // The connection is opened only once the command text and parameters are
                    // complete.
                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    List<Comptabilite.Fournisseur.Transfert.Paiement> lst = new List<Comptabilite.Fournisseur.Transfert.Paiement>();

                    while (rdr.Read())
                    {
                        Comptabilite.Fournisseur.Transfert.Paiement paiemnt = new Comptabilite.Fournisseur.Transfert.Paiement(rdr.GetInt32(0));
                        paiemnt.IdPayable = rdr.GetInt32(1);
                        paiemnt.Payable = rdr.GetString(2);
                        // The stored smallint type is cast straight to the payment type enum, so
                        // the enum values must match the numbers kept in the column.
                        paiemnt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)rdr.GetInt16(3);
                        paiemnt.Numero = rdr.GetInt32(4);
                        paiemnt.Fournisseur = rdr.GetString(5).ToLowerFirstLetterCapitalize();
                        paiemnt.Facture = rdr.GetString(6);
                        paiemnt.Date = rdr.GetDateTime(7);
                        paiemnt.Montant = rdr.GetDecimal(8);
                        paiemnt.Escompte = rdr.GetDecimal(9);
                        paiemnt.Devise = rdr.GetString(10);
                        paiemnt.IdModePaiement = rdr.GetInt32(11);
                        paiemnt.ModePaiement = rdr.GetString(12);
                        paiemnt.Usager = rdr.GetString(13);
                        // numero_cheque can be NULL, so Cheque keeps its default when there is no
                        // cheque number.
                        if (!rdr.IsDBNull(14))
                            paiemnt.Cheque = rdr.GetInt32(14);
                        paiemnt.IdDevise = rdr.GetInt32(15);
                        lst.Add(paiemnt);
                    }
                    // Closing and clearing parameters happen only after the reader loop finishes
                    // normally.
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns invoices whose total minus amount paid is not zero, one row per invoice,
            /// sorted by the paid-to supplier's name and then by date. They can be filtered by
            /// supplier number range, payment term, currency and branch.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetEscomptesPermis(string fournDe, string fournA, int? idTermePmt, int idDevise, int idSucc,
                string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    // The connection is opened before the accounting settings are built, because
                    // that object is given this same command.
                    cmd.Connection.Open();

                    Parametre.Comptabilite parametreComptabilite = new Parametre.Comptabilite(cmd);

                    cmd.Parameters.Add("@idDeviseDefault", MySqlDbType.Int32).Value = parametreComptabilite.IdDeviseDefaut;

                    // Each bound is bound separately, but the range condition is added to the SQL
                    // only when both are present.
                    if (!string.IsNullOrWhiteSpace(fournDe))
                        cmd.Parameters.Add("@fournDe", MySqlDbType.String).Value = fournDe;
                    if (!string.IsNullOrWhiteSpace(fournA))
                        cmd.Parameters.Add("@fournA", MySqlDbType.String).Value = fournA;
                    if (idTermePmt.HasValue)
                        cmd.Parameters.Add("@idTermePmt", MySqlDbType.Int32).Value = idTermePmt.Value;
                    if (idDevise > 0)
                        cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDevise;
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // Total takes the foreign-currency amount of the invoice's control line on the
                    // payable account when set, otherwise its amount. That line's debit_credit
                    // must be 0 for type 1 invoices and 1 for others. Paye sums detail amount plus
                    // discount from non-cancelled payments, or 0; e.g. Total 500 with 300 paid and
                    // 10 discount gives Paye 310 and a balance of 190.
                    cmd.CommandText = "select fact.idfacture, fact.numero, fact.date Date, fact.type, fact.idterme_paiement, fact.sous_total, ifnull(ctrl.montant_devise_etrangere, ctrl.montant) Total, " +
                        "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement " +
                        "and pmt.cheque_annule = 0 where dtl.idfournisseur_facture = fact.idfacture) , 0) Paye, d.iddevise, d.iso_code, fact.mode_inscription, fact.idpayable, fact.idpaye_a, fourn.nom, fact.idpaye_a " +
                        "from fournisseur_s_facture as fact join payable as p on p.idpayable = fact.idpayable " +
                        "join devise as d on d.iddevise = fact.iddevise " +
                        "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture and ctrl.idcompte = p.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) " +
                        "join fournisseur_s as fourn on fourn.idfournisseur = fact.idpaye_a ";
                    // This extends the ON clause of the inner supplier join on idpaye_a, so the
                    // range filters by the paid-to supplier's number.
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                        cmd.CommandText += "and fourn.numero between @fournDe and @fournA ";
                    // WHERE 1 = 1 is emitted only when at least one condition follows, so each
                    // condition can be appended with a leading "and".
                    if (idTermePmt.HasValue || idDevise > 0 || idSucc > 0)
                        cmd.CommandText += "where 1 = 1 ";
                    if (idTermePmt.HasValue)
                        cmd.CommandText += "and fact.idterme_paiement = @idTermePmt ";
                    if (idDevise > 0)
                        cmd.CommandText += "and fact.iddevise = @idDev ";
                    if (idSucc > 0)
                        cmd.CommandText += "and fact.idsuccursale = @idSucc ";
                    // Grouping by invoice yields one row per invoice; HAVING then drops fully
                    // settled ones, e.g. Total 500 and Paye 500 gives 0 and the invoice is
                    // excluded.
                    cmd.CommandText += "group by fact.idfacture having Total - Paye <> 0 order by fourn.nom, Date asc;";

                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.Fournisseur.FactureFournisseur> lstFacture = new List<Comptabilite.Fournisseur.FactureFournisseur>();

                    while (dr.Read())
                    {
                        Comptabilite.Fournisseur.FactureFournisseur fact = new Comptabilite.Fournisseur.FactureFournisseur(dr.GetInt32(0), dr.GetString(1));
                        fact.Date = dr.GetDateTime(2);
                        fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)dr.GetInt16(3);
                        // idterme_paiement can be NULL; IdTermePaiement is then left at its
                        // default.
                        if (!dr.IsDBNull(4))
                            fact.IdTermePaiement = dr.GetInt32(4);
                        fact.SousTotal = dr.GetDecimal(5);
                        fact.Total = dr.GetDecimal(6);
                        fact.Paye = dr.GetDecimal(7);
                        fact.IdDevise = dr.GetInt32(8);
                        fact.Devise = dr.GetString(9);
                        // mode_inscription is stored as a number; any nonzero value becomes true.
                        fact.ModeInscription = Convert.ToBoolean(dr.GetInt16(10));
                        fact.IdPayable = dr.GetInt32(11);
                        // Columns 12 and 14 both select fact.idpaye_a, so IdPayeA and
                        // IdFournisseur receive the same value.
                        fact.IdPayeA = dr.GetInt32(12);
                        fact.Fournisseur = dr.GetString(13);
                        fact.IdFournisseur = dr.GetInt32(14);
                        lstFacture.Add(fact);
                    }
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lstFacture;
                }
            }

            /// <summary>
            /// Collects supplier invoices dated on or before dateDu that relate to one transaction
            /// through six UNION ALL branches: purchases via order lines, purchases tied through
            /// the original priority lines, inventory priced at last cost, installations, return
            /// slips and service calls. The outer query groups by invoice, so an invoice appearing
            /// in several branches yields one row. Rows are sorted by supplier name and date.
            /// </summary>
            public List<Comptabilite.Fournisseur.Transfert.Facture> GetLstFacturesParTransactionEnDateDu(int idTransaction, DateTime dateDu,
                string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", System.Data.DbType.Int32).Value = idTransaction;
                    // Only the date part is bound. Some branches compare it to date(f.date) and
                    // others to f.date directly.
                    cmd.Parameters.Add("@date", System.Data.DbType.Date).Value = dateDu.Date;

                    // The CTE ranks, for each stock item, the invoice lines on invoices dated up
                    // to @date, newest invoice date first and highest invoice id on ties. Rank 1
                    // is therefore the latest cost, which the inventory branch multiplies by the
                    // reserved quantity; e.g. costs 4.00 then 4.50 give 4.50, and 10 units give ST
                    // 45.00. Purchase branches cast quantity × cost to decimal(10,2) per line
                    // before summing. The second branch's derived table groups by r.idligne, so
                    // each order line counts once. Every branch returns the same 16 columns in the
                    // same order.
                    cmd.CommandText = "WITH DerniereFacture AS (SELECT f.idfacture, r.idstock, fd.cout, ROW_NUMBER() OVER(PARTITION BY r.idstock ORDER BY f.date DESC, f.idfacture DESC) as rang FROM fournisseur_s_facture_detail fd join reception_loc as rl on rl.idReception_loc = fd.idreception_loc join reception as r on r.idreception = rl.idreception JOIN fournisseur_s_facture f ON f.idfacture = fd.idfacture WHERE f.date <= @date)" +
                        "select * from (/*Achats*/select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, trim(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = f.idfacture), '')) Ref, fourn.nom, sum(ifnull(dtl.total_modifie, cast(rloc.quantite * dtl.cout as decimal(10, 2)))) ST, ifnull(f.transport, 0) Trans, 0.00 Esc, 0.00 Tps, 0.00 Tvq, d.iso_code, f.mode_inscription, f.iddevise " +
                        "from " +
                        "fournisseur_s_facture_detail as dtl " +
                        "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture and date(f.date) <= @date " +
                        "join reception_loc as rloc on rloc.idreception_loc = dtl.idreception_loc " +
                        "join reception as r on r.idreception = rloc.idreception " +
                        "join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne " +
                        "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtlComm.sequence_bv and dtlTransac.idtransaction = @idTransac " +
                        "join payable as p on p.idpayable = f.idpayable " +
                        "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur " +
                        "join devise as d on d.iddevise = f.iddevise " +
                        "where dtl.type_commande = 0 group by dtl.idfacture " +
                        "union all/*Achats non liés au bon de vente*/" +
                        "select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, trim(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = f.idfacture), '')) Ref, fourn.nom,sum(cast(po.quantite * dtl.cout as decimal(10, 2))) ST, 0 Trans, 0.00 Esc, 0.00 Tps, 0.00 Tvq, d.iso_code, f.mode_inscription, f.iddevise " +
                        "from (SELECT dtl.idreception_loc, dtl.cout, dtl.type_commande, dtl.idfacture FROM fournisseur_s_facture_detail as dtl join reception_loc as rloc on rloc.idReception_loc = dtl.idreception_loc join reception as r on r.idReception = rloc.idreception GROUP BY r.idligne) AS dtl " +
                        "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture and f.date <= @date " +
                        "join reception_loc as rloc on rloc.idreception_loc = dtl.idreception_loc " +
                        "join reception as r on r.idreception = rloc.idreception " +
                        "join transactions_priorite_originale as po on po.idlignecommande = r.idligne " +
                        "join detail_commande as dtlComm on dtlComm.idlignecommande = po.idlignecommande and dtlComm.sequence_bv <> po.idtransactions_detail " +
                        "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = po.idtransactions_detail and dtlTransac.idtransaction = @idTransac " +
                        "join payable as p on p.idpayable = f.idpayable " +
                        "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur " +
                        "join devise as d on d.iddevise = f.iddevise " +
                        "where dtl.type_commande = 0 group by f.idfacture " +
                        "union all /*Inventaire*/" +
                        "SELECT f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, trim(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = f.idfacture), '')) Ref, fourn.nom,SUM(CAST(po.quantite * IFNULL(df.cout, 0) AS DECIMAL(10,2))) ST, 0 Trans, 0.00 Esc, 0.00 Tps, 0.00 Tvq, d.iso_code, f.mode_inscription, f.iddevise " +
                        "FROM transactions_priorite_originale AS po " +
                        "JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = po.idtransactions_detail and dtl.idtransaction = @idTransac " +
                        "JOIN DerniereFacture df ON df.idstock = dtl.idstock AND df.rang = 1 " +
                        "join fournisseur_s_facture as f on f.idfacture = df.idfacture " +
                        "join payable as p on p.idpayable = f.idpayable " +
                        "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur " +
                        "join devise as d on d.iddevise = f.iddevise " +
                        "WHERE po.reserve_sur = 0 " +
                        "AND po.idlignecommande IS NULL " +
                        "group by f.idfacture " +
                        "union all/*Installations*/" +
                        "select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, trim(ifnull((select group_concat(distinct(t.reference) separator ', ') from fournisseur_s_facture_detail as dtl join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail join transactions as t on t.idtransactions = dtlTransac.idtransaction where dtl.idfacture = f.idfacture), '')) Ref, fourn.nom, sum(dtl.montant_paye) ST, ifnull(f.transport, 0) Trans, 0.00 Esc, 0.00 Tps, 0.00 Tvq, d.iso_code, f.mode_inscription, f.iddevise " +
                        "from " +
                        "fournisseur_s_facture_detail as dtl " +
                        "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture and date(f.date) <= @date " +
                        "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail and dtlTransac.idtransaction = @idTransac " +
                        "join payable as p on p.idpayable = f.idpayable " +
                        "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur " +
                        "join devise as d on d.iddevise = f.iddevise " +
                        "where dtl.type_commande = 1 group by dtl.idfacture " +
                        "union all/*Bon de retour*/" +
                        "select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, t.reference Ref, fourn.nom, f.sous_total ST, ifnull(f.transport, 0) Trans, 0.00 Esc, 0.00 Tps, 0 Tvq, d.iso_code, f.mode_inscription, f.iddevise " +
                        "from fournisseur_s_facture as f join requisitions as r on r.idrequisitions = f.idrequisition and r.idtransaction = @idTransac join transactions as t on t.idtransactions = r.idtransaction " +
                        "join payable as p on p.idpayable = f.idpayable " +
                        "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur " +
                        "join devise as d on d.iddevise = f.iddevise " +
                        "where date(f.date) <= @date " +
                        "union all/*Appel de service*/" +
                        "select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, t.reference Ref, fourn.nom, f.sous_total ST, ifnull(f.transport, 0) Trans, 0.00 Esc, 0.00 Tps, 0.00 Tvq, d.iso_code, f.mode_inscription, f.iddevise " +
                        "from fournisseur_s_facture as f join appelservice as ap on ap.id = f.idappel_service join transactions as t on t.reference = ap.reference and t.idtransactions = @idTransac" +
                        " join payable as p on p.idpayable = f.idpayable " +
                        "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur " +
                        "join devise as d on d.iddevise = f.iddevise " +
                        "where date(f.date) <= @date) x group by idfacture order by nom, date;";

                    // The connection is opened only after the full statement and both parameters
                    // are set.
                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    List<Comptabilite.Fournisseur.Transfert.Facture> lstFacture = new List<Comptabilite.Fournisseur.Transfert.Facture>();
                    while (rdr.Read())
                    {
                        Comptabilite.Fournisseur.Transfert.Facture facture = new Comptabilite.Fournisseur.Transfert.Facture(rdr.GetInt32(0));
                        facture.IdPayable = rdr.GetInt32(1);
                        facture.Payable = rdr.GetString(2);
                        facture.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)rdr.GetInt16(3);
                        // The invoice number is read as a string here, unlike the integer payment
                        // number in the first method.
                        facture.Numero = rdr.GetString(4);
                        facture.Date = rdr.GetDateTime(5);
                        facture.Reference = rdr.GetString(6);
                        facture.Fournisseur = rdr.GetString(7);
                        facture.SousTotal = rdr.GetDecimal(8);
                        // Trans is wrapped in ifnull or set to 0 in each branch, and Esc, Tps and
                        // Tvq are 0.00 literals, so Escompte, Taxe1 and Taxe2 come out as 0.
                        if (!rdr.IsDBNull(9))
                            facture.Transport = rdr.GetDecimal(9);
                        if (!rdr.IsDBNull(10))
                            facture.Escompte = rdr.GetDecimal(10);
                        if (!rdr.IsDBNull(11))
                            facture.Taxe1 = rdr.GetDecimal(11);
                        if (!rdr.IsDBNull(12))
                            facture.Taxe2 = rdr.GetDecimal(12);
                        facture.Devise = rdr.GetString(13);
                        // mode_inscription is converted as elsewhere in this class: any nonzero
                        // value becomes true.
                        facture.ModeInscription = Convert.ToBoolean(rdr.GetInt16(14));
                        facture.IdDevise = rdr.GetInt32(15);
                        lstFacture.Add(facture);
                    }
                    // As in the other methods, the connection is closed and the parameters cleared
                    // only when the loop completes without an exception.
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lstFacture;
                }
            }
        }
    }
}
