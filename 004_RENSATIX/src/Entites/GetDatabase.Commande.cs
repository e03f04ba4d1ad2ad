/*
 * Reads purchase orders, their lines and their receptions from a MySQL database for a mobile
 * search screen. Each result row becomes a BO.RechercheCommande that holds both raw fields and
 * ready-made display strings. The main search method builds its SQL text and parameters step by
 * step from whichever filters are set. It can append, through UNION ALL, a second query listing
 * the receptions of one order line, then maps 35 columns by position. The detail method runs that
 * per-line reception query alone and adds a location shelf name. The last method lists attachments
 * linked to an order's lines. Each method opens its own Connexion, reads every row into a list,
 * then closes the connection and clears the command's parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Commande
        {
            /// <summary>
            /// Returns at most 2000 rows from the search query, newest order date first. When
            /// idlignecommandeamodifier is positive, it also returns the reception rows of that
            /// line, and the whole result is then re-sorted by line id and reception location id.
            /// Zero or empty arguments mean no filter. idcommande wins over motscles, and nbMois
            /// only applies when affCommNonFinale is false.
            /// </summary>
            public List<BO.RechercheCommande> GetLstCommandesPourRechercheMobile(int idSucc, string fourn, bool affCommNonFinale, string motscles, int idlignecommandeamodifier = 0, int idcommande = 0, string database = null, string address = null, int nbMois = 0)
            {
                // The using block disposes the connection even when the query or the mapping
                // throws.
                using (Connexion conn = new Connexion(database, address, true))
                {
                    var cmd = conn.MySqlCommande;
                    // Each parameter is added only when its filter is active, and the matching SQL
                    // fragment is appended later under the same test. A parameter and its fragment
                    // must stay paired: for example, @idSucc is added here but only referenced by
                    // the clause appended after the keyword block.
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.Parameters.Add("@fourn", MySqlConnector.MySqlDbType.String).Value = string.Format("{0}%", fourn);
                    if (idlignecommandeamodifier > 0)
                        cmd.Parameters.Add("@idligne", MySqlConnector.MySqlDbType.Int32).Value = idlignecommandeamodifier;
                    if (idcommande > 0)
                        cmd.Parameters.Add("@idcommande", MySqlConnector.MySqlDbType.Int32).Value = idcommande;
                    // The 35 columns are read by index below, so their order is a contract with
                    // the reader loop. IFNULL supplies defaults because detail, product, stock and
                    // reception come from left joins and may be absent. Column 25 is 1 when any of
                    // contenant_total, nbre_unite or en_multiple_de is positive. Column 26 is 1
                    // when a stock_tally row exists. Column 34 is 0, which marks these as search
                    // rows.
                    cmd.CommandText = "select c.nocommande, c.date, f.nom, c.referencefournisseur, IFNULL(p.numero,''), IFNULL(dtl.description, IFNULL(p.DescriptionFr,'')), IFNULL(dtl.description, IFNULL(p.descriptionan,'')), IFNULL(dtl.qtecommande,0), IFNULL(dtl.qterecu,0), IFNULL(dtl.DateLivraisonPrevue, c.date), concat(u.prenom, ' ', u.nom), IFNULL(dtl.receptionFinale,0), c.idsuccursale, succ.Nom, c.id, IFNULL(dtl.idlignecommande,0) as idlignecommande, IFNULL(dtl.idproduit,0), IFNULL(dtl.idstock,0), IFNULL(stck.numero,0), IFNULL(p.boite_complete,0), IFNULL(cat.ajuster_morceau,0), IFNULL(stck.contenant_total,0), IFNULL(stck.nbre_unite,0), IFNULL(p.en_multiple_de,0), IFNULL(um.codefr,''), IF(IFNULL(stck.contenant_total,0) > 0 or IFNULL(stck.nbre_unite,0) > 0 or IFNULL(p.en_multiple_de,0) > 0, 1, 0), IF(IFNULL(tally.idstock,0) > 0, 1, 0), IFNULL(rec.idreception,0), IFNULL(rec.idreception_loc,0) as idreception_loc, IFNULL(rec.idlocalisation,0), IFNULL(rec.quantite,0), IFNULL(rec.lotteinture,''), IFNULL(rec.date, '1000-01-01'),um.type_mesure, 0 as TypeLigne from commande as c join fournisseur_s as f on f.numero = c.fournisseur ";
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        // No WHERE has been written yet, so this text extends the ON clause of the
                        // inner supplier join and acts as a filter. A supplier passes when its
                        // number starts with fourn, or when every word of fourn appears in its
                        // name, display name or sort key. The "1 = 1" lets each word start with
                        // "and".
                        cmd.CommandText += "and (f.numero like @fourn or (1 = 1 ";
                        // Example: "acme bois" gives @fr0 = "%acme%" and @fr1 = "%bois%", and the
                        // supplier must match both. Empty pieces from repeated spaces are dropped.
                        var tempRefFournisseur = fourn.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int cntFr = 0;
                        foreach (string fr in tempRefFournisseur)
                        {
                            string nomParamFr = "@fr" + cntFr++;
                            // Single quotes in each word are replaced by spaces before it is
                            // wrapped in wildcards.
                            cmd.Parameters.Add(nomParamFr, MySqlConnector.MySqlDbType.String).Value = "%" + fr.Replace('\'', ' ') + "%";
                            cmd.CommandText += "and (f.nom like " + nomParamFr + " or f.nom_affichage like " + nomParamFr + " or f.cle_tri like " + nomParamFr + ") ";
                        }
                        // Closes the "(1 = 1" group and the outer "(f.numero like" group together.
                        cmd.CommandText += ")) ";
                    }
                    // With affCommNonFinale set and no specific order, the inner join keeps only
                    // orders that have at least one open line, and returns only those lines.
                    if (affCommNonFinale)
                    {
                        if (idcommande == 0)
                        {
                            // A line is open when it is not flagged final, and either has no
                            // ordered quantity or has received less than ordered. Example: ordered
                            // 10 and received 4 is kept; ordered 10 and received 10 is dropped.
                            cmd.CommandText += "join detail_commande as dtl on dtl.idcommande = c.id and (dtl.receptionfinale = 0 or dtl.receptionfinale is null) " +
                           "and (dtl.qtecommande IS NULL OR dtl.qtecommande = 0 OR IFNULL(dtl.qterecu, 0) < dtl.qtecommande) ";
                        }
                        else
                        {
                            // When a specific order is requested, every one of its lines is kept,
                            // and an order with no lines still yields one row with zeroed line
                            // columns.
                            cmd.CommandText += "left join detail_commande as dtl on dtl.idcommande = c.id ";
                        }
                    }
                    else
                    {
                        cmd.CommandText += "left join detail_commande as dtl on dtl.idcommande = c.id ";
                    }
                    // The rec subquery finds, per order line, the largest idreception_loc among
                    // type 0 receptions, and joins back only that reception location. Other
                    // receptions of the line do not appear here. usager and succursale are inner
                    // joins, so an order whose user or branch row is missing is excluded.
                    cmd.CommandText += "left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock left join categories as cat on cat.idcategories = p.categorieproduit left join unite_vente as um on um.id = p.unitemesureproduit left join stock_tally as tally on tally.idstock = stck.id left join (select r1.idligne, r1.idreception, rl1.idreception_loc, rl1.idlocalisation, rl1.quantite, r1.lotteinture, r1.date from reception r1 join reception_loc rl1 on rl1.idreception = r1.idreception join (select r.idligne, max(rl.idreception_loc) idreception_loc from reception r join reception_loc rl on rl.idreception = r.idreception where r.type = 0 group by r.idligne) lastrec on lastrec.idligne = r1.idligne and lastrec.idreception_loc = rl1.idreception_loc where r1.type = 0) as rec on rec.idligne = dtl.idlignecommande join usager as u on u.id = c.usager join succursale as succ on succ.Numero = c.idsuccursale ";
                    // "where 1 = 1" lets every later condition start with "and", whichever of them
                    // are present.
                    cmd.CommandText += "where 1 = 1 ";
                    // An explicit order id replaces the keyword search entirely, so motscles is
                    // ignored in that case.
                    if (idcommande > 0)
                    {
                        cmd.CommandText += "and c.id = @idcommande ";
                    }
                    else if (!string.IsNullOrWhiteSpace(motscles))
                    {
                        // Each word must match at least one of the listed columns, and all words
                        // must match. Example: "vis acme" gives @mot1 = "%vis%" and @mot2 =
                        // "%acme%". A row passes when some column contains "vis" and some column,
                        // possibly another one, contains "acme".
                        var tempMotsCles = motscles.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (tempMotsCles.Length > 0)
                            cmd.CommandText += " and (";
                        int cnt = 0;
                        foreach (string mot in tempMotsCles)
                        {
                            cnt++;
                            string nomParamMot = "@mot" + cnt;
                            cmd.Parameters.Add(nomParamMot, MySqlConnector.MySqlDbType.String).Value = "%" + mot.Replace('\'', ' ') + "%";
                            cmd.CommandText += "  (p.DescriptionFr like  " + nomParamMot + " " +
                                        "or p.DescriptionAn like " + nomParamMot + " " +
                                        "or f.nom like " + nomParamMot + " " +
                                        "or f.nom_affichage like " + nomParamMot + " " +
                                        "or f.cle_tri like " + nomParamMot + " " +
                                        "or concat(u.prenom, ' ', u.nom) like " + nomParamMot + " " +
                                        "or u.nomusager like " + nomParamMot + " " +
                                        "or p.numero like " + nomParamMot + " " +
                                        "or c.nocommande like " + nomParamMot + " " +
                                        "or c.referencefournisseur like " + nomParamMot + " " +
                                        "or succ.Nom like " + nomParamMot + " " +
                                        "or p.cup like " + nomParamMot + ") ";
                            // cnt equals the word count only after the last word, so the group
                            // opened by " and (" is closed exactly once.
                            if (cnt != tempMotsCles.Length)
                            {
                                cmd.CommandText += " and ";
                            }
                            else
                            {
                                cmd.CommandText += ")";
                            }
                        }
                    }
                    if (idSucc > 0)
                        cmd.CommandText += "and c.idsuccursale = @idSucc ";
                    // Example: nbMois = 3 keeps orders dated on or after the date three months
                    // before today's server date. The window is skipped when only open lines are
                    // requested, so older open lines still appear.
                    if (!affCommNonFinale && nbMois > 0)
                    {
                        cmd.Parameters.Add("@nbMois", MySqlConnector.MySqlDbType.Int32).Value = nbMois;
                        cmd.CommandText += "and c.date >= DATE_SUB(CURDATE(), INTERVAL @nbMois MONTH) ";
                    }
                    // Both branches below cap the result at 2000 rows. Rows are joined order
                    // lines, so an order with many lines uses several of those rows.
                    cmd.CommandText += "order by c.date desc ";
                    if (!affCommNonFinale)
                        cmd.CommandText += "limit 2000";
                    else
                        cmd.CommandText += "limit 2000";
                    ///j'ajoute cette la requête suivante dans le but de récupérer les changements de cb
                    if (idlignecommandeamodifier > 0)
                    {
                        // Trailing spaces and any semicolon are removed so the first statement can
                        // be wrapped in parentheses as the left side of the UNION.
                        var sVistaSearchQuery = cmd.CommandText.TrimEnd().TrimEnd(';');
                        // The second part returns one row per type 0 reception location of line
                        // @idligne, with TypeLigne 1 so callers can tell these rows from search
                        // rows. Because product, stock, reception and reception_loc are inner
                        // joins here, a line with no reception adds no rows. Its descriptions come
                        // from the product only, and its final order by sorts the whole union.
                        cmd.CommandText = "(" + sVistaSearchQuery + ") UNION ALL select c.nocommande, c.date, f.nom, c.referencefournisseur, IFNULL(p.numero,''), IFNULL(p.DescriptionFr,''), IFNULL(p.descriptionan,''), IFNULL(dtl.qtecommande,0), IFNULL(dtl.qterecu,0), IFNULL(dtl.DateLivraisonPrevue, c.date), concat(u.prenom, ' ', u.nom), IFNULL(dtl.receptionFinale,0), c.idsuccursale, succ.Nom, c.id, IFNULL(dtl.idlignecommande,0) as idlignecommande, IFNULL(dtl.idproduit,0), IFNULL(dtl.idstock,0), IFNULL(stck.numero,0), IFNULL(p.boite_complete,0), IFNULL(cat.ajuster_morceau,0), IFNULL(stck.contenant_total,0), IFNULL(stck.nbre_unite,0), IFNULL(p.en_multiple_de,0), IFNULL(um.codefr,''), IF(IFNULL(stck.contenant_total,0) > 0 or IFNULL(stck.nbre_unite,0) > 0 or IFNULL(p.en_multiple_de,0) > 0, 1, 0), IF(IFNULL(tally.idstock,0) > 0, 1, 0), IFNULL(r.idreception,0), IFNULL(rl.idreception_loc,0) as idreception_loc, IFNULL(rl.idlocalisation,0), IFNULL(rl.quantite,0), IFNULL(r.lotteinture,''), IFNULL(r.date, '1000-01-01'), um.type_mesure, 1 as TypeLigne from detail_commande as dtl join commande as c on c.id = dtl.idcommande join fournisseur_s as f on f.numero = c.fournisseur join produit as p on p.id = dtl.idproduit join stock as stck on stck.id = dtl.idstock left join categories as cat on cat.idcategories = p.categorieproduit left join unite_vente as um on um.id = p.unitemesureproduit left join stock_tally as tally on tally.idstock = stck.id join reception as r on r.idligne = dtl.idlignecommande and r.type = 0 join reception_loc as rl on rl.idreception = r.idreception join usager as u on u.id = c.usager join succursale as succ on succ.Numero = c.idsuccursale where dtl.idlignecommande = @idligne order by idlignecommande, idreception_loc;";
                    }
                    // The connection is opened only once the SQL text and every parameter are
                    // complete.
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader odr = cmd.ExecuteReader();
                    List<BO.RechercheCommande> lstCommandes = new List<BO.RechercheCommande>();
                    while (odr.Read())
                    {
                        var uneCommande = new BO.RechercheCommande();

                        // Fields are read by position, so adding or moving a column in any select
                        // above shifts every index after it.
                        uneCommande.NoCommande = odr.GetString(0);
                        uneCommande.Date = odr.GetDateTime(1);
                        uneCommande.Fournisseur = odr.GetString(2);
                        uneCommande.RefFourn = odr.GetString(3);
                        uneCommande.Produit = odr.GetString(4);
                        uneCommande.DescriptionProduitFr = odr.GetString(5);
                        uneCommande.DescriptionProduitAn = odr.GetString(6);
                        uneCommande.QteComm = odr.GetDecimal(7);
                        uneCommande.QteRecu = odr.GetDecimal(8);
                        uneCommande.DatePrevue = odr.GetDateTime(9);
                        uneCommande.Usager = odr.GetString(10);
                        // receptionFinale is read as a small integer, and any nonzero value
                        // becomes true.
                        uneCommande.ReceptionFinale = Convert.ToBoolean(odr.GetInt16(11));
                        uneCommande.Succ = odr.GetInt32(12);

                        // The Mobile properties repeat or format the raw values for display on the
                        // mobile client.
                        uneCommande.NoCommandeMobile = uneCommande.NoCommande;
                        uneCommande.DateCreationMobile = uneCommande.Date.ToShortDateString();
                        uneCommande.RefFournMobile = uneCommande.RefFourn;
                        // Example: supplier "Acme" with reference "A12" gives "Acme (#A12) ",
                        // including the trailing space. A blank reference gives just "Acme".
                        uneCommande.NomFournisseurMobile = uneCommande.Fournisseur + (string.IsNullOrWhiteSpace(uneCommande.RefFournMobile) ? string.Empty : " (#" + uneCommande.RefFournMobile + ") ");
                        uneCommande.CodeProduitStockMobile = uneCommande.Produit;
                        // The current language picks the label text and whether the French or
                        // English description is shown.
                        if (Langue.IsAnglais())
                        {
                            uneCommande.DatePrevuMobile = "Expected date: " + uneCommande.DatePrevue.ToShortDateString();
                            uneCommande.DescriptionProduitMobile = uneCommande.DescriptionProduitAn;
                            uneCommande.QteCommandeMobile = "Ordered: " + Methodes.DecimalToString(uneCommande.QteComm);
                            uneCommande.QteRecuMobile = "Received: " + Methodes.DecimalToString(uneCommande.QteRecu);
                        }
                        else
                        {
                            uneCommande.DatePrevuMobile = "Date prévue: " + uneCommande.DatePrevue.ToShortDateString();
                            uneCommande.DescriptionProduitMobile = uneCommande.DescriptionProduitFr;
                            uneCommande.QteCommandeMobile = "Commandé: " + Methodes.DecimalToString(uneCommande.QteComm);
                            uneCommande.QteRecuMobile = "Reçu: " + Methodes.DecimalToString(uneCommande.QteRecu);
                        }
                        uneCommande.NomUsagerMobile = uneCommande.Usager.ToString();
                        uneCommande.ReceptionFinaleMobile = uneCommande.ReceptionFinale;
                        uneCommande.IdSuccursaleMobile = uneCommande.Succ;
                        uneCommande.NomSuccursaleMobile = odr.GetString(13);
                        uneCommande.IdCommande = odr.GetInt32(14);
                        uneCommande.IdLigneCommandeMobile = odr.GetInt32(15);
                        uneCommande.IdProduitMobile = odr.GetInt32(16);
                        uneCommande.IdStockMobile = odr.GetInt32(17);
                        uneCommande.Stock = uneCommande.IdStockMobile;
                        uneCommande.NumeroStockMobile = odr.GetInt32(18);
                        // Column 19 is the product's boite_complete and column 20 is the
                        // category's ajuster_morceau. The property names differ from the column
                        // names.
                        uneCommande.ControleQuantiteMobile = odr.GetInt32(19);
                        uneCommande.CalculQuantiteCategorieMobile = odr.GetInt32(20);
                        uneCommande.ContenantTotalMobile = odr.GetDecimal(21);
                        uneCommande.NbreUniteMobile = odr.GetDecimal(22);
                        uneCommande.MultipleDeMobile = odr.GetDecimal(23);
                        uneCommande.UniteMesureMobile = odr.GetString(24);
                        // Column 25 is the computed packaging flag and column 26 marks an existing
                        // stock_tally row, both read as 0 or 1.
                        uneCommande.TallyDisponibleMobile = Convert.ToBoolean(odr.GetInt16(25));
                        uneCommande.StockTallyEnregistreMobile = Convert.ToBoolean(odr.GetInt16(26));
                        // A line without a reception carries zeros here and the date 1000-01-01,
                        // which is the IFNULL default in the select.
                        uneCommande.IdReceptionMobile = odr.GetInt32(27);
                        uneCommande.IdReceptionLocMobile = odr.GetInt32(28);
                        uneCommande.IdLocalisationReceptionMobile = odr.GetInt32(29);
                        uneCommande.QteReceptionMobile = odr.GetDecimal(30);
                        uneCommande.LotTeintureReceptionMobile = odr.GetString(31);
                        uneCommande.DateReceptionMobile = odr.GetDateTime(32);
                        // type_mesure has no IFNULL default, so TypeMesure keeps its default value
                        // when the unit is missing.
                        if (!odr.IsDBNull(33))
                            uneCommande.TypeMesure = (Mesure.TypeUniteMesure)odr.GetInt16(33);
                        // 0 for rows from the search query, 1 for reception rows added through the
                        // UNION.
                        uneCommande.TypeLigneMobile = odr.GetInt32(34);
                        lstCommandes.Add(uneCommande);
                    }
                    // Parameters are cleared after closing, so the shared command carries no stale
                    // parameters.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return lstCommandes;
                }
            }

            /// <summary>
            /// Returns one row per type 0 reception location of the given order line, ordered by
            /// reception location id, with the same 35 columns as the search plus the shelf name.
            /// The result is an empty list when the line has no reception, or lacks a product,
            /// stock, user, branch or location row, since all of these are inner joins.
            /// </summary>
            public List<BO.RechercheCommande> GetLstCommandesDetailPourRechercheMobile(int idlignecommandeamodifier, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address, true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idligne", MySqlConnector.MySqlDbType.Int32).Value = idlignecommandeamodifier;
                    // This matches the UNION part of the search query, plus a join to localisation
                    // that adds nometagere as column 35.
                    cmd.CommandText = "select c.nocommande, c.date, f.nom, c.referencefournisseur, IFNULL(p.numero,''), IFNULL(p.DescriptionFr,''), IFNULL(p.descriptionan,''), IFNULL(dtl.qtecommande,0), IFNULL(dtl.qterecu,0), IFNULL(dtl.DateLivraisonPrevue, c.date), concat(u.prenom, ' ', u.nom), IFNULL(dtl.receptionFinale,0), c.idsuccursale, succ.Nom, c.id, IFNULL(dtl.idlignecommande,0) as idlignecommande, IFNULL(dtl.idproduit,0), IFNULL(dtl.idstock,0), IFNULL(stck.numero,0), IFNULL(p.boite_complete,0), IFNULL(cat.ajuster_morceau,0), IFNULL(stck.contenant_total,0), IFNULL(stck.nbre_unite,0), IFNULL(p.en_multiple_de,0), IFNULL(um.codefr,''), IF(IFNULL(stck.contenant_total,0) > 0 or IFNULL(stck.nbre_unite,0) > 0 or IFNULL(p.en_multiple_de,0) > 0, 1, 0), IF(IFNULL(tally.idstock,0) > 0, 1, 0), IFNULL(r.idreception,0), IFNULL(rl.idreception_loc,0) as idreception_loc, IFNULL(rl.idlocalisation,0), IFNULL(rl.quantite,0), IFNULL(r.lotteinture,''), IFNULL(r.date, '1000-01-01'), um.type_mesure, 1 as TypeLigne, loc.nometagere from detail_commande as dtl join commande as c on c.id = dtl.idcommande join fournisseur_s as f on f.numero = c.fournisseur join produit as p on p.id = dtl.idproduit join stock as stck on stck.id = dtl.idstock left join categories as cat on cat.idcategories = p.categorieproduit left join unite_vente as um on um.id = p.unitemesureproduit left join stock_tally as tally on tally.idstock = stck.id join reception as r on r.idligne = dtl.idlignecommande and r.type = 0 join reception_loc as rl on rl.idreception = r.idreception join usager as u on u.id = c.usager join succursale as succ on succ.Numero = c.idsuccursale join localisation as loc on loc.id = rl.idlocalisation where dtl.idlignecommande = @idligne order by idlignecommande, idreception_loc;";
                    cmd.Connection.Open();
                    // Rows are read forward once, and each becomes a new object added to the list
                    // in query order.
                    MySqlConnector.MySqlDataReader odr = cmd.ExecuteReader();
                    List<BO.RechercheCommande> lstCommandes = new List<BO.RechercheCommande>();
                    while (odr.Read())
                    {
                        var uneCommande = new BO.RechercheCommande();

                        // The mapping for columns 0 to 34 is the same as in the search method, so
                        // a change to one select should be mirrored in the other.
                        uneCommande.NoCommande = odr.GetString(0);
                        uneCommande.Date = odr.GetDateTime(1);
                        uneCommande.Fournisseur = odr.GetString(2);
                        uneCommande.RefFourn = odr.GetString(3);
                        uneCommande.Produit = odr.GetString(4);
                        uneCommande.DescriptionProduitFr = odr.GetString(5);
                        uneCommande.DescriptionProduitAn = odr.GetString(6);
                        uneCommande.QteComm = odr.GetDecimal(7);
                        uneCommande.QteRecu = odr.GetDecimal(8);
                        uneCommande.DatePrevue = odr.GetDateTime(9);
                        uneCommande.Usager = odr.GetString(10);
                        uneCommande.ReceptionFinale = Convert.ToBoolean(odr.GetInt16(11));
                        uneCommande.Succ = odr.GetInt32(12);

                        uneCommande.NoCommandeMobile = uneCommande.NoCommande;
                        uneCommande.DateCreationMobile = uneCommande.Date.ToShortDateString();
                        uneCommande.RefFournMobile = uneCommande.RefFourn;
                        uneCommande.NomFournisseurMobile = uneCommande.Fournisseur + (string.IsNullOrWhiteSpace(uneCommande.RefFournMobile) ? string.Empty : " (#" + uneCommande.RefFournMobile + ") ");
                        uneCommande.CodeProduitStockMobile = uneCommande.Produit;
                        if (Langue.IsAnglais())
                        {
                            uneCommande.DatePrevuMobile = "Expected date: " + uneCommande.DatePrevue.ToShortDateString();
                            uneCommande.DescriptionProduitMobile = uneCommande.DescriptionProduitAn;
                            uneCommande.QteCommandeMobile = "Ordered: " + Methodes.DecimalToString(uneCommande.QteComm);
                            uneCommande.QteRecuMobile = "Received: " + Methodes.DecimalToString(uneCommande.QteRecu);
                        }
                        else
                        {
                            uneCommande.DatePrevuMobile = "Date prévue: " + uneCommande.DatePrevue.ToShortDateString();
                            uneCommande.DescriptionProduitMobile = uneCommande.DescriptionProduitFr;
                            uneCommande.QteCommandeMobile = "Commandé: " + Methodes.DecimalToString(uneCommande.QteComm);
                            uneCommande.QteRecuMobile = "Reçu: " + Methodes.DecimalToString(uneCommande.QteRecu);
                        }
                        uneCommande.NomUsagerMobile = uneCommande.Usager.ToString();
                        uneCommande.ReceptionFinaleMobile = uneCommande.ReceptionFinale;
                        uneCommande.IdSuccursaleMobile = uneCommande.Succ;
                        uneCommande.NomSuccursaleMobile = odr.GetString(13);
                        uneCommande.IdCommande = odr.GetInt32(14);
                        uneCommande.IdLigneCommandeMobile = odr.GetInt32(15);
                        uneCommande.IdProduitMobile = odr.GetInt32(16);
                        uneCommande.IdStockMobile = odr.GetInt32(17);
                        uneCommande.Stock = uneCommande.IdStockMobile;
                        uneCommande.NumeroStockMobile = odr.GetInt32(18);
                        uneCommande.ControleQuantiteMobile = odr.GetInt32(19);
                        uneCommande.CalculQuantiteCategorieMobile = odr.GetInt32(20);
                        uneCommande.ContenantTotalMobile = odr.GetDecimal(21);
                        uneCommande.NbreUniteMobile = odr.GetDecimal(22);
                        uneCommande.MultipleDeMobile = odr.GetDecimal(23);
                        uneCommande.UniteMesureMobile = odr.GetString(24);
                        uneCommande.TallyDisponibleMobile = Convert.ToBoolean(odr.GetInt16(25));
                        uneCommande.StockTallyEnregistreMobile = Convert.ToBoolean(odr.GetInt16(26));
                        uneCommande.IdReceptionMobile = odr.GetInt32(27);
                        uneCommande.IdReceptionLocMobile = odr.GetInt32(28);
                        uneCommande.IdLocalisationReceptionMobile = odr.GetInt32(29);
                        uneCommande.QteReceptionMobile = odr.GetDecimal(30);
                        uneCommande.LotTeintureReceptionMobile = odr.GetString(31);
                        uneCommande.DateReceptionMobile = odr.GetDateTime(32);
                        if (!odr.IsDBNull(33))
                            uneCommande.TypeMesure = (Mesure.TypeUniteMesure)odr.GetInt16(33);
                        uneCommande.TypeLigneMobile = odr.GetInt32(34);
                        // The shelf name is only set when the location has a value, and otherwise
                        // stays at the property's default.
                        if (!odr.IsDBNull(35))
                            uneCommande.NomLocalisation = odr.GetString(35);
                        lstCommandes.Add(uneCommande);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return lstCommandes;
                }
            }

            /// <summary>
            /// Returns every attachment of every line of the given order. Several lines, and
            /// several attachments per line, can each add entries, and an order without attachments
            /// gives an empty list.
            /// </summary>
            public List<Transaction.Detail.PJ> GetLstPJParCommande(int idCommande)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idCommande;
                    // Attachments are linked through the line's sequence_bv, which must equal the
                    // attachment's idtransactions_detail.
                    cmd.CommandText = "select pj.* from detail_commande as dtl " +
                                      "join transactions_detail_pj as pj on pj.idtransactions_detail = dtl.sequence_bv " +
                                      "where dtl.idcommande = @id;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader odr = cmd.ExecuteReader();
                    List<Transaction.Detail.PJ> lstPj = new List<Transaction.Detail.PJ>();
                    while (odr.Read())
                    {
                        Transaction.Detail.PJ pj = new Transaction.Detail.PJ();
                        // pj.* is read by indexes 0 to 4, so the mapping depends on the physical
                        // column order of transactions_detail_pj.
                        pj.IdPJ = odr.GetInt32(0);
                        pj.IdLigneTransaction = odr.GetInt32(1);
                        pj.FileName = odr.GetString(2);
                        // The whole file content is loaded into memory as a byte array for each
                        // attachment.
                        pj.File = (Byte[])odr.GetValue(3);
                        pj.MimeType = odr.GetString(4);
                        lstPj.Add(pj);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return lstPj;
                }
            }
        }
    }
}
