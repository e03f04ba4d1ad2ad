/*
 * Reads, for one stock row or one product, the quantities that feed an availability calculation
 * from a MySQL database through MySqlConnector. Each method binds its ids as parameters and builds
 * one SELECT. Its scalar subqueries sum location quantities, priority reservations and the
 * unreceived balance of open purchase order lines, and the method reads at most one row into a
 * StructInventaire. A quantity-calculation delegate taken from a Parametre instance goes into that
 * structure as well. The variants differ in which localisation rows count (branch, sale block,
 * type, point-of-sale flag) and in whether the branch filter applies at all. Each call creates and
 * disposes its own Connexion inside a using block.
 */
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Inventaire
        /// <summary>
        /// Gestion des inventaire
        /// </summary>
        public partial class Inventaire
        {
            /// <summary>
            /// Retourne la position d'un Stock
            /// </summary>
            /// <param name="idStck">ID du stock à chercher</param>
            /// <param name="idSucc">ID de la succursale à chercher</param>
            /// <param name="locRetourBloque">TRUE si en mode com des localisations de retour son bloquer</param>
            /// <param name="ignorerLocalisationBloquerVente">FALSE si on ignore les emplacement bloqué à la vente</param>
            /// <returns>La position du produit</returns>
            public StructInventaire GetInventaireParStckEtSuccMobile(int idStck, int idSucc, bool locRetourBloque, bool ignorerLocalisationBloquerVente, string database = null, string address = null, bool pooling = true)
            {
                // The optional database, address and pooling values are passed to Connexion as
                // they are. The same database value also decides below which Parametre supplies
                // the calculation delegate.
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;


                    // @idStck is used in the outer WHERE on stock and in the reservation
                    // subqueries, which filter on dtl.idstock rather than correlating on stck.id.
                    // Both name the same row because the outer query only returns stck.id =
                    // @idStck.
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    // Compared with transactions_priorite.reserve_sur. The second quantity column
                    // sums every priority of the branch, while the last one keeps only rows whose
                    // reserve_sur differs from this value of 1.
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                    // When false, every localisation of the branch counts whatever its
                    // bloque_vente or type, and locRetourBloque is not consulted. Each subquery is
                    // wrapped in ifnull, so a stock with no matching rows yields 0 instead of
                    // NULL, which GetDecimal would reject. The open order column sums qtecommande
                    // - qterecu over lines with receptionfinale = 0, service = 0 and est_backorder
                    // other than 3; a line ordered 10 and received 4 adds 6.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = stck.id), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck), 0), " +
                                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    else
                    {
                        // When true, the location sum only counts localisations with bloque_vente
                        // = 0. The join's ON clause is left open so the optional type condition
                        // can be appended before the WHERE closes the subquery.
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                        // The type 4 exclusion exists only in this branch, so locRetourBloque has
                        // no effect unless ignorerLocalisationBloquerVente is true.
                        if (locRetourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        // The leading spaces keep concatenated SQL tokens apart. The remaining
                        // three columns are identical to the other branch, so the reader indices
                        // below fit both.
                        cmd.CommandText += " where ls.idstock = stck.id), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck), 0), " +
                                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    }

                    // The connection is opened explicitly before ExecuteReader. The using block
                    // disposes the Connexion even if execution throws.
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // This default value is returned when no stock has id @idStck, because the
                    // reader then has no row.
                    var lstInv = new StructInventaire();

                    // The delegate is not applied here; it is handed to the StructInventaire
                    // constructor together with the raw sums.
                    Parametre.CalculQuantiteDisponible calcDisp;
                    // A null database uses the process-wide Singleton parameters. An explicit
                    // database gets a new Parametre built from the same database, address and
                    // pooling as the connection, so the settings come from the queried database.
                    if (database == null)
                        calcDisp = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        Parametre param = new Parametre(database, address, pooling);
                        calcDisp = param.CalculDeLaQuantiteDisponible;
                    }

                    // At most one row can come back because stock is filtered by its id. Indices 3
                    // to 6 are the four ifnull sums in query order, and an empty string is passed
                    // as the last constructor argument.
                    if (reader.Read())
                        lstInv = new StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), calcDisp, "");

                    // Closing releases the connection before the using block ends. Clearing the
                    // parameters lets the same names be added again if the command object is
                    // reused.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstInv;
                }

            }



            /// <summary>
            /// Retourne la position d'un Stock dans l'emplacement pos
            /// </summary>
            /// <param name="idStck">ID du stock à chercher</param>
            /// <param name="idSucc">ID de la succursale à chercher</param>
            /// <returns>La position du produit</returns>
            public StructInventaire GetInventairePosParStckEtSuccMobile(int idStck, int idSucc, string database = null, string address = null)
            {
                // Pooling is fixed to true here, whereas the first method lets the caller choose
                // it.
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;


                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@reserveInventaire", MySqlDbType.Int16).Value = 0;

                    // Only localisations of the branch with localisation_pos = 1 and a type other
                    // than 4 count, with no bloque_vente test. For example, two such locations
                    // holding 3 and 2 give 5, while a localisation_pos = 0 location holding 7 adds
                    // nothing. The priority sum keeps only reserve_sur values different from
                    // @reserveCommande. The third quantity column is a literal 0, so purchase
                    // orders are not queried.
                    cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.localisation_pos = 1 and l.type <> 4 where ls.idstock = stck.id), 0), " +
                                            "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ and p.reserve_sur != @reserveCommande where dtl.idstock = @idStck), 0), 0 from stock as stck where stck.id = @idStck;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // The default structure is returned when the stock id does not exist.
                    var lstInv = new StructInventaire();
                    Parametre.CalculQuantiteDisponible calcDisp;
                    if (database == null)
                        calcDisp = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        // The Parametre is chosen the same way as in the first method, with
                        // pooling forced to true to match the connection.
                        Parametre param = new Parametre(database, address, true);
                        calcDisp = param.CalculDeLaQuantiteDisponible;
                    }

                    // Only columns 0 to 4 are read, and the last two quantity arguments are passed
                    // as 0. The structure therefore carries point-of-sale location stock and the
                    // priorities not on @reserveCommande.
                    if (reader.Read())
                        lstInv = new StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), 0, 0, calcDisp, "");
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();


                    return lstInv;
                }
            }


            /// <summary>
            /// Returns the quantities of one stock row in one branch, optionally leaving out
            /// point-of-sale localisations, and also fills reserveCommande from its own sum. There
            /// is no bloque_vente or type filter on localisations. When exclureLocPos is false,
            /// every localisation of the branch counts.
            /// </summary>
            public StructInventaire GetInventaireNonPosParStckEtSuccMobile(int idStck, int idSucc, bool exclureLocPos, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;


                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;
                    cmd.Parameters.Add("@reserveInventaire", MySqlDbType.Int16).Value = 0;

                    // The ON clause is left open so the localisation_pos condition can be appended
                    // inside the join before the WHERE.
                    cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ ";
                    // With exclureLocPos true, only localisations with localisation_pos = 0 are
                    // summed. A stock holding 4 in a point-of-sale location and 6 elsewhere then
                    // gives 6 instead of 10.
                    if (exclureLocPos)
                        cmd.CommandText += " and l.localisation_pos = 0 ";
                    // After the location sum, index 4 sums priorities whose reserve_sur differs
                    // from @reserveCommande, index 5 the open order balance and index 6 priorities
                    // whose reserve_sur equals it. A non-null reserve_sur falls into exactly one
                    // of 4 and 6. For example, 3 units on @reserveCommande and 5 elsewhere give 5
                    // at index 4 and 3 at index 6.
                    cmd.CommandText += " where ls.idstock = stck.id), 0), " +
                                            "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ and p.reserve_sur != @reserveCommande where dtl.idstock = @idStck), 0), " +
                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                            "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ and p.reserve_sur = @reserveCommande where dtl.idstock = @idStck), 0), " +
                                            "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ and p.reserve_sur != @reserveCommande where dtl.idstock = @idStck), 0) from stock as stck where stck.id = @idStck;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    var lstInv = new StructInventaire();

                    // The delegate comes from the singleton or from a database-specific Parametre,
                    // as in the methods above.
                    Parametre.CalculQuantiteDisponible calcDisp;
                    if (database == null)
                        calcDisp = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        Parametre param = new Parametre(database, address, true);
                        calcDisp = param.CalculDeLaQuantiteDisponible;
                    }

                    // A row exists only if the stock id exists. Otherwise reserveCommande keeps
                    // whatever the default structure holds.
                    if (reader.Read())
                    {
                        // The fourth quantity argument is 0 here, unlike the first method.
                        lstInv = new StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), 0, calcDisp, "");
                        // The @reserveCommande sum is assigned after construction, replacing
                        // whatever value the constructor left in that field.
                        lstInv.reserveCommande = reader.GetDecimal(6);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();



                    return lstInv;
                }
            }



            /// <summary>
            /// Retourne la position d'un Stock.
            /// </summary>
            /// <param name="idStck">ID du stock à chercher</param>
            /// <param name="idSucc">ID de la succursale à chercher</param>
            /// <param name="ignorerLocalisationBloquerVente">TRUE si on exclut les localisation interdit à la vente du calcul de disponibilité</param>
            /// <returns>La position du produit</returns>
            public StructInventaire GetInventaireParStckEtSuccSansLocSpeciaux(int idStck, int idSucc, bool ignorerLocalisationBloquerVente)
            {
                // Uses the Connexion(bool) constructor, so no database or address can be chosen.
                // The delegate and LocRetourBloque therefore both come from the singleton
                // Parametre.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                    // Both branches drop localisations whose type is 2, 5, 6, 7 or 8. The true
                    // branch also requires bloque_vente = 0 and may drop type 4. The reservation
                    // and open order columns are the same as in the first method.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.type <> 2 and l.type <> 5 and l.type <> 6 and l.type <> 7 and l.type <> 8 where ls.idstock = stck.id), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck), 0), " +
                                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    else
                    {
                        // The type exclusions stay in the ON clause, so a stock whose only
                        // locations are excluded still returns its row with a location sum of 0
                        // through ifnull.
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 and l.type <> 2 and l.type <> 5 and l.type <> 6 and l.type <> 7 and l.type <> 8 ";
                        // The type 4 exclusion is read from the singleton setting rather than from
                        // an argument.
                        if (Singleton.GetInstance.Parametre.LocRetourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        cmd.CommandText += " where ls.idstock = stck.id), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck), 0), " +
                                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    }

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    var lstInv = new StructInventaire();

                    // Reads indices 3 to 6 as in the first method; the delegate is always the
                    // singleton one here.
                    if (reader.Read())
                        lstInv = new StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible, "");

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstInv;
                }
            }


            /// <summary>
            /// Retourne la position d'un Stock pour toute les succursale.
            /// </summary>
            /// <param name="idStck">ID du stock à chercher</param>
            /// <param name="ignorerLocalisationBloquerVente">TRUE si on exclut les localisation interdit à la vente du calcul de disponibilité</param>
            /// <returns>La position du produit</returns>
            public StructInventaire GetInventaireParStck(int idStck, bool ignorerLocalisationBloquerVente, string database = null, string address = null)
            {
                // There is no @succ parameter, so every subquery spans all branches.
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;


                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                    // When false, the location sum reads localisationstock alone without joining
                    // localisation, so every location of every branch counts. For example, 4 units
                    // in one branch and 6 in another give 10. Reservations and open order lines
                    // are likewise summed across branches.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = @idStck), 0), " +
                                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    else
                    {
                        // When true, the join to localisation is needed only to test bloque_vente
                        // and, optionally, the type.
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 ";
                        // LocRetourBloque comes from the singleton Parametre even when database
                        // names another database. Only the delegate below follows the database
                        // argument.
                        if (Singleton.GetInstance.Parametre.LocRetourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        cmd.CommandText += " where ls.idstock = stck.id), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = @idStck), 0), " +
                                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    }


                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    var lstInv = new StructInventaire();

                    // The Parametre is chosen as in the branch-specific methods; pooling is fixed
                    // to true.
                    Parametre.CalculQuantiteDisponible calcDisp;
                    if (database == null)
                        calcDisp = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        Parametre param = new Parametre(database, address, true);
                        calcDisp = param.CalculDeLaQuantiteDisponible;
                    }

                    // A single row at most, since stock is filtered by id. Otherwise the default
                    // structure is returned.
                    if (reader.Read())
                        lstInv = new StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), calcDisp, "");

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstInv;
                }
            }

            /// <summary>
            /// Retourne la position d'un Stock pour toute les succursale.
            /// </summary>
            /// <param name="idStck">ID du stock à chercher</param>
            /// <param name="locRetourBloque">TRUE si tout les emplacement de type retour son bloqué à la vente</param>
            /// <param name="ignorerLocalisationBloquerVente">TRUE si on exclut les localisation interdit à la vente du calcul de disponibilité</param>
            /// <returns>La position du produit</returns>
            public StructInventaire GetInventaireParStckMobile(int idStck, bool locRetourBloque, bool ignorerLocalisationBloquerVente, string database = null, string address = null)
            {
                // Same queries as GetInventaireParStck, except that the type 4 exclusion follows
                // the locRetourBloque argument. The caller thus controls it together with the
                // database.
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = @idStck), 0), " +
                                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    else
                    {
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 ";
                        // As in the other variants, this only matters when
                        // ignorerLocalisationBloquerVente is true.
                        if (locRetourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        cmd.CommandText += " where ls.idstock = stck.id), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = @idStck), 0), " +
                                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    }

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    var lstInv = new StructInventaire();

                    // The delegate follows the database argument; a null database uses the
                    // singleton parameters.
                    Parametre.CalculQuantiteDisponible calcDisp;
                    if (database == null)
                        calcDisp = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        Parametre param = new Parametre(database, address, true);
                        calcDisp = param.CalculDeLaQuantiteDisponible;
                    }

                    // Column indices match both branches because only the location subquery
                    // differs between them.
                    if (reader.Read())
                        lstInv = new StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), calcDisp, "");

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstInv;
                }

            }



            /// <summary>
            /// Retourne la position d'un Produit et d'une Succursale.
            /// </summary>
            /// <param name="idProduit">ID du produit à chercher</param>
            /// <param name="idSucc">ID de la succursale à chercher</param>
            /// <param name="ignorerLocalisationBloquerVente">TRUE si on exclut les localisation interdit à la vente du calcul de disponibilité</param>
            /// <returns>La position du produit</returns>
            public StructInventaire GetInventaireParProduitEtSucc(int idProduit, int idSucc, bool ignorerLocalisationBloquerVente)
            {
                // Queries by product and branch over every stock row of the product, using the
                // singleton connection settings and Parametre.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;


                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                    // The outer sum over stock rows has no GROUP BY, so MySQL returns exactly one
                    // row even when the product has no stock. In that case the ifnull wrappers
                    // turn the NULL id, numero and lotteinture into 0, 0 and an empty string. With
                    // several stock rows, id, numero and lotteinture come from one of them without
                    // a defined choice, while the location sums add up. For example, rows holding
                    // 4 and 6 give 10.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select ifnull(stck.id, 0), ifnull(stck.numero, 0), ifnull(stck.lotteinture, ''), ifnull(sum((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = stck.id)), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idproduit = @idProd), 0), " +
                                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = @idProd and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.receptionfinale = 0 and dtl.est_backorder <> 3), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idproduit = @idProd and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.idproduit = @idProd;";
                    else
                    {
                        // The bloque_vente and optional type 4 conditions sit in the ON clause. A
                        // stock whose locations are all excluded contributes NULL, which the outer
                        // sum skips.
                        cmd.CommandText = "select ifnull(stck.id, 0), ifnull(stck.numero, 0), ifnull(stck.lotteinture, ''), ifnull(sum((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                        // The type 4 exclusion is read from the singleton setting.
                        if (Singleton.GetInstance.Parametre.LocRetourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        cmd.CommandText += " where ls.idstock = stck.id)), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idproduit = @idProd), 0), " +
                                                "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = @idProd and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.receptionfinale = 0 and dtl.est_backorder <> 3), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idproduit = @idProd and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.idproduit = @idProd;";
                    }

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    var lstInv = new StructInventaire();

                    // Because the aggregate always yields a row, this branch is normally taken. A
                    // product with no stock returns a structure with id 0 and zero quantities
                    // rather than the default value.
                    if (reader.Read())
                        lstInv = new StructInventaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible, "");

                    // The connection is closed and the parameters cleared as in the other methods
                    // before the result is returned.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstInv;
                }
            }
        }
        #endregion
    }
}
