/*
 * Gathers in one MySQL query, for a single transaction line identified by IdLigneTransaction, the
 * quantities and flags used to work out its status: returns, deliveries, supplier orders,
 * transfers, reservations, stock on hand, installation, fabrication and billing. GetStatut builds
 * the SQL in pieces, two of which depend on the LocRetourBloque setting, then reads the result row
 * by column position into a GetDatabase.StructStatut. Several values are written straight onto the
 * Detail instance instead of the struct, so calling it changes this object as well as returning a
 * status. The column order in the SQL and the indexes read afterwards must stay in step.
 */
using System;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            /// <summary>
            /// Runs the status query for this line and returns the filled struct; fields whose
            /// column comes back NULL keep their default, and if no transactions_detail row
            /// matches, the struct comes back untouched and no instance field is changed except
            /// DatePreparation.
            /// </summary>
            private GetDatabase.StructStatut GetStatut()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var qStatut = cnn.MySqlCommande;
                    // The parameter is bound once and reused by every subquery below, each
                    // filtering on the same line id.
                    qStatut.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;
                    // Columns 0 to 17 in order: category, returned, shipped, completed and
                    // prepared quantities, received, ordered and final-reception sums from
                    // detail_commande rows linked by sequence_bv (excluding est_backorder 3),
                    // transfer received and transferred quantities, reservation quantities split
                    // by reserve_sur 0 to 3, the first transfer's finale flag, the order-request
                    // status, the order type and the product's ignorer_reserve. For the
                    // order-request status, demande_de_modification 4 yields 41, any other
                    // positive value yields 40, otherwise the first untreated row's statut is
                    // used.
                    qStatut.CommandText = "select p.categorieproduit Cat, (select sum(quantite) from transactions_retour where idlignetransaction_retourne = @idLigneTransac) Retourne, (select sum(qte_reelle_livre) from livraison_traite where idlignetransaction = @idLigneTransac) Exp, (select sum(qte_reelle_complete) from livraison_traite where idlignetransaction = @idLigneTransac) Cmpl, (select sum(qte_reelle_prepare) from livraison_traite where idlignetransaction = @idLigneTransac) Prep, (select sum(QteRecu) from (select dtlComm.qterecu QteRecu from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac and dtlComm.est_backorder <> 3 /*union all select dtl.qterecu QteRecu from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 and dtl.est_backorder <> 3 join commande as c on c.id = dtl.idcommande join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur as f on f.numero = c.fournisseur where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande*/) x) QteCommandeRecu, (select sum(QteComm) from (select dtlComm.qtecommande QteComm from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac and dtlComm.est_backorder <> 3 /*union all select dtl.qtecommande QteComm from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 and dtl.est_backorder <> 3 join commande as c on c.id = dtl.idcommande join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur as f on f.numero = c.fournisseur where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande*/) x) QteCommande, (select sum(Final) from (select dtlComm.receptionfinale Final from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac and dtlComm.est_backorder <> 3 /*union all select dtl.receptionfinale Final from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 and dtl.est_backorder <> 3 join commande as c on c.id = dtl.idcommande join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur as f on f.numero = c.fournisseur where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande*/) x) ReceptionFinale, (select sum(dtlTrans.qte_recue) from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = @idLigneTransac) QteTransfertRecue, (select sum(dtlTrans.qte_transfere) from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = @idLigneTransac) QteTransfere, (select sum(quantite) from transactions_priorite where reserve_sur = 0 and idtransactions_detail = @idLigneTransac) PEnInv, (select sum(quantite) from transactions_priorite where reserve_sur = 1 and idtransactions_detail = @idLigneTransac) PEnComm, (select sum(quantite) from transactions_priorite where reserve_sur = 2 and idtransactions_detail = @idLigneTransac) PEnTrans, (select sum(quantite) from transactions_priorite where reserve_sur = 3 and idtransactions_detail = @idLigneTransac) AucuneP, (select dtlTrans.finale from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = @idLigneTransac limit 1) TransfertFinale, (select if (tc.demande_de_modification = 4, 41, if (tc.demande_de_modification > 0, 40, aComm.statut) ) from transactions_commande_detail as aComm join transactions_commande as tc on tc.idtransactions_commande = aComm.idtransactions_commande where aComm.idlignetransaction = @idLigneTransac and aComm.traite = 0 limit 1) ACommander, (select dtlComm.est_backorder from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac union all select dtlComm.est_backorder from transactions_priorite as p join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande where p.idtransactions_detail = @idLigneTransac and p.reserve_sur = 1 limit 1) TypeComm, p.ignorer_reserve IgnorerReserve, ";
                    // Column 18 (EnInv): with LocRetourBloque on, locations of type 4 are left out
                    // of the stock sums; with it off, every location counts.
                    if (Singleton.GetInstance.Parametre.LocRetourBloque)
                        qStatut.CommandText += "if (i.idsuccursale = 0, (select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.type <> 4 where ls.idstock = dtl.idstock), ";
                    else
                        qStatut.CommandText += "if (i.idsuccursale = 0, (select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation where ls.idstock = dtl.idstock), ";
                    // Second branch of the EnInv if(): when the line has an override branch
                    // (i.idsuccursale not 0), only stock in that branch's locations with
                    // bloque_vente = 0 is summed.
                    if (Singleton.GetInstance.Parametre.LocRetourBloque)
                        qStatut.CommandText += " (select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = i.idsuccursale and l.bloque_vente = 0 and l.type <> 4 where ls.idstock = dtl.idstock)) EnInv, ";
                    else
                        qStatut.CommandText += " (select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = i.idsuccursale and l.bloque_vente = 0 where ls.idstock = dtl.idstock)) EnInv, ";

                    // Column 19 (EnComm) sums still-outstanding ordered quantity, qtecommande
                    // minus qterecu, on open non-service supplier order lines for the stock item,
                    // limited to the override branch when one is set. Column 20 only needs to
                    // exist, since any non-NULL value marks the line as awaiting transfer. Column
                    // 21 is wrapped in isnull so it is always 0 or 1.
                    qStatut.CommandText += "if (i.idsuccursale = 0, (select sum(c.qtecommande - c.qterecu) from detail_commande as c where c.receptionfinale = 0 and c.idstock = dtl.idstock and c.service = 0 and c.est_backorder <> 3), (select sum(c.qtecommande - c.qterecu) from detail_commande as c where c.receptionfinale = 0 and c.idstock = dtl.idstock and c.service = 0 and c.est_backorder <> 3 and c.idsuccursale = i.idsuccursale)) EnComm, (select dtl.idtransactions_transfert_detail from transactions_transfert_detail as dtl where dtl.traite = 0 and dtl.idlignetransaction = @idLigneTransac limit 1) ATransferer, " +
                        "if (isnull((select idtransactions_installation_detaille from transactions_installation_detaille as dtl where dtl.idlignetransaction = dtl.idtransactions_detail limit 1)), 0, 1) " +
                        ", (select sum(cast(quantite * cout as decimal(10, 2))) from commande_poseur_detail where idlignetransaction = @idLigneTransac) " +
                        ", ifnull((select sum(quantite) from transactions_installation_detaille where idlignetransaction = @idLigneTransac), 0) - ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt join transactions_installation_detaille as ins on ins.idtransactions_installation_detaille = bdt.idtransactions_installation_detaille and ins.idlignetransaction = @idLigneTransac), 0), if (p.ignorer_reserve, if (ifnull((select idsuccursale from transactions_detail_ignorer_reserve where idlignetransaction = @idLigneTransac),0) <> (select idsuccursale from transactions where idtransactions = dtl.idtransaction), 1, 0),if (isnull((select idtransactions_priorite from transactions_priorite where idtransactions_detail = @idLigneTransac and idsuccursale <> (select idsuccursale from transactions where idtransactions = dtl.idtransaction) limit 1)), 0, 1)), (select sum(qte_retourne) from livraison_traite where idlignetransaction = @idLigneTransac), ifnull((select 1 from transactions_rappel where idlignetransaction = @idLigneTransac limit 1),0) " +
                        ", (select max(l.date) from livraisons_localisation as ll join livraisons as l on l.idlivraisons = ll.idlivraison where ll.iddetail_transac = @idLigneTransac limit 1) " +
                        ", (select 1 from produit_fabrication where idlignetransaction = @idLigneTransac limit 1), (select 1 from produit_fabrication where idlignetransaction = @idLigneTransac and idstock_final > 0 union all select 1 from transactions_detail as dtl join produit_fabrication_stocklocalisation as pfs on pfs.idstock = dtl.idstock where dtl.idtransactions_detail = @idLigneTransac and pfs.idstock = dtl.idstock and pfs.type = 1 limit 1), (select 1 from produit_fabrication where idlignetransaction = @idLigneTransac and attente_approbation = 1 limit 1), (select 1 from transactions_detail_procede_fabrication where idtransactions_detail = @idLigneTransac limit 1), (select 1 from transactions_detail_procede_fabrication as tdpf join procede_fabrication as pf on pf.idprocede = tdpf.idprocede_fabrication where tdpf.idtransactions_detail = @idLigneTransac and tdpf.option_supplementaire is null and pf.option_supplementaire = 1 limit 1), (select sum(mt_dtl.quantite_facturer) from facturation_multitransaction_detail as mt_dtl join transactions_facture as f on f.idmultitransaction = mt_dtl.idmultitransaction and f.renverse is null where mt_dtl.idlignetransaction = @idLigneTransac), (select mt_dtl.mode_facturation from facturation_multitransaction_detail as mt_dtl join transactions_facture as f on f.idmultitransaction = mt_dtl.idmultitransaction and f.renverse is null where mt_dtl.idlignetransaction = @idLigneTransac limit 1), " +
                        " (select 1 from transactions_demande_facturation where idtransactions_detail = @idLigneTransac /*or dtl.idgroupe = idtransactions_groupe or idtransactions_ensemble = dtl.idtransactions_ensemble*/ and traite = 0 limit 1) ";
                    // The left joins keep the row even when the product or the ignore-reserve
                    // override is missing, so the subqueries above still return values.
                    qStatut.CommandText +=
                        "from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit left join transactions_detail_ignorer_reserve as i on i.idlignetransaction = dtl.idtransactions_detail where dtl.idtransactions_detail = @idLigneTransac;";
                    qStatut.Connection.Open();
                    var dr = qStatut.ExecuteReader();
                    GetDatabase.StructStatut Ss = new GetDatabase.StructStatut();
                    // At most one row is expected, since the filter is on the line's primary id.
                    if (dr.Read())
                    {
                        if (!dr.IsDBNull(0)) Ss.IdCategorie = dr.GetInt32(0);
                        if (!dr.IsDBNull(1)) Ss.QteRetourne = dr.GetDecimal(1);
                        if (!dr.IsDBNull(2)) Ss.QteExpedie = dr.GetDecimal(2);
                        if (!dr.IsDBNull(3)) Ss.QteComplete = dr.GetDecimal(3);
                        if (!dr.IsDBNull(4)) Ss.QtePrepare = dr.GetDecimal(4);
                        if (!dr.IsDBNull(5)) Ss.QteCommandeRecu = dr.GetDecimal(5);
                        if (!dr.IsDBNull(6)) Ss.QteCommande = dr.GetDecimal(6);
                        // Boolean-like sums and flags arrive as integers and are converted, so any
                        // non-zero value becomes true.
                        if (!dr.IsDBNull(7)) Ss.ReceptionFinale = Convert.ToBoolean(dr.GetInt16(7));
                        if (!dr.IsDBNull(8)) Ss.QteTransfertRecu = dr.GetDecimal(8);
                        if (!dr.IsDBNull(9)) Ss.QteTransfert = dr.GetDecimal(9);
                        if (!dr.IsDBNull(10)) Ss.PrioriteEnInv = dr.GetDecimal(10);
                        if (!dr.IsDBNull(11)) Ss.PrioriteEnComm = dr.GetDecimal(11);
                        if (!dr.IsDBNull(12)) Ss.PrioriteEnTrans = dr.GetDecimal(12);
                        if (!dr.IsDBNull(13)) Ss.AucunePriorite = dr.GetDecimal(13);
                        if (!dr.IsDBNull(14)) Ss.TransfertFinale = Convert.ToBoolean(dr.GetInt16(14));
                        if (!dr.IsDBNull(15)) Ss.StatutEnvoieAuCommande = (Statut)dr.GetInt16(15);
                        if (!dr.IsDBNull(16)) Ss.TypeCommande = (DetailCommande.Type)dr.GetInt16(16);
                        if (!dr.IsDBNull(17)) Ss.IgnorerReserve = Convert.ToBoolean(dr.GetInt16(17));
                        if (!dr.IsDBNull(18)) Ss.QteEnInv = dr.GetDecimal(18);
                        if (!dr.IsDBNull(19)) Ss.QteEnComm = dr.GetDecimal(19);
                        // Presence flags: a non-NULL column means the related row exists, and its
                        // value is not used.
                        if (!dr.IsDBNull(20)) Ss.ATransferer = true;
                        // No null check is needed here or at 64 and 66, because those columns are
                        // built with isnull, if() or ifnull so they always return 0 or 1.
                        InstallationDetaille = Convert.ToBoolean(dr.GetInt16(21));
                        if (!dr.IsDBNull(22)) PayeCommandeFS = dr.GetDecimal(22);
                        // Written to the instance rather than the struct, like PayeCommandeFS,
                        // InstallationDetaille, ReserveAilleurs and QteNonLivre.
                        if (!dr.IsDBNull(23)) QteLivrerRestante = dr.GetDecimal(23);
                        ReserveAilleurs = Convert.ToBoolean(dr.GetInt16(24));
                        if (!dr.IsDBNull(25)) QteNonLivre = dr.GetDecimal(25);
                        Ss.ReserveUlterieure = Convert.ToBoolean(dr.GetInt16(26));
                        if (!dr.IsDBNull(27)) Ss.DateExpedition = dr.GetDateTime(27);
                        if (!dr.IsDBNull(28)) Ss.EnFabrication = true;
                        if (!dr.IsDBNull(29)) Ss.FabricationTerminee = true;
                        if (!dr.IsDBNull(30)) Ss.FabricationEnApprobation = true;
                        if (!dr.IsDBNull(31)) Ss.DoitEtreFabriquer = true;
                        if (!dr.IsDBNull(32)) Ss.DoitSpecifierOptionSupp = true;
                        if (!dr.IsDBNull(33)) Ss.QteFacturerMultiTransaction = dr.GetDecimal(33);
                        // The raw integer is cast to the invoice type enum, so any new database
                        // code needs a matching enum member.
                        if (!dr.IsDBNull(34)) Ss.ModeFacturation = (Transaction.Facture.TypeDeFacture)dr.GetInt16(34);
                        if (!dr.IsDBNull(35)) Ss.EnAttenteFacturation = Convert.ToBoolean(dr.GetInt16(35));
                        // Keeps the instance's IgnorerLaReserve in step with the product setting
                        // just read; when the product join gave NULL, the previous value stays.
                        if(Ss.IgnorerReserve != null)
                            this.IgnorerLaReserve = Ss.IgnorerReserve.Value;
                        // Once any quantity is completed, the not-delivered quantity read from
                        // column 25 is overridden with 0; for example completed 2 and
                        // returned-not-delivered 5 ends as 0.
                        if(Ss.QteComplete != null && Ss.QteComplete.Value > 0)
                            this.QteNonLivre = 0;
                    }
                    qStatut.Connection.Close();
                    // Removes @idLigneTransac from the command's parameter collection after the
                    // connection is closed.
                    qStatut.Parameters.Clear();

                    // The category is looked up in the in-memory LstCategories2 list by id rather
                    // than queried, and only when the id is positive.
                    if (Ss.IdCategorie != null && Ss.IdCategorie > 0)
                        this.Categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Ss.IdCategorie);

                        // Runs whatever the category check gives, copying the latest delivery date
                        // read in column 27, or the struct's default when that column was NULL.
                        DatePreparation = Ss.DateExpedition;
                    return Ss;
                }
            }
             
        }
    }
}
