/*
 * Sends the open purchase order to the current supplier's online catalogue service and shows the
 * outcome on the form. SynchroniserCommandeAuFournisseur first checks the order lines, the
 * measurement units and the supplier credentials, and saves the order. It then blocks or prepares
 * a resend and gets delivery choices from a confirmation dialog. Next it converts each line to the
 * supplier's product code, unit and quantity, and passes the converted list to
 * CatalogueProduit.TraiterCommandeFournisseur. The reply fills the invoice number and status
 * boxes. The form fields commandeEnCours, fournisseurEnCours, detailsCommande and
 * lstClesCatalogueFournisseur are shared by all steps, and GetIdFournisseur feeds the detail
 * refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zlib;
using Qios.DevSuite.Components.Ribbon;
using Interfaces;
using Microsoft.VisualBasic;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.CatalalogueProduitFournisseur;


namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
        #region Synchroniser avec fournisseur

        /// <summary>
        /// Returns true after a successful send, and also when there is no order, no supplier or an
        /// unsaved order (Id of 0 or less). It returns false on every validation failure, on
        /// cancellation, or when the supplier returns no order result.
        /// </summary>
        bool SynchroniserCommandeAuFournisseur()
        {
            if (commandeEnCours == null || fournisseurEnCours == null || commandeEnCours.Id <= 0)
                return true;

            // Picks the catalogue key entry whose IdFournisseur matches the current supplier.
            // Every later credential check and every supplier type branch reads its
            // TypeFournisseur and credential fields.
            CatalogueFournisseur cf = lstClesCatalogueFournisseur.Find(
                c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);

            // === Pré-requis communs ===
            if (detailsCommande == null || detailsCommande.Count <= 0)
            {
                // Each message below is built in French first and replaced when the interface
                // language is English, and the method then stops with false.
                string msg = "Il n'existe aucune ligne à synchroniser chez le fournisseur, veuillez placer des produits en commande";
                if (Langue.IsAnglais()) msg = "There are no items to synchronize to the supplier, please place some items to order";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            // At least one line must have a positive ordered quantity. Lines are marked as
            // validated by giving them a quantity through the product edit dialog.
            if (detailsCommande != null && detailsCommande.Count(d => d.qteCommande > 0) <= 0)
            {
                string msg = "Aucun produits de votre commande n'ont été validés. Vous devez passer à travers chacun de vos produits et valider les différents paramètres de commande. Pour ce faire, double-cliquez sur les produits, confirmez les champs obligatoires et enregistrez. Les lignes de produits doivent être vertes.";
                if (Langue.IsAnglais()) msg = "None of the products in your order have been validated. You must go through each of your products and validate the different order parameters. To do this, double-click on the products, confirm the required fields and save. Product lines must be green.";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            // A line with any received quantity blocks the whole order, so an order is never sent
            // again once receiving has started.
            if (detailsCommande != null && detailsCommande.Count(d => d.qteRecu > 0) > 0)
            {
                string msg = "Cette commande possède des produits qui déjà été reçus. Impossible de la synchroniser de nouveau.";
                if (Langue.IsAnglais()) msg = "This order has products that have already been received.Unable to sync again.";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            // Instruction lines and deleted lines are exempt. Every other line must have a
            // positive quantity. For example, one product line with quantity 0 among ten valid
            // ones still stops the send.
            if (detailsCommande.Count(d => d.qteCommande <= 0 && d.TypeDeLigne != DetailCommande.TypeLigne.instruction && d.TypeDeLigne != DetailCommande.TypeLigne.supprime) > 0)
            {
                string msg = "Certaines lignes n'ont aucune quantité commandés, veuillez svp placer la commande";
                if (Langue.IsAnglais()) msg = "Some items have no quantity ordered, please place the order";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            // With the same exemptions, every product line must point to a real product id,
            // because the loop below loads each product by idProduit.
            if (detailsCommande.Count(d => d.idProduit <= 0 && d.TypeDeLigne != DetailCommande.TypeLigne.instruction && d.TypeDeLigne != DetailCommande.TypeLigne.supprime) > 0)
            {
                string msg = "Certaines lignes ne sont associés à aucun produit, veuillez svp créer les produits";
                if (Langue.IsAnglais()) msg = "Some items are not associated with any product, please create the products";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            // The unit conversions below need at least one measurement unit whose type is not na.
            // If none exists, the unit table editor opens on its unit tab and the list is read
            // again afterward. The method gives up if the user still defined none.
            List<Mesure> lstMesures = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente();
            if (lstMesures.Count(c => c.TypeMesure != Mesure.TypeUniteMesure.na) <= 0)
            {
                frmTablesDonnees frmTable = new frmTablesDonnees(frmTablesDonnees.Onglet.uniteMesure, false);
                frmTable.ShowDialog();
                lstMesures = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente();
                if (lstMesures.Count(c => c.TypeMesure != Mesure.TypeUniteMesure.na) <= 0)
                    return false;
            }

            // Runs the same save action as the menu item, with null sender and args. It runs
            // before the credential checks and before anything is sent to the supplier.
            qitmEnregistrer_MenuItemActivated(null, null);

            // === Validation commune clés d'API / mot de passe ===
            if (CatalogueFournisseur.FournisseurLumen(cf.TypeFournisseur))
            {
                // Each supplier type needs its own credentials. Lumen needs user, password and
                // customer number, and Fenvevio needs user and password. Grandeur Flooring needs
                // none. Every other type needs an activation key.
                if (string.IsNullOrWhiteSpace(cf.UsernameFournisseur) || string.IsNullOrWhiteSpace(cf.PasswordFournisseur) ||
                    string.IsNullOrWhiteSpace(cf.NumeroClientFournisseur))
                {
                    string msg = "Veuillez configurer l'usager / mot de passe / numéro client Lumen dans la fiche fournisseur.";
                    if (Langue.IsAnglais())
                        msg = "Please configure the Lumen username / password / customer number in the supplier file.";
                    MessageBox.Show(msg, "Attention");
                    this.Cursor = Cursors.Default;
                    return false;
                }
            }
            else if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.fenvevio)
            {
                if (string.IsNullOrWhiteSpace(cf.UsernameFournisseur) || string.IsNullOrWhiteSpace(cf.PasswordFournisseur))
                {
                    string msg = "Veuillez configurer le nom d'utilisateur et le mot de passe Fenvevio dans la fiche fournisseur.";
                    if (Langue.IsAnglais())
                        msg = "Please configure the Fenvevio username and password in the supplier file.";
                    MessageBox.Show(msg, "Attention");
                    this.Cursor = Cursors.Default;
                    return false;
                }
            }
            else if (cf.TypeFournisseur != CatalogueFournisseur.FournisseurType.grandeurflooring)
            {
                if (string.IsNullOrWhiteSpace(cf.CleActivation))
                {
                    string msg = "Veuillez configurer la clé d'activation de ce fournisseur dans sa fiche fournisseur";
                    if (Langue.IsAnglais()) msg = "Please configure the activation key of this supplier in its supplier record";
                    MessageBox.Show(msg, "Attention");
                    this.Cursor = Cursors.Default;
                    return false;
                }
            }

            // Grandeur Flooring retourne un id random non numérique => utiliser 1 comme placeholder pour vérification
            int intIdCommandeDistributeur = 0;
            // Loads the stored supplier order record for this order id. Null means this is a first
            // send, and intIdCommandeDistributeur then stays 0.
            CommandeFournisseur.CommandeDistributeur commandeDistributeur = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeDistributeurParId(commandeEnCours.Id);

            // When a supplier record already exists, this is a resend. Lumen never accepts one.
            // Grandeur Flooring accepts one only while the displayed status text still means
            // pending approval, in English or French. Suppliers of the Rensatix type ask the
            // supplier whether changes are still allowed.
            if (commandeDistributeur != null)
            {
                // FournisseurLumen types are refused here before the confirmation dialog opens.
                if (CatalogueFournisseur.FournisseurLumen(cf.TypeFournisseur))
                {
                    string msg = Langue.IsAnglais()
                        ? "You cannot re-synchronize this order to Lumen. Please contact Lumen directly if you need to make changes to this order."
                        : "Vous ne pouvez pas resynchroniser cette commande chez Lumen. Veuillez communiquer directement avec Lumen pour apporter des modifications à cette commande.";
                    MessageBox.Show(msg, "Attention");
                    return false;
                }

                if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.grandeurflooring)
                {
                    // GF: vérifier le statut Pending Approval
                    string statutCommande = txtStatutCommande.Text.Trim().ToUpper();
                    // The status text is trimmed and upper-cased, and then matched on any one of
                    // four substrings. For example, "en attente d'approbation" becomes "EN ATTENTE
                    // D'APPROBATION" and matches.
                    bool peutModifier = statutCommande.Contains("ATTENTE") || statutCommande.Contains("APPROBATION") || statutCommande.Contains("PENDING") || statutCommande.Contains("APPROVAL");
                    if (!peutModifier)
                    {
                        string msg = Langue.IsAnglais()
                            ? "You cannot re-synchronize this order with Grandeur Flooring because it is no longer in Pending Approval status. Please contact them directly to make changes."
                            : "Vous ne pouvez pas resynchroniser cette commande chez Grandeur Flooring car elle n'est plus en statut Pending Approval. Veuillez communiquer directement avec eux pour apporter des modifications.";
                        MessageBox.Show(msg, "Grandeur Flooring");
                        return false;
                    }
                    // GF: on renvoie 1 comme placeholder
                    intIdCommandeDistributeur = 1;
                }
                else
                {
                    // For all other types, the stored record is turned into an int id that is
                    // passed to the change check and later to the send.
                    intIdCommandeDistributeur = GetCommandeDistributeurIdAsInt(commandeDistributeur, cf);
                    if (CatalogueFournisseur.FournisseurRensatix(cf.TypeFournisseur))
                    {
                        // For FournisseurRensatix types, the supplier itself is asked whether the
                        // existing order can still be changed. A negative answer stops the resend.
                        if (!CatalogueProduit.PeutModifierCommandeFournisseur(cf.TypeFournisseur, intIdCommandeDistributeur, cf, Langue.IsAnglais()))
                        {
                            var messageModif = Langue.IsAnglais() ? "It is not possible to make changes to this order at the supplier. Please contact the supplier directly." : "Il est impossible d'apporter des modifications à cette commande chez le fournisseur. Veuillez communiquer directement avec le fournisseur.";
                            MessageBox.Show(messageModif, "Attention");
                            return false;
                        }
                    }
                }
            }

            // The dialog collects the delivery date, delivery mode, carrier, notice and comments.
            // The delivery address comes from the combo's SelectedValue converted to Int16, and
            // the supplier order id is 0 for a first send.
            frmConfirmerSynchronisationCommande frmEnvoi = new frmConfirmerSynchronisationCommande(
                detailsCommande,
                cf.TypeFournisseur,
                commandeEnCours,
                Convert.ToInt16(cmbAdresseLivraison.SelectedValue),
                intIdCommandeDistributeur);

            frmEnvoi.ShowDialog();

            // A dialog closed without a chosen date counts as cancellation. This return comes
            // before the wait cursor is set, so no cursor reset is needed.
            if (!frmEnvoi.DateSelectionne.HasValue) return false;

            // From here on, every return first puts the cursor back to Default, either directly or
            // through the refresh near the end.
            this.Cursor = Cursors.AppStarting;

            // Option "Supprimer et recréer" (Prosol) : annuler l'ancienne cmd
            if (commandeDistributeur != null)
            {
                if (CatalogueFournisseur.FournisseurLumen(cf.TypeFournisseur))
                {
                    string msg = "Cette commande a déjà été transmise à Lumen. Rensatix ne peut pas annuler automatiquement cette commande chez ce fournisseur. Veuillez communiquer directement avec Lumen pour annuler ou modifier cette commande.";
                    if (Langue.IsAnglais())
                    {
                        msg = "This order has already been sent to Lumen. Rensatix cannot automatically cancel this order with this supplier. Please contact Lumen directly if you need to cancel or modify this order.";
                    }
                    MessageBox.Show(msg, "Attention");
                    this.Cursor = Cursors.Default;
                    return false;
                }
                else if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.prosol)
                {
                    int intCommandeDist = GetCommandeDistributeurIdAsInt(commandeDistributeur, cf);
                    // A failed cancellation stops everything, so the local record is kept and no
                    // second order is created.
                    if (!CatalogueProduit.CancelOrder(cf.TypeFournisseur, intCommandeDist, cf))
                    {
                        this.Cursor = Cursors.Default;
                        return false;
                    }
                    commandeDistributeur.Delete();
                }
            }

            // === Appel à CatalogueProduit.TraiterCommandeFournisseur ===
            bool modeLivraisonClient = false;
            // The order's shipping mode is reduced to a flag that tells TraiterCommandeFournisseur
            // whether the goods ship straight to the customer.
            if (commandeEnCours.ModeExpedition == CommandeFournisseur.ModeDExpedition.livraisonclient)
            {
                modeLivraisonClient = true;
            }

            // Copie list pour la conversion de unité de mesure
            List<DetailCommande> detailsFournisseur = new List<DetailCommande>();
            // The loop below changes the entries of this list. This list, not detailsCommande,
            // goes to the conversion dialog and to the send.
            detailsFournisseur.AddRange(detailsCommande);

            // One connection is opened for all product, unit and catalogue lookups in the loop. It
            // is closed and disposed right after the loop.
            Connexion helper2 = new Connexion(true);
            helper2.MySqlCommande.Connection.Open();
            bool afficherConversion = false;
            Configuration config = new Configuration(helper2.MySqlCommande);

            // Collects one text line per product that the supplier catalogue lacks. If it is not
            // empty after the loop, the send is cancelled.
            string produitNonTrouves = string.Empty;

            detailsFournisseur.ForEach(d =>
            {
                // Only real product lines with a positive quantity are converted. Instruction and
                // deleted lines go to the supplier unchanged.
                if (d.TypeDeLigne != DetailCommande.TypeLigne.instruction &&
                    d.TypeDeLigne != DetailCommande.TypeLigne.supprime &&
                    d.qteCommande > 0)
                {
                    // Fills the display text for the line's delivery mode and unit codes from the
                    // cached lists, in the interface language, so the supplier documents and the
                    // conversion dialog can show them.
                    if (d.ModeLivraison > 0)
                    {
                        var modeLiv = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == d.ModeLivraison);
                        if (modeLiv != null)
                        {
                            if (Langue.IsAnglais()) d.ModeLivraisonStr = modeLiv.Anglais; else d.ModeLivraisonStr = modeLiv.Francais;
                        }
                    }

                    if (d.idUMesure > 0)
                    {
                        var UMesureEnCours = Singleton.GetInstance.LstMesures.Find(m => m.Id == d.idUMesure);
                        if (UMesureEnCours != null)
                        {
                            d.UniteMesureFr = UMesureEnCours.Code;
                            d.UniteMesureAn = UMesureEnCours.CodeAn;
                        }
                    }

                    var produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(helper2.MySqlCommande, d.idProduit);
                    // The line's own unit is used when it is set and found in the cache. Otherwise
                    // the product's default sales unit is read from the database. Its TypeMesure
                    // is the source of every quantity conversion below.
                    Mesure UMesureProd = d.idUMesure > 0 ? Singleton.GetInstance.LstMesures.Find(m => m.Id == d.idUMesure) : null;
                    if (UMesureProd == null)
                        UMesureProd = Singleton.GetInstance.GetDatabase2.GetUniteVente.GetMesureParId(helper2.MySqlCommande, produit.uniteMesure);

                    // When the line has a supplier product code, that code replaces the product
                    // text sent to the supplier and shown in the missing-products list.
                    if (!string.IsNullOrWhiteSpace(d.CodeFournisseur))
                        d.Produit = d.CodeFournisseur;

                    // For the grandeurflooring type, the line's UPC is taken first from the line
                    // itself, then from the local product, and finally (below) from the catalogue
                    // barcode. Each source is used only when the earlier ones are blank.
                    if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.grandeurflooring &&
                        string.IsNullOrWhiteSpace(d.CUP) && !string.IsNullOrWhiteSpace(produit.CUP))
                        d.CUP = produit.CUP;

                    CatalogueProduit.Product produitDuFournisseur = null;

                    // Lumen and Fenvevio look up the catalogue with user credentials, and the
                    // others look it up with the activation key.
                    if (CatalogueFournisseur.FournisseurLumen(cf.TypeFournisseur) ||
                        cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.fenvevio)
                    {
                        // Both lookups search the supplier catalogue by the local product number.
                        // A null result means the supplier has no matching product.
                        produitDuFournisseur = Methodes.GetProduitFournisseurCatalogue(
                            helper2.MySqlCommande,
                            cf.TypeFournisseur,
                            produit.numero,
                            string.Empty,
                            cf.GetCompagnie,
                            fournisseurEnCours,
                            cf.UsernameFournisseur,
                            cf.PasswordFournisseur,
                            cf.NumeroClientFournisseur);
                    }
                    else
                    {
                        produitDuFournisseur = Methodes.GetProduitFournisseurCatalogue(
                            helper2.MySqlCommande,
                            cf.TypeFournisseur,
                            produit.numero,
                            cf.CleActivation,
                            cf.GetCompagnie,
                            fournisseurEnCours);
                    }

                    // Grandeur Flooring : compléter le CUP depuis le catalogue GF
                    if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.grandeurflooring &&
                        produitDuFournisseur != null &&
                        !string.IsNullOrWhiteSpace(produitDuFournisseur.CodeBarre) &&
                        string.IsNullOrWhiteSpace(d.CUP))
                        d.CUP = produitDuFournisseur.CodeBarre;

                    // The quantity defaults to the merchant's ordered quantity and stays that way
                    // when the product is not found.
                    decimal qteFournisseur = d.qteCommande;
                    if (produitDuFournisseur != null)
                    {
                        if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.prosol)
                        {
                            // The prosol type has its own conversion routine. For square-foot,
                            // linear-foot and square-yard catalogue units, the distributor unit is
                            // forced to a fixed code, "CH" in French and "EA" in English. Other
                            // units keep the catalogue's CodeUM.
                            qteFournisseur = Methodes.GetQteReelleFournisseurProsol(helper2.MySqlCommande, UMesureProd.TypeMesure, produitDuFournisseur.TypeMesure, produitDuFournisseur, produit, qteFournisseur);

                            if (produitDuFournisseur.TypeMesure == Mesure.TypeUniteMesure.piedcarre || produitDuFournisseur.TypeMesure == Mesure.TypeUniteMesure.piedlineraire || produitDuFournisseur.TypeMesure == Mesure.TypeUniteMesure.vergecarre)
                            {
                                d.UniteMesureDistributeur = "CH";
                                if (Langue.IsAnglais()) d.UniteMesureDistributeur = "EA";
                            }
                            else
                            {
                                d.UniteMesureDistributeur = produitDuFournisseur.CodeUM;
                            }
                        }
                        else if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.fenvevio)
                        {
                            if (!string.IsNullOrWhiteSpace(produitDuFournisseur.UnitVentes))
                            {
                                d.UniteMesureDistributeur = produitDuFournisseur.UnitVentes;
                            }
                            else if (!string.IsNullOrWhiteSpace(produitDuFournisseur.UniteMesure))
                            {
                                d.UniteMesureDistributeur = produitDuFournisseur.UniteMesure;
                            }

                            // For Fenvevio, the conversion target is derived from the unit code
                            // chosen above. The sales unit is preferred and the stock unit is the
                            // fallback. If neither is filled, the line's earlier
                            // UniteMesureDistributeur value is used.
                            Mesure.TypeUniteMesure typePourConversion = CatalogueProduit.Product.GetTypeParCodeUM(d.UniteMesureDistributeur);
                            qteFournisseur = Methodes.GetQteReelleFournisseur(
                                helper2.MySqlCommande, UMesureProd.TypeMesure, typePourConversion, produitDuFournisseur, produit, qteFournisseur);

                            // The units per carton is NbreUnite when positive, else QteTotal. For
                            // example, NbreUnite 0 and QteTotal 12 give 12.
                            d.QteParCarton = produitDuFournisseur.NbreUnite > 0 ? produitDuFournisseur.NbreUnite : produitDuFournisseur.QteTotal;

                            if (!string.IsNullOrWhiteSpace(produitDuFournisseur.UniteMesurePhysique))
                            {
                                d.UniteMesurePhysique = produitDuFournisseur.UniteMesurePhysique;
                            }
                        }
                        else
                        {
                            // All remaining types use the catalogue's CodeUM and its measure type
                            // for a plain conversion.
                            d.UniteMesureDistributeur = produitDuFournisseur.CodeUM;
                            qteFournisseur = Methodes.GetQteReelleFournisseur(
                                helper2.MySqlCommande, UMesureProd.TypeMesure, produitDuFournisseur.TypeMesure,
                                produitDuFournisseur, produit, qteFournisseur);
                        }

                        // Any unit type change or quantity change turns on the confirmation step.
                        // For example, 10 units ordered and converted to 12 sets the flag, and so
                        // does the same quantity under a different unit type.
                        if (produitDuFournisseur.TypeMesure != UMesureProd.TypeMesure || qteFournisseur != d.qteCommande)
                        {
                            afficherConversion = true;
                        }
                    }
                    else
                    {
                        bool produitNonApplicable = false;
                        // When product grouping sync is on, a banner product whose withdrawal
                        // status is nonApplicable is not reported as missing.
                        if (Singleton.GetInstance.SynchronisationProduitRegroupement)
                        {
                            var produitSolvaria = Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitSolvaria(helper2.MySqlCommande, produit.id);
                            if (produitSolvaria != null && produitSolvaria.ProduitBanniere && produitSolvaria.StatutRetrait == Produit.StatutSolvaria.nonApplicable)
                                produitNonApplicable = true;
                        }

                        if (!produitNonApplicable)
                        {
                            // Missing products of the grandeurflooring type are never listed, so
                            // they do not block the send and keep their own units and quantity.
                            if (cf.TypeFournisseur != CatalogueFournisseur.FournisseurType.grandeurflooring)
                            {
                                string produitNom = string.Empty;
                                if (d.idProduit > 0)
                                {
                                    produitNom = d.Produit;
                                    // The reported name is the product text, or the stock number
                                    // when the line has a stock id and its category's
                                    // ModeDeReservation is 0.
                                    var cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == d.IdCategorie);
                                    if (cat != null &&
                                        cat.ModeDeReservation == 0 && d.idStock > 0) produitNom = d.NumeroStock.ToString();
                                }

                                string descriptionTransaction = string.Empty;
                                if (!string.IsNullOrWhiteSpace(d.DescriptionTransaction))
                                    descriptionTransaction = d.DescriptionTransaction;
                                else
                                    descriptionTransaction = Langue.IsAnglais() ? d.DescriptionProduitAn : d.DescriptionProduitFr;

                                // Each entry reads "name : DESCRIPTION", with the transaction
                                // description used first and the product description in the
                                // interface language as the fallback.
                                produitNonTrouves += produitNom + " : " + descriptionTransaction.ToUpper() + Environment.NewLine;
                            }
                        }

                        // With no catalogue match, the distributor unit falls back to the line's
                        // own unit code in the interface language.
                        d.UniteMesureDistributeur = Langue.IsAnglais() ? d.UniteMesureAn : d.UniteMesureFr;
                    }
                    // The merchant's quantity is kept in qteReelleDuMarchand before qteCommande is
                    // overwritten with the supplier quantity. The two are equal when nothing was
                    // converted.
                    d.qteReelleDuMarchand = d.qteCommande;
                    d.qteCommande = qteFournisseur;
                }
            });

            helper2.MySqlCommande.Connection.Close();
            helper2.Dispose();

            // When any product is missing, the user is told which ones. The grid is reloaded from
            // the database, and nothing is sent.
            if (!string.IsNullOrWhiteSpace(produitNonTrouves))
            {
                string msg = "Les produits suivants n'existent pas chez le fournisseur, veuillez double-cliquer chacun des produits pour mettre à jour le code de produit et synchroniser de nouveau: " + Environment.NewLine + produitNonTrouves;
                if (Langue.IsAnglais()) msg = "The following items do not exist at the supplier, please double-click each item to update the product code and sync again: " + Environment.NewLine + produitNonTrouves;
                MessageBox.Show(msg, "Attention");
                AfficherDetail(Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailPourAffichage(commandeEnCours.Id, Langue.IsAnglais(), GetIdFournisseur()));
                this.Cursor = Cursors.Default;
                return false;
            }

            // The user must accept the converted quantities. Cancelling reloads the grid from the
            // database and stops the send.
            if (afficherConversion)
            {
                frmConfirmerConversionQte frm = new frmConfirmerConversionQte(detailsFournisseur);
                frm.ShowDialog();
                if (frm.Cancel)
                {
                    AfficherDetail(Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailPourAffichage(commandeEnCours.Id, Langue.IsAnglais(), GetIdFournisseur()));
                    this.Cursor = Cursors.Default;
                    return false;
                }
            }


            // Sends the converted lines along with the dialog's delivery choices and the signed-in
            // user's name, email and id. The message language follows the interface.
            CatalalogueProduitFournisseur.CatalogueProduit.TraiterCommandeFournisseurResult resultat = CatalalogueProduitFournisseur.CatalogueProduit.TraiterCommandeFournisseur(
                cf.TypeFournisseur, commandeEnCours, detailsFournisseur, 
                cf, frmEnvoi.ModeLivraison, frmEnvoi.DateSelectionne.Value,
                frmEnvoi.Transporteur, frmEnvoi.InfoLivraison, frmEnvoi.Avisera, modeLivraisonClient,
                intIdCommandeDistributeur, frmEnvoi.Commentaire, frmEnvoi.CommentaireDeLaCommande,
                nomUsager: Auth.Usager.Nom, prenomUsager: Auth.Usager.Prenom,
                courrielUsager: Auth.Usager.Courriel, idUsager: Auth.Usager.Id,
                isAnglais: Langue.IsAnglais());

            if (!resultat.Success)
            {
                // A system error is only written to the console and does not return. The flow goes
                // on to refresh the grid, and the method returns false at the empty-result check
                // if no order result came back. A failure with no message and no system error also
                // continues.
                if (resultat.IsSystemError)
                {
                    Console.WriteLine(resultat.SystemErrorMessage);
                }
                else if (!string.IsNullOrEmpty(resultat.ErrorMessage))
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(resultat.ErrorMessage + " \n\n " + resultat.ErrorDetails, resultat.ErrorTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // A non-empty OrderResult shows the status controls. Each supplier type then decides
            // how the result fills the invoice and status boxes. An invoice number already typed
            // in is never overwritten, and EnregistrerEntete saves the header only when the box
            // was filled here.
            if (!string.IsNullOrWhiteSpace(resultat.OrderResult))
            {
                txtStatutCommande.Visible = true;
                lblStatutCommande.Visible = true;

                // For the prosol type, the result is the status text and the invoice box is left
                // alone.
                if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.prosol)
                {
                    // Prosol : statut texte, pas de numéro facture
                    txtStatutCommande.Text = resultat.OrderResult;
                }
                else if (CatalogueFournisseur.FournisseurLumen(cf.TypeFournisseur))
                {
                    // Lumen : numéro de commande → numéro de facture
                    if (string.IsNullOrWhiteSpace(txtFacture.Text))
                    {
                        txtFacture.Text = resultat.OrderResult;
                        EnregistrerEntete();
                    }
                    txtStatutCommande.Text = Langue.IsAnglais() ? "SYNCHRONIZED ORDER" : "COMMANDE SYNCHRONISÉE";
                }
                else if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.fenvevio)
                {
                    // Fenvevio's number is taken from the order's supplier reference rather than
                    // from OrderResult. OrderResult becomes the status shown.
                    if (string.IsNullOrWhiteSpace(txtFacture.Text) && !string.IsNullOrWhiteSpace(commandeEnCours.ReferenceFournisseur))
                    {
                        // The invoice box is filled from ReferenceFournisseur only when that
                        // reference is set.
                        txtFacture.Text = commandeEnCours.ReferenceFournisseur;
                        EnregistrerEntete();
                    }
                    txtStatutCommande.Text = resultat.OrderResult;
                }
                else if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.grandeurflooring)
                {
                    // GF : Résultat = "BKO-000256|PENDING APPROVAL" → numéro dans la facture, statut dans l'affichage
                    string numeroCommandeGF = resultat.OrderResult;
                    string statutAffichageGF = Langue.IsAnglais() ? "SENT NOT CONFIRMED" : "ENVOYÉ NON CONFIRMÉ";
                    // With a "|", the part before it becomes the order number and the part after
                    // it the status. For example, "A|B" gives invoice A and status B, and "A|B|C"
                    // ignores C. Without a "|", the whole result is the number and the status
                    // shows the not-confirmed text.
                    if (!string.IsNullOrWhiteSpace(resultat.OrderResult) && resultat.OrderResult.Contains("|"))
                    {
                        var parts = resultat.OrderResult.Split('|');
                        if (parts.Length >= 2)
                        {
                            numeroCommandeGF = parts[0];
                            statutAffichageGF = parts[1];
                        }
                    }
                    if (string.IsNullOrWhiteSpace(txtFacture.Text))
                    {
                        txtFacture.Text = numeroCommandeGF;
                        EnregistrerEntete();
                    }
                    txtStatutCommande.Text = statutAffichageGF;
                }
                else
                {
                    // Every other type stores the result as the invoice number and shows a sent
                    // but not confirmed status.
                    if (string.IsNullOrWhiteSpace(txtFacture.Text))
                    {
                        txtFacture.Text = resultat.OrderResult;
                        EnregistrerEntete();
                    }
                    txtStatutCommande.Text = Langue.IsAnglais() ? "SENT NOT CONFIRMED" : "ENVOYÉ NON CONFIRMÉ";
                }
            }

            // The grid is reloaded from the database on every path that reaches this point,
            // including a system error.
            AfficherDetail(Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailPourAffichage(commandeEnCours.Id, Langue.IsAnglais(), GetIdFournisseur()));
            this.Cursor = Cursors.Default;

            // No order result means nothing was sent, even when no error was shown.
            if (string.IsNullOrWhiteSpace(resultat.OrderResult))
                return false;

            // Cleared only after a send that returned an order result.
            syncToSupplier = false;

            string message;
            // prosol and FournisseurLumen types are followed up by email or phone, and the others
            // by a notification. FournisseurLumen types also show their order number.
            if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.prosol ||
                CatalogueFournisseur.FournisseurLumen(cf.TypeFournisseur))
            {
                if (Langue.IsAnglais()) message = "Please note that this is not an order confirmation. You will receive an email / phone call once your order is confirmed by the supplier.";
                else message = "Veuillez noter que ceci n'est pas une confirmation de la commande. Vous recevrez un email / appel téléphonique lorsque votre commande sera confirmée par le fournisseur.";

                if (CatalogueFournisseur.FournisseurLumen(cf.TypeFournisseur) && !string.IsNullOrWhiteSpace(resultat.OrderResult))
                    message += Langue.IsAnglais()
                        ? "\n\nLumen Order Number: " + resultat.OrderResult
                        : "\n\nNuméro de commande Lumen : " + resultat.OrderResult;
            }
            else
            {
                if (Langue.IsAnglais()) message = "Please note that this is not an order confirmation. You will receive a notification once your order is confirmed by the supplier.";
                else message = "Veuillez noter que ceci n'est pas une confirmation de la commande. Vous recevrez une notification lorsque votre commande sera confirmée par le fournisseur.";
            }

            MessageBox.Show(message, Langue.IsAnglais() ? "Order sent" : "Commande envoyée", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }


        /// <summary>
        /// Returns 0 when no supplier is loaded. Otherwise returns the current supplier's id, which
        /// is used to filter the detail lines reloaded for display.
        /// </summary>
        int GetIdFournisseur()
        {
            if (fournisseurEnCours == null)
                return 0;

            return fournisseurEnCours.IdFournisseur;
        }
        #endregion
    }
}
