/*
 * Reads the receivable activity not yet posted to the ledger, summed per receivable, branch and
 * account, for the client-to-ledger transfer. It also reads back archived journal entries with
 * their detail lines, and lists payables. The Dapper-based methods open their own MySqlConnection
 * from Util.GetConnectionString and map rows to properties by column alias. The others use a
 * Connexion wrapper's command, open and close its connection explicitly, and read columns by
 * position. The positional readers, several over select *, depend on the table's column order, so
 * adding or moving a column changes what each index returns. No call order is required.
 */
using Dapper;
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class TransfertClient
        {
            /// <summary>
            /// Builds one SQL text whose inner part is a union of per-source subqueries (invoices,
            /// payments, term settlements, samples and their settlements, cash discrepancies), each
            /// already summed per receivable, branch and account. The outer query sums them again
            /// so an account fed by several sources yields one row. Only rows dated on or before
            /// the given day, with neither impact_au_gl nor inscrit_au_gl set, are taken. An
            /// idSuccursale of zero or less means every branch.
            /// </summary>
            public List<Comptabilite.Client.TransfertClient.GrandLivre> GetGrandLivre(DateTime date, Parametre.Comptabilite.Usager.TransfererSeulement transfererSeulement, int idSuccursale)
            {
                // The subqueries appended below end up inside this "from (", and the final append
                // closes it and names it x.
                var sql = "select IdRecevable, Recevable, IdCompte, NoCompte, Compte, sum(Montant) Montant, IdDevise, Devise, sum(DeviseEtrangere) DeviseEtrangere, sum(DeviseDefault) DeviseDefault, IdSucc from (";

                #region inscriptions
                // Invoice subquery: taken for na and seulementFactures, skipped for
                // seulementPaiements.
                if (transfererSeulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements)
                {
                    // DeviseEtrangere sums amounts only for accounts held in a currency other than
                    // the default one. DeviseDefault converts with the document's exchange rate,
                    // rounded to two decimals, only when the receivable is foreign but the account
                    // is in the default currency; 100.00 at 1.35 gives 135.00. Other rows give
                    // null, so a group with no such rows sums to null rather than zero.
                    sql += "select r.idrecevable IdRecevable, r.description Recevable, dtl.idcompte IdCompte, c.numero NoCompte, c.description Compte, sum(dtl.montant) Montant, d.iddevise IdDevise, d.iso_code Devise, sum(if (d.iddevise <> @idDeviseDefault, dtl.montant, 0)) DeviseEtrangere, sum(if (r.iddevise <> @idDeviseDefault and c.iddevise = @idDeviseDefault, cast(dtl.montant * ins.exchange_rate as decimal(10, 2)), null)) DeviseDefault, ins.idsuccursale IdSucc " +
                        "from inscription_client as ins " +
                        "join recevable as r on r.idrecevable = ins.idrecevable " +
                        "join inscription_client_detail as dtl on dtl.idinscription_client = ins.idinscription_client " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte " +
                        "join devise as d on d.iddevise = c.iddevise " +
                        "where date(ins.date) <= date(@date) and ins.impact_au_gl = 0 and ins.inscrit_au_gl = 0 ";
                    // The branch condition and the @succ parameter added later share the same
                    // test, so the parameter exists exactly when the SQL names it.
                    if (idSuccursale > 0)
                        sql += "and ins.idsuccursale = @succ ";
                    sql += "group by ins.idrecevable, ins.idsuccursale, dtl.idcompte ";
                }
                #endregion

                // A separator is needed only when both the invoice and payment blocks are present,
                // which among the handled choices happens only for na.
                if (transfererSeulement == Parametre.Comptabilite.Usager.TransfererSeulement.na)
                    sql += "union all ";

                // Payment-side sources, taken for na and seulementPaiements; every part from here
                // to the end of the block is chained with union all.
                if (transfererSeulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures)
                {

                    #region paiements
                    // Regular payments; besides the posting flags, payments whose annule is set to
                    // a non-zero value are left out.
                    sql += "select p.idrecevable IdRecevable, r.description Recevable, dtl.idcompte IdCompte, c.numero NoCompte, c.description Compte, sum(dtl.montant) Montant, d.iddevise IdDevise, d.iso_code Devise, sum(if (d.iddevise <> @idDeviseDefault, dtl.montant, 0)) DeviseEtrangere, sum(if (r.iddevise <> @idDeviseDefault and c.iddevise = @idDeviseDefault, cast(dtl.montant * p.exchange_rate as decimal(10, 2)), null)) DeviseDefault, p.idsuccursale IdSucc " +
                        "from transactions_paiement as p " +
                        "join recevable as r on r.idrecevable = p.idrecevable " +
                        "join transactions_paiement_gl as dtl on dtl.idpaiement = p.idpaiement " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte " +
                        "join devise as d on d.iddevise = c.iddevise " +
                        "where date(p.date) <= date(@date) and p.impact_au_gl = 0 and p.inscrit_au_gl = 0 and(p.annule is null or p.annule = 0) ";
                    if (idSuccursale > 0)
                        sql += "and p.idsuccursale = @succ ";
                    // The term-settlement part takes its receivable, date and posting flags from
                    // the settlement row but its branch and exchange rate from the parent payment
                    // it joins.
                    sql += "group by p.idrecevable, p.idsuccursale, dtl.idcompte " +

                        // ajouter paiement à terme
                        "union all " +
                        "select reg.idrecevable IdRecevable, r.description Recevable, dtl.idcompte IdCompte, c.numero NoCompte, c.description Compte, sum(dtl.montant) Montant, d.iddevise IdDevise, d.iso_code Devise, sum(if (d.iddevise <> @idDeviseDefault, dtl.montant, 0)) DeviseEtrangere, sum(if (r.iddevise <> @idDeviseDefault and c.iddevise = @idDeviseDefault, cast(dtl.montant * p.exchange_rate as decimal(10, 2)), null)) DeviseDefault, p.idsuccursale IdSucc " +
                        "from transactions_reglement_depot as reg " +
                        "join recevable as r on r.idrecevable = reg.idrecevable " +
                        "join transactions_paiement as p on p.idpaiement = reg.idpaiement ";
                    // The branch test lands in the join condition on the parent payment, since
                    // this subquery's where clause is only written further down; settlements whose
                    // payment belongs to another branch find no join partner and drop out.
                    if (idSuccursale > 0)
                        sql += "and p.idsuccursale = @succ ";
                    sql += "join transactions_reglement_depot_detail as dtl on dtl.idreglement_depot = reg.idtransactions_reglement_depot " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte " +
                        "join devise as d on d.iddevise = c.iddevise " +
                        "where date(reg.date) <= date(@date) and reg.impact_au_gl = 0 and reg.inscrit_au_gl = 0 " +

                        "group by reg.idrecevable, p.idsuccursale, dtl.idcompte " +
                    #endregion

                        "union all ";

                    #region echantillons
                    // Samples carry no currency conversion: DeviseEtrangere is a fixed 0 and
                    // DeviseDefault null, here and in their settlements.
                    sql += "select p.idrecevable IdRecevable, r.description Recevable, dtl.idcompte IdCompte, c.numero NoCompte, c.description Compte, sum(dtl.montant) Montant, d.iddevise IdDevise, d.iso_code Devise, 0 DeviseEtrangere, null DeviseDefault, p.idsuccursale IdSucc " +
                        "from echantillons_paiement as p " +
                        "join recevable as r on r.idrecevable = p.idrecevable " +
                        "join echantillons_paiement_gl as dtl on dtl.idechantillons_paiement = p.idechantillons_paiement " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte " +
                        "join devise as d on d.iddevise = c.iddevise " +
                        "where date(p.date) <= date(@date) and p.impact_au_gl = 0 and p.inscrit_au_gl = 0 ";
                    if (idSuccursale > 0)
                        sql += "and p.idsuccursale = @succ ";
                    // Sample settlements take the receivable from the parent sample payment but
                    // the branch, date and flags from the settlement itself, hence grouping on
                    // reg.idsuccursale.
                    sql += "group by p.idrecevable, p.idsuccursale, dtl.idcompte " +

                        // ajouter paiement à terme
                        "union all " +
                        "select p.idrecevable IdRecevable, r.description Recevable, dtl.idcompte IdCompte, c.numero NoCompte, c.description Compte, sum(dtl.montant) Montant, d.iddevise IdDevise, d.iso_code Devise, 0 DeviseEtrangere, null DeviseDefault, reg.idsuccursale IdSucc " +
                        "from echantillons_reglement as reg " +
                        "join echantillons_paiement as p on p.idechantillons_paiement = reg.idechantillons_paiement " +
                        "join recevable as r on r.idrecevable = p.idrecevable " +
                        "join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement " +
                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte " +
                        "join devise as d on d.iddevise = c.iddevise " +
                        "where date(reg.date) <= date(@date) and reg.impact_au_gl = 0 and reg.inscrit_au_gl = 0 ";
                    if (idSuccursale > 0)
                        sql += "and reg.idsuccursale = @succ ";
                    sql += "group by p.idrecevable, reg.idsuccursale, dtl.idcompte ";
                    #endregion
                        
                        // Joins the sample block to the cash-discrepancy block that follows.
                        sql += "union all ";

                    #region Ecart de caisse
                    // Cash discrepancies, read through their own ledger lines, with the same fixed
                    // currency columns as samples.
                    sql += "select ec.idrecevable IdRecevable, r.description Recevable, gl.idcompte IdCompte, c.numero NoCompte, c.description Compte, sum(gl.montant) Montant, d.iddevise IdDevise, d.iso_code Devise, 0 DeviseEtrangere, null DeviseDefault, ec.idsuccursale IdSucc " +
                        "from ecart_caisse as ec " +
                        "join ecart_caisse_gl as gl on gl.idecart_caisse = ec.idecart_caisse " +
                        "join recevable as r on r.idrecevable = ec.idrecevable " +
                        "join comptes_gl as c on c.idcomptes_gl = gl.idcompte " +
                        "join devise as d on d.iddevise = c.iddevise " +
                        "where date(ec.date) <= date(@date) and ec.impact_au_gl = 0 and ec.inscrit_au_gl = 0 ";
                    if (idSuccursale > 0)
                        sql += "and ec.idsuccursale = @succ ";
                    sql += "group by ec.idrecevable, ec.idsuccursale, gl.idcompte";
                    #endregion
                }

                // Regroups the union by receivable, branch and account; the descriptive columns
                // come from those grouped rows. Results are ordered by account number within each
                // receivable and branch.
                sql += ") x group by IdRecevable, IdSucc, IdCompte /*having Montant <> 0*/ order by IdRecevable, IdSucc, NoCompte;";

                // A fresh connection per call, disposed on exit; Dapper opens and closes it itself
                // during Query.
                using (var conn = new MySqlConnection(Util.GetConnectionString()))
                {
                    var parametres = new DynamicParameters();
                    parametres.Add("@date", date, DbType.Date);
                    // The default currency id is fetched on each call through a new
                    // Parametre.Comptabilite and compared in every subquery's DeviseEtrangere and
                    // DeviseDefault expressions.
                    parametres.Add("@idDeviseDefault", new Parametre.Comptabilite().IdDeviseDefaut, DbType.Int32);
                    if (idSuccursale > 0)
                        parametres.Add("@succ", idSuccursale, DbType.Int32);
                    // Columns reach GrandLivre properties through their aliases, so the aliases in
                    // the SQL above must keep those names.
                    return conn.Query<Comptabilite.Client.TransfertClient.GrandLivre>(sql, parametres).ToList();
                }
            }
            /// <summary>
            /// Searches archived journal entries by any mix of criteria, where blank criteria add
            /// no condition. numero matches as a prefix. description, rec and periode match as
            /// words that must all appear, in any order. date matches as a partial date, and
            /// idSuccursale applies only when above zero.
            /// </summary>
            public List<Comptabilite.EcritureComptable.Archive> GetLstArchivePourRecherche(string numero, string date, string description, string rec, string periode, int idSuccursale)
            {
                var year = 0;
                var month = 0;
                var day = 0;

                using (var cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    if (!string.IsNullOrWhiteSpace(numero))
                        cmd.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", numero);
                    if (idSuccursale > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

                    // date is read as digits: eight characters split 4+2+2 into year, month and
                    // day, six into year and month, four as the year alone. Any other length, such
                    // as 5 or 7, leaves all three at zero and adds no date filter.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        // A non-numeric part throws FormatException, which is ignored; parts
                        // converted before the failure keep their value, so a valid year with a
                        // bad month filters on the year only.
                        try
                        {
                            if (date.Length == 8)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                                day = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4)
                                year = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }

                        // Only positive parts become parameters, and the conditions written below
                        // use the same tests, so each condition has its parameter.
                        if (year > 0)
                            cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (month > 0)
                            cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0)
                            cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }

                    // where 1 = 1 lets every optional condition below begin with "and". The left
                    // joins keep archives lacking a period, branch or linked entry; ifnull turns a
                    // missing period into an empty string, while branch and entry number may come
                    // back null.
                    cmd.CommandText = "select ar.idecriture_comptable_archive, ar.numero, ar.date, ar.description, r.description Recevable, ifnull(concat(ex.description, ' - ', p.description), '') Periode, s.nom Succursale, e.numero from ecriture_comptable_archive as ar join recevable as r on r.idrecevable = ar.idrecevable left join exercice_periode as p on p.idexercice_periode = ar.idperiode left join exercice as ex on ex.idexercice = p.idexercice left join succursale as s on s.numero = ar.idsuccursale left join ecriture_comptable as e on e.idecriture_comptable = ar.idecriture where 1 = 1 ";

                    if (!string.IsNullOrWhiteSpace(numero))
                        cmd.CommandText += "and ar.numero like @num ";
                    if (year > 0)
                        cmd.CommandText += "and year(ar.date) = @year ";
                    if (month > 0)
                        cmd.CommandText += "and month(ar.date) = @month ";
                    if (day > 0)
                        cmd.CommandText += "and day(ar.date) = @day ";
                    if (idSuccursale > 0)
                        cmd.CommandText += "and ar.idsuccursale = @idSucc ";
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        // Each space-separated word gets its own numbered parameter and like
                        // condition, so "abc def" yields @desc0 = "%abc%" and @desc1 = "%def%",
                        // both required.
                        var mots = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (var i = 0; i < mots.Length; i++)
                        {
                            cmd.CommandText += $"and ar.description like @desc{i} ";
                            cmd.Parameters.Add($"@desc{i}", MySqlDbType.String).Value = $"%{mots[i]}%";
                        }
                    }
                    // Recevable and Periode are select aliases, which MySQL lets HAVING use but
                    // not WHERE; having 1 = 1 lets the following conditions begin with "and" and
                    // is only written when at least one of them follows.
                    if (!string.IsNullOrWhiteSpace(rec) || !string.IsNullOrWhiteSpace(periode))
                        cmd.CommandText += "having 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(rec))
                    {
                        var mots = rec.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (var i = 0; i < mots.Length; i++)
                        {
                            cmd.CommandText += $"and Recevable like @rec{i} ";
                            cmd.Parameters.Add($"@rec{i}", MySqlDbType.String).Value = $"%{mots[i]}%";
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(periode))
                    {
                        var mots = periode.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (var i = 0; i < mots.Length; i++)
                        {
                            cmd.CommandText += $"and Periode like @per{i} ";
                            cmd.Parameters.Add($"@per{i}", MySqlDbType.String).Value = $"%{mots[i]}%";
                        }
                    }
                    // The limit applies after sorting by number descending, so a broad search
                    // returns the 500 highest-numbered archives.
                    cmd.CommandText += "order by ar.numero desc limit 500;";
                    cnn.MySqlConnection.Open();
                    // Columns are read by their place in the select list: 6 is the branch name and
                    // 7 the linked entry number, the two nullable ones because of their left
                    // joins; column 5 is never null thanks to ifnull.
                    var reader = cmd.ExecuteReader();
                    var lst = new List<Comptabilite.EcritureComptable.Archive>();
                    while (reader.Read())
                    {
                        string succursale = null;
                        if (!reader.IsDBNull(6))
                            succursale = reader.GetString(6);
                        int? noEcriture = null;
                        if (!reader.IsDBNull(7))
                            noEcriture = reader.GetInt32(7);
                        lst.Add(new Comptabilite.EcritureComptable.Archive(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), succursale, noEcriture));
                    }
                    cnn.MySqlConnection.Close();
                    return lst;
                }
            }
            /// <summary>
            /// Returns every detail line stored for one archive, in whatever order the database
            /// gives since no order by is set. The select * is read by ordinal, so each index below
            /// is tied to the column's place in ecriture_comptable_archive_detail.
            /// </summary>
            public List<Comptabilite.EcritureComptable.Archive.Detail> GetLstDtlArchive(int idArchive)
            {
                using (var cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idArch", MySqlDbType.Int32).Value = idArchive;
                    cmd.CommandText = "select * from ecriture_comptable_archive_detail where idecriture_comptable_archive = @idArch;";
                    cnn.MySqlConnection.Open();
                    var reader = cmd.ExecuteReader();
                    var lst = new List<Comptabilite.EcritureComptable.Archive.Detail>();
                    while (reader.Read())
                    {
                        // Columns 3, 16 and 20 are the only ones checked for null; the rest are
                        // read directly.
                        int? idRecevableDet = null;
                        if (!reader.IsDBNull(3))
                            idRecevableDet = reader.GetInt32(3);
                        decimal? montantInscrit = null;
                        if (!reader.IsDBNull(16))
                            montantInscrit = reader.GetDecimal(16);
                        int? idClient = null;
                        if (!reader.IsDBNull(20))
                            idClient = reader.GetInt32(20);

                        // Columns 18 and 19 are read as 16-bit integers and cast to the module and
                        // inscription type enums, so the stored numbers must match those enums'
                        // values.
                        lst.Add(new Comptabilite.EcritureComptable.Archive.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), idRecevableDet,
                            reader.GetInt32(4), reader.GetString(5), reader.GetInt32(6), reader.GetString(7), reader.GetString(8), reader.GetDateTime(9),
                            reader.GetInt32(10), reader.GetString(11), reader.GetInt32(12), reader.GetString(13), reader.GetString(14), reader.GetDecimal(15),
                            montantInscrit, reader.GetInt32(17), (Comptabilite.Client.TransfertClient.InscriptionGL.Module)reader.GetInt16(18), (Comptabilite.EcritureComptable.TypeInscription)(reader.GetInt16(19)), idClient));
                    }
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Rebuilds the ledger summary from an archive's stored lines instead of live
            /// transactions. Amounts are summed per receivable and account with no branch split,
            /// and null foreign amounts count as zero. DeviseDefault is a fixed 0, and accounts
            /// whose total is zero are dropped. It fills the same GrandLivre type as GetGrandLivre,
            /// so the aliases must match the same properties.
            /// </summary>
            public List<Comptabilite.Client.TransfertClient.GrandLivre> GetGrandLivrePourArchive(int idArch)
            {
                var sql = "select dtl.idrecevable IdRecevable, dtl.recevable Recevable, dtl.idcompte_gl IdCompte, dtl.no_compte NoCompte, dtl.compte Compte, sum(dtl.montant) Montant, dtl.iddevise IdDevise, dtl.devise Devise, sum(ifnull(dtl.montant_devise_etrangere, 0)) DeviseEtrangere, 0 DeviseDefault from ecriture_comptable_archive_detail as dtl where dtl.idecriture_comptable_archive = @idArch group by IdRecevable, IdCompte having Montant <> 0 order by IdRecevable, NoCompte;";

                using (var conn = new MySqlConnection(Util.GetConnectionString()))
                {
                    var parametres = new DynamicParameters();
                    parametres.Add("@idArch", idArch, DbType.Int32);
                    return conn.Query<Comptabilite.Client.TransfertClient.GrandLivre>(sql, parametres).ToList();
                }
            }
            /// <summary>
            /// Returns an archive's detail lines unsummed, one per row, mapped by alias to
            /// InscriptionGL. They are ordered by receivable, module, date, inscription and the
            /// line's order, so lines of one inscription stay together.
            /// </summary>
            public List<Comptabilite.Client.TransfertClient.InscriptionGL> GetLstInscriptionGLPourArchive(int idArch)
            {
                var sql = "select dtl.idinscription IdInscription, dtl.type_inscription_aff TypeInscriptionAff, dtl.idrecevable IdRecevable, dtl.recevable Recevable, dtl.iddevise IdDevise, dtl.devise Devise, dtl.numero Numero, dtl.date Date, dtl.client NomClient, dtl.idcompte_gl IdCompte, dtl.no_compte NumeroCompte, dtl.compte Compte, dtl.montant Montant, dtl.ordre Ordre, dtl.idreglement IdReglement, dtl.module_client ModuleClient from ecriture_comptable_archive_detail as dtl where dtl.idecriture_comptable_archive = @idArch order by IdRecevable, ModuleClient, Date, IdInscription, Ordre;";

                using (var conn = new MySqlConnection(Util.GetConnectionString()))
                {
                    var parametres = new DynamicParameters();
                    parametres.Add("@idArch", idArch, DbType.Int32);
                    parametres.Add("@idDevDefault", new Parametre.Comptabilite().IdDeviseDefaut, DbType.Int32);
                    return conn.Query<Comptabilite.Client.TransfertClient.InscriptionGL>(sql, parametres).ToList();
                }
            }
            /// <summary>
            /// Tells whether any archive points to the given journal entry; only HasRows is
            /// checked, no row is read.
            /// </summary>
            public bool ArchiveExistsParEcriture(int idEcritureComptable)
            {
                using (var cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idEcritureComptable;
                    cmd.CommandText = "select idecriture_comptable_archive from ecriture_comptable_archive where idecriture = @id;";
                    cnn.MySqlConnection.Open();
                    var reader = cmd.ExecuteReader();
                    var res = reader.HasRows;
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return res;
                }
            }
            /// <summary>
            /// Returns the first archive linked to the given journal entry, or null when there is
            /// none. select * is read by position, with columns 1, 4 and 8 nullable. This uses an
            /// Archive constructor different from the search method's, taking period, chequebook
            /// and conversion currency ids instead of display text.
            /// </summary>
            public Comptabilite.EcritureComptable.Archive GetArchiveParEcriture(int idEcritureComptable)
            {
                using (var cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idEcritureComptable;
                    cmd.CommandText = "select * from ecriture_comptable_archive where idecriture = @id;";
                    cnn.MySqlConnection.Open();
                    var reader = cmd.ExecuteReader();
                    Comptabilite.EcritureComptable.Archive result = null;
                    if (reader.Read())
                    {
                        int? idPeriode = null;
                        if (!reader.IsDBNull(1))
                            idPeriode = reader.GetInt32(1);
                        int? idChequier = null;
                        if (!reader.IsDBNull(4))
                            idChequier = reader.GetInt32(4);
                        int? idDeviseConv = null;
                        if (!reader.IsDBNull(8))
                            idDeviseConv = reader.GetInt32(8);
                        result = new Comptabilite.EcritureComptable.Archive(reader.GetInt32(0), idPeriode, reader.GetInt32(2), reader.GetInt32(3), idChequier,
                            reader.GetInt32(5), reader.GetDateTime(6), reader.GetString(7), idDeviseConv);
                    }
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return result;
                }
            }
        }
        public partial class Payable
        {
            public Payable() { }
            /// <summary>
            /// Lists payables by numero, all of them or only those with actif = 1; the filter is a
            /// fixed literal picked by the flag, so no parameter is needed. Columns 0 to 9 feed the
            /// constructor, and 10 and 11 are read as required integers. Only column 12 may be
            /// null, in which case IdCompteConversion is not set here.
            /// </summary>
            public List<Comptabilite.Payable> GetLstPayables(bool seulementActif)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = $"select * from payable {(seulementActif ? "where actif = 1" : string.Empty)} order by numero;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Comptabilite.Payable> lst = new List<Comptabilite.Payable>();
                    while (reader.Read())
                    {
                        var payable = new Comptabilite.Payable(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3), reader.GetInt32(4),
                            reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), Convert.ToBoolean(reader.GetBoolean(9)));
                        payable.IdChequeFournisseurDefaut = reader.GetInt32(10);
                        payable.IdCompteFraisRetour = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            payable.IdCompteConversion = reader.GetInt32(12);
                        lst.Add(payable);
                    }
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Same column mapping as GetLstPayables, but always limited to active payables in the
            /// given currency.
            /// </summary>
            public List<Comptabilite.Payable> GetLstPayablesParDevise(int idDevise)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDevise;
                    cmd.CommandText = "select * from payable where iddevise = @idDev and actif = 1 order by numero;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Comptabilite.Payable> lst = new List<Comptabilite.Payable>();
                    while (reader.Read())
                    {
                        var payable = new Comptabilite.Payable(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3), reader.GetInt32(4),
                            reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), Convert.ToBoolean(reader.GetBoolean(9)));
                        payable.IdChequeFournisseurDefaut = reader.GetInt32(10);
                        payable.IdCompteFraisRetour = reader.GetInt32(11);
                        if (!reader.IsDBNull(12))
                            payable.IdCompteConversion = reader.GetInt32(12);
                        lst.Add(payable);
                    }
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
