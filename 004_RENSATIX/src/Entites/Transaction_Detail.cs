/*
 * Works out the list of Statut values for one transaction detail line from the line's own ids and
 * quantities, plus figures loaded through the given MySqlCommand. Invoiced lines and
 * return-adjustment lines are settled first. Lines with a stock id then go through billing,
 * category, delivery, purchase order, transfer, manufacturing and reservation checks in a fixed
 * order, and most of those checks return as soon as they match. Some checks append instead of
 * returning, so the result can hold several entries, such as an order entry followed by a
 * reservation entry. The call also copies manufacturing flags read from GetStatut onto the
 * detail's own properties.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using static RENSATIX.Entites.Transaction.Detail.Statut;
using DevExpress.Data.Linq.Helpers;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            /// <summary>
            /// Reads this detail's fields (IdFacture, QteVendue, QteExpedie, IdStock, Categorie and
            /// others) and, through commande, the figures from GetStatut and other lookups. The
            /// same commande is passed to every database-backed call. Nullable comparisons such as
            /// QteVendue &lt; 0 are false when the value is null, so a null quantity falls through
            /// to later cases.
            /// </summary>
            public List<Statut> DeterminerStatut(MySqlCommand commande)
            {
                // Collected statuses. The first entry is the main one: the shipped branch below
                // reads statusResult[0], and the later checks count entries by value.
                var statusResult = new List<Statut>() { };
                // An invoiced line ends here with one entry, whatever its stock or delivery state:
                // crediter when QteVendue is negative, otherwise facture.
                if (IdFacture > 0)
                {
                    if (QteVendue < 0)
                    {
                        statusResult.Add(crediter);
                    }
                    else
                    {
                        statusResult.Add(facture);
                    }
                    return statusResult;
                }
                else if (QteVendue < 0 && IdProduit == new Parametre(commande).IdProduitAjustementRetourMarchandise && Prix == null)
                {
                    // Reached only for uninvoiced lines. Because && short-circuits, the Parametre
                    // lookup runs only when QteVendue is negative. A negative line on the
                    // configured IdProduitAjustementRetourMarchandise product with a null Prix is
                    // tagged retourne at once.
                    statusResult.Add(retourne);
                    return statusResult;
                }

                // For stock lines, every path inside this block returns, except when QteVendue is
                // null or not positive. In that case control skips to the end and the result is
                // enAttente.
                if (IdStock != null)
                {
                    // GetStatut is called once here. The object it returns, held in method,
                    // supplies every billing, delivery, order, transfer, manufacturing and
                    // reservation figure used below.
                    var method = GetStatut(commande);
                    // This null check must come before any Categorie member access further down.
                    // Without a category, the line is retourne when the returned quantity is above
                    // zero or the shipped or sold quantity is negative, and
                    // aucuneIncidenceEnInventaire otherwise.
                    if (Categorie == null)
                    {
                        if ((method.QteRetourne != null && method.QteRetourne > 0) || QteExpedie < 0 || QteVendue < 0)
                        {
                            statusResult.Add(retourne);
                        }
                        else
                        {
                            statusResult.Add(aucuneIncidenceEnInventaire);
                        }
                        return statusResult;
                    }

                    // A line waiting for billing shows only attenteFacturation, ahead of the
                    // multi-billing and delivery checks.
                    if (method.EnAttenteFacturation)
                    {
                        statusResult.Add(attenteFacturation);
                        return statusResult;
                    }
                    // A null or zero QteFacturerMultiTransaction skips this block. With a
                    // ModeFacturation other than the two handled, the list returned here has no
                    // entry.
                    if (method.QteFacturerMultiTransaction != null && method.QteFacturerMultiTransaction != 0)
                    {
                        // By quantity, the billed amount is compared with QteVendue: sold 5 and
                        // billed 5 gives facture, while billed 3 gives pFacturer.
                        if (method.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
                        {
                            if (method.QteFacturerMultiTransaction == QteVendue)
                            {
                                statusResult.Add(facture);
                            }
                            else
                            {
                                statusResult.Add(pFacturer);
                            }
                        }
                        else if (method.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
                        {
                            // By percentage, the amount is read as a percentage: 100 or more gives
                            // facture, and 60 gives pFacturer.
                            if (method.QteFacturerMultiTransaction >= 100)
                            {
                                statusResult.Add(facture);
                            }
                            else
                            {
                                statusResult.Add(pFacturer);
                            }
                        }
                        return statusResult;
                    }

                    // && binds tighter than ||, so this tests two cases. Either
                    // AucuneIncidenceEnInv is none of nonApplicable, serviceCommandee and
                    // nonGestionInventaire, or it is nonApplicable and ModeDeReservation is also
                    // nonApplicable. Such lines get only a delivery-note or installation status
                    // and skip all reservation logic.
                    if (Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonApplicable && Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire ||
                        (Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable && Categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable))
                    {
                        // Sold 10 and shipped 10 or more gives blEmis, while shipped 4 gives
                        // blPEmisIns. With nothing shipped, InstallationDetaille chooses between
                        // installationDetaille and aucuneIncidenceEnInventaire.
                        if (QteExpedie > 0 && QteExpedie >= QteVendue)
                        {
                            statusResult.Add(blEmis);
                        }
                        else if (QteExpedie > 0)
                        {
                            statusResult.Add(blPEmisIns);
                        }
                        else if (InstallationDetaille)
                        {
                            statusResult.Add(installationDetaille);
                        }
                        else
                        {
                            statusResult.Add(aucuneIncidenceEnInventaire);
                        }

                        return statusResult;
                    }


                    // Any returned quantity or negative shipment makes the line retourne. After
                    // this point QteExpedie is null, zero or positive.
                    if (method.QteRetourne > 0 || QteExpedie < 0)
                    {
                        statusResult.Add(retourne);
                        return statusResult;
                    }

                    // Stock lines whose sold quantity is zero, null or negative skip this block
                    // and end as enAttente.
                    if (QteVendue > 0)
                    {
                        // Sum of the four priority quantities, with null counting as 0. For
                        // example, PrioriteEnInv 3, PrioriteEnComm null, PrioriteEnTrans 2 and
                        // AucunePriorite null give 5. The sum is compared with QteVendue below to
                        // choose between partial and full reservation.
                        var priorite = (method.PrioriteEnInv != null ? method.PrioriteEnInv.Value : 0) +
                                       (method.PrioriteEnComm != null ? method.PrioriteEnComm.Value : 0) +
                                       (method.PrioriteEnTrans != null ? method.PrioriteEnTrans.Value : 0) +
                                       (method.AucunePriorite != null ? method.AucunePriorite.Value : 0);
                        // Copied onto the detail before the shipped branch, so the flag is set
                        // even when that branch returns.
                        FabricationTerminee = method.FabricationTerminee;
                        if (QteExpedie > 0)
                        {
                            // The delivery number comes from
                            // LivraisonsLocalisation.Traite.DeterminerStatut, fed with QteVendue
                            // and the prepared, shipped and completed quantities from GetStatut,
                            // each null passed as 0. The helper gets method.QteExpedie, whereas
                            // the tests around it use this detail's QteExpedie.
                            var LivStatut = LivraisonsLocalisation.Traite.DeterminerStatut(QteVendue == null ? 0 : QteVendue.Value, method.QtePrepare == null ? 0 : method.QtePrepare.Value, method.QteExpedie == null ? 0 : method.QteExpedie.Value, method.QteComplete == null ? 0 : method.QteComplete.Value);
                            // Only numbers 10, 9, 8, 7, 4 and 3 are mapped. Any other number falls
                            // back to blPEmis or blEmis by comparing the shipped quantity with the
                            // sold quantity.
                            if (LivStatut.Numero == 10)
                            {
                                statusResult.Add(pComplete);
                            }
                            else if (LivStatut.Numero == 9)
                            {
                                statusResult.Add(complete);
                            }
                            else if (LivStatut.Numero == 8)
                            {
                                statusResult.Add(pPretAPartir);
                            }
                            else if (LivStatut.Numero == 7)
                            {
                                statusResult.Add(Pexpedie);
                            }
                            else if (LivStatut.Numero == 4)
                            {
                                statusResult.Add(expedie);
                            }
                            else if (LivStatut.Numero == 3)
                            {
                                statusResult.Add(pretAPartir);
                            }
                            else if (QteExpedie < QteVendue)
                            {
                                statusResult.Add(blPEmis);
                            }
                            else
                            {
                                statusResult.Add(blEmis);
                            }


                            // For a partly shipped line whose reservation is ignored, a second
                            // entry reports where the rest can come from. The rest is QteVendue
                            // minus QteExpedie: sold 10 and shipped 4 leaves 6. QteEnInv 3 then
                            // adds pEnInventaire and QteEnInv 6 adds enInventaire. With no stock,
                            // QteEnComm is tried the same way, and enRupture is added when neither
                            // covers anything.
                            if ((statusResult[0] == blPEmis || (statusResult[0] == Pexpedie && QteExpedie < QteVendue)) && method.IgnorerReserve != null && method.IgnorerReserve.Value)
                            {
                                if (method.QteEnInv != null && method.QteEnInv.Value > 0 && method.QteEnInv.Value < QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value))
                                {
                                    statusResult.Add(pEnInventaire);
                                }
                                else if (method.QteEnInv != null && method.QteEnInv.Value > 0 && method.QteEnInv.Value >= QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value))
                                {
                                    statusResult.Add(enInventaire);
                                }
                                else if (method.QteEnComm != null && method.QteEnComm.Value > 0 && method.QteEnComm.Value < QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value))
                                {
                                    statusResult.Add(pEnCommande);
                                }
                                else if (method.QteEnComm != null && method.QteEnComm.Value > 0 && method.QteEnComm.Value >= QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value))
                                {
                                    statusResult.Add(enCommande);
                                }
                                else
                                {
                                    statusResult.Add(enRupture);
                                }
                            }
                            return statusResult;
                        }
                        else if ((priorite > 0 || Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee) || Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            // Reached when nothing has been shipped and either priorite is
                            // positive or the category is serviceCommandee or
                            // nonGestionInventaire. An order entry is added only when the
                            // reservation is not ignored and QteCommande is positive. A final
                            // reception with nothing received gives commandeAnnule; any other
                            // final reception gives recu.
                            if ((method.IgnorerReserve == null || (method.IgnorerReserve != null && !method.IgnorerReserve.Value)) && method.QteCommande != null && method.QteCommande > 0)
                            {
                                if (method.ReceptionFinale != null && method.ReceptionFinale.Value && method.QteCommandeRecu != null && method.QteCommandeRecu.Value <= 0)
                                {
                                    statusResult.Add(commandeAnnule);
                                }
                                else if (method.ReceptionFinale != null && method.ReceptionFinale.Value)
                                {
                                    statusResult.Add(recu);
                                }
                                else if (method.QteCommandeRecu != null && method.QteCommandeRecu.Value > 0 && method.QteCommandeRecu.Value < method.QteCommande.Value)
                                {
                                    // Ordered 10 and received 4 lands here. Without an inventory
                                    // priority the line still shows Statut.commande, otherwise
                                    // pRecu. Received 10 would instead give recu below.
                                    if (method.PrioriteEnInv == null || method.PrioriteEnInv.Value <= 0)
                                        statusResult.Add(Statut.commande);
                                    else
                                        statusResult.Add(pRecu);
                                }
                                else if (method.QteCommandeRecu != null && method.QteCommandeRecu.Value >= method.QteCommande.Value)
                                {
                                    statusResult.Add(recu);
                                }
                                else if (method.TypeCommande == Entites.DetailCommande.Type.avisera)
                                {
                                    statusResult.Add(avisera);
                                }
                                else if (method.TypeCommande == Entites.DetailCommande.Type.backorder)
                                {
                                    statusResult.Add(backorder);
                                }
                                else
                                {
                                    statusResult.Add(Statut.commande);
                                }
                            }
                        }

                        // Runs whether or not the order block ran, so the list can hold an order
                        // entry followed by a transfer entry. A partly received transfer gives
                        // transfertPRecu even when TransfertFinale is set.
                        if ((method.IgnorerReserve == null || (method.IgnorerReserve != null && !method.IgnorerReserve.Value)) && method.QteTransfert != null && method.QteTransfert.Value > 0)
                        {
                            if (method.QteTransfertRecu != null && method.QteTransfertRecu.Value > 0 && method.QteTransfertRecu.Value < method.QteTransfert.Value)
                            {
                                statusResult.Add(transfertPRecu);
                            }
                            else if (method.TransfertFinale != null && method.TransfertFinale.Value)
                            {
                                statusResult.Add(transfertRecu);
                            }
                            else if (method.QteTransfertRecu != null && method.QteTransfertRecu.Value >= method.QteTransfert.Value)
                            {
                                statusResult.Add(transfertRecu);
                            }
                            else
                            {
                                statusResult.Add(transfertEnCours);
                            }
                        }

                        // When StatutEnvoieAuCommande is set, it is appended. demandeModifCommande
                        // and demandeAnnulerCommande first clear the list so they stand alone.
                        // Other values follow any order or transfer entries.
                        if (method.StatutEnvoieAuCommande != null)
                        {
                            if (method.StatutEnvoieAuCommande.Value == demandeModifCommande || method.StatutEnvoieAuCommande.Value == demandeAnnulerCommande)
                                statusResult.Clear();
                            statusResult.Add(method.StatutEnvoieAuCommande.Value);
                        }
                        if (method.ATransferer != null && method.ATransferer.Value)
                        {
                            statusResult.Add(aTransferer);
                        }

                        // A set StatutEnvoieAuCommande or a true ATransferer stops evaluation
                        // here, before the manufacturing and reservation checks.
                        if (method.StatutEnvoieAuCommande != null || (method.ATransferer != null && method.ATransferer.Value))
                        {
                            return statusResult;
                        }

                        // Manufacturing flags are copied onto the detail. This method only ever
                        // sets AfficherStatutFabricationTermine to true.
                        DoitEtreFabriquer = method.DoitEtreFabriquer;
                        DoitSpecifierOptionSupplementaire = method.DoitSpecifierOptionSupp;
                        if (method.FabricationTerminee) AfficherStatutFabricationTermine = true;
                        // Manufacturing that is awaiting approval or in progress, and not
                        // finished, ends evaluation. Its entry follows any order or transfer
                        // entries already added.
                        if (method.FabricationEnApprobation && !method.FabricationTerminee)
                        {
                            statusResult.Add(enAttenteApprobationFabrication);
                            return statusResult;
                        }
                        else if (method.EnFabrication && !method.FabricationTerminee)
                        {
                            statusResult.Add(enfabrication);
                            return statusResult;
                        }

                        // With the reservation ignored, no order or transfer entry was added
                        // above, so the result is a single availability entry. QteExpedie is null
                        // or zero here, so the rest is the whole QteVendue: sold 8 with QteEnInv 5
                        // gives pEnInventaire.
                        if (method.IgnorerReserve != null && method.IgnorerReserve.Value)
                        {
                            if (method.QteEnInv != null && method.QteEnInv > 0 && method.QteEnInv < QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value))
                            {
                                statusResult.Add(pEnInventaire);
                            }
                            else if (method.QteEnInv != null && method.QteEnInv > 0 && method.QteEnInv >= QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value))
                            {
                                statusResult.Add(enInventaire);
                            }
                            else if (method.QteEnComm != null && method.QteEnComm > 0 && method.QteEnComm < QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value))
                            {
                                statusResult.Add(pEnCommande);
                            }
                            else if (method.QteEnComm != null && method.QteEnComm > 0 && method.QteEnComm >= QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value))
                            {
                                statusResult.Add(enCommande);
                            }
                            else
                            {
                                statusResult.Add(enRupture);
                            }
                            return statusResult;
                        }

                        if (statusResult.Count(s => s == aCommander) > 0 && priorite == 0)
                        {
                            return statusResult;
                        }

                        // These checks return with only the order or transfer entries when the
                        // other reservation sources are null. For example, transfertRecu with
                        // PrioriteEnComm and PrioriteEnTrans both null returns as is. Otherwise
                        // evaluation goes on and reservation entries are appended.
                        if (statusResult.Count(s => s == transfertRecu) > 0 && method.PrioriteEnComm == null && method.PrioriteEnTrans == null)
                        {
                            return statusResult;
                        }

                        if (statusResult.Count(s => s == transfertEnCours) > 0 && method.PrioriteEnInv == null && method.PrioriteEnComm == null)
                        {
                            return statusResult;
                        }

                        if (statusResult.Count(s => s == Statut.commande || s == backorder || s == avisera) > 0 && method.PrioriteEnInv == null && method.PrioriteEnTrans == null)
                        {
                            return statusResult;
                        }

                        if (statusResult.Count(s => s == recu || s == commandeAnnule) > 0 && method.PrioriteEnComm == null && method.PrioriteEnTrans == null)
                        {
                            return statusResult;
                        }

                        if (statusResult.Count(s => s == pRecu) > 0 && method.PrioriteEnTrans == null)
                        {
                            return statusResult;
                        }

                        // A priorite of 0 means nothing is allotted: ReserveUlterieure picks
                        // reserveUlterieure, otherwise the line gets enAttente.
                        if (priorite == 0 && !method.ReserveUlterieure)
                        {
                            statusResult.Add(enAttente);
                            return statusResult;
                        }

                        if (priorite == 0 && method.ReserveUlterieure)
                        {
                            statusResult.Add(reserveUlterieure);
                            return statusResult;
                        }

                        // Partial allotment: sold 10 with priorities summing to 7 gives Preserve.
                        if (priorite > 0 && priorite < QteVendue)
                        {
                            statusResult.Add(Preserve);
                            return statusResult;
                        }

                        // From here priorite is at least QteVendue. One entry is added for each
                        // source with a positive quantity: inventory, order (avisera, backorder or
                        // reserveEnComm by TypeCommande) and transfer.
                        if (method.PrioriteEnInv != null && method.PrioriteEnInv.Value > 0)
                            statusResult.Add(reserveEnInv);
                        if (method.PrioriteEnComm != null && method.PrioriteEnComm.Value > 0)
                        {
                            if (method.TypeCommande == Entites.DetailCommande.Type.avisera)
                            {
                                statusResult.Add(avisera);
                            }
                            else if (method.TypeCommande == Entites.DetailCommande.Type.backorder)
                            {
                                statusResult.Add(backorder);
                            }
                            else
                            {
                                statusResult.Add(reserveEnComm);
                            }
                        }
                        if (method.PrioriteEnTrans != null && method.PrioriteEnTrans.Value > 0)
                            statusResult.Add(reserveEnTrans);

                        // A positive AucunePriorite, which is part of priorite, adds enAttente
                        // after the reserve entries.
                        if (priorite == 0 && method.ReserveUlterieure)
                            statusResult.Add(reserveUlterieure);
                        else if (method.AucunePriorite != null && method.AucunePriorite.Value > 0)
                            statusResult.Add(enAttente);

                        return statusResult;

                    }
                }
                else if (QteVendue > 0)
                {
                    // Lines without a stock id but with a positive sold quantity read only billing
                    // and manufacturing state here. The manufacturing flags are copied onto the
                    // detail as in the stock branch.
                    var method = GetStatut(commande);
                    if (method.EnAttenteFacturation)
                    {
                        statusResult.Add(attenteFacturation);
                        return statusResult;
                    }

                    FabricationTerminee = method.FabricationTerminee;
                    DoitEtreFabriquer = method.DoitEtreFabriquer;
                    DoitSpecifierOptionSupplementaire = method.DoitSpecifierOptionSupp;
                    if (method.FabricationTerminee) AfficherStatutFabricationTermine = true;
                    if (method.FabricationEnApprobation && !method.FabricationTerminee)
                    {
                        statusResult.Add(enAttenteApprobationFabrication);
                        return statusResult;
                    }
                    else if (method.EnFabrication && !method.FabricationTerminee)
                    {
                        statusResult.Add(enfabrication);
                        return statusResult;
                    }
                }

                // Stock lines with a positive sold quantity always returned above, so only lines
                // without a stock id reach these lookups with a positive quantity. A non-null
                // EnvoyerAuCommande2 result is used; otherwise EstEnReserveUlterieure can add
                // reserveUlterieure.
                if (QteVendue is decimal qte && qte > 0)
                {
                    var os = EnvoyerAuCommande2(commande);
                    if (os != null) statusResult.Add(os.Value);
                    else if (EstEnReserveUlterieure(commande)) statusResult.Add(reserveUlterieure);
                }

                // A line that reaches here with no entry defaults to enAttente. This includes
                // stock lines with a zero or null sold quantity and uninvoiced lines with nothing
                // sold.
                if (statusResult.Count > 0) return statusResult;

                statusResult.Add(enAttente);
                return statusResult;
            }
        }
    }
}
