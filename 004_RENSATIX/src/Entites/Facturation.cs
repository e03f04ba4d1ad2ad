/*
 * Reads transaction and invoice detail lines from MySQL and turns each row into a
 * Transaction.Detail, and also gives the next free line number for a transaction. Every method
 * follows the same sequence: create a Connexion in a using block, bind one Int32 parameter on the
 * MySqlCommande it exposes, set the SQL, open the connection, read all rows, then close the
 * connection and clear the parameters. Columns are read by ordinal position, not by name, so each
 * SELECT's column order and the reader indexes that follow it must be changed together. The
 * display query builds one ordered list from several UNION ALL branches, and a Type column tells
 * the branches apart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using static RENSATIX.Entites.Transaction.Detail;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
      
        #region Classes publiques
        /// <summary>
        /// Obtient les informations sur les factures.
        /// </summary>
        public partial class Facturation
        {
            /// <summary>
            /// Obtient la prochaine ligne disponible dans la transaction detail.
            /// </summary>
            /// <param name="idTransac">Id de la transaction.</param>
            /// <returns>Prochaine ligne disponible.</returns>
            public Int32 GetProchaineLigne(Int32 idTransac, string database = null, string address = null)
            {
                // database and address default to null and are passed to Connexion unchanged; the
                // Connexion is disposed when the using block ends, including when an exception is
                // thrown.
                using (Connexion connexionDuPropriétaire = new Connexion(database, address, true))
                {
                    // Assignation des paramètres.
                    MySqlCommand cmd = connexionDuPropriétaire.MySqlCommande;
                    // The transaction id is bound as a typed parameter rather than pasted into the
                    // SQL text.
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                    // Assignation du texte de la commande sql.
                    cmd.CommandText = "select ligne from transactions_detail where idtransaction = @idTransac order by ligne desc limit 1;";

                    // Ouverture de la connexion.
                    cmd.Connection.Open();

                    // Exécute la commande sql.
                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Starting at 0 means a transaction with no detail rows yields 1 after the
                    // increment below; the first line of a new transaction is therefore numbered
                    // 1.
                    Int32 binLink = 0;
                    // The query sorts by ligne descending with LIMIT 1, so there is at most one
                    // row and it holds the highest line number; the value is read as a 16-bit
                    // integer and widened to Int32.
                    if (reader.Read())
                        // Obtention du dernier numéro de ligne.
                        binLink = reader.GetInt16(0);

                    // Fermeture de la connexion.
                    cmd.Connection.Close();
                    // Removes @idTransac from the command obtained from the Connexion once the
                    // query is finished.
                    cmd.Parameters.Clear();

                    // Ajoute 1 au pointeur, pour s'assurer qu'il n'y aura pas de doublon avec l'insert plus tard.
                    binLink++;

                    return binLink;
                }
            }

            /// <summary>
            /// Obtient la liste des détails d'une facture/commandes/soumissions à l'affichage.
            /// </summary>
            /// <param name="idTransac">Id de la transaction.</param>
            /// <returns>Liste des détails.</returns>
            public List<Transaction.Detail> GetLstDetailParTransacPourAffichage(Int32 idTransac, string database = null, string address = null)
            {
                // Builds the display list of a transaction: group headers, detail lines, ensemble
                // headers and notes, line notes and group subtotals, all in one result set ordered
                // for display.
                using (Connexion connexionDuPropriétaire = new Connexion(database, address, true))
                {
                    // Assignation des paramètres.
                    MySqlCommand cmd = connexionDuPropriétaire.MySqlCommande;
                    // The single @idTransac parameter is used by every UNION branch, including the
                    // subquery that totals each group. The first branch emits one Type 0 row per
                    // group, with Ligne 0, the group name as description and the group's order.
                    // The second emits Type 3 rows for real detail lines, leaving out expense and
                    // contractual-retention lines. Column 9 is the discount as a percent, 10 is
                    // the net unit price rounded to 3 decimals, and 11 is the quantity times the
                    // net price rounded to 2. For example, price 10.00, discount 0.15 and quantity
                    // 3 give 15, 8.500 and 25.50. Column 32 lists the fabrication process codes,
                    // and column 33 is filled only when the category has aucune_incidence = 1.
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                    // Assignation du texte de la commande sql.
                    cmd.CommandText = "SELECT 0 IdDetailTransac, 0 Ligne, NULL, grTransac.nom, NULL, NULL, NULL, " +
                    "NULL, NULL, NULL, NULL, NULL, '', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL, " +
                    "grTransac.ordre Ordre, grTransac.idgroupe_transaction, NULL, NULL, 0,null, 0 Type, NULL, NULL,NULL,NULL,NULL,NULL " +
                    "FROM transactions_groupe AS grTransac WHERE grTransac.idtransaction = @idTransac " +
                    "UNION ALL SELECT dtl.idtransactions_detail IdDetailTransac, dtl.ligne Ligne, IF(stck.numero > 1, stck.numero, p.numero), " +
                    "dtl.description, dtl.qte_vendue, dtl.qte_expedie, (SELECT SUM(p.quantite) FROM transactions_priorite AS p WHERE " +
                    "p.idtransactions_detail = dtl.idtransactions_detail), um.codefr, dtl.prix, dtl.escompte * 100, dtl.prix - CAST(dtl.prix * " +
                    "IFNULL(dtl.escompte, 0) AS DECIMAL (10 , 3 )), CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix * IFNULL(dtl.escompte, 0)) " +
                    "AS DECIMAL (10 , 2 )) AS DECIMAL (10 , 2 )), IFNULL(p.marquepriveefr, ''), IFNULL(p.marquepriveean, ''), dtl.idproduit, dtl.idstock, " +
                    "dtl.cout, dtl.note, dtl.piece, dtl.provision_transport, dtl.idunite_mesure, (SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE " +
                    "grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, dtl.idgroupe, dtl.idfournisseur, dtl.idfacture, (SELECT COUNT(m.idlignetransaction) FROM " +
                    "mesure_detail AS m WHERE m.idlignetransaction = dtl.idtransactions_detail),ifnull((select pj.idtransactions_detail_pj from transactions_detail_pj as pj where " +
                    "pj.idtransactions_detail = dtl.idtransactions_detail limit 1),0), 3 Type, dtl.idtransactions_ensemble, dtl.prix_regulier,dtl.statut_commande,dtl.date_expedition,"+
                    "(select GROUP_CONCAT(CONCAT(pf.code, IF(tdpf.option_supplementaire IS NOT NULL AND tdpf.option_supplementaire <> '', CONCAT(' (', tdpf.option_supplementaire, ')'), '')) "+ 
                    "SEPARATOR ', ') from transactions_detail_procede_fabrication as tdpf join procede_fabrication as pf on pf.idprocede = tdpf.idprocede_fabrication where "+ 
                    "tdpf.idtransactions_detail = dtl.idtransactions_detail),if(c.idcategories is not null and c.aucune_incidence = 1,(select sum(comm_dtl.quantite) " +
                    "from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail),null) " +
                    "FROM transactions_detail AS dtl LEFT JOIN produit AS p ON p.id = dtl.idproduit LEFT JOIN stock AS stck ON stck.id = dtl.idstock LEFT JOIN unite_vente AS um ON um.id = dtl.idunite_mesure " +
                    "LEFT JOIN categories as c on c.idcategories = p.CategorieProduit "+
                    "WHERE dtl.idtransaction = @idTransac and dtl.est_une_depense = 0 and dtl.retenue_contractuelle = 0 ";

                    // Adds two branches per product ensemble, each collapsed to one row by GROUP
                    // BY. Type 1 is the ensemble header: id 0, the line number of a linked detail
                    // row, the ensemble code, description and quantity, with the ensemble price in
                    // columns 10 and 29. Type 2 is an ensemble note row: it appears only when the
                    // note or the piece is non-empty, and its description is the note and the
                    // piece joined by a space.
                    cmd.CommandText += " UNION ALL SELECT 0 IdDetailTransac, tdl.ligne Ligne, ep.code_ensemble, tep.description, tep.quantite, NULL, NULL, " +
                        "NULL, NULL, NULL, tep.prix, NULL, NULL, NULL, NULL, NULL, NULL, tep.note, tep.piece, NULL, NULL, (SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE " +
                        "grTransac.idgroupe_transaction = tdl.idgroupe) Ordre, tdl.idgroupe, NULL, NULL, 0,ifnull((select pj.idtransactions_detail_pj from transactions_detail_pj as pj where " +
                        "pj.idtransactions_detail = tdl.idtransactions_detail limit 1),0), 1 Type, tep.idtransactions_ensemble, tep.prix, NULL, NULL, NULL, NULL " +
                        "FROM transactions_ensemble_produit AS tep JOIN ensemble_produit AS ep ON ep.idensemble = tep.idensemble " +
                        "JOIN transactions_detail AS tdl ON tdl.idtransactions_ensemble = tep.idtransactions_ensemble " +
                        "WHERE tep.idtransaction = @idTransac GROUP BY tep.idtransactions_ensemble " +
                        "UNION ALL SELECT 0 IdDetailTransac, tdl.ligne Ligne, NULL, " +
                        "CONCAT(IFNULL(tep.note, ''), ' ', IFNULL(tep.piece, '')), NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, '', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL, " +
                        "(SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE grTransac.idgroupe_transaction = tdl.idgroupe) Ordre, tdl.idgroupe, NULL, NULL, 0,null, 2 Type, " +
                        "tep.idtransactions_ensemble, NULL, NULL, NULL, NULL, NULL " +
                        "FROM transactions_ensemble_produit AS tep JOIN transactions_detail AS tdl ON tdl.idtransactions_ensemble = tep.idtransactions_ensemble " +
                        "WHERE tep.idtransaction = @idTransac AND (tep.note <> '' OR tep.piece <> '') GROUP BY tep.idtransactions_ensemble ";

                    // Type 4 rows repeat a detail line's id and line number and carry its note and
                    // piece text, order status and shipping date; they appear when any of those is
                    // set. Type 6 rows are group subtotals with a NULL Ligne and, in column 11,
                    // the sum of the same rounded line totals as Type 3. The ORDER BY puts grouped
                    // rows before ungrouped ones and sorts groups by Ordre. Within a group, the
                    // header (Ligne 0) comes first, then numbered lines, then the subtotal, since
                    // ISNULL(Ligne) sends NULL lines last. Ties fall to IdDetailTransac and then
                    // Type: a detail line with id 42 (Type 3) comes just before its note row (id
                    // 42, Type 4). Every branch must keep the same 34 columns in the same order,
                    // because the loop reads them by position 0 to 33.
                    cmd.CommandText += " UNION ALL SELECT dtl.idtransactions_detail IdDetailTransac, dtl.ligne Ligne, NULL, " +
                    "CONCAT(IFNULL(dtl.note, ''), ' ', IFNULL(dtl.piece, '')), NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, " +
                    "'', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL, (SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE grTransac.idgroupe_transaction = dtl.idgroupe) Ordre " +
                    ", dtl.idgroupe, NULL, dtl.idfacture, 0,null, 4 Type, dtl.idtransactions_ensemble, NULL, dtl.statut_commande,dtl.date_expedition, NULL, NULL " +
                    "FROM transactions_detail AS dtl "+
                    "WHERE dtl.idtransaction = @idTransac AND (dtl.note <> '' OR dtl.piece <> '' or dtl.statut_commande is not null or dtl.date_expedition is not null) "+
                    "UNION ALL SELECT 0 IdDetailTransac, NULL Ligne, NULL, grTransac.nom, NULL, NULL, NULL, " +
                    "NULL, NULL, NULL, NULL, (SELECT SUM(CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix * IFNULL(dtl.escompte, 0)) " +
                    "AS DECIMAL (10 , 2 )) AS DECIMAL (10 , 2 ))) FROM transactions_detail AS dtl WHERE dtl.idtransaction = @idTransac AND dtl.idgroupe = grTransac.idgroupe_transaction AND dtl.est_une_depense = 0 AND dtl.retenue_contractuelle = 0), " +
                    "'', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL, grTransac.ordre Ordre, grTransac.idgroupe_transaction, NULL, NULL, 0,null, 6 Type, NULL, NULL, NULL, NULL, NULL, NULL " +
                    "FROM transactions_groupe AS grTransac WHERE grTransac.idtransaction = @idTransac " +
                    "ORDER BY ISNULL(Ordre) , Ordre , ISNULL(Ligne) , Ligne ,IdDetailTransac, Type;";

                    // Ouverture de la connexion.
                    cmd.Connection.Open();

                    // Exécute la commande sql.
                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Temps de réponse minimal à la fin.
                    // Itinère sur chaque enregistrement de la liste obtenu.
                    List<Transaction.Detail> lLstDetailFacture = new List<Transaction.Detail>();
                    // Each row becomes one Detail. Only column 0 (id) and column 27 (Type) are
                    // read without a null check, because every branch fills them; ensemble, header
                    // and subtotal rows carry id 0.
                    while (reader.Read())
                    {
                        Int32 ligne = 0;
                        // Test s'il n'y a pas de valeur dans le champ.
                        if (!reader.IsDBNull(1))
                            // Obtention du dernier numéro
                            ligne = reader.GetInt32(1);

                        // The invoice id is read before the Detail is built because the
                        // constructor takes it; it stays null for every branch except Types 3 and
                        // 4, which carry dtl.idfacture.
                        int? vIdFacture = new int?();

                        // IdFacture
                        if (!reader.IsDBNull(24))
                            vIdFacture = reader.GetInt32(24);

                        // Création de l'enregistrement.
                        Transaction.Detail ligneDetailFacture = new Transaction.Detail(reader.GetInt32(0), idTransac, vIdFacture, ligne);

                        // ProduitStock
                        if (!reader.IsDBNull(2))
                            ligneDetailFacture.ProduitStock = reader.GetString(2);

                        // Description
                        if (!reader.IsDBNull(3))
                            ligneDetailFacture.Description = reader.GetString(3);

                        //QteVendue
                        if (!reader.IsDBNull(4))
                            ligneDetailFacture.QteVendue = reader.GetDecimal(4);

                        //QteExpedie
                        if (!reader.IsDBNull(5))
                            ligneDetailFacture.QteExpedie = reader.GetDecimal(5);

                        //QteReserve
                        if (!reader.IsDBNull(6))
                            ligneDetailFacture.QteReserve = reader.GetDecimal(6);

                        //UM
                        if (!reader.IsDBNull(7))
                            ligneDetailFacture.UM = reader.GetString(7);

                        // Prix
                        if (!reader.IsDBNull(8))
                            ligneDetailFacture.Prix = reader.GetDecimal(8);

                        // Escompte
                        if (!reader.IsDBNull(9))
                            ligneDetailFacture.Escompte = reader.GetDecimal(9);

                        // PrixVente
                        if (!reader.IsDBNull(10))
                            ligneDetailFacture.PrixVente = reader.GetDecimal(10);

                        // Total
                        if (!reader.IsDBNull(11))
                            ligneDetailFacture.Total = reader.GetDecimal(11);

                        // MarquePriveeFr
                        if (!reader.IsDBNull(12))
                            ligneDetailFacture.MarquePriveeFr = reader.GetString(12);

                        // MarquePriveeAn
                        if (!reader.IsDBNull(13))
                            ligneDetailFacture.MarquePriveeAn = reader.GetString(13);

                        // idProduit
                        if (!reader.IsDBNull(14))
                            ligneDetailFacture.IdProduit = reader.GetInt32(14);

                        // idStock
                        if (!reader.IsDBNull(15))
                            ligneDetailFacture.IdStock = reader.GetInt32(15);

                        // Cout
                        if (!reader.IsDBNull(16))
                            ligneDetailFacture.Cout = reader.GetDecimal(16);

                        // Note
                        if (!reader.IsDBNull(17))
                            ligneDetailFacture.Note = reader.GetString(17);

                        // Piece
                        if (!reader.IsDBNull(18))
                            ligneDetailFacture.Piece = reader.GetString(18);

                        // ProvisionTransport
                        if (!reader.IsDBNull(19))
                            ligneDetailFacture.ProvisionTransport = reader.GetDecimal(19);

                        // idUniteMesure
                        if (!reader.IsDBNull(20))
                            ligneDetailFacture.IdUniteMesure = reader.GetInt32(20);

                        // Ordre
                        if (!reader.IsDBNull(21))
                            ligneDetailFacture.Ordre = reader.GetInt32(21);

                        // idGroupe
                        if (!reader.IsDBNull(22))
                            ligneDetailFacture.IdGroupe = reader.GetInt32(22);

                        // IdFournisseur
                        if (!reader.IsDBNull(23))
                            ligneDetailFacture.IdFournisseur = reader.GetInt32(23);

                        // Mesurer
                        if (!reader.IsDBNull(25))
                            ligneDetailFacture.Mesurer = Convert.ToBoolean(reader.GetInt16(25));

                        // idPJ
                        if (!reader.IsDBNull(26))
                            ligneDetailFacture.IdPJ = reader.GetInt32(26);

                        // TypeLigne
                        ligneDetailFacture.TypeLigne = (Transaction.Detail.TypeDeLigne)reader.GetInt16(27);

                        // Id de la transaction ensemble
                        if (!reader.IsDBNull(28))
                            ligneDetailFacture.IdTransactionEnsemble = reader.GetInt32(28);

                        // Prix régulier
                        if (!reader.IsDBNull(29))
                            ligneDetailFacture.PrixRegulier = reader.GetDecimal(29);

                        //Statut de la commande
                        if (!reader.IsDBNull(30))
                            ligneDetailFacture.StatutDeLaCommande = (StatutCommande)reader.GetInt16(30);

                        // Date d'expédition
                        if (!reader.IsDBNull(31))
                            ligneDetailFacture.DateExpedition = reader.GetDateTime(31);

                        // Liste des procédés de fabrication
                        if (!reader.IsDBNull(32))
                            ligneDetailFacture.ProcedesAFabriquer = reader.GetString(32);

                        // Column 33 holds the sum of installer order quantities. It is NULL when
                        // the category condition is false or when no installer order row exists,
                        // and in those cases QteOctroye is left as the Detail sets it.
                        if (!reader.IsDBNull(33))
                            ligneDetailFacture.QteOctroye = reader.GetDecimal(33);

                        // Ajout de l'enregistrement à la liste.
                        lLstDetailFacture.Add(ligneDetailFacture);
                    }

                    // Fermeture de la connexion.
                    cmd.Connection.Close();
                    // Removes the parameter from the command once all rows have been read.
                    cmd.Parameters.Clear();

                    // The list keeps the query's display order; it is empty when the transaction
                    // has no groups, lines or ensembles.
                    return lLstDetailFacture;
                }
            }

            /// <summary>
            /// Obtient la liste des détails d'une transaction/ensemble/à l'affichage.
            /// </summary>
            /// <param name="idTransac">Id de la transaction.</param>
            /// <param name="idTransacEnsemble">Id de la transaction ensemble.</param>
            /// <returns>Liste des détails.</returns>
            public List<Transaction.Detail> GetLstDetailParTransacEnsemblePourAffichage(Int32 idTransac, Int32 idTransacEnsemble)
            {
                // Uses the Connexion constructor without database or address, unlike the other
                // methods of this class.
                using (Connexion connexionDuPropriétaire = new Connexion(true))
                {
                    // Assignation des paramètres.
                    MySqlCommand cmd = connexionDuPropriétaire.MySqlCommande;
                    // Only the ensemble id is bound. idTransac takes no part in the query and is
                    // only copied into each Detail as its transaction id.
                    cmd.Parameters.Add("@idTransactionEnsemble", MySqlDbType.Int32).Value = idTransacEnsemble;

                    // Assignation du texte de la commande sql.
                    cmd.CommandText = "SELECT dtl.idtransactions_detail, dtl.ligne Ligne, IF(stck.numero > 1, stck.numero, p.numero), " +
                    "dtl.description, dtl.qte_vendue, dtl.qte_expedie, (SELECT SUM(p.quantite) FROM transactions_priorite AS p WHERE " +
                    "p.idtransactions_detail = dtl.idtransactions_detail), um.codefr, dtl.prix, dtl.escompte * 100, dtl.prix - CAST(dtl.prix * " +
                    "IFNULL(dtl.escompte, 0) AS DECIMAL (10 , 3 )), CAST(dtl.qte_vendue * CAST(dtl.prix - (dtl.prix * IFNULL(dtl.escompte, 0)) " +
                    "AS DECIMAL (10 , 2 )) AS DECIMAL (10 , 2 )), IFNULL(p.marquepriveefr, ''), IFNULL(p.marquepriveean, ''), dtl.idproduit, dtl.idstock, " +
                    "dtl.cout, dtl.note, dtl.piece, dtl.provision_transport, dtl.idunite_mesure, (SELECT grTransac.ordre FROM transactions_groupe AS grTransac WHERE " +
                    "grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, dtl.idgroupe, dtl.idfournisseur, dtl.idfacture, (SELECT COUNT(m.idlignetransaction) FROM " +
                    "mesure_detail AS m WHERE m.idlignetransaction = dtl.idtransactions_detail), 3 Type, dtl.idtransactions_ensemble FROM transactions_detail AS dtl " +
                    "LEFT JOIN produit AS p ON p.id = dtl.idproduit LEFT JOIN stock AS stck ON stck.id = dtl.idstock LEFT JOIN unite_vente AS um ON um.id = dtl.idunite_mesure " +
                    "WHERE dtl.idtransactions_ensemble = @idTransactionEnsemble " +
                    " ORDER BY ISNULL(Ordre) , Ordre , ISNULL(Ligne) , Ligne , Type;";

                    // Ouverture de la connexion.
                    cmd.Connection.Open();

                    // Exécute la commande sql.
                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Temps de réponse minimal à la fin.
                    // Itinère sur chaque enregistrement de la liste obtenu.
                    List<Transaction.Detail> lLstDetailFacture = new List<Transaction.Detail>();
                    // The columns match the display query only up to index 25. Here 25 is the
                    // measurement count, 26 is Type (always 3) and 27 is the ensemble id, so the
                    // index mapping differs from the method above and the two loops cannot be
                    // swapped.
                    while (reader.Read())
                    {
                        // dtl.ligne is the only source of the line number here; a NULL leaves it
                        // at 0.
                        Int32 ligne = 0;
                        // Test s'il n'y a pas de valeur dans le champ.
                        if (!reader.IsDBNull(1))
                            // Obtention du dernier numéro
                            ligne = reader.GetInt32(1);

                        // Column 24 is dtl.idfacture, so the invoice id is null only when the
                        // detail line has none.
                        int? vIdFacture = new int?();

                        // IdFacture
                        if (!reader.IsDBNull(24))
                            vIdFacture = reader.GetInt32(24);

                        // Création de l'enregistrement.
                        Transaction.Detail ligneDetailFacture = new Transaction.Detail(reader.GetInt32(0), idTransac, vIdFacture, ligne);

                        // ProduitStock
                        if (!reader.IsDBNull(2))
                            ligneDetailFacture.ProduitStock = reader.GetString(2);

                        // Description
                        if (!reader.IsDBNull(3))
                            ligneDetailFacture.Description = reader.GetString(3);

                        //QteVendue
                        if (!reader.IsDBNull(4))
                            ligneDetailFacture.QteVendue = reader.GetDecimal(4);

                        //QteExpedie
                        if (!reader.IsDBNull(5))
                            ligneDetailFacture.QteExpedie = reader.GetDecimal(5);

                        //QteReserve
                        if (!reader.IsDBNull(6))
                            ligneDetailFacture.QteReserve = reader.GetDecimal(6);

                        //UM
                        if (!reader.IsDBNull(7))
                            ligneDetailFacture.UM = reader.GetString(7);

                        // Prix
                        if (!reader.IsDBNull(8))
                            ligneDetailFacture.Prix = reader.GetDecimal(8);

                        // Escompte
                        if (!reader.IsDBNull(9))
                            ligneDetailFacture.Escompte = reader.GetDecimal(9);

                        // PrixVente
                        if (!reader.IsDBNull(10))
                            ligneDetailFacture.PrixVente = reader.GetDecimal(10);

                        // Total
                        if (!reader.IsDBNull(11))
                            ligneDetailFacture.Total = reader.GetDecimal(11);

                        // MarquePriveeFr
                        if (!reader.IsDBNull(12))
                            ligneDetailFacture.MarquePriveeFr = reader.GetString(12);

                        // MarquePriveeAn
                        if (!reader.IsDBNull(13))
                            ligneDetailFacture.MarquePriveeAn = reader.GetString(13);

                        // idProduit
                        if (!reader.IsDBNull(14))
                            ligneDetailFacture.IdProduit = reader.GetInt32(14);

                        // idStock
                        if (!reader.IsDBNull(15))
                            ligneDetailFacture.IdStock = reader.GetInt32(15);

                        // Cout
                        if (!reader.IsDBNull(16))
                            ligneDetailFacture.Cout = reader.GetDecimal(16);

                        // Note
                        if (!reader.IsDBNull(17))
                            ligneDetailFacture.Note = reader.GetString(17);

                        // Piece
                        if (!reader.IsDBNull(18))
                            ligneDetailFacture.Piece = reader.GetString(18);

                        // ProvisionTransport
                        if (!reader.IsDBNull(19))
                            ligneDetailFacture.ProvisionTransport = reader.GetDecimal(19);

                        // idUniteMesure
                        if (!reader.IsDBNull(20))
                            ligneDetailFacture.IdUniteMesure = reader.GetInt32(20);

                        // Ordre
                        if (!reader.IsDBNull(21))
                            ligneDetailFacture.Ordre = reader.GetInt32(21);

                        // idGroupe
                        if (!reader.IsDBNull(22))
                            ligneDetailFacture.IdGroupe = reader.GetInt32(22);

                        // IdFournisseur
                        if (!reader.IsDBNull(23))
                            ligneDetailFacture.IdFournisseur = reader.GetInt32(23);

                        // Mesurer
                        if (!reader.IsDBNull(25))
                            ligneDetailFacture.Mesurer = Convert.ToBoolean(reader.GetInt16(25));

                        // TypeLigne
                        ligneDetailFacture.TypeLigne = (Transaction.Detail.TypeDeLigne)reader.GetInt16(26);

                        // Id de la transaction ensemble
                        if (!reader.IsDBNull(27))
                            ligneDetailFacture.IdTransactionEnsemble = reader.GetInt32(27);

                        // Ajout de l'enregistrement à la liste.
                        lLstDetailFacture.Add(ligneDetailFacture);
                    }

                    // Fermeture de la connexion.
                    cmd.Connection.Close();
                    // Removes @idTransactionEnsemble from the command after the rows have been
                    // read.
                    cmd.Parameters.Clear();

                    // The list is ordered by group order, then line number; it is empty when no
                    // detail line belongs to the ensemble.
                    return lLstDetailFacture;
                }
            }

            /// <summary>
            /// Obtient la liste des détails d'une facture/commandes/soumissions
            /// </summary>
            /// <param name="idFacture">Id de la facture.</param>
            /// <returns>Liste des détails de la facture.</returns>
            public List<Transaction.Detail> GetLstDetailParFacture(Int32 idFacture, string database = null, string address = null)
            {
                // Loads the raw detail rows attached to an invoice. It uses SELECT *, so every
                // index below follows the physical column order of transactions_detail, and adding
                // or reordering a table column shifts all of them.
                using (Connexion connexionDuPropriétaire = new Connexion(database, address, true))
                {
                    // Assignation des paramètres.
                    MySqlCommand cmd = connexionDuPropriétaire.MySqlCommande;
                    // The invoice id is bound as @idFact and matched against
                    // transactions_detail.idfacture.
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;

                    // Assignation du texte de la commande sql.
                    cmd.CommandText = "select * from transactions_detail where idfacture = @idFact;";

                    // Ouverture de la connexion.
                    cmd.Connection.Open();

                    // Exécute la commande sql.
                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Itinère sur chaque enregistrement de la liste obtenu.
                    List<Transaction.Detail> lLstDetailFacture = new List<Transaction.Detail>();
                    // Columns 0, 1 and 8 (id, transaction id, line) are passed to the constructor
                    // without a null check, and the invoice id comes from the argument, not the
                    // row. Columns 19, 26 and 27 are read as 16-bit flags, where any nonzero value
                    // becomes true, also without a null check. Columns 2, 18 and 25 are not read.
                    while (reader.Read())
                    {

                        // Création de l'enregistrement.
                        Transaction.Detail ligneDetailFacture = new Transaction.Detail(reader.GetInt32(0), reader.GetInt32(1), idFacture, reader.GetInt32(8));

                        //idProduit
                        if (!reader.IsDBNull(3))
                            ligneDetailFacture.IdProduit = reader.GetInt32(3);

                        // idStock
                        if (!reader.IsDBNull(4))
                            ligneDetailFacture.IdStock = reader.GetInt32(4);

                        // IdFournisseur
                        if (!reader.IsDBNull(5))
                            ligneDetailFacture.IdFournisseur = reader.GetInt32(5);

                        // idUniteMesure
                        if (!reader.IsDBNull(6))
                            ligneDetailFacture.IdUniteMesure = reader.GetInt32(6);

                        // idGroupe
                        if (!reader.IsDBNull(7))
                            ligneDetailFacture.IdGroupe = reader.GetInt32(7);

                        //QteVendue
                        if (!reader.IsDBNull(9))
                            ligneDetailFacture.QteVendue = reader.GetDecimal(9);

                        //QteExpedie
                        if (!reader.IsDBNull(10))
                            ligneDetailFacture.QteExpedie = reader.GetDecimal(10);

                        // Cout
                        if (!reader.IsDBNull(11))
                            ligneDetailFacture.Cout = reader.GetDecimal(11);

                        // Prix
                        if (!reader.IsDBNull(12))
                            ligneDetailFacture.Prix = reader.GetDecimal(12);

                        // Escompte
                        if (!reader.IsDBNull(13))
                            ligneDetailFacture.Escompte = reader.GetDecimal(13);

                        // Description
                        if (!reader.IsDBNull(14))
                            ligneDetailFacture.Description = reader.GetString(14);

                        // Piece
                        if (!reader.IsDBNull(15))
                            ligneDetailFacture.Piece = reader.GetString(15);

                        // Note
                        if (!reader.IsDBNull(16))
                            ligneDetailFacture.Note = reader.GetString(16);

                        // ProvisionTransport
                        if (!reader.IsDBNull(17))
                            ligneDetailFacture.ProvisionTransport = reader.GetDecimal(17);

                        // CoutGeler
                        ligneDetailFacture.CoutGeler = Convert.ToBoolean(reader.GetInt16(19));

                        // Budget
                        if (!reader.IsDBNull(20))
                            ligneDetailFacture.Budget = reader.GetDecimal(20);

                        // Id de la transaction ensemble
                        if (!reader.IsDBNull(21))
                            ligneDetailFacture.IdTransactionEnsemble = reader.GetInt32(21);

                        // Prix régulier
                        if (!reader.IsDBNull(22))
                            ligneDetailFacture.PrixRegulier = reader.GetDecimal(22);

                        // Statut de la commande
                        if (!reader.IsDBNull(23))
                            ligneDetailFacture.StatutDeLaCommande = (StatutCommande)reader.GetInt16(23);

                        // Date d'expédition
                        if (!reader.IsDBNull(24))
                            ligneDetailFacture.DateExpedition = reader.GetDateTime(24);

                        // RetenueContractuelle
                        ligneDetailFacture.RetenueContractuelle = Convert.ToBoolean(reader.GetInt16(26));

                        // EstUneDepense
                        ligneDetailFacture.EstUneDepense = Convert.ToBoolean(reader.GetInt16(27));

                        // Surcharge sur achat
                        if (!reader.IsDBNull(28))
                            ligneDetailFacture.SurchargeAchat = reader.GetDecimal(28);

                       // Ajout de l'enregistrement à la liste.
                       lLstDetailFacture.Add(ligneDetailFacture);
                    }

                    // Fermeture de la connexion.
                    cmd.Connection.Close();
                    // Removes @idFact from the command after the loop.
                    cmd.Parameters.Clear();

                    // Rows come back in the order the database returns them, since the query has
                    // no ORDER BY; the list is empty when no detail line carries this invoice id.
                    return lLstDetailFacture;
                }
            }
        }
        #endregion
    }
}
