/*
 * Reads the order-request lines that still need purchasing work from MySQL and turns each result
 * row into a Transaction.ProduitACommander. The two search methods build their SQL by appending
 * text piece by piece. Each optional filter therefore adds both a parameter and a matching clause,
 * and each clause only works where it is appended. Each query is a UNION ALL of header rows (Type
 * 0, one per request that has at least one matching pending line) and detail rows (Type 1). Rows
 * are sorted by DateReq, Id and Type, so a header comes right before its own lines. The two PourBv
 * methods do the same for one transaction id without filters, and IsProduitACommander only tests
 * whether any pending, not-yet-ordered line exists.
 */
using System.Collections.Generic;

using MySqlConnector;



namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ProduitACommander
        {
            /// <summary>
            /// Returns untreated lines whose status is aCommander or qteConfirme. The result can be
            /// narrowed by a reference prefix, seller text, a product number prefix, description
            /// words, supplier text and a required-date string. A blank or whitespace filter is
            /// ignored completely: no parameter and no clause is added, so passing all nulls lists
            /// every pending line. database and address go straight to Connexion.
            /// </summary>
            public List<Transaction.ProduitACommander> GetLstProduitsACommander(string reference, string vendeur,
                string produit, string description, string fourn, string dateReq,
                string database = null, string address = null)
            {
                // The using block calls Dispose on the wrapper on every exit path, including an
                // exception thrown before the explicit Close below.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand MySqlCommande = connexion.MySqlCommande;

                    // Zero means no filter for each date part; the date parameters and SQL clauses
                    // are added only for values above zero.
                    int year = 0;
                    int month = 0;
                    int day = 0;

                    // Status codes are sent as parameters rather than written into the SQL text;
                    // @changement is compared with demande_de_modification to choose where the
                    // product number and description come from.
                    MySqlCommande.Parameters.Add("@aComm", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.aCommander;
                    MySqlCommande.Parameters.Add("@qteConf", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.qteConfirme;
                    MySqlCommande.Parameters.Add("@changement", MySqlDbType.Int16).Value = (int)Transaction.DemandeCommande.DemandeModification.changementProduit;

                    // Reference and product number match as prefixes (value%), while seller and
                    // supplier name match anywhere (%value%). Any % or _ in the caller's text is
                    // kept and acts as a LIKE wildcard.
                    if (!string.IsNullOrWhiteSpace(reference)) MySqlCommande.Parameters.Add("@ref", MySqlDbType.String).Value = $"{reference}%";
                    if (!string.IsNullOrWhiteSpace(vendeur)) MySqlCommande.Parameters.Add("@vendeur", MySqlDbType.String).Value = $"%{vendeur}%";
                    if (!string.IsNullOrWhiteSpace(produit)) MySqlCommande.Parameters.Add("@prod", MySqlDbType.String).Value = $"{produit}%";
                    // Supplier text gets two parameters: @noFourn matches the supplier number as a
                    // prefix and @fourn matches the name anywhere, and the supplier join ORs them.
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        MySqlCommande.Parameters.Add("@noFourn", MySqlDbType.String).Value = $"{fourn}%";
                        MySqlCommande.Parameters.Add("@fourn", MySqlDbType.String).Value = $"%{fourn}%";
                    }
                    // dateReq is read as digits: eight characters give year, month and day, six
                    // give year and month, and four give only the year. Lengths 5, 7 or more than
                    // 8 match no branch, so no date filter is added.
                    if (!string.IsNullOrWhiteSpace(dateReq) && dateReq.Length >= 4)
                    {
                        // A FormatException stops parsing at the part that failed but keeps the
                        // parts already converted. An eight-character value whose month characters
                        // are not digits still filters by year, and one whose first four
                        // characters are not digits filters by nothing.
                        try
                        {
                            if (dateReq.Length == 8)
                            {
                                year = System.Convert.ToInt32(dateReq.Substring(0, 4));
                                month = System.Convert.ToInt32(dateReq.Substring(4, 2));
                                day = System.Convert.ToInt32(dateReq.Substring(6, 2));
                            }
                            else if (dateReq.Length == 6)
                            {
                                year = System.Convert.ToInt32(dateReq.Substring(0, 4));
                                month = System.Convert.ToInt32(dateReq.Substring(4, 2));
                            }
                            else if (dateReq.Length == 4) year = System.Convert.ToInt32(dateReq);
                        }
                        catch (System.FormatException)
                        {
                        }

                        // A part parsed as zero or less, such as a month written 00, adds no
                        // parameter, which keeps it in step with the same > 0 checks that add the
                        // SQL clauses further down.
                        if (year > 0) MySqlCommande.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (month > 0) MySqlCommande.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0) MySqlCommande.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }

                    // First union branch: one header row per request. Constant columns pad it to
                    // the same 18 columns as the detail branch, because UNION ALL needs equal
                    // counts and the reader reads by position. Type is 0 here.
                    MySqlCommande.CommandText = "select c.idtransactions_commande Id, 0, t.reference, concat(u.prenom, ' ', u.nom), ifnull(c.commentaire, ''), '', '', 0, " +
                        "'', c.date_requise DateReq, 0, '', 0, c.demande_de_modification, '', '', 0, 0 Type " +
                        "from transactions_commande as c join transactions as t on t.idtransactions = c.idtransaction ";

                    // Appended right after the ON condition of the transactions join, so it
                    // extends that inner join and drops requests whose reference does not match;
                    // it must stay before the next join.
                    if (!string.IsNullOrWhiteSpace(reference)) MySqlCommande.CommandText += "and t.reference like @ref ";

                    MySqlCommande.CommandText += "join usager as u on u.id = t.idusager_vendeur ";

                    // Extends the ON condition of the usager join; the seller text may match the
                    // login name, the full name as built in column 3, or the seller number.
                    if (!string.IsNullOrWhiteSpace(vendeur)) MySqlCommande.CommandText += "and (u.nomusager like @vendeur or concat(u.prenom, ' ', u.nom) like @vendeur or u.novendeur like @vendeur) ";

                    // The header is kept only if this correlated subquery counts at least one
                    // untreated line of the request with a pending status that also passes the
                    // product, description and supplier filters, so a header never appears without
                    // matching lines.
                    MySqlCommande.CommandText += "where (select count(dtl.idtransactions_commande) from transactions_commande_detail as dtl ";

                    // transactions_detail is joined only when a filter reads from it; every clause
                    // appended below inside this subquery refers to the dtlTransac alias, so this
                    // join has to come first.
                    if ((!string.IsNullOrWhiteSpace(produit) || !string.IsNullOrWhiteSpace(description)) || !string.IsNullOrWhiteSpace(fourn))
                        MySqlCommande.CommandText += "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction ";

                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        // Description is split on spaces and each word must appear in
                        // dtlTransac.description. For example, "vis inox" adds @desc0 = %vis% and
                        // @desc1 = %inox%, both ANDed into the join condition. The parameters are
                        // created only here and reused by the detail branch.
                        string[] desc = description.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < desc.Length; i++)
                        {
                            MySqlCommande.Parameters.Add($"@desc{i}", MySqlDbType.String).Value = $"%{desc[i]}%";
                            MySqlCommande.CommandText += $"and dtlTransac.description like @desc{i} ";
                        }
                    }

                    // Supplier and product are inner joins here, so a line without a matching
                    // supplier or product number is not counted.
                    if (!string.IsNullOrWhiteSpace(fourn)) MySqlCommande.CommandText += "join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur and (f.numero like @noFourn or f.nom like @fourn) ";
                    if (!string.IsNullOrWhiteSpace(produit)) MySqlCommande.CommandText += "join produit as p on p.id = dtlTransac.idproduit and p.numero like @prod ";

                    // Closes the subquery; traite = 0 keeps only lines not yet handled, and only
                    // headers with a count above zero survive.
                    MySqlCommande.CommandText += "where dtl.idtransactions_commande = c.idtransactions_commande and dtl.traite = 0 and (dtl.statut = @aComm or dtl.statut = @qteConf)) > 0 ";

                    // These date filters go on the outer WHERE of the header branch and compare
                    // year, month and day of date_requise separately.
                    if (year > 0) MySqlCommande.CommandText += "and year(c.date_requise) = @year ";
                    if (month > 0) MySqlCommande.CommandText += "and month(c.date_requise) = @month ";
                    if (day > 0) MySqlCommande.CommandText += "and day(c.date_requise) = @day ";

                    // Second branch: one row per pending line, with Type 1. When the request's
                    // demande_de_modification equals changementProduit, the product number comes
                    // from p2 and the description from description_produit_changement; otherwise
                    // they come from p and the transaction line. Most optional values are wrapped
                    // in ifnull so an empty left join yields '' or 0.
                    MySqlCommande.CommandText += "union all " +
                        "select dtl.idtransactions_commande Id, dtl.idlignetransaction, t.reference, concat(u.prenom, ' ', u.nom), ifnull(dtl.instruction, ''), if (c.demande_de_modification = @changement, ifnull(p2.numero, ''), ifnull(p.numero, '')), " +
                        "if (c.demande_de_modification = @changement, dtl.description_produit_changement, dtlTransac.description), dtl.quantite, ifnull(um.codefr, ''), c.date_requise DateReq, dtl.statut, ifnull(f.nom, ''), ifnull(p.categorieproduit,0), c.demande_de_modification, ifnull(comm.nocommande,''), ifnull(f.numero, ''), ifnull(dtlComm.qtecommande,0), 1 Type " +
                        "from transactions_commande_detail as dtl join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande ";

                    // Here the date filters extend the ON condition of the transactions_commande
                    // inner join, so lines of requests with another required date are dropped.
                    if (year > 0) MySqlCommande.CommandText += "and year(c.date_requise) = @year ";
                    if (month > 0) MySqlCommande.CommandText += "and month(c.date_requise) = @month ";
                    if (day > 0) MySqlCommande.CommandText += "and day(c.date_requise) = @day ";

                    MySqlCommande.CommandText += "join transactions as t on t.idtransactions = c.idtransaction ";

                    // Same reference filter as in the header branch, attached to this branch's
                    // transactions join.
                    if (!string.IsNullOrWhiteSpace(reference)) MySqlCommande.CommandText += "and t.reference like @ref ";

                    MySqlCommande.CommandText += "join usager as u on u.id = t.idusager_vendeur ";

                    if (!string.IsNullOrWhiteSpace(vendeur)) MySqlCommande.CommandText += "and (u.nomusager like @vendeur or concat(u.prenom, ' ', u.nom) like @vendeur or u.novendeur like @vendeur) ";

                    // In this branch transactions_detail is always joined, because its columns are
                    // selected.
                    MySqlCommande.CommandText += "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction ";

                    // Only the clause text is appended here. @desc0, @desc1 and so on were added
                    // in the header branch, and the same split gives the same words in the same
                    // order, so both branches filter by the same words.
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        string[] desc = description.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < desc.Length; i++)
                        {
                            MySqlCommande.CommandText += $"and dtlTransac.description like @desc{i} ";
                        }
                    }

                    // With a product filter the join is inner and filters; without one, a left
                    // join keeps lines that have no product, whose number then falls back to ''.
                    if (!string.IsNullOrWhiteSpace(produit)) MySqlCommande.CommandText += "join produit as p on p.id = dtlTransac.idproduit and p.numero like @prod ";
                    else MySqlCommande.CommandText += "left join produit as p on p.id = dtlTransac.idproduit ";

                    // Same choice for the supplier: inner join when filtering, otherwise a left
                    // join with an empty name for lines that have no supplier.
                    if (!string.IsNullOrWhiteSpace(fourn)) MySqlCommande.CommandText += "join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur and (f.numero like @noFourn or f.nom like @fourn) ";
                    else MySqlCommande.CommandText += "left join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur ";


                    // detail_commande is matched on sequence_bv = idlignetransaction to show the
                    // order number and ordered quantity; lines not on an order get '' and 0. ORDER
                    // BY sorts the whole union by date, then request Id, then Type 0 before 1.
                    MySqlCommande.CommandText += "left join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
                        "left join detail_commande as dtlComm on dtlComm.sequence_bv = dtl.idlignetransaction " +
                        "left join commande as comm on comm.id = dtlComm.idcommande " +
                        "left join produit as p2 on p2.id = dtl.idproduit_changement " +
                        "where dtl.traite = 0 and (dtl.statut = @aComm or dtl.statut = @qteConf) " +
                        "order by DateReq, Id, Type;";


                    // The connection is opened only after the command text and every parameter are
                    // final.
                    MySqlCommande.Connection.Open();
                    MySqlDataReader Result = MySqlCommande.ExecuteReader();
                    List<Transaction.ProduitACommander> Entite = new List<Transaction.ProduitACommander>();

                    // Columns are read by position in SELECT order. Index 2 (reference) is read as
                    // an integer and converted to text, and status and Type are read as Int16 and
                    // cast to their enums. Header rows receive the padding values from the first
                    // branch.
                    while (Result.Read())
                    {
                        Transaction.ProduitACommander transacLignCom = new Transaction.ProduitACommander(Result.GetInt32(0), Result.GetInt32(1), System.Convert.ToString(Result.GetInt32(2)),
                            Result.GetString(3), Result.GetString(4), Result.GetString(5), Result.GetString(6), Result.GetDecimal(7), Result.GetString(8), Result.GetDateTime(9),
                            (Transaction.Detail.Statut)Result.GetInt16(10), Result.GetString(11), Result.GetInt32(12), (Transaction.ProduitACommander.TypeLigne)Result.GetInt16(17));

                        // Modification request, order number, supplier number and ordered quantity
                        // are not constructor arguments and are set from columns 13 to 16.
                        transacLignCom.DemandeDeModification = (Transaction.DemandeCommande.DemandeModification)Result.GetInt16(13);
                        transacLignCom.NumeroCommande = Result.GetString(14);
                        transacLignCom.NumeroFournisseur = Result.GetString(15);
                        transacLignCom.QuantiteCommander = Result.GetDecimal(16);

                        Entite.Add(transacLignCom);
                    }

                    MySqlCommande.Connection.Close();
                    return Entite;
                }
            }

            /// <summary>
            /// Same search as GetLstProduitsACommander, but for untreated lines whose status is
            /// aReserveChezFournisseur. The SELECT has 14 columns: there is no modification
            /// request, order number, supplier number or ordered quantity, and Type sits at index
            /// 13. Filters, date parsing and clause order work the same way.
            /// </summary>
            public List<Transaction.ProduitACommander> GetLstProduitsAReserveChezFourn(string reference, string vendeur,
                string produit, string description, string fourn, string dateReq,
                string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand MySqlCommande = connexion.MySqlCommande;

                    int year = 0;
                    int month = 0;
                    int day = 0;

                    // The single status parameter is used by both the header subquery and the
                    // detail branch.
                    MySqlCommande.Parameters.Add("@aRes", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.aReserveChezFournisseur;

                    if (!string.IsNullOrWhiteSpace(reference)) MySqlCommande.Parameters.Add("@ref", MySqlDbType.String).Value = $"{reference}%";
                    if (!string.IsNullOrWhiteSpace(vendeur)) MySqlCommande.Parameters.Add("@vendeur", MySqlDbType.String).Value = $"%{vendeur}%";
                    if (!string.IsNullOrWhiteSpace(produit)) MySqlCommande.Parameters.Add("@prod", MySqlDbType.String).Value = $"{produit}%";
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        MySqlCommande.Parameters.Add("@noFourn", MySqlDbType.String).Value = $"{fourn}%";
                        MySqlCommande.Parameters.Add("@fourn", MySqlDbType.String).Value = $"%{fourn}%";
                    }
                    if (!string.IsNullOrWhiteSpace(dateReq) && dateReq.Length >= 4)
                    {
                        try
                        {
                            if (dateReq.Length == 8)
                            {
                                year = System.Convert.ToInt32(dateReq.Substring(0, 4));
                                month = System.Convert.ToInt32(dateReq.Substring(4, 2));
                                day = System.Convert.ToInt32(dateReq.Substring(6, 2));
                            }
                            else if (dateReq.Length == 6)
                            {
                                year = System.Convert.ToInt32(dateReq.Substring(0, 4));
                                month = System.Convert.ToInt32(dateReq.Substring(4, 2));
                            }
                            else if (dateReq.Length == 4) year = System.Convert.ToInt32(dateReq);
                        }
                        catch (System.FormatException)
                        {
                        }

                        if (year > 0) MySqlCommande.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (month > 0) MySqlCommande.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0) MySqlCommande.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }

                    // Header branch padded to 14 columns so it lines up with the detail branch.
                    MySqlCommande.CommandText = "select c.idtransactions_commande Id, 0, t.reference, concat(u.prenom, ' ', u.nom), ifnull(c.commentaire, ''), '', '', 0, " +
                        "'', c.date_requise DateReq, 0, '', 0, 0 Type " +
                        "from transactions_commande as c join transactions as t on t.idtransactions = c.idtransaction ";

                    if (!string.IsNullOrWhiteSpace(reference)) MySqlCommande.CommandText += "and t.reference like @ref ";

                    MySqlCommande.CommandText += "join usager as u on u.id = t.idusager_vendeur ";

                    if (!string.IsNullOrWhiteSpace(vendeur)) MySqlCommande.CommandText += "and (u.nomusager like @vendeur or concat(u.prenom, ' ', u.nom) like @vendeur or u.novendeur like @vendeur) ";

                    MySqlCommande.CommandText += "where (select count(dtl.idtransactions_commande) from transactions_commande_detail as dtl ";

                    if ((!string.IsNullOrWhiteSpace(produit) || !string.IsNullOrWhiteSpace(description)) || !string.IsNullOrWhiteSpace(fourn))
                        MySqlCommande.CommandText += "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction ";

                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        string[] desc = description.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < desc.Length; i++)
                        {
                            // The parameters are created once here and reused by the detail branch
                            // below.
                            MySqlCommande.Parameters.Add($"@desc{i}", MySqlDbType.String).Value = $"%{desc[i]}%";
                            MySqlCommande.CommandText += $"and dtlTransac.description like @desc{i} ";
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(fourn)) MySqlCommande.CommandText += "join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur and (f.numero like @noFourn or f.nom like @fourn) ";
                    if (!string.IsNullOrWhiteSpace(produit)) MySqlCommande.CommandText += "join produit as p on p.id = dtlTransac.idproduit and p.numero like @prod ";

                    // A header needs at least one untreated line reserved at the supplier that
                    // passes the line filters.
                    MySqlCommande.CommandText += "where dtl.idtransactions_commande = c.idtransactions_commande and dtl.traite = 0 and dtl.statut = @aRes) > 0 ";

                    if (year > 0) MySqlCommande.CommandText += "and year(c.date_requise) = @year ";
                    if (month > 0) MySqlCommande.CommandText += "and month(c.date_requise) = @month ";
                    if (day > 0) MySqlCommande.CommandText += "and day(c.date_requise) = @day ";

                    // Detail rows take the product number and description directly from the
                    // transaction line; there is no replacement-product case.
                    MySqlCommande.CommandText += "union all " +
                        "select dtl.idtransactions_commande Id, dtl.idlignetransaction, t.reference, concat(u.prenom, ' ', u.nom), ifnull(dtl.instruction, ''), " +
                        "ifnull(p.numero, ''), dtlTransac.description, dtl.quantite, ifnull(um.codefr, ''), c.date_requise DateReq, dtl.statut, ifnull(f.nom, ''), ifnull(p.categorieproduit,0), 1 Type " +
                        "from transactions_commande_detail as dtl join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande ";

                    // As in the first method, these extend the ON condition of the
                    // transactions_commande join.
                    if (year > 0) MySqlCommande.CommandText += "and year(c.date_requise) = @year ";
                    if (month > 0) MySqlCommande.CommandText += "and month(c.date_requise) = @month ";
                    if (day > 0) MySqlCommande.CommandText += "and day(c.date_requise) = @day ";

                    MySqlCommande.CommandText += "join transactions as t on t.idtransactions = c.idtransaction ";

                    if (!string.IsNullOrWhiteSpace(reference)) MySqlCommande.CommandText += "and t.reference like @ref ";

                    MySqlCommande.CommandText += "join usager as u on u.id = t.idusager_vendeur ";

                    if (!string.IsNullOrWhiteSpace(vendeur)) MySqlCommande.CommandText += "and (u.nomusager like @vendeur or concat(u.prenom, ' ', u.nom) like @vendeur or u.novendeur like @vendeur) ";

                    MySqlCommande.CommandText += "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction ";

                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        string[] desc = description.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < desc.Length; i++)
                        {
                            // Reuses the @desc parameters created in the header branch.
                            MySqlCommande.CommandText += $"and dtlTransac.description like @desc{i} ";
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(produit)) MySqlCommande.CommandText += "join produit as p on p.id = dtlTransac.idproduit and p.numero like @prod ";
                    else MySqlCommande.CommandText += "left join produit as p on p.id = dtlTransac.idproduit ";


                    if (!string.IsNullOrWhiteSpace(fourn)) MySqlCommande.CommandText += "join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur and (f.numero like @noFourn or f.nom like @fourn) ";
                    else MySqlCommande.CommandText += "left join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur ";

                    // No order tables are joined here, so no order number or ordered quantity is
                    // returned.
                    MySqlCommande.CommandText += "left join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
                        "where dtl.traite = 0 and dtl.statut = @aRes " +
                        "order by DateReq, Id, Type;";

                    MySqlCommande.Connection.Open();
                    MySqlDataReader Result = MySqlCommande.ExecuteReader();
                    List<Transaction.ProduitACommander> Entite = new List<Transaction.ProduitACommander>();

                    while (Result.Read())
                    {
                        // Type is read from column 13, the last column of this layout.
                        Entite.Add(new Transaction.ProduitACommander(Result.GetInt32(0), Result.GetInt32(1), System.Convert.ToString(Result.GetInt32(2)),
                            Result.GetString(3), Result.GetString(4), Result.GetString(5), Result.GetString(6), Result.GetDecimal(7), Result.GetString(8), Result.GetDateTime(9),
                            (Transaction.Detail.Statut)Result.GetInt16(10), Result.GetString(11), Result.GetInt32(12), (Transaction.ProduitACommander.TypeLigne)Result.GetInt16(13)));
                    }

                    MySqlCommande.Connection.Close();
                    return Entite;
                }
            }

            /// <summary>
            /// Lists the untreated aCommander or qteConfirme lines of one transaction, each group
            /// under its request header, without search filters. This layout has 13 columns, with
            /// the request date and line number in place of reference and seller.
            /// </summary>
            public List<Transaction.ProduitACommander> GetLstProduitsACommanderPourBv(int idTransac)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand MySqlCommande = connexion.MySqlCommande;

                    MySqlCommande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    MySqlCommande.Parameters.Add("@aComm", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.aCommander;
                    MySqlCommande.Parameters.Add("@qteConf", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.qteConfirme;

                    // Header rows carry the request date c.date and Ligne 0, while detail rows
                    // carry the constant '0001-01-01' and the transaction line number. Sorting by
                    // Ligne last orders each request's lines by their line on the transaction.
                    MySqlCommande.CommandText = "select c.idtransactions_commande Id, 0, c.date, ifnull(c.commentaire, ''), " +
                        "c.date_requise dateReq, 0 Ligne, '', '', 0, '', 0, '', 0 Type " +
                        "from transactions_commande as c where c.idtransaction = @idTransac " +
                        "and (select count(dtl.idtransactions_commande) from transactions_commande_detail as dtl where dtl.idtransactions_commande = c.idtransactions_commande " +
                        "and dtl.traite = 0 and (dtl.statut = @aComm or dtl.statut = @qteConf)) > 0 " +
                        "union all " +
                        "select dtl.idtransactions_commande as Id, dtl.idlignetransaction, '0001-01-01', ifnull(dtl.instruction, ''), c.date_requise dateReq, dtlTransac.ligne Ligne, " +
                        "ifnull(p.numero, ''), dtlTransac.description, dtl.quantite, ifnull(um.codefr, ''), dtl.statut, ifnull(f.nom, ''), 1 Type " +
                        "from transactions_commande_detail as dtl join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande and c.idtransaction = @idTransac " +
                        "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                        "left join produit as p on p.id = dtlTransac.idproduit left join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur " +
                        "left join unite_vente as um on um.id = dtlTransac.idunite_mesure where dtl.traite = 0 and (dtl.statut = @aComm or dtl.statut = @qteConf) " +
                        "order by DateReq, Id, Type, Ligne;";

                    MySqlCommande.Connection.Open();
                    MySqlDataReader Result = MySqlCommande.ExecuteReader();
                    List<Transaction.ProduitACommander> Entite = new List<Transaction.ProduitACommander>();

                    while (Result.Read())
                    {
                        // Columns 2 and 4 are read as dates and column 5 as the line number,
                        // matching the constructor overload that takes them.
                        Entite.Add(new Transaction.ProduitACommander(Result.GetInt32(0), Result.GetInt32(1), Result.GetDateTime(2),
                            Result.GetString(3), Result.GetDateTime(4), Result.GetInt32(5), Result.GetString(6), Result.GetString(7), Result.GetDecimal(8), Result.GetString(9),
                            (Transaction.Detail.Statut)Result.GetInt16(10), Result.GetString(11), (Transaction.ProduitACommander.TypeLigne)Result.GetInt16(12)));
                    }

                    MySqlCommande.Connection.Close();
                    return Entite;
                }
            }

            /// <summary>
            /// Same as GetLstProduitsACommanderPourBv, but for untreated lines whose status is
            /// aReserveChezFournisseur.
            /// </summary>
            public List<Transaction.ProduitACommander> GetLstProduitsAResChezFournPourBv(int idTransac)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand MySqlCommande = connexion.MySqlCommande;

                    MySqlCommande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    MySqlCommande.Parameters.Add("@aRes", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.aReserveChezFournisseur;

                    // Same 13-column layout as the aCommander version, so rows are read the same
                    // way below.
                    MySqlCommande.CommandText = "select c.idtransactions_commande Id, 0, c.date, ifnull(c.commentaire, ''), " +
                        "c.date_requise dateReq, 0 Ligne, '', '', 0, '', 0, '', 0 Type " +
                        "from transactions_commande as c where c.idtransaction = @idTransac " +
                        "and (select count(dtl.idtransactions_commande) from transactions_commande_detail as dtl where dtl.idtransactions_commande = c.idtransactions_commande " +
                        "and dtl.traite = 0 and dtl.statut = @aRes) > 0 " +
                        "union all " +
                        "select dtl.idtransactions_commande as Id, dtl.idlignetransaction, '0001-01-01', ifnull(dtl.instruction, ''), c.date_requise dateReq, dtlTransac.ligne Ligne, " +
                        "ifnull(p.numero, ''), dtlTransac.description, dtl.quantite, ifnull(um.codefr, ''), dtl.statut, ifnull(f.nom, ''), 1 Type " +
                        "from transactions_commande_detail as dtl join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande and c.idtransaction = @idTransac " +
                        "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                        "left join produit as p on p.id = dtlTransac.idproduit left join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur " +
                        "left join unite_vente as um on um.id = dtlTransac.idunite_mesure where dtl.traite = 0 and dtl.statut = @aRes " +
                        "order by DateReq, Id, Type, Ligne;";

                    MySqlCommande.Connection.Open();
                    MySqlDataReader Result = MySqlCommande.ExecuteReader();
                    List<Transaction.ProduitACommander> Entite = new List<Transaction.ProduitACommander>();

                    while (Result.Read())
                    {
                        Entite.Add(new Transaction.ProduitACommander(Result.GetInt32(0), Result.GetInt32(1), Result.GetDateTime(2),
                            Result.GetString(3), Result.GetDateTime(4), Result.GetInt32(5), Result.GetString(6), Result.GetString(7), Result.GetDecimal(8), Result.GetString(9),
                            (Transaction.Detail.Statut)Result.GetInt16(10), Result.GetString(11), (Transaction.ProduitACommander.TypeLigne)Result.GetInt16(12)));
                    }

                    MySqlCommande.Connection.Close();
                    return Entite;
                }
            }

            /// <summary>
            /// Returns true when at least one untreated line has status aCommander, qteConfirme or
            /// aReserveChezFournisseur and no detail_commande row refers to it. Only the existence
            /// of a row matters; the selected Id is never read.
            /// </summary>
            public bool IsProduitACommander(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand MySqlCommande = connexion.MySqlCommande;
                    MySqlCommande.Parameters.Add("@aComm", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.aCommander;
                    MySqlCommande.Parameters.Add("@qteConf", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.qteConfirme;
                    MySqlCommande.Parameters.Add("@aRes", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.aReserveChezFournisseur;

                    // The left join combined with sequence_bv is null keeps only lines with no
                    // matching detail_commande row. In MySQL a LIMIT after the last UNION member
                    // applies to the whole union, so at most one row comes back.
                    MySqlCommande.CommandText = "select c.idtransactions_commande Id from transactions_commande as c where (select count(dtl.idtransactions_commande) from transactions_commande_detail as dtl " +
                        "left join detail_commande as dtlComm on dtlComm.sequence_bv = dtl.idlignetransaction where dtl.idtransactions_commande = c.idtransactions_commande " +
                        "and dtl.traite = 0 and dtlComm.sequence_bv is null and(dtl.statut = @aComm or dtl.statut = @qteConf or dtl.statut = @aRes)) > 0 " +
                        "union all select dtl.idtransactions_commande Id from transactions_commande_detail as dtl left join detail_commande as dtlComm on dtlComm.sequence_bv = dtl.idlignetransaction " +
                        "where dtl.traite = 0 and dtlComm.sequence_bv is null and(dtl.statut = @aComm or dtl.statut = @qteConf or dtl.statut = @aRes) limit 1;";

                    MySqlCommande.Connection.Open();
                    MySqlDataReader Result = MySqlCommande.ExecuteReader();
                    // HasRows is taken before the connection is closed, since the reader is not
                    // used after that.
                    bool retour = Result.HasRows;
                    MySqlCommande.Connection.Close();
                    MySqlCommande.Parameters.Clear();
                    return retour;
                }
            }
        }
    }
}
