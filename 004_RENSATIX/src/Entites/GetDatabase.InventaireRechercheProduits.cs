/*
 * Runs the inventory searches behind the frmRechercheInv3 screen and maps the result rows into its
 * Produit and Stock objects. GetLstProduitsPourRecherche builds a filtered product query one
 * fragment at a time, with one page of 500 rows unless the limit is skipped. GetLstStockParProduit
 * lists one product's stock for each active branch, each branch preceded by a header row. Both
 * methods add a parameter only when the SQL fragment naming it is also appended, so every "@name"
 * in the text has a value. Both then open the command's connection, read the rows by column
 * position, close the connection and clear the parameters.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Storage.v1.Data;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using static System.Net.WebRequestMethods;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Inventaire
        {
            /// <summary>
            /// Returns one page of products matching every non-blank filter, each with summed
            /// on-hand (EnMain), reserved (Reserve) and on-order (Commande) quantities. Blank
            /// strings, null ids, a length or width of 0 and an idPaysOrigine of 0 or less each
            /// mean "no filter". The four avecQte flags are ORed into a HAVING clause, so a product
            /// passes if any one chosen quantity test holds. When a query error occurs, a warning
            /// is shown and an empty list is returned instead of throwing.
            /// </summary>
            public List<frmRechercheInv3.Produit> GetLstProduitsPourRecherche(int page, bool avecQteEnMain, bool avecQteEnReserve,
                                                                                bool avecQteEnCommande, bool avecQteDispo,
                                                                                bool ignorerProduitsInactifs, bool promoSeulement,
                                                                                string motscles, string codeProduit, string stock, string fourn, string cup, int? idCat,
                                                                                string collection, string style, string couleur, string dyeLot,
                                                                                decimal longueur, decimal largeur, int? idLoc, int? idSucc, bool vendusEnLigneSeulement,
                                                                                bool vendusEnLotSeulement, bool retireSeulement, bool discontinueSeulement, bool exclureretirediscontinue,
                                                                                bool produitBanniereSeulement, bool ignorerProduitMaster, string emplacementPlancher,
                                                                                string typeVente, int idPaysOrigine, string fabricant,
                                                                                string importateur, string essence, string grade, string modele,
                                                                                string surface, string attache, string etat, bool ignorerLimite = false,
                                                                                bool codeProduitExact = false)
            {
                // The using block disposes the connection wrapper on every return path, including
                // the early return from the catch below.
                using (Connexion cx = new Connexion(bExclusionDeLecture: true))
                {
                    // Parameters are attached first and the SQL text is built afterwards. Each
                    // parameter name below must match the name used in the fragment that the same
                    // condition appends later.
                    MySqlCommand cmd = cx.MySqlCommande;

                    // Keywords get wildcards on both sides and match anywhere in the code fields
                    // they are tested against. The split words get their own @motN parameters
                    // further down.
                    if (!string.IsNullOrWhiteSpace(motscles))
                        cmd.Parameters.Add("@motscles", MySqlDbType.String).Value = "%" + motscles + "%";
                    // The product code is a prefix match by default, so "AB" finds "AB12". With
                    // codeProduitExact it must equal the whole value, because LIKE without a
                    // wildcard compares the complete string.
                    if (!string.IsNullOrWhiteSpace(codeProduit) && !codeProduitExact)
                        cmd.Parameters.Add("@code", MySqlDbType.String).Value = codeProduit + "%";
                    else if (!string.IsNullOrWhiteSpace(codeProduit) & codeProduitExact)
                        cmd.Parameters.Add("@code", MySqlDbType.String).Value = codeProduit;
                    // Stock number, UPC and dye lot are prefix patterns, while the supplier is
                    // compared for equality. Collection, style and colour are given wildcards on
                    // both sides.
                    if (!string.IsNullOrWhiteSpace(stock))
                        cmd.Parameters.Add("@stock", MySqlDbType.String).Value = stock + "%";
                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = fourn;
                    if (!string.IsNullOrWhiteSpace(cup))
                        cmd.Parameters.Add("@cup", MySqlDbType.String).Value = cup + "%";
                    if (idCat.HasValue)
                        cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat.Value;
                    if (!string.IsNullOrWhiteSpace(collection))
                        cmd.Parameters.Add("@collection", MySqlDbType.String).Value = "%" + collection + "%";
                    if (!string.IsNullOrWhiteSpace(style))
                        cmd.Parameters.Add("@style", MySqlDbType.String).Value = "%" + style + "%";
                    if (!string.IsNullOrWhiteSpace(couleur))
                        cmd.Parameters.Add("@couleur", MySqlDbType.String).Value = "%" + couleur + "%";
                    if (!string.IsNullOrWhiteSpace(dyeLot))
                        cmd.Parameters.Add("@dyeLot", MySqlDbType.String).Value = dyeLot + "%";
                    // A dimension of exactly 0 cannot be searched, because 0 is what turns the
                    // filter off.
                    if (longueur != 0)
                        cmd.Parameters.Add("@long", MySqlDbType.Decimal).Value = longueur;
                    if (largeur != 0)
                        cmd.Parameters.Add("@lar", MySqlDbType.Decimal).Value = largeur;
                    if (idLoc.HasValue)
                        cmd.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLoc.Value;
                    if (idSucc.HasValue)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc.Value;
                    if (!string.IsNullOrWhiteSpace(emplacementPlancher))
                        cmd.Parameters.Add("@emplPlancher", MySqlDbType.String).Value = emplacementPlancher;
                    if (!string.IsNullOrWhiteSpace(typeVente))
                        cmd.Parameters.Add("@typeVente", MySqlDbType.String).Value = typeVente;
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
                    if (idPaysOrigine > 0)
                        cmd.Parameters.Add("@idPays", MySqlDbType.Int32).Value = idPaysOrigine;
                    // These four parameters are always added, even when no fragment uses them.
                    // Retire 1 and discontinue 2 are the same statut_retrait values that the read
                    // loop maps to Retire and Discontinue. Siegesocial 1 and regroupement 0 are
                    // the c.visibilite values chosen by the user's visibility.
                    cmd.Parameters.Add("@retire", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@discontinue", MySqlDbType.Int16).Value = 2;
                    cmd.Parameters.Add("@siegesocial", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@regroupement", MySqlDbType.Int16).Value = 0;

                    // The trailing numbers are the reader ordinals used by the loop at the end of
                    // the method. Inserting or removing a column shifts every GetXxx index after
                    // it. EnMain (11) sums localisationstock quantities over all of the product's
                    // stock rows, so it is NULL when the product has no stock at all.
                    cmd.CommandText = "select p.id, " + //0
                                                 "p.numero, " + //1
                                                 "p.descriptionfr, " + //2
                                                 "p.descriptionan, " + //3
                                                 "p.marquepriveefr, " + //4
                                                 "p.marquepriveean, " + //5
                                                 "c.descriptionfr, " + //6
                                                 "c.descriptionan, " + //7
                                                 "um.codefr, " + //8
                                                 "p.style, " + //9
                                                 "p.couleur, " + //10
                                                 "(select sum(ls.quantite) from stock as stck " + //11
                                                    "join localisationstock as ls on ls.idstock = stck.id ";

                    // With a branch chosen, joining localisation narrows EnMain to locations
                    // belonging to that branch. The same condition also narrows Reserve and
                    // Commande below, so all three quantities describe one branch.
                    if (idSucc.HasValue)
                        cmd.CommandText += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc ";

                    // Reserve (12) sums the priority quantities attached to the product's
                    // transaction detail lines. The branch test is added to that join's ON clause
                    // instead of to a WHERE clause.
                    cmd.CommandText +=          "where stck.idproduit = p.id) EnMain, " +
                                                "(select sum(p.quantite) from transactions_detail as dtl " +  //12
                                                    "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                    if (idSucc.HasValue)
                        cmd.CommandText += "and p.idsuccursale = @idSucc ";
                    // transactions_priorite has no id column, so the "p.id" of this where clause
                    // is resolved in the outer query, on the produit row.
                    cmd.CommandText +=          "where dtl.idproduit = p.id) Reserve, " +
                                                "(select sum(cast(dtl.qtecommande as decimal(12,4)) - cast(dtl.qterecu as decimal(12,4))) from detail_commande as dtl " + //13
                                                    "where dtl.idproduit = p.id and receptionfinale = 0 ";
                    // Commande (13) is the quantity still to be received: qtecommande minus
                    // qterecu, cast to decimal(12,4), taken over detail lines not finally
                    // received. With idSucc it is limited to that branch.
                    if (idSucc.HasValue)
                        cmd.CommandText += "and dtl.idsuccursale = @idSucc ";
                    // Closes Commande by leaving out lines whose est_backorder is 3. EnLigne (18)
                    // adds the count of stock rows flagged en_ligne to the number of sub-option
                    // combinations of the product. Liquidation price (21) comes from any one stock
                    // row with a positive price and is NULL when none has one. Retail price (26)
                    // comes from the stock row with the highest id, and is 0 when there is none.
                    cmd.CommandText +=          "and dtl.est_backorder <> 3) Commande, " +
                                                "p.longueur, " + //14
                                                "p.largeur, " + //15
                                                "p.du_promotion, " + //16
                                                "p.au_promotion, " + //17
                                                "ifnull((select sum(stck.en_ligne) from stock as stck where stck.idproduit = p.id), 0) + ifnull((select count(so.idproduit) from produit_sous_option_combinaison as so where so.idproduit = p.id),0) EnLigne, " + //18
                                                "p.prix_promotion, " + //19
                                                "c.mode_reservation, " + //20
                                                "(select stck2.prix_liquidation from stock as stck2 where stck2.idproduit = p.id and stck2.prix_liquidation > 0 limit 1), " +//21
                                                "ifnull(p.collection,''), " + //22
                                                "ifnull(pf.statut_retrait,0), " + //23
                                                "ifnull(pf.date_retrait,null), " + //24
                                                "ifnull(p.escompte_promotion,0), " + //25
                                                "ifnull((select stck3.prixdetail from stock as stck3 where stck3.idproduit = p.id order by stck3.id desc limit 1),0), " + //26
                                                "ifnull(p.emplacement_plancher,'') " +  //27
                                            "from produit as p " +
                                            "join categories as c on c.idcategories = p.categorieproduit ";
                    // The visibility test is appended right after the categories join, so it
                    // extends that join's ON clause. Categories with another visibility drop the
                    // product entirely. Users whose visibility is neither of the two values get no
                    // restriction.
                    if (Singleton.GetInstance.EstSiegeSocialRegroupement)
                    {
                        if (Auth.Usager.VisibiliteUsager == RENSATIX.Entites.Usager.Visibilite.SiegeSocial)
                        {
                            cmd.CommandText += " and c.visibilite = @siegesocial ";
                        }
                        else if (Auth.Usager.VisibiliteUsager == RENSATIX.Entites.Usager.Visibilite.Regroupement)
                        {
                            cmd.CommandText += " and c.visibilite = @regroupement ";
                        }
                    }
                    // The inner joins on categories and unite_vente drop products lacking either
                    // row. produit_solvaria is a left join, so its columns can be NULL, which is
                    // why columns 23 and 24 and the status filters wrap them in ifnull.
                    cmd.CommandText +=  "join unite_vente as um on um.id = p.unitemesureproduit " +
                                        "left join produit_solvaria as pf on pf.idproduit = p.id ";
                    // produit_fournisseur is joined only when keywords or a code are given,
                    // because only those WHERE fragments read prf. A product with several supplier
                    // rows comes back several times until the GROUP BY below merges them.
                    if (!string.IsNullOrWhiteSpace(motscles) || !string.IsNullOrWhiteSpace(codeProduit))
                        cmd.CommandText += "left join produit_fournisseur as prf on prf.idproduit = p.id ";
                    // The stock join is added when any of stock, fourn, dyeLot, idLoc,
                    // vendusEnLigneSeulement or vendusEnLotSeulement is used. This covers every
                    // fragment that reads stck. The following "and" lines extend this join's ON
                    // clause, which is only valid because each of their conditions also triggers
                    // the join.
                    if ((!(string.IsNullOrWhiteSpace(stock) && string.IsNullOrWhiteSpace(fourn) && string.IsNullOrWhiteSpace(dyeLot)) || idLoc.HasValue) | vendusEnLigneSeulement | vendusEnLotSeulement)
                        cmd.CommandText += "join stock as stck on stck.idproduit = p.id ";
                    if (!string.IsNullOrWhiteSpace(stock))
                        cmd.CommandText += "and stck.numero like @stock ";
                    if (!string.IsNullOrWhiteSpace(fourn))
                        cmd.CommandText += "and stck.fournisseur = @fourn ";
                    if (!string.IsNullOrWhiteSpace(dyeLot))
                        cmd.CommandText += "and stck.lotteinture like @dyeLot ";
                    if (vendusEnLotSeulement)
                        cmd.CommandText += "and stck.vend_en_lot = 1 ";
                    // Keeps only stock with a nonzero quantity at the chosen location. It relies
                    // on the stck alias, which the idLoc test above guarantees.
                    if (idLoc.HasValue)
                        cmd.CommandText += "join localisationstock as ls on ls.idstock = stck.id and ls.quantite <> 0 and idlocalisation = @idLoc ";
                    // Together with the "is null" test below, this left join keeps only products
                    // that are not the master (idproduit_maitre) of any sub-option combination.
                    if (ignorerProduitMaster)
                        cmd.CommandText += "left join produit_sous_option_combinaison as psoc on psoc.idproduit_maitre = p.id ";
                    // The always-true start lets every optional filter begin with "and", whatever
                    // subset of them is appended.
                    cmd.CommandText +=  "where 1 = 1 ";
                    if (ignorerProduitsInactifs)
                        cmd.CommandText += "and p.actif = 1 ";
                    // A product qualifies as sold online if one of its joined stock rows has
                    // en_ligne = 1, or if it has at least one sub-option combination.
                    if (vendusEnLigneSeulement)
                        cmd.CommandText += "and (stck.en_ligne = 1 or (select count(so.idproduit) from produit_sous_option_combinaison as so where so.idproduit = p.id) > 0) ";
                    if (ignorerProduitMaster)
                        cmd.CommandText += "and psoc.idproduit_maitre is null ";
                    // A product is on promotion when today lies between the two dates, or when
                    // only one of the dates is set and today lies on its open side (the 0001-01-01
                    // literal stands for an unset date), or when any of its stock rows has a
                    // positive liquidation price.
                    if (promoSeulement)
                        cmd.CommandText += "and ((curdate() between date(p.du_promotion) and date(p.au_promotion)) || (date(p.du_promotion) <> '0001-01-01' and date(p.du_promotion) <= curdate() and date(p.au_promotion) = '0001-01-01') || (date(p.au_promotion) <> '0001-01-01' and date(p.au_promotion) >= curdate() and date(p.du_promotion) = '0001-01-01') || (select count(stck2.id) from stock as stck2 where stck2.idproduit = p.id and stck2.prix_liquidation > 0) > 0) ";
                    // Both flags together give an OR of the two statuses. exclureretirediscontinue
                    // is ignored whenever either flag is set. A missing produit_solvaria row counts
                    // as status 0.
                    if (retireSeulement & discontinueSeulement)
                        cmd.CommandText += "and (ifnull(pf.statut_retrait,0) = @retire or ifnull(pf.statut_retrait,0) = @discontinue) ";
                    else if (retireSeulement)
                        cmd.CommandText += "and ifnull(pf.statut_retrait,0) = @retire ";
                    else if (discontinueSeulement)
                        cmd.CommandText += "and ifnull(pf.statut_retrait,0) = @discontinue ";
                    else if (exclureretirediscontinue)
                        cmd.CommandText += "and ifnull(pf.statut_retrait,0) != @retire and ifnull(pf.statut_retrait,0) != @discontinue ";
                    // Without a produit_solvaria row the product counts as not a banner product,
                    // so it is excluded.
                    if(produitBanniereSeulement)
                        cmd.CommandText += "and ifnull(pf.produit_banniere,0) = 1  ";

                    // The code pattern is tested against the product number and the supplier code,
                    // and also against code_solvaria when EstSiegeSocialRegroupement is set.
                    // Matching any one of them is enough.
                    if (!string.IsNullOrWhiteSpace(codeProduit))
                    {
                        if (Singleton.GetInstance.EstSiegeSocialRegroupement)
                        {
                            cmd.CommandText += "and (p.numero like @code or p.code_solvaria like @code or ifnull(prf.code_fournisseur,'') like @code) ";
                        }
                        else
                        {
                            cmd.CommandText += "and (p.numero like @code or ifnull(prf.code_fournisseur,'') like @code) ";
                        }
                    }
                    // UPC, style, collection and colour use the LIKE patterns built earlier. Every
                    // filter from the floor location onward is an exact equality on the product
                    // column.
                    if (!string.IsNullOrWhiteSpace(cup))
                        cmd.CommandText += "and p.cup like @cup ";
                    if (idCat.HasValue)
                        cmd.CommandText += "and p.categorieproduit = @idCat ";
                    if (!string.IsNullOrWhiteSpace(style))
                        cmd.CommandText += "and p.style like @style ";
                    if (!string.IsNullOrWhiteSpace(collection))
                        cmd.CommandText += "and p.collection like @collection ";
                    if (!string.IsNullOrWhiteSpace(couleur))
                        cmd.CommandText += "and p.couleur like @couleur ";
                    if (longueur != 0)
                        cmd.CommandText += "and p.longueur = @long ";
                    if (largeur != 0)
                        cmd.CommandText += "and p.largeur = @lar ";
                    if (!string.IsNullOrWhiteSpace(emplacementPlancher))
                        cmd.CommandText += "and p.emplacement_plancher = @emplPlancher ";
                    if (!string.IsNullOrWhiteSpace(typeVente))
                        cmd.CommandText += "and p.type_vente = @typeVente ";
                    if (!string.IsNullOrWhiteSpace(fabricant))
                        cmd.CommandText += "and p.fabricant = @fabricant ";
                    if (!string.IsNullOrWhiteSpace(importateur))
                        cmd.CommandText += "and p.importateur = @importateur ";
                    if (!string.IsNullOrWhiteSpace(essence))
                        cmd.CommandText += "and p.essence = @essence ";
                    if (!string.IsNullOrWhiteSpace(grade))
                        cmd.CommandText += "and p.grade = @grade ";
                    if (!string.IsNullOrWhiteSpace(modele))
                        cmd.CommandText += "and p.modele = @modele ";
                    if (!string.IsNullOrWhiteSpace(surface))
                        cmd.CommandText += "and p.surface = @surface ";
                    if (!string.IsNullOrWhiteSpace(attache))
                        cmd.CommandText += "and p.attache = @attache ";
                    if (!string.IsNullOrWhiteSpace(etat))
                        cmd.CommandText += "and p.etat = @etat ";
                    if (idPaysOrigine > 0)
                        cmd.CommandText += "and p.idpays = @idPays ";
                    // Keyword search: the whole phrase may match the product number or supplier
                    // code (and code_solvaria for the head office grouping). Otherwise every word
                    // must appear in at least one of the four description or private-brand
                    // columns. "tapis laine" gives "(numero like '%tapis laine%' or ... or (1 = 1
                    // and (… like @mot0 …) and (… like @mot1 …)))".
                    if (!string.IsNullOrWhiteSpace(motscles))
                    {
                        if (Singleton.GetInstance.EstSiegeSocialRegroupement)
                        {
                            cmd.CommandText += "and (p.numero like @motscles or p.code_solvaria like @motscles or ifnull(prf.code_fournisseur,'') like @motscles or (1 = 1 ";
                        }
                        else
                        {
                            cmd.CommandText += "and (p.numero like @motscles or ifnull(prf.code_fournisseur,'') like @motscles or (1 = 1 ";
                        }

                        // Splits on single spaces only, with empty entries dropped, so double
                        // spaces add no empty word. Tabs stay inside a word. The keywords were
                        // checked as non-blank above, so at least one word is produced.
                        string[] xx = motscles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        int indexMot = 0;
                        foreach (string y in xx)
                        {
                            // The index gives each word its own parameter name: @mot0, @mot1, and
                            // so on.
                            string nomParam = "@mot" + indexMot++;
                            // Double quotes are removed, doubled single quotes are removed, and
                            // any remaining single quote becomes a space before the wildcards are
                            // added. For example "l'or" becomes "%l or%".
                            cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + y.Replace("\"", "").Replace("''", "").Replace('\'', ' ') + "%";
                            cmd.CommandText += "and (p.descriptionfr like " + nomParam + " or " +
                                                    "p.descriptionan like " + nomParam + " or " +
                                                    "p.marquepriveefr like " + nomParam + " or " +
                                                    "p.marquepriveean like " + nomParam + ") ";
                        }
                        // The two closing parentheses close the "(1 = 1" group and the outer group
                        // opened before the word loop.
                        cmd.CommandText += ")) ";
                    }

                    // The condition reduces to: stock join used, or keywords, or code, or
                    // ignorerProduitMaster. In those cases a join to stock, produit_fournisseur or
                    // the combination table can repeat a product, and grouping on p.id returns it
                    // once.
                    if ((!(!((!(string.IsNullOrWhiteSpace(stock) && string.IsNullOrWhiteSpace(fourn) && string.IsNullOrWhiteSpace(dyeLot)) || idLoc.HasValue) | vendusEnLigneSeulement | vendusEnLotSeulement) && string.IsNullOrWhiteSpace(motscles))
                        || !string.IsNullOrWhiteSpace(codeProduit)) | ignorerProduitMaster)
                        cmd.CommandText += "group by p.id ";

                    // The selected quantity tests are joined with "or", so choosing on-hand and
                    // available gives "having ifnull(EnMain,0) != 0 or ifnull(EnMain,0) -
                    // ifnull(Reserve,0) > 0". On-hand tests for nonzero, so negative stock also
                    // passes, while the other tests require a positive value.
                    if (avecQteEnMain | avecQteEnReserve | avecQteEnCommande | avecQteDispo)
                    {
                        cmd.CommandText += "having ";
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
                            ajout += "ifnull(Reserve,0) > 0 ";
                        }
                        if (avecQteEnCommande)
                        {
                            if (!string.IsNullOrWhiteSpace(ajout))
                                ajout += "or ";
                            ajout += "ifnull(Commande,0) > 0 ";
                        }
                        if (avecQteDispo)
                        {
                            if (!string.IsNullOrWhiteSpace(ajout))
                                ajout += "or ";
                            // How available quantity is computed comes from the parameter. With
                            // exclureEnCommande, 10 on hand and 4 reserved give 6. Otherwise 3 on
                            // order are added, giving 9.
                            if (Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible == Parametre.CalculQuantiteDisponible.exclureEnCommande)
                                ajout += "ifnull(EnMain,0) - ifnull(Reserve,0) > 0 ";
                            else
                                ajout += "ifnull(EnMain,0) - ifnull(Reserve,0) + ifnull(Commande,0) > 0 ";
                        }

                        cmd.CommandText += ajout;
                    }
                    // Sorting by product number before LIMIT keeps the pages stable. Page 0 takes
                    // rows 0 to 499, and page 2 gives "limit 1000,500". With ignorerLimite every
                    // matching row is returned.
                    cmd.CommandText += "order by p.numero ";
                    if (!ignorerLimite) 
                        cmd.CommandText += string.Format("limit {0},{1};", 500 * page, 500);
                    // The connection belongs to the command from the wrapper and is opened and
                    // closed here explicitly. It is closed again in the catch and after reading.
                    cmd.Connection.Open();
                    MySqlDataReader reader = null;
                    // Any MySqlException raised by the execution is reported to the user as a
                    // search with too many results. The message is in English or French depending
                    // on Langue.IsAnglais(). The method then closes the connection and returns an
                    // empty list, so callers get no exception from this step.
                    try { reader = cmd.ExecuteReader(); }
                    catch (MySqlException)
                    {
                        string texte = Langue.IsAnglais() ? "The search returned too many results. Please detailed your search." : "La recherche a donné un nombre trop élevé de résultats. Svp veuillez préciser votre recherche.";
                        MessageBox.Show(texte, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmd.Connection.Close();
                        return new List<frmRechercheInv3.Produit>();
                    }
                    List<frmRechercheInv3.Produit> produit = new List<frmRechercheInv3.Produit>();
                    while (reader.Read())
                    {
                        frmRechercheInv3.Produit prod = new frmRechercheInv3.Produit();
                        prod.IdProduit = reader.GetInt32(0);
                        prod.CodeProduit = reader.GetString(1);
                        prod.DescriptionFr = reader.GetString(2);
                        prod.DescriptionAn = reader.GetString(3);
                        prod.MarquePriveeFr = reader.GetString(4);
                        prod.MarquePriveeAn = reader.GetString(5);
                        prod.CategorieFr = reader.GetString(6);
                        prod.CategorieAn = reader.GetString(7);
                        prod.UM = reader.GetString(8);
                        prod.Style = reader.GetString(9);
                        prod.Couleur = reader.GetString(10);
                        // The quantity sums are NULL when no rows are summed, for example a
                        // product without stock. In that case the property keeps its default
                        // value.
                        if (!reader.IsDBNull(11))
                            prod.EnMain = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12))
                            prod.Reserve = reader.GetDecimal(12);
                        if (!reader.IsDBNull(13))
                            prod.Commande = reader.GetDecimal(13);
                        prod.Longueur = reader.GetDecimal(14);
                        prod.Largeur = reader.GetDecimal(15);
                        prod.PromotionDu = reader.GetDateTime(16);
                        prod.PromotionAu = reader.GetDateTime(17);
                        // The combined count from column 18 becomes true for any nonzero value. A
                        // product with no online stock but two combinations gives 2, which becomes
                        // true.
                        prod.EnLigne = Convert.ToBoolean(reader.GetInt32(18));
                        prod.PrixPromo = reader.GetDecimal(19);
                        // The category's reservation mode is read as a 16-bit integer and cast
                        // straight to the enum.
                        prod.ModeReservation = (Categories.ModeReservation)reader.GetInt16(20);
                        if (!reader.IsDBNull(21))
                            prod.PrixLiquidation = reader.GetDecimal(21);
                        prod.Collection = reader.GetString(22);
                        // Status 1 sets Retire and status 2 sets Discontinue. Any other value,
                        // including the 0 used for a missing produit_solvaria row, leaves both
                        // flags false.
                        int statut = reader.GetInt16(23);
                        if (statut == 1)
                            prod.Retire = true;
                        else if (statut == 2)
                            prod.Discontinue = true;
                        // DateRetrait is reset to null first, so it keeps a value only when column
                        // 24 is not NULL.
                        prod.DateRetrait = null;
                        if (!reader.IsDBNull(24))
                            prod.DateRetrait = reader.GetDateTime(24);
                        prod.EscomptePromotion = reader.GetDecimal(25);
                        prod.PrixDetail = reader.GetDecimal(26);
                        prod.EmplacementPlancher = reader.GetString(27);
                        produit.Add(prod);
                    }
                    // The connection is closed and the parameters cleared once all rows have been
                    // read into the list.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return produit;
                }
            }

            /// <summary>
            /// Returns the lines of one product's stock grouped by active branch (statut = 1). Each
            /// branch first gets a header row (type 0) carrying its name, then one row per stock
            /// item (type 1) with its locations and quantities limited to that branch.
            /// </summary>
            public List<frmRechercheInv3.Stock> GetLstStockParProduit(int idProd, bool avecQteEnMain, bool avecQteEnReserve,
                                                                                bool avecQteEnCommande, bool avecQteDispo,
                                                                                bool vendusEnLigneSeulement, bool vendusEnLotSeulement)
            {
                using (Connexion cx = new Connexion(bExclusionDeLecture: true))
                {
                    MySqlCommand cmd = cx.MySqlCommande;
                    // The only parameter is the product id. It is used by the stock half of the
                    // union.
                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    // The first SELECT yields one header row per active branch, with zero or blank
                    // placeholders and the branch name in column 4. The second joins every stock
                    // row to every active branch without a linking condition, so each stock item
                    // appears once per branch. Its locations, on-hand, reserved and on-order
                    // values are computed for that branch alone. Ordered-but-unreceived quantities
                    // skip service lines and lines with est_backorder 3.
                    cmd.CommandText = "select s.numero Succ, 0, 0 NumStck, '', s.nom, 0, 0, 0, 0, '', 0, 0 Type " +
                                        "from succursale as s where s.statut = 1 union all " +
                                        "select s.numero Succ, stck.id, stck.numero NumStck, stck.lotteinture, " +
                                        "ifnull((select group_concat(l.nometagere separator ', ') from localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.quantite <> 0 and ls.idstock = stck.id and l.idsuccursale = s.numero), '')," +
                                        "ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.idstock = stck.id and l.idsuccursale = s.numero), 0) EnMain, " +
                                        "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = stck.id and p.idsuccursale = s.numero), 0) Reserve, " +
                                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = s.numero and dtl.service = 0 and dtl.est_backorder <> 3), 0) Commande, stck.prixdetail, f.nom,stck.prix_liquidation, 1 Type " +
                                        "from stock as stck " +
                                        "left join fournisseur_s as f on f.numero = stck.fournisseur " +
                                        "join succursale as s on s.statut = 1 " +
                                        "where stck.idproduit = @idProd ";
                    // These filters and the HAVING below belong to the second SELECT only, so
                    // branch header rows are returned whatever the filters are.
                    if (vendusEnLigneSeulement)
                        cmd.CommandText += "and stck.en_ligne = 1 ";
                    if (vendusEnLotSeulement)
                        cmd.CommandText += "and stck.vend_en_lot = 1 ";
                    // Works like the HAVING of the product search: the chosen tests are ORed
                    // together, and aliases from the stock SELECT are used.
                    if (avecQteEnMain | avecQteEnReserve | avecQteEnCommande | avecQteDispo)
                    {
                        cmd.CommandText += "having ";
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
                            ajout += "ifnull(Reserve,0) > 0 ";
                        }
                        if (avecQteEnCommande)
                        {
                            if (!string.IsNullOrWhiteSpace(ajout))
                                ajout += "or ";
                            ajout += "ifnull(Commande,0) > 0 ";
                        }
                        if (avecQteDispo)
                        {
                            if (!string.IsNullOrWhiteSpace(ajout))
                                ajout += "or ";
                            // Unlike the product search, available quantity here always adds the
                            // on-order quantity and does not read the CalculDeLaQuantiteDisponible
                            // parameter.
                            ajout += "ifnull(EnMain,0) - ifnull(Reserve,0) + ifnull(Commande,0) > 0 ";
                        }
                        cmd.CommandText += ajout;
                    }
                    // ORDER BY applies to the whole union, so each header row (type 0) comes
                    // before its branch's stock rows, highest stock number first. Branches 1 and 2
                    // with stock 15 and 12 give: 1 header, 1/15, 1/12, 2 header, 2/15, 2/12.
                    cmd.CommandText += "order by Succ, Type, NumStck desc;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<frmRechercheInv3.Stock> stock = new List<frmRechercheInv3.Stock>();
                    while (reader.Read())
                    {
                        frmRechercheInv3.Stock stck = new frmRechercheInv3.Stock();
                        // Column 0 is the branch number (s.numero), not a row id. Header rows
                        // carry 0 for the stock id and stock number.
                        stck.IdSuccursale = reader.GetInt32(0);
                        stck.IdStock = reader.GetInt32(1);
                        stck.NumeroStock = reader.GetInt32(2);
                        stck.DyeLot = reader.GetString(3);
                        // On header rows this column holds the branch name instead of a list of
                        // shelves.
                        stck.Localisation = reader.GetString(4);
                        stck.EnMain = reader.GetDecimal(5);
                        stck.Reserve = reader.GetDecimal(6);
                        stck.Commande = reader.GetDecimal(7);
                        stck.Prix = reader.GetDecimal(8);
                        // The supplier name comes from a left join and is NULL when the stock's
                        // supplier has no fournisseur_s row. Header rows carry an empty string
                        // here.
                        if (!reader.IsDBNull(9))
                            stck.Fournisseur = reader.GetString(9);
                        if (!reader.IsDBNull(10))
                            stck.PrixLiquidation = reader.GetDecimal(10);
                        // 0 marks a branch header row and 1 marks a stock row, as set by the
                        // constant Type column of each SELECT.
                        stck.TypeLigne = (frmRechercheInv3.Stock.Type)reader.GetInt16(11);
                        stock.Add(stck);
                    }
                    // The connection is closed and the parameters cleared after reading, as in the
                    // product search.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return stock;
                }
            }
        }
    }
}
