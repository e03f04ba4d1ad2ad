/*
 * Finds stock rows that match a set of optional filters and returns them with their product,
 * category and unit data, their on-hand, reserved and on-order quantities, and ready-made display
 * text. The single method fills one MySQL command in two passes over the same conditions. First it
 * adds a parameter for each filter that was supplied, then it appends the SQL clause that uses
 * that parameter, so each test must stay identical in both places. After the HAVING, ORDER BY and
 * LIMIT parts, the rows are read by column position into InventaireRecherche objects. Some rows
 * may be dropped in memory before the list is returned.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Contient des méthodes pour obtenir des informations de la base de données.
    /// Les fonctions doivent utilisaient la connexion et la déclaration du type "using" pour disposer de celle-ci à la fin de la méthode.
    /// </summary>
    public partial class GetDatabase
    {
        public partial class Inventaire
        {
            /// <summary>
            /// Recherche tous les stocks correspondant aux critères.
            /// La numéro du produit et le nom du produit sont inclus dans les mots clés pour la recherche.
            /// La succursale est ignorée seulement si demandé.
            /// Le nombre de résultats est limité à maximumResultats (au plus 1000) ou sinon à 3000.
            /// </summary>
            /// <returns></returns>
            public List<RENSATIX.Entites.Produit.InventaireRecherche> RechercheInventaire(bool ignorerSucc, int? produit, string motsCles, bool actif, bool afficherQteDisp, string codefournisseur, string codecategorie, bool regarderCodeProduitSeulement, bool regarderCodeProduitEtNumStock, bool estanglais, Entites.Parametre parametre, string database = null, string address = null, int? idsucc = null,
                bool incluretousnumerostock1 = false, bool aucuneincidence = false, string codeProduit = null, string numeroStock = null, string cup = null, string collection = null, string style = null, string couleur = null, string dyeLot = null, decimal longueur = 0, decimal largeur = 0, string localisation = null,
                bool avecQteEnMain = false, bool avecQteEnReserve = false, bool avecQteEnCommande = false, bool avecQteDispo = false, bool promoSeulement = false, bool vendusEnLigneSeulement = false, bool vendusEnLotSeulement = false,
                bool retireSeulement = false, bool discontinueSeulement = false, bool exclureretirediscontinue = false, bool produitBanniereSeulement = false, bool ignorerProduitMaster = false, string emplacementPlancher = null, string typeVente = null, int idPaysOrigine = 0, string fabricant = null, string importateur = null, string essence = null, string grade = null, string modele = null, string surface = null, string attache = null, string etat = null, int maximumResultats = 0)
            {
                // The using block disposes of the connection object when the method returns. The
                // command used below belongs to this object, and its Connection is opened only
                // just before the query runs.
                using (RENSATIX.Connexion conn = new RENSATIX.Connexion(database, address))
                {
                    // Every parameter and every piece of SQL text is added to this command. Its
                    // parameter list is emptied again at the end of the method.
                    MySqlCommand cmd = conn.MySqlCommande;
                    // The boolean is stored as 0 or 1.
                    cmd.Parameters.Add("@ignorerSucc", MySqlDbType.Int16).Value = Convert.ToInt16(ignorerSucc);
                    // With no explicit branch, the branch of Auth.Usager is used. The SQL text
                    // reads @idSucc only when ignorerSucc is false.
                    if (idsucc == null)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = Auth.Usager.IdSuccursale;
                    else
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idsucc.Value;
                    // @actif is referenced only when actif is true and no product id was given.
                    // The filter then keeps active products only.
                    cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(actif);
                    // From here on, each optional filter gets a parameter only when its value is
                    // not blank. The clause that uses the parameter is appended later under the
                    // same test, so a placeholder is never left without a value.
                    if (!string.IsNullOrWhiteSpace(codefournisseur))
                        cmd.Parameters.Add("@fournisseur", MySqlDbType.String).Value = codefournisseur;
                    if (!string.IsNullOrWhiteSpace(codecategorie))
                        cmd.Parameters.Add("@categorie", MySqlDbType.String).Value = codecategorie;
                    // A trailing % gives a prefix match. For example, "AB" becomes 'AB%', which
                    // matches "AB123" but not "XAB1". Stock number, UPC and dye lot work the same
                    // way.
                    if (!string.IsNullOrWhiteSpace(codeProduit))
                        cmd.Parameters.Add("@codeProduit", MySqlDbType.String).Value = codeProduit + '%';
                    if (!string.IsNullOrWhiteSpace(numeroStock))
                        cmd.Parameters.Add("@numeroStock", MySqlDbType.String).Value = numeroStock + '%';
                    if (!string.IsNullOrWhiteSpace(cup))
                        cmd.Parameters.Add("@cup", MySqlDbType.String).Value = cup + '%';
                    // Collection, style, colour and location are wrapped in % on both sides,
                    // giving a contains match. For example, "oak" matches "Red Oak Plank".
                    if (!string.IsNullOrWhiteSpace(collection))
                        cmd.Parameters.Add("@collection", MySqlDbType.String).Value = '%' + collection + '%';
                    if (!string.IsNullOrWhiteSpace(style))
                        cmd.Parameters.Add("@style", MySqlDbType.String).Value = '%' + style + '%';
                    if (!string.IsNullOrWhiteSpace(couleur))
                        cmd.Parameters.Add("@couleur", MySqlDbType.String).Value = '%' + couleur + '%';
                    if (!string.IsNullOrWhiteSpace(dyeLot))
                        cmd.Parameters.Add("@dyeLot", MySqlDbType.String).Value = dyeLot + '%';
                    // Zero means "no filter" for length and width, so a dimension of exactly 0
                    // cannot be searched for.
                    if (longueur != 0)
                        cmd.Parameters.Add("@longueur", MySqlDbType.Decimal).Value = longueur;
                    if (largeur != 0)
                        cmd.Parameters.Add("@largeur", MySqlDbType.Decimal).Value = largeur;
                    if (!string.IsNullOrWhiteSpace(localisation))
                        cmd.Parameters.Add("@localisation", MySqlDbType.String).Value = '%' + localisation + '%';
                    if (!string.IsNullOrWhiteSpace(emplacementPlancher))
                        cmd.Parameters.Add("@emplPlancher", MySqlDbType.String).Value = emplacementPlancher;
                    if (!string.IsNullOrWhiteSpace(typeVente))
                        cmd.Parameters.Add("@typeVente", MySqlDbType.String).Value = typeVente;
                    // Only a positive country id filters. Zero or a negative value is ignored.
                    if (idPaysOrigine > 0)
                        cmd.Parameters.Add("@idPays", MySqlDbType.Int32).Value = idPaysOrigine;
                    if (!string.IsNullOrWhiteSpace(fabricant))
                        cmd.Parameters.Add("@fabricant", MySqlDbType.String).Value = fabricant;
                    if (!string.IsNullOrWhiteSpace(importateur))
                        cmd.Parameters.Add("@importateur", MySqlDbType.String).Value = importateur;
                    if (!string.IsNullOrWhiteSpace(essence))
                        cmd.Parameters.Add("@essence", MySqlDbType.String).Value = essence;
                    if (!string.IsNullOrWhiteSpace(grade))
                        cmd.Parameters.Add("@grade", MySqlDbType.String).Value = grade;
                    if (!string.IsNullOrWhiteSpace(modele))
                        cmd.Parameters.Add("@modele", MySqlDbType.String).Value = modele;
                    if (!string.IsNullOrWhiteSpace(surface))
                        cmd.Parameters.Add("@surface", MySqlDbType.String).Value = surface;
                    if (!string.IsNullOrWhiteSpace(attache))
                        cmd.Parameters.Add("@attache", MySqlDbType.String).Value = attache;
                    if (!string.IsNullOrWhiteSpace(etat))
                        cmd.Parameters.Add("@etat", MySqlDbType.String).Value = etat;
                    // These two values are used only by the aucuneincidence clause below.
                    cmd.Parameters.Add("@non_applicable", MySqlDbType.Int16).Value = Entites.Categories.ModeReservation.nonApplicable;
                    cmd.Parameters.Add("@nonGestionInv", MySqlDbType.Int16).Value = Entites.Categories.AucuneIncidenceInv.nonGestionInventaire;
                    cmd.Parameters.Add("@retire", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@discontinue", MySqlDbType.Int16).Value = 2;
                    // A product filter applies only for a positive id. A null, zero or negative
                    // value leaves all products eligible.
                    if (produit != null && produit > 0)
                        cmd.Parameters.Add("@idprod", MySqlDbType.Int32).Value = produit.Value;
                    // When the branch is ignored, all three fragments are empty, so the on-hand,
                    // reserved and on-order sums cover every branch. The first two start with
                    // WHERE because their subqueries have no other condition. The third starts
                    // with AND because the order subquery already has a WHERE.
                    string selectSucc = ignorerSucc ? string.Empty : " WHERE loc.idsuccursale = @idSucc ";
                    string whereSucc = ignorerSucc ? string.Empty : " WHERE tp.idsuccursale = @idSucc ";
                    string selectComm = ignorerSucc ? string.Empty : " AND dtl.idsuccursale = @idSucc ";
                    // The column order here is fixed, because the reader below uses ordinals 0 to
                    // 22, and s.idsuccursale appears at both 3 and 17. Each quantity is a LEFT
                    // JOIN to a subquery grouped by idstock, and IFNULL turns missing rows into 0.
                    // On order is ordered minus received on lines that are not finally received,
                    // not service, and whose est_backorder is not 3. Each subtraction is rounded
                    // to 4 decimals before summing, like the on-hand sum.
                    cmd.CommandText =
                        "SELECT s.Id, s.Numero NumStock, s.PrixDetail, s.idsuccursale, p.Id IdProduit, p.Numero CodeProduit, p.DescriptionAn, p.DescriptionFr, p.UniteMesureProduit, um.CodeAn, um.CodeFr, p.CategorieProduit, c.mode_reservation, " +
                        "IFNULL(enmain.EnMain, 0) EnMain, IFNULL(reserve.QteReserve, 0) QteReserve, IFNULL(commandeStock.QteComm, 0) QteComm, " +
                        " p.cup, s.idsuccursale,ifnull(s.prix_liquidation,0),p.au_promotion,p.du_promotion,p.prix_promotion,ifnull(p.escompte_promotion,0) " +
                        "FROM stock AS s " +
                        "JOIN produit AS p ON s.IdProduit = p.Id " +
                        "JOIN categories AS c ON c.idcategories = p.CategorieProduit " +
                        "JOIN unite_vente AS um ON um.id = p.UniteMesureProduit " +
                        " left join produit_solvaria as pf on pf.idproduit = p.id " +
                        // EN MAIN
                        "LEFT JOIN (SELECT lst.idstock, SUM(ROUND(lst.quantite, 4)) EnMain " +
                            "FROM localisationstock AS lst " +
                            $"JOIN localisation AS loc ON loc.id = lst.idlocalisation {selectSucc}" +
                            "GROUP BY lst.idstock) AS enmain ON enmain.idstock = s.id " +
                        // RÉSERVÉ 
                        "LEFT JOIN (SELECT dtl.idstock, SUM(tp.quantite) QteReserve " +
                            "FROM transactions_detail AS dtl " +
                            $"JOIN transactions_priorite AS tp ON tp.idtransactions_detail = dtl.idtransactions_detail {whereSucc}" +
                            "GROUP BY dtl.idstock) AS reserve ON reserve.idstock = s.id " +
                        // COMMANDÉ
                        "LEFT JOIN (SELECT dtl.idstock, SUM(ROUND(dtl.qtecommande, 4) - ROUND(dtl.qterecu, 4)) QteComm " +
                            "FROM detail_commande AS dtl " +
                            $"WHERE dtl.receptionfinale = 0 AND dtl.service = 0 AND dtl.est_backorder <> 3 {selectComm}" +
                            "GROUP BY dtl.idstock) AS commandeStock ON commandeStock.idstock = s.id ";
                    // This is the main query's only WHERE, so every filter below starts with
                    // "and". Stock numbers other than 1 always pass. Take a product that has two
                    // stock rows, both numbered 1. The first rule counts 2 rows and drops them.
                    // The second rule counts no row numbered other than 1 and keeps them. If a
                    // product has stocks 1 and 2, stock 1 is dropped under both rules.
                    if (!incluretousnumerostock1)
                        cmd.CommandText += " where if(s.Numero = 1,(select count(*) from stock as stk where s.IdProduit = stk.IdProduit) = 1,1=1) ";
                    else
                        cmd.CommandText += " where if(s.Numero = 1,(select count(*) from stock as stk where s.IdProduit = stk.IdProduit and stk.Numero != 1) = 0,1=1) ";
                    // This keeps categories whose reservation mode is not "non applicable", plus
                    // categories flagged with nonGestionInv.
                    if (aucuneincidence)
                        cmd.CommandText += " and (c.mode_reservation != @non_applicable or c.aucune_incidence = @nonGestionInv) ";
                    // A product id takes priority over the active filter. When actif is false, no
                    // active filter applies at all, so both active and inactive products are
                    // returned.
                    if (produit != null && produit > 0)
                        cmd.CommandText += " and p.Id = @idprod ";
                    else if ( actif )
                        cmd.CommandText += " and p.actif = @actif ";
                    if (!string.IsNullOrWhiteSpace(codefournisseur))
                        cmd.CommandText += " and s.Fournisseur = @fournisseur ";
                    if (!string.IsNullOrWhiteSpace(codecategorie))
                        cmd.CommandText += " and c.code = @categorie ";
                    if (!string.IsNullOrWhiteSpace(codeProduit))
                        cmd.CommandText += " and p.Numero like @codeProduit ";
                    if (!string.IsNullOrWhiteSpace(numeroStock))
                        cmd.CommandText += " and s.Numero like @numeroStock ";
                    if (!string.IsNullOrWhiteSpace(cup))
                        cmd.CommandText += " and p.cup like @cup ";
                    if (!string.IsNullOrWhiteSpace(collection))
                        cmd.CommandText += " and p.collection like @collection ";
                    if (!string.IsNullOrWhiteSpace(style))
                        cmd.CommandText += " and p.style like @style ";
                    if (!string.IsNullOrWhiteSpace(couleur))
                        cmd.CommandText += " and p.couleur like @couleur ";
                    if (!string.IsNullOrWhiteSpace(dyeLot))
                        cmd.CommandText += " and s.lotteinture like @dyeLot ";
                    if (longueur != 0)
                        cmd.CommandText += " and p.longueur = @longueur ";
                    if (largeur != 0)
                        cmd.CommandText += " and p.largeur = @largeur ";
                    // This keeps stock that has a non-zero quantity at a location whose shelf name
                    // contains the text. The subquery is not limited to the selected branch.
                    if (!string.IsNullOrWhiteSpace(localisation))
                        cmd.CommandText += " and exists (select 1 from localisationstock as lsfiltre join localisation as locfiltre on locfiltre.id = lsfiltre.idlocalisation where lsfiltre.idstock = s.id and lsfiltre.quantite <> 0 and locfiltre.nometagere like @localisation) ";
                    if (vendusEnLigneSeulement)
                        cmd.CommandText += " and s.en_ligne = 1 ";
                    if (vendusEnLotSeulement)
                        cmd.CommandText += " and s.vend_en_lot = 1 ";
                    // A product counts as on promotion when today falls in [du, au]. It also
                    // counts when only du is set and has passed, or when only au is set and has
                    // not passed, with 0001-01-01 meaning an unset date. A liquidation price above
                    // 0 also qualifies the row. The C# code below uses the same date rules to
                    // build LiquidPromoDescription.
                    if (promoSeulement)
                        cmd.CommandText += " and ((curdate() between date(p.du_promotion) and date(p.au_promotion)) or (date(p.du_promotion) <> '0001-01-01' and date(p.du_promotion) <= curdate() and date(p.au_promotion) = '0001-01-01') or (date(p.au_promotion) <> '0001-01-01' and date(p.au_promotion) >= curdate() and date(p.du_promotion) = '0001-01-01') or s.prix_liquidation > 0) ";
                    // Status 1 means retired and 2 means discontinued, as set in @retire and
                    // @discontinue. A product with no produit_solvaria row counts as status 0, so
                    // it is never kept by the "only" filters and never removed by the exclusion
                    // filter.
                    if (retireSeulement & discontinueSeulement)
                        cmd.CommandText += " and (ifnull(pf.statut_retrait,0) = @retire or ifnull(pf.statut_retrait,0) = @discontinue) ";
                    else if (retireSeulement)
                        cmd.CommandText += " and ifnull(pf.statut_retrait,0) = @retire ";
                    else if (discontinueSeulement)
                        cmd.CommandText += " and ifnull(pf.statut_retrait,0) = @discontinue ";
                    else if (exclureretirediscontinue)
                        cmd.CommandText += " and ifnull(pf.statut_retrait,0) != @retire and ifnull(pf.statut_retrait,0) != @discontinue ";
                    // The banner flag comes from the left-joined produit_solvaria row. Products
                    // without that row count as 0 and are excluded.
                    if (produitBanniereSeulement)
                        cmd.CommandText += " and ifnull(pf.produit_banniere,0) = 1 ";
                    // This drops any product listed as idproduit_maitre in
                    // produit_sous_option_combinaison.
                    if (ignorerProduitMaster)
                        cmd.CommandText += " and not exists (select 1 from produit_sous_option_combinaison as psocfiltre where psocfiltre.idproduit_maitre = p.id) ";
                    if (!string.IsNullOrWhiteSpace(emplacementPlancher))
                        cmd.CommandText += " and p.emplacement_plancher = @emplPlancher ";
                    if (!string.IsNullOrWhiteSpace(typeVente))
                        cmd.CommandText += " and p.type_vente = @typeVente ";
                    if (idPaysOrigine > 0)
                        cmd.CommandText += " and p.idpays = @idPays ";
                    if (!string.IsNullOrWhiteSpace(fabricant))
                        cmd.CommandText += " and p.fabricant = @fabricant ";
                    if (!string.IsNullOrWhiteSpace(importateur))
                        cmd.CommandText += " and p.importateur = @importateur ";
                    if (!string.IsNullOrWhiteSpace(essence))
                        cmd.CommandText += " and p.essence = @essence ";
                    if (!string.IsNullOrWhiteSpace(grade))
                        cmd.CommandText += " and p.grade = @grade ";
                    if (!string.IsNullOrWhiteSpace(modele))
                        cmd.CommandText += " and p.modele = @modele ";
                    if (!string.IsNullOrWhiteSpace(surface))
                        cmd.CommandText += " and p.surface = @surface ";
                    if (!string.IsNullOrWhiteSpace(attache))
                        cmd.CommandText += " and p.attache = @attache ";
                    if (!string.IsNullOrWhiteSpace(etat))
                        cmd.CommandText += " and p.etat = @etat ";
                    // The keywords are split on spaces, and each word gets its own parameter,
                    // @mot1, @mot2 and so on. Words are joined with "and", so every word must
                    // match. The parenthesis opened here is closed when the last word is appended.
                    if (!string.IsNullOrWhiteSpace(motsCles))
                    {
                        string[] mots = motsCles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (mots.Length > 0)
                            cmd.CommandText += " and (";
                        int i = 0;
                        foreach (string mot in mots)
                        {
                            i++;
                            string nomParam = "@mot" + i;
                            // There are three matching modes: exact product code; exact product
                            // code or stock number; or partial text over five columns. With exact
                            // product code, the words "A B" produce "(  p.Numero = @mot1 and
                            // p.Numero = @mot2)".
                            if (regarderCodeProduitSeulement)
                            {
                                cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = mot;
                                cmd.CommandText += "  p.Numero = " + nomParam;
                                if (i != mots.Length)
                                {
                                    cmd.CommandText += " and ";
                                }
                                else
                                {
                                    cmd.CommandText += ")";
                                }
                            }
                            else
                            {
                                if (regarderCodeProduitEtNumStock)
                                {
                                    cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = mot;
                                    // Here a word matches when it equals either the product code
                                    // or the stock number of the row.
                                    cmd.CommandText += " (p.Numero = " + nomParam + " or s.Numero = " + nomParam + ")";
                                    if (i != mots.Length)
                                    {
                                        cmd.CommandText += " and ";
                                    }
                                    else
                                    {
                                        cmd.CommandText += ")";
                                    }
                                }
                                else
                                {
                                    // Double quotes and doubled single quotes are removed, and any
                                    // remaining single quote becomes a space. For example,
                                    // "O'Brien" becomes "%O Brien%". The same pattern is tested
                                    // against stock number, product code, both descriptions and
                                    // UPC.
                                    string motNettoye = mot.Replace("\"", "").Replace("''", "").Replace('\'', ' ');
                                    cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + motNettoye + "%";
                                    cmd.CommandText += "  (s.Numero like " + nomParam + " or p.Numero like " + nomParam + " or p.DescriptionAn like " + nomParam + " or p.DescriptionFr like " + nomParam + " or p.cup like " + nomParam + ") ";
                                    if (i != mots.Length)
                                    {
                                        cmd.CommandText += " and ";
                                    }
                                    else
                                    {
                                        cmd.CommandText += ")";
                                    }
                                }
                            }
                        }
                    }
                    // HAVING is used without GROUP BY so that it can refer to the select aliases
                    // EnMain, QteReserve and QteComm. The chosen conditions are joined with "or".
                    // For example, on-hand plus on-order gives "having ifnull(EnMain,0) != 0 or
                    // ifnull(QteComm,0) > 0". Note that on-hand tests != 0, so negative stock also
                    // passes.
                    if (avecQteEnMain | avecQteEnReserve | avecQteEnCommande | avecQteDispo)
                    {
                        cmd.CommandText += " having ";
                        string ajout = string.Empty;
                        if (avecQteEnMain)
                        {
                            if (!string.IsNullOrWhiteSpace(ajout))
                                ajout += "or ";
                            ajout += "ifnull(EnMain,0) != 0 ";
                        }
                        if (avecQteEnReserve)
                        {
                            if (!string.IsNullOrWhiteSpace(ajout))
                                ajout += "or ";
                            ajout += "ifnull(QteReserve,0) > 0 ";
                        }
                        if (avecQteEnCommande)
                        {
                            if (!string.IsNullOrWhiteSpace(ajout))
                                ajout += "or ";
                            ajout += "ifnull(QteComm,0) > 0 ";
                        }
                        if (avecQteDispo)
                        {
                            if (!string.IsNullOrWhiteSpace(ajout))
                                ajout += "or ";
                            // The availability formula follows the same parameter as the in-memory
                            // calculation below. If the two disagree, a row could pass here and
                            // show a different available quantity.
                            ajout += parametre.CalculDeLaQuantiteDisponible == Entites.Parametre.CalculQuantiteDisponible.exclureEnCommande ? "ifnull(EnMain,0) - ifnull(QteReserve,0) > 0 " : "ifnull(EnMain,0) - ifnull(QteReserve,0) + ifnull(QteComm,0) > 0 ";
                        }
                        cmd.CommandText += ajout;
                    }
                    // Rows with the largest on-hand quantity come first, so a limit keeps the
                    // best-stocked rows.
                    cmd.CommandText += " order by EnMain desc";
                    // An explicit maximum is capped at 1000. For example, 5000 becomes 1000 and
                    // 250 stays 250. Without one, the limit is 3000 unless both keywords and a
                    // product value are given. A product value of 0 still counts as given, even
                    // though it adds no product filter.
                    if (maximumResultats > 0)
                    {
                        cmd.Parameters.Add("@maximumResultats", MySqlDbType.Int32).Value = Math.Min(maximumResultats, 1000);
                        cmd.CommandText += " limit @maximumResultats";
                    }
                    else if (string.IsNullOrWhiteSpace(motsCles) || produit == null)
                        cmd.CommandText += " limit 3000";
                    cmd.CommandText += "; ";
                    // The connection must be open before ExecuteReader. The whole SQL text and all
                    // its parameters are complete at this point.
                    cmd.Connection.Open();
                    MySqlDataReader results = cmd.ExecuteReader();
                    List<Entites.Produit.InventaireRecherche> liste = new List<Entites.Produit.InventaireRecherche>();
                    // Each row is mapped by ordinal, so these indexes must follow the SELECT list
                    // exactly.
                    while (results.Read())
                    {
                        Entites.Produit.InventaireRecherche inventaire = new Entites.Produit.InventaireRecherche();
                        inventaire.IdStock = results.GetInt32(0);
                        // The stock number is read as an integer and kept as a string. The tests
                        // below therefore compare it with "1".
                        inventaire.NumeroStock = Convert.ToString(results.GetInt32(1));
                        inventaire.PrixDetail = results.GetDecimal(2);
                        inventaire.IdSuccursaleStock = results.GetInt16(3);
                        inventaire.IdProduit = results.GetInt32(4);
                        inventaire.CodeProduit = results.GetString(5);
                        if (estanglais)
                            inventaire.DescriptionProduit = results.GetString(6);
                        else
                            inventaire.DescriptionProduit = results.GetString(7);
                        // As with the description, the unit code column is chosen by estanglais: 9
                        // for English, 10 for French.
                        inventaire.IdUniteMesure = results.GetInt32(8);
                        if (estanglais)
                            inventaire.CodeUniteMesure = results.GetString(9);
                        else
                            inventaire.CodeUniteMesure = results.GetString(10);
                        inventaire.IdCategorieProduit = results.GetInt32(11);
                        inventaire.ModeReservation = (Entites.Categories.ModeReservation)results.GetInt16(12);
                        inventaire.EnMain = results.GetDecimal(13);
                        decimal QteReserve = results.GetDecimal(14);
                        decimal QteCommandee = results.GetDecimal(15);
                        // For example, with 10 on hand, 3 reserved and 5 on order,
                        // "exclureEnCommande" gives 7 available and the other setting gives 12.
                        if (parametre.CalculDeLaQuantiteDisponible == Entites.Parametre.CalculQuantiteDisponible.exclureEnCommande)
                            inventaire.Disponible = inventaire.EnMain - QteReserve;
                        else
                            inventaire.Disponible = inventaire.EnMain - QteReserve + QteCommandee;
                        // This filter runs after the SQL LIMIT. The list can therefore hold fewer
                        // rows than the limit even when more matching rows exist.
                        if (afficherQteDisp && inventaire.Disponible <= 0)
                            continue;
                        inventaire.Cup = results.GetString(16);
                        // Only a positive on-hand quantity allows moving. Zero or negative stock
                        // does not.
                        if (inventaire.EnMain > 0)
                            inventaire.PeutDeplacer = true;
                        else
                            inventaire.PeutDeplacer = false;
                        // For "non applicable" categories with a stock number other than 1, the
                        // stock number serves as the code. For example, product "P100" with stock
                        // "3" gets code "3" and the header "P100 (Stock #3)". Every other row uses
                        // the product code for both.
                        if (inventaire.ModeReservation == Entites.Categories.ModeReservation.nonApplicable && inventaire.NumeroStock != "1")
                            inventaire.ProduitStockCode = inventaire.NumeroStock;
                        else
                            inventaire.ProduitStockCode = inventaire.CodeProduit;
                        inventaire.AffichageEntete = inventaire.ProduitStockCode;
                        if (inventaire.ModeReservation == Entites.Categories.ModeReservation.nonApplicable && inventaire.NumeroStock != "1")
                        {
                            inventaire.AffichageEntete = inventaire.CodeProduit + " (Stock #" + inventaire.NumeroStock + ")";
                        }
                        // The quantity labels use the unit code already chosen for the same
                        // language.
                        if (estanglais)
                        {
                            inventaire.EnMainDescription = "On hand: " + Methodes.DecimalToString(inventaire.EnMain) + " " + inventaire.CodeUniteMesure;
                            inventaire.DisponibleDescription = "Available: " + Methodes.DecimalToString(inventaire.Disponible) + " " + inventaire.CodeUniteMesure;
                        }
                        else
                        {
                            inventaire.EnMainDescription = "En main: " + Methodes.DecimalToString(inventaire.EnMain) + " " + inventaire.CodeUniteMesure;
                            inventaire.DisponibleDescription = "Disponible: " + Methodes.DecimalToString(inventaire.Disponible) + " " + inventaire.CodeUniteMesure;
                        }
                        // Column 17 is s.idsuccursale again, this time read as a 32-bit value.
                        inventaire.NumeroSuccursale = results.GetInt32(17);
                        inventaire.PrixLiquidation = results.GetDecimal(18);
                        // Column 19 is au_promotion, the end date, and column 20 is du_promotion,
                        // the start date. 0001-01-01 marks an unset date.
                        inventaire.PromotionAu = results.GetDateTime(19);
                        inventaire.PromotionDu = results.GetDateTime(20);
                        inventaire.PrixPromotion = results.GetDecimal(21);
                        inventaire.EscomptePromotion = results.GetDecimal(22);
                        inventaire.LiquidPromoDescription = string.Empty;
                        // A liquidation price takes precedence. The promotion text is built only
                        // when there is no positive liquidation price.
                        if (inventaire.PrixLiquidation > 0)
                        {
                            inventaire.LiquidPromoDescription = "- Liquidation: " + inventaire.PrixLiquidation.ToString("C");
                        }
                        else
                        {
                            decimal prixpromo = inventaire.PrixPromotion;
                            if (inventaire.EscomptePromotion != 0)
                            {
                                // The discount is treated as a fraction of the retail price. For
                                // example, 200 with 0.25 gives 200 - 50 = 150, replacing
                                // prix_promotion.
                                prixpromo = inventaire.PrixDetail - inventaire.PrixDetail * inventaire.EscomptePromotion;
                            }
                            // These checks apply the same rules as the promoSeulement SQL clause.
                            // "C" formats the price in the current culture's currency. If no rule
                            // applies, the description stays empty.
                            if (inventaire.PromotionDu.Date != new DateTime(1, 1, 1).Date && inventaire.PromotionAu.Date != new DateTime(1, 1, 1).Date)
                            {
                                if (DateTime.Now.Date >= inventaire.PromotionDu.Date && DateTime.Now.Date <= inventaire.PromotionAu.Date)
                                    inventaire.LiquidPromoDescription = "- Promotion: " + prixpromo.ToString("C");
                            }
                            else if (inventaire.PromotionDu.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= inventaire.PromotionDu.Date)
                                inventaire.LiquidPromoDescription = "- Promotion: " + prixpromo.ToString("C");
                            else if (inventaire.PromotionAu.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date <= inventaire.PromotionAu.Date)
                                inventaire.LiquidPromoDescription = "- Promotion: " + prixpromo.ToString("C");
                        }
                        // Rows removed by afficherQteDisp never reach this line.
                        liste.Add(inventaire);
                    }
                    // After the loop the connection is closed and the parameters added above are
                    // removed from the command that conn holds.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return liste;
                }
            }
        }
    }
}
