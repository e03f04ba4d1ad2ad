/*
 * Reads CRM reporting data from MySQL: follow-up rows of transactions for a given action code,
 * counts of leads by type, provenance rows that combine leads and transactions, and a postal-code
 * lookup of coordinates. Each method creates its own Connexion and takes its MySqlCommand. It adds
 * parameters, builds the SQL text by appending clauses under the same tests, reads the result by
 * column position and returns plain objects. No state is kept between calls. Coordinates stored as
 * text are turned into decimals with explicit culture handling.
 */
using Dapper;
using MySqlConnector;
using Newtonsoft.Json;
using RENSATIX.CRM.Dashboard;
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Comptabilite;
using System.Data;
using System.Globalization;
using Lead = RENSATIX.Comptabilite.Client.Activite.Lead;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Crm
        {
            /// <summary>
            /// Returns suivi_transaction rows with action 20, one per transaction, optionally
            /// narrowed by date range, transaction, seller (alone or with their team) and client
            /// number. A zero id, a blank client number or a DateTime.MinValue date turns that
            /// filter off. For example, idUsager=7, equipe=false and du=au=MinValue appends only
            /// the seller clause.
            /// </summary>
            public List<SuiviTransaction> GetLstBVaFactureList(int idUsager, string noClient, DateTime du, DateTime au, int idTransaction, bool equipe)
            {
                // The using block disposes the Connexion wrapper however the method exits,
                // including by exception.
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    //les parametres
                    if (du.Date != DateTime.MinValue) cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    // Only the date part is compared with MinValue, so a default DateTime means
                    // "no bound" even if a time of day is attached.
                    if (au.Date != DateTime.MinValue) cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                    if (idUsager > 0) cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;
                    if (idTransaction > 0)
                    {
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }

                    //faire une recherche du numero de client
                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        // The client number is turned into the internal IdClient here. When the
                        // lookup returns null, no @client parameter is added.
                        var lstClient = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (lstClient != null) cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = lstClient.IdClient;
                    }
                    // The base condition ends with a space, and every appended clause starts with
                    // "and" and ends with a space, so any mix of filters joins into valid SQL.
                    cmd.CommandText = "select * from suivi_transaction as s where s.action = 20 ";

                    // date(s.date) drops the time, so both bounds are inclusive whole days: a row
                    // at 18:00 on the au day is kept.
                    if (du.Date != DateTime.MinValue) cmd.CommandText += "and date(s.date) >= date(@du) ";
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and date(s.date) <= date(@au) ";
                    }
                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and s.idtransaction = @idTransac ";
                    }
                    if (idUsager > 0 && !equipe) cmd.CommandText += "and s.idVendeur = @idusager ";
                    // In team mode the seller set is the ids found in equipes for this user plus
                    // the user's own id, joined by union all. For example, user 7 with rows giving
                    // 12 and 15 matches idVendeur in (12, 15, 7). The non-short-circuit & gives
                    // the same result as && here, since both operands are plain bools.
                    if (idUsager > 0 & equipe) cmd.CommandText += "and s.idVendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";
                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and s.idclient = @client ";
                    }
                    // Grouping by idtransaction folds several follow-up rows of one transaction
                    // into a single row. With select *, the query does not fix which row of the
                    // group supplies the other columns.
                    cmd.CommandText += "group by s.idtransaction ";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var rows = new List<SuiviTransaction>();
                    while (reader.Read())
                    {
                        var row = new SuiviTransaction();
                        // Columns are read by ordinal position in the table's own column order
                        // (select *). Positions 6, 7 and 9 to 12 are skipped, so changing the
                        // table's column order changes what lands in each property.
                        row.IdSuivi = reader.GetInt32(0);
                        row.Date = reader.GetDateTime(1);
                        row.IdTransaction = reader.GetInt32(2);
                        row.IdUsager = reader.GetInt32(3);
                        row.IdClient = reader.GetInt32(4);
                        row.IdVendeur = reader.GetInt32(5);
                        row.TypeTransaction = reader.GetInt16(8);
                        row.Reference = reader.GetInt32(13);
                        row.Commentaire = reader.GetString(14);
                        rows.Add(row);
                    }
                    cmd.Connection.Close();
                    // The parameters added above are removed from the command before the method
                    // returns.
                    cmd.Parameters.Clear();
                    return rows;
                }
            }

            /// <summary>
            /// Works exactly like GetLstBVaFactureList, with the same filters, grouping and column
            /// mapping; only the action code in the base condition is 35.
            /// </summary>
            public List<SuiviTransaction> GetLstSoumissionGagne(int idUsager, string noClient, DateTime du, DateTime au, int idTransaction, bool equipe)
            {
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    //les parametres
                    if (du.Date != DateTime.MinValue) cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    if (au.Date != DateTime.MinValue) cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                    if (idUsager > 0) cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;
                    if (idTransaction > 0)
                    {
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }

                    //faire une recherche du numero de client
                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        var lstClient = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (lstClient != null) cmd.Parameters.Add("@client", MySqlDbType.Int32).Value = lstClient.IdClient;
                    }
                    cmd.CommandText = "select * from suivi_transaction as s where s.action = 35 ";

                    if (du.Date != DateTime.MinValue) cmd.CommandText += "and date(s.date) >= date(@du) ";
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and date(s.date) <= date(@au) ";
                    }
                    if (idTransaction > 0)
                    {
                        cmd.CommandText += "and s.idtransaction = @idTransac ";
                    }
                    if (idUsager > 0 && !equipe) cmd.CommandText += "and s.idVendeur = @idusager ";
                    // Same team expansion as the seller filter: ids from equipes for this user,
                    // plus the user's own id.
                    if (idUsager > 0 & equipe) cmd.CommandText += "and s.idVendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";
                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        cmd.CommandText += "and s.idclient = @client ";
                    }
                    cmd.CommandText += "group by s.idtransaction ";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var rows = new List<SuiviTransaction>();
                    while (reader.Read())
                    {
                        var row = new SuiviTransaction();
                        row.IdSuivi = reader.GetInt32(0);
                        row.Date = reader.GetDateTime(1);
                        row.IdTransaction = reader.GetInt32(2);
                        row.IdUsager = reader.GetInt32(3);
                        row.IdClient = reader.GetInt32(4);
                        row.IdVendeur = reader.GetInt32(5);
                        row.TypeTransaction = reader.GetInt16(8);
                        row.Reference = reader.GetInt32(13);
                        row.Commentaire = reader.GetString(14);
                        rows.Add(row);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return rows;
                }
            }

            /// <summary>
            /// Counts leads of three types in one round trip, each count being a scalar subquery
            /// with the same date and seller filters. Returns an 8-slot array whose first three
            /// slots hold the counts of leadgagne, leadperdu and leadpotentiel, in that order, and
            /// whose other slots stay 0. For example, 5 won, 2 lost and 9 potential gives
            /// [5,2,9,0,0,0,0,0].
            /// </summary>
            public int[] GetLeadStatsPourType(int idUsager, DateTime du, DateTime au, bool equipe)
            {
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;

                    // les parametres
                    if (du.Date != DateTime.MinValue) cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    if (au.Date != DateTime.MinValue) cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                    if (idUsager > 0) cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;
                    // The three TypeLead enum values are bound as parameters and compared with
                    // l.type_lead, so the SQL does not repeat their numbers.
                    cmd.Parameters.Add("@leadgagne", MySqlDbType.Int16).Value = Lead.TypeLead.leadgagne;
                    cmd.Parameters.Add("@leadperdu", MySqlDbType.Int16).Value = Lead.TypeLead.leadperdu;
                    cmd.Parameters.Add("@leadpotentiel", MySqlDbType.Int16).Value = Lead.TypeLead.leadpotentiel;

                    // Each count(*) subquery becomes a derived table (lead0, lead1, lead2), and
                    // the comma joins them. Since each gives exactly one row, the outer SELECT *
                    // returns one row of three columns.
                    cmd.CommandText =
                        "SELECT * from " +
                        "((select count(*) FROM " +
                        "client_s_activite_lead as l " +
                        "join client_s_activite as a on a.idactivite = l.idactivite where l.type_lead = @leadgagne ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and l.date_creation <= date(@au) ";
                    }
                    if (idUsager > 0 && !equipe) cmd.CommandText += "and a.idusager = @idusager ";
                    if (idUsager > 0 & equipe) cmd.CommandText += "and a.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";
                    // This closes the first derived table. The three blocks must keep the same
                    // shape, because the outer select reads their columns by position.
                    cmd.CommandText += ") as lead0, ";
                    cmd.CommandText += "(select count(*) FROM " +
                        "client_s_activite_lead as l " +
                        "join client_s_activite as a on a.idactivite = l.idactivite where l.type_lead = @leadperdu ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and l.date_creation <= date(@au) ";
                    }
                    if (idUsager > 0 && !equipe) cmd.CommandText += "and a.idusager = @idusager ";
                    if (idUsager > 0 & equipe) cmd.CommandText += "and a.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";
                    cmd.CommandText += ") as lead1,";
                    cmd.CommandText += "(select count(*) FROM " +
                        "client_s_activite_lead as l " +
                        "join client_s_activite as a on a.idactivite = l.idactivite where l.type_lead = @leadpotentiel ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    if (au.Date != DateTime.MinValue)
                    {
                        cmd.CommandText += "and l.date_creation <= date(@au) ";
                    }
                    if (idUsager > 0 && !equipe) cmd.CommandText += "and a.idusager = @idusager ";
                    if (idUsager > 0 & equipe) cmd.CommandText += "and a.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";
                    // The last ")" closes the parenthesis opened before lead0, finishing the FROM
                    // clause.
                    cmd.CommandText += ") as lead2) ";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    // The loop copies at most min(8, FieldCount) values, here 3. If no row is
                    // read, the array stays all zeros.
                    int[] ints = new int[8];
                    if (reader.Read())
                    {
                        for (int i = 0; i < ints.Length && i < reader.FieldCount; i++)
                        {
                            ints[i] = reader.GetInt32(i);
                        }
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ints;
                }
            }

            public List<ProvenanceLead> getLstProvenance()
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    // Compared with l.type_lead inside IF(), which yields column 6 as 1 for leads
                    // of that type and 0 for all others.
                    cmd.Parameters.Add("@leadGagne", MySqlDbType.Int32).Value = 6;
                    // The window runs from five years before now up to now. Only the two
                    // transaction selects use it, and BETWEEN on DATE(...) includes both end days.
                    // The lead selects have no date filter.
                    cmd.Parameters.Add("@du", MySqlDbType.Date).Value = DateTime.Now.AddYears(-5);
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = DateTime.Now;
                    // Transaction type codes: @soum feeds the third select, @bv and @fact feed the
                    // fourth, and @soumABv is the follow-up action the fourth select requires.
                    cmd.Parameters.Add("@soum", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@bv", MySqlDbType.Int16).Value = 2;
                    cmd.Parameters.Add("@soumABv", MySqlDbType.Int16).Value = 35;
                    cmd.Parameters.Add("@fact", MySqlDbType.Int16).Value = 3;

                    // The geolocation join key is the first three characters of the trimmed client
                    // postal code, so " H2X 1Y4" matches code_postal "H2X". All four selects must
                    // keep the same 12 columns in the same order, because union all and the
                    // positional reads below depend on it.
                    cmd.CommandText =
                        " SELECT l.provenance, 1, l.date_creation, a.idusager, l.type_lead, u.NomUsager,IF(l.type_lead = @leadGagne, 1, 0), '', g.latitude, g.longitude, g.ville, 1 " +
                        "FROM client_s_activite_lead AS l JOIN client_s_activite AS a ON a.idactivite = l.idactivite JOIN usager AS u ON u.Id = a.idusager " +
                        "JOIN client_s AS c ON c.idclient = a.idclient JOIN geolocalisation_s AS g ON g.code_postal = SUBSTRING(TRIM(c.code_postal), 1, 3) " +
                        "union all " +
                        "SELECT     l.provenance,     1,     l.date_creation,     a.idusager,     l.type_lead,     u.NomUsager,     IF(l.type_lead = @leadGagne, 1, 0),     '',0,0,'', 0    " +
                        "FROM     client_s_activite_lead AS l  JOIN client_s_activite AS a ON a.idactivite = l.idactivite         JOIN     usager AS u ON u.Id = a.idusager  " +
                        "union all  " +
                        "SELECT     0, 1, t.date_transaction, t.idusager_vendeur, 0, u.NomUsager, 0, '',0,0,'',2 " +
                        "FROM     transactions AS t join usager as u on u.Id = t.idusager_vendeur " +
                        "WHERE     DATE(t.date_transaction) BETWEEN @du AND @au         AND t.type_transaction = @soum \t " +
                        "UNION ALL " +
                        "SELECT     0, 1, t.date_transaction, t.idusager_vendeur, 0, u.NomUsager, 1, '',0,0,'',2 " +
                        "FROM     transactions AS t         JOIN     suivi_transaction AS s ON s.idtransaction = t.idtransactions         AND s.action = @soumABv join usager as u on u.Id = t.idusager_vendeur " +
                        "WHERE     DATE(t.date_transaction) BETWEEN @du AND @au         AND (t.type_transaction = @bv         OR t.type_transaction = @fact)  ";

                    // The reader is consumed row by row. Each row becomes one ProvenanceLead, with
                    // column 0 cast to Lead.Provenance and column 4 cast to Lead.TypeLead, each
                    // then turned into display text.
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var rows = new List<ProvenanceLead>();
                    while (reader.Read())
                    {
                        // Latitude and longitude are read as text and parsed with
                        // Convert.ToDecimal in a fixed format, whatever the current culture. In
                        // English the text is parsed as it comes, with a decimal point. Otherwise
                        // the dot is first swapped for a comma, so "45.50" becomes "45,50" and
                        // parses as 45.5 in the fr-CA format.
                        if (RENSATIX.Langue.IsAnglais())
                        {
                            // Columns 8 and 9 are read as strings. When blank or whitespace they
                            // become 0, and otherwise they are parsed with the invariant culture.
                            // Columns 1, 6 and 11 are passed as 16-bit integers.
                            ProvenanceLead obj = new ProvenanceLead(Lead.ProvenanceToString((Lead.Provenance)reader.GetInt16(0)), reader.GetInt16(1), reader.GetDateTime(2), reader.GetInt32(3),
                                Lead.TypeLeadTostring((Lead.TypeLead)reader.GetInt16(4)), reader.GetString(5), reader.GetInt16(6), reader.GetString(7),
                                 string.IsNullOrWhiteSpace(reader.GetString(8)) ? 0 : Convert.ToDecimal(reader.GetString(8), CultureInfo.InvariantCulture),
                                string.IsNullOrWhiteSpace(reader.GetString(9)) ? 0 : Convert.ToDecimal(reader.GetString(9), CultureInfo.InvariantCulture), reader.GetString(10), reader.GetInt16(11));
                            rows.Add(obj);
                        }
                        else
                        {
                            // Replace changes every dot, so the text must hold at most one dot for
                            // the fr-CA parse to succeed.
                            ProvenanceLead obj = new ProvenanceLead(Lead.ProvenanceToString((Lead.Provenance)reader.GetInt16(0)), reader.GetInt16(1), reader.GetDateTime(2), reader.GetInt32(3),
                               Lead.TypeLeadTostring((Lead.TypeLead)reader.GetInt16(4)), reader.GetString(5), reader.GetInt16(6), reader.GetString(7),
                                string.IsNullOrWhiteSpace(reader.GetString(8)) ? 0 : Convert.ToDecimal(reader.GetString(8).Replace(".",","), CultureInfo.GetCultureInfo("fr-CA").NumberFormat),
                               string.IsNullOrWhiteSpace(reader.GetString(9)) ? 0 : Convert.ToDecimal(reader.GetString(9).Replace(".",","), CultureInfo.GetCultureInfo("fr-CA").NumberFormat), reader.GetString(10), reader.GetInt16(11));
                            rows.Add(obj);
                        }
                    }
                    return rows;
                }
            }

            public List<ProvenanceLead> getLstProvenanceTemp()
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@leadGagne", MySqlDbType.Int32).Value = 6;
                    cmd.Parameters.Add("@du", MySqlDbType.Date).Value = DateTime.Now.AddYears(-5);
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = DateTime.Now;
                    cmd.Parameters.Add("@soum", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@bv", MySqlDbType.Int16).Value = 2;
                    cmd.Parameters.Add("@soumABv", MySqlDbType.Int16).Value = 35;
                    cmd.Parameters.Add("@fact", MySqlDbType.Int16).Value = 3;

                    cmd.CommandText =
                        "SELECT     l.provenance,     1,     l.date_creation,     a.idusager,     l.type_lead,     u.NomUsager,     IF(l.type_lead = @leadGagne, 1, 0),     '',0,0,'', 0    " +
                        "FROM     client_s_activite_lead AS l  JOIN client_s_activite AS a ON a.idactivite = l.idactivite         JOIN     usager AS u ON u.Id = a.idusager  " +
                        "union all          " +
                        "SELECT     l.provenance,     sum(1),     l.date_creation,     a.idusager,     l.type_lead,     u.NomUsager,     sum(IF(l.type_lead = @leadGagne, 1, 0)),    '',    g.latitude,     g.longitude,     g.ville, 1 " +
                        "FROM     client_s_activite_lead AS l JOIN     client_s_activite AS a ON a.idactivite = l.idactivite         JOIN     usager AS u ON u.Id = a.idusager \t\t" +
                        "JOIN \tclient_s as c on c.idclient = a.idclient \t\t" +
                        "JOIN \tgeolocalisation_s as g on g.code_postal = substring(trim(c.code_postal),1,3) group by g.ville " +
                        "union all  " +
                        "SELECT     0, 1, t.date_transaction, t.idusager_vendeur, 0, u.NomUsager, 0, '',0,0,'',2 " +
                        "FROM     transactions AS t join usager as u on u.Id = t.idusager_vendeur " +
                        "WHERE     DATE(t.date_transaction) BETWEEN @du AND @au         AND t.type_transaction = @soum \t " +
                        "UNION ALL " +
                        "SELECT     0, 1, t.date_transaction, t.idusager_vendeur, 0, u.NomUsager, 1, '',0,0,'',2 " +
                        "FROM     transactions AS t         JOIN     suivi_transaction AS s ON s.idtransaction = t.idtransactions         AND s.action = @soumABv join usager as u on u.Id = t.idusager_vendeur " +
                        "WHERE     DATE(t.date_transaction) BETWEEN @du AND @au         AND (t.type_transaction = @bv         OR t.type_transaction = @fact)  ";

                    // The reader loop maps columns by position, exactly as getLstProvenance does.
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var rows = new List<ProvenanceLead>();
                    while (reader.Read())
                    {
                        // The comma swap is always applied here, whatever the language, so parsing
                        // uses the fr-CA format, whose decimal separator is the comma.
                        ProvenanceLead obj = new ProvenanceLead(Lead.ProvenanceToString((Lead.Provenance)reader.GetInt16(0)), reader.GetInt16(1), reader.GetDateTime(2), reader.GetInt32(3),
                           Lead.TypeLeadTostring((Lead.TypeLead)reader.GetInt16(4)), reader.GetString(5), reader.GetInt16(6), reader.GetString(7),
                           string.IsNullOrWhiteSpace(reader.GetString(8)) ? 0 : Convert.ToDecimal(reader.GetString(8).Replace(".", ","), CultureInfo.GetCultureInfo("fr-CA").NumberFormat),
                           string.IsNullOrWhiteSpace(reader.GetString(9)) ? 0 : Convert.ToDecimal(reader.GetString(9).Replace(".", ","), CultureInfo.GetCultureInfo("fr-CA").NumberFormat), reader.GetString(10), reader.GetInt16(11));
                        rows.Add(obj);
                    }
                    return rows;
                }
            }

            /// <summary>
            /// Looks up one postal-code entry by exact equality with geolocalisation_s.code_postal
            /// and returns [latitude, longitude, city] from the first row read, or null when no row
            /// matches. The key must be in the stored form, which the provenance queries match
            /// using the first three characters of a postal code.
            /// </summary>
            public object[] GetLatLongByCodePostal(string code)
            {
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@code", MySqlDbType.String).Value = code;
                    cmd.CommandText = "SELECT g.latitude, g.longitude,g.ville FROM geolocalisation_s as g " +
                        " where g.code_postal  = @code ";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    // Slots 0 and 1 receive decimals and slot 2 the city name. For example,
                    // "45.5017" becomes "45,5017", which parses as 45.5017.
                    object[] ret = new object[3];
                    if (reader.Read())
                    {
                        // The dot is swapped for a comma before parsing, and parsing uses
                        // the fr-CA format, whose decimal separator is the comma.
                        ret[0] = Convert.ToDecimal(reader.GetString(0).Replace(".",","), CultureInfo.GetCultureInfo("fr-CA").NumberFormat);
                        ret[1] = Convert.ToDecimal(reader.GetString(1).Replace(".", ","), CultureInfo.GetCultureInfo("fr-CA").NumberFormat);
                        ret[2] = reader.GetString(2);
                        // Returning inside the using block still disposes the Connexion wrapper.
                        return ret;
                    }
                    else
                        return null;
                }
            }
        }
    }
}
