/*
 * Deletes one selected detail line from the open transaction, and opens the reminder dialog from a
 * ribbon menu item. The delete handler first runs a chain of guards: invoice links, accounting
 * period and ledger state, the external accounting transfer, and frozen cost. It then asks for
 * confirmation and writes the removal through the entities layer. After that it rebalances
 * everything that depended on the line: stock reservation, daily sales journal, purchase
 * surcharge, profitability, invoice totals, a linked Shopify order and the parent product set.
 * Finally it refreshes the form and, for a sales agreement that is now fully invoiced, offers to
 * convert it into an invoice.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace RENSATIX
{
   
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Works only on the single line under the selected cell. Set header lines are handed to
        /// btnSupprimerLigneDetail_Click, and every other line goes through the guard chain below
        /// before anything is written.
        /// </summary>
        void mnuSupprimerDtl_Click(object sender, EventArgs e)
        {
            // Exactly one selected cell is required; zero cells or a multi-cell selection leaves
            // the handler without doing anything.
            if (dgvDetail.SelectedCells.Count <= 0 || dgvDetail.SelectedCells.Count > 1)
                return;
            Parametre param = new Parametre();
            // The grid row index is used directly as an index into lstDetail, so the grid rows
            // must stay in the same order as that list.
            Transaction.Detail dtl = lstDetail[dgvDetail.SelectedCells[0].RowIndex];
            if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
            {
                btnSupprimerLigneDetail_Click(null, null);
            }
            else
            {
                string msg;
                // The first two guards only show a message and then fall out of the if/else chain.
                // Because everything else sits in the final else branch, nothing is deleted in
                // those cases.
                if (RENSATIX.Entites.TaxeFacture.DetailForfaitaire.ExistParIdLigneTransac(dtl.IdLigneTransaction))
                {
                    if (Langue.IsAnglais())
                        msg = "You can not delete this retail line as it is part of one or more flat rate bills";
                    else
                        msg = "Vous ne pouvez pas supprimer cette ligne de détail puisqu'elle fait partie d'une ou plusieurs factures forfaitaires";

                    MessageBox.Show(msg, "Attention");
                }
                else if (dtl.EstFacturerMultiTransaction())
                {
                    if (Langue.IsAnglais())
                        msg = "You cannot delete this retail line as it is part of one or more multi-transaction invoices";
                    else
                        msg = "Vous ne pouvez pas supprimer cette ligne de détail puisqu'elle fait partie d'une ou plusieurs factures multi transaction";

                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    // These invoice checks run only for a line tied to a positive invoice id. Each
                    // blocking case shows a message and returns before any data is changed.
                    if (dtl.IdFacture.HasValue && dtl.IdFacture.Value > 0)
                    {
                        Transaction.Facture f = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(dtl.IdFacture.Value);
                        Parametre.Comptabilite comp = new Parametre.Comptabilite();
                        // The period and ledger checks are skipped in acomba accounting mode, and
                        // also when no invoice is found for the id.
                        if (param.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba && f != null)
                        {
                            Comptabilite.Client.InscriptionClient inscrClient = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParIdFacture(f.IdFacture);

                            Comptabilite.Exercice.Periode periode = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(f.Date);
                            // With immediate GL impact, an invoice dated inside a closed period
                            // blocks the deletion. With transferred impact, the block comes
                            // instead from the invoice's client entry being registered in the
                            // ledger.
                            if (comp.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat && periode != null && periode.Fermer)
                            {
                                if (Langue.IsAnglais())
                                    msg = string.Format("This period {0} - {1} is closed. You can not delete this retail line.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                                else
                                    msg = string.Format("Cette période {0} - {1} est fermée. Vous ne pouvez pas supprimer cette ligne de détail.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());

                                MessageBox.Show(msg, "Attention");
                                return;
                            }
                            else if (comp.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.transfere && inscrClient.InscritAuGL)
                            {
                                if (Langue.IsAnglais())
                                    msg = "This retail line can not be deleted as this invoice is registered in the ledger";
                                else
                                    msg = "Cette ligne de détail ne peut pas être supprimée car la facture est inscrite au grand livre";

                                MessageBox.Show(msg, "Attention");
                                return;
                            }
                        }
                        // In any accounting mode other than aucune, an invoice that carries a
                        // non-blank NumeroAcomba cannot lose lines.
                        if (param.GestionDeLaComptabilite != Parametre.GestionComptabilite.aucune && f != null && !string.IsNullOrWhiteSpace(f.NumeroAcomba))
                        {
                            if (Langue.IsAnglais())
                                msg = "You can not delete this retail line because this invoice has been transferred to AcombaX";
                            else
                                msg = "Vous ne pouvez pas supprimer cette ligne de détail car cette facture a été transféré vers AcombaX";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }
                    }

                    // A line with a paid installation amount gets only a warning and the deletion
                    // continues. The frozen-cost check in the else branch runs only when nothing
                    // was paid, and a true result ends the handler quietly.
                    if (dtl.GetMontantInstallationPaye()>0)
                    {
                        if (Langue.IsAnglais())
                            msg = "*** Warning, this retail line has been paid to the service provider";
                        else
                            msg = "*** Attention, cette ligne de détail a été payé au fournisseur de service";

                        MessageBox.Show(msg, "Attention");
                    }
                    else if (dtl.IsCoutGeler(true) == true) {
                        return;
                    }

                    if (Langue.IsAnglais())
                        msg = "Delete a retail line is irreversible. Be advised that this action has no effect on the inventory. Do you want to continue?";
                    else
                        msg = "Supprimer une ligne de détail est irréversible. Soyez avisé que cette action n'a aucun effet sur l'inventaire. Désirez-vous continuer?";

                    // The user must confirm the deletion explicitly. Answering No stops the
                    // process before any write happens.
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    bool deleteAll = false;
                    // A count of exactly one means this line is the last detail row of its product
                    // set. The user is then warned that the set goes as well, and deleteAll later
                    // causes the set record itself to be deleted.
                    if (dtl.IdTransactionEnsemble.HasValue && lstLignesEnsembleDetail.Count(d => d.IdTransactionEnsemble.HasValue && d.IdTransactionEnsemble.Value == dtl.IdTransactionEnsemble.Value && d.TypeLigne == Transaction.Detail.TypeDeLigne.detail) == 1)
                    {
                        if (Langue.IsAnglais())
                            msg = "Deleting this retail line will also delete its set of products. Would you like to continue?";
                        else
                            msg = "Supprimer cette ligne de détail supprimera également l'ensemble de produit. Désirez-vous continuer?";

                        if (MessageBox.Show(msg, "*** Attention ***", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        deleteAll = true;
                    }

                    long idShopify = 0;

                    // The Shopify line id is read while the detail line still exists; it is used
                    // for the order edit further down. A value of 0 means no id was found.
                    if (transactionEnCours.IdCommandeEnLigne != null && transactionEnCours.IdCommandeEnLigne > 0)
                    {
                        idShopify = dtl.GetShopifyID();
                    }

                    // The audit entry for the destroyed line is inserted before the line itself is
                    // deleted.
                    RENSATIX.Entites.SuiviTransaction.Detail sud = new Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.ligneDetruite, transactionEnCours.IdSuccursale, dtl.IdTransaction);
                    sud.Insert();


                    // When the distributed catalogue module is on, the modification or
                    // cancellation request for this line is processed before the line is deleted.
                    if (RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                        Methodes.TraiterDemandeModificationAnnulation(false, true, dtl.IdLigneTransaction, null);

                    dtl.Delete();

                    // Only stocked lines release their priority and post an inventory movement.
                    // The movement quantity is the negated reserved quantity, so a reservation of
                    // 5 is posted as -5, and a null reservation is posted as 0.
                    if (dtl.IdStock.HasValue && dtl.IdStock.Value > 0)
                    {
                        
                        dtl.DeletePriorite(dtl.IdStock.Value, transactionEnCours.IdSuccursale);

                        MouvementInv mi = new MouvementInv(dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty, -Convert.ToDouble((dtl.QteReserve.HasValue) ? dtl.QteReserve.Value : 0), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.modifier, transactionEnCours.IdSuccursale, 0);
                    }

                    // Once the row is gone, the transaction's groups are cleaned and its line
                    // numbers are resequenced so the remaining lines are numbered without gaps.
                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.DeleteGroupeInutilise(transactionEnCours.IdTransaction);
                    RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.ResequencerNumeroDeLigne(transactionEnCours.IdTransaction);
                    // Null amounts are treated as zero. Escompte holds a percentage, so it is
                    // divided by 100 here, and 15 becomes 0.15.
                    decimal qtevend = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0;
                    decimal cout = dtl.Cout.HasValue ? dtl.Cout.Value : 0;
                    decimal prov = dtl.ProvisionTransport.HasValue ? dtl.ProvisionTransport.Value : 0;
                    decimal prix = dtl.Prix.HasValue ? dtl.Prix.Value : 0;
                    decimal tauxEs = dtl.Escompte.HasValue ? (dtl.Escompte.Value / 100) : 0;

                    // Worked example: 3 units at cost 10.00 plus 1.50 of transport provision give
                    // totalCA 34.50. A price of 19.99 with a 15% discount gives 16.9915, which
                    // rounds to 16.99; three units make totalComm 50.97. Both roundings use
                    // AwayFromZero.
                    decimal totalCA = (Math.Round(qtevend * (cout + prov), 2, MidpointRounding.AwayFromZero));
                    decimal totalComm = (Math.Round(qtevend * Math.Round(prix - prix * tauxEs, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));

                    // Quotes (soumission) never post to the daily journal, and neither does a line
                    // whose two totals are both zero. Otherwise the totals are recorded negated,
                    // as a reversal.
                    if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && (totalCA != 0 || totalComm != 0)) { 
                        Entites.Transaction.DuJour duJour = new Entites.Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, (totalCA * -1), (totalComm * -1), transactionEnCours.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.detailSupprime, transactionEnCours.IdSuccursale);
                        duJour.Insert();
                    }

                    // CalculerSurchargeAchat receives the command object and expects its
                    // connection to be already open, so the connection is opened here and then
                    // closed and disposed right after the call.
                    var connexion = new RENSATIX.Connexion(true);
                    connexion.MySqlCommande.Connection.Open();

                    Methodes.CalculerSurchargeAchat(connexion.MySqlCommande, transactionEnCours.IdTransaction, transactionEnCours, Auth.Usager.Id, RENSATIX.Entites.Singleton.GetInstance.LstCategories2, RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais());

                    connexion.MySqlCommande.Connection.Close();
                    connexion.Dispose();

                    // Profitability is recomputed only for transactions that are not quotes, which
                    // matches the journal rule above.
                    if ((!(transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)))
                    {
                        Methodes.EnregistrerProfitabilite(transactionEnCours.IdTransaction);
                    }



                    //MEttre a jour le detail de la facture
                    if (dtl.IdFacture.HasValue && dtl.IdFacture.Value > 0)
                    {
                        
                        // The invoice that held the line is reloaded from the database, along with
                        // its remaining detail lines, so that its stored totals can be rebuilt
                        // without the deleted row.
                        Transaction.Facture facture = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(dtl.IdFacture.Value);

                        List<Transaction.Detail> lstDetailFacture = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParFacture(facture.IdFacture);

                        // The subtotal adds each remaining line's quantity times its discounted
                        // unit price. The unit price is rounded to two decimals first, and each
                        // line product is rounded again before summing.
                        decimal sousTotal = lstDetailFacture.Sum(dd => Math.Round(((dd.QteVendue.HasValue) ? dd.QteVendue.Value : 0) * Math.Round(((dd.Prix.HasValue) ? dd.Prix.Value : 0) - ((dd.Prix.HasValue) ? dd.Prix.Value : 0) * ((dd.Escompte.HasValue) ? dd.Escompte.Value : 0), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));
                        decimal taux = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxTaxableParIdFacture(dtl.IdFacture.Value);
                        // The taxable figure and the subtotal go to GetTotauxPourSousTotal, which
                        // returns the subtotal, the two tax amounts and their labels; these are
                        // then written to the invoice.
                        Entites.GetDatabase.StructTotaux x = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal(sousTotal, taux,  transactionEnCours.IdTransaction);
                        facture.UpdateTotaux(x.soustotal, x.taxe1, x.taxe2, x.libelleTaxe1, x.libelleTaxe2);



                        // Outside acomba mode, the invoice's client accounting entry is rewritten.
                        // It reuses the exchange rate stored on the existing entry for this
                        // invoice.
                        if (param.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
                        {
                            RENSATIX.Entites.GetDatabase.InscriptionClient iFactureModifie = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient;
                            Comptabilite.Client.InscriptionClient regroupClient = iFactureModifie.GetInscriptionParIdFacture(dtl.IdFacture.Value);

                            Comptabilite.MethodesComptabilite.ModifierInscriptionClient(transactionEnCours, facture, regroupClient.ExchangeRate);
                        }
                    }

                    // A header-level audit entry is written as well, in addition to the line-level
                    // entry inserted before the delete.
                    RENSATIX.Entites.SuiviTransaction.Entete suiviT = new RENSATIX.Entites.SuiviTransaction.Entete(DateTime.Now, dtl.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.ligneDetruite, transactionEnCours.IdSuccursale);
                    suiviT.Insert();

                    // Only transactions linked to an online order try to mirror the deletion in
                    // Shopify. Everything in this block happens after the local deletion has
                    // already been committed.
                    if (transactionEnCours.IdCommandeEnLigne != null && transactionEnCours.IdCommandeEnLigne > 0)
                    {

                        // If no Shopify line id was found, the user is told to contact support and
                        // the remote order is left as it is.
                        if (idShopify == 0)
                        {
                            if (Langue.IsAnglais())
                                msg = "Unable to delete the product in Shopify because Rensatix is unable to identify the corresponding product. If the problem persists, please contact Rensatix technical support.";
                            else
                                msg = "Impossible de supprimer le produit dans Shopify car Rensatix n'est pas en mesure d'identifier le produit correspondant. Si le problème persiste, svp communiquer avec le support technique Rensatix.";

                            MessageBox.Show(msg, "Attention");
                        }
                        else
                        {

                            // The GraphQL client is built from the online-store parameters and
                            // from the shop attached to the transaction's online order.
                            ShopifySync.Synchronisation sync = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
                            ShopifySync.Poco.Parametre param3 = sync.GetParametreEnLigne();

                            ShopifySync.Synchronisation.Boutique bout = transactionEnCours.BoutiqueDeLaCommandeEnLigne;

                            var _httpClient = sync.BuildHttpClientGraphQL(param3, bout);

                            // The Shopify order edit uses three mutations in order:
                            // orderEditBegin, then orderEditSetQuantity with quantity 0, then
                            // orderEditCommit. Each step runs only if the previous HTTP status was
                            // a success; otherwise MsgErreurSynchroVersShopify is shown and the
                            // chain stops.
                            string query = "mutation { orderEditBegin(id:\"gid://shopify/Order/" + transactionEnCours.IdCommandeEnLigne.Value + "\") { calculatedOrder { id } userErrors { field message } } }";
                            System.Net.Http.HttpResponseMessage ret = sync.GraphClientSendAsync(_httpClient, query);
                            if (!ret.IsSuccessStatusCode)
                            {
                                MsgErreurSynchroVersShopify();

                            }
                            else
                            {
                                // The response is deserialized synchronously through .Result,
                                // which blocks the UI thread until the body has been read.
                                var str = ret.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;
                                var calOrder = str.data.orderEditBegin.calculatedOrder;

                                // When the response carries no calculated order, the edit sequence
                                // ends here without sending any further mutation and without a
                                // message.
                                if (calOrder != null)
                                {
                                    // The line item id is built from the Shopify id captured
                                    // before the delete, prefixed with the CalculatedLineItem gid
                                    // path.
                                    query = "mutation { orderEditSetQuantity(id:\"" + calOrder.id + "\", lineItemId:\"gid://shopify/CalculatedLineItem/" + idShopify.ToString() + "\", quantity:0) { userErrors { field message } } }";

                                    ret = sync.GraphClientSendAsync(_httpClient, query);
                                    if (!ret.IsSuccessStatusCode)
                                    {
                                        MsgErreurSynchroVersShopify();

                                    }
                                    else
                                    {
                                        query = "mutation { orderEditCommit(id:\"" + calOrder.id + "\") { userErrors { field message } } }";

                                        ret = sync.GraphClientSendAsync(_httpClient, query);
                                        if (!ret.IsSuccessStatusCode)
                                        {
                                            MsgErreurSynchroVersShopify();

                                        }
                                    }
                                }
                            }


                        }


                    }

                    // Lines that belong to a product set also update the set record. The set is
                    // deleted when this was its last detail row; otherwise its price is recomputed
                    // from the lines that remain.
                    if (dtl.IdTransactionEnsemble != null)
                    {

                        Transaction.EnsembleProduit ensProd = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionEnsembleProduitParIdTransactionEnsemble(dtl.IdTransactionEnsemble.Value);


                        // On supprime que si toutes les lignes de l'ensemble sont supprimées


                        if (deleteAll && ensProd != null)
                        {
                            ensProd.Delete();
                        }
                        else if (ensProd != null)
                        {
                            // The price is recomputed only when the set definition has GelerPrix
                            // set to true. In any other case the stored set price stays unchanged.
                            Ensemble_produits.EnsembleProduit ensemleProd = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParId(ensProd.IdEnsemble);

                            if (ensemleProd.GelerPrix == true)
                            {

                                List<Transaction.Detail> lstDetail = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParTransacEnsemblePourAffichage(transactionEnCours.IdTransaction, ensProd.IdTransactionEnsemble);

                                decimal total = 0;
                                if (ensemleProd.GelerPrix == true)
                                {
                                    // This total leaves out detail lines whose product is the
                                    // configured set-adjustment product. Each remaining line
                                    // contributes its quantity times PrixVente, rounded to two
                                    // decimals.
                                    total = lstDetail.FindAll(d => d.TypeLigne != Transaction.Detail.TypeDeLigne.detail || !d.IdProduit.HasValue || d.IdProduit.Value != param.IdProduitAjustementEnsembleProduit).Sum(t => Math.Round(((t.QteVendue.HasValue) ? t.QteVendue.Value : 0) * t.PrixVente, 2, MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    total = lstDetail.FindAll(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.detail).Sum(t => Math.Round(((t.QteVendue.HasValue) ? t.QteVendue.Value : 0) * t.PrixVente, 2, MidpointRounding.AwayFromZero));
                                }


                                if (ensProd.Prix.HasValue)
                                {
                                    // When the set has a price, the target is the unit price times
                                    // the set quantity, and RedistribuerPrixUpdate spreads it over
                                    // the list passed by ref. The total is then rebuilt from the
                                    // discounted prices of detail lines only.
                                    RedistribuerPrixUpdate(ref lstDetail, ensProd.Prix.Value * ensProd.Quantite, total, ensemleProd.GelerPrix, true);
                                    // Recalculer le total après réajustement
                                    total = lstDetail.FindAll(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.detail).Sum(t => Math.Round(((t.QteVendue.HasValue) ? t.QteVendue.Value : 0) * Math.Round((t.Prix.HasValue ? t.Prix.Value : 0) - (t.Prix.HasValue ? t.Prix.Value : 0) * (t.Escompte.HasValue ? (t.Escompte.Value / 100) : 0), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));

                                }

                                // The total is turned back into a per-set unit price. For example,
                                // 150.00 over 4 sets gives 37.50. A quantity of zero skips the
                                // division and keeps the whole total.
                                if (ensProd.Quantite != 0)
                                    total = Math.Round(total / ensProd.Quantite, 2, MidpointRounding.AwayFromZero);

                                // The recomputed unit price is stored on the set record and saved
                                // with UpdatePrix.
                                ensProd.Prix = total;
                                ensProd.UpdatePrix();
                            }
                        }

                    }

                    // The form reloads after the deletion, so the lstDetail count checked next
                    // reflects the lines that remain.
                    qitmRafraichir_MenuItemActivated(null, null);

                    if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && lstDetail.Count > 0)
                    {

                        // Only a sales agreement that still has lines, and that EstFactureEnEntier
                        // reports as fully invoiced, is offered conversion into an invoice.
                        if (RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.EstFactureEnEntier(transactionEnCours.IdTransaction))
                        {

                            if (Langue.IsAnglais())
                                msg = "Do you want to transfer this purchase agreement to an invoice?";
                            else
                                msg = "Voulez-vous transférer ce bon de vente en facture?";

                            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                            {



                                // Converting first changes the transaction type. Then the deposit
                                // is cleared against the latest invoice, using its subtotal plus
                                // both taxes, and finally the billing audit entry is written.
                                transactionEnCours.UpdateTypeTransaction(Transaction.TypeDeTransaction.facture);

                                Transaction.Facture f = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDerniereFactureParIdTransaction(transactionEnCours.IdTransaction);
                                if (f != null)
                                {
                                    RENSATIX.Entites.GetDatabase.StructTotaux infoFacture = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxPourFacture(f.Numero);
                                    Comptabilite.Client.InscriptionClient regroupClient = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParIdFacture(f.IdFacture);

                                    Comptabilite.MethodesComptabilite.EpurerDepot(transactionEnCours, f, null, true, (infoFacture.soustotal + infoFacture.taxe1 + infoFacture.taxe2), regroupClient, false);
                                }

                                RENSATIX.Entites.SuiviTransaction.Entete suiviT2 = new RENSATIX.Entites.SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.facture, transactionEnCours.IdSuccursale);
                                suiviT2.Insert();

                                CompleteNoteSysteme();

                                // Deliveries are marked as shipped on billing only when that
                                // setting is true. The ready-to-invoice notification for this
                                // reference is removed either way.
                                if (RENSATIX.Entites.Singleton.GetInstance.Parametre.StatutExpedieLorsqueDossierFacture==true)
                                    Livraisons.UpdateStatutExpedieParTransac(transactionEnCours.IdTransaction, RENSATIX.Entites.Singleton.GetInstance.NonGestionInventaire);

                                RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetNotification.SupprimerNotifParRefEtType(transactionEnCours.Reference.ToString(), Notification.TypeNotification.dossierPretAFacturer);

                                // When a return-adjustment product is configured and return codes
                                // are not shown, the adjustment line is attached to the latest
                                // invoice, but only if it has no invoice yet.
                                if (param.IdProduitAjustementRetourMarchandise > 0 && !param.AfficherCodeRetourTransaction)
                                {
                                    Transaction.Detail line = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParIdProduitEtTransac(param.IdProduitAjustementRetourMarchandise, transactionEnCours.IdTransaction);
                                    if ((line != null) && (line.IdFacture == null || line.IdFacture == 0))
                                    {
                                        line.UpdateFacture(f.IdFacture);

                                        RENSATIX.Entites.SuiviTransaction.Detail sud2 = new Entites.SuiviTransaction.Detail(DateTime.Now, line.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.facture, transactionEnCours.IdSuccursale, line.IdTransaction);
                                        sud2.Insert();

                                    }
                                }

                                // The form switches to invoice mode. It displays the invoice and
                                // resets field locking for the new type.
                                typeEnCours = Transaction.TypeDeTransaction.facture;
                                AfficherFacture();
                                DebloquerChamps(param);
                            }
                        }
                    }

                }

            }
        }
        void qitmRappel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
           

            // Opens the reminder dialog for the current transaction modally, passing null as the
            // second argument; the handler does nothing after the dialog closes.
            frmRappelTransaction frm = new frmRappelTransaction(transactionEnCours.IdTransaction, null);
            frm.ShowDialog();

        }
    }
}
