/*
 * Shows one supplier-order line's product, ordered and received quantities, and lets the user
 * either close the line as finally received or confirm a partial reception with a next expected
 * date or a will-advise or backorder status. The constructor stores the shared MySqlCommand and
 * translates the labels. It then fills the display from the order line. Final reception is refused
 * while a prepared quantity is still attached; otherwise the line is saved and, when the CRM is
 * active, its linked system note is completed. Confirming validates the date, sets the line type,
 * saves, and, for lines tied to a billing detail, inserts a notification for the transaction's
 * salesperson. Every database call uses the same commande passed in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using MySqlConnector;

namespace RENSATIX
{
	/// <summary>
	/// The form has no control box, so its two tool items are the visible way out, and each handler
	/// closes it only on its success path.
	/// </summary>
	public class frmConfirmerReceptionPartielle : QRibbonForm
	{
		private QRibbonCaption qRibbonCaption1;
		private QToolBar qToolBar1;
		private QToolItem qitmReceptionFinale;
		private QToolItem qitmConfirmer;
		private Label lblDescription;
		private Label label1;
		private Label label2;
		private Label lblQteRecue;
		private Label lblQteCommande;
        /// <summary>
        /// The two boxes are independent and can both be checked; on confirm, will advise takes
        /// precedence over backorder.
        /// </summary>
        private CheckBox chkAvisera;
        private CheckBox chkBackOrder;
        private Label lblReceptionPrevueLe;
        /// <summary>
        /// Blank text in this control's txtDate is what the confirm handler treats as no date; its
        /// Date property is read only when text is present.
        /// </summary>
        private ControlesRensatix.ChoixDate dtpPrevue;
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Order line edited in place: both handlers set its fields and persist it with
        /// Enregistrer2 through the shared commande.
        /// </summary>
        RENSATIX.Entites.DetailCommande dtlComm = null;

        /// <summary>
        /// Reception location id, used only to put the location name in the notification text.
        /// </summary>
        int idLocReception = 0;
        /// <summary>
        /// Variable qui contient la commande mysql
        /// </summary>
        private MySqlCommand commande;

        /// <summary>
        /// Variable qui contient la quantité livré en commande avant la réception de la commande.
        /// </summary>
        decimal qteLivreEnCommande = 0;

        /// <summary>
        /// InitializeComponent must run first because ChargerTraduction writes to the controls.
        /// dtlComm and commande must be assigned before Chargement, which reads both.
        /// </summary>
        public frmConfirmerReceptionPartielle(MySqlCommand commande, RENSATIX.Entites.DetailCommande dtlComm, int idLocRec,decimal qteLivreEnCommande)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
            this.commande = commande;
            ChargerTraduction();

            this.dtlComm = dtlComm;
            idLocReception = idLocRec;
            this.qteLivreEnCommande = qteLivreEnCommande;
            // Runs last, after every field it reads has been set.
            Chargement();
        }

        private void Chargement()
        {
            EvenementControle controle = new EvenementControle(this);
            controle.ActiverEntree(dtpPrevue.txtDate);

            //Récupérer le produit
            RENSATIX.Entites.Produit produit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlComm.idProduit);
            // The product is looked up by dtlComm.idProduit through commande; only its description
            // in the current language is shown.
            if(Langue.IsAnglais())
                lblDescription.Text = produit.descriptionAn;
            else
                lblDescription.Text = produit.descriptionFr;

            //Récupérer la mesure du produit
            RENSATIX.Entites.Mesure mesure = RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlComm.idUMesure);

            //Récupérer la quantité commandé dans la mesure du fournisseur
            lblQteCommande.Text = Methodes.DecimalToString(dtlComm.qteCommande) + " " + mesure.Code;

            // Requires dtlComm.idUMesure to exist in the cached LstMesures list. Both quantities
            // get the same unit code suffix, so an order of 12 with 5 received shows both numbers
            // followed by that one code.
            lblQteRecue.Text = Methodes.DecimalToString(dtlComm.qteRecu) + " " + mesure.Code;

            // The date box starts empty, so the user must enter a new date or check will advise
            // before Confirm passes validation.
            dtpPrevue.txtDate.ResetText();

            // Only will advise is restored from the saved type; the backorder box always starts
            // unchecked.
            if(dtlComm.TypeDeCommande == RENSATIX.Entites.DetailCommande.Type.avisera)
            {
                chkAvisera.Checked = true;
            }
        }

        /// <summary>
        /// French texts come from the designer, so only English needs overriding. The product and
        /// quantity labels are overwritten later by Chargement.
        /// </summary>
        private void ChargerTraduction()
        {
            if(Langue.IsAnglais())
            {
                this.Text = "Confirm partial reception";
                qitmReceptionFinale.Title = "Final reception";
                qitmConfirmer.Title = "Confirm";
                lblReceptionPrevueLe.Text = "Next scheduled reception on";
                chkAvisera.Text = "Will advise";
                label1.Text = "Ordered qty  : ";
                label2.Text = "Received qty : ";
            }
        }

        /// <summary>
        /// Méthode suite à l'activation du bouton "Reception finale"
        /// Met la comande en complète.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmReceptionFinale_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Any positive prepared quantity blocks final reception. For example, 3 prepared shows
            // the warning with that quantity and leaves the form open. Zero or less proceeds to
            // the save.
            if (this.qteLivreEnCommande > 0)
            {
                string message;
                if (Langue.IsAnglais())
                {
                    message = "You cannot perform a final receipt because the quantity received is less than the quantity prepared for this order. You must modify the preparation slip(s) first." + Environment.NewLine
                        + Environment.NewLine + "Prepared quantity : " + Methodes.DecimalToString(this.qteLivreEnCommande);
                }
                else
                {
                    message = "Vous ne pouvez pas effectuer une réception finale car la quantité réceptionnée est inférieure à la quantité préparée liée à cette commande. Vous devez modifier le ou les bons de préparation d'abord." + Environment.NewLine
                        + Environment.NewLine + "Quantité préparée : " + Methodes.DecimalToString(this.qteLivreEnCommande);
                }
                // The form stays open, so the user can still confirm a partial reception instead.
                MessageBox.Show(message,"Attention");
            }
            else
            {
                // Set before saving so Enregistrer2 persists it; the CRM check just below also
                // reads it.
                dtlComm.ReceptionFinale = true;

                dtlComm.Enregistrer2(commande, true, null, null);

                //OPSI-605 Si la commande est complète alors on complète la note du CRM.
                if (RENSATIX.Entites.Singleton.GetInstance.GetCrmActif && dtlComm.ReceptionFinale)
                {
                    // Fetches the CRM note tied to this order line. Only system notes of kind
                    // nonusager are completed; user notes and a missing note are left alone.
                    RENSATIX.Comptabilite.Client.Note note = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetNoteParIdLigneCommande(commande, dtlComm.idLigneCommande);
                    if (note != null && note.NoteDuSysteme == RENSATIX.Comptabilite.Client.Note.NoteSysteme.nonusager)
                    {
                        // Marks the note complete, stamps the modification time and current user,
                        // then saves it through commande.
                        note.StatutNote = RENSATIX.Comptabilite.Client.Activite.Status.complete;
                        note.DateDeModification = DateTime.Now;
                        note.Statut = true;
                        note.IdUsagerModif = Auth.Usager.Id;
                        note.Update2(commande, null, null, true);

                        // The activity is reloaded by the note's IdActivite and pushed through the
                        // CRM accessor of GetDatabase.
                        RENSATIX.Comptabilite.Client.Activite activite = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParId(commande, note.IdActivite);
                        RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(commande, activite);
                    }
                }
                // Reached only after the save, so a blocked final reception never closes the form.
                this.Close();
            }
        }

        /// <summary>
        /// Méthode suite à l'activation du bouton "Confirmer"
        /// Met la commande en partielle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Blocks only when the date is blank and will advise is unchecked; backorder changes
            // just the wording. For example, backorder checked with no date gives the
            // approximate-date message. Will advise allows a blank date.
            if ((string.IsNullOrWhiteSpace(dtpPrevue.txtDate.Text)) && (!chkAvisera.Checked))
            {
                if(!chkBackOrder.Checked)
                {
                    if(!Langue.IsAnglais())
                        MessageBox.Show("La date de réception prévue est un champ obligatoire.", "Attention");
                    else
                        MessageBox.Show("The expected reception date is a required field.", "Attention");
                }
                else if(chkBackOrder.Checked)
                {
                    if (!Langue.IsAnglais())
                        MessageBox.Show("La date approximative est un champ obligatoire.", "Attention");
                    else
                        MessageBox.Show("The approximate date is a required field.", "Attention");
                }
                
                
            }
            else
            {
                //qui fixe la date de livraison prévue
                if (string.IsNullOrWhiteSpace(dtpPrevue.txtDate.Text))
                    dtlComm.dateLivraisonPrevue = new DateTime(1, 1, 1);
                else
                    dtlComm.dateLivraisonPrevue = dtpPrevue.Date;

                // At this point a blank date is only possible with will advise, and it was stored
                // as 1/1/0001. Type precedence is will advise, then backorder, then a plain order.
                if (chkAvisera.Checked)
                    dtlComm.TypeDeCommande = Entites.DetailCommande.Type.avisera;
                else if (chkBackOrder.Checked)
                    dtlComm.TypeDeCommande = Entites.DetailCommande.Type.backorder;
                else
                    dtlComm.TypeDeCommande = Entites.DetailCommande.Type.commande;

                // The line is saved before any notification is built, so a failure in the
                // notification part leaves the saved line in place.
                dtlComm.Enregistrer2(commande, true, null, null);

                

                //On obtient le détail de l'étape de la ligne de commande de la transaction
                if (dtlComm.SequenceBv > 0)
                {
                    // A SequenceBv above zero links the line to a billing detail; zero, or a
                    // detail not found, skips the notification entirely.
                    RENSATIX.Entites.Transaction.Detail detail = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, dtlComm.SequenceBv);
                    if (detail != null)
                    {
                        // The transaction supplies the salesperson, reference and branch; it is
                        // expected to exist for a found detail.
                        RENSATIX.Entites.Transaction transac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, detail.IdTransaction);

                        //ON préenregistre une notification pour indiquer la réception partielle au créateur de la ligne
                        RENSATIX.Entites.Notification notif = new Entites.Notification();
                        // Addressed to one user, the transaction's salesperson, with no user
                        // group.
                        notif.AGroupeUsager = Entites.Notification.GroupNotification.aucun;
                        notif.AUsager = transac.IdUsagerVendeur;
                        // Default reception text naming the product number and location; the
                        // backorder and will-advise branches below replace it.
                        if(Langue.IsAnglais())
                            notif.Commentaire = "The product " + Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetNumProduitParId(commande, dtlComm.idProduit) +
                            " has been received in the location : " + Entites.Localisation.GetLocalisationNomParId(idLocReception);
                        else
                            notif.Commentaire = "Le produit " + Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetNumProduitParId(commande, dtlComm.idProduit) +
                            " a été reçu dans la localisation : " + Entites.Localisation.GetLocalisationNomParId(idLocReception);

                        // DateRequise is copied only when the ordered-product record has one;
                        // otherwise it keeps its default.
                        Nullable<DateTime> dateRequise = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduitACommander.GetDateRequiseParIdLigneTransac(commande, detail.IdLigneTransaction);
                        if (dateRequise != null)
                            notif.DateRequise = dateRequise.Value;
                        notif.idLigneTransaction = detail.IdLigneTransaction;
                        // For will advise without a date this carries the 1/1/0001 value stored
                        // above.
                        notif.datePrevue = this.dtlComm.dateLivraisonPrevue;
                        notif.commentaireGlobal = "";
                        notif.Date = DateTime.Now;
                        notif.DeUsager = Auth.Usager.Id;
                        notif.numReference = transac.Reference.ToString();
                        // Default type, kept when neither box is checked.
                        notif.typeNotification = Entites.Notification.TypeNotification.receptionPartielle;
                        notif.IdSuccursale = transac.IdSuccursale;

                        // With neither box checked, the reception text and receptionPartielle type
                        // set above are kept.
                        if(chkBackOrder.Checked && !chkAvisera.Checked)
                        {
                            if(Langue.IsAnglais())
                            {
                                // This uses dtpPrevue.Date; will advise wins over backorder as in
                                // the saved type, so this branch only runs when a date was
                                // required on confirm.
                                notif.Commentaire = "The product " + Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(dtlComm.idProduit, null, null)
                                + " is backordered. \nNo. order : " + Entites.CommandeFournisseur.GetNoCommandeParIdCommande(dtlComm.idCommande)
                                + " \nExpected date to receive : " + dtpPrevue.Date.ToLongDateString();
                            }
                            else
                            {
                                notif.Commentaire = "Le produit " + Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(dtlComm.idProduit, null, null)
                                + " est en rupture de stock. \nNo. commande : " + Entites.CommandeFournisseur.GetNoCommandeParIdCommande(dtlComm.idCommande)
                                + " \nDate prévue de réception : " + dtpPrevue.Date.ToLongDateString();
                            }
                            // The comment says backorder with the entered date, and the type
                            // matches it.
                            notif.typeNotification = Entites.Notification.TypeNotification.backOrder;
                        }
                        else if(chkAvisera.Checked)
                        {
                            // The will-advise text states no date, since the saved date may be
                            // blank.
                            if (Langue.IsAnglais())
                            {
                                notif.Commentaire = "The product " + Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(dtlComm.idProduit, null, null)
                                + " is ordered. \nNo. order : " + Entites.CommandeFournisseur.GetNoCommandeParIdCommande(dtlComm.idCommande)
                                + " \nExpected date to receive : Will advise";
                            }
                            else
                            {
                                notif.Commentaire = "Le produit " + Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(dtlComm.idProduit, null, null)
                                + " est commandé. \nNo. commande : " + Entites.CommandeFournisseur.GetNoCommandeParIdCommande(dtlComm.idCommande)
                                + " \nDate prévue de réception : Avisera";
                            }
                            notif.typeNotification = Entites.Notification.TypeNotification.avisera;
                        }

                        notif.commentaireGlobal = "";
                        notif.Date = DateTime.Now;
                        // The notification is inserted once, with whichever text and type the
                        // branches left.
                        notif.Insert2(commande);
                    }
                }

                // Closes whether or not a notification was sent, since the line itself is already
                // saved.
                this.Close();
            }
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// The tool items were created with this.components, so disposing the container also
			// disposes them.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Called in both paths so the base form releases its own resources.
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfirmerReceptionPartielle));
			this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
			this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
			this.qitmReceptionFinale = new Qios.DevSuite.Components.QToolItem(this.components);
			this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
			this.lblDescription = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblQteRecue = new System.Windows.Forms.Label();
			this.lblQteCommande = new System.Windows.Forms.Label();
            this.chkAvisera = new System.Windows.Forms.CheckBox();
            this.chkBackOrder = new System.Windows.Forms.CheckBox();
            this.lblReceptionPrevueLe = new System.Windows.Forms.Label();
            this.dtpPrevue = new ControlesRensatix.ChoixDate();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(612, 23);
            this.qRibbonCaption1.TabIndex = 276;
            this.qRibbonCaption1.Text = "Confirmer la réception partielle";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 23);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = Qios.DevSuite.Components.QMenuPosition.Left;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(212, 30);
            this.qToolBar1.TabIndex = 277;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmReceptionFinale,
            this.qitmConfirmer});
            // 
            // qitmReceptionFinale
            // 
            this.qitmReceptionFinale.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmReceptionFinale.Icon")));
            this.qitmReceptionFinale.Title = "Réception finale";
            this.qitmReceptionFinale.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmReceptionFinale_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(12, 69);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(253, 20);
            this.lblDescription.TabIndex = 278;
            this.lblDescription.Text = "Céramique camoufler par l\'âge";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 17);
            this.label1.TabIndex = 279;
            this.label1.Text = "Qté commandée : ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 121);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 17);
            this.label2.TabIndex = 280;
            this.label2.Text = "Qté reçue : ";
            // 
            // lblQteRecue
            // 
            this.lblQteRecue.AutoSize = true;
            this.lblQteRecue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQteRecue.Location = new System.Drawing.Point(158, 121);
            this.lblQteRecue.Name = "lblQteRecue";
            this.lblQteRecue.Size = new System.Drawing.Size(95, 17);
            this.lblQteRecue.TabIndex = 282;
            this.lblQteRecue.Text = "Qté reçue : ";
            // 
            // lblQteCommande
            // 
            this.lblQteCommande.AutoSize = true;
            this.lblQteCommande.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQteCommande.Location = new System.Drawing.Point(158, 100);
            this.lblQteCommande.Name = "lblQteCommande";
            this.lblQteCommande.Size = new System.Drawing.Size(140, 17);
            this.lblQteCommande.TabIndex = 281;
            this.lblQteCommande.Text = "Qté commandée : ";
            // 
            // chkAvisera
            // 
            this.chkAvisera.AutoSize = true;
            this.chkAvisera.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAvisera.Location = new System.Drawing.Point(214, 164);
            this.chkAvisera.Name = "chkAvisera";
            this.chkAvisera.Size = new System.Drawing.Size(65, 19);
            this.chkAvisera.TabIndex = 286;
            this.chkAvisera.TabStop = false;
            this.chkAvisera.Text = "Avisera";
            this.chkAvisera.UseVisualStyleBackColor = true;
            // 
            // chkBackOrder
            // 
            this.chkBackOrder.AutoSize = true;
            this.chkBackOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBackOrder.Location = new System.Drawing.Point(214, 187);
            this.chkBackOrder.Name = "chkBackOrder";
            this.chkBackOrder.Size = new System.Drawing.Size(82, 19);
            this.chkBackOrder.TabIndex = 285;
            this.chkBackOrder.TabStop = false;
            this.chkBackOrder.Text = "Backorder";
            this.chkBackOrder.UseVisualStyleBackColor = true;
            // 
            // lblReceptionPrevueLe
            // 
            this.lblReceptionPrevueLe.AutoSize = true;
            this.lblReceptionPrevueLe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReceptionPrevueLe.Location = new System.Drawing.Point(13, 165);
            this.lblReceptionPrevueLe.Name = "lblReceptionPrevueLe";
            this.lblReceptionPrevueLe.Size = new System.Drawing.Size(170, 15);
            this.lblReceptionPrevueLe.TabIndex = 284;
            this.lblReceptionPrevueLe.Text = "Prochaine réception prévue le";
            // 
            // dtpPrevue
            // 
            this.dtpPrevue.CalendrierOuvert = false;
            this.dtpPrevue.Date = new System.DateTime(((long)(0)));
            this.dtpPrevue.DateSaisie = null;
            this.dtpPrevue.DateTexte = null;
            this.dtpPrevue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpPrevue.FormatAfficheDate = null;
            this.dtpPrevue.Location = new System.Drawing.Point(16, 181);
            this.dtpPrevue.MinimumSize = new System.Drawing.Size(31, 31);
            this.dtpPrevue.Name = "dtpPrevue";
            this.dtpPrevue.Size = new System.Drawing.Size(142, 31);
            this.dtpPrevue.TabIndex = 0;
            // 
            // frmConfirmerReceptionPartielle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 222);
            this.ControlBox = false;
            this.Controls.Add(this.chkAvisera);
            this.Controls.Add(this.chkBackOrder);
            this.Controls.Add(this.lblReceptionPrevueLe);
            this.Controls.Add(this.dtpPrevue);
            this.Controls.Add(this.lblQteRecue);
            this.Controls.Add(this.lblQteCommande);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmConfirmerReceptionPartielle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Confirmer la réception partielle";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
