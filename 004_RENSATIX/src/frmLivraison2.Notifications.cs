/*
 * Lets a user pick how a delivery slip is fulfilled, validates the product typed for a slip line,
 * and records warehouse notifications. ChoixLivraison either applies a fixed combined layout, when
 * delivery tracking is turned off, or opens the choice dialog. It then resets and relabels the
 * date, provider and delivery-person labels, swaps their click handlers and stores the mode in
 * typeLivraisonEnCours. ValiderProduit resolves the typed text to a product and stock pair, fills
 * the detail fields and switches the form into line-editing mode. The notification and priority
 * methods come in pairs: one saves on its own, and the other uses a MySqlCommand passed in by the
 * caller.
 */
using Dapper;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraReports.UI;
using MoreLinq;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Livraisons;
using RENSATIX.VirtualMode;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// Returns the chosen delivery type. It returns desactiver without showing any dialog when
        /// tracking is disabled, and fermer when the dialog is closed with no choice. It also sets
        /// typeLivraisonEnCours in the disabled path and in each matched choice, so other methods
        /// on the form can read the current mode without calling this again.
        /// </summary>
        TypeLivraison ChoixLivraison()
        {
            //On désactive.
            if (Singleton.GetInstance.Parametre.DesactiverSuiviLivraison)
            {
                lblDateIns.Text = Langue.IsAnglais() ? "Date Del / Ins" : "Date Liv / Ins";
                libeleInstallation.Text = Langue.IsAnglais() ? "Del / Ins" : "Liv / Ins";
                lblDateIns2.Enabled = true;
                lblDateLivraison2.Visible = false;
                lblDateLivraison.Visible = false;
                lblLivreur.Visible = false;
                libeleLivreur.Visible = false;
                lblFournisseurService.Visible = true;
                lblDateIns.Visible = true;
                lblDateIns2.Visible = true;
                libeleInstallation.Visible = true;
                // The mode is stored in the field as well as returned, because later steps on the
                // form read the field rather than the return value.
                typeLivraisonEnCours = TypeLivraison.desactiver;

                return TypeLivraison.desactiver;
            }
            else
            {
                // The transaction supplies the branch used for unsaved slips and the reference
                // used to look up existing occurrences in every branch below.
                Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac, null);

                var frm = new frmChoixLivraison(trans, lstDetails);
                frm.ShowDialog();

                // A value of -5 means the dialog was closed without a choice, so the labels, tags
                // and handlers from the earlier choice are left as they were. Otherwise everything
                // is cleared. Removing RechercherFS and SelectionnerDateUniquement here matters
                // because the branches below add them again, and a handler added twice would run
                // twice on each click.
                if (frm.Choix != -5) //Pas dans le cas on ferme sans faire aucun choix. Si on a un choix on peut pas avoir le event lors on fermer le formulaire.
                {
                    //Clean.
                    lblDateIns2.Enabled = true;
                    lblDateLivraison2.Visible = false;
                    lblDateLivraison.Visible = false;
                    lblLivreur.Visible = false;
                    libeleLivreur.Visible = false;
                    lblFournisseurService.Visible = true;
                    lblDateIns.Visible = true;
                    lblDateIns2.Visible = true;
                    libeleInstallation.Visible = true;
                    lblLivreur.Tag = null;
                    lblFournisseurService.Tag = null;
                    lblDateIns2.ResetText();
                    lblDateLivraison2.ResetText();
                    libeleInstallation.ResetText();
                    lblFournisseurService.ResetText();
                    lblLivreur.ResetText();
                    toolTip1.SetToolTip(lblFournisseurService, string.Empty);
                    toolTip1.SetToolTip(lblLivreur, string.Empty);
                    // In C#, removing a handler that was never added does nothing, so these
                    // unconditional removals are harmless on the first call.
                    lblFournisseurService.Click -= RechercherFS;
                    lblFournisseurService.Click -= SelectionnerDateUniquement;
                }

                // This runs even when the dialog was closed, so the date label goes back to plain,
                // non-clickable text until the livraison branch makes it a link again.
                lblDateIns2.Click -= SelectionnerDateUniquement; //Parfois on l'ajoute lors de la boucle, alors on l'enlève avant.
                lblDateIns2.Font = new Font("Microsoft Sans Serif", 9);
                lblDateIns2.ForeColor = System.Drawing.SystemColors.ControlText;
                lblDateIns2.Cursor = Cursors.Default;

                // A slip that has not been saved yet takes its branch from the transaction. A
                // saved slip keeps the idSuccursale already on the form.
                if (idLivraison <= 0) //Si la transaction n'est pas sauvegarder on reste sur la même succursale.
                {
                    lblDateLivraison2.Text = Langue.IsAnglais() ? "Select a date" : "Choisir une date";
                    idSuccursale = trans.IdSuccursale;
                }

                // Closing the dialog while creating a slip closes the whole form. During any other
                // action, -5 matches no branch, so the previous type stays displayed while the
                // method still returns fermer.
                if (frm.Choix == -5 && action == Action.creation)
                    Close();
                else if (frm.Choix == (int)TypeLivraison.livraison)
                {
                    // In plain delivery mode the date label becomes an underlined link that opens
                    // the date picker. Its text is only replaced when it is empty, so a date
                    // already loaded is kept.
                    lblDateIns.Text = Langue.IsAnglais() ? "Delivery date" : "Date livraison";
                    libeleInstallation.Text = Langue.IsAnglais() ? "Delivery person" : "Livreur";
                    lblFournisseurService.Text = Langue.IsAnglais() ? "Select your delivery man (optional)" : "Sélectionner votre livreur (optionnel)";
                    if (string.IsNullOrWhiteSpace(lblDateIns2.Text)) lblDateIns2.Text = Langue.IsAnglais() ? "Select a date" : "Choisir une date";
                    lblDateIns2.Click += SelectionnerDateUniquement; //Il faut changer le comportement du click du label
                    lblDateIns2.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
                    lblDateIns2.ForeColor = System.Drawing.SystemColors.HotTrack;
                    lblDateIns2.Cursor = Cursors.Hand;
                    typeLivraisonEnCours = TypeLivraison.livraison;
                    // If the slip reference already has delivery occurrences, HoraireTransaction
                    // loads them. Otherwise the date picker opens right away, with the date label
                    // passed as the sender.
                    if (InstallationOccurence.GetLstOccurencesParReference(trans.Reference, frmLstOccurences.TypeAffiche.seulementLivraison, false).Count > 0)
                        HoraireTransaction(); //Potentientellement déjà des dates dans le bon.
                    else
                        SelectionnerDateUniquement(lblDateIns2, null); //Potentientellement déjà des dates dans le bon.
                    lblFournisseurService.Click += RechercherFS;
                }
                else if (frm.Choix == (int)TypeLivraison.installation)
                {
                    // Installation mode does not open a date picker by itself; the date comes
                    // through the provider search. Existing installation occurrences are still
                    // reloaded.
                    lblDateIns.Text = Langue.IsAnglais() ? "Installation date" : "Date installation";
                    libeleInstallation.Text = Langue.IsAnglais() ? "Installation" : "Installation";
                    lblFournisseurService.Text = Langue.IsAnglais() ? "Select your S. P. and your date" : "Sélectionner votre F. S. et votre date";
                    typeLivraisonEnCours = TypeLivraison.installation;
                    if (InstallationOccurence.GetLstOccurencesParReference(trans.Reference, frmLstOccurences.TypeAffiche.seulementInstallation, false).Count > 0)
                        HoraireTransaction();
                    lblFournisseurService.Click += RechercherFS;
                }
                else if (frm.Choix == (int)TypeLivraison.livraisonAvantInstallation)
                {
                    // This mode shows the delivery-person row beside the installation row. It
                    // loads delivery and installation occurrences in separate calls, each with its
                    // own type filter, so each set fills its own labels.
                    lblDateIns.Text = Langue.IsAnglais() ? "Installation date" : "Date installation";
                    libeleInstallation.Text = Langue.IsAnglais() ? "Installation" : "Installation";
                    lblFournisseurService.Text = Langue.IsAnglais() ? "Select your S. P. and your date" : "Sélectionner votre F. S. et votre date";
                    lblLivreur.Text = Langue.IsAnglais() ? "Select your delivery man (optional)" : "Sélectionner votre livreur (optionnel)";
                    if (string.IsNullOrWhiteSpace(lblDateLivraison2.Text)) lblDateLivraison2.Text = Langue.IsAnglais() ? "Select a date" : "Choisir une date";
                    typeLivraisonEnCours = TypeLivraison.livraisonAvantInstallation;
                    if (InstallationOccurence.GetLstOccurencesParReference(trans.Reference, frmLstOccurences.TypeAffiche.seulementLivraison, false).Count > 0)
                        HoraireTransaction(frmLstOccurences.TypeAffiche.seulementLivraison);
                    if (InstallationOccurence.GetLstOccurencesParReference(trans.Reference, frmLstOccurences.TypeAffiche.seulementInstallation, false).Count > 0)
                        HoraireTransaction(frmLstOccurences.TypeAffiche.seulementInstallation);
                    lblLivreur.Visible = true;
                    lblDateLivraison.Visible = true;
                    lblDateLivraison2.Visible = true;
                    libeleLivreur.Visible = true;
                    lblFournisseurService.Click += RechercherFS;
                }
                else if (frm.Choix == (int)TypeLivraison.rammasseChezFournisseur)
                {
                    // Pickup at the supplier reloads existing pickup occurrences, the same as
                    // installation, and its date is chosen through the provider search.
                    lblDateIns.Text = Langue.IsAnglais() ? "Pickup date" : "Date ramassage";
                    libeleInstallation.Text = Langue.IsAnglais() ? "Pickup" : "Cueillette";
                    lblFournisseurService.Text = Langue.IsAnglais() ? "Select your S. P. and your date" : "Sélectionner votre F. S. et votre date";
                    typeLivraisonEnCours = TypeLivraison.rammasseChezFournisseur;
                    if (InstallationOccurence.GetLstOccurencesParReference(trans.Reference, frmLstOccurences.TypeAffiche.seulementCueillette, false).Count > 0)
                        HoraireTransaction();
                    lblFournisseurService.Click += RechercherFS;
                }
                else if (frm.Choix == (int)TypeLivraison.remisParVous) //Remis directement par la personne attitrée
                {
                    // When the goods are handed over directly, the date is fixed to today and the
                    // label is disabled so it cannot be changed. The provider controls are hidden,
                    // although RechercherFS is still attached to the hidden label.
                    lblDateIns.Text = Langue.IsAnglais() ? "Pickup date" : "Date cueillette";
                    libeleInstallation.Text = Langue.IsAnglais() ? "Pickup" : "Cueillette";
                    lblFournisseurService.Visible = false;
                    libeleInstallation.Visible = false;
                    typeLivraisonEnCours = TypeLivraison.remisParVous;
                    lblDateIns2.Text = DateTime.Now.ToLongDateString();
                    lblDateIns2.Enabled = false;
                    lblFournisseurService.Click += RechercherFS;
                }
                else if (frm.Choix == (int)TypeLivraison.remisParEntrepot) //Remis au dept de l'entrepot pour pas oublier le client
                {
                    // This is the same as the direct hand-over branch above, but the slip is
                    // flagged as handed over by the warehouse.
                    lblDateIns.Text = Langue.IsAnglais() ? "Pickup date" : "Date cueillette";
                    libeleInstallation.Text = Langue.IsAnglais() ? "Pickup" : "Cueillette";
                    lblFournisseurService.Visible = false;
                    libeleInstallation.Visible = false;
                    typeLivraisonEnCours = TypeLivraison.remisParEntrepot;
                    lblDateIns2.Text = DateTime.Now.ToLongDateString();
                    lblDateIns2.Enabled = false;
                    lblFournisseurService.Click += RechercherFS;
                }
                else if (frm.Choix == (int)TypeLivraison.cueilletteUlterieur)
                {
                    // Later pickup needs no provider, so the provider label opens the date picker
                    // directly. With no existing pickup occurrence, the picker opens right away
                    // with a null sender.
                    typeLivraisonEnCours = TypeLivraison.cueilletteUlterieur;
                    libeleInstallation.Text = Langue.IsAnglais() ? "Pickup" : "Cueillette";
                    lblDateIns.Text = Langue.IsAnglais() ? "Pickup date" : "Date cueillette";
                    lblFournisseurService.Text = Langue.IsAnglais() ? "Select your date" : "Sélectionner votre date";
                    lblFournisseurService.Click += SelectionnerDateUniquement;
                    if (InstallationOccurence.GetLstOccurencesParReference(trans.Reference, frmLstOccurences.TypeAffiche.seulementCueillette, false).Count > 0)
                        HoraireTransaction(); //Potentientellement déjà des dates dans le bon.
                    else
                        SelectionnerDateUniquement(null, null); //Potentientellement déjà des dates dans le bon.
                }

                // succ stays null when idSuccursale is zero or is not in the cached branch list,
                // and then the branch name suffix is left off the type label.
                Succursale succ = null;
                if (idSuccursale > 0) succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSuccursale);

                // For example, with a known branch the label reads "Type : " followed by the type
                // text, then the branch name in parentheses with only its first letter
                // capitalized.
                lblTypeLivraison.Text = "Type : " + Livraisons.TypeLivraisonToString(typeLivraisonEnCours);
                if (succ != null) lblTypeLivraison.Text += " (" + Methodes.ToLowerFirstLetterCapitalize(succ.nom) + ")";

                ModifierLibelleLivrerA();
                // Any choice other than -5 is cast straight to the enum, so the dialog's Choix
                // values must match the TypeLivraison values.
                return frm.Choix == -5 ? TypeLivraison.fermer : (TypeLivraison)frm.Choix;
            }
        }

        /// <summary>
        /// provientRecherche true means itemRecherche came from the search dialog as a Produit or a
        /// Stock. When it is false, the text in txtProduit is looked up in stock using the
        /// quantity-on-hand search. Nothing is reloaded when the text still matches the current
        /// product number or, for stock numbers above 1, the current stock number.
        /// </summary>
        void ValiderProduit(bool provientRecherche, object itemRecherche)
        {
            if (string.IsNullOrWhiteSpace(txtProduit.Text)) return;
            if ((produitEnCours != null && produitEnCours.numero == txtProduit.Text.Trim())
                || (stockEnCours != null && stockEnCours.numero > 1 && stockEnCours.numero.ToString() == txtProduit.Text.Trim()))
                return; //On ne recharge pas si c'est le même produit.

            var itemTrouver = itemRecherche;
            if (!provientRecherche)
            {
                //On fait d'abord la validation avec stock seulement. Si on trouve pas, on donne le droit de sélectionner autre chose dans le stock.
                itemTrouver = Methodes.GetProduitStock(txtProduit.Text.Trim(), Methodes.TypeDeRecherche.QtEnMains, true);
                // When the stock lookup finds nothing, the textbox is colored and its text is
                // selected so the user can type again. The current product and stock stay
                // unchanged.
                if (itemTrouver == null)
                {
                    txtProduit.BackColor = Util.GetCouleurTextbox;
                    txtProduit.Focus();
                    txtProduit.SelectAll();
                    return;
                }
            }

            // Both values are cleared before the type test. An item that is neither Produit nor
            // Stock leaves both null, and then the stock and product sections below are skipped.
            produitEnCours = null;
            stockEnCours = null;
            // For a product, the matching stock is looked up by product id. For a stock, the
            // product is looked up by stock id and txtProduit is rewritten to the stock number, so
            // the same-product check at the top matches on the next validation.
            if (itemTrouver.GetType() == typeof(Produit)) //Alors il vient du modal de recherche
            {
                produitEnCours = (Produit)itemTrouver;
                stockEnCours = Stock.GetStockParIdProduit(produitEnCours.id);
                if (Langue.IsAnglais()) lblDescription.Text = produitEnCours.descriptionAn;
                else lblDescription.Text = produitEnCours.descriptionFr;
            }
            else if (itemTrouver.GetType() == typeof(Stock)) //Alors il vient du modal de recherche
            {
                stockEnCours = (Stock)itemTrouver;
                txtProduit.Text = stockEnCours.numero.ToString();
                produitEnCours = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stockEnCours.id);
                if (Langue.IsAnglais()) lblDescription.Text = produitEnCours.descriptionAn;
                else lblDescription.Text = produitEnCours.descriptionFr;
            }

            // The quantity label is reset to plain style first, and it becomes a clickable link
            // only when a stock was found.
            lblQte.ForeColor = System.Drawing.SystemColors.ControlText;
            lblQte.Cursor = Cursors.Default;
            lblQte.Font = fdefault;

            if (stockEnCours != null)
            {
                Stock.AfficherInventaire(dgvInventaire, stockEnCours.id, -1);
                lblNbreUnite.Text = Methodes.DecimalToString(stockEnCours.NbreUnite);
                lblPiedCarreTotal.Text = Methodes.DecimalToString(stockEnCours.ContenantTotal);
                lblQte.ForeColor = System.Drawing.SystemColors.HotTrack;
                lblQte.Cursor = Cursors.Hand;
                lblQte.Font = fclickable;
            }


            if (produitEnCours != null)
            {
                // Length and width use the N2 format, which gives two decimals. For example, 12.5
                // is shown as "12.50".
                lblLongueur.Text = produitEnCours.Longueur.ToString("N2");
                lblLargeur.Text = produitEnCours.Largeur.ToString("N2");
                // The total-area caption uses the unit code from the cached measures. If the unit
                // is not found, the caption keeps its previous text.
                var mesureCtr = Singleton.GetInstance.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure);
                if (mesureCtr != null) lblLibellePiedCarreTotal.Text = mesureCtr.Code + " total";
            }

            // The index is cleared first, so the source stays empty when the header has no
            // starting branch selected.
            cmbDe.SelectedIndex = -1;
            if (cmbSuccDepart.SelectedValue != null) cmbDe.SelectedValue = (int)cmbSuccDepart.SelectedValue;

            cmbA.Enabled = true;

            // The destination comes from the first transfer's target when that target is above
            // zero, or else from the header destination. Either way the combo is locked. With
            // neither, cmbA stays enabled for a manual choice.
            if (lstTransferts != null && lstTransferts.Count > 0) //Le choix peut se faire seulement dans le cas d'un transfert
            {
                VmTransfert transfert = lstTransferts[0];
                if (transfert.IdSCible > 0)
                {
                    cmbA.SelectedValue = transfert.IdSCible;
                    cmbA.Enabled = false;
                }
            }
            else if (cmbSuccDestination.SelectedValue != null) //Le choix peut se faire que si le type de rbtn est client.
            {
                cmbA.SelectedValue = Convert.ToInt32(cmbSuccDestination.SelectedValue);
                cmbA.Enabled = false;
            }

            // Line entry is enabled and the detail grid is disabled and unselected, so no other
            // line can be picked while this one is being edited.
            txtQuantite.Enabled = true;
            cmbLocalisation.Enabled = true;
            btnViderDetail.Enabled = true;
            btnEnregistrerDetail.Enabled = true;
            dgvDetail.ClearSelection();
            dgvDetail.Enabled = false;
            BloquerChampEntete(); //Doit être avant le focus car on lui enlève son propre focus.
            cmbDe.Focus();
        }

        #region Notifications
        /// <summary>
        /// Tells the warehouse group that a line's quantity changed on a slip. The message holds
        /// the line number, the description, the slip number, the status, the old quantity from
        /// livLoc.Avant and the new quantity, each followed by the unit code. For example, Avant 10
        /// and qte 8 read as "from 10 &lt;unit&gt; to 8 &lt;unit&gt;". The status and unit are
        /// looked up in cached lists and used directly, so both are expected to exist. The status
        /// uses DescriptionFr in both languages.
        /// </summary>
        void NotifLivraisonModifie(Livraisons liv, LivraisonsLocalisation livLoc, Transaction.Detail dtlTransac, decimal qte, VmLivraison entete)
        {
            Categories catProduit = null;
            if (dtlTransac.IdProduit.HasValue) catProduit = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParIdProduit(dtlTransac.IdProduit.Value); //Potentiellement null
            var mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
            Notification notification = new Notification();
            if (Langue.IsAnglais())
                notification.Commentaire = string.Format("This product (Line " + dtlTransac.Ligne + ") : {0} has been modified in the delivery slip : {1} ({2}). The quantity was changed from {3} {4} to {5} {6}. Be sure to consult the new delivery slip printed.", entete.Description, liv.Numero, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr, Methodes.DecimalToString(livLoc.Avant), mesure.Code, Methodes.DecimalToString(qte), mesure.Code);
            else
                notification.Commentaire = string.Format("Ce produit (Ligne " + dtlTransac.Ligne + ") : {0} a été modifié dans le bon de livraison : {1} ({2}). La quantité a été modifié de {3} {4} à {5} {6}. Veuillez consulter le nouveau bon de livraison imprimé.", entete.Description, liv.Numero, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr, Methodes.DecimalToString(livLoc.Avant), mesure.Code, Methodes.DecimalToString(qte), mesure.Code);
            // The stock number is added only for products whose category creates its own stock. A
            // product with no category, or with another reservation mode, gets no suffix.
            if (catProduit != null && catProduit.ModeDeReservation == Categories.ModeReservation.genereStock) notification.Commentaire += " Stock #" + entete.Produit;
            notification.AGroupeUsager = Notification.GroupNotification.responsableEntrepot;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.idLigneTransaction = dtlTransac.IdLigneTransaction;
            notification.numReference = liv.Numero;
            notification.typeNotification = Notification.TypeNotification.livraisonModifier;
            notification.Insert();
        }
        /// <summary>
        /// Builds the same quantity message, but reads the category through GetDatabase2 with the
        /// caller's command and saves through Insert2. This lets the notification be written as
        /// part of the caller's ongoing database work.
        /// </summary>
        void NotifLivraisonModifie(MySqlCommand commande, Livraisons liv, LivraisonsLocalisation livLoc, Transaction.Detail dtlTransac, decimal qte, VmLivraison entete)
        {
            Categories catProduit = null; //Potentiellement null
            if (dtlTransac.IdProduit.HasValue) catProduit = Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParIdProduit(commande, dtlTransac.IdProduit.Value);
            var mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
            Notification notification = new Notification();
            if (Langue.IsAnglais())
                notification.Commentaire = string.Format("This product (Line " + dtlTransac.Ligne + ") : {0} has been modified in the delivery slip : {1} ({2}). The quantity was changed from {3} {4} to {5} {6}. Be sure to consult the new delivery slip printed.", entete.Description, liv.Numero, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr, Methodes.DecimalToString(livLoc.Avant), mesure.Code, Methodes.DecimalToString(qte), mesure.Code);
            else
                notification.Commentaire = string.Format("Ce produit (Ligne " + dtlTransac.Ligne + ") : {0} a été modifié dans le bon de livraison : {1} ({2}). La quantité a été modifié de {3} {4} à {5} {6}. Veuillez consulter le nouveau bon de livraison imprimé.", entete.Description, liv.Numero, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr, Methodes.DecimalToString(livLoc.Avant), mesure.Code, Methodes.DecimalToString(qte), mesure.Code);
            if (catProduit != null && catProduit.ModeDeReservation == Categories.ModeReservation.genereStock) notification.Commentaire += " Stock #" + entete.Produit;
            notification.AGroupeUsager = Notification.GroupNotification.responsableEntrepot;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.idLigneTransaction = dtlTransac.IdLigneTransaction;
            notification.numReference = liv.Numero;
            notification.typeNotification = Notification.TypeNotification.livraisonModifier;
            notification.Insert2(commande);
        }

        /// <summary>
        /// Tells the warehouse group that a line's location changed. The message shows the old and
        /// new location as "old =&gt; new" after the slip number and its status. The status is
        /// taken from the cached list and used directly, so it must exist.
        /// </summary>
        void NotifLivraisonModifie(Livraisons liv, LivraisonsLocalisation livLoc, Transaction.Detail dtlTransac, string nouvelleLoc, string VieilleLoc, VmLivraison entete)
        {
            var mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
            Notification notification = new Notification();
            if (Langue.IsAnglais())
                notification.Commentaire = string.Format("The location of this product (Line " + dtlTransac.Ligne + ") : {0} has been modified in the delivery slip : {1} ({2}). {3} => {4} - Be sure to consult the new delivery slip printed.", entete.Description, liv.Numero, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr, VieilleLoc, nouvelleLoc);
            else
                notification.Commentaire = string.Format("La localisation de ce produit (Ligne " + dtlTransac.Ligne + ") : {0} a été modifié dans le bon de livraison : {1} ({2}). {3} => {4} - Veuillez consulter le nouveau bon de livraison imprimé.", entete.Description, liv.Numero, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr, VieilleLoc, nouvelleLoc);
            notification.AGroupeUsager = Notification.GroupNotification.responsableEntrepot;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.idLigneTransaction = dtlTransac.IdLigneTransaction;
            notification.numReference = liv.Numero;
            notification.typeNotification = Notification.TypeNotification.livraisonModifier;
            notification.Insert();
        }
        /// <summary>
        /// This is the command-based form of the location notice. It is saved through Insert2 with
        /// the caller's command, so it goes in alongside the caller's other writes.
        /// </summary>
        void NotifLivraisonModifie(MySqlCommand commande, Livraisons liv, LivraisonsLocalisation livLoc, Transaction.Detail dtlTransac, string nouvelleLoc, string VieilleLoc, VmLivraison entete)
        {
            var mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
            Notification notification = new Notification();
            if (Langue.IsAnglais())
                notification.Commentaire = string.Format("The location of this product (Line " + dtlTransac.Ligne + ") : {0} has been modified in the delivery slip : {1} ({2}). {3} => {4} - Be sure to consult the new delivery slip printed.", entete.Description, liv.Numero, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr, VieilleLoc, nouvelleLoc);
            else
                notification.Commentaire = string.Format("La localisation de ce produit (Ligne " + dtlTransac.Ligne + ") : {0} a été modifié dans le bon de livraison : {1} ({2}). {3} => {4} - Veuillez consulter le nouveau bon de livraison imprimé.", entete.Description, liv.Numero, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr, VieilleLoc, nouvelleLoc);
            notification.AGroupeUsager = Notification.GroupNotification.responsableEntrepot;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.idLigneTransaction = dtlTransac.IdLigneTransaction;
            notification.numReference = liv.Numero;
            notification.typeNotification = Notification.TypeNotification.livraisonModifier;
            notification.Insert2(commande);
        }

        /// <summary>
        /// Tells the group that handles supplier pickups which suppliers the customer will visit.
        /// Supplier ids come from the form's lstDetails, not from liv, and are taken once each. The
        /// notification carries the transaction's branch, the slip number and the slip date as its
        /// planned date.
        /// </summary>
        void NotifRamasseChezFourn(Livraisons liv)
        {
            Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(liv.IdTransaction, null);
            // Duplicates are removed so each supplier appears once. For example, lines from
            // suppliers 3, 7 and 3 give the array {3, 7}.
            int[] arrFourn = lstDetails.DistinctBy(l => l.IdFournisseur).Select(l => l.IdFournisseur).ToArray();
            Notification notification = new Notification();
            if (Langue.IsAnglais()) notification.Commentaire = "The customer will pick up the merchandise at ";
            else notification.Commentaire = "Le client ramassera la marchandise chez ";
            // The premier flag keeps a comma from being added before the first name. Two suppliers
            // give "...chez A, B". With no detail lines, the message ends right after the prefix.
            bool premier = true;
            foreach (var item in arrFourn)
            {
                Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(item);
                if (premier)
                {
                    notification.Commentaire += fourn.Nom;
                    premier = false;
                }
                else notification.Commentaire += ", " + fourn.Nom;
            }
            notification.AGroupeUsager = Notification.GroupNotification.responsableRamasseChezFournisseur;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.IdSuccursale = trans.IdSuccursale;
            notification.numReference = liv.Numero;
            notification.datePrevue = liv.Date;
            notification.typeNotification = Notification.TypeNotification.rammaseChezFourn;
            notification.Insert();
        }

        /// <summary>
        /// Tells the warehouse group that the slip is cancelled. The branch is read from the slip's
        /// transaction, so the transaction has to be found for the notification to be built.
        /// </summary>
        void NotifLivraisonAnnule(Livraisons liv)
        {
            Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(liv.IdTransaction, null);
            Notification notification = new Notification();
            if (Langue.IsAnglais()) notification.Commentaire = "This delivery slip is canceled";
            else notification.Commentaire = "Ce bon de livraison est annulé";
            notification.AGroupeUsager = Notification.GroupNotification.responsableEntrepot;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.IdSuccursale = trans.IdSuccursale;
            notification.numReference = liv.Numero;
            notification.typeNotification = Notification.TypeNotification.livraisonAnnule;
            notification.Insert();
        }
        #endregion

        #region Remettre priorité
        /// <summary>
        /// Records the priority of the line's stock again for the given quantity, at the branch
        /// where the location is. The line must have a stock id, because IdStock.Value is read
        /// without a check.
        /// </summary>
        public void RemettrePriorite(Transaction.Detail dtlTransac, Localisation loc, decimal qte)
        {
            //On récupère la priorité.
            Methodes.EnregistrerPriorite(dtlTransac.IdLigneTransaction, qte, dtlTransac.IdStock.Value, loc.IdSuccursale);
        }
        /// <summary>
        /// This is the command-based form. It also looks up the transaction reference through the
        /// same command and passes it on to EnregistrerPriorite2.
        /// </summary>
        void RemettrePriorite(MySqlCommand commande, Transaction.Detail dtlTransac, Localisation loc, decimal qte)
        {
            //On récupère la priorité.
            Methodes.EnregistrerPriorite2(commande, dtlTransac.IdLigneTransaction, qte, dtlTransac.IdStock.Value, loc.IdSuccursale, Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(commande, dtlTransac.IdTransaction));
        }
        #endregion
    }
}
