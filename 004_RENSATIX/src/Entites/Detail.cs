/*
 * Works out the list of display statuses for one sale detail line, from the line's own quantities
 * and category and from the snapshot returned by GetStatut. The checks run in a fixed order of
 * precedence: invoicing first, then merchandise-return adjustments, then stock-linked lines
 * (billing, shipping, returns, orders, transfers, reservations), and finally lines with no stock
 * link. Most paths return as soon as one status is found. Order, transfer and send-to-order
 * statuses can stack in the same list. The method also copies fabrication flags from the snapshot
 * onto the detail, so callers read those properties after calling it. A line that matches no rule
 * gets enAttente.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        /// <summary>
        /// Represent a sale detail of an existing transactions
        /// </summary>
        public partial class Detail
        {
            /// <summary>
            /// Determiner le statut d'un produit sur une vente
            /// </summary>
            /// <returns>statut</returns>
            public List<Statut> DeterminerStatut()
            {
                // Most paths return a single status, but the order, transfer and send-to-order
                // blocks can append several; later checks read ListStatsut[0] and search the list
                // for statuses already added.
                List<Statut> ListStatsut = new List<Statut>();

                //Ceci doit etre toujours prioritaire de toute les autres
                if (this.IdFacture > 0)
                {
                    // An invoiced line overrides every other rule; a negative sold quantity marks
                    // it as credited (for example QteVendue -2 gives crediter), and any other
                    // quantity gives facture.
                    if (QteVendue < 0) ListStatsut.Add(Statut.crediter);
                    else ListStatsut.Add(Statut.facture);
                    return ListStatsut;
                }
                else if (QteVendue < 0 && IdProduit == Singleton.GetInstance.Parametre.IdProduitAjustementRetourMarchandise && Prix == null)
                {
                    // A negative line for the configured return-adjustment product with no price
                    // counts as returned merchandise, even without a stock link or invoice.
                    ListStatsut.Add(Statut.retourne);
                    return ListStatsut;
                }
                else if (this.IdStock != null)
                {
                    // The snapshot s supplies the reserved, ordered, transferred, shipped and
                    // returned quantities and the flags that every later rule in this branch
                    // reads.
                    var s = GetStatut();

                    //Aucune incidence en inventaire
                    if (this.Categorie == null)
                    {
                        // Without a category, a line is returned if the snapshot shows a positive
                        // returned quantity or the detail has negative shipped or sold quantities;
                        // otherwise it has no inventory incidence.
                        if ((s.QteRetourne.HasValue && s.QteRetourne.Value > 0) || QteExpedie < 0 || QteVendue < 0) ListStatsut.Add(Statut.retourne);
                        else ListStatsut.Add(Statut.aucuneIncidenceEnInventaire);

                        return ListStatsut;
                    }

                    //Ceci doit etre toujours prioritaire de toute les autres
                    if (s.EnAttenteFacturation)
                    {
                        // Waiting for billing outranks multi-billing, shipping and reservation
                        // statuses.
                        ListStatsut.Add(Statut.attenteFacturation);
                        return ListStatsut;
                    }

                    // Multi-transaction billing compares the billed amount with the line. In
                    // quantity mode, 3 billed of QteVendue 5 gives pFacturer and 5 gives facture.
                    // In percentage mode the amount is a percentage.
                    if (s.QteFacturerMultiTransaction.HasValue && s.QteFacturerMultiTransaction.Value != 0)
                    {
                        if (s.ModeFacturation.Value == Entites.Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
                        {
                            if (s.QteFacturerMultiTransaction.Value == QteVendue) ListStatsut.Add(Statut.facture);
                            else ListStatsut.Add(Statut.pFacturer);
                        }
                        else if (s.ModeFacturation.Value == Entites.Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
                        {
                            // In percentage mode, 60 gives pFacturer, and any value of 100 or more
                            // gives facture.
                            if (s.QteFacturerMultiTransaction.Value >= 100) ListStatsut.Add(Statut.facture);
                            else ListStatsut.Add(Statut.pFacturer);
                        }
                        return ListStatsut;
                    }

                    //Verifier si produit gérer en inventaire
                    if (!(this.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable || this.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee || this.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) ||
                        this.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable && this.Categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable)
                    {
                        // This block covers categories that affect inventory, plus nonApplicable
                        // with no reservation mode. It looks only at the delivery slip: 5 shipped
                        // of 5 sold gives blEmis, 3 of 5 gives blPEmisIns, and nothing shipped
                        // falls back to the detailed installation flag.
                        if (QteExpedie > 0 && QteExpedie >= QteVendue) ListStatsut.Add(Statut.blEmis);
                        else if (QteExpedie > 0) ListStatsut.Add(Statut.blPEmisIns);
                        else if (this.InstallationDetaille) ListStatsut.Add(Statut.installationDetaille);
                        else ListStatsut.Add(Statut.aucuneIncidenceEnInventaire);

                        return ListStatsut;
                    }

                    else if (s.QteRetourne.HasValue && s.QteRetourne.Value > 0 || QteExpedie < 0)
                    {
                        // From here the category is serviceCommandee, nonGestionInventaire, or
                        // nonApplicable with a reservation mode set; a positive returned quantity
                        // or a negative shipped quantity makes the line returned.
                        ListStatsut.Add(Statut.retourne);
                        return ListStatsut;
                    }
                    else if (QteVendue > 0)
                    {
                        // priorite totals the quantity reserved from inventory, orders and
                        // transfers plus the unprioritised quantity, with nulls counted as 0. For
                        // example, 2 in inventory and 1 on order give 3, which later decides
                        // between enAttente, Preserve and the full reservation statuses.
                        decimal priorite = s.PrioriteEnInv != null ? s.PrioriteEnInv.Value : 0;
                        priorite += s.PrioriteEnComm != null ? s.PrioriteEnComm.Value : 0;
                        priorite += s.PrioriteEnTrans != null ? s.PrioriteEnTrans.Value : 0;
                        priorite += s.AucunePriorite != null ? s.AucunePriorite.Value : 0;

                        // Copied before any return in this branch, so the flag is set even when a
                        // shipping status ends the method.
                        this.FabricationTerminee = s.FabricationTerminee;

                        if (QteExpedie > 0)
                        {
                            // The sold quantity comes from the detail, but the prepared, shipped
                            // and completed quantities come from the snapshot, each null replaced
                            // by 0.
                            TypeEntite st = LivraisonsLocalisation.Traite.DeterminerStatut(QteVendue != null ? QteVendue.Value : 0,
                                                                       s.QtePrepare != null ? s.QtePrepare.Value : 0,
                                                                       s.QteExpedie != null ? s.QteExpedie.Value : 0,
                                                                       s.QteComplete != null ? s.QteComplete.Value : 0);

                            // Each listed Numero maps to one Statut. Any other code falls back to
                            // comparing shipped with sold quantity: partial slip when fewer were
                            // shipped, full slip otherwise.
                            if (st.Numero == 10) ListStatsut.Add(Statut.pComplete);
                            else if (st.Numero == 9) ListStatsut.Add(Statut.complete);
                            else if (st.Numero == 8) ListStatsut.Add(Statut.pPretAPartir);
                            else if (st.Numero == 7) ListStatsut.Add(Statut.Pexpedie);
                            else if (st.Numero == 4) ListStatsut.Add(Statut.expedie);
                            else if (st.Numero == 3) ListStatsut.Add(Statut.pretAPartir);
                            else if (QteExpedie < QteVendue) ListStatsut.Add(Statut.blPEmis);
                            else ListStatsut.Add(Statut.blEmis);

                            // The list holds exactly one element here, because the chain above
                            // adds one. When a partly shipped line ignores its reservation, stock
                            // availability is appended for the quantity still to ship.
                            if ((ListStatsut[0] == Statut.blPEmis || (ListStatsut[0] == Statut.Pexpedie && QteExpedie < QteVendue)) && s.IgnorerReserve != null && s.IgnorerReserve.Value)
                            {
                                // The remaining quantity is QteVendue minus QteExpedie. For
                                // example, 10 sold and 4 shipped leaves 6: 3 in inventory gives
                                // pEnInventaire, 6 gives enInventaire, and with no stock the
                                // quantity on order is checked the same way before enRupture.
                                if (s.QteEnInv != null && s.QteEnInv.Value > 0 && s.QteEnInv.Value < (QteVendue - (QteExpedie != null ? QteExpedie.Value : 0))) ListStatsut.Add(Statut.pEnInventaire);
                                else if (s.QteEnInv != null && s.QteEnInv.Value > 0 && s.QteEnInv.Value >= (QteVendue - (QteExpedie != null ? QteExpedie.Value : 0))) ListStatsut.Add(Statut.enInventaire);
                                else if (s.QteEnComm != null && s.QteEnComm.Value > 0 && s.QteEnComm.Value < (QteVendue - (QteExpedie != null ? QteExpedie.Value : 0))) ListStatsut.Add(Statut.pEnCommande);
                                else if (s.QteEnComm != null && s.QteEnComm.Value > 0 && s.QteEnComm.Value >= (QteVendue - (QteExpedie != null ? QteExpedie.Value : 0))) ListStatsut.Add(Statut.enCommande);
                                else ListStatsut.Add(Statut.enRupture);
                            }

                            return ListStatsut;
                        }
                        else if (!(priorite <= 0 && this.Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee) || this.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            // Order statuses are considered only when something is reserved or the
                            // category is serviceCommandee or nonGestionInventaire, and only when
                            // the reservation is not ignored.
                            if (s.IgnorerReserve == null || s.IgnorerReserve != null && !s.IgnorerReserve.Value)
                            {
                                if (s.QteCommande != null && s.QteCommande > 0)
                                {
                                    // A final reception with nothing received means the order was
                                    // cancelled. Otherwise a final reception means received, and a
                                    // partial reception gives pRecu only if inventory also
                                    // reserves part. For example, 4 of 10 received with
                                    // PrioriteEnInv 2 gives pRecu; with no inventory priority it
                                    // stays commande.
                                    if (s.ReceptionFinale != null && s.ReceptionFinale.Value && s.QteCommandeRecu != null && s.QteCommandeRecu <= 0) ListStatsut.Add(Statut.commandeAnnule);
                                    else if (s.ReceptionFinale != null && s.ReceptionFinale.Value) ListStatsut.Add(Statut.recu);
                                    else if (s.QteCommandeRecu != null && s.QteCommandeRecu > 0 && s.QteCommandeRecu < s.QteCommande)
                                    {
                                        if (s.PrioriteEnInv == null || s.PrioriteEnInv.Value <= 0) ListStatsut.Add(Statut.commande);
                                        else ListStatsut.Add(Statut.pRecu);
                                    }
                                    else if (s.QteCommandeRecu != null && s.QteCommandeRecu >= s.QteCommande) ListStatsut.Add(Statut.recu);
                                    else if (s.TypeCommande != null && s.TypeCommande.Value == DetailCommande.Type.avisera) ListStatsut.Add(Statut.avisera);
                                    else if (s.TypeCommande != null && s.TypeCommande.Value == Entites.DetailCommande.Type.backorder) ListStatsut.Add(Statut.backorder);
                                    else ListStatsut.Add(Statut.commande);
                                }
                            }
                        }

                        // Transfer status is appended after any order status. For example, 3 of 5
                        // received gives transfertPRecu, and a final transfer counts as received
                        // whatever the quantity.
                        if ((s.IgnorerReserve == null || s.IgnorerReserve != null && !s.IgnorerReserve.Value) && s.QteTransfert != null && s.QteTransfert > 0)
                        {
                            if (s.QteTransfertRecu != null && s.QteTransfertRecu > 0 && s.QteTransfertRecu < s.QteTransfert) ListStatsut.Add(Statut.transfertPRecu);
                            else if (s.TransfertFinale != null && s.TransfertFinale.Value) ListStatsut.Add(Statut.transfertRecu);
                            else if (s.QteTransfertRecu != null && s.QteTransfertRecu >= s.QteTransfert) ListStatsut.Add(Statut.transfertRecu);
                            else ListStatsut.Add(Statut.transfertEnCours);
                        }

                        if (s.StatutEnvoieAuCommande != null)
                        {
                            // Quand nous avons une demande de modification, on enleve du temps le statut commande
                            if (s.StatutEnvoieAuCommande.Value == Statut.demandeModifCommande || s.StatutEnvoieAuCommande.Value == Statut.demandeAnnulerCommande) ListStatsut.Clear();

                            // A modification or cancellation request clears the statuses gathered
                            // above, so it shows alone; other send-to-order statuses are appended
                            // after them.
                            ListStatsut.Add(s.StatutEnvoieAuCommande.Value);
                        }
                        if (s.ATransferer != null && s.ATransferer.Value) ListStatsut.Add(Statut.aTransferer);
                        // A send-to-order status or a pending transfer ends the method, so no
                        // reservation status is mixed in.
                        if (s.StatutEnvoieAuCommande != null || (s.ATransferer != null && s.ATransferer.Value)) return ListStatsut;

                        // Si l'on ignore reserve, nous devons quand meme verifier en stock.
                        if (s.IgnorerReserve != null && s.IgnorerReserve.Value)
                        {
                            // Same availability check as the shipped case, using the unshipped
                            // quantity; when the reservation is ignored, reservation priorities
                            // are never examined.
                            if (s.QteEnInv != null && s.QteEnInv.Value > 0 && s.QteEnInv.Value < (QteVendue - (QteExpedie != null ? QteExpedie.Value : 0))) ListStatsut.Add(Statut.pEnInventaire);
                            else if (s.QteEnInv != null && s.QteEnInv.Value > 0 && s.QteEnInv.Value >= (QteVendue - (QteExpedie != null ? QteExpedie.Value : 0))) ListStatsut.Add(Statut.enInventaire);
                            else if (s.QteEnComm != null && s.QteEnComm.Value > 0 && s.QteEnComm.Value < (QteVendue - (QteExpedie != null ? QteExpedie.Value : 0))) ListStatsut.Add(Statut.pEnCommande);
                            else if (s.QteEnComm != null && s.QteEnComm.Value > 0 && s.QteEnComm.Value >= (QteVendue - (QteExpedie != null ? QteExpedie.Value : 0))) ListStatsut.Add(Statut.enCommande);
                            else ListStatsut.Add(Statut.enRupture);

                            return ListStatsut;
                        }

                        // These flags are copied only on paths that reach this point, so earlier
                        // returns leave them unchanged.
                        this.DoitEtreFabriquer = s.DoitEtreFabriquer;
                        this.DoitSpecifierOptionSupplementaire = s.DoitSpecifierOptionSupp;
                        if (s.FabricationTerminee) this.AfficherStatutFabricationTermine = true;

                        // Ne pas diriger vers l'envoyer a la commande
                        if (s.FabricationEnApprobation && !s.FabricationTerminee)
                        {
                            // Approval waiting is checked before fabrication in progress, and both
                            // are skipped once fabrication is finished.
                            ListStatsut.Add(Statut.enAttenteApprobationFabrication);
                            return ListStatsut;
                        }

                        if (s.EnFabrication && !s.FabricationTerminee)
                        {
                            ListStatsut.Add(Statut.enfabrication);
                            return ListStatsut;
                        }

                        // Each check returns the order or transfer statuses already gathered when
                        // the reservation sources not covered by them are null, so redundant
                        // reservation statuses are not appended.
                        if (ListStatsut.Where(x => x == Statut.aCommander).Count() > 0 && priorite == 0) return ListStatsut;
                        if (ListStatsut.Where(x => x == Statut.transfertRecu).Count() > 0 && s.PrioriteEnComm == null && s.PrioriteEnTrans == null) return ListStatsut;
                        if (ListStatsut.Where(x => x == Statut.transfertEnCours).Count() > 0 && s.PrioriteEnInv == null && s.PrioriteEnComm == null) return ListStatsut;
                        if (ListStatsut.Where(x => x == Statut.commande || x == Statut.backorder || x == Statut.avisera).Count() > 0 && s.PrioriteEnInv == null && s.PrioriteEnTrans == null) return ListStatsut;
                        if (ListStatsut.Where(x => x == Statut.recu || x == Statut.commandeAnnule).Count() > 0 && s.PrioriteEnComm == null && s.PrioriteEnTrans == null) return ListStatsut;
                        if (ListStatsut.Where(x => x == Statut.pRecu).Count() > 0 && s.PrioriteEnTrans == null) return ListStatsut;

                        // With nothing reserved, the line is either waiting or set for deferred
                        // reservation, according to the snapshot flag.
                        if (priorite == 0 && s.ReserveUlterieure == false)
                        {
                            ListStatsut.Add(Statut.enAttente);
                            return ListStatsut;
                        }
                        else if (priorite == 0 && s.ReserveUlterieure)
                        {
                            ListStatsut.Add(Statut.reserveUlterieure);
                            return ListStatsut;
                        }

                        // A partial reservation, such as 3 reserved of 5 sold, gives Preserve
                        // alone.
                        if (priorite > 0 && priorite < QteVendue)
                        {
                            ListStatsut.Add(Statut.Preserve);
                            return ListStatsut;
                        }
                        
                        // This point is reached when priorite is neither zero nor strictly between
                        // zero and QteVendue. Each reserving source adds its own status, so 5 sold
                        // with 3 from inventory and 2 on order gives reserveEnInv and
                        // reserveEnComm.
                        if (s.PrioriteEnInv != null && s.PrioriteEnInv.Value > 0) ListStatsut.Add(Statut.reserveEnInv);
                        if (s.PrioriteEnComm != null && s.PrioriteEnComm.Value > 0)
                        {
                            if (s.TypeCommande != null && s.TypeCommande.Value == DetailCommande.Type.avisera) ListStatsut.Add(Statut.avisera);
                            else if (s.TypeCommande != null && s.TypeCommande.Value == Entites.DetailCommande.Type.backorder) ListStatsut.Add(Statut.backorder);
                            else ListStatsut.Add(Statut.reserveEnComm);
                        }
                        if (s.PrioriteEnTrans != null && s.PrioriteEnTrans.Value > 0) ListStatsut.Add(Statut.reserveEnTrans);

                        // Any unprioritised quantity adds enAttente after the reservation
                        // statuses.
                        if (priorite == 0 && s.ReserveUlterieure) ListStatsut.Add(Statut.reserveUlterieure);
                        else if (s.AucunePriorite != null && s.AucunePriorite.Value > 0) ListStatsut.Add(Statut.enAttente);

                        return ListStatsut;
                    }
                }
                else if (IdStock == null && QteVendue> 0) 
                {
                    // Lines with no stock link only check billing waits and fabrication; anything
                    // else falls through to the send-to-order check below.
                    var s = GetStatut();
                    if (s.EnAttenteFacturation)
                    {
                        ListStatsut.Add(Statut.attenteFacturation);
                        return ListStatsut;
                    }

                    // The same fabrication flags as in the stock-linked branch are copied here
                    // before the approval and fabrication checks.
                    this.FabricationTerminee = s.FabricationTerminee;
                    this.DoitEtreFabriquer = s.DoitEtreFabriquer;
                    this.DoitSpecifierOptionSupplementaire = s.DoitSpecifierOptionSupp;
                    if (s.FabricationTerminee) this.AfficherStatutFabricationTermine = true;

                    if (s.FabricationEnApprobation && !s.FabricationTerminee)
                    {
                        ListStatsut.Add(Statut.enAttenteApprobationFabrication);
                        return ListStatsut;
                    }

                    if (s.EnFabrication && !s.FabricationTerminee)
                    {
                        ListStatsut.Add(Statut.enfabrication);
                        return ListStatsut;
                    }
                }

                // Every stock-linked path with a positive sold quantity has already returned, so
                // this block only adds statuses for lines without a stock link.
                if (QteVendue > 0)
                {
                    // Ajouter les statut par rapport a la demande de modif a la commande
                    var status = EnvoyerAuCommande(null);
                    // A status from EnvoyerAuCommande(null) takes precedence over the
                    // deferred-reservation check.
                    if (status.HasValue)
                    {
                        ListStatsut.Add(status.Value);
                    }
                    else if (this.EstEnReserveUlterieure())
                    {
                        ListStatsut.Add(Statut.reserveUlterieure);
                    }
                }

                // S'assurer d'avoir un statut si aucun délimiter plus haut
                if (ListStatsut.Count > 0)
                {
                    return ListStatsut;
                }
                else
                {
                    // Fallback for lines no rule matched, for example a line with no stock link
                    // and QteVendue 0.
                    ListStatsut.Add(Statut.enAttente);
                    return ListStatsut;
                }
            }
        }
    }
}
