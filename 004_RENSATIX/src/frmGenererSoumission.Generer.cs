/*
 * Turns the quotation's project rows, materials and installations, into transaction detail lines,
 * then closes the form. After an optional confirmation, it refreshes the totals tables and deletes
 * queued lines that no row still points to. It then runs six progress-reported phases: insert new
 * material lines, update every material line, insert new installation lines, create detailed
 * entries under package lines, update every installation line, and update the detailed entries.
 * Phases 1 and 3 store the new line id on the rows, so phases 2 and 5 revisit those fresh lines,
 * and phase 4 relies on package rows already holding a line id. Each change writes
 * SuiviTransaction audit records, and for non-soumission transactions a Transaction.DuJour delta;
 * bonDeVente transactions also adjust stock reservations. One shared Connexion, opened before
 * phase 1 and closed at the end, carries the surcharge, price, inventory, and final profitability
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmGenererSoumission : QRibbonForm
    {
        /// <summary>
        /// Menu handler that does the whole generation in one pass. It reads and writes the form's
        /// project lists, the deletion queues and transactionEnCours, and finishes by closing the
        /// form.
        /// </summary>
        private void qitmGenerer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // A disabled menu item returns at once, so nothing is asked or written.
            if (!qitmGenerer.Enabled)
                return;

            #region MESSAGE POUR REMPLACER LES MATÉRIAUX

            // Setting ignorerMessageGenerer skips the confirmation. Answering No returns before
            // any refresh, deletion or database write.
            if (!ignorerMessageGenerer)
            {
                var info = string.Empty;

                // The prompt text follows the interface language; the caption is the same in both
                // languages.
                if (Langue.IsAnglais())
                    info = "Would you like to generate the products and installations in the quotation?";
                else
                    info = "Désirez-vous générer les produits et installations dans la soumission ?";

                var result = MessageBox.Show(info, "Attention", MessageBoxButtons.YesNo);

                if (result.Equals(DialogResult.No))
                {
                    return;
                }
            }

            #endregion MESSAGE POUR REMPLACER LES MATÉRIAUX

            // The busy cursor stays until it is reset to Default just before the form closes.
            Cursor = Cursors.AppStarting;

            // The materials and installation totals are rebuilt only when their refresh flags are
            // set, and always before any line is generated from the rows.
            if (refreshMateriaux)
                RemplirTblTotalMateriaux(true);

            if (refreshInstallation)
                RemplirTblTotalInstallation(true);

            #region SUPPRESSION DES LIGNES 0 DANS LA TRANSACTION

            // Distinct handles each queued id once. An id that any installation or material row
            // still references is kept, because that row was linked to the line again after it was
            // queued.
            foreach (var idligne in lstSupprimerLigneTransaction.Distinct())
            {
                if (lstProjetsInstallation.Find(x => x.IdLigneTransaction == idligne) != null)
                    continue;
                if (lstProjetsMateriaux.Find(x => x.IdLigneTransaction == idligne) != null)
                    continue;

                // A null lookup means the line no longer exists, so nothing is logged or deleted
                // for it.
                var detailsuppr = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(idligne);

                if (detailsuppr != null)
                {
                    // The detail audit uses the transaction id stored on the deleted line, while
                    // the header audit that follows uses transactionEnCours. The detail audit is
                    // written before Delete so it refers to a line that still exists.
                    var sttd = new SuiviTransaction.Detail(DateTime.Now, detailsuppr.IdLigneTransaction, Auth.Usager.Id,
                        SuiviTransaction.ActionPosee.ligneDetruite, transactionEnCours.IdSuccursale, detailsuppr.IdTransaction);
                    sttd.Insert();

                    detailsuppr.Delete();

                    var sttn = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id,
                        SuiviTransaction.ActionPosee.ligneDetruite, transactionEnCours.IdSuccursale);
                    sttn.Insert();
                }
            }

            // Clearing the queue keeps a later generation from processing the same ids again.
            lstSupprimerLigneTransaction.Clear();

            #endregion SUPPRESSION DES LIGNES 0 DANS LA TRANSACTION

            #region SUPPRESSION DES LIGNES INS DÉTAILLÉES

            // Detailed installation entries are kept when any row of lstProjetsInstallationGlobal
            // still carries their IdLigneInstallation. No audit record is written for these
            // deletions.
            foreach (var idinstallation in lstSupprimerInstallationTransaction.Distinct())
            {
                if (lstProjetsInstallationGlobal.Find(x => x.IdLigneInstallation == idinstallation) != null)
                    continue;

                var insdetSuppr = Singleton.GetInstance.GetDatabase.GetInstallationDetaille
                    .GetInstallationDetaille(idinstallation);

                if (insdetSuppr != null)
                {
                    insdetSuppr.Delete();
                }
            }

            lstSupprimerInstallationTransaction.Clear();

            #endregion SUPPRESSION DES LIGNES INS DÉTAILLÉES

            // From here on, each phase sets its step label, sets the maximum to the number of rows
            // it will visit, and advances the progress by one per row.
            lblEtape.Visible = true;
            pbQuantite.Visible = true;

            // This connection is opened once and its MySqlCommande is passed to the surcharge,
            // regular-price, inventory and profitability calls. The Insert and Update calls on
            // entities do not receive it.
            var connexion = new Connexion(true);
            connexion.MySqlCommande.Connection.Open();

            #region MATERIAUX

            // Reservation modes are looked up in this category list by IdCategorie.
            var categoriesMateriaux = Singleton.GetInstance.LstCategories2;

            // Phase 1: material rows with no transaction line yet.
            SetQuantite("1/6");
            var nbCle = 0;
            // The maximum includes TotalAffichage rows that are skipped, so the progress reaches
            // its maximum when the loop ends.
            SetMax(lstProjetsMateriaux.FindAll(x => x.IdLigneTransaction == 0).Count);

            // FindAll builds a separate list, so rows linked while this loop runs are still
            // visited and must be filtered inside the loop.
            foreach (var projet in lstProjetsMateriaux.FindAll(x => x.IdLigneTransaction == 0))
            {
                nbCle++;
                SetProgress(nbCle);
                // Rows with TotalAffichage set are display totals, not sellable items, so they
                // never become transaction lines; nor do rows tied earlier in this loop to the line
                // of an equivalent row (the list above was taken before).
                if (projet.TotalAffichage.HasValue || projet.IdLigneTransaction != 0)
                    continue;

                // The line number comes from GetProchaineLigne. IdLigneTransaction is only known
                // after Insert, so the surcharge update and the row linking below have to come
                // after it.
                var ligneTransaction = new Transaction.Detail(0, idTransaction, 0,
                    Singleton.GetInstance.GetDatabase.GetFacturation.GetProchaineLigne(idTransaction));

                Produit produit = null;
                Stock stock = null;
                Categories categorie = null;

                // For a catalogue product, a genereStock category keeps IdStock at 0 and reads
                // cost and transport from the product's last stock entry. Other modes store the
                // product's own stock record id. The supplier is 0 when its number is not found.
                if (projet.IdProduit > 0)
                {
                    produit = Singleton.GetInstance.GetDatabase.GetProduit
                                .GetProduitParId(projet.IdProduit);
                    ligneTransaction.IdProduit = produit.id;
                    categorie = categoriesMateriaux.Find(x => x.IdCategorie == produit.categorie);
                    if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                    {
                        ligneTransaction.IdStock = 0;
                        stock = Singleton.GetInstance.GetDatabase.GetFacturation
                                    .GetDernierStockPourProduit(produit.id);
                        var fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur
                                    .GetFournisseurParNumero(stock.fournisseur);
                        ligneTransaction.IdFournisseur = fournisseur != null ? fournisseur.IdFournisseur : 0;
                        // A positive row cost wins over the stock cost. For example, projet.Cout 0
                        // with coutAchat 12.5 gives Cout 12.50, while projet.Cout 9 gives 9.
                        if (projet.Cout <= 0)
                            ligneTransaction.Cout = Convert.ToDecimal(stock.coutAchat);
                        else
                            ligneTransaction.Cout = projet.Cout;
                        ligneTransaction.ProvisionTransport = Convert.ToDecimal(stock.prixTransport);
                    }
                    else
                    {
                        stock = Singleton.GetInstance.GetDatabase.GetStock
                                    .GetStockParIdProduit(produit.id);
                        ligneTransaction.IdStock = stock.id;
                        var fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur
                                    .GetFournisseurParNumero(stock.fournisseur);
                        ligneTransaction.IdFournisseur = fournisseur != null ? fournisseur.IdFournisseur : 0;
                        if (projet.Cout <= 0)
                            ligneTransaction.Cout = Convert.ToDecimal(stock.coutAchat);
                        else
                            ligneTransaction.Cout = projet.Cout;
                        ligneTransaction.ProvisionTransport = Convert.ToDecimal(stock.prixTransport);
                    }
                }
                else
                {
                    ligneTransaction.IdProduit = projet.IdProduit;
                    ligneTransaction.IdStock = 0;
                    ligneTransaction.IdFournisseur = 0;
                    ligneTransaction.Cout = projet.Cout;
                    ligneTransaction.Prix = projet.Prix;
                    ligneTransaction.ProvisionTransport = 0;
                }

                ligneTransaction.IdUniteMesure = projet.IdUnite;
                ligneTransaction.IdGroupe = 0;
                // The quantity sold is the row's Total. PrixRegulier starts equal to the sale
                // price, and the discount starts at zero.
                ligneTransaction.QteVendue = Convert.ToDecimal(projet.Total);
                ligneTransaction.QteExpedie = 0;
                ligneTransaction.Prix = projet.Prix;
                ligneTransaction.Escompte = 0;
                ligneTransaction.Description = projet.Description;
                ligneTransaction.Piece = "";
                ligneTransaction.Note = projet.Note;
                ligneTransaction.PrixRegulier = projet.Prix;
                ligneTransaction.Insert();

                // The surcharge rate is updated on the inserted line through the shared command,
                // using the id that Insert has just assigned.
                Methodes.MiseAJourTauxSurchargeSurLigneTransaction(connexion.MySqlCommande,
                    Singleton.GetInstance.Parametre, ligneTransaction.IdLigneTransaction);

                var query = string.Empty;
                // Every material row with the same product, description and note shares the new
                // line. Their update statements are concatenated and run as one batch, and the
                // result is kept in isModify. Those rows then count as linked for the rest of this
                // loop.
                foreach (var proj in lstProjetsMateriaux.FindAll(x => x.IdProduit == projet.IdProduit && x.Description == projet.Description && x.Note == projet.Note))
                {
                    proj.IdLigneTransaction = ligneTransaction.IdLigneTransaction;
                    query += proj.UpdateString();
                }

                if (!string.IsNullOrWhiteSpace(query))
                    isModify = Projet.ExecuteQueryText(query);

                query = string.Empty;

                // Each new line gets one header audit and one detail audit, both marked
                // nouvelleLigne.
                var stEntete = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id,
                            SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale);
                var stDetail = new SuiviTransaction.Detail(DateTime.Now, ligneTransaction.IdLigneTransaction, Auth.Usager.Id,
                            SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                stEntete.Insert();
                stDetail.Insert();

                // For a bonDeVente, a reserveQteDisponible category and a product that does not
                // ignore reserves, quantity is prioritised from the branch inventory. This needs a
                // positive stock id, which genereStock lines (IdStock 0) never have. When the
                // product ignores reserves, an IgnorerReserve record is stored for the branch
                // instead. The else branch can use produit safely because categorie is only set
                // when produit is.
                if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && categorie != null &&
                    categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible &&
                    produit != null && !produit.IgnorerReserve && ligneTransaction.IdStock.GetValueOrDefault() > 0)
                {
                    var inventaire = Singleton.GetInstance.GetDatabase.GetInventaire
                        .GetInventaireParStckEtSucc(ligneTransaction.IdStock.Value, transactionEnCours.IdSuccursale, true);
                    Methodes.QteAPrioriserPourNouveauDetail(inventaire, ligneTransaction, categorie,
                        transactionEnCours.IdSuccursale, null, transactionEnCours.IdSuccursale);
                }
                else if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && categorie != null &&
                    produit.IgnorerReserve && categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                {
                    var ignorerReserve = new Transaction.Detail.IgnorerReserve(ligneTransaction.IdLigneTransaction, transactionEnCours.IdSuccursale);
                    ignorerReserve.Insert();
                }

                // A new line has no discount or transport yet, hence the 0m terms. Example:
                // quantity 3 at price 19.995 rounds to 20.00 per unit, giving an amount of 60.00;
                // a cost of 7.333 gives 21.999, which rounds to 22.00.
                var qtevendue = ligneTransaction.QteVendue.HasValue ? ligneTransaction.QteVendue.Value : 0;
                var prixvendu = ligneTransaction.Prix.HasValue ? ligneTransaction.Prix.Value : 0;
                var coutvendu = ligneTransaction.Cout.HasValue ? ligneTransaction.Cout.Value : 0;
                var montantarticle = Math.Round(qtevendue * Math.Round(prixvendu - prixvendu * 0m, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                var coutarticle = Math.Round(qtevendue * (coutvendu + 0m), 2, MidpointRounding.AwayFromZero);

                // The daily record is skipped for quotations, and also when both amount and cost
                // are zero.
                if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && (montantarticle != 0 || coutarticle != 0))
                {
                    var dujour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, coutarticle, montantarticle,
                        transactionEnCours.TypeTransaction, Transaction.DuJour.ActionPosee.nouveauDetail, transactionEnCours.IdSuccursale);
                    dujour.Insert();
                }
            }

            // Phase 2 visits every linked material row, including lines just created in phase 1,
            // so new lines also get their quantity recomputed and adjusted here.
            SetQuantite("2/6");
            nbCle = 0;
            SetMax(lstProjetsMateriaux.FindAll(x => x.IdLigneTransaction > 0).Count);

            foreach (var projet in lstProjetsMateriaux.FindAll(x => x.IdLigneTransaction > 0))
            {
                nbCle++;
                SetProgress(nbCle);
                if (projet.TotalAffichage.HasValue)
                    continue;

                var ligneTransaction = Singleton.GetInstance.GetDatabase.GetFacturation
                                .GetDetailParId(projet.IdLigneTransaction);

                // A missing line is skipped. So is an invoiced line (IdFacture > 0), which this
                // pass never alters.
                if (ligneTransaction == null)
                    continue;

                if (ligneTransaction.IdFacture > 0)
                    continue;

                Produit produit = null;
                Stock stock = null;
                Categories categorie = null;

                // The previous stock and product are kept so that reservations on the old stock
                // can be released further down.
                var oldStock = ligneTransaction.IdStock;
                var oldProduit = ligneTransaction.IdProduit;

                // Only a positive product id that differs from the line's product counts as a
                // change. For a non-quotation whose category is nonApplicable, IdStock becomes
                // null; otherwise it takes the product's last stock entry.
                if (ligneTransaction.IdProduit != projet.IdProduit && projet.IdProduit > 0)
                {
                    var stdet = new SuiviTransaction.Detail(DateTime.Now, ligneTransaction.IdLigneTransaction, Auth.Usager.Id,
                            SuiviTransaction.ActionPosee.changementProduit, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                    stdet.Insert();

                    ligneTransaction.IdProduit = projet.IdProduit;
                    ligneTransaction.Description = projet.Description;

                    produit = Singleton.GetInstance.GetDatabase.GetProduit
                                .GetProduitParId(ligneTransaction.IdProduit.Value);
                    categorie = categoriesMateriaux.Find(x => x.IdCategorie == produit.categorie);
                    if (categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable &&
                        transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                    {
                        ligneTransaction.IdStock = null;
                    }
                    else
                    {
                        stock = Singleton.GetInstance.GetDatabase.GetFacturation
                                    .GetDernierStockPourProduit(produit.id);
                        ligneTransaction.IdStock = stock.id;
                    }
                }

                // Any line with a product reloads its product and category. When the product did
                // not change, the stock falls back to the last stock entry. Free-text lines leave
                // produit, categorie and stock null.
                if (ligneTransaction.IdProduit.HasValue && ligneTransaction.IdProduit > 0)
                {
                    produit = Singleton.GetInstance.GetDatabase.GetProduit
                                .GetProduitParId(ligneTransaction.IdProduit.Value);
                    categorie = categoriesMateriaux.Find(x => x.IdCategorie == produit.categorie);
                    if (stock == null)
                        stock = Singleton.GetInstance.GetDatabase.GetFacturation
                                    .GetDernierStockPourProduit(produit.id);
                }

                // Cost is the row cost when positive, otherwise the stock purchase cost. Stock is
                // cleared afterwards when the line has no stock id, so the cost can still come
                // from stock while quantity adjustment and reservations see no stock.
                var cout = projet.Cout;
                if (cout <= 0 && stock != null)
                    cout = Convert.ToDecimal(stock.coutAchat);

                if (!ligneTransaction.IdStock.HasValue)
                    stock = null;

                ligneTransaction.Description = projet.Description;
                ligneTransaction.IdUniteMesure = projet.IdUnite;

                // The quantity is recomputed from tabMateriau for this description and product.
                // AjusterQuantite can then change it through ref, based on product, stock and
                // category.
                var total = getTotalByDescription(projet.Description, projet.IdProduit, tabMateriau,
                    Projet.TypeLigne.produits, projet.Cout, projet.Prix, projet.EstUnique);
                var quantite = Convert.ToDecimal(total);
                Methodes.AjusterQuantite(produit, stock, categorie, ref quantite, false, false);

                // The header sousTotalModifie audit is written when quantity or price changes; a
                // change of cost alone does not trigger it.
                var sousTotalModifie = false;
                var oldqte = ligneTransaction.QteVendue.HasValue ? ligneTransaction.QteVendue.Value : 0;
                var oldprix = ligneTransaction.Prix.GetValueOrDefault();
                var oldcout = ligneTransaction.Cout.GetValueOrDefault();

                // A lifted comparison with a null QteVendue counts as a change. ValeurModifie is
                // the raw total minus the stored quantity, so 10 against a stored 8 gives 2.
                if (ligneTransaction.QteVendue != quantite)
                {
                    var stdet = new SuiviTransaction.Detail(DateTime.Now, ligneTransaction.IdLigneTransaction, Auth.Usager.Id,
                        SuiviTransaction.ActionPosee.changementQte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                    stdet.ValeurModifie = Convert.ToDecimal(total) - ligneTransaction.QteVendue.GetValueOrDefault();
                    stdet.Insert();
                    sousTotalModifie = true;
                }

                if (cout != ligneTransaction.Cout)
                {
                    var stdet = new SuiviTransaction.Detail(DateTime.Now, ligneTransaction.IdLigneTransaction, Auth.Usager.Id,
                            SuiviTransaction.ActionPosee.changementCout, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                    stdet.ValeurModifie = cout - (ligneTransaction.Cout.HasValue ? ligneTransaction.Cout.Value : 0);
                    stdet.Insert();
                }

                if (projet.Prix != ligneTransaction.Prix)
                {
                    var stdet = new SuiviTransaction.Detail(DateTime.Now, ligneTransaction.IdLigneTransaction, Auth.Usager.Id,
                            SuiviTransaction.ActionPosee.changementPrix, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                    stdet.ValeurModifie = projet.Prix - (ligneTransaction.Prix.HasValue ? ligneTransaction.Prix.Value : 0);
                    stdet.Insert();
                    sousTotalModifie = true;
                }

                // UpdatePrixRegulier runs before Prix is overwritten, because it depends on
                // comparing the stored price with the row price.
                ligneTransaction.QteVendue = quantite;
                if (ligneTransaction.Prix != projet.Prix)
                    ligneTransaction.UpdatePrixRegulier(connexion.MySqlCommande, projet.Prix);
                ligneTransaction.Prix = projet.Prix;
                ligneTransaction.Cout = cout;
                ligneTransaction.Note = projet.Note;
                ligneTransaction.Update();

                if (sousTotalModifie)
                {
                    var stenteteligne = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction,
                        Auth.Usager.Id, SuiviTransaction.ActionPosee.sousTotalModifie,
                        transactionEnCours.IdSuccursale);
                    stenteteligne.Insert();
                }

                // The old amount uses the old quantity and price; the new amount uses the new
                // ones. Both apply the line's current discount and transport. Example: old
                // quantity 2, price 10, discount 0.1 gives 9.00 × 2 = 18.00. New quantity 3 gives
                // 27.00, a delta of 9.00. With cost 5 and transport 1, the cost goes from 12.00 to
                // 18.00.
                var qtevendue = ligneTransaction.QteVendue.HasValue ? ligneTransaction.QteVendue.Value : 0;
                var prixvendu = ligneTransaction.Prix.HasValue ? ligneTransaction.Prix.Value : 0;
                var coutvendu = ligneTransaction.Cout.HasValue ? ligneTransaction.Cout.Value : 0;
                var montantarticle = Math.Round(oldqte * Math.Round(oldprix - oldprix * ligneTransaction.Escompte.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                var montantarticleprime = Math.Round(qtevendue * Math.Round(prixvendu - prixvendu * ligneTransaction.Escompte.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                var coutarticleprime = Math.Round(qtevendue * (coutvendu + ligneTransaction.ProvisionTransport.GetValueOrDefault()), 2, MidpointRounding.AwayFromZero);
                var coutarticle = Math.Round(oldqte * (oldcout + ligneTransaction.ProvisionTransport.GetValueOrDefault()), 2, MidpointRounding.AwayFromZero);

                // A quantity change produces a record with both cost and amount deltas. A change
                // of price alone records only the amount delta, with the cost delta at 0.
                // Quotations produce neither.
                if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && ligneTransaction.QteVendue != oldqte)
                {
                    var dujour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, coutarticleprime - coutarticle,
                        montantarticleprime - montantarticle, transactionEnCours.TypeTransaction,
                        Transaction.DuJour.ActionPosee.modificationQte, transactionEnCours.IdSuccursale);
                    dujour.Insert();
                }
                else if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && ligneTransaction.Prix != oldprix)
                {
                    var dujour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0,
                        montantarticleprime - montantarticle, transactionEnCours.TypeTransaction,
                        Transaction.DuJour.ActionPosee.modificationPrix, transactionEnCours.IdSuccursale);
                    dujour.Insert();
                }

                // Reservations change only for a bonDeVente whose quantity changed, whose product
                // does not ignore reserves, and whose category manages inventory.
                if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && produit != null &&
                    !produit.IgnorerReserve && ligneTransaction.QteVendue != oldqte && categorie != null &&
                    categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                {
                    // Because && binds tighter than ||, the old priorities are released when the
                    // product changed, or when a current stock differs from the old one.
                    // QteReserve is then cleared.
                    if (oldProduit.HasValue && oldStock.HasValue &&
                        (oldProduit.Value != produit.id || stock != null && oldStock.Value != stock.id))
                    {
                        ligneTransaction.DeletePriorite(oldStock.Value, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                        ligneTransaction.QteReserve = null;
                    }

                    // Case one: a stock, a mode other than nonApplicable and a positive quantity.
                    // The inventory is read through the shared command, QteReserve is set to the
                    // sum of the line's existing priorities, and quantity is reprioritised against
                    // the old stock and quantity.
                    if (stock != null && categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable &&
                        ligneTransaction.QteVendue > 0)
                    {
                        var inventaire = Singleton.GetInstance.GetDatabase2.GetInventaire
                            .GetInventaireParStckEtSucc(connexion.MySqlCommande, ligneTransaction.IdStock.Value, transactionEnCours.IdSuccursale, true);
                        var priorites = Singleton.GetInstance.GetDatabase.GetPriorite
                            .GetPrioriteParIdLigneTransac(ligneTransaction.IdLigneTransaction, null);
                        ligneTransaction.QteReserve = priorites.Sum(x => x.Quantite);
                        Methodes.QteAprioriserPourDetailExistant(inventaire, ligneTransaction, stock, categorie, oldStock, oldqte,
                            transactionEnCours.IdSuccursale, transactionEnCours.IdSuccursale);
                    }
                    else if (stock == null && oldStock.HasValue && categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                    {
                        ligneTransaction.DeletePriorite(oldStock.Value, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                    }
                    else if (stock != null && (!ligneTransaction.QteVendue.HasValue || ligneTransaction.QteVendue.Value <= 0) &&
                        categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                    {
                        ligneTransaction.RemoveStock();
                        ligneTransaction.DeletePriorite(stock.id, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                    }
                    else if (stock != null && categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                    {
                        ligneTransaction.DeletePriorite(stock.id, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                    }
                }
                else if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && categorie != null &&
                    produit != null && produit.IgnorerReserve &&
                    categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible &&
                    ligneTransaction.QteVendue != oldqte)
                {
                    var ignorerReserve = Singleton.GetInstance.GetDatabase.GetFacturation
                        .GetSuccursaleReserve(ligneTransaction.IdLigneTransaction);
                    if (ignorerReserve == null)
                    {
                        ignorerReserve = new Transaction.Detail.IgnorerReserve(ligneTransaction.IdLigneTransaction, transactionEnCours.IdSuccursale);
                        ignorerReserve.Insert();
                    }
                    else
                        ignorerReserve.UpdateSuccursale(transactionEnCours.IdSuccursale);
                }
            }

            #endregion MATERIAUX

            #region INSTALLATION

            // Installation categories come from the same singleton list as the material
            // categories.
            var categoriesInstallation = Singleton.GetInstance.LstCategories2;

            // Phase 3: installation rows with no transaction line yet.
            SetQuantite("3/6");
            nbCle = 0;
            SetMax(lstProjetsInstallation.FindAll(x => x.IdLigneTransaction == 0).Count);

            foreach (var projet in lstProjetsInstallation.FindAll(x => x.IdLigneTransaction == 0))
            {
                nbCle++;
                SetProgress(nbCle);
                if (projet.TotalAffichage.HasValue)
                    continue;

                var ligneTransaction = new Transaction.Detail(0, idTransaction, 0,
                    Singleton.GetInstance.GetDatabase.GetFacturation.GetProchaineLigne(idTransaction));

                // For a catalogue product, stock, supplier and transport are set as in phase 1.
                // The cost read here is replaced below by the row or package cost.
                if (projet.IdProduit > 0)
                {
                    var produit = Singleton.GetInstance.GetDatabase.GetProduit
                                .GetProduitParId(projet.IdProduit);
                    ligneTransaction.IdProduit = produit.id;
                    var category = categoriesInstallation.Find(x => x.IdCategorie == produit.categorie);
                    if (category.ModeDeReservation == Categories.ModeReservation.genereStock)
                    {
                        ligneTransaction.IdStock = 0;
                        var stockentree = Singleton.GetInstance.GetDatabase.GetFacturation
                                    .GetDernierStockPourProduit(produit.id);
                        var fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur
                                    .GetFournisseurParNumero(stockentree.fournisseur);
                        ligneTransaction.IdFournisseur = fournisseur != null ? fournisseur.IdFournisseur : 0;
                        ligneTransaction.Cout = Convert.ToDecimal(stockentree.coutAchat);
                        ligneTransaction.ProvisionTransport =
                            Convert.ToDecimal(stockentree.prixTransport);
                    }
                    else
                    {
                        var stock = Singleton.GetInstance.GetDatabase.GetStock
                                    .GetStockParIdProduit(produit.id);
                        ligneTransaction.IdStock = stock.id;
                        var fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur
                                    .GetFournisseurParNumero(stock.fournisseur);
                        ligneTransaction.IdFournisseur = fournisseur != null ? fournisseur.IdFournisseur : 0;
                        ligneTransaction.Cout = Convert.ToDecimal(stock.coutAchat);
                        ligneTransaction.ProvisionTransport = Convert.ToDecimal(stock.prixTransport);
                    }
                }
                else
                {
                    ligneTransaction.IdProduit = projet.IdProduit;
                    ligneTransaction.IdStock = 0;
                    ligneTransaction.IdFournisseur = 0;
                    ligneTransaction.Cout = projet.Cout;
                    ligneTransaction.ProvisionTransport = 0;
                }

                ligneTransaction.IdUniteMesure = projet.IdUnite;
                ligneTransaction.IdGroupe = 0;
                var cout = default(decimal);
                // A plain row (IdSousGroupe 0), or a package row with a DescriptionPose, uses its
                // own cost. A package row with a blank DescriptionPose sums the cost of its
                // sub-group. Price is chosen the same way, and both are written back to the row.
                if (projet.IdSousGroupe == 0)
                    cout = projet.Cout;
                else
                if (string.IsNullOrWhiteSpace(projet.DescriptionPose))
                    cout = getTotalCoutSousGroupe(projet.IdProduit, projet.Description, projet.EstUnique);
                else
                    cout = projet.Cout;

                var prix = default(decimal);
                if (projet.IdSousGroupe == 0)
                    prix = projet.Prix;
                else
                if (string.IsNullOrWhiteSpace(projet.DescriptionPose))
                    prix = getTotalPrixSousGroupe(projet.IdProduit, projet.Description, projet.EstUnique);
                else
                    prix = projet.Prix;

                projet.Cout = cout;
                projet.Prix = prix;

                // Only plain rows recompute Total from tabInstallation. Package lines get quantity
                // 1, so the price is the whole package.
                if (projet.IdSousGroupe == 0)
                {
                    projet.Total =
                        getTotalByDescription(projet.Description, projet.IdProduit,
                    tabInstallation, Projet.TypeLigne.produits, projet.Cout, projet.Prix, projet.EstUnique);
                }

                ligneTransaction.QteVendue = projet.IdSousGroupe > 0 ? 1 : projet.Total;
                ligneTransaction.QteExpedie = 0;
                ligneTransaction.Prix = prix;
                ligneTransaction.Cout = cout;
                ligneTransaction.Escompte = 0;
                ligneTransaction.Description = projet.Description;
                ligneTransaction.Piece = "";
                ligneTransaction.Note = projet.Note;
                ligneTransaction.PrixRegulier = prix;
                ligneTransaction.Insert();

                Methodes.MiseAJourTauxSurchargeSurLigneTransaction(connexion.MySqlCommande,
                    Singleton.GetInstance.Parametre, ligneTransaction.IdLigneTransaction);

                var query = string.Empty;
                // Rows are linked as in phase 1, but the sub-group must also match, so identical
                // descriptions in different packages get separate lines.
                foreach (var proj in lstProjetsInstallation.FindAll(x =>
                    x.IdProduit == projet.IdProduit && x.Description == projet.Description &&
                    x.IdSousGroupe == projet.IdSousGroupe && x.Note == projet.Note))
                {
                    proj.IdLigneTransaction = ligneTransaction.IdLigneTransaction;
                    query += proj.UpdateString();
                }

                if (!string.IsNullOrWhiteSpace(query))
                    isModify = Projet.ExecuteQueryText(query);

                var stEntete = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id,
                        SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale);
                var stDetail = new SuiviTransaction.Detail(DateTime.Now, ligneTransaction.IdLigneTransaction, Auth.Usager.Id,
                        SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                stEntete.Insert();
                stDetail.Insert();

                // prix and cout are reused here to hold the line's stored values for the daily
                // amounts; discount and transport are still zero.
                var qtevendue = ligneTransaction.QteVendue.HasValue ? ligneTransaction.QteVendue.Value : 0;
                prix = ligneTransaction.Prix.HasValue ? ligneTransaction.Prix.Value : 0;
                cout = ligneTransaction.Cout.HasValue ? ligneTransaction.Cout.Value : 0;
                var montantarticle = Math.Round(qtevendue * Math.Round(prix - prix * 0m, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                var coutarticle = Math.Round(qtevendue * (cout + 0m), 2, MidpointRounding.AwayFromZero);

                if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && (montantarticle != 0 || coutarticle != 0))
                {
                    var dujour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, coutarticle, montantarticle,
                        transactionEnCours.TypeTransaction, Transaction.DuJour.ActionPosee.nouveauDetail, transactionEnCours.IdSuccursale);
                    dujour.Insert();
                }
            }

            // Phase 4: every linked package row gets detailed entries for the rows of its
            // sub-group in lstProjetsInstallationGlobal.
            SetQuantite("4/6");
            nbCle = 0;
            SetMax(lstProjetsInstallation.FindAll(x => x.IdLigneTransaction > 0 && x.IdSousGroupe > 0).Count);

            foreach (var forfait in lstProjetsInstallation.FindAll(x => x.IdLigneTransaction > 0 && x.IdSousGroupe > 0))
            {
                nbCle++;
                SetProgress(nbCle);

                foreach (var projet in lstProjetsInstallationGlobal.FindAll(x => x.IdSousGroupe == forfait.IdSousGroupe))
                {
                    // A row that already has a detailed entry is skipped. This includes matching
                    // rows given one earlier in this loop, which also stops duplicates when
                    // several package rows share a sub-group.
                    if (projet.IdLigneInstallation > 0)
                        continue;

                    // The entry hangs under the package's transaction line; its order comes from
                    // GetProchaineOrdre for that line.
                    var insdet = new Transaction.InstallationDetaille(0, forfait.IdLigneTransaction,
                        Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetProchaineOrdre(forfait.IdLigneTransaction));

                    if (projet.IdProduit > 0)
                    {
                        var produit = Singleton.GetInstance.GetDatabase.GetProduit
                                    .GetProduitParId(projet.IdProduit);
                        insdet.IdProduit = produit.id;
                    }
                    else
                    {
                        insdet.IdProduit = null;
                    }

                    insdet.IdUniteMesure = projet.IdUnite;
                    insdet.Description = projet.Description;
                    // The detailed quantity is computed from product, description, cost, price,
                    // uniqueness, pose description and package pose product.
                    insdet.Quantite = getTotalProduitDetaille(projet.IdProduit, projet.Description, projet.Cout, projet.Prix,
                        projet.EstUnique, projet.DescriptionPose, projet.IdProduitPoseForf);
                    insdet.Cout = projet.Cout;
                    insdet.Prix = projet.Prix;
                    insdet.Note = projet.Note;
                    insdet.Insert();

                    // The row stores both the package line id and the new entry id, and its update
                    // is the first statement of the batch.
                    projet.IdLigneTransaction = insdet.IdLigneTransaction;
                    projet.IdLigneInstallation = insdet.IdInsDetaille;

                    var query = string.Empty;
                    query += projet.UpdateString();
                    // Other rows of the same sub-group with the same product, description and note
                    // share the entry. x != projet compares references, so the row already handled
                    // is not added twice.
                    foreach (var proj in lstProjetsInstallationGlobal.FindAll(x => x != projet &&
                        x.IdSousGroupe == projet.IdSousGroupe && x.IdProduit == projet.IdProduit &&
                        x.Description == projet.Description && x.Note == projet.Note))
                    {
                        proj.IdLigneTransaction = insdet.IdLigneTransaction;
                        proj.IdLigneInstallation = insdet.IdInsDetaille;
                        query += proj.UpdateString();
                    }

                    if (!string.IsNullOrWhiteSpace(query))
                        isModify = Projet.ExecuteQueryText(query);
                }
            }

            // Phase 5 updates every linked installation row, including lines created in phase 3.
            // It captures the old cost, price and quantity before anything changes.
            SetQuantite("5/6");
            nbCle = 0;
            SetMax(lstProjetsInstallation.FindAll(x => x.IdLigneTransaction > 0).Count);

            foreach (var projet in lstProjetsInstallation.FindAll(x => x.IdLigneTransaction > 0))
            {
                nbCle++;
                SetProgress(nbCle);
                if (projet.TotalAffichage.HasValue)
                    continue;

                var ligne = Singleton.GetInstance.GetDatabase.GetFacturation
                                    .GetDetailParId(projet.IdLigneTransaction);

                if (ligne == null)
                    continue;
                if (ligne.IdFacture > 0)
                    continue;
                ligne.Description = projet.Description;
                ligne.IdUniteMesure = projet.IdUnite;

                var oldcout = ligne.Cout.HasValue ? ligne.Cout.Value : 0;
                var oldprix = ligne.Prix.HasValue ? ligne.Prix.Value : 0;
                var oldqte = ligne.QteVendue.HasValue ? ligne.QteVendue.Value : 0;

                // Cost, price and Total are derived exactly as in phase 3 and written back to the
                // row.
                var cout = default(decimal);
                if (projet.IdSousGroupe == 0)
                    cout = projet.Cout;
                else
                if (string.IsNullOrWhiteSpace(projet.DescriptionPose))
                    cout = getTotalCoutSousGroupe(projet.IdProduit, projet.Description, projet.EstUnique);
                else
                    cout = projet.Cout;

                var prix = default(decimal);
                if (projet.IdSousGroupe == 0)
                    prix = projet.Prix;
                else
                if (string.IsNullOrWhiteSpace(projet.DescriptionPose))
                    prix = getTotalPrixSousGroupe(projet.IdProduit, projet.Description, projet.EstUnique);
                else
                    prix = projet.Prix;

                projet.Cout = cout;
                projet.Prix = prix;

                if (projet.IdSousGroupe == 0)
                {
                    projet.Total =
                        getTotalByDescription(projet.Description, projet.IdProduit,
                    tabInstallation, Projet.TypeLigne.produits, projet.Cout, projet.Prix, projet.EstUnique);
                }

                // A package line always carries quantity 1; a plain line carries its Total.
                var valeur = projet.IdSousGroupe > 0 ? 1 : projet.Total;

                // These audits run before the line is overwritten, so they still compare against
                // the stored values. For example, a row price of 120 against a stored 100 records
                // 20.
                if (ligne.QteVendue != valeur)
                {
                    var stdet = new SuiviTransaction.Detail(DateTime.Now, ligne.IdLigneTransaction, Auth.Usager.Id,
                        SuiviTransaction.ActionPosee.changementQte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                    stdet.ValeurModifie = valeur - (ligne.QteVendue != null ? ligne.QteVendue.Value : 0);
                    stdet.Insert();
                }

                if (projet.Cout != ligne.Cout)
                {
                    var stdet = new SuiviTransaction.Detail(DateTime.Now, ligne.IdLigneTransaction, Auth.Usager.Id,
                            SuiviTransaction.ActionPosee.changementCout, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                    stdet.ValeurModifie = projet.Cout - oldcout;
                    stdet.Insert();
                }

                if (projet.Prix != ligne.Prix)
                {
                    var stdet = new SuiviTransaction.Detail(DateTime.Now, ligne.IdLigneTransaction, Auth.Usager.Id,
                            SuiviTransaction.ActionPosee.changementPrix, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                    stdet.ValeurModifie = projet.Prix - oldprix;
                    stdet.Insert();
                }

                // On a product change, a nonApplicable category on a non-quotation clears IdStock;
                // otherwise the last stock entry of the new product is used. No reservations are
                // touched in this phase.
                if (ligne.IdProduit != projet.IdProduit && projet.IdProduit > 0)
                {
                    ligne.IdProduit = projet.IdProduit;
                    ligne.Description = projet.Description;

                    var stdet = new SuiviTransaction.Detail(DateTime.Now, ligne.IdLigneTransaction, Auth.Usager.Id,
                            SuiviTransaction.ActionPosee.changementProduit, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                    stdet.Insert();

                    var produit = Singleton.GetInstance.GetDatabase.GetProduit
                                .GetProduitParId(ligne.IdProduit.Value);
                    var category = categoriesInstallation.Find(x => x.IdCategorie == produit.categorie);
                    if (category.ModeDeReservation == Categories.ModeReservation.nonApplicable &&
                        transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                    {
                        ligne.IdStock = null;
                    }
                    else
                    {
                        var stock = Singleton.GetInstance.GetDatabase.GetFacturation
                                    .GetDernierStockPourProduit(produit.id);
                        ligne.IdStock = stock.id;
                    }
                }

                ligne.Cout = projet.Cout;
                // The regular price is updated only when the price changed, and before Prix is
                // overwritten.
                if (ligne.Prix != projet.Prix)
                    ligne.UpdatePrixRegulier(connexion.MySqlCommande, projet.Prix);
                ligne.Prix = projet.Prix;
                ligne.QteVendue = valeur;
                ligne.Note = projet.Note;
                ligne.Update();

                // The header sousTotalModifie audit follows a change of quantity or price,
                // comparing against the values captured before the update.
                if (oldqte != ligne.QteVendue || oldprix != ligne.Prix)
                {
                    var stenteteligne = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction,
                        Auth.Usager.Id, SuiviTransaction.ActionPosee.sousTotalModifie,
                        transactionEnCours.IdSuccursale);
                    stenteteligne.Insert();
                }

                // The daily deltas are computed exactly as in phase 2, using old and new quantity,
                // price and cost with the line's discount and transport.
                var qtevendue = ligne.QteVendue != null ? ligne.QteVendue.Value : 0;
                var prixvendu = ligne.Prix != null ? ligne.Prix.Value : 0;
                var coutvendu = ligne.Cout != null ? ligne.Cout.Value : 0;
                var montantarticle = Math.Round(oldqte * Math.Round(oldprix - oldprix * ligne.Escompte.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                var montantarticleprime = Math.Round(qtevendue * Math.Round(prixvendu - prixvendu * ligne.Escompte.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                var coutarticleprime = Math.Round(qtevendue * (coutvendu + ligne.ProvisionTransport.GetValueOrDefault()), 2, MidpointRounding.AwayFromZero);
                var coutarticle = Math.Round(oldqte * (oldcout + ligne.ProvisionTransport.GetValueOrDefault()), 2, MidpointRounding.AwayFromZero);

                if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && ligne.QteVendue != oldqte)
                {
                    var dujour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, coutarticleprime - coutarticle,
                        montantarticleprime - montantarticle, transactionEnCours.TypeTransaction,
                        Transaction.DuJour.ActionPosee.modificationQte, transactionEnCours.IdSuccursale);
                    dujour.Insert();
                }
                else if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission && ligne.Prix != oldprix)
                {
                    var dujour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0,
                        montantarticleprime - montantarticle, transactionEnCours.TypeTransaction,
                        Transaction.DuJour.ActionPosee.modificationPrix, transactionEnCours.IdSuccursale);
                    dujour.Insert();
                }
            }

            // Phase 6: rows with a detailed entry are grouped by description, product, line type,
            // cost, price and uniqueness, and only the first row of each group is used. The
            // maximum is computed with the same grouping.
            SetQuantite("6/6");
            nbCle = 0;
            SetMax(lstProjetsInstallationGlobal.FindAll(x => x.IdLigneInstallation > 0)
                .GroupBy(x => new { x.Description, x.IdProduit, x.TypeDeLigne, x.Cout, x.Prix, x.EstUnique })
                .Select(g => g.First()).ToList().Count);

            foreach (var projet in lstProjetsInstallationGlobal.FindAll(x => x.IdLigneInstallation > 0)
                .GroupBy(x => new { x.Description, x.IdProduit, x.TypeDeLigne, x.Cout, x.Prix, x.EstUnique })
                .Select(g => g.First()).ToList())
            {
                nbCle++;
                SetProgress(nbCle);

                // A detailed entry that can no longer be found is skipped.
                var insdet = Singleton.GetInstance.GetDatabase.GetInstallationDetaille
                    .GetInstallationDetaille(projet.IdLigneInstallation);

                if (insdet == null)
                    continue;

                if (insdet.IdProduit != projet.IdProduit)
                    insdet.IdProduit = projet.IdProduit;

                insdet.IdUniteMesure = projet.IdUnite;
                insdet.Description = projet.Description;
                // The quantity is recomputed from the current rows, and the entry takes the row's
                // unit, description, cost, price and note.
                insdet.Quantite = getTotalProduitDetaille(projet.IdProduit, projet.Description, projet.Cout, projet.Prix,
                    projet.EstUnique, projet.DescriptionPose, projet.IdProduitPoseForf);
                insdet.Cout = projet.Cout;
                insdet.Prix = projet.Prix;
                insdet.Note = projet.Note;
                insdet.Update();
            }

            #endregion INSTALLATION

            // Once all lines exist, the purchase surcharge is recalculated for the whole
            // transaction on the shared command. Profitability is recorded only for non-quotation
            // transactions.
            Methodes.CalculerSurchargeAchat(connexion.MySqlCommande, transactionEnCours.IdTransaction, transactionEnCours,
     Auth.Usager.Id, Singleton.GetInstance.LstCategories2, Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais());

            if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                Methodes.EnregistrerProfitabilite2(connexion.MySqlCommande, transactionEnCours.IdTransaction);

            // The shared connection is closed and disposed only after the final calculations that
            // use it.
            connexion.MySqlCommande.Connection.Close();
            connexion.Dispose();

            Cursor = Cursors.Default;

            // isModify is cleared and fermerFenetre is set before Close. RafraichirTransaction is
            // set only when validation is true.
            isModify = false;
            fermerFenetre = true;

            if (validation)
                RafraichirTransaction = true;

            Close();
        }
    }
}
