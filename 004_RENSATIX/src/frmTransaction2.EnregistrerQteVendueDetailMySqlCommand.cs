/*
 * Saves a new sold quantity for one transaction line and carries the change through reservations,
 * invoicing, stock locations, fabrication and the audit trail. Every read and write goes through
 * the one MySqlCommand passed in, so all of them share its connection and any transaction it
 * carries. The old quantity and stock id are captured before the line is updated, because almost
 * every later step compares them with the new value. Sales orders rework reservation priorities.
 * Direct invoices and invoices create the invoice if needed, move stock between pickings and
 * locations, and recompute invoice totals and the client's accounting entries. Afterwards
 * installation and fabrication rows are attached, and audit, daily and notification rows are
 * written when the quantity really changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MySqlConnector;
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using System.Windows.Forms;
using System.Deployment.Application;
using Microsoft.IdentityModel.Tokens;
using static System.Windows.Forms.AxHost;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.SuiviTransaction;
using static RENSATIX.Entites.Transaction;
using Google.Cloud.Storage.V1;
using static RENSATIX.Entites.GetDatabase2;
using Newtonsoft.Json;
using CsvHelper;
using CsvHelper.Configuration;
using System.Security.Policy;
using Produit = RENSATIX.Entites.Produit;
using Stock = RENSATIX.Entites.Stock;
using Facture = RENSATIX.Entites.Transaction.Facture;
using LocalisationStock = RENSATIX.Entites.LocalisationStock;
using Cueillette = RENSATIX.Entites.Transaction.Cueillette;
using Priorite = RENSATIX.Entites.Transaction.Priorite;
using Notification = RENSATIX.Entites.Notification;
using InstallationDetaille = RENSATIX.Entites.Transaction.InstallationDetaille;

namespace RENSATIX
{
    public partial class frmTransaction2
    {
        #region methode interne
        /// <summary>
        /// Actualise la quantité vendue d'un détail
        /// </summary>
        private void EnregistrerQteVendueDetail(MySqlCommand commande, Transaction.Detail dtl, decimal nouvelleQteVendue, Produit produit, Stock stck, Categories categorie, decimal? tauxChange, int autorisePar, Comptabilite.Recevable rec, Comptabilite.Client client)
        {
            // Accounting parameters are read through the same command; they are used only when a
            // client accounting entry is generated for a newly created invoice and when the
            // existing entry is modified.
            Entites.Parametre.Comptabilite parametreComptabilite = new Entites.Parametre.Comptabilite(commande);

            // QteReserveParSucc is a form field that is read back after the reservation call
            // below, so clearing it here keeps entries left by an earlier line from being replayed
            // for this one.
            QteReserveParSucc = null;

            // These values are captured before the detail is overwritten; a null old quantity
            // counts as zero in every calculation below.
            decimal? ancienneQteVendue = dtl.QteVendue;
            int? ancienIdStock = dtl.IdStock;
            int? idProduit = dtl.IdProduit;

            #region logiques des stocks et prorité dans transac
            // The new quantity is set and persisted first, because the reservation, invoicing and
            // totals steps below all read dtl or query the saved line.
            dtl.QteVendue = nouvelleQteVendue;
            bool plusdeQteDispoPrioriteVendu = false;


            dtl.UpdateQteVendue(commande);
            //Mettre en disponible dans la table demande modification et annulation
            if (Singleton.GetInstance.GetModuleCatalogueDistribueActif)
            {
                // When the distributed catalogue module is active, the change and cancel requests
                // tied to this line are processed before any stock work.
                Methodes.TraiterDemandeModificationAnnulation(commande, true, false, dtl.IdLigneTransaction);
            }

            Facture Fact = null;

            #region reservation quantite disponible
            // The sales-order branch runs only for a known product that does not ignore
            // reservation and whose category manages inventory. A positive quantity under a
            // reservation mode is re-prioritised, a zero or null quantity under
            // reserveQteDisponible releases the stock and the priority, and other modes only drop
            // the priority.
            if (typeEnCours == Transaction.TypeDeTransaction.bonDeVente && produit != null && !produit.IgnorerReserve && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                if (stck != null && categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable && dtl.QteVendue > 0)
                {
                    // Inventory is read at the branch selected in the combo box, which may differ
                    // from the transaction's own branch passed as a separate argument.
                    var AncienInv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, dtl.IdStock.Value, (int)cmbSuccursaleSelectionnee.SelectedValue, true);
                    Methodes.QteAprioriserPourDetailExistant2(commande, AncienInv, dtl, stck, categorie, stck.id, ancienneQteVendue, (int)cmbSuccursaleSelectionnee.SelectedValue, transactionEnCours.IdSuccursale, transactionEnCours.Reference);

                    // Each entry pairs a branch id with a quantity; a new-detail priority is
                    // created against that branch's inventory for each one.
                    if (QteReserveParSucc != null && QteReserveParSucc.Count > 0)
                    {
                        foreach (var stc in QteReserveParSucc)
                        {
                            var nouvInv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, dtl.IdStock.Value, stc.Key, true);
                            Methodes.QteAPrioriserPourNouveauDetail2(commande, nouvInv, dtl, categorie, stc.Key, stc.Value, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                        }

                    }
                }
                else if (stck != null && (dtl.QteVendue == null || dtl.QteVendue <= 0) && categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible && !plusdeQteDispoPrioriteVendu)
                {
                    dtl.RemoveStock2(commande);
                    dtl.DeletePriorite2(commande, stck.id, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                }
                else if (stck != null && categorie.ModeDeReservation != Categories.ModeReservation.reserveQteDisponible && !plusdeQteDispoPrioriteVendu)
                {
                    dtl.DeletePriorite2(commande, stck.id, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                }

            }
            else if (typeEnCours == Transaction.TypeDeTransaction.bonDeVente && idProduit != null && ancienIdStock != null)
            {
                dtl.DeletePriorite2(commande, ancienIdStock.Value, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
            }
            #endregion
            #region facturation
            else if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte || typeEnCours == Transaction.TypeDeTransaction.facture)
            {

                var parametre = new Entites.Parametre(commande, null, null, true);

                // A transaction has one invoice, fetched by transaction id; it is created when the
                // first line is saved.
                Fact = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParIdTransaction(commande, transactionEnCours.IdTransaction);


                if (Fact == null)
                {
                    // The invoice date comes from the date picker, falling back to now when the
                    // text is blank or the picker holds DateTime(1, 1, 1).
                    Fact = new Facture(0, transactionEnCours.IdTransaction, transactionEnCours.StrFacture, string.Empty, string.IsNullOrWhiteSpace(dtpDateTransac.txtDate.Text) || dtpDateTransac.Date == new DateTime(1, 1, 1) ? DateTime.Now : dtpDateTransac.Date, 0, 0, 0, string.Empty, string.Empty, null, Facture.TypeDeFacture.globale, null, null, 0);

                    Fact.Insert2(commande);

                    // A client accounting entry is generated for a new invoice only when
                    // GestionDeLaComptabilite is not the acomba value.
                    if (parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
                        MethodesComptabilite.GenererInscriptionClient2(commande, parametreComptabilite, rec, client, transactionEnCours, Fact, tauxChange);

                    // The invoice combo box is reloaded so that the newly inserted invoice appears
                    // in it.
                    ChargerCmbFacture2(commande);
                }

                dtl.UpdateFacture2(commande, Fact.IdFacture);

                if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                {
                    // A direct invoice ships at once, so the shipped quantity always mirrors the
                    // sold quantity.
                    dtl.QteExpedie = dtl.QteVendue;
                    dtl.UpdateExpedie2(commande);
                }

                // Stock moves only for categories that have a reservation mode or whose inventory
                // is not managed.
                if (categorie != null && (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                {
                    decimal QteDejaCompter = ancienneQteVendue.HasValue ? ancienneQteVendue.Value : 0;

                    // valeurAMod is old minus new. For example, old 5 and new 8 give -3, and
                    // valeurAModInverse is then 3.
                    decimal valeurAMod = QteDejaCompter - dtl.QteVendue.Value;

                    decimal valeurAModInverse = valeurAMod * -1;

                    // This case covers an old quantity of zero or less that stays the same or
                    // becomes more negative. For example, old 0 and new -2 give valeurAMod 2, so 2
                    // is added to the stock and logged at the branch's return location.
                    if (valeurAModInverse <= 0 && (ancienneQteVendue.HasValue ? ancienneQteVendue.Value : 0) <= 0)
                    {
                        if (dtl.IdStock != null)
                        {
                            Stock.ModifierQuantite2(commande, dtl.IdStock.Value, 0, Auth.IdSuccursale, valeurAMod);

                            MouvementInv mouvement = new MouvementInv(commande, dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty,
                                                                     Convert.ToDouble(valeurAMod), MouvementInv.Provenance.facture, MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationRetour(commande, Auth.IdSuccursale));
                        }
                    }
                    else
                    {
                        // In every other case with a real change, all existing pickings of the
                        // line are first put back. The new quantity is then picked again from the
                        // selected locations, or from the single location with stock. When the old
                        // quantity is negative, only the difference is applied.
                        if (valeurAMod != 0)
                        {
                            // Each picking's quantity is added back to its location stock, or a
                            // new location-stock row is built whose branch is taken from the
                            // location. The picking is then deleted and a positive movement is
                            // logged.
                            foreach (Transaction.Cueillette cue in Singleton.GetInstance.GetDatabase2.GetCueillette.GetLstCueillette(commande, dtl.IdLigneTransaction))
                            {
                                LocalisationStock locstock = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, cue.IdLocalisation, dtl.IdStock.Value);

                                if (locstock != null)
                                    locstock.quantite += cue.Quantite;
                                else
                                {
                                    locstock = new LocalisationStock(dtl.IdStock.Value, cue.IdLocalisation, cue.Quantite);
                                    locstock.idSuccursale = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locstock.idLocalisation).IdSuccursale;
                                }


                                LocalisationStock.Enregistrer2(commande, locstock, locstock.idSuccursale);

                                cue.Delete2(commande);

                                MouvementInv mouvement = new MouvementInv(commande, dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty,
                                                                                   Convert.ToDouble(cue.Quantite), MouvementInv.Provenance.facture, MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, cue.IdLocalisation);
                            }

                            // When the user chose locations, each one is decremented by its
                            // quantity, its picking is increased or created, and a negative
                            // movement is logged.
                            if (dtl.lstLocSelectionne != null)
                            {
                                foreach (var loc in dtl.lstLocSelectionne)
                                {
                                    Stock.ModifierQuantite2(commande, dtl.IdStock.Value, loc.IdLocalisation, Auth.IdSuccursale, -loc.Quantite);

                                    Cueillette cueillette = Singleton.GetInstance.GetDatabase2.GetCueillette.GetCueillette(commande, dtl.IdLigneTransaction, loc.IdLocalisation);

                                    if (cueillette != null)
                                    {
                                        cueillette.Quantite += loc.Quantite;
                                        // A picking whose quantity adds up to exactly zero is
                                        // removed instead of being kept with zero.
                                        if (cueillette.Quantite == 0) cueillette.Delete(); else cueillette.Update();
                                    }
                                    else
                                    {
                                        cueillette = new Transaction.Cueillette(dtl.IdLigneTransaction, loc.IdLocalisation);
                                        cueillette.Quantite = loc.Quantite;
                                        cueillette.Insert2(commande);
                                    }

                                    MouvementInv mouvement = new MouvementInv(commande, dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty,
                                                                                   Convert.ToDouble(loc.Quantite) * -1, MouvementInv.Provenance.facture, MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, loc.IdLocalisation);

                                }
                            }
                            else if (ancienneQteVendue > 0)
                            {
                                var lstLoc = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansType(commande, dtl.IdStock.Value, Auth.IdSuccursale, Singleton.GetInstance.Parametre.LocRetourBloque, true).FindAll(q => q.quantite > 0);

                                if (lstLoc.Count == 1)
                                {
                                    Stock.ModifierQuantite2(commande, dtl.IdStock.Value, lstLoc[0].idLocalisation, Auth.IdSuccursale, dtl.QteVendue.Value * -1);

                                    Transaction.Cueillette cue = Singleton.GetInstance.GetDatabase2.GetCueillette.GetCueillette(commande, dtl.IdLigneTransaction, lstLoc[0].idLocalisation);

                                    // The pickings were deleted in the loop above, so one is
                                    // normally created here with the full new quantity.
                                    if (cue == null)
                                    {
                                        cue = new Transaction.Cueillette(dtl.IdLigneTransaction, lstLoc[0].idLocalisation);
                                        cue.Quantite = dtl.QteVendue.Value;
                                        cue.Insert2(commande);
                                    }
                                    MouvementInv mouvement = new MouvementInv(commande, dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty,
                                                                            Convert.ToDouble(dtl.QteVendue.Value) * -1, MouvementInv.Provenance.facture, MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, lstLoc[0].idLocalisation);
                                }
                            }
                            else if (ancienneQteVendue < 0)
                            {
                                Stock.ModifierQuantite2(commande, dtl.IdStock.Value, 0, Auth.IdSuccursale, valeurAMod);

                                MouvementInv mouvement = new MouvementInv(commande, dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty,
                                                                     Convert.ToDouble(valeurAMod), MouvementInv.Provenance.facture, MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationRetour(commande, Auth.IdSuccursale));
                            }
                        }

                        // After any move, the branch inventory is read again. If on-hand minus
                        // reserved plus on-order is negative, the shortfall is removed from
                        // inventory-based priorities.
                        var stock = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, dtl.IdStock.Value, Auth.IdSuccursale, false);


                        //Remetre dans priorite si stock n'est plus en disponible
                        if (stock.enmain - stock.reserve + stock.encommande < 0)
                        {
                            // Priorities are consumed from the highest Ordre down. For example, on
                            // hand 5, reserved 8 and on order 1 give an error of 2. A priority of
                            // 1 at Ordre 3 is deleted, leaving 1, and a priority of 4 at Ordre 2
                            // is updated to 3.
                            decimal qteErreur = System.Math.Abs(stock.enmain - stock.reserve + stock.encommande);

                            List<Priorite> lstPriorit = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParStckEtSucc(commande, dtl.IdStock.Value, Auth.IdSuccursale).FindAll(p => p.QteReserveSur == Priorite.ReserveSur.inventaire).OrderByDescending(p => p.Ordre).ToList();

                            foreach (Priorite pr in lstPriorit)
                            {
                                if (pr.Quantite > qteErreur)
                                {
                                    pr.UpdateQte2(commande, pr.Quantite - qteErreur, true, transactionEnCours.Reference);
                                    qteErreur = 0;
                                }
                                else
                                {
                                    qteErreur = qteErreur - pr.Quantite;
                                    pr.Delete2(commande, true, transactionEnCours.Reference);
                                }

                                if (qteErreur <= 0) break;
                            }
                        }
                    }
                }

                // Invoice totals are rebuilt from every line of the invoice, not only from this
                // one.
                var lstDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacture(commande, Fact.IdFacture);

                // For each line, the discounted unit price is rounded to two places away from
                // zero, multiplied by the quantity and rounded again, with missing values taken as
                // zero. For example, a price of 10.00 with a 0.15 discount gives 8.50, and a
                // quantity of 3 gives 25.50.
                decimal stsansTaxe = lstDetail.Sum(dd => { decimal qte = dd.QteVendue.HasValue ? dd.QteVendue.Value : 0; decimal prx = dd.Prix.HasValue ? dd.Prix.Value : 0; decimal prxe = dd.Escompte.HasValue ? dd.Escompte.Value : 0; return Math.Round(qte * Math.Round(prx - (prx * prxe), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero); });

                decimal totTaxale = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxTaxableParIdFacture(commande, Fact.IdFacture);

                #region mettre à jour les totaux

                // The untaxed sum and the taxable total yield the subtotal, two tax amounts and
                // their labels, which are written onto the invoice.
                GetDatabase.StructTotaux stuct = MethodesComptabilite.GetTotauxParSousTotal2(commande, stsansTaxe, totTaxale, transactionEnCours.IdTransaction);

                Fact.UpdateTotaux2(commande, stuct.soustotal, stuct.taxe1, stuct.taxe2, stuct.libelleTaxe1, stuct.libelleTaxe2);

                #endregion

                // The invoice's existing client entry is modified using the exchange rate stored
                // on that entry, not the tauxChange argument.
                if (parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
                {
                    Comptabilite.Client.InscriptionClient en = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(commande, Fact.IdFacture);

                    MethodesComptabilite.ModifierInscriptionClient2(commande, parametreComptabilite, rec, en, Fact, transactionEnCours.IdTaxeGroupe, en.ExchangeRate);
                }
                // A line that was allowed to sell past its reservation raises an urgent order
                // notification for the order group, worded in the interface language.
                if (dtl.ReserveIgnorer)
                {
                    Notification notification = new Notification();
                    notification.AGroupeUsager = Notification.GroupNotification.commande;
                    if (Langue.IsAnglais())
                        notification.Commentaire = String.Format("This product {0} was allowed to be sold by {1} and is now out of stock.", dtl.Description, dtl.AutorisePar);
                    else
                        notification.Commentaire = String.Format("Ce produit {0} réservé en inventaire a été autorisé à être vendu par {1} et est maintenant en rupture de stock", dtl.Description, dtl.AutorisePar);
                    notification.commentaireGlobal = "";
                    notification.Date = DateTime.Now;
                    notification.DeUsager = Auth.Usager.Id;
                    notification.idLigneTransaction = dtl.IdLigneTransaction;
                    notification.numReference = transactionEnCours.Reference.ToString();
                    notification.typeNotification = Notification.TypeNotification.commandeUrgente;
                    notification.IdSuccursale = Auth.IdSuccursale;
                    notification.Insert2(commande);
                }

            }
            #endregion

            #region ignorerReserve
            // For sales orders under reserveQteDisponible, the row recording which branch's
            // reservation the line uses is set to the selected branch, inserted if absent. In
            // every other case that row is deleted.
            if (typeEnCours == Transaction.TypeDeTransaction.bonDeVente && produit != null && categorie != null && categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
            {
                Transaction.Detail.IgnorerReserve ignoreReserve = Singleton.GetInstance.GetDatabase2.GetFacturation.GetSuccursaleReserve(commande, dtl.IdLigneTransaction);

                if (ignoreReserve == null)
                {
                    ignoreReserve = new Transaction.Detail.IgnorerReserve(dtl.IdLigneTransaction, (int)cmbSuccursaleSelectionnee.SelectedValue);
                    ignoreReserve.Insert2(commande);
                }
                else
                    ignoreReserve.UpdateSuccursale2(commande, (int)cmbSuccursaleSelectionnee.SelectedValue);
            }
            else
                Singleton.GetInstance.GetDatabase2.GetFacturation.DeleteSuccursaleReserve(commande, dtl.IdLigneTransaction);

           
            #endregion

            #region installationDetaille
            // For quotes and sales orders whose category is an installation, the detail-type rows
            // of the form's installation list are linked to this line and inserted.
            if ((transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission ||
               transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente) && categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation)
            {
                if (lstInstallationDetaille != null)
                    lstInstallationDetaille.FindAll(i => i.TypeDeLigne == InstallationDetaille.TypeLigne.detail).ForEach(i =>
                    {
                        i.IdLigneTransaction = dtl.IdLigneTransaction;
                        i.Insert2(commande);
                    });
            }
            #endregion

            #region fabrication
            // With the fabrication module active, processes that already have an id are updated,
            // and new ones are linked to this line and inserted. A new one is also added to the
            // line's fabrication product when that product exists.
            if (Singleton.GetInstance.GetModuleFabricationActif && (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission ||
                    transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente) && categorie != null && (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) && lstProcedes != null)
            {


                bool procedeajoute = false;



                Produit.Fabrication fabproduit = Singleton.GetInstance.GetDatabase2.GetFabrication.GetProduitFabricationParIdLigneTransaction(commande, dtl.IdLigneTransaction);

                lstProcedes.ForEach(p =>
                {
                    if (p.IdTransactionDetailProcede > 0)
                    {
                        p.Update(commande);
                    }
                    else
                    {
                        procedeajoute = true;

                        p.IdTransactionDetail = dtl.IdLigneTransaction;

                        p.Insert(commande);

                       
                        if(fabproduit != null)
                        {
                            // IdTransactionDetailProcede is read after Insert, so the fabrication
                            // process refers to the row just written.
                            Produit.Fabrication.Procede procede = new Produit.Fabrication.Procede(fabproduit.IdFabricationProduit, p.IdProcedeFabrication, false, p.IdTransactionDetailProcede,p.OptionSupplementaire, null, false, null, false, null, 0);
                            procede.Insert(commande);
                        }
                    }
                });

                // The current workstation is recalculated only when a process was added and
                // fabrication has already started, that is, when DateDebut is set.
                if (procedeajoute)
                {
                    //On recalcul le poste de fabrication actuel
                    if(fabproduit != null && fabproduit.DateDebut != null)
                        Methodes.CalculerPosteFabricationActuel(commande, fabproduit.IdFabricationProduit);
                }
            }
            #endregion 

            #endregion
            #region logique de suivi + update totaux
            // Old and new totals use the same rounding as the invoice sum. The old totals reuse
            // the line's current price, discount, cost and transport, so their difference reflects
            // only the quantity.
            decimal qte = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0;
            decimal oldQte = ancienneQteVendue.HasValue ? ancienneQteVendue.Value : 0;
            decimal ancienCout = dtl.Cout.HasValue ? dtl.Cout.Value : 0;
            decimal cout = dtl.Cout.HasValue ? dtl.Cout.Value : 0;
            decimal provTrsp = dtl.ProvisionTransport.HasValue ? dtl.ProvisionTransport.Value : 0;
            decimal amontTr = dtl.ProvisionTransport.HasValue ? dtl.ProvisionTransport.Value : 0;
            decimal amountP = dtl.Prix.HasValue ? dtl.Prix.Value : 0;
            decimal prix = dtl.Prix.HasValue ? dtl.Prix.Value : 0;
            decimal escompte = dtl.Escompte.HasValue ? dtl.Escompte.Value : 0;
            decimal pourE = dtl.Escompte.HasValue ? dtl.Escompte.Value : 0;

            // For example, quantity 3, price 10 and discount 0.1 give 27.00. A cost of 4 plus 0.5
            // transport gives an amount total of 13.50.
            decimal pourTotal = Math.Round(qte * Math.Round((prix) - ((prix) * (escompte)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
            decimal amontTotal = Math.Round(qte * (cout + provTrsp), 2, MidpointRounding.AwayFromZero);

            decimal oldPourTotal = Math.Round(oldQte * Math.Round((amountP) - ((amountP) * (pourE)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
            decimal oldamontTotal = Math.Round(oldQte * (ancienCout + amontTr), 2, MidpointRounding.AwayFromZero);




            // Nullable comparison treats null as different from any number, so a change from null
            // to 0 still writes the audit header.
            if (ancienneQteVendue != dtl.QteVendue)
            {

                Entites.SuiviTransaction.Entete ent = new Entites.SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, ActionPosee.sousTotalModifie, transactionEnCours.IdSuccursale);

                ent.Insert2(commande);

                if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && ancienneQteVendue != dtl.QteVendue)
                {
                    // For every type except quotes, the daily row stores the cost and sale
                    // differences. For example, going from 2 to 3 units with the figures above
                    // stores 4.50 and 9.00.
                    Transaction.DuJour duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, amontTotal - oldamontTotal, pourTotal - oldPourTotal, transactionEnCours.TypeTransaction, Transaction.DuJour.ActionPosee.modificationQte, transactionEnCours.IdSuccursale);
                    duJour.Insert2(commande);
                }
            }

            if (!plusdeQteDispoPrioriteVendu)
            {
                if (ancienneQteVendue != dtl.QteVendue)
                {
                    // The audit detail stores new minus old, with nulls as zero.
                    SuiviTransaction.Detail detSuivi = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementQte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction)
                    { ValeurModifie = (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) - (ancienneQteVendue.HasValue ? ancienneQteVendue.Value : 0) };
                    detSuivi.Insert2(commande);

                    // When the line belongs to a supplier order and its new quantity falls below
                    // the ordered quantity, the returns group is notified.
                    if (dtl.FaitPartieDuneCommande2(commande))
                    {
                        DetailCommande detC = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetDtlCommParIdDtlTransac(commande, dtl.IdLigneTransaction);

                        if (detC != null && (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) < Convert.ToDecimal(detC.qteCommande))
                        {
                            //Get uniteMesure
                            Mesure unit = Singleton.GetInstance.LstMesures.Find(m => m.Id == (dtl.IdUniteMesure.HasValue ? dtl.IdUniteMesure.Value : 0));

                            Notification notification = new Notification();
                            Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtl.IdProduit.Value);
                            if (Langue.IsAnglais())
                                notification.Commentaire = String.Format("The quantity of this product {6} (Line {0}) : {1} has changed after the purchase order. The quantity was changed from {2} {3} to {4} {5}.", dtl.Ligne, prod.descriptionAn, Methodes.DecimalToString(ancienneQteVendue.HasValue ? ancienneQteVendue.Value : 0), unit.Code, Methodes.DecimalToString((dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0)), unit.Code, prod.numero);
                            else
                                notification.Commentaire = String.Format("La quantité de ce produit {6} (Ligne {0}) : {1} a été modifié après la commande. La quantité a été modifié de {2} {3} à {4} {5}.", dtl.Ligne, prod.descriptionFr, Methodes.DecimalToString(ancienneQteVendue.HasValue ? ancienneQteVendue.Value : 0), unit.Code, Methodes.DecimalToString((dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0)), unit.Code, prod.numero);
                            notification.AGroupeUsager = Notification.GroupNotification.retourMarchandise;
                            notification.commentaireGlobal = string.Empty;
                            notification.Date = DateTime.Now;
                            notification.DeUsager = Auth.Usager.Id;
                            notification.idLigneTransaction = dtl.IdLigneTransaction;
                            notification.IdSuccursale = transactionEnCours.IdSuccursale;
                            notification.numReference = transactionEnCours.Reference.ToString();
                            notification.typeNotification = Notification.TypeNotification.qteModifieApresCommande;
                            notification.IdTransacPrincipale = transactionEnCours.IdTransaction;
                            // Unlike the audit row, the notification stores old minus new. For
                            // example, going from 10 to 6 stores 4.
                            notification.ValeurModifie = (float)((ancienneQteVendue.HasValue ? ancienneQteVendue.Value : 0) - (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0));
                            notification.Insert2(commande);
                        }
                    } 
                }
            }
            #endregion
        }
        #endregion
    }
}
