/*
 * Reads CRM dashboard data, dashboard filters, CRM settings, seller group membership and pending
 * transactions from MySQL through MySqlConnector. Each method opens its own Connexion, builds SQL
 * on its MySqlCommande, reads the rows by column position into domain objects, then closes the
 * connection before returning. The three table queries share one pattern: an optional filter
 * becomes a named parameter only when it is set (an id above zero, or a date other than
 * DateTime.MinValue), the same tests then append matching SQL conditions, and boolean mode flags
 * choose extra joins, columns and grouping. Because every value is read by ordinal, the column
 * order of the tables read with select * must match the indexes used, and adding or reordering a
 * column shifts every later read.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Crm
        {

            /// <summary>
            /// Builds a requisition list in one of three shapes. VendeurImportant adds the seller
            /// name. FournisseurImportant, when VendeurImportant is off, adds the supplier number
            /// and that supplier's invoice subtotal sum. With neither flag, only requisitions
            /// columns are read. An idFournisseur or idUsager of zero or less, or a date equal to
            /// DateTime.MinValue, leaves that filter out. equipe widens the seller filter to the
            /// user's team.
            /// </summary>
            public List<Requisitions> GetLstRequisitionPourTableau(int idFournisseur, int idUsager, DateTime du, DateTime au, bool equipe, bool VendeurImportant, bool FournisseurImportant)
            {
                // The using block disposes the Connexion even when the query or a column read
                // throws; the explicit Close further down is then skipped.
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;

                    // Parameters are added here, before CommandText exists. They are added under
                    // the same tests that later append the clauses using them, so every @name
                    // placed in the SQL has a value.
                    if (idUsager > 0)
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    if (idFournisseur > 0)
                        cmd.Parameters.Add("@idFournisseurService", MySqlDbType.Int32).Value = idFournisseur;

                    // Comparing du.Date rather than du makes any time on the DateTime.MinValue day
                    // count as "no lower bound". Passing default(DateTime) is therefore how a
                    // caller leaves an end of the range open.
                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;

                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    // VendeurImportant is tested first here, in the joins below and in the
                    // group-by suffix, so when both flags are true the seller shape is the one the
                    // SQL takes.
                    if (VendeurImportant)
                        cmd.CommandText = "select r.*,u.NomUsager from requisitions as r ";
                    else if (FournisseurImportant)
                    {
                        cmd.CommandText = "select r.*,f.numero,/*(select sum(sous_total) from fournisseur_s_facture as fa where fa.idfournisseur = f.idfournisseur ";

                        if (du.Date != DateTime.MinValue)
                            cmd.CommandText += "and fa.date >= @du ";

                        if (au.Date != DateTime.MinValue)
                            cmd.CommandText += "and fa.date <= date(@au) ";

                        cmd.CommandText += " )*/ sum(ffa.sous_total) from requisitions as r  ";
                    }
                    else
                        cmd.CommandText = "select r.* from requisitions as r  ";

                    // The join chosen here must match the select built above: alias u exists only
                    // in seller mode, and aliases f and ffa exist only in supplier mode.
                    if (VendeurImportant)
                    {
                        cmd.CommandText += "join usager as u on u.Id = r.idvendeur ";
                    }
                    else if (FournisseurImportant)
                    {
                        // These date bounds sit in the ON clause of an inner join, so they limit
                        // which invoices are summed. A requisition whose supplier has no invoice
                        // in range yields no row. Grouping by requisition repeats the supplier
                        // total on each of its requisitions: a supplier with invoices of 100 and
                        // 50 shows 150 on every one of its requisitions.
                        cmd.CommandText += "join fournisseur_s as f join fournisseur_s_facture as ffa on f.idfournisseur = r.idfournisseur " +
                                           " and ffa.idfournisseur = f.idfournisseur ";

                        if (du.Date != DateTime.MinValue)
                            cmd.CommandText += "and ffa.date >= @du ";

                        if (au.Date != DateTime.MinValue)
                            cmd.CommandText += "and ffa.date <= date(@au) ";
                    }

                    // The always-true condition lets every optional filter below start with "and",
                    // whatever combination is active.
                    cmd.CommandText += "where 1=1 ";

                    if (idFournisseur > 0)
                        cmd.CommandText += "and r.idfournisseur = @idFournisseurService ";

                    // With idUsager 7 and equipe false, only requisitions whose idvendeur is 7 are
                    // kept.
                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and r.idvendeur = @idusager ";

                    // With idUsager 7 and equipe true, the list is the ids in equipes whose
                    // idVendeur is 7 plus 7 itself (added by the union all), so the user's own
                    // requisitions stay included. The non-short-circuit & gives the same result as
                    // && here, because both operands are plain bools.
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and r.idvendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and r.date_ouverture >= @du ";

                    // date(@au) with a DATE parameter makes the upper bound inclusive of the whole
                    // end day when date_ouverture is compared as a date.
                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and r.date_ouverture <= date(@au) ";

                    // f.idfournisseur is added to the group by only in supplier mode; in the
                    // other two modes the alias f is never joined.
                    cmd.CommandText += "group by r.idrequisitions " + (!VendeurImportant && FournisseurImportant ? ", f.idfournisseur " : "");

                    // The connection is opened only after the full SQL text is assembled; all the
                    // string building above runs without a database round trip.
                    uneConnexion.MySqlCommande.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Requisitions> lst = new List<Requisitions>();

                    while (reader.Read())
                    {
                        // Ordinals 0 to 27 are the requisitions columns in table order. Every read
                        // up to 27 has no IsDBNull check, so these columns are expected to hold
                        // values on every row.
                        Requisitions r = new Requisitions(reader.GetInt32(0), reader.GetInt32(1));
                        r.IdFournisseur = reader.GetInt32(2);
                        r.IdTransaction = reader.GetInt32(3);
                        r.IdAppelService = reader.GetInt32(4);
                        r.IdCommande = reader.GetInt32(5);
                        r.IdVendeur = reader.GetInt32(6);
                        r.DateOuverture = reader.GetDateTime(7);
                        r.DateFermeture = reader.GetDateTime(8);
                        // Statut and ModeDeRetour are stored as small integers and cast straight
                        // to their enums; an integer with no matching member still casts without
                        // error.
                        r.StatutDeLaRequisition = (Requisitions.Statut)reader.GetInt16(9);
                        r.NoCredit = reader.GetString(10);
                        r.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)reader.GetInt16(11);
                        r.NoRetour = reader.GetString(12);
                        r.FraisRetour = reader.GetDecimal(13);
                        r.FraisTransport = reader.GetDecimal(14);
                        r.TauxTaxe1 = reader.GetDecimal(15);
                        r.TauxTaxe2 = reader.GetDecimal(16);
                        // The two exemption flags are stored as smallint; Convert.ToBoolean turns
                        // any nonzero value into true.
                        r.Taxe1Exempter = Convert.ToBoolean(reader.GetInt16(17));
                        r.Taxe2Exempter = Convert.ToBoolean(reader.GetInt16(18));
                        r.Expedie1 = reader.GetString(19);
                        r.Expedie2 = reader.GetString(20);
                        r.Expedie3 = reader.GetString(21);
                        r.Expedie4 = reader.GetString(22);
                        r.Description = reader.GetString(23);
                        r.TransportPaye = reader.GetDecimal(24);
                        r.Transporteur = reader.GetString(25);
                        r.DateEnCours = reader.GetDateTime(26);
                        r.DateEnTransit = reader.GetDateTime(27);

                        // Ordinal 28 is the first column after r.*. In supplier mode it is
                        // f.numero and 29 is the invoice sum; in seller mode it is u.NomUsager.
                        if (FournisseurImportant)
                        {
                            r.NomFournisseur = reader.GetString(28);
                            // The sum is NULL when every matched invoice subtotal is NULL, and
                            // then SousTotal is set to 0 rather than left unset.
                            if (!reader.IsDBNull(29))
                                r.SousTotal = reader.GetDouble(29);
                            else
                                r.SousTotal = 0;
                        }
                        else if(VendeurImportant)
                        {
                            r.NomVendeur = reader.GetString(28);
                        }

                        lst.Add(r);
                    }

                    uneConnexion.MySqlCommande.Connection.Close();
                    // Clearing the parameters after the connection closes keeps the command from
                    // carrying @du, @au or the id parameters into any later use of the same
                    // MySqlCommande.
                    cmd.Parameters.Clear();

                    return lst;
                }
            }


            /// <summary>
            /// Returns credit-note detail for the dashboard. The two halves of the union all differ
            /// only in their Type literal (0 or 1) and in the trailing GROUP BY, which MySQL
            /// applies to the second SELECT alone. Type 0 rows are one per negative detail line;
            /// Type 1 rows are one per credit invoice, with the line columns taken from one of its
            /// lines.
            /// </summary>
            public List<CRM.Dashboard.NoteCredit> GetLstNotesCreditPourTableauDeBord()
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;

                    // Langue.IsAnglais() picks the English or French category description column
                    // when the text is built. The line amount is quantity times the price less its
                    // discount, cast to DECIMAL(10,2), then made positive by abs. For example,
                    // quantity -2, price 10.00 and discount 0.10 give 10.00 - 1.00 = 9.00, then
                    // -18.00, then 18.00.
                    cmd.CommandText = "SELECT " +
                                "	fa.idtransactions_facture, " +
                                "    fa.date, " +
                                (Langue.IsAnglais() ? "cat.descriptionan" : "cat.descriptionfr") + ", " +
                                "    u.NomUsager, " +
                                "    abs(fa.sous_total), " +
                                "    concat(ifnull(c.prenom,''), ' ' , c.nom), " +
                                "    abs(IFNULL(CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix * IFNULL(dtl.escompte, 0)) " +
                                "                    AS DECIMAL (10 , 2 )) " +
                                "                AS DECIMAL (10 , 2 )), " +
                                "            0)),0 Type " +
                                "FROM " +
                                "    transactions_facture AS fa " +
                                "        JOIN " +
                                "    transactions AS t ON t.idtransactions = fa.idtransaction " +
                                "        left JOIN " +
                                "    transactions_detail AS dtl ON dtl.idfacture = fa.idtransactions_facture " +
                                "        AND IFNULL(CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix * IFNULL(dtl.escompte, 0)) " +
                                "                    AS DECIMAL (10 , 2 )) " +
                                "                AS DECIMAL (10 , 2 )), " +
                                "            0) < 0 " +
                                "        JOIN " +
                                "    produit AS p ON p.Id = dtl.idproduit " +
                                "        JOIN " +
                                "    categories AS cat ON cat.idcategories = p.CategorieProduit " +
                                "    join client_s as c on c.idclient = t.idclient " +
                                "    join usager as u on u.Id = t.idusager_vendeur " +
                                "WHERE " +
                                "    fa.sous_total < 0 and fa.date != '0001-01-01' " +
                    "        union all     " +
                                "SELECT " +
                                "	fa.idtransactions_facture, " +
                                "    fa.date, " +
                                (Langue.IsAnglais() ? "cat.descriptionan" : "cat.descriptionfr") + ", " +
                                "    u.NomUsager, " +
                                "    abs(fa.sous_total), " +
                                "    concat(ifnull(c.prenom,''), ' ' , c.nom), " +
                                "    abs(IFNULL(CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix * IFNULL(dtl.escompte, 0)) " +
                                "                    AS DECIMAL (10 , 2 )) " +
                                "                AS DECIMAL (10 , 2 )), " +
                                "            0)),1 Type " +
                                "FROM " +
                                "    transactions_facture AS fa " +
                                "        JOIN " +
                                "    transactions AS t ON t.idtransactions = fa.idtransaction " +
                                "        left JOIN " +
                                "    transactions_detail AS dtl ON dtl.idfacture = fa.idtransactions_facture " +
                                "        AND IFNULL(CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix * IFNULL(dtl.escompte, 0)) " +
                                "                    AS DECIMAL (10 , 2 )) " +
                                "                AS DECIMAL (10 , 2 )), " +
                                "            0) < 0 " +
                                "        JOIN " +
                                "    produit AS p ON p.Id = dtl.idproduit " +
                                "        JOIN " +
                                "    categories AS cat ON cat.idcategories = p.CategorieProduit " +
                                "    join client_s as c on c.idclient = t.idclient " +
                                "    join usager as u on u.Id = t.idusager_vendeur " +
                                "WHERE " +
                                "    fa.sous_total < 0 and fa.date != '0001-01-01' " +
                                "    group by fa.idtransactions_facture  ";

                    uneConnexion.MySqlCommande.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<CRM.Dashboard.NoteCredit> lst = new List<CRM.Dashboard.NoteCredit>();

                    while (reader.Read())
                    {
                        // The constructor receives the columns out of select order: id 0, client
                        // name 5, seller 3, date 1, category 2, invoice total 4, line amount 6,
                        // then Type 7 read as Int16.
                        lst.Add(new CRM.Dashboard.NoteCredit(reader.GetInt32(0), reader.GetString(5), reader.GetString(3), reader.GetDateTime(1), reader.GetString(2), reader.GetDecimal(4), reader.GetDecimal(6), reader.GetInt16(7)));
                    }

                    uneConnexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            /// Returns credit invoices (sous_total below zero) for the dashboard table.
            /// vendeurImportant groups them by seller and adds the seller name, total and count.
            /// CategorieImportant, checked second, groups them by product category and adds the
            /// category name and a negative line amount. The client, seller, team, transaction and
            /// date filters follow the same set-or-skip rules as the requisition query.
            /// </summary>
            public List<Transaction.Facture> GetLstFacturesPourTableau(int idClient, int idTransac, int idUsager, DateTime du, DateTime au, bool equipe, bool vendeurImportant, bool CategorieImportant)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;

                    if (idUsager > 0)
                        cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;

                    if (idClient > 0)
                        cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;

                    if (idTransac > 0)
                        cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                    if (du.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;

                    if (au.Date != DateTime.MinValue)
                        cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    // The select chosen here already ends with "where fa.sous_total < 0", so every
                    // filter appended below begins with "and".
                    if (vendeurImportant)
                    {
                        // Grouping by u.Id means the fa.* columns come from one arbitrary invoice
                        // of each seller, while columns 17 and 18 hold that seller's total and
                        // count of credit notes.
                        cmd.CommandText = "select fa.*,u.NomUsager, sum(fa.sous_total),count(*) from transactions_facture as fa join transactions as t on t.idtransactions = fa.idtransaction join usager as u on u.Id = t.idusager_vendeur where fa.sous_total < 0 ";
                    }else if (CategorieImportant)
                    {
                        // The inner join on transactions_detail keeps only lines whose discounted
                        // amount is below zero. An invoice without such a line is therefore left
                        // out of this mode entirely, and grouping by cat.idcategories returns one
                        // row per category.
                        cmd.CommandText = "select fa.*, " + (Langue.IsAnglais() ? "cat.descriptionan" : "cat.descriptionfr") + ",ifnull(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)),0) from transactions_facture as fa join transactions as t on t.idtransactions = fa.idtransaction join transactions_detail as dtl on dtl.idfacture = fa.idtransactions_facture and ifnull(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)),0) < 0 join produit as p on p.Id = dtl.idproduit join categories as cat on cat.idcategories = p.CategorieProduit where fa.sous_total < 0 ";
                    }

                    // Alias t is joined in both modes, so the client and seller filters can always
                    // refer to it.
                    if (idClient > 0)
                        cmd.CommandText += "and t.idclient = @idClient ";

                    if (idUsager > 0 && !equipe)
                        cmd.CommandText += "and  t.idusager_vendeur = @idusager ";

                    // This is the same team expansion as in the requisition query: the ids in
                    // equipes whose idVendeur is @idusager, plus @idusager itself.
                    if (idUsager > 0 & equipe)
                        cmd.CommandText += "and  t.idusager_vendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";

                    if (idTransac > 0)
                        cmd.CommandText += "and fa.idtransaction = @idTransac ";

                    if (du.Date != DateTime.MinValue)
                        cmd.CommandText += "and fa.date >= @du ";

                    if (au.Date != DateTime.MinValue)
                        cmd.CommandText += "and fa.date <= date(@au) ";

                    // The grouping is appended last, after every where condition, because GROUP BY
                    // must follow the WHERE clause.
                    if (vendeurImportant)
                        cmd.CommandText += "group by u.Id ";
                    else if (CategorieImportant)
                        cmd.CommandText += "group by cat.idcategories ";


                    uneConnexion.MySqlCommande.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction.Facture> lst = new List<Transaction.Facture>();

                    while (reader.Read())
                    {
                        string ban = null;
                        // Ordinals 3, 10, 12 and 13 of transactions_facture are the nullable ones.
                        // They are passed as null instead of being read, since the typed getters
                        // are not used on DBNull.
                        if(!reader.IsDBNull(3))
                            ban = reader.GetString(3);

                        string cre = null;
                        if (!reader.IsDBNull(10))
                            cre = reader.GetString(10);

                        bool? cin = null;
                        // Column 12 is a smallint flag; a non-null value becomes true for any
                        // nonzero number.
                        if (!reader.IsDBNull(12))
                            cin = Convert.ToBoolean(reader.GetInt16(12));

                        decimal? escompte = null;
                        if (!reader.IsDBNull(13))
                            escompte = reader.GetDecimal(13);

                        // fa.* takes ordinals 0 to 15 (idmultitransaction last); the added columns
                        // are read from 16 onward.
                        Transaction.Facture f = new Transaction.Facture(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), ban, reader.GetDateTime(4), reader.GetDecimal(5), reader.GetDecimal(6), reader.GetDecimal(7), reader.GetString(8), reader.GetString(9), cre, (Transaction.Facture.TypeDeFacture)reader.GetInt16(11), cin, escompte, reader.GetInt32(15));

                        if (vendeurImportant)
                        {
                            // In seller mode, 16 is the seller name, 17 the sum of that seller's
                            // credit subtotals read as a double, and 18 the count of rows in the
                            // group.
                            f.NomUsager = reader.GetString(16);
                            f.SousTotalVM = reader.GetDouble(17);
                            f.NbrNotesCredit = reader.GetInt32(18);
                        }else if (CategorieImportant)
                        {
                            // In category mode, 16 is the category description in the chosen
                            // language and 17 is the line amount computed in the select.
                            f.CategorieProduit = reader.GetString(16);
                            f.SousTotalVM = reader.GetDouble(17);
                        }

                        lst.Add(f);
                    }

                    uneConnexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }


            /// <summary>
            /// Looks up a single dashboard filter by name and dashboard type. It returns null when
            /// no row matches and reads only the first row when several match.
            /// </summary>
            public CRM.Dashboard.Filtre GetFiltreParNomEtType(string nom, CRM.Dashboard.Filtre.Menu type)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@nom", MySqlDbType.Int32).Value = nom;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;

                    cmd.CommandText = "select * from dashboard_filtres where nom  = @nom and type_dashboard = @type;";

                    uneConnexion.MySqlCommande.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    CRM.Dashboard.Filtre f = null;

                    // Column 4 is read with GetValue and cast to byte[], so it is expected to hold
                    // a binary value; columns 0 to 3 are the id, menu type, name and flag, in that
                    // order.
                    if (reader.Read())
                    {
                        f = new CRM.Dashboard.Filtre(reader.GetInt32(0), (CRM.Dashboard.Filtre.Menu)reader.GetInt16(1),
                                                                        reader.GetString(2), reader.GetBoolean(3), (byte[])reader.GetValue(4));
                    }

                    uneConnexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return f;
                }
            }

            /// <summary>
            /// Returns every saved filter of one dashboard type, built the same way as in
            /// GetFiltreParNomEtType. An empty list, not null, means there are none.
            /// </summary>
            public List<CRM.Dashboard.Filtre> GetLstFiltresParType(CRM.Dashboard.Filtre.Menu type)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;

                    cmd.CommandText = "select * from dashboard_filtres where type_dashboard = @type;";

                    uneConnexion.MySqlCommande.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<CRM.Dashboard.Filtre> lst = new List<CRM.Dashboard.Filtre>();

                    // Each row builds a new Filtre from the same five ordinals; a NULL in column 4
                    // would reach the byte[] cast unchanged.
                    while (reader.Read())
                    {
                        CRM.Dashboard.Filtre f = new CRM.Dashboard.Filtre(reader.GetInt32(0), (CRM.Dashboard.Filtre.Menu)reader.GetInt16(1),
                                                                        reader.GetString(2), reader.GetBoolean(3), (byte[])reader.GetValue(4));
                        lst.Add(f);
                    }
                    uneConnexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            /// Loads the single CRM settings row whose id is 1. database, address and pooling go
            /// straight to the Connexion constructor, so the same settings can be read from another
            /// database or server. It returns null when that row is missing.
            /// </summary>
            public CRM.ParametreCrm GetParametre(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion uneConnexion = new Connexion(database, address, pooling, 0, null, null))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    // The id is fixed at 1; parametres_crm is read as a one-row settings table.
                    cmd.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;

                    cmd.CommandText = "select * from parametres_crm where idparametres_crm = @idParam";

                    uneConnexion.MySqlCommande.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    CRM.ParametreCrm param = null;

                    if (reader.Read())
                    {
                        // The argument order does not follow the column order. Ordinal 5 is passed
                        // before 4, and 21 and 22 come right after 17, because 18 to 20 are
                        // nullable and are read separately below. Swapping any of these positions
                        // changes which setting receives which value.
                        param = new CRM.ParametreCrm(reader.GetInt32(0), reader.GetInt16(1), reader.GetInt32(2),
                                                     reader.GetInt16(3), reader.GetInt16(5), reader.GetInt16(4),
                                                     reader.GetInt16(6), reader.GetInt16(7), (Comptabilite.Client.Activite.Status)reader.GetInt32(8),
                                                     reader.GetInt32(9), reader.GetInt32(10), reader.GetInt32(11), (Comptabilite.Client.Activite.Status)reader.GetInt32(12),
                                                     reader.GetInt32(13), reader.GetInt32(14), reader.GetInt32(15), reader.GetInt32(16), reader.GetInt32(17),
                                                     reader.GetInt32(21), reader.GetInt32(22));
                        // DisqueDurPstFile is assigned only when column 18 holds a value;
                        // otherwise it keeps whatever the constructor gave it.
                        if (!reader.IsDBNull(18))                   
                            param.DisqueDurPstFile = reader.GetString(18);

                        // When column 19 is NULL, the interval property is left unset and
                        // intervalEstNull records that the stored value was missing.
                        if (!reader.IsDBNull(19))
                            param.IntervalTachePlanifiePstFile = (CRM.ParametreCrm.Interval)reader.GetInt16(19);
                        else
                            param.intervalEstNull = true;

                        // DernierRefreshPSTFile is assigned only when column 20 holds a value.
                        if (!reader.IsDBNull(20))
                            param.DernierRefreshPSTFile = reader.GetDateTime(20);

                    }

                    uneConnexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return param;
                }
            }
            /// <summary>
            /// Tells whether the user in Auth.Usager belongs to group 1 in usager_groupe. Any
            /// matching row gives true; the row's columns are never read.
            /// </summary>
            public bool UsagerResponsableCommande()
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    // Auth.Usager.Id is read at call time, so the result reflects whichever user
                    // is current at that moment.
                    cmd.Parameters.Add("@usager", MySqlDbType.Int32).Value = Auth.Usager.Id;

                    cmd.CommandText = "select * from usager_groupe where idusager = @usager and idGroupe = 1";

                    uneConnexion.MySqlCommande.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    bool estResponsable = false;

                    if (reader.Read())
                    {
                        estResponsable = true;                        
                    }

                    uneConnexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return estResponsable;
                }
            }
            /// <summary>
            /// Performs the same group-1 membership check as UsagerResponsableCommande, for any
            /// user id and for an optional database and address passed to Connexion.
            /// </summary>
            public bool UsagerEstResponsableCommande(int idusager, string database = null, string address = null)
            {
                using (Connexion uneConnexion = new Connexion(database, address, true, 0, null, null))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@usager", MySqlDbType.Int32).Value = idusager;

                    cmd.CommandText = "select * from usager_groupe where idusager = @usager and idGroupe = 1";

                    uneConnexion.MySqlCommande.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    bool estResponsable = false;

                    if (reader.Read())
                    {
                        estResponsable = true;                                         
                    }

                    uneConnexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return estResponsable;
                }
            }

          
        
            /// <summary>
            /// Returns transactions of type 1 or 2 that have no linked client activity of
            /// type_activite 1. Type 2 transactions qualify at any date. Type 1 transactions
            /// qualify only when their date falls within the last 14 days.
            /// </summary>
            public List<Transaction> GetLstTransactionsPourUpdate()
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;    

                    // The left join followed by "a.idactivite is null" keeps only transactions
                    // with no matching activity row. Inside if(), 1=1 makes the date test pass for
                    // type 2, so only type 1 is bounded by the window from now() minus 14 days to
                    // now().
                    cmd.CommandText = "select *  from transactions as t left join client_s_activite as a on a.idtransaction = t.idtransactions and a.type_activite = 1  where a.idactivite is null and(t.type_transaction = 1 or t.type_transaction = 2) and  if(t.type_transaction = 2, 1=1 , t.date_transaction between date_sub(now(), interval 14 day) and now() )  ; ";

                    uneConnexion.MySqlCommande.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Transaction> lst = new List<Transaction>();
                    while (reader.Read())
                    {
                        // select * returns the transactions columns first, so ordinals 0 to 24
                        // here are t's columns; the activity columns that follow are all NULL for
                        // the kept rows and are not read. Ordinal 4 is skipped in the constructor
                        // because it is nullable and is set below.
                        Transaction tr = new Transaction(reader.GetInt32(0),reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(5), (Transaction.TypeDeTransaction)reader.GetInt16(6), reader.GetDateTime(7));

                        if (!reader.IsDBNull(4))
                            tr.IdTypeVente = reader.GetInt32(4);

                        if (!reader.IsDBNull(8))
                            tr.DateRequise = reader.GetDateTime(8);

                        if (!reader.IsDBNull(9))
                            tr.StrFacture = reader.GetString(9);

                        if (!reader.IsDBNull(10))
                            tr.ExpedieA1 = reader.GetString(10);

                        if (!reader.IsDBNull(11))
                            tr.ExpedieA2 = reader.GetString(11);

                        if (!reader.IsDBNull(12))
                            tr.ExpedieA3 = reader.GetString(12);

                        if (!reader.IsDBNull(13))
                            tr.ExpedieA4 = reader.GetString(13);

                        if (!reader.IsDBNull(14))
                            tr.ExpediePar = reader.GetString(14);

                        if (!reader.IsDBNull(15))
                            tr.CommandeClient = reader.GetString(15);

                        // The three flags at 16 to 18 are smallints turned into booleans, with any
                        // nonzero value giving true; a NULL leaves the property at its constructor
                        // value.
                        if (!reader.IsDBNull(16))
                            tr.CueilletteImprime = Convert.ToBoolean(reader.GetInt16(16));

                        if (!reader.IsDBNull(17))
                            tr.TransportGere = Convert.ToBoolean(reader.GetInt16(17));

                        if (!reader.IsDBNull(18))
                            tr.ProfitSurTransport = Convert.ToBoolean(reader.GetInt16(18));

                        if (!reader.IsDBNull(19))
                            tr.IdProjetContracteur = reader.GetInt32(19);

                        if (!reader.IsDBNull(20))
                            tr.NbrePorte = reader.GetInt32(20);

                        if (!reader.IsDBNull(21))
                            tr.IdCommandeEnLigne = reader.GetInt32(21);

                        // IdRecevable at 22 and IdTaxeGroupe at 24 are read without an IsDBNull
                        // check, unlike their neighbours, so those columns are expected to hold a
                        // value on every returned row.
                        tr.IdRecevable = reader.GetInt32(22);

                        if (!reader.IsDBNull(23))
                            tr.IdTermePaiement = reader.GetInt32(23);

                        tr.IdTaxeGroupe = reader.GetInt32(24);

                        lst.Add(tr);
                    }
                    // No parameters were added to this command, so it closes the connection
                    // without clearing a parameter list.
                    uneConnexion.MySqlCommande.Connection.Close();

                    return lst;
                }
            }
        }


    }
}
