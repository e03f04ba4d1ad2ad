/*
 * Answers billing-side questions about a transaction and its stock: whether its lines are fully
 * shipped or delivered, which deliveries, returns and attachments touch a line, whether stock is
 * available for sale, and which client discounts or price agreements apply. Every method follows
 * the same pattern on a caller-owned MySqlCommand: add named parameters, set CommandText, run a
 * reader, map rows, dispose the reader, then clear the parameters. The reader is disposed before
 * returning so the command's connection can run another query. The parameters are cleared so the
 * next method can add the same names again on the same command. The stock checks come in desktop
 * and mobile pairs that run the same SQL. The desktop version reads the returned-location flag
 * from the global Singleton parameters, and the mobile version takes it as an argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Facturation
        {
            /// <summary>
            /// Retourne true si chaque ligne du document a ete prise directement (sans livraison)
            /// </summary>
            public bool IsEntirelyShipped(MySqlCommand commande, int idTransac, Entites.Succursale succursaleActive)
            {
                // The same @idTransac parameter feeds all four subqueries. It must be added before
                // ExecuteReader and is cleared at the end so the command can be reused.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                // Both branches return the same first two columns. The first counts the
                // transaction's lines whose category passes the filter mode_reservation <> 3 or
                // aucune_incidence = 5. The second counts those lines where qte_expedie >=
                // qte_vendue; a NULL quantity makes that comparison fail, so the line is not
                // counted. The branches differ only in the delivery counts. This branch counts
                // every delivery of the transaction. The other branch counts only deliveries
                // linked through livraisons_localisation to lines that pass the same category
                // filter, and it uses count(distinct) because one delivery can have several
                // location rows.
                if (!succursaleActive.NePasAfficherInstallationTableauDeBord)
                    commande.CommandText = "select (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac)," +
                                                     " (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac and dtl.qte_expedie >= dtl.qte_vendue)," +
                                                     " (select count(*) from livraisons as l where l.idtransaction = @idTransac and l.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5))," +
                                                     " (select count(*) from livraisons as l where l.idtransaction = @idTransac and (l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 4) or l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9)));";
                else
                    commande.CommandText = "select (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac)," +
                                                     " (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac and dtl.qte_expedie >= dtl.qte_vendue)," +
                                                     " (select count(distinct(l.idlivraisons)) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where l.idtransaction = @idTransac and l.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5))," +
                                                     " (select count(distinct(l.idlivraisons)) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where l.idtransaction = @idTransac and (l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 4) or l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9)));";

                // The query is a single SELECT of four scalar subqueries, so it yields exactly one
                // row of counts.
                MySqlDataReader rdr = commande.ExecuteReader();

                bool entirelyTaken = false;

                if (rdr.Read())
                {
                    // Column 2 counts deliveries whose status is not the typeentite row with type
                    // 7 and numero 5. Column 3 counts deliveries whose status is the type 7 row
                    // numero 4 or numero 9.
                    int nbrLigne = rdr.GetInt32(0);
                    int nbrLigneLivre = rdr.GetInt32(1);
                    int nbrLigneLivrees = rdr.GetInt32(2);
                    int nbrLigneDecomptees = rdr.GetInt32(3);

                    // Example: 3 eligible lines, all 3 shipped, 2 counted deliveries, both in
                    // status 4 or 9, gives 3 == 3 and 2 == 2, so the result is true. A transaction
                    // with no eligible lines and no deliveries also returns true, because 0 == 0
                    // on both sides.
                    if (nbrLigneLivre == nbrLigne && nbrLigneDecomptees == nbrLigneLivrees) // Si chaque ligne de commande sont livre et que chaque livraison sont decomptees, c'est que tout a ete prise directement
                        entirelyTaken = true;
                }

                // The reader is disposed before Parameters.Clear and before any further query on
                // this command's connection.
                rdr.Dispose();
                commande.Parameters.Clear();

                return entirelyTaken;
            }

            /// <summary>
            /// Retourne true si chaque ligne du document a ete completement livree
            /// </summary>
            public bool IsEntirelyDelivered(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                // Looks for the first eligible line that still needs delivery: qte_vendue is
                // positive, and qte_expedie is NULL or below it. The limit 1 is there because only
                // whether such a row exists matters.
                commande.CommandText = "select dtl.idtransactions_detail from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac and dtl.qte_vendue is not null and dtl.qte_vendue > 0 and (dtl.qte_expedie is null or (dtl.qte_expedie is not null and dtl.qte_vendue is not null and dtl.qte_expedie < dtl.qte_vendue)) limit 1;";

                MySqlDataReader rdr = commande.ExecuteReader();

                // The result is true exactly when no outstanding line was found. Example: a line
                // with qte_vendue 5 and qte_expedie 3 matches, so the result is false. A
                // transaction with no lines, or whose lines all have NULL or zero qte_vendue,
                // returns true.
                bool entirelyDelivered = !rdr.HasRows;

                rdr.Dispose();
                commande.Parameters.Clear();

                return entirelyDelivered;
            }

            public List<Livraisons.PieceJointe> GetLstLivraisonPieceJointe(MySqlCommand commande, int idLiv)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                // Uses select * but maps columns by position (0 and 1), so this depends on the
                // column order of livraisons_piece_jointe.
                commande.CommandText = "select * from livraisons_piece_jointe where idlivraison = @idLiv;";

                MySqlDataReader rdr = commande.ExecuteReader();

                List<Livraisons.PieceJointe> lst = new List<Livraisons.PieceJointe>();

                // Builds one PieceJointe per attachment row. A delivery with no attachments gives
                // an empty list, not null.
                while (rdr.Read())
                    lst.Add(new Livraisons.PieceJointe(rdr.GetInt32(0), rdr.GetInt32(1)));

                rdr.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            public List<Transaction.VMLivraison> GetLstLivraisonPourInfoDtlTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                // Returns one row per delivery and branch for the given transaction line, ordered
                // by delivery number. It groups by ll.idlivraison and loc.idsuccursale, with
                // sum(ll.qte_livree) as the delivered quantity. The correlated subqueries on
                // livraison_traite use the same delivery, line and branch filter to get prepared,
                // delivered, completed and returned totals, the distinct shelf names joined by ",
                // ", the first ship date and the preparing branch name. Each result is wrapped in
                // ifnull so the reader never sees NULL for those columns; dates fall back to
                // 0001-01-01. If the location left joins find nothing, loc.idsuccursale is NULL,
                // the subqueries match no rows, and the zero, empty or sentinel defaults appear.
                commande.CommandText = "select l.numero, l.date, ifnull(occ.date, '0001-01-01'), ifnull(fs.nom_affichage, fs.nom), sum(ll.qte_livree), ifnull((select sum(lt.qte_reelle_prepare) from livraison_traite as lt where lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale), 0), " +
                                              " ifnull((select group_concat(distinct(loc2.nometagere) separator ', ') from livraison_traite as lp join localisation as loc2 on loc2.id = lp.idlocalisation where lp.idlivraison = ll.idlivraison and lp.idlignetransaction = ll.iddetail_transac and lp.idsuccursale = loc.idsuccursale), ''), ifnull((select sum(lt.qte_reelle_livre) from livraison_traite as lt where lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale), 0), ty.descriptionfr, ty.descriptionan, l.type, ifnull(um.codefr,''), s.nom, " +
                                              " ifnull((select lt.date_expedie from livraison_traite as lt where lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale limit 1), '0001-01-01'), ifnull((select sum(lt.qte_reelle_complete) from livraison_traite as lt where lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale), 0), ifnull((select sum(lt.qte_retourne) from livraison_traite as lt where lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale), 0), " +
                                              " (SELECT succ.nom FROM livraison_traite AS lt JOIN localisation AS loct ON loct.id = lt.idlocalisation JOIN succursale AS succ on succ.numero = loct.idsuccursale WHERE lt.idlivraison = l.idlivraisons AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale limit 1)" +
                                              ", p.categorieproduit" +
                                              " from livraisons_localisation as ll join livraisons as l on l.idlivraisons = ll.idlivraison left join localisationstock as ls on ls.id = ll.idlocalisation_stock left join localisation as loc on loc.id = ls.idlocalisation left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut left join installationoccurence as occ on occ.id = l.idoccurence_livraison join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac left join unite_vente as um on um.id = dtl.idunite_mesure left join succursale as s on s.numero = loc.idsuccursale left join produit as p on p.id = dtl.idproduit " +
                                              " where ll.iddetail_transac = @idLigneTransac group by ll.idlivraison, loc.idsuccursale order by l.numero;";

                MySqlDataReader rdr = commande.ExecuteReader();

                List<Transaction.VMLivraison> lst = new List<Transaction.VMLivraison>();

                while (rdr.Read())
                {
                    // The supplier comes from a left join and uses the display name first, then
                    // the plain name. It is empty when there is no supplier or both names are
                    // NULL.
                    string fournisseur = rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3);

                    // Column 10 (l.type) is read as Int16 and cast to Livraisons.TypeLivraison.
                    // Column 12 (branch name) is deliberately passed as null here and set just
                    // below, because the succursale left join can produce NULL.
                    Transaction.VMLivraison livraison = new Transaction.VMLivraison(rdr.GetString(0), rdr.GetDateTime(1), rdr.GetDateTime(2), fournisseur, rdr.GetDecimal(4), rdr.GetDecimal(5), rdr.GetString(6), rdr.GetDecimal(7), rdr.GetString(8), rdr.GetString(9), (Livraisons.TypeLivraison)rdr.GetInt16(10), rdr.GetString(11), (string)null, rdr.GetDateTime(13), rdr.GetDecimal(14), rdr.GetDecimal(15));

                    if(!rdr.IsDBNull(12))
                        livraison.Succursale = rdr.GetString(12);

                    // Column 16 is NULL when livraison_traite has no matching row for this
                    // delivery, line and branch.
                    if (!rdr.IsDBNull(16))
                        livraison.SuccursalePreparation = rdr.GetString(16);

                    // Column 17 is NULL when the left join to produit finds no product for the
                    // line. In that case IdCategorie keeps its default.
                    if (!rdr.IsDBNull(17))
                        livraison.IdCategorie = rdr.GetInt32(17);

                    lst.Add(livraison);
                }

                rdr.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            public List<Transaction.Retour> GetLstRetourPourInfoDtlTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                // Matches returns where the line is either the delivered line or the returned
                // line, so a line sees returns from both sides. The unit code always comes from
                // the delivered line. The inner joins on unit, user and branch drop any return
                // missing one of them. A NULL comment becomes an empty string.
                commande.CommandText = "select r.idtransactions_retour, r.date, r.quantite, um.codefr, r.prix, concat(u.prenom, ' ', u.nom), s.nom, ifnull(r.commentaire, ''), r.idsuccursale, r.idlignetransaction_livre, r.idlignetransaction_retourne from transactions_retour as r join transactions_detail as dtl on dtl.idtransactions_detail = r.idlignetransaction_livre join unite_vente as um on um.id = dtl.idunite_mesure join usager as u on u.id = r.idusager join succursale as s on s.numero = r.idsuccursale " +
                                       " where r.idlignetransaction_livre = @idLigneTransac or r.idlignetransaction_retourne = @idLigneTransac;";

                MySqlDataReader rdr = commande.ExecuteReader();

                List<Transaction.Retour> lst = new List<Transaction.Retour>();

                while (rdr.Read())
                    lst.Add(new Transaction.Retour(rdr.GetInt32(0), rdr.GetDateTime(1), rdr.GetDecimal(2), rdr.GetString(3), rdr.GetDecimal(4), rdr.GetString(5), rdr.GetString(6), rdr.GetString(7), (int?)null, rdr.GetInt32(8), rdr.GetInt32(9), rdr.GetInt32(10)));

                rdr.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            public bool StockDisponible(MySqlCommand commande, int idStck, int idSucc, bool ignorerLocalisationBloquerVente)
            {
                // The stock row and the branch both feed several subqueries. The branch filter is
                // applied inside each join so every term is limited to that branch.
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                // The availability test is on-hand quantity in the branch's locations, minus
                // quantities reserved in transactions_priorite for that branch, plus open
                // purchase-order quantities (qtecommande - qterecu). Open orders count only if not
                // finally received, not a service, and with est_backorder <> 3. The result must be
                // > 0. Example: 10 on hand, 8 reserved, 0 on order gives 2, so the result is true.
                // 4 on hand, 6 reserved, 1 on order gives -1, so it is false. Stock rows with
                // numero 1 are always excluded.
                if (!ignorerLocalisationBloquerVente) // Par defaut l'utilisateur de cette succursale peut voir les localisations bloque vente, sinon les localisations bloque vente ne sont pas tenues en compte
                    commande.CommandText = "select stck.id from stock as stck where stck.id = @idStck and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc where ls.idstock = stck.id),0) - ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc where dtl.idstock = @idStck),0) + ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @idSucc and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0 limit 1;";
                else
                {
                    // The query is built in three pieces because the optional location-type filter
                    // must be placed inside the join's ON clause, before the subquery's where.
                    // Here only locations with bloque_vente = 0 count toward on-hand quantity.
                    commande.CommandText = "select stck.id from stock as stck where stck.id = @idStck and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.bloque_vente = 0 ";

                    // The desktop version reads this flag from the global Singleton parameters.
                    // When it is set, locations of type 4 also stop counting toward on-hand
                    // quantity.
                    if (Singleton.GetInstance.Parametre.LocRetourBloque)
                        commande.CommandText += " and l.type <> 4 "; //Retour

                    // The closing piece repeats the reservation and open-order terms of the first
                    // branch unchanged. Only the on-hand term differs between the two branches.
                    commande.CommandText += " where ls.idstock = stck.id),0) - ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc where dtl.idstock = @idStck),0) + ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @idSucc and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0 limit 1;";
                }

                MySqlDataReader rdr = commande.ExecuteReader();

                // The select returns a row only when the balance is positive, so HasRows is the
                // answer.
                bool stockOk = rdr.HasRows;

                rdr.Dispose();
                commande.Parameters.Clear();

                return stockOk;
            }

            /// <summary>
            /// Same SQL and balance formula as StockDisponible. The only difference is that the
            /// returned-location flag comes from the locRetourBloque argument instead of the
            /// Singleton parameters.
            /// </summary>
            public bool StockDisponibleMobile(MySqlCommand commande, int idStck, int idSucc, bool locRetourBloque, bool ignorerLocalisationBloquerVente)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                if(!ignorerLocalisationBloquerVente) // Par defaut l'utilisateur de cette succursale peut voir les localisations bloque vente, sinon les localisations bloque vente ne sont pas tenues en compte
                    commande.CommandText = "select stck.id from stock as stck where stck.id = @idStck and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc where ls.idstock = stck.id),0) - ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc where dtl.idstock = @idStck),0) + ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @idSucc and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0 limit 1;";
                else
                {
                    commande.CommandText = "select stck.id from stock as stck where stck.id = @idStck and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.bloque_vente = 0 ";

                    // When locRetourBloque is true, locations of type 4 are excluded, exactly as
                    // in StockDisponible.
                    if (locRetourBloque)
                        commande.CommandText += " and l.type <> 4 "; //Retour

                    commande.CommandText += " where ls.idstock = stck.id),0) - ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc where dtl.idstock = @idStck),0) + ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @idSucc and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0 limit 1;";
                } 
                    

                MySqlDataReader rdr = commande.ExecuteReader();

                // True only if the stock row exists, has numero <> 1, and has a positive branch
                // balance.
                bool stockOk = rdr.HasRows;

                rdr.Dispose();
                commande.Parameters.Clear();

                return stockOk;
            }

            /// <summary>
            /// Avec production base de donnĂŠes
            /// </summary>
            public bool StockDisponiblePourProduit(MySqlCommand commande, int idProd, bool ignorerLocalisationBloquerVente)
            {
                // Only the product id is bound. There is no branch parameter, so on-hand quantity,
                // reservations and open orders are summed across all branches.
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;

                // Tests every stock row of the product and returns true as soon as one has a
                // positive balance (limit 1). Unlike StockDisponible, the reservation and order
                // subqueries are correlated on stck.id rather than on a bound stock parameter.
                // Example: a product with stock rows at balances -3 and 1 is available. A product
                // whose only stock row is numero 1 is not.
                if (!ignorerLocalisationBloquerVente) // Par defaut l'utilisateur de cette succursale peut voir les localisations bloque vente, sinon les localisations bloque vente ne sont pas tenues en compte
                    commande.CommandText = "select stck.id from stock as stck where stck.idproduit = @idProd and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id),0) - ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = stck.id),0) + ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0 limit 1;";
                else
                {
                    // Without a branch filter, the location join here only serves to drop
                    // locations with bloque_vente = 1, and optionally type 4.
                    commande.CommandText = "select stck.id from stock as stck where stck.idproduit = @idProd and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 ";

                    // As in StockDisponible, the returned-location rule comes from the global
                    // Singleton parameters in this version.
                    if (Singleton.GetInstance.Parametre.LocRetourBloque)
                        commande.CommandText += " and l.type <> 4 "; //Retour

                    commande.CommandText += " where ls.idstock = stck.id),0) - ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = stck.id),0) + ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0 limit 1;";
                }

                MySqlDataReader rdr = commande.ExecuteReader();

                // HasRows is true when at least one stock row of the product passed the balance
                // test.
                bool stockOk = rdr.HasRows;

                rdr.Dispose();
                commande.Parameters.Clear();

                return stockOk;
            }

            /// <summary>
            /// Avec les donnees locales dans l'ipad
            /// </summary>
            public bool StockDisponiblePourProduitMobile(MySqlCommand commande, int idProd, bool locRetourBloque, bool ignorerLocalisationBloquerVente)
            {
                // Identical to StockDisponiblePourProduit except that the returned-location flag
                // comes from the caller.
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;

                if (!ignorerLocalisationBloquerVente) // Par defaut l'utilisateur de cette succursale peut voir les localisations bloque vente, sinon les localisations bloque vente ne sont pas tenues en compte
                    commande.CommandText = "select stck.id from stock as stck where stck.idproduit = @idProd and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id),0) - ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = stck.id),0) + ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0 limit 1;";
                else
                {
                    commande.CommandText = "select stck.id from stock as stck where stck.idproduit = @idProd and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 ";

                    // When locRetourBloque is true, type 4 locations stop counting toward on-hand
                    // quantity in every branch.
                    if (locRetourBloque)
                        commande.CommandText += " and l.type <> 4 "; //Retour

                    commande.CommandText += " where ls.idstock = stck.id),0) - ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = stck.id),0) + ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3),0) > 0 limit 1;";
                }
                    
                MySqlDataReader rdr = commande.ExecuteReader();

                // There is no branch filter, so stock anywhere counts toward availability.
                bool stockOk = rdr.HasRows;

                rdr.Dispose();
                commande.Parameters.Clear();

                return stockOk;
            }

            /// <summary>
            /// Retourne la promotion rabais (pourcent et prix) pour une categorie d'un client
            /// </summary>
            public decimal[] GetRabaisClient(MySqlCommand commande, string numeroClient, int idCat)
            {
                // The client is matched by its number as a string, and the category by its id
                // inside the join condition.
                commande.Parameters.Add("@numClient", MySqlDbType.String).Value = numeroClient;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;

                // There is no order by. If a client has several discount rows for the category,
                // which one is read first is not defined.
                commande.CommandText = "select dtl.pourcent, dtl.prix from rabaisentete as e join rabaisclient as dtl on dtl.idrabais = e.id and dtl.categorie = @idCat where e.client = @numClient;";

                MySqlDataReader rdr = commande.ExecuteReader();

                // Index 0 holds the percentage and index 1 the price. When no row matches, both
                // stay 0m, so the caller gets {0, 0} rather than null.
                decimal[] rabais = new decimal[2];

                if (rdr.Read())
                {
                    // Only the first row is read; any further matching rows are ignored.
                    rabais[0] = rdr.GetDecimal(0);
                    rabais[1] = rdr.GetDecimal(1);
                }

                rdr.Dispose();
                commande.Parameters.Clear();

                return rabais;
            }

            public List<Entites.EntentePrixClient.Client> GetEntenteParProduit(MySqlCommand commande, int idClient, int idProduit)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;

                // Returns one entry per price agreement that links this client to this product, so
                // a client in several agreements gets several entries. The code reads columns 0 to
                // 5 from ec.* by position. After them come prix_special (6), valide_jusquau (7),
                // prend_fin_apres_valide_jusquau (8) and the agreement date (9), so any change in
                // the column count of entente_prix_client_client shifts every later index.
                commande.CommandText = "select ec.*, ep.prix_special, ent.valide_jusquau, ent.prend_fin_apres_valide_jusquau, ent.date from entente_prix_client_client as ec join entente_prix_client_produit as ep on ep.identente = ec.identente and ep.idproduit = @idProd join entente_prix_client as ent on ent.identente_prix_client = ec.identente where ec.idclient = @idClient;";

                MySqlDataReader rdr = commande.ExecuteReader();

                List<Entites.EntentePrixClient.Client> lst = new List<Entites.EntentePrixClient.Client>();

                while (rdr.Read())
                {
                    Entites.EntentePrixClient.Client entente = new Entites.EntentePrixClient.Client(rdr.GetInt32(0), rdr.GetInt32(1));

                    // The three discount columns (2 to 4) may be NULL. When they are, the
                    // properties keep their defaults.
                    if (!rdr.IsDBNull(2))
                        entente.Escompte = rdr.GetDecimal(2);

                    if (!rdr.IsDBNull(3))
                        entente.Escompte02 = rdr.GetDecimal(3);

                    if (!rdr.IsDBNull(4))
                        entente.Escompte03 = rdr.GetDecimal(4);

                    // Column 5 is read as Int16 and cast to TypeDePrix without a null check.
                    entente.TypePrix = (Entites.EntentePrixClient.TypeDePrix)rdr.GetInt16(5);

                    if(!rdr.IsDBNull(6))
                        entente.PrixSpecial = rdr.GetDecimal(6);

                    if(!rdr.IsDBNull(7))
                        entente.ValideJusquau = rdr.GetDateTime(7);

                    // prend_fin_apres_valide_jusquau is stored as a small integer. Any nonzero
                    // value converts to true.
                    entente.EntenteExpire = Convert.ToBoolean(rdr.GetInt16(8));

                    // The agreement's start date is read without a null check.
                    entente.EntrerEnVigueur = rdr.GetDateTime(9);

                    lst.Add(entente);
                }

                rdr.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Same shape as GetEntenteParProduit but keyed on category. Here ecat.* supplies
            /// columns 0 to 6, and the agreement's valide_jusquau, prend_fin_apres_valide_jusquau
            /// and date follow at 7, 8 and 9.
            /// </summary>
            public List<Entites.EntentePrixClient.Categorie> GetEntenteParCategorie(MySqlCommand commande, int idClient, int idCategorie)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = idCategorie;

                commande.CommandText = "select ecat.*, ent.valide_jusquau, ent.prend_fin_apres_valide_jusquau, ent.date from entente_prix_client_client as ec join entente_prix_client_categorie as ecat on ecat.identente = ec.identente and ecat.idcategorie = @idCategorie join entente_prix_client as ent on ent.identente_prix_client = ec.identente where ec.idclient = @idClient;";

                MySqlDataReader rdr = commande.ExecuteReader();

                List<Entites.EntentePrixClient.Categorie> lst = new List<Entites.EntentePrixClient.Categorie>();

                while (rdr.Read())
                {
                    // The first three columns of entente_prix_client_categorie are read as int,
                    // int and string, and passed to the constructor.
                    Entites.EntentePrixClient.Categorie entente = new Entites.EntentePrixClient.Categorie(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetString(2));

                    // Discount columns 3 to 5 are optional. Only non-NULL values are assigned.
                    if (!rdr.IsDBNull(3))
                        entente.Escompte = rdr.GetDecimal(3);

                    if (!rdr.IsDBNull(4))
                        entente.Escompte2 = rdr.GetDecimal(4);

                    if (!rdr.IsDBNull(5))
                        entente.Escompte3 = rdr.GetDecimal(5);

                    // Column 6 is read as Int16 and cast to TypeDePrix.
                    entente.TypePrix = (Entites.EntentePrixClient.TypeDePrix)rdr.GetInt16(6);

                    if(!rdr.IsDBNull(7))
                        entente.ValideJusquau = rdr.GetDateTime(7);

                    // As in the product version, any nonzero flag becomes true.
                    entente.EntenteExpire = Convert.ToBoolean(rdr.GetInt16(8));

                    entente.EntrerEnVigueur = rdr.GetDateTime(9);

                    // An empty list is returned when the client has no agreement for this
                    // category.
                    lst.Add(entente);
                }

                rdr.Dispose();
                commande.Parameters.Clear();

                return lst;
            }
        }
    }
}
