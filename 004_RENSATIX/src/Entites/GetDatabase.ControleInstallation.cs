/*
 * Reads commande poseur data from MySQL to produce totals, single details and report lists, and
 * none of it writes to the database. Every method follows the same sequence on the MySqlCommand
 * taken from a new Connexion: add typed parameters, set the SQL text, open the connection, read,
 * close the connection, then clear the parameters before the using block disposes the Connexion.
 * The scalar methods return sums of cost times quantity, quantities or payments. Most of them
 * exclude one commande poseur, so a caller can compare its own figures against all the other
 * orders. The list methods map each row by column ordinal onto CommandePoseur.Detail objects, so
 * the SELECT column order and the reader indexes must always change together.
 */
using WELMEVEX;
using MySqlConnector;
using static RENSATIX.Entites.CommandePoseur;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ControleInstallation
        {
            /// <summary>
            /// Retourne la total d'argent des transactions estimation installation des commandes approuvé pour le détail.
            /// Le résultat ne tient pas compte de la commande en cours.
            /// </summary>
            public decimal GetTotalApprouveParDtl(int idDtl, int idCommPoseur)
            {
                // Sums cout × quantite over the commande_poseur_detail rows tied to control detail
                // idDtl, with each row rounded to two decimals, and leaves out rows of order
                // idCommPoseur. Example: rows (order 5, 3 × 12.346) and (order 7, 2 × 10.00). With
                // idCommPoseur 5 only order 7 counts, giving 20.00. With an id that matches no
                // order both rows count: 37.04 + 20.00 = 57.04.
                using (Connexion dbConnexion = new Connexion(true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtl;
                    Commande.Parameters.Add("@idCommPoseur", MySqlDbType.Int32).Value = idCommPoseur;
                    // sum over zero matching rows is NULL, and ifnull turns it into 0, so an
                    // unknown idDtl gives 0. Rounding happens per row inside the cast, before the
                    // sum, so the total can differ by cents from rounding the raw sum once.
                    Commande.CommandText = "select ifnull(sum(cast(cout * quantite as decimal(10,2))), 0) from commande_poseur_detail where idcommande_poseur <> @idCommPoseur and idtransactions_controle_detail = @idDtl;";

                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    decimal result = 0m;
                    // An aggregate without GROUP BY returns exactly one row, so Read succeeds. The
                    // IsDBNull test is a second guard behind the ifnull in the SQL.
                    if (Reader.Read() && !Reader.IsDBNull(0))
                        result = Reader.GetDecimal(0);

                    // The value is already copied into result, so closing here loses nothing.
                    // Clearing removes @idDtl and @idCommPoseur from MySqlCommande, so a later
                    // query text set on that object does not carry them.
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return result;
                }
            }
            /// <summary>
            /// Retourne le total de quantité des transactions estimation installation des commandes approuvé pour le détail.
            /// Le résultat ne tient pas compte de la commande en cours.
            /// </summary>
            public decimal GetQuantiteApprouveParDtl(int idDtl, int idCommPoseur)
            {
                // Uses the same filter as GetTotalApprouveParDtl, so it covers the same rows, but
                // it sums the raw quantite with no cost and no rounding. Example: quantities 3
                // (order 5) and 2 (order 7) with idCommPoseur 7 give 3.
                using (Connexion dbConnexion = new Connexion(true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtl;
                    Commande.Parameters.Add("@idCommPoseur", MySqlDbType.Int32).Value = idCommPoseur;
                    Commande.CommandText = "select ifnull(sum(quantite), 0) from commande_poseur_detail where idcommande_poseur <> @idCommPoseur and idtransactions_controle_detail = @idDtl;";

                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    decimal result = 0m;
                    // An idDtl with no rows yields 0 through the ifnull, so result is 0m rather
                    // than an exception.
                    if (Reader.Read() && !Reader.IsDBNull(0))
                        result = Reader.GetDecimal(0);

                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return result;
                }
            }
            /// <summary>
            /// Retourne la quantitée total demandé pour la ligne de la transaction.
            /// Le résultat ne tient pas compte de la commande en cours.
            /// </summary>
            public decimal GetQuantiteTotalDesCommandes(int idComm, int idLigneTransac)
            {
                // Filters by transaction line (idlignetransaction) instead of control detail, and
                // excludes order idComm. The parameters come in the order (idComm,
                // idLigneTransac), which is the reverse of GetCoutTotalDesCommandes. Swapped int
                // arguments still compile and query the wrong ids.
                using (Connexion dbConnexion = new Connexion(true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    Commande.Parameters.Add("@idCommPoseur", MySqlDbType.Int32).Value = idComm;
                    Commande.CommandText = "select ifnull(sum(quantite), 0) from commande_poseur_detail where idcommande_poseur <> @idCommPoseur and idlignetransaction = @idLigneTransac;";

                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    decimal result = 0m;
                    // There is no IsDBNull test here. GetDecimal can be called directly only
                    // because the ifnull in the SQL keeps the single aggregate row non-null.
                    // Without it, an unmatched line would hand GetDecimal a NULL, and typed
                    // ADO.NET getters throw on NULL.
                    if (Reader.Read())
                        result = Reader.GetDecimal(0);

                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return result;
                }
            }
            /// <summary>
            /// Retourne le total en argent pris en charge par les commandes d'estimation
            /// Le résultat ne tient pas compte de la commande en cours.
            /// </summary>
            public decimal GetCoutTotalDesCommandes(int idLigneTransac, int idComm, string database = null, string address = null)
            {
                // Money counterpart of GetQuantiteTotalDesCommandes: cout × quantite per row,
                // rounded to two decimals, summed over the transaction line's rows from every
                // order except idComm. It is the only method here that accepts database and
                // address, which it forwards to the Connexion constructor. Example: rows 4 × 20.00
                // (order 9) and 1 × 15.50 (order 10) with idComm 10 give 80.00.
                using (Connexion dbConnexion = new Connexion(database, address, true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigneTransac;
                    Commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idComm;
                    Commande.CommandText = "select ifnull(sum(cast(cout * quantite as decimal(10,2))), 0) from commande_poseur_detail where idlignetransaction = @idLigne and idcommande_poseur <> @idComm;";

                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    decimal result = 0m;
                    if (Reader.Read() && !Reader.IsDBNull(0))
                        result = Reader.GetDecimal(0);

                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return result;
                }
            }
            /// <summary>
            /// Retourne le total d'argent payé pour le détail de commande.
            /// </summary>
            public decimal GetTotalPayeParDetail(int idCommPoseurDtl)
            {
                // Adds every montant in commande_poseur_paye for one commande poseur detail and
                // excludes nothing. The SQL has no ifnull, so a detail without payments yields a
                // NULL sum. The IsDBNull check below is what turns that case into 0m.
                using (Connexion dbConnexion = new Connexion(true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idCommPoseurDtl", MySqlDbType.Int32).Value = idCommPoseurDtl;
                    Commande.CommandText = "select sum(montant) from commande_poseur_paye where idcommande_poseur_detail = @idCommPoseurDtl;";

                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    decimal result = 0m;
                    if (Reader.Read() && !Reader.IsDBNull(0))
                        result = Reader.GetDecimal(0);

                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return result;
                }
            }
            /// <summary>
            /// Retourne la liste de détail d'une commande de commande poseur
            /// </summary>
            public List<RENSATIX.Entites.CommandePoseur.Detail> GetLstDtlParCommande(int idCommande)
            {
                // Lists one order's details joined to their transaction line, product and units,
                // sorted by the transaction's line number. The inner joins to transactions_detail
                // and produit drop any detail whose line or product row is missing, so the list
                // can be shorter than the order's detail count.
                using (Connexion dbConnexion = new Connexion(true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idCommPoseur", MySqlDbType.Int32).Value = idCommande;
                    // Column 10 (CoutTotalBV) is the line's cout × qte_vendue with NULLs read as
                    // 0, rounded to two decimals: 25.00 × 10 gives 250.00. Column 11 sums cost ×
                    // quantity for the same transaction line across every other order, so this
                    // order's own rows never count. The unit code prefers the detail's own unit,
                    // then the line's unit, then ''.
                    Commande.CommandText = "select dtlPose.idcommande_poseur_detail, dtlPose.idcommande_poseur, dtlPose.idlignetransaction, null, dtl.ligne " +
                                                                                ", p.numero, ifnull(dtl.description, '')" +
                                                                                ", dtlPose.quantite, ifnull(um2.codefr,ifnull(um.codefr, '')), dtlPose.cout" +
                                                                                ", cast(ifnull(dtl.cout, 0) * ifnull(dtl.qte_vendue, 0) as decimal(10, 2))" +
                                                                                ", ifnull((select sum(cast(dtlPose2.cout * dtlPose2.quantite as decimal(9, 2))) from commande_poseur_detail as dtlPose2 where dtlPose2.idlignetransaction = dtlPose.idlignetransaction and dtlPose2.idcommande_poseur<> dtlPose.idcommande_poseur), 0)" +
                                                                                ", dtlPose.quantite_avant, dtlPose.cout_avant, dtlPose.details, ifnull(dtl.note, ''), ifnull(dtl.piece, '') " +
                                            "from commande_poseur_detail as dtlPose " +
                                                "join transactions_detail as dtl on dtl.idtransactions_detail = dtlPose.idlignetransaction " + 
                                                "join produit as p on p.id = dtl.idproduit " + 
                                                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                                "left join unite_vente as um2 on um2.id = dtlPose.idunite_mesure " +
                                            "where dtlPose.idcommande_poseur = @idCommPoseur order by dtl.ligne;";
                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    List<RENSATIX.Entites.CommandePoseur.Detail> listeDtl = new List<RENSATIX.Entites.CommandePoseur.Detail>();
                    while (Reader.Read())
                    {
                        // Column 3 is selected as the literal null, so this variable stays null on
                        // every row. The fifth constructor argument is passed as null as well.
                        int? idLigneTransaction = null;
                        if (!Reader.IsDBNull(3))
                            idLigneTransaction = Reader.GetInt32(3);

                        Detail dtl = new Detail(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetInt32(2), idLigneTransaction
                                                , null);

                        // Ordinals must track the SELECT list. Column 4 is the integer line
                        // number, stored as the string Ligne. Columns 12 to 14 may be NULL, and
                        // when they are, the matching properties keep their defaults.
                        dtl.Ligne = Reader.GetInt32(4).ToString();
                        dtl.Code = Reader.GetString(5);
                        dtl.Installation = Reader.GetString(6);
                        dtl.Quantite = Reader.GetDecimal(7);
                        dtl.UM = Reader.GetString(8);
                        dtl.Cout = Reader.GetDecimal(9);
                        dtl.CoutTotalBV = Reader.GetDecimal(10);
                        dtl.CoutTotalAutreCommande = Reader.GetDecimal(11);
                        if (!Reader.IsDBNull(12))
                            dtl.QuantiteAvant = Reader.GetDecimal(12);
                        if (!Reader.IsDBNull(13))
                            dtl.CoutAvant = Reader.GetDecimal(13);
                        if (!Reader.IsDBNull(14))
                            dtl.Details = Reader.GetString(14);
                        dtl.Notes = Reader.GetString(15);
                        dtl.Pieces = Reader.GetString(16);
                        listeDtl.Add(dtl);
                    }

                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return listeDtl;
                }
            }
            /// <summary>
            /// Va chercher les informations d'un détail de commande poseur.
            /// </summary>
            public RENSATIX.Entites.CommandePoseur.Detail GetDetailCommande(int idDetail)
            {
                // Loads one commande_poseur_detail row by its id, or returns null when the id
                // matches nothing. The query uses select *, so every ordinal below depends on the
                // table's physical column order. Adding, dropping or moving a column in that table
                // shifts these indexes without any compile error.
                using (Connexion dbConnexion = new Connexion(true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDetail;
                    Commande.CommandText = "select * from commande_poseur_detail where idcommande_poseur_detail = @idDtl";

                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    Detail dtl = null;
                    if (Reader.Read())
                    {
                        // Columns 3 and 4 are nullable ids that become the constructor's two
                        // optional arguments, null when the database holds NULL.
                        int? idLigneTransaction = null;
                        if (!Reader.IsDBNull(3))
                            idLigneTransaction = Reader.GetInt32(3);
                        int? idLigneTransactionControle = null;
                        if (!Reader.IsDBNull(4))
                            idLigneTransactionControle = Reader.GetInt32(4);

                        dtl = new Detail(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetInt32(2), idLigneTransaction, idLigneTransactionControle);
                        dtl.Quantite = Reader.GetDecimal(5);
                        dtl.Cout = Reader.GetDecimal(6);
                        if (!Reader.IsDBNull(7))
                            dtl.QuantiteAvant = Reader.GetDecimal(7);
                        if (!Reader.IsDBNull(8))
                            dtl.CoutAvant = Reader.GetDecimal(8);
                        if (!Reader.IsDBNull(9))
                            dtl.Details = Reader.GetString(9);

                        // Flag columns 10 and 13 are read as 16-bit integers and converted to
                        // booleans: 0 gives false, any other value gives true.
                        dtl.Bloquer = Convert.ToBoolean(Reader.GetInt16(10));

                        // The unit-of-measure and shift ids are optional. When they are NULL,
                        // IdUniteMesure and IdShift keep the defaults Detail gives them.
                        if (!Reader.IsDBNull(11))
                            dtl.IdUniteMesure = Reader.GetInt32(11);

                        if (!Reader.IsDBNull(12))
                            dtl.IdShift = Reader.GetInt32(12);

                        dtl.Payer = Convert.ToBoolean(Reader.GetInt16(13));
                    }

                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return dtl;
                }
            }
            /// <summary>
            /// Utiliser pour le rapport Prevision installation
            /// </summary>
            public List<RENSATIX.Entites.CommandePoseur.Detail> GetLstDtlParIdTransac(int idTransac)
            {
                using (Connexion dbConnexion = new Connexion(true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    //             0                           1                    2                                             3                              4                             5                 6                                                   7                       8           9                                                                10                                                                                     11                        12  
                    Commande.CommandText = "select dtl.ligne Ligne, p.numero, ifnull(dtl.description, ''), '', ifnull(dtl.note, ''), ifnull(dtl.piece, ''), 0, '', 0, cast(ifnull(dtl.cout, 0) * ifnull(dtl.qte_vendue, 0) as decimal(10, 2)), ifnull((select sum(cast(dtlPose2.cout * dtlPose2.quantite as decimal(9, 2))) from commande_poseur_detail as dtlPose2 where dtlPose2.idlignetransaction = dtlPose.idlignetransaction), 0),'', 0 Type " +
                                                                "from commande_poseur as c " +
                                                                    "join commande_poseur_detail as dtlPose on dtlPose.idcommande_poseur = c.idcommande_poseur " +
                                                                    "join transactions_detail as dtl on dtl.idtransactions_detail = dtlPose.idlignetransaction " +
                                                                    "join produit as p on p.id = dtl.idproduit " +
                                                                "where c.idtransaction = @idTransac " +
                                                                "group by dtlPose.idlignetransaction " +
                                                              "union all " +
                                                              "select dtl.ligne Ligne, '', '', ifnull(dtlPose.details, ''), '', '', dtlPose.quantite, ifnull(um2.codefr,ifnull(um.codefr, '')), dtlPose.cout, 0, 0, p.numero, 1 Type " +
                                                              "from transactions_detail as dtl " +
                                                                    "join commande_poseur_detail as dtlPose on dtlPose.idlignetransaction = dtl.idtransactions_detail " +
                                                                    "join commande_poseur as p on p.idcommande_poseur = dtlPose.idcommande_poseur " +
                                                                    "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                                                    "left join unite_vente as um2 on um2.id = dtlPose.idunite_mesure " +
                                                                "where dtl.idtransaction = @idTransac " +
                            "order by Ligne, Type;";
                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    List<RENSATIX.Entites.CommandePoseur.Detail> listeDtl = new List<RENSATIX.Entites.CommandePoseur.Detail>();
                    while (Reader.Read())
                    {
                        // Each row comes from a union rather than from one detail record, so the
                        // ids passed are 0 and both optional ids are null.
                        RENSATIX.Entites.CommandePoseur.Detail dtl = new Detail(0, 0, 0, null, null);
                        dtl.Ligne = Reader.GetInt32(0).ToString();
                        dtl.Code = Reader.GetString(1);
                        dtl.Installation = Reader.GetString(2);
                        dtl.Details = Reader.GetString(3);
                        dtl.Notes = Reader.GetString(4);
                        dtl.Pieces = Reader.GetString(5);
                        dtl.Quantite = Reader.GetDecimal(6);
                        dtl.UM = Reader.GetString(7);
                        dtl.Cout = Reader.GetDecimal(8);
                        dtl.CoutTotalBV = Reader.GetDecimal(9);
                        dtl.CoutTotalAutreCommande = Reader.GetDecimal(10);
                        dtl.NumeroCommande = Reader.GetString(11);
                        // Column 12 holds the literal 0 or 1 written by each branch and is cast to
                        // Detail.TypeLigne, so those literals must stay in step with that enum.
                        dtl.TypeDeLigne = (Detail.TypeLigne)Reader.GetInt16(12);
                        listeDtl.Add(dtl);
                    }

                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return listeDtl;
                }
            }
            /// <summary>
            /// Utiliser pour le rapport Prevision installation
            /// </summary>
            public List<RENSATIX.Entites.CommandePoseur.Detail> GetLstDtlParIdTransacPourControle(int idTransac)
            {
                using (Connexion dbConnexion = new Connexion(true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    //             0                           1                    2                                             3                              4                             5                 6                                                   7                       8           9                                                                10                                                                                     11                        12  
                    Commande.CommandText = "select dtl.ligne Ligne, p.numero, ifnull(dtl.description, ''), '', ifnull(dtl.note, ''), ifnull(dtl.piece, ''), 0, '', 0, cast(ifnull(dtl.cout, 0) * ifnull(dtl.qte_vendue, 0) as decimal(10, 2)), ifnull((select sum(cast(dtlPose2.cout * dtlPose2.quantite as decimal(9, 2))) from commande_poseur_detail as dtlPose2 where dtlPose2.idlignetransaction = dtlPose.idlignetransaction), 0),'' PO, 0 Type " +
                                                              "from commande_poseur as c " +
                                                                  "join commande_poseur_detail as dtlPose on dtlPose.idcommande_poseur = c.idcommande_poseur " +
                                                                  "join transactions_detail as dtl on dtl.idtransactions_detail = dtlPose.idlignetransaction " +
                                                                  "join produit as p on p.id = dtl.idproduit " +
                                                                "where c.idtransaction = @idTransac "+
                                                                "group by dtlPose.idlignetransaction " +
                                                              "union all " +
                                                              "select dtl.ligne Ligne, ifnull(p.numero, ''), ctrl.description, ifnull(dtlPose.details, ''), '', '', dtlPose.quantite, ifnull(um2.codefr,ifnull(um.codefr, '')), dtlPose.cout, 0, 0, c.numero PO, 1 Type " +
                                                                "from transactions_detail as dtl " +
                                                                    "join commande_poseur_detail as dtlPose on dtlPose.idlignetransaction = dtl.idtransactions_detail " +
                                                                    "join transactions_controle_detail as ctrl on ctrl.idtransactions_controle_detail = dtlPose.idtransactions_controle_detail " +
                                                                    "left join produit as p on p.id = ctrl.idproduit " +
                                                                    "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                                                    "left join unite_vente as um2 on um2.id = dtlPose.idunite_mesure " +
                                                                    "join commande_poseur as c on c.idcommande_poseur = dtlPose.idcommande_poseur " +
                                                                "where dtl.idtransaction = @idTransac "+
                            "order by Ligne, Type, PO;";
                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    List<RENSATIX.Entites.CommandePoseur.Detail> listeDtl = new List<RENSATIX.Entites.CommandePoseur.Detail>();
                    while (Reader.Read())
                    {
                        // Mapping matches GetLstDtlParIdTransac. Column 11 is the order number, or
                        // '' on summary rows.
                        RENSATIX.Entites.CommandePoseur.Detail dtl = new Detail(0, 0, 0, null, null);
                        dtl.Ligne = Reader.GetInt32(0).ToString();
                        dtl.Code = Reader.GetString(1);
                        dtl.Installation = Reader.GetString(2);
                        dtl.Details = Reader.GetString(3);
                        dtl.Notes = Reader.GetString(4);
                        dtl.Pieces = Reader.GetString(5);
                        dtl.Quantite = Reader.GetDecimal(6);
                        dtl.UM = Reader.GetString(7);
                        dtl.Cout = Reader.GetDecimal(8);
                        dtl.CoutTotalBV = Reader.GetDecimal(9);
                        dtl.CoutTotalAutreCommande = Reader.GetDecimal(10);
                        dtl.NumeroCommande = Reader.GetString(11);
                        dtl.TypeDeLigne = (Detail.TypeLigne)Reader.GetInt16(12);
                        listeDtl.Add(dtl);
                    }

                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return listeDtl;
                }
            }
            /// <summary>
            /// Utiliser pour le rapport Prevision installation
            /// </summary>
            public List<RENSATIX.Entites.CommandePoseur.Detail> GetLstDtlParCommandePourControle(int idCommande)
            {
                // Lists one order's details against control lines instead of transaction lines.
                // The line number comes from the control line's ordre, and CoutTotalBV is the
                // control line's cout × quantite. Notes and Pieces come back as empty strings. The
                // query has no ORDER BY, so row order is whatever MySQL returns.
                using (Connexion dbConnexion = new Connexion(true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idCommPoseur", MySqlDbType.Int32).Value = idCommande;
                    // Column 11 is keyed on the control detail and excludes this order. Example:
                    // if control detail 40 is also used by one other order with 2 × 30.00, the
                    // value is 60.00 whatever this order holds.
                    Commande.CommandText = "select dtlPose.idcommande_poseur_detail, dtlPose.idcommande_poseur, dtlPose.idlignetransaction, dtlPose.idtransactions_controle_detail , dtl.ordre " +
                                                                                ", ifnull(p.numero, ''), dtl.description" +
                                                                                ", dtlPose.quantite, ifnull(um2.codefr,ifnull(um.codefr, '')), dtlPose.cout" + 
                                                                                ", cast(dtl.cout * dtl.quantite as decimal(10, 2))" +
                                                                                ", ifnull((select sum(cast(dtlPose2.cout * dtlPose2.quantite as decimal(9, 2))) from commande_poseur_detail as dtlPose2 where dtlPose2.idtransactions_controle_detail = dtlPose.idtransactions_controle_detail and dtlPose2.idcommande_poseur<> dtlPose.idcommande_poseur), 0)" + 
                                                                                ", dtlPose.quantite_avant, dtlPose.cout_avant, dtlPose.details, '', '' " +
                                            "from commande_poseur_detail as dtlPose " +
                                                "join transactions_controle_detail as dtl on dtl.idtransactions_controle_detail = dtlPose.idtransactions_controle_detail " +
                                                "left join produit as p on p.id = dtl.idproduit " +
                                                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                                "left join unite_vente as um2 on um2.id = dtlPose.idunite_mesure " +
                                            "where dtlPose.idcommande_poseur = @idCommPoseur;";
                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    List<RENSATIX.Entites.CommandePoseur.Detail> listeDtl = new List<RENSATIX.Entites.CommandePoseur.Detail>();
                    while (Reader.Read())
                    {
                        // Column 3 is the control detail id and is passed as the fourth
                        // constructor argument; the fifth is null.
                        int? idLigneTransaction = null;
                        if (!Reader.IsDBNull(3))
                            idLigneTransaction = Reader.GetInt32(3);

                        Detail dtl = new Detail(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetInt32(2), idLigneTransaction, null);

                        // ordre becomes the string Ligne, the same way the transaction line number
                        // does in GetLstDtlParCommande.
                        dtl.Ligne = Reader.GetInt32(4).ToString();
                        dtl.Code = Reader.GetString(5);
                        dtl.Installation = Reader.GetString(6);
                        dtl.Quantite = Reader.GetDecimal(7);
                        dtl.UM = Reader.GetString(8);
                        dtl.Cout = Reader.GetDecimal(9);
                        dtl.CoutTotalBV = Reader.GetDecimal(10);
                        dtl.CoutTotalAutreCommande = Reader.GetDecimal(11);
                        if (!Reader.IsDBNull(12))
                            dtl.QuantiteAvant = Reader.GetDecimal(12);
                        if (!Reader.IsDBNull(13))
                            dtl.CoutAvant = Reader.GetDecimal(13);
                        if (!Reader.IsDBNull(14))
                            dtl.Details = Reader.GetString(14);
                        dtl.Notes = Reader.GetString(15);
                        dtl.Pieces = Reader.GetString(16);
                        listeDtl.Add(dtl);
                    }

                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return listeDtl;
                }
            }
            /// <summary>
            /// utilisaer pour le rapport coût
            /// </summary>
            public List<Detail> GetLstDtlParIdLigneTransac(int idLigneTransac, int idPoseur)
            {
                // Lists every order detail on one transaction line with its order number,
                // fournisseur_s name and amount paid so far. It can be narrowed to one idPoseur.
                // An idPoseur of 0 or less adds neither the parameter nor the condition, so rows
                // from every fournisseur_s come back.
                using (Connexion dbConnexion = new Connexion(true))
                {
                    MySqlCommand Commande = dbConnexion.MySqlCommande;
                    Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    if (idPoseur > 0)
                        Commande.Parameters.Add("@idPoseur", MySqlDbType.Int32).Value = idPoseur;
                    // Column 12 sums each detail's payments through a correlated subquery and is 0
                    // when there are none. Example: payments of 100.00 and 50.00 give Paye 150.00.
                    Commande.CommandText = "select dtlPose.idcommande_poseur_detail, dtlPose.idcommande_poseur, dtlPose.idlignetransaction, dtlPose.idtransactions_controle_detail" +
                                                 ", dtl.ligne , p.numero, ifnull(dtl.description, '')" +
                                                 ", dtlPose.quantite, ifnull(um2.codefr,ifnull(um.codefr, '')), dtlPose.cout, c.numero, f.nom, ifnull((select sum(cpp.montant) from commande_poseur_paye as cpp where cpp.idcommande_poseur_detail = dtlPose.idcommande_poseur_detail), 0)" +
                                                 ", dtlPose.idtransactions_installation_detaille " +
                                            "from commande_poseur_detail as dtlPose " +
                                                "join commande_poseur as c on c.idcommande_poseur = dtlPose.idcommande_poseur ";
                    // This is appended while the text still ends with the join on commande_poseur,
                    // so it becomes part of that inner join's ON clause and drops other
                    // fournisseur_s rows. It must stay before the next join is concatenated, and
                    // its trailing space keeps the SQL words apart.
                    if (idPoseur > 0)
                        Commande.CommandText += "and c.idfournisseurservice = @idPoseur ";
                    Commande.CommandText += "join transactions_detail as dtl on dtl.idtransactions_detail = dtlPose.idlignetransaction " +
                                                "join produit as p on p.id = dtl.idproduit " +
                                                "join fournisseur_s as f on f.idfournisseur = c.idfournisseurservice " +
                                                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                                "left join unite_vente as um2 on um2.id = dtlPose.idunite_mesure " +
                                            "where dtlPose.idlignetransaction = @idLigneTransac order by dtl.ligne;";
                    Commande.Connection.Open();
                    MySqlDataReader Reader = Commande.ExecuteReader();

                    List<Detail> listeDtl = new List<Detail>();
                    while (Reader.Read())
                    {
                        // Column 3 (control detail id) and column 13 (installation detail id) are
                        // both nullable and feed the constructor's last two arguments.
                        int? idLigneTransactionControle = null;
                        if (!Reader.IsDBNull(3))
                            idLigneTransactionControle = Reader.GetInt32(3);

                        int? idLigneTransactionInstallationDtl = null;
                        if (!Reader.IsDBNull(13))
                            idLigneTransactionInstallationDtl = Reader.GetInt32(13);


                        Detail dtl = new Detail(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetInt32(2), idLigneTransactionControle, idLigneTransactionInstallationDtl);

                        dtl.Ligne = Reader.GetInt32(4).ToString();
                        dtl.Code = Reader.GetString(5);
                        dtl.Installation = Reader.GetString(6);
                        dtl.Quantite = Reader.GetDecimal(7);
                        dtl.UM = Reader.GetString(8);
                        dtl.Cout = Reader.GetDecimal(9);
                        // Order number, fournisseur_s name and paid total fill NumeroCommande, FS
                        // and Paye. No other list in this class sets FS or Paye.
                        dtl.NumeroCommande = Reader.GetString(10);
                        dtl.FS = Reader.GetString(11);
                        dtl.Paye = Reader.GetDecimal(12);
                        
                        listeDtl.Add(dtl);
                    }

                    // The list is complete before the connection closes, and clearing removes
                    // @idLigneTransac and any @idPoseur from MySqlCommande.
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();

                    return listeDtl;
                }
            }
        }
    }
}
