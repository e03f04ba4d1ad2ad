/*
 * Reads accounting periods, currencies, receivables and their payment modes from MySQL and turns
 * each row into a Comptabilite object. Most methods follow the same path: open a new Connexion in
 * a using block, take its MySqlCommand, bind named parameters, run one select, map the columns by
 * position into a constructor, then close the connection and usually clear the parameters. No
 * state is kept between calls, so the methods can be called in any order. Because most queries use
 * select *, the mapping depends on the tables' column order, and a column added or moved shifts
 * every index read here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Text;
using Dapper;
using System.Security.Cryptography;
using ClosedXML.Excel;
using Interfaces;
using MySqlConnector;
using System.Net.Http;
using System.Net.Http.Headers;
using Object = System.Object;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Exercice
        {
            /// <summary>
            /// Returns the period with the given ordre inside one exercise, or null when no row
            /// matches. Only the first row is read, so if several rows shared the same exercise and
            /// ordre the rest would be ignored. The constructor takes columns 0 to 6 in table
            /// order, with column 2 read as a 16-bit integer and column 6 as a small integer flag.
            /// </summary>
            public Comptabilite.Exercice.Periode GetPeriode(int idExercise, int ordrePeriode)
            {
                using (Connexion cnn = new Connexion())
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idEx", MySqlDbType.Int32).Value = idExercise;
                    cmd.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ordrePeriode;
                    cmd.CommandText = "select * from exercice_periode where idexercice = @idEx and ordre = @ordre;";

                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    Comptabilite.Exercice.Periode t = null;

                    // Convert.ToBoolean turns the stored flag into a bool: 0 gives false and any
                    // other value, such as 1, gives true.
                    if (r.Read())
                        t = new Comptabilite.Exercice.Periode(r.GetInt32(0), r.GetInt32(1), r.GetInt16(2), r.GetDateTime(3),
                            r.GetDateTime(4), r.GetString(5), Convert.ToBoolean(r.GetInt16(6)));

                    // The connection is closed and the parameters cleared here, before the using
                    // block disposes the Connexion and before the reader's result is returned.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return t;
                }
            }

            /// <summary>
            /// Returns the open period (fermer = 0) with the earliest debut, or null when every
            /// period is closed. Rows with ordre 0, which GetDernierSoldeOuverture searches for,
            /// are excluded, and the search spans all exercises.
            /// </summary>
            public Comptabilite.Exercice.Periode GetPremierePeriodeOuverte()
            {
                using (Connexion cnn = new Connexion())
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = "select * from exercice_periode where fermer = 0 and ordre <> 0 order by debut limit 1;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    Comptabilite.Exercice.Periode t = null;
                    if (r.Read())
                        t = new Comptabilite.Exercice.Periode(r.GetInt32(0), r.GetInt32(1), r.GetInt16(2), r.GetDateTime(3),
                            r.GetDateTime(4), r.GetString(5), Convert.ToBoolean(r.GetInt16(6)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return t;
                }
            }

            public Comptabilite.Exercice.Periode GetDernierSoldeOuverture(Comptabilite.Exercice exercice, Comptabilite.Exercice.Periode periodeDeFin)
            {
                using (Connexion cnn = new Connexion())
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    if (exercice != null)
                        cmd.Parameters.Add("@date", MySqlDbType.Date).Value = exercice.Fin.Date;
                    else if (periodeDeFin != null)
                        cmd.Parameters.Add("@date", MySqlDbType.Date).Value = periodeDeFin.Fin.Date;

                    // Picks the ordre-0 period with the latest debut on or before the reference
                    // date, comparing dates only, so time parts are ignored. The inner join keeps
                    // only periods that have at least one ecriture_comptable row. A period with
                    // many entries appears once per entry, but limit 1 still returns a single row.
                    cmd.CommandText = "select p.* from exercice_periode as p join ecriture_comptable as e on e.idperiode = p.idexercice_periode where p.ordre = 0 and date(p.debut) <= date(@date) order by p.debut desc limit 1;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    Comptabilite.Exercice.Periode t = null;

                    if (r.Read())
                        t = new Comptabilite.Exercice.Periode(r.GetInt32(0), r.GetInt32(1), r.GetInt16(2), r.GetDateTime(3),
                            r.GetDateTime(4), r.GetString(5), Convert.ToBoolean(r.GetInt16(6)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return t;
                }
            }

            /// <summary>
            /// Returns the earliest debut among all periods. When the table is empty, the starting
            /// value new DateTime(1, 1, 1) is returned, which equals DateTime.MinValue, so callers
            /// can compare against that.
            /// </summary>
            public DateTime GetDateDebutDeComptabilite()
            {
                DateTime t = new DateTime(1, 1, 1);
                using (Connexion cnn = new Connexion())
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = "select debut from exercice_periode order by debut limit 1;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();

                    if (r.Read())
                        t = r.GetDateTime(0);

                    cmd.Connection.Close();
                    return t;
                }
            }

            /// <summary>
            /// Takes the highest ordre across every exercise, not just one. The value 12 is
            /// returned only if the reader yields no row.
            /// </summary>
            public int GetNumeroDernierePeriode()
            {
                using (Connexion cnn = new Connexion())
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = "select max(ordre) from exercice_periode;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    int t = 12;

                    if (r.Read())
                        t = r.GetInt32(0);

                    cmd.Connection.Close();
                    return t;
                }
            }

            /// <summary>
            /// Reports whether the period is closed. The default is true, so an id with no matching
            /// row is treated as closed. Any nonzero fermer value gives true.
            /// </summary>
            public bool PeriodeFerme(int idPeriode)
            {
                using (Connexion cnn = new Connexion())
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idPer", MySqlDbType.Int32).Value = idPeriode;
                    cmd.CommandText = "select fermer from exercice_periode where idexercice_periode = @idPer;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    var f = true;

                    if (r.Read())
                        f = Convert.ToBoolean(r.GetInt16(0));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return f;
                }
            }
        }

        /// <summary>
        /// Lookups on the devise table. Each one maps columns 5 and 6 as nullable integers and
        /// column 7 as a flag.
        /// </summary>
        public class Devise
        {
            public Devise()
            {
            }

            /// <summary>
            /// Returns only currencies with activer = 1, sorted by iso_code. An empty list means no
            /// active currency.
            /// </summary>
            public List<Comptabilite.Devise> GetLstDeviseActive()
            {
                using (Connexion cnn = new Connexion())
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = "select * from devise where activer = 1 order by iso_code;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    List<Comptabilite.Devise> lst = new List<Comptabilite.Devise>();

                    while (r.Read())
                    {
                        // Columns 5 and 6 may hold NULL. Calling GetInt32 on a NULL column throws,
                        // so each column is checked first and left null in that case.
                        int? xch = null;
                        if (!r.IsDBNull(5))
                            xch = r.GetInt32(5);

                        int? idSup = null;
                        if (!r.IsDBNull(6))
                            idSup = r.GetInt32(6);

                        lst.Add(new Comptabilite.Devise(r.GetInt32(0), r.GetString(1), r.GetString(2), r.GetString(3),
                            r.GetString(4), xch, idSup, Convert.ToBoolean(r.GetInt16(7))));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            public List<Comptabilite.Devise> GetLstDevisePourRecherche(string isoCode, string symbol, string description)
            {
                using (Connexion cnn = new Connexion())
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Parameters are matched by name, so it does not matter that they are added
                    // before the SQL text that uses them.
                    if (!string.IsNullOrWhiteSpace(isoCode))
                        cmd.Parameters.Add("@iso", MySqlDbType.String).Value = string.Format("{0}%", isoCode);

                    if (!string.IsNullOrWhiteSpace(symbol))
                        cmd.Parameters.Add("@sym", MySqlDbType.String).Value = string.Format("{0}%", symbol);

                    // The "1 = 1" condition lets every optional filter below be appended with a
                    // leading "and", whichever filters are present. Each fragment ends with a
                    // space so the next one concatenates correctly.
                    cmd.CommandText = "select * from devise where 1 = 1 ";

                    if (!string.IsNullOrWhiteSpace(isoCode))
                        cmd.CommandText += "and iso_code like @iso ";

                    if (!string.IsNullOrWhiteSpace(symbol))
                        cmd.CommandText += "and symbol like @sym ";

                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        // RemoveEmptyEntries drops the pieces produced by repeated spaces. Without
                        // it, "a  b" would produce an empty word, whose pattern "%%" matches
                        // everything.
                        var sd = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < sd.Length; i++)
                        {
                            // The loop index makes each word's parameter name unique (@desc0,
                            // @desc1, and so on), so the same parameter can be used twice in one
                            // clause without clashing with the others.
                            cmd.Parameters.Add("@desc" + i, MySqlDbType.String).Value = string.Format("%{0}%", sd[i]);
                            cmd.CommandText += "and (description_an like @desc" + i + " or description_fr like @desc" + i + ") ";
                        }
                    }

                    cmd.CommandText += "order by iso_code;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    List<Comptabilite.Devise> lst = new List<Comptabilite.Devise>();

                    while (r.Read())
                    {
                        int? xch = null;
                        if (!r.IsDBNull(5))
                            xch = r.GetInt32(5);

                        int? idSup = null;
                        if (!r.IsDBNull(6))
                            idSup = r.GetInt32(6);

                        lst.Add(new Comptabilite.Devise(r.GetInt32(0), r.GetString(1), r.GetString(2), r.GetString(3),
                            r.GetString(4), xch, idSup, Convert.ToBoolean(r.GetInt16(7))));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// database and address are passed straight to Connexion, which lets the same lookup
            /// run against a connection other than the default one. Returns null when no currency
            /// has this id.
            /// </summary>
            public Comptabilite.Devise GetDeviseParId(int id, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    cmd.CommandText = "select * from devise where iddevise = @id;";

                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    Comptabilite.Devise dev = null;

                    // A while loop is used, so if several rows were returned, the last one read
                    // would be the result.
                    while (r.Read())
                    {
                        int? xch = null;
                        if (!r.IsDBNull(5))
                            xch = r.GetInt32(5);

                        int? idSup = null;
                        if (!r.IsDBNull(6))
                            idSup = r.GetInt32(6);

                        dev = new Comptabilite.Devise(r.GetInt32(0), r.GetString(1), r.GetString(2), r.GetString(3), r.GetString(4), xch, idSup, Convert.ToBoolean(r.GetInt16(7)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return dev;
                }
            }

            /// <summary>
            /// Exact match on iso_code, with no wildcard added. Returns null when nothing matches.
            /// If several rows share the code, the last row read wins, because dev is overwritten
            /// on each pass.
            /// </summary>
            public Comptabilite.Devise GetDeviseParIsoCode(string iso, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@iso", MySqlDbType.String).Value = iso;
                    cmd.CommandText = "select * from devise where iso_code = @iso;";

                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    Comptabilite.Devise dev = null;

                    while (r.Read())
                    {
                        int? xch = null;
                        if (!r.IsDBNull(5))
                            xch = r.GetInt32(5);

                        int? idSup = null;
                        if (!r.IsDBNull(6))
                            idSup = r.GetInt32(6);

                        dev = new Comptabilite.Devise(r.GetInt32(0), r.GetString(1), r.GetString(2), r.GetString(3), r.GetString(4), xch, idSup, Convert.ToBoolean(r.GetInt16(7)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return dev;
                }
            }
        }

        public partial class Recevable
        {
            public Recevable()
            {
            }

            /// <summary>
            /// Returns receivables sorted by numero, limited to rows with actif = 1 when
            /// seulementActif is true. The where clause is one of two fixed strings chosen by the
            /// flag, so no caller text reaches the SQL. database and address are forwarded to
            /// Connexion.
            /// </summary>
            public List<Comptabilite.Recevable> GetLstRecevables(bool seulementActif = false, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = string.Format("select * from recevable {0} order by numero;", seulementActif ? "where actif = 1" : string.Empty);
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    List<Comptabilite.Recevable> lst = new List<Comptabilite.Recevable>();

                    while (r.Read())
                    {
                        // Columns 10 and 13 can be NULL and become null int? values. The other
                        // integer columns are read directly, and column 9 is converted to a bool.
                        int? iddc = null;
                        if (!r.IsDBNull(10))
                            iddc = r.GetInt32(10);

                        int? orgId = null;
                        if (!r.IsDBNull(13))
                            orgId = r.GetInt32(13);

                        lst.Add(new Comptabilite.Recevable(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetInt32(3),
                            r.GetInt32(4), r.GetInt32(5), r.GetInt32(6), r.GetInt32(7), r.GetInt32(8),
                            Convert.ToBoolean(r.GetInt16(9)), iddc, r.GetInt32(11), r.GetInt32(12), orgId));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns only active receivables whose iddevise equals idDevise, sorted by numero. An
            /// unknown currency id gives an empty list.
            /// </summary>
            public List<Comptabilite.Recevable> GetLstRecevablesParDevise(int idDevise)
            {
                using (Connexion cnn = new Connexion())
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDevise;
                    cmd.CommandText = "select * from recevable where iddevise = @idDev and actif = 1 order by numero;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    List<Comptabilite.Recevable> lst = new List<Comptabilite.Recevable>();

                    while (r.Read())
                    {
                        int? iddc = null;
                        if (!r.IsDBNull(10))
                            iddc = r.GetInt32(10);

                        int? orgId = null;
                        if (!r.IsDBNull(13))
                            orgId = r.GetInt32(13);

                        lst.Add(new Comptabilite.Recevable(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetInt32(3),
                            r.GetInt32(4), r.GetInt32(5), r.GetInt32(6), r.GetInt32(7), r.GetInt32(8),
                            Convert.ToBoolean(r.GetInt16(9)), iddc, r.GetInt32(11), r.GetInt32(12), orgId));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns the receivable with this id, or null when there is none. It reads the same
            /// column layout as GetLstRecevables and uses the optional database and address in the
            /// same way.
            /// </summary>
            public Comptabilite.Recevable GetRecevableParId(int idRec, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;
                    cmd.CommandText = "select * from recevable where idrecevable = @idRec;";

                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    Comptabilite.Recevable rec = null;

                    if (r.Read())
                    {
                        int? iddc = null;
                        if (!r.IsDBNull(10))
                            iddc = r.GetInt32(10);

                        int? orgId = null;
                        if (!r.IsDBNull(13))
                            orgId = r.GetInt32(13);

                        rec = new Comptabilite.Recevable(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetInt32(3),
                            r.GetInt32(4), r.GetInt32(5), r.GetInt32(6), r.GetInt32(7), r.GetInt32(8),
                            Convert.ToBoolean(r.GetInt16(9)), iddc, r.GetInt32(11), r.GetInt32(12), orgId);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return rec;
                }
            }

            /// <summary>
            /// Returns the highest idrecevable currently stored, or 0 when the recevable table has
            /// no rows.
            /// </summary>
            public int GetLastIdRecevable()
            {
                using (Connexion cnn = new Connexion())
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = "select idrecevable from recevable order by idrecevable desc limit 1;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    int lastId = 0;

                    if (r.Read())
                        lastId = r.GetInt32(0);

                    cmd.Connection.Close();
                    return lastId;
                }
            }

            /// <summary>
            /// Lists the payment modes attached to one receivable. Each row of
            /// recevable_mode_paiement is joined to its mode (name, type, card type, default value)
            /// and its GL account (number, description). The inner joins drop any link whose mode
            /// or account row is missing. Column indexes follow the explicit select list, not the
            /// table layout.
            /// </summary>
            public List<Comptabilite.Recevable.ModePaiement> GetLstModePaiementParIdRec(int idRec, bool seulementActif, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;
                    cmd.CommandText = "select dtl.idmode_paiement, dtl.idrecevable, dtl.idcompte_gl, m.nom, c.numero, c.description, dtl.actif, m.type, m.type_carte,m.valeur_defaut " +
                        "from recevable_mode_paiement as dtl " +
                        "join mode_paiement_s as m on m.idmode_paiement = dtl.idmode_paiement " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte_gl " +
                        "where dtl.idrecevable = @idRec ";

                    // Filters on the link's own actif flag, not on any flag of the mode itself.
                    // The trailing space keeps the order by clause separate.
                    if (seulementActif)
                        cmd.CommandText += "and dtl.actif = 1 ";

                    cmd.CommandText += "order by m.nom;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    List<Comptabilite.Recevable.ModePaiement> lst = new List<Comptabilite.Recevable.ModePaiement>();

                    // Columns 7 and 8 are cast from 16-bit integers straight into the Type and
                    // TypeDeCarte enums. valeur_defaut in column 9 becomes a null decimal? when
                    // the column is NULL.
                    while (r.Read())
                        lst.Add(new Comptabilite.Recevable.ModePaiement(r.GetInt32(0), r.GetInt32(1), r.GetInt32(2),
                            r.GetString(3), r.GetString(4), r.GetString(5), Convert.ToBoolean(r.GetInt16(6)),
                            (Comptabilite.ModePaiement.Type)r.GetInt16(7), (Comptabilite.ModePaiement.TypeDeCarte)r.GetInt16(8),
                            r.IsDBNull(9) ? (decimal?)null : r.GetDecimal(9)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Same query and mapping as GetLstModePaiementParIdRec, with one extra inner join on
            /// pos_mode_paiement. That join keeps only modes present in that table, and a mode
            /// listed there more than once comes back once per listing.
            /// </summary>
            public List<Comptabilite.Recevable.ModePaiement> GetLstModePaiementParIdRecPourPos(int idRec, bool seulementActif, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;
                    cmd.CommandText = "select dtl.idmode_paiement, dtl.idrecevable, dtl.idcompte_gl, m.nom, c.numero, c.description, dtl.actif, m.type, m.type_carte, m.valeur_defaut " +
                        "from recevable_mode_paiement as dtl " +
                        "join mode_paiement_s as m on m.idmode_paiement = dtl.idmode_paiement " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte_gl " +
                        "join pos_mode_paiement as pmp on pmp.idmode_paiement = m.idmode_paiement " +
                        "where dtl.idrecevable = @idRec ";

                    // As in the non-POS version, seulementActif checks only the receivable link's
                    // actif column.
                    if (seulementActif)
                        cmd.CommandText += "and dtl.actif = 1 ";

                    cmd.CommandText += "order by m.nom;";
                    cmd.Connection.Open();
                    var r = cmd.ExecuteReader();
                    List<Comptabilite.Recevable.ModePaiement> lst = new List<Comptabilite.Recevable.ModePaiement>();

                    // Rows are mapped exactly as in GetLstModePaiementParIdRec, so the two select
                    // lists must stay in the same column order.
                    while (r.Read())
                        lst.Add(new Comptabilite.Recevable.ModePaiement(r.GetInt32(0), r.GetInt32(1), r.GetInt32(2),
                            r.GetString(3), r.GetString(4), r.GetString(5), Convert.ToBoolean(r.GetInt16(6)),
                            (Comptabilite.ModePaiement.Type)r.GetInt16(7), (Comptabilite.ModePaiement.TypeDeCarte)r.GetInt16(8),
                            r.IsDBNull(9) ? (decimal?)null : r.GetDecimal(9)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
