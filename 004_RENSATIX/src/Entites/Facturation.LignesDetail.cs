/*
 * Reads and updates transaction detail lines in MySQL for the billing part of the database access
 * class. Every method opens its own Connexion and binds typed parameters on the MySqlCommand that
 * the Connexion exposes. It runs one query, or in ResequencerNumeroDeLigne a select followed by a
 * series of updates, then closes the connection, clears the parameters and returns a
 * Transaction.Detail, a count, a flag or an amount. Methods that take database and address pass
 * them to the Connexion constructor, while the others use Connexion(true). Two methods choose
 * between SQL variants from a LocRetourBloque flag, read either from the Singleton parameters or
 * from the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.Produit;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region " Facturation "

        public partial class Facturation
        {

            /// <summary>
            /// Permet de récupèrer les informations d'un détail de facturation selon le id d'un produit, d'une transaction et d'un ensemble de transac.
            /// </summary>
            /// <param name="idproduit">Id du produit à récupérer</param>
            /// <param name="idtransaction">Id de la transac que l'on désire récupérer</param>
            /// <param name="idtransacEnsemble">Id ensemble de la transac</param>
            /// <param name="database">Permet de récupérer les données à partir de la bd téléchargé (si applicable)</param>
            public Transaction.Detail GetDetailParIdProduitEtTransacEtIdtransacEnsemble(int idproduit, int idtransaction, int idtransacEnsemble, string database = null, string address = null)
            {
                // Looks up the detail row matching product, transaction and ensemble together. If
                // none matches, the method returns null, and if several match, only the first row
                // the reader returns is mapped.
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand MySqlCmd = cnn.MySqlCommande;
                    MySqlCmd.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = idproduit;
                    MySqlCmd.Parameters.Add("@idtransac", MySqlDbType.Int32).Value = idtransaction;
                    MySqlCmd.Parameters.Add("@idtransacEnsemble", MySqlDbType.Int32).Value = idtransacEnsemble;
                    // Because of "select *", the mapping below depends on the physical column
                    // order of transactions_detail: ordinals 0 to 28 are read by position, so
                    // adding, removing or reordering a table column shifts every later read.
                    // Ordinal 25 is not read here.
                    MySqlCmd.CommandText = "select * from transactions_detail where idproduit = @idproduit and idtransaction = @idtransac and idtransactions_ensemble = @idtransacEnsemble;";

                    MySqlCmd.Connection.Open();
                    var MySqlValeur = MySqlCmd.ExecuteReader();
                    Transaction.Detail ligne = null;
                    if (MySqlValeur.Read())
                    {
                        // Column 2 is nullable and reaches the constructor as int?, while columns
                        // 0, 1 and 8 are read with GetInt32 and must be non-null for the
                        // constructor call to succeed.
                        int? qte = null;
                        if (!MySqlValeur.IsDBNull(2))
                            qte = MySqlValeur.GetInt32(2);

                        ligne = new Transaction.Detail(MySqlValeur.GetInt32(0), MySqlValeur.GetInt32(1), qte, MySqlValeur.GetInt32(8));

                        // Each optional column is copied only when it is not NULL, so for a NULL
                        // column the property keeps whatever value the Detail constructor gave it.
                        if (!MySqlValeur.IsDBNull(3))
                            ligne.IdProduit = MySqlValeur.GetInt32(3);
                        if (!MySqlValeur.IsDBNull(4))
                            ligne.IdStock = MySqlValeur.GetInt32(4);
                        if (!MySqlValeur.IsDBNull(5))
                            ligne.IdFournisseur = MySqlValeur.GetInt32(5);
                        if (!MySqlValeur.IsDBNull(6))
                            ligne.IdUniteMesure = MySqlValeur.GetInt32(6);
                        if (!MySqlValeur.IsDBNull(7))
                            ligne.IdGroupe = MySqlValeur.GetInt32(7);

                        if (!MySqlValeur.IsDBNull(9))
                            ligne.QteVendue = MySqlValeur.GetDecimal(9);
                        if (!MySqlValeur.IsDBNull(10))
                            ligne.QteExpedie = MySqlValeur.GetDecimal(10);

                        if (!MySqlValeur.IsDBNull(11))
                            ligne.Cout = MySqlValeur.GetDecimal(11);
                        if (!MySqlValeur.IsDBNull(12))
                            ligne.Prix = MySqlValeur.GetDecimal(12);
                        // Escompte is stored here as the fraction found in the table, whereas
                        // GetDetailPourAffichage receives it already multiplied by 100, so the two
                        // methods fill Escompte in different units.
                        if (!MySqlValeur.IsDBNull(13))
                            ligne.Escompte = MySqlValeur.GetDecimal(13);

                        if (!MySqlValeur.IsDBNull(14))
                            ligne.Description = MySqlValeur.GetString(14);
                        if (!MySqlValeur.IsDBNull(15))
                            ligne.Piece = MySqlValeur.GetString(15);
                        if (!MySqlValeur.IsDBNull(16))
                            ligne.Note = MySqlValeur.GetString(16);

                        if (!MySqlValeur.IsDBNull(17))
                            ligne.ProvisionTransport = MySqlValeur.GetDecimal(17);
                        if (!MySqlValeur.IsDBNull(18))
                            ligne.CommentaireProfitabilite = MySqlValeur.GetString(18);

                        // Columns 19, 26 and 27 are read without a NULL check; the smallint
                        // becomes a bool, with 0 giving false and any other value giving true.
                        ligne.CoutGeler = Convert.ToBoolean(MySqlValeur.GetInt16(19));

                        if (!MySqlValeur.IsDBNull(20))
                            ligne.Budget = MySqlValeur.GetDecimal(20);
                        if (!MySqlValeur.IsDBNull(21))
                            ligne.IdTransactionEnsemble = MySqlValeur.GetInt32(21);
                        if (!MySqlValeur.IsDBNull(22))
                            ligne.PrixRegulier = MySqlValeur.GetDecimal(22);
                        // The stored smallint is cast directly to the StatutCommande enum, so a
                        // stored number with no matching member still yields an unnamed enum
                        // value.
                        if (!MySqlValeur.IsDBNull(23))
                            ligne.StatutDeLaCommande = (Detail.StatutCommande)MySqlValeur.GetInt16(23);
                        if (!MySqlValeur.IsDBNull(24))
                            ligne.DateExpedition = MySqlValeur.GetDateTime(24);

                        ligne.RetenueContractuelle = Convert.ToBoolean(MySqlValeur.GetInt16(26));
                        ligne.EstUneDepense = Convert.ToBoolean(MySqlValeur.GetInt16(27));
                        if (!MySqlValeur.IsDBNull(28))
                            ligne.SurchargeAchat = MySqlValeur.GetDecimal(28);
                    }
                    cnn.MySqlCommande.Connection.Close();

                    // Removes the three parameters added above from the command before the
                    // connection object is disposed.
                    MySqlCmd.Parameters.Clear();
                    return ligne;
                }
            }

            /// <summary>
            ///  Permet de récupérer le détail d'un produit de la transac pour l'afficher dans la grille 
            ///  La toutes les informations de la ligne de transac seront inscrits afin de minimiser l'impact sur la DB
            /// </summary>
            /// <param name="idLigneTransaction">Id de la ligne de transaction</param>
            public Transaction.Detail GetDetailPourAffichage(int idLigneTransaction)
            {
                // Builds one display-ready Detail for a grid row from a single joined query. The
                // net price, line total, reserved quantity and measure count are all computed in
                // SQL alongside the stored fields.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand MySqlCmd = cnn.MySqlCommande;

                    MySqlCmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;

                    // The third column shows the stock number when it is greater than 1 and
                    // otherwise the product number. When no stock row joins, stck.numero is NULL,
                    // the comparison is not true and the product number is used. The ordinals read
                    // below follow the order of this select list exactly.
                    MySqlCmd.CommandText = "select dtl.idtransactions_detail, dtl.ligne Ligne, if (stck.numero > 1, stck.numero, p.numero), "
                                        + "dtl.description, "
                                        + "dtl.qte_vendue, "
                                        + "dtl.qte_expedie, "
                                        + "(select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), "
                                        + "um.codefr, "
                                        + "dtl.prix, "
                                        + "dtl.escompte * 100, "
                                        + "dtl.prix - cast(dtl.prix * ifnull(dtl.escompte, 0) as decimal(10, 3)), "
                                        + "cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)), "
                                        + "ifnull(p.marquepriveefr, ''), "
                                        + "ifnull(p.marquepriveean, ''), "
                                        + "dtl.idproduit, "
                                        + "dtl.idstock, "
                                        + "dtl.cout, "
                                        + "dtl.note, dtl.piece, "
                                        + "dtl.provision_transport, "
                                        + "dtl.idunite_mesure, "
                                        + $"(select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, "
                                        + "dtl.idgroupe, "
                                        + "dtl.idfournisseur, "
                                        + "dtl.idfacture, "
                                        + "(select count(m.idlignetransaction) from mesure_detail as m where m.idlignetransaction = dtl.idtransactions_detail), "
                                        + "dtl.idtransaction, "
                                        + "3 Type,"
                                        + "dtl.idtransactions_ensemble, "
                                        + "dtl.prix_regulier,"
                                        + "dtl.statut_commande,"
                                        + "dtl.date_expedition "
                                        + "from transactions_detail as dtl "
                                        + "left join produit as p on p.id = dtl.idproduit "
                                        + "left join stock as stck on stck.id = dtl.idstock "
                                        + "left join unite_vente as um on um.id = dtl.idunite_mesure "
                                        + "where dtl.idtransactions_detail = @idLigneTransac;";
                    MySqlCmd.Connection.Open();
                    var MySqlValeur = MySqlCmd.ExecuteReader();
                    Transaction.Detail ligne = null;
                    // The filter is on one line id. If more than one row came back, each pass
                    // would replace ligne and the last row read would be returned; with no row the
                    // result is null.
                    while (MySqlValeur.Read())
                    {
                        // A NULL line number becomes 0 before it is passed to the constructor.
                        int ligneTransac = 0;
                        if (!MySqlValeur.IsDBNull(1))
                            ligneTransac = MySqlValeur.GetInt32(1);

                        int? idFact = null;
                        if (!MySqlValeur.IsDBNull(24))
                            idFact = MySqlValeur.GetInt32(24);

                        // The constructor receives the line id, the transaction id from ordinal
                        // 26, the invoice id (null when the line has no invoice) and the line
                        // number.
                        ligne = new Transaction.Detail(MySqlValeur.GetInt32(0), MySqlValeur.GetInt32(26), idFact, ligneTransac);
                        if (!MySqlValeur.IsDBNull(2))
                            ligne.ProduitStock = MySqlValeur.GetString(2);

                        if (!MySqlValeur.IsDBNull(3))
                            ligne.Description = MySqlValeur.GetString(3);

                        if (!MySqlValeur.IsDBNull(4))
                            ligne.QteVendue = MySqlValeur.GetDecimal(4);

                        if (!MySqlValeur.IsDBNull(5))
                            ligne.QteExpedie = MySqlValeur.GetDecimal(5);

                        // Ordinal 6 is the sum of quantities in transactions_priorite for this
                        // line. SUM over no rows gives NULL, so QteReserve stays unset rather than
                        // becoming 0 when no priority row exists.
                        if (!MySqlValeur.IsDBNull(6))
                            ligne.QteReserve = MySqlValeur.GetDecimal(6);

                        if (!MySqlValeur.IsDBNull(7))
                            ligne.UM = MySqlValeur.GetString(7);

                        if (!MySqlValeur.IsDBNull(8))
                            ligne.Prix = MySqlValeur.GetDecimal(8);

                        // The discount arrives multiplied by 100 in SQL; for example, a stored
                        // 0.15 is assigned as 15.
                        if (!MySqlValeur.IsDBNull(9))
                            ligne.Escompte = MySqlValeur.GetDecimal(9);

                        // SQL subtracts the discount amount, kept to three decimals, from the
                        // price, and this line rounds the result to cents half away from zero. For
                        // example, prix 12.35 with escompte 0.10 gives 12.35 - 1.235 = 11.115,
                        // which becomes 11.12.
                        if (!MySqlValeur.IsDBNull(10))
                            ligne.PrixVente = Math.Round(MySqlValeur.GetDecimal(10), 2, MidpointRounding.AwayFromZero);

                        // SQL computes the total as quantity sold times the discounted unit price
                        // cast to two decimals, then casts the product to two decimals again. For
                        // example, 3 units at 10.00 with a 0.15 discount give 3 × 8.50 = 25.50. A
                        // NULL quantity or price makes the total NULL, and Total is then left
                        // unset.
                        if (!MySqlValeur.IsDBNull(11))
                            ligne.Total = MySqlValeur.GetDecimal(11);

                        // Because the query wraps these columns in ifnull, the private brand texts
                        // are never NULL. They are always assigned, as an empty string when the
                        // product has none or no product joins.
                        if (!MySqlValeur.IsDBNull(12))
                            ligne.MarquePriveeFr = MySqlValeur.GetString(12);

                        if (!MySqlValeur.IsDBNull(13))
                            ligne.MarquePriveeAn = MySqlValeur.GetString(13);

                        if (!MySqlValeur.IsDBNull(14))
                            ligne.IdProduit = MySqlValeur.GetInt32(14);

                        if (!MySqlValeur.IsDBNull(15))
                            ligne.IdStock = MySqlValeur.GetInt32(15);

                        if (!MySqlValeur.IsDBNull(16))
                            ligne.Cout = MySqlValeur.GetDecimal(16);

                        if (!MySqlValeur.IsDBNull(17))
                            ligne.Note = MySqlValeur.GetString(17);

                        if (!MySqlValeur.IsDBNull(18))
                            ligne.Piece = MySqlValeur.GetString(18);

                        if (!MySqlValeur.IsDBNull(19))
                            ligne.ProvisionTransport = MySqlValeur.GetDecimal(19);

                        if (!MySqlValeur.IsDBNull(20))
                            ligne.IdUniteMesure = MySqlValeur.GetInt32(20);

                        // Ordre comes from the group the line belongs to. It is NULL when the line
                        // has no group or when its group id matches no transactions_groupe row.
                        if (!MySqlValeur.IsDBNull(21))
                            ligne.Ordre = MySqlValeur.GetInt32(21);

                        if (!MySqlValeur.IsDBNull(22))
                            ligne.IdGroupe = MySqlValeur.GetInt32(22);

                        if (!MySqlValeur.IsDBNull(23))
                            ligne.IdFournisseur = MySqlValeur.GetInt32(23);

                        // Ordinal 25 counts the mesure_detail rows for the line, so Mesurer
                        // becomes true for any non-zero count and false for 0.
                        if (!MySqlValeur.IsDBNull(25))
                            ligne.Mesurer = Convert.ToBoolean(MySqlValeur.GetInt16(25));

                        // The select returns the constant 3 for this column, so TypeLigne always
                        // gets the enum member whose value is 3.
                        ligne.TypeLigne = (Transaction.Detail.TypeDeLigne)MySqlValeur.GetInt16(27);

                        if (!MySqlValeur.IsDBNull(28))
                            ligne.IdTransactionEnsemble = MySqlValeur.GetInt32(28);

                        if (!MySqlValeur.IsDBNull(29))
                            ligne.PrixRegulier = MySqlValeur.GetDecimal(29);

                        if (!MySqlValeur.IsDBNull(30))
                            ligne.StatutDeLaCommande = (Detail.StatutCommande)MySqlValeur.GetInt16(30);

                        if (!MySqlValeur.IsDBNull(31))
                            ligne.DateExpedition = MySqlValeur.GetDateTime(31);

                    }
                    cnn.MySqlCommande.Connection.Close();

                    MySqlCmd.Parameters.Clear();
                    return ligne;
                }
            }

            /// <summary>
            /// Re sequencer le numero de ligne dans la base de de données
            /// </summary>
            /// <param name="idTransac">ID de la transaction en cour</param>
            public void ResequencerNumeroDeLigne(int idTransac, string database = null, string address = null)
            {
                // Renumbers the ligne column of one transaction from 1 upward. Every line of an
                // ensemble gets one shared number, and every line outside an ensemble gets its own
                // number.
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand MySqlCmd = cnn.MySqlCommande;

                    // All four parameters are added before any query runs, so the loop can switch
                    // between the two UPDATE texts by changing only values. The select itself uses
                    // only @idTransac.
                    MySqlCmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    MySqlCmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32);
                    MySqlCmd.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32);
                    MySqlCmd.Parameters.Add("@ligne", MySqlDbType.Int32);

                    // In this sort order, lines whose group has an order come first, sorted by
                    // that order. Lines without one (isnull(Ordre) = 1) go last, and ties keep the
                    // current ligne order.
                    MySqlCmd.CommandText = "select dtl.idtransactions_detail,dtl.idtransactions_ensemble, "
                                         + "(select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre "
                                         + "from transactions_detail as dtl where dtl.idtransaction = @idTransac order by isnull(Ordre), Ordre, dtl.ligne;";

                    MySqlCmd.Connection.Open();
                    var MySqlValeur = MySqlCmd.ExecuteReader();

                    List<object[]> listeLigne = new List<object[]>();

                    // Créer la liste des id pour les numeros
                    List<int> listeIdTransac = new List<int>();
                    while (MySqlValeur.Read())
                    {
                        // Each entry holds the line id and the ensemble id, with 0 standing for no
                        // ensemble.
                        object[] ligneTransac = { MySqlValeur.GetInt32(0), null };

                        if (!MySqlValeur.IsDBNull(1))
                        {
                            ligneTransac[1] = MySqlValeur.GetInt32(1);

                            // Only the first line met of each ensemble is kept, because the update
                            // below renumbers the whole ensemble at once. For example, rows A (no
                            // ensemble), B and C (ensemble 5) and D (no ensemble) give A=1, B and
                            // C=2, and D=3.
                            if (listeIdTransac.Contains(Convert.ToInt32(ligneTransac[1])))
                                continue;
                            else
                                listeIdTransac.Add(Convert.ToInt32(ligneTransac[1]));
                        }
                        else
                            ligneTransac[1] = 0;

                        listeLigne.Add(ligneTransac);
                    }
                    // The reader is closed before the updates run, because a connection with an
                    // open data reader cannot execute another command.
                    MySqlValeur.Close();

                    // Mettre à jour le numero de ligne de chaque ligne ou ensemble dans l'ordre
                    int numero = 0;
                    // numero starts at 0 and is incremented before use, so the first entry gets 1
                    // and the numbers have no gaps, even though later ensemble lines were skipped.
                    foreach (object[] ligneTransac in listeLigne)
                    {
                        numero += 1;

                        // A positive ensemble id updates every detail row carrying that ensemble
                        // id; otherwise only the single line with that id is updated. The
                        // parameter not named by the current text keeps an earlier value, which
                        // that text never reads.
                        if (Convert.ToInt32(ligneTransac[1]) > 0)
                        {
                            MySqlCmd.CommandText = "update transactions_detail set ligne = @ligne where idtransactions_ensemble = @idTransacEnsemble;";
                            MySqlCmd.Parameters["@idTransacEnsemble"].Value = Convert.ToInt32(ligneTransac[1]);
                        }
                        else
                        {
                            MySqlCmd.CommandText = "update transactions_detail set ligne = @ligne where idtransactions_detail = @idLigneTransac;";
                            MySqlCmd.Parameters["@idLigneTransac"].Value = Convert.ToInt32(ligneTransac[0]);
                        }

                        MySqlCmd.Parameters["@ligne"].Value = numero;
                        MySqlCmd.ExecuteNonQuery();
                    }

                    cnn.MySqlCommande.Connection.Close();

                    MySqlCmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Permet de vérifier si un produit ne doit pas aller au retour à un endroit physique
            /// </summary>
            /// <param name="idStck">ID du stock</param>
            public bool IgnorerLaReserve(int idStck)
            {
                // Returns true only when the product behind the stock has its ignorer_reserve flag
                // set and the stock still has a positive quantity on hand or on order. It returns
                // false otherwise, including when the stock id matches no row.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand MySqlCmd = cnn.MySqlCommande;
                    MySqlCmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                    // When LocRetourBloque is set, location type 4 joins types 2, 6 and 7 in the
                    // excluded set, so quantity held in type 4 locations no longer counts.
                    if (Singleton.GetInstance.Parametre.LocRetourBloque)
                    {
                        // The second column adds two amounts: the quantity held in non-excluded
                        // locations, and ordered minus received quantity on order lines that are
                        // not finally received, not services and not est_backorder 3. Each part
                        // becomes 0 when it has no rows. For example, 0 on hand plus an order of
                        // 10 with 4 received gives 6.
                        MySqlCmd.CommandText = "select p.ignorer_reserve, "
                                              + "ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type <> 2 and l.type <> 4 and l.type <> 6 and l.type <> 7 where ls.idstock = @idStck), 0) + "
                                              + "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = @idStck and dtl.service = 0 and dtl.est_backorder <> 3), 0) "
                                              + "from stock as stck join produit as p on p.id = stck.idproduit where stck.id = @idStck;";
                    }
                    else
                    {
                        MySqlCmd.CommandText = "select p.ignorer_reserve, "
                                              + "ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type <> 2 and l.type <> 6 and l.type <> 7 where ls.idstock = @idStck), 0) + "
                                              + "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.service = 0 and dtl.est_backorder <> 3), 0) "
                                              + "from stock as stck join produit as p on p.id = stck.idproduit where stck.id = @idStck;";
                    }

                    MySqlCmd.Connection.Open();
                    var MySqlValeur = MySqlCmd.ExecuteReader();

                    bool retour = false;
                    if (MySqlValeur.Read())
                    {
                        bool ignorerReserve = Convert.ToBoolean(MySqlValeur.GetInt16(0));
                        decimal QTelorExistDansCieSurface = MySqlValeur.GetDecimal(1);

                        // Only a strictly positive total counts, so a total of 0 or less gives
                        // false even when the flag is set.
                        if (ignorerReserve && QTelorExistDansCieSurface > 0)
                            retour = true;
                    }

                    cnn.MySqlCommande.Connection.Close();
                    MySqlCmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Permet de vérifier si le stock ou la ligne sont dans une localisation;
            /// </summary>
            /// <param name="idStck">Id du stock</param>
            /// <param name="idLigneTransac">Id de la ligne</param>
            /// <param name="idSucc">Id de la succursale</param>
            public int CountCueilletteEtLocStck(int idStck, int idLigneTransac, int idSucc)
            {
                // Counts the distinct locations tied to this stock or this transaction line. These
                // are branch locations of types 0, 1 or 3, plus type 4 when LocRetourBloque is
                // off, that hold a positive quantity of the stock, together with the locations
                // recorded in transactions_cueillette for the line.
                using (Connexion mySql = new Connexion(true))
                {
                    MySqlCommand cmd = mySql.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    if (Singleton.GetInstance.Parametre.LocRetourBloque)
                        cmd.CommandText = ("select count(IdLoc) from (select ls.idlocalisation IdLoc from localisationstock as ls"
                                            + " join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc"
                                            + " where ls.idstock = @idStck and ls.quantite > 0 and (l.type = 0 or l.type = 1 or l.type = 3)"
                                            + " union select cu.idlocalisation IdLoc from transactions_cueillette as cu where cu.idlignetransaction = @idLigneTransac"
                                            + " ) x;");
                    else
                        cmd.CommandText = ("select count(IdLoc) from (select ls.idlocalisation IdLoc from localisationstock as ls"
                                            + " join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc"
                                            + " where ls.idstock = @idStck and ls.quantite > 0 and (l.type = 0 or l.type = 1 or l.type = 3 or l.type = 4)"
                                            + " union select cu.idlocalisation IdLoc from transactions_cueillette as cu where cu.idlignetransaction = @idLigneTransac"
                                            + ") x;");

                    cmd.Connection.Open();
                    var MySqlValeur = cmd.ExecuteReader();
                    int QteReelLoc = 0;
                    // COUNT always returns one row, so the result is 0 only when neither half of
                    // the union finds a location.
                    if (MySqlValeur.Read())
                        QteReelLoc = MySqlValeur.GetInt32(0);

                    mySql.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return QteReelLoc;
                }
            }

            /// <summary>
            /// Permet de vérifier si le stock ou la ligne sont dans une localisation;
            /// Si vous enlevez le bloc Parameterer, il va essayer d'ouvrir une connexion avec les statics, 
            /// ce qui n'existe surement pas dans le contexte d'application
            /// </summary>
            /// <param name="idStck">Id du stock</param>
            /// <param name="idLigneTransac">Id de la ligne</param>
            /// <param name="idSucc">Id de la succursale</param>
            /// <param name="database">le nom de la db a aller chercher, fonctionne avec l'address</param>
            /// <param name="address">le nom de l'address a aller chercher la db, fonctionne avec le database</param>
            /// <param name="locRetourBloque">le nom de la parametre a aller chercher car aucune connexion avec les statique avec Mobile</param>
            public int CountCueilletteEtLocStckMobile(int idStck, int idLigneTransac
                                                    , int idSucc, bool locRetourBloque
                                                    , string database = null, string address = null)
            {
                // Runs the same count as CountCueilletteEtLocStck. The difference is that the
                // location-type choice comes from the locRetourBloque argument instead of the
                // Singleton parameters, and the connection is built from database and address.
                using (Connexion mySql = new Connexion(database, address))
                {
                    MySqlCommand cmd = mySql.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // When locRetourBloque is true, type 4 is dropped from the eligible location
                    // types, matching the flagged branch of CountCueilletteEtLocStck.
                    if (locRetourBloque)
                        cmd.CommandText = ("select count(IdLoc) from (select ls.idlocalisation IdLoc from localisationstock as ls"
                                            + " join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc"
                                            + " where ls.idstock = @idStck and ls.quantite > 0 and (l.type = 0 or l.type = 1 or l.type = 3)"
                                            + " union select cu.idlocalisation IdLoc from transactions_cueillette as cu where cu.idlignetransaction = @idLigneTransac"
                                            + " ) x;");
                    else
                        cmd.CommandText = ("select count(IdLoc) from (select ls.idlocalisation IdLoc from localisationstock as ls"
                                            + " join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc"
                                            + " where ls.idstock = @idStck and ls.quantite > 0 and (l.type = 0 or l.type = 1 or l.type = 3 or l.type = 4)"
                                            + " union select cu.idlocalisation IdLoc from transactions_cueillette as cu where cu.idlignetransaction = @idLigneTransac"
                                            + ") x;");

                    cmd.Connection.Open();
                    var MySqlValeur = cmd.ExecuteReader();
                    int QteReelLoc = 0;
                    if (MySqlValeur.Read())
                        QteReelLoc = MySqlValeur.GetInt32(0);

                    mySql.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return QteReelLoc;
                }
            }

            /// <summary>
            /// Permet de recuperer le nombre de lignes non facturer des la transaction (Bon de commande ou Facture)
            /// </summary>
            /// <param name="idTransac">Id de la transaction a chercher</param>
            /// <param name="database">Nom de la Database cible si on veut autre chose que les parametres de stock</param>
            /// <param name="address">Adresse du serveur cible si on veut autre chose que les parametres de stock</param>
            public int GetNombreLignesNonFacturees(int idTransac, string database = null, string address = null)
            {
                // Counts the transaction's lines that have no invoice, treating an idfacture of
                // NULL and of 0 alike. COUNT returns 0 when the transaction has no such lines.
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand MySqlCmd = cnn.MySqlCommande;
                    MySqlCmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                    MySqlCmd.CommandText = "SELECT count(dtl.idtransactions_detail) from transactions_detail as dtl where (dtl.idfacture is null or dtl.idfacture = 0) "
                                         + "AND dtl.idTransaction = @idTransac;";

                    MySqlCmd.Connection.Open();
                    var MySqlValeur = MySqlCmd.ExecuteReader();

                    int retour = 0;
                    if (MySqlValeur.Read())
                        retour = MySqlValeur.GetInt32(0);

                    cnn.MySqlCommande.Connection.Close();
                    MySqlCmd.Parameters.Clear();

                    return retour;
                }
            }

            /// <summary>
            /// Reports whether any detail_commande row points back to this transaction line through
            /// sequence_bv. HasRows is checked without calling Read, which is enough to know
            /// whether anything matched.
            /// </summary>
            public bool FaitPartieDuneCommande(int idLigneTransac, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand MySqlCmd = cnn.MySqlCommande;
                    MySqlCmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    MySqlCmd.CommandText = "select idlignecommande from detail_commande where sequence_bv = @idLigneTransac;";

                    MySqlCmd.Connection.Open();
                    var MySqlValeur = MySqlCmd.ExecuteReader();

                    bool retour = MySqlValeur.HasRows;

                    cnn.MySqlCommande.Connection.Close();
                    MySqlCmd.Parameters.Clear();

                    return retour;
                }
            }

            /// <summary>
            /// Reports whether the line appears in livraisons_localisation. The limit 1 clause
            /// stops at the first match, since only existence matters.
            /// </summary>
            public bool FaitPartieDuneLivraison(int idLigneTransac, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand MySqlCmd = cnn.MySqlCommande;
                    MySqlCmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    MySqlCmd.CommandText = "select iddetail_transac from livraisons_localisation where iddetail_transac = @idLigneTransac limit 1;";

                    MySqlCmd.Connection.Open();
                    var MySqlValeur = MySqlCmd.ExecuteReader();

                    bool retour = MySqlValeur.HasRows;

                    cnn.MySqlCommande.Connection.Close();
                    MySqlCmd.Parameters.Clear();

                    return retour;
                }
            }

            /// <summary>
            /// Reports whether the line appears in commande_poseur_detail, optionally narrowed to
            /// one installation detail.
            /// </summary>
            public bool FaitPartieDuneCommandePoseur(int idLigneTransac, int idInstallationDetaille, bool regarderIntallationDetaille = false, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand MySqlCmd = cnn.MySqlCommande;
                    MySqlCmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // The extra filter and its parameter are added only when
                    // regarderIntallationDetaille is true and the id is positive. The same test
                    // guards both steps, so the SQL never names @idInstallationDetail without it
                    // being bound.
                    if (idInstallationDetaille > 0 && regarderIntallationDetaille)
                        MySqlCmd.Parameters.Add("@idInstallationDetail", MySqlDbType.Int32).Value = idInstallationDetaille;

                    MySqlCmd.CommandText = "select idcommande_poseur_detail from commande_poseur_detail where idlignetransaction = @idLigneTransac ";
                    if (idInstallationDetaille > 0 && regarderIntallationDetaille)
                        MySqlCmd.CommandText += " and idtransactions_installation_detaille = @idInstallationDetail ";
                    MySqlCmd.CommandText += " limit 1;";

                    MySqlCmd.Connection.Open();
                    var MySqlValeur = MySqlCmd.ExecuteReader();

                    bool retour = MySqlValeur.HasRows;

                    cnn.MySqlCommande.Connection.Close();
                    MySqlCmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Sums the amounts paid for the line in detail_paiement_poseur. SUM over no rows
            /// yields NULL, which the IsDBNull check turns into 0.
            /// </summary>
            public decimal GetMontantInstallationPaye(int idLigneTransac)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand MySqlCmd = cnn.MySqlCommande;
                    MySqlCmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    MySqlCmd.CommandText = "select sum(montant_paye) from detail_paiement_poseur where idlignetransaction = @idLigneTransac;";

                    MySqlCmd.Connection.Open();
                    var MySqlValeur = MySqlCmd.ExecuteReader();

                    decimal retour = 0;
                    if (MySqlValeur.Read() && !MySqlValeur.IsDBNull(0))
                        retour = MySqlValeur.GetDecimal(0);

                    cnn.MySqlCommande.Connection.Close();
                    MySqlCmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Returns the stored ligne number of one detail line, or 0 when no row has that id. A
            /// result of 0 therefore cannot be told apart from a line actually numbered 0.
            /// </summary>
            public int GetLigneParIdLigneTransaction(int idLigneTransaction)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand MySqlCmd = cnn.MySqlCommande;
                    MySqlCmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;

                    MySqlCmd.CommandText = "select ligne from transactions_detail where idtransactions_detail = @idLigneTransac;";

                    MySqlCmd.Connection.Open();
                    var MySqlValeur = MySqlCmd.ExecuteReader();

                    int retour = 0;
                    if (MySqlValeur.Read())
                        retour = MySqlValeur.GetInt32(0);

                    cnn.MySqlCommande.Connection.Close();
                    MySqlCmd.Parameters.Clear();
                    return retour;
                }
            }
        }
        #endregion
    }


}
