/*
 * Reads profitability data for a transaction through a MySqlCommand that the caller passes in, and
 * returns it either as typed detail rows or as a single total. The two list methods build one
 * UNION ALL query. It returns group header rows, detail lines, comment lines and group trailer
 * rows, plus, when asked, the lines of linked extra transactions. Each row is mapped by column
 * position into a ProfitabiliteDetail, and the engaged amount and the discounted price are derived
 * in C#. The installation method sums billed installation prices instead. All three methods add
 * their parameters to the shared command and clear them only after the reader is disposed, so the
 * caller must not leave parameters of the same names on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;    
using MySqlConnector;
using System.Windows.Forms.DataVisualization.Charting;
using Dapper;
using static RENSATIX.Entites.Transaction;



namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Facturation
        {
            //------------------------------------------------------------------------------
            // Cette méthode retoure tous les items de la profitabilitée, dont la transaction donné en argument est propriétaire
            // Elle doit être le plus utilisé possible pour éviter une duplication de code inutile
            // Indiquez en argument "avecExtra" a true si vous voulez que le retour des données incluent les extra
            //------------------------------------------------------------------------------
            public List<ProfitabiliteDetail> GetProfitabiliteDetailParTransac(MySqlCommand commande, int idTransac, bool avecExtra)
            {
                // The parameter stays on the command until Parameters.Clear at the end. If the
                // query or the reading throws, it is never removed and the next use of this
                // command still carries it.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                // Every branch must return the same 27 columns in the same order, because UNION
                // ALL matches columns by position and the loop below reads them by index. The Type
                // literals mark the kind of row: 0 is a group header (Ligne 0), 3 is a detail
                // line, 4 is a comment line taken from commentaire_profitabilite, 6 is a group
                // trailer (Ligne null) and 8 is an extra line. Detail rows are grouped by
                // idtransactions_detail. This collapses the several detail_forfaitaire matches of
                // one line into one row whose coutant and vendant are summed only over invoices
                // with renverse null.
                commande.CommandText = "select 0 IdDetailTransac, 0 IdProduit, 0 IdStock, grTransac.idgroupe_transaction IdGroupe, 0 IdFacture, 0 Ligne, grTransac.nom Description, 0 QteVendue,    '' UM,    0 Cout,    0 Provision,    0 Escompte,    0 Prix,    grTransac.ordre Ordre, 0 CoutantFacture, 0 VendantFacture, 0 CatProduit, null Budget, null Octroye, 0 Type,null IdTransactionEnsemble,0 IdInstallationDetaille,0 PrixDetailStock,0 CoutGeler,0 MtnPayeFourn, 0 EstUneDepense, null OctroyePaye " +
                "from transactions_groupe as grTransac where grTransac.idtransaction = @idTransac     " +
                "union all    select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit IdProduit, dtl.idstock IdStock, dtl.idgroupe IdGroupe, dtl.idfacture IdFacture, if (dtl.est_une_depense = 1, null, dtl.ligne) Ligne, dtl.description Description, dtl.qte_vendue QteVendue, um.codefr UM, dtl.cout Cout, dtl.provision_transport Provision, dtl.escompte Escompte, dtl.prix Prix, (select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, sum(ifnull(if ( fac.renverse is null, f.coutant_facture, 0 ), 0)) CoutantFacture, sum(ifnull(if ( fac.renverse is null, f.vendant_facture, 0 ), 0)) VendantFacture, " +
                "ifnull(p.categorieproduit, 0) IdCategorie,    dtl.budget Budget,    (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail) as Octroye, 3 Type,dtl.idtransactions_ensemble,ifnull((select ins.idtransactions_installation_detaille from transactions_installation_detaille as ins where ins.idlignetransaction = dtl.idtransactions_detail limit 1),0) IdInstallationDetaille,ifnull(stck.prixdetail,0) PrixDetailStock,dtl.cout_geler CoutGeler,ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0) as MtnPayeFourn, dtl.est_une_depense EstUneDepense, (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail and comm_dtl.payer = 1) as OctroyePaye " + 
                "from transactions_detail as dtl " +
                "left join produit as p on p.id = dtl.idproduit " +
                "left join stock as stck on stck.id = dtl.idstock " +
                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                "left join detail_forfaitaire as f on f.idlignetransaction = dtl.idtransactions_detail " +
                "left join transactions_facture as fac on fac.numero = f.facture " +
                "where dtl.idtransaction = @idTransac and dtl.retenue_contractuelle = 0 and((dtl.description is not null and dtl.description <> '') or dtl.qte_vendue is not null or dtl.cout is not null or dtl.prix is not null) group by dtl.idtransactions_detail " +

                 "union all " +

               "select dtl.idtransactions_detail IdDetailTransac, 0 IdProduit, 0 IdStock, 0 IdGroupe, 0 IdFacture, dtl.ligne Ligne, dtl.commentaire_profitabilite Description, 0 QteVendue, '' UM, 0 Cout, 0 Provision, 0 Escompte, 0 Prix, (select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, 0 CoutantFacture, 0 VendantFacture, 0 CatProduit, null Budget, null Octroye, 4 Type,dtl.idtransactions_ensemble,0 IdInstallationDetaille, 0 PrixDetailStock,dtl.cout_geler CoutGeler,0 MtnPayeFourn, 0 EstUneDepense, null OctroyePaye " +
               "from transactions_detail as dtl " +
               "where dtl.idtransaction = @idTransac and dtl.description is not null and dtl.description <> '' and dtl.commentaire_profitabilite is not null group by dtl.idtransactions_detail " +

               "union all " +
                "select 0 IdDetailTransac, 0 IdProduit, 0 IdStock, grTransac.idgroupe_transaction IdGroupe, 0 IdFacture, null Ligne, grTransac.nom Description, 0 QteVendue, '' UM, 0 Cout, 0 Provision, 0 Escompte, 0 Prix, grTransac.ordre Ordre, 0 CoutantFacture, 0 VendantFacture, 0 CatProduit, null Budget, null Octroye, 6 Type,null IdTransactionEnsemble, 0 IdInstallationDetaille, 0 PrixDetailStock,0 CoutGeler,0 MtnPayeFourn, 0 EstUneDepense, null OctroyePaye " +
                "from transactions_groupe as grTransac where grTransac.idtransaction = @idTransac " +

                (avecExtra ?

                "union all    select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit IdProduit, dtl.idstock IdStock, dtl.idgroupe IdGroupe, dtl.idfacture IdFacture, null Ligne, dtl.description Description, dtl.qte_vendue QteVendue, um.codefr UM, dtl.cout Cout, dtl.provision_transport Provision, dtl.escompte Escompte, dtl.prix Prix, null Ordre, 0 CoutantFacture, 0 VendantFacture, ifnull(p.categorieproduit, 0) CatProduit, dtl.budget Budget,    (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail) as Octroye, 8 Type,dtl.idtransactions_ensemble,ifnull(ins.idtransactions_installation_detaille,0) IdInstallationDetaille,ifnull(stck.prixdetail,0) PrixDetailStock,dtl.cout_geler CoutGeler,ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0) as MtnPayeFourn, dtl.est_une_depense EstUneDepense, (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail and comm_dtl.payer = 1) as OctroyePaye " +
                "from transactions_extra as ex " +
                "join transactions as t on t.idtransactions = ex.idtransaction_extra " +
                "join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                "left join produit as p on p.id = dtl.idproduit " +
                "left join stock as stck on stck.id = dtl.idstock " +
                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                "left join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                "where idtransaction_initial = @idTransac and dtl.retenue_contractuelle = 0 and((dtl.description is not null and dtl.description <> '') or dtl.qte_vendue is not null or dtl.cout is not null or dtl.prix is not null) group by dtl.idtransactions_detail "
                +
                "union all    select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit IdProduit, dtl.idstock IdStock, dtl.idgroupe IdGroupe, dtl.idfacture IdFacture, null Ligne, dtl.description Description, dtl.qte_vendue QteVendue, um.codefr UM, dtl.cout Cout, dtl.provision_transport Provision, dtl.escompte Escompte, dtl.prix Prix, null Ordre, 0 CoutantFacture, 0 VendantFacture, ifnull(p.categorieproduit, 0) CatProduit, dtl.budget Budget,    (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail) as Octroye, 8 Type,dtl.idtransactions_ensemble,ifnull(ins.idtransactions_installation_detaille,0) IdInstallationDetaille,ifnull(stck.prixdetail,0) PrixDetailStock,dtl.cout_geler CoutGeler,ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0) as MtnPayeFourn, dtl.est_une_depense EstUneDepense, (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail and  comm_dtl.payer = 1) as OctroyePaye " +
                "from transactions_extra as ex " +
                "join transactions as t on t.idtransactions = ex.idtransaction_initial " +
                "join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                "left join produit as p on p.id = dtl.idproduit " +
                "left join stock as stck on stck.id = dtl.idstock " +
                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                "left join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                "where idtransaction_extra = @idTransac and dtl.retenue_contractuelle = 0  and((dtl.description is not null and dtl.description <> '') or dtl.qte_vendue is not null or dtl.cout is not null or dtl.prix is not null) group by dtl.idtransactions_detail "
                : "") +

                "order by isnull(Ordre), Ordre, isnull(Ligne), Ligne, Type = 6, IdDetailTransac, Type;"
                ;

                // The reader holds the connection until Dispose below, so nothing may run another
                // command on this connection inside the loop.
                MySqlDataReader dr = commande.ExecuteReader();

                List<Transaction.ProfitabiliteDetail> desProfitabiliteDetails = new List<Transaction.ProfitabiliteDetail>();

                while (dr.Read())
                {
                    // Columns are read by ordinal and must match the select list. Column 13
                    // (Ordre) is never read because it only drives the ORDER BY. Columns 0, 16, 19
                    // and 21 to 25 are read without a null check, so every branch must give them a
                    // non-null value, which the literals and ifnull calls do for most of them.
                    Transaction.ProfitabiliteDetail idProfitabiliteDetail = new Transaction.ProfitabiliteDetail();
                    idProfitabiliteDetail.IdLigneTransaction = dr.GetInt32(0);
                    if (!dr.IsDBNull(1)) idProfitabiliteDetail.IdProduit = dr.GetInt32(1);
                    if (!dr.IsDBNull(2)) idProfitabiliteDetail.IdStock = dr.GetInt32(2);
                    if (!dr.IsDBNull(3)) idProfitabiliteDetail.IdGroupe = dr.GetInt32(3);
                    if (!dr.IsDBNull(4)) idProfitabiliteDetail.IdFacture = dr.GetInt32(4);
                    if (!dr.IsDBNull(5)) idProfitabiliteDetail.Ligne = dr.GetInt32(5);
                    if (!dr.IsDBNull(6)) idProfitabiliteDetail.Description = dr.GetString(6);
                    if (!dr.IsDBNull(7)) idProfitabiliteDetail.QteVendue = dr.GetDecimal(7);
                    if (!dr.IsDBNull(8)) idProfitabiliteDetail.UM = dr.GetString(8);
                    if (!dr.IsDBNull(9)) idProfitabiliteDetail.Cout = dr.GetDecimal(9);
                    if (!dr.IsDBNull(10)) idProfitabiliteDetail.Provision = dr.GetDecimal(10);
                    if (!dr.IsDBNull(11)) idProfitabiliteDetail.Escompte = dr.GetDecimal(11);
                    if (!dr.IsDBNull(12)) idProfitabiliteDetail.Prix = dr.GetDecimal(12);
                    if (!dr.IsDBNull(14)) idProfitabiliteDetail.CoutantFacture = dr.GetDecimal(14);
                    if (!dr.IsDBNull(15)) idProfitabiliteDetail.VendantFacture = dr.GetDecimal(15);
                    // Column 16 is wrapped in ifnull in the query, so a line without a product or
                    // category reads as 0 rather than failing.
                    idProfitabiliteDetail.IdCategorie = dr.GetInt32(16);
                    if (!dr.IsDBNull(17)) idProfitabiliteDetail.Budget = dr.GetDecimal(17);
                    if (!dr.IsDBNull(18)) idProfitabiliteDetail.Octroye = dr.GetDecimal(18);
                    // The literal type code (0, 3, 4, 6 or 8) chosen in the branch becomes the
                    // row's TypeDeLigne, which is how callers tell headers, lines, comments,
                    // trailers and extras apart.
                    idProfitabiliteDetail.TypeLigne = (Detail.TypeDeLigne)dr.GetInt16(19);
                    if (!dr.IsDBNull(20)) idProfitabiliteDetail.IdTransactionEnsemble = dr.GetInt32(20);
                    idProfitabiliteDetail.IdInstallationDetaille = dr.GetInt32(21);
                    idProfitabiliteDetail.PrixDetailStock = dr.GetDecimal(22);
                    // cout_geler is stored as an integer: any non-zero value gives true and 0
                    // gives false. Header, trailer and forfait rows always supply 0.
                    idProfitabiliteDetail.CoutGeler = Convert.ToBoolean(dr.GetInt16(23));
                    idProfitabiliteDetail.MtnPayeFourn = dr.GetDecimal(24);
                    idProfitabiliteDetail.EstUneDepense = Convert.ToBoolean(dr.GetInt16(25));
                    if (!dr.IsDBNull(26)) idProfitabiliteDetail.OctroyePaye = dr.GetDecimal(26);

                    // The engaged amount is everything granted minus what is already paid, with a
                    // missing paid sum counted as zero. Example: Octroye 500.00 and OctroyePaye
                    // 200.00 give 300.00. When Octroye is null (no commande_poseur_detail rows, or
                    // any header row), OctroyeEngage keeps its default.
                    if (idProfitabiliteDetail.Octroye != null) idProfitabiliteDetail.OctroyeEngage = (decimal)idProfitabiliteDetail.Octroye - idProfitabiliteDetail.OctroyePaye.GetValueOrDefault();
                    // A fully paid grant (for example Octroye 200.00 and OctroyePaye 200.00) is
                    // reported as null rather than 0, so it reads the same as having no engaged
                    // amount.
                    if (idProfitabiliteDetail.OctroyeEngage == 0) idProfitabiliteDetail.OctroyeEngage = null;

                    // Escompte is a fraction of the price. Example: Prix 19.99 and Escompte 0.15
                    // give 19.99 − 2.9985 = 16.9915, which rounds to 16.99. AwayFromZero rounds a
                    // half cent upward in size: Prix 10.05 with Escompte 0.5 gives 5.025, which
                    // becomes 5.03, where banker's rounding would give 5.02.
                    idProfitabiliteDetail.PrixModifiable = Math.Round(idProfitabiliteDetail.Prix - (idProfitabiliteDetail.Prix * idProfitabiliteDetail.Escompte), 2, MidpointRounding.AwayFromZero);

                    desProfitabiliteDetails.Add(idProfitabiliteDetail);
                }
                // Disposing the reader frees the connection for the next command. This has to
                // happen before Parameters.Clear and before the caller reuses commande.
                dr.Dispose();

                // Clearing removes @idTransac so that another method can add a parameter of the
                // same name to this command.
                commande.Parameters.Clear();

                return desProfitabiliteDetails;
            }
            //--------------------------------------
            //RÉCUPÉRER LES DÉTAILS DE LA PROFITABILITÉ LIÉS À UNE FACTURE EN PARTICULIER
            //Pour prendre les pièces de la facture en compte seulement
            //------------------------------------------------------------------------------
            public List<ProfitabiliteDetail> GetProfitabiliteDetailParFacture(MySqlCommand commande,int idTransac, int idFact, bool avecExtra)
            {
                // Both parameters are removed only by the Clear at the end of the method. @idFact
                // picks the invoice and @idTransac picks the groups and the extras.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;


                // The query has the same column layout and type codes as
                // GetProfitabiliteDetailParTransac. Group headers and trailers appear only for
                // groups that hold at least one detail line whose idfacture is @idFact. Detail
                // lines are chosen by idfacture instead of by transaction, and they are not
                // grouped. A line that matches several detail_forfaitaire rows therefore comes
                // back once per match, each time with that row's own coutant and vendant values.
                commande.CommandText = "select 0 IdDetailTransac, 0 IdProduit, 0 IdStock, grTransac.idgroupe_transaction IdGroupe, 0 IdFacture, 0 Ligne, grTransac.nom Description, 0 QteVendue, '' UM, 0 Cout, 0 Provision, 0 Escompte, 0 Prix, grTransac.ordre Ordre, 0 CoutantFacture, 0 VendantFacture, 0 CatProduit, null Budget, null Octroye, 0 Type,null IdTransactionEnsemble,0 IdInstallationDetaille,0 PrixDetailStock,0 CoutGeler,0 MtnPayeFourn, 0 EstUneDepense, null OctroyePaye " +
                "from transactions_groupe as grTransac where grTransac.idtransaction = @idTransac and ifnull((select count(dtl.idtransactions_detail) from transactions_detail as dtl where dtl.idfacture = @idFact and dtl.idgroupe = grTransac.idgroupe_transaction),0) > 0 " +

                "union all    select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit IdProduit, dtl.idstock IdStock, dtl.idgroupe IdGroupe, dtl.idfacture IdFacture, if (dtl.est_une_depense = 1, null, dtl.ligne) Ligne, dtl.description Description, dtl.qte_vendue QteVendue, um.codefr UM, dtl.cout Cout, dtl.provision_transport Provision, dtl.escompte Escompte, dtl.prix Prix, (select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, ifnull(f.coutant_facture, 0) CoutantFacture, ifnull(f.vendant_facture, 0) VendantFacture, ifnull(p.categorieproduit, 0) CatProduit, dtl.budget Budget,    (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail) as Octroye, 3 Type,dtl.idtransactions_ensemble,ifnull((select ins.idtransactions_installation_detaille from transactions_installation_detaille as ins where ins.idlignetransaction = dtl.idtransactions_detail limit 1),0) IdInstallationDetaille,ifnull(stck.prixdetail,0) PrixDetailStock,dtl.cout_geler CoutGeler,ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0) as MtnPayeFourn, dtl.est_une_depense EstUneDepense, (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail and comm_dtl.payer = 1) as OctroyePaye " +
                "from transactions_detail as dtl " +
                "left join produit as p on p.id = dtl.idproduit " +
                "left join stock as stck on stck.id = dtl.idstock " +
                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                "left join detail_forfaitaire as f on f.idlignetransaction = dtl.idtransactions_detail " +
                "where dtl.idfacture = @idFact and dtl.retenue_contractuelle = 0 and dtl.description is not null and dtl.description <> '' " +

                "union all " +

                "select 0 IdDetailTransac,0 IdProduit, 0 IdStock, 0 IdGroupe, f.idtransactions_facture IdFacture, f.type + 1 Ligne, f.description Description, 1 QteVendue, '' UM, f.cout Cout, 0 Provision, 0 Escompte, f.prix Prix, 0 Ordre, 0 CoutantFacture, 0 VendantFacture, 0 CatProduit, null Budget, null Octroye, 3 Type,null IdTransactionEnsemble, 0 IdInstallationDetaille,0 PrixDetailStock,0 CoutGeler,0 MtnPayeFourn, 0 EstUneDepense, null OctroyePaye " +
                "from transactions_forfaitaire as f " +
                "where f.idtransactions_facture = @idFact " +

                "union all    select dtl.idtransactions_detail IdDetailTransac, 0 IdProduit, 0 IdStock, 0 IdGroupe, 0 IdFacture, dtl.ligne Ligne, dtl.commentaire_profitabilite Description, 0 QteVendue, '' UM, 0 Cout, 0 Provision, 0 Escompte, 0 Prix, (select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, 0 CoutantFacture, 0 VendantFacture, 0 CatProduit, null Budget, null Octroye, 4 Type,dtl.idtransactions_ensemble,0 IdInstallationDetaille,0 PrixDetailStock,dtl.cout_geler CoutGeler,ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0) as MtnPayeFourn, dtl.est_une_depense EstUneDepense, null as OctroyePaye " +
                "from transactions_detail as dtl " +
                "where dtl.idfacture = @idFact and dtl.description is not null and dtl.description <> '' and dtl.commentaire_profitabilite is not null " +

                "union all " +

                "select 0 IdDetailTransac, 0 IdProduit, 0 IdStock, grTransac.idgroupe_transaction IdGroupe, 0 IdFacture, null Ligne, grTransac.nom Description, 0 QteVendue, '' UM, 0 Cout, 0 Provision, 0 Escompte, 0 Prix, grTransac.ordre Ordre, 0 CoutantFacture, 0 VendantFacture, 0 CatProduit, null Budget, null Octroye, 6 Type,null IdTransactionEnsemble,0 IdInstallationDetaille,0 PrixDetailStock,0 CoutGeler,0 MtnPayeFourn, 0 EstUneDepense, null OctroyePaye " +
                "from transactions_groupe as grTransac where grTransac.idtransaction = @idTransac and ifnull((select count(dtl.idtransactions_detail) from transactions_detail as dtl where dtl.idfacture = @idFact and dtl.idgroupe = grTransac.idgroupe_transaction),0) > 0  " +


                (avecExtra ?

                "union all    select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit IdProduit, dtl.idstock IdStock, dtl.idgroupe IdGroupe, dtl.idfacture IdFacture, null Ligne, dtl.description Description, dtl.qte_vendue QteVendue, um.codefr UM, dtl.cout Cout, dtl.provision_transport Provision, dtl.escompte Escompte, dtl.prix Prix, null Ordre, 0 CoutantFacture, 0 VendantFacture, 0 CatProduit, dtl.budget Budget,    (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail) as Octroye, 8 Type,dtl.idtransactions_ensemble,ifnull(ins.idtransactions_installation_detaille,0) IdInstallationDetaille,ifnull(stck.prixdetail,0) PrixDetailStock,dtl.cout_geler CoutGeler,ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0) as MtnPayeFourn, dtl.est_une_depense EstUneDepense, (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail and comm_dtl.payer = 1) as OctroyePaye " +
                "from transactions_extra as ex " +
                "join transactions as t on t.idtransactions = ex.idtransaction_extra " +
                "join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                "left join produit as p on p.id = dtl.idproduit " +
                "left join stock as stck on stck.id = dtl.idstock " +
                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                "left join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                "where idtransaction_initial = @idTransac and dtl.retenue_contractuelle = 0 and dtl.description is not null and dtl.description <> '' "
                +
                "union all    select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit IdProduit, dtl.idstock IdStock, dtl.idgroupe IdGroupe, dtl.idfacture IdFacture, null Ligne, dtl.description Description, dtl.qte_vendue QteVendue, um.codefr UM, dtl.cout Cout, dtl.provision_transport Provision, dtl.escompte Escompte, dtl.prix Prix, null Ordre, 0 CoutantFacture, 0 VendantFacture, 0 CatProduit, dtl.budget Budget,    (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail) as Octroye, 8 Type,dtl.idtransactions_ensemble,ifnull(ins.idtransactions_installation_detaille,0) IdInstallationDetaille,ifnull(stck.prixdetail,0) PrixDetailStock,dtl.cout_geler CoutGeler,ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0) as MtnPayeFourn, dtl.est_une_depense EstUneDepense, (select sum(round(comm_dtl.quantite * comm_dtl.cout ,2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail  and comm_dtl.payer = 1) as OctroyePaye " +
                "from transactions_extra as ex " +
                "join transactions as t on t.idtransactions = ex.idtransaction_initial " +
                "join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                "left join produit as p on p.id = dtl.idproduit " +
                "left join stock as stck on stck.id = dtl.idstock " +
                "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                "left join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                "where idtransaction_extra = @idTransac and dtl.retenue_contractuelle = 0 and dtl.description is not null and dtl.description <> '' "
                : "") +

                "order by isnull(Ordre), Ordre, isnull(Ligne), Ligne, Type = 6, IdDetailTransac, Type;"
                ;
                // The reader keeps the connection busy until Dispose below, so no other command
                // may use it inside the loop.
                MySqlDataReader dr = commande.ExecuteReader();

                List<Transaction.ProfitabiliteDetail> desProfitabiliteDetails = new List<Transaction.ProfitabiliteDetail>();

                while (dr.Read())
                {
                    Transaction.ProfitabiliteDetail idProfitabiliteDetail = new Transaction.ProfitabiliteDetail();
                    // This uses the same positional mapping as the per-transaction loop. A column
                    // added, removed or moved in either query must be changed in both queries and
                    // both loops, or values land in the wrong properties.
                    idProfitabiliteDetail.IdLigneTransaction = dr.GetInt32(0);
                    if (!dr.IsDBNull(1)) idProfitabiliteDetail.IdProduit = dr.GetInt32(1);
                    if (!dr.IsDBNull(2)) idProfitabiliteDetail.IdStock = dr.GetInt32(2);
                    if (!dr.IsDBNull(3)) idProfitabiliteDetail.IdGroupe = dr.GetInt32(3);
                    if (!dr.IsDBNull(4)) idProfitabiliteDetail.IdFacture = dr.GetInt32(4);
                    if (!dr.IsDBNull(5)) idProfitabiliteDetail.Ligne = dr.GetInt32(5);
                    if (!dr.IsDBNull(6)) idProfitabiliteDetail.Description = dr.GetString(6);
                    if (!dr.IsDBNull(7)) idProfitabiliteDetail.QteVendue = dr.GetDecimal(7);
                    if (!dr.IsDBNull(8)) idProfitabiliteDetail.UM = dr.GetString(8);
                    if (!dr.IsDBNull(9)) idProfitabiliteDetail.Cout = dr.GetDecimal(9);
                    if (!dr.IsDBNull(10)) idProfitabiliteDetail.Provision = dr.GetDecimal(10);
                    if (!dr.IsDBNull(11)) idProfitabiliteDetail.Escompte = dr.GetDecimal(11);
                    if (!dr.IsDBNull(12)) idProfitabiliteDetail.Prix = dr.GetDecimal(12);
                    if (!dr.IsDBNull(14)) idProfitabiliteDetail.CoutantFacture = dr.GetDecimal(14);
                    if (!dr.IsDBNull(15)) idProfitabiliteDetail.VendantFacture = dr.GetDecimal(15);
                    // The query keeps column 16 non-null in every branch: it is ifnull for detail
                    // lines and a literal 0 elsewhere.
                    idProfitabiliteDetail.IdCategorie = dr.GetInt32(16);
                    if (!dr.IsDBNull(17)) idProfitabiliteDetail.Budget = dr.GetDecimal(17);
                    if (!dr.IsDBNull(18)) idProfitabiliteDetail.Octroye = dr.GetDecimal(18);
                    // Forfait rows come back as type 3, so callers see them as ordinary lines.
                    // They can be told apart by IdLigneTransaction 0 together with a non-zero
                    // IdFacture.
                    idProfitabiliteDetail.TypeLigne = (Detail.TypeDeLigne)dr.GetInt16(19);
                    if (!dr.IsDBNull(20)) idProfitabiliteDetail.IdTransactionEnsemble = dr.GetInt32(20);
                    idProfitabiliteDetail.IdInstallationDetaille = dr.GetInt32(21);
                    idProfitabiliteDetail.PrixDetailStock = dr.GetDecimal(22);
                    idProfitabiliteDetail.CoutGeler = Convert.ToBoolean(dr.GetInt16(23));
                    idProfitabiliteDetail.MtnPayeFourn = dr.GetDecimal(24);
                    idProfitabiliteDetail.EstUneDepense = Convert.ToBoolean(dr.GetInt16(25));
                    if (!dr.IsDBNull(26)) idProfitabiliteDetail.OctroyePaye = dr.GetDecimal(26);

                    // The engaged amount is computed the same way as above: Octroye minus
                    // OctroyePaye, where a null paid sum counts as 0. When Octroye is null,
                    // nothing is set.
                    if (idProfitabiliteDetail.Octroye != null) idProfitabiliteDetail.OctroyeEngage = (decimal)idProfitabiliteDetail.Octroye - idProfitabiliteDetail.OctroyePaye.GetValueOrDefault();
                    if (idProfitabiliteDetail.OctroyeEngage == 0) idProfitabiliteDetail.OctroyeEngage = null;

                    // The price after discount is rounded to cents with half cents rounded away
                    // from zero. For forfait rows, Escompte is 0, so PrixModifiable equals the
                    // lump-sum price rounded to two decimals.
                    idProfitabiliteDetail.PrixModifiable = Math.Round(idProfitabiliteDetail.Prix - (idProfitabiliteDetail.Prix * idProfitabiliteDetail.Escompte), 2, MidpointRounding.AwayFromZero);

                    desProfitabiliteDetails.Add(idProfitabiliteDetail);
                }
                // The reader must be released before the parameters are cleared and before the
                // caller runs anything else on this connection.
                dr.Dispose();

                commande.Parameters.Clear();

                return desProfitabiliteDetails;
            }


            //----------------------------------------------------------------------------------
            //Récupérer la somme des prix facturé pour la pose d'installation
            // REQUIS :
            // commande => MySqlCommand du programme appelant
            // idTransac = int, id de la transaction
            //
            // RETOUR :
            // decimal, somme du prix facturé pour la pose d'installation
            //----------------------------------------------------------------------------------
            public decimal GetPrixFacturerPourInstallation(MySqlCommand commande, int idTransac)
            {
                // The four parameters added here are removed together by the Clear at the end. If
                // the query throws, they remain on the command.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                // @ins and @serviceCommandable are the two aucune_incidence values on categories
                // whose products count toward the installation total.
                commande.Parameters.Add("@ins", MySqlDbType.Int16).Value = 1;
                commande.Parameters.Add("@serviceCommandable", MySqlDbType.Int16).Value = 3;

                // @typeInst selects which transactions_forfaitaire entries count as installation
                // lump sums.
                commande.Parameters.Add("@typeInst", MySqlDbType.Int16).Value = 1;

                // The inner query sums two sources. The first is every invoiced detail line
                // (idfacture not null) whose product category matches @ins or @serviceCommandable,
                // valued as quantity times the discounted price. A null escompte counts as 0, and
                // each cast to decimal(10,2) rounds to cents, which caps values at eight digits
                // before the point. The second is the price of every lump-sum entry of type
                // @typeInst on an invoice with renverse null.
                commande.CommandText = "select sum(Total) from " +
                "(select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0))as decimal(10, 2)) as decimal(10, 2))) Total " +
                "from transactions_detail as dtl " +
                "join produit as p on p.id = dtl.idproduit " +
                "join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = @ins or c.aucune_incidence = @serviceCommandable) " +
                "where dtl.idtransaction = @idTransac and dtl.idfacture is not null " +

                "union all " +

                "select sum(tf.prix) Total " +
                "from transactions_facture as f " +
                "join transactions_forfaitaire as tf on tf.idtransactions_facture = f.idtransactions_facture and tf.type = @typeInst " +
                "where f.idtransaction = @idTransac and f.renverse is null) x;";

                // The outer SUM without GROUP BY always returns exactly one row, so a single Read
                // is enough.
                MySqlDataReader dr = commande.ExecuteReader();

                decimal coutInstallation = 0;

                if (dr.Read())
                {
                    // A null total, meaning nothing matched in either source, leaves the result at
                    // 0.
                    if (!dr.IsDBNull(0)) coutInstallation = dr.GetDecimal(0);
                }
                // The reader is disposed before the parameters are cleared, which frees the
                // connection for the caller's next command.
                dr.Dispose();

                // Clearing removes all four parameters, so the next call that adds @idTransac to
                // this command starts from an empty collection.
                commande.Parameters.Clear();

                return coutInstallation;
            }
        }
    }
}
