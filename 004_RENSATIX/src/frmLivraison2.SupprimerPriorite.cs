/*
 * Releases a transaction line's stock reservations by a given quantity, works through them in list
 * order and records each consumed part as an original-priority row carrying this form's
 * idLivraison. One SupprimerPriorite overload reads and writes through GetDatabase. The other
 * sends every read and write through one MySqlCommand and also passes the transaction's reference
 * to each update or delete. SupprimerPrioriteOriginale reduces those recorded original rows in the
 * same way, and every reservation method ends by resequencing the order for the stock and branch.
 * SupprimerALHoraire looks up one schedule occurrence for the transaction's reference, asks the
 * user to cancel it and, on Yes, changes its status and may reorder delivery occurrences for its
 * date.
 */
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// Consumes up to qte from the line's reservations, in the order the lookup returns them. A
        /// reservation larger than the remaining qte is reduced; any other is deleted whole.
        /// Example: qte 7 with reservations of 5 then 4 deletes the 5 (qte 2), then cuts the 4 down
        /// to 2 and stops. If qte exceeds the total reserved, every reservation is deleted and the
        /// excess is dropped. An empty list changes nothing but still triggers the resequencing.
        /// </summary>
        public void SupprimerPriorite(Entites.Transaction.Detail dtlTransac, Entites.Localisation loc, int idLocStck, decimal qte)
        {
            // Declared once and reused by all three branches, since only one branch runs per call.
            IList<Entites.Transaction.Priorite> lstPriorite;
            Entites.Transaction.PrioriteOriginal priorO;
            // The location type picks the reservation kind: enCommande uses commande, enTransfert
            // uses transfert, and every other type falls to default and uses inventaire. The
            // default block's place before enTransfert does not change matching.
            switch (loc.TypeDeLocalisation)
            {
                case Entites.Localisation.Type.enCommande:
                    {
                        // The order of this list sets which reservations are consumed first,
                        // because the loop below takes them front to back.
                        lstPriorite = Entites.Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.commande, loc.IdSuccursale, null, null);
                        foreach (var priorite in lstPriorite)
                        {
                            // Partial case: this reservation alone covers what is left. With a qte
                            // of zero this branch still runs once for a positive reservation, so
                            // it writes a zero-quantity original row and leaves that reservation
                            // unchanged.
                            if (qte < priorite.Quantite)
                            {
                                // The original row copies the reservation's date, order and
                                // QteReserveSur, but records idLocStck and only the consumed qte,
                                // so the consumed part stays traceable to this delivery.
                                priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, qte, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert();
                                // The new quantity is what stays reserved, e.g. 4 - 2 = 2. The
                                // original row is written before this update.
                                priorite.UpdateQte((decimal)(priorite.Quantite - qte), true); ;
                                qte = 0;
                            }
                            else
                            {
                                // Full case: the whole reservation is recorded as consumed.
                                priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, priorite.Quantite, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert();
                                priorite.Delete(true);
                                // The subtraction reads priorite.Quantite after Delete, so it
                                // relies on the object still holding the deleted amount.
                                qte = (decimal)(qte - priorite.Quantite);
                            }
                            // Stops as soon as the requested quantity is used up, so later
                            // reservations stay untouched.
                            if (qte <= 0)
                                break;
                        }
                        // The order is renumbered for the stock and branch after removals and
                        // reductions, whether or not any reservation was consumed.
                        Entites.Singleton.GetInstance.GetDatabase.GetPriorite.ResequencerOrdre((int)dtlTransac.IdStock, loc.IdSuccursale, Entites.Transaction.Priorite.ReserveSur.commande);
                    }
                    break;
                default:
                    {

                        // Any location type other than order or transfer is treated as an
                        // inventory reservation.
                        lstPriorite = Entites.Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.inventaire, loc.IdSuccursale, null, null);
                        foreach (var priorite in lstPriorite)
                        {
                            if (qte < priorite.Quantite)
                            {
                                priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, qte, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert();
                                // Same reduction as the order branch, applied to inventory
                                // reservations.
                                priorite.UpdateQte((decimal)(priorite.Quantite - qte), true);
                                qte = 0;
                            }
                            else
                            {
                                priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, priorite.Quantite, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert();
                                priorite.Delete(true);
                                qte = (decimal)(qte - priorite.Quantite);
                            }
                            if (qte <= 0)
                                break;
                        }
                        // Resequences the inventory reservation order for the line's stock and
                        // branch.
                        Entites.Singleton.GetInstance.GetDatabase.GetPriorite.ResequencerOrdre((int)dtlTransac.IdStock, loc.IdSuccursale, Entites.Transaction.Priorite.ReserveSur.inventaire);
                    }
                    break;
                case Entites.Localisation.Type.enTransfert:
                    {
                        // Transfer locations consume the reservations made against transfers.
                        lstPriorite = Entites.Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.transfert, loc.IdSuccursale, null, null);
                        foreach (var priorite in lstPriorite)
                        {
                            if (qte < priorite.Quantite)
                            {
                                priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, qte, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert();
                                // Reduces the transfer reservation by the consumed qte after its
                                // original row is written.
                                priorite.UpdateQte((decimal)(priorite.Quantite - qte), true);
                                qte = 0;
                            }
                            else
                            {
                                priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, priorite.Quantite, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert();
                                priorite.Delete(true);
                                qte = (decimal)(qte - priorite.Quantite);
                            }
                            if (qte <= 0)
                                break;
                        }
                        // Resequences the transfer reservation order for the line's stock and
                        // branch.
                        Entites.Singleton.GetInstance.GetDatabase.GetPriorite.ResequencerOrdre((int)dtlTransac.IdStock, loc.IdSuccursale, Entites.Transaction.Priorite.ReserveSur.transfert);
                    }
                    break;
            }
        }

        /// <summary>
        /// Same greedy consumption as the public overload, but every read, insert, update, delete
        /// and resequence goes through the supplied command. All of these writes therefore share
        /// that command's connection and whatever transaction it carries. UpdateQte2 and Delete2
        /// also receive the transaction's reference number.
        /// </summary>
        private void SupprimerPriorite(MySqlConnector.MySqlCommand commande, Entites.Transaction.Detail dtlTransac, Entites.Localisation loc, int idLocStck, decimal qte)
        {
            List<Entites.Transaction.Priorite> lstPriorite;
            // Starts at 0 and is replaced by the reference of the detail's transaction, looked up
            // once through the same command before any reservation is touched.
            var reference = 0;
            if (dtlTransac != null)
                reference = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, dtlTransac.IdTransaction).Reference;

            switch (loc.TypeDeLocalisation)
            {
                case Entites.Localisation.Type.enCommande:
                    {
                        // Unlike the public overload, this lookup takes the command and no
                        // trailing null arguments, and it returns a List.
                        lstPriorite = Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.commande, loc.IdSuccursale);
                        foreach (var priorite in lstPriorite)
                        {
                            if (qte < priorite.Quantite)
                            {
                                // Declared per branch here instead of being shared as in the
                                // public overload.
                                var priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, qte, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                // The original row is inserted through the command before the
                                // reservation is changed, so both writes sit in the same command
                                // context.
                                priorO.Insert2(commande);
                                // Example: reservation 10, qte 3 gives a remaining reservation of
                                // 7 and qte 0, with the reference attached to the update.
                                priorite.UpdateQte2(commande, (decimal)(priorite.Quantite - qte), true, reference);
                                qte = 0;
                            }
                            else
                            {
                                var priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, priorite.Quantite, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert2(commande);
                                // Deletes the reservation through the command and passes the
                                // reference with it, before the quantity is subtracted.
                                priorite.Delete2(commande, true, reference);
                                qte = (decimal)(qte - priorite.Quantite);
                            }
                            if (qte <= 0)
                                break;
                        }
                        // The renumbering also runs through the command, so it sees the changes
                        // made above.
                        Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, (int)dtlTransac.IdStock, loc.IdSuccursale, Entites.Transaction.Priorite.ReserveSur.commande);
                    }
                    break;
                default:
                    {

                        // Inventory is the kind used for every location type not handled by the
                        // two named cases.
                        lstPriorite = Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.inventaire, loc.IdSuccursale);
                        foreach (var priorite in lstPriorite)
                        {
                            if (qte < priorite.Quantite)
                            {
                                var priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, qte, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert2(commande);
                                // Reduces the inventory reservation through the command, keeping
                                // the remainder and passing the reference.
                                priorite.UpdateQte2(commande, (decimal)(priorite.Quantite - qte), true, reference);
                                qte = 0;
                            }
                            else
                            {
                                var priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, priorite.Quantite, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert2(commande);
                                // Removes the fully consumed inventory reservation through the
                                // same command.
                                priorite.Delete2(commande, true, reference);
                                qte = (decimal)(qte - priorite.Quantite);
                            }
                            if (qte <= 0)
                                break;
                        }
                        // Renumbers the inventory reservation order for the stock and branch
                        // within the command's context.
                        Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, (int)dtlTransac.IdStock, loc.IdSuccursale, Entites.Transaction.Priorite.ReserveSur.inventaire);
                    }
                    break;
                case Entites.Localisation.Type.enTransfert:
                    {
                        // Transfer locations read transfer reservations through the command.
                        lstPriorite = Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.transfert, loc.IdSuccursale);
                        foreach (var priorite in lstPriorite)
                        {
                            if (qte < priorite.Quantite)
                            {
                                var priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, qte, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert2(commande);
                                // Reduces the transfer reservation to its remainder through the
                                // command, with the reference.
                                priorite.UpdateQte2(commande, (decimal)(priorite.Quantite - qte), true, reference);
                                qte = 0;
                            }
                            else
                            {
                                var priorO = new Entites.Transaction.PrioriteOriginal(0, this.idLivraison, priorite.IdLigneTransaction, idLocStck, priorite.IdSuccursale, priorite.Date, priorite.Ordre, priorite.Quantite, priorite.QteReserveSur);
                                priorO.IdLigneCommande = priorite.IdLigneCommande;
                                priorO.IdLigneTransfert = priorite.IdLigneTransfert;
                                priorO.Insert2(commande);
                                // Removes the fully consumed transfer reservation through the same
                                // command.
                                priorite.Delete2(commande, true, reference);
                                qte = (decimal)(qte - priorite.Quantite);
                            }
                            if (qte <= 0)
                                break;
                        }
                        // Renumbers the transfer reservation order for the stock and branch within
                        // the command's context.
                        Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.ResequencerOrdre(commande, (int)dtlTransac.IdStock, loc.IdSuccursale, Entites.Transaction.Priorite.ReserveSur.transfert);
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies the same front-to-back consumption to the recorded original rows instead of live
        /// reservations, and records nothing new. Example: qte 3 with originals of 2 then 5 deletes
        /// the 2 (qte 1) and updates the 5 to 4. The lookup filters by line, kind and branch only,
        /// not by idLivraison.
        /// </summary>
        private void SupprimerPrioriteOriginale(Entites.Transaction.Detail dtlTransac, Entites.Localisation loc, decimal qte)
        {
            List<Entites.Transaction.PrioriteOriginal> lstPrioriteOriginale;
            switch (loc.TypeDeLocalisation)
            {
                case Entites.Localisation.Type.enCommande:
                    {
                        lstPrioriteOriginale = Entites.Singleton.GetInstance.GetDatabase.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.commande, loc.IdSuccursale);
                        foreach (var prioriteOriginal in lstPrioriteOriginale)
                        {
                            // Reduce when this row alone covers the remaining qte; otherwise
                            // delete it and carry the rest forward.
                            if (qte < prioriteOriginal.Quantite)
                            {
                                prioriteOriginal.UpdateQte(prioriteOriginal.Quantite - qte);
                                qte = 0;
                            }
                            else
                            {
                                prioriteOriginal.Delete();
                                // Subtracts the deleted row's quantity, read from the object after
                                // Delete.
                                qte = (decimal)(qte - prioriteOriginal.Quantite);
                            }
                            if (qte <= 0)
                                break;
                        }
                        // Renumbers the live reservation order through GetPriorite, not the
                        // original rows, after they change.
                        Entites.Singleton.GetInstance.GetDatabase.GetPriorite.ResequencerOrdre((int)dtlTransac.IdStock, loc.IdSuccursale, Entites.Transaction.Priorite.ReserveSur.commande);
                    }
                    break;
                default:
                    {

                        // Inventory kind for every location type other than order or transfer.
                        lstPrioriteOriginale = Entites.Singleton.GetInstance.GetDatabase.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.inventaire, loc.IdSuccursale);
                        foreach (var prioriteOriginal in lstPrioriteOriginale)
                        {
                            if (qte < prioriteOriginal.Quantite)
                            {
                                // Keeps the part of this original row not covered by qte.
                                prioriteOriginal.UpdateQte(prioriteOriginal.Quantite - qte);
                                qte = 0;
                            }
                            else
                            {
                                prioriteOriginal.Delete();
                                qte = (decimal)(qte - prioriteOriginal.Quantite);
                            }
                            if (qte <= 0)
                                break;
                        }
                        // Renumbers the inventory reservation order for the stock and branch.
                        Entites.Singleton.GetInstance.GetDatabase.GetPriorite.ResequencerOrdre((int)dtlTransac.IdStock, loc.IdSuccursale, Entites.Transaction.Priorite.ReserveSur.inventaire);
                    }
                    break;
                case Entites.Localisation.Type.enTransfert:
                    {
                        // Transfer locations reduce the original rows recorded against transfer
                        // reservations.
                        lstPrioriteOriginale = Entites.Singleton.GetInstance.GetDatabase.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.transfert, loc.IdSuccursale);
                        foreach (var prioriteOriginal in lstPrioriteOriginale)
                        {
                            if (qte < prioriteOriginal.Quantite)
                            {
                                // Keeps the part of this transfer original row not covered by qte.
                                prioriteOriginal.UpdateQte(prioriteOriginal.Quantite - qte);
                                qte = 0;
                            }
                            else
                            {
                                prioriteOriginal.Delete();
                                qte = (decimal)(qte - prioriteOriginal.Quantite);
                            }
                            if (qte <= 0)
                                break;
                        }
                        // Renumbers the transfer reservation order for the stock and branch.
                        Entites.Singleton.GetInstance.GetDatabase.GetPriorite.ResequencerOrdre((int)dtlTransac.IdStock, loc.IdSuccursale, Entites.Transaction.Priorite.ReserveSur.transfert);
                    }
                    break;
            }
        }

        /// <summary>
        /// Looks up the occurrence for this delivery's id, the transaction reference, the
        /// assignment type and the supplier. If one exists, it shows its date, suppliers,
        /// assignment type and status, and cancels it only when the user answers Yes. When no
        /// occurrence is found, nothing is shown or changed.
        /// </summary>
        private void SupprimerALHoraire(Entites.Transaction transac, Entites.InstallationAssignation.Type typeAssignation, int idFournisseur)
        {
            var occurence = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceNonLieALivraison(this.idLivraison, transac.Reference, typeAssignation, idFournisseur);
            if(occurence is object)
            {
                var assignation = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(occurence.Id, null, null);
                // Matches the occurrence's Statut against the status Id to get the description
                // shown in the prompt.
                var strStatutOccurence = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == occurence.Statut);
                var strFourns = string.Empty;
                // Builds a comma-separated supplier list, using the display name when it is not
                // blank and the plain name otherwise. Example: "Alpha" with a display name and
                // "Beta" without one gives "Alpha, Beta".
                Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(occurence.Id, null, null).ForEach(f =>
                {
                    // The first supplier starts the list without a leading separator.
                    if (string.IsNullOrWhiteSpace(strFourns))
                    {
                        strFourns = !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom;
                    }
                    else
                    {
                        strFourns += ", " + (!string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom);
                    }
                });

                string message;
                // Only the prompt text depends on the language; the date, supplier list and status
                // description are the same values in both.
                if (Langue.IsAnglais())
                {
                    message = $"Do you want to cancel, for this project, this following booking : \n\n{occurence.Date.ToLongDateString().ToUpper()}, {strFourns}\n{Entites.InstallationAssignation.GetTypeToString(assignation.TypeDAssignation).ToUpper()} {(strStatutOccurence.DescriptionAn)}";
                }
                else
                {
                    message = $"Désirez-vous annuler, pour ce dossier, l'occurence à l'horaire suivante : \n\n{occurence.Date.ToLongDateString().ToUpper()}, {strFourns}\n{Entites.InstallationAssignation.GetTypeToString(assignation.TypeDAssignation).ToUpper()} {(strStatutOccurence.DescriptionFr)}";
                }

                // Any answer other than Yes leaves the occurrence unchanged.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // The new status is the Id of the status whose Numero is 5, found in the
                    // loaded status list, and UpdateStatut then saves it.
                    occurence.Statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    occurence.UpdateStatut();

                    // The assignment is read again by the occurrence's IdAssignation, and only a
                    // livraison assignment makes OrdonnerOccurenceLivraison reorder the
                    // occurrences on that date.
                    var assignationIndispo = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occurence.IdAssignation, null, null);
                    if (assignationIndispo is object && assignationIndispo.TypeDAssignation == Entites.InstallationAssignation.Type.livraison)
                        Methodes.OrdonnerOccurenceLivraison(occurence.Date);
                }
            }
        }
    }
}
