/*
 * Builds and runs one wide MySQL query that gathers the status of a single transaction line. The
 * query covers returns, deliveries, supplier orders, transfers, reservations, stock on hand,
 * installation, manufacturing and billing. GetStatut reads a setting, binds the line id, assembles
 * the SQL in pieces, and reads the single row column by column into a GetDatabase.StructStatut. It
 * also copies a few values straight onto the Detail instance. Once the reader is closed and the
 * parameters are cleared, the same command is reused to load the product category. That reuse
 * depends on the reader being closed and the parameters being cleared first.
 */
using MySqlConnector;
using System;
using System.Data;
using System.Linq;
namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            /// <summary>
            /// The caller supplies the command and its connection; the command's text and
            /// parameters are overwritten here. If no transactions_detail row matches
            /// IdLigneTransaction, the reader yields nothing and the returned struct keeps its
            /// default values. In that case none of the instance properties set below are touched
            /// and Categorie is not loaded.
            /// </summary>
            private GetDatabase.StructStatut GetStatut(MySqlCommand commande)
            {
                // The setting is read before the parameter is bound and the text is set, because
                // it decides which SQL fragments get appended further down.
                bool locParamRetourBloque = new Parametre(commande).LocRetourBloque;
                // A single named parameter serves every subquery that filters on the current line,
                // so the line id is bound only once.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.CommandText = //Retourner
                                        "select p.categorieproduit Cat, " +
                                            "(select sum(quantite) from transactions_retour where idlignetransaction_retourne = @idLigneTransac) Retourne, " +
                                            "(select sum(qte_reelle_livre) from livraison_traite where idlignetransaction = @idLigneTransac) Exp, " +
                                            "(select sum(qte_reelle_complete) from livraison_traite where idlignetransaction = @idLigneTransac) Cmpl, " +
                                            "(select sum(qte_reelle_prepare) from livraison_traite where idlignetransaction = @idLigneTransac) Prep, " +
                                            "(select sum(QteRecu) from " +
                                                "(select dtlComm.qterecu QteRecu from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac and dtlComm.est_backorder <> 3 " + //spec
                                                    "/*union all select dtl.qterecu QteRecu from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 and dtl.est_backorder <> 3 join commande as c on c.id = dtl.idcommande " +
                                                    "join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur as f on f.numero = c.fournisseur " +
                                                    "where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande*/) x) QteCommandeRecu, " + //priorite

                                            "(select sum(QteComm) from " +
                                                "(select dtlComm.qtecommande QteComm from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac and dtlComm.est_backorder <> 3 " + //spec
                                                    "/*union all select dtl.qtecommande QteComm from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 and dtl.est_backorder <> 3 join commande as c on c.id = dtl.idcommande " +
                                                    "join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur as f on f.numero = c.fournisseur " +
                                                    "where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande*/) x) QteCommande, " + //priorite

                                            "(select sum(Final) from " +
                                                "(select dtlComm.receptionfinale Final from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac and dtlComm.est_backorder <> 3 " + //spec
                                                    "/*union all select dtl.receptionfinale Final from transactions_priorite as p join detail_commande as dtl on dtl.idlignecommande = p.idlignecommande and dtl.sequence_bv = 0 and dtl.qtecommande > 0 and dtl.est_backorder <> 3 join commande as c on c.id = dtl.idcommande " +
                                                    "join unite_vente as um on um.id = dtl.idumesure join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join fournisseur as f on f.numero = c.fournisseur " +
                                                    "where p.idtransactions_detail = @idLigneTransac and p.idlignecommande > 0 group by p.idlignecommande*/) x) ReceptionFinale, " + //priorite

                                            "(select sum(dtlTrans.qte_recue) from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = @idLigneTransac) QteTransfertRecue, " +
                                            "(select sum(dtlTrans.qte_transfere) from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = @idLigneTransac) QteTransfere, " +

                                            "(select sum(quantite) from transactions_priorite where reserve_sur = 0 and idtransactions_detail = @idLigneTransac) PEnInv, " +
                                            "(select sum(quantite) from transactions_priorite where reserve_sur = 1 and idtransactions_detail = @idLigneTransac) PEnComm, " +
                                            "(select sum(quantite) from transactions_priorite where reserve_sur = 2 and idtransactions_detail = @idLigneTransac) PEnTrans, " +
                                            "(select sum(quantite) from transactions_priorite where reserve_sur = 3 and idtransactions_detail = @idLigneTransac) AucuneP, " +
                                            "(select dtlTrans.finale from transfert_detail as dtlTrans where dtlTrans.idlignetransaction = @idLigneTransac limit 1) TransfertFinale, " +
                                            "(select if (tc.demande_de_modification = 4, 41, if (tc.demande_de_modification > 0, 40, aComm.statut) ) from transactions_commande_detail as aComm join transactions_commande as tc on tc.idtransactions_commande = aComm.idtransactions_commande where aComm.idlignetransaction = @idLigneTransac and aComm.traite = 0 limit 1) ACommander, " +
                                            "(select dtlComm.est_backorder from detail_commande as dtlComm where dtlComm.sequence_bv = @idLigneTransac " + //spec
                                                    "union all select dtlComm.est_backorder from transactions_priorite as p join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande where p.idtransactions_detail = @idLigneTransac and p.reserve_sur = 1 limit 1) TypeComm, " + //priorite
                                            "p.ignorer_reserve IgnorerReserve, ";

                // EnInv picks its scope from the ignorer_reserve row joined as i. When
                // i.idsuccursale is 0, all locations of the line's stock are summed. Otherwise
                // only locations of that branch with bloque_vente = 0 are summed.
                commande.CommandText += "if (i.idsuccursale = 0, " + //0

                                            "(select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation ";
                // The type filter is appended inside the join's on clause, before the where text
                // added next. Moving it after the where would break the SQL.
                if (locParamRetourBloque)
                    commande.CommandText += " and l.type <> 4 ";

                // The second branch of the if restricts the sum to i's branch and excludes
                // locations blocked for sale.
                commande.CommandText += " where ls.idstock = dtl.idstock), " +
                                            " (select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = i.idsuccursale " +
                                                "and l.bloque_vente = 0 ";
                // This is the same optional type filter, added to the branch-restricted join so
                // that both branches of EnInv apply it alike.
                if (locParamRetourBloque)
                    commande.CommandText += " and l.type <> 4 ";

                // The closing parenthesis ends the if opened at the start of EnInv.
                commande.CommandText += " where ls.idstock = dtl.idstock)) EnInv, ";

                // EnComm sums the open quantity (qtecommande - qterecu) of supplier order lines
                // that are not finally received, not service lines and not est_backorder 3. For
                // example, a line ordered 10 with 4 received adds 6. As with EnInv, the branch
                // filter applies only when i.idsuccursale is non-zero. The same statement
                // continues with the transfer id, the installation flag, the pay total, the
                // quantity left to deliver, the elsewhere-reservation flag and qte_retourne.
                commande.CommandText += "if (i.idsuccursale = 0, " + //0
                                                "(select sum(c.qtecommande - c.qterecu) from detail_commande as c where c.receptionfinale = 0 and c.idstock = dtl.idstock and c.service = 0 and c.est_backorder <> 3), " + //spec
                                                    "(select sum(c.qtecommande - c.qterecu) from detail_commande as c where c.receptionfinale = 0 and c.idstock = dtl.idstock and c.service = 0 and c.est_backorder <> 3 and c.idsuccursale = i.idsuccursale)" + //spec + i.idsuccursale
                                                ") EnComm, " +

                                            "(select dtl.idtransactions_transfert_detail from transactions_transfert_detail as dtl where dtl.traite = 0 and dtl.idlignetransaction = @idLigneTransac limit 1) ATransferer, " +

                                            "if ( " +
                                                "isnull( " +
                                                    "(select idtransactions_installation_detaille from transactions_installation_detaille as dtl " +
                                                    "where dtl.idlignetransaction = dtl.idtransactions_detail limit 1) " +
                                                "), 0, 1) " + //pour indiquer si la ligne de transaction à des éléments d'installations

                                            ", (select sum(cast(quantite * cout as decimal(10, 2))) from commande_poseur_detail where idlignetransaction = @idLigneTransac) " + //la somme des payes
                                            ", " +

                                            "ifnull((select sum(quantite) from transactions_installation_detaille where idlignetransaction = @idLigneTransac), 0)" +
                                            " - " +
                                            "ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt join transactions_installation_detaille as ins on ins.idtransactions_installation_detaille " +
                                                "= bdt.idtransactions_installation_detaille and ins.idlignetransaction = @idLigneTransac), 0) " + //calcule le reste restant à livrer

                                            ", if (p.ignorer_reserve, " +
                                                "if (ifnull((select idsuccursale from transactions_detail_ignorer_reserve where idlignetransaction = @idLigneTransac),0) <> (select idsuccursale from transactions where idtransactions = dtl.idtransaction), 1, 0)" +
                                                    ",if (isnull((select idtransactions_priorite from transactions_priorite where idtransactions_detail = @idLigneTransac and idsuccursale <> (select idsuccursale from transactions where idtransactions = dtl.idtransaction) limit 1)), 0, 1 )" +
                                                            ") " + //indique la réserve ailleurs
                                            ", (select sum(qte_retourne) from livraison_traite where idlignetransaction = @idLigneTransac) "; //qté non livrer est mis dans cette colonne



                // Because of the ifnull, this column is always 0 or 1, which is why it is later
                // read without a null check.
                commande.CommandText += ", ifnull((select 1 from transactions_rappel where idlignetransaction = @idLigneTransac limit 1),0) ";

                // The latest delivery date recorded for the line becomes DateExpedition and, from
                // there, DatePreparation.
                commande.CommandText += ", (select max(l.date) from livraisons_localisation as ll join livraisons as l on l.idlivraisons = ll.idlivraison where ll.iddetail_transac = @idLigneTransac limit 1) ";

                // The existence checks select 1 or nothing. The reading code therefore treats any
                // non-null value as true and never reads the value itself.
                commande.CommandText += ", (select 1 from produit_fabrication where idlignetransaction = @idLigneTransac limit 1) ";
                // Manufacturing counts as finished when a produit_fabrication row has a final
                // stock, or when the line's stock appears in produit_fabrication_stocklocalisation
                // with type 1.
                commande.CommandText += ", (select 1 from produit_fabrication where idlignetransaction = @idLigneTransac and idstock_final > 0 " +
                                                "union all select 1 from transactions_detail as dtl join produit_fabrication_stocklocalisation as pfs on pfs.idstock = dtl.idstock where " +
                                                "dtl.idtransactions_detail = @idLigneTransac and pfs.idstock = dtl.idstock and pfs.type = 1 limit 1) ";

                //verification si les pº en approbation
                commande.CommandText += ", (select 1 from produit_fabrication where idlignetransaction = @idLigneTransac and attente_approbation = 1 limit 1) ";
                // This flags a line that has at least one manufacturing process attached.
                commande.CommandText += ", (select 1 from transactions_detail_procede_fabrication where idtransactions_detail = @idLigneTransac limit 1) ";
                // This flags a process marked option_supplementaire = 1 in procede_fabrication
                // whose line-level option_supplementaire is still null.
                commande.CommandText += ", (select 1 from transactions_detail_procede_fabrication as tdpf join procede_fabrication as pf on pf.idprocede = tdpf.idprocede_fabrication where tdpf.idtransactions_detail = @idLigneTransac and tdpf.option_supplementaire is null and pf.option_supplementaire = 1 limit 1) ";

                // Invoices whose renverse is not null are left out by the join, so only quantities
                // on invoices that have not been reversed are summed.
                commande.CommandText += ", (select sum(mt_dtl.quantite_facturer) from facturation_multitransaction_detail as mt_dtl join transactions_facture as f on f.idmultitransaction = mt_dtl.idmultitransaction and f.renverse is null where mt_dtl.idlignetransaction = @idLigneTransac) "; //Qty facturé avec la facturation au multitransaction
                commande.CommandText += ", (select mt_dtl.mode_facturation from facturation_multitransaction_detail as mt_dtl join transactions_facture as f on f.idmultitransaction = mt_dtl.idmultitransaction and f.renverse is null where mt_dtl.idlignetransaction = @idLigneTransac limit 1) "; //si c'est un facturer à l,expédition ou facturer à Line
                commande.CommandText += ", " +
                                        " (select 1 from transactions_demande_facturation " +
                                        " where idtransactions_detail = @idLigneTransac /*or dtl.idgroupe = idtransactions_groupe or idtransactions_ensemble = dtl.idtransactions_ensemble */" +
                                        " and traite = 0 limit 1) "; //si la ligne a une demande de facturation

                // Left joins keep the line's row even without a product or an ignorer_reserve row.
                // In that case Cat and i.idsuccursale come back NULL.
                commande.CommandText += "from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit left join transactions_detail_ignorer_reserve as i on i.idlignetransaction = dtl.idtransactions_detail where dtl.idtransactions_detail = @idLigneTransac;";


                // The reader has to be closed before the command runs again below, because a MySQL
                // connection allows only one open reader at a time.
                MySqlDataReader reader = commande.ExecuteReader();
                GetDatabase.StructStatut Statut = new GetDatabase.StructStatut();
                // At most one row is expected, since the where clause matches a single
                // transactions_detail id.
                if (reader.Read())
                {
                    // The NULL checks use ordinal positions while the reads use column names. The
                    // select order must therefore stay in step with these indexes (Cat is 0,
                    // Retourne is 1, and so on).
                    if (!reader.IsDBNull(0))
                        Statut.IdCategorie = reader.GetInt32("Cat");

                    if (!reader.IsDBNull(1))
                        Statut.QteRetourne = reader.GetDecimal("Retourne");

                    if (!reader.IsDBNull(2))
                        Statut.QteExpedie = reader.GetDecimal("Exp");

                    if (!reader.IsDBNull(3))
                        Statut.QteComplete = reader.GetDecimal("Cmpl");

                    if (!reader.IsDBNull(4))
                        Statut.QtePrepare = reader.GetDecimal("Prep");

                    if (!reader.IsDBNull(5))
                        Statut.QteCommandeRecu = reader.GetDecimal("QteCommandeRecu");

                    if (!reader.IsDBNull(6))
                        Statut.QteCommande = reader.GetDecimal("QteCommande");

                    // MySQL sums and flags arrive as integers here and are turned into booleans,
                    // so any non-zero value reads as true.
                    if (!reader.IsDBNull(7))
                        Statut.ReceptionFinale = Convert.ToBoolean(reader.GetInt16("ReceptionFinale"));

                    if (!reader.IsDBNull(8))
                        Statut.QteTransfertRecu = reader.GetDecimal("QteTransfertRecue");

                    if (!reader.IsDBNull(9))
                        Statut.QteTransfert = reader.GetDecimal("QteTransfere");

                    if (!reader.IsDBNull(10))
                        Statut.PrioriteEnInv = reader.GetDecimal("PEnInv");

                    if (!reader.IsDBNull(11))
                        Statut.PrioriteEnComm = reader.GetDecimal("PEnComm");

                    if (!reader.IsDBNull(12))
                        Statut.PrioriteEnTrans = reader.GetDecimal("PEnTrans");

                    if (!reader.IsDBNull(13))
                        Statut.AucunePriorite = reader.GetDecimal("AucuneP");


                    if (!reader.IsDBNull(14))
                        Statut.TransfertFinale = Convert.ToBoolean(reader.GetInt16("TransfertFinale"));


                    // This holds either the statut value taken from transactions_commande_detail
                    // or the 40/41 codes substituted by the query when a modification is
                    // requested.
                    if (!reader.IsDBNull(15))
                        Statut.StatutEnvoieAuCommande = (Transaction.Detail.Statut)reader.GetInt16("ACommander");

                    if (!reader.IsDBNull(16))
                        Statut.TypeCommande = (DetailCommande.Type)reader.GetInt16("TypeComm");

                    if (!reader.IsDBNull(17))
                        Statut.IgnorerReserve = Convert.ToBoolean(reader.GetInt16("IgnorerReserve"));


                    if (!reader.IsDBNull(18))
                        Statut.QteEnInv = reader.GetDecimal("EnInv");

                    if (!reader.IsDBNull(19))
                        Statut.QteEnComm = reader.GetDecimal("EnComm");


                    if (!reader.IsDBNull(20))
                        Statut.ATransferer = Convert.ToBoolean(20);


                    // The column is built as if(isnull(...), 0, 1), so it is never NULL and can be
                    // read directly.
                    InstallationDetaille = Convert.ToBoolean(reader.GetInt16(21));


                    // This is the sum of quantite * cout over the line's commande_poseur_detail
                    // rows, each product cast to two decimals.
                    if (!reader.IsDBNull(22))
                        PayeCommandeFS = reader.GetDecimal(22);

                    // This is the installation quantity minus the quantity already on delivery
                    // work orders, each side wrapped in ifnull. For example, 10 installed and 4
                    // delivered leaves 6.
                    if (!reader.IsDBNull(23))
                        QteLivrerRestante = reader.GetDecimal(23);

                    // When the product ignores reservations, this is 1 if the ignore row's branch
                    // (0 when no row exists) differs from the transaction's branch. Otherwise it
                    // is 1 if any priority for the line is held in another branch. Every path ends
                    // in 1 or 0, so no null check is needed.
                    ReserveAilleurs = Convert.ToBoolean(reader.GetInt16(24));

                    if (!reader.IsDBNull(25))
                        QteNonLivre = reader.GetDecimal(25);

                    // This relies on the ifnull in the rappel subquery to stay 0 when the line has
                    // no reminder.
                    Statut.ReserveUlterieure = Convert.ToBoolean(reader.GetInt16(26));
                    if (!reader.IsDBNull(27))
                        Statut.DateExpedition = reader.GetDateTime(27);
                    // Columns 28 to 32 are the existence checks, so a non-null value sets the flag
                    // and a NULL leaves it at its default.
                    if (!reader.IsDBNull(28))
                        Statut.EnFabrication = true;
                    if (!reader.IsDBNull(29))
                        Statut.FabricationTerminee = true;
                    if (!reader.IsDBNull(30))
                        Statut.FabricationEnApprobation = true;
                    if (!reader.IsDBNull(31))
                        Statut.DoitEtreFabriquer = true;
                    if (!reader.IsDBNull(32))
                        Statut.DoitSpecifierOptionSupp = true;
                    if (!reader.IsDBNull(33))
                        Statut.QteFacturerMultiTransaction = reader.GetDecimal(33);
                    // This is the billing mode of the first non-reversed multi-transaction billing
                    // row for the line.
                    if (!reader.IsDBNull(34))
                        Statut.ModeFacturation = (Transaction.Facture.TypeDeFacture)reader.GetInt16(34);
                    if (!reader.IsDBNull(35))
                        Statut.EnAttenteFacturation = Convert.ToBoolean(reader.GetInt16(35));

                    // The instance flag changes only when the product row supplied a value. A line
                    // without a product keeps its current IgnorerLaReserve.
                    if (Statut.IgnorerReserve.HasValue)
                        IgnorerLaReserve = Statut.IgnorerReserve.Value;

                    // Once any quantity is completed, the undelivered quantity is reset. For
                    // example, Cmpl 5 with qte_retourne 2 leaves QteNonLivre at 0.
                    if (Statut.QteComplete.HasValue && Statut.QteComplete.Value > new decimal(0))
                        QteNonLivre = new decimal(0);
                }
                reader.Close();
                reader.Dispose();

                // Clearing the parameters keeps @idLigneTransac from riding along when the same
                // command is handed to GetCategorieParId.
                commande.Parameters.Clear();



                // The category is loaded only for a positive id. A line without a product (Cat
                // NULL) or with category 0 leaves Categorie unchanged.
                if (Statut.IdCategorie.HasValue && Statut.IdCategorie.Value > 0)
                    Categorie = new GetDatabase2().GetCategorie.GetCategorieParId(commande, Statut.IdCategorie.Value);

                // This copies the latest delivery date. When the line has no delivery, it copies
                // the struct's unset value.
                DatePreparation = Statut.DateExpedition;

                // The caller receives the struct, while InstallationDetaille, PayeCommandeFS,
                // QteLivrerRestante, ReserveAilleurs, QteNonLivre, IgnorerLaReserve, Categorie and
                // DatePreparation have already been updated on this instance.
                return Statut;
            }
        }
    }
}
