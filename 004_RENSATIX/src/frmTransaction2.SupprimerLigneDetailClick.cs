using RENSATIX.Comptabilite;
using CsvHelper;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraReports.UI;
using Ionic.Zip;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components.Ribbon;
using ShopifySharp;
using ShopifySync;
using ShopifySync.Poco;
using RENSATIX.Ensemble_produits;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using static DevExpress.CodeParser.Diagnostics.SyntaxTreeDiagnosticsReport;
using static DevExpress.Utils.Drawing.Helpers.NativeMethods;
using static RENSATIX.Entites.Notification;
using static RENSATIX.Entites.Singleton;
using static RENSATIX.Entites.SuiviTransaction.Detail;
using static RENSATIX.Entites.Transaction.Detail;
using static RENSATIX.Entites.Transaction.DuJour;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        #region Methodes
        /// <summary>
        /// Supprimer un detail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSupprimerLigneDetail_Click(object sender, EventArgs e)
        {
            Transaction.Detail dtl;

            Entites.Parametre param;

            string strMessage;

            bool blnDetailDansProjet;

            List<Transaction.Detail.Statut> lstStatutEnCours;

            /// si le dossier a été modifié durant l'utilisation on rafraichit la transaction.
            if (!VerifierTransactionAJour())
            {
                // A stale transaction is only reloaded; the user has to click again to delete, so
                // no check below ever runs against outdated data.
                RafraichirTransaction();
            }
            else
            {
                // Nothing is deleted unless the current cell is actually selected.
                if (dgvDetail.CurrentCell == null ||
                (dgvDetail.CurrentCell != null && !dgvDetail.CurrentCell.Selected))
                    return;
                /// On vérifie la sélection de cellule sur la grille
                /// sinon on ne supprime pas de ligne.
                int rowIndex = dgvDetail.CurrentCell.RowIndex;
                // A selection spanning more than one row aborts silently, so a multi-row selection
                // can never delete only the current row by accident.
                foreach (DataGridViewCell cell in dgvDetail.SelectedCells)
                {
                    // Any selected cell outside the current row cancels the whole action, not just
                    // that cell.
                    if (cell.RowIndex != rowIndex)
                        return;
                }
                /// On récupère le détail que l'on veut supprimer
                dtl = lstDetail[dgvDetail.CurrentCell.RowIndex];

                /// On vérifie si le dossier provient d'une importation de commande en ligne, 
                /// c'est impossible de faire des ajustements dessus à l'interne.
                if (transactionEnCours.IdEntiteImporte > 0 &&
                    (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.bonDeVente ||
                    !frmAutorisation.Autoriser("modifier_bonvente_importe_logiciel_estimation")) &&
                    (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble ||
                    Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailFournisseur(dtl.IdLigneTransaction) != null))
                {
                    // Imported online documents are locked for set lines and for lines with a
                    // supplier detail; only a sales order whose user holds the estimation-import
                    // permission gets past this guard.
                    string strMessageEstimation = "Vous ne pouvez pas apporter des ajustements " +
                        "sur un produit importé à partir de votre logiciel d'estimation";
                    if (Langue.IsAnglais())
                        strMessageEstimation = "You cannot make adjustments to a product imported from your estimation software.";
                    MessageBox.Show(strMessageEstimation, "Attention");
                }
                else
                {
                    /// Si le détail est un ensemble on modifie le groupe
                    if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble &&
                        dtl.IdTransactionEnsemble != null)
                    {
                        // The set's lines are converted to the interface model so the API can
                        // validate the whole set in one call.
                        List<Interfaces.Entites.Transaction.Detail> details = new List<Interfaces.Entites.Transaction.Detail>();
                        /// On transforme les détails des interfaces pour les envoyer en HTTP
                        lstLignesEnsembleDetail.ForEach(d => details.Add(d.DetailToInterfaces()));

                        /// On supprime l'ensemble s'il est correspond au critère de l'API
                        Interfaces.Http.Response response = HTTPs.Facturation.SupprimerDetail(transactionEnCours.TransactionToInterfaces(), dtl.DetailToInterfaces(), details, false, this);
                        // The first call passes false, so the API only validates; the flags below
                        // come from that dry run and nothing is deleted yet.
                        Interfaces.Http.Response.Facturation.SupprimerDetail mdlSupDetail = response.GetFacturation.GetSupprimerDetail;
                        string strMessageEstimation;

                        // The flags are checked in a fixed order and only the first one that is
                        // set is reported, so the user sees one blocking reason at a time.
                        if (mdlSupDetail.MontantInstallationPayer)
                        {
                            if (Langue.IsAnglais())
                                strMessageEstimation = $"You can not delete this set line since an amount has been paid to the service provider for this retail line: {mdlSupDetail.DescriptionProduitValidation}";
                            else
                                strMessageEstimation = $"Vous ne pouvez pas supprimer cette ligne d'ensemble puisqu'un montant a été payé au fournisseur de service pour cette ligne de détail : {mdlSupDetail.DescriptionProduitValidation}";

                            MessageBox.Show(strMessageEstimation, "Attention");
                        }
                        else if (mdlSupDetail.DetailFlaggerDansPayable)
                        {
                            if (Langue.IsAnglais())
                                strMessageEstimation = $"The cost of this retail line: {mdlSupDetail.DescriptionProduitValidation} is locked, you cannot delete this set";
                            else
                                strMessageEstimation = $"Le coût de cette ligne de détail: {mdlSupDetail.DescriptionProduitValidation} est gélé, vous ne pouvez donc pas supprimer cet ensemble";

                            MessageBox.Show(strMessageEstimation, "Attention");
                        }
                        else if (mdlSupDetail.PrixInferieurAFacturerForfaitaire)
                        {
                            if (Langue.IsAnglais())
                                strMessageEstimation = $"You can modify the total of the retail line: {mdlSupDetail.DescriptionProduitValidation}, " +
                                    $"up to the amount allocated in the flat rate bill. Amount allocated : {mdlSupDetail.MontantInferieureAForfaitaire.ToString("C")}";
                            else
                                strMessageEstimation = $"Vous pouvez modifier le total de la ligne de détail: {mdlSupDetail.DescriptionProduitValidation}, " +
                                    $"jusqu'à concurrence du montant attribué lors de la facture forfaitaire. Montant attribué : {mdlSupDetail.MontantInferieureAForfaitaire.ToString("C")}";

                            MessageBox.Show(strMessageEstimation, "Attention");
                        }
                        else if (mdlSupDetail.LigneEnTraitement)
                        {
                            if (Langue.IsAnglais())
                                strMessageEstimation = $"You can not delete this set " +
                                    $"because this retail line: {mdlSupDetail.DescriptionProduitValidation} is being processed";
                            else
                                strMessageEstimation = $"Vous ne pouvez pas supprimer cet ensemble " +
                                    $"car cette ligne de détail: {mdlSupDetail.DescriptionProduitValidation} est en traitement";

                            MessageBox.Show(strMessageEstimation, "Attention");
                        }
                        else if (mdlSupDetail.FaitPartieDuneCommande)
                        {
                            if (Langue.IsAnglais())
                                strMessageEstimation = $"You can not delete this set " +
                                    $"because this retail line: {mdlSupDetail.DescriptionProduitValidation} is part of a pending order";
                            else
                                strMessageEstimation = $"Vous ne pouvez pas supprimer cet ensemble " +
                                    $"car cette ligne de détail: {mdlSupDetail.DescriptionProduitValidation} fait partie d'une commande en attente";

                            MessageBox.Show(strMessageEstimation, "Attention");
                        }
                        else if (mdlSupDetail.LigneRetourIntrouvable)
                        {
                            if (Langue.IsAnglais())
                                strMessageEstimation = $"Unable to locate the original retail line for this return: {mdlSupDetail.DescriptionProduitValidation}, it's then impossible to delete this set";
                            else
                                strMessageEstimation = $"Impossible de retrouver la ligne de détail originale pour ce retour: {mdlSupDetail.DescriptionProduitValidation}, il est donc impossible de supprimer cet ensemble";

                            MessageBox.Show(strMessageEstimation, "Attention");
                        }
                        else if (mdlSupDetail.ImpossibleAnnulerRetour)
                        {
                            if (Langue.IsAnglais())
                                strMessageEstimation = $"It is not possible to cancel the merchandise return of this retail line: {mdlSupDetail.DescriptionProduitValidation} because it has already been processed";
                            else
                                strMessageEstimation = $"Il est impossible d'annuler le retour de cette ligne de détail: {mdlSupDetail.DescriptionProduitValidation} puisqu'il a déjà été traité";

                            MessageBox.Show(strMessageEstimation, "Attention");
                        }
                        else
                        {
                            if (Langue.IsAnglais())
                                strMessageEstimation = $"Would you like to delete this set line?";
                            else
                                strMessageEstimation = $"Désirez-vous supprimer cette ligne d'ensemble?";

                            /// Si cet ensemble a des lignes retour mais que l'entête n'est pas un retour.
                            if (mdlSupDetail.ContientRetourMarchandise)
                            {
                                if (Langue.IsAnglais())
                                    strMessageEstimation += $" Some retail lines in this set have merchandise returns";
                                else
                                    strMessageEstimation += $" Certaines lignes de détail dans cet ensemble ont des retours de marchandise";
                            }

                            // Answering No leaves everything untouched, since only the validation
                            // call has run so far.
                            if (MessageBox.Show(strMessageEstimation, "Attention", MessageBoxButtons.YesNo).
                                Equals(DialogResult.No))
                                return;

                            // The same call is repeated with true to perform the deletion; its
                            // response replaces the dry-run result so TransfererEnFacture reflects
                            // the state after deletion.
                            response = HTTPs.Facturation.SupprimerDetail(transactionEnCours.TransactionToInterfaces(), dtl.DetailToInterfaces(), details, true, this);

                            mdlSupDetail = response.GetFacturation.GetSupprimerDetail;

                            /// On rafraichit éa grille
                            qitmRafraichir_MenuItemActivated(null, null);

                            /// On réinitialise la nouvelle ligne
                            ReinitialiserNouvelleLigne(string.Empty, true);

                            /// Si la transaction veut être transférée en facture,
                            /// on flag la variable est on affiche la facture.
                            if (mdlSupDetail.TransfererEnFacture)
                            {
                                // Both the entity and the form's typeEnCours are switched, because
                                // later display logic reads typeEnCours rather than the entity.
                                transactionEnCours.TypeTransaction = Transaction.TypeDeTransaction.facture;
                                typeEnCours = Transaction.TypeDeTransaction.facture;

                                AfficherFacture();
                                /// Débloque les champs nécessaires pour l'affchage des factures
                                DebloquerChamps(new Entites.Parametre());
                            }

                            // Only the set branch resets the cursor here; the validation dialogs
                            // above never change it.
                            Cursor = Cursors.Default;
                        }
                    }
                    else if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                    {
                        /// On vérifie si le détail est présent dans un projet pour qu'on informe l'usager 
                        /// qu'il va être aussi supprimé dans la grille de conception de soumission
                        blnDetailDansProjet = Singleton.GetInstance.GetDatabase.GetFacturation.IdLigneDetailExisteDansProjet(dtl.IdLigneTransaction);

                        /// On vérifie si la ligne est payé, si elle est payée le message l'indique
                        /// on n'autorise pas la suppression. 
                        if (dtl.GetMontantInstallationPaye() > 0.00m)
                        {
                            // Any positive amount paid to the service provider blocks deletion;
                            // zero or negative amounts let it continue.
                            if (Langue.IsAnglais())
                                strMessage = "You can not delete this retail line since an amount has been paid to the service provider";
                            else
                                strMessage = "Vous ne pouvez pas supprimer cette ligne de détail puisqu'un montant a été payé au fournisseur de service";
                            MessageBox.Show(strMessage, "Attention");
                        }
                        else
                        {
                            /// On vérifie gélé du prix SANS mettre de message ET sans vérifier si ligne est payé
                            /// car on l'a fait juste avant. Le message est le suivant le prix gélé.
                            /// Il touche UNIQUEMENT le fournisseur de service, on peut donc le supprimer
                            if (dtl.IsCoutGeler(true))
                                return;

                            /// Valider si le prix est inférieur au prix forfaitaire
                            if (!Methodes.ValiderPrixInferieurForfaitaire(dtl.IdLigneTransaction, 0.00m, dtl.Prix ?? 0.00m, (dtl.Escompte ?? 0.00m) / 100.00m))
                                return;

                            /// On vérifie le statut.
                            lstStatutEnCours = dtl.DeterminerStatut();
                            // A single blocking status among all those returned is enough to
                            // refuse; statuses not listed here, such as retourne, fall through.
                            foreach (Statut staEnCours in lstStatutEnCours)
                            {
                                switch (staEnCours)
                                {
                                    case Statut.aTransferer:
                                    case Statut.aCommander:
                                    case Statut.commande:
                                    case Statut.recu:
                                    case Statut.pRecu:
                                    case Statut.blEmis:
                                    case Statut.blPEmis:
                                    case Statut.facture:
                                    case Statut.crediter:
                                    case Statut.transfertEnCours:
                                    case Statut.expedie:
                                    case Statut.Pexpedie:
                                    case Statut.transfertPRecu:
                                    case Statut.reserveChezFournisseur:
                                    case Statut.aReserveChezFournisseur:
                                    case Statut.qteConfirme:
                                    case Statut.avisera:
                                    case Statut.backorder:
                                    case Statut.pComplete:
                                    case Statut.complete:
                                    case Statut.pPretAPartir:
                                    case Statut.pretAPartir:
                                    case Statut.enfabrication:
                                    case Statut.pFacturer:
                                        if (Langue.IsAnglais())
                                            strMessage = "You can not delete this retail line since it is being processed";
                                        else
                                            strMessage = "Vous ne pouvez pas supprimer cette ligne de détail puisqu'elle est en traitement";
                                        MessageBox.Show(strMessage, "Attention");
                                        return;
                                }
                            }

                            /// Avant de supprimer la ligne, on vérifie si elle a sa quantité vendue plus grande 
                            /// que 0 et si elle fait partie d'une commande passée.
                            if ((dtl.QteVendue ?? 0.00m) > 0.000m && dtl.FaitPartieDuneCommande())
                            {
                                /// On vérifie si la ligne est commandé, dans la 
                                /// où c'est le cas on affiche le numéro de la commande
                                CommandeFournisseur cmdFournisseur = Singleton.GetInstance.GetDatabase.GetCommande.
                                    GetCommandeParIdLigneTransaction(dtl.IdLigneTransaction);
                                // When the order can be found, its number is shown so the user can
                                // track it down; otherwise a generic pending-order message is
                                // shown.
                                if (cmdFournisseur != null)
                                {
                                    if (Langue.IsAnglais())
                                        strMessage = "You cannot delete this retail line because it was ordered in order # " + cmdFournisseur.NoCommande +
                                          ". To remove this product, you must first readjust (with permission) its sold quantity to 0 and save.";
                                    else
                                        strMessage = "Vous ne pouvez pas supprimer cette ligne de détail car elle a été commandé dans la commande # " + cmdFournisseur.NoCommande +
                                        ". Pour supprimer ce produit, vous devez avant tout réajuster (avec permission) à 0 sa quantité vendue et enregistrer.";
                                }
                                else
                                {
                                    if (Langue.IsAnglais())
                                        strMessage = "You can not delete this retail line since it is part of a pending order";
                                    else
                                        strMessage = "Vous ne pouvez pas supprimer cette ligne de détail puisqu'elle fait partie d'une commande en attente";
                                }
                                MessageBox.Show(strMessage, "Attention");
                            }
                            else
                            {
                                if (blnDetailDansProjet)
                                {
                                    if (Langue.IsAnglais())
                                        strMessage = "The product from this retail line will also be deleted from " +
                                        "the quotation grid design tool, would you like to continue?";
                                    else
                                        strMessage = "Le produit de cette ligne de détail sera aussi supprimer de la grille de conception " +
                                        "de soumission, désirez-vous continuer?";
                                    if (MessageBox.Show(strMessage, "*** Attention ***",
                                        MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    {
                                        /// Si on dit que non, on jette le code hors du bloc
                                        /// sans supprimer ni quoi que ce soit.
                                        return;
                                    }
                                }
                                /// On vérifie si c'est l'ajustement de l'ensemble
                                /// de produit. Si c'est le cas, on ne fait pas de 
                                /// supprmession complète, mais une mise à 0 des quantités
                                /// et on continue d'aller chercher les informations pour la suite.
                                param = new Entites.Parametre();
                                // The set adjustment product cannot be removed while the set still
                                // has a price and the line has other lines beside it in its set.
                                if (dtl.IdTransactionEnsemble != null && dtl.IdProduit != null &&
                                    dtl.IdProduit.Value == param.IdProduitAjustementEnsembleProduit &&
                                    lstLignesEnsembleDetail.Count(d => d.IdTransactionEnsemble == dtl.IdTransactionEnsemble) > 1)
                                {
                                    /// Récupérer le prix du groupe.
                                    Transaction.EnsembleProduit mdlGroupe = Singleton.GetInstance.GetDatabase.GetFacturation.
                                        GetTransactionEnsembleProduitParIdTransactionEnsemble(dtl.IdTransactionEnsemble.Value);
                                    /// Si il est défini, on averti qu'on ne peut pas
                                    /// supprimer le produit tant que le prix de produit
                                    /// groupe est encore défini.
                                    if (mdlGroupe.Prix != null)
                                    {
                                        // The French text is assigned first and replaced only when
                                        // the interface is in English; several messages below
                                        // follow the same pattern.
                                        strMessage = "Vous ne pouvez pas apporter des modifications à cette ligne de détail " +
                                            "car le produit est utilisé comme code d'ajustement sur le prix de vente dans l'ensemble de produit";
                                        if (Langue.IsAnglais())
                                            strMessage = "You cannot bring changes to this retail line because the product is being used as an adjusment code on the selling price in the set of products";
                                        MessageBox.Show(strMessage, "Attention");
                                        return;
                                    }
                                }

                                /// Si on est dans la situation où la ligne
                                /// de détail était un retour à la base, alors 
                                /// il faut informer l'usager qu'il va annuler
                                /// le retour.
                                if (dtl.StatutEnCours != null
                                    && dtl.StatutEnCours.Count == 1
                                    && dtl.StatutEnCours[0] == Transaction.Detail.Statut.retourne)
                                {
                                    Entites.Transaction.Retour mdlRetour = Singleton.GetInstance.GetDatabase.GetRetour.
                                        GetRetourParIdLigneRetourne(dtl.IdLigneTransaction);
                                    // Both the return record and the original delivered line have
                                    // to exist; if either is missing, nothing is changed.
                                    if (mdlRetour == null)
                                    {
                                        strMessage = "Impossible de retrouver la ligne de détail originale";
                                        if (Langue.IsAnglais())
                                            strMessage = "Unable to locate the original retail line";
                                        MessageBox.Show(strMessage, "Attention");
                                        return;
                                    }
                                    Entites.Transaction.Detail dtlOriginal = Singleton.GetInstance.GetDatabase.GetFacturation.
                                        GetDetailParId(mdlRetour.IdLigneTransactionLivre);
                                    if (dtlOriginal == null)
                                    {
                                        strMessage = "Impossible de retrouver la ligne de détail originale";
                                        if (Langue.IsAnglais())
                                            strMessage = "Unable to locate the original retail line";
                                        MessageBox.Show(strMessage, "Attention");
                                        return;
                                    }

                                    /// On informe l'usager  qu'il va annuler la ligne de détail et qu'il va être affecté.
                                    strMessage = "Désirez-vous annuler ce retour de marchandise?";
                                    if (Langue.IsAnglais())
                                        strMessage = "Do you want to cancel this merchandise return?";

                                    if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).
                                        Equals(DialogResult.No))
                                        return;

                                    /// On vérifie si la cellule est dans un ensemble de produit,
                                    /// dans la où c'est le cas on informe l'usager que tout l'ensemble
                                    /// va être supprimé.
                                    bool blnSupprimerGroupe = false;
                                    // A count of exactly 1 means this is the last detail line in
                                    // the set, so deleting it removes the set as well.
                                    if (dtl.IdTransactionEnsemble != null
                                        && lstLignesEnsembleDetail.Count(
                                        d => d.IdTransactionEnsemble != null
                                        && d.IdTransactionEnsemble.Value == dtl.IdTransactionEnsemble.Value
                                        && d.TypeLigne == Transaction.Detail.TypeDeLigne.detail) == 1)
                                    {
                                        strMessage = "Supprimer cette ligne de détail supprimera également " +
                                            "l'ensemble de produit. Désirez-vous continuer?";
                                        if (Langue.IsAnglais())
                                            strMessage = "Deleting this retail line will also delete its set of products. Would you like to continue?";
                                        if (MessageBox.Show(strMessage, "*** Attention ***",
                                            MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                            return;

                                        blnSupprimerGroupe = true;

                                    }

                                    /// On l'ajoute la quantité perdue juste avant de mettre
                                    /// la ligne en retour et qu'on la supprime, afin de
                                    /// pouvoir l'enlever du bon vente au suivant.
                                    Entites.Produit mdlProduit = Singleton.GetInstance.GetDatabase.GetProduit
                                        .GetProduitParId(dtl.IdProduit.Value);
                                    // Stock is only adjusted for categories whose inventory-impact
                                    // value is nonApplicable or nonGestionInventaire; any other
                                    // category, or a category that cannot be found, skips the
                                    // stock step.
                                    Entites.Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == mdlProduit.categorie);
                                    if (categorie != null &&
                                        (categorie.AucuneIncidenceEnInv == Entites.Categories.
                                        AucuneIncidenceInv.nonApplicable
                                        ||
                                        categorie.AucuneIncidenceEnInv == Entites.Categories.
                                        AucuneIncidenceInv.nonGestionInventaire))
                                    {
                                        /// *On obtient l'Id de la localisation de stock du retour,
                                        /// avec celle-ci on peut obtenir la quantité courante.
                                        /// On lui ajoute la quantité négative du détail pour pouvoir puis
                                        /// refaire un ajustement avec les bonnes informations par la suite.

                                        int intIdLocalisation = Singleton.GetInstance.GetDatabase.GetLocalisation.
                                            GetIdLocalisationRetour(mdlRetour.IdSuccursale);
                                        // The stock is looked up in the return location of the
                                        // returning branch, not in the current transaction's
                                        // branch.
                                        LocalisationStock mdlLocStock =
                                            LocalisationStock.GetLocalisationStockParLocalisationetStock(
                                                intIdLocalisation, dtl.IdStock.Value);
                                        /// MODIF DU 21 MARS 2015
                                        /// On vérfie si le produit a une quantité dans la localisation,
                                        /// dans le où il n'y a pas lieu d'en avoir c'est que le produit 
                                        /// se fait ajouter dans le retour à chaque fois lorsqu'il est ajouté de
                                        /// nouveau dans le stock
                                        /// ou dans une autre localisation que la bonne (predefit a null par example)
                                        /// donc il y a un problème avec la création des produits. On est dans l'obligation
                                        /// de passer dans le if pour pouvoir supprimer la ligne de retour en bas.
                                        if (mdlLocStock != null && Convert.ToDecimal(mdlLocStock.quantite)
                                            >= Math.Abs(dtl.QteVendue.Value))
                                        {
                                            // Adding the negative return quantity lowers the stock
                                            // held at the return location.
                                            mdlLocStock.quantite += dtl.QteVendue.Value;
                                            LocalisationStock.Enregistrer(mdlLocStock, mdlLocStock.idSuccursale);

                                            /// On créer un mouvement d'inventaire dû à l'ajustement de quantité sur 
                                            /// une ligne de transaction de retourne
                                            MouvementInv mdlMouv = new MouvementInv(dtl.IdProduit.Value,
                                                dtl.IdStock.Value, transactionEnCours.Reference.ToString(),
                                                string.Empty, Convert.ToDouble(dtl.QteVendue.Value),
                                                Entites.MouvementInv.Provenance.bv,
                                                Entites.MouvementInv.ActionPosee.detruire,
                                                /// MODIF DU 20 MAR 2014
                                                /// On prenais la succusale de la transaction en cours,
                                                /// hors dans le cas d'un transfert de location puisque la 
                                                /// localisation de retour existe pour chaque locaation la succursale de retour
                                                /// n'est pas la même que la transaction en cours.
                                                /// On prend donc la succursale du retour qui est bonne, en plus
                                                /// puisdque la localisation de retour est en cause, donc il s'agit
                                                /// bien de l'action de retour ici, la transaction en cours risque de ne pas la contenir lol.
                                                mdlRetour.IdSuccursale, mdlLocStock.idLocalisation);
                                        }
                                        else
                                        {
                                            strMessage = "Il est impossible d'annuler ce retour puisqu'il a déjà été traité";
                                            if (Langue.IsAnglais())
                                                strMessage = "It is not possible to cancel this merchandise return because it has already been processed";
                                            MessageBox.Show(strMessage, "Attention");
                                            return;
                                        }
                                    }

                                    /// On Ajoute un message au curseur pour indiquer à l'usager
                                    /// que le système travail.
                                    Cursor = Cursors.AppStarting;

                                    /// Si c'est le cas, on supprimer tous les produits de la grille de conception de soumission.
                                    if (blnDetailDansProjet)
                                        Singleton.GetInstance.GetDatabase.GetFacturation.
                                            DeleteLstProjetParIdLigneDetail(dtl.IdLigneTransaction);

                                    /// Delete notifications retour of merchandise associated with an detail
                                    Singleton.GetInstance.GetDatabase.GetNotification.DeleteNotifRetourMarchandise(dtl.IdLigneTransaction);

                                    /// On met en suivi que la ligne a été supprimmée lorsqu'on annule un retour de marchandise
                                    SuiviTransaction.Detail sutDtl = new SuiviTransaction.Detail(DateTime.Now,
                                        dtl.IdLigneTransaction, Auth.Usager.Id,
                                        Entites.SuiviTransaction.ActionPosee.
                                        retourMarchandiseAnnule,
                                        mdlRetour.IdSuccursale, dtl.IdTransaction);

                                    //07-05-2015 on ajoute la valeur quantité perdue pour pouvoir l'afficher dans les suivits
                                    sutDtl.ValeurModifie = Math.Abs(dtl.QteVendue.Value);

                                    sutDtl.Insert();

                                    if (Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                                    {
                                        Methodes.TraiterDemandeModificationAnnulation(false, true, dtl.IdLigneTransaction);
                                    }

                                    /// On supprime la ligne
                                    dtl.Delete();

                                    SuiviTransaction.Entete sutEtChargement = new SuiviTransaction.Entete(DateTime.Now,
                                        dtl.IdTransaction, Auth.Usager.Id,
                                        Entites.SuiviTransaction.ActionPosee.retourMarchandiseAnnule,
                                        mdlRetour.IdSuccursale);
                                    sutEtChargement.Insert();
                                    /// Puis dans le cas où il y avait une ligne dans
                                    /// les chargements que l'on supprime aussi.
                                    mdlRetour.Delete();

                                    /// On va chercher les lignes de détails de la transaction,
                                    /// pour resequencer les numéros.
                                    Singleton.GetInstance.GetDatabase.GetFacturation.
                                        ResequencerNumeroDeLigne(transactionEnCours.IdTransaction);

                                    /// *On recalcule les totaux. Désormais il faudra soustraire tous les détails,
                                    /// et non plus les additionner.
                                    decimal dclQuantite = dtl.QteVendue ?? 0.00m;
                                    decimal dclCout = dtl.Cout ?? 0.00m;
                                    decimal dclTransport = dtl.ProvisionTransport ?? 0.00m;
                                    decimal dclPrix = dtl.Prix ?? 0.00m;
                                    decimal dclEscompte = (dtl.Escompte ?? 0.00m) / 100.00m;

                                    // Cost covers transport as well: quantity -2 with cost 10.00
                                    // and transport 1.50 gives -23.00, recorded below as +23.00.
                                    decimal dclMontantCout = Math.Round(dclQuantite * (dclCout + dclTransport), 2, MidpointRounding.AwayFromZero);
                                    // The discounted unit price is rounded before multiplying:
                                    // price 19.99 at 10% gives 17.991, rounded to 17.99, then
                                    // times quantity, rounded to cents away from zero.
                                    decimal dclMontantMarge = Math.Round(dclQuantite * (Math.Round(dclPrix - (dclPrix * dclEscompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);

                                    /// *06-2012 modif : pour l'historique des ventes(facture ajout auto) la ligne pourrait sauter a l'effacement
                                    /// (car pourrait ne pas avoir de montant == montant a 0), je dois donc la persit.
                                    /// La query filtre automatiquement si un montant exist (ou pas depuis le 30-06-2012) on pourrait donc laisser sans gener.
                                    if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission
                                        && (dclMontantMarge != 0 || dclMontantCout != 0))
                                    {
                                        DuJour mdlVenteJour = new DuJour(0,
                                            transactionEnCours.IdTransaction,
                                            DateTime.Now,
                                            dclMontantCout * -1,
                                            dclMontantMarge * -1,
                                            transactionEnCours.TypeTransaction,
                                            /// MODIF DU 11 AOÛT 2014
                                            /// On indique que l'action est pour l'annulation d'une ligne
                                            /// de retour de marchandise.
                                            DuJour.ActionPosee.annulerRetourMarchandise, transactionEnCours.IdSuccursale);
                                        mdlVenteJour.Insert();
                                    }

                                    /// *On vérifie si la ligne était la dernière dans l'ensemble de produit,
                                    /// dans la où c'est le cas on supprime aussi le groupe.
                                    if (dtl.IdTransactionEnsemble != null)
                                    {
                                        Transaction.EnsembleProduit mdlEnsProduit = Singleton.GetInstance.GetDatabase.GetFacturation.
                                            GetTransactionEnsembleProduitParIdTransactionEnsemble(dtl.IdTransactionEnsemble.Value);
                                        // blnSupprimerGroupe is true only when this was the set's
                                        // last detail line and the user agreed to remove the set.
                                        if (blnSupprimerGroupe && mdlEnsProduit != null)
                                        {
                                            mdlEnsProduit.Delete();
                                        }
                                        /// On rafraichit le prix
                                        else if (mdlEnsProduit != null)
                                        {
                                            Ensemble_produits.EnsembleProduit mdlGroupe = Singleton.GetInstance.
                                                GetDatabase.GetEnsembleProduit
                                                .GetEnsembleProduitParId(mdlEnsProduit.IdEnsemble);
                                            /// *Si le prix est gelé, on recalcule le prix en fonction de la nouvelle entrée.
                                            if (mdlGroupe.GelerPrix == true)
                                            {
                                                /// On va chercher le nouveau total des produits
                                                List<Transaction.Detail> lstDetailParGroupe =
                                                    Singleton.GetInstance.GetDatabase.GetFacturation.
                                                    GetLstDetailParTransacEnsemblePourAffichage(
                                                        transactionEnCours.IdTransaction,
                                                        mdlEnsProduit.IdTransactionEnsemble);

                                                /// On effectue le total.
                                                /// 2015/01/16 on exempte les produits ajustement pour le calcul du prix groupe
                                                decimal dclPrixTotalProduits = 0.00m;
                                                // This test is always true inside the enclosing
                                                // frozen-price branch, so adjustment-product lines
                                                // are always excluded from the total and the else
                                                // branch never runs.
                                                if (mdlGroupe.GelerPrix == true)
                                                {
                                                    dclPrixTotalProduits = lstDetailParGroupe.FindAll(
                                            d => !(d.TypeLigne == Transaction.Detail.TypeDeLigne.detail
                                            && d.IdProduit != null && d.IdProduit.Value == param.IdProduitAjustementEnsembleProduit))
                                            .Sum(t => Math.Round(((t.QteVendue == null) ? 0.00m :
                                        t.QteVendue.Value * t.PrixVente), 2, MidpointRounding.AwayFromZero));
                                                }
                                                else
                                                {
                                                    dclPrixTotalProduits = lstDetailParGroupe.
                                            FindAll(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                                            .Sum(t => Math.Round(((t.QteVendue == null) ? 0.00m :
                                    t.QteVendue.Value * t.PrixVente), 2, MidpointRounding.AwayFromZero));
                                                }
                                                decimal dclPrixProduitsIndiv = dclPrixTotalProduits;
                                                if (mdlEnsProduit.Prix != null)
                                                {
                                                    // The set price times the set quantity is spread
                                                    // over the remaining lines, so their individual
                                                    // prices change to match the frozen total.
                                                    RedistribuerPrixUpdate(ref lstDetailParGroupe,
                                                        mdlEnsProduit.Prix.Value * mdlEnsProduit.Quantite,
                                                        dclPrixTotalProduits, mdlGroupe.GelerPrix, true);
                                                    /// On efectue de nouveau le prix total des produits au prix actuel, et
                                                    /// On le divise dans la où la quantité est supérieure à 0 pour savoir le prix individuel
                                                    /// ensuite on met a jour le prix du grupe.
                                                    dclPrixProduitsIndiv = lstDetailParGroupe.FindAll(
                                            d => d.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                                            .Sum(t => Math.Round(((t.QteVendue == null) ? 0.00m
                                    : t.QteVendue.Value * Math.Round((((t.Prix == null) ?
                                         0.00m : t.Prix.Value) - ((t.Prix == null) ? 0.00m : t.Prix.Value)
                                         *
                                          ((t.Escompte != null) ? t.Escompte.Value / 100.00m : 0.00m)),
                                         2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero));
                                                }
                                                // A set quantity of 0 keeps the total as the unit
                                                // price, which avoids dividing by zero; for example
                                                // a total of 300.00 over quantity 3 gives 100.00.
                                                if (mdlEnsProduit.Quantite != 0.00m)
                                                    dclPrixProduitsIndiv = Math.Round(dclPrixProduitsIndiv /
                                                    mdlEnsProduit.Quantite, 2, MidpointRounding.AwayFromZero);

                                                /// On update le prix.
                                                mdlEnsProduit.Prix = dclPrixProduitsIndiv;
                                                mdlEnsProduit.UpdatePrix();
                                            }
                                        }
                                    }

                                    // The detail table is reloaded so the grid no longer shows the
                                    // deleted return line.
                                    RemplirTblDetail(true, 0, false);

                                    /// Message d'attente fini, on remet le curseur normal.
                                    Cursor = Cursors.Default;
                                }
                                else
                                {
                                    /// La transac n'est pas un retour à la base alors comme suit,
                                    if (Langue.IsAnglais())
                                        strMessage = "Would you like to delete this retail line?";
                                    else
                                        strMessage = "Désirez-vous supprimer cette ligne de détail?";
                                    if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                        return;

                                    /// On vérifie si la cellule est dans un ensemble de produit,
                                    /// dans la où c'est le cas on informe l'usager que tout l'ensemble
                                    /// va être supprimé.
                                    bool blnSupprimerGroupe = false;
                                    if (dtl.IdTransactionEnsemble != null
                                        && lstLignesEnsembleDetail.Count(
                                         d => d.IdTransactionEnsemble != null
                                         && d.IdTransactionEnsemble.Value == dtl.IdTransactionEnsemble.Value
                                         && d.TypeLigne == Transaction.Detail.TypeDeLigne.detail) == 1)
                                    {
                                        strMessage = "Supprimer cette ligne de détail supprimera également " +
                                            "l'ensemble de produit. Désirez-vous continuer?";
                                        if (Langue.IsAnglais())
                                            strMessage = "Deleting this retail line will also delete its set of products. Would you like to continue?";
                                        if (MessageBox.Show(strMessage, "*** Attention ***",
                                            MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                            return;
                                        blnSupprimerGroupe = true;
                                    }

                                    /// On Ajoute un message au curseur pour indiquer à l'usager
                                    /// que le système travail.
                                    Cursor = Cursors.AppStarting;

                                    // The online line id is captured before the local line is
                                    // deleted, since dtl.GetShopifyID may need the line record to
                                    // still exist.
                                    long shopifyLineItemId = 0;
                                    if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)
                                        shopifyLineItemId = dtl.GetShopifyID();

                                    /// Si c'est le cas, on supprimer tous les produits de la grille de conception de soumission.
                                    if (blnDetailDansProjet)
                                        Singleton.GetInstance.GetDatabase.GetFacturation.
                                            DeleteLstProjetParIdLigneDetail(dtl.IdLigneTransaction);

                                    // On met en suivit que la ligne a été supprmmée.
                                    SuiviTransaction.Detail suiviLaDtl = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction,
                                        Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.ligneDetruite,
                                        transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);

                                    if (Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                                    {
                                        Methodes.TraiterDemandeModificationAnnulation(false, true, dtl.IdLigneTransaction);
                                    }

                                    // The local deletion is committed before Shopify is contacted,
                                    // so a Shopify failure leaves this system and the online order
                                    // out of sync; only a message is shown.
                                    dtl.Delete();

                                    dtl.DeleteInstallationDetaille();

                                    // The priority entry is removed only for a sales order that
                                    // has a stock id.
                                    if (transactionEnCours.TypeTransaction == TypeDeTransaction.bonDeVente &&
                                        dtl.IdStock != null)
                                        dtl.DeletePriorite(dtl.IdStock.Value, transactionEnCours.IdSuccursale);

                                    // Sets left without any lines are removed before resequencing.
                                    Singleton.GetInstance.GetDatabase.GetFacturation.DeleteGroupeInutilise
                                        (transactionEnCours.IdTransaction);

                                    /// On va chercher les lignes de détails de la transaction,
                                    /// pour resequencer les numéros.
                                    Singleton.GetInstance.GetDatabase.GetFacturation.
                                        ResequencerNumeroDeLigne(transactionEnCours.IdTransaction);

                                    SuiviTransaction.Entete suivitDelete = new SuiviTransaction.Entete(DateTime.Now
                                        , transactionEnCours.IdTransaction, Auth.Usager.Id,
                                        Entites.SuiviTransaction.ActionPosee.ligneDetruite, transactionEnCours.IdSuccursale);
                                    suivitDelete.Insert();

                                    // The line tracking record is inserted only after the line
                                    // itself is deleted, yet it still refers to the deleted line's
                                    // id.
                                    suiviLaDtl.Insert();

                                    /// ***MARGE***
                                    decimal dclQuantite = dtl.QteVendue ?? 0.00m;
                                    decimal dclCout = dtl.Cout ?? 0.00m;
                                    decimal dclTransport = dtl.ProvisionTransport ?? 0.00m;
                                    decimal dclPrix = dtl.Prix ?? 0.00m;
                                    decimal dclEscompte = (dtl.Escompte ?? 0.00m) / 100.00m;

                                    decimal dclMontantCout = Math.Round(dclQuantite * (dclCout + dclTransport), 2, MidpointRounding.AwayFromZero);
                                    decimal dclMontantMarge = Math.Round(dclQuantite * (Math.Round(dclPrix - (dclPrix * dclEscompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);

                                    /// *06-2012 modif : pour l'historique des ventes(facture ajout auto) la ligne pourrait sauter a l'effacement
                                    /// (car pourrait ne pas avoir de montant == montant a 0), je dois donc la persit.
                                    /// La query filtre automatiquement si un montant exist (ou pas depuis le 30-06-2012) on pourrait donc laisser sans gener.
                                    if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission
                                        && (dclMontantMarge != 0 || dclMontantCout != 0))
                                    {
                                        DuJour mdlVenteJour = new DuJour(0, transactionEnCours.IdTransaction,
                                            DateTime.Now, dclMontantCout * -1, dclMontantMarge * -1,
                                            transactionEnCours.TypeTransaction, DuJour.ActionPosee.detailSupprime,
                                            transactionEnCours.IdSuccursale);
                                        mdlVenteJour.Insert();
                                    }

                                    if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)
                                    {

                                        // An id of 0 means the line could not be matched to a
                                        // Shopify line item, so the order is left unchanged
                                        // online.
                                        if (shopifyLineItemId == 0)
                                        {
                                            if (Langue.IsAnglais())
                                                strMessage = "Unable to delete the product in Shopify " +
                                                    "because Rensatix is unable to identify the corresponding product. " +
                                                    "If the problem persists, please contact Rensatix technical support.";
                                            else
                                                strMessage = "Impossible de supprimer le produit dans Shopify " +
                                                    "car Rensatix n'est pas en mesure d'identifier le produit correspondant. " +
                                                    "Si le problème persiste, svp communiquer avec le support technique Rensatix.";
                                            MessageBox.Show(strMessage, "Attention");
                                        }
                                        else
                                        {
                                            Synchronisation syncShopify = new Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
                                            //Récupérer les paramètres de connexion à Shopify
                                            ShopifySync.Poco.Parametre mdlParametre = syncShopify.GetParametreEnLigne();
                                            HttpClient clientHttp = syncShopify.BuildHttpClientGraphQL(mdlParametre, transactionEnCours.BoutiqueDeLaCommandeEnLigne);

                                            // Shopify requires an order edit in three steps: begin
                                            // the edit to get a calculated order, set the line
                                            // quantity to 0 on it, then commit. Skipping the
                                            // commit discards the change.
                                            string graphQlBeginEdit = "mutation { orderEditBegin(id:\"gid://shopify/Order/" +
                                                transactionEnCours.IdCommandeEnLigne.Value.ToString() + "\") { calculatedOrder { id } userErrors { field message } } }";


                                            HttpResponseMessage reponse = syncShopify.GraphClientSendAsync(clientHttp, graphQlBeginEdit);
                                            if (!reponse.IsSuccessStatusCode)
                                            {
                                                MsgErreurSynchroVersShopify();
                                            }
                                            else
                                            {
                                                // A 2xx response can still carry userErrors; a null
                                                // calculatedOrder then ends the sync without any
                                                // message.
                                                ShopifySync.Poco.GraphQL.Calculatedorder commandeACommitter =
                                                    reponse.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result.data.orderEditBegin.calculatedOrder;

                                                if (commandeACommitter != null)
                                                {
                                                    // The same line item id is reused as a
                                                    // CalculatedLineItem id inside the edit session.
                                                    graphQlBeginEdit = "mutation { orderEditSetQuantity(id:\"" + commandeACommitter.id +
                                                        "\", lineItemId:\"gid://shopify/CalculatedLineItem/" + shopifyLineItemId.ToString() + "\", quantity:0) { userErrors { field message } } }";

                                                    reponse = syncShopify.GraphClientSendAsync(clientHttp, graphQlBeginEdit);
                                                    if (!reponse.IsSuccessStatusCode)
                                                    {
                                                        MsgErreurSynchroVersShopify();
                                                    }
                                                    else
                                                    {
                                                        graphQlBeginEdit = "mutation { orderEditCommit(id:\"" + commandeACommitter.id +
                                                            "\") { userErrors { field message } } }";
                                                        reponse = syncShopify.GraphClientSendAsync(clientHttp, graphQlBeginEdit);
                                                        if (!reponse.IsSuccessStatusCode)
                                                        {
                                                            MsgErreurSynchroVersShopify();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (dtl.IdTransactionEnsemble != null)
                                    {
                                        Transaction.EnsembleProduit mdlEnsProduit = Singleton.GetInstance.GetDatabase.GetFacturation.
                                            GetTransactionEnsembleProduitParIdTransactionEnsemble(dtl.IdTransactionEnsemble.Value);
                                        if (blnSupprimerGroupe && mdlEnsProduit != null)
                                        {
                                            mdlEnsProduit.Delete();
                                        }
                                        else if (mdlEnsProduit != null)
                                        {
                                            Ensemble_produits.EnsembleProduit mdlGroupe = Singleton.GetInstance.GetDatabase.
                                                GetEnsembleProduit.GetEnsembleProduitParId(mdlEnsProduit.IdEnsemble);
                                            /// *Si le prix est gelé, on recalcule le prix en fonction de la nouvelle entrée.
                                            if (mdlGroupe.GelerPrix == true)
                                            {
                                                /// On va chercher le nouveau total des produits
                                                List<Transaction.Detail> lstDetailParGroupe =
                                                    Singleton.GetInstance.GetDatabase.GetFacturation.
                                                    GetLstDetailParTransacEnsemblePourAffichage(
                                                    transactionEnCours.IdTransaction, mdlEnsProduit.IdTransactionEnsemble);

                                                /// On effectue le total
                                                /// 2015/01/16 on exempte les produits ajustements pour le calcul du prix groupe
                                                decimal dclPrixTotalProduits = 0.00m;
                                                if (mdlGroupe.GelerPrix == true)
                                                {
                                                    dclPrixTotalProduits = lstDetailParGroupe.FindAll(
                                            d => !(d.TypeLigne == Transaction.Detail.TypeDeLigne.detail
                                            && d.IdProduit != null && d.IdProduit.Value == param.IdProduitAjustementEnsembleProduit))
                                            .Sum(t => Math.Round(((t.QteVendue == null)
                                            ? 0.00m : t.QteVendue.Value * t.PrixVente),
                                            2, MidpointRounding.AwayFromZero));
                                                }
                                                else
                                                {
                                                    dclPrixTotalProduits = lstDetailParGroupe.
                                            FindAll(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                                            .Sum(t => Math.Round(((t.QteVendue == null) ?
                                            0.00m : t.QteVendue.Value * t.PrixVente),
                                            2, MidpointRounding.AwayFromZero));
                                                }
                                                decimal dclPrixProduitsIndiv = dclPrixTotalProduits;
                                                if (mdlEnsProduit.Prix != null)
                                                {
                                                    RedistribuerPrixUpdate(ref lstDetailParGroupe,
                                                        mdlEnsProduit.Prix.Value * mdlEnsProduit.Quantite,
                                                        dclPrixTotalProduits, mdlGroupe.GelerPrix, true);

                                                    /// On efectue de nouveau le prix total des produits au prix actuel, et
                                                    /// On le divise dans la où la quantité est supérieure à 0 pour savoir le prix individuel
                                                    /// ensuite on met a jour le prix du grupe.
                                                    dclPrixProduitsIndiv = lstDetailParGroupe.FindAll(
                                            d => d.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                                            .Sum(t => Math.Round(((t.QteVendue == null) ? 0.00m
                                    : t.QteVendue.Value * Math.Round((((t.Prix == null) ?
                                         0.00m : t.Prix.Value) - ((t.Prix == null) ? 0.00m : t.Prix.Value)
                                         *
                                          ((t.Escompte != null) ? t.Escompte.Value / 100.00m : 0.00m)),
                                         2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero));
                                                }
                                                if (mdlEnsProduit.Quantite != 0.00m)
                                                    dclPrixProduitsIndiv = Math.Round(dclPrixProduitsIndiv /
                                                    mdlEnsProduit.Quantite, 2, MidpointRounding.AwayFromZero);

                                                /// On update le prix.
                                                mdlEnsProduit.Prix = dclPrixProduitsIndiv;
                                                mdlEnsProduit.UpdatePrix();
                                            }
                                        }
                                    }

                                    /// Message d'attente fini, on remet le curseur normal.
                                    Cursor = Cursors.Default;

                                    /// On calcule la surcharge!
                                    Connexion cn = new Connexion(true);
                                    cn.MySqlCommande.Connection.Open();
                                    Methodes.CalculerSurchargeAchat(cn.MySqlCommande, transactionEnCours.IdTransaction, transactionEnCours,
                                        Auth.Usager.Id, Singleton.GetInstance.LstCategories2, Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais());
                                    cn.MySqlCommande.Connection.Close(); cn.Dispose(); cn = null;

                                    /// On rafraichit la page.
                                    qitmRafraichir_MenuItemActivated(null, null);

                                    /// On réinitialise la nouvelle ligne
                                    ReinitialiserNouvelleLigne(string.Empty, true);

                                    /// MODIF FEVRIER 2012
                                    /// On vérifie si la ligne était un bon de vente dans la où c'était le dernier produit,
                                    /// si c'est le cas on transforme la transaction en facture.
                                    if (typeEnCours == Transaction.TypeDeTransaction.bonDeVente
                                        && lstDetail.Count > 0
                                        && Singleton.GetInstance.GetDatabase.GetFacturation.EstFactureEnEntier(transactionEnCours.IdTransaction))
                                    {
                                        /// On transforme la transaction en facture et on l'enregistre dans la bd.
                                        transactionEnCours.UpdateTypeTransaction(Transaction.TypeDeTransaction.facture);
                                        // The accounting entries of the most recent invoice are
                                        // cleared using its subtotal plus both taxes.
                                        Transaction.Facture mdlDerniereFacture = Singleton.GetInstance.GetDatabase.GetFacturation.
                                            GetDerniereFactureParIdTransaction(transactionEnCours.IdTransaction);

                                        /// On supprime les Ã©critures comptables
                                        if (mdlDerniereFacture != null)
                                        {
                                            var struTotal = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxPourFacture(mdlDerniereFacture.Numero);
                                            var clientInscri = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParIdFacture(mdlDerniereFacture.IdFacture);
                                            MethodesComptabilite.EpurerDepot(transactionEnCours, mdlDerniereFacture, null, true,
                                                struTotal.soustotal + struTotal.taxe1 + struTotal.taxe2, clientInscri, false);
                                        }

                                        /// On ajoute les suivits que le dossier a été facturé.
                                        SuiviTransaction.Entete suivitDeFact = new SuiviTransaction.Entete(DateTime.Now,
                                        transactionEnCours.IdTransaction, Auth.Usager.Id,
                                        Entites.SuiviTransaction.ActionPosee.facture, transactionEnCours.IdSuccursale);
                                        suivitDeFact.Insert();

                                        /// Message à afficher à l'usager apital correu lol
                                        CompleteNoteSysteme();

                                        // The delivery statuses become shipped only when the
                                        // invoiced-document setting asks for it.
                                        if (Singleton.GetInstance.Parametre.StatutExpedieLorsqueDossierFacture)
                                            Entites.Livraisons.UpdateStatutExpedieParTransac(
                                                transactionEnCours.IdTransaction, Singleton.GetInstance.NonGestionInventaire);

                                        /// On supprime la notification comme que quoi le dossier est presque prêt.
                                        Singleton.GetInstance.GetDatabase.GetNotification.SupprimerNotifParRefEtType(
                                            transactionEnCours.Reference.ToString(),
                                            Notification.TypeNotification.dossierPretAFacturer);

                                        /// MODIF DU 15 AOUT 2014
                                        /// On vérifie si c'est un retour
                                        /// dans la where c'est le cas, on va lui assigner le idfacture pour
                                        /// qu'il apparaissent dans la facture, mais sans faire tout à la main par le code
                                        /// car ca rendait la confection de la facture très lente.
                                        if (param.IdProduitAjustementRetourMarchandise > 0
                                            && !param.AfficherCodeRetourTransaction)
                                        {
                                            Transaction.Detail dtlRetourMarchandise = Singleton.GetInstance.GetDatabase.GetFacturation.
                                                GetDetailParIdProduitEtTransac(param.IdProduitAjustementRetourMarchandise,
                                                    transactionEnCours.IdTransaction);
                                            if (dtlRetourMarchandise != null && (dtlRetourMarchandise.IdFacture == null
                                                || dtlRetourMarchandise.IdFacture.Value == 0))
                                            {
                                                // mdlDerniereFacture is used here without a null
                                                // check, while the block above checks it first.
                                                dtlRetourMarchandise.UpdateFacture(mdlDerniereFacture.IdFacture);
                                                SuiviTransaction.Detail sutDtlRetour = new SuiviTransaction.Detail(DateTime.Now,
                                                    dtlRetourMarchandise.IdLigneTransaction, Auth.Usager.Id,
                                                    Entites.SuiviTransaction.ActionPosee.facture,
                                                    transactionEnCours.IdSuccursale, dtlRetourMarchandise.IdTransaction);
                                                sutDtlRetour.Insert();
                                            }
                                        }

                                        /// Puisque on crée la facture ici aussi on change le type de la transac
                                        /// pour la seconder à la nouvelle facture pour pouvoir l'afficher.
                                        typeEnCours = Transaction.TypeDeTransaction.facture;

                                        /// On affiche la facture.
                                        AfficherFacture();
                                        /// Débloque les champs nécessaires pour l'affchage des factures
                                        DebloquerChamps(param);

                                        /// On rafraichit la liste combo des 20 dernières factures de la succursale
                                        ChargerCmbFacture();
                                    }
                                }

                                // Profitability is saved for every non-quote path that reaches
                                // this point, including the cancelled-return path.
                                if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission)
                                    Methodes.EnregistrerProfitabilite(transactionEnCours.IdTransaction);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
