/*
 * Runs one inventory search against MySQL and returns a list of InventaireRecherche rows, one per
 * product. The method first binds parameters, then builds a single SELECT by appending text. That
 * SELECT joins each product to its newest stock row and to three aggregate subqueries for on-hand,
 * reserved and on-order quantities. Optional filters are added as WHERE clauses, keywords as an
 * ANDed group, and quantity tests as a HAVING clause, followed by ordering and a row limit. Each
 * row read back gets its available quantity, its display strings, and a liquidation or promotion
 * label worked out in C# before it is added to the list.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static RENSATIX.Entites.Importation;
using ClosedXML.Excel;
using Svg;
using Newtonsoft.Json;
using System.Net.Http;
using DocumentFormat.OpenXml.Drawing.Charts;
using Syncfusion.WinForms.Controls;
using Newtonsoft.Json.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {

        public partial class Inventaire
        {
            /// <summary>
            /// Every optional filter uses a neutral value to mean "not applied": a null or
            /// whitespace string, 0 for longueur, largeur, idPaysOrigine and maximumResultats, and
            /// false for the flags. A parameter is added only when its SQL clause is also added, so
            /// the two if-chains below must stay in step. When database or address is left null,
            /// that value is passed to Connexion as is.
            /// </summary>
            public List<RENSATIX.Entites.Produit.InventaireRecherche> RechercheInventaireConsultation(bool ignorerSucc, int? produit, string motsCles, bool actif,
                bool afficherQteDisp, string codefournisseur, string codecategorie, bool regarderCodeProduitSeulement, bool regarderCodeProduitEtNumStock, bool estanglais, Entites.Parametre parametre, string database = null, string address = null, int? idsucc = null, bool incluretousnumerostock1 = false, bool aucuneincidence = false,
                string codeProduit = null, string numeroStock = null, string cup = null, string collection = null, string style = null, string couleur = null, string dyeLot = null, decimal longueur = 0, decimal largeur = 0, string localisation = null,
                bool avecQteEnMain = false, bool avecQteEnReserve = false, bool avecQteEnCommande = false, bool avecQteDispo = false,
                bool promoSeulement = false, bool vendusEnLigneSeulement = false, bool vendusEnLotSeulement = false, bool retireSeulement = false, bool discontinueSeulement = false, bool exclureretirediscontinue = false, bool produitBanniereSeulement = false,
                bool ignorerProduitMaster = false, string emplacementPlancher = null, string typeVente = null, int idPaysOrigine = 0, string fabricant = null, string importateur = null, string essence = null, string grade = null, string modele = null, string surface = null, string attache = null, string etat = null, int maximumResultats = 0)
            {
                // The command is taken from this Connexion. Parameters and CommandText are built
                // on it, and it is opened, read and closed inside this using block.
                using (var conn = new Connexion(database, address))
                {

                    var MyCommand = conn.MySqlCommande;
                    MyCommand.Parameters.Add("@ignorerSucc", MySqlDbType.Int16).Value = Convert.ToInt16(ignorerSucc);
                    // When no branch id is passed, the branch of the logged-in user is used. That
                    // value only has an effect when ignorerSucc is false.
                    if (!idsucc.HasValue) MyCommand.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = RENSATIX.Auth.Usager.IdSuccursale;
                    else MyCommand.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idsucc.Value;
                    MyCommand.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(actif);
                    if (!string.IsNullOrWhiteSpace(codefournisseur)) MyCommand.Parameters.Add("@fournisseur", MySqlDbType.String).Value = codefournisseur;
                    if (!string.IsNullOrWhiteSpace(codecategorie)) MyCommand.Parameters.Add("@categorie", MySqlDbType.String).Value = codecategorie;
                    // Code, stock number, CUP and dye lot are prefix matches: "AB" becomes "AB%".
                    // Collection, style, colour and location are contains matches: "AB" becomes
                    // "%AB%".
                    if (!string.IsNullOrWhiteSpace(codeProduit)) MyCommand.Parameters.Add("@codeProduit", MySqlDbType.String).Value = codeProduit + "%";
                    if (!string.IsNullOrWhiteSpace(numeroStock)) MyCommand.Parameters.Add("@numeroStock", MySqlDbType.String).Value = numeroStock + "%";
                    if (!string.IsNullOrWhiteSpace(cup)) MyCommand.Parameters.Add("@cup", MySqlDbType.String).Value = cup + "%";
                    if (!string.IsNullOrWhiteSpace(collection)) MyCommand.Parameters.Add("@collection", MySqlDbType.String).Value = "%" + collection + "%";
                    if (!string.IsNullOrWhiteSpace(style)) MyCommand.Parameters.Add("@style", MySqlDbType.String).Value = "%" + style + "%";
                    if (!string.IsNullOrWhiteSpace(couleur)) MyCommand.Parameters.Add("@couleur", MySqlDbType.String).Value = "%" + couleur + "%";
                    if (!string.IsNullOrWhiteSpace(dyeLot)) MyCommand.Parameters.Add("@dyeLot", MySqlDbType.String).Value = dyeLot + "%";
                    // A length or width of 0 means no filter, so a product cannot be searched for
                    // an exact dimension of zero.
                    if (longueur != 0) MyCommand.Parameters.Add("@longueur", MySqlDbType.Decimal).Value = longueur;
                    if (largeur != 0) MyCommand.Parameters.Add("@largeur", MySqlDbType.Decimal).Value = largeur;
                    if (!string.IsNullOrWhiteSpace(localisation)) MyCommand.Parameters.Add("@localisation", MySqlDbType.String).Value = "%" + localisation + "%";
                    if (!string.IsNullOrWhiteSpace(emplacementPlancher)) MyCommand.Parameters.Add("@emplPlancher", MySqlDbType.String).Value = emplacementPlancher;
                    if (!string.IsNullOrWhiteSpace(typeVente)) MyCommand.Parameters.Add("@typeVente", MySqlDbType.String).Value = typeVente;
                    if (idPaysOrigine > 0) MyCommand.Parameters.Add("@idPays", MySqlDbType.Int32).Value = idPaysOrigine;
                    if (!string.IsNullOrWhiteSpace(fabricant)) MyCommand.Parameters.Add("@fabricant", MySqlDbType.String).Value = fabricant;
                    if (!string.IsNullOrWhiteSpace(importateur)) MyCommand.Parameters.Add("@importateur", MySqlDbType.String).Value = importateur;
                    if (!string.IsNullOrWhiteSpace(essence)) MyCommand.Parameters.Add("@essence", MySqlDbType.String).Value = essence;
                    if (!string.IsNullOrWhiteSpace(grade)) MyCommand.Parameters.Add("@grade", MySqlDbType.String).Value = grade;
                    if (!string.IsNullOrWhiteSpace(modele)) MyCommand.Parameters.Add("@modele", MySqlDbType.String).Value = modele;
                    if (!string.IsNullOrWhiteSpace(surface)) MyCommand.Parameters.Add("@surface", MySqlDbType.String).Value = surface;
                    if (!string.IsNullOrWhiteSpace(attache)) MyCommand.Parameters.Add("@attache", MySqlDbType.String).Value = attache;
                    if (!string.IsNullOrWhiteSpace(etat)) MyCommand.Parameters.Add("@etat", MySqlDbType.String).Value = etat;
                    // These four values are always bound. They are compared against category and
                    // status columns. @retire (1) and @discontinue (2) are the statut_retrait
                    // codes tested further down.
                    MyCommand.Parameters.Add("@non_applicable", MySqlDbType.Int16).Value = Categories.ModeReservation.nonApplicable;
                    MyCommand.Parameters.Add("@nonGestionInv", MySqlDbType.Int16).Value = Categories.AucuneIncidenceInv.nonGestionInventaire;
                    MyCommand.Parameters.Add("@retire", MySqlDbType.Int16).Value = 1;
                    MyCommand.Parameters.Add("@discontinue", MySqlDbType.Int16).Value = 2;
                    if (produit.HasValue && produit.Value > 0) MyCommand.Parameters.Add("@idprod", MySqlDbType.Int32).Value = produit.Value;

                    // Each branch restriction is spliced into a quantity subquery. The first two
                    // begin with WHERE because their subqueries have no other condition. The third
                    // begins with AND because the on-order subquery already has a WHERE. When
                    // ignorerSucc is true all three are empty and quantities are summed across all
                    // branches.
                    string joinsuccursale = ignorerSucc ? string.Empty : " WHERE loc.idsuccursale = @idSucc ";
                    string joinsuccursale2 = ignorerSucc ? string.Empty : " WHERE tp.idsuccursale = @idSucc ";
                    string joinsuccursale3 = ignorerSucc ? string.Empty : " AND dtl.idsuccursale = @idSucc ";
                    // The derived table s keeps only the stock row with the highest Id for each
                    // product, so each product yields one row. The three LEFT JOIN subqueries give
                    // on-hand (sum of location quantities), reserved (sum of priority quantities)
                    // and on-order (ordered minus received on lines not finally received, not
                    // service, and with est_backorder other than 3). IFNULL turns a missing
                    // subquery row into 0. The trailing "where 1 = 1" lets every filter below
                    // start with "and". The column order fixes the ordinals read by the reader
                    // loop.
                    MyCommand.CommandText = "SELECT s.Id, s.Numero NumStock, s.PrixDetail, s.idsuccursale, p.Id IdProduit, p.Numero CodeProduit, p.DescriptionAn," +
                        " p.DescriptionFr, p.UniteMesureProduit, um.CodeAn, um.CodeFr, p.CategorieProduit, c.mode_reservation, IFNULL(enmain.EnMain, 0) EnMain," +
                        " IFNULL(reserve.QteReserve, 0) QteReserve, IFNULL(commandeProduit.QteComm, 0) QteComm," +
                        "  p.cup, s.idsuccursale,ifnull(s.prix_liquidation,0),p.au_promotion,p.du_promotion,p.prix_promotion,ifnull(p.escompte_promotion,0) FROM produit as p join (SELECT st.Id MaxId, st.IdProduit, st.id, st.numero, st.idsuccursale, st.fournisseur, st.PrixDetail, st.prix_liquidation, st.lotteinture, st.en_ligne, st.vend_en_lot FROM stock as st join (SELECT max(Id) MaxId FROM stock group by IdProduit) as mx ON mx.MaxId = st.Id) as s ON s.IdProduit = p.Id " +
                        "JOIN categories AS c ON c.idcategories = p.CategorieProduit JOIN unite_vente AS um ON um.id = p.UniteMesureProduit left join produit_solvaria as pf on pf.idproduit = p.id " +
                        "LEFT JOIN (SELECT stck.idproduit, SUM(ROUND(lst.quantite, 2)) EnMain FROM localisationstock AS lst " +
                        "JOIN localisation AS loc ON loc.id = lst.idlocalisation JOIN stock AS stck ON stck.id = lst.idstock " +
                        joinsuccursale + "GROUP BY stck.idproduit) AS enmain ON enmain.idproduit = p.id " +
                        "LEFT JOIN (SELECT dtl.idproduit, SUM(tp.quantite) QteReserve FROM transactions_detail AS dtl JOIN transactions_priorite AS tp ON tp.idtransactions_detail = dtl.idtransactions_detail " +
                        joinsuccursale2 + "GROUP BY dtl.idproduit) AS reserve ON reserve.idproduit = p.id LEFT JOIN (SELECT dtl.idproduit, SUM(ROUND(dtl.qtecommande, 2) - ROUND(dtl.qterecu, 2)) QteComm " +
                        "FROM detail_commande AS dtl WHERE dtl.receptionfinale = 0 AND dtl.service = 0 AND dtl.est_backorder <> 3 " + joinsuccursale3 +
                        "GROUP BY dtl.idproduit) AS commandeProduit ON commandeProduit.idproduit = p.id where 1 = 1 ";
                    // Keeps products whose category has a reservation mode other than
                    // non-applicable, or whose category is flagged as not managing inventory.
                    if (aucuneincidence) MyCommand.CommandText += " and (c.mode_reservation != @non_applicable or c.aucune_incidence = @nonGestionInv) ";
                    // A positive product id takes priority over the active-only filter. Searching
                    // by id can therefore return an inactive product even when actif is true.
                    if (produit.HasValue && produit.Value > 0) MyCommand.CommandText += " and p.Id = @idprod ";
                    else if (actif) MyCommand.CommandText += " and p.actif = @actif ";
                    if (!string.IsNullOrWhiteSpace(codefournisseur)) MyCommand.CommandText += " and s.Fournisseur = @fournisseur ";
                    if (!string.IsNullOrWhiteSpace(codecategorie)) MyCommand.CommandText += " and c.code = @categorie ";
                    if (!string.IsNullOrWhiteSpace(codeProduit)) MyCommand.CommandText += " and p.Numero like @codeProduit ";
                    if (!string.IsNullOrWhiteSpace(numeroStock)) MyCommand.CommandText += " and s.Numero like @numeroStock ";
                    if (!string.IsNullOrWhiteSpace(cup)) MyCommand.CommandText += " and p.cup like @cup ";
                    if (!string.IsNullOrWhiteSpace(collection)) MyCommand.CommandText += " and p.collection like @collection ";
                    if (!string.IsNullOrWhiteSpace(style)) MyCommand.CommandText += " and p.style like @style ";
                    if (!string.IsNullOrWhiteSpace(couleur)) MyCommand.CommandText += " and p.couleur like @couleur ";
                    if (!string.IsNullOrWhiteSpace(dyeLot)) MyCommand.CommandText += " and s.lotteinture like @dyeLot ";
                    if (longueur != 0) MyCommand.CommandText += " and p.longueur = @longueur ";
                    if (largeur != 0) MyCommand.CommandText += " and p.largeur = @largeur ";
                    // Matches if any stock row of the product sits at a location whose nometagere
                    // contains the text with a non-zero quantity. This test is not limited to the
                    // selected branch.
                    if (!string.IsNullOrWhiteSpace(localisation)) MyCommand.CommandText += " and exists (select 1 from localisationstock as lsfiltre join localisation as locfiltre " +
                        "on locfiltre.id = lsfiltre.idlocalisation join stock as stfiltre on stfiltre.id = lsfiltre.idstock " +
                        "where stfiltre.idproduit = p.id and lsfiltre.quantite <> 0 and locfiltre.nometagere like @localisation) ";
                    if (vendusEnLigneSeulement) MyCommand.CommandText += " and s.en_ligne = 1 ";
                    if (vendusEnLotSeulement) MyCommand.CommandText += " and s.vend_en_lot = 1 ";
                    // A product counts as on promotion if today falls within both dates, or only
                    // the start is set and has passed, or only the end is set and has not passed.
                    // The date 0001-01-01 means the date is unset. Any liquidation price above
                    // zero also qualifies.
                    if (promoSeulement) MyCommand.CommandText += " and ((curdate() between date(p.du_promotion) and date(p.au_promotion)) or (date(p.du_promotion) <> '0001-01-01' and date(p.du_promotion) <= curdate() and date(p.au_promotion) = '0001-01-01') or (date(p.au_promotion) <> '0001-01-01' and date(p.au_promotion) >= curdate() and date(p.du_promotion) = '0001-01-01') or s.prix_liquidation > 0) ";
                    // Selecting both retire and discontinue returns either status. The exclusion
                    // flag is applied only when neither of them is requested. A missing
                    // produit_solvaria row counts as status 0.
                    if (retireSeulement & discontinueSeulement) MyCommand.CommandText += " and (ifnull(pf.statut_retrait,0) = @retire or ifnull(pf.statut_retrait,0) = @discontinue) ";
                    else if (retireSeulement) MyCommand.CommandText += " and ifnull(pf.statut_retrait,0) = @retire ";
                    else if (discontinueSeulement) MyCommand.CommandText += " and ifnull(pf.statut_retrait,0) = @discontinue ";
                    else if (exclureretirediscontinue) MyCommand.CommandText += " and ifnull(pf.statut_retrait,0) != @retire and ifnull(pf.statut_retrait,0) != @discontinue ";
                    if (produitBanniereSeulement) MyCommand.CommandText += " and ifnull(pf.produit_banniere,0) = 1 ";
                    // Drops products that appear as the master of an option combination.
                    if (ignorerProduitMaster) MyCommand.CommandText += " and not exists (select 1 from produit_sous_option_combinaison as psocfiltre where psocfiltre.idproduit_maitre = p.id) ";
                    if (!string.IsNullOrWhiteSpace(emplacementPlancher)) MyCommand.CommandText += " and p.emplacement_plancher = @emplPlancher ";
                    if (!string.IsNullOrWhiteSpace(typeVente)) MyCommand.CommandText += " and p.type_vente = @typeVente ";
                    if (idPaysOrigine > 0) MyCommand.CommandText += " and p.idpays = @idPays ";
                    if (!string.IsNullOrWhiteSpace(fabricant)) MyCommand.CommandText += " and p.fabricant = @fabricant ";
                    if (!string.IsNullOrWhiteSpace(importateur)) MyCommand.CommandText += " and p.importateur = @importateur ";
                    if (!string.IsNullOrWhiteSpace(essence)) MyCommand.CommandText += " and p.essence = @essence ";
                    if (!string.IsNullOrWhiteSpace(grade)) MyCommand.CommandText += " and p.grade = @grade ";
                    if (!string.IsNullOrWhiteSpace(modele)) MyCommand.CommandText += " and p.modele = @modele ";
                    if (!string.IsNullOrWhiteSpace(surface)) MyCommand.CommandText += " and p.surface = @surface ";
                    if (!string.IsNullOrWhiteSpace(attache)) MyCommand.CommandText += " and p.attache = @attache ";
                    if (!string.IsNullOrWhiteSpace(etat)) MyCommand.CommandText += " and p.etat = @etat ";
                    MySqlDataReader MyReader;
                    var list = new List<RENSATIX.Entites.Produit.InventaireRecherche>();
                    // Because motsCles is not blank, splitting on spaces with RemoveEmptyEntries
                    // gives at least one word. The "(" opened below is therefore always closed by
                    // the last word's ")".
                    if (!string.IsNullOrWhiteSpace(motsCles))
                    {
                        string[] mots = motsCles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (mots.Length > 0) MyCommand.CommandText += " and (";
                        int i = 0;
                        foreach (string str in mots)
                        {
                            i++;
                            // Each word must equal the product code exactly. Words are joined with
                            // AND, so every word has to match on its own.
                            if (regarderCodeProduitSeulement)
                            {
                                MyCommand.Parameters.Add("@mot" + i, MySqlDbType.String).Value = str;
                                MyCommand.CommandText += "  p.Numero = @mot" + i;
                                if (i != mots.Length)
                                {
                                    MyCommand.CommandText += " and ";
                                }
                                else
                                {
                                    MyCommand.CommandText += ")";
                                }
                            }
                            else if (regarderCodeProduitEtNumStock)
                            {
                                // Each word must equal either the product code or the stock
                                // number.
                                MyCommand.Parameters.Add("@mot" + i, MySqlDbType.String).Value = str;
                                MyCommand.CommandText += " (p.Numero = @mot" + i + " or s.Numero = @mot" + i + ")";
                                if (i != mots.Length)
                                {
                                    MyCommand.CommandText += " and ";
                                }
                                else
                                {
                                    MyCommand.CommandText += ")";
                                }
                            }
                            else
                            {
                                // Double quotes and doubled apostrophes are removed, and single
                                // apostrophes become spaces. The word is then wrapped for a
                                // contains match. For "tapis bleu", @mot1 is "%tapis%" and @mot2
                                // is "%bleu%", and each must match the code, either description,
                                // or the CUP.
                                var motNettoye = str.Replace("\"", "").Replace("''", "").Replace('\'', ' ');
                                MyCommand.Parameters.Add("@mot" + i, MySqlDbType.String).Value = "%" + motNettoye + "%";
                                MyCommand.CommandText += "  (p.Numero like @mot" + i + " or p.DescriptionAn like @mot" + i +
                                    " or p.DescriptionFr like @mot" + i + " or p.cup like @mot" + i + ") ";
                                if (i != mots.Length)
                                {
                                    MyCommand.CommandText += " and ";
                                }
                                else
                                {
                                    MyCommand.CommandText += ")";
                                }
                            }
                        }
                    }
                    // HAVING is used because EnMain, QteReserve and QteComm are select-list
                    // aliases. The chosen quantity tests are joined with OR, so a row passes if
                    // any one of them holds.
                    if (avecQteEnMain | avecQteEnReserve | avecQteEnCommande | avecQteDispo)
                    {
                        MyCommand.CommandText += " having ";
                        var clausesqte = string.Empty;
                        if (avecQteEnMain)
                        {
                            if (!string.IsNullOrWhiteSpace(clausesqte)) clausesqte += "or ";
                            // On-hand uses != 0, so a negative on-hand also passes. The reserved
                            // and on-order tests require a value above zero.
                            clausesqte += "ifnull(EnMain,0) != 0 ";
                        }
                        if (avecQteEnReserve)
                        {
                            if (!string.IsNullOrWhiteSpace(clausesqte)) clausesqte += "or ";
                            clausesqte += "ifnull(QteReserve,0) > 0 ";
                        }
                        if (avecQteEnCommande)
                        {
                            if (!string.IsNullOrWhiteSpace(clausesqte)) clausesqte += "or ";
                            clausesqte += "ifnull(QteComm,0) > 0 ";
                        }
                        if (avecQteDispo)
                        {
                            if (!string.IsNullOrWhiteSpace(clausesqte)) clausesqte += "or ";
                            // The available-quantity test follows the same setting used in C#
                            // below. With EnMain 10, reserved 3 and on order 5, the result is 7
                            // when on-order is excluded and 12 when it is included.
                            clausesqte += parametre.CalculDeLaQuantiteDisponible == Parametre.CalculQuantiteDisponible.exclureEnCommande ?
                            "ifnull(EnMain,0) - ifnull(QteReserve,0) > 0 " : "ifnull(EnMain,0) - ifnull(QteReserve,0) + ifnull(QteComm,0) > 0 ";
                        }
                        MyCommand.CommandText += clausesqte;
                    }
                    // Rows come back with the highest on-hand first. When a limit applies, the
                    // rows dropped are those with the lowest on-hand.
                    MyCommand.CommandText += " order by EnMain desc";
                    if (maximumResultats > 0)
                    {
                        // A requested maximum is capped at 1000, so asking for 5000 returns at
                        // most 1000 rows.
                        MyCommand.Parameters.Add("@maximumResultats", MySqlDbType.Int32).Value = Math.Min(maximumResultats, 1000);
                        MyCommand.CommandText += " limit @maximumResultats";
                    }
                    else if (string.IsNullOrWhiteSpace(motsCles) || !produit.HasValue)
                        MyCommand.CommandText += " limit 3000";      // limite le nbre qui sort parce que sinon pas bonne performance
                    MyCommand.CommandText += "; ";
                    MyCommand.Connection.Open();

                    // Columns are read by position, not by name. Adding or moving a column in the
                    // SELECT shifts every index below.
                    MyReader = MyCommand.ExecuteReader();
                    while (MyReader.Read())
                    {
                        RENSATIX.Entites.Produit.InventaireRecherche prod = new RENSATIX.Entites.Produit.InventaireRecherche();
                        prod.IdStock = MyReader.GetInt32(0);
                        // The stock number is read as an integer and stored as its text.
                        prod.NumeroStock = Convert.ToString(MyReader.GetInt32(1));
                        prod.PrixDetail = MyReader.GetDecimal(2);
                        prod.IdSuccursaleStock = MyReader.GetInt16(3);
                        prod.IdProduit = MyReader.GetInt32(4);
                        prod.CodeProduit = MyReader.GetString(5);
                        // The language flag picks the English or French description (columns 6 or
                        // 7) and unit code (columns 9 or 10).
                        if (estanglais) prod.DescriptionProduit = MyReader.GetString(6); else prod.DescriptionProduit = MyReader.GetString(7);
                        prod.IdUniteMesure = MyReader.GetInt32(8);
                        if (estanglais) prod.CodeUniteMesure = MyReader.GetString(9); else prod.CodeUniteMesure = MyReader.GetString(10);
                        prod.IdCategorieProduit = MyReader.GetInt32(11);
                        prod.ModeReservation = (Categories.ModeReservation)MyReader.GetInt16(12);
                        prod.EnMain = MyReader.GetDecimal(13);
                        var qteenres = MyReader.GetDecimal(14);
                        var qteendem = MyReader.GetDecimal(15);
                        // Available equals on-hand minus reserved, plus on-order unless the
                        // setting excludes it. This is the same formula as the HAVING test.
                        if (parametre.CalculDeLaQuantiteDisponible == Parametre.CalculQuantiteDisponible.exclureEnCommande)
                            prod.Disponible = prod.EnMain - qteenres;
                        else prod.Disponible = prod.EnMain - qteenres + qteendem;
                        // When only positive availability should be shown, rows at or below zero
                        // are skipped here, after the SQL limit. The list can therefore hold fewer
                        // rows than the limit even when more matches exist.
                        if (afficherQteDisp && prod.Disponible <= 0)
                        {
                        }
                        else
                        {
                            prod.Cup = MyReader.GetString(16);
                            // Only stock with a positive on-hand quantity is marked as movable.
                            if (prod.EnMain > 0) prod.PeutDeplacer = true;
                            else prod.PeutDeplacer = false;

                            // gestion de l'affichage des infos du produit
                            prod.ProduitStockCode = prod.CodeProduit;

                            prod.AffichageEntete = prod.ProduitStockCode;
                            if (estanglais)
                            {
                                // On-hand and available are formatted with two decimals and
                                // followed by the unit code. For example, 12.5 in unit PI shows as
                                // "On hand: 12.50 PI".
                                prod.EnMainDescription = "On hand: " + prod.EnMain.ToString("F") + " " + prod.CodeUniteMesure;
                                prod.DisponibleDescription = "Available: " + prod.Disponible.ToString("F") + " " + prod.CodeUniteMesure;
                            }
                            else
                            {
                                prod.EnMainDescription = "En main: " + prod.EnMain.ToString("F") + " " + prod.CodeUniteMesure;
                                prod.DisponibleDescription = "Disponible: " + prod.Disponible.ToString("F") + " " + prod.CodeUniteMesure;
                            }
                            // Column 17 is the second copy of s.idsuccursale. Here it is read as
                            // Int32, while column 3 is read as Int16.
                            prod.NumeroSuccursale = MyReader.GetInt32(17);
                            prod.PrixLiquidation = MyReader.GetDecimal(18);
                            // Column 19 is au_promotion (end) and column 20 is du_promotion
                            // (start), matching the order in the SELECT.
                            prod.PromotionAu = MyReader.GetDateTime(19);
                            prod.PromotionDu = MyReader.GetDateTime(20);
                            prod.PrixPromotion = MyReader.GetDecimal(21);
                            prod.EscomptePromotion = MyReader.GetDecimal(22);
                            prod.LiquidPromoDescription = string.Empty;
                            // A liquidation price above zero takes priority. When one is set, no
                            // promotion label is built.
                            if (prod.PrixLiquidation > 0)
                            {
                                prod.LiquidPromoDescription = estanglais ? "- Liquidation: " + prod.PrixLiquidation.ToString("C") : "- Liquidation: " + prod.PrixLiquidation.ToString("C");
                            }
                            else
                            {
                                var prixpromotion = prod.PrixPromotion;
                                if (prod.EscomptePromotion != 0)
                                {
                                    // The discount is applied as a fraction of the retail price:
                                    // with PrixDetail 100 and EscomptePromotion 0.15 the promotion
                                    // price is 85. This replaces the stored promotion price.
                                    prixpromotion = prod.PrixDetail - (prod.PrixDetail * prod.EscomptePromotion);
                                }
                                // The date 0001-01-01 means unset. With both dates set, the label
                                // applies from start to end inclusive. With only a start date, it
                                // applies from that day on. With only an end date, it applies up
                                // to and including that day. Otherwise the label stays empty.
                                if (prod.PromotionDu.Date != new DateTime(1, 1, 1).Date && prod.PromotionAu.Date != new DateTime(1, 1, 1).Date)
                                {
                                    if (DateTime.Now.Date >= prod.PromotionDu.Date && DateTime.Now.Date <= prod.PromotionAu.Date) prod.LiquidPromoDescription = estanglais ? "- Promotion: " + prixpromotion.ToString("C") : "- Promotion: " + prixpromotion.ToString("C");
                                }
                                else if (prod.PromotionDu.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= prod.PromotionDu.Date) prod.LiquidPromoDescription = estanglais ? "- Promotion: " + prixpromotion.ToString("C") : "- Promotion: " + prixpromotion.ToString("C");
                                else if (prod.PromotionAu.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date <= prod.PromotionAu.Date) prod.LiquidPromoDescription = estanglais ? "- Promotion: " + prixpromotion.ToString("C") : "- Promotion: " + prixpromotion.ToString("C");
                            }

                            list.Add(prod);
                        }
                    }
                    // The connection is closed and the parameters added above are removed from the
                    // command owned by this Connexion before the list is returned.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return list;
                }
            }
        }

    }

}
