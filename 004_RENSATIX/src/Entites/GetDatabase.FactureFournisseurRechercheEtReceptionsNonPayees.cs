/*
 * Provides database access for supplier invoices. It searches invoices by several optional
 * criteria, checks whether an invoice number already exists for a supplier, and lists the lines of
 * a purchase order that are ready to be invoiced, with a search variant of that list. Each method
 * opens its own connection from a `Connexion` and gets a command from it. It registers a parameter
 * for each criterion that is set, then builds the SQL by appending fragments whose placeholders
 * must match those parameters. It reads the rows by column position into model objects and closes
 * the connection before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using static RENSATIX.Comptabilite.Fournisseur.FactureFournisseur.Detail;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class FactureFournisseur
        {
            /// <summary>
            /// IMPORTANT: Copier cette fonction pour ne pas changer la façon d'opérer de la fenêtre de sélection de facture fournisseur dans le paiement fournisseur
            ///            qui reçoit un return de la valeur de la colonne Total...
            /// </summary>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFacturesPourRecherche(string fourn, string facture, string date, string reference, string comment, int type, decimal total)
            {
                // The date parts stay 0 when no date is searched. Every later step treats a value
                // of 0 or less as "no filter", both when adding parameters and when appending SQL.
                int anneeRecherche = 0;
                int moisRecherche = 0;
                int jourRecherche = 0;

                using (var cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    // A type of -1 or lower means all types. The parameter is registered here and
                    // its condition is appended further down.
                    if (type > -1)
                        cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = type;

                    // Prefix match on the supplier number, for example "12" becomes "12%". The
                    // same text is also split into words for the name match built later.
                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = string.Format("{0}%", fourn);

                    if (!string.IsNullOrWhiteSpace(facture))
                        cmd.Parameters.Add("@fact", MySqlDbType.String).Value = $"{facture}%";

                    // A total of exactly 0 disables the total filter, so this search cannot select
                    // invoices whose computed total is zero.
                    if (total != 0M)
                        cmd.Parameters.Add("@total", MySqlDbType.Decimal).Value = total;

                    #region Recherche de date

                    // The date is read as digits: 8 characters as YYYYMMDD, 6 as YYYYMM, 4 as
                    // YYYY. For example, "20240315" gives year 2024, month 3 and day 15. Other
                    // lengths such as 5, 7 or 10 leave every part at 0, so no date filter applies.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        // A FormatException is swallowed, and the parts parsed before the failing
                        // one are kept. For example, "2024ab" keeps year 2024 and drops the month.
                        // A part such as "00" parses to 0 and is treated as unset.
                        try
                        {
                            // Année - MM - JJ
                            if (date.Length == 8)
                            {
                                anneeRecherche = Convert.ToInt32(date.Substring(0, 4));
                                moisRecherche = Convert.ToInt32(date.Substring(4, 2));
                                jourRecherche = Convert.ToInt32(date.Substring(6, 2));
                            }
                            // Année - MM
                            else if (date.Length == 6)
                            {
                                anneeRecherche = Convert.ToInt32(date.Substring(0, 4));
                                moisRecherche = Convert.ToInt32(date.Substring(4, 2));
                            }
                            // Année
                            else if (date.Length == 4)
                                anneeRecherche = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }

                        // Each date part gets a parameter only when it is positive. The same
                        // conditions later decide which `year()`, `month()` and `day()`
                        // comparisons are appended, so the placeholders and parameters stay in
                        // step.
                        if (anneeRecherche > 0)
                            cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = anneeRecherche;

                        if (moisRecherche > 0)
                            cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = moisRecherche;

                        if (jourRecherche > 0)
                            cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = jourRecherche;
                    }

                    #endregion

                    #region Requete

                    // Ref joins the distinct reception numbers linked to the invoice details with
                    // the distinct installer-order numbers, or the transaction reference when
                    // there is no installer order. `ifnull` and `trim` keep it a non-null string.
                    // Total adds subtotal, transport and both taxes, and subtracts return fees and
                    // discount, with nulls counted as 0. For example, 100 + 10 − 5 − 2 + 5 + 9.975
                    // = 117.975.
                    cmd.CommandText = "select f.idfacture, f.numero, f.idfournisseur, fourn.nom, f.date, " +
                                        "trim(concat(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl " +
                                        "                       join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc " +
                                        "                       join reception as r on r.idreception = loc.idreception " +
                                        "                       where dtl.idfacture = f.idfacture), ''), ' ', " +
                                        "               ifnull((select group_concat(distinct(ifnull(comm.numero, t.reference)) separator ', ') from fournisseur_s_facture_detail as dtl " +
                                        "                       join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail " +
                                        "                       join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                        "                       left join commande_poseur_paye as p on p.idpaiement_poseur = dtl.idfacture_detail " +
                                        "                       left join commande_poseur_detail as dtlComm on dtlComm.idcommande_poseur_detail = p.idcommande_poseur_detail " +
                                        "                       left join commande_poseur as comm on comm.idcommande_poseur = dtlComm.idcommande_poseur " +
                                        "                       where dtl.idfacture = f.idfacture), ''))) Ref, " +
                                        "f.type, f.mode_inscription, f.commentaire, ifnull(f.sous_total, 0) + ifnull(f.transport, 0) - ifnull(f.frais_retour, 0) - ifnull(f.escompte, 0) + ifnull(f.taxe1, 0) + ifnull(f.taxe2, 0) Total " +
                                        "from fournisseur_s_facture as f join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";

                    // This fragment follows the inner join's ON clause directly, so it becomes
                    // part of the join condition. It filters the rows without needing WHERE.
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        // The row matches on a supplier-number prefix, or when every
                        // space-separated word appears in the name, display name or sort key. `1 =
                        // 1` anchors the chain of "and" terms. For example, "abc def" gives
                        // @fournNom0 = "%abc%" and @fournNom1 = "%def%".
                        cmd.CommandText += "and (fourn.numero like @fourn or (1 = 1 ";

                        var lstFournisseur = fourn.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstFournisseur.Length; i++)
                        {
                            cmd.Parameters.Add($"@fournNom{i}", MySqlDbType.String).Value = $"%{lstFournisseur[i]}%";
                            cmd.CommandText += $"and (fourn.nom like @fournNom{i} or fourn.nom_affichage like @fournNom{i} or fourn.cle_tri like @fournNom{i}) ";
                        }

                        cmd.CommandText += ")) ";
                    }

                    // WHERE is opened only when a later WHERE fragment will start with "and". That
                    // is the case for invoice number, date, type, comment and total. The supplier
                    // filter sits in the ON clause and the reference filter in HAVING, so neither
                    // needs WHERE on its own.
                    if (!(string.IsNullOrWhiteSpace(facture) && anneeRecherche <= 0 && moisRecherche <= 0 && jourRecherche <= 0 && type <= -1 && string.IsNullOrWhiteSpace(comment)) || total != 0M)
                        cmd.CommandText += "where 1 = 1 ";

                    if (!string.IsNullOrWhiteSpace(facture))
                        cmd.CommandText += "and f.numero like @fact ";

                    if (anneeRecherche > 0)
                        cmd.CommandText += "and year(f.date) = @year ";

                    if (moisRecherche > 0)
                        cmd.CommandText += "and month(f.date) = @month ";

                    if (jourRecherche > 0)
                        cmd.CommandText += "and day(f.date) = @day ";

                    // The Total expression is repeated here because MySQL does not allow a select
                    // alias in WHERE. It must match the selected formula for the comparison to
                    // agree with the displayed value.
                    if (total != 0M)
                        cmd.CommandText += "and ifnull(f.sous_total, 0) + ifnull(f.transport, 0) - ifnull(f.frais_retour, 0) - ifnull(f.escompte, 0) + ifnull(f.taxe1, 0) + ifnull(f.taxe2, 0) = @total ";

                    // Type 2 selects every row with mode_inscription = 1, whatever f.type holds.
                    // Any other non-negative type must match f.type and mode_inscription = 0.
                    if (type > -1)
                    {
                        // Imports CSV...
                        if (type == 2)
                            cmd.CommandText += "and f.mode_inscription = 1 ";
                        else
                            cmd.CommandText += "and f.type = @type and f.mode_inscription = 0 ";
                    }

                    // Each comment word must appear somewhere in the comment, in any order. For
                    // example, "tuile bleue" requires both "%tuile%" and "%bleue%".
                    if (!string.IsNullOrWhiteSpace(comment))
                    {
                        var lstComment = comment.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < lstComment.Length; i++)
                        {
                            cmd.Parameters.Add($"@comment{i}", MySqlDbType.String).Value = $"%{lstComment[i]}%";
                            cmd.CommandText += $"and f.commentaire like @comment{i} ";
                        }
                    }

                    // Ref is a computed alias, so it can only be filtered in HAVING, which MySQL
                    // accepts without GROUP BY. The clause must come after the WHERE fragments and
                    // before ORDER BY. Each reference word must appear in Ref.
                    if (!string.IsNullOrWhiteSpace(reference))
                    {
                        cmd.CommandText += "having 1 = 1 ";

                        var lstReference = reference.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstReference.Length; i++)
                        {
                            cmd.Parameters.Add($"@ref{i}", MySqlDbType.String).Value = $"%{lstReference[i]}%";
                            cmd.CommandText += $"and Ref like @ref{i} ";
                        }
                    }

                    // The newest invoices come first, and at most 500 rows are returned whatever
                    // the criteria.
                    cmd.CommandText += "order by f.date desc limit 500;";

                    cn.MySqlConnection.Open();

                    // The reader indexes 0 to 9 follow the order of the selected columns. Any
                    // change to the select list must be mirrored here.
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.Fournisseur.FactureFournisseur> lstFacturesFourn = new List<Comptabilite.Fournisseur.FactureFournisseur>();
                    while (dr.Read())
                    {
                        // The code does not check Ref (index 5) or Total (index 9) for null, and
                        // the SQL builds both with `ifnull`. Commentaire is the only column this
                        // loop checks for null.
                        Comptabilite.Fournisseur.FactureFournisseur ff = new Comptabilite.Fournisseur.FactureFournisseur(dr.GetInt32(0), dr.GetString(1));
                        ff.IdFournisseur = dr.GetInt32(2);
                        ff.Fournisseur = dr.GetString(3);
                        ff.Date = dr.GetDateTime(4);
                        ff.Reference = dr.GetString(5);
                        ff.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)dr.GetInt16(6);
                        // `mode_inscription` is read as a number, and any nonzero value becomes
                        // true.
                        ff.ModeInscription = Convert.ToBoolean(dr.GetInt16(7));
                        if (!dr.IsDBNull(8))
                            ff.Commentaire = dr.GetString(8);
                        ff.Total = dr.GetDecimal(9);

                        lstFacturesFourn.Add(ff);
                    }

                    // The connection is closed explicitly before the list is returned. The `using`
                    // block also ends at the return.
                    cn.MySqlConnection.Close();

                    #endregion

                    return lstFacturesFourn;
                }
            }

            /// <summary>
            /// Return vrai si le numéro de facture existe déjà pour le fournisseur.
            /// </summary>
            /// <param name="num"></param>
            /// <param name="idFourn"></param>
            /// <returns></returns>
            public bool ExistParNumero(string num, int idFourn)
            {
                // The invoice number is compared for exact equality, not with LIKE, and only
                // within the given supplier.
                using (var cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = num;
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;

                    cmd.CommandText = "select idfacture from fournisseur_s_facture where numero = @num and idfournisseur = @idFourn;";

                    cn.MySqlConnection.Open();

                    // HasRows is true as soon as one row matches, so duplicate invoice rows still
                    // give true.
                    bool retour = cmd.ExecuteReader().HasRows;

                    cn.MySqlConnection.Close();
                    // Parameters are cleared so the command object returned by the connection
                    // holds no stale values.
                    cmd.Parameters.Clear();

                    return retour;
                }
            }

            /// <summary>
            /// Recherche des réceptions qui sont déjà peuplées donc prêtes pour l'inscription des factures du fournisseur.
            /// </summary>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail> GetLstReceptionNonPaye(string noCommande, int idfournisseur = 0)
            {
                // The query combines two halves with UNION ALL. The first half returns received,
                // not yet transferred reception lines of the order. The second half returns order
                // lines in the accepted categories that have no reception at all.
                using (var cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    // The same order number is compared exactly in both halves, against
                    // reception.numero and against commande.nocommande.
                    cmd.Parameters.Add("@noComm", MySqlDbType.String).Value = noCommande;

                    // Même chose que dans Qtekit, dans la réception on enlève les gestions inventaire                    
                    cmd.Parameters.Add("@service", MySqlDbType.Int16).Value = 3;
                    // These two category codes are used only by the second half, where
                    // `aucune_incidence` must equal one of them.
                    cmd.Parameters.Add("@nonGestionInventaire", MySqlDbType.Int16).Value = 5;

                    // When a supplier id is given, the supplier's own product code is added as a
                    // twenty-first column.
                    if (idfournisseur > 0)
                        cmd.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = idfournisseur;

                    // The descriptions come from the linked transaction detail when one exists,
                    // and otherwise from the product in French or English. Column positions 0 to
                    // 19 must stay identical in both halves of the union.
                    cmd.CommandText =
                        "select r.numero, stck.id, stck.numero, p.numero, ifnull(dtl_t.description,p.descriptionfr), ifnull(dtl_t.description,p.descriptionan), dtl.quantite, r.cout, ifnull(um.codefr, ''), dtl.idreception_loc, r.idligne, ifnull(dtl_t.ligne, '') Ligne, dtl_c.cout_devise_etrangere, dtl_c.conversion_metre_carre, c.idcategories, ifnull(c.idcompte_gl_achat, 0), p.largeur, p.couvrance, p.epaisseur, p.unitemesureproduit ";

                    // Both halves append the same extra column under the same condition, so the
                    // UNION ALL column counts always match.
                    if (idfournisseur > 0)
                        cmd.CommandText += ", pf.code_fournisseur";

                    // Each reception_loc row under a reception whose number equals the order
                    // number is returned, with its product, category and order-line costs.
                    cmd.CommandText += " from reception_loc as dtl " +
                                        "join reception as r on r.idreception = dtl.idreception and r.numero = @noComm  " +
                                        "join stock as stck on stck.id = r.idstock " +
                                        "join produit as p on p.id = stck.idproduit " +
                                        "join categories as c on c.idcategories = p.categorieproduit " +
                                        "join detail_commande as dtl_c on dtl_c.idlignecommande = r.idligne " +
                                        "left join transactions_detail as dtl_t on dtl_t.idtransactions_detail = dtl_c.sequence_bv " +
                                        "left join unite_vente as um on um.id = p.unitemesureproduit ";

                    // The join condition limits the product codes to the given supplier. Because
                    // it is a left join, products without a code still appear, with a null code.
                    if (idfournisseur > 0)
                    {
                        // Fait comme dans ProduitFourn.cs dans la recherche de produits pour un fournisseur dans Qtekit.
                        cmd.CommandText += " left join produit_fournisseur as pf on pf.idproduit = p.id and pf.idfournisseur = @idfournisseur ";
                    }

                    // On filtre les catégories, le code de Qtekit différencie au niveau de l'enregistrement de réception et non cette étape d'importation
                    cmd.CommandText += " where dtl.transfere = 0 " +
                                       "union all select c.nocommande, stck.id, stck.numero, p.numero, p.descriptionfr, p.descriptionan, dtl.qtecommande, dtl.cout, ifnull(um.codefr, ''), 0, dtl.idlignecommande, ifnull(dtl_t.ligne, '') Ligne, dtl.cout_devise_etrangere, dtl.conversion_metre_carre, cat.idcategories, ifnull(cat.idcompte_gl_achat, 0), p.largeur, p.couvrance, p.epaisseur, p.unitemesureproduit ";

                    // This mirrors the extra column of the first half. Without it, the union would
                    // fail on mismatched column counts when a supplier id is given.
                    if (idfournisseur > 0)
                        cmd.CommandText += ", pf.code_fournisseur";

                    // The second half puts 0 where the first half puts idreception_loc, which
                    // marks lines with no reception. It takes quantity and cost from the order
                    // line.
                    cmd.CommandText += " from commande as c " +
                        "join detail_commande as dtl on dtl.idcommande = c.id " +
                        "join produit as p on p.id = dtl.idproduit " +
                        "join categories as cat on cat.idcategories = p.categorieproduit and (cat.aucune_incidence = @service or cat.aucune_incidence = @nonGestionInventaire) " +
                        "join stock as stck on stck.id = dtl.idstock " +
                        "left join reception as r on r.idligne = dtl.idlignecommande " +
                        "left join unite_vente as um on um.id = p.unitemesureproduit " +
                        "left join transactions_detail as dtl_t on dtl_t.idtransactions_detail = dtl.sequence_bv ";

                    // Same supplier-code left join as the first half, on this half's product.
                    if (idfournisseur > 0)
                    {
                        // Fait comme dans ProduitFourn.cs dans la recherche de produits pour un fournisseur dans Qtekit.
                        cmd.CommandText += " left join produit_fournisseur as pf on pf.idproduit = p.id and pf.idfournisseur = @idfournisseur ";
                    }

                    // With the left join on reception, `r.idreception is null` keeps only order
                    // lines never received. The ORDER BY on the Ligne alias applies to the whole
                    // union result.
                    cmd.CommandText += " where c.nocommande = @noComm and r.idreception is null order by Ligne;";

                    // The connection opens only after the full SQL text and all parameters are in
                    // place.
                    cn.MySqlConnection.Open();

                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail> lstReception = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail>();
                    
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // Each row becomes a detail object. Its reference is the reception or
                        // order number, depending on which half produced the row.
                        var rct = new Comptabilite.Fournisseur.FactureFournisseur.Detail(0, 0);
                        rct.Reference = dr.GetString(0);
                        rct.IdStock = dr.GetInt32(1);
                        rct.Stock = dr.GetInt32(2);
                        rct.Produit = dr.GetString(3);
                        rct.DescriptionFr = dr.GetString(4);
                        rct.DescriptionAn = dr.GetString(5);
                        rct.Quantite = dr.GetDecimal(6);
                        rct.Cout = dr.GetDecimal(7);
                        rct.UM = dr.GetString(8);
                        // Rows from the second half carry 0 here, because that half selects 0 in
                        // place of idreception_loc.
                        rct.IdReceptionLoc = dr.GetInt32(9);
                        rct.IdLigneCommande = dr.GetInt32(10);
                        rct.StrLigne = dr.GetString(11);
                        // The foreign-currency cost may be null, in which case the property keeps
                        // its default.
                        if (!dr.IsDBNull(12))
                            rct.CoutDeviseEtrangere = dr.GetDecimal(12);
                        // The stored integer is cast to the conversion enum, and no null check is
                        // made on this column.
                        rct.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)dr.GetInt16(13);
                        rct.IdCategorie = dr.GetInt32(14);
                        rct.IdCompteGLAchat = dr.GetInt32(15);

                        #region Metre-carré

                        // Avant cette feature de metre-carré quand on recevait la commande on transformait le produit en qté réelle achat
                        // à la base. Cela peut arriver encore en mode d'entrée donc on ne le fait plus ici. On passe le metre-carré pour
                        // faire le calcul en frais de douane et résiner les coûts que lors de la comptabililsation.

                        if (!dr.IsDBNull(16))
                            rct.Largeur = dr.GetDecimal(16);

                        // Width, coverage and thickness are nullable product measures, copied only
                        // when present.
                        if (!dr.IsDBNull(17))
                            rct.Couvrance = dr.GetDecimal(17);

                        if (!dr.IsDBNull(18))
                            rct.Epaisseur = dr.GetDecimal(18);

                        #endregion

                        // The product's unit-of-measure id is copied only when present. The unit
                        // code in column 8 is already an empty string when missing.
                        if (!dr.IsDBNull(19))
                            rct.IdUniteMesure = dr.GetInt32(19);

                        // The supplier id is tested first so that column 20 is never read when it
                        // was not selected. That column exists only when `idfournisseur > 0`.
                        if (idfournisseur > 0 && !dr.IsDBNull(20))
                            rct.CodeFournisseur = dr.GetString(20);

                        // Every row returned here is marked as a purchase line.
                        rct.TypeDeCommande = TypeCommande.achat;

                        lstReception.Add(rct);
                    }

                    cn.MySqlConnection.Close();
                    // Parameters are cleared after use, as in the other methods of this class.
                    cmd.Parameters.Clear();

                    return lstReception;
                }
            }

            /// <summary>
            /// Recherche des réceptions qui sont déjà peuplées donc prêtes pour l'inscription des factures du fournisseur.
            /// </summary>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail> GetLstReceptionNonPayePourRecherche(string numero, string date, string fourn, string produit, string description, decimal qte)
            {
                // Same convention as the invoice search: a date part of 0 means no filter on that
                // part.
                int anneeRecherche = 0;
                int moisRecherche = 0;
                int jourRecherche = 0;

                using (var cn = new Connexion(true))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    // Order-number, supplier and product filters are prefix matches, for example
                    // "C10" becomes "C10%".
                    if (!string.IsNullOrWhiteSpace(numero))
                        cmd.Parameters.Add("@num", MySqlDbType.String).Value = $"{numero}%";

                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = $"{fourn}%";

                    if (!string.IsNullOrWhiteSpace(produit))
                        cmd.Parameters.Add("@prod", MySqlDbType.String).Value = $"{produit}%";

                    // A quantity of 0 or less disables the quantity filter.
                    if (qte > 0M)
                        cmd.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;

                    #region Recherche de date

                    // The date is parsed with the same 8/6/4-digit rule and FormatException
                    // handling as GetLstFacturesPourRecherche. It filters the reception date in
                    // the first half and the planned delivery date in the second.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        try
                        {
                            // Année - MM - JJ
                            if (date.Length == 8)
                            {
                                anneeRecherche = Convert.ToInt32(date.Substring(0, 4));
                                moisRecherche = Convert.ToInt32(date.Substring(4, 2));
                                jourRecherche = Convert.ToInt32(date.Substring(6, 2));
                            }
                            // Année - MM
                            else if (date.Length == 6)
                            {
                                anneeRecherche = Convert.ToInt32(date.Substring(0, 4));
                                moisRecherche = Convert.ToInt32(date.Substring(4, 2));
                            }
                            // Année
                            else if (date.Length == 4)
                                anneeRecherche = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }

                        if (anneeRecherche > 0)
                            cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = anneeRecherche;

                        if (moisRecherche > 0)
                            cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = moisRecherche;

                        if (jourRecherche > 0)
                            cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = jourRecherche;
                    }

                    #endregion

                    // Même chose que dans Qtekit, dans la réception on enlève les gestions inventaire               
                    cmd.Parameters.Add("@service", MySqlDbType.Int16).Value = 3;
                    // These category codes are used only by the second half's category join.
                    cmd.Parameters.Add("@nonGestionInventaire", MySqlDbType.Int16).Value = 5;

                    #region Requete

                    // Comme dans CommandeFourn.GetLstPourRecherche
                    cmd.CommandText =
                        "select r.numero, stck.id, stck.numero, p.numero, ifnull(dc.description, p.descriptionfr), ifnull(dc.description, p.descriptionan), dtl.quantite, r.cout, ifnull(um.codefr, ''), r.date DateReception, f.nom, dtl.idreception_loc, 0, r.idligne " +
                        "from reception_loc as dtl " +
                        "join reception as r on r.idreception = dtl.idreception " +
                        "join detail_commande as dc on r.idligne = dc.IdLigneCommande ";

                    // These fragments are appended right after the detail_commande join, so they
                    // extend its ON clause. Since that join is inner, they act as filters on
                    // reception number and reception date.
                    if (!string.IsNullOrWhiteSpace(numero))
                        cmd.CommandText += "and r.numero like @num ";

                    if (anneeRecherche > 0)
                        cmd.CommandText += "and year(r.date) = @year ";

                    if (moisRecherche > 0)
                        cmd.CommandText += "and month(r.date) = @month ";

                    if (jourRecherche > 0)
                        cmd.CommandText += "and day(r.date) = @day ";

                    // The product filters below attach to this product join's ON clause, so the
                    // order in which fragments are appended decides which join they extend.
                    cmd.CommandText += "join stock as stck on stck.id = r.idstock " +
                                        "join produit as p on p.id = stck.idproduit ";

                    // Product-number prefix match, part of the product join condition.
                    if (!string.IsNullOrWhiteSpace(produit))
                        cmd.CommandText += "and p.numero like @prod ";

                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        // Each description word must appear in the French or English description.
                        // Apostrophes are replaced by spaces, for example "l'acier" becomes "%l
                        // acier%". These @desc{i} parameters are created only here and are reused
                        // by the second half.
                        var lstDesc = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstDesc.Length; i++)
                        {
                            cmd.Parameters.Add($"@desc{i}", MySqlDbType.String).Value = $"%{lstDesc[i].Replace('\'', ' ')}%";
                            cmd.CommandText += $"and (p.descriptionfr like @desc{i} or p.descriptionan like @desc{i}) ";
                        }
                    }

                    // The supplier is reached through the order whose number equals the reception
                    // number. The supplier filter then extends this last join's ON clause.
                    cmd.CommandText += "left join unite_vente as um on um.id = p.unitemesureproduit " +
                        "join commande as c on c.nocommande = r.numero " +
                        "join fournisseur_s as f on f.numero = c.fournisseur ";

                    // Supplier-number prefix, or every name word found in the supplier name. Only
                    // f.nom is searched here, unlike the invoice search.
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        cmd.CommandText += "and (f.numero like @fourn or (1 = 1 ";

                        var lstFournisseur = fourn.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstFournisseur.Length; i++)
                        {
                            // These @fournNom{i} parameters are added once here and referenced
                            // again in the second half.
                            cmd.Parameters.Add($"@fournNom{i}", MySqlDbType.String).Value = $"%{lstFournisseur[i].Replace('\'', ' ')}%";
                            cmd.CommandText += $"and f.nom like @fournNom{i} ";
                        }

                        cmd.CommandText += ")) ";
                    }

                    // Only reception lines not yet transferred are kept.
                    cmd.CommandText += "where dtl.transfere = 0 ";

                    // In this half, the quantity filter compares the received quantity.
                    if (qte > 0M)
                        cmd.CommandText += "and dtl.quantite = @qte ";

                    // The second half lists order lines. It uses the planned delivery date as
                    // DateReception and null for the reception-location id. Its flag column is 1
                    // where the first half has 0, and that flag feeds
                    // ServiceQuiDoitEtreCommanderOuNonGestionInventaire.
                    cmd.CommandText += "union all select c.nocommande, stck.id, stck.numero, p.numero, ifnull(dtl.description,p.descriptionfr), ifnull(dtl.description,p.descriptionan), dtl.QteCommande, dtl.cout, ifnull(um.codefr, ''), dtl.datelivraisonprevue DateReception, f.nom, null, 1, dtl.idlignecommande " +
                                        "from commande as c " +
                                        "join detail_commande as dtl on dtl.idcommande = c.id ";

                    // The date filters apply here to the planned delivery date, inside the
                    // detail_commande join condition.
                    if (anneeRecherche > 0)
                        cmd.CommandText += "and year(dtl.datelivraisonprevue) = @year ";

                    if (moisRecherche > 0)
                        cmd.CommandText += "and month(dtl.datelivraisonprevue) = @month ";

                    if (jourRecherche > 0)
                        cmd.CommandText += "and day(dtl.datelivraisonprevue) = @day ";

                    // In this half, the quantity filter compares the ordered quantity.
                    if (qte > 0M)
                        cmd.CommandText += "and dtl.qtecommande = @qte ";

                    // Product conditions below extend this join, as in the first half.
                    cmd.CommandText += "join produit as p on p.id = dtl.idproduit ";

                    if (!string.IsNullOrWhiteSpace(produit))
                        cmd.CommandText += "and p.numero like @prod ";

                    // The same split of the same text gives the same indexes, so the @desc{i}
                    // parameters registered in the first half match these placeholders. They must
                    // not be added again, because the names would then be duplicated.
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        var lstDesc = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < lstDesc.Length; i++)
                            cmd.CommandText += $"and (p.descriptionfr like @desc{i} or p.descriptionan like @desc{i}) ";
                    }

                    // Only order lines whose category matches one of the two codes are listed in
                    // this half.
                    cmd.CommandText += "join categories as cat on cat.idcategories = p.categorieproduit and (cat.aucune_incidence = @service or cat.aucune_incidence = @nonGestionInventaire) " +
                                        "join stock as stck on stck.id = dtl.idstock " +
                                        "join fournisseur_s as f on f.numero = c.fournisseur ";

                    // The supplier filter is rebuilt with the same word split, reusing
                    // @fournNom{i} and @fourn from the first half.
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        cmd.CommandText += "and (f.numero like @fourn or (1 = 1 ";

                        var lstFournisseur = fourn.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstFournisseur.Length; i++)
                            cmd.CommandText += $"and f.nom like @fournNom{i} ";

                        cmd.CommandText += ")) ";
                    }

                    // With the left join on reception, `r.idreception is null` keeps only order
                    // lines that have no reception yet.
                    cmd.CommandText += "left join unite_vente as um on um.id = p.unitemesureproduit " +
                        "left join reception as r on r.idligne = dtl.idlignecommande where r.idreception is null ";

                    // The order-number filter here goes in WHERE, on c.nocommande.
                    if (!string.IsNullOrWhiteSpace(numero))
                        cmd.CommandText += "and c.nocommande like @num ";

                    // The ORDER BY covers the whole union, newest date first, either reception or
                    // planned delivery. The combined result is capped at 500 rows.
                    cmd.CommandText += "order by DateReception desc limit 500;";

                    #endregion
                    
                    // The connection opens after both halves and every parameter are built.
                    cn.MySqlConnection.Open();

                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail> lstReception = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail>();
                    
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // The columns read here differ from GetLstReceptionNonPaye: this query
                        // returns 14 columns and no cost-conversion or measure fields.
                        var rct = new Comptabilite.Fournisseur.FactureFournisseur.Detail(0, 0);
                        rct.Reference = dr.GetString(0);
                        rct.IdStock = dr.GetInt32(1);
                        rct.Stock = dr.GetInt32(2);
                        rct.Produit = dr.GetString(3);
                        rct.DescriptionFr = dr.GetString(4);
                        rct.DescriptionAn = dr.GetString(5);
                        rct.Quantite = dr.GetDecimal(6);
                        rct.Cout = dr.GetDecimal(7);
                        rct.UM = dr.GetString(8);
                        // The date holds the reception date for received lines and the planned
                        // delivery date for order lines.
                        rct.Date = dr.GetDateTime(9);
                        rct.Fournisseur = dr.GetString(10);

                        // Index 11 is null for rows from the second half, which leaves
                        // IdReceptionLoc at its default.
                        if (!dr.IsDBNull(11))
                            rct.IdReceptionLoc = dr.GetInt32(11);

                        // This is 0 for reception rows and 1 for order lines without a reception.
                        rct.ServiceQuiDoitEtreCommanderOuNonGestionInventaire = Convert.ToBoolean(dr.GetInt16(12));

                        // The order-line id is present in both halves, r.idligne or
                        // dtl.idlignecommande, so it is read without a null check.
                        rct.IdLigneCommande = dr.GetInt32(13);

                        rct.TypeDeCommande = TypeCommande.achat;

                        lstReception.Add(rct);
                    }

                    cn.MySqlConnection.Close();
                    cmd.Parameters.Clear();

                    return lstReception;
                }
            }
        }
    }
}
