/*
 * Reads general-ledger account movements and balances from MySQL for reporting: detail lines of
 * one account, summed balances, a transaction listing over a range of accounts, and the active
 * accounts of one category. Each method builds its SQL by concatenating strings, adding a
 * parameter and its matching clause only when the optional argument is set, so the two must stay
 * in step. Period, date, branch and exercise filters are appended to the ON conditions of inner
 * joins, which restricts rows the same way a WHERE clause would. The list of allowed periods comes
 * from Comptabilite.MethodesComptabilite.DeterminerPlageDePeriode and is turned into SQL by
 * AppliquerConditionsParPeriode. Each method opens the command's connection, reads the result,
 * then closes the connection and clears the parameters.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class CompteGL
        {
            /// <summary>
            /// Returns the movements of one account: one row per detail line, or with
            /// groupByEcriture one row per journal entry with its debit lines and credit lines
            /// summed. idExercice filters through the exercice_periode join, and idSuccursale
            /// filters only when above 0. A period takes precedence over a date. With idPeriode
            /// only e.idperiode is tested. Without it but with a date, entries dated on or before
            /// that day are kept, plus every entry whose period has ordre 0, and the computed
            /// period list is applied.
            /// </summary>
            public List<Comptabilite.CompteGL.AffBalance.Detail> GetLstDetailDeBalance(int idCompteGl, int? idExercice, int? idPeriode = null, DateTime? date = null,
                bool groupByEcriture = false, int idSuccursale = 0)
            {
                // Exercise and period are loaded by id and passed as null when their id is null.
                // The resulting list reaches the SQL only in the date branch further down.
                List<int> lstNoPeriodeAutorise =
                    Comptabilite.MethodesComptabilite.DeterminerPlageDePeriode(
                        idExercice is not null ?
                        Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(idExercice.Value) :
                        null, date, idPeriode is not null ?
                        Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(idPeriode.Value) : null);

                Parametre.Comptabilite seqValeur = new Parametre.Comptabilite();

                using (var cnn = new Connexion())
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    // @idCmp is always bound because the final WHERE always filters on it. The
                    // other parameters used in the SQL are bound only when their clause is
                    // appended below.
                    sqlCmd.Parameters.Add("@idCmp", MySqlDbType.Int32).Value = idCompteGl;
                    sqlCmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = seqValeur.IdDeviseDefaut;
                    if (idExercice is not null)
                        sqlCmd.Parameters.Add("@idEx", MySqlDbType.Int32).Value = idExercice.Value;

                    if (idPeriode is not null)
                        sqlCmd.Parameters.Add("@idPer", MySqlDbType.Int32).Value = idPeriode.Value;

                    if (date is not null)
                        sqlCmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;

                    if (idSuccursale > 0)
                        sqlCmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                    sqlCmd.CommandText =
                        "select e.idecriture_comptable, e.date Date, e.type, e.numero, ifnull(e.description, ''), ";

                    if (groupByEcriture)
                        sqlCmd.CommandText +=
                            "ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit, ";
                    else
                        sqlCmd.CommandText +=
                            "ifnull(if (dtl.debit_credit = 0, dtl.montant, 0),0) Debit, ifnull(if (dtl.debit_credit = 1, dtl.montant, 0),0) Credit, ";

                    // The column order matters because the reader below reads by position:
                    // iso_code is column 7, annule column 8 and ordre column 9.
                    sqlCmd.CommandText +=
                        "d.iso_code, e.annule, p.ordre from ecriture_comptable_detail as dtl " +
                        "join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";

                    if (idSuccursale > 0)
                        sqlCmd.CommandText += "and e.idsuccursale = @idSucc ";

                    if (idPeriode is not null)
                        sqlCmd.CommandText += "and e.idperiode = @idPer ";
                    else if (date is not null)
                    {
                        // The period's ordre is fetched through the p2 subquery because alias p is
                        // joined only later in the statement. An entry in a period with ordre 0
                        // passes whatever its date is.
                        sqlCmd.CommandText += "and (date(e.date) <= date(@date) or " +
                            "(select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                        // The period conditions are inserted here, inside the ON clause of the
                        // ecriture_comptable join and before exercice_periode is joined.
                        sqlCmd.CommandText += Comptabilite.MethodesComptabilite.AppliquerConditionsParPeriode(lstNoPeriodeAutorise);
                    }

                    sqlCmd.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";

                    if (idExercice is not null)
                        sqlCmd.CommandText += "and p.idexercice = @idEx ";

                    sqlCmd.CommandText +=
                        "join comptes_gl as c " +
                        "on c.idcomptes_gl = dtl.idcompte " +
                        "join devise as d " +
                        "on d.iddevise = c.iddevise " +
                        "where dtl.idcompte = @idCmp ";

                    if (groupByEcriture)
                        sqlCmd.CommandText += "group by dtl.idecriture ";

                    // Rows of a period with ordre 0 sort as 0 and all others as NULL. In MySQL,
                    // NULL sorts last under DESC, so ordre-0 entries come first and the rest
                    // follow by entry date.
                    sqlCmd.CommandText +=
                        "order by if (p.ordre = 0, p.ordre, null) desc, Date;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    List<Comptabilite.CompteGL.AffBalance.Detail> lstDetails = new List<Comptabilite.CompteGL.AffBalance.Detail>();
                    // The reader columns map to the constructor in order: entry id, the account id
                    // argument, date, entry type cast from a smallint, entry number converted to
                    // text, description (empty when NULL), debit, credit, currency code, annule as
                    // a boolean, and period ordre.
                    while (sqlRead.Read())
                        lstDetails.Add(new Comptabilite.CompteGL.AffBalance.Detail(sqlRead.GetInt32(0), idCompteGl,
                            sqlRead.GetDateTime(1), (Comptabilite.EcritureComptable.TypeEcritureComptable)sqlRead.GetInt16(2),
                            Convert.ToString(sqlRead.GetInt32(3)), sqlRead.GetString(4), sqlRead.GetDecimal(5), sqlRead.GetDecimal(6),
                            sqlRead.GetString(7), Convert.ToBoolean(sqlRead.GetInt16(8)), sqlRead.GetInt32(9)));
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();

                    return lstDetails;
                }
            }

            /// <summary>
            /// Returns one total for an account: the sum of its debit amounts added to the sum of
            /// its credit amounts. For example, debits of 500 and 150 with a credit of 200 give
            /// 850. No exercice_periode join is made here, so the exercise and end period act only
            /// through the period list, and the date filter applies only when date is set.
            /// </summary>
            public decimal GetSoldeParCompte(int idCompteGl, Comptabilite.Exercice exercice, DateTime? date = null, Comptabilite.Exercice.Periode periodeDeFin = null,
                int idSuccursale = 0)
            {
                List<int> lstNoPeriodeAutorise =
                    Comptabilite.MethodesComptabilite.DeterminerPlageDePeriode(exercice, date, periodeDeFin);

                using (var cnn = new Connexion())
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    sqlCmd.Parameters.Add("@idCmp", MySqlDbType.Int32).Value = idCompteGl;

                    if (date is not null)
                        sqlCmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;

                    if (idSuccursale > 0)
                        sqlCmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                    // IFNULL turns the empty SUM of an account without movements into 0. An
                    // aggregate with no GROUP BY still returns one row, so the Read below finds a
                    // value.
                    sqlCmd.CommandText =
                        "select ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)), 0) + " +
                        "ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)), 0) " +
                        "from ecriture_comptable_detail as dtl " +
                        "join ecriture_comptable as e " +
                        "on e.idecriture_comptable = dtl.idecriture ";

                    if (idSuccursale > 0)
                        sqlCmd.CommandText += "and e.idsuccursale = @idSucc ";

                    if (date is not null)
                        sqlCmd.CommandText += "and (date(e.date) <= date(@date) or " +
                            "(select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";

                    // Unlike the detail method, the period conditions are appended here whether or
                    // not a date was given.
                    sqlCmd.CommandText += Comptabilite.MethodesComptabilite.AppliquerConditionsParPeriode(lstNoPeriodeAutorise);

                    sqlCmd.CommandText +=
                        "where dtl.idcompte = @idCmp;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    decimal solde = 0;
                    // solde stays 0 only if no row is returned at all.
                    if (sqlRead.Read())
                        solde = sqlRead.GetDecimal(0);
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();

                    return solde;
                }
            }

            /// <summary>
            /// Computes the same debit-plus-credit total over every period of one exercise, through
            /// the exercice_periode join, with no date, period or branch filter. exercice must not
            /// be null because its IdExercice is read directly.
            /// </summary>
            public decimal GetSoldeParCompteSansCumulatif(int idCompteGl, Comptabilite.Exercice exercice)
            {
                using (var cnn = new Connexion())
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    sqlCmd.Parameters.Add("@idCmp", MySqlDbType.Int32).Value = idCompteGl;
                    sqlCmd.Parameters.Add("@idExercice", MySqlDbType.Int32).Value = exercice.IdExercice;

                    sqlCmd.CommandText =
                        "select ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)), 0) + " +
                        "ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)), 0) " +
                        "from ecriture_comptable_detail as dtl " +
                        "join ecriture_comptable as e " +
                        "on e.idecriture_comptable = dtl.idecriture " +
                        "join exercice_periode as p " +
                        "on p.idexercice_periode = e.idperiode " +
                        "and p.idexercice = @idExercice ";

                    sqlCmd.CommandText +=
                        "where dtl.idcompte = @idCmp;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    decimal solde = 0;
                    if (sqlRead.Read())
                        solde = sqlRead.GetDecimal(0);
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();

                    return solde;
                }
            }

            /// <summary>
            /// Lists detail lines for a range of accounts, ordered by account number, period ordre,
            /// date and entry number, so each account's lines come out together. Each filter is
            /// optional: exercice when not null, date, typeEcriture when it is 0 or more,
            /// idSuccursale when above 0, and the account range only when both bounds are
            /// non-blank.
            /// </summary>
            public List<Comptabilite.CompteGL.Transaction> GetLstComptesDetailles(Comptabilite.Exercice exercice, DateTime? date,
                Comptabilite.Exercice.Periode periodeDe, Comptabilite.Exercice.Periode periodeA,
                string compteDe, string compteA, int typeEcriture, int idSuccursale)
            {
                List<int> lstNoPeriode;
                // With both period bounds the list covers periodeDe to periodeA. Otherwise only
                // periodeA is passed as the end period, and it may be null.
                if (periodeDe is not null && periodeA is not null)
                    lstNoPeriode = Comptabilite.MethodesComptabilite.DeterminerPlageDePeriode(exercice, date, periodeDe, periodeA);
                else
                    lstNoPeriode = Comptabilite.MethodesComptabilite.DeterminerPlageDePeriode(exercice, date, periodeA);

                using (var cnn = new Connexion())
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    if (exercice is not null)
                        sqlCmd.Parameters.Add("@idExerc", MySqlDbType.Int32).Value = exercice.IdExercice;

                    if (date is not null)
                        sqlCmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value;

                    // A negative typeEcriture means entries of every type are listed.
                    if (typeEcriture > -1)
                        sqlCmd.Parameters.Add("@typeEcriture", MySqlDbType.Int16).Value = typeEcriture;

                    if (idSuccursale > 0)
                        sqlCmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                    // When one bound is blank the range is dropped entirely rather than left
                    // open-ended on one side.
                    if (!string.IsNullOrWhiteSpace(compteDe) && !string.IsNullOrWhiteSpace(compteA))
                    {
                        sqlCmd.Parameters.Add("@compteDe", MySqlDbType.String).Value = compteDe;
                        sqlCmd.Parameters.Add("@compteA", MySqlDbType.String).Value = compteA;
                    }

                    sqlCmd.CommandText =
                        "select dtl.idcompte, c.numero, p.ordre, e.date, e.numero, e.description, " +
                        "if (dtl.debit_credit = 0, dtl.montant, 0), if (dtl.debit_credit = 1, dtl.montant, 0), " +
                        "c.description, ar.idecriture_comptable_archive, d.iso_code " +
                        "from ecriture_comptable_detail as dtl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture ";

                    if (typeEcriture > -1)
                        sqlCmd.CommandText += "and e.type = @typeEcriture ";

                    if (idSuccursale > 0)
                        sqlCmd.CommandText += "and e.idsuccursale = @idSucc ";

                    // The period list is applied with a date, or without a date when both period
                    // bounds are given. With neither, only the exercise join limits periods.
                    if (date is not null)
                    {
                        sqlCmd.CommandText += "and (date(e.date) <= date(@date) or " +
                            "(select p2.ordre from exercice_periode as p2 where p2.idexercice_periode = e.idperiode) = 0) ";
                        sqlCmd.CommandText += Comptabilite.MethodesComptabilite.AppliquerConditionsParPeriode(lstNoPeriode);
                    }
                    else if (periodeDe is not null && periodeA is not null)
                        sqlCmd.CommandText += Comptabilite.MethodesComptabilite.AppliquerConditionsParPeriode(lstNoPeriode);

                    sqlCmd.CommandText += "join exercice_periode as p on p.idexercice_periode = e.idperiode ";

                    if (exercice is not null)
                        sqlCmd.CommandText += "and p.idexercice = @idExerc ";

                    sqlCmd.CommandText += "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte ";

                    // BETWEEN compares account numbers as strings and includes both bounds. With
                    // bounds "1000" and "1999", the number "15" also matches, because it sorts
                    // between them as text.
                    if (!string.IsNullOrWhiteSpace(compteDe) && !string.IsNullOrWhiteSpace(compteA))
                        sqlCmd.CommandText += "and c.numero between @compteDe and @compteA ";

                    // The archive is a LEFT JOIN, so detail lines without an archive row are still
                    // listed. A detail line whose entry has several archive rows appears once per
                    // archive row.
                    sqlCmd.CommandText +=
                        "join devise as d on d.iddevise = c.iddevise " +
                        "left join ecriture_comptable_archive as ar " +
                        "on ar.idecriture = dtl.idecriture " +
                        "order by c.numero, p.ordre, e.date, e.numero;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    List<Comptabilite.CompteGL.Transaction> lstTransactions = new List<Comptabilite.CompteGL.Transaction>();
                    while (sqlRead.Read())
                    {
                        Comptabilite.CompteGL.Transaction transaction = new Comptabilite.CompteGL.Transaction();
                        transaction.IdCompteGL = sqlRead.GetInt32(0);
                        transaction.NumeroCompteGL = sqlRead.GetString(1);
                        transaction.Periode = sqlRead.GetInt32(2);
                        transaction.Date = sqlRead.GetDateTime(3);
                        transaction.NumeroTransaction = sqlRead.GetInt32(4);
                        // Description is nullable and stays at the Transaction default when NULL.
                        // The account description in column 8 is read without a NULL check.
                        if (!sqlRead.IsDBNull(5))
                            transaction.Description = sqlRead.GetString(5);
                        transaction.Debit = sqlRead.GetDecimal(6);
                        transaction.Credit = sqlRead.GetDecimal(7);
                        transaction.DescriptionGL = sqlRead.GetString(8);
                        // IdArchive is assigned only when the left join found an archive row.
                        if (!sqlRead.IsDBNull(9))
                            transaction.IdArchive = sqlRead.GetInt32(9);
                        transaction.Devise = sqlRead.GetString(10);
                        lstTransactions.Add(transaction);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();

                    return lstTransactions;
                }
            }

            /// <summary>
            /// Returns the accounts of one category that have actif = 1, each with its currency
            /// code. There is no ORDER BY, so the order of the list is whatever MySQL returns.
            /// </summary>
            public List<Comptabilite.CompteGL> GetLstComptePourAffichage(Comptabilite.CompteGL.Categorie categorie)
            {
                using (var cnn = new Connexion())
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    sqlCmd.Parameters.Add("@cat", MySqlDbType.Int16).Value = (int)categorie;

                    sqlCmd.CommandText = "select c.idcomptes_gl, c.numero, c.description, c.categorie, d.iso_code, c.compte_bancaire " +
                        "from comptes_gl as c join devise as d on d.iddevise = c.iddevise " +
                        "where c.categorie = @cat and c.actif = 1;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    List<Comptabilite.CompteGL> lstComptes = new List<Comptabilite.CompteGL>();
                    // The category is read as a smallint and cast to the enum, and compte_bancaire
                    // is turned into a boolean with Convert.ToBoolean.
                    while (sqlRead.Read())
                        lstComptes.Add(new Comptabilite.CompteGL(sqlRead.GetInt32(0), sqlRead.GetString(1), sqlRead.GetString(2),
                            (Comptabilite.CompteGL.Categorie)sqlRead.GetInt16(3), sqlRead.GetString(4), Convert.ToBoolean(sqlRead.GetInt16(5))));

                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();

                    return lstComptes;
                }
            }
        }
    }
}
