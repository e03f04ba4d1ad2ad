/*
 * Works out the list of status codes one transaction line shows on the mobile side, from its own
 * ids and quantities plus a snapshot returned by GetStatutMobile. The checks run as a cascade
 * where the first matching case returns: invoicing, return adjustments, category and
 * multi-invoicing rules, shipping, purchase orders, transfers, manufacturing, then reservations.
 * Some branches append several codes, so the list keeps them in the order found. On some paths the
 * method also writes manufacturing flags back onto the line, so those properties are only current
 * after it has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
// -----------------------------
// Classe:	Transaction.Detail
// -----------------------------
        public partial class Detail
        {
            /// <summary>
            /// The parameters are only passed on: retourBloque and lstCats go to GetStatutMobile,
            /// lstStatutIns to the shipping helper, database and address to GetStatutMobile,
            /// EnvoyerAuCommande and EstEnReserveUlterieure, and param supplies just the
            /// return-adjustment product id.
            /// </summary>
            public List<Transaction.Detail.Statut> DeterminerStatutMobile(bool retourBloque, List<Categories> lstCats, List<TypeEntite> lstStatutIns, Parametre param, string database, string address)
            {
                // Later tests, such as the Count checks near the end, read back what earlier
                // blocks appended, so the order of appends matters.
                List<Transaction.Detail.Statut> lstStatut = new List<Transaction.Detail.Statut>();

                // An invoiced line is settled before stock or shipping is looked at: a negative
                // sale gives crediter, anything else gives facture, including a null QteVendue,
                // since a lifted comparison with null is false.
                if (IdFacture > 0)
                {
                    if (QteVendue < 0)
                        lstStatut.Add(Transaction.Detail.Statut.crediter);
                    else
                        lstStatut.Add(Transaction.Detail.Statut.facture);

                    return lstStatut;
                }
                else if (QteVendue < 0 && IdProduit == param.IdProduitAjustementRetourMarchandise && Prix == null)
                {
                    // Only an uninvoiced negative sale of the product in
                    // param.IdProduitAjustementRetourMarchandise with no price gets here; it is
                    // reported as retourne without fetching a snapshot.
                    lstStatut.Add(Transaction.Detail.Statut.retourne);
                    return lstStatut;
                }

                if (IdStock != null)
                {
                    // Fetched once; every later decision for stock lines reads this snapshot.
                    GetDatabase.StructStatut statut = GetStatutMobile(retourBloque, lstCats, database, address);

                    // With no category, the inventory rules below cannot run, so the line is only
                    // classed as returned or as having no inventory effect.
                    if (this.Categorie == null)
                    {
                        if (statut.QteRetourne > 0 || QteExpedie < 0 || QteVendue < 0)
                            lstStatut.Add(Transaction.Detail.Statut.retourne);
                        else
                            lstStatut.Add(Transaction.Detail.Statut.aucuneIncidenceEnInventaire);

                        return lstStatut;
                    }

                    if (statut.EnAttenteFacturation)
                    {
                        lstStatut.Add(Transaction.Detail.Statut.attenteFacturation);
                        return lstStatut;
                    }

                    // A non-zero multi-transaction quantity is read according to ModeFacturation.
                    if (statut.QteFacturerMultiTransaction != null && statut.QteFacturerMultiTransaction != 0)
                    {
                        if (statut.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
                        {
                            // By quantity, only an exact match counts: 6 invoiced of 10 sold gives
                            // pFacturer, 10 of 10 gives facture.
                            if (statut.QteFacturerMultiTransaction == QteVendue)
                                lstStatut.Add(Transaction.Detail.Statut.facture);
                            else
                                lstStatut.Add(Transaction.Detail.Statut.pFacturer);
                        }
                        else if (statut.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
                        {
                            // By percentage, 40 gives pFacturer and 100 or more gives facture.
                            if (statut.QteFacturerMultiTransaction >= 100)
                                lstStatut.Add(Transaction.Detail.Statut.facture);
                            else
                                lstStatut.Add(Transaction.Detail.Statut.pFacturer);
                        }

                        // If ModeFacturation is neither mode, nothing was added and the list
                        // returns empty.
                        return lstStatut;
                    }

                    // True when AucuneIncidenceEnInv is none of nonApplicable, serviceCommandee or
                    // nonGestionInventaire, or when it is nonApplicable and ModeDeReservation is
                    // also nonApplicable; such lines are judged on shipping alone, so the else
                    // branch only sees the other category combinations.
                    if (!(this.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable | this.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee | this.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) | (this.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable & this.Categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable))
                    {
                        // Shipping 5 of 5 gives blEmis; 3 of 5 falls through to blPEmisIns.
                        if (QteExpedie > 0 && QteExpedie >= QteVendue)
                            lstStatut.Add(Transaction.Detail.Statut.blEmis);
                        else
                        {
                            if (QteExpedie > 0)
                                lstStatut.Add(Transaction.Detail.Statut.blPEmisIns);
                            else if (this.InstallationDetaille)
                                lstStatut.Add(Transaction.Detail.Statut.installationDetaille);
                            else
                                lstStatut.Add(Transaction.Detail.Statut.aucuneIncidenceEnInventaire);
                        }

                        return lstStatut;
                    }
                    else
                    {
                        // A returned quantity or a negative shipment wins over reservations; a
                        // zero, negative or null sale skips the next block and ends as enAttente
                        // at the bottom.
                        if (statut.QteRetourne > 0 || QteExpedie < 0)
                        {
                            lstStatut.Add(Transaction.Detail.Statut.retourne);
                            return lstStatut;
                        }
                        else if (QteVendue > 0)
                        {
                            decimal priorite;

                            // Null buckets count as zero, e.g. PrioriteEnInv 2, PrioriteEnComm
                            // null, PrioriteEnTrans 1 and AucunePriorite 0 give priorite 3, which
                            // is compared with QteVendue further down.
                            priorite = statut.PrioriteEnInv == null ? 0 : statut.PrioriteEnInv.Value;
                            priorite += statut.PrioriteEnComm == null ? 0 : statut.PrioriteEnComm.Value;
                            priorite += statut.PrioriteEnTrans == null ? 0 : statut.PrioriteEnTrans.Value;
                            priorite += statut.AucunePriorite == null ? 0 : statut.AucunePriorite.Value;
                            // Set here so the shipped path, which returns before the other
                            // manufacturing flags are copied, still updates it.
                            this.FabricationTerminee = statut.FabricationTerminee;

                            if (QteExpedie > 0)
                            {
                                // The helper gets this line's sold quantity but the snapshot's
                                // prepared, shipped and completed quantities, each null turned
                                // into zero.
                                Entites.TypeEntite statutLetter = LivraisonsLocalisation.Traite.DeterminerStatutMobile(QteVendue == null ? 0 : QteVendue.Value, statut.QtePrepare == null ? 0 : statut.QtePrepare.Value, statut.QteExpedie == null ? 0 : statut.QteExpedie.Value, statut.QteComplete == null ? 0 : statut.QteComplete.Value, lstStatutIns);

                                // Only Numero of the returned entry is used; values other than 10,
                                // 9, 8, 7, 4 and 3 fall back to comparing QteExpedie with
                                // QteVendue.
                                if (statutLetter.Numero == 10)
                                    lstStatut.Add(Transaction.Detail.Statut.pComplete);
                                else if (statutLetter.Numero == 9)
                                    lstStatut.Add(Transaction.Detail.Statut.complete);
                                else if (statutLetter.Numero == 8)
                                    lstStatut.Add(Transaction.Detail.Statut.pPretAPartir);
                                else if (statutLetter.Numero == 7)
                                    lstStatut.Add(Transaction.Detail.Statut.Pexpedie);
                                else if (statutLetter.Numero == 4)
                                    lstStatut.Add(Transaction.Detail.Statut.expedie);
                                else if (statutLetter.Numero == 3)
                                    lstStatut.Add(Transaction.Detail.Statut.pretAPartir);
                                else if (QteExpedie < QteVendue)
                                    lstStatut.Add(Transaction.Detail.Statut.blPEmis);
                                else
                                    lstStatut.Add(Transaction.Detail.Statut.blEmis);

                                // For a partly shipped line whose first code is blPEmis or
                                // Pexpedie and whose snapshot sets IgnorerReserve, a second code
                                // says where the unshipped remainder could come from.
                                if ((lstStatut[0] == Transaction.Detail.Statut.blPEmis || lstStatut[0] == Transaction.Detail.Statut.Pexpedie) && QteExpedie < QteVendue && (statut.IgnorerReserve == null ? false : statut.IgnorerReserve.Value))
                                {
                                    bool add;

                                    // The remainder is QteVendue minus QteExpedie: 10 sold and 4
                                    // shipped leave 6, so 3 in inventory gives pEnInventaire and 6
                                    // or more gives enInventaire.
                                    add = statut.QteEnInv != null && statut.QteEnInv > 0 && statut.QteEnInv < QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value);

                                    if (add)
                                        lstStatut.Add(Statut.pEnInventaire);
                                    else
                                    {
                                        add = statut.QteEnInv != null && statut.QteEnInv > 0 && statut.QteEnInv >= QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value);

                                        if (add)
                                            lstStatut.Add(Statut.enInventaire);
                                        else
                                        {
                                            // Reached only when inventory holds nothing positive;
                                            // orders are checked the same way, and with neither
                                            // source enRupture is added.
                                            add = statut.QteEnComm != null && statut.QteEnComm > 0 && statut.QteEnComm < QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value);

                                            if (add)
                                                lstStatut.Add(Statut.pEnCommande);
                                            else
                                            {
                                                add = statut.QteEnComm != null && statut.QteEnComm > 0 && statut.QteEnComm >= QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value);

                                                if (add)
                                                    lstStatut.Add(Statut.enCommande);
                                                else
                                                    lstStatut.Add(Statut.enRupture);
                                            }
                                        }
                                    }
                                }
                                return lstStatut;
                            }
                            else if (!(priorite <= 0 && this.Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee) | this.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                            {
                                // The enclosing test skips this only for a nonApplicable category
                                // with priorite at or below zero. Order codes need IgnorerReserve
                                // unset and a positive QteCommande.
                                if ((statut.IgnorerReserve == null || (statut.IgnorerReserve != null && statut.IgnorerReserve == false)) && statut.QteCommande != null && statut.QteCommande > 0)
                                {
                                    // Test order matters: a final reception with nothing received
                                    // reads commandeAnnule, other final receptions recu, partial
                                    // receipts commande or pRecu, and only unreceived orders reach
                                    // the TypeCommande checks.
                                    if (statut.ReceptionFinale != null && statut.ReceptionFinale.Value && statut.QteCommandeRecu != null && statut.QteCommandeRecu <= 0)
                                        lstStatut.Add(Transaction.Detail.Statut.commandeAnnule);
                                    else if (statut.ReceptionFinale != null && statut.ReceptionFinale.Value)
                                        lstStatut.Add(Transaction.Detail.Statut.recu);
                                    else if (statut.QteCommandeRecu != null && statut.QteCommandeRecu > 0 && statut.QteCommandeRecu < statut.QteCommande)
                                    {
                                        // 4 received of 10 with PrioriteEnInv null stays commande;
                                        // with inventory reserved it becomes pRecu.
                                        if (statut.PrioriteEnInv == null || statut.PrioriteEnInv <= 0)
                                            lstStatut.Add(Transaction.Detail.Statut.commande);
                                        else
                                            lstStatut.Add(Transaction.Detail.Statut.pRecu);
                                    }
                                    else if (statut.QteCommandeRecu != null && statut.QteCommandeRecu >= statut.QteCommande)
                                        lstStatut.Add(Transaction.Detail.Statut.recu);
                                    else if (statut.TypeCommande != null && statut.TypeCommande == Entites.DetailCommande.Type.avisera)
                                        lstStatut.Add(Transaction.Detail.Statut.avisera);
                                    else if (statut.TypeCommande != null && statut.TypeCommande == Entites.DetailCommande.Type.backorder)
                                        lstStatut.Add(Transaction.Detail.Statut.backorder);
                                    else
                                        lstStatut.Add(Transaction.Detail.Statut.commande);
                                }
                            }
                            // Outside the order block, so a transfer code follows any order code
                            // whenever reservations are not ignored and QteTransfert is positive.
                            if ((statut.IgnorerReserve == null || (statut.IgnorerReserve != null && statut.IgnorerReserve == false)) && statut.QteTransfert != null && statut.QteTransfert > 0)
                            {
                                // The partial test comes first, so a transfer flagged final but
                                // only partly received still reads transfertPRecu: 2 of 5 gives
                                // transfertPRecu, 5 of 5 transfertRecu.
                                if (statut.QteTransfertRecu != null && statut.QteTransfertRecu > 0 && statut.QteTransfertRecu < statut.QteTransfert)
                                    lstStatut.Add(Transaction.Detail.Statut.transfertPRecu);
                                else if (statut.TransfertFinale != null && statut.TransfertFinale == true)
                                    lstStatut.Add(Transaction.Detail.Statut.transfertRecu);
                                else if (statut.QteTransfertRecu != null && statut.QteTransfertRecu >= statut.QteTransfert)
                                    lstStatut.Add(Transaction.Detail.Statut.transfertRecu);
                                else
                                    lstStatut.Add(Transaction.Detail.Statut.transfertEnCours);
                            }

                            if (statut.StatutEnvoieAuCommande != null)
                                lstStatut.Add(statut.StatutEnvoieAuCommande.Value);

                            if (statut.ATransferer != null && statut.ATransferer.Value)
                                lstStatut.Add(Transaction.Detail.Statut.aTransferer);

                            // If either code was added, the list is final and the flags below are
                            // left untouched for this call.
                            if (statut.StatutEnvoieAuCommande != null || (statut.ATransferer != null && statut.ATransferer.Value))
                                return lstStatut;

                            // Written only on paths that get past here; earlier returns leave
                            // their previous values on the line.
                            this.DoitEtreFabriquer = statut.DoitEtreFabriquer;
                            this.DoitSpecifierOptionSupplementaire = statut.DoitSpecifierOptionSupp;

                            // Only ever set to true here; this method never clears it.
                            if (statut.FabricationTerminee)
                                this.AfficherStatutFabricationTermine = true;

                            // Manufacturing codes are appended after any order or transfer codes
                            // and end the evaluation; approval pending takes precedence over
                            // in-progress.
                            if (statut.FabricationEnApprobation && !statut.FabricationTerminee)
                            {
                                lstStatut.Add(Transaction.Detail.Statut.enAttenteApprobationFabrication);
                                return lstStatut;
                            }

                            if (statut.EnFabrication && !statut.FabricationTerminee)
                            {
                                lstStatut.Add(Transaction.Detail.Statut.enfabrication);
                                return lstStatut;
                            }

                            // With IgnorerReserve set, the order and transfer blocks were skipped,
                            // so the list holds only the availability code from the same remainder
                            // ladder as shipped lines.
                            if (statut.IgnorerReserve != null && statut.IgnorerReserve.Value)
                            {
                                bool add;

                                add = statut.QteEnInv != null && statut.QteEnInv > 0 && statut.QteEnInv < QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value);

                                if (add)
                                    lstStatut.Add(Statut.pEnInventaire);
                                else
                                {
                                    add = statut.QteEnInv != null && statut.QteEnInv > 0 && statut.QteEnInv >= QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value);

                                    if (add)
                                        lstStatut.Add(Statut.enInventaire);
                                    else
                                    {
                                        add = statut.QteEnComm != null && statut.QteEnComm > 0 && statut.QteEnComm < QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value);

                                        if (add)
                                            lstStatut.Add(Statut.pEnCommande);
                                        else
                                        {
                                            add = statut.QteEnComm != null && statut.QteEnComm > 0 && statut.QteEnComm >= QteVendue - (QteExpedie == null ? 0 : QteExpedie.Value);

                                            if (add)
                                                lstStatut.Add(Statut.enCommande);
                                            else
                                                lstStatut.Add(Statut.enRupture);
                                        }
                                    }
                                }
                                return lstStatut;
                            }
                            else if (lstStatut.Count(s => s == Statut.aCommander) > 0 && priorite == 0)
                                return lstStatut;
                            else if (lstStatut.Count(s => s == Statut.transfertRecu) > 0 && statut.PrioriteEnComm == null && statut.PrioriteEnTrans == null)
                                return lstStatut;
                            else if (lstStatut.Count(s => s == Statut.transfertEnCours) > 0 && statut.PrioriteEnInv == null && statut.PrioriteEnComm == null)
                                return lstStatut;
                            else if (lstStatut.Count(s => s == Statut.commande || s == Statut.backorder || s == Statut.avisera) > 0 && statut.PrioriteEnInv == null && statut.PrioriteEnTrans == null)
                                return lstStatut;
                            else if (lstStatut.Count(s => s == Statut.recu) > 0 && statut.PrioriteEnComm == null && statut.PrioriteEnTrans == null)
                                return lstStatut;
                            else if (lstStatut.Count(s => s == Statut.pRecu) > 0 && statut.PrioriteEnTrans == null)
                                return lstStatut;
                            else if (priorite == 0 && !statut.ReserveUlterieure)
                            {
                                // The tests above returned order or transfer codes unchanged when
                                // the priority buckets that could compete with them were null;
                                // from here the total priorite decides, and zero with no later
                                // reservation adds enAttente.
                                lstStatut.Add(Statut.enAttente);
                                return lstStatut;
                            }
                            else if (priorite == 0 && statut.ReserveUlterieure)
                            {
                                lstStatut.Add(Statut.reserveUlterieure);
                                return lstStatut;
                            }
                            else if (priorite > 0 && priorite < QteVendue)
                            {
                                // Partly reserved, e.g. priorite 3 against 5 sold.
                                lstStatut.Add(Transaction.Detail.Statut.Preserve);
                                return lstStatut;
                            }
                            else
                            {
                                // Fully reserved: one code per bucket holding a positive quantity,
                                // so inventory plus transfer reservations give both reserveEnInv
                                // and reserveEnTrans.
                                if (statut.PrioriteEnInv != null && statut.PrioriteEnInv > 0)
                                    lstStatut.Add(Transaction.Detail.Statut.reserveEnInv);

                                if (statut.PrioriteEnComm != null && statut.PrioriteEnComm > 0)
                                    lstStatut.Add(Transaction.Detail.Statut.reserveEnComm);

                                if (statut.PrioriteEnTrans != null && statut.PrioriteEnTrans > 0)
                                    lstStatut.Add(Transaction.Detail.Statut.reserveEnTrans);

                                if (priorite == 0 && statut.ReserveUlterieure)
                                    lstStatut.Add(Transaction.Detail.Statut.reserveUlterieure);
                                else if (statut.AucunePriorite != null && statut.AucunePriorite > 0)
                                    lstStatut.Add(Transaction.Detail.Statut.enAttente);

                                return lstStatut;
                            }
                        }
                    }
                }
                else if (IdStock == null && QteVendue > 0)
                {
                    // Lines without stock but with a positive sale use the snapshot only for
                    // invoicing and manufacturing; no shipping, order or reservation rules apply.
                    GetDatabase.StructStatut statut = GetStatutMobile(retourBloque, lstCats, database, address);

                    if (statut.EnAttenteFacturation)
                    {
                        lstStatut.Add(Transaction.Detail.Statut.attenteFacturation);
                        return lstStatut;
                    }

                    // Unlike the stock branch, all three flags are copied before any manufacturing
                    // return.
                    this.FabricationTerminee = statut.FabricationTerminee;
                    this.DoitEtreFabriquer = statut.DoitEtreFabriquer;
                    this.DoitSpecifierOptionSupplementaire = statut.DoitSpecifierOptionSupp;

                    if (statut.FabricationTerminee)
                        this.AfficherStatutFabricationTermine = true;

                    if (statut.FabricationEnApprobation && !statut.FabricationTerminee)
                    {
                        lstStatut.Add(Transaction.Detail.Statut.enAttenteApprobationFabrication);
                        return lstStatut;
                    }

                    if (statut.EnFabrication && !statut.FabricationTerminee)
                    {
                        lstStatut.Add(Transaction.Detail.Statut.enfabrication);
                        return lstStatut;
                    }
                }

                // Stock lines never pass this test here, since those with a positive sale returned
                // above; only stockless lines not yet settled are checked.
                if (QteVendue > 0)
                {
                    // EnvoyerAuCommande is tried first, so at most one of the two codes is added.
                    Transaction.Detail.Statut? EnvoyerCommande = EnvoyerAuCommande(database, address);

                    if (EnvoyerCommande != null)
                        lstStatut.Add(EnvoyerCommande.Value);
                    else if (EstEnReserveUlterieure(database, address))
                        lstStatut.Add(Transaction.Detail.Statut.reserveUlterieure);
                }

                // A line matching no rule, such as a stockless line with a null sale, ends as
                // enAttente.
                if (lstStatut.Count > 0)
                    return lstStatut;
                else
                {
                    lstStatut.Add(Transaction.Detail.Statut.enAttente);
                    return lstStatut;
                }
            }
        }
    }
}
