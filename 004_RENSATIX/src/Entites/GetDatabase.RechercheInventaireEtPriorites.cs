/*
 * Searches inventory and reads stock reservation priorities from a MySQL database, and turns the
 * rows into display objects for the inventory and priority screens. The inventory search builds
 * its SQL text piece by piece from the filters it is given. It joins each product to its newest
 * stock row and to three per-product totals (on hand, reserved, on order), then works out the
 * available quantity and a price label in C#. The Priorite methods each run one fixed query on a
 * stock id, a seller or a transaction line, and map each row by column position into a
 * Transaction.Priorite. Every method opens its own Connexion in a using block, reads all rows into
 * a list, closes the connection and clears the command parameters before returning.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Inventaire
        {
            /// <summary>
            /// Returns one InventaireRecherche per product that passes the filters, in
            /// language-specific text when estanglais is set. The SQL is built in a fixed order:
            /// the base query, then the optional filters, then the keyword clause, then ordering
            /// and the row limit. Each optional SQL clause has a matching parameter that is added
            /// only under the same condition, so the two must change together. Rows are read by
            /// ordinal, so the SELECT column order is part of the contract with the read loop
            /// below.
            /// </summary>
            public List<Entites.Produit.InventaireRecherche> RechercheInventaireConsultation(bool ignorerSucc, int? produit, string motsCles, bool actif, bool afficherQteDisp, string codefournisseur, string codecategorie, bool regarderCodeProduitSeulement, bool estanglais, string database = null, string address = null, int? idsucc = null, bool incluretousnumerostock1 = false, bool aucuneincidence = false)
            {
                using (var connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@ignorerSucc", MySqlDbType.Int16).Value = Convert.ToInt16(ignorerSucc);
                    // With no explicit idsucc, the branch filter uses the logged-in user's branch
                    // from Auth.Usager.
                    if (idsucc == null)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = Auth.Usager.IdSuccursale;
                    else
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = (int)idsucc;
                    cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(actif);
                    // The supplier and category parameters exist only when the same non-blank test
                    // lets the "and s.Fournisseur" and "and c.code" clauses be added further down.
                    if (!string.IsNullOrWhiteSpace(codefournisseur))
                        cmd.Parameters.Add("@fournisseur", MySqlDbType.String).Value = codefournisseur;
                    if (!string.IsNullOrWhiteSpace(codecategorie))
                        cmd.Parameters.Add("@categorie", MySqlDbType.String).Value = codecategorie;
                    // These two enum values are bound as parameters for the clause added when
                    // aucuneincidence is set.
                    cmd.Parameters.Add("@non_applicable", MySqlDbType.Int16).Value = (short)Categories.ModeReservation.nonApplicable;
                    cmd.Parameters.Add("@nonGestionInv", MySqlDbType.Int16).Value = (short)Categories.AucuneIncidenceInv.nonGestionInventaire;
                    // This uses the same test as the product filter further down, so @idprod is
                    // bound only when that clause is appended.
                    if (produit != null && produit > 0)
                        cmd.Parameters.Add("@idprod", MySqlDbType.Int32).Value = (int)produit;

                    // When ignorerSucc is true the three fragments are empty and the totals cover
                    // every branch. Otherwise each total is limited to @idSucc. The first two
                    // start with WHERE because their subqueries have none. The third starts with
                    // AND because the order subquery already has its own WHERE.
                    var andignore = (ignorerSucc) ? string.Empty : " WHERE loc.idsuccursale = @idSucc ";
                    var wsignore = (ignorerSucc) ? string.Empty : " WHERE tp.idsuccursale = @idSucc ";
                    var andignore2 = (ignorerSucc) ? string.Empty : " AND dtl.idsuccursale = @idSucc ";
                    // The subquery aliased s keeps, for each product, only the stock row whose Id
                    // is the highest for that product, so every product appears at most once. The
                    // three LEFT JOIN subqueries total the located quantity, the reserved priority
                    // quantity and the still-open ordered quantity per product, and IFNULL turns a
                    // missing total into 0. The closing "where 1 = 1" lets every later clause
                    // start with "and". Note that s.idsuccursale is selected twice, at ordinals 3
                    // and 17.
                    cmd.CommandText = "SELECT" +
                                        " s.Id, " +
                                        " s.Numero NumStock, " +
                                        " s.PrixDetail," +
                                        " s.idsuccursale," +
                                        " p.Id IdProduit," +
                                        " p.Numero CodeProduit," +
                                        " p.DescriptionAn," +
                                        " p.DescriptionFr," +
                                        " p.UniteMesureProduit," +
                                        " um.CodeAn," +
                                        " um.CodeFr," +
                                        " p.CategorieProduit, " +
                                        " c.mode_reservation, " +
                                        " IFNULL(enmain.EnMain, 0) EnMain, " +
                                        " IFNULL(reserve.QteReserve, 0) QteReserve," +
                                        " IFNULL(commandeProduit.QteComm, 0) QteComm, " +
                                        " p.cup, " +
                                        " s.idsuccursale,ifnull(s.prix_liquidation,0),p.au_promotion,p.du_promotion,p.prix_promotion,ifnull(p.escompte_promotion,0) " +
                                      "FROM produit as p " +
                                      "join " +
                                      "(SELECT st.Id MaxId, st.IdProduit, st.id, st.numero, st.idsuccursale, st.fournisseur, st.PrixDetail, st.prix_liquidation FROM stock as st join (SELECT max(Id) MaxId FROM stock group by IdProduit) as mx ON mx.MaxId = st.Id) as s " +
                                      "ON s.IdProduit = p.Id " +
                                      "JOIN categories AS c ON c.idcategories = p.CategorieProduit " +
                                      "JOIN unite_vente AS um ON um.id = p.UniteMesureProduit " +
                                      "LEFT JOIN (" +
                                        "SELECT stck.idproduit, SUM(ROUND(lst.quantite, 2)) EnMain" +
                                        " FROM localisationstock AS lst " +
                                        "JOIN localisation AS loc ON loc.id = lst.idlocalisation " +
                                        "JOIN stock AS stck ON stck.id = lst.idstock " + andignore +
                                        "GROUP BY stck.idproduit) " +
                                        "AS enmain ON enmain.idproduit = p.id " +
                                      "LEFT JOIN (" +
                                        "SELECT dtl.idproduit, SUM(tp.quantite) QteReserve" +
                                        " FROM transactions_detail AS dtl" +
                                        " JOIN transactions_priorite AS tp ON tp.idtransactions_detail = dtl.idtransactions_detail " + wsignore + "GROUP BY dtl.idproduit) " +
                                        "AS reserve ON reserve.idproduit = p.id " +
                                      "LEFT JOIN (" +
                                        "SELECT dtl.idproduit, SUM(ROUND(dtl.qtecommande, 2) - ROUND(dtl.qterecu, 2)) QteComm " +
                                        "FROM detail_commande AS dtl WHERE dtl.receptionfinale = 0 AND dtl.service = 0 AND dtl.est_backorder <> 3 " + andignore2 + "GROUP BY dtl.idproduit) " +
                                        "AS commandeProduit ON commandeProduit.idproduit = p.id where 1 = 1 ";
                    // When aucuneincidence is set, only categories whose reservation mode is not
                    // nonApplicable, or whose aucune_incidence equals nonGestionInventaire, are
                    // kept.
                    if (aucuneincidence)
                        cmd.CommandText += " and (c.mode_reservation != @non_applicable or c.aucune_incidence = @nonGestionInv) ";
                    // A positive product id takes precedence: that product is returned whatever
                    // its active flag, and the actif filter is applied only when no product id is
                    // given.
                    if (produit != null && produit > 0)
                        cmd.CommandText += " and p.Id = @idprod ";
                    else if (actif)
                        cmd.CommandText += " and p.actif = @actif ";

                    if (!string.IsNullOrWhiteSpace(codefournisseur))
                        cmd.CommandText += " and s.Fournisseur = @fournisseur ";
                    if (!string.IsNullOrWhiteSpace(codecategorie))
                        cmd.CommandText += " and c.code = @categorie ";

                    if (!string.IsNullOrWhiteSpace(motsCles))
                    {
                        // The keywords are split on spaces with empty entries dropped, so "  vis
                        // 10 " gives ["vis", "10"]. Each word becomes its own condition, and the
                        // conditions are joined with AND.
                        string[] mots = motsCles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        // The opening parenthesis is closed by the last word in the loop, which
                        // appends ")" when fin reaches mots.Length.
                        if (mots.Length > 0)
                            cmd.CommandText += " and (";

                        // fin numbers the parameters @mot1, @mot2 and so on, and marks the last
                        // word so the loop knows when to close the group instead of adding another
                        // "and".
                        int fin = 0;
                        foreach (var mot in mots)
                        {
                            fin++;
                            // In code-only mode each word must equal the product code exactly, so
                            // two words can only both match if they are the same code.
                            if (regarderCodeProduitSeulement)
                            {
                                cmd.Parameters.Add("@mot" + fin, MySqlDbType.String).Value = mot;
                                cmd.CommandText += "  p.Numero = @mot" + fin;
                                if (fin != mots.Length)
                                    cmd.CommandText += " and ";
                                else
                                    cmd.CommandText += ")";
                            }
                            else
                            {
                                // In the normal mode each word has double quotes and doubled
                                // single quotes removed, single quotes turned into spaces, and %
                                // added on both sides. For "vis 10" this binds @mot1 = "%vis%" and
                                // @mot2 = "%10%". Each word must then match the code, the English
                                // or French description, or the cup.
                                cmd.Parameters.Add("@mot" + fin, MySqlDbType.String).Value = "%" + mot.Replace("\"", "").Replace("''", "").Replace('\'', ' ') + "%";
                                cmd.CommandText += "  (p.Numero like @mot" + fin + " or p.DescriptionAn like @mot" + fin + " or p.DescriptionFr like @mot" + fin + " or p.cup like @mot" + fin + ") ";
                                if (fin != mots.Length)
                                    cmd.CommandText += " and ";
                                else
                                    cmd.CommandText += ")";
                            }
                        }
                    }
                    // Products with the most stock on hand come first.
                    cmd.CommandText += " order by EnMain desc";

                    // The 3000-row cap is added unless both keywords and a product id were given.
                    if (string.IsNullOrWhiteSpace(motsCles) || produit == null)
                        cmd.CommandText += " limit 3000";

                    cmd.CommandText += "; ";

                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    var listeStock = new List<Entites.Produit.InventaireRecherche>();

                    // Each row is read by the ordinals fixed in the SELECT: 0 to 2 stock, 3
                    // branch, 4 to 8 product, 9 and 10 unit codes, 11 and 12 category, 13 to 15
                    // totals, 16 cup, 17 branch again, and 18 to 22 liquidation and promotion.
                    while (reader.Read())
                    {
                        Entites.Produit.InventaireRecherche stock = new Entites.Produit.InventaireRecherche();
                        stock.IdStock = reader.GetInt32(0);
                        // The stock number column is read as an integer and stored as text.
                        stock.NumeroStock = Convert.ToString(reader.GetInt32(1));
                        stock.PrixDetail = reader.GetDecimal(2);
                        stock.IdSuccursaleStock = reader.GetInt16(3);
                        stock.IdProduit = reader.GetInt32(4);
                        stock.CodeProduit = reader.GetString(5);
                        // The English or French description and unit code are picked by ordinal: 6
                        // or 7, then 9 or 10.
                        if (estanglais)
                            stock.DescriptionProduit = reader.GetString(6);
                        else
                            stock.DescriptionProduit = reader.GetString(7);
                        stock.IdUniteMesure = reader.GetInt32(8);
                        if (estanglais)
                            stock.CodeUniteMesure = reader.GetString(9);
                        else
                            stock.CodeUniteMesure = reader.GetString(10);
                        stock.IdCategorieProduit = reader.GetInt32(11);
                        stock.ModeReservation = (Categories.ModeReservation)reader.GetInt16(12);
                        stock.EnMain = reader.GetDecimal(13);
                        // Available is on hand minus reserved plus still on order. For example, 10
                        // on hand, 4 reserved and 3 ordered gives 9.
                        stock.Disponible = stock.EnMain - reader.GetDecimal(14) + reader.GetDecimal(15);
                        // When afficherQteDisp is set, a product with 0 or less available is
                        // skipped before the remaining columns are read, so it never reaches the
                        // list.
                        if (afficherQteDisp && stock.Disponible <= 0)
                        {
                            continue;
                            // on n'affiche pas les produits avec qteDisponible <= 0, car ceux-ci ne peuvent pas etre vendus et le gestionnaire ne peut rien apporter de plus au produit' 
                        }

                        stock.Cup = reader.GetString(16);

                        // A product can be moved only when it has a positive quantity on hand.
                        if (stock.EnMain > 0)
                            stock.PeutDeplacer = true;
                        else
                            stock.PeutDeplacer = false;

                        // The header and the product-stock code are both just the product code.
                        stock.ProduitStockCode = stock.CodeProduit;

                        stock.AffichageEntete = stock.ProduitStockCode;

                        // The "F" format gives two decimals, so an on-hand value of 12.5 with unit
                        // code "pi" shows as "On hand: 12.50 pi".
                        if (estanglais)
                        {
                            stock.EnMainDescription = "On hand: " + stock.EnMain.ToString("F") + " " + stock.CodeUniteMesure;
                            stock.DisponibleDescription = "Available: " + stock.Disponible.ToString("F") + " " + stock.CodeUniteMesure;
                        }
                        else
                        {
                            stock.EnMainDescription = "En main: " + stock.EnMain.ToString("F") + " " + stock.CodeUniteMesure;
                            stock.DisponibleDescription = "Disponible: " + stock.Disponible.ToString("F") + " " + stock.CodeUniteMesure;
                        }

                        // The branch number comes from ordinal 17, the second copy of
                        // s.idsuccursale selected by the query.
                        stock.NumeroSuccursale = reader.GetInt32(17);

                        // Ordinals 18 and 22 go through IFNULL in the query and so default to 0.
                        // The promotion dates and price at 19 to 21 are read as they come.
                        stock.PrixLiquidation = reader.GetDecimal(18);
                        stock.PromotionAu = reader.GetDateTime(19);
                        stock.PromotionDu = reader.GetDateTime(20);
                        stock.PrixPromotion = reader.GetDecimal(21);
                        stock.EscomptePromotion = reader.GetDecimal(22);

                        // The label stays empty unless a liquidation price or a running promotion
                        // applies.
                        stock.LiquidPromoDescription = string.Empty;

                        // A positive liquidation price takes precedence, and promotion data is
                        // then ignored.
                        if (stock.PrixLiquidation > 0)
                        {
                            stock.LiquidPromoDescription = "- Liquidation: " + stock.PrixLiquidation.ToString("C");
                        }
                        else
                        {
                            decimal promo = stock.PrixPromotion;

                            // A non-zero discount is treated as a fraction of the retail price and
                            // replaces the promotion price. A price of 20.00 with a discount of
                            // 0.25 gives 20 - 5 = 15.00.
                            if (stock.EscomptePromotion != 0)
                            {
                                promo = stock.PrixDetail - (stock.PrixDetail * stock.EscomptePromotion);
                            }

                            // The date 0001-01-01 stands for an unset date. With both dates set,
                            // the promotion shows only when today falls in the inclusive range.
                            // With only the start set, it runs from that day on. With only the end
                            // set, it runs until that day.
                            if (stock.PromotionDu.Date != new DateTime(1, 1, 1).Date && stock.PromotionAu.Date != new DateTime(1, 1, 1).Date)
                            {
                                if (DateTime.Now.Date >= stock.PromotionDu.Date && DateTime.Now.Date <= stock.PromotionAu.Date)
                                    stock.LiquidPromoDescription = "- Promotion: " + promo.ToString("C");
                            }
                            else if (stock.PromotionDu.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= stock.PromotionDu.Date)
                                stock.LiquidPromoDescription = "- Promotion: " + promo.ToString("C");
                            else if (stock.PromotionAu.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date <= stock.PromotionAu.Date)
                                stock.LiquidPromoDescription = "- Promotion: " + promo.ToString("C");
                        }
                        // Only rows that were not skipped by the availability check reach the
                        // result list.
                        listeStock.Add(stock);
                    }
                    // The connection is closed and the parameters are cleared before returning, so
                    // the command is left without leftover bindings.
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return listeStock;
                }
            }

        }
        public partial class Priorite
        {
            public Priorite() { }

            /// <summary>
            /// Returns the reservation priorities on stock idStck that belong to transactions whose
            /// seller is not idVendeur. Each item carries the seller's full name, so the other
            /// sellers holding priorities can be named.
            /// </summary>
            public List<Transaction.Priorite> GetPrioritePourAffichageSaufVendeur(int idStck, int idVendeur)
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;

                    // The inline numbers are the ordinals read below. The required date falls back
                    // to 0001-01-01, and the order number and unit code fall back to empty text,
                    // so those columns are never null. Rows are sorted by branch, then by
                    // reserve_sur, then by ordre.
                    cmd.CommandText =
                        "select " +
                            "p.idtransactions_priorite, " +//0
                            "p.ordre, " +//1
                            "ifnull(t.date_requise, '0001-01-01'), " +//2
                            "t.reference, " +//3
                            "dtl.ligne, " +//4
                            "p.quantite, " +//5
                            "p.reserve_sur, " +//6
                            "s.nom, " +//7
                            "ifnull(c.nocommande, ''), " +//8
                            "ifnull(um.codefr, ''), " +//9
                            "p.idtransactions_detail, " +//10
                            "p.idsuccursale, " +//11
                            "concat(u.prenom, ' ', u.nom), " +//12
                            "p.idlignecommande, " +//13
                            "p.idtransfert_detail " +//14
                            "from transactions_priorite as p " +
                            "join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck " +
                            "join transactions as t on t.idtransactions = dtl.idtransaction and t.idusager_vendeur <> @idVendeur " +
                            "join succursale as s on s.numero = p.idsuccursale " +
                            "join usager as u on u.id = t.idusager_vendeur " +
                            "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                            "left join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande " +
                            "left join commande as c on c.id = dtlComm.idcommande " +
                            "order by p.idsuccursale, p.reserve_sur, p.ordre;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    var ListePriorite = new List<Transaction.Priorite>();

                    while (reader.Read())
                    {
                        // The order-line and transfer-line ids may be null, so they are checked
                        // with IsDBNull and passed as nullable values.
                        int? idLigneCommande = null;
                        if (!reader.IsDBNull(13))
                            idLigneCommande = reader.GetInt32(13);

                        int? idTransfertDetail = null;
                        if (!reader.IsDBNull(14))
                            idTransfertDetail = reader.GetInt32(14);

                        // This uses the fifteen-argument Priorite constructor. Arguments are
                        // passed by position, so their order must match the constructor's
                        // parameter order.
                        ListePriorite.Add(new Transaction.Priorite(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetDateTime(2),
                            reader.GetInt32(3),
                            reader.GetInt32(4),
                            reader.GetDecimal(5),
                            (Transaction.Priorite.ReserveSur)reader.GetInt16(6),
                            reader.GetString(7),
                            reader.GetString(8),
                            reader.GetString(9),
                            reader.GetInt32(10),
                            reader.GetInt32(11),
                            reader.GetString(12),
                            idLigneCommande,
                            idTransfertDetail));
                    }
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return ListePriorite;
                }
            }
            /// <summary>
            /// Same query as the previous method but limited to transactions whose seller is
            /// idVendeur. It has no user join, so the seller name argument is passed as an empty
            /// string and the nullable ids sit at ordinals 12 and 13.
            /// </summary>
            public List<Transaction.Priorite> GetPrioritePourAffichagePourVendeur(int idStck, int idVendeur)
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;

                    cmd.CommandText =
                        "select " +
                            "p.idtransactions_priorite, " +//0
                            "p.ordre, " +//1
                            "ifnull(t.date_requise, '0001-01-01'), " +//2
                            "t.reference, " +//3
                            "dtl.ligne, " +//4
                            "p.quantite, " +//5
                            "p.reserve_sur, " +//6
                            "s.nom, " +//7
                            "ifnull(c.nocommande, ''), " +//8
                            "ifnull(um.codefr, ''), " +//9
                            "p.idtransactions_detail, " +//10
                            "p.idsuccursale, " +//11
                            "p.idlignecommande, " +//12
                            "p.idtransfert_detail " +//13
                            "from transactions_priorite as p " +
                            "join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck " +
                            "join transactions as t on t.idtransactions = dtl.idtransaction and t.idusager_vendeur = @idVendeur " +
                            "join succursale as s on s.numero = p.idsuccursale " +
                            "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                            "left join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande " +
                            "left join commande as c on c.id = dtlComm.idcommande " +
                            "order by p.idsuccursale, p.reserve_sur, p.ordre;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    var ListePriorite = new List<Transaction.Priorite>();

                    while (reader.Read())
                    {
                        int? idLigneCommande = null;
                        if (!reader.IsDBNull(12))
                            idLigneCommande = reader.GetInt32(12);

                        int? idTransfertDetail = null;
                        if (!reader.IsDBNull(13))
                            idTransfertDetail = reader.GetInt32(13);

                        ListePriorite.Add(new Transaction.Priorite(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetDateTime(2),
                            reader.GetInt32(3),
                            reader.GetInt32(4),
                            reader.GetDecimal(5),
                            (Transaction.Priorite.ReserveSur)reader.GetInt16(6),
                            reader.GetString(7),
                            reader.GetString(8),
                            reader.GetString(9),
                            reader.GetInt32(10),
                            reader.GetInt32(11),
                            string.Empty,
                            idLigneCommande,
                            idTransfertDetail));
                    }
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return ListePriorite;
                }
            }
            /// <summary>
            /// Returns every priority on stock idStck for every seller, with the priority date, the
            /// seller name, the transfer number and the line's quantity sold minus quantity
            /// shipped. These rows go to the sixteen-argument Priorite constructor.
            /// </summary>
            public List<Transaction.Priorite> GetPrioritePourAffichage(int idStck)
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                    // Ordinal 12 is the line's quantity not yet shipped, with nulls counted as 0.
                    // Ordinal 15 is the transfer number reached through transfert_detail, or empty
                    // text when the priority has no transfer line.
                    cmd.CommandText =
                        "select " +
                            "p.idtransactions_priorite, " +//0
                            "p.ordre, " +//1
                            "p.date, " +//2
                            "concat(u.prenom, ' ', u.nom), " +//3
                            "t.reference, " +//4
                            "dtl.ligne, " +//5
                            "p.quantite, " +//6
                            "p.reserve_sur, " +//7
                            "s.nom, " +//8
                            "ifnull(c.nocommande, ''), " +//9
                            "ifnull(um.codefr, ''), " +//10
                            "ifnull(t.date_requise, '0001-01-01'), " +//11
                            "ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0), " +//12
                            "p.idsuccursale, " +//13
                            "p.idtransactions_detail, " +//14
                            "ifnull(trans.numero, '') " +//15
                            "from transactions_priorite as p " +
                            "join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck " +
                            "join transactions as t on t.idtransactions = dtl.idtransaction " +
                            "join usager as u on u.id = t.idusager_vendeur " +
                            "join succursale as s on s.numero = p.idsuccursale " +
                            "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                            "left join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande " +
                            "left join commande as c on c.id = dtlComm.idcommande " +
                            "left join transfert_detail as dtlTransfert on dtlTransfert.idtransfert_detail = p.idtransfert_detail " +
                            "left join transfert as trans on trans.idtransfert = dtlTransfert.idtransfert " +
                            "order by p.idsuccursale, p.reserve_sur, p.ordre;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    var ListePriorite = new List<Transaction.Priorite>();

                    while (reader.Read())
                    {
                        ListePriorite.Add(new Transaction.Priorite(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetDateTime(2),
                            reader.GetString(3),
                            reader.GetInt32(4),
                            reader.GetInt32(5),
                            reader.GetDecimal(6),
                            (Transaction.Priorite.ReserveSur)reader.GetInt16(7),
                            reader.GetString(8),
                            reader.GetString(9),
                            reader.GetString(10),
                            reader.GetDateTime(11),
                            reader.GetDecimal(12),
                            reader.GetInt32(13),
                            reader.GetInt32(14),
                            reader.GetString(15)));
                    }
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return ListePriorite;
                }
            }

            /// <summary>
            /// Lists the sale lines on stock idStck that still have quantity not covered by any
            /// priority, using the eight-argument Priorite constructor.
            /// </summary>
            public List<Transaction.Priorite> GetSansPrioritePourAffichage(int idStck)
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                    // The uncovered quantity is sold minus shipped minus the sum of the line's
                    // priorities, with each missing value counted as 0. For example, 10 sold, 2
                    // shipped and 5 in priorities leaves 3. The WHERE clause repeats the whole
                    // expression instead of an alias and keeps only lines above 0. The joins also
                    // limit rows by transaction type, by the product's ignorer_reserve flag and by
                    // the category's reservation settings.
                    cmd.CommandText =
                        "select " +
                            "dtl.idtransactions_detail, " +//0
                            "concat(u.prenom, ' ', u.nom), " +//1
                            "t.reference, " +//2
                            "ifnull(t.date_requise, '0001-01-01'), " +//3
                            "dtl.ligne, " +//4
                            "ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) - ifnull((select sum(quantite) from transactions_priorite where idtransactions_detail = dtl.idtransactions_detail), 0), " +//5
                            "s.nom, " +//6
                            "um.codefr " +//7
                            "from transactions_detail as dtl " +
                            "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 " +
                            "join produit as p on p.id = dtl.idproduit and p.ignorer_reserve = 0 " +
                            "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) " +
                            "join usager as u on u.id = t.idusager_vendeur " +
                            "join succursale as s on s.numero = t.idsuccursale " +
                            "join unite_vente as um on um.id = dtl.idunite_mesure " +
                            "where dtl.idstock = @idStck and ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) - ifnull((select sum(quantite) from transactions_priorite where idtransactions_detail = dtl.idtransactions_detail), 0) > 0;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    var ListePriorite = new List<Transaction.Priorite>();

                    while (reader.Read())
                    {
                        // Ordinal 5 is the uncovered quantity computed in SQL. Ordinal 7 is read
                        // directly because the unit join here is an inner join.
                        ListePriorite.Add(new Transaction.Priorite(
                            reader.GetInt32(0),
                            reader.GetString(1),
                            reader.GetInt32(2),
                            reader.GetDateTime(3),
                            reader.GetInt32(4),
                            reader.GetDecimal(5),
                            reader.GetString(6),
                            reader.GetString(7)));
                    }
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return ListePriorite;
                }
            }

            /// <summary>
            /// Returns every priority on one transaction line, using the same columns, ordering and
            /// sixteen-argument constructor as GetPrioritePourAffichage, but filtered on the line
            /// id instead of the stock.
            /// </summary>
            public List<Transaction.Priorite> GetPrioritePourAffichageParIdLigneTransac(int idLigneTransac)
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    cmd.CommandText =
                        "select " +
                            "p.idtransactions_priorite, " +//0
                            "p.ordre, " +//1
                            "p.date, " +//2
                            "concat(u.prenom, ' ', u.nom), " +//3
                            "t.reference, " +//4
                            "dtl.ligne, " +//5
                            "p.quantite, " +//6
                            "p.reserve_sur, " +//7
                            "s.nom, " +//8
                            "ifnull(c.nocommande, ''), " +//9
                            "ifnull(um.codefr, ''), " +//10
                            "ifnull(t.date_requise, '0001-01-01'), " +//11
                            "ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0), " +//12
                            "p.idsuccursale, " +//13
                            "p.idtransactions_detail, " +//14
                            "ifnull(trans.numero, '') " +//15
                            "from transactions_priorite as p " +
                            "join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail " +
                            "join transactions as t on t.idtransactions = dtl.idtransaction " +
                            "join usager as u on u.id = t.idusager_vendeur " +
                            "join succursale as s on s.numero = p.idsuccursale " +
                            "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                            "left join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande " +
                            "left join commande as c on c.id = dtlComm.idcommande " +
                            "left join transfert_detail as dtlTransfert on dtlTransfert.idtransfert_detail = p.idtransfert_detail " +
                            "left join transfert as trans on trans.idtransfert = dtlTransfert.idtransfert " +
                            "where p.idtransactions_detail = @idLigneTransac " +
                            "order by p.idsuccursale, p.reserve_sur, p.ordre;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    var ListePriorite = new List<Transaction.Priorite>();

                    while (reader.Read())
                    {
                        ListePriorite.Add(new Transaction.Priorite(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetDateTime(2),
                            reader.GetString(3),
                            reader.GetInt32(4),
                            reader.GetInt32(5),
                            reader.GetDecimal(6),
                            (Transaction.Priorite.ReserveSur)reader.GetInt16(7),
                            reader.GetString(8),
                            reader.GetString(9),
                            reader.GetString(10),
                            reader.GetDateTime(11),
                            reader.GetDecimal(12),
                            reader.GetInt32(13),
                            reader.GetInt32(14),
                            reader.GetString(15)));
                    }
                    connexion.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return ListePriorite;
                }
            }

        }

    }

}
