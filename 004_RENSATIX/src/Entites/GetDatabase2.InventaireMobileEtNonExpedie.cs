using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region Inventairе

        public partial class Inventaire
        {
            /// <summary>
            /// Retourne la quantité disponible en inventaire pour une succursale et un stock passé en paramètre.
            /// </summary>
            /// <param name="commande">Commande</param>
            /// <param name="idStck">Id du stock</param>
            /// <param name="idSucc">Id de la succursale</param>
            /// <returns>Retourne les informations sur la quantité disponible pour la succursale passé en paramètre</returns>
            public GetDatabase.StructInventaire GetInventairePosParStckEtSuccMobile(MySqlCommand commande, int idStck, int idSucc)
            {
                // The mobile-call Parametre supplies the recalculation delegate handed to
                // StructInventaire.
                Parametre param = new Parametre(commande, appelMobile: true);

                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@reserveInventaire", MySqlDbType.Int16).Value = 0;

                // Only point-of-sale locations of the branch count, and return locations (type 4)
                // are excluded. Reserved is limited to reservations not made against an order
                // (reserve_sur ≠ 1). On-order is fixed at 0 here.
                commande.CommandText = "select " +
                    "stck.id, " +
                    "stck.numero, " +
                    "stck.lotteinture, " +
                   $"ifnull((select " +
                           $"sum(ls.quantite) " +
                           $"from localisationstock as ls " +
                           $"join localisation as l on " +
                           $"l.id = ls.idlocalisation and " +
                           $"l.idsuccursale = @succ and " +
                           $"l.localisation_pos = 1 and " +
                           $"l.type <> 4 " +
                           $"where ls.idstock = stck.id), 0), " +
                    $"ifnull((select " +
                             $"sum(p.quantite) " +
                             $"from transactions_detail as dtl " +
                             $"join transactions_priorite as p on " +
                                 $"p.idtransactions_detail = dtl.idtransactions_detail and " +
                                 $"p.idsuccursale = @succ and " +
                                 $"p.reserve_sur != @reserveCommande " +
                             $"where dtl.idstock = @idStck), 0), 0 " +
                    $"from stock as stck where stck.id = @idStck;";

                MySqlDataReader reader = commande.ExecuteReader();

                GetDatabase.StructInventaire item = new GetDatabase.StructInventaire();

                Parametre.CalculQuantiteDisponible fonctionRecalcul = param.CalculDeLaQuantiteDisponible;

                // When the stock id does not exist, no row is read and the default
                // StructInventaire is returned.
                if (reader.Read())
                    item = new GetDatabase.StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), 0, 0, fonctionRecalcul, "");

                // The reader is disposed before the parameters are cleared and before the caller
                // reuses the command. MySqlConnector allows only one open reader per connection.
                reader.Dispose();

                // The command is shared by the caller. Clearing the parameters lets the next query
                // add the same names without a duplicate-parameter error. If the query throws,
                // this line is skipped and the parameters remain.
                commande.Parameters.Clear();

                return item;
            }

            /// <summary>
            /// Retourne la quantité disponible en inventaire pour un stock et une succursale passé en paramètre
            /// </summary>
            /// <param name="commande">Commande</param>
            /// <param name="idStck">Id du stock</param>
            /// <param name="idSucc">Id de la succursale</param>
            /// <param name="exclureLocPos">Exclure les localisations de type point_de_vente (si true)</param>
            /// <returns>Retourne les informations sur la quantité disponible pour la succursale passé en paramètre</returns>
            public GetDatabase.StructInventaire GetInventaireNonPosParStckEtSuccMobile(MySqlCommand commande, int idStck, int idSucc, bool exclureLocPos)
            {
                Parametre param = new Parametre(commande, appelMobile: true);

                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@reserveInventaire", MySqlDbType.Int16).Value = 0;

                commande.CommandText = "select " +
                    "stck.id, " +
                    "stck.numero, " +
                    "stck.lotteinture, " +
                    $"ifnull((select " +
                             $"sum(ls.quantite) " +
                             $"from localisationstock as ls " +
                             $"join localisation as l on " +
                                 $"l.id = ls.idlocalisation and " +
                                 $"l.idsuccursale = @succ ";

                // When true, only non-POS locations are summed. When false, every location of the
                // branch is counted, POS included.
                if (exclureLocPos)
                    commande.CommandText += $" and l.localisation_pos = 0 ";

                // The columns follow the order the constructor expects: on hand, reserved not
                // against an order, on order (ordered minus received, for open non-service lines
                // not of backorder type 3), then reservations against an order (read separately),
                // then reserved not against an order, which is passed to the constructor.
                commande.CommandText +=      $" where ls.idstock = stck.id), 0), " +
                    $"ifnull((select " +
                               $"sum(p.quantite) " +
                               $"from transactions_detail as dtl " +
                               $"join transactions_priorite as p on " +
                                    $"p.idtransactions_detail = dtl.idtransactions_detail and " +
                                    $"p.idsuccursale = @succ and p.reserve_sur != @reserveCommande " +
                               $"where dtl.idstock = @idStck), 0), " +
                    $"ifnull((select sum(dtl.qtecommande - dtl.qterecu) " +
                             $"from detail_commande as dtl " +
                             $"where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                    $"ifnull((select sum(p.quantite) " +
                             $"from transactions_detail as dtl " +
                             $"join transactions_priorite as p on " +
                                 $"p.idtransactions_detail = dtl.idtransactions_detail and " +
                                 $"p.idsuccursale = @succ and " +
                                 $"p.reserve_sur = @reserveCommande " +
                             $"where dtl.idstock = @idStck), 0), " +
                    $"ifnull((select sum(p.quantite) " +
                             $"from transactions_detail as dtl " +
                             $"join transactions_priorite as p on " +
                                 $"p.idtransactions_detail = dtl.idtransactions_detail and " +
                                 $"p.idsuccursale = @succ and " +
                                 $"p.reserve_sur != @reserveCommande " +
                             $"where dtl.idstock = @idStck), 0) " +
                    $"from stock as stck where stck.id = @idStck;";

                MySqlDataReader reader = commande.ExecuteReader();

                GetDatabase.StructInventaire item = new GetDatabase.StructInventaire();

                Parametre.CalculQuantiteDisponible fonctionRecalcul = param.CalculDeLaQuantiteDisponible;

                if (reader.Read())
                {
                    item = new GetDatabase.StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(7), fonctionRecalcul, "");
                    // reserveCommande is assigned from column 6 after construction so that the
                    // field holds the order-based reservation regardless of how the constructor
                    // uses that argument.
                    item.reserveCommande = reader.GetDecimal(6);
                }

                reader.Dispose();

                commande.Parameters.Clear();

                return item;
            }

            /// <summary>
            /// Retourne la quantité disponible en inventaire pour un produit et une succursale passé en paramètre
            /// </summary>
            /// <param name="commande">Commande</param>
            /// <param name="idProduit">Id du produit</param>
            /// <param name="idSucc">Id de la succursale</param>
            /// <param name="locRetourBloque">Indique si les locs de type retour sont bloqués (méthode build up)</param>
            /// <param name="ignorerLocalisationBloquerVente">Indique si les stocks doivent être vérifiés avec leurs localisations bloqués pour la vente</param>
            /// <returns>Retourne les informations sur la quantité disponible pour le produit et la succursale passé en paramètre</returns>
            public GetDatabase.StructInventaire GetInventaireParProduitEtSuccMobile(MySqlCommand commande, int idProduit, int idSucc, bool locRetourBloque, bool ignorerLocalisationBloquerVente)
            {
                // The delegate is taken before the query so every returned StructInventaire
                // recalculates availability with the mobile settings.
                Parametre param = new Parametre(commande, appelMobile: true);

                Parametre.CalculQuantiteDisponible fonctionRecalcul = param.CalculDeLaQuantiteDisponible;

                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                // Because sum() wraps the location subquery and there is no group by, this query
                // always returns exactly one row, even when the product has no stock. That row
                // then carries 0, 0, '' and zero quantities, which is why the id columns are
                // wrapped in ifnull.
                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select " +
                        "ifnull(stck.id, 0), " +
                        "ifnull(stck.numero, 0), " +
                        "ifnull(stck.lotteinture, ''), " +
                        $"ifnull(sum((select sum(ls.quantite) " +
                            $"from localisationstock as ls " +
                            $"join localisation as l on " +
                                $"l.id = ls.idlocalisation and " +
                                $"l.idsuccursale = @succ " +
                            $"where ls.idstock = stck.id)), 0), " +
                        $"ifnull((select sum(p.quantite) " +
                            $"from transactions_detail as dtl " +
                            $"join transactions_priorite as p on " +
                                $"p.idtransactions_detail = dtl.idtransactions_detail and " +
                                $"p.idsuccursale = @succ where dtl.idproduit = @idProd), 0), " +
                        $"ifnull((select sum(dtl.qtecommande - dtl.qterecu) " +
                            $"from detail_commande as dtl " +
                            $"where dtl.idproduit = @idProd and " +
                            $"dtl.idsuccursale = @succ and " +
                            $"dtl.service = 0 and " +
                            $"dtl.receptionfinale = 0 and dtl.est_backorder <> 3), 0)," +
                        $"ifnull((select " +
                            $"sum(p.quantite) " +
                            $"from transactions_detail as dtl " +
                            $"join transactions_priorite as p on " +
                                $"p.idtransactions_detail = dtl.idtransactions_detail and " +
                                $"p.idsuccursale = @succ and " +
                                $"p.reserve_sur != @reserveCommande " +
                            $"where dtl.idproduit = @idProd), 0) " +
                        $"from stock as stck where stck.idproduit = @idProd;";
                else
                {
                    // This branch only counts locations not blocked for sale. Return locations
                    // (type 4) are also dropped when locRetourBloque is set. The other branch
                    // counts all locations of the branch.
                    commande.CommandText = "select " +
                        "ifnull(stck.id, 0), " +
                        "ifnull(stck.numero, 0), " +
                        "ifnull(stck.lotteinture, ''), " +
                        $"ifnull(sum((select sum(ls.quantite) " +
                            $"from localisationstock as ls " +
                            $"join localisation as l on " +
                                $"l.id = ls.idlocalisation and " +
                                $"l.idsuccursale = @succ and " +
                                $"l.bloque_vente = 0 ";

                    if (locRetourBloque)
                        commande.CommandText += $" and l.type <> 4 ";

                    commande.CommandText +=  $" where ls.idstock = stck.id)), 0), " +

                        $"ifnull((select sum(p.quantite) " +
                            $"from transactions_detail as dtl " +
                            $"join transactions_priorite as p on " +
                                $"p.idtransactions_detail = dtl.idtransactions_detail and " +
                                $"p.idsuccursale = @succ where dtl.idproduit = @idProd), 0), " +
                        $"ifnull((select sum(dtl.qtecommande - dtl.qterecu) " +
                            $"from detail_commande as dtl " +
                            $"where dtl.idproduit = @idProd and " +
                            $"dtl.idsuccursale = @succ and " +
                            $"dtl.service = 0 " +
                            $"and dtl.receptionfinale = 0 and dtl.est_backorder <> 3), 0)," +
                        $"ifnull((select " +
                            $"sum(p.quantite) " +
                            $"from transactions_detail as dtl " +
                            $"join transactions_priorite as p on " +
                                $"p.idtransactions_detail = dtl.idtransactions_detail and " +
                                $"p.idsuccursale = @succ and " +
                                $"p.reserve_sur != @reserveCommande " +
                            $"where dtl.idproduit = @idProd), 0) " +
                        $"from stock as stck where stck.idproduit = @idProd; ";
                }

                MySqlDataReader reader = commande.ExecuteReader();

                GetDatabase.StructInventaire item = new GetDatabase.StructInventaire();

                if (reader.Read())
                    item = new GetDatabase.StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), fonctionRecalcul, "");

                reader.Dispose();

                commande.Parameters.Clear();

                return item;
            }

            /// <summary>
            /// Retourne la quantité disponible en inventaire pour une succursale et un stock passé en paramètre ainsi que pour on succ desservie par la premiere
            /// passé en parametre.
            /// </summary>
            /// <param name="commande">Commande</param>
            /// <param name="idStck">Id du stock</param>
            /// <param name="idSucc">Id de la succursale</param>
            /// <param name="ignorerLocalisationBloquerVente">Indique si les localisations bloquées pour la vente doivent êtres pris en compte dans le calcul (si true non pris en compte)</param>
            /// <returns>Retourne les informations sur la quantité disponible pour le stock et la succursale passé en paramètre ainsi que
            /// pour toutes les succursales desservie par la première succursale.</returns>
            public GetDatabase.StructInventaire GetInventaireParStckEtAutresSuccursaleDesservi(MySqlCommand commande, int idStck, int idSucc, bool ignorerLocalisationBloquerVente)
            {
                // param also decides below whether return locations are excluded, so it must exist
                // before the command text is built.
                Parametre param = new Parametre(commande, appelMobile: true);

                Parametre.CalculQuantiteDisponible fonctionRecalcul = param.CalculDeLaQuantiteDisponible;

                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                // Quantities come only from branches listed in succursale_entrepot_desservi for
                // @succ. The requested branch itself counts only if it appears in that table as
                // served. If no row exists for @succ, every quantity is 0.
                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select " +
                        "stck.id, " +
                        "stck.numero, " +
                        "stck.lotteinture, " +
                        $"ifnull((select sum(ls.quantite) " +
                            $"from localisationstock as ls " +
                            $"join localisation as l on " +
                                $"l.id = ls.idlocalisation " +
                            $"join succursale_entrepot_desservi as sed on " +
                                $"sed.idsuccursale = @succ and " +
                                $"l.idsuccursale = sed.idsuccursale_entrepot_desservi " +
                            $"where ls.idstock = stck.id), 0), " +
                        $"ifnull((select sum(p.quantite) " +
                            $"from transactions_detail as dtl " +
                            $"join transactions_priorite as p on " +
                                $"p.idtransactions_detail = dtl.idtransactions_detail " +
                            $"join succursale_entrepot_desservi as sed on " +
                                $"sed.idsuccursale = @succ and " +
                                $"p.idsuccursale = sed.idsuccursale_entrepot_desservi " +
                            $"where dtl.idstock = @idStck), 0), " +
                        $"ifnull((select sum(dtl.qtecommande - dtl.qterecu) " +
                            $"from detail_commande as dtl " +
                            $"join succursale_entrepot_desservi as sed on " +
                                $"sed.idsuccursale = @succ and " +
                                $"dtl.idsuccursale = sed.idsuccursale_entrepot_desservi " +
                            $"where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                        $"ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                            $"join transactions_priorite as p on " +
                                $"p.idtransactions_detail = dtl.idtransactions_detail " +
                            $"join succursale_entrepot_desservi as sed on " +
                                $"sed.idsuccursale = @succ and " +
                                $"p.idsuccursale = sed.idsuccursale_entrepot_desservi " +
                            $"where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) " +
                        $"from stock as stck where stck.id = @idStck;";
                else
                {
                    // Locations blocked for sale are excluded only in this branch. Reservations
                    // and on-order quantities are counted the same way in both branches.
                    commande.CommandText = "select " +
                        "stck.id, " +
                        "stck.numero, " +
                        "stck.lotteinture, " +
                        $"ifnull((select sum(ls.quantite) " +
                            $"from localisationstock as ls " +
                            $"join localisation as l on " +
                                $"l.id = ls.idlocalisation " +
                            $"join succursale_entrepot_desservi as sed on " +
                                $"sed.idsuccursale = @succ and " +
                                $"l.idsuccursale = sed.idsuccursale_entrepot_desservi and " +
                                $"l.bloque_vente = 0 ";

                    // Unlike the product overload, exclusion of return locations here comes from
                    // the Parametre setting, not from an argument.
                    if (param.LocRetourBloque)
                        commande.CommandText += $" and l.type <> 4 ";

                    commande.CommandText +=  $" where ls.idstock = stck.id), 0), " +

                        $"ifnull((select sum(p.quantite) " +
                            $"from transactions_detail as dtl " +
                            $"join transactions_priorite as p on " +
                                $"p.idtransactions_detail = dtl.idtransactions_detail " +
                            $"join succursale_entrepot_desservi as sed on " +
                                $"sed.idsuccursale = @succ and " +
                                $"p.idsuccursale = sed.idsuccursale_entrepot_desservi " +
                            $"where dtl.idstock = @idStck), 0), " +
                        $"ifnull((select sum(dtl.qtecommande - dtl.qterecu) " +
                            $"from detail_commande as dtl " +
                            $"join succursale_entrepot_desservi as sed on " +
                                $"sed.idsuccursale = @succ and " +
                                $"dtl.idsuccursale = sed.idsuccursale_entrepot_desservi " +
                            $"where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                        $"ifnull((select sum(p.quantite) " +
                            $"from transactions_detail as dtl " +
                            $"join transactions_priorite as p on " +
                                $"p.idtransactions_detail = dtl.idtransactions_detail " +
                            $"join succursale_entrepot_desservi as sed on " +
                                $"sed.idsuccursale = @succ and " +
                                $"p.idsuccursale = sed.idsuccursale_entrepot_desservi " +
                            $"where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) " +
                        $"from stock as stck where stck.id = @idStck;";
                }

                MySqlDataReader reader = commande.ExecuteReader();

                GetDatabase.StructInventaire item = new GetDatabase.StructInventaire();

                if (reader.Read())
                    item = new GetDatabase.StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), fonctionRecalcul, "");

                reader.Dispose();

                commande.Parameters.Clear();

                return item;
            }


            /// <summary>
            /// Retourne la quantite de livraison en attentes d'expédition pour un produit passé en paramètre
            /// </summary>
            /// <param name="commande">Commande</param>
            /// <param name="idProduit">Id du produit sélectionné</param>
            /// <param name="statutEnAttente">Statut de la commande en attente</param>
            /// <param name="idsuccursale">Id de la succursale (optionnel)</param>
            /// <returns>Retourne la quantite de livraison en attentes d'expédition pour un produit passé en paramètre</returns>
            public decimal GetQteNonExpedieParIdProduit(MySqlCommand commande, int idProduit, int statutEnAttente, int idsuccursale)
            {
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = statutEnAttente;

                // A zero or negative branch id means "all branches". The parameter is only bound
                // when the matching filter is appended below.
                if (idsuccursale > 0)
                    commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idsuccursale;

                /* Correction de la quantité non expédié :
                 *  Quantité Livré - Quantité Expédiée = Quantité non expédiée"
                 *  Livré = Somme des qtés livräées pour le produit passé en paramètre
                 *  Exp = Quantité Expédiée (=) Proovit : Qté Réelle Livré (toutes les qtés livre) * (en gros le qté livré par localistion en proportion avec le total des localisations en question pour se produit -> 0.5 = 50%)
                */

                // SQL pour retrouver la quantite a expedie par localisation, par ID Transation Detail, et par ID Livraison

                commande.CommandText =
                    "select sum(Livre), sum(Exp) from (" +
                    "select sum(cast(ll.qte_livree as decimal(12,4))) Livre, " +
                    "ifnull((select cast(lt.qte_reelle_livre * (sum(cast(ll.qte_livree as decimal(12,4))) / (select " +
                    "SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0)))" +
                    " from livraisons_localisation as ll2 " +
                    "LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock " +
                    "LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation " +
                    "where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) as decimal(12,4)) " +
                    "from livraison_traite as lt " +
                    "where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac  and lt.idsuccursale = loc.idsuccursale),0) Exp" +
                    " from transactions_detail as dtl join livraisons_localisation as ll on " +
                    "ll.iddetail_transac = dtl.idtransactions_detail join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> 0 and l.statut <> " +
                    "@enAtt join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation " +
                    " where dtl.idproduit = @idProduit and ll.qte_livree >= 0 ";

                // This filter must stay under the same condition as the parameter added above.
                // Otherwise the text refers to @idSuccursale when it was never bound, or binds it
                // without using it. With idsuccursale ≤ 0, locations of every branch are counted.
                if (idsuccursale > 0)
                    commande.CommandText += " and loc.idsuccursale = @idSuccursale ";

                // The grouping keys also define how the proportional Exp is computed, because
                // ll.idlivraison, ll.iddetail_transac and loc.idsuccursale are read by the
                // correlated subquery. Removing any of them changes the split.
                commande.CommandText += "group by ll.idlivraison, loc.idsuccursale, ls.idlocalisation, ll.iddetail_transac having Livre - Exp <> 0) x;";

                MySqlDataReader RS = commande.ExecuteReader();

                decimal nonSynchroniser = 0;

                // An aggregate over an empty subquery still returns one row, but its sums are
                // NULL. The IsDBNull checks then leave both values at 0, so no pending delivery
                // gives 0.
                if (RS.Read())
                {
                    decimal Livre = 0, Exp = 0;
                    if (!RS.IsDBNull(0))
                        Livre = RS.GetDecimal(0);

                    if (!RS.IsDBNull(1))
                        Exp = RS.GetDecimal(1);

                    // The result can be negative when the processed quantity attributed to a
                    // location exceeds what it delivered.
                    nonSynchroniser = Livre - Exp;
                }

                RS.Dispose();

                // Cleared after the reader is disposed so the shared command can be reused with
                // the same parameter names.
                commande.Parameters.Clear();

                return nonSynchroniser;
            }

            #region List<StructLivraisonNonExpedie>

            /// <summary>
            /// Retourne une liste de LivraisonNonExpedie en fonction d'un stock passé en paramètre
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idStck"></param>
            /// <returns>Retourne une liste de LivraisonNonExpedie en fonction d'un stock passé en paramètre</returns>
            public List<GetDatabase.StructLivraisonNonExpedie> GetLstLivraisonNonExpedieParIdStck(MySqlCommand commande, int idStck)
            {
                #region Commande select

                /* Correction de la quantité non expédié :
                 * Quantité Livré - Quantité Expédiée = Quantité non expédiée"
                 * Livré = Somme des qtés livräées pour le produit passé en paramètre
                 * Exp = Quantité Expédiée (=) Proovit : Qté Réelle Livré (toutes les qtés livre) * (en gros le qté livré par localistion en proportion avec le total des localisations en question pour se produit -> 0.5 = 50%)
                 */
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                // The waiting status is the installation status numbered 1. Find returns null when
                // no such status is loaded, and reading .Id then throws before any query runs.
                commande.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;

                // SQL pour retrouver la quantite a expedie par localisation, par ID Transation Detail, et par ID Livraison

                commande.CommandText =
                    "select IdSuc, IdLoc, Loc, sum(Livre), sum(Exp) from (select loc.idsuccursale IdSuc, ls.idlocalisation IdLoc, loc.nometagere Loc, sum(cast(ll.qte_livree as decimal(12,4))) Livre, " +
                    "ifnull((select cast(lt.qte_reelle_livre * (sum(cast(ll.qte_livree as decimal(12,4))) / (select " +
                    "SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0)))" +
                    " from livraisons_localisation as ll2 " +
                    "LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock " +
                    "LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation " +
                    "where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) as decimal(12,4)) " +
                    "from livraison_traite as lt " +
                    "where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac  and lt.idsuccursale = loc.idsuccursale),0) Exp" +
                    " from transactions_detail as dtl join livraisons_localisation as ll on " +
                    "ll.iddetail_transac = dtl.idtransactions_detail join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> 0 and l.statut <> " +
                    "@enAtt join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation " +
                    " where dtl.idstock = @idStck and ll.qte_livree >= 0 group by ll.idlivraison, loc.idsuccursale, ls.idlocalisation, ll.iddetail_transac having Livre - Exp <> 0) x group by IdSuc, IdLoc;";

                #endregion Commande select

                MySqlDataReader res = commande.ExecuteReader();

                List<GetDatabase.StructLivraisonNonExpedie> lstLivNonExpedie = new List<GetDatabase.StructLivraisonNonExpedie>();

                // One entry per branch and location pair. An empty list means nothing is waiting
                // to ship for this stock.
                while (res.Read())
                {
                    GetDatabase.StructLivraisonNonExpedie livNonExp = new GetDatabase.StructLivraisonNonExpedie();
                    if (!res.IsDBNull(0))
                        livNonExp.IdSuccursale = res.GetInt32(0);

                    if (!res.IsDBNull(1))
                        livNonExp.IdLocalisation = res.GetInt32(1);

                    if (!res.IsDBNull(2))
                        livNonExp.Localisation = res.GetString(2);

                    decimal Livre = 0, Exp = 0;
                    if (!res.IsDBNull(3))
                        Livre = res.GetDecimal(3);

                    if (!res.IsDBNull(4))
                        Exp = res.GetDecimal(4);

                    // NULL sums are treated as 0, so a location with a delivered total but no
                    // processed row reports its full delivered quantity.
                    livNonExp.QteNonExpedie = Livre - Exp;

                    lstLivNonExpedie.Add(livNonExp);
                }

                res.Dispose();

                commande.Parameters.Clear();

                return lstLivNonExpedie;
            }

            /// <summary>
            /// Retourne une liste de LivraisonNonExpedie en fonction d'un stock passé en paramètre
            /// </summary>
            /// <param name="commande">Commande</param>
            /// <param name="idStck">Id du stock</param>
            /// <param name="idStatutInstallationAttente">Id du statut installation en attente</param>
            /// <returns>Retourne une liste de LivraisonNonExpedie en fonction d'un stock passé en paramètre</returns>
            public List<GetDatabase.StructLivraisonNonExpedie> GetLstLivraisonNonExpedieParIdStckMobile(MySqlCommand commande, int idStck, int idStatutInstallationAttente)
            {
                #region Commande select

                /* Correction de la quantité non expédié :
                 * Quantité Livré - Quantité Expédiée = Quantité non expédiée"
                 * Livré = Somme des qtés livräées pour le produit passé en paramètre
                 * Exp = Quantité Expédiée (=) Proovit : Qté Réelle Livré (toutes les qtés livre) * (en gros le qté livré par localistion en proportion avec le total des localisations en question pour se produit -> 0.5 = 50%)
                 */
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                // Same query as the non-mobile overload, but the caller supplies the waiting
                // status id instead of reading it from the Singleton list. Passing a different id
                // changes which deliveries are excluded.
                commande.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = idStatutInstallationAttente;

                // SQL pour retrouver la quantite a expedie par localisation, par ID Transation Detail, et par ID Livraison

                commande.CommandText =
                    "select IdSuc, IdLoc, Loc, sum(Livre), sum(Exp) from (select loc.idsuccursale IdSuc, ls.idlocalisation IdLoc, loc.nometagere Loc, sum(cast(ll.qte_livree as decimal(12,4))) Livre, " +
                    "ifnull((select cast(lt.qte_reelle_livre * (sum(cast(ll.qte_livree as decimal(12,4))) / (select " +
                    "SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0)))" +
                    " from livraisons_localisation as ll2 " +
                    "LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock " +
                    "LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation " +
                    "where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac)) as decimal(12,4)) " +
                    "from livraison_traite as lt " +
                    "where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac  and lt.idsuccursale = loc.idsuccursale),0) Exp" +
                    " from transactions_detail as dtl join livraisons_localisation as ll on " +
                    "ll.iddetail_transac = dtl.idtransactions_detail join livraisons as l on l.idlivraisons = ll.idlivraison and l.statut <> 0 and l.statut <> " +
                    "@enAtt join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation " +
                    " where dtl.idstock = @idStck and ll.qte_livree >= 0 group by ll.idlivraison, loc.idsuccursale, ls.idlocalisation, ll.iddetail_transac having Livre - Exp <> 0) x group by IdSuc, IdLoc;";

                #endregion Commande select

                MySqlDataReader res = commande.ExecuteReader();

                List<GetDatabase.StructLivraisonNonExpedie> lstLivNonExpedie = new List<GetDatabase.StructLivraisonNonExpedie>();

                while (res.Read())
                {
                    GetDatabase.StructLivraisonNonExpedie livNonExp = new GetDatabase.StructLivraisonNonExpedie();
                    if (!res.IsDBNull(0))
                        livNonExp.IdSuccursale = res.GetInt32(0);

                    if (!res.IsDBNull(1))
                        livNonExp.IdLocalisation = res.GetInt32(1);

                    if (!res.IsDBNull(2))
                        livNonExp.Localisation = res.GetString(2);

                    decimal Livre = 0, Exp = 0;
                    if (!res.IsDBNull(3))
                        Livre = res.GetDecimal(3);

                    if (!res.IsDBNull(4))
                        Exp = res.GetDecimal(4);

                    livNonExp.QteNonExpedie = Livre - Exp;

                    lstLivNonExpedie.Add(livNonExp);
                }

                res.Dispose();

                commande.Parameters.Clear();

                return lstLivNonExpedie;
            }
            #endregion List<StructLivraisonNonExpedie>

        }
        #endregion
    }
}
