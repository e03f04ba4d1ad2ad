/*
 * Records everything that follows from adding a detail line to the current transaction:
 * reservation priorities for sales orders, invoice creation and totals for invoices, stock and
 * picking changes for invoiced lines, installation and fabrication rows, profitability, and
 * history. A single method reads the form's state (transactionEnCours, typeEnCours, the selected
 * branch, the picked locations, the pending procedes) and writes through the entity objects' own
 * Insert, Update and Delete calls. The invoice branch has a fixed order. It creates or loads the
 * invoice, links the line to it, moves stock, trims priorities, recomputes the invoice totals, and
 * then updates the client accounting entry. One database connection is opened partway through and
 * shared by the surcharge calculation and the fabrication steps. The history entries are written
 * last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using System.Drawing.Imaging;
using Syncfusion.Pdf;
using Qios.DevSuite.Components;
using System.IO.Compression;
using ControlesRensatix;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Interactive;
using System.Security.Policy;
using System.Diagnostics.Eventing.Reader;
using ClosedXML.Excel;
using System.ServiceModel;
using RENSATIX.Entites;
using System.Linq.Expressions;
using DevExpress.XtraReports.UI;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Called once the detail line exists, because its IdLigneTransaction keys the reserve,
        /// picking, notification, installation, procede and history rows. tauxChange is only passed
        /// on when a new invoice's client accounting entry is generated. autorisePar above zero
        /// adds an extra history header attributed to that user. idSuccursale is the branch whose
        /// stock and locations are changed on the invoice path.
        /// </summary>
        private void AjouterLigneDetailDansEnsemble(Transaction.Detail dtl, Produit produit, Stock stck, Categories categorie, decimal? tauxChange, int autorisePar, int idSuccursale)
        {
            decimal? quantiteDemandee = null, quantiteReserveExistante = null;
            int? idStockExistant = null, idPrioriteExistant = null;
            decimal? profitTrans = null, profitdet = null, margebrutetrans = null, margebrutedet = null,
                facturetrans = null, factureDet = null;

            bool updPriorite = true;
            // Read only for its accounting-mode setting, which decides whether client accounting
            // entries are generated and updated on the invoice path.
            Parametre para = new Parametre();
            Transaction.Facture fact = null;

            // Reservation work applies only to sales orders on a product that does not ignore the
            // reserve and whose category exists and manages inventory.
            if (typeEnCours == Transaction.TypeDeTransaction.bonDeVente && produit != null && !produit.IgnorerReserve && categorie != null && !(categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
            {
                if (idStockExistant.HasValue && idPrioriteExistant.HasValue && (idStockExistant.Value != produit.id || (stck != null && idPrioriteExistant.Value != stck.id)))
                {
                    dtl.DeletePriorite((int)idPrioriteExistant, transactionEnCours.IdSuccursale);
                    dtl.QteReserve = null;
                }

                // Reservation priorities are computed only when a stock is chosen, the category
                // has a reservation mode and the sold quantity is positive.
                if (stck != null && categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable && dtl.QteVendue > 0)
                {
                    var inv = Singleton.GetInstance.GetDatabase.GetInventaire;
                    // The selected branch is always processed first, with no explicit quantity, so
                    // its priority is derived from that branch's inventory.
                    RENSATIX.Entites.GetDatabase.StructInventaire sinv = inv.GetInventaireParStckEtSucc((int)dtl.IdStock, (int)cmbSuccursaleSelectionnee.SelectedValue, false);
                    if (updPriorite) Methodes.QteAPrioriserPourNouveauDetail(sinv, dtl, categorie, (int)cmbSuccursaleSelectionnee.SelectedValue, null, transactionEnCours.IdSuccursale);

                    // Each extra branch in QteReserveParSucc (branch id mapped to quantity) then
                    // gets its own priority. It uses that branch's inventory snapshot for the same
                    // stock and passes the quantity mapped to it.
                    if (QteReserveParSucc is not null && QteReserveParSucc.Count > 0)
                    {
                        foreach (var kvp in QteReserveParSucc)
                        {
                            var inv2 = Singleton.GetInstance.GetDatabase.GetInventaire;
                            RENSATIX.Entites.GetDatabase.StructInventaire sinv2 = inv2.GetInventaireParStckEtSucc((int)dtl.IdStock, kvp.Key, false);

                            Methodes.QteAPrioriserPourNouveauDetail(sinv2, dtl, categorie, kvp.Key, kvp.Value, transactionEnCours.IdSuccursale);

                        }
                    }
                }
                else if (stck == null && idPrioriteExistant.HasValue && categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable && !updPriorite)
                {
                    dtl.DeletePriorite((int)idPrioriteExistant, transactionEnCours.IdSuccursale);
                }
                else if (stck != null && (!dtl.QteVendue.HasValue || dtl.QteVendue.Value <= 0) && categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable && !updPriorite)
                {
                    dtl.RemoveStock();
                    dtl.DeletePriorite(stck.id, transactionEnCours.IdSuccursale);
                }
                else if (stck != null && categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable && !updPriorite)
                {
                    dtl.DeletePriorite(stck.id, transactionEnCours.IdSuccursale);
                }

            }//end bon de vente
            else if (typeEnCours == Transaction.TypeDeTransaction.bonDeVente && idStockExistant.HasValue && idPrioriteExistant.HasValue) //RETOUR
            {
                dtl.DeletePriorite((int)idPrioriteExistant, transactionEnCours.IdSuccursale);
            }//end retour
            else if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte || typeEnCours == Transaction.TypeDeTransaction.facture)
            {
                // Direct invoices and invoices share a single invoice per transaction, which is
                // loaded first and created only if it does not exist yet.
                fact = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParIdTransaction(transactionEnCours.IdTransaction);
                if (fact == null) //N/A
                {
                    // The new invoice is dated from the date picker, or from the current time when
                    // the field is blank or still holds the minimum date (year 1). Its amounts
                    // start at zero and are filled in further down by UpdateTotaux.
                    fact = new Transaction.Facture(0, transactionEnCours.IdTransaction, transactionEnCours.StrFacture, string.Empty, (string.IsNullOrWhiteSpace(dtpDateTransac.txtDate.Text) || dtpDateTransac.Date==new DateTime(1,1,1)) ? DateTime.Now : dtpDateTransac.Date, 0, 0, 0, string.Empty, string.Empty, null, 0, null, null, 0);
                    fact.Insert();

                    // A client accounting entry is generated for the new invoice unless the
                    // accounting setting selects the external mode tested here. The invoice combo
                    // is then reloaded so the new number can be picked.
                    if (para.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.acomba) //N/A
                    {
                        RENSATIX.Comptabilite.MethodesComptabilite.GenererInscriptionClient(transactionEnCours, fact, tauxChange);

                    }
                    ChargerCmbFacture();
                }

                // The line is attached to the invoice before the totals are recomputed below, so
                // GetLstDetailParFacture includes it.
                dtl.UpdateFacture(fact.IdFacture);

                // A direct invoice ships everything it sells at once, so the shipped quantity is
                // set equal to the sold quantity.
                if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                {
                    dtl.QteExpedie = dtl.QteVendue;
                    dtl.UpdateExpedie();
                }

                // Stock effects apply only to categories with a reservation mode or those marked
                // as not managing inventory.
                if (categorie != null && (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                {
                    // QteVendue must have a value here, because .Value is read directly. A missing
                    // reserved quantity counts as zero. For example, with nothing reserved and
                    // QteVendue -2, diffQte is 2 and diffQteNeg is -2, which takes the return
                    // branch below. With QteVendue 5, diffQte is -5 and diffQteNeg is 5, which
                    // takes the picking branch.
                    decimal diffQte = (quantiteReserveExistante.HasValue ? quantiteReserveExistante.Value : 0) - dtl.QteVendue.Value;
                    decimal diffQteNeg = diffQte * -1;
                    // Taken when the line sells zero or a negative quantity and nothing was
                    // reserved. diffQte is then the positive quantity coming back.
                    if (diffQteNeg <= 0 && (quantiteReserveExistante.HasValue ? quantiteReserveExistante.Value : 0) <= 0)//RETOUR - on prend ce qui a été reserve et on va le remettre en stock. 
                    {
                        if (updPriorite)
                        {
                            if (dtl.IdStock.HasValue)
                            {
                                // Categories set to generate stock on return get a new stock
                                // record for the returned quantity, and the line is repointed to
                                // it. Otherwise diffQte is added back onto the line's existing
                                // stock.
                                if (categorie.RetourEnInv == Categories.Retour.genereStock)
                                {
                                    dtl.IdStock = Methodes.CreerNouveauStockPourRetour((int)dtl.IdProduit, (int)dtl.IdStock, diffQte, dtl.IdLigneTransaction, MouvementInv.Provenance.facture, transactionEnCours, idSuccursale);
                                    dtl.UpdateStock();
                                }
                                else
                                {
                                    Stock.ModifierQuantite((int)dtl.IdStock, 0, idSuccursale, diffQte);

                                    MouvementInv minv = new MouvementInv((int)dtl.IdProduit, (int)dtl.IdStock, transactionEnCours.Reference.ToString(), string.Empty, Convert.ToDouble(diffQte), MouvementInv.Provenance.facture, MouvementInv.ActionPosee.modifier, idSuccursale, Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(idSuccursale));
                                }
                            }

                            // The return-goods user group is told about every return processed
                            // here, with the line number, the current user and the description, in
                            // the user's language.
                            Notification notif = new Notification();
                            notif.AGroupeUsager = Notification.GroupNotification.retourMarchandise;
                            notif.AUsager = 0;
                            if (Langue.IsAnglais())
                                notif.Commentaire = string.Format("Merchandise return was done on line {0} by {1} | {2}", dtl.Ligne, Auth.Usager.Prenom + " " + Auth.Usager.Nom, dtl.Description);
                            else
                                notif.Commentaire = string.Format("Un retour de marchandise a été fait ligne {0} par {1} | {2}", dtl.Ligne, Auth.Usager.Prenom + " " + Auth.Usager.Nom, dtl.Description);
                            notif.commentaireGlobal = string.Empty;
                            notif.Date = DateTime.Now;
                            notif.DeUsager = Auth.Usager.Id;
                            notif.idLigneTransaction = dtl.IdLigneTransaction;
                            notif.numReference = transactionEnCours.Reference.ToString();
                            notif.typeNotification = Notification.TypeNotification.groupeRetourMarchandise;
                            notif.IdTransacPrincipale = transactionEnCours.IdTransaction;
                            notif.IdSuccursale = idSuccursale;
                            notif.Insert(true);
                        }

                    }
                    else
                    {
                        // Stock is taken out of locations only for categories with a reservation
                        // mode; the trim of priorities further down applies in either case.
                        if (updPriorite && categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                        {//on modifie les emplacement de stock
                            // When the user picked locations, each one is decremented by its own
                            // picked quantity. A picking record is added for that line and
                            // location only if none exists yet.
                            if (lstLocSelectionne is not null)
                            {
                                foreach (frmSelectionnerLocalisation.Selection select in lstLocSelectionne)
                                {
                                    //modifier qte en inventaire
                                    Stock.ModifierQuantite((int)dtl.IdStock, select.IdLocalisation, idSuccursale, -select.Quantite);

                                    //ajouter la qte cueilli
                                    Transaction.Cueillette item = Singleton.GetInstance.GetDatabase.GetCueillette.GetCueillette(dtl.IdLigneTransaction, select.IdLocalisation);
                                    if (item is null)
                                    {
                                        item = new Transaction.Cueillette(dtl.IdLigneTransaction, select.IdLocalisation);
                                        item.Quantite = select.Quantite;
                                        item.Insert();
                                    }
                                    MouvementInv minv = new MouvementInv((int)dtl.IdProduit, (int)dtl.IdStock, transactionEnCours.Reference.ToString(), string.Empty, Convert.ToDouble(select.Quantite) * -1, MouvementInv.Provenance.facture, MouvementInv.ActionPosee.modifier, idSuccursale, select.IdLocalisation);
                                }
                            }
                            else
                            {
                                // With no explicit picking, stock is taken automatically only if
                                // exactly one location holds a positive quantity. With zero or
                                // several such locations, no location quantity is changed.
                                List<LocalisationStock> lstLoc = Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansType((int)dtl.IdStock, idSuccursale, true).FindAll(q => q.quantite > 0);
                                if (lstLoc.Count == 1)
                                {
                                    //modifier qte en inventaire
                                    Stock.ModifierQuantite((int)dtl.IdStock, lstLoc[0].idLocalisation, idSuccursale, -diffQteNeg);

                                    //ajouter la qte cueilli
                                    Transaction.Cueillette item = Singleton.GetInstance.GetDatabase.GetCueillette.GetCueillette(dtl.IdLigneTransaction, lstLoc[0].idLocalisation);
                                    if (item is null)
                                    {
                                        item = new Transaction.Cueillette(dtl.IdLigneTransaction, lstLoc[0].idLocalisation);
                                        item.Quantite = diffQteNeg;
                                        item.Insert();
                                    }
                                    MouvementInv minv = new MouvementInv((int)dtl.IdProduit, (int)dtl.IdStock, transactionEnCours.Reference.ToString(), string.Empty, Convert.ToDouble(diffQteNeg) * -1, MouvementInv.Provenance.facture, MouvementInv.ActionPosee.modifier, idSuccursale, lstLoc[0].idLocalisation);

                                }
                            }

                        }

                        // After the stock change, availability is on hand minus reserved plus on
                        // order for this stock and branch.
                        RENSATIX.Entites.GetDatabase.StructInventaire sinv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc((int)dtl.IdStock, idSuccursale, false);
                        // A negative availability means reservations now exceed what exists. For
                        // example, on hand 3, reserved 8 and on order 2 gives -3, so 3 units of
                        // inventory-based priorities must be released.
                        if ((sinv.enmain - sinv.reserve + sinv.encommande) < 0)
                        {
                            //si le tout n'est pas reservé en inventaire, on debarasse les priorités en inventaire!
                            decimal resteAEnlever = Math.Abs(sinv.enmain - sinv.reserve + sinv.encommande);

                            // Only priorities reserved against inventory are released, starting
                            // from the highest Ordre value.
                            List<Transaction.Priorite> lstPrio = Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParStckEtSucc((int)dtl.IdStock, idSuccursale).FindAll(p => p.QteReserveSur == Transaction.Priorite.ReserveSur.inventaire).OrderByDescending(p => p.Ordre).ToList();
                            foreach (Transaction.Priorite prio in lstPrio)
                            {
                                // A priority larger than the remainder is reduced by it and the
                                // loop ends. Smaller ones are deleted whole. For example, with 3
                                // to remove and priorities of 2 then 4, the first is deleted (1
                                // left) and the second becomes 3.
                                if (prio.Quantite > resteAEnlever)
                                {
                                    prio.UpdateQte(prio.Quantite - resteAEnlever, true);

                                    resteAEnlever = 0;
                                }
                                else
                                {
                                    resteAEnlever = resteAEnlever - prio.Quantite;
                                    prio.Delete(true);

                                }

                                if (resteAEnlever <= 0)
                                    break;

                            }

                        }
                    } //END///on modifie les emplacement de stock - CALCUL DIFFÉRENCE
                }

                // The invoice subtotal is rebuilt from all lines of the invoice, not just this
                // one, so earlier lines count as well.
                List<Transaction.Detail> lstDet = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParFacture(fact.IdFacture);
                decimal soustotLigne = lstDet.Sum(dd =>
                {
                    decimal qte = dd.QteVendue.HasValue ? dd.QteVendue.Value : 0;
                    decimal prix = dd.Prix.HasValue ? dd.Prix.Value : 0;
                    decimal esc = dd.Escompte.HasValue ? dd.Escompte.Value : 0;

                    // The net unit price is rounded to cents first, then the line amount is
                    // rounded again. For example, a price of 19.99 with a 0.15 discount gives
                    // 16.9915, which rounds to 16.99; 3 units give 50.97. Missing quantity, price
                    // or discount count as zero.
                    return Math.Round(qte * Math.Round(prix - (prix * esc), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                });

                decimal taxable = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxTaxableParIdFacture(fact.IdFacture);

                // The recomputed subtotal and the invoice's taxable amount yield the subtotal, two
                // tax amounts and their labels, which overwrite the invoice totals.
                RENSATIX.Entites.GetDatabase.StructTotaux stuct = RENSATIX.Comptabilite.MethodesComptabilite.GetTotauxParSousTotal(soustotLigne, taxable, transactionEnCours.IdTransaction);

                fact.UpdateTotaux(stuct.soustotal, stuct.taxe1, stuct.taxe2, stuct.libelleTaxe1, stuct.libelleTaxe2);

                if (para.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.acomba)
                {
                    // The existing client accounting entry is updated using the exchange rate
                    // stored on that entry, not the tauxChange argument.
                    RENSATIX.Comptabilite.Client.InscriptionClient inscription = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParIdFacture(fact.IdFacture);
                    RENSATIX.Comptabilite.MethodesComptabilite.ModifierInscriptionClient(transactionEnCours, fact, inscription.ExchangeRate);
                }

                // When the reserve was bypassed for this sale, an urgent order notification goes
                // to the ordering group for the user's own branch.
                if (reserveIgnore)
                {
                    //reserve ignorée - envoyer une notification aux acheteurs
                    Notification notif = new Notification();
                    notif.AGroupeUsager = Notification.GroupNotification.commande;//pour tout groupe ne prendra que les categories en TAG
                    if (Langue.IsAnglais())
                        notif.Commentaire = string.Format("This product {0} was allowed to be sold by {1} and is now out of stock.", dtl.Description, this.autorisePar);
                    else
                        notif.Commentaire = string.Format("Ce produit {0} réservé en inventaire a été autorisé à être vendu par {1} et est maintenant en rupture de stock", dtl.Description, this.autorisePar);
                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = Auth.Usager.Id;
                    notif.idLigneTransaction = dtl.IdLigneTransaction;
                    notif.numReference = transactionEnCours.Reference.ToString();
                    notif.typeNotification = Notification.TypeNotification.commandeUrgente;
                    notif.IdSuccursale = Auth.IdSuccursale;
                    notif.Insert(true);
                }
            }


            // Sales orders in a category that reserves available quantity keep one reserve-branch
            // record per line. It is inserted on first use and otherwise updated to the currently
            // selected branch.
            if(typeEnCours == Transaction.TypeDeTransaction.bonDeVente && produit != null && categorie != null && categorie.ModeDeReservation== Categories.ModeReservation.reserveQteDisponible)
            {
                Transaction.Detail.IgnorerReserve ignore = Singleton.GetInstance.GetDatabase.GetFacturation.GetSuccursaleReserve(dtl.IdLigneTransaction);
                if (ignore == null)
                {

                    ignore = new Transaction.Detail.IgnorerReserve(dtl.IdLigneTransaction, (int)cmbSuccursaleSelectionnee.SelectedValue);
                    ignore.Insert();
                }
                else
                ignore.UpdateSuccursale((int)cmbSuccursaleSelectionnee.SelectedValue);

            }//end bon de vente
            else //on supprime dans le cas où l'usager change de type de transaction pour une soumission ou travaillle un BV comme une soumission
                Singleton.GetInstance.GetDatabase.GetFacturation.DeleteSuccursaleReserve(dtl.IdLigneTransaction);

            // This connection is opened once and shared by the surcharge calculation and every
            // fabrication read and write below. It is closed only after the fabrication block.
            Connexion connexion = new Connexion(true);
            connexion.MySqlCommande.Connection.Open();
            Methodes.CalculerSurchargeAchat(connexion.MySqlCommande, transactionEnCours.IdTransaction, transactionEnCours, Auth.Usager.Id, Singleton.GetInstance.LstCategories2, Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais());

            // Quotes get no profitability record; every other type has it recalculated for the
            // whole transaction.
            if(transactionEnCours.TypeTransaction!= Transaction.TypeDeTransaction.soumission)
            Methodes.EnregistrerProfitabilite(transactionEnCours.IdTransaction);

            //Bon de vente ou soumission - categorie avec installation - on crée les lignes liés à l'install
            if((transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente) && (categorie !=null &&  categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation) && lstInstallationDetaille is not null)
                lstInstallationDetaille.FindAll(i => i.TypeDeLigne == Transaction.InstallationDetaille.TypeLigne.detail).ForEach(i => { i.IdLigneTransaction = dtl.IdLigneTransaction; i.Insert(); });


            //Module Fabrication.. on enregistre les procédées..
            if (Singleton.GetInstance.GetModuleFabricationActif 
                && (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                && categorie != null && (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                && lstProcedes is not null)
            {
                Boolean procedeajoute = false;
                // Looked up once before the loop, so every new procede in this call links to the
                // same fabrication product, if one exists for the line.
                Produit.Fabrication fabproduit = Singleton.GetInstance.GetDatabase2.GetFabrication.GetProduitFabricationParIdLigneTransaction(connexion.MySqlCommande, dtl.IdLigneTransaction);

                lstProcedes.ForEach(p =>
                {
                    // Procedes that already have an id are updated in place. The others are
                    // attached to this line and inserted.
                    if (p.IdTransactionDetailProcede > 0)
                    {
                        p.Update(connexion.MySqlCommande);
                    }
                    else
                    {
                        procedeajoute = true;

                        p.IdTransactionDetail = dtl.IdLigneTransaction;
                        p.Insert(connexion.MySqlCommande);

                        if (fabproduit != null)
                        {
                            // The product-level procede is built after p.Insert, so it reads
                            // p.IdTransactionDetailProcede as it stands after the insert.
                            Produit.Fabrication.Procede procedeProd = new Produit.Fabrication.Procede(fabproduit.IdFabricationProduit, p.IdProcedeFabrication, false, p.IdTransactionDetailProcede, p.OptionSupplementaire, null, false, null, false, null, 0);
                            procedeProd.Insert(connexion.MySqlCommande);
                        }

                    }

                });

                // The current fabrication post is recalculated only when at least one new procede
                // was added and fabrication for the product has already started (DateDebut set).
                if (procedeajoute)
                {
                    if (fabproduit != null && fabproduit.DateDebut.HasValue)
                        Methodes.CalculerPosteFabricationActuel(connexion.MySqlCommande, fabproduit.IdFabricationProduit);
                }
            }

            connexion.MySqlCommande.Connection.Close();
            connexion.Dispose();

            // Missing quantities, costs, prices and discounts are treated as zero in the amounts
            // below.
            decimal qteVenduDet = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0;
            decimal qteReserve = quantiteReserveExistante.HasValue ? quantiteReserveExistante.Value : 0;
            decimal coutDet = dtl.Cout.HasValue ? dtl.Cout.Value : 0;
            decimal coutReserve = profitdet.HasValue ? profitdet.Value : 0;
            decimal surchargeDet = dtl.ProvisionTransport.HasValue ? dtl.ProvisionTransport.Value : 0;
            decimal surchargeReserve = margebrutedet.HasValue ? margebrutedet.Value : 0;
            decimal prixDet = dtl.Prix.HasValue ? dtl.Prix.Value : 0;
            decimal prixReserve = profitTrans.HasValue ? profitTrans.Value : 0;
            decimal escDet = dtl.Escompte.HasValue ? dtl.Escompte.Value : 0;
            decimal escReserve = margebrutetrans.HasValue ? margebrutetrans.Value : 0;

            // facturetrans is the line's billed amount, using the same rounding as the invoice
            // subtotal. profitTrans is quantity times cost plus transport provision. For example,
            // 3 units at cost 10 with a 1.5 provision give 34.50.
            facturetrans = (Math.Round(qteVenduDet * Math.Round(prixDet - (prixDet * escDet), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));
            profitTrans = (Math.Round(qteVenduDet * (coutDet + surchargeDet), 2, MidpointRounding.AwayFromZero));

            factureDet = (Math.Round(qteReserve * Math.Round(prixReserve - (prixReserve * escReserve), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));
            profitdet = (Math.Round(qteReserve * (coutReserve + surchargeReserve), 2, MidpointRounding.AwayFromZero));

            //historique
            if (updPriorite)
            {
                SuiviTransaction.Entete entete2 = null;
                SuiviTransaction.Detail histoDetail2;
                SuiviTransaction.Entete histoEntete;
                // Without an invoice the line is logged as a new line. With one, the header
                // carries the invoice number and the detail is logged as a direct sale.
                if (fact == null)
                {


                    histoEntete = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale);

                    histoDetail2 = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);

                    // A nonzero autorisePar adds a second header attributed to the authorising
                    // user. It is inserted only after the regular history and the daily entry.
                    if (autorisePar > 0)
                    {
                      entete2 = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, autorisePar, SuiviTransaction.ActionPosee.autorisePar, transactionEnCours.IdSuccursale);
                    }

                }
                else
                {
                    histoEntete = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, fact.Numero);

                    histoEntete.Facture = fact.Numero;

                    histoDetail2 = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.venteDirecte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);

                    //histo entete et detail spécial
                    if (autorisePar > 0)
                    {
                        entete2 = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, autorisePar, SuiviTransaction.ActionPosee.autorisePar, transactionEnCours.IdSuccursale, fact.Numero);
                    }
                }
                histoEntete.Insert();
                histoDetail2.Insert();

                // Quotes are left out of the daily summary, as are lines whose billed amount and
                // cost both come to zero.
                if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && (facturetrans != 0 || profitTrans != 0))
                {
                    Transaction.DuJour duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, profitTrans.Value, facturetrans.Value,
                        transactionEnCours.TypeTransaction, Transaction.DuJour.ActionPosee.nouveauDetail, transactionEnCours.IdSuccursale);
                    duJour.Insert();
                }

                if (entete2 != null) entete2.Insert();
            }
        }    
    }

}
