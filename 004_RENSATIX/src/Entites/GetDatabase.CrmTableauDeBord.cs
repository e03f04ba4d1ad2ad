/*
 * Builds and runs the MySQL queries behind a CRM dashboard: lead counts per provenance, leads of
 * type 6, service calls, transactions, requisitions and supplier invoice subtotals. Each method
 * creates a Connexion, takes its MySqlCommande, binds parameters, builds the SQL text, opens the
 * connection, reads rows with positional getters into view-model objects, then closes the
 * connection. Most filters are optional: a date whose Date equals DateTime.MinValue, an id of zero
 * or less, or a blank supplier number leaves out both the parameter and its clause. The readers
 * depend on column position, so a SELECT list and its getter indices must change together.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Crm
        {
            /// <summary>
            /// Returns seven counts, where index i holds the number of leads whose provenance
            /// equals i. The counts can be limited by creation date and by owner. With equipe
            /// false, only activities whose idusager is idUsager are counted. With equipe true,
            /// activities of the user and of every id listed in equipes for that idVendeur are
            /// counted. When idUsager is zero or less, no owner filter is applied and all owners
            /// count.
            /// </summary>
            public int[] GetLeadStatsPourProvenance(int idUsager, DateTime du, DateTime au, bool equipe)
            {
                using (var cn = new Connexion(true))
                {
                    var cmd = cn.MySqlCommande;

                    // Each parameter is added under the same condition that later appends the
                    // clause using it. Keep the two paired, or the SQL will name a parameter that
                    // was never added.
                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                    if (idUsager > 0)
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    // The outer SELECT * reads one row whose seven columns are the scalar
                    // subqueries lead0 to lead6, in that order. Each subquery repeats the same
                    // filter text, so a filter change must be made in all seven.
                    cmd.CommandText = "SELECT * from ((select count(*) FROM client_s_activite_lead as l join client_s_activite as a on a.idactivite = l.idactivite where l.provenance = 0 ";

                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    // Both date bounds are inclusive, so a lead created on the au date itself is
                    // counted.
                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation <= date(@au) ";
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and a.idusager = @idusager ";
                    // UNION ALL adds the user's own id to the team ids. For example, idUsager 12
                    // with equipes rows 30 and 31 for idVendeur 12 matches activities of 30, 31
                    // and 12.
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and a.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";


                    cmd.CommandText += ") as lead0, (select count(*) FROM client_s_activite_lead as l join client_s_activite as a on a.idactivite = l.idactivite where l.provenance = 1 ";

                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation <= date(@au) ";
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and a.idusager = @idusager ";
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and a.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";


                    cmd.CommandText += ") as lead1,(select count(*) FROM client_s_activite_lead as l join client_s_activite as a on a.idactivite = l.idactivite where l.provenance = 2 ";

                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation <= date(@au) ";
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and a.idusager = @idusager ";
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and a.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    cmd.CommandText += ") as lead2, (select count(*) FROM client_s_activite_lead as l join client_s_activite as a on a.idactivite = l.idactivite where l.provenance = 3 ";

                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation <= date(@au) ";
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and a.idusager = @idusager ";
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and a.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";


                    cmd.CommandText += ") as lead3,(select count(*) FROM client_s_activite_lead as l join client_s_activite as a on a.idactivite = l.idactivite where l.provenance = 4 ";

                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation <= date(@au) ";
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and a.idusager = @idusager ";
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and a.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    cmd.CommandText += ") as lead4, (select count(*) FROM client_s_activite_lead as l join client_s_activite as a on a.idactivite = l.idactivite where l.provenance = 5 ";

                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation <= date(@au) ";
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and a.idusager = @idusager ";
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and a.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";


                    cmd.CommandText += ") as lead5,(select count(*) FROM client_s_activite_lead as l join client_s_activite as a on a.idactivite = l.idactivite where l.provenance = 6 ";

                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation <= date(@au) ";
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and a.idusager = @idusager ";
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and a.idusager in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";


                    cmd.CommandText += ") as lead6) ";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    // The array length, 7, matches the subqueries lead0 to lead6. If the reader
                    // returns no row, all seven counts stay at zero.
                    var lst = new int[7];
                    if (dr.Read())
                    {
                        for (int i = 0; i < lst.Length; i++)
                        {
                            lst[i] = dr.GetInt32(i);
                        }
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns every lead of type_lead 6 in the optional creation date range, for all
            /// users, each with the idusager of its activity.
            /// </summary>
            public List<Comptabilite.Client.Activite.Lead> GetLeadGagnes(DateTime du, DateTime au)
            {
                using (var cn = new Connexion(true))
                {
                    var cmd = cn.MySqlCommande;

                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    cmd.CommandText = "SELECT l.*,a.idusager FROM client_s_activite_lead as l join client_s_activite as a on a.idactivite  = l.idactivite where l.type_lead = 6 ";

                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation >= @du ";
                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and l.date_creation <= date(@au) ";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var Listrep = new List<Comptabilite.Client.Activite.Lead>();
                    while (dr.Read())
                    {
                        // The constructor gets l.* columns 0 to 4, then column 7, then column 6
                        // cast to Provenance. Reading a.idusager at index 7 assumes l.* yields
                        // exactly seven columns (0 to 6). Column 5 is not read.
                        Comptabilite.Client.Activite.Lead l = new Comptabilite.Client.Activite.Lead(
                            dr.GetInt32(0),
                            (Comptabilite.Client.Activite.Lead.TypeLead)dr.GetInt16(1),
                            dr.GetString(2),
                            dr.GetInt32(3),
                            dr.GetDateTime(4),
                            dr.GetInt32(7),
                            (Comptabilite.Client.Activite.Lead.Provenance)dr.GetInt16(6));
                        Listrep.Add(l);
                    }
                    cmd.Connection.Close();
                    return Listrep;
                }
            }

            /// <summary>
            /// Returns one dashboard row per service call opened between du and au. Two extra
            /// entries follow them, carrying the earliest and latest opening dates across the whole
            /// appelservice table.
            /// </summary>
            public List<CRM.Dashboard.AppelDeService> GetLstAppelServicePourTableauDeBord(DateTime du, DateTime au)
            {
                using (var cn = new Connexion(true))
                {
                    var cmd = cn.MySqlCommande;
                    // Unlike the other methods, these parameters are always bound and the date
                    // clauses always apply, so a DateTime.MinValue argument is used as a real
                    // bound.
                    cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                    // Status 2 is bound as @ferme. The transaction type bounds 1 and 5 are
                    // exclusive, so only types 2, 3 and 4 are counted.
                    cmd.Parameters.Add("@ferme", MySqlDbType.Int32).Value = 2;
                    cmd.Parameters.Add("@soumission", MySqlDbType.Int32).Value = 1;
                    cmd.Parameters.Add("@factDirecte", MySqlDbType.Int32).Value = 5;

                    // The description column follows the UI language. Column 1 is the number of
                    // days from opening to closing for calls with status @ferme, and 0 for all
                    // others. Column 6 counts the client's transactions of types 2 to 4 dated
                    // strictly after du, with no upper bound. In the WHERE clause, closed calls
                    // are kept only when neither date is '0001-01-01', the date DateTime.MinValue
                    // stores; calls with any other status are always kept.
                    cmd.CommandText = "SELECT " + (Langue.IsAnglais() ? " ty.DescriptionAn" : " ty.DescriptionFr")+ 
                   " ,if(ase.Statut = @ferme,timestampdiff(day,ase.DateOuverture,ase.DateFermeture),0),ase.DateOuverture,concat(ifnull(c.prenom,''), ' ' , c.nom), f.numero,ifnull(fs.nom_affichage, fs.numero), (select count(t.idtransactions) from transactions as t where t.idclient = c.idclient and t.type_transaction > @soumission and t.type_transaction < @factDirecte and t.date_transaction > @du),ase.Statut " +
                   "FROM appelservice as ase left join typeentite as ty on ty.Id = ase.TypeAppel join client_s as c  on c.numero = ase.Client left join fournisseur_s as f on f.numero = ase.Fournisseur left join fournisseur_s as fs on fs.idfournisseur = ase.FournisseurService where if(ase.Statut = @ferme, ase.DateFermeture != '0001-01-01' and ase.DateOuverture != '0001-01-01',1=1) and ase.DateOuverture >= date(@du) and ase.DateOuverture <=  date(@au)";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lst = new List<CRM.Dashboard.AppelDeService>();
                    // NULL description, client name, supplier number or service supplier name
                    // becomes "N/A". The last two arguments are a pair of flags: status 2 gives
                    // (1, 0) and any other status gives (0, 1). Summing either flag over the list
                    // therefore counts closed calls or other calls.
                    while (dr.Read())
                        lst.Add(new CRM.Dashboard.AppelDeService(dr.IsDBNull(0) ? "N/A" : dr.GetString(0), dr.GetInt32(1), dr.GetInt32(6), dr.GetDateTime(2),
                            dr.IsDBNull(3) ? "N/A": dr.GetString(3), dr.IsDBNull(4) ? "N/A" : dr.GetString(4), dr.IsDBNull(5) ? "N/A" : dr.GetString(5),
                            dr.GetInt16(7) == 2 ? 1 : 0, dr.GetInt16(7) == 2 ? 0 : 1));
                    cmd.Connection.Close();

                    // This second query reuses the same command. It ignores du and au and scans
                    // every call whose opening date is not '0001-01-01'. The parameters from the
                    // first query stay bound but are not used.
                    cmd.CommandText = @"select min(a.DateOuverture),max(a.DateOuverture) from appelservice as a where a.DateOuverture != '0001-01-01' /*and a.Statut = 2*/ limit 1";
                    cmd.Connection.Open();
                    var dr2 = cmd.ExecuteReader();
                    if (dr2.Read())
                    {
                        // If no call matches, min and max return NULL and both dates stay
                        // DateTime.Now. Only column 0 is tested for NULL, since both aggregates
                        // cover the same rows and are NULL together.
                        var date = DateTime.Now;
                        var date2 = DateTime.Now;
                        if (!dr2.IsDBNull(0))
                        {
                            date = dr2.GetDateTime(0);
                            date2 = dr2.GetDateTime(1);
                        }
                        // The two entries carry only a date, with empty strings, zero counts and
                        // AfficherLesDonnees set to 0. They are added after all real rows, so they
                        // sit last in the list and mark the full span of opening dates.
                        CRM.Dashboard.AppelDeService fakeAppel = new CRM.Dashboard.AppelDeService("", 0, 0, date,
                            "", "", "",
                            0, 0) { AfficherLesDonnees = 0 };

                        CRM.Dashboard.AppelDeService fakeAppelFermer = new CRM.Dashboard.AppelDeService("", 0, 0, date2,
                            "", "", "",
                            0, 0) { AfficherLesDonnees = 0 };

                        lst.Add(fakeAppel);
                        lst.Add(fakeAppelFermer);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns every transaction with its client's full name and date, without filters. A
            /// NULL prenom becomes an empty string, so the name then starts with a space.
            /// </summary>
            public List<CRM.Dashboard.AppelDeService.Transaction> GetLstTransactionsPourTableauDeBord()
            {
                using (var cn = new Connexion(true))
                {
                    var cmd = cn.MySqlCommande;

                    cmd.CommandText = @"SELECT concat(ifnull(c.prenom,''), ' ' , c.nom), t.date_transaction from transactions as t join client_s as c on c.idclient = t.idclient ";
                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lst = new List<CRM.Dashboard.AppelDeService.Transaction>();
                    while (dr.Read())
                        lst.Add(new CRM.Dashboard.AppelDeService.Transaction(dr.GetString(0), dr.GetDateTime(1)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }



            /// <summary>
            /// Returns service calls filtered by client, service supplier, supplier number, call
            /// type and opening date, each filter applied only when given. The three flags are
            /// checked in order (fournisseurServiceImportant, then fournisseurImportant, then
            /// clientImportant), and only the first true one adds its extra column. That column is
            /// read at index 27.
            /// </summary>
            public List<Entites.AppelService> GetLstAppelServicePourTableauDeBord(int idClient, int idFournisseurService, string numeroFournisseur,
                int typeAppel, DateTime du, DateTime au,
                bool fournisseurServiceImportant, bool fournisseurImportant, bool clientImportant)
            {
                using (var cn = new Connexion(true))
                {
                    var cmd = cn.MySqlCommande;

                    if (idClient > 0)
                        cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    if (idFournisseurService > 0)
                        cmd.Parameters.Add("@idFournisseurService", MySqlDbType.Int32).Value = idFournisseurService;
                    if (typeAppel > 0)
                        cmd.Parameters.Add("@TypeAppel", MySqlDbType.Int32).Value = typeAppel;
                    if (!string.IsNullOrWhiteSpace(numeroFournisseur))
                        cmd.Parameters.Add("@numeroFournisseur", MySqlDbType.String).Value = numeroFournisseur;
                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    if (fournisseurServiceImportant)
                        cmd.CommandText = "select ase.*,ifnull(f.nom_affichage,f.numero) from appelservice as ase ";
                    else if (fournisseurImportant)
                        cmd.CommandText = "select ase.*,f.numero from appelservice as ase ";
                    else if (clientImportant)
                    {
                        // The correlated subquery counts the client's transactions of types 2 to
                        // 4, limited by the same optional dates as the calls. It is aliased
                        // NbrTransactions and read at index 28.
                        cmd.CommandText = "select ase.*,concat(ifnull(c.prenom,''), ' ' , c.nom) NomClient,(select count(*) from transactions as t where t.idclient = c.idclient and t.type_transaction > 1 and t.type_transaction < 5  ";
                        if (du.Date != DateTime.MinValue)
                            cmd.CommandText += "and t.date_transaction >= @du ";
                        if (au.Date != DateTime.MinValue)
                            cmd.CommandText += "and t.date_transaction <= date(@au) ";
                        cmd.CommandText += ") NbrTransactions from appelservice as ase ";
                    }
                    else
                        cmd.CommandText = "select ase.* from appelservice as ase ";

                    // These are inner joins, so a call without a matching supplier row is left out
                    // of the result.
                    if (fournisseurServiceImportant)
                        cmd.CommandText += "join fournisseur_s as f on f.idfournisseur = ase.FournisseurService ";
                    else if (fournisseurImportant)
                        cmd.CommandText += "join fournisseur_s as f on f.numero = ase.Fournisseur ";
                    // Joining transactions repeats each call once per transaction of the client.
                    // The GROUP BY below folds these back into one row per call, and a client with
                    // no transactions still keeps its calls.
                    if (idClient > 0 & clientImportant)
                        cmd.CommandText += "join client_s as c on c.numero = ase.Client and c.idclient = @idClient " +
                            "left join transactions as t on t.idclient = c.idclient ";
                    else if (idClient > 0)
                        cmd.CommandText += "join client_s as c on c.numero = ase.Client and c.idclient = @idClient ";
                    else if (clientImportant)
                        cmd.CommandText += "join client_s as c on c.numero = ase.Client ";

                    // "where 1 = 1" lets every optional filter that follows begin with "and",
                    // whichever of them are present.
                    cmd.CommandText += "where 1 = 1 ";

                    if (typeAppel > 0)
                        cmd.CommandText += "and ase.TypeAppel = @TypeAppel ";
                    if (idFournisseurService > 0)
                        cmd.CommandText += "and ase.FournisseurService = @idFournisseurService ";
                    if (!string.IsNullOrWhiteSpace(numeroFournisseur))
                        cmd.CommandText += "and ase.Fournisseur = @numeroFournisseur ";
                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and ase.DateOuverture >= @du ";
                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and ase.DateOuverture <= date(@au) ";
                    cmd.CommandText += "group by ase.id ";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lst = new List<Entites.AppelService>();
                    while (dr.Read())
                    {
                        // Columns 0 to 25 of ase.* are mapped by position, so the order of
                        // arguments must follow the appelservice column order. Column 26 is not
                        // read, and the extra column from the selected flag comes at 27.
                        Entites.AppelService appel = new Entites.AppelService(dr.GetInt32(0), dr.GetInt32(1),
                            dr.GetString(2), dr.GetInt32(3), dr.GetString(4), dr.GetInt32(5),
                            dr.GetInt32(6), dr.GetDateTime(7), dr.GetDateTime(8),
                            dr.GetInt32(9), dr.GetDateTime(10), dr.GetDateTime(11), dr.GetInt32(12), dr.GetString(13),
                            dr.GetString(14), dr.GetDouble(15), dr.GetDouble(16), dr.GetString(17), dr.GetString(18),
                            dr.GetString(19), dr.GetString(20), dr.GetString(21), dr.GetString(22), dr.GetString(23), dr.GetInt32(24), dr.GetInt32(25));

                        // Both supplier flags put their name column at index 27, so one branch
                        // handles both. The client branch reads the name at 27 and the transaction
                        // count at 28.
                        if (fournisseurServiceImportant | fournisseurImportant)
                        {
                            appel.NomFournisseur = dr.GetString(27);
                        }
                        else if (clientImportant)
                        {
                            appel.NomClientVm = dr.GetString(27);
                            appel.NbrTransactions = dr.GetInt32(28);
                        }


                        lst.Add(appel);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns closed requisitions (statut 2) whose opening and closing dates are both set,
            /// for all dates. Each row gives the days open, the supplier name and the opening date.
            /// </summary>
            public List<CRM.Dashboard.BonDeRetour> GetLstBRPourTableauDeBord()
            {
                using (var cn = new Connexion(true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@ferme", MySqlDbType.Int32).Value = 2;

                    // TIMESTAMPDIFF(DAY) counts whole elapsed days. A requisition opened at 10:00
                    // and closed two days later at 09:00 gives 1.
                    cmd.CommandText = @"SELECT TIMESTAMPDIFF(DAY, r.date_ouverture,r.date_fermeture), f.nom, ABS(r.frais_retour), r.date_ouverture FROM requisitions AS r JOIN " +
                        " fournisseur_s AS f ON f.idfournisseur = r.idfournisseur WHERE r.statut = @ferme  AND r.date_fermeture != '0001-01-01' and r.date_ouverture != '0001-01-01'";
                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lst = new List<CRM.Dashboard.BonDeRetour>();
                    while (dr.Read())
                        lst.Add(new CRM.Dashboard.BonDeRetour(dr.GetInt32(0), dr.GetString(1), 0, dr.GetDateTime(3)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns one row per supplier of type_fournisseur 0 with invoices dated du to au
            /// inclusive and inscrit_gl = 1. Each row gives the signed sum of subtotals and the sum
            /// of return fees. A supplier with no such invoices does not appear.
            /// </summary>
            public List<CRM.Dashboard.BonDeRetour.SousTotalVM> GetLstSousTotalBRPourTableauDeBord(DateTime du, DateTime au)
            {
                using (var cn = new Connexion(true))
                {
                    var cmd = cn.MySqlCommande;
                    
                    cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                    cmd.Parameters.Add("@credit", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@typeFourn", MySqlDbType.Int16).Value = 0;

                    // Invoices of type @credit are subtracted. For example, invoices of 100 and 40
                    // plus a credit of 30 give 110.
                    cmd.CommandText = @" SELECT sum(if(fa.type = @credit, fa.sous_total * -1, fa.sous_total)),sum(fa.frais_retour), f.nom FROM fournisseur_s_facture AS fa JOIN " +
                        "fournisseur_s AS f ON f.idfournisseur = fa.idfournisseur and f.type_fournisseur = @typeFourn " + 
                        "WHERE  fa.date >= DATE(@du) AND fa.date <= DATE(@au) and fa.inscrit_gl = 1 " +
                        "GROUP BY f.idfournisseur";
                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lst = new List<CRM.Dashboard.BonDeRetour.SousTotalVM>();
                    // The constructor takes the supplier name, the subtotal sum and the fee sum.
                    // The fee sum is NULL when every fee in the group is NULL, and it then becomes
                    // 0.
                    while (dr.Read())
                        lst.Add(new CRM.Dashboard.BonDeRetour.SousTotalVM(dr.GetString(2), dr.GetDecimal(0), dr.IsDBNull(1) ? 0 : dr.GetDecimal(1)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                } 
            }
        }
    }
}
