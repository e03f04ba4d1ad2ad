/*
 * Reads pending transfer requests and completed transfers from MySQL and turns each result row
 * into a Transaction.ProduitATransferer.Detail or an Entites.Transfert.Detail. Every method
 * follows the same sequence: it creates its own Connexion, takes that connection's command, adds
 * parameters, builds the SQL text, opens the connection, maps each row by column position, then
 * closes the connection and clears the parameters. The listing queries join two or four selects
 * with union all. One part yields a header row per transfer or request and the other yields one
 * row per line, and a Type column tells them apart. Request queries only consider
 * transactions_transfert_detail rows with traite = 0.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Retourne toutes les fonctions permettant d'obtenir des entités venant de la BD.
        /// </summary>
        public partial class Transfert
        {
            /// <summary>
            /// Lists pending transfer requests. Any filter argument that is null or whitespace is
            /// ignored. The result mixes one header row per request, from the first select, with
            /// one row per request line, from the second select; the TypeLigne in the last column
            /// tells them apart.
            /// </summary>
            public List<Transaction.ProduitATransferer.Detail> GetLstATransferer(string reference, string vendeur, string produit, string description, string dateReq)
            {
                using (RENSATIX.Connexion db = new Connexion(true))
                {
                    MySqlCommand cmd;
                    // These stay 0 unless dateReq parses. A part left at 0 adds no filter, because
                    // each date parameter and SQL fragment is added only when its value is greater
                    // than 0.
                    int year = 0, month = 0, day = 0;

                    // Retrieve the transactions which there are transfer to do.
                    cmd = db.MySqlCommande;

                    //commande complete
                    cmd.Parameters.Add("@aComm", MySqlDbType.Int16).Value = 2;
                    cmd.Parameters.Add("@qteConf", MySqlDbType.Int16).Value = 24;

                    //filtres
                    // If the filters are present, then fill the parameters.
                    if (!string.IsNullOrWhiteSpace(reference))
                        cmd.Parameters.Add("@ref", MySqlDbType.String).Value = String.Format("{0}%", reference);
                    // Reference and product filters match by prefix, so "123" becomes "123%". The
                    // seller text is wrapped as "%text%", so it can match anywhere in the user
                    // name, the full name or the seller number.
                    if (!string.IsNullOrWhiteSpace(vendeur))
                        cmd.Parameters.Add("@vendeur", MySqlDbType.String).Value = String.Format("%{0}%", vendeur);
                    if (!string.IsNullOrWhiteSpace(produit))
                        cmd.Parameters.Add("@prod", MySqlDbType.String).Value = String.Format("{0}%", produit);
                    // Inputs shorter than 4 characters are ignored. Lengths 8, 6 and 4 are read as
                    // yyyyMMdd, yyyyMM and yyyy. Lengths 5 and 7, or any length above 8, match no
                    // branch, so no date filter is added.
                    if (!string.IsNullOrWhiteSpace(dateReq) && !(dateReq.Length < 4))
                    {
                        // A FormatException is swallowed, but parts parsed before the failure keep
                        // their value. For example, "2024AB15" sets year 2024, fails on the month,
                        // and ends up filtering on the year alone.
                        try
                        {
                            // Year-Month-Day
                            if (dateReq.Length == 8)
                            {
                                // For "20240315", this gives year 2024, month 3 and day 15.
                                year = Convert.ToInt32(dateReq.Substring(0, 4));
                                month = Convert.ToInt32(dateReq.Substring(4, 2));
                                day = Convert.ToInt32(dateReq.Substring(6, 2));
                            }
                            // Year-Month
                            else if (dateReq.Length == 6)
                            {
                                year = Convert.ToInt32(dateReq.Substring(0, 4));
                                month = Convert.ToInt32(dateReq.Substring(4, 2));
                            }
                            // Year
                            else if (dateReq.Length == 4)
                                year = Convert.ToInt32(dateReq);
                        }
                        catch (FormatException)
                        {

                        }

                        // The parts are not range-checked, so "202413" gives month 13. No
                        // date_requise can match that, and the query then returns no rows.
                        if (year > 0)
                            cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (month > 0)
                            cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0)
                            cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }
                    
                    // Header half. The literal '' and 0 columns pad it to the same 22 columns, in
                    // the same order, as the detail half, because the reader maps both halves by
                    // position. The comment column comes from the request itself, and the target
                    // branch name and number come from s.
                    cmd.CommandText = "select d.idtransactions_transfert Id, d.idtransaction, t.reference, concat(u.prenom, ' ', u.nom), ifnull(d.commentaire, ''), '', '', 0, '', d.date_requise Req, '', s.nom, s.numero, 0, d.date, 0, 0, 0 Ligne, 0, '', 0, 0 Type " +
                        "from transactions_transfert_detail as dtl " +
                        "join transactions_transfert as d on d.idtransactions_transfert = dtl.idtransactions_transfert ";
                    // Each "and ..." fragment extends the ON clause of the inner join appended
                    // just before it, so it filters rows like a WHERE condition. It has to be
                    // appended right after the join whose alias it uses (d here, t and u below).
                    if (year > 0)
                        cmd.CommandText += "and year(d.date_requise) = @year ";
                    if (month > 0)
                        cmd.CommandText += "and month(d.date_requise) = @month ";
                    if (day > 0)
                        cmd.CommandText += "and day(d.date_requise) = @day ";
                    cmd.CommandText += "join transactions as t on t.idtransactions = d.idtransaction ";
                    if (!string.IsNullOrWhiteSpace(reference))
                        cmd.CommandText += "and t.reference like @ref ";
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur ";
                    if (!string.IsNullOrWhiteSpace(vendeur))
                        cmd.CommandText += "and (u.nomusager like @vendeur or concat(u.prenom, ' ', u.nom) like @vendeur or u.novendeur like @vendeur) ";
                    // The header half reads no line columns, so it joins transactions_detail only
                    // when a product or description filter needs it.
                    if (!string.IsNullOrWhiteSpace(produit) || !string.IsNullOrWhiteSpace(description))
                        cmd.CommandText += "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction ";
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        // Vérify if there are multiple words to search for in description.
                        string[] arDescription = description.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        // if there's more than one word, rebuild description.
                        // Ex.: 2024 able wilson sport
                        // Result: "and dtlTransac.description like @desc0 and dtlTransac.description like @desc1 and dtlTransac.description like @desc2 and dtlTransac.description like @desc3 "
                        int index = 0;
                        // The @desc0, @desc1, … parameters are created only in this loop. The
                        // detail half's loop further down reuses them by name with the same
                        // indexes.
                        foreach (string row in arDescription)
                        {
                            cmd.Parameters.Add("@desc" + index, MySqlDbType.String).Value = String.Format("%{0}%", row);
                            cmd.CommandText += "and dtlTransac.description like @desc" + index + " ";
                            index++;
                        }
                    }
                    // In this half the alias p means produit. In the detail half, p names
                    // transactions_priorite instead.
                    if (!string.IsNullOrWhiteSpace(produit))
                        cmd.CommandText += "join produit as p on p.id = dtlTransac.idproduit and p.numero like @prod ";
                    // The group by collapses a request with several matching untreated lines into
                    // a single header row. The detail half that follows reads the line
                    // instruction, product or stock number, quantity, unit, departure branch,
                    // priority branch, order number and the ignorer_reserve flag.
                    cmd.CommandText += "join succursale as s on s.numero = d.idsuccursale_cible " +
                        "where dtl.traite = 0 " +
                        "group by d.idtransactions_transfert " +
                        "union all " +
                        "select d.idtransactions_transfert Id, d.idtransaction, t.reference, concat(u.prenom, ' ', u.nom), ifnull(dtl.instruction, ''), if (stck.numero > 1, stck.numero, prod.numero), dtlTransac.description, dtl.quantite, ifnull(um.codefr, ''), d.date_requise Req, ifnull(sdepart.nom, ''), cible.nom, d.idsuccursale_cible, dtl.idtransactions_transfert_detail, d.date, ifnull(p.idsuccursale, 0), dtl.idlignetransaction, dtlTransac.ligne Ligne, ifnull(p.reserve_sur, 0), ifnull(c.nocommande, ''), prod.ignorer_reserve, " + (int)Transaction.ProduitATransferer.Detail.TypeLigne.priorite + " Type " +
                        "from transactions_transfert_detail as dtl " +
                        "join transactions_transfert as d on d.idtransactions_transfert = dtl.idtransactions_transfert ";
                    // The filters are repeated here because each half of the union filters on its
                    // own. Without them, headers and lines could disagree.
                    if (year > 0)
                        cmd.CommandText += "and year(d.date_requise) = @year ";
                    if (month > 0)
                        cmd.CommandText += "and month(d.date_requise) = @month ";
                    if (day > 0)
                        cmd.CommandText += "and day(d.date_requise) = @day ";
                    cmd.CommandText += "join transactions as t on t.idtransactions = d.idtransaction ";
                    if (!string.IsNullOrWhiteSpace(reference))
                        cmd.CommandText += "and t.reference like @ref ";
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur ";
                    if (!string.IsNullOrWhiteSpace(vendeur))
                        cmd.CommandText += "and (u.nomusager like @vendeur or concat(u.prenom, ' ', u.nom) like @vendeur or u.novendeur like @vendeur) ";
                    // The detail half always joins transactions_detail, because it reads the
                    // description and line number.
                    cmd.CommandText += "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction ";
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        // Vérify if there are multiple words to search for in description.
                        string[] arDescription = description.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        // if there's more than one word, rebuild description.
                        // Ex.: 2024 able wilson sport
                        // Result: "and dtlTransac.description like @desc0 and dtlTransac.description like @desc1 and dtlTransac.description like @desc2 and dtlTransac.description like @desc3 "
                        int index = 0;
                        // Only SQL text is appended here; the matching parameters were already
                        // added by the header half's loop.
                        foreach (string row in arDescription)
                        {
                            cmd.CommandText += "and dtlTransac.description like @desc" + index + " ";
                            index++;
                        }
                    }
                    // A product filter becomes part of the join to prod, so lines whose product
                    // number does not match are dropped.
                    cmd.CommandText += "join produit as prod on prod.id = dtlTransac.idproduit ";
                    if (!string.IsNullOrWhiteSpace(produit))
                        cmd.CommandText += "and prod.numero like @prod ";
                    // Left joins keep a line even when it has no unit, no priority from another
                    // branch, or no linked order, and the ifnull calls turn those gaps into '' or
                    // 0. The priority join excludes the target branch, so sdepart is always a
                    // branch other than the destination. Sorting by Req and then Id keeps each
                    // request's header and lines together.
                    cmd.CommandText += "join stock as stck on stck.id = dtlTransac.idstock " +
                        "left join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
                        "join succursale as cible on cible.numero = d.idsuccursale_cible " +
                        "left join transactions_priorite as p on p.idtransactions_detail = dtl.idlignetransaction and p.idsuccursale <> d.idsuccursale_cible " +
                        "left join succursale as sdepart on sdepart.numero = p.idsuccursale " +
                        "left join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande " +
                        "left join commande as c on c.id = dtlComm.idcommande " +
                        "where dtl.traite = 0 order by Req, Id, Type;";
                    // The connection is opened only after the SQL text and parameters are
                    // complete.
                    db.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Transaction.ProduitATransferer.Detail> lst = new List<Transaction.ProduitATransferer.Detail>();
                    // Column 18 is cast to ReserveSur and column 21 to TypeLigne, both through
                    // GetInt16. Column 20 (ignorer_reserve) becomes a bool, where any nonzero
                    // value is true.
                    while (dr.Read())
                        lst.Add(new Transaction.ProduitATransferer.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetString(3), dr.GetString(4), dr.GetString(5), dr.GetString(6), dr.GetDecimal(7), dr.GetString(8), dr.GetDateTime(9), dr.GetString(10), dr.GetString(11), dr.GetInt32(12), dr.GetInt32(13), dr.GetDateTime(14), dr.GetInt32(15), dr.GetInt32(16), dr.GetInt32(17), (Transaction.Priorite.ReserveSur)dr.GetInt16(18), dr.GetString(19), Convert.ToBoolean(dr.GetInt16(20)), (Transaction.ProduitATransferer.Detail.TypeLigne)dr.GetInt16(21)));
                    db.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }
            /// <summary>
            /// Returns the same header-plus-lines shape for a single transaction, with no filters.
            /// It uses 19 columns and a constructor overload that has no priority or order fields.
            /// </summary>
            public List<Transaction.ProduitATransferer.Detail> GetLstATransfererParTransac(int idTransac)
            {
                using (Connexion db = new Connexion(true))
                {
                    MySqlCommand cmd;

                    // Retrieve the transactions which there are transfer to do.
                    cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Both halves restrict rows through the join condition t.idtransactions =
                    // @idTransac. Detail rows carry '' for the branch names and 0 for the target
                    // number, so only header rows hold the target branch. Adding Ligne to the sort
                    // puts each request's lines in transaction line order.
                    cmd.CommandText = "select d.idtransactions_transfert Id, d.idtransaction, t.reference, concat(u.prenom, ' ', u.nom), ifnull(d.commentaire, ''), '', '', 0, '', d.date_requise Req, '', s.nom, s.numero, 0, d.date, 0, 0, 0 Ligne, 0 Type " +
                        "from transactions_transfert_detail as dtl " +
                        "join transactions_transfert as d on d.idtransactions_transfert = dtl.idtransactions_transfert " +
                        "join transactions as t on t.idtransactions = d.idtransaction and t.idtransactions = @idTransac " +
                        "join usager as u on u.id = t.idusager_vendeur " +
                        "join succursale as s on s.numero = d.idsuccursale_cible " +
                        "where dtl.traite = 0 " +
                        "group by d.idtransactions_transfert " +
                        "union all " +
                        "select d.idtransactions_transfert Id, d.idtransaction, t.reference, concat(u.prenom, ' ', u.nom), ifnull(dtl.instruction, ''), if (stck.numero > 1, stck.numero, prod.numero), dtlTransac.description, dtl.quantite, ifnull(um.codefr, ''), d.date_requise Req, '', '', 0, dtl.idtransactions_transfert_detail, d.date, 0, dtl.idlignetransaction, dtlTransac.ligne Ligne, " + (int)Transaction.ProduitATransferer.Detail.TypeLigne.priorite + " Type " +
                        "from transactions_transfert_detail as dtl " +
                        "join transactions_transfert as d on d.idtransactions_transfert = dtl.idtransactions_transfert " +
                        "join transactions as t on t.idtransactions = d.idtransaction and t.idtransactions = @idTransac " +
                        "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                        "join produit as prod on prod.id = dtlTransac.idproduit " +
                        "join stock as stck on stck.id = dtlTransac.idstock " +
                        "left join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
                        "join usager as u on u.id = t.idusager_vendeur " +
                        "where dtl.traite = 0 order by Req, Id, Type, Ligne;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Transaction.ProduitATransferer.Detail> lst = new List<Transaction.ProduitATransferer.Detail>();
                    // Here TypeLigne sits at index 18, because this query has no priority columns.
                    while (dr.Read())
                        lst.Add(new Transaction.ProduitATransferer.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetString(3), dr.GetString(4), dr.GetString(5), dr.GetString(6), dr.GetDecimal(7), dr.GetString(8), dr.GetDateTime(9), dr.GetString(10), dr.GetString(11), dr.GetInt32(12), dr.GetInt32(13), dr.GetDateTime(14), dr.GetInt32(15), dr.GetInt32(16), dr.GetInt32(17), (Transaction.ProduitATransferer.Detail.TypeLigne)dr.GetInt16(18)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }
            /// <summary>
            /// Permet de retourner les transactions_transfert_detail pour une ligne en particulier et pour une succursale cible particulière.
            /// </summary>
            /// <param name="idLigneTransac">l'id de la ligne.</param>
            /// <param name="idSuccCible">l'id de la succursale cible.</param>
            /// <returns>une liste de ProduitATransferer.Detail.</returns>
            public List<Transaction.ProduitATransferer.Detail> GetDemandeNonTraite(int idLigneTransac, int idSuccCible)
            {
                using (RENSATIX.Connexion db = new Connexion(true))
                {
                    MySqlCommand cmd;

                    // Retrieve the transactions which there are transfer to do.
                    cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.Parameters.Add("@idSuccCible", MySqlDbType.Int32).Value = idSuccCible;
                    // Because of select dtl.*, the mapping below depends on the table's column
                    // order: positions 0–2 are ints, 3 a decimal, 4 a nullable string and 5 a
                    // boolean. Reordering or inserting columns in transactions_transfert_detail
                    // shifts this mapping.
                    cmd.CommandText = "select dtl.* from transactions_transfert_detail as dtl " +
                        "join transactions_transfert as t on t.idtransactions_transfert = dtl.idtransactions_transfert and t.idsuccursale_cible = @idSuccCible " +
                        "where dtl.idlignetransaction = @idLigneTransac and dtl.traite = 0;";
                    db.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Transaction.ProduitATransferer.Detail> lst = new List<Transaction.ProduitATransferer.Detail>();
                    while (dr.Read())
                    {
                        // A NULL instruction stays null here, unlike the list queries, which
                        // substitute ''.
                        string pInstruction = null;
                        if (!dr.IsDBNull(4))
                            pInstruction = dr.GetString(4);
                        Transaction.ProduitATransferer.Detail item = new Transaction.ProduitATransferer.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetDecimal(3), pInstruction, dr.GetBoolean(5));
                        lst.Add(item);
                    }
                    db.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }
            /// <summary>
            /// Permet de retourner les transactions_transfert_detail pour une ligne en particulier et une priorité particulière.
            /// </summary>
            /// <param name="idLigneTransac">l'id de la ligne.</param>
            /// <param name="idPriorite">l'id de la priorité.</param>
            /// <returns>une liste de ProduitATransferer.Detail.</returns>
            public List<Transaction.ProduitATransferer.Detail> GetDemandeNonTraiteParIdLigneTransacEtIdPriorite(int idLigneTransac, int idPriorite)
            {
                using (RENSATIX.Connexion db = new Connexion(true))
                {
                    MySqlCommand cmd;

                    // Retrieve the transactions which there are transfer to do.
                    cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idPri", MySqlDbType.Int32).Value = idPriorite;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // Rows are reached through idpriorite, so only untreated details attached to
                    // this priority come back. The priority must also belong to the given
                    // transaction line. Columns are mapped by position, the same way as in
                    // GetDemandeNonTraite.
                    cmd.CommandText = "select dtl.* from transactions_priorite as p " +
                        "join transactions_transfert_detail as dtl on dtl.idpriorite = p.idtransactions_priorite and dtl.traite = 0 " +
                        "where p.idtransactions_priorite = @idPri and p.idtransactions_detail = @idLigneTransac;";
                    db.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Transaction.ProduitATransferer.Detail> lst = new List<Transaction.ProduitATransferer.Detail>();
                    while (dr.Read())
                    {
                        string pInstruction = null;
                        if (!dr.IsDBNull(4))
                            pInstruction = dr.GetString(4);
                        Transaction.ProduitATransferer.Detail item = new Transaction.ProduitATransferer.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetDecimal(3), pInstruction, dr.GetBoolean(5));
                        lst.Add(item);
                    }
                    db.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }
            /// <summary>
            /// Returns true when at least one untreated transfer detail exists on a transaction
            /// line whose priority points to the given order line.
            /// </summary>
            public bool DemandeExisteParIdLigneCommande(int idLigneCommande)
            {
                using (RENSATIX.Connexion db = new Connexion(true))
                {
                    MySqlCommand cmd;

                    // Retrieve the transactions which there are transfer to do.
                    cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                    // Details are matched by transaction line rather than by idpriorite, so an
                    // untreated detail on that line counts even if it is attached to another
                    // priority. The limit 1 is enough because only presence matters.
                    cmd.CommandText = "select dtl.idtransactions_transfert_detail from transactions_priorite as p " +
                        "join transactions_transfert_detail as dtl on dtl.idlignetransaction = p.idtransactions_detail and dtl.traite = 0 " +
                        "where p.idlignecommande = @idLigneComm limit 1;";
                    db.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();
                    // HasRows is read before the connection is closed; nothing is read after that.
                    bool pResult = dr.HasRows;
                    db.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return pResult;
                }
            }        
            /// <summary>
            /// Lists the completed transfers of a transaction for display, as header rows (Type 0)
            /// followed by their line rows (Type 1).
            /// </summary>
            public List<Entites.Transfert.Detail> GetLstTransfertPourAffParTransac(int idTransac)
            {
                using (Connexion db = new Connexion(true))
                {
                    MySqlCommand cmd;

                    // On récupère les transferts réalisés par le vendeur.
                    cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Four parts are joined with union all. The first two give headers and lines
                    // of transfers whose idtransaction equals @idTransac. The last two do the same
                    // for transfers with idtransaction <= 0 that carry lines of this transaction.
                    // A transfer can fall into both pairs only when idTransac is 0 or negative.
                    // Line rows use '' and '0001-01-01' in place of the number and date. Sorting
                    // by Id and then Type puts each header before its lines.
                    cmd.CommandText = "select t.idtransfert Id, t.numero, t.date, s.nom, '', '', 0, 0, '', '', 0, concat(u.prenom, ' ', u.nom), t.idstatut, 0 Type " +
                        "from transfert as t join transfert_detail as dtl on dtl.idtransfert = t.idtransfert " +
                        "join succursale as s on s.numero = t.idsuccursale_depart " +
                        "join usager as u on u.id = t.idusager " +
                        "where t.idtransaction = @idTransac " +
                        "group by t.idtransfert " +
                        "union all " +
                        "select t.idtransfert Id, '', '0001-01-01', '', if (stck.numero > 1, stck.numero, p.numero), ifnull(dtlTransac.description, ''), dtl.qte_transfere, dtl.qte_recue, s.nom, ifnull(um.codefr, ''), dtlTransac.ligne, '', 0, 1 Type " +
                        "from transfert as t join transfert_detail as dtl on dtl.idtransfert = t.idtransfert " +
                        "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                        "join produit as p on p.id = dtlTransac.idproduit " +
                        "join stock as stck on stck.id = dtlTransac.idstock " +
                        "left join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
                        "join succursale as s on s.numero = dtl.idsuccursale_destination " +
                        "where t.idtransaction = @idTransac " +
                        "union all " +
                        "select t.idtransfert Id, t.numero, t.date, s.nom, '', '', 0, 0, '', '', 0, concat(u.prenom, ' ', u.nom), t.idstatut, 0 Type " +
                        "from " +
                        " transactions_detail as dtl join transfert_detail as dtlTr on dtlTr.idlignetransaction = dtl.idtransactions_detail " +
                        "join transfert as t on t.idtransfert = dtlTr.idtransfert and t.idtransaction <= 0 " +
                        "join succursale as s on s.numero = t.idsuccursale_depart " +
                        "join usager as u on u.id = t.idusager " +
                        "where dtl.idtransaction = @idTransac group by t.idtransfert " +
                        "union all " +
                        "select t.idtransfert Id, '', '0001-01-01', '', if (stck.numero > 1, stck.numero, p.numero), ifnull(dtlTransac.description, ''), dtl.qte_transfere, dtl.qte_recue, s.nom, ifnull(um.codefr, ''), dtlTransac.ligne, '', 0, 1 Type " +
                        "from transactions_detail as dtlTransac join transfert_detail as dtl on dtl.idlignetransaction = dtlTransac.idtransactions_detail " +
                        "join transfert as t on t.idtransfert = dtl.idtransfert and t.idtransaction <= 0 " +
                        "join produit as p on p.id = dtlTransac.idproduit " +
                        "join stock as stck on stck.id = dtlTransac.idstock " +
                        "left join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
                        "join succursale as s on s.numero = dtl.idsuccursale_destination " +
                        "where dtlTransac.idtransaction = @idTransac " +
                        "order by Id, Type;";
                    db.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Entites.Transfert.Detail> lst = new List<Entites.Transfert.Detail>();
                    // Quantities are read as float. Column 10 is the transaction line number,
                    // which is 0 on header rows.
                    while (dr.Read())
                        lst.Add(new Entites.Transfert.Detail(dr.GetInt32(0), dr.GetString(1), dr.GetDateTime(2), dr.GetString(3), dr.GetString(4), dr.GetString(5), dr.GetFloat(6), dr.GetFloat(7), dr.GetString(8), dr.GetString(9), dr.GetInt32(10), dr.GetString(11), dr.GetInt32(12), (Entites.Transfert.Detail.TypeLigne)dr.GetInt16(13)));
                    db.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }
            /// <summary>
            /// Permet de retourner les transferts pour une ligne de transaction en particulier.
            /// </summary>
            public List<Entites.Transfert.Detail> GetLstTransfertPourAffParIdLigneTransac(int idLigneTransac)
            {
                using (Connexion db = new Connexion(true))
                {
                    MySqlCommand cmd;

                    // On récupère les transferts pour la ligne de transaction.
                    cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // Each row is one transfer line for the transaction line, showing the
                    // departure branch from the transfer and the destination branch from the line.
                    cmd.CommandText = "select t.numero, t.date, depart.nom, dtl.qte_transfere, dtl.qte_recue, cible.nom, ifnull(um.codefr, ''), concat(u.prenom, ' ', u.nom), t.idstatut " +
                        "from transfert_detail as dtl join transfert as t on t.idtransfert = dtl.idtransfert " +
                        "join usager as u on u.id = t.idusager ";
                    cmd.CommandText += "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                        "left join unite_vente as um on um.id = dtlTransac.idunite_mesure ";
                    cmd.CommandText += "join succursale as depart on depart.numero = t.idsuccursale_depart " +
                        "join succursale as cible on cible.numero = dtl.idsuccursale_destination " +
                        "where dtl.idlignetransaction = @idLigneTransac;";
                    db.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Entites.Transfert.Detail> lst = new List<Entites.Transfert.Detail>();
                    // Rows are built as detail lines with id 0, an empty product number and an
                    // empty description, because this query does not select those columns.
                    while (dr.Read())
                        lst.Add(new Entites.Transfert.Detail(0, dr.GetString(0), dr.GetDateTime(1), dr.GetString(2), string.Empty, string.Empty, dr.GetFloat(3), dr.GetFloat(4), dr.GetString(5), dr.GetString(6), 0, dr.GetString(7), dr.GetInt32(8), Entites.Transfert.Detail.TypeLigne.detail));

                    db.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }
            /// <summary>
            /// Retourne la quantité à transférer d'une ligne transaction particulière.
            /// </summary>
            /// <param name="idLigneTransac">Id de la ligne de transaction.</param>
            /// <returns>Retourne un decimal.</returns>
            public decimal GetQteATransferer(int idLigneTransac)
            {
                using (RENSATIX.Connexion db = new Connexion(true))
                {
                    MySqlCommand cmd;
                    MySqlDataReader dr;

                    // On récupère les transferts pour le produit.
                    cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // sum() gives NULL when no untreated row matches. For example, untreated
                    // quantities of 3 and 2.5 give 5.5.
                    cmd.CommandText = "select sum(quantite) from transactions_transfert_detail " +
                        "where idlignetransaction = @idLigneTransac and traite = 0;";
                    db.MySqlCommande.Connection.Open();
                    dr = cmd.ExecuteReader();

                    decimal pRetour = 0;
                    // The NULL case leaves the result at 0, so a line with nothing left to
                    // transfer returns 0 instead of throwing.
                    if (dr.Read() && !dr.IsDBNull(0))
                        pRetour = dr.GetDecimal(0);
                    db.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();

                    return pRetour;
                }
            }
        }
    }
}
