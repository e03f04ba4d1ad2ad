/*
 * Works out the list of statuses that a transaction detail line shows on mobile, and manages the
 * line's pending "to order" rows in transactions_commande_detail. DeterminerStatutMobile picks a
 * branch from the invoice id, the sold quantity, the stock id and the category. Most branches read
 * one StructStatut from ResoudreStatutMobile and turn its quantities and flags into one or more
 * Statut values; the first value is the main status and later ones add supply detail. The other
 * methods read, flag or delete the line's to-order rows, either on their own Connexion or on a
 * command the caller passes in. The file also builds a delivery grid row and sums what has been
 * paid for the line's installation.
 */
using Interfaces;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static RENSATIX.Entites.Transaction.Detail;
using static RENSATIX.Entites.Transaction.Facture;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            /// <summary>
            /// The branches are tested in order, and the first one that matches decides the result.
            /// A line with an invoice is settled before anything is read from the database. For
            /// lines with a stock id, the category, billing, shipping, ordering, transfer,
            /// fabrication and reservation data are checked in that order, and most steps return
            /// early. This method also writes FabricationTerminee, DoitEtreFabriquer,
            /// DoitSpecifierOptionSupplementaire and AfficherStatutFabricationTermine on the line
            /// as a side effect.
            /// </summary>
            public List<Statut> DeterminerStatutMobile(MySqlCommand commande, bool retourBloque, List<Categories> lstCats, List<TypeEntite> lstStatutIns, Parametre param, GetDatabase.StructStatut? statutBatch = null)
            {
                List<Transaction.Detail.Statut> statuts = new List<Statut>();
                //
                // Preparer la logique variable 
                //
                if (IdFacture > 0 && IdFacture != null)
                {
                    // On an invoiced line, a negative sold quantity means a credit. A null
                    // quantity fails the comparison, so it counts as invoiced.
                    if (QteVendue < 0)
                        statuts.Add(Statut.crediter);
                    else
                        statuts.Add(Statut.facture);
                }
                else if (QteVendue is { } quantiteVendue && quantiteVendue < 0 && IdProduit is { } produitId && produitId == param.IdProduitAjustementRetourMarchandise && Prix == null)
                {
                    // A negative line on the return-adjustment product with no price is taken as a
                    // return, without querying anything.
                    statuts.Add(Statut.retourne);
                }
                else if (IdStock != null)
                {
                    // The branches below all read this single structure. statutBatch is passed
                    // along so the resolver can use data the caller already has.
                    GetDatabase.StructStatut strut = ResoudreStatutMobile(commande, retourBloque, lstCats, statutBatch);
                    if (Categorie == null)
                    {
                        // Without a category, only return information matters: a returned
                        // quantity, or a negative shipped or sold quantity.
                        if ((strut.QteRetourne != null && strut.QteRetourne > 0) || (QteExpedie < 0 || QteVendue < 0))
                            statuts.Add(Statut.retourne);
                        else
                            statuts.Add(Statut.aucuneIncidenceEnInventaire);

                        return statuts;
                    }
                    else if (strut.EnAttenteFacturation)
                    {
                        // Waiting for billing overrides every quantity check below.
                        statuts.Add(Statut.attenteFacturation);
                        return statuts;
                    }
                    else if (strut.QteFacturerMultiTransaction != null && strut.QteFacturerMultiTransaction != 0)
                    {
                        // By quantity, the line is fully invoiced only when the billed quantity
                        // equals the sold quantity. For example, 3 billed of 5 sold gives
                        // pFacturer.
                        if (strut.ModeFacturation.Value == TypeDeFacture.multiFacturationParQuantite)
                        {
                            if (strut.QteFacturerMultiTransaction == QteVendue)
                                statuts.Add(Statut.facture);
                            else
                                statuts.Add(Statut.pFacturer);
                        }
                        else if(strut.ModeFacturation.Value == TypeDeFacture.multiFacturationParPourcentage)
                        {
                            // By percentage, the value is read as a percent. For example, 60 gives
                            // pFacturer, and 100 or more gives facture.
                            if (strut.QteFacturerMultiTransaction.Value >= 100)
                                statuts.Add(Statut.facture);
                            else
                                statuts.Add(Statut.pFacturer);
                        }

                        return statuts;
                    }
                    else if (!(Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable || Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee || Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) ||
                            (Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable && Categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable))
                    {
                        // For example, 5 shipped of 5 sold gives blEmis, 3 shipped of 5 gives
                        // blPEmisIns, and nothing shipped falls through to the installation check.
                        if ((QteExpedie != null && QteExpedie > 0) && (QteExpedie >= QteVendue))
                            statuts.Add(Statut.blEmis);
                        else if (QteExpedie != null && QteExpedie > 0)
                            statuts.Add(Statut.blPEmisIns);
                        else if (InstallationDetaille)
                            statuts.Add(Statut.installationDetaille);
                        else
                            statuts.Add(Statut.aucuneIncidenceEnInventaire);
                        return statuts;
                    }
                    else if (strut.QteRetourne > 0 || QteExpedie < 0)
                    {
                        // A returned quantity or a negative shipment wins over the ordering and
                        // reservation statuses below.
                        statuts.Add(Statut.retourne);
                        return statuts;
                    }
                    else if (QteVendue is { } quantiteVendue2 && quantiteVendue2 > 0)
                    {
                        // Adds the four reservation buckets, with null counted as 0. For example,
                        // 2 in inventory plus 3 on order gives 5, which fully covers a sale of 5.
                        decimal priorites = (strut.PrioriteEnInv.HasValue ? strut.PrioriteEnInv.Value : 0) + (strut.PrioriteEnComm.HasValue ? strut.PrioriteEnComm.Value : 0) + (strut.PrioriteEnTrans.HasValue ? strut.PrioriteEnTrans.Value : 0) + (strut.AucunePriorite.HasValue ? strut.AucunePriorite.Value : 0);
                        // This is set before the shipped branch, because that branch returns
                        // before the later assignment.
                        FabricationTerminee = strut.FabricationTerminee;
                        if (QteExpedie > 0)
                        {
                            // Maps the sold, prepared, shipped and completed quantities to a
                            // TypeEntite taken from lstStatutIns. Its Numero picks the status, and
                            // any Numero not listed falls back to comparing shipped with sold.
                            TypeEntite typeEntiteTraite = LivraisonsLocalisation.Traite.DeterminerStatutMobile(QteVendue ?? 0, strut.QtePrepare ?? 0, strut.QteExpedie ?? 0, strut.QteComplete ?? 0, lstStatutIns);
                            if (typeEntiteTraite.Numero == 10)
                                statuts.Add(Statut.pComplete);
                            else if (typeEntiteTraite.Numero == 9)
                                statuts.Add(Statut.complete);
                            else if (typeEntiteTraite.Numero == 8)
                                statuts.Add(Statut.pPretAPartir);
                            else if (typeEntiteTraite.Numero == 7)
                                statuts.Add(Statut.Pexpedie);
                            else if (typeEntiteTraite.Numero == 4)
                                statuts.Add(Statut.expedie);
                            else if (typeEntiteTraite.Numero == 3)
                                statuts.Add(Statut.pretAPartir);
                            else
                            {
                                if (QteExpedie < QteVendue)
                                    statuts.Add(Statut.blPEmis);
                                else
                                    statuts.Add(Statut.blEmis);
                            }


                            // When a partial shipment ignores the reserve, a second status says
                            // where the rest could come from. For example, with 10 sold and 4
                            // shipped, 6 remain: 3 in inventory gives pEnInventaire, and 6 or more
                            // gives enInventaire.
                            if ((statuts[0] == Statut.blPEmis || statuts[0] == Statut.Pexpedie && QteExpedie < QteVendue) && strut.IgnorerReserve != null && strut.IgnorerReserve == true)
                            {
                                if (strut.QteEnInv != null && strut.QteEnInv > 0 && strut.QteEnInv < QteVendue - (QteExpedie ?? 0))
                                    statuts.Add(Statut.pEnInventaire);
                                else if (strut.QteEnInv != null && strut.QteEnInv > 0 && strut.QteEnInv >= QteVendue - (QteExpedie ?? 0))
                                    statuts.Add(Statut.enInventaire);
                                else if (strut.QteEnComm != null && strut.QteEnComm > 0 && strut.QteEnComm < QteVendue - (QteExpedie ?? 0))
                                    statuts.Add(Statut.pEnCommande);
                                else if (strut.QteEnComm != null && strut.QteEnComm > 0 && strut.QteEnComm >= QteVendue - (QteExpedie ?? 0))
                                    statuts.Add(Statut.enCommande);
                                else
                                    statuts.Add(Statut.enRupture);
                            }

                            return statuts;
                        }
                        else if (!(priorites <= 0 && Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee) || Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            // Supplier order statuses apply only when the reserve is not ignored
                            // and a positive quantity was ordered.
                            if ((strut.IgnorerReserve == null || (strut.IgnorerReserve != null && strut.IgnorerReserve != true)) && strut.QteCommande is { } quantiteCommande && quantiteCommande > 0)
                            {
                                // A final reception with nothing received means the order was
                                // cancelled. Otherwise, a final reception counts as received
                                // whatever the quantity.
                                if (strut.ReceptionFinale == true && strut.QteCommandeRecu != null && strut.QteCommandeRecu <= 0)
                                    statuts.Add(Statut.commandeAnnule);
                                else if (strut.ReceptionFinale == true)
                                    statuts.Add(Statut.recu);
                                else if (strut.QteCommandeRecu > 0 && strut.QteCommandeRecu < strut.QteCommande.Value)
                                {
                                    // On a partial receipt, the line reads pRecu only if part of
                                    // it is reserved in inventory.
                                    if (strut.PrioriteEnInv == null || strut.PrioriteEnInv <= 0)
                                        statuts.Add(Statut.commande);
                                    else
                                        statuts.Add(Statut.pRecu);
                                }
                                else if (strut.QteCommandeRecu >= strut.QteCommande)
                                    statuts.Add(Statut.recu);
                                else if (strut.TypeCommande == DetailCommande.Type.avisera)
                                    statuts.Add(Statut.avisera);
                                else if (strut.TypeCommande == DetailCommande.Type.backorder)
                                    statuts.Add(Statut.backorder);
                                else
                                    statuts.Add(Statut.commande);

                            }
                        }

                        // The transfer status is added on its own, so a line can carry both an
                        // order status and a transfer status.
                        if (strut.QteTransfert is { } quantiteTransfer && (strut.IgnorerReserve == null || (strut.IgnorerReserve != null && strut.IgnorerReserve != true)) && quantiteTransfer > 0)
                        {
                            if (strut.QteTransfertRecu > 0 && strut.QteTransfertRecu < strut.QteTransfert)
                                statuts.Add(Statut.transfertPRecu);
                            else if (strut.TransfertFinale == true)
                                statuts.Add(Statut.transfertRecu);
                            else if (strut.QteTransfertRecu != null && strut.QteTransfertRecu >= quantiteTransfer)
                                statuts.Add(Statut.transfertRecu);
                            else
                                statuts.Add(Statut.transfertEnCours);
                        }

                        // A pending to-order status, or a to-transfer flag, ends the evaluation
                        // before the fabrication and reservation statuses are added.
                        if (strut.StatutEnvoieAuCommande != null)
                            statuts.Add(strut.StatutEnvoieAuCommande.Value);

                        if (strut.ATransferer != null && strut.ATransferer == true)
                            statuts.Add(Statut.aTransferer);

                        if (strut.StatutEnvoieAuCommande != null || strut.ATransferer == true)
                            return statuts;

                        // These flags are copied onto the line so callers can read them after the
                        // call. AfficherStatutFabricationTermine is only ever set to true here,
                        // never reset.
                        FabricationTerminee = strut.FabricationTerminee;
                        DoitEtreFabriquer = strut.DoitEtreFabriquer;
                        DoitSpecifierOptionSupplementaire = strut.DoitSpecifierOptionSupp;

                        if (strut.FabricationTerminee)
                            AfficherStatutFabricationTermine = true;

                        // The approval and in-fabrication statuses apply only while fabrication is
                        // not finished.
                        if (strut.FabricationEnApprobation && !strut.FabricationTerminee)
                        {
                            statuts.Add(Statut.enAttenteApprobationFabrication);
                            return statuts;
                        }
                        else if (strut.EnFabrication && !strut.FabricationTerminee)
                        {
                            statuts.Add(Statut.enfabrication);
                            return statuts;
                        }
                        else if (strut.IgnorerReserve != null && strut.IgnorerReserve == true)
                        {
                            // With the reserve ignored, this compares inventory and then order
                            // quantities with what remains to ship. For example, 8 sold with none
                            // shipped and 5 in inventory gives pEnInventaire.
                            if (strut.QteEnInv != null && strut.QteEnInv > 0 && strut.QteEnInv < QteVendue - (QteExpedie ?? 0))
                                statuts.Add(Statut.pEnInventaire);
                            else if (strut.QteEnInv != null && strut.QteEnInv > 0 && strut.QteEnInv >= QteVendue - (QteExpedie ?? 0))
                                statuts.Add(Statut.enInventaire);
                            else if (strut.QteEnComm != null && strut.QteEnComm > 0 && strut.QteEnComm < QteVendue - (QteExpedie ?? 0))
                                statuts.Add(Statut.pEnCommande);
                            else if (strut.QteEnComm != null && strut.QteEnComm > 0 && strut.QteEnComm >= QteVendue - (QteExpedie ?? 0))
                                statuts.Add(Statut.enCommande);
                            else
                                statuts.Add(Statut.enRupture);

                            return statuts;
                        }
                        else if (statuts.Count(s => s == Statut.aCommander) > 0 && priorites == 0)
                            return statuts;
                        else if (statuts.Count(s => s == Statut.transfertRecu) > 0 && strut.PrioriteEnComm == null && strut.PrioriteEnTrans == null)
                            return statuts;
                        else if (statuts.Count(s => s == Statut.transfertEnCours) > 0 && strut.PrioriteEnInv == null && strut.PrioriteEnComm == null)
                            return statuts;
                        else if (statuts.Count(s => s == Statut.commande || s == Statut.avisera || s == Statut.backorder) > 0 && strut.PrioriteEnInv == null && strut.PrioriteEnTrans == null)
                            return statuts;
                        else if (statuts.Count(s => s == Statut.recu) > 0 && strut.PrioriteEnComm == null && strut.PrioriteEnTrans == null)
                            return statuts;
                        else if (statuts.Count(s => s == Statut.pRecu) > 0 && strut.PrioriteEnTrans == null)
                            return statuts;
                        else if (priorites == 0 && strut.ReserveUlterieure != true)
                        {
                            // Nothing is reserved: the line waits, unless a later reservation is
                            // flagged.
                            statuts.Add(Statut.enAttente);
                            return statuts;
                        }
                        else if (priorites == 0 && strut.ReserveUlterieure == true)
                        {
                            statuts.Add(Statut.reserveUlterieure);
                            return statuts;
                        }
                        else if (priorites > 0 && priorites < QteVendue)
                        {
                            // Partial reservation. For example, 2 reserved of 5 sold gives
                            // Preserve.
                            statuts.Add(Statut.Preserve);
                            return statuts;
                        }

                        // Full reservation adds one status per bucket that holds a quantity. For
                        // example, 3 in inventory and 2 in transit give both reserveEnInv and
                        // reserveEnTrans.
                        if (strut.PrioriteEnInv != null && strut.PrioriteEnInv > 0)
                            statuts.Add(Statut.reserveEnInv);
                        if (strut.PrioriteEnComm != null && strut.PrioriteEnComm > 0)
                            statuts.Add(Statut.reserveEnComm);
                        if (strut.PrioriteEnTrans != null && strut.PrioriteEnTrans > 0)
                            statuts.Add(Statut.reserveEnTrans);

                        // A later reservation takes precedence over an unprioritised quantity.
                        if (priorites == 0 && strut.ReserveUlterieure == true)
                            statuts.Add(Statut.reserveUlterieure);
                        else if (strut.AucunePriorite != null && strut.AucunePriorite > 0)
                            statuts.Add(Statut.enAttente);

                        return statuts;
                    }
                }
                else if (IdStock == null && QteVendue != null && QteVendue > 0)
                {
                    // Lines with no stock id but a positive sold quantity use the same resolver,
                    // but skip the category, shipping and reservation checks.
                    GetDatabase.StructStatut strut = ResoudreStatutMobile(commande, retourBloque, lstCats, statutBatch);
                    if (strut.EnAttenteFacturation)
                    {
                        statuts.Add(Statut.attenteFacturation);
                        return statuts;
                    }

                    // Unlike the stock branch, FabricationTerminee is not copied onto the line
                    // here.
                    DoitEtreFabriquer = strut.DoitEtreFabriquer;
                    DoitSpecifierOptionSupplementaire = strut.DoitSpecifierOptionSupp;

                    if (strut.FabricationTerminee)
                        AfficherStatutFabricationTermine = true;

                    if (strut.FabricationEnApprobation && !strut.FabricationTerminee)
                    {
                        statuts.Add(Statut.enAttenteApprobationFabrication);
                        return statuts;
                    }
                    else if (strut.EnFabrication && !strut.FabricationTerminee)
                    {
                        statuts.Add(Statut.enfabrication);
                        return statuts;
                    }

                    if (QteVendue != null && QteVendue > 0)
                    {
                        // A pending to-order status takes precedence over a later reservation.
                        if (strut.StatutEnvoieAuCommande != null)
                            statuts.Add(strut.StatutEnvoieAuCommande.Value);
                        else if (strut.ReserveUlterieure)
                            statuts.Add(Statut.reserveUlterieure);
                    }

                    if (statuts.Count > 0)
                        return statuts;

                    // When nothing else applied, the line waits.
                    statuts.Add(Statut.enAttente);
                    return statuts;
                }
                else if (QteVendue != null && QteVendue > 0)
                {
                    // Reads the pending to-order status on the caller's command rather than
                    // through the resolver.
                    Statut? statutsPro = EnvoyerAuCommande2(commande);
                    if (statutsPro != null)
                        statuts.Add(statutsPro.Value);
                    else if (EstEnReserveUlterieure(commande))
                        statuts.Add(Statut.reserveUlterieure);
                }

                // Fallback for branches that added nothing, so the caller gets enAttente instead
                // of an empty list.
                if (statuts.Count > 0)
                    return statuts;
                else
                {
                    statuts.Add(Statut.enAttente);
                    return statuts;
                }
            }
            /// <summary>
            /// Opens its own Connexion, optionally on another database or address. It returns the
            /// status of the first untreated (traite = 0) to-order row of the line, or null when
            /// there is none.
            /// </summary>
            public Statut? EnvoyerAuCommande(string? database = null, string? address = null)
            {
                using (Connexion connexion = new Connexion(database: database, address: address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "select aComm.statut from transactions_commande_detail as aComm where aComm.idlignetransaction = @idLigneTransac and aComm.traite = 0;";

                    commande.Connection.Open();
                    Statut? statut = null;
                    MySqlDataReader dr = commande.ExecuteReader();

                    // The status is stored as a small integer and cast straight to Statut.
                    if (dr.Read())
                        statut = (Statut?)dr.GetInt16(0);

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return statut;
                }
            }
            /// <summary>
            /// Runs the same query as EnvoyerAuCommande on the caller's command, whose connection
            /// must already be open, because this method neither opens nor closes it.
            /// </summary>
            public Statut? EnvoyerAuCommande2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.CommandText = "select aComm.statut from transactions_commande_detail as aComm where aComm.idlignetransaction = @idLigneTransac and aComm.traite = 0;";

                Statut? statut = null;
                MySqlDataReader dr = commande.ExecuteReader();

                if (dr.Read())
                    statut = (Statut?)dr.GetInt16(0);

                // Disposing the reader frees the connection, since MySqlConnector allows only one
                // open reader per connection and the caller's command is used again.
                dr.Dispose();
                // Clearing the parameters prevents a duplicate @idLigneTransac the next time the
                // shared command is used.
                commande.Parameters.Clear();

                return statut;
            }
            /// <summary>
            /// Deletes every to-order row of this line, then removes any to-order header left
            /// without details.
            /// </summary>
            public void DeleteACommander()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    // Both statements run in order in one command. The second counts details per
                    // header, so it sees the deletions of the first, and it purges empty headers
                    // of any line, not only this one.
                    commande.CommandText = "delete from transactions_commande_detail where idlignetransaction = @idLigneTransac;" +
                                    "delete acomm from transactions_commande as acomm where (select count(dtl.idtransactions_commande) from transactions_commande_detail as dtl where dtl.idtransactions_commande = acomm.idtransactions_commande) = 0;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets traite to 0 or 1 on all the line's to-order rows. Rows set to 1 are no longer
            /// returned by EnvoyerAuCommande or EnvoyerAuCommande2.
            /// </summary>
            public void TraiterACommander(bool traite)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt16(traite);
                    commande.CommandText = "update transactions_commande_detail set traite = @traite where idlignetransaction = @idLigneTransac;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same update on the caller's command. The connection must already be open, and the
            /// parameters are cleared for the next use.
            /// </summary>
            public void TraiterACommander2(MySqlCommand commande, bool traite)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt16(traite);
                commande.CommandText = "update transactions_commande_detail set traite = @traite where idlignetransaction = @idLigneTransac;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Builds the header row that the delivery grid shows for this line.
            /// </summary>
            public VirtualMode.VmLivraison ToVmLivraison()
            {
                string code = string.Empty;
                // The unit code comes from the shared measures list, and stays empty when
                // IdUniteMesure has no match.
                var mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == IdUniteMesure);
                if (mesure != null)
                    code = mesure.Code;

                // The quantity still to deliver, with nulls counted as 0. For example, 10 sold and
                // 4 shipped gives 6.
                decimal? qteABonifier = (QteVendue ?? 0) - (QteExpedie ?? 0); 

                var vmlivraison = new VirtualMode.VmLivraison(IdLigneTransaction, 0, Ligne.ToString(), ProduitStock, Description, string.Empty, QteVendue, 0, qteABonifier, string.Empty, string.Empty, Note, new DateTime(), 0, VirtualMode.VmLivraison.TypeLigne.entete, Piece, IdFournisseur ?? 0, code, VirtualMode.VmLivraison.Detaille.aucuneVentilation, IdTransactionEnsemble?? 0);

                vmlivraison.Prix = Prix ?? 0;
                // The discount is stored as a percent and converted to a fraction. For example, 15
                // becomes 0.15.
                vmlivraison.Escompte = (Escompte ?? 0) / 100;
                return vmlivraison;
            }


            /// <summary>
            /// Sums montant_paye over the supplier invoice detail rows linked to this line, on its
            /// own Connexion.
            /// </summary>
            public decimal GetMontantInstallationPaye(string? database = null, string? address = null)
            {
                using (Connexion connexion = new Connexion(database: database, address: address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "select sum(montant_paye) from fournisseur_s_facture_detail where idtransaction_detail = @idLigneTransac;";

                    commande.Connection.Open();
                    MySqlDataReader dr = commande.ExecuteReader();

                    decimal montantPaye = 0;
                    // SUM returns NULL when no rows match, so the IsDBNull check leaves the result
                    // at 0.
                    if (dr.Read() && !dr.IsDBNull(0))
                        montantPaye = dr.GetDecimal(0);

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return montantPaye;
                }
            }
        }
    }
}
