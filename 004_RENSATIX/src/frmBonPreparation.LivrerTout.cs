/*
 * Automatically prepares delivery lines for the current delivery, doing all reads and writes
 * through the same MySQL command. LivrerTout limits each detail row that has not shipped to what
 * is available, then records it through either the ordered-service path or the stock path. After
 * that it warns about header lines left without a detail row, pushes online-order status and
 * dates, and stamps the preparing user before refreshing the grid. GetLstDetailsAutomatique goes
 * through lstDetails and creates work orders for broken-down lines, books direct deliveries for
 * categories that use no reservation, and hands the other lines to helpers. Rows it creates are
 * collected apart and appended at the end. The two location builders return candidate stock
 * locations, one from the line's reservation priorities and one from every stock location of the
 * item.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Entites.Transaction.BonDeTravail;
using static RENSATIX.Entites.Transaction.Detail;
using DevExpress.XtraBars.Docking;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        /// <summary>
        /// Works on the form's lstDetails, idLivraison and typeLivraisonEnCours, and finishes by
        /// rebuilding the table. Rows whose quantity to deliver is capped here stay capped in
        /// lstDetails.
        /// </summary>
        private void LivrerTout(MySqlCommand commande)
        {
            // Only detail rows whose shipped quantity is null or zero are handled, so a row that
            // has already shipped is never delivered a second time.
            foreach (VmLivraison dtlLiv in lstDetails.FindAll(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail && (l.QteExp == null || l.QteExp == 0)))
            {
                Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, dtlLiv.IdLigneTransaction);
                // The transaction line must carry a product id, because its Value is read without
                // a check.
                Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlTransac.IdProduit.Value);
                Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                // Available quantity depends on how the line reserves stock. Reserving products in
                // inventory-managed categories use on hand plus on order plus in transfer from the
                // line's priority. All others use sold minus shipped, for example 10 sold and 4
                // shipped give 6.
                decimal qteDispo = 0;
                if (!prod.IgnorerReserve && cat != null && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                {
                    Entites.GetDatabase.StructPriorite priorite = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction);
                    qteDispo = priorite.enmain + priorite.encommande + priorite.entransfert;
                }
                else
                {
                    qteDispo = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);
                }


                // Ordered services are never capped. For any other line, a request of 8 with 6
                // available is lowered to 6. A line with no category is capped as well.
                if (((cat == null) || (cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee)) && (dtlLiv.QteALiv > qteDispo))
                {
                    dtlLiv.QteALiv = qteDispo;
                }


                // A null quantity fails this lifted comparison, so null, zero and negative values
                // record nothing.
                if (dtlLiv.QteALiv > 0)
                {
                    if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                    {
                        // Both recording paths get the row's stock location, looked up by
                        // IdLocStock, together with the capped quantity.
                        EnregistrerDtlServiceCommande(commande, dtlLiv.QteALiv.Value, dtlTransac, Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(commande, dtlLiv.IdLocStock));
                    }
                    else
                    {
                        EnregistrerDtl(commande, dtlLiv.QteALiv.Value, dtlTransac, Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(commande, dtlLiv.IdLocStock));
                    }
                }

            }



            // Everything below needs a saved delivery, because the delivery and its transaction
            // are reloaded by id.
            if (idLivraison > 0)
            {
                Entites.Livraisons livraison = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, idLivraison);
                Entites.Transaction transac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, livraison.IdTransaction);

                bool ligneEntierementLivre = true;

                // Only non-broken-down header lines take part in the check: a line left with no
                // detail row was not prepared. The flag becomes false once and stays false, so at
                // most one warning is shown.
                lstDetails.FindAll(l => l.TypeDeLigne == VmLivraison.TypeLigne.entete && l.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation).ForEach(et =>
                {
                    if (ligneEntierementLivre && lstDetails.Count(dt => dt.TypeDeLigne == VmLivraison.TypeLigne.detail && dt.IdLigneTransaction == et.IdLigneTransaction) == 0)
                    {
                        ligneEntierementLivre = false;
                    }
                });





                if (!ligneEntierementLivre)
                {
                    #region Message erreur
                    // The warning text follows the user's language. It lists the usual causes: not
                    // enough stock, not enough reserve, or stock held in locations that are not
                    // for sale.
                    string message = "";

                    if (Langue.IsAnglais())
                    {
                        message = "Some items have not been prepared. Please make sure to prepare them manually.";
                        message += Environment.NewLine + Environment.NewLine + "1. Make sure that the quantity available in inventory of those items is sufficient";
                        message += Environment.NewLine + "2. Make sure the quantity reserved is enough to fill the quantity to prepare (Products with reserves only)";
                        message += Environment.NewLine + "3. Ensure that inventory quantities of these items are not in locations that are not available for sale";

                    }
                    else
                    {
                        message = "Certaines lignes n'ont pas pu être préparées. Veuillez vous assurer de les préparer manuellement.";
                        message += Environment.NewLine + Environment.NewLine + "1. Assurez-vous que la quantité disponible en inventaire des produits est suffisante";
                        message += Environment.NewLine + "2. Assurez-vous que la quantité réservée est suffisante (Produits avec réserves seulement)";
                        message += Environment.NewLine + "3. Assurez-vous que les quantités en inventaire de ces produits ne se trouvent pas dans des localisations qui ne sont pas disponible à la vente";
                    }

                    MessageBox.Show(message, "Attention");
                    #endregion
                }

                // Online-order status is pushed only for an order with an online id and one of
                // three delivery types, and only when LigneTousLivre reports every line delivered.
                // Hand-over by the store marks the order fulfilled. Delivery types mark it
                // scheduled.
                if (transac.IdCommandeEnLigne != null && transac.IdCommandeEnLigne > 0 && (livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParVous) && LigneTousLivre(commande, false, typeLivraisonEnCours))
                {
                    if (livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParVous)
                    {
                        Singleton.GetInstance.GetDatabase2.GetShopifyAPI.UpdateFulfilledStatus(commande, livraison, transac);
                    }
                    else
                    {
                        Singleton.GetInstance.GetDatabase2.GetShopifyAPI.UpdateScheduledShopifyStatus(commande, livraison, transac);
                    }

                }


                // Parameters are loaded through the current command so the sales-channel setting
                // is read within the same connection.
                Entites.Parametre parametre = new Entites.Parametre(commande, null, null, true);

                // In the grouping sales mode the pickup or delivery date is sent for a wider set
                // of delivery types, which also includes later pickup and warehouse hand-over. The
                // full-delivery condition must hold here too.
                if (parametre.EnLigne == Entites.Parametre.VentesEnLigne.parLeRegroupement && transac.IdCommandeEnLigne != null && transac.IdCommandeEnLigne > 0 && (livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.cueilletteUlterieur || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParVous || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParEntrepot) && LigneTousLivre(commande, false, typeLivraisonEnCours))
                {
                    DateTime date = livraison.Date;

                    // For a delivery before installation, the date shown in the second
                    // delivery-date label replaces the delivery's own date. If that text does not
                    // parse, the exception is swallowed and the stored date is kept.
                    if (livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        try
                        {
                            date = Convert.ToDateTime(lblDateLivraison2.Text);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    Entites.RegroupementApi.UpdateDateLivCueillette(transac.IdCommandeEnLigne.Value, date);
                }



            }




            // Drops detail rows that shipped nothing and have nothing left to deliver. Rows with a
            // null quantity are kept, because null never equals zero.
            lstDetails.RemoveAll(d => d.TypeDeLigne == VmLivraison.TypeLigne.detail && d.QteExp == 0 && d.QteALiv == 0);

            try
            {
                // Sorts by line, then by transaction line id, then by the numeric value of the row
                // type. If the conversion throws FormatException, the list keeps its previous
                // order.
                lstDetails = lstDetails.OrderBy(dtl => dtl.LigneTransaction).ThenBy(et => et.IdLigneTransaction).ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList();
            }
            catch (FormatException)
            {
            }


            this.Cursor = Cursors.Default;

            //Create/update employees informations and dates in livraisonInformation only for remise parvous
            if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.remisParVous && lstDetails.Count > 0 && idLivraison > 0)
            {

                Entites.Livraisons livraison = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, idLivraison);
                Entites.Livraisons.Information livInfo = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(commande, livraison.IdLivraison);


                // Preparer and shipper information is written only when the delivery's status
                // equals the entry numbered 4 or the entry numbered 7 in the cached status list.
                if (livraison.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id || livraison.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id)
                {
                    if (livInfo == null)
                    {
                        // With no information record yet, a new one is inserted using the current
                        // user and time. An existing record has both its preparation and shipping
                        // user and date overwritten.
                        livInfo = new Entites.Livraisons.Information(livraison.IdLivraison, Auth.Usager.Id, DateTime.Now, 0, null, Auth.Usager.Id, DateTime.Now);
                        livInfo.Insert2(commande);
                    }
                    else
                    {
                        livInfo.IdUsagerExpedie = livInfo.IdUsagerPreparation = Auth.Usager.Id;
                        livInfo.DatePreparation = livInfo.DateExpedie = DateTime.Now;
                        livInfo.Update2(commande);
                    }
                }

            }

            // Rebuilds the grid from the cleaned and sorted lstDetails.
            RemplirTbl(false);
        }

      
        /// <summary>
        /// Priorities are grouped by reserve kind and branch, so each pair is resolved once.
        /// Inventory reserves expand to every stock location of that branch, excluding on-order and
        /// in-transfer locations and taking the blocked-returns setting into account. Order and
        /// transfer reserves each add the single typed location of that branch.
        /// </summary>
        private List<Entites.Localisation> GetLstLocalisation(MySqlCommand commande, Entites.Transaction.Detail dtlTransac)
        {
            //On get la priorité des stocks 
            List<Entites.Transaction.Priorite> prioriteStock = Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction, null);

            var groupQueryReserveSur =
                from g in prioriteStock
                group g by new { g.QteReserveSur, g.IdSuccursale };

            #region Création de la liste d'emplacement contenant du stock réservé


            List<Entites.Localisation> lstLocalisation = new List<Entites.Localisation>();

            foreach (var item in groupQueryReserveSur)
            {
                switch (item.Key.QteReserveSur)
                {
                    case Entites.Transaction.Priorite.ReserveSur.inventaire:
                        {
                            List<Entites.LocalisationStock> lstLocStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommandeEtTransfert(commande, dtlTransac.IdStock.Value, item.Key.IdSuccursale, true, Entites.Singleton.GetInstance.Parametre.LocRetourBloque);

                            foreach (Entites.LocalisationStock locStk in lstLocStock)
                            {
                                lstLocalisation.Add(Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, locStk.idLocalisation));
                            }

                        }
                        break;
                    case Entites.Transaction.Priorite.ReserveSur.commande:
                        lstLocalisation.Add(Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParType(commande, Entites.Localisation.Type.enCommande, item.Key.IdSuccursale));
                        break;
                    case Entites.Transaction.Priorite.ReserveSur.transfert:
                        lstLocalisation.Add(Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParType(commande, Entites.Localisation.Type.enTransfert, item.Key.IdSuccursale));

                        break;
                    // Reserve kinds other than inventory, order and transfer add no location.
                    default:
                        break;
                }
            }
            #endregion


            return lstLocalisation;
        }

        /// <summary>
        /// Builds candidates without using priorities. It takes every stock location of the item,
        /// excluding on-order ones, and then adds an on-order location for each eligible branch
        /// that has stock on order.
        /// </summary>
        private List<Entites.Localisation> GetLstLocalisationIgnorerReserve(MySqlCommand commande, Entites.Transaction.Detail dtlTransac)
        {

            Entites.Transaction.Detail.IgnorerReserve reserve = Singleton.GetInstance.GetDatabase2.GetFacturation.GetSuccursaleReserve(commande, dtlTransac.IdLigneTransaction);



            List<Entites.LocalisationStock> lstLocalisationStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLstLocStockParIdStckSansEnCommande(commande, dtlTransac.IdStock.Value, true, Entites.Singleton.GetInstance.Parametre.LocRetourBloque);


            List<Entites.Localisation> lstLocalisation = new List<Entites.Localisation>();

            foreach (LocalisationStock locStock in lstLocalisationStock)
            {
                Entites.Localisation localisation = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, locStock.idLocalisation);

                // When the line has a reserve branch, a location is left out only if it belongs
                // neither to that branch nor to the form's branch. For example, with reserve
                // branch 2 and form branch 1, a location in branch 3 is skipped and one in branch
                // 1 is kept.
                if ((reserve != null && reserve.IdSuccursale > 0) && (locStock.idSuccursale != reserve.IdSuccursale) && (locStock.idSuccursale != idSuccursale))
                {

                }
                else
                {
                    lstLocalisation.Add(localisation);
                }
            }



            List<Entites.Succursale> lstSuccursale;

            // The eligible branches are the active ones, narrowed to the reserve branch when one
            // is set. If that branch is inactive, no on-order location is added.
            if (reserve != null && reserve.IdSuccursale > 0)
            {
                lstSuccursale = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && s.numero == reserve.IdSuccursale);
            }
            else
            {
                lstSuccursale = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            }


            foreach (Entites.Succursale succursale in lstSuccursale)
            {
                Entites.GetDatabase.StructInventaire inventaire = Entites.Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, dtlTransac.IdStock.Value, succursale.numero, true);
                // The on-order location is added only if inventory for this item and branch shows
                // a positive quantity on order.
                if (inventaire.encommande > 0)
                {
                    lstLocalisation.Add(Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParType(commande, Entites.Localisation.Type.enCommande, succursale.numero));
                }
            }




            return lstLocalisation;
        }


       


        /// <summary>
        /// New detail rows go into lstDtlLivr and are appended only after the loop, because adding
        /// to lstDetails while it is being enumerated would throw.
        /// </summary>
        private void GetLstDetailsAutomatique(MySqlCommand commande)
        {
            List<VmLivraison> lstDtlLivr = new List<VmLivraison>();

            Entites.Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, idTransac);

            foreach (VmLivraison dtlLiv in lstDetails)
            {
                // Broken-down lines are delivered through work orders. Their header rows are
                // skipped, and each detail row gets its own work order.
                if (dtlLiv.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
                {

                    if (dtlLiv.TypeDeLigne == VmLivraison.TypeLigne.entete)
                    {
                        continue;
                    }


                    #region Detecte installation ou controle installation


                    // The transaction line id goes into the installation slot or the control slot
                    // depending on the breakdown kind. The other slot gets 0.
                    Entites.Transaction.BonDeTravail bon = new Entites.Transaction.BonDeTravail(0, idLivraison,
                                                                      (dtlLiv.LivraisonVentile == VmLivraison.Detaille.installationDetaille) ? dtlLiv.IdLigneTransaction : 0,
                                                                      (dtlLiv.LivraisonVentile == VmLivraison.Detaille.controleInstallation) ? dtlLiv.IdLigneTransaction : 0);


                    // A null shipped quantity is stored as zero on the work order.
                    bon.QteALivrer = dtlLiv.QteExp ?? 0;

                    bon.IdLivraison = idLivraison;

                    bon.InsertQteALivrer2(commande);

                    #endregion


                    // The remaining quantity is ordered minus what earlier work orders already
                    // delivered for that installation or control, for example 5 ordered and 2
                    // delivered give 3.
                    if (bon.IdDetailInstallation > 0)
                    {
                        dtlLiv.QteALiv = dtlLiv.QteComm - Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParInsDetaille(commande, bon.IdDetailInstallation);
                    }
                    else if (bon.IdDetailControle > 0)
                    {
                        dtlLiv.QteALiv = dtlLiv.QteComm - Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParControleIns(commande, bon.IdDetailControle);

                    }

                    // From here on, the row's transaction line id holds the work order id, so any
                    // later lookup by that field finds the work order.
                    dtlLiv.IdLigneTransaction = bon.IdBonDeTravail;
                }
                else
                {

                    Entites.Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, dtlLiv.IdLigneTransaction);


                    Entites.Produit prod = null;
                    if (dtlTransac.IdProduit.HasValue) prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlTransac.IdProduit.Value);
                    Entites.Categories cat = null;
                    if (prod != null) cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);


                    // Because && binds tighter than ||, this branch covers lines with no category,
                    // or categories without a reservation mode that are neither ordered services
                    // nor outside inventory.
                    if (cat == null || cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                    {
                        #region Livrer sans gestion de priorité et sans gestion d'emplacement

                        // The row is booked at location -1, the same value given to the display
                        // row added below, since no location is tracked on this path.
                        Entites.LivraisonsLocalisation livLoc = new Entites.LivraisonsLocalisation(idLivraison, dtlTransac.IdLigneTransaction, -1);
                        livLoc.DetailCoupe = dtlTransac.Note;
                        livLoc.Pieces = dtlTransac.Piece;
                        // By default all remaining quantity is delivered, for example 10 sold and
                        // 3 shipped give 7. If the user entered a different amount, such as 4,
                        // that amount is used instead.
                        livLoc.QteLivree = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);

                        if (dtlLiv.QteALiv != null && dtlLiv.QteALiv != dtlLiv.QteMaxALiv)
                        {
                            livLoc.QteLivree = (Decimal)dtlLiv.QteALiv;
                        }



                        livLoc.Insert2(commande);


                        // A null shipped quantity is set to zero first, because adding to null
                        // would leave it null.
                        System.Nullable<decimal> test = dtlTransac.QteExpedie;

                        if (test == null)
                        {
                            dtlTransac.QteExpedie = 0;
                        }
                        dtlTransac.QteExpedie = dtlTransac.QteExpedie + livLoc.QteLivree;
                        dtlTransac.UpdateExpedie2(commande);

                        // Writes a tracking entry for this line, with the delivered quantity as
                        // the changed value.
                        SuiviTransaction.Detail courTrans = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.livraison, transac.IdSuccursale, dtlTransac.IdTransaction, commande);
                        courTrans.ValeurModifie = Convert.ToDecimal(livLoc.QteLivree);

                        courTrans.Insert2(commande);


                        // Find returns the first row with this transaction line id. Its values are
                        // then copied back into dtlLiv so both rows agree.
                        VmLivraison dtlLivrEnCour = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction);

                        dtlLivrEnCour.QteExp = livLoc.QteLivree;

                        if (dtlLiv.QteALiv != null && dtlLiv.QteALiv != dtlLiv.QteMaxALiv)
                        {
                            // For a quantity the user entered, what remains is the maximum minus
                            // what was delivered, for example 7 minus 4 gives 3. Otherwise the
                            // delivered amount is subtracted from the current quantity to deliver.
                            dtlLivrEnCour.QteALiv = (dtlLivrEnCour.QteMaxALiv ?? 0) - livLoc.QteLivree;
                        }
                        else
                        {
                            dtlLivrEnCour.QteALiv = (dtlLivrEnCour.QteALiv ?? 0) - livLoc.QteLivree;
                        }

                        dtlLiv.QteALiv = dtlLivrEnCour.QteALiv;


                        // Adds a detail row for the delivered quantity, using the line's note,
                        // pieces, supplier (0 when none) and unit of measure.
                        lstDtlLivr.Add(new VmLivraison(dtlTransac.IdLigneTransaction, -1, dtlTransac.Ligne.ToString(), "", "", "", 0, livLoc.QteLivree, 0, "", "", dtlTransac.Note, new DateTime(), 0, VmLivraison.TypeLigne.detail, dtlTransac.Piece, (dtlTransac.IdFournisseur.HasValue) ? dtlTransac.IdFournisseur.Value : 0, dtlLiv.UM, VmLivraison.Detaille.aucuneVentilation));


                        #endregion
                    }
                    else if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                    {

                        // The helper records the ordered service. The remaining quantity is then
                        // recomputed from the line's sold minus shipped values.
                        GetDetailAutomatiqueServiceCommande(commande, dtlTransac, dtlLiv, ref lstDtlLivr);


                        VmLivraison dtlLivrEnCour = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction);

                        dtlLivrEnCour.QteALiv = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);

                    }
                    else
                    {

                        // When the user entered a quantity that differs from the maximum, the
                        // design-tool flag is switched on only for the helper call, then set back
                        // to its saved value.
                        bool outilConception = dtlLiv.OutilConception;

                        if (dtlLiv.QteALiv != null && dtlLiv.QteALiv != dtlLiv.QteMaxALiv)
                            dtlLiv.OutilConception = true;

                        GetDetailAutomatique(commande, dtlTransac, dtlLiv, ref lstDtlLivr);

                        dtlLiv.OutilConception = outilConception;
                    }


                }

            }

            lstDetails.AddRange(lstDtlLivr);

        }


       
    }
}
