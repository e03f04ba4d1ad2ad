/*
 * Reads invoicing profitability and picking data for one transaction from MySQL. Each method opens
 * its own Connexion, binds its parameters on that connection's command and runs a single query. It
 * then maps each row by column position into entity objects, and closes the connection and clears
 * the parameters before returning. The detail method merges group headers, invoice lines,
 * flat-rate rows, comment rows, group footers and, optionally, lines of linked extra transactions
 * into one sorted list, and computes two amounts for each row. Two methods read stored snapshots
 * from the profitabilite table, and the last builds picking rows with '|'-joined location lists.
 */
using Interfaces;
using MySqlConnector;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Class GET Facturation
        /// <summary>
        /// Données du module "Facturation"
        /// </summary>
        public partial class Facturation
        {
            #region Profitabilité

            /// <summary>
            /// Retourne une liste de profitabilité de détail dans l'ordre des lignes
            /// </summary>
            /// <param name="idTransac">ID de la transaction</param>
            /// <param name="idFact">ID de la facturation</param>
            /// <param name="avecExtra">Avec extra</param>
            /// <returns>Retourne une liste de profitabilité de détail dans l'ordre des lignes</returns>
            public List<Transaction.ProfitabiliteDetail> GetProfitabiliteDetailParFacture(int idTransac, int idFact, bool avecExtra)
            {
                // Every branch of the UNION ALL below returns the same 27 columns, and the reader
                // maps them by position. A column added to one branch must therefore be added at
                // the same place in every branch, including the two branches appended when
                // avecExtra is true.
                using (Connexion conn = new Connexion())
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    // These two parameters are shared by every branch of the union, including the
                    // extra branches, so they are bound once before the text is built.
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;

                    #region Requète SQL
                    // Branches in order: Type 0 is a group header (Ligne 0) for each group of the
                    // transaction that has at least one detail line on this invoice. Type 3 covers
                    // the invoice's detail lines, leaving out contractual holdbacks and blank
                    // descriptions; expense lines get a null Ligne. Type 3 also covers
                    // transactions_forfaitaire rows, with Ligne = type + 1 and Ordre 0. Type 4 is
                    // a comment row for lines with a commentaire_profitabilite. Type 6 is a footer
                    // for the same groups as the headers. Column 18 sums round(quantite * cout, 2)
                    // over installer order lines, and column 26 sums only those with payer = 1.
                    cmd.CommandText = "select 0 IdDetailTransac, 0, 0, grTransac.idgroupe_transaction, 0, 0 Ligne, grTransac.nom, 0, '', 0, 0, 0, 0, grTransac.ordre Ordre, 0, 0, 0, null, null, 0 Type,null,0,0,0,0,0 ,null from transactions_groupe as grTransac where grTransac.idtransaction = @idTransac and ifnull((select count(dtl.idtransactions_detail) from transactions_detail as dtl where dtl.idfacture = @idFact and dtl.idgroupe = grTransac.idgroupe_transaction),0) > 0 union all select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit, dtl.idstock, dtl.idgroupe, dtl.idfacture, if (dtl.est_une_depense = 1, null, dtl.ligne) Ligne, dtl.description, dtl.qte_vendue, um.codefr, dtl.cout, dtl.provision_transport, dtl.escompte, dtl.prix, (select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, ifnull(f.coutant_facture, 0), ifnull(f.vendant_facture, 0), ifnull(p.categorieproduit, 0), dtl.budget, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail), 3 Type,dtl.idtransactions_ensemble, ifnull((select ins.idtransactions_installation_detaille from transactions_installation_detaille as ins where ins.idlignetransaction = dtl.idtransactions_detail limit 1), 0),ifnull(stck.prixdetail, 0),dtl.cout_geler, ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0), dtl.est_une_depense, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail and comm_dtl.payer = 1) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock left join unite_vente as um on um.id = dtl.idunite_mesure left join detail_forfaitaire as f on f.idlignetransaction = dtl.idtransactions_detail where dtl.idfacture = @idFact and dtl.retenue_contractuelle = 0 and dtl.description is not null and dtl.description <> '' union all select 0 IdDetailTransac, 0, 0, 0, f.idtransactions_facture, f.type + 1, f.description, ifnull(f.quantite,1), '', f.cout, 0, 0, f.prix, 0 Ordre, 0, 0, 0, null, null, 3 Type,null,0,0,0,0,0, null from transactions_forfaitaire as f where f.idtransactions_facture = @idFact union all select dtl.idtransactions_detail IdDetailTransac, 0, 0, 0, 0, dtl.ligne Ligne, dtl.commentaire_profitabilite, 0, '', 0, 0, 0, 0, (select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, 0, 0, 0, null, null, 4 Type,dtl.idtransactions_ensemble,0,0,dtl.cout_geler, ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0),dtl.est_une_depense, null from transactions_detail as dtl where dtl.idfacture = @idFact and dtl.description is not null and dtl.description <> '' and dtl.commentaire_profitabilite is not null union all select 0 IdDetailTransac, 0, 0, grTransac.idgroupe_transaction, 0, null Ligne, grTransac.nom, 0, '', 0, 0, 0, 0, grTransac.ordre Ordre, 0, 0, 0, null, null, 6 Type,null,0,0,0,0,0,null from transactions_groupe as grTransac where grTransac.idtransaction = @idTransac and ifnull((select count(dtl.idtransactions_detail) from transactions_detail as dtl where dtl.idfacture = @idFact and dtl.idgroupe = grTransac.idgroupe_transaction),0) > 0  ";

                    // The two extra branches follow the transactions_extra link in both
                    // directions. The first takes lines of transactions whose initial transaction
                    // is idTransac. The second takes lines of the initial transaction when
                    // idTransac is itself an extra. They are not filtered on idFact, and with
                    // Ordre and Ligne null and Type 8 they sort after every group row. The string
                    // ends with a space because the order by clause is appended directly after it.
                    if(avecExtra) cmd.CommandText += "union all select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit, dtl.idstock, dtl.idgroupe, dtl.idfacture, null Ligne, dtl.description, dtl.qte_vendue, um.codefr, dtl.cout, dtl.provision_transport, dtl.escompte, dtl.prix, null Ordre, 0, 0, 0, dtl.budget, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail), 8 Type,dtl.idtransactions_ensemble, ifnull(ins.idtransactions_installation_detaille, 0),ifnull(stck.prixdetail, 0),dtl.cout_geler, ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0), dtl.est_une_depense, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail and comm_dtl.payer = 1) from transactions_extra as ex join transactions as t on t.idtransactions = ex.idtransaction_extra join transactions_detail as dtl on dtl.idtransaction = t.idtransactions left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock left join unite_vente as um on um.id = dtl.idunite_mesure left join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail where idtransaction_initial = @idTransac and dtl.retenue_contractuelle = 0 and dtl.description is not null and dtl.description <> '' union all select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit, dtl.idstock, dtl.idgroupe, dtl.idfacture, null Ligne, dtl.description, dtl.qte_vendue, um.codefr, dtl.cout, dtl.provision_transport, dtl.escompte, dtl.prix, null Ordre, 0, 0, 0, dtl.budget, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail), 8 Type,dtl.idtransactions_ensemble, ifnull(ins.idtransactions_installation_detaille, 0),ifnull(stck.prixdetail, 0),dtl.cout_geler, ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0), dtl.est_une_depense, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail  and comm_dtl.payer = 1) from transactions_extra as ex join transactions as t on t.idtransactions = ex.idtransaction_initial join transactions_detail as dtl on dtl.idtransaction = t.idtransactions left join produit as p on p.id = dtl.idproduit left join stock as stck on stck.id = dtl.idstock left join unite_vente as um on um.id = dtl.idunite_mesure left join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail where idtransaction_extra = @idTransac and dtl.retenue_contractuelle = 0 and dtl.description is not null and dtl.description <> '' ";
                    // Appended last so it applies to the whole union, with or without extras. In
                    // MySQL, isnull() returns 1 for null, so rows with a null Ordre or Ligne sort
                    // after the others. Within a group, the header (Ligne 0) comes first, then the
                    // lines, then the expense lines (null Ligne), then the footer (null Ligne too,
                    // put last by Type = 6). A comment row shares its line's id and
                    // ordre and sorts after it because its Type, 4, is greater than 3.
                    cmd.CommandText += "order by isnull(Ordre), Ordre, isnull(Ligne), Ligne, Type = 6, IdDetailTransac, Type;";
                    #endregion

                    // The connection is opened only after the full text, parameters and optional
                    // extras are set.
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.ProfitabiliteDetail> lstTransacDetail = new List<Transaction.ProfitabiliteDetail>();

                    // One ProfitabiliteDetail is produced per row, in the sort order of the query,
                    // so the list order is the display order the order by clause defines.
                    while (reader.Read())
                    {
                        Transaction.ProfitabiliteDetail profit = new Transaction.ProfitabiliteDetail();

                        // Column 0 needs no null check: every branch yields either a detail id or
                        // the constant 0 for headers, footers and flat-rate rows.
                        profit.IdLigneTransaction = reader.GetInt32(0);
                        if (!reader.IsDBNull(1)) profit.IdProduit = reader.GetInt32(1);
                        if (!reader.IsDBNull(2)) profit.IdStock = reader.GetInt32(2);
                        if (!reader.IsDBNull(3)) profit.IdGroupe = reader.GetInt32(3);
                        if (!reader.IsDBNull(4)) profit.IdFacture = reader.GetInt32(4);
                        if (!reader.IsDBNull(5)) profit.Ligne = reader.GetInt32(5);
                        if (!reader.IsDBNull(6)) profit.Description = reader.GetString(6);
                        if (!reader.IsDBNull(7)) profit.QteVendue = reader.GetDecimal(7);
                        if (!reader.IsDBNull(8)) profit.UM = reader.GetString(8);
                        if (!reader.IsDBNull(9)) profit.Cout = reader.GetDecimal(9);
                        if (!reader.IsDBNull(10)) profit.Provision = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11)) profit.Escompte = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12)) profit.Prix = reader.GetDecimal(12);
                        // Column 13 (Ordre) is not read; it exists only to drive the sort in the
                        // query.
                        if (!reader.IsDBNull(14)) profit.CoutantFacture = reader.GetDecimal(14);
                        if (!reader.IsDBNull(15)) profit.VendantFacture = reader.GetDecimal(15);
                        // Column 16 is either ifnull(p.categorieproduit, 0) or the constant 0 in
                        // every branch, so it can be read without a null check.
                        profit.IdCategorie = reader.GetInt32(16);
                        if (!reader.IsDBNull(17)) profit.Budget = reader.GetDecimal(17);
                        if (!reader.IsDBNull(18)) profit.Octroye = reader.GetDecimal(18);

                        // The Type column carries only the constants 0, 3, 4, 6 and 8 from the
                        // branches, cast here to TypeDeLigne.
                        profit.TypeLigne = (Transaction.Detail.TypeDeLigne)reader.GetInt16(19);
                        if (!reader.IsDBNull(20)) profit.IdTransactionEnsemble = reader.GetInt32(20);
                        // Columns 21, 22 and 24 are wrapped in ifnull or are constants in every
                        // branch, so they are read directly.
                        profit.IdInstallationDetaille = reader.GetInt32(21);
                        profit.PrixDetailStock = reader.GetDecimal(22);
                        // Convert.ToBoolean maps any nonzero value to true, so cout_geler and
                        // est_une_depense become flags; header, footer and flat-rate rows supply
                        // 0, which gives false.
                        profit.CoutGeler = System.Convert.ToBoolean(reader.GetInt16(23));
                        profit.MtnPayeFourn = reader.GetDecimal(24);
                        profit.EstUneDepense = System.Convert.ToBoolean(reader.GetInt16(25));
                        if (!reader.IsDBNull(26)) profit.OctroyePaye = reader.GetDecimal(26);

                        // The committed installer amount is the ordered amount minus the paid
                        // part, with a missing paid sum counted as 0. For example, Octroye 500.00
                        // and OctroyePaye 200.00 give 300.00. When Octroye is null, OctroyeEngage
                        // is left unset.
                        if (profit.Octroye.HasValue) profit.OctroyeEngage = profit.Octroye.GetValueOrDefault() - profit.OctroyePaye.GetValueOrDefault();
                        // A fully paid order (for example, 500.00 − 500.00) is turned into null,
                        // so a zero engaged amount and no amount look the same.
                        if (profit.OctroyeEngage == 0) profit.OctroyeEngage = null;

                        // Escompte is applied as a fraction of Prix and rounded half away from
                        // zero. For example, Prix 19.99 and Escompte 0.125 give 19.99 − 2.49875 =
                        // 17.49125, which rounds to 17.49. Rows with no price or discount give 0.
                        profit.PrixModifiable = System.Math.Round(profit.Prix - (profit.Prix * profit.Escompte), 2, System.MidpointRounding.AwayFromZero);

                        lstTransacDetail.Add(profit);
                    }

                    // Closing and clearing run only when the loop ends normally; if a read throws,
                    // only the using block's disposal of conn follows.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstTransacDetail;
                }
            }

            /// <summary>
            /// Retourne la liste de profitabilité d'une transaction
            /// </summary>
            /// <param name="idTransac">ID de la transaction</param>
            /// <returns>La liste de profitabilité d'une transaction</returns>
            public List<Transaction.Profitabilite> GetLstProfitabiliteParTransac(int idTransac)
            {
                // Returns every stored profitability snapshot of the transaction, or an empty list
                // when the table has none for it.
                using (Connexion conn = new Connexion())
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // select * makes the mapping below depend on the physical column order of
                    // profitabilite: column 0 an integer, column 1 a date, columns 2 to 7
                    // decimals.
                    cmd.CommandText = "select * from profitabilite where idtransaction = @idTransac;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.Profitabilite> lstProfit = new List<Transaction.Profitabilite>();
                    while (reader.Read())
                    {
                        #region Profitabilité normale
                        // The constructor arguments follow the table's column order one to one, so
                        // reordering the table's columns silently shifts values between fields.
                        lstProfit.Add(new Transaction.Profitabilite(
                                        reader.GetInt32(0),
                                        reader.GetDateTime(1),
                                        reader.GetDecimal(2),
                                        reader.GetDecimal(3),
                                        reader.GetDecimal(4),
                                        reader.GetDecimal(5),
                                        reader.GetDecimal(6),
                                        reader.GetDecimal(7)
                                     ));
                        #endregion
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstProfit;
                }
            }

            /// <summary>
            /// Retourne la profitablité d'une transaction selon sa date
            /// </summary>
            /// <param name="idTransac">ID de la transaction</param>
            /// <param name="date">Date de la transaction</param>
            /// <returns>Retourne la profitablité d'une transaction selon sa date</returns>
            public Transaction.Profitabilite GetProfitabiliteParTransac(int idTransac, System.DateTime date, string database = null, string address = null)
            {
                // database and address are passed to Connexion as given, null by default, so this
                // lookup can target another database or server than the other methods.
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // date.Date drops the time part and the parameter is typed as Date, so any
                    // time of day on the same day matches that day's snapshot.
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    cmd.CommandText = "select * from profitabilite where idtransaction = @idTransac and date = @date;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    Transaction.Profitabilite profit = null;
                    // Only the first matching row is read; with no order by, which row wins among
                    // several for the same day is not fixed. Null is returned when none match.
                    if (reader.Read())
                    {
                        #region Profitabilité normale
                        profit = new Transaction.Profitabilite(
                                        reader.GetInt32(0),
                                        reader.GetDateTime(1),
                                        reader.GetDecimal(2),
                                        reader.GetDecimal(3),
                                        reader.GetDecimal(4),
                                        reader.GetDecimal(5),
                                        reader.GetDecimal(6),
                                        reader.GetDecimal(7)
                                     );
                        #endregion
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return profit;
                }
            }

            #endregion

            #region Cueillette
            /// <summary>
            /// Builds one picking row per detail line of the transaction, with the stock, product,
            /// supplier and location data needed to pick it.
            /// </summary>
            public List<ImpTransaction.LivLoc> GetLstLivLocPourCueillette(int idTransac)
            {
                using (Connexion conn = new Connexion())
                {
                    MySqlCommand cmd = conn.MySqlCommande;

                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Inner joins to produit, stock, unite_vente and transactions drop lines
                    // without a product or stock. The unit is taken from the product, not from the
                    // line. The supplier is left-joined, so a missing supplier name becomes ''.
                    // Three subqueries return '|'-joined location names, quantities and location
                    // ids per line, '' when the line has no picking rows, and column 11 is the
                    // constant '0|'.
                    cmd.CommandText = "select dtl.ligne, ifnull(dtl.description, ''), ifnull(dtl.piece, '') Pieces, ifnull(dtl.note, '') Note, p.numero, stck.numero, ifnull((select group_concat(l.nometagere separator'|') from transactions_cueillette as cu join localisation as l on l.id = cu.idlocalisation where cu.idlignetransaction = dtl.idtransactions_detail), ''), ifnull((select group_concat(cu.quantite separator '|') from transactions_cueillette as cu where cu.idlignetransaction = dtl.idtransactions_detail), ''), ifnull((select group_concat(l.id separator '|') from transactions_cueillette as cu join localisation as l on l.id = cu.idlocalisation where cu.idlignetransaction = dtl.idtransactions_detail), '') IdLoc, t.idsuccursale, um.codefr, '0|' Avant, dtl.idtransactions_detail, stck.contenant_total, p.longueur, p.largeur, stck.nbre_unite, stck.fournisseur, ifnull(f.nom, ''), stck.lotteinture from transactions_detail as dtl JOIN produit AS P ON p.id = dtl.idproduit join stock as stck on stck.id = dtl.idstock join unite_vente as um on um.id = p.unitemesureproduit left join fournisseur_s as f on f.numero = stck.fournisseur join transactions as t on t.idtransactions = dtl.idtransaction where dtl.idtransaction = @idTransac;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<ImpTransaction.LivLoc> lstLivLoc = new List<ImpTransaction.LivLoc>();
                    while (reader.Read())
                    {
                        // Values are passed by position; columns 1 to 3, 6 to 8 and 18 are wrapped
                        // in ifnull in the query, so their GetString calls never see null.
                        lstLivLoc.Add(new ImpTransaction.LivLoc(
                            reader.GetInt32(0), // ligne
                            reader.GetString(1), // Description
                            reader.GetString(2), // Piece
                            reader.GetString(3), // Note
                            reader.GetString(4), // NomProduit
                            reader.GetInt32(5), // NomStock
                            reader.GetString(6), // Localisations
                            reader.GetString(7), // Qte par Loc
                            reader.GetString(8), // ID des Localisations
                            reader.GetInt32(9), // IdSuccursale
                            reader.GetString(10), // UniteVente
                            reader.GetString(11), // Ass.
                            reader.GetInt32(12), // ND Ligne de la Trans
                            reader.GetDecimal(13), // ContenantTotal
                            reader.GetDouble(14), // Longueur
                            reader.GetDouble(15), // Largeur
                            reader.GetDouble(16), // QteParContenant
                            reader.GetString(17), // Fournisseur
                            reader.GetString(18), // Nom Fournisseur
                            reader.GetString(19)  // NoLot
                        ));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // Returns an empty list when the transaction has no detail line that meets the
                    // joins.
                    return lstLivLoc;
                }
            }
            #endregion
        }
        #endregion
    }
}
