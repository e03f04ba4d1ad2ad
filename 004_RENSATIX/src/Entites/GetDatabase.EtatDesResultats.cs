/*
 * Reads accounting report data from MySQL: the TVQ tax and file numbers, the archived tax
 * declarations, net profit, and per-account rows for the income statement. Each method takes the
 * MySqlCommand of a new Connexion, builds its SQL text, opens the connection, reads the result and
 * closes the connection before returning. Period filtering is delegated to MethodesComptabilite:
 * DeterminerPlageDePeriode or a day-by-day walk produces a list of period ids, and the resulting
 * conditions are appended to the join of ecriture_comptable. Net profit is computed in one
 * statement as a revenue-category subquery minus an expense-category subquery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportComptabilite
        {
            /// <summary>
            /// Retourne une chaine de caractere contenant les numeros de taxes des taxes incluses dans la declaration de TVQ
            /// </summary>
            public string GetNumeroCompteTVQ()
            {
                // The using block disposes the Connexion even if the query throws; the explicit
                // Close below only runs on the normal path.
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = c.MySqlCommande;
                    // group_concat collapses all matching taxes into one row, e.g. two distinct
                    // numbers 111 and 222 give "111, 222"; when no tax has inclure_declaration_tvq
                    // = 1 the value is NULL.
                    mySqlCommand.CommandText = "select group_concat(distinct(numero_taxe_entreprise) separator ', ') from taxe_s where inclure_declaration_tvq = 1;";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader dataReader = mySqlCommand.ExecuteReader();

                    // Stays empty when there is no row or the concatenation is NULL, so callers
                    // get an empty string rather than null.
                    string numeroTaxEntreprise = string.Empty;
                    if (dataReader.Read())
                    {
                        if (!dataReader.IsDBNull(0))
                            numeroTaxEntreprise = dataReader.GetString(0);
                    }

                    mySqlCommand.Connection.Close();

                    return numeroTaxEntreprise;
                }
            }

            /// <summary>
            /// Retourne une chaine de caractere contenant les numeros de dossiers des taxes incluses dans la declaration de TVQ
            /// </summary>
            public string GetNumeroDossierTVQ()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = c.MySqlCommande;
                    // Same pattern as GetNumeroCompteTVQ but over numero_dossier; duplicates are
                    // removed by distinct before joining with ", ".
                    mySqlCommand.CommandText = "select group_concat(distinct(numero_dossier) separator ', ') from taxe_s where inclure_declaration_tvq = 1;";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader dataReader = mySqlCommand.ExecuteReader();

                    // Defaults to an empty string when no included tax has a file number.
                    string numeroDossier = string.Empty;
                    if (dataReader.Read())
                    {
                        if (!dataReader.IsDBNull(0))
                            numeroDossier = dataReader.GetString(0);
                    }

                    mySqlCommand.Connection.Close();

                    return numeroDossier;
                }
            }

            /// <summary>
            /// Retourne tous les archives de la declaration des taxes
            /// </summary>
            public List<Comptabilite.Comptabilite.DeclarationDesTaxes.Archive> GetLstArchives()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = c.MySqlCommande;
                    // select * is read by column position below, so the mapping depends on the
                    // column order of parametre_declaration_taxe_historique; rows come newest id
                    // first.
                    mySqlCommand.CommandText = "select * from parametre_declaration_taxe_historique order by iddeclaration_taxe_historique desc;";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader dataReader = mySqlCommand.ExecuteReader();

                    List<Comptabilite.Comptabilite.DeclarationDesTaxes.Archive> lstArchives = new List<Comptabilite.Comptabilite.DeclarationDesTaxes.Archive>();
                    while (dataReader.Read())
                    {
                        // Column 0 is the history id, passed to the Archive constructor; columns 1
                        // to 4 are the TPS and TVQ date ranges.
                        Comptabilite.Comptabilite.DeclarationDesTaxes.Archive a = new Comptabilite.Comptabilite.DeclarationDesTaxes.Archive(dataReader.GetInt32(0));
                        a.DuTps = dataReader.GetDateTime(1);
                        a.AuTps = dataReader.GetDateTime(2);
                        a.DuTvq = dataReader.GetDateTime(3);
                        a.AuTvq = dataReader.GetDateTime(4);
                        // Columns 5 to 19 are read with GetDecimal, which requires a non-NULL
                        // value in each of them.
                        a.TaxeExigibleTps = dataReader.GetDecimal(5);
                        a.TaxeExigibleTvq = dataReader.GetDecimal(6);
                        a.RedressementTaxeTps = dataReader.GetDecimal(7);
                        a.RedressementTaxeTvq = dataReader.GetDecimal(8);
                        a.TaxeRemboursableTps = dataReader.GetDecimal(9);
                        a.TaxeRemboursableTvq = dataReader.GetDecimal(10);
                        a.RedressementCtiTps = dataReader.GetDecimal(11);
                        a.RedressementRtiTvq = dataReader.GetDecimal(12);
                        a.AcompteProvisionnelTps = dataReader.GetDecimal(13);
                        a.AcompteProvisionnelTvq = dataReader.GetDecimal(14);
                        a.TaxeExigibleImmeubleTps = dataReader.GetDecimal(15);
                        a.TaxeExigibleImmeubleTvq = dataReader.GetDecimal(16);
                        a.TaxeExigibleFournitureTps = dataReader.GetDecimal(17);
                        a.ChiffreAffaireTps = dataReader.GetDecimal(18);
                        a.ChiffreAffaireTvq = dataReader.GetDecimal(19);
                        // The two flags are stored as small integers; Convert.ToBoolean turns any
                        // non-zero value into true and 0 into false.
                        a.DeclarationTps = Convert.ToBoolean(dataReader.GetInt16(20));
                        a.DeclarationTvq = Convert.ToBoolean(dataReader.GetInt16(21));

                        lstArchives.Add(a);
                    }

                    mySqlCommand.Connection.Close();

                    return lstArchives;
                }
            }

            /// <summary>
            /// Retourne le benefice net en date ou a un duree de temps precis (complet tous succursales inclus si le parametre idSuccursale n'est pas cree ou 0) (Etat des resultats)
            /// </summary>
            public decimal GetBeneficeNet(Comptabilite.Exercice exercice, DateTime? date = null, RENSATIX.Comptabilite.Exercice.Periode periodeDeFin = null, int idSuccursale = 0)
            {
                // Period ids that bound the calculation, derived from the fiscal year, the date or
                // the end period.
                List<int> lstPeriode = MethodesComptabilite.DeterminerPlageDePeriode(exercice, date, periodeDeFin);

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = c.MySqlCommande;

                    if (exercice != null)
                        mySqlCommand.Parameters.Add("@idExerc", MySqlDbType.Int32).Value = exercice.IdExercice;
                    if (date != null)
                        mySqlCommand.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;
                    if (idSuccursale > 0)
                        mySqlCommand.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    // The enum values are bound as Int16 so the comparison with
                    // comptes_gl.categorie uses the category numbers.
                    mySqlCommand.Parameters.Add("@rev", MySqlDbType.Int16).Value = RENSATIX.Comptabilite.CompteGL.Categorie.revenus;
                    mySqlCommand.Parameters.Add("@dep", MySqlDbType.Int16).Value = RENSATIX.Comptabilite.CompteGL.Categorie.depenses;

                    // First subquery: for revenue accounts it sums montant over rows flagged 0 and
                    // over rows flagged 1 and adds the two sums; each sum is wrapped in ifnull so
                    // an empty set yields 0. Rows with any other debit_credit value are not
                    // counted.
                    mySqlCommand.CommandText = "select (select ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) + ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) from ecriture_comptable_detail as dtl join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and c.categorie = @rev join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    if (idSuccursale > 0)
                        mySqlCommand.CommandText += "and e.idsuccursale = @idSucc ";
                    if (date != null)
                        mySqlCommand.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    mySqlCommand.CommandText += "and (";
                    // Builds an OR chain of period ids, e.g. ids [5, 6] give "and (e.idperiode = 5
                    // or e.idperiode = 6 )"; the ids are integers written directly into the text.
                    bool premiereIteration = true;
                    foreach (int idPeriode in lstPeriode)
                    {
                        if (premiereIteration)
                        {
                            mySqlCommand.CommandText += $"e.idperiode = {idPeriode} ";
                            premiereIteration = false;
                        }
                        else
                            mySqlCommand.CommandText += $"or e.idperiode = {idPeriode} ";
                    }
                    // Closes the period group and the revenue subquery, then opens the expense
                    // subquery that is subtracted from it.
                    mySqlCommand.CommandText += ")) - (select ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) + ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) from ecriture_comptable_detail as dtl join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and c.categorie = @dep join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    if (idSuccursale > 0)
                        mySqlCommand.CommandText += "and e.idsuccursale = @idSucc ";
                    if (date != null)
                        mySqlCommand.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                    mySqlCommand.CommandText += "and (";
                    // Reset so the expense subquery gets its own OR chain over the same period
                    // list.
                    premiereIteration = true;
                    foreach (int idPeriode in lstPeriode)
                    {
                        if (premiereIteration)
                        {
                            mySqlCommand.CommandText += $"e.idperiode = {idPeriode} ";
                            premiereIteration = false;
                        }
                        else
                            mySqlCommand.CommandText += $"or e.idperiode = {idPeriode} ";
                    }
                    // Closes the period group, the expense subquery and the outer select.
                    mySqlCommand.CommandText += "));";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader dataReader = mySqlCommand.ExecuteReader();

                    decimal benefice = 0;
                    // The outer select always returns one row and both subqueries use ifnull, so
                    // the value read is the revenue total minus the expense total.
                    if (dataReader.Read())
                        benefice = dataReader.GetDecimal(0);

                    mySqlCommand.Connection.Close();
                    // Removes the parameters added above from the command before returning.
                    mySqlCommand.Parameters.Clear();

                    return benefice;
                }
            }

            /// <summary>
            /// Retourne le benefice net du debut de l'exercice jusqu'a la date ou a la fin de la periode specifiee
            /// </summary>
            public decimal GetBeneficeNetPourAnneeEnCours(Comptabilite.Exercice exercice, DateTime? date, RENSATIX.Comptabilite.Exercice.Periode periodeDeFin, int idSuccursale = 0)
            {
                List<int> lstPeriode = null;
                DateTime debutAn;
                DateTime finAn;
                // With a fiscal year, the range runs from its start to the given date, or to its
                // end when no date is given.
                if (exercice != null)
                {
                    debutAn = exercice.Debut;
                    if (date != null)
                        finAn = date.Value;
                    else
                        finAn = exercice.Fin;
                }
                else
                {
                    // Without a fiscal year, periodeDeFin must be non-null: its fiscal year
                    // supplies the start and its own end date closes the range.
                    Comptabilite.Exercice ex = Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeDeFin.IdExercice);
                    debutAn = ex.Debut;
                    finAn = periodeDeFin.Fin;
                }
                lstPeriode = new List<int>();
                DateTime sD = debutAn;
                // Walks one day at a time and collects each distinct period id that covers a day;
                // e.g. if days 1 to 31 fall in period 7 and days 32 to 59 in period 8, the list
                // becomes [7, 8]. Days with no period are skipped.
                while (sD.Date <= finAn.Date)
                {
                    RENSATIX.Comptabilite.Exercice.Periode p = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(sD, null, null);
                    if (p == null)
                    {
                        sD = sD.AddDays(1);
                    }
                    else
                    {
                        // Contains keeps each id once, since consecutive days usually map to the
                        // same period.
                        if (!lstPeriode.Contains(p.IdPeriode))
                            lstPeriode.Add(p.IdPeriode);
                        sD = sD.AddDays(1);
                    }
                }

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = c.MySqlCommande;

                    if (exercice != null)
                        mySqlCommand.Parameters.Add("@idExerc", MySqlDbType.Int32).Value = exercice.IdExercice;
                    if (date != null)
                        mySqlCommand.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;
                    if (idSuccursale > 0)
                        mySqlCommand.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    mySqlCommand.Parameters.Add("@rev", MySqlDbType.Int16).Value = RENSATIX.Comptabilite.CompteGL.Categorie.revenus;
                    mySqlCommand.Parameters.Add("@dep", MySqlDbType.Int16).Value = RENSATIX.Comptabilite.CompteGL.Categorie.depenses;

                    mySqlCommand.CommandText = "select (select ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) + ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) from ecriture_comptable_detail as dtl join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and c.categorie = @rev join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    if (idSuccursale > 0)
                        mySqlCommand.CommandText += "and e.idsuccursale = @idSucc ";
                    // When a date is given, entries up to that date (or in an ordre 0 period) are
                    // kept, and the period conditions built from the walk are added to the same
                    // join.
                    if (date != null)
                    {
                        mySqlCommand.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                        mySqlCommand.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstPeriode);
                    }
                    else if (periodeDeFin != null)
                        mySqlCommand.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstPeriode);
                    // Joining the period table is what restricts entries to @idExerc when a fiscal
                    // year is given; the clause has no trailing space because ") - (" follows it.
                    mySqlCommand.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";
                    if (exercice != null)
                        mySqlCommand.CommandText += "and p.idexercice = @idExerc";
                    // Expense subquery, built with the same filters, is subtracted from the
                    // revenue subquery to give the year-to-date net profit.
                    mySqlCommand.CommandText += ") - (select ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) + ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) from ecriture_comptable_detail as dtl join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and c.categorie = @dep join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    if (idSuccursale > 0)
                        mySqlCommand.CommandText += "and e.idsuccursale = @idSucc ";
                    if (date != null)
                    {
                        mySqlCommand.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                        mySqlCommand.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstPeriode);
                    }
                    else if (periodeDeFin != null)
                        mySqlCommand.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstPeriode);
                    mySqlCommand.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";
                    if (exercice != null)
                        mySqlCommand.CommandText += "and p.idexercice = @idExerc";
                    mySqlCommand.CommandText += ");";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader dataReader = mySqlCommand.ExecuteReader();

                    decimal benefice = 0;
                    // One row is always returned, so benefice takes the computed difference.
                    if (dataReader.Read())
                        benefice = dataReader.GetDecimal(0);

                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();

                    return benefice;
                }
            }

            /// <summary>
            /// Retourne les données servant à l'état des résultats
            /// </summary>
            /// <param name="exercice">Exercice en cours si on remplit un filtre pour le moment ou une date</param>
            /// <param name="date">Date choisie à partir de laquelle les données seront remplies (on prend du début jusqu à cette date précise au lieu de passer par les périodes)</param>
            /// <param name="periodeDe">Période de départ si on veut faire une recherche selon une période définie</param>
            /// <param name="periodeA">Période de fin si on veut faire une recherche selon une période définie</param>
            /// <param name="idSuccursale">Succursale si on veut filtrer selon une succursale</param>
            public List<Comptabilite.Comptabilite.EtatDesResultats> GetLstEtatDesResultats(Comptabilite.Exercice exercice,
                                                                                    DateTime? date,
                                                                                    RENSATIX.Comptabilite.Exercice.Periode periodeDe,
                                                                                    RENSATIX.Comptabilite.Exercice.Periode periodeA,
                                                                                    int idSuccursale = 0)
            {
                // Period range from the start period to the end period, or derived from the fiscal
                // year and date.
                List<int> lstPeriode = MethodesComptabilite.DeterminerPlageDePeriode(exercice, date, periodeDe, periodeA);

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = c.MySqlCommande;
                    // The category values 3 and 4 are bound as @revenu and @depense and used to
                    // keep only accounts of those two categories.
                    mySqlCommand.Parameters.Add("@revenu", MySqlDbType.Int16).Value = 3;
                    mySqlCommand.Parameters.Add("@depense", MySqlDbType.Int16).Value = 4;
                    if (exercice != null)
                        mySqlCommand.Parameters.Add("@idExercice", MySqlDbType.Int32).Value = exercice.IdExercice;
                    if (date != null)
                        mySqlCommand.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;
                    if (idSuccursale > 0)
                        mySqlCommand.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                    // One row per general ledger account, with debits (flag 0) and credits (flag
                    // 1) totalled separately; the category column lets the caller split the rows
                    // into the two groups.
                    mySqlCommand.CommandText = "select c.idcomptes_gl, c.numero, c.description, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, c.categorie from ecriture_comptable_detail as dtl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";
                    // Like the other queries, the branch and date filters are part of the
                    // ecriture_comptable join condition.
                    if (idSuccursale > 0)
                        mySqlCommand.CommandText += "and e.idsuccursale = @idSucc ";
                    if (date != null)
                    {
                        mySqlCommand.CommandText += "and (date(e.date) <= date(@date) or (select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                        mySqlCommand.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstPeriode);
                    }
                    else if (periodeDe != null && periodeA != null)
                        mySqlCommand.CommandText += MethodesComptabilite.AppliquerConditionsParPeriode(lstPeriode);
                        
                    // Inner join on the period table; with a fiscal year it also limits entries to
                    // that year through @idExercice.
                    mySqlCommand.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";
                    if (exercice != null)
                        mySqlCommand.CommandText += "and p.idexercice = @idExercice ";
                    // Accounts with no matching detail lines do not appear; grouping is by account
                    // id and rows are sorted by category value, then account number.
                    mySqlCommand.CommandText += "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte and(c.categorie = @revenu or c.categorie = @depense) group by dtl.idcompte order by c.categorie, c.numero;";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader dataReader = mySqlCommand.ExecuteReader();


                    List<Comptabilite.Comptabilite.EtatDesResultats> lst = new List<Comptabilite.Comptabilite.EtatDesResultats>();
                    while (dataReader.Read())
                    {
                        Comptabilite.Comptabilite.EtatDesResultats e = new Comptabilite.Comptabilite.EtatDesResultats(dataReader.GetInt32(0));
                        e.NumeroCompte = dataReader.GetString(1);
                        e.DescriptionCompte = dataReader.GetString(2);
                        e.Debit = dataReader.GetDecimal(3);
                        e.Credit = dataReader.GetDecimal(4);
                        // The category is read as Int16 and cast back to the enum.
                        e.CategorieCompte = (RENSATIX.Comptabilite.CompteGL.Categorie)dataReader.GetInt16(5);

                        lst.Add(e);
                    }

                    mySqlCommand.Connection.Close();
                    // Clears the parameters bound at the start of the method before returning the
                    // list.
                    mySqlCommand.Parameters.Clear();

                    return lst;
                }
            }

        }


    }
}
