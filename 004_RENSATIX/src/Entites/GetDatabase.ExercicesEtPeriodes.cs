/*
 * Reads fiscal years (exercice rows) and their periods (exercice_periode rows) from MySQL and
 * turns each row into a Comptabilite.Exercice or a Comptabilite.Exercice.Periode. Each public
 * query builds its SQL and a callback that binds its parameters, then passes both to LireExercices
 * or LirePeriodes. Those helpers open a new Connexion, run the reader, map the columns by position
 * and return a list. Single-row lookups take the first element, or return null when the list is
 * empty. Period queries that also need the exercise bounds start from SelectPeriodePlusExercice,
 * and LirePeriodes tells those rows apart by their column count.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Exercice
        {
            // Lecture commune : exercice (colonnes positionnelles de select *).
            private static List<Comptabilite.Exercice> LireExercices(string sql, Action<MySqlCommand> parametres = null, string database = null, string address = null)
            {
                // Every caller of LireExercices leaves database and address null, so Connexion
                // always receives two nulls from this helper.
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // The callback runs before the text is set and before the connection opens,
                    // and it only adds parameters. A null callback means the query has no
                    // placeholders.
                    parametres?.Invoke(cmd);
                    cmd.CommandText = sql;
                    cmd.Connection.Open();
                    List<Comptabilite.Exercice> lst = new List<Comptabilite.Exercice>();
                    // Columns are read strictly by ordinal, so adding or reordering columns in the
                    // exercice table shifts every constructor argument. Column 7 is read as a
                    // small integer, and any nonzero value becomes true.
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                            lst.Add(new Comptabilite.Exercice(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetDateTime(3), r.GetDateTime(4), r.GetInt32(5), r.GetInt32(6), Convert.ToBoolean(r.GetInt16(7))));
                    cmd.Connection.Close();
                    // Parameters are cleared after the connection closes, so the command returns
                    // with no bindings left on it.
                    cmd.Parameters.Clear();
                    // When no row matches, the result is an empty list rather than null, and every
                    // single-row lookup depends on that for its Count check.
                    return lst;
                }
            }

            // Lecture commune : exercice_periode, avec les bornes de l'exercice quand la requête les joint (colonnes 7 et 8).
            private static List<Comptabilite.Exercice.Periode> LirePeriodes(string sql, Action<MySqlCommand> parametres = null, string database = null, string address = null)
            {
                // Only the first GetPeriodeParDate overload passes real database and address
                // values through here; every other caller leaves both null.
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    parametres?.Invoke(cmd);
                    cmd.CommandText = sql;
                    cmd.Connection.Open();
                    List<Comptabilite.Exercice.Periode> lst = new List<Comptabilite.Exercice.Periode>();
                    // A plain select * from exercice_periode gives 7 columns, so FieldCount is 7
                    // and the short constructor runs. SelectPeriodePlusExercice adds e.debut and
                    // e.fin as columns 7 and 8, which gives 9 columns and selects the constructor
                    // that also takes the exercise bounds. Column 2 is read as Int16, and column 6
                    // is a flag where any nonzero value means true.
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                            lst.Add(r.FieldCount > 8
                                ? new Comptabilite.Exercice.Periode(r.GetInt32(0), r.GetInt32(1), r.GetInt16(2), r.GetDateTime(3), r.GetDateTime(4), r.GetString(5), Convert.ToBoolean(r.GetInt16(6)), r.GetDateTime(7), r.GetDateTime(8))
                                : new Comptabilite.Exercice.Periode(r.GetInt32(0), r.GetInt32(1), r.GetInt16(2), r.GetDateTime(3), r.GetDateTime(4), r.GetString(5), Convert.ToBoolean(r.GetInt16(6))));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Callers append their own where and order by clauses, each starting with a space, so
            /// this text must end right after the join condition.
            /// </summary>
            private const string SelectPeriodePlusExercice = "select p.*, e.debut, e.fin from exercice_periode p inner join exercice e on e.idexercice = p.idexercice";

            public Comptabilite.Exercice GetExercice(int idExercice)
            {
                var lst = LireExercices("select * from exercice where idexercice = @id;", c => c.Parameters.Add("@id", MySqlDbType.Int32).Value = idExercice);
                return lst.Count > 0 ? lst[0] : null;
            }

            public Comptabilite.Exercice GetExercicePrecedent(int numero)
            {
                // Matches a strictly lower numero and takes the highest of those: with exercises
                // numbered 3, 4 and 7, numero 5 returns 4 and numero 3 returns null.
                var lst = LireExercices("select * from exercice where numero < @num order by numero desc limit 1;", c => c.Parameters.Add("@num", MySqlDbType.Int32).Value = numero);
                return lst.Count > 0 ? lst[0] : null;
            }

            public Comptabilite.Exercice GetExerciceSuivant(int numero)
            {
                // Same scan upward: with the same set, numero 5 returns 7 and numero 7 returns
                // null.
                var lst = LireExercices("select * from exercice where numero > @num order by numero limit 1;", c => c.Parameters.Add("@num", MySqlDbType.Int32).Value = numero);
                return lst.Count > 0 ? lst[0] : null;
            }

            public Comptabilite.Exercice GetDerniereExercice()
            {
                // Returns null only when the exercice table is empty.
                var lst = LireExercices("select * from exercice order by numero desc limit 1;");
                return lst.Count > 0 ? lst[0] : null;
            }

            public Comptabilite.Exercice GetExerciceParDate(DateTime date)
            {
                // date() drops the time on both sides, so a value late on the last day of an
                // exercise still matches. If exercises overlap, limit 1 without an order by
                // returns one of them, but not a fixed one.
                var lst = LireExercices("select * from exercice where date(@date) between date(debut) and date(fin) limit 1;", c => c.Parameters.Add("@date", MySqlDbType.DateTime).Value = date);
                return lst.Count > 0 ? lst[0] : null;
            }

            public List<Comptabilite.Exercice> GetLstExercice() => LireExercices("select * from exercice order by numero;");

            /// <summary>
            /// Only exercises whose fermer column is 0 are returned; any other value counts as
            /// closed.
            /// </summary>
            public List<Comptabilite.Exercice> GetLstExerciceOuvert() => LireExercices("select * from exercice where fermer = 0 order by numero;");

            public Comptabilite.Exercice.Periode GetPeriodeParDate(DateTime date, string database = null, string address = null)
            {
                // Uses the same date matching as GetExerciceParDate, applied to period bounds and
                // run against the database and address given.
                var lst = LirePeriodes("select * from exercice_periode where date(@date) between date(debut) and date(fin) limit 1;", c => c.Parameters.Add("@date", MySqlDbType.DateTime).Value = date, database, address);
                return lst.Count > 0 ? lst[0] : null;
            }

            /// <summary>
            /// This overload does not go through LirePeriodes; it passes the caller's command to
            /// GetDatabase2.Exercice.
            /// </summary>
            public Comptabilite.Exercice.Periode GetPeriodeParDate(MySqlCommand commande, DateTime date) => new GetDatabase2.Exercice().GetPeriodeParDate(commande, date);

            public Comptabilite.Exercice.Periode GetPeriodeParNumExerciseEtNumPeriode(int numExercice, int numPeriode)
            {
                // Matches on the exercise's numero and the period's ordre, not on ids. Only p.* is
                // selected, so the row has 7 columns and the exercise bounds are left unfilled.
                var lst = LirePeriodes("select p.* from exercice_periode p inner join exercice e on e.idexercice = p.idexercice where e.numero = @numEx and p.ordre = @ordre limit 1;", c =>
                {
                    c.Parameters.Add("@numEx", MySqlDbType.Int32).Value = numExercice;
                    c.Parameters.Add("@ordre", MySqlDbType.Int32).Value = numPeriode;
                });
                return lst.Count > 0 ? lst[0] : null;
            }

            public Comptabilite.Exercice.Periode GetPeriode(int idPeriode)
            {
                var lst = LirePeriodes("select * from exercice_periode where idexercice_periode = @id;", c => c.Parameters.Add("@id", MySqlDbType.Int32).Value = idPeriode);
                return lst.Count > 0 ? lst[0] : null;
            }

            /// <summary>
            /// Sorted by start date, with ordre breaking ties.
            /// </summary>
            public List<Comptabilite.Exercice.Periode> GetLstPeriode() => LirePeriodes("select * from exercice_periode order by debut, ordre;");

            public List<Comptabilite.Exercice.Periode> GetLstPeriode(MySqlCommand commande) => new GetDatabase2.Exercice().GetLstPeriode(commande);

            /// <summary>
            /// Every row carries the exercise bounds, because the joined select adds columns 7 and
            /// 8.
            /// </summary>
            public List<Comptabilite.Exercice.Periode> GetLstPeriodePlusExercice() => LirePeriodes(SelectPeriodePlusExercice + " order by p.debut, p.ordre;");

            public List<Comptabilite.Exercice.Periode> GetLstPeriodeParExercice(int idExercice) =>
                LirePeriodes("select * from exercice_periode where idexercice = @id order by ordre;", c => c.Parameters.Add("@id", MySqlDbType.Int32).Value = idExercice);

            /// <summary>
            /// Tests only the period's own fermer flag; GetLstPeriodePourFermeture, by contrast,
            /// tests only the exercise's flag.
            /// </summary>
            public List<Comptabilite.Exercice.Periode> GetLstPeriodeOuvertParExercice(int idExercice) =>
                LirePeriodes("select * from exercice_periode where idexercice = @id and fermer = 0 order by ordre;", c => c.Parameters.Add("@id", MySqlDbType.Int32).Value = idExercice);

            // Périodes des exercices non fermés, dans l'ordre où elles se ferment.
            public List<Comptabilite.Exercice.Periode> GetLstPeriodePourFermeture() =>
                LirePeriodes(SelectPeriodePlusExercice + " where e.fermer = 0 order by p.debut, p.ordre;");

            // Filtres vides (ou période -1, exercice 0) ignorés.
            public List<Comptabilite.Exercice.Periode> GetLstPeriodePourRecherche(int periode, string description, string debut, string fin, int idExercice) =>
                LirePeriodes(SelectPeriodePlusExercice + " where (@per < 0 or p.ordre = @per) and p.description like @desc and date_format(p.debut, '%Y-%m-%d') like @debut and date_format(p.fin, '%Y-%m-%d') like @fin and (@idEx = 0 or p.idexercice = @idEx) order by p.debut, p.ordre;", c =>
                {
                    // A value of -1, or any other negative value, turns off the period filter
                    // through the @per < 0 test.
                    c.Parameters.Add("@per", MySqlDbType.Int32).Value = periode;
                    // In C#, concatenating a null string gives an empty one, so null and empty
                    // both produce "%%", which matches any non-null description. A % or _ typed by
                    // the user keeps its LIKE meaning.
                    c.Parameters.Add("@desc", MySqlDbType.String).Value = "%" + description + "%";
                    // Dates are compared as yyyy-mm-dd text, so a partial value such as a year
                    // alone, or a year and month joined by a dash, matches every period whose
                    // start falls within it.
                    c.Parameters.Add("@debut", MySqlDbType.String).Value = "%" + debut + "%";
                    c.Parameters.Add("@fin", MySqlDbType.String).Value = "%" + fin + "%";
                    // A value of 0 turns off the exercise filter through the @idEx = 0 test.
                    c.Parameters.Add("@idEx", MySqlDbType.Int32).Value = idExercice;
                });
        }
    }
}
