/*
 * Shows one notification about returned or changed merchandise and lets the user choose the next
 * step. The constructor reads the notification's transaction line, its return record and the stock
 * locations already recorded for that return, then fills the labels and comment. For a line whose
 * quantity changed after a purchase order, it also relabels or hides buttons. Each button either
 * opens another form (warehouse inventory, requisition, transfer, purchase order, inventory
 * record) as an MDI child or modal dialog, or marks the notification handled. Handlers reload the
 * transaction line by id rather than reusing the one read at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Entites.Transaction;
using RENSATIX.Entites;
using static RENSATIX.Methodes;

namespace RENSATIX
{
    public partial class frmNotifRetourMarchandise : QRibbonForm
    {
        private Entites.Notification notif;
        /// <summary>
        /// MDI parent for the forms this one opens, used only when mdiParent2 is null.
        /// </summary>
        private menu mdiParent;
        /// <summary>
        /// Optional second MDI parent; when set it takes precedence over mdiParent in every handler
        /// that opens a child form.
        /// </summary>
        private menucomptoir mdiParent2;
        /// <summary>
        /// Chooses the branch taken by the constructor and by btnRelocaliser_Click.
        /// </summary>
        private AppelePar appelePar;
        /// <summary>
        /// Set to true only when a handler marks the notification handled and saves it, so the
        /// caller can read it after the form closes and decide whether to reload its notification
        /// list.
        /// </summary>
        public bool RafraichirNotification = false;

        public enum AppelePar { retour, qteModifieApresCommande }

        /// <summary>
        /// Traduction runs first so the later text assignments below override its English defaults
        /// for the qteModifieApresCommande case.
        /// </summary>
        public frmNotifRetourMarchandise(Entites.Notification notif, menu mdiParent, AppelePar appelePar, menucomptoir mdiParent2 = null)
        {
            InitializeComponent();
            Traduction();

            this.notif = notif;
            this.mdiParent = mdiParent;
            this.mdiParent2 = mdiParent2;
            this.appelePar = appelePar;

            // May be null when the line has been removed; the whole display block is then skipped
            // and only the qteModifieApresCommande branch handles that case.
            Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(notif.idLigneTransaction);
            if (dtlTransac != null)
            {
                Entites.Transaction.Retour retour = Singleton.GetInstance.GetDatabase.GetRetour.GetRetour(this.notif.IdTransactionRetour);

                lblInfo.Text = dtlTransac.Description;
                // The return record's comment wins when it has visible text; whitespace-only falls
                // back to the notification's own comment.
                if (retour != null && !string.IsNullOrWhiteSpace(retour.Commentaire))
                    txtCommentaire.Text = retour.Commentaire;
                else
                    txtCommentaire.Text = notif.Commentaire;

                //---Afficher la localisation du stock retourné
                if (retour != null && retour.IdNotificationRetourProduit.HasValue && retour.IdNotificationRetourProduit.Value > 0)
                {
                    List<Entites.Notification.Retour.Produit.Localisation> lstLocalisation =
                        Singleton.GetInstance.GetDatabase.GetNotification.GetLstLocalisationPourNotificationProduitRetour(retour.IdNotificationRetourProduit.Value);

                    // Total quantity already placed in stock locations for this return; zero when
                    // the list is empty.
                    decimal qteLocalise = lstLocalisation.Sum(d => d.Quantite);

                    // The line counts as stock-tracked when IdStock is positive; the check below
                    // then depends on it.
                    bool produitNonSerialise = dtlTransac.IdStock.HasValue && dtlTransac.IdStock.Value > 0;

                    if (produitNonSerialise)
                    {
                        // For a stock-tracked line the notification is only switched to "done"
                        // mode once the localized total covers the returned quantity, e.g.
                        // returned 5 with 3 localized stays open, while 5 or more localized
                        // activates it. For other lines any positive localized quantity is enough.
                        if (retour.Quantite > 0 && qteLocalise > 0 && retour.Quantite <= qteLocalise)
                            ActiverTraitementNotification();
                    }
                    else
                    {
                        if (qteLocalise > 0)
                            ActiverTraitementNotification();
                    }

                    bool premier = true;
                    string msg = string.Empty;
                    // Builds a list like "2.00 -> A, 1.50 -> B"; entries whose stock location or
                    // location cannot be found are skipped, and premier keeps the first kept entry
                    // from getting a leading separator.
                    foreach (var loc in lstLocalisation)
                    {
                        LocalisationStock locS = Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParId(loc.IdLocStock);
                        if (locS == null)
                            continue;

                        Localisation l = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locS.idLocalisation);
                        if (l == null)
                            continue;

                        if (premier)
                            msg = loc.Quantite.ToString("N2") + " -> " + l.Nom;
                        else
                            msg = msg + ", " + loc.Quantite.ToString("N2") + " -> " + l.Nom;

                        premier = false;
                    }

                    // The relocation label stays empty when no entry could be resolved.
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        if (Langue.IsAnglais())
                            lblInfoRelocalisation.Text = "Already relocated: " + msg;
                        else
                            lblInfoRelocalisation.Text = "Déjà relocalisé: " + msg;
                    }
                }

                // Styles the label as a link only when the line has a product; the click handler
                // itself does not depend on this.
                if (dtlTransac.IdProduit.HasValue)
                {
                    lblInfo.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Underline);
                    lblInfo.ForeColor = SystemColors.HotTrack;
                    lblInfo.Cursor = Cursors.Hand;
                }

                if (Langue.IsAnglais())
                    lblQteRetourne.Text = "Quantity returned : ";
                else
                    lblQteRetourne.Text = "Quantité retournée : ";

                string code = string.Empty;
                Mesure mesure = null;
                if (dtlTransac.IdUniteMesure.HasValue && dtlTransac.IdUniteMesure.Value > 0)
                    mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.Value);
                if (mesure != null)
                    code = mesure.Code;

                // For RetourSansCrediter the label is replaced by the return record's quantity and
                // unit code with no prefix, and keeps only the prefix when no return record
                // exists. Otherwise the absolute sold quantity is appended, so a QteVendue of -3
                // shows as "3" plus the code, and a missing value shows 0.
                if (this.notif.typeNotification == Entites.Notification.TypeNotification.RetourSansCrediter)
                {
                    if (retour != null)
                        lblQteRetourne.Text = string.Format("{0} {1}", Methodes.DecimalToString(retour.Quantite), code);
                }
                else
                    lblQteRetourne.Text += (Methodes.DecimalToString(Math.Abs(dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0)) + " " + code);
            }

            // Centering applies to selected text, so all text is selected first and then
            // deselected to leave no visible highlight.
            txtCommentaire.SelectAll();
            txtCommentaire.SelectionAlignment = HorizontalAlignment.Center;
            txtCommentaire.DeselectAll();

            // Transfer needs another active branch, so it is hidden when at most one branch has
            // statut set.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) <= 1)
                btnTransferer.Visible = false;

            if (this.appelePar == AppelePar.qteModifieApresCommande)
            {
                // The line no longer exists, so only relocating and cancelling remain; the
                // notification comment is shown in an enlarged lblInfo instead of the product
                // description.
                if (dtlTransac == null)
                {
                    //---Ce produit a déjà été supprimé du dossier
                    lblInfo.Text = notif.Commentaire;
                    lblInfo.Size = new Size(651, 50);
                    label1.Size = new Size(651, 40);
                    if (Langue.IsAnglais())
                    {
                        btnRelocaliser.Text = ("Keep in inventory");
                        label1.Text = "This product has been deleted from the file. Please check the history for more details.";
                        this.Text = ("Quantity changed after the purchase order");
                        // ValeurModifie is converted with Convert.ToDecimal, so a value that
                        // cannot convert throws here and the form is not built.
                        lblQteRetourne.Text = String.Format("Quantity to process : {0}", Methodes.DecimalToString(Convert.ToDecimal(this.notif.ValeurModifie)));
                    }
                    else
                    {
                        btnRelocaliser.Text = ("Garder en inventaire");
                        label1.Text = ("Ce produit a été supprimé du dossier. Veuillez consulter l'historique pour plus de détail.");
                        this.Text = ("Quantité modifiée après la commande");
                        lblQteRetourne.Text = String.Format("Quantité à traiter : {0}", Methodes.DecimalToString(Convert.ToDecimal(this.notif.ValeurModifie)));
                    }
                    btnRequisition.Visible = false;
                    btnTransferer.Visible = false;
                }
                else
                {
                    // Recomputes the unit code because the earlier one is scoped to the display
                    // block above.
                    string code = string.Empty;
                    Mesure mesure = null;
                    if (dtlTransac.IdUniteMesure.HasValue && dtlTransac.IdUniteMesure.Value > 0)
                        mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.Value);
                    if (mesure != null)
                        code = mesure.Code;

                    if (Langue.IsAnglais())
                    {
                        btnRelocaliser.Text = ("Keep in inventory");
                        label1.Text = "Do you want to start a Merchandise return form or keep the stock in inventory?";
                        this.Text = ("Quantity changed after the purchase order");
                        lblQteRetourne.Text = String.Format("Quantity to process : {0} {1}", Methodes.DecimalToString(Convert.ToDecimal(this.notif.ValeurModifie)), code);
                    }
                    else
                    {
                        btnRelocaliser.Text = ("Garder en inventaire");
                        label1.Text = ("Désirez-vous démarrer un bon de retour ou garder le stock en inventaire?");
                        this.Text = ("Quantité modifiée après la commande");
                        lblQteRetourne.Text = String.Format("Quantité à traiter : {0} {1}", Methodes.DecimalToString(Convert.ToDecimal(this.notif.ValeurModifie)), code);
                    }

                    DetailCommande cmd = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParIdLigneTransaction(dtlTransac.IdLigneTransaction);

                    //--- Si le BDC indiqué n'est pas encore terminé et qu'il provient d'un fournisseur,
                    //--- on offre la possibilité de modifier le bon de commande plutôt que de créer un bon de retour
                    if (cmd != null && (cmd.qteCommande > cmd.qteRecu) && (!cmd.ReceptionFinale))
                    {
                        btnTransferer.Visible = false;
                        btnRequisition.Visible = false;
                        btnModifierBonCommande.Visible = true;

                        btnRelocaliser.Image = Properties.Resources.supprimer_32x32;
                        if (Langue.IsAnglais())
                        {
                            btnRelocaliser.Text = ("Delete notification");
                            label1.Text = "Do you want to modify the purchase order or delete the notification ?";
                        }
                        else
                        {
                            btnRelocaliser.Text = ("Supprimer la notification");
                            label1.Text = ("Désirez-vous modifier le bon de commande ou supprimer la notification ?");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only English text is set here; French texts come from the designer and stay when the
        /// language is not English.
        /// </summary>
        private void Traduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = ("Merchandise return");
                label1.Text = ("Do you want to start a Merchandise return form or relocate the stock returned?");
                btnAnnuler.Text = ("Cancel");
                btnRelocaliser.Text = ("Relocate the return");
                btnRequisition.Text = ("Start a M.R. form");
                btnTransferer.Text = ("Transfer");
            }
        }

        /// <summary>
        /// Disabling btnRelocaliser doubles as the state flag that btnAnnuler_Click reads to decide
        /// whether closing marks the notification handled.
        /// </summary>
        private void ActiverTraitementNotification()
        {
            //---Éviter un double-traitement
            btnRelocaliser.Enabled = false;

            btnAnnuler.Text = ("Terminé");
            if (Langue.IsAnglais())
                btnAnnuler.Text = ("Done");
        }

        private void btnRelocaliser_Click(object sender, EventArgs e)
        {
            // In return mode the notification is handed to the warehouse inventory form and stays
            // unhandled here; in changed-quantity mode it is marked handled by the current user
            // and saved before closing.
            if (appelePar == AppelePar.retour)
            {
                frmInventaireEntrepot frm = new frmInventaireEntrepot(notif);
                if (mdiParent2 != null)
                    frm.MdiParent = mdiParent2;
                else
                    frm.MdiParent = mdiParent;
                frm.Show();
            }
            else if (appelePar == AppelePar.qteModifieApresCommande)
            {
                notif.Traite = true;
                notif.TraitePar = Auth.Usager.Id;
                notif.DateTraite = DateTime.Now;
                notif.Update();
                RafraichirNotification = true;
            }
            this.Close();
        }

        /// <summary>
        /// Closing without a completed relocation leaves the notification untouched, so it
        /// reappears for later processing.
        /// </summary>
        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            //Si la relocalisation de ce retour est déjà faite, on change le statut pour "traité"
            if (!btnRelocaliser.Enabled)
            {
                notif.Traite = true;
                notif.TraitePar = Auth.Usager.Id;
                notif.DateTraite = DateTime.Now;
                notif.Update();
                RafraichirNotification = true;
            }
            this.Close();
        }

        private void btnRequisition_Click(object sender, EventArgs e)
        {
            // The transaction line is fetched again here; nothing is done when the line no longer
            // exists.
            Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(notif.idLigneTransaction);
            if (dtlTransac == null)
                return;

            // A supplier is looked up only when the line carries one; without it no existing
            // requisition is searched.
            Comptabilite.Fournisseur fournisseur = null;
            if (dtlTransac.IdFournisseur.HasValue)
                fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(dtlTransac.IdFournisseur.Value);

            Entites.Requisitions requisition = null;
            //Si un retour pour le même bon de commande principale est déjà en cours, complétons le bon plutôt d'en ouvrir un autre
            if (fournisseur != null)
                requisition = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionOuvertParTransacEtFourn(notif.IdTransacPrincipale, fournisseur.IdFournisseur);

            frmRequisition2 frm;
            // Three constructors are used: an open requisition for the same main transaction and
            // supplier is continued, else a new one is started for the supplier, else one with no
            // supplier.
            if (requisition != null)
                frm = new frmRequisition2(requisition, dtlTransac, notif);
            else if (fournisseur != null)
                frm = new frmRequisition2(fournisseur.IdFournisseur, notif.IdTransacPrincipale, dtlTransac, notif);
            else
                frm = new frmRequisition2(notif.IdTransacPrincipale, dtlTransac, notif);

            if (mdiParent2 != null)
                frm.MdiParent = mdiParent2;
            else
                frm.MdiParent = mdiParent;

            frm.Show();
            // This form closes right after showing the requisition, without marking the
            // notification handled.
            this.Close();
        }

        private void btnTransferer_Click(object sender, EventArgs e)
        {
            Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(notif.idLigneTransaction);
            Stock stock = null;
            if (dtlTransac != null && dtlTransac.IdStock.HasValue && dtlTransac.IdStock.Value > 0)
                stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value);
            // Starts a direct transfer from the notification's branch; stock stays null when the
            // line no longer exists or has no positive IdStock.
            frmLivraison2 frm = new frmLivraison2(frmLivraison2.AppelePar.transfertDirect, stock, notif, notif.IdSuccursale);

            if (mdiParent2 != null)
                frm.MdiParent = mdiParent2;
            else
                frm.MdiParent = mdiParent;

            frm.Show();
            this.Close();
        }

        /// <summary>
        /// Opens the inventory record for the line's product and stock; it opens even when neither
        /// can be found.
        /// </summary>
        private void lblInfo_Click(object sender, EventArgs e)
        {
            Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(notif.idLigneTransaction);

            if (dtlTransac != null)
            {
                this.Cursor = Cursors.AppStarting;
                Produit produit = null;
                if (dtlTransac.IdProduit.HasValue)
                    produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                Stock stock = null;
                if (dtlTransac.IdStock.HasValue)
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value);

                // Users with the adjustment permission get a read-and-modify record, others
                // read-only.
                frmFicheInventaire frm = new frmFicheInventaire(
                                            Auth.Usager.Permissions.Ajustement ? frmFicheInventaire.Mode.LectureEtModif : frmFicheInventaire.Mode.Lecture, true);
                if (produit != null)
                    frm.ProduitSelectionne = produit.numero;
                // A stock is preselected only when its number is above 1; lower numbers leave the
                // selection to the inventory form.
                if (stock != null && stock.numero > 1)
                    frm.StockSelectionne = stock.numero.ToString();
                // The cursor is restored before ShowDialog because the modal call blocks until the
                // record closes.
                this.Cursor = Cursors.Default;
                frm.ShowDialog();
            }
        }

        private void btnModifierBonCommande_Click(object sender, EventArgs e)
        {
            // The cursor is reset both before the dialog and at the end, so it is restored also
            // when the line or the order header is not found.
            this.Cursor = Cursors.AppStarting;

            Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(notif.idLigneTransaction);

            if (dtlTransac != null)
            {
                CommandeFournisseur enteteBdc = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParIdLigneTransaction(dtlTransac.IdLigneTransaction);
                if (enteteBdc != null)
                {
                    // The order is opened as from the history, with direct-order rights taken from
                    // the user's permissions; this form stays open afterwards.
                    frmBonDeCommande frm = new frmBonDeCommande(enteteBdc, frmBonDeCommande.Provenance.historique, Auth.Usager.Permissions.CommandeDirecte);

                    this.Cursor = Cursors.Default;
                    frm.ShowDialog();
                }
            }
            this.Cursor = Cursors.Default;
        }
    }
}
