#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using Syncfusion.Windows.Forms.Grid;
using Qios.DevSuite.Components;
using System.Net.Mail;
using System.Net.Sockets;
using System.Windows.Forms.Design;
using System.ServiceModel;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Comptabilite;
using RENSATIX.Flickering;
using RENSATIX.Entites;
using System.Web;
using Interfaces.Http;
using Svg;
using RENSATIX.Properties;
using RENSATIX.Ensemble_produits;
using MySql.Data.MySqlClient;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Grid.Grouping;
using DevExpress.XtraReports.UI;
using System.Data.Common;
#endregion

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        #region Dans page 1

        #region Validation ligne détail

        private void txtProduit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validating also fires when focus merely passes through the box. Only a real edit
            // re-runs validation, which opens a connection and may show dialogs.
            if (!txtProduit.Modified)
                return;

            // Parcours : validation et mise à jour des informations du produit

            // Créer la connexion
            Connexion connexion = new Connexion(true);
            // The connection opened here is closed and disposed separately on each exit path. Any
            // new early return must close it too.
            connexion.MySqlCommande.Connection.Open();

            // An emptied box means the product is being removed from the line. A new line is reset
            // and the stock label cleared.
            if (string.IsNullOrWhiteSpace(txtProduit.Text))
            {
                // Produit supprimé, effacer les informations

                // Déselectionner tout usinage
                if (detailEnCours == null)
                 ReinitialiserNouvelleLigne(String.Empty, false);
                else if (detailEnCours != null && Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.EstDetaille(connexion.MySqlCommande, detailEnCours.IdLigneTransaction))
                {
                    // A line that has detailed installation data must keep an installation
                    // product. The text is restored and the method returns without closing the
                    // connection opened above.
                    string sMessage;
                    if (Langue.IsAnglais()) sMessage = "The product must be of the category \"Installation\"";
                    else sMessage = "Le produit doit être obligatoirement de catégorie « Installation »";

                    MessageBox.Show(sMessage, "Attention");
                    txtProduit.Text = detailEnCours.ProduitStock;
                    return;
                }

                // Reached only when the line was not blocked above. The connection is closed only
                // on this path of the empty-text branch.
                lblStock.ResetText();

                // Fermer connexion SQL
                connexion.MySqlCommande.Connection.Close();

                // Detruire connexion
                connexion.Dispose();
            }
            else
            {
                // Si nouvelle ligne on reset les informations
                if (detailEnCours == null)
                    ReinitialiserNouvelleLigne(txtProduit.Text.Trim(), false);

                // Créer les produits pour recevoir les informations de validation
                object produitResultat;
                Produit produit;
                Stock stock;
                EnsembleProduit ensemble;

                // Recherche du produit
                produitResultat = Methodes.GetProduitStock2(connexion.MySqlCommande, txtProduit.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, false, true);
                // All three start null. At most one of `produit` or `ensemble` is set from the
                // lookup; `stock` is set only when the match was a stock record.
                produit = null;
                stock = null;
                ensemble = null;

                // On identifie le type de l'objet retourner
                if (produitResultat != null && produitResultat.GetType() == typeof(Entites.Produit))
                    produit = (Entites.Produit)produitResultat;
                else if (produitResultat != null && produitResultat.GetType() == typeof(Entites.Stock))
                {
                    // A stock match, such as a scanned barcode, is turned into its product. The
                    // box then shows the product number instead of the scanned code, so that the
                    // discount code check below compares product ids.
                    stock = (Entites.Stock)produitResultat;
                    produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(connexion.MySqlCommande, ((Entites.Stock)produitResultat).idProduit);

                    // Si on scanne un produit déjà escomptés les produits escomptés, on ne veut pas afficher le code EAN mais bien changer le code a escompter
                    txtProduit.Text = produit.numero;
                }
                else if (produitResultat != null && produitResultat.GetType() == typeof(EnsembleProduit))
                    ensemble = (EnsembleProduit)produitResultat;

                // When both the taxable and tax-free discount products are configured, a typed
                // discount code is swapped for the variant that fits the invoice. The swap happens
                // only if the line already holds at least one real product. With an empty list, or
                // a list of lines without a product, the typed code is kept.
                if (produit != null)
                {
                    // Le produit n'est pas nullpo.
                    Parametre.Pos param = new Parametre.Pos(connexion.MySqlCommande); // Chargement des paramètres du POS

                    // produits courucouant escompte . Escompte taxable et non taxable
                    if (param.IdProduitEscompte > 0 && param.IdProduitEscompteNonTaxable > 0)
                    {
                        // choisir le produit escompte dépendament du type de transaction
                        if (produit.id == param.IdProduitEscompte && //le produit est le produit d'escompte et
                            Singleton.GetInstance.GetDatabase2.GetFacturation.EstEntierementNonTaxable(connexion.MySqlCommande, transactionEnCours.IdTransaction) && //facture est en entiereté nontaxable                         
                        // il existe des produits non nulls
                            lstDetail != null && lstDetail.Count(d => d.IdProduit.GetValueOrDefault() > 0) > 0)
                        {
                            // Changer le produit d'escompte taxable par le produit d'escompte non taxable

                            // Obtenir produit escompte non taxable
                            produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(connexion.MySqlCommande, param.IdProduitEscompteNonTaxable);

                            // Obtenir le stock du produit non taxable
                            stock = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(connexion.MySqlCommande, param.IdProduitEscompteNonTaxable);

                            // Insérer dans la textbox le nouveau numéro
                            txtProduit.Text = produit.numero;

                            // Afficher un message d'alerte à l'utilisation
                            string sMessage = "Le code d'escompte saisi sera remplacé par le code d'escompte non taxable car les produits dans la transactions sont non taxables";

                            // The French text is the default and English replaces it. The same
                            // order is used in both swap branches.
                            if (Langue.IsAnglais()) sMessage = "The discount code will be replaced by the tax free one since the items in the transaction are non-taxable";

                            MessageBox.Show(sMessage, "Attention");

                        }
                        // Choisir le produit escompte taxable
                        else if (produit.id == param.IdProduitEscompteNonTaxable && //le produit est le produit d'escompte non taxable et
                                Singleton.GetInstance.GetDatabase2.GetFacturation.EstEntierementTaxable(connexion.MySqlCommande, transactionEnCours.IdTransaction) &&//facture est en entiereté taxable 
                        // il existe des produits non nulls
                                lstDetail != null && lstDetail.Count(d => d.IdProduit.GetValueOrDefault() > 0) > 0)
                        {
                            // Changer le produit d'escompte non-taxable par le produit d'escompte taxable

                            // Obtenir produit escompte taxable
                            produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(connexion.MySqlCommande, param.IdProduitEscompte);

                            // Obtenir le stock du produit taxable
                            stock = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(connexion.MySqlCommande, param.IdProduitEscompte);

                            // Insérer dans la textbox le nouveau numéro
                            txtProduit.Text = produit.numero;

                            // Afficher un message d'alerte à l'utilisation
                            string sMessage = "Le code d'escompte saisi sera remplacé par le code d'escompte taxable car les produits dans la transaction sont taxables";

                            if (Langue.IsAnglais()) sMessage = "The discount code will be replaced by the taxable one since the items in the transaction are taxable";

                            MessageBox.Show(sMessage, "Attention");
                        }
                    }
                }

                // A null product with a null set means nothing matched. The line is reset with the
                // typed text kept, and the box is flagged with the error colour.
                if (produit == null)
                {
                    // Vérifier si c'est un ensemble
                    if (ensemble == null)
                    {
                        // Produit introuvable, reinitialiser ligne
                        ReinitialiserNouvelleLigne(txtProduit.Text.Trim(), true);

                        // Afficher message d'erreur
                        txtProduit.BackColor = Util.GetCouleurTextbox;

                        // The text is selected so the next keystroke replaces the wrong code.
                        txtProduit.Focus();
                        txtProduit.SelectAll();

                        // Fermer connexion SQL
                        connexion.MySqlCommande.Connection.Close();

                        // Detruire connexion
                        connexion.Dispose();

                        // On sort de l'évènement
                        return;
                    }
                    else
                    {
                        // Ne pas "Resetter" si les informations que l'on souhaite insérer est identique
                        if (detailEnCours == null || (ensemble != null && !(detailEnCours.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)))
                        {
                            // Réinitialiser afin de supprimer les informations
                            ReinitialiserNouvelleLigne(txtProduit.Text.Trim(), true);
                        }

                        // S'il s'agit d'un ensemble    
                        if (ensemble != null && (detailEnCours == null || !(detailEnCours.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)))
                        {
                            // Vérifier si l'ensemble est actif
                            if (!ensemble.Actif)
                            {
                                // An inactive set is refused. The line is fully cleared and the
                                // connection closed before returning.
                                string sMessage;

                                if (Langue.IsAnglais())
                                    sMessage = "This set is inactive. Please ask the person in charge to activate it again.";
                                else
                                    sMessage = "Cet ensemble est inactif. Veuillez demander au responsable de l'activer à nouveau.";

                                MessageBox.Show(sMessage, "Attention");

                                // Réinitialiser afin de supprimer les informations
                                ReinitialiserNouvelleLigne(String.Empty, true);

                                txtProduit.Focus();    // Positionner le curseur dans la textbox

                                // Fermer connexion SQL
                                connexion.MySqlCommande.Connection.Close();

                                // Detruire connexion
                                connexion.Dispose();

                                // On sort de l'évènement
                                return;
                            }

                            // Récupérer les détails de l'ensemble de produits
                            lstEnsembleDetails = Singleton.GetInstance.GetDatabase2.GetEnsembleProduit.GetLstDetails(connexion.MySqlCommande, ensemble.IdEnsemble);

                            // S'il ne s'agit pas de gel de prix, charger les prix réel des produits de l'ensemble
                            if (!ensemble.GelerPrix)
                            {
                                // Without a price freeze, each component is priced at its current
                                // real price instead of the price stored in the set. The same step
                                // runs again after the server reply, because the list is rebuilt
                                // from that reply.
                                lstEnsembleDetails.ForEach(d => d.PrixDetail = d.PrixReel);
                            }

                            // S'il n'y a pas de produits dans l'ensemble, on annule l'opération
                            if (lstEnsembleDetails.Count == 0)
                            {
                                // An empty set cannot be added. This is checked after the list is
                                // loaded and before any server call.
                                string sMessage;

                                if (Langue.IsAnglais()) sMessage = "This set has no products.It is not possible to use it in a transaction";
                                else sMessage = "Cet ensemble ne possède aucun produits. Il est impossible de l'utiliser dans une transaction.";

                                MessageBox.Show(sMessage, "Attention");

                                // Réinitialiser afin de supprimer les informations
                                ReinitialiserNouvelleLigne(String.Empty, true);

                                txtProduit.Focus();    // Positionner le curseur dans la textbox

                                // Fermer connexion SQL
                                connexion.MySqlCommande.Connection.Close();

                                // Detruire connexion
                                connexion.Dispose();

                                // On sort de l'évènement
                                return;
                            }

                            // A set always starts at quantity 1. Its unit, cost, discount,
                            // supplier and order status are computed from the components and
                            // locked on this line.
                            txtQte.Text = "1";                        // Définir la quantité par défaut

                            cmbUM.Enabled = false;                    // Désactiver le choix d'UM
                            txtCout.Enabled = false;                  // Désactiver le coût
                            txtEscompte.Enabled = false;              // Désactiver l'escompte
                            txtFournisseur.Enabled = false;           // Désactiver le fournisseur
                            btnRechercherFourn.Enabled = false;       // Désactiver le boutton recherche
                            pnlStatutCommande.Enabled = false;        // Désactiver le choix du statut de la commande

                            // Utilier la description de l'ensemble
                            txtDescription.Text = ensemble.Description.ToUpper();

                            // Réinitialiser le stock
                            lblStock.ResetText();

                            // Fermer connexion SQL
                            connexion.MySqlCommande.Connection.Close();

                            // Détruire connexion
                            connexion.Dispose();

                            // Valider transaction
                            List<Interfaces.Entites.EnsembleProduit.Detail> ensemble_details = new List<Interfaces.Entites.EnsembleProduit.Detail>();
                            // The connection is closed before this HTTP validation, so nothing
                            // after it within this set branch may use `connexion`.
                            lstEnsembleDetails.ForEach(d => ensemble_details.Add(d.DetailToInterface()));

                            Interfaces.Http.Response rep = Entites.HTTPs.Facturation.ValiderEnsembleProduit(ensemble.ToInterface(), transactionEnCours.TypeTransactionToInterface(), transactionEnCours.IdClient, transactionEnCours.IdSuccursale, this);
                            Interfaces.Http.Response.Facturation.ProduitValidating produitValidating = rep.GetFacturation.GetProduitValidating;
                            // The component list is replaced by what the server returns. Later
                            // totals use these lines, not the ones loaded from the database.
                            lstEnsembleDetails = new List<EnsembleProduit.Detail>();
                            produitValidating.EnsembleDetails.ForEach(d => lstEnsembleDetails.Add(new EnsembleProduit.Detail(d)));

                            // S'il ne s'agit pas de gel de prix, charger les prix réel des produits de l'ensemble
                            if (!ensemble.GelerPrix)
                            {
                                lstEnsembleDetails.ForEach(d => d.PrixDetail = d.PrixReel);
                            }

                            // `GelerPrix` is passed so that the set validation respects a price
                            // freeze.
                            ValiderProduitEnsemble(rep.GetFacturation.GetValiderProduitEnsemble, true, ensemble.GelerPrix);

                            // Récupérer coût
                            txtCout.Text = lstEnsembleDetails.Sum(d => d.Cout * d.Quantite).ToString("C2");
                            // Each component's net price is price × (1 − discount) × quantity,
                            // summed. For example, 10.00 at 0.2 discount × 3 gives 24.00.
                            // `Escompte` is used as a fraction here.
                            txtPrix.Text = lstEnsembleDetails.Sum(d => (d.PrixDetail - (d.PrixDetail * d.Escompte)) * d.Quantite).ToString("C2");

                            //Finalisation de changement de produit
                            txtProduit.Modified = false;

                            // Positionner le curseur
                            txtQte.Focus();

                            // A set line ends validation here. The product-only steps below never
                            // run for a set.
                            return;

                        }
                    }
                }
                else //If produit 
                {

                    // Empêcher de changer de produit si la ligne vient de shopify (restriction de Shopify)
                    if (detailEnCours != null && detailEnCours.ShopifyID.HasValue && detailEnCours.ShopifyID.Value > 0 && detailEnCours.IdProduit.HasValue && detailEnCours.IdProduit.Value != produit.id)
                    {
                        // A line linked to a Shopify item (`ShopifyID` > 0) cannot switch to a
                        // different product id. Re-entering the same product is still allowed.
                        string sMessage;
                        if (Langue.IsAnglais()) sMessage = "You cannot change products due to Shopify restrictions. It is best to delete the line and generate a new one with the desired product.";
                        else sMessage = "Vous ne pouvez pas changer de produit dû aux restrictions Shopify. Il est préférable de supprimer la ligne et d'en générer une nouvelle avec le produit désiré.";

                        MessageBox.Show(sMessage, "Attention");
                        txtProduit.Text = detailEnCours.ProduitStock;

                        // Fermer connexion SQL
                        connexion.MySqlCommande.Connection.Close();

                        // Detruire connexion
                        connexion.Dispose();

                        return;
                    }

            // Empêcher de changer de produit en usinage
            if (produit != null && detailEnCours != null && Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.EstDetaille(connexion.MySqlCommande, detailEnCours.IdLigneTransaction))
            {
                // A line with detailed installation data may only change to a product whose
                // category is marked as installation. A missing category counts as not
                // installation.
                Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                if (cat == null || cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation)
                {
                    string sMessage;
                    if (Langue.IsAnglais()) sMessage = "The product must be of the category \"Installation\"";
                    else sMessage = "Le produit doit être obligatoirement de catégorie « Installation »";

                    MessageBox.Show(sMessage, "Attention");
                    txtProduit.Text = detailEnCours.ProduitStock;

                    // Fermer connexion SQL
                    connexion.MySqlCommande.Connection.Close();

                    // Detruire connexion
                    connexion.Dispose();

                    return;
                }
            }
            
                }

                //Obtenir détail qui correspond à la transaction
                if (detailEnCours != null && detailEnCours.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detailEnCours.IdTransactionEnsemble != null && produit != null && produit.id != detailEnCours.IdProduit && lstDetail.Find(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == detailEnCours.IdTransactionEnsemble).PrixVente != 0)
                {
                    // A component line of a set sold at a non-zero price gets its quantity enabled
                    // again when the product changes. `Find` must locate the set's header line, or
                    // reading `PrixVente` throws.
                    txtQte.Enabled = true;
                }

                // A code that matched the product's CUP is shown as the product number, so the box
                // holds one canonical code.
                if (produit != null && produit.CUP == txtProduit.Text)
                    txtProduit.Text = produit.numero;

                lblStock.ResetText();

                // Valider le produit
                if (produit != null)
                    ValiderProduit(connexion.MySqlCommande, produit, stock, 0);

                // The category is looked up once and used to choose between the installation
                // window and the manufacturing window.
                Categories proCategorie = null;
                if (produit != null) proCategorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                // S'il configuré pour l'installation détaillé
                // On ouvre la fenêtre des détails d'installation
                if (produit != null && produit.InstallationDetaille && btnInstallationDetaille.Visible)
                    btnInstallationDetaille_Click(null, null);
                // Sinon on vérifie si le produit est configuré dans un procédé de fabrication
                // On ouvre la fenêtre des détails
            else if (produit != null &&
                proCategorie != null &&
                Singleton.GetInstance.GetModuleFabricationActif &&
                (proCategorie.ModeDeReservation != Categories.ModeReservation.nonApplicable ||
                proCategorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) &&
                Singleton.GetInstance.GetDatabase2.GetFabrication.CategorieConfigureeDansProcede(connexion.MySqlCommande, proCategorie.IdCategorie))
                btnInstallationDetaille_Click(null, null);
            
                // Fermer connexion SQL
                connexion.MySqlCommande.Connection.Close();

                // Détruire connexion
                connexion.Dispose();

                //Ouvrir la fenêtre des dimensions de Store Toile s'il est configurer dans les paramètres
                if (produit != null)
                {
                    // The awning dimension window opens for categories flagged for it, except
                    // under one database login that skips it.
                    Entites.Categories categories = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                    if (categories != null && categories.CategoriePourStoreToile)
                    {
                        // This exclusion holds only on this path. Selecting through product search
                        // opens the window without this check.
                        if (Util.DatabaseLoggedOn != "gardeto")
                            btnStoreToile_Click(null, null);             
                    }
                }

                //Finalisation de changement de produit
                txtProduit.Modified = false;

                // Positionner le curseur
                txtQte.Focus();
            }

        }

        /// <summary>
        /// Empty text clears the selected supplier held in `Tag`. Unknown text also clears it and
        /// flags the box, but leaves the text for correction.
        /// </summary>
        private void txtFournisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtFournisseur.Modified)
                return;

            // Parcours : Valider le fournisseur et l'afficher

            // Vérifier si la textbox des fournisseurs est vide
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                // Supprimer la référence du tag du fournisseur
                txtFournisseur.Tag = null;
            }
            else
            {
                // Rechercher le fournisseur
                Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());

                // S'il le fournisseur récupérer
                if (fournisseur != null)
                {
                    // An inactive supplier is refused and the box cleared. `Modified` is reset so
                    // leaving the box does not validate it again.
                    if (!fournisseur.Actif)//fournisseur inactif
                    {

                        string sMessage = "";
                        if (Langue.IsAnglais()) sMessage = string.Format("This supplier {0} is inactive", fournisseur.Nom); else sMessage = string.Format("Ce fournisseur {0} est inactif", fournisseur.Nom);
                        MessageBox.Show(sMessage, "Attention");

                        txtFournisseur.Tag = null;
                        txtFournisseur.ResetText();
                        txtFournisseur.ResetText();
                        txtFournisseur.Modified = false;
                        return;

                    }


                    // Le fournisseur existe alors on l'affiche
                    AfficherFournisseur(fournisseur);

                }
                else
                {
                    // Supprimer la référence du tag du fournisseur
                    txtFournisseur.Tag = null;

                    // Afficher message d'erreur
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;

                    txtFournisseur.Focus();
                    txtFournisseur.SelectAll();
                }

                // Reached for both found and unknown suppliers, so an unchanged box is not checked
                // again.
                txtFournisseur.Modified = false;
            }
        }

        /// <summary>
        /// Any edit removes the error colour set by validation.
        /// </summary>
        private void txtFournisseur_TextChanged(object sender, EventArgs e)
        {
            // Retirer le message d'erreur
            txtFournisseur.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// The chosen number is put in the box and marked modified, then validated directly. The
        /// same checks apply as when the number is typed.
        /// </summary>
        private void btnRechercherFourn_Click(object sender, EventArgs e)
        {
            // Parcours : Recherche de fournisseurs

            Comptabilite.frmRechercheFournisseur frm;

            // Ouvrir la forme de recherche des fournisseurs
            frm = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();

            // Vérifier que l'on a bel et bien un fournisseur
            if (frm.FournisseurSelectionne == null)
                return;

            txtFournisseur.Text = frm.FournisseurSelectionne.Numero;

            // Validating returns early unless `Modified` is true, so it must be set before the
            // call.
            txtFournisseur.Modified = true;
            txtFournisseur_Validating(null, null);


        }

        /// <summary>
        /// Clears the whole line, including the text, and returns the cursor to the product box.
        /// </summary>
        private void btnReinitialiserLigneDetail_Click(object sender, EventArgs e)
        {
            // parcours : Réinitialiser nouvelle ligne
            ReinitialiserNouvelleLigne(String.Empty, true);

            // Positionner le curseur dans la textbox
            txtProduit.Focus();
        }

        #endregion

        #region Divers

        /// <summary>
        /// Toggles the cost field. Showing it asks for the `VoirCoutProduits` permission, but only
        /// for sets or for categories that manage inventory or reservation. Hiding it never asks.
        /// </summary>
        private void lblCout_Click(object sender, EventArgs e)
        {
            // Parcours : Afficher le coût des produits

            // Récupérer le produit en cours
            Produit produit = null;
            Stock stock = null;
            Categories categories = null;
            EnsembleProduit ensemble = null;
            IdentifierProduitEnCoursInclureEnsembleProduit(ref produit, ref stock, ref categories, false, ref ensemble);

            // Cost needs no permission when there is no category, or when the category has no
            // reservation and no inventory management.
            bool bVoirCout = true;
            if (categories == null ||
                (categories != null &&
                categories.ModeDeReservation == Categories.ModeReservation.nonApplicable &&
                categories.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                bVoirCout = false;

            // Vérifier si le coût est visible ou pas
            if (!txtCout.Visible)
            {
                // Vérifier si l'utilisateur connecté à le droit de voir les coûts des produits
                if ((bVoirCout || ensemble != null)  && !frmAutorisation.Autoriser("VoirCoutProduits", ""))
                    return;

                txtCout.Visible = true;
            }
            else
                txtCout.Visible = false;

        }

        private void txtProduit_TextChanged(object sender, EventArgs e)
        {
            // Retirer le message d'erreur
            txtProduit.BackColor = System.Drawing.SystemColors.Window;
        }

        #endregion

        #region Recherche produits

        /// <summary>
        /// The search can return a store product or a supplier catalogue item. A catalogue item is
        /// first matched to a store product by its company code.
        /// </summary>
        private void btnRechercherProduit_Click(object sender, EventArgs e)
        {
            // Rechercher un produit
            frmRechercheInv3 frm;
            frm = new frmRechercheInv3(true, true,
                txtProduit.Text.Trim(), false, false, false);
            frm.ShowDialog();

            // Vérifier que l'on a bel et bien un produit
            if (frm.ProduitSelectionne == null && frm.ProduitFournisseurSelectionne == null)
                return;

            // Ouvrir connexion
            Connexion connexion = new Connexion(true);
            connexion.MySqlCommande.Connection.Open();

            // Récupérer le produit
            Produit prod = null;
            CatalogueProduit.Product prodFournisseurSelectionne = frm.ProduitFournisseurSelectionne;


            // Si on a choisi un produit dans le catalogue du fournisseur
            if (prodFournisseurSelectionne != null)
            {
                // May return null when the catalogue item has no store product yet. That case is
                // handled below as a catalogue-only line.
                prod =Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(connexion.MySqlCommande, prodFournisseurSelectionne.CodeProduitCompagnie);

                // Modifier le coût du produit dans le catalogue en fonction du cout d'acquisition
                Methodes.GetReelCostEtPrix(ref prodFournisseurSelectionne, prodFournisseurSelectionne.CodeUM, prodFournisseurSelectionne.TypeMesure, Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(prodFournisseurSelectionne.IdFournisseur));
            }
            else
            {
                // Reached only when a store product was chosen, because the early return
                // guarantees one of the two selections is set.
                prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(connexion.MySqlCommande, frm.ProduitSelectionne.IdProduit);
            }

            // Empêcher de changer de produit si la ligne vient de shopify (restriction de Shopify)
            if (detailEnCours != null && prod != null && detailEnCours.ShopifyID.HasValue && detailEnCours.ShopifyID.Value > 0 && detailEnCours.IdProduit.HasValue && detailEnCours.IdProduit.Value != prod.id)
            {
                // Same Shopify rule as in typed validation. Here the connection is closed but
                // focus still moves to quantity afterwards.
                string sMessage;
                if (Langue.IsAnglais()) sMessage = "You cannot change products due to Shopify restrictions. It is best to delete the line and generate a new one with the desired product.";
                else sMessage = "Vous ne pouvez pas changer de produit dû aux restrictions Shopify. Il est préférable de supprimer la ligne et dans générer une nouvelle avec le produit désiré.";

                MessageBox.Show(sMessage, "Attention");
                // Fermer connexion SQL
                connexion.MySqlCommande.Connection.Close();

                // Detruire connexion
                connexion.Dispose();
            }
            else
            {
                // Si on n'a pas trouvé dans la recherche normale, on vérifie dans le catalogue

                if (prod == null && prodFournisseurSelectionne != null)
                {
                    // Empêcher de substituer un produit existant si le produit est sélectionné dans le catalogue fournisseur
                    if (detailEnCours != null && detailEnCours.IdProduit > 0)
                    {
                        // A catalogue-only item may fill a new line but cannot replace the product
                        // of an existing one.
                        string sMessage = "Vous ne pouvez pas substituer une ligne de détail existante avec un produit dans le catalogue fournisseur";

                        if (Langue.IsAnglais()) sMessage = "You cannot override an existing item with an item from the supplier catalog";

                        MessageBox.Show(sMessage, "Attention");

                        // Fermer connexion SQL
                        connexion.MySqlCommande.Connection.Close();

                        // Detruire connexion
                        connexion.Dispose();

                        return;
                    }

                    // Put the stock to null
                    lblStock.ResetText();

                    // Reset the product number and escompte
                    txtProduit.ResetText();
                    // The product number is cleared because the item has no store product. It is
                    // kept in `produitFournisseur` instead.
                    txtEscompte.ResetText();

                    // Ajouter la description
                    if (Langue.IsAnglais()) txtDescription.Text = prodFournisseurSelectionne.TitleAn.ToUpper();
                    else txtDescription.Text = prodFournisseurSelectionne.TitleFr.ToUpper();

                    // Ajouter le coût
                    txtCout.Text = prodFournisseurSelectionne.Cout.ToString("C");
                    // MSRP is used when present. Otherwise the price is derived from cost, and a
                    // computed price of zero leaves the price box unchanged.
                    if (prodFournisseurSelectionne.MSRP > 0)
                        txtPrix.Text = prodFournisseurSelectionne.MSRP.ToString("C");
                    else if (prodFournisseurSelectionne.Cout > 0)
                    {
                        decimal dPrix = Methodes.CalculDetail(prodFournisseurSelectionne.Cout, 0, 0);

                        if (dPrix > 0)
                            txtPrix.Text = dPrix.ToString("C");
                    }

                    // Ajouter l'UM
                    Entites.Mesure mesure = Singleton.GetInstance.LstMesures.Find(c => c.Code == prodFournisseurSelectionne.CodeUmFr ||
                        c.CodeAn == prodFournisseurSelectionne.CodeUmAn ||
                        c.Code == prodFournisseurSelectionne.CodeUmAn ||
                        c.CodeAn == prodFournisseurSelectionne.CodeUmFr ||
                        c.Description == prodFournisseurSelectionne.UmDescriptionFr ||
                        c.Description == prodFournisseurSelectionne.UmDescriptionAn ||
                        c.DescriptionAn == prodFournisseurSelectionne.UmDescriptionFr ||
                        c.DescriptionAn == prodFournisseurSelectionne.UmDescriptionAn);

                    // The unit is matched on any French or English code or description. When
                    // nothing matches, the unit selection is left as it was.
                    if (mesure != null)
                        cmbUM.SelectedValue = mesure.Id;

                    // Ajouter fournisseur
                    if (prodFournisseurSelectionne.IdFournisseur > 0)
                    {
                        Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(connexion.MySqlCommande, prodFournisseurSelectionne.IdFournisseur);

                        if (fournisseur != null)
                        {
                            txtFournisseur.Text = fournisseur.Numero;
                            txtFournisseur.Modified = true;
                            // Goes through supplier validation, so an inactive supplier is refused
                            // there.
                            txtFournisseur_Validating(null, null);
                        }
                    }

                    // Kept for the later line insert, because the catalogue item has no store
                    // product id.
                    produitFournisseur = prodFournisseurSelectionne;

                    // Fermer connexion SQL
                    connexion.MySqlCommande.Connection.Close();

                    // Detruire connexion
                    connexion.Dispose();
                }
                else
                {
                    // Dans le cas d'un produit normal
                    // Sinon on continu l'insertion

                    // Ajouter le numéro dans la textbox
                    txtProduit.Text = prod.numero;

                    // Récupérer le stock du produit si sélectionné
                    Entites.Stock stock = null;
                    // A stock picked in search replaces the default stock lookup done during
                    // validation.
                    if (frm.StockSelectionne != null)
                        stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(connexion.MySqlCommande, frm.StockSelectionne.IdStock);

                    // Réinitialiser le stock
                    lblStock.ResetText();

                    // Choisir la succursale où l'on récupère le stock
                    int numeroDeSuccursaleChoisi = Auth.IdSuccursale;
                    // The search may pick another branch. Without multi-point-of-sale mode the
                    // branch is forced to 0.
                    if (frm.SuccursaleSelectionne != null)
                        numeroDeSuccursaleChoisi = frm.SuccursaleSelectionne.numero;

                    // Gérer l'option multipos
                    if (!Methodes.EstEnMultiPointDeVente())
                        numeroDeSuccursaleChoisi = 0;

                    // Valider le produit et ajouter le stock
                    ValiderProduit(connexion.MySqlCommande, prod, stock, numeroDeSuccursaleChoisi, prodFournisseurSelectionne);

                    // Récuperer catégorie du produit
                    Categories proCategorie = null;
                    if (prod != null) proCategorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    // S'il configuré pour l'installation détaillé
                    // On ouvre la fenêtre des détails d'installation
                    if (prod != null && prod.InstallationDetaille && btnInstallationDetaille.Visible)
                        btnInstallationDetaille_Click(null, null);
                    // Sinon on vérifie si le produit est configuré dans un procédé de fabrication
                    // On ouvre la fenêtre des détails
                    else if (prod != null &&
                        proCategorie != null &&
                        Singleton.GetInstance.GetModuleFabricationActif &&
                        (proCategorie.ModeDeReservation != Categories.ModeReservation.nonApplicable || proCategorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) &&
                        Singleton.GetInstance.GetDatabase2.GetFabrication.CategorieConfigureeDansProcede(connexion.MySqlCommande, proCategorie.IdCategorie))
                        btnInstallationDetaille_Click(null, null);
                    // Fermer connexion SQL
                    connexion.MySqlCommande.Connection.Close();

                    // Détruire connexion
                    connexion.Dispose();

                    // Ouvrir la fenêtre des dimensions de Store Toile s'il est configurer dans les paramètres
                    if (prod != null)
                    { 
                        if (proCategorie != null && proCategorie.CategoriePourStoreToile)
                            btnStoreToile_Click(null, null);
                    }

                    //Obtenir détail qui correspond à la transaction
                    if (detailEnCours != null && detailEnCours.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detailEnCours.IdTransactionEnsemble != null && prod != null && prod.id != detailEnCours.IdProduit  && lstDetail.Find(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == detailEnCours.IdTransactionEnsemble).PrixVente != 0)
                    {
                        txtQte.Enabled = true;
                    }
                }

                // Positionner le curseur sur la textbox de la quantité
                txtQte.Focus();

            }

        }

        #endregion

        #endregion


    }

}
