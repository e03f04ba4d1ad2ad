/*
 * Saves a new sold quantity on one transaction line and carries the change into everything that
 * depends on it. For a sales order (bonDeVente), it re-plans or deletes the line's stock
 * reservation priorities. For an invoice or direct invoice, it finds or creates the invoice, moves
 * stock between pick locations, frees reservations the stock can no longer cover, and recomputes
 * the invoice totals and the client accounting entry. It then updates the line's reserve-branch
 * record, installation details and manufacturing processes. Last, it writes audit and daily-value
 * records and a notification when the quantity differs from the old one. The old quantity is
 * captured before the line is overwritten, and every later difference is measured from it.
 */
using ControlesRensatix;
using Dapper;
using DevExpress.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Preview;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Commands.Internal;
using DevExpress.XtraScheduler.Forms.Internal;
using Google.Apis.Storage.v1;
using Google.Cloud.Storage.V1;
using Interfaces;
using Microsoft.Identity.Client;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using MimeKit;
using MySqlConnector;
using MySqlConnector.Logging;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.CheckBoxView;
using Qios.DevSuite.Components.ComboBox;
using Qios.DevSuite.Components.ComboBoxEditor;
using Qios.DevSuite.Components.Docking;
using Qios.DevSuite.Components.NavigationBar;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components.TextBox;
using Qios.DevSuite.Components.TextBoxEditor;
using Qios.DevSuite.Components.ToolStrip;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// dtl is changed in place and persisted step by step; stck may be null, which skips the
        /// reservation work in the sales order branch. tauxChange is only used when a new invoice
        /// is created here, for its first client accounting entry. The method also relies on the
        /// form's state: typeEnCours, transactionEnCours, cmbSuccursaleSelectionnee,
        /// QteReserveParSucc, lstInstallationDetaille and lstProcedes.
        /// </summary>
        private void EnregistrerQteVendueDetail(RENSATIX.Entites.Transaction.Detail dtl, decimal nouvelleQteVendue, RENSATIX.Entites.Produit produit, RENSATIX.Entites.Stock stck, RENSATIX.Entites.Categories categorie, decimal? tauxChange, int autorisePar)
        {
            // Reset at the start, so the loop after QteAprioriserPourDetailExistant only sees
            // entries that were set after this point of the call.
            QteReserveParSucc = null;

            // Previous quantity, kept before dtl.QteVendue is overwritten; stock deltas, audit
            // values and notifications below are all computed against it.
            decimal? value = dtl.QteVendue;

            // Stock and product ids taken up front; the fallback branch for sales orders deletes
            // the priority with this idStock.
            int? idStock = dtl.IdStock;
            int? idProduit = dtl.IdProduit;

            dtl.QteVendue = nouvelleQteVendue;

            // ignorerReserve stays false throughout this method, so each !ignorerReserve test
            // below depends only on its other terms.
            bool ignorerReserve = false;
            int casDeFigure = 0;
            // The new quantity is assigned and saved before any reservation or invoice step, so
            // those steps read nouvelleQteVendue from dtl while value keeps the previous one.
            dtl.UpdateQteVendue();

            if(RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                Methodes.TraiterDemandeModificationAnnulation(true, false, dtl.IdLigneTransaction, null, null, null);

            // Set only in the invoice branch below; the invoice totals and notifications there use
            // it.
            RENSATIX.Entites.Transaction.Facture facture = null;

            decimal? qte;
            // Reservation path for sales orders: a product must be given, the product must not
            // ignore reserves, and the category must manage inventory.
            if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente && produit != null && !produit.IgnorerReserve && categorie.AucuneIncidenceEnInv != RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                bool doitReserver;
                // A reservation is rebuilt only when there is a stock record, the category has a
                // reservation mode, and the new quantity is positive. For example, a new quantity
                // of 0 or null sets doitReserver to false.
                if (stck != null && categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable)
                {

                    qte = dtl.QteVendue;
                    doitReserver = (qte.GetValueOrDefault() > 0M && qte != null); ;
                }
                else
                    doitReserver = false;
                if (doitReserver)
                {

                    // Inventory for this stock in the branch picked in the combo; it is passed
                    // with the old quantity (value) so the existing line's priority can be planned
                    // again.
                    RENSATIX.Entites.GetDatabase.StructInventaire inv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtl.IdStock.Value, (int)cmbSuccursaleSelectionnee.SelectedValue, true);
                    Methodes.QteAprioriserPourDetailExistant(inv, dtl, stck, categorie, stck.id, value, (int)cmbSuccursaleSelectionnee.SelectedValue, transactionEnCours.IdSuccursale);

                    // Each entry maps a branch id to a quantity; each one gets its own inventory
                    // lookup and a new-detail priority in that branch.
                    if (QteReserveParSucc != null && QteReserveParSucc.Count > 0)
                        foreach (KeyValuePair<int, decimal> keyValuePair in QteReserveParSucc)
                        {
                            RENSATIX.Entites.GetDatabase.StructInventaire invSucc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtl.IdStock.Value, keyValuePair.Key, true);
                            Methodes.QteAPrioriserPourNouveauDetail(invSucc, dtl, categorie, keyValuePair.Key, keyValuePair.Value, transactionEnCours.IdSuccursale);
                        }
                }
                else if (stck != null)
                {

                    qte = dtl.QteVendue;
                    // The null-or-not-positive test reaches this point. For a category without a
                    // reservation mode and a new quantity of 0 or null, the stock is detached from
                    // the line and its priority deleted. For a category with a reservation mode,
                    // only the priority is deleted. A positive quantity in a category without a
                    // reservation mode takes neither path.
                    if ((qte.HasValue ? (qte.GetValueOrDefault() <= 0M ? 1 : 0) : 1) != 0 && categorie.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && !ignorerReserve)
                    {
                        dtl.RemoveStock();
                        dtl.DeletePriorite(stck.id, transactionEnCours.IdSuccursale);
                    }
                    else if (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable && !ignorerReserve)
                        dtl.DeletePriorite(stck.id, transactionEnCours.IdSuccursale);
                }
            }
            else if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente && idProduit.HasValue && idStock.HasValue)
                dtl.DeletePriorite(idStock.Value, transactionEnCours.IdSuccursale);

            else if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte || typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.facture)
            {
                // GestionDeLaComptabilite is read twice below; when it is acomba, client
                // accounting entries are neither generated nor modified.
                RENSATIX.Entites.Parametre param = new Parametre();

                RENSATIX.Entites.Parametre.Comptabilite paramComptabilite = new Parametre.Comptabilite();

                // The transaction has at most one invoice looked up here; the first quantity
                // change on an invoice-type transaction creates it.
                facture = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParIdTransaction(transactionEnCours.IdTransaction);
                if (facture == null)
                {
                    // The invoice date is taken from the date picker when its text is not blank
                    // and its date is not DateTime(1,1,1); otherwise the current time is used.
                    // Amounts start at zero with type globale, and the real totals are written
                    // further down.
                    facture = new RENSATIX.Entites.Transaction.Facture(0, transactionEnCours.IdTransaction, transactionEnCours.StrFacture, string.Empty, !string.IsNullOrWhiteSpace(dtpDateTransac.txtDate.Text) && dtpDateTransac.Date != new DateTime(1, 1, 1) ? dtpDateTransac.Date : DateTime.Now, 0.0M, 0.0M, 0.0M, string.Empty, string.Empty, null, RENSATIX.Entites.Transaction.Facture.TypeDeFacture.globale, null, null, 0);
                    facture.Insert();

                    if (param.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.acomba)
                        MethodesComptabilite.GenererInscriptionClient(transactionEnCours, facture, tauxChange);

                    // Reloads the invoice combo so the newly inserted invoice appears.
                    ChargerCmbFacture();
                }
                // Links the line to the invoice before the totals are computed, so
                // GetLstDetailParFacture below includes this line.
                dtl.UpdateFacture(facture.IdFacture);

                if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte)
                {
                    // On a direct invoice, the shipped quantity always follows the sold quantity.
                    dtl.QteExpedie = dtl.QteVendue;
                    dtl.UpdateExpedie();
                }

                // Stock moves only for categories with a reservation mode or marked
                // nonGestionInventaire; other categories skip straight to the totals.
                if (categorie != null && (categorie.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                {

                    // diminution is old minus new, augmentation is new minus old. Example: old 5, new 8 gives
                    // diminution = -3 and augmentation = 3. dtl.QteVendue.Value throws if the new quantity is
                    // null.
                    decimal ancienneQte = value.HasValue ? value.Value : 0M;
                    qte = dtl.QteVendue;
                    decimal diminution = ancienneQte - qte.Value;

                    decimal augmentation = diminution * -1M;

                    // A decrease (or no change) on a line that had no positive quantity before
                    // moves diminution straight into stock at location 0, with a movement recorded on
                    // the branch's return location.
                    if (augmentation <= 0 && (value.HasValue ? value.Value : 0) <= 0)
                    {
                        // With no stock id on the line, nothing is moved in this case.
                        if (dtl.IdStock.HasValue)
                        {
                            RENSATIX.Entites.Stock.ModifierQuantite(dtl.IdStock.Value, 0, Auth.IdSuccursale, diminution);
                            new RENSATIX.Entites.MouvementInv(dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty, Convert.ToDouble(diminution), RENSATIX.Entites.MouvementInv.Provenance.facture, RENSATIX.Entites.MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(Auth.IdSuccursale));
                        }
                    }
                    else
                    {
                        // Reached when the quantity changes and either the quantity rose or the
                        // old quantity was positive. All existing picks for the line are first put
                        // back on their locations. The new quantity is then taken from the
                        // selected locations, or from the single location that has stock.
                        if (augmentation != 0M)
                        {
                            foreach (RENSATIX.Entites.Transaction.Cueillette cueillette in RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCueillette.GetLstCueillette(dtl.IdLigneTransaction))
                            {
                                RENSATIX.Entites.Localisation localisation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(cueillette.IdLocalisation);

                                // Adds the pick quantity back to the location's stock row, or
                                // creates the row when the stock has none at that location. Each
                                // pick is then deleted and logged as a positive movement.
                                RENSATIX.Entites.LocalisationStock localisation1 = RENSATIX.Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock(cueillette.IdLocalisation, dtl.IdStock.Value);

                                if (localisation1 != null)
                                {
                                    localisation1.quantite += cueillette.Quantite;
                                }
                                else
                                {
                                    localisation1 = new RENSATIX.Entites.LocalisationStock(dtl.IdStock.Value, cueillette.IdLocalisation, cueillette.Quantite);
                                }

                                RENSATIX.Entites.LocalisationStock.Enregistrer(localisation1, localisation.IdSuccursale);

                                cueillette.Delete();

                                new RENSATIX.Entites.MouvementInv(dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty, Convert.ToDouble(cueillette.Quantite), RENSATIX.Entites.MouvementInv.Provenance.facture, RENSATIX.Entites.MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, cueillette.IdLocalisation);

                            }
                            // Locations the user chose in frmSelectionnerLocalisation take
                            // priority over the automatic choice below.
                            if (dtl.lstLocSelectionne != null)
                            {
                                foreach (frmSelectionnerLocalisation.Selection selection in dtl.lstLocSelectionne)
                                {
                                    // Each selection is removed from stock at its location and
                                    // merged into the line's pick there. Because a pick whose
                                    // total reaches 0 is deleted, a selection can carry a negative
                                    // quantity that cancels an existing pick.
                                    RENSATIX.Entites.Stock.ModifierQuantite(dtl.IdStock.Value, selection.IdLocalisation, Auth.IdSuccursale, -selection.Quantite);

                                    RENSATIX.Entites.Transaction.Cueillette cueillette = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCueillette.GetCueillette(dtl.IdLigneTransaction, selection.IdLocalisation);
                                    if (cueillette != null)
                                    {
                                        cueillette.Quantite += selection.Quantite;
                                        if (cueillette.Quantite == 0)
                                            cueillette.Delete();
                                        else
                                            cueillette.Update();

                                    }
                                    else
                                    {
                                        cueillette = new RENSATIX.Entites.Transaction.Cueillette(dtl.IdLigneTransaction, selection.IdLocalisation);
                                        cueillette.Quantite = selection.Quantite;
                                        cueillette.Insert();
                                    }

                                    new RENSATIX.Entites.MouvementInv(dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty, (Convert.ToDouble(selection.Quantite) * -1), RENSATIX.Entites.MouvementInv.Provenance.facture, RENSATIX.Entites.MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, selection.IdLocalisation);
                                }
                            }
                            else
                            {
                                // Without a manual selection, the automatic pick only happens when
                                // the old quantity was positive.
                                qte = value;
                                if (qte.GetValueOrDefault() > 0M && qte != null)
                                {
                                    // Only locations in the current branch with positive stock are
                                    // counted; the new quantity is picked automatically only when
                                    // exactly one such location exists. With two or more, no stock
                                    // is moved here.
                                    List<RENSATIX.Entites.LocalisationStock> lstLoc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansType(dtl.IdStock.Value, Auth.IdSuccursale, false).FindAll((RENSATIX.Entites.LocalisationStock q) => q.quantite > 0);
                                    if (lstLoc.Count == 1)
                                    {
                                        RENSATIX.Entites.Stock.ModifierQuantite(dtl.IdStock.Value, lstLoc[0].idLocalisation, Auth.IdSuccursale, dtl.QteVendue.Value * -1);

                                        RENSATIX.Entites.Transaction.Cueillette cueillette = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCueillette.GetCueillette(dtl.IdLigneTransaction, lstLoc[0].idLocalisation);
                                        if (cueillette == null)
                                        {
                                            cueillette = new RENSATIX.Entites.Transaction.Cueillette(dtl.IdLigneTransaction, lstLoc[0].idLocalisation);
                                            cueillette.Quantite = dtl.QteVendue.Value;
                                            cueillette.Insert();
                                        }

                                        new RENSATIX.Entites.MouvementInv(dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty, (Convert.ToDouble(dtl.QteVendue.Value) * -1), RENSATIX.Entites.MouvementInv.Provenance.facture, RENSATIX.Entites.MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, lstLoc[0].idLocalisation);
                                    }
                                }
                                else
                                {
                                    qte = value;
                                    // A negative old quantity (a return line) moves diminution through
                                    // location 0, logged on the return location.
                                    if (qte.GetValueOrDefault() < 0M && qte != null)
                                    {
                                        /*On enlève la qte du stock*/
                                        RENSATIX.Entites.Stock.ModifierQuantite(dtl.IdStock.Value, 0, Auth.IdSuccursale, diminution);

                                        new RENSATIX.Entites.MouvementInv(dtl.IdProduit.Value, dtl.IdStock.Value, transactionEnCours.Reference.ToString(), string.Empty, Convert.ToDouble(diminution), RENSATIX.Entites.MouvementInv.Provenance.facture, RENSATIX.Entites.MouvementInv.ActionPosee.modifier, Auth.IdSuccursale, RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(Auth.IdSuccursale));
                                    }
                                }
                            }


                        }
                        // Runs on every path through this else block, including no change in
                        // quantity. Available stock is enmain minus reserve plus encommande in the
                        // current branch; a negative result is a shortfall that the existing
                        // reservations can no longer cover.
                        RENSATIX.Entites.GetDatabase.StructInventaire structInventaire = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtl.IdStock.Value, Auth.IdSuccursale, false);
                        if (structInventaire.enmain - structInventaire.reserve + structInventaire.encommande < 0M)
                        {
                            decimal qteManquante = Math.Abs(structInventaire.enmain - structInventaire.reserve + structInventaire.encommande);
                            // Only priorities reserved on inventory are trimmed, highest Ordre
                            // first. Example: a shortfall of 3 with priorities of 2 and then 4
                            // deletes the first (1 left) and lowers the second to 3.
                            List<RENSATIX.Entites.Transaction.Priorite> lstPrio = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParStckEtSucc(dtl.IdStock.Value, Auth.IdSuccursale).FindAll((RENSATIX.Entites.Transaction.Priorite p) => p.QteReserveSur == RENSATIX.Entites.Transaction.Priorite.ReserveSur.inventaire).OrderByDescending((RENSATIX.Entites.Transaction.Priorite p) => p.Ordre).ToList();
                            foreach (RENSATIX.Entites.Transaction.Priorite priorite in lstPrio)
                            {
                                if (priorite.Quantite > qteManquante)
                                {
                                    priorite.UpdateQte(priorite.Quantite - qteManquante, true);
                                    qteManquante = 0M;
                                }
                                else
                                {
                                    qteManquante -= priorite.Quantite;
                                    priorite.Delete(true);
                                }
                                // Stops as soon as the shortfall is covered; any priorities left
                                // over are not touched.
                                if (qteManquante <= 0M)
                                {
                                    break;
                                }
                            }
                        }
                    }

                }

                // The subtotal is rebuilt from every line on the invoice, not adjusted by this
                // line's difference.
                List<RENSATIX.Entites.Transaction.Detail> lstDetailParFacture = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParFacture(facture.IdFacture);

                decimal soustotal = lstDetailParFacture.Sum((RENSATIX.Entites.Transaction.Detail dd) =>
                {
                    decimal qteVendue = dd.QteVendue.HasValue ? dd.QteVendue.Value : 0.0M;
                    decimal prix = dd.Prix.HasValue ? dd.Prix.Value : 0.0M;
                    Decimal escompte = dd.Escompte.HasValue ? dd.Escompte.Value : 0.0M;
                    // Escompte is used as a fraction. The net unit price is rounded to cents away
                    // from zero, then multiplied by the quantity and rounded again. Example: price
                    // 19.99 and discount 0.15 give 16.9915, rounded to 16.99; a quantity of 3
                    // gives 50.97. Null fields count as 0.
                    return Math.Round(qteVendue * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                });

                // The taxable amount for the invoice and the subtotal go to GetTotauxParSousTotal,
                // which returns the subtotal, both taxes and their labels stored on the invoice.
                decimal decimal_0 = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxTaxableParIdFacture(facture.IdFacture, false);
                RENSATIX.Entites.GetDatabase.StructTotaux structTotaux = MethodesComptabilite.GetTotauxParSousTotal(soustotal, decimal_0, transactionEnCours.IdTransaction);
                facture.UpdateTotaux(structTotaux.soustotal, structTotaux.taxe1, structTotaux.taxe2, structTotaux.libelleTaxe1, structTotaux.libelleTaxe2);

                if (param.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.acomba)
                {
                    // The client entry is modified with the exchange rate already stored on it,
                    // not with the tauxChange parameter.
                    RENSATIX.Comptabilite.Client.InscriptionClient inscriptionClient = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParIdFacture(facture.IdFacture);

                    MethodesComptabilite.ModifierInscriptionClient(transactionEnCours, facture, inscriptionClient.ExchangeRate);

                }

                if (dtl.ReserveIgnorer) // si la réserve est ignorée on envoit une notification à la gestion des commandes pour les avertir que ce produit est maintenant en rupture de stock puisqu'il a été autorisé à être vendu.
                {
                    RENSATIX.Entites.Notification notification = new RENSATIX.Entites.Notification();
                    notification.AGroupeUsager = Entites.Notification.GroupNotification.commande;
                    // Message language follows the application language. The author named in the
                    // message is dtl.AutorisePar.
                    if (Langue.IsAnglais())
                    {
                        notification.Commentaire = string.Format("This product {0} was allowed to be sold by {1} and is now out of stock.", dtl.Description, dtl.AutorisePar);
                    }
                    else
                    {
                        notification.Commentaire = string.Format("Ce produit {0} réservé en inventaire a été autorisé à être vendu par {1} et est maintenant en rupture de stock", dtl.Description, dtl.AutorisePar);
                    }
                    notification.commentaireGlobal = string.Empty;
                    notification.Date = DateTime.Now;
                    notification.DeUsager = Auth.Usager.Id;
                    notification.idLigneTransaction = dtl.IdLigneTransaction;
                    notification.numReference = transactionEnCours.Reference.ToString();
                    notification.typeNotification = Entites.Notification.TypeNotification.commandeUrgente;
                    notification.IdSuccursale = Auth.IdSuccursale;
                    // The notification is addressed to the order group as an urgent order, with
                    // the line id and the transaction reference for tracing.
                    notification.Insert(true);
                }
            }

            // Only sales-order lines in reserveQteDisponible categories keep a record of the
            // reserving branch (the one selected in the combo); it is inserted or updated. Every
            // other case, invoices included, deletes that record for the line.
            if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente && produit != null && categorie != null && categorie.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible)
            {
                RENSATIX.Entites.Transaction.Detail.IgnorerReserve ignorer = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetSuccursaleReserve(dtl.IdLigneTransaction);
                if (ignorer == null)
                {
                    ignorer = new Entites.Transaction.Detail.IgnorerReserve(dtl.IdLigneTransaction, (int)cmbSuccursaleSelectionnee.SelectedValue);
                    ignorer.Insert();
                }
                else
                    ignorer.UpdateSuccursale((int)cmbSuccursaleSelectionnee.SelectedValue);
            }
            else
                RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.DeleteSuccursaleReserve(dtl.IdLigneTransaction);

            // Pending installation detail rows of type detail are attached to this line's id and
            // inserted; this runs for quotes and sales orders in installation categories only.
            if ((transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente) && (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation && lstInstallationDetaille != null))
                lstInstallationDetaille.FindAll(i => i.TypeDeLigne == Entites.Transaction.InstallationDetaille.TypeLigne.detail).ForEach(i =>
                {
                    i.IdLigneTransaction = dtl.IdLigneTransaction;
                    i.Insert();
                });

            // Manufacturing processes are saved on a connection opened here and closed at the end
            // of this block. Every call inside passes the same MySqlCommande.
            if (RENSATIX.Entites.Singleton.GetInstance.GetModuleFabricationActif && (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente) && categorie != null && (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire) && lstProcedes != null)
            {
                Connexion cnx = new Connexion(true);
                cnx.MySqlCommande.Connection.Open();
                bool procedeajoute = false;

                // The manufacturing product for this line, if any. New processes are mirrored into
                // it so its route includes them.
                Entites.Produit.Fabrication fabproduit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFabrication.GetProduitFabricationParIdLigneTransaction(cnx.MySqlCommande, dtl.IdLigneTransaction);

                lstProcedes.ForEach(p =>
                {
                    // Processes with a positive id already exist and are updated; the others get
                    // the line id, are inserted, and set procedeajoute.
                    if (p.IdTransactionDetailProcede > 0)
                        p.Update(cnx.MySqlCommande);
                    else
                    {
                        procedeajoute = true;
                        p.IdTransactionDetail = dtl.IdLigneTransaction;
                        p.Insert(cnx.MySqlCommande);

                        if (fabproduit != null)
                        {
                            Entites.Produit.Fabrication.Procede procede = new Produit.Fabrication.Procede(fabproduit.IdFabricationProduit, p.IdProcedeFabrication, false, p.IdTransactionDetailProcede, p.OptionSupplementaire, null, false, null, false, null, 0);
                            procede.Insert(cnx.MySqlCommande);
                        }
                    }
                });
                if (procedeajoute)
                {
                    // The current manufacturing station is only recomputed when a process was
                    // added and manufacturing has a start date.
                    if (fabproduit != null && fabproduit.DateDebut.HasValue)
                        Methodes.CalculerPosteFabricationActuel(cnx.MySqlCommande, fabproduit.IdFabricationProduit);
                }
                cnx.MySqlCommande.Connection.Close();
                cnx.Dispose();
            }

            // Net figures use the new quantity and gross figures use the old one. Cost, transport,
            // price and discount are the same for both, so each net minus gross difference comes
            // only from the quantity. Example: price 10, no discount, quantity 2 to 5 gives 50 -
            // 20 = 30.
            decimal qteVendueNet = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0;
            decimal qteVendueBrut = value.HasValue ? value.Value : 0;
            decimal coutNet = dtl.Cout.HasValue ? dtl.Cout.Value : 0;
            decimal coutBrut = dtl.Cout.HasValue ? dtl.Cout.Value : 0;
            decimal coutNetTransport = dtl.ProvisionTransport.HasValue ? dtl.ProvisionTransport.Value : 0;
            decimal coutBrutTransport = dtl.ProvisionTransport.HasValue ? dtl.ProvisionTransport.Value : 0;
            decimal prixNet = dtl.Prix.HasValue ? dtl.Prix.Value : 0;
            decimal prixBrut = dtl.Prix.HasValue ? dtl.Prix.Value : 0;
            decimal escompteNet = dtl.Escompte.HasValue ? dtl.Escompte.Value : 0;
            decimal escompteBrut = dtl.Escompte.HasValue ? dtl.Escompte.Value : 0;

            /*valeur du jour de la qte*/
            decimal sousTotalNet = Math.Round(qteVendueNet * Math.Round(prixNet - (prixNet * escompteNet), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
            // Cost per unit includes the transport provision; the total is rounded to cents away
            // from zero.
            decimal coutTotalNet = Math.Round(qteVendueNet * (coutNet + coutNetTransport), 2, MidpointRounding.AwayFromZero);

            decimal sousTotalBrut = Math.Round(qteVendueBrut * Math.Round(prixBrut - (prixBrut * escompteBrut), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
            decimal coutTotalBrut = Math.Round(qteVendueBrut * (coutBrut + coutBrutTransport), 2, MidpointRounding.AwayFromZero);

            // A lifted nullable comparison: null against null counts as unchanged, while null
            // against 0 counts as a change.
            if (value != dtl.QteVendue)
            {
                new RENSATIX.Entites.SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.sousTotalModifie, transactionEnCours.IdSuccursale).Insert();
                //gestion des valeurs du jour
                if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission && value != dtl.QteVendue)
                {
                    // Quotes get no daily-value record; other types record the cost and subtotal
                    // differences as a quantity change.
                    RENSATIX.Entites.Transaction.DuJour duJourMDc = new Entites.Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, coutTotalNet - coutTotalBrut, sousTotalNet - sousTotalBrut, transactionEnCours.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.modificationQte, transactionEnCours.IdSuccursale);
                    duJourMDc.Insert();
                }
            }

            if (!ignorerReserve && value != dtl.QteVendue)
            {
                RENSATIX.Entites.SuiviTransaction.Detail suiviDtl = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.changementQte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                // ValeurModifie is the new quantity minus the old one, with null as 0. Example: 5
                // to 3 records -2.
                suiviDtl.ValeurModifie = (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) - (value.HasValue ? value.Value : 0);
                suiviDtl.Insert();

                if (dtl.FaitPartieDuneCommande())
                {
                    DetailCommande detailCommande = DetailCommande.GetDtlCommParIdDtlTransac(dtl.IdLigneTransaction);


                    // The order notice is raised only when the line belongs to an order and the
                    // new quantity falls below the ordered quantity. An increase, or a line with
                    // no order detail, raises nothing.
                    if ((detailCommande != null && (dtl.QteVendue ?? 0) < Convert.ToDecimal(detailCommande.qteCommande)))
                    {
                        // The unit is matched on the line's unit id, with 0 when it has none. Its
                        // Code is shown next to both quantities in the message.
                        RENSATIX.Entites.Mesure unite = RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == (dtl.IdUniteMesure.HasValue ? dtl.IdUniteMesure.Value : 0));
                        RENSATIX.Entites.Notification notification = new RENSATIX.Entites.Notification();
                        // The product is read again by id to get its number and its English or
                        // French description for the message.
                        RENSATIX.Entites.Produit prod = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value);
                        if (Langue.IsAnglais())
                        {
                            notification.Commentaire = string.Format("The quantity of this product {6} (Line {0}) : {1} has changed after the purchase order. The quantity was changed from {2} {3} to {4} {5}.", dtl.Ligne, prod.descriptionAn, Methodes.DecimalToString(value.HasValue ? value.Value : 0), unite.Code, Methodes.DecimalToString(dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0), unite.Code, prod.numero);
                        }
                        else
                        {
                            notification.Commentaire = string.Format("La quantité de ce produit {6} (Ligne {0}) : {1} a été modifié après la commande. La quantité a été modifié de {2} {3} à {4} {5}.", dtl.Ligne, prod.descriptionFr, Methodes.DecimalToString(value.HasValue ? value.Value : 0), unite.Code, Methodes.DecimalToString(dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0), unite.Code, prod.numero);
                        }
        
                        notification.AGroupeUsager = Entites.Notification.GroupNotification.retourMarchandise;
                        notification.commentaireGlobal = string.Empty;
                        notification.Date = DateTime.Now;
                        notification.DeUsager = Auth.Usager.Id;
                        notification.idLigneTransaction = dtl.IdLigneTransaction;
                        notification.IdSuccursale = transactionEnCours.IdSuccursale;
                        notification.numReference = transactionEnCours.Reference.ToString();
                        notification.typeNotification = Entites.Notification.TypeNotification.qteModifieApresCommande;
                        notification.IdTransacPrincipale = transactionEnCours.IdTransaction;
                        // The sign here is the reverse of the audit record above: old minus new,
                        // so 8 to 5 stores 3 as a float.
                        notification.ValeurModifie = (float)((value.HasValue ? value.Value : 0M) - (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0M));
                        notification.Insert(true);

                    }
                }
            }

        }
    }
}
