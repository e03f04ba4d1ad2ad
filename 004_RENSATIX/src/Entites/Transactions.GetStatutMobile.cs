using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components;
using Windows = System.Windows;
using DevExpress.XtraEditors;
using RENSATIX.Entites;


namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            //---Variables---\\
#if false // déjà déclaré dans Transaction.DetailProprietesEtInsertion.cs
            public decimal QteNonLivre;
            /// <summary>
            /// Key of the transactions_detail row; every subquery in the status query filters on
            /// it.
            /// </summary>
            public int IdLigneTransaction { get; set; }
            public decimal? QteExpedie { get; set; }
            public DateTime? DateExpedition { get; set; }
            /// <summary>
            /// Total installer cost for the line, taken from column 22.
            /// </summary>
            public decimal? PayeCommandeFS;
            /// <summary>
            /// Installation quantity still to deliver, set from column 23. It stays null when the
            /// line has no installation data.
            /// </summary>
            public decimal? QteLivrerRestante;
            public bool InstallationDetaille;
            public bool ReserveAilleurs;
            public bool IgnorerLaReserve;
            public bool FabricationTerminee;
            public bool DoitEtreFabriquer;
            //---Fin de variables---\\

            public Categories Categorie;
            public DateTime? DatePreparation;
            public int IdCategorie;
