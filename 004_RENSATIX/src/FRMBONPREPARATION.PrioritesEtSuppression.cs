/*
 * Handles the stock side of delivery lines on the preparation form, building them and undoing
 * them, and passes the caller's MySqlCommand to each database call shown.
 * GetDetailAutomatiqueServiceCommande turns an ordered transaction line into detail VmLivraison
 * rows: one per reception location, or a single row at the branch's on-order location.
 * SupprimerPriorite draws a quantity out of the line's Priorite reservations and records what it
 * took in PrioriteOriginal under the form's idLivraison. RemettrePriorite registers a quantity
 * again and shrinks that PrioriteOriginal record. SupprimerDtlLivre reverses one shipped location
 * row: it returns stock, lowers the shipped quantity, may call RemettrePriorite, adjusts the
 * header row in lstDetails, builds a stock movement and inserts a tracking entry.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;
using static System.Windows.Forms.LinkLabel;
using static RENSATIX.VirtualMode.VmLivraison;
using TypeLigne = RENSATIX.VirtualMode.VmLivraison.TypeLigne;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        /// <summary>
        /// Appends detail rows for dtlTransac to lstAAjouter, and appends nothing when the line is
        /// not part of an order. The header row dtl supplies only Ligne and UM, plus Succursale on
        /// the reception path. The other text, numeric and date arguments are passed as empty
        /// strings, zeros and a default DateTime.
        /// </summary>
        public void GetDetailAutomatiqueServiceCommande(MySqlCommand commande, Detail dtlTransac, VmLivraison dtl, ref List<VmLivraison> lstAAjouter)
        {
            GetDatabase2 GetDatabase = new GetDatabase2();


            // IdStock.Value is read on both paths below, so an ordered line is expected to carry a
            // stock id.
            if (dtlTransac.FaitPartieDuneCommande2(commande))
            {
                // Receptions already booked to locations for this transaction line decide the
                // split: each one becomes its own row with its received quantity.
                List<ReceptionLoc> lstReceptionLoc = GetDatabase.GetReception.GetLstReceptionLocPourLivraisonParIdLigneTransac(commande, dtlTransac.IdLigneTransaction);
                if (lstReceptionLoc.Count == 0)//pas de receptionLoc, prendre la qt dans dtlCommande
                {
                    // When no order detail matches the line, no row is added at all.
                    DetailCommande dtlComm = DetailCommande.GetDtlCommParIdDtlTransac(commande, dtlTransac.IdLigneTransaction);
                    if (dtlComm != null)
                    {
                        // The row is tied to the on-order location of the order detail's branch. A
                        // LocalisationStock with quantity 0 is created and saved there when none
                        // exists, so a stock row exists for the row's location.
                        int idLoc = GetDatabase.GetLocalisation.GetIdLocalisationEnCommande(commande, dtlComm.idSuccursale);
                        LocalisationStock localStock = GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, idLoc, dtlTransac.IdStock.Value);
                        if (localStock == null)
                        {
                            localStock = new LocalisationStock(dtlTransac.IdStock.Value, idLoc, 0);
                            LocalisationStock.Enregistrer2(commande, localStock, dtlComm.idSuccursale);
                        }


                        #region Modifier Loc
                        // Remaining quantity is sold minus already shipped, with null counting as
                        // 0. For example, QteVendue 10 and QteExpedie 4 give 6, and QteVendue null
                        // with QteExpedie 2 gives -2.
                        decimal quantiteAAjouter = (dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0) - (dtlTransac.QteExpedie.HasValue ? dtlTransac.QteExpedie.Value : 0);

                        #endregion
                        // The branch comes from the order detail here, while the reception path
                        // below uses the header row's Succursale.
                        lstAAjouter.Add(new VmLivraison(dtlTransac.IdLigneTransaction, localStock.Id, dtl.Ligne, string.Empty, string.Empty, string.Empty, 0, 0, quantiteAAjouter, Localisation.GetLocalisationNomParId2(commande, localStock.idLocalisation), string.Empty, dtlTransac.Note, new DateTime(), dtlComm.idSuccursale, TypeLigne.detail, dtlTransac.Piece, dtlTransac.IdFournisseur.HasValue ? dtlTransac.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
                    }
                }
                else
                {
                    // A missing stock row at the reception's location is created with quantity 0
                    // under the branch that owns that location.
                    foreach (ReceptionLoc reception in lstReceptionLoc)
                    {
                        LocalisationStock localStock = GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, reception.IdLocalisation, dtlTransac.IdStock.Value);
                        if (localStock == null)
                        {
                            Localisation loc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, reception.IdLocalisation);
                            localStock = new LocalisationStock(dtlTransac.IdStock.Value, reception.IdLocalisation, 0);
                            LocalisationStock.Enregistrer2(commande, localStock, loc.IdSuccursale);
                        }

                        // Quantite is converted to decimal. With receptions of 3 and 2, two rows
                        // of 3 and 2 are added, and the sold-minus-shipped remainder is not used
                        // on this path.
                        lstAAjouter.Add(new VmLivraison(dtlTransac.IdLigneTransaction, localStock.Id, dtl.Ligne, string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToDecimal(reception.Quantite), Localisation.GetLocalisationNomParId2(commande, localStock.idLocalisation), string.Empty, dtlTransac.Note, new DateTime(), dtl.Succursale, TypeLigne.detail, dtlTransac.Piece, dtlTransac.IdFournisseur.HasValue ? dtlTransac.IdFournisseur.Value : 0, dtl.UM, VmLivraison.Detaille.aucuneVentilation));
                    }
                }
            }
        }

        /// <summary>
        /// Loads the Information record of the current idLivraison and, when it exists, sets the
        /// three user ids to 0 and the three dates to null before saving with Update2. A missing
        /// record leaves nothing changed.
        /// </summary>
        private void ReinitialiserInformationLivraison(MySqlCommand commande)
        {
            Livraisons.Information i = Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(commande, idLivraison);
            if (i != null)
            {
                i.IdUsagerExpedie = i.IdUsagerPreparation = i.IdUsagerComplete = 0;
                i.DatePreparation = i.DateExpedie = i.DateComplete = null;
                i.Update2(commande);
            }
        }

        /// <summary>
        /// Registers qte as a priority through EnregistrerPriorite2, then reduces the
        /// PrioriteOriginal record that SupprimerPriorite keeps for the same delivery, line and
        /// location-stock row. SupprimerDtlLivre calls it with the shipped quantity of the removed
        /// row.
        /// </summary>
        public void RemettrePriorite(MySqlCommand commande, Detail dtlTransac, Localisation loc, int idLocStck, decimal qte)
        {
            // The transaction reference is looked up from IdTransaction and passed along with the
            // line, quantity, stock and loc's branch.
            Methodes.EnregistrerPriorite2(commande, dtlTransac.IdLigneTransaction, qte, dtlTransac.IdStock.Value, loc.IdSuccursale, Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(commande, dtlTransac.IdTransaction));

            PrioriteOriginal PrioriteOriginal = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(commande, idLivraison, dtlTransac.IdLigneTransaction, idLocStck);
            if (PrioriteOriginal != null)
            {
                // With an original of 5, qte 3 leaves 2, while qte 5 or 8 deletes the record, so
                // the stored quantity does not go negative.
                if (qte >= PrioriteOriginal.Quantite)
                    PrioriteOriginal.Delete(commande);
                else
                    PrioriteOriginal.UpdateQte(commande, PrioriteOriginal.Quantite - qte);
            }
        }

        /// <summary>
        /// Recherche si le détail est dans les priorité, qu'il a une valeur. L'enlever des priorité et s'il y a un reste, le mettre dans priorité supprimé
        /// Si la valeur contient encore une quantité, prendre les autres localisation
        /// </summary>
        /// <param name="dtlTransac">Détail courant</param>
        /// <param name="qte">Quantité supprimé. C'est la quantité à toucher</param>
        public void SupprimerPriorite(MySqlCommand commande, Detail dtlTransac, Localisation loc, int idLocStck, decimal qte)
        {
            // Consumes qte from the line's Priorite rows of the kind matching loc's type
            // (commande, inventaire or transfert), in the order the lists are returned. Each
            // consumed amount is added to a PrioriteOriginal record keyed by idLivraison, the
            // priority's line and idLocStck, which RemettrePriorite later lowers. reference stays
            // 0 when dtlTransac is null and is passed to each UpdateQte2 and Delete2 call.
            int reference = 0;
            if (dtlTransac != null)
                reference = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, dtlTransac.IdTransaction).Reference;

            #region Localisation de Commande
            // For order locations, only priorities reserved on commande at loc's own branch are
            // consumed, and no other branch is tried.
            if (loc.TypeDeLocalisation == Localisation.Type.enCommande)
            {
                List<Priorite> lstPriorite = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction, Priorite.ReserveSur.commande, loc.IdSuccursale);

                foreach (Priorite p in lstPriorite)
                {
                    // An existing PrioriteOriginal is increased rather than duplicated, so
                    // repeated removals for one delivery accumulate in a single record per line
                    // and location-stock row.
                    PrioriteOriginal priorOriginal = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(commande, idLivraison, p.IdLigneTransaction, idLocStck);

                    // Partial take: the priority keeps the difference and qte drops to 0. For
                    // example, qte 2 against a priority of 4 records 2 in PrioriteOriginal and
                    // leaves 2 reserved.
                    if (qte < p.Quantite)
                    {
                        if (priorOriginal == null)
                        {
                            priorOriginal = new PrioriteOriginal(0, this.idLivraison, p.IdLigneTransaction, idLocStck, p.IdSuccursale, p.Date, p.Ordre, qte, p.QteReserveSur);
                            priorOriginal.IdLigneCommande = p.IdLigneCommande;
                            priorOriginal.IdLigneTransfert = p.IdLigneTransfert;
                            priorOriginal.Insert2(commande);
                        }
                        else
                            priorOriginal.UpdateQte(commande, priorOriginal.Quantite + qte);
                        p.UpdateQte2(commande, p.Quantite - qte, true, reference);
                        qte = 0;
                    }
                    else
                    {
                        // Whole take: the priority's full quantity moves to PrioriteOriginal, the
                        // priority is deleted, and the rest of qte carries to the next one. For
                        // example, qte 7 over priorities of 5 then 4 deletes the first (qte
                        // becomes 2), then cuts the second to 2.
                        if (priorOriginal == null)
                        {
                            priorOriginal = new PrioriteOriginal(0, this.idLivraison, p.IdLigneTransaction, idLocStck, p.IdSuccursale, p.Date, p.Ordre, p.Quantite, p.QteReserveSur);
                            priorOriginal.IdLigneCommande = p.IdLigneCommande;
                            priorOriginal.IdLigneTransfert = p.IdLigneTransfert;
                            priorOriginal.Insert2(commande);
                        }
                        else
                            priorOriginal.UpdateQte(commande, priorOriginal.Quantite + p.Quantite);
                        p.Delete2(commande, true, reference);
                        qte -= p.Quantite;
                    }

                    // Stops once qte is used up. When the list ends first, the loop just finishes
                    // with qte still positive.
                    if (qte <= 0)
                    {
                        break;
                    }
                }
                // Renumbers the remaining order-reserved priorities for this stock at loc's branch
                // after the deletions and reductions above.
                Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, dtlTransac.IdStock.Value, loc.IdSuccursale, Priorite.ReserveSur.commande);
            }
            #endregion

            #region Localisation d'inventaire
            else if (loc.TypeDeLocalisation != Localisation.Type.enTransfert)
            {
                //on prend les priorités de cette succursale.
                List<Priorite> lstPriorite = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction, Priorite.ReserveSur.inventaire, loc.IdSuccursale);
                //on prend toutes les autres priorités des autres successuales.
                List<Priorite> lstPrioriteAutreSuccu = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction, Priorite.ReserveSur.inventaire).FindAll(l => l.IdSuccursale != loc.IdSuccursale);

                // For inventory locations (any type other than enCommande and enTransfert), the
                // own-branch inventory priorities are consumed first with the same partial and
                // whole rules.
                foreach (Priorite p in lstPriorite)
                {
                    PrioriteOriginal priorOriginal = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(commande, idLivraison, p.IdLigneTransaction, idLocStck);

                    if (qte < p.Quantite)
                    {
                        if (priorOriginal == null)
                        {
                            priorOriginal = new PrioriteOriginal(0, this.idLivraison, p.IdLigneTransaction, idLocStck, p.IdSuccursale, p.Date, p.Ordre, qte, p.QteReserveSur);
                            priorOriginal.IdLigneCommande = p.IdLigneCommande;
                            priorOriginal.IdLigneTransfert = p.IdLigneTransfert;
                            priorOriginal.Insert2(commande);
                        }
                        else
                            priorOriginal.UpdateQte(commande, priorOriginal.Quantite + qte);
                        p.UpdateQte2(commande, p.Quantite - qte, true, reference);
                        qte = 0;
                    }
                    else
                    {
                        if (priorOriginal == null)
                        {
                            priorOriginal = new PrioriteOriginal(0, this.idLivraison, p.IdLigneTransaction, idLocStck, p.IdSuccursale, p.Date, p.Ordre, p.Quantite, p.QteReserveSur);
                            priorOriginal.IdLigneCommande = p.IdLigneCommande;
                            priorOriginal.IdLigneTransfert = p.IdLigneTransfert;
                            priorOriginal.Insert2(commande);
                        }
                        else
                            priorOriginal.UpdateQte(commande, priorOriginal.Quantite + p.Quantite);
                        p.Delete2(commande, true, reference);
                        qte -= p.Quantite;
                    }

                    if (qte <= 0)
                    {
                        break;
                    }
                }

                // Only what is left after the own branch is taken from other branches' inventory
                // priorities of the same line, in list order. For example, qte 6 with 4 reserved
                // here and 3 elsewhere consumes the 4 here, then 2 of the 3 elsewhere.
                if (qte > 0)
                {
                    //pauvre fils, il a fait une vente dans les autres succursales.
                    foreach (Priorite p in lstPrioriteAutreSuccu)
                    {
                        PrioriteOriginal priorOriginal = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(commande, idLivraison, p.IdLigneTransaction, idLocStck);

                        if (qte < p.Quantite)
                        {
                            if (priorOriginal == null)
                            {
                                priorOriginal = new PrioriteOriginal(0, this.idLivraison, p.IdLigneTransaction, idLocStck, p.IdSuccursale, p.Date, p.Ordre, qte, p.QteReserveSur);
                                priorOriginal.IdLigneCommande = p.IdLigneCommande;
                                priorOriginal.IdLigneTransfert = p.IdLigneTransfert;
                                priorOriginal.Insert2(commande);
                            }
                            else
                                priorOriginal.UpdateQte(commande, priorOriginal.Quantite + qte);
                            p.UpdateQte2(commande, p.Quantite - qte, true, reference);
                            qte = 0;
                        }
                        else
                        {
                            if (priorOriginal == null)
                            {
                                priorOriginal = new PrioriteOriginal(0, this.idLivraison, p.IdLigneTransaction, idLocStck, p.IdSuccursale, p.Date, p.Ordre, p.Quantite, p.QteReserveSur);
                                priorOriginal.IdLigneCommande = p.IdLigneCommande;
                                priorOriginal.IdLigneTransfert = p.IdLigneTransfert;
                                priorOriginal.Insert2(commande);
                            }
                            else
                                priorOriginal.UpdateQte(commande, priorOriginal.Quantite + p.Quantite);
                            p.Delete2(commande, true, reference);
                            qte -= p.Quantite;
                        }

                        if (qte <= 0)
                        {
                            break;
                        }
                    }
                }
                // Resequencing is called for loc's branch only.
                Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, dtlTransac.IdStock.Value, loc.IdSuccursale, Priorite.ReserveSur.inventaire);
            }
            #endregion

            #region Localisation de Transfert
            else
            {
                //on prend les priorités de cette succursale.
                List<Priorite> lstPriorite = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction, Priorite.ReserveSur.transfert, loc.IdSuccursale);
                //on prend toutes les autres priorités des autres successuales.
                List<Priorite> lstPrioriteAutreSuccu = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction, Priorite.ReserveSur.transfert).FindAll(l => l.IdSuccursale != loc.IdSuccursale);

                // Transfer locations follow the inventory logic with priorities reserved on
                // transfert: own branch first, other branches for any remainder, then resequencing
                // of loc's branch.
                foreach (Priorite p in lstPriorite)
                {
                    PrioriteOriginal priorOriginal = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(commande, idLivraison, p.IdLigneTransaction, idLocStck);

                    if (qte < p.Quantite)
                    {
                        if (priorOriginal == null)
                        {
                            priorOriginal = new PrioriteOriginal(0, this.idLivraison, p.IdLigneTransaction, idLocStck, p.IdSuccursale, p.Date, p.Ordre, qte, p.QteReserveSur);
                            priorOriginal.IdLigneCommande = p.IdLigneCommande;
                            priorOriginal.IdLigneTransfert = p.IdLigneTransfert;
                            priorOriginal.Insert2(commande);
                        }
                        else
                            priorOriginal.UpdateQte(commande, priorOriginal.Quantite + qte);
                        p.UpdateQte2(commande, p.Quantite - qte, true, reference);
                        qte = 0;
                    }
                    else
                    {
                        if (priorOriginal == null)
                        {
                            priorOriginal = new PrioriteOriginal(0, this.idLivraison, p.IdLigneTransaction, idLocStck, p.IdSuccursale, p.Date, p.Ordre, p.Quantite, p.QteReserveSur);
                            priorOriginal.IdLigneCommande = p.IdLigneCommande;
                            priorOriginal.IdLigneTransfert = p.IdLigneTransfert;
                            priorOriginal.Insert2(commande);
                        }
                        else
                            priorOriginal.UpdateQte(commande, priorOriginal.Quantite + p.Quantite);
                        p.Delete2(commande, true, reference);
                        qte -= p.Quantite;
                    }

                    if (qte <= 0)
                    {
                        break;
                    }
                }

                if (qte > 0)
                {
                    //pauvre fils, il a fait une vente dans les autres succursales.
                    foreach (Priorite p in lstPrioriteAutreSuccu)
                    {
                        PrioriteOriginal priorOriginal = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPriorite(commande, idLivraison, p.IdLigneTransaction, idLocStck);

                        if (qte < p.Quantite)
                        {
                            if (priorOriginal == null)
                            {
                                priorOriginal = new PrioriteOriginal(0, this.idLivraison, p.IdLigneTransaction, idLocStck, p.IdSuccursale, p.Date, p.Ordre, qte, p.QteReserveSur);
                                priorOriginal.IdLigneCommande = p.IdLigneCommande;
                                priorOriginal.IdLigneTransfert = p.IdLigneTransfert;
                                priorOriginal.Insert2(commande);
                            }
                            else
                                priorOriginal.UpdateQte(commande, priorOriginal.Quantite + qte);
                            p.UpdateQte2(commande, p.Quantite - qte, true, reference);
                            qte = 0;
                        }
                        else
                        {
                            if (priorOriginal == null)
                            {
                                priorOriginal = new PrioriteOriginal(0, this.idLivraison, p.IdLigneTransaction, idLocStck, p.IdSuccursale, p.Date, p.Ordre, p.Quantite, p.QteReserveSur);
                                priorOriginal.IdLigneCommande = p.IdLigneCommande;
                                priorOriginal.IdLigneTransfert = p.IdLigneTransfert;
                                priorOriginal.Insert2(commande);
                            }
                            else
                                priorOriginal.UpdateQte(commande, priorOriginal.Quantite + p.Quantite);
                            p.Delete2(commande, true, reference);
                            qte -= p.Quantite;
                        }

                        if (qte <= 0)
                        {
                            break;
                        }
                    }
                }
                Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, dtlTransac.IdStock.Value, loc.IdSuccursale, Priorite.ReserveSur.transfert);
            }
            #endregion
        }

        /// <summary>
        /// Supprimer un détail déjà livré
        /// </summary>
        private void SupprimerDtlLivre(MySqlCommand commande, Detail dtlTransac, VmLivraison vmLiv)
        {
            GetDatabase2 GetDatabase = new GetDatabase2();

            // When the stock row is missing, idSuccursale stays 0 and localisation stays a blank
            // instance. Both still feed RemettrePriorite, the stock movement and the tracking
            // entry below.
            int idSuccursale = 0;
            Localisation localisation = new Localisation();
            LocalisationStock localStock = GetDatabase.GetLocalisationStock.GetLocalisationStockParId(commande, vmLiv.IdLocStock);

            if (localStock != null)
            {
                localisation = GetDatabase.GetLocalisation.GetLocalisation(commande, localStock.idLocalisation);
                // Non-inventoried locations do not get the shipped quantity back.
                if (!localisation.LocalisationNonInventorie)
                    localStock.quantite += vmLiv.QteExp.Value;
                idSuccursale = localisation.IdSuccursale;

                // Stock returned to an on-order location is moved on to a reception location
                // instead of staying there.
                if (localisation.TypeDeLocalisation == Localisation.Type.enCommande && localStock.quantite > 0)
                {
                    //on enlève l'expèdie au match au reception de la même ligne
                    if (dtlTransac.FaitPartieDuneCommande2(commande))
                    {
                        // The whole returned quantity lands on the first reception location,
                        // because localStock.quantite is zeroed after each pass. For example, 6
                        // returned with receptions A and B gives A +6 and B +0, and both are
                        // saved.
                        foreach (ReceptionLoc recLoc in GetDatabase.GetReception.GetLstReceptionLocPourLivraisonParIdLigneTransac(commande, dtlTransac.IdLigneTransaction))
                        {
                            Localisation receptionLoc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, recLoc.IdLocalisation);

                            LocalisationStock reserve = GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, recLoc.IdLocalisation, dtlTransac.IdStock.Value);
                            // A reserve row is created with the moved quantity when the reception
                            // location has none for this stock.
                            if (reserve != null)
                                reserve.quantite += localStock.quantite;
                            else
                                reserve = new LocalisationStock(dtlTransac.IdStock.Value, recLoc.IdLocalisation, localStock.quantite);

                            LocalisationStock.Enregistrer2(commande, reserve, receptionLoc.IdSuccursale);
                            localStock.quantite = 0;
                        }
                    }
                    else
                    {
                        //pas faite partie d'une commande donc je prend le dernier numéro de commande et je vide
                        ReceptionLoc recLoc = GetDatabase.GetReception.GetDerniereReceptionLocParIdStck(commande, dtlTransac.IdStock.Value);
                        // Without an order, the stock's most recent reception location receives
                        // the quantity. When no reception is found, the quantity stays on the
                        // on-order location.
                        if (recLoc != null)
                        {
                            Localisation receptionLoc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, recLoc.IdLocalisation);

                            LocalisationStock reserve = GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, recLoc.IdLocalisation, dtlTransac.IdStock.Value);
                            if (reserve != null)
                                reserve.quantite += localStock.quantite;
                            else
                                reserve = new LocalisationStock(dtlTransac.IdStock.Value, recLoc.IdLocalisation, localStock.quantite);

                            LocalisationStock.Enregistrer2(commande, reserve, receptionLoc.IdSuccursale);
                            localStock.quantite = 0;
                        }
                    }
                }

                // The source row is saved in every case except a default location while
                // NonGestionInventaire is set.
                if (localisation.TypeDeLocalisation != Localisation.Type.parDefault || !Singleton.GetInstance.NonGestionInventaire)
                {
                    LocalisationStock.Enregistrer2(commande, localStock, localisation.IdSuccursale);
                }

            }

            decimal qteExp = dtlTransac.QteExpedie != null ? dtlTransac.QteExpedie.Value : 0;
            // Lifted nullable subtraction leaves a null QteExpedie null. For example, 5 minus a
            // shipped 2 gives 3, which UpdateExpedie2 then saves.
            dtlTransac.QteExpedie -= vmLiv.QteExp.Value;
            if (dtlTransac.QteExpedie != null)
                dtlTransac.QteExpedie = dtlTransac.QteExpedie.Value;

            dtlTransac.UpdateExpedie2(commande);

            // The product and its category decide whether reservations are rebuilt: products with
            // IgnorerReserve, or categories marked nonGestionInventaire, skip RemettrePriorite.
            Produit p = GetDatabase.GetProduit.GetProduitParId(commande, dtlTransac.IdProduit.Value);
            Categories c = GetDatabase.GetCategorie.GetCategorieParId(commande, p.categorie);

            //Si produit restreint, supprimer de ses reserves.
            if (!p.IgnorerReserve && c.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                // localStock.Id is read here, so this call relies on the stock row having been
                // found above.
                RemettrePriorite(commande, dtlTransac, localisation, localStock.Id, vmLiv.QteExp.Value);
            }

            #region Modifier Ligne Livraison
            // The header row of the same transaction line in lstDetails is kept in step: its
            // shipped quantity drops and its to-deliver quantity rises by the removed quantity.
            // The nullable arithmetic yields null if either side is null.
            VmLivraison vmLivraison = lstDetails.Find(dtl => dtl.IdLigneTransaction == vmLiv.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.entete);
            vmLivraison.QteExp -= vmLiv.QteExp;
            vmLivraison.QteALiv += vmLiv.QteExp;
            #endregion
            #region Modifier Livraison avec UPDATE DIFFERENTIEL
            Livraisons l = GetDatabase.GetLivraison.GetLivraisonParId(commande, idLivraison);
            // For a printed delivery, Avant is filled with the line's delivered total before the
            // location row is deleted below. NotifLivraisonModifie receives the header's new
            // shipped quantity.
            if (l.Imprime)
            {
                LivraisonsLocalisation lv = GetDatabase.GetLivraison.GetLivraisonLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, vmLiv.IdLocStock);
                lv.Avant = LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac2(commande, dtlTransac.IdLigneTransaction);
                NotifLivraisonModifie(commande, l, lv, dtlTransac, vmLivraison.QteExp.Value, vmLivraison);
            }
            #endregion

            #region DELETE ligneLivraisonLocalisation
            // The livraison-localisation row for this delivery, line and location-stock is removed
            // only after lv was loaded and passed to the notification above.
            LivraisonsLocalisation.DeleteLivLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, vmLiv.IdLocStock);
            #endregion


            #region information aux mouvements de stock
            // A stock movement is built with the delivery number, the removed quantity as a
            // double, provenance livraison and action detruire. It uses the branch and location
            // found above, with location 0 when there is no stock row.
            MouvementInv mvtInv = new MouvementInv(commande, dtlTransac.IdProduit.Value, dtlTransac.IdStock.Value, Livraisons.GetNumeroParLivraison2(commande, this.idLivraison), string.Empty, Convert.ToDouble(vmLiv.QteExp), MouvementInv.Provenance.livraison, MouvementInv.ActionPosee.detruire, idSuccursale, localStock != null ? localStock.idLocalisation : 0);

            #endregion

            #region SuiviTransaction
            // Tracking entry for the transaction line, stamped with DateTime.Now and the signed-in
            // user's id, with the removed quantity stored as ValeurModifie.
            SuiviTransaction.Detail suivTransac = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.livraisonDetruite, idSuccursale, dtlTransac.IdTransaction, commande);
            suivTransac.ValeurModifie = Convert.ToDecimal(vmLiv.QteExp);
            suivTransac.Insert2(commande);


            #endregion
        }


    }
}
