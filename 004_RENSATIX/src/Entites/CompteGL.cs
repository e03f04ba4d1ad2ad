/*
 * Reads and updates general-ledger account rows in MySQL, and builds debit and credit totals per
 * account or per period. Every method opens its own Connexion, binds typed parameters on its
 * MySqlCommande and runs SQL. It then copies the rows into plain values or AffBalance objects,
 * closes the connection and clears the parameters before the using block disposes of it. The
 * balance methods build their SQL text piece by piece and add a filter only when its argument is
 * supplied, so the parameters bound at the top must stay in step with the fragments appended
 * below. The cheque-number pair reads the stored number and writes back that number plus one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Dapper;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.MethodesComptabilite;
using MySqlConnector;
using static Dapper.SqlMapper;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        

        public partial class CompteGL
        {
            /// <summary>
            /// Returns the numero column of the comptes_gl row whose idcomptes_gl equals idCompte.
            /// Only the first row is read, and an empty string comes back when no row matches.
            /// </summary>
            public string GetNumeroParId(int idCompte)
            {
                using (Connexion cs = new Connexion())
                {
                    cs.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCompte;
                    cs.MySqlCommande.CommandText = "select numero from comptes_gl where idcomptes_gl = @id;";
                    cs.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cs.MySqlCommande.ExecuteReader();

                    string retour = string.Empty;
                    // Read returns false when the id matches nothing, which leaves retour as the
                    // empty string set just above.
                    if (reader.Read())
                        retour = reader.GetString(0);

                    cs.MySqlCommande.Connection.Close();
                    cs.MySqlCommande.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Returns the stored no_cheque of the account. It falls back to 1 both when the id
            /// matches no row and when the column holds NULL, so the caller always gets a number.
            /// </summary>
            public int GetProchainNumeroCheque(int idCompte)
            {
                using (Connexion cs = new Connexion())
                {
                    cs.MySqlCommande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompte;
                    cs.MySqlCommande.CommandText = "select no_cheque from comptes_gl where idcomptes_gl = @idCompte;";
                    cs.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cs.MySqlCommande.ExecuteReader();

                    int retour = 1;
                    // The IsDBNull test has to come before GetInt32, which cannot read a NULL
                    // column. Because of the short-circuit, a missing row never reaches either
                    // call.
                    if (reader.Read() && !reader.IsDBNull(0))
                        retour = reader.GetInt32(0);

                    cs.MySqlCommande.Connection.Close();
                    cs.MySqlCommande.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Writes numCheque + 1 into no_cheque for the account. The increment is done here on
            /// the argument, not in SQL, so the stored result depends only on what the caller
            /// passes. For example, passing 57, as just read by GetProchainNumeroCheque, stores 58,
            /// and the next read returns 58.
            /// </summary>
            public void IncrementNumeroCheque(int idCompte, int numCheque)
            {
                numCheque += 1;
                using (Connexion cs = new Connexion())
                {
                    cs.MySqlCommande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompte;
                    cs.MySqlCommande.Parameters.Add("@num", MySqlDbType.Int32).Value = numCheque;
                    cs.MySqlCommande.CommandText = "update comptes_gl set no_cheque = @num where idcomptes_gl = @idCompte;";
                    cs.MySqlCommande.Connection.Open();
                    cs.MySqlCommande.ExecuteNonQuery();
                    cs.MySqlCommande.Connection.Close();
                    cs.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets defaut_depot_direct to 0 on every row of comptes_gl. The statement has no where
            /// clause and binds no parameters, so clearing the parameters afterwards has nothing to
            /// remove.
            /// </summary>
            public void DefautDepotDirectToFalse()
            {
                using (Connexion cs = new Connexion())
                {
                    cs.MySqlCommande.CommandText = "update comptes_gl set defaut_depot_direct = 0;";
                    cs.MySqlCommande.Connection.Open();
                    cs.MySqlCommande.ExecuteNonQuery();
                    cs.MySqlCommande.Connection.Close();
                    cs.MySqlCommande.Parameters.Clear();
                }
            }


            /// <summary>
            /// Lists the distinct idsuccursale values of ecriture_comptable entries whose period
            /// row belongs to exercise idExercice. The p.idexercice condition in the join does the
            /// filtering. Only ecriture_comptable is consulted, not the other posting tables the
            /// balance queries read, and an empty list comes back when nothing matches.
            /// </summary>
            public List<int> GetIdsSuccursaleComptabiliseParExercice(int idExercice)
            {
                using (Connexion cs = new Connexion())
                {
                    cs.MySqlCommande.Parameters.Add("@idExec", MySqlDbType.Int32).Value = idExercice;
                    cs.MySqlCommande.CommandText = "select distinct(e.idsuccursale) from ecriture_comptable as e join exercice_periode as p on p.idexercice_periode = e.idperiode and p.idexercice = @idExec;";
                    cs.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cs.MySqlCommande.ExecuteReader();
                    List<int> lst = new List<int>();
                    while (reader.Read())
                        lst.Add(reader.GetInt32(0));

                    cs.MySqlCommande.Connection.Close();
                    cs.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }





            /// <summary>
            /// Sums debits and credits per account, or per period when groupByPeriode is true, over
            /// eight posting sources combined with union all. A null argument drops its filter, and
            /// an idSuccursale of 0 or less drops the branch filter. The totals are returned as
            /// they stand, with no opening balance worked out from earlier periods.
            /// </summary>
            public List<Comptabilite.CompteGL.AffBalance> GetLstBalanceSansCalculerSoldeOuverture(int? idComptegl, int? idExercice, int? idPeriode = null, 
                bool groupByPeriode = false, DateTime? date = null, int idSuccursale = 0)
            {
                var devise = new Parametre.Comptabilite();
                using (Connexion cs = new Connexion())
                {

                    // Each parameter is bound only when its argument is set, matching the
                    // conditional fragments appended further down, so adding a filter means
                    // changing both places.
                    if (idComptegl != null)
                        cs.MySqlCommande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idComptegl.Value;
                    if (idExercice != null)
                        cs.MySqlCommande.Parameters.Add("@idExerc", MySqlDbType.Int32).Value = idExercice.Value;
                    if (idPeriode != null)
                        cs.MySqlCommande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = idPeriode.Value;
                    if (date != null)
                        cs.MySqlCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;
                    if (idSuccursale > 0)
                        cs.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    cs.MySqlCommande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = devise.IdDeviseDefaut;
   

                    // The first branch reads ecriture_comptable_detail. Rows with debit_credit 0
                    // add montant to Debit and rows with 1 add it to Credit, and ifnull turns an
                    // empty sum into 0. This is the only branch that reads IdDevise from the
                    // account row in comptes_gl; every later branch selects a literal value
                    // instead.
                    cs.MySqlCommande.CommandText = @"select Ordre, Descrip, sum(Debit), sum(Credit), Fermer, Periode, IdCompte, IdDevise from (select p.ordre Ordre, p.description Descrip, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, p.fermer Fermer, e.idperiode Periode, dtl.idcompte IdCompte, c.iddevise IdDevise from ecriture_comptable_detail as dtl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    // Filters appended at this point become part of the on clause of the inner
                    // join to ecriture_comptable, so they drop detail rows exactly as a where
                    // condition would.
                    if (idSuccursale > 0)
                        cs.MySqlCommande.CommandText += "and e.idsuccursale = @idSucc ";
                    if (idPeriode != null)
                        cs.MySqlCommande.CommandText += "and e.idperiode = @idPer ";
                    if (date != null)
                        cs.MySqlCommande.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    // The exercise filter sits on the exercice_periode join, so rows whose period
                    // belongs to another exercise fall out of the inner join.
                    cs.MySqlCommande.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";
                    if (idExercice != null)
                        cs.MySqlCommande.CommandText += "and p.idexercice = @idExerc ";
                    cs.MySqlCommande.CommandText += "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte ";
                    if (idComptegl != null)
                        cs.MySqlCommande.CommandText += "where dtl.idcompte = @idCompte ";
                    // Every branch groups by the same key chosen here, so that the outer query can
                    // add their partial sums together. Grouping by period gives one row per
                    // period, and otherwise there is one row per account.
                    if (groupByPeriode)
                        cs.MySqlCommande.CommandText += "group by e.idperiode "; 
                    else
                        cs.MySqlCommande.CommandText += "group by dtl.idcompte ";


                    // Client registration branch: only headers flagged impact_au_gl = 1 and
                    // inscrit_au_gl = 1 contribute, and there is no comptes_gl join, so IdDevise
                    // is the literal.
                    cs.MySqlCommande.CommandText += @"union all select p.ordre Ordre, p.description Descrip, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, p.fermer Fermer, e.idperiode Periode, dtl.idcompte IdCompte, 102 IdDevise from inscription_client_detail as dtl join inscription_client as e on e.idinscription_client = dtl.idinscription_client and e.impact_au_gl = 1 and e.inscrit_au_gl = 1 ";
                    if (idSuccursale > 0)
                        cs.MySqlCommande.CommandText += "and e.idsuccursale = @idSucc ";
                    if (idPeriode != null)
                        cs.MySqlCommande.CommandText += "and e.idperiode = @idPer ";
                    if (date != null)
                        cs.MySqlCommande.CommandText += "and date(e.date) <= date(@date) ";
                    cs.MySqlCommande.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";
                    if (idExercice != null)
                        cs.MySqlCommande.CommandText += "and p.idexercice = @idExerc ";
                    if (idComptegl != null)
                        cs.MySqlCommande.CommandText += "where dtl.idcompte = @idCompte ";
                    if (groupByPeriode)
                        cs.MySqlCommande.CommandText += "group by e.idperiode ";
                    else
                        cs.MySqlCommande.CommandText += "group by dtl.idcompte ";


                    // Payment branch: headers are aliased p and the period table per. The same two
                    // GL flags are required before any line of transactions_paiement_gl is
                    // counted.
                    cs.MySqlCommande.CommandText += @"union all select gl.ordre Ordre, per.description Descrip, ifnull(sum(if (gl.debit_credit = 0, gl.montant, 0)),0) Debit, ifnull(sum(if (gl.debit_credit = 1, gl.montant, 0)),0) Credit, per.fermer Fermer, p.idperiode Periode, gl.idcompte IdCompte, 102 IdDevise from transactions_paiement_gl as gl join transactions_paiement as p on p.idpaiement = gl.idpaiement and p.impact_au_gl = 1 and p.inscrit_au_gl = 1 ";
                    if (idSuccursale > 0)
                        cs.MySqlCommande.CommandText += "and p.idsuccursale = @idSucc ";
                    if (idPeriode != null)
                        cs.MySqlCommande.CommandText += "and p.idperiode = @idPer ";
                    if (date != null)
                        cs.MySqlCommande.CommandText += "and date(p.date) <= date(@date) ";
                    cs.MySqlCommande.CommandText += "join exercice_periode as per on per.idexercice_periode = p.idperiode ";
                    if (idExercice != null)
                        cs.MySqlCommande.CommandText += "and per.idexercice = @idExerc ";
                    if (idComptegl != null)
                        cs.MySqlCommande.CommandText += "where gl.idcompte = @idCompte ";
                    if (groupByPeriode)
                        cs.MySqlCommande.CommandText += "group by p.idperiode ";
                    else
                        cs.MySqlCommande.CommandText += "group by gl.idcompte ";
                    
                    
                    cs.MySqlCommande.CommandText += @"union all select gl.ordre Ordre, per.description Descrip, ifnull(sum(if (gl.debit_credit = 0, gl.montant, 0)),0) Debit, ifnull(sum(if (gl.debit_credit = 1, gl.montant, 0)),0) Credit, per.fermer Fermer, d.idperiode Periode, gl.idcompte IdCompte, 102 IdDevise from transactions_reglement_depot_detail as gl join transactions_reglement_depot as d on d.idtransactions_reglement_depot = gl.idreglement_depot and d.impact_au_gl = 1 and d.inscrit_au_gl = 1 ";
                    // Deposit settlements are filtered by period and date on their own header, but
                    // the branch filter further down goes through transactions_paiement.
                    if (idPeriode != null)
                        cs.MySqlCommande.CommandText += "and d.idperiode = @idPer ";
                    if (date != null)
                        cs.MySqlCommande.CommandText += "and date(d.date) <= date(@date) ";
                    if (idSuccursale > 0)
                        cs.MySqlCommande.CommandText += "join transactions_paiement as pmt on pmt.idpaiement = d.idpaiement and pmt.idsuccursale = @idSucc ";
                    cs.MySqlCommande.CommandText += "join exercice_periode as per on per.idexercice_periode = d.idperiode ";
                    if (idExercice != null)
                        cs.MySqlCommande.CommandText += "and per.idexercice = @idExerc ";
                    if (idComptegl != null)
                        cs.MySqlCommande.CommandText += "where gl.idcompte = @idCompte ";
                    if (groupByPeriode)
                        cs.MySqlCommande.CommandText += "group by d.idperiode ";
                    else
                        cs.MySqlCommande.CommandText += "group by gl.idcompte ";




                    // Sample payment branch: it follows the same pattern as the payment branch,
                    // reading echantillons_paiement_gl lines whose header carries both GL flags.
                    cs.MySqlCommande.CommandText += @"union all select gl.ordre Ordre, per.description Descrip, ifnull(sum(if (gl.debit_credit = 0, gl.montant, 0)),0) Debit, ifnull(sum(if (gl.debit_credit = 1, gl.montant, 0)),0) Credit, per.fermer Fermer, p.idperiode Periode, gl.idcompte IdCompte, 102 IdDevise from echantillons_paiement_gl as gl join echantillons_paiement as p on p.idechantillons_paiement = gl.idechantillons_paiement and p.impact_au_gl = 1 and p.inscrit_au_gl = 1 ";
                    if (idSuccursale > 0)
                        cs.MySqlCommande.CommandText += "and p.idsuccursale = @idSucc ";
                    if (idPeriode != null)
                        cs.MySqlCommande.CommandText += "and p.idperiode = @idPer ";
                    if (date != null)
                        cs.MySqlCommande.CommandText += "and date(p.date) <= date(@date) ";
                    cs.MySqlCommande.CommandText += "join exercice_periode as per on per.idexercice_periode = p.idperiode ";
                    if (idExercice != null)
                        cs.MySqlCommande.CommandText += "and per.idexercice = @idExerc ";
                    if (idComptegl != null)
                        cs.MySqlCommande.CommandText += "where gl.idcompte = @idCompte ";
                    if (groupByPeriode)
                        cs.MySqlCommande.CommandText += "group by p.idperiode ";
                    else
                        cs.MySqlCommande.CommandText += "group by gl.idcompte ";



                    // Sample settlement branch: like deposit settlements, it is filtered by branch
                    // through the linked echantillons_paiement row and not through a column of its
                    // own.
                    cs.MySqlCommande.CommandText += @"union all select gl.ordre Ordre, per.description Descrip, ifnull(sum(if (gl.debit_credit = 0, gl.montant, 0)),0) Debit, ifnull(sum(if (gl.debit_credit = 1, gl.montant, 0)),0) Credit, per.fermer Fermer, r.idperiode Periode, gl.idcompte IdCompte, 102 IdDevise from echantillons_reglement_detail as gl join echantillons_reglement as r on r.idechantillons_reglement = gl.idechantillons_reglement and r.impact_au_gl = 1 and r.inscrit_au_gl = 1 ";
                    if (idPeriode != null)
                        cs.MySqlCommande.CommandText += "and r.idperiode = @idPer ";
                    if (date != null)
                        cs.MySqlCommande.CommandText += "and date(r.date) <= date(@date) ";
                    if (idSuccursale > 0)
                        cs.MySqlCommande.CommandText += "join echantillons_paiement as pmt on pmt.idechantillons_paiement = r.idechantillons_paiement and pmt.idsuccursale = @idSucc ";
                    cs.MySqlCommande.CommandText += "join exercice_periode as per on per.idexercice_periode = r.idperiode ";
                    if (idExercice != null)
                        cs.MySqlCommande.CommandText += "and per.idexercice = @idExerc ";
                    if (idComptegl != null)
                        cs.MySqlCommande.CommandText += "where gl.idcompte = @idCompte ";
                    if (groupByPeriode)
                        cs.MySqlCommande.CommandText += "group by r.idperiode ";
                    else
                        cs.MySqlCommande.CommandText += "group by gl.idcompte ";




                    // Supplier invoice branch: the header flags here are named impact_gl and
                    // inscrit_gl rather than the _au_gl names used by the other sources.
                    cs.MySqlCommande.CommandText += @"union all select p.ordre Ordre, p.description Descrip, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, p.fermer Fermer, f.idperiode Periode, dtl.idcompte IdCompte, 102 IdDevise from fournisseur_s_facture_gl as dtl join fournisseur_s_facture as f on f.idfacture = dtl.idfacture and f.impact_gl = 1 and f.inscrit_gl = 1 ";
                    if (idSuccursale > 0)
                        cs.MySqlCommande.CommandText += "and f.idsuccursale = @idSucc ";
                    if (idPeriode != null)
                        cs.MySqlCommande.CommandText += "and f.idperiode = @idPer ";
                    if (date != null)
                        cs.MySqlCommande.CommandText += "and date(f.date) <= date(@date) ";
                    cs.MySqlCommande.CommandText += "join exercice_periode as p on p.idexercice_periode = f.idperiode ";
                    if (idExercice != null)
                        cs.MySqlCommande.CommandText += "and p.idexercice = @idExerc ";
                    if (idComptegl != null)
                        cs.MySqlCommande.CommandText += "where dtl.idcompte = @idCompte ";
                    if (groupByPeriode)
                        cs.MySqlCommande.CommandText += "group by f.idperiode ";
                    else
                        cs.MySqlCommande.CommandText += "group by dtl.idcompte ";



                    // Supplier payment branch: besides the two GL flags, a payment counts only
                    // when paiement_autorise = 1.
                    cs.MySqlCommande.CommandText += @"union all select gl.ordre Ordre, per.description Descrip, ifnull(sum(if (gl.debit_credit = 0, gl.montant, 0)),0) Debit, ifnull(sum(if (gl.debit_credit = 1, gl.montant, 0)),0) Credit, per.fermer Fermer, p.idperiode Periode, gl.idcompte IdCompte, 102 IdDevise from fournisseur_s_paiement_gl as gl join fournisseur_s_paiement as p on p.idfournisseur_paiement = gl.idpaiement and p.paiement_autorise = 1 and p.impact_gl = 1 and p.inscrit_gl = 1 ";
                    if (idSuccursale > 0)
                        cs.MySqlCommande.CommandText += "and p.idsuccursale = @idSucc ";
                    if (idPeriode != null)
                        cs.MySqlCommande.CommandText += "and p.idperiode = @idPer ";
                    if (date != null)
                        cs.MySqlCommande.CommandText += "and date(p.date) <= date(@date) ";
                    cs.MySqlCommande.CommandText += "join exercice_periode as per on per.idexercice_periode = p.idperiode ";
                    if (idExercice != null)
                        cs.MySqlCommande.CommandText += "and per.idexercice = @idExerc ";
                    if (idComptegl != null)
                        cs.MySqlCommande.CommandText += "where gl.idcompte = @idCompte ";
                    if (groupByPeriode)
                        cs.MySqlCommande.CommandText += "group by p.idperiode ";
                    else
                        cs.MySqlCommande.CommandText += "group by gl.idcompte ";



                    // Closes the derived table x, and the outer sum(Debit) and sum(Credit) add up
                    // the per-source partial totals. For example, account 7 debited 100 in
                    // ecriture_comptable_detail and credited 40 in transactions_paiement_gl gives
                    // two inner rows, which merge here into Debit 100 and Credit 40. Only Debit
                    // and Credit are aggregated; the other columns are not.
                    cs.MySqlCommande.CommandText += ") x ";
                    // Per-period output is sorted by the period's ordre, while per-account output
                    // has no order by clause.
                    if (groupByPeriode)
                        cs.MySqlCommande.CommandText += "group by Periode order by Ordre;";
                    else
                        cs.MySqlCommande.CommandText += "group by IdCompte;";
                    cs.MySqlCommande.Connection.Open();
                    var reader = cs.MySqlCommande.ExecuteReader();

                    List<Comptabilite.CompteGL.AffBalance> lstGrand = new List<Comptabilite.CompteGL.AffBalance>();
                    // Reads depend on column position: ordre as Int16, Descrip as string, the two
                    // sums as decimal, fermer as Int16 turned into bool (any nonzero value gives
                    // true), then the period, account and currency ids as Int32.
                    while (reader.Read())
                        lstGrand.Add(new Comptabilite.CompteGL.AffBalance(reader.GetInt16(0), reader.GetString(1), reader.GetDecimal(2), reader.GetDecimal(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7)));

                    cs.MySqlCommande.Connection.Close();
                    cs.MySqlCommande.Parameters.Clear();
                    return lstGrand;
                }
            }









            /// <summary>
            /// Builds balances from ecriture_comptable only, in two queries appended to one list.
            /// Accounts in categories 0 to 2 come first and revenue and expense accounts second,
            /// each block sorted by numero. The caller therefore receives all balance-sheet rows
            /// before all revenue and expense rows.
            /// </summary>
            public List<Comptabilite.CompteGL.AffBalance> GetLstBalanceAvecCalculSoldeOuverture(Comptabilite.Exercice exercice, DateTime? date, Comptabilite.Exercice.Periode periodeDeFin,
                int idSuccursale = 0)
            {
                // lstPeriode is built once here and passed to AppliquerConditionsParPeriode. That
                // method's returned text is appended inside the join to ecriture_comptable in both
                // queries.
                var lstPeriode = DeterminerPlageDePeriode(exercice, date, periodeDeFin);
                var devise = new Parametre.Comptabilite();
                using (Connexion cs = new Connexion())
                {
                    if (exercice != null)
                        cs.MySqlCommande.Parameters.Add("@idExerc", MySqlDbType.Int32).Value = exercice.IdExercice;
                    if (periodeDeFin != null)
                        cs.MySqlCommande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = periodeDeFin.IdPeriode;
                    if (date != null)
                        cs.MySqlCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;
                    if (idSuccursale > 0)
                        cs.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    // The category codes are bound as parameters: 0 to 2 select accounts in the
                    // first query, and 3 and 4 in the second. All parameters stay bound across
                    // both commands because Parameters is cleared only at the end.
                    cs.MySqlCommande.Parameters.Add("@actif", MySqlDbType.Int16).Value = 0;
                    cs.MySqlCommande.Parameters.Add("@passif", MySqlDbType.Int16).Value = 1;
                    cs.MySqlCommande.Parameters.Add("@capitaux", MySqlDbType.Int16).Value = 2;
                    cs.MySqlCommande.Parameters.Add("@revenu", MySqlDbType.Int16).Value = 3;
                    cs.MySqlCommande.Parameters.Add("@depense", MySqlDbType.Int16).Value = 4;
                    cs.MySqlCommande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = devise.IdDeviseDefaut;


                    // The first query takes accounts in categories @actif, @passif and @capitaux.
                    // It adds no @idExerc condition of its own, so which entries count depends
                    // only on the date filter and the period fragment.
                    cs.MySqlCommande.CommandText = @"select p.ordre Ordre, p.description Descrip, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, p.fermer Fermer, e.idperiode Periode, dtl.idcompte IdCompte, c.iddevise from ecriture_comptable_detail as dtl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    if (idSuccursale > 0)
                        cs.MySqlCommande.CommandText += "and e.idsuccursale = @idSucc ";
                    if (date != null)
                        cs.MySqlCommande.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    // The period fragment is appended right after the date condition, so it too
                    // lands in the on clause of the ecriture_comptable join.
                    cs.MySqlCommande.CommandText += AppliquerConditionsParPeriode(lstPeriode);
                    cs.MySqlCommande.CommandText += @"join exercice_periode as p on p.idexercice_periode = e.idperiode join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and (c.categorie = @actif or c.categorie = @passif or c.categorie = @capitaux) group by dtl.idcompte order by c.numero;";



                    cs.MySqlCommande.Connection.Open();
                    var reader = cs.MySqlCommande.ExecuteReader();

                    List<Comptabilite.CompteGL.AffBalance> lstGrand = new List<Comptabilite.CompteGL.AffBalance>();
                    while (reader.Read())
                        lstGrand.Add(new Comptabilite.CompteGL.AffBalance(reader.GetInt16(0), reader.GetString(1), reader.GetDecimal(2), reader.GetDecimal(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7)));
                    // The reader has to be disposed before the second ExecuteReader, because a
                    // MySqlConnector connection allows one open reader at a time. The connection
                    // itself stays open for the second query.
                    reader.Dispose();



                    // CommandText is rebuilt from scratch for revenue and expense accounts,
                    // reusing the parameters bound above.
                    cs.MySqlCommande.CommandText = @"select p.ordre Ordre, p.description Descrip, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, p.fermer Fermer, e.idperiode Periode, dtl.idcompte IdCompte, c.iddevise from ecriture_comptable_detail as dtl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    if (idSuccursale > 0)
                        cs.MySqlCommande.CommandText += "and e.idsuccursale = @idSucc ";
                    // An end period takes precedence over a date. With both given, entries posted
                    // in the periods up to the end period count for revenue and expense.
                    if (periodeDeFin != null)
                        cs.MySqlCommande.CommandText += AppliquerConditionsParPeriode(lstPeriode);
                    else if (date != null)
                    {
                        // With no end period, entries count if dated on or before @date or if they
                        // sit in an ordre-0 period, and the period fragment then narrows them
                        // further. When neither periodeDeFin nor date is given, no date or period
                        // condition is appended at all.
                        cs.MySqlCommande.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                        cs.MySqlCommande.CommandText += AppliquerConditionsParPeriode(lstPeriode);
                    }
                    cs.MySqlCommande.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";
                    // Unlike the first query, revenue and expense entries are limited to the given
                    // exercise through the period join.
                    if (exercice != null)
                        cs.MySqlCommande.CommandText += "and p.idexercice = @idExerc ";
                    cs.MySqlCommande.CommandText += @"join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and (c.categorie = @revenu or c.categorie = @depense) group by dtl.idcompte order by c.numero;";



                    // These rows are added after the balance-sheet rows, so the order of the list
                    // follows the order of the two queries.
                    reader = cs.MySqlCommande.ExecuteReader();
                    while (reader.Read())
                        lstGrand.Add(new Comptabilite.CompteGL.AffBalance(reader.GetInt16(0), reader.GetString(1), reader.GetDecimal(2), reader.GetDecimal(3), Convert.ToBoolean(reader.GetInt16(4)), reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7)));


                    // The connection is closed only once, after both queries have been read.
                    cs.MySqlCommande.Connection.Close();
                    cs.MySqlCommande.Parameters.Clear();
                    return lstGrand;
                }
            }
        }
    }
}