#endif

            /// <summary>
            /// Loads the full status of this line in a single query keyed on IdLigneTransaction. It
            /// fills a StructStatut and also sets several fields of this Detail as a side effect.
            /// Categorie is resolved against lstCats, and retourBloque decides whether type-4
            /// locations are left out of the stock on hand.
            /// </summary>
            private GetDatabase.StructStatut GetStatutMobile(bool retourBloque, List<Categories> lstCats, string database, string address)
            {
                using (var connexion = new Connexion(database, address))
                {
                    var cmd = connexion.MySqlCommande;
                    // One parameter feeds every subquery, so the line id is bound once for the
                    // whole statement.
                    _ = cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    // Columns are read back by position, 0 to 35, so adding, removing or moving a
                    // select item shifts every index read below. Each sum() subquery returns NULL
                    // when no row matches, which is why most reads check IsDBNull first. When
                    // i.idsuccursale is 0, stock and open supplier orders are summed over every
                    // branch. Otherwise they are limited to that branch, and stock also to
                    // locations not blocked for sale.
                    cmd.CommandText = @"select p.categorieproduit Cat, (select sum(quantite) from transactions_retour where idlignetransaction_retourne = @idLigneTransac) Retourne, (select sum(qte_reelle_livre) from livraison_traite where idlignetransaction = @idLigneTransac) Exp, (select sum(qte_reelle_complete) from livraison_traite where idlignetransaction = @idLigneTransac) Cmpl, (select sum(qte_reelle_prepare) from livraison_traite where idlignetransaction = @idLigneTransac) Prep, " +
                    "(select sum(QteRecu) from (select dtlComm.qterecu QteRecu from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac and dtlComm.est_backorder <> 3 " +
                    "/*union all select dtl.qterecu QteRecu from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 and dtl.est_backorder <> 3 join commande as c on c.id = dtl.idcommande join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur as f on f.numero = c.fournisseur where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande*/) x) QteCommandeRecu, " +
                    "(select sum(QteComm) from (select dtlComm.qtecommande QteComm from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac and dtlComm.est_backorder <> 3 " +
                    "/*union all select dtl.qtecommande QteComm from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 and dtl.est_backorder <> 3 join commande as c on c.id = dtl.idcommande join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur as f on f.numero = c.fournisseur where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande*/) x) QteCommande, " +
                    "(select sum(Final) from (select dtlComm.receptionfinale Final from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac and dtlComm.est_backorder <> 3 " +
                    "/*union all select dtl.receptionfinale Final from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 and dtl.est_backorder <> 3 join commande as c on c.id = dtl.idcommande join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur as f on f.numero = c.fournisseur where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande*/) x) ReceptionFinale, " +
                    "(select sum(dtlTrans.qte_recue) from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = @idLigneTransac) QteTransfertRecue," +
                    "(select sum(dtlTrans.qte_transfere) from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = @idLigneTransac) QteTransfere," +
                    "(select sum(quantite) from transactions_priorite where reserve_sur = 0 and idtransactions_detail = @idLigneTransac) PEnInv," +
                    "(select sum(quantite) from transactions_priorite where reserve_sur = 1 and idtransactions_detail = @idLigneTransac) PEnComm," +
                    "(select sum(quantite) from transactions_priorite where reserve_sur = 2 and idtransactions_detail = @idLigneTransac) PEnTrans," +
                    "(select sum(quantite) from transactions_priorite where reserve_sur = 3 and idtransactions_detail = @idLigneTransac) AucuneP," +
                    "(select dtlTrans.finale from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = @idLigneTransac limit 1) TransfertFinale," +
                    "(select aComm.statut from transactions_commande_detail as aComm where aComm.idlignetransaction = @idLigneTransac and aComm.traite = 0 limit 1) ACommander," +
                    "(select dtlComm.est_backorder from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac limit 1) TypeComm," +
                    "p.ignorer_reserve IgnorerReserve, " +
                    "if (i.idsuccursale = 0, (select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation " + (retourBloque ? " and l.type <> 4 " : "") +
                    @" where ls.idstock = dtl.idstock), 
                    (select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = i.idsuccursale and l.bloque_vente = 0 " + (retourBloque ? " and l.type <> 4 " : "") +
                    @" where ls.idstock = dtl.idstock)) EnInv, 
                    if (i.idsuccursale = 0, (select sum(c.qtecommande - c.qterecu) from detail_commande as c where c.receptionfinale = 0 and c.idstock = dtl.idstock and c.service = 0 and c.est_backorder <> 3), 
                        (select sum(c.qtecommande - c.qterecu) from detail_commande as c where c.receptionfinale = 0 and c.idstock = dtl.idstock and c.service = 0 and c.est_backorder <> 3 and c.idsuccursale = i.idsuccursale)) EnComm, 
                    (select dtl.idtransactions_transfert_detail from transactions_transfert_detail as dtl where dtl.traite = 0 and dtl.idlignetransaction = @idLigneTransac limit 1) ATransferer, 
                    if (isnull((select idtransactions_installation_detaille from transactions_installation_detaille as dtl where dtl.idlignetransaction = dtl.idtransactions_detail limit 1)), 0, 1) ,
                    (select sum(cast(quantite * cout as decimal(10, 2))) from commande_poseur_detail where idlignetransaction = @idLigneTransac) , 
                    ifnull((select sum(quantite) from transactions_installation_detaille where idlignetransaction = @idLigneTransac), 0) - ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt join transactions_installation_detaille as ins on ins.idtransactions_installation_detaille = bdt.idtransactions_installation_detaille and ins.idlignetransaction = @idLigneTransac), 0),
                    if (p.ignorer_reserve, if (ifnull((select idsuccursale from transactions_detail_ignorer_reserve where idlignetransaction = @idLigneTransac),0) <> (select idsuccursale from transactions where idtransactions = dtl.idtransaction), 1, 0),if (isnull((select idtransactions_priorite from transactions_priorite where idtransactions_detail = @idLigneTransac and idsuccursale <> (select idsuccursale from transactions where idtransactions = dtl.idtransaction) limit 1)), 0, 1)),
                    (select sum(qte_retourne) from livraison_traite where idlignetransaction = @idLigneTransac), ifnull((select 1 from transactions_rappel where idlignetransaction = @idLigneTransac limit 1),0) , 
                    (select max(l.date) from livraisons_localisation as ll join livraisons as l on l.idlivraisons = ll.idlivraison where ll.iddetail_transac = @idLigneTransac limit 1) , 
                    (select 1 from produit_fabrication where idlignetransaction = @idLigneTransac limit 1),
                    (select 1 from produit_fabrication where idlignetransaction = @idLigneTransac and idstock_final > 0 union all select 1 from transactions_detail as dtl join produit_fabrication_stocklocalisation as pfs on pfs.idstock = dtl.idstock where dtl.idtransactions_detail = @idLigneTransac and pfs.idstock = dtl.idstock and pfs.type = 1 limit 1),
                    (select 1 from produit_fabrication where idlignetransaction = @idLigneTransac and attente_approbation = 1 limit 1)," +
                    "(select 1 from transactions_detail_procede_fabrication where idtransactions_detail = @idLigneTransac limit 1)," +
                    "(select 1 from transactions_detail_procede_fabrication as tdpf join procede_fabrication as pf on pf.idprocede = tdpf.idprocede_fabrication where tdpf.idtransactions_detail = @idLigneTransac and tdpf.option_supplementaire is null and pf.option_supplementaire = 1 limit 1), " +
                    "(select sum(mt_dtl.quantite_facturer) from facturation_multitransaction_detail as mt_dtl join transactions_facture as f on f.idmultitransaction = mt_dtl.idmultitransaction and f.renverse is null where mt_dtl.idlignetransaction = @idLigneTransac), " +
                    "(select mt_dtl.mode_facturation from facturation_multitransaction_detail as mt_dtl join transactions_facture as f on f.idmultitransaction = mt_dtl.idmultitransaction and f.renverse is null where mt_dtl.idlignetransaction = @idLigneTransac limit 1), " +
                    " (select 1 from transactions_demande_facturation where idtransactions_detail = @idLigneTransac /*or dtl.idgroupe = idtransactions_groupe or idtransactions_ensemble = dtl.idtransactions_ensemble */ and traite = 0 limit 1) " +
                    " from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit " +
                    "left join transactions_detail_ignorer_reserve as i on i.idlignetransaction = dtl.idtransactions_detail where dtl.idtransactions_detail = @idLigneTransac;";
                    // The connection is opened only once the text is complete; disposing connexion
                    // at the end of the using block releases it even if reading throws.
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    // When no transactions_detail row matches, the default StructStatut is
                    // returned, and only Categorie and DatePreparation on this Detail can change.
                    GetDatabase.StructStatut statut = new GetDatabase.StructStatut();
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0)) statut.IdCategorie = reader.GetInt32(0);
                        if (!reader.IsDBNull(1)) statut.QteRetourne = reader.GetDecimal(1); 
                        if (!reader.IsDBNull(2)) statut.QteExpedie = reader.GetDecimal(2);
                        if (!reader.IsDBNull(3)) statut.QteComplete = reader.GetDecimal(3);
                        if (!reader.IsDBNull(4)) statut.QtePrepare = reader.GetDecimal(4);
                        if (!reader.IsDBNull(5)) statut.QteCommandeRecu = reader.GetDecimal(5);
                        if (!reader.IsDBNull(6)) statut.QteCommande = reader.GetDecimal(6);
                        // Column 7 is a sum of receptionfinale over the order lines; any non-zero
                        // total reads as true.
                        if (!reader.IsDBNull(7)) statut.ReceptionFinale = Convert.ToBoolean(reader.GetInt16(7));
                        if (!reader.IsDBNull(8)) statut.QteTransfertRecu = reader.GetDecimal(8);
                        if (!reader.IsDBNull(9)) statut.QteTransfert = reader.GetDecimal(9);
                        if (!reader.IsDBNull(10)) statut.PrioriteEnInv = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11)) statut.PrioriteEnComm = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12)) statut.PrioriteEnTrans = reader.GetDecimal(12);
                        if (!reader.IsDBNull(13)) statut.AucunePriorite = reader.GetDecimal(13);
                        if (!reader.IsDBNull(14)) statut.TransfertFinale = Convert.ToBoolean(reader.GetInt16(14));
                        if (!reader.IsDBNull(15)) statut.StatutEnvoieAuCommande = ((Statut)reader.GetInt16(15));
                        if (!reader.IsDBNull(16)) statut.TypeCommande = ((DetailCommande.Type)reader.GetInt16(16));
                        if (!reader.IsDBNull(17)) statut.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(17));
                        if (!reader.IsDBNull(18)) statut.QteEnInv = reader.GetDecimal(18);
                        if (!reader.IsDBNull(19)) statut.QteEnComm = reader.GetDecimal(19);
                        if (!reader.IsDBNull(20)) statut.ATransferer = Convert.ToBoolean(20);
                        // Column 21 is produced by if(isnull(...), 0, 1), so it is never NULL and
                        // needs no check.
                        InstallationDetaille = Convert.ToBoolean(reader.GetInt16(21));
                        // Each supplier row is rounded to 2 decimals before summing, so 3 × 1.005
                        // rounds to 3.02 before adding (the exact product, 3.015, rounds half away
                        // from zero).
                        if (!reader.IsDBNull(22)) PayeCommandeFS = reader.GetDecimal(22);
                        // Installed quantity minus the work-order quantity already delivered; each
                        // side defaults to 0. Nothing stops the result from going below 0. For
                        // example, 5 installed with 7 on work orders gives -2.
                        if (!reader.IsDBNull(23)) QteLivrerRestante = reader.GetDecimal(23);
                        // Column 24 is always 0 or 1: both branches of the outer if end in 1 or 0,
                        // even when the product row is missing and ignorer_reserve is NULL. It is
                        // true when the reserve branch differs from the transaction's own branch.
                        ReserveAilleurs = Convert.ToBoolean(reader.GetInt16(24));
                        // Column 25 is the sum of qte_retourne from livraison_traite. Line 133 can
                        // still reset it to 0.
                        if (!reader.IsDBNull(25)) QteNonLivre = reader.GetDecimal(25);
                        // Column 26 is wrapped in ifnull(..., 0), so it is always 0 or 1. It is 1
                        // as soon as one reminder row exists for the line.
                        statut.ReserveUlterieure = Convert.ToBoolean(reader.GetInt16(26));
                        if (!reader.IsDBNull(27)) statut.DateExpedition = reader.GetDateTime(27);
                        // Columns 28 to 32 are presence flags: "select 1 ... limit 1" gives NULL
                        // when no row exists, so only a non-NULL value sets the flag. A flag is
                        // never reset to false here.
                        if (!reader.IsDBNull(28)) statut.EnFabrication = true;
                        if (!reader.IsDBNull(29)) { statut.FabricationTerminee = true; }
                        if (!reader.IsDBNull(30)) statut.FabricationEnApprobation = true;
                        if (!reader.IsDBNull(31)) statut.DoitEtreFabriquer = true;
                        if (!reader.IsDBNull(32)) statut.DoitSpecifierOptionSupp = true;
                        // Only invoices with renverse NULL count, so reversed invoices drop out of
                        // both the billed quantity and the billing mode.
                        if (!reader.IsDBNull(33)) statut.QteFacturerMultiTransaction = reader.GetDecimal(33);
                        if (!reader.IsDBNull(34)) statut.ModeFacturation = (Transaction.Facture.TypeDeFacture)reader.GetInt16(34);
                        if (!reader.IsDBNull(35)) statut.EnAttenteFacturation = Convert.ToBoolean(reader.GetInt16(35));
                        // IgnorerLaReserve is only overwritten when the product value is non-NULL.
                        // With no product row, the previous value on this Detail stays.
                        if (statut.IgnorerReserve != null) IgnorerLaReserve = (bool)statut.IgnorerReserve;
                        // Once any quantity has been completed, QteNonLivre is forced to 0,
                        // overriding the returned quantity read from column 25.
                        if (statut.QteComplete != null) { if (statut.QteComplete > 0) { QteNonLivre = 0; } }
                    }
                    cmd.Connection.Close();
                    // Parameters are cleared after use so the same command can later be given
                    // @idLigneTransac again without a duplicate.
                    cmd.Parameters.Clear();
                    // Categorie changes only for a positive category id. If the id is not in
                    // lstCats, Find returns null and Categorie becomes null. With no id, the
                    // earlier Categorie is kept.
                    if (statut.IdCategorie != null && statut.IdCategorie > 0) { Categorie = lstCats.Find(c => c.IdCategorie == statut.IdCategorie); }
                    // DatePreparation takes the latest delivery date from column 27, or null when
                    // the line has no delivery.
                    DatePreparation = statut.DateExpedition;
                    return statut;
                }
            }

            private static string BuildStatutMobileSelectBody(bool retourBloque, string lineParam, string whereLigne)
            {
                string q = "select p.categorieproduit Cat, (select sum(quantite) from transactions_retour where idlignetransaction_retourne = " + lineParam + ") Retourne, (select sum(qte_reelle_livre) from livraison_traite where idlignetransaction = " + lineParam + ") Exp, (select sum(qte_reelle_complete) from livraison_traite where idlignetransaction = " + lineParam + ") Cmpl, (select sum(qte_reelle_prepare) from livraison_traite where idlignetransaction = " + lineParam + ") Prep, " +
    @"(select sum(dtlComm.qterecu) from detail_commande as dtlComm where dtlComm.sequence_bv = " + lineParam + " and dtlComm.est_backorder <> 3) QteCommandeRecu, " +
    @"(select sum(dtlComm.qtecommande) from detail_commande as dtlComm where dtlComm.sequence_bv = " + lineParam + " and dtlComm.est_backorder <> 3) QteCommande, " +
    @"(select sum(dtlComm.receptionfinale) from detail_commande as dtlComm where dtlComm.sequence_bv = " + lineParam + " and dtlComm.est_backorder <> 3) ReceptionFinale, " +
    @"(select sum(dtlTrans.qte_recue) from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = " + lineParam + ") QteTransfertRecue," +
    @"(select sum(dtlTrans.qte_transfere) from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = " + lineParam + ") QteTransfere," +
    @"(select sum(quantite) from transactions_priorite where reserve_sur = 0 and idtransactions_detail = " + lineParam + ") PEnInv," +
    @"(select sum(quantite) from transactions_priorite where reserve_sur = 1 and idtransactions_detail = " + lineParam + ") PEnComm," +
    @"(select sum(quantite) from transactions_priorite where reserve_sur = 2 and idtransactions_detail = " + lineParam + ") PEnTrans," +
    @"(select sum(quantite) from transactions_priorite where reserve_sur = 3 and idtransactions_detail = " + lineParam + ") AucuneP," +
    @"(select dtlTrans.finale from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = " + lineParam + " limit 1) TransfertFinale," +
    @"(select aComm.statut from transactions_commande_detail as aComm where aComm.idlignetransaction = " + lineParam + " and aComm.traite = 0 limit 1) ACommander," +
    @"(select dtlComm.est_backorder from detail_commande as dtlComm where dtlComm.sequence_bv = " + lineParam + " limit 1) TypeComm," +
    @"p.ignorer_reserve IgnorerReserve, " +
    @"if (i.idsuccursale = 0, (select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation " + (retourBloque ? " and l.type <> 4 " : "") +
    @" where ls.idstock = dtl.idstock), 
    (select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = i.idsuccursale and l.bloque_vente = 0 " + (retourBloque ? " and l.type <> 4 " : "") +
    @" where ls.idstock = dtl.idstock)) EnInv, 
    if (i.idsuccursale = 0, (select sum(c.qtecommande - c.qterecu) from detail_commande as c where c.receptionfinale = 0 and c.idstock = dtl.idstock and c.service = 0 and c.est_backorder <> 3), 
        (select sum(c.qtecommande - c.qterecu) from detail_commande as c where c.receptionfinale = 0 and c.idstock = dtl.idstock and c.service = 0 and c.est_backorder <> 3 and c.idsuccursale = i.idsuccursale)) EnComm, 
    (select ttd.idtransactions_transfert_detail from transactions_transfert_detail as ttd where ttd.traite = 0 and ttd.idlignetransaction = " + lineParam + " limit 1) ATransferer, " +
    @"if (isnull((select idtransactions_installation_detaille from transactions_installation_detaille as dtl where dtl.idlignetransaction = dtl.idtransactions_detail limit 1)), 0, 1) ," +
    @"(select sum(cast(quantite * cout as decimal(10, 2))) from commande_poseur_detail where idlignetransaction = " + lineParam + ") , " +
    @"ifnull((select sum(quantite) from transactions_installation_detaille where idlignetransaction = " + lineParam + "), 0) - ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt join transactions_installation_detaille as ins on ins.idtransactions_installation_detaille = bdt.idtransactions_installation_detaille and ins.idlignetransaction = " + lineParam + "), 0)," +
    @"if (p.ignorer_reserve, if (ifnull((select idsuccursale from transactions_detail_ignorer_reserve where idlignetransaction = " + lineParam + "),0) <> (select idsuccursale from transactions where idtransactions = dtl.idtransaction), 1, 0),if (isnull((select idtransactions_priorite from transactions_priorite where idtransactions_detail = " + lineParam + " and idsuccursale <> (select idsuccursale from transactions where idtransactions = dtl.idtransaction) limit 1)), 0, 1))," +
    @"(select sum(qte_retourne) from livraison_traite where idlignetransaction = " + lineParam + "), ifnull((select 1 from transactions_rappel where idlignetransaction = " + lineParam + " limit 1),0) , " +
    @"(select max(l.date) from livraisons_localisation as ll join livraisons as l on l.idlivraisons = ll.idlivraison where ll.iddetail_transac = " + lineParam + " limit 1) , " +
    @"(select 1 from produit_fabrication where idlignetransaction = " + lineParam + " limit 1)," +
    @"(select 1 from produit_fabrication where idlignetransaction = " + lineParam + " and idstock_final > 0 union all select 1 from transactions_detail as dtlF join produit_fabrication_stocklocalisation as pfs on pfs.idstock = dtlF.idstock where dtlF.idtransactions_detail = " + lineParam + " and pfs.idstock = dtlF.idstock and pfs.type = 1 limit 1)," +
    @"(select 1 from produit_fabrication where idlignetransaction = " + lineParam + " and attente_approbation = 1 limit 1)," +
    @"(select 1 from transactions_detail_procede_fabrication where idtransactions_detail = " + lineParam + " limit 1)," +
    @"(select 1 from transactions_detail_procede_fabrication as tdpf join procede_fabrication as pf on pf.idprocede = tdpf.idprocede_fabrication where tdpf.idtransactions_detail = " + lineParam + " and tdpf.option_supplementaire is null and pf.option_supplementaire = 1 limit 1), " +
    @"(select sum(mt_dtl.quantite_facturer) from facturation_multitransaction_detail as mt_dtl join transactions_facture as f on f.idmultitransaction = mt_dtl.idmultitransaction and f.renverse is null where mt_dtl.idlignetransaction = " + lineParam + "), " +
    @"(select mt_dtl.mode_facturation from facturation_multitransaction_detail as mt_dtl join transactions_facture as f on f.idmultitransaction = mt_dtl.idmultitransaction and f.renverse is null where mt_dtl.idlignetransaction = " + lineParam + " limit 1), " +
    @" (select 1 from transactions_demande_facturation where idtransactions_detail = " + lineParam + " and traite = 0 limit 1), ";
                // q ends with a comma, so KeyId must follow as the last column. KeyId sits at
                // index 36, after the same 36 columns GetStatutMobile reads, which lets a caller
                // running this for several lines match each row back to its line.
                return q +
    @" dtl.idtransactions_detail KeyId from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit " +
    @"left join transactions_detail_ignorer_reserve as i on i.idlignetransaction = dtl.idtransactions_detail where dtl.idtransactions_detail " + whereLigne;
            }
        }
    }
}
