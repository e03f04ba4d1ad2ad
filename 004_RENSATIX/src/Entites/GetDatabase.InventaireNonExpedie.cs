/*
 * Reads stock and delivery figures for products and stock items from a MySQL base. The base is the
 * default one, or the one picked by database and address. Every method follows the same cycle: it
 * takes the command owned by a fresh Connexion, binds its parameters, sets the SQL text, opens the
 * connection, reads, closes the connection and clears the parameters before the Connexion is
 * disposed. The two inventory methods turn four summed quantities plus the available-quantity rule
 * into a StructInventaire. The other methods compute quantities delivered but not yet shipped,
 * prorating each shipped quantity over the locations a delivery drew from.
 */
using MySqlConnector;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Inventaire
        {
            /// <summary>
            /// Sums the stock of all the product's stock rows into one result row. The id, number
            /// and dye lot columns are not aggregated, so they come from one of those rows. Setting
            /// locRetourBloque only changes the on-hand sum, and pooling is passed straight to the
            /// Connexion.
            /// </summary>
            public StructInventaire GetInventaireParProduit(int idProduit, bool locRetourBloque = false, string database = null, string address = null, bool pooling = true)
            {
                // The Connexion supplies both the connection and the command, and leaving the
                // using block disposes it after the explicit Close below.
                using (Connexion ctx = new Connexion(database, address, pooling))
                {
                    MySqlCommand command = ctx.MySqlCommande;
                    // Every subquery and the outer stock filter read @idProd, so this one
                    // parameter drives all four sums.
                    command.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    // Only the fourth sum reads @reserveCommande. The second sum counts every
                    // reservation, so subtracting the fourth from the second leaves the
                    // reservations whose reserve_sur equals 1, as long as reserve_sur is not NULL.
                    command.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1; //Reservation Sur Commande

                    if (!locRetourBloque)
                    {
                        // The four quantities are on hand across all locations, all reservations,
                        // ordered but not yet received, and reservations not made on an order. An
                        // order line counts toward on-order only when it is not a service line,
                        // not finally received, and est_backorder is not 3.
                        command.CommandText = "select ifnull(stck.id, 0), ifnull(stck.numero, 0), ifnull(stck.lotteinture, ''), ifnull(sum((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id)), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idproduit = @idProd), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = @idProd and dtl.service = 0 and dtl.receptionfinale = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idproduit = @idProd and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.idproduit = @idProd;";
                    }
                    else
                    {
                        // Identical to the query above, except that on-hand skips locations of
                        // type 4.
                        command.CommandText = "select ifnull(stck.id, 0), ifnull(stck.numero, 0), ifnull(stck.lotteinture, ''), ifnull(sum((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type <> 4 where ls.idstock = stck.id)), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idproduit = @idProd), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = @idProd and dtl.service = 0 and dtl.receptionfinale = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idproduit = @idProd and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.idproduit = @idProd;";
                    }

                    // The connection is opened only once the text and parameters are in place, and
                    // it stays open just for the single read below.
                    command.Connection.Open();

                    // Both query variants return at most one row, so the reader is read once and
                    // never looped.
                    MySqlDataReader reader = command.ExecuteReader();
                    // Each selected column is wrapped in ifnull, so GetInt32, GetString and
                    // GetDecimal below never meet a NULL from a subquery that matched nothing.
                    StructInventaire struct_p = new StructInventaire();

                    // Columns 3 to 6 reach the StructInventaire constructor in query order: on
                    // hand, all reservations, on order, and reservations not made on an order,
                    // followed by this rule.
                    Parametre.CalculQuantiteDisponible parametre;

                    // When no database is given, the available-quantity rule comes from the loaded
                    // settings. Otherwise it is read from the target database so it matches the
                    // stock being measured.
                    if (database == null)
                        parametre = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        // A Parametre is built on every call that names a database, and nothing
                        // caches it between calls. An address given without a database still falls
                        // back to the Singleton settings, because only database is tested.
                        Parametre autreParametre = new Parametre(database, address, true);
                        parametre = autreParametre.CalculDeLaQuantiteDisponible;
                    }

                    // With no matching stock row, the caller gets a default StructInventaire.
                    if (reader.Read())
                        struct_p = new StructInventaire(reader.GetInt32(0), reader.GetInt32(1),
                               reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4),
                               reader.GetDecimal(5), reader.GetDecimal(6), parametre, "");

                    // The struct is fully built from the reader before the connection is closed,
                    // so nothing is read after this point.
                    command.Connection.Close();

                    // The parameters are cleared because the command comes from the Connexion and
                    // may be reused.
                    command.Parameters.Clear();

                    // A StructInventaire is always returned and callers never receive null, so
                    // they must check its content rather than the reference.
                    return struct_p;
                }
            }

            /// <summary>
            /// Reads the four quantities for a single stock item, counting only what sits in, is
            /// reserved at, or is ordered for the warehouses that branch idSucc serves. Pooling is
            /// always on here. The stock columns are not wrapped in ifnull and the outer query has
            /// no aggregate, so an unknown idStck yields no row rather than a row of zeros.
            /// </summary>
            public StructInventaire GetInventaireParStckEtAutresSuccursaleDesservi(int idStck, int idSucc, bool ignorerLocalisationBloquerVente,
                string database = null, string address = null)
            {
                using (Connexion ctx = new Connexion(database, address, true))
                {
                    MySqlCommand command = ctx.MySqlCommande;
                    // @idStck filters the outer stock row and both reservation sums. The on-hand
                    // and on-order sums correlate on stck.id instead, which is the same item.
                    command.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    // Each subquery joins succursale_entrepot_desservi on @succ, so a warehouse
                    // listed twice for the branch is counted twice in every sum.
                    command.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    command.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1; //Reservation Sur Commande

                    // Only the alternate branch filters on bloque_vente. This default variant
                    // counts blocked and type 4 locations alike.
                    if (!ignorerLocalisationBloquerVente)
                    {
                        // Each quantity is limited to the warehouses that branch @succ serves,
                        // through succursale_entrepot_desservi. If the branch serves no warehouse,
                        // all four quantities come back as 0.
                        command.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from " +
                          "localisationstock as ls join localisation as l on l.id = ls.idlocalisation join succursale_entrepot_desservi as sed " +
                          "on sed.idsuccursale = @succ and l.idsuccursale = sed.idsuccursale_entrepot_desservi where ls.idstock = stck.id), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                          "join succursale_entrepot_desservi as sed on sed.idsuccursale = @succ and p.idsuccursale = sed.idsuccursale_entrepot_desservi where dtl.idstock = @idStck), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl join succursale_entrepot_desservi as sed on sed.idsuccursale = @succ and dtl.idsuccursale = sed.idsuccursale_entrepot_desservi where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                          "join succursale_entrepot_desservi as sed on sed.idsuccursale = @succ and p.idsuccursale = sed.idsuccursale_entrepot_desservi where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    }
                    else
                    {
                        // This variant keeps only locations not blocked for sale. It skips type 4
                        // locations as well, but only when the LocRetourBloque setting is on.
                        command.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation " +
                            "join succursale_entrepot_desservi as sed on sed.idsuccursale = @succ and l.idsuccursale = sed.idsuccursale_entrepot_desservi and l.bloque_vente = 0 ";

                        // This reads the application's own setting, even when database and address
                        // point at another base.
                        if (Singleton.GetInstance.Parametre.LocRetourBloque)
                            command.CommandText += " and l.type <> 4 ";

                        // The optional type filter must be appended before this text, because it
                        // extends the join condition that ends at this where clause. The
                        // reservation and on-order sums that follow match the default variant.
                        command.CommandText += " where ls.idstock = stck.id), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl " +
                            "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail join succursale_entrepot_desservi as sed on sed.idsuccursale = @succ and p.idsuccursale = sed.idsuccursale_entrepot_desservi where dtl.idstock = @idStck), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl join " +
                            "succursale_entrepot_desservi as sed on sed.idsuccursale = @succ and dtl.idsuccursale = sed.idsuccursale_entrepot_desservi  where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail join succursale_entrepot_desservi as sed on sed.idsuccursale = @succ and p.idsuccursale = sed.idsuccursale_entrepot_desservi where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    }

                    // The connection opens only after the text is complete, including the optional
                    // type filter.
                    command.Connection.Open();

                    // The query returns at most one row, because stck.id identifies a single stock
                    // item.
                    MySqlDataReader reader = command.ExecuteReader();
                    // This default value is what the caller receives when the stock item is
                    // missing.
                    StructInventaire struct_p = new StructInventaire();

                    // As in the product query, this rule is passed to the constructor after the
                    // four quantities.
                    Parametre.CalculQuantiteDisponible parametre;

                    // The rule is read from the same base as the stock, for the same reason as in
                    // GetInventaireParProduit.
                    if (database == null)
                        parametre = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        // As above, a new Parametre is constructed on each call that names a
                        // database.
                        Parametre autreParametre = new Parametre(database, address, true);
                        parametre = autreParametre.CalculDeLaQuantiteDisponible;
                    }

                    // If stock item @idStck does not exist, a default StructInventaire is
                    // returned.
                    if (reader.Read())
                        struct_p = new StructInventaire(reader.GetInt32(0), reader.GetInt32(1),
                               reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4),
                               reader.GetDecimal(5), reader.GetDecimal(6), parametre, "");

                    command.Connection.Close();

                    // Clearing removes @idStck, @succ and @reserveCommande, so a later use of the
                    // same command starts from an empty parameter list.
                    command.Parameters.Clear();

                    return struct_p;
                }
            }

            /// <summary>
            /// Sums one stock item across the branch's type 5 locations. It builds its Connexion
            /// from a single flag and takes no database or address, so it always reads the base
            /// that Connexion(true) opens.
            /// </summary>
            public decimal GetQteEnTransfertParStckEtSucc(int idStck, int idSucc)
            {
                using (Connexion ctx = new Connexion(true))
                {
                    MySqlCommand command = ctx.MySqlCommande;
                    // @idStck filters the stock rows, while @idSucc sits in the join condition
                    // with the type test.
                    command.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    command.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // Only locations of type 5 at the branch are counted. With no such rows the
                    // sum is NULL, which is returned as 0.
                    command.CommandText = "select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.type = 5 where ls.idstock = @idStck;";

                    command.Connection.Open();
                    // A sum with no group by always yields one row, so Read succeeds even when
                    // nothing matches.
                    MySqlDataReader reader = command.ExecuteReader();
                    decimal qte = 0;
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            qte = reader.GetDecimal(0);
                    }
                    command.Connection.Close();

                    command.Parameters.Clear();

                    // Zero is returned both when no location matches and when the matching
                    // quantities add up to zero.
                    return qte;
                }
            }

            /// <summary>
            /// Returns delivered minus shipped for the product, across delivery lines whose status
            /// is neither 0 nor statutEnAttente. Rows with a negative delivered quantity are
            /// ignored.
            /// </summary>
            public decimal GetQteNonExpedieParIdProduit(int idProduit, int statutEnAttente,int idsuccursale, string database = null, string address = null)
            {
                using (Connexion ctx = new Connexion(database, address, true))
                {
                    // The proration divisor counts, for the same delivery and line, only
                    // quantities taken from locations of the shipping branch or from rows with no
                    // location. Example: 6 taken at branch 1 and 4 at branch 2, with 5 shipped
                    // recorded for branch 1, gives a divisor of 6 and an Exp of 5 * 6 / 6 = 5 for
                    // the branch 1 location.
                    MySqlCommand command = ctx.MySqlCommande;
                    command.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                    // Deliveries with status 0 or @enAtt are dropped in the join on livraisons,
                    // before any sum or proration happens.
                    command.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = statutEnAttente;
                    // The branch filter and its parameter are added only for a positive id. Zero
                    // or a negative id covers all branches.
                    if(idsuccursale > 0)
                        command.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idsuccursale;
                    // Per delivery, location and line, Livre is the quantity delivered from that
                    // location and Exp is its share of the shipped quantity recorded in
                    // livraison_traite for the same branch. Example: 6 delivered from A and 4 from
                    // B, with 5 shipped, gives A an Exp of 5 * 6 / 10 = 3.
                    command.CommandText = "select sum(Livre), sum(Exp) from "
                        + "(select sum(cast(ll.qte_livree as decimal(12,4))) Livre, ifnull((select cast(lt.qte_reelle_livre * (sum(cast(ll.qte_livree as decimal(12,4))) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac) ) as decimal(12,4)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0) Exp "
                        + "from transactions_detail as dtl "
                        + "join livraisons_localisation as ll on ll.iddetail_transac = dtl.idtransactions_detail "
                        + "join livraisons as l on l.idlivraisons = ll.idlivraison "
                        + "and l.statut <> 0 and l.statut <> @enAtt "
                        + "join localisationstock as ls on ls.id = ll.idlocalisation_stock "
                        + "join localisation as loc on loc.id = ls.idlocalisation "
                        + " where dtl.idproduit = @idProduit and ll.qte_livree >= 0 ";
                        // The branch filter is appended between the where clause and the group by,
                        // so it must stay before the next append. Without a positive idsuccursale,
                        // no @idSuccursale parameter exists and the text never names it.
                        if (idsuccursale > 0)
                            command.CommandText += " and loc.idsuccursale = @idSuccursale ";
                        // The having clause drops groups that are fully shipped before the outer
                        // sums. A group that shipped more than it delivered stays in and lowers
                        // the total.
                        command.CommandText+="group by ll.idlivraison, loc.idsuccursale, ls.idlocalisation, ll.iddetail_transac having Livre - Exp <> 0) x;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    decimal qte = 0;
                    // The outer select is an aggregate without group by, so exactly one row comes
                    // back, even when every group was filtered out.
                    if (reader.Read())
                    {
                        decimal Livre = 0;
                        decimal Exp = 0;

                        // When no group remains after the having clause, both sums are NULL and
                        // the result is 0.
                        if (!reader.IsDBNull(0))
                            Livre = reader.GetDecimal(0);
                        if (!reader.IsDBNull(1))
                            Exp = reader.GetDecimal(1);

                        // Example: two kept groups with Livre 10 and Exp 3, and Livre 4 and Exp 6,
                        // give 14 - 9 = 5. The result can be negative when shipped groups outweigh
                        // the rest.
                        qte = Livre - Exp;
                    }

                    command.Connection.Close();

                    command.Parameters.Clear();

                    return qte;
                }
            }

            /// <summary>
            /// For one stock item, lists the unshipped quantity per branch and location. The
            /// excluded status comes from the loaded installation statuses, and an empty list means
            /// no group had a nonzero difference.
            /// </summary>
            public List<StructLivraisonNonExpedie> GetLstLivraisonNonExpedieParIdStck(int idStck, string database = null, string address = null)
            {
                using (Connexion ctx = new Connexion(database, address, true))
                {
                    MySqlCommand command = ctx.MySqlCommande;
                    command.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    // The excluded status is the id of the installation status whose Numero is 1.
                    // Find returns null when no such status is loaded, and reading .Id on it then
                    // throws before any query runs.
                    command.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;
                    // Same proration as GetQteNonExpedieParIdProduit, filtered by stock item. The
                    // outer query adds the deliveries together per branch and location.
                    command.CommandText = "select IdSuc, IdLoc, Loc, sum(Livre), sum(Exp) from "
                        + "(select loc.idsuccursale IdSuc, ls.idlocalisation IdLoc, loc.nometagere Loc, sum(cast(ll.qte_livree as decimal(12,4))) Livre, ifnull((select cast(lt.qte_reelle_livre * (sum(cast(ll.qte_livree as decimal(12,4))) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac) ) as decimal(12,4)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0) Exp "
                        + "from transactions_detail as dtl "
                        + "join livraisons_localisation as ll on ll.iddetail_transac = dtl.idtransactions_detail "
                        + "join livraisons as l on l.idlivraisons = ll.idlivraison "
                        + "and l.statut <> 0 and l.statut <> @enAtt "
                        + "join localisationstock as ls on ls.id = ll.idlocalisation_stock "
                        + "join localisation as loc on loc.id = ls.idlocalisation "
                        + " where dtl.idstock = @idStck and ll.qte_livree >= 0 "
                        + "group by ll.idlivraison, loc.idsuccursale, ls.idlocalisation, ll.iddetail_transac having Livre - Exp <> 0) x group by IdSuc, IdLoc;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    List<StructLivraisonNonExpedie> lstQte = new List<StructLivraisonNonExpedie>();

                    // There is one row per branch and location, because the outer group by has
                    // already added deliveries and lines together.
                    while (reader.Read())
                    {
                        StructLivraisonNonExpedie structNonExpedie = new StructLivraisonNonExpedie();

                        // A NULL column leaves the struct's default value in place.
                        if (!reader.IsDBNull(0))
                            structNonExpedie.IdSuccursale = reader.GetInt32(0);
                        if (!reader.IsDBNull(1))
                            structNonExpedie.IdLocalisation = reader.GetInt32(1);
                        if (!reader.IsDBNull(2))
                            structNonExpedie.Localisation = reader.GetString(2);

                        decimal Livre = 0;
                        decimal Exp = 0;

                        if (!reader.IsDBNull(3))
                            Livre = reader.GetDecimal(3);
                        if (!reader.IsDBNull(4))
                            Exp = reader.GetDecimal(4);

                        // This can be negative when a location's groups shipped more than they
                        // delivered. It can also be zero when positive and negative groups cancel
                        // out.
                        structNonExpedie.QteNonExpedie = Livre - Exp;

                        lstQte.Add(structNonExpedie);
                    }

                    command.Connection.Close();

                    command.Parameters.Clear();

                    // The list keeps the query's row order, because the code never sorts it.
                    return lstQte;
                }
            }
            
            /// <summary>
            /// Returns the same shape as GetLstLivraisonNonExpedieParIdStck, but it needs no
            /// installation status list in the Singleton. A missing status there therefore cannot
            /// make it throw.
            /// </summary>
            public List<StructLivraisonNonExpedie> GetLstLivraisonNonExpedieParIdStckMobile(int idStck, int idStatutInstallationAttente,string database = null, string address = null)
            {
                using (Connexion ctx = new Connexion(database, address, true))
                {
                    MySqlCommand command = ctx.MySqlCommande;
                    command.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    // An id that matches no delivery status excludes nothing beyond status 0.
                    command.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = idStatutInstallationAttente;
                    // Same query as GetLstLivraisonNonExpedieParIdStck. The excluded status comes
                    // from the caller here, not from the Singleton list.
                    command.CommandText = "select IdSuc, IdLoc, Loc, sum(Livre), sum(Exp) from "
                        + "(select loc.idsuccursale IdSuc, ls.idlocalisation IdLoc, loc.nometagere Loc, sum(cast(ll.qte_livree as decimal(12,4))) Livre, ifnull((select cast(lt.qte_reelle_livre * (sum(cast(ll.qte_livree as decimal(12,4))) / (select SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) from livraisons_localisation as ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation where ll2.idlivraison = ll.idlivraison and ll2.iddetail_transac = ll.iddetail_transac) ) as decimal(12,4)) from livraison_traite as lt where lt.idlivraison = ll.idlivraison and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale),0) Exp "
                        + "from transactions_detail as dtl "
                        + "join livraisons_localisation as ll on ll.iddetail_transac = dtl.idtransactions_detail "
                        + "join livraisons as l on l.idlivraisons = ll.idlivraison "
                        + "and l.statut <> 0 and l.statut <> @enAtt "
                        + "join localisationstock as ls on ls.id = ll.idlocalisation_stock "
                        + "join localisation as loc on loc.id = ls.idlocalisation "
                        + " where dtl.idstock = @idStck and ll.qte_livree >= 0 "
                        + "group by ll.idlivraison, loc.idsuccursale, ls.idlocalisation, ll.iddetail_transac having Livre - Exp <> 0) x group by IdSuc, IdLoc;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    List<StructLivraisonNonExpedie> lstQte = new List<StructLivraisonNonExpedie>();

                    // Each row carries one branch and location, filled exactly as in
                    // GetLstLivraisonNonExpedieParIdStck.
                    while (reader.Read())
                    {
                        StructLivraisonNonExpedie structNonExpedie = new StructLivraisonNonExpedie();

                        if (!reader.IsDBNull(0))
                            structNonExpedie.IdSuccursale = reader.GetInt32(0);
                        if (!reader.IsDBNull(1))
                            structNonExpedie.IdLocalisation = reader.GetInt32(1);
                        if (!reader.IsDBNull(2))
                            structNonExpedie.Localisation = reader.GetString(2);

                        decimal Livre = 0;
                        decimal Exp = 0;

                        if (!reader.IsDBNull(3))
                            Livre = reader.GetDecimal(3);
                        if (!reader.IsDBNull(4))
                            Exp = reader.GetDecimal(4);

                        // The same sign rules apply as in the non-mobile list: the value may be
                        // negative, or zero after cancelling.
                        structNonExpedie.QteNonExpedie = Livre - Exp;

                        lstQte.Add(structNonExpedie);
                    }

                    command.Connection.Close();

                    command.Parameters.Clear();

                    return lstQte;
                }
            }

            /// <summary>
            /// Lists unshipped quantities for one stock item, but only from groups where a single
            /// location covers the whole shipped quantity. Example: 8 delivered from one location
            /// with 3 shipped gives Exp 3 * 8 / 8 = 3, which equals ExpedieTotal, so 5 is kept.
            /// With 6 and 4 from two locations, the Exp values of 3 and 2 fall short of 5, so both
            /// groups are dropped. With no livraison_traite row, Exp and ExpedieTotal are both 0,
            /// so the full delivered quantity is kept.
            /// </summary>
            public List<StructLivraisonNonExpedie> GetLstLivraisonNonExpedieParIdStckMobilePourGestionLoc(int idStck, int idStatutInstallationAttente, string database = null, string address = null)
            {
                using (Connexion ctx = new Connexion(database, address, true))
                {
                    MySqlCommand command = ctx.MySqlCommande;
                    command.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    // The caller supplies the excluded status, as in the other mobile variant.
                    command.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = idStatutInstallationAttente;
                    // Unlike the other two list queries, this groups per delivery and transaction
                    // line. It keeps only groups whose prorated Exp equals the whole shipped
                    // quantity, meaning the location carried the entire shipment. The outer group
                    // by also keys on Ligne and IdLiv, so one location can come back in several
                    // rows.
                    command.CommandText = @"SELECT IdSuc, IdLoc, Loc, SUM(Livre), SUM(Exp) FROM (SELECT loc.idsuccursale IdSuc, ls.idlocalisation IdLoc, loc.nometagere Loc, dtl.ligne Ligne, ll.idlivraison IdLiv, SUM(CAST(ll.qte_livree AS DECIMAL (10 , 4 ))) Livre, IFNULL((SELECT CAST(lt.qte_reelle_livre AS DECIMAL (10 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale ), 0) ExpedieTotal, IFNULL((SELECT CAST(lt.qte_reelle_livre * (SUM(CAST(ll.qte_livree AS DECIMAL (10 , 4 ))) / (SELECT SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (10 , 4 )) FROM livraison_traite AS lt WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale ), 0) Exp FROM transactions_detail AS dtl JOIN livraisons_localisation AS ll ON ll.iddetail_transac = dtl.idtransactions_detail JOIN livraisons AS l ON l.idlivraisons = ll.idlivraison AND l.statut <> 0 AND l.statut <> @enAtt JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock JOIN localisation AS loc ON loc.id = ls.idlocalisation WHERE dtl.idstock = @idStck and ll.qte_livree >= 0  GROUP BY ll.idlivraison , loc.idsuccursale , ls.idlocalisation,dtl.ligne HAVING Livre - Exp <> 0 and Exp = ExpedieTotal) x GROUP BY IdSuc , IdLoc,Ligne,IdLiv;";

                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    List<StructLivraisonNonExpedie> lstQte = new List<StructLivraisonNonExpedie>();

                    // Rows are per branch, location, line number and delivery, so a caller that
                    // needs one total per location must add them up itself.
                    while (reader.Read())
                    {
                        StructLivraisonNonExpedie structNonExpedie = new StructLivraisonNonExpedie();

                        if (!reader.IsDBNull(0))
                            structNonExpedie.IdSuccursale = reader.GetInt32(0);
                        if (!reader.IsDBNull(1))
                            structNonExpedie.IdLocalisation = reader.GetInt32(1);
                        if (!reader.IsDBNull(2))
                            structNonExpedie.Localisation = reader.GetString(2);

                        decimal Livre = 0;
                        decimal Exp = 0;

                        if (!reader.IsDBNull(3))
                            Livre = reader.GetDecimal(3);
                        if (!reader.IsDBNull(4))
                            Exp = reader.GetDecimal(4);

                        // Kept groups have an Exp equal to the full shipped quantity. This value
                        // is therefore the quantity delivered minus everything shipped for that
                        // delivery and line at the branch.
                        structNonExpedie.QteNonExpedie = Livre - Exp;

                        lstQte.Add(structNonExpedie);
                    }

                    command.Connection.Close();

                    command.Parameters.Clear();

                    // An empty list means no group met both having conditions.
                    return lstQte;
                }
            }
        }
    }
}
