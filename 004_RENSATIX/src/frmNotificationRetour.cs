/*
 * Shows one merchandise-return notification and lets the user process it. The constructor runs
 * InitializeComponent, stores the notification row and the two possible MDI parents, applies the
 * English captions and then calls Chargement. Chargement fills the labels from the database and
 * builds the product grid. The grid runs in virtual mode: each row index reads the product at the
 * same index in lstProduits, and each product's Selectionne flag holds its checkbox state. The two
 * return buttons send their choice to TraiterRetour, which processes the selected lines on one
 * shared connection. Once the return is fully processed, the form offers to close the linked RMA
 * and then closes; otherwise it reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.Notification;
using Qios.DevSuite.Components;
using System.Linq;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmNotificationRetour : QRibbonForm
    {
        #region Propriétés


        /// <summary>
        /// Notification row for this user. IdRetour keys every reload, Traite and Lu set the status
        /// banner, and qitmTraite_MenuItemActivated calls UpdateTraite on it.
        /// </summary>
        private Entites.Notification.Retour.Usager RetourUsager;
        /// <summary>
        /// Backing store for the virtual grid: row i shows lstProduits[i]. Whenever this list is
        /// replaced, the rows must be cleared and re-added to the new count, then FormaterTbl run
        /// again.
        /// </summary>
        private List<Entites.Notification.Retour.Produit> lstProduits;
        /// <summary>
        /// Transaction windows opened non-modally become MDI children of mdiParent2 when it is set,
        /// and of this parent otherwise.
        /// </summary>
        private menu mdiParent;
        private menucomptoir mdiParent2;

        /// <summary>
        /// Snapshot of the displayed texts handed to the PDF printer in
        /// qitmImprimer_MenuItemActivated. The fields hold label strings exactly as shown, not ids.
        /// </summary>
        public struct StRetourMarchandiseAEntrepot
        {
            public string SuccursaleDuRetour;
            public string EffectuePar;
            public string Reference;
            public string Client;
            public string Vendeur;
            public string Livraison;
            /// <summary>
            /// Service-provider label text; empty when the return has no provider.
            /// </summary>
            public string FS;
            public string AdresseLivraison;
            /// <summary>
            /// Comment box text, including any edits the user made before printing.
            /// </summary>
            public string Detail;
            /// <summary>
            /// Date already formatted with ToLongDateString in Chargement.
            /// </summary>
            public string DateRetour;
            /// <summary>
            /// Holds the form's own list reference, so the Selectionne flags are visible to the
            /// printer.
            /// </summary>
            public List<Entites.Notification.Retour.Produit> LstProduits;
        }


        #endregion

        #region Constructeurs


        /// <summary>
        /// mdiParent2 is optional; when it is null, transaction windows attach to mdiParent
        /// instead.
        /// </summary>
        public frmNotificationRetour(Entites.Notification.Retour.Usager retour,
            menu mdiParent,
            menucomptoir mdiParent2 = null)
        {
            // Must run first: every later step writes to controls created here.
            InitializeComponent();
            this.RetourUsager = retour;
            this.mdiParent = mdiParent;
            this.mdiParent2 = mdiParent2;
            // Translation runs before Chargement because Chargement may replace the
            // qitmAfficherTransaction title. In the reverse order, the English translation would
            // overwrite the "Select the return transaction" title.
            this.ChargerTraduction();
            this.Chargement();
        }


        #endregion

        #region Méthodes


        /// <summary>
        /// Reads everything through the command-less database accessors. It fills the header
        /// labels, picks the status banner and adds one grid row per product.
        /// </summary>
        private void Chargement()
        {
            Entites.Notification.Retour retour = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetRetour(RetourUsager.IdRetour);
            // Notification groups of the logged-in user, used below to decide whether the
            // processing banner shows the salesperson's name.
            List<GroupNotification> lstGroupeUsager = 
                Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetLstGroupeNotifParUsager(Auth.Usager.Id,true);

            // Formatted with the current culture.
            this.lblDateRetour.Text = retour.Date.ToLongDateString();
            // Author of the return (DeUsager). The result is used without a null check, so this
            // user is expected to exist.
            Usager us = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(retour.DeUsager,null,null,true);
            this.lblEffectuePar.Text = us.Prenom + " " + us.Nom;
            // A blank lblReference means no transaction is linked yet. qitmAfficherTransaction,
            // TraiterRetour and the print file name all test for that blank.
            if (retour.IdTransaction.HasValue && retour.IdTransaction.Value > 0)
            {
                this.lblReference.Text = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(retour.IdTransaction.Value,null,null,true).ToString();
            }
            else
            {
                // Without a linked transaction, the menu item becomes a transaction picker, and
                // its title says so in both languages.
                if (Langue.IsAnglais())
                    this.qitmAfficherTransaction.Title = "Select the return transaction";
                else
                    this.qitmAfficherTransaction.Title = "Sélectionner la transaction du retour";
            }
            this.lblClient.Text = retour.Client;
            this.lblLivraison.Text = retour.Livraison;
            this.lblAdresseLivraison.Text = retour.AdresseLivraison;
            this.txtCommentaire.Text = retour.Detail;
            // The provider is looked up only for an id above zero; otherwise fs stays null and its
            // label stays empty.
            Comptabilite.Fournisseur fs = null;
            if (retour.IdFournisseurService.HasValue &&
                retour.IdFournisseurService.Value > 0)
                fs = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(
                    retour.IdFournisseurService.Value,false,null,null);

            // RMA
            if (retour.IdRequisitionFournisseur.HasValue)
            {
                // The requisition number shown here is what lblRMA_Click parses to open it and
                // what FermerLeBonDeretourClient quotes in its prompt.
                RequisitionFournisseur rf = Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.
                    GetRequisitionFournisseurParId(retour.IdRequisitionFournisseur.Value,
                                                   null,null,true);
                if (rf != null)
                    this.lblRMA.Text = rf.Numero.ToString();
            }

            // Uses the display name when it is not blank, else the plain name.
            if (fs != null)
                this.lblFournisseurService.Text = !String.IsNullOrWhiteSpace(fs.NomAffichage) ?
                    fs.NomAffichage : fs.Nom;

            // Succursales (Branches)
            Succursale succ = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == retour.idSuccursale);
            // The branch comes from the cached branch list, matched on numero against the return's
            // idSuccursale.
            this.lblSuccursaleDuRetour.Text = succ.nom; 

            // Trouver le vendeur du retour
            Usager vendeur = null;
            // Return-user row of the salesperson. Its AUsager, or 0 when that is null, is the id
            // of the user loaded as vendeur.
            Entites.Notification.Retour.Usager ru = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetRetourUsagerVendeurParIdRetour(
                retour.IdRetour);
            // With no row, vendeur stays null, the salesperson label stays empty and neither
            // banner branch below runs.
            if (ru != null) vendeur = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(ru.AUsager.HasValue ? ru.AUsager.Value : 0,
                null,null,true);
            if (vendeur != null)
                this.lblVendeur.Text = vendeur.Prenom + " " + vendeur.Nom;

            // Trouvé l'usager du responsable des retours de marchandise
            List<Entites.Notification.Retour.Usager> lstRetourUsager =
                Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetRetourUsagerParIdRetour(retour.IdRetour);
            // Si l'usager courant est le vendeur, afficher l'état du traitement par le responsable
            if (vendeur != null && vendeur.Id == Auth.Usager.Id)
            {
                // The viewer is the salesperson: the banner reflects the row addressed to a
                // notification group. Traite wins over Lu; when neither is set, the banner stays
                // hidden.
                Entites.Notification.Retour.Usager u = lstRetourUsager.Find(r => r.GroupeNotification.HasValue);
                if (u != null)
                {
                    // Processed state uses the textbox colour from Util; seen-only uses light
                    // green.
                    if (u.Traite)
                    {
                        this.lblTraitePar.Text = Langue.IsAnglais() ? "Return processed by the person in charge of the merchandise return" : "Retour traité par le responsable des retours de marchandise";
                        this.lblTraitePar.BackColor = Util.GetCouleurTextbox;
                        this.lblTraitePar.Visible = true;
                    }
                    else if (u.Lu)
                    {
                        this.lblTraitePar.Text = Langue.IsAnglais() ? "Return seen by the person in charge of the merchandise return" : "Retour vu par le responsable des retours de marchandise";
                        this.lblTraitePar.BackColor = Color.LightGreen;
                        this.lblTraitePar.Visible = true;
                    }
                }
            }
            // L'usager est soit le responsable des retours, soit le responsable de la facturation
            else if ((lstGroupeUsager.Exists(r => r == GroupNotification.retourMarchandise ||
                r == GroupNotification.responsableFacturation)) && vendeur != null)
            {
                // For return or billing managers, the banner reads this form's own notification
                // flags and appends the salesperson's name.
                if (this.RetourUsager.Traite)
                {
                    this.lblTraitePar.Text = Langue.IsAnglais() ? "Return processed by " : "Retour traité par ";
                    this.lblTraitePar.Text += vendeur.Prenom + " " + vendeur.Nom;
                    this.lblTraitePar.BackColor = Util.GetCouleurTextbox;
                    this.lblTraitePar.Visible = true;
                }
                else if (this.RetourUsager.Lu)
                {
                    this.lblTraitePar.Text = Langue.IsAnglais() ? "Return seen by " : "Retour vu par ";
                    this.lblTraitePar.Text += vendeur.Prenom + " " + vendeur.Nom;
                    this.lblTraitePar.BackColor = Color.LightGreen;
                    this.lblTraitePar.Visible = true;
                }
            }

            // With the distributor module off, both RMA controls are hidden, although lblRMA.Text
            // may already hold a number.
            if (!Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                this.lblRMA.Visible = this.libelleRMA.Visible = false;
            }

            // Rows are added only for a count above zero, because Rows.Add(int) rejects a count
            // below one. Cell values then arrive through dgvProduit_CellValueNeeded.
            lstProduits = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetLstProduitsParRetour(
                retour.IdRetour,null,null);
            if (lstProduits.Count > 0)
                dgvProduit.Rows.Add(lstProduits.Count); 
            // Must follow the row creation, since it replaces cells row by row.
            this.FormaterTbl();
        }

        /// <summary>
        /// Rows whose product has no transaction line (null or not above zero) get a text cell in
        /// place of the checkbox, so nothing can be ticked there. It assumes RowCount equals
        /// lstProduits.Count. Example: with three products where the second has no line, only row 1
        /// loses its checkbox.
        /// </summary>
        private void FormaterTbl()
        {
            // Retirer la case à cocher des produits sans ligne de transaction
            for (int i = 0; i < dgvProduit.RowCount; i++)
            {
                if (!lstProduits[i].IdLigneTransaction.HasValue ||
                    !(lstProduits[i].IdLigneTransaction.Value > 0))
                    dgvProduit.Rows[i].Cells["ColSelection"] = new DataGridViewTextBoxCell();
            }
        }

        /// <summary>
        /// Only English is handled; the French texts come from the designer. The selection column
        /// header has no text because dgvProduit_CellPainting draws an image there.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Return of merchandise to warehouse";
                this.qitmFermer.Title = "Close";
                this.qitmTraite.Title = "Notification processed";
                this.qitmAfficherTransaction.Title = "Process the return in the transaction";
                this.qitmImprimer.Title = "Print";
                this.label8.Text = "Return date";
                this.label10.Text = "Return branch";
                this.label3.Text = "Return made by";
                this.label1.Text = "Reference";
                this.label4.Text = "Customer";
                this.label7.Text = "Salesperson";
                this.label5.Text = "Delivery";
                this.label9.Text = "Service provider";
                this.label6.Text = "Delivery address";
                this.dgvProduit.Columns["ColLivraison"].HeaderText = "Delivery";
                this.dgvProduit.Columns["ColLigne"].HeaderText = "Line";
                this.dgvProduit.Columns["ColProduit"].HeaderText = "Product";
                this.dgvProduit.Columns["ColQuantite"].HeaderText = "Quantity";
                this.btnRetourEtCrediterLeDossier.Text = "Return merchandise and credit the P.A.";
                this.btnRetourSansCrediter.Text = "Return merchandise without crediting the P.A.";
                this.ColRelocalisation.HeaderText = "Location";
            }
        }

        /// <summary>
        /// choixSelectionner, either crediter or nePasCrediter, is passed unchanged to the return
        /// routine for every line.
        /// </summary>
        private void TraiterRetour(frmBoiteMessage2.Choix choixSelectionner)
        {
            // Without the "retour_marchandise" authorization, the method returns without doing
            // anything.
            if (!frmAutorisation.Autoriser("retour_marchandise", ""))
                return;
            // At least one product must be ticked; otherwise a warning is shown and nothing is
            // processed.
            if (lstProduits.Count(p => p.Selectionne) <= 0)
            {
                string message = "Veuillez sélectionner les produits à retourner";
                if (Langue.IsAnglais())
                    message = "Please select products to return";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                // The cursor and the per-line label show progress while the lines are processed.
                this.Cursor = Cursors.AppStarting;
                this.lblTraitement.Visible = true;
                // One connection is opened here. Its command is passed to every database call
                // below so they all run on it. It is closed in whichever branch ends the method.
                Connexion cnn = new Connexion(true);
                cnn.MySqlCommande.Connection.Open();

                MySqlCommand cmd = cnn.MySqlCommande;
                // The return is reread on the shared command; its idSuccursale is sent with each
                // line.
                Entites.Notification.Retour retour = Entites.Singleton.GetInstance.GetDatabase2.GetNotification.GetRetour(cmd, RetourUsager.IdRetour);
                // Starts at 0 and is passed by ref. After a call sets it above zero, bEchange is
                // true for every later line, and that id is the exchange transaction opened at the
                // end.
                int idTransactionEchange = 0;
                // Parameters are loaded once on the command and reused for every line.
                Parametre parametre = new Parametre(cmd, null, null, true);

                // j numbers the eligible lines processed so far, starting at 1, and is compared
                // against the eligible count to decide whether to prompt.
                int j = 1;
                // Becomes true as soon as one line is returned; it gates the offer to show the
                // original transaction.
                bool bTraite = false;
                foreach(Entites.Notification.Retour.Produit prod in lstProduits.FindAll(s => s.Selectionne))
                {
                    // Products with no transaction line are skipped without counting in j. The
                    // header double-click can tick such products too.
                    if (!prod.IdLigneTransaction.HasValue ||
                        !(prod.IdLigneTransaction.Value > 0)) { }
                    else
                    {
                        Transaction.Detail detail =
                            Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cmd, prod.IdLigneTransaction.Value);
                        // A missing detail row skips the product, again without advancing j.
                        if (detail == null)
                            continue;
                        Transaction t =
                            Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cmd, detail.IdTransaction);
                        bool bEchange = false;
                        if (idTransactionEchange > 0) bEchange = true;

                        if (Langue.IsAnglais())
                            this.lblTraitement.Text = "Line " + prod.Ligne.ToString() + ": Merchandise return processing ...";
                        else
                            this.lblTraitement.Text = "Ligne " + prod.Ligne.ToString() + ": Traitement du retour en cours ...";

                        // Sends the line's detail and transaction, the quantity, the return's
                        // branch, the current user, the product id and the comment text.
                        bool bRetourEffectue = Methodes.RetourDeMarchandiseNotificationRetour(
                                cmd,
                                detail,
                                t,
                                null,
                                null,
                                ref bEchange,
                                ref idTransactionEchange,
                                parametre,
                                Langue.IsAnglais(),
                                Entites.Singleton.GetInstance.LstCategories2,
                                Entites.Singleton.GetInstance.LstStatutInstallation,
                                choixSelectionner,
                                prod.Quantite,
                                retour.idSuccursale,
                                Auth.Usager.Id,
                                prod.IdProduit,
                                txtCommentaire.Text);
                        if (bRetourEffectue)
                            bTraite = true;

                        // After a failed line, the user is asked whether to go on only if lines
                        // remain. Example: with 3 eligible selected lines, a failure at j=1 or j=2
                        // prompts, a failure at j=3 does not, and No stops the loop.
                        if (!bRetourEffectue && j < lstProduits.FindAll(s => s.Selectionne && s.IdLigneTransaction.HasValue && s.IdLigneTransaction.Value > 0).Count)
                        {
                            string message = Langue.IsAnglais() ? "Do you want to continue returning the other selected items ? " : "Désirez-vous continuer le retour des autres produits sélectionnées?";
                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            {
                                break;
                            }
                        }
                        j++;
                    }
                }

                // Completion is checked on the same command, so this reads the state the loop just
                // wrote.
                this.lblTraitement.Visible = false;
                // Vérifier si tous les produits sont retournés
                if (Entites.Singleton.GetInstance.GetDatabase2.GetNotification.EstTraiteEnEntier(cmd,
                    this.RetourUsager.IdRetour))
                {
                    // Runs before the connection is closed, because it needs the open command.
                    this.FermerLeBonDeretourClient(cmd);
                    cnn.MySqlCommande.Connection.Close();
                    cnn.Dispose();
                    this.Cursor = Cursors.Default;
                    // An exchange transaction opens non-modally as an MDI child before this form
                    // closes.
                    if (idTransactionEchange > 0)
                    {
                        frmTransaction2 f = new frmTransaction2(idTransactionEchange);
                        if (this.mdiParent2 != null)
                            f.MdiParent = this.mdiParent2;
                        else
                            f.MdiParent = this.mdiParent;
                        f.Show();
                    }
                    else if (!string.IsNullOrWhiteSpace(this.lblReference.Text) & bTraite)
                    {
                        string message = "";
                        if (Langue.IsAnglais())
                            message = "Would you like to display the transaction?";
                        else
                            message = "Désirez-vous afficher la transaction?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).
                        Equals(DialogResult.Yes))
                        {
                            frmTransaction2 f = new frmTransaction2(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.
                                GetIdTransacParRef(Convert.ToInt32(this.lblReference.Text),null,null));
                            f.ShowDialog();
                        }
                    }
                    // Closes once the return is fully processed, whichever window was offered.
                    this.Close();
                }
                else
                {
                    // Sinon, mettre à jour l'information
                    dgvProduit.Rows.Clear();
                    // Not fully processed: the list is reread on the shared command and the grid
                    // rebuilt, and the form stays open.
                    lstProduits = Entites.Singleton.GetInstance.GetDatabase2.GetNotification.GetLstProduitsParRetour(cmd, RetourUsager.IdRetour);
                    if (lstProduits.Count > 0)
                    {
                        dgvProduit.Rows.Add(lstProduits.Count);
                        dgvProduit.ClearSelection();
                    }
                    // Runs again because the new rows start with default checkbox cells.
                    this.FormaterTbl();
                    this.Cursor = Cursors.Default;
                    cnn.MySqlCommande.Connection.Close();
                    cnn.Dispose();

                    // The same follow-up as the completed branch, except that the form remains
                    // open.
                    if (idTransactionEchange > 0)
                    {
                        frmTransaction2 f = new frmTransaction2(idTransactionEchange);
                        if (this.mdiParent2 != null)
                            f.MdiParent = this.mdiParent2;
                        else
                            f.MdiParent = this.mdiParent;
                        f.Show();
                    }
                    else if (!string.IsNullOrWhiteSpace(this.lblReference.Text) & bTraite)
                    {
                        string message = "";
                        if (Langue.IsAnglais())
                            message = "Would you like to display the transaction?";
                        else
                            message = "Désirez-vous afficher la transaction?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).
                        Equals(DialogResult.Yes))
                        {
                            frmTransaction2 f = new frmTransaction2(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.
                                GetIdTransacParRef(Convert.ToInt32(this.lblReference.Text), null, null));
                            f.ShowDialog();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Offers to close the supplier return requisition linked to the return. On Yes it marks
        /// the requisition closed and, with CRM active, completes its CRM activities and their open
        /// notifications. Every write uses the caller's command, which must be open.
        /// </summary>
        private void FermerLeBonDeretourClient(MySqlCommand commande)
        {
            // The return is reread, so a requisition linked since the form loaded is seen.
            Entites.Notification.Retour retour = Entites.Singleton.GetInstance.GetDatabase2.GetNotification.GetRetour(commande, this.RetourUsager.IdRetour);
            // Fermer le RMA associé
            if (retour.IdRequisitionFournisseur.HasValue &&
                retour.IdRequisitionFournisseur.Value > 0)
            {
                // The requisition is loaded through the command-less accessor; the status change
                // below is saved on commande.
                RequisitionFournisseur rf = Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.
                    GetRequisitionFournisseurParId(retour.IdRequisitionFournisseur.Value,null,null,true);
                // Nothing is asked when the requisition is gone or already closed.
                if (rf == null ||             
                    rf.Statut == RequisitionFournisseur.Status.ferme) return; // le bon de retour n'existe plus ou est déjà fermé => on ne va pas plus loin
                // The prompt quotes lblRMA.Text, the number filled in by Chargement.
                string message = "Désirez-vous fermer le bon de retour associé #" + this.lblRMA.Text + "?";
                if (Langue.IsAnglais())
                    message = "Would you like to close the linked merchandise return #" + this.lblRMA.Text + "?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).
                    Equals(DialogResult.Yes))
                {
                    if (rf != null)
                    {
                        // Closed status and closing time are set together before the update.
                        rf.Statut = RequisitionFournisseur.Status.ferme;
                        rf.DateFermeture = DateTime.Now;
                        rf.Update(commande);
                        // Fermer l'activité CRM du fournisseur s'il y a lieu
                        if (Entites.Singleton.GetInstance.GetCrmActif)
                        {
                            // Looks up the return-requisition activity for this requisition. Its
                            // IdClient selects the activities updated below.
                            Comptabilite.Client.Activite act =
                                Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtc(commande,
                                    -1, rf.IdRequisitionFournisseur, 2,
                                    Comptabilite.Client.Activite.TypeActivite.bonRetour.GetHashCode());
                            if (act != null)
                            {
                                // Each activity returned is marked complete with no due date. Its
                                // open notifications are marked processed by the current user at
                                // the current time, and then the activity is saved.
                                List<Comptabilite.Client.Activite> lstAct =
                                    Entites.Singleton.GetInstance.GetDatabase2.GetClient.
                                        GetLstActivitesToUpdatePourTransac(commande, act.IdClient,
                                        rf.IdRequisitionFournisseur,
                                        Comptabilite.Client.Activite.TypeActivite.bonRetour.GetHashCode());
                                foreach (Comptabilite.Client.Activite a in lstAct)
                                {
                                    // Activité
                                    a.Statut = Comptabilite.Client.Activite.Status.complete;
                                    a.DateDu = null;
                                    // notification
                                    foreach (Notification n in
                                        Entites.Singleton.GetInstance.GetDatabase2.GetNotification.
                                            GetLstNotificationNonTraiteParIdActivite(commande, a.IdActivite))
                                    {
                                        n.Traite = true;
                                        n.TraitePar = Auth.Usager.Id;
                                        n.DateTraite = DateTime.Now;
                                        n.Update(commande);
                                    }
                                    a.DateModification = DateTime.Now;
                                    a.Update2(commande, null, null, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Événements


        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Marks the notification processed for good. It requires a transaction linked to the
        /// return, checked on a fresh read so that a link made in this session counts.
        /// </summary>
        private void qitmTraite_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Entites.Notification.Retour retour = Entites.Singleton.GetInstance.GetDatabase.GetNotification.
                GetRetour(RetourUsager.IdRetour);
            if (!retour.IdTransaction.HasValue || 
                !(retour.IdTransaction.Value > 0))
            {
                string message = "";
                if (Langue.IsAnglais())
                    message = "You must select a transaction and then you will be able to process this notification";
                else
                    message = "Vous devez sélectionner une transaction et ensuite vous pourrez traiter la notification";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                string message = "";
                if (Langue.IsAnglais())
                    message = "Make sure you have managed the merchandise returns associated with this notification " +
                              "before processing it as this action is irreversible and the notification will disappear. " +
                              "Do you want to continue?";
                else
                    message = "Assurez-vous d'avoir géré les retours de marchandise associés à cette notification avant " +
                              "de la traiter car cette action est irréversible et la notification disparaîtra. Désirez-vous continuer ?";
                // Answering No leaves everything unchanged.
                if (MessageBox.Show(message,"Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                // The notification is marked processed before the RMA prompt, so declining to
                // close the RMA does not undo it.
                this.RetourUsager.UpdateTraite();
                // A connection is opened only so that FermerLeBonDeretourClient has an open
                // command.
                Connexion cnn = new Connexion(true);
                cnn.MySqlCommande.Connection.Open();
                // Fermer le RMA associé
                this.FermerLeBonDeretourClient(cnn.MySqlCommande);

                cnn.MySqlCommande.Connection.Close();
                cnn.Dispose();
                this.Close();
            }
        }

        /// <summary>
        /// Virtual-mode supplier of every cell value. Header calls (index -1) and rows beyond the
        /// list get nothing. The column is chosen by name, so the switch does not depend on column
        /// order.
        /// </summary>
        private void dgvProduit_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (e.RowIndex < lstProduits.Count)
                {
                    Entites.Notification.Retour.Produit prod = this.lstProduits[e.RowIndex];
                    switch (dgvProduit.Columns[e.ColumnIndex].Name)
                    {
                        case "ColLivraison":
                            e.Value = prod.Livraison;
                            break;
                        case "ColLigne":
                            // A line number of 0 or less leaves the cell empty.
                            if (prod.Ligne > 0)
                                e.Value = prod.Ligne;
                            break;
                        case "ColProduit":
                            e.Value = prod.StrProduit;
                            break;
                        case "ColRelocalisation":
                            // Filled only when part of the quantity was relocated. Example: 2
                            // units of UM "pc" moved to location A-3 read "2 pc relocated in A-3"
                            // in English, the quantity being written by Methodes.DecimalToString.
                            if (prod.QteRelocalise > 0)
                            {
                                if (Langue.IsAnglais())
                                    e.Value = string.Format("{0} {1}", Methodes.DecimalToString(prod.QteRelocalise), prod.UM) + 
                                        " relocated in " + prod.LocalisationRelocalise;
                                else
                                    e.Value = string.Format("{0} {1}", Methodes.DecimalToString(prod.QteRelocalise), prod.UM) +
                                        " relocalisé dans " + prod.LocalisationRelocalise;
                            }
                            break;
                        case "ColQuantite":
                            // The quantity is followed by its unit of measure.
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(prod.Quantite),prod.UM);
                            break;
                        case "ColSelection":
                            // Only products with a transaction line report their Selectionne flag;
                            // the others keep the text cells set by FormaterTbl and show nothing.
                            bool bVerif = false;
                            if (prod.IdLigneTransaction.HasValue &&
                                prod.IdLigneTransaction.Value > 0)
                                bVerif = true;
                            if (bVerif)
                                e.Value = prod.Selectionne;
                            break;
                    }
                }
            }
        }

        private void frmNotificationRetour_Shown(object sender, EventArgs e)
        {
            // Clears the selected cell once the form is first shown, so no cell appears selected.
            this.dgvProduit.ClearSelection();
        }

        /// <summary>
        /// Two modes, chosen by whether lblReference is blank. With a reference, it opens the
        /// transaction modally, then checks completion and either closes the form or reloads the
        /// grid. Without one, it lets the user pick a transaction and links it to the return.
        /// </summary>
        private void qitmAfficherTransaction_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.lblReference.Text))
            {
                frmTransaction2 f = new frmTransaction2(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.
                    GetIdTransacParRef(Convert.ToInt32(this.lblReference.Text),null,null));
                // Completion is checked only after the modal window closes, so returns made there
                // are counted.
                f.ShowDialog();
                // Vérifier si tous les produits sont retournés
                if (Entites.Singleton.GetInstance.GetDatabase.GetNotification.EstTraiteEnEntier(this.RetourUsager.IdRetour))                    
                {
                    // A connection is opened only for the RMA prompt, then closed before the form
                    // closes.
                    Connexion cnn = new Connexion(true);
                    cnn.MySqlCommande.Connection.Open();
                    // Fermer le RMA associé
                    this.FermerLeBonDeretourClient(cnn.MySqlCommande);                    

                    cnn.MySqlCommande.Connection.Close();
                    cnn.Dispose();
                    this.Close();
                }
                else
                {
                    // Sinon, mettre à jour l'information
                    dgvProduit.Rows.Clear();
                    // Reloaded through the command-less accessor, then rows rebuilt and
                    // FormaterTbl rerun as in Chargement.
                    lstProduits = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetLstProduitsParRetour(
                        RetourUsager.IdRetour,null,null);
                    if (lstProduits.Count > 0)
                    {
                        dgvProduit.Rows.Add(lstProduits.Count);
                        dgvProduit.ClearSelection();
                    }
                    this.FormaterTbl();
                }
            }
            else
            {
                frmRechercheTransaction frm = new frmRechercheTransaction(false, false);
                frm.ShowDialog();
                // A selected id of 0 or less is taken as no choice, and nothing is linked.
                if (frm.IdTransactionSelectionne <= 0) return;
                // After the link is saved, the new reference fills lblReference, which switches
                // this menu item to its first mode on the next click.
                Entites.Singleton.GetInstance.GetDatabase.GetNotification.UpdateTransactionDuRetour(
                    this.RetourUsager.IdRetour, frm.IdTransactionSelectionne);
                this.lblReference.Text = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.
                    GetReferenceParTransac(frm.IdTransactionSelectionne,null,null,true).ToString();
                if (Langue.IsAnglais())
                    this.qitmAfficherTransaction.Title = "Show transaction";
                else
                    this.qitmAfficherTransaction.Title = "Afficher la transaction";
            }
        }

        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Copies the current label and comment texts, so the PDF shows what is on screen,
            // including any unsaved comment edits.
            StRetourMarchandiseAEntrepot st = new StRetourMarchandiseAEntrepot();
            st.AdresseLivraison = this.lblAdresseLivraison.Text;
            st.Client = this.lblClient.Text;
            st.DateRetour = this.lblDateRetour.Text;
            st.Detail = this.txtCommentaire.Text;
            st.EffectuePar = this.lblEffectuePar.Text;
            st.FS = this.lblFournisseurService.Text;
            st.Livraison = this.lblLivraison.Text;
            st.Reference = this.lblReference.Text;
            st.SuccursaleDuRetour = this.lblSuccursaleDuRetour.Text;
            st.Vendeur = this.lblVendeur.Text;
            st.LstProduits = lstProduits;
            PDF.ImpTransac ip = new PDF.ImpTransac(PDF.ImpTransac.AppelePar.retourMarchandiseAEntrepot);
            Syncfusion.Pdf.PdfDocument doc = ip.ImprimerRetourMarchandiseAEntrepot(st);
            try
            {
                // The file name is "Return" or "Retour", then _reference and _author when they are
                // not blank. Example: English, reference 1045, author "A B" gives Return_1045_A
                // B.pdf in the temp folder.
                string nom = String.Empty;
                if (Langue.IsAnglais())
                    nom = "Return";
                else
                    nom = "Retour";
                if (!string.IsNullOrWhiteSpace(lblReference.Text))
                    nom += string.Format("_{0}", lblReference.Text);
                if (!string.IsNullOrWhiteSpace(this.lblEffectuePar.Text))
                    nom += string.Format("_{0}", this.lblEffectuePar.Text);
                string chemin =
                    string.Format("{0}\\{1}.pdf", Path.GetTempPath(), nom);
                // FileMode.Create overwrites an earlier file with the same name.
                FileStream stream = new FileStream(chemin, FileMode.Create, FileAccess.Write);
                doc.Save(stream);
                stream.Close();
                // The saved PDF is opened with its default program. Failures while saving or
                // opening are shown as a message box with the exception text.
                System.Diagnostics.Process.Start(chemin);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        #endregion

        /// <summary>
        /// With this handler attached, the grid does not show its default data-error dialog; errors
        /// are ignored.
        /// </summary>
        private void dgvProduit_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void dgvProduit_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the header cell of the selection column is custom-drawn: background first, then
            // image 0 from the list. Example: cell width 30 and image width 16 give a left offset
            // of 7; header height 24 gives a top offset of 24/2-4 = 8.
            if (e.RowIndex == -1 && dgvProduit.Columns[e.ColumnIndex].Name == ColSelection.Name)
            {
                e.PaintBackground(e.ClipBounds, false);
                Point p = e.CellBounds.Location;
                int w = (e.CellBounds.Width - this.imgColumnHeader.ImageSize.Width) / 2;
                p.X += w;
                p.Y += ((dgvProduit.Columns["ColSelection"].HeaderCell.Size.Height / 2) - 4);
                this.imgColumnHeader.Draw(e.Graphics,p,0);
                // Handled stops the grid from painting this header itself.
                e.Handled = true;
            }
        }

        private void dgvProduit_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The grid is read-only, so a click does not change the checkbox cell itself. The
            // click toggles the product's flag, and the cell shows it again through
            // CellValueNeeded.
            if (e.RowIndex > -1 && e.RowIndex < lstProduits.Count &&
                dgvProduit.Columns[e.ColumnIndex].Name == ColSelection.Name)
            {
                Entites.Notification.Retour.Produit p = this.lstProduits[e.RowIndex];
                if (p.Selectionne) p.Selectionne = false;
                else
                {
                    p.Selectionne = true;
                }
                dgvProduit.EndEdit();
            }
        }

        private void dgvProduit_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Acts only on a left-button double-click.
            if (e.Button != MouseButtons.Left ||
                e.Clicks != 2) return;
            if (dgvProduit.Columns[e.ColumnIndex].Name == ColSelection.Name &&
                lstProduits != null && lstProduits.Count > 0)
            {
                // The new state is the inverse of the first product's flag, applied to every
                // product. Example: if the first is unticked, all become ticked, even those
                // already ticked. Products with no transaction line are included; TraiterRetour
                // skips them.
                bool bSelectionne = false;
                foreach(Entites.Notification.Retour.Produit p in lstProduits)
                {
                    bSelectionne = !p.Selectionne;
                    break;
                }
                foreach(Entites.Notification.Retour.Produit p in lstProduits)
                {
                    p.Selectionne = bSelectionne;
                }
                dgvProduit.EndEdit();
                // Refresh repaints the rows so their values are fetched again from
                // CellValueNeeded.
                dgvProduit.Refresh();
            }
        }

        private void btnRetourSansCrediter_Click(object sender, EventArgs e)
        {
            // Processes the ticked lines without crediting the file.
            TraiterRetour(frmBoiteMessage2.Choix.nePasCrediter);

        }

        private void btnRetourEtCrediterLeDossier_Click(object sender, EventArgs e)
        {
            // Processes the ticked lines and credits the file.
            TraiterRetour(frmBoiteMessage2.Choix.crediter);
        }

        private void lblRMA_Click(object sender, EventArgs e)
        {
            // A blank RMA label is not clickable in effect.
            if (string.IsNullOrWhiteSpace(this.lblRMA.Text)) return;
            try
            {
                // The label text is parsed as the requisition number. A lookup miss returns
                // quietly, and any exception, such as non-numeric text, is ignored.
                RequisitionFournisseur rf = Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.
                    GetRequisitionFournisseurParNum(Convert.ToInt32(this.lblRMA.Text), null, null);
                if (rf == null) return;
                frmRequisitionFournisseur frm = new frmRequisitionFournisseur(rf);
                frm.ShowDialog();
            }
            catch (Exception) { }
        }
    }
}
