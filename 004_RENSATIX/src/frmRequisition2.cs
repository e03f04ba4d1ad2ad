/*
 * Shows and edits a requisition: supplier, delivery address, status, transport, a product grid,
 * notes and totals. Each constructor first runs InitializeComponent and Chargement, then either
 * leaves the form blank, loads a requisition by number, or pre-fills one product line from a
 * transaction detail and a Notification. Chargement wires shared handlers: text edits go through
 * TextChangedEvent, which sets isModify and enables the save, print, label and e-mail items. The
 * fee boxes go through ValidatingMoney, which reformats them and calls CalculerTotal to recompute
 * taxes and total from grid column 9. ViderChamps resets all of this state for a new number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using Microsoft.Identity.Client;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Properties;
using RENSATIX.CustomCtrl;
using RENSATIX.Comptabilite;
using System.Dynamic;
using Label = System.Windows.Forms.Label;
using Syncfusion.Windows.Forms.Tools;

namespace RENSATIX
{
    public partial class frmRequisition2 : QRibbonForm
    {
        #region Champs

        /// <summary>
        /// Multiplier for the first tax, applied by CalculerTotal to items plus fees; ViderChamps
        /// resets it to 0, which makes the computed tax 0.
        /// </summary>
        private decimal taxe1Rate;
        /// <summary>
        /// Multiplier for the second tax, used the same way as taxe1Rate; also reset to 0 by
        /// ViderChamps.
        /// </summary>
        private decimal taxe2Rate;
        /// <summary>
        /// Key used by the parameterless AfficherProduit to fetch the requisition's detail lines;
        /// ViderChamps sets it to 0.
        /// </summary>
        private int idRequisition;
        /// <summary>
        /// Raised by any edit handled by TextChangedEvent or ValidatingMoney, and by the modify
        /// constructor; cleared only at the end of ViderChamps.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// Set by the three transaction-based constructors before anything reads it;
        /// AfficherProduit(Transaction.Detail) dereferences it to choose the quantity source, so it
        /// must not be null there.
        /// </summary>
        private Notification notif;
        /// <summary>
        /// Read by Chargement to turn the form into a read-only confirm/cancel dialog; the second
        /// constructor must set it before calling Chargement.
        /// </summary>
        private bool modePayable = false;
        private DateTime prochainSuivi;
        public Requisitions RequisitionSelectionnee;
        #endregion Champs

        #region Controles

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrReparation;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolItem qitmViderChamp;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnRechercherFourn;
        private System.Windows.Forms.Label lblAdresse3;
        private System.Windows.Forms.Label lblAdresse2;
        private System.Windows.Forms.Label lblAdresse1;
        private System.Windows.Forms.Label lblNom;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.Button btnRechercherBonDeRequisition;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtLivraisonAdresse3;
        private System.Windows.Forms.TextBox txtLivraisonAdresse2;
        private System.Windows.Forms.TextBox txtLivraisonAdresse1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLivraisonNom;
        private System.Windows.Forms.CheckBox chkMemeInfo;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtTotalItem;
        private System.Windows.Forms.CheckBox cbTVP;
        private System.Windows.Forms.CheckBox cbTPS;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label lblTVP;
        private System.Windows.Forms.TextBox txtTVP;
        private System.Windows.Forms.Label lblTPS;
        private System.Windows.Forms.TextBox txtTPS;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtFraisTransport;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtFraisRetour;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtRetour;
        private System.Windows.Forms.RadioButton radNotreCamion;
        private System.Windows.Forms.RadioButton radRepresentant;
        private System.Windows.Forms.RadioButton radTransport;
        private System.Windows.Forms.Label txtDateFermeture;
        private System.Windows.Forms.Label txtDateOuverture;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCredit;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radFerme;
        private System.Windows.Forms.RadioButton radEnTransit;
        private System.Windows.Forms.RadioButton radOuvert;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtBonDeCommande;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAppelDeService;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFacture;
        private System.Windows.Forms.Button btnRechercheTransaction;
        private System.Windows.Forms.Button btnRechercheAppelService;
        private System.Windows.Forms.Label lblVendeur;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Button btnRechercheCommande;
        private System.Windows.Forms.Button btnRechercheVendeur;
        private RENSATIX.CustomCtrl.CustomTabCtrl qTabControl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabDescrip;
        private System.Windows.Forms.RichTextBox txtDescription;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabProduit;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabNotes;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduit;
        private System.Windows.Forms.Button btnDeduire;
        private Qios.DevSuite.Components.QToolBar qtbRepNavigation;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private System.Windows.Forms.Label lblChemin;
        private Qios.DevSuite.Components.QButton btnTrouverFichier;
        private System.Windows.Forms.PictureBox btnAjouterNote;
        private System.Windows.Forms.PictureBox btnRegulier;
        private System.Windows.Forms.PictureBox btnSouligne;
        private System.Windows.Forms.PictureBox btnItalique;
        private System.Windows.Forms.PictureBox btnGras;
        private RENSATIX.CustomCtrl.CustomDataGridView dgNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitre;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewImageColumn colImage;
        private System.Windows.Forms.DataGridViewImageColumn colDetruire;
        private System.Windows.Forms.PictureBox btnEnregistrerNote;
        private System.Windows.Forms.Label lblNomFichier;
        private System.Windows.Forms.TextBox txtTitre;
        private System.Windows.Forms.RichTextBox rtbNotes;
        private Qios.DevSuite.Components.QToolItem qitmEtiquette;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtTransportPaye;
        private Qios.DevSuite.Components.QToolItem qitmCourriel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtTransporteur;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.RadioButton radEnCours;
        private System.Windows.Forms.Label txtDateEnTransit;
        private ControlesRensatix.ChoixDate chxDateSuivi;
        private ControlesRensatix.ChoixDate chxProchainSuivi;
        private System.Windows.Forms.Label labSuivi;
        /// <summary>
        /// The product grid is read and written by cell position (0 to 11) in both AfficherProduit
        /// overloads and by index 9 in CalculerTotal, so the column order must stay in step with
        /// those indices.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIdRequisitionDtl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStock;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCout;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBranch;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColDeduire;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        /// <summary>
        /// Designer container for components created by InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Controles

        #region Constructeurs

        /// <summary>
        /// Ouverture du Bon de requisition sans valeurs pre-remplies
        /// </summary>
        public frmRequisition2()
        {
            // Controls must exist before Chargement wires handlers to them.
            InitializeComponent();
            // Replaces the alternating-row style with an empty one, so every row uses the grid's
            // default cell style.
            dgvProduit.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            Chargement();
            // Starts with no product rows before the grid's interaction setup runs.
            dgvProduit.Rows.Clear();
            InteractionTblProduit();
        }

        /// <summary>
        /// Ouverture du Bon de requisition et remplir avec le numero passe en valeur
        /// </summary>
        /// <param name="numBon">Numero du bon a pre-rempli</param>
        public frmRequisition2(int numBon, bool modePayable = false)
        {
            // Same setup as the blank constructor, but the requisition is then loaded by number.
            InitializeComponent();
            dgvProduit.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            // Assigned before Chargement, because Chargement checks this flag to swap titles and
            // icons and to disable the controls.
            this.modePayable = modePayable;
            Chargement();
            // The number is put in the box and the box is flagged as edited, as a user entry would
            // be.
            txtNumero.Text = numBon.ToString();
            txtNumero.Modified = true;
            // The Validating handler is called directly with null sender and args to load the
            // requisition, so the handler must not depend on them.
            txtNumero_Validating(null, null);
        }

        /// <summary>
        /// Ouvre le bon de requisition pour le modifier
        /// </summary>
        /// <param name="req">Requsition a modifier</param>
        /// <param name="dtlTransac">Detail de transaction a titre de reference</param>
        /// <param name="notif">Notification pour le retour du produit</param>
        public frmRequisition2(Requisitions req, Transaction.Detail dtlTransac, Notification notif)
        {
            // Opens an existing requisition and adds one line taken from the transaction detail.
            InitializeComponent();
            dgvProduit.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            // Stored before Chargement and AfficherProduit, because AfficherProduit(dtlTransac)
            // reads notif.typeNotification and notif.IdSuccursale.
            this.notif = notif;
            Chargement();

            // Loads the existing requisition by its number through the same Validating path as the
            // number constructor.
            txtNumero.Text = req.Numero.ToString();
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
            // Appends the transaction's product as a new row (detail id 0) after the rows loaded
            // from the database.
            AfficherProduit(dtlTransac);

            // These steps run after loading, so the form ends up dirty with save enabled.
            // Navigation and clearing are then turned off, which keeps the user on this
            // requisition.
            qitmEnregistrer.Enabled = true;
            isModify = true;
            qtbRepNavigation.Enabled = false;
            qitmViderChamp.Enabled = false;
            // When the return record linked to the notification has a non-blank comment, that
            // comment replaces the description.
            Transaction.Retour retDB = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRetour.GetRetour(notif.IdTransactionRetour);
            if (retDB != null && !String.IsNullOrWhiteSpace(retDB.Commentaire)) this.txtDescription.Text = retDB.Commentaire;
        }

        /// <summary>
        /// Criation d'un bon de reception a partir de l'AppelDeService,
        /// </summary>
        /// <param name="idFourn">l'ID du fournisseur lie  l'AppelDeService</param>
        /// <param name="idTransac">la transaction de l'AppelDeService auquel on retourne le produit</param>
        /// <param name="dtlTransac">Detail qui comprend les information du produit</param>
        /// <param name="notif">Notification pour le changement de requisition's status</param>
        public frmRequisition2(int idFourn, int idTransac, Transaction.Detail dtlTransac, Notification notif)
        {
            // Builds a new requisition for the supplier of a service call and the invoice of its
            // transaction.
            InitializeComponent();
            dgvProduit.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.notif = notif;
            Chargement();
            
            // Looks up the supplier by id to get its number; the result is used without a null
            // check, so idFourn must match an existing supplier.
            RENSATIX.Comptabilite.Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFourn);

            // The supplier number goes into the box and its Validating handler is run directly, as
            // if the user had typed it.
            txtFournisseur.Text = fourn.Numero;
            txtFournisseur_Validating(null, null);
            // Converts the transaction id to its invoice reference, shows it as text and validates
            // it like a typed entry.
            txtFacture.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(idTransac).ToString();
            txtFacture_Validating(null, null);
            // Adds the product line; notif is already set, so the quantity branch can be chosen.
            AfficherProduit(dtlTransac);
            // Navigation and clearing are disabled so the pre-filled requisition stays on screen.
            qtbRepNavigation.Enabled = false;
            qitmViderChamp.Enabled = false;
            // The return's comment, if not blank, replaces the description text.
            Transaction.Retour retDB = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRetour.GetRetour(notif.IdTransactionRetour);
            if (retDB != null && !String.IsNullOrWhiteSpace(retDB.Commentaire)) this.txtDescription.Text = retDB.Commentaire;
        }

        /// <summary>
        /// Retour du produit depuis le bon de livraison d'une transaction de type vente
        /// </summary>
        /// <param name="idTransac">id de la transaction de vente a qui on retourne le produit</param>
        /// <param name="dtlTransac">les details de la transaction a qui on retourne un produit</param>
        /// <param name="notif">Notification pour le retour du produit</param>
        public frmRequisition2(int idTransac, Transaction.Detail dtlTransac, Notification notif)
        {
            // Like the service-call constructor, but for a sale transaction with no supplier
            // pre-filled.
            InitializeComponent();
            dgvProduit.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.notif = notif;
            Chargement();
            
            // Only the invoice reference of the sale is filled and validated before the product
            // line is added.
            txtFacture.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(idTransac).ToString();
            txtFacture_Validating(null, null);

            AfficherProduit(dtlTransac);
            qtbRepNavigation.Enabled = false;
            qitmViderChamp.Enabled = false;
            // The return's comment, when present and not blank, becomes the description.
            Transaction.Retour retDB = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRetour.GetRetour(notif.IdTransactionRetour);
            if (retDB != null && !String.IsNullOrWhiteSpace(retDB.Commentaire)) this.txtDescription.Text = retDB.Commentaire;
        }

        #endregion Constructeurs

        #region J'initialisent

        /// <summary>
        /// Initialisation des données
        /// </summary>
        private void Chargement()
        {
            // Passes the form's entry boxes and the follow-up date box to EvenementControle, which
            // receives the form itself as well.
            EvenementControle ect = new EvenementControle(this);
            ect.ActiverEntree(txtAppelDeService, txtBonDeCommande, txtFacture, txtFournisseur, txtNumero, txtCredit, txtFraisRetour, txtFraisTransport,
                txtLivraisonAdresse1, txtLivraisonAdresse2, txtLivraisonAdresse3, txtLivraisonNom, txtRetour, txtVendeur, txtTransportPaye, txtTransporteur,
                chxDateSuivi.txtDate);


            //  'Evenement AddHandler pour les textbox
            txtFournisseur.TextChanged += TextChangedEvent;
            // Any edit in these boxes marks the form as modified and enables the toolbar items,
            // through TextChangedEvent.
            txtFacture.TextChanged += TextChangedEvent;
            txtVendeur.TextChanged += TextChangedEvent;
            txtAppelDeService.TextChanged += TextChangedEvent;
            txtBonDeCommande.TextChanged += TextChangedEvent;
            txtCredit.TextChanged += TextChangedEvent;
            txtRetour.TextChanged += TextChangedEvent;
            txtFraisRetour.TextChanged += TextChangedEvent;
            txtFraisTransport.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtLivraisonAdresse1.TextChanged += TextChangedEvent;
            txtLivraisonAdresse2.TextChanged += TextChangedEvent;
            txtLivraisonAdresse3.TextChanged += TextChangedEvent;
            txtLivraisonNom.TextChanged += TextChangedEvent;

            //   'Evenement AddHandler pour les textbox que le txt est selectionne quand on clique
            txtFraisRetour.Click += ClickEvent;
            // Clicking a money box selects its whole text, so a new amount replaces the old one.
            txtFraisTransport.Click += ClickEvent;

            //   'Evenemetn AddHandlerpour les textbox qu'il faut formater et calculer le total
            txtFraisRetour.Validating += ValidatingMoney;
            // On leaving a fee box, its amount is turned negative and the totals are recomputed.
            txtFraisTransport.Validating += ValidatingMoney;

            //   'Evenement AddHandler pour les radio buttons
            radEnTransit.CheckedChanged += CheckedChangedEvent;
            // Radio changes share CheckedChangedEvent, except radTransport, which is routed to
            // chkMemeInfo_CheckedChanged.
            radFerme.CheckedChanged += CheckedChangedEvent;
            radNotreCamion.CheckedChanged += CheckedChangedEvent;
            radOuvert.CheckedChanged += CheckedChangedEvent;
            radRepresentant.CheckedChanged += CheckedChangedEvent;
            radTransport.CheckedChanged += chkMemeInfo_CheckedChanged;

            //  'Evenement AddHandler pour les textbox et clic pour Transporteur
            txtTransportPaye.Click += ClickEvent;
            // The paid-transport box, the carrier box and both date boxes also mark the form as
            // modified when their text changes.
            txtTransportPaye.TextChanged += TextChangedEvent;
            txtTransporteur.TextChanged += TextChangedEvent;
            chxDateSuivi.txtDate.TextChanged += TextChangedEvent;
            chxProchainSuivi.txtDate.TextChanged += TextChangedEvent;

            // The follow-up date can only be edited when the CRM is active; the next-follow-up
            // label and chooser start hidden.
            if (!Singleton.GetInstance.GetCrmActif) chxDateSuivi.Enabled = false;
            labSuivi.Visible = false;
            chxProchainSuivi.Visible = false;
            
            //Remplir tous les controls tels date avec des valeurs nulles
            txtDateFermeture.ResetText();
            // Date labels start empty for a requisition that has not been opened, put in transit
            // or closed.
            txtDateOuverture.ResetText();
            txtDateEnTransit.ResetText();
            // The handler is detached while the chooser is set to now and its text blanked;
            // otherwise this reset would mark the form modified and enable save. It is reattached
            // right after.
            chxDateSuivi.txtDate.TextChanged -= TextChangedEvent;
            chxDateSuivi.Date = DateTime.Now;
            chxDateSuivi.txtDate.Text = "";
            chxDateSuivi.txtDate.TextChanged += TextChangedEvent;
            chxProchainSuivi.txtDate.TextChanged -= TextChangedEvent;
            // Same detach, reset and reattach for the next-follow-up chooser.
            chxProchainSuivi.Date = DateTime.Now;
            chxProchainSuivi.txtDate.Text = "";
            chxProchainSuivi.txtDate.TextChanged += TextChangedEvent;

            // Without the deduct permission the deduct button stays disabled; without the cost
            // permission the cost column is hidden.
            if (Auth.Usager.Permissions.DeduireQteRequisition == false) btnDeduire.Enabled = false;
            if (Auth.Usager.Permissions.VoirCoutProduits == false) this.ColCout.Visible = false;//SPU-50

            // Runs after the date reset and permission checks; the payable block below then
            // overrides the titles set here.
            Traduction();

            if (modePayable)
            {
                // In payable mode, quit and save become Cancel and Confirm, and the window title
                // changes with the language.
                qitmQuitter.Icon = Resources.cancel1;
                qitmEnregistrer.Icon = Resources.accept_button;
                if (Langue.IsAnglais())
                {
                    qitmQuitter.Title = "Cancel";
                    qitmEnregistrer.Title = "Confirm";
                    this.Text = "Confirm the current credit merchandise return";
                }
                else
                {
                    qitmQuitter.Title = "Annuler";
                    qitmEnregistrer.Title = "Confirmer";
                    this.Text = "Confirmer le bon de retour lié au crédit en cours";
                }
                // Disables every top-level control except the toolbar and the tab control, then
                // every control inside the tab control, so only the toolbar stays usable.
                foreach (Control co in Controls)
                {
                    if (co.Name != "qToolBar1" && co.Name != "qTabControl1") co.Enabled = false;
                }
                foreach (Control co in qTabControl1.Controls) co.Enabled = false;
                // Clearing is disabled as well, so the confirmed document cannot be wiped from the
                // toolbar.
                qitmViderChamp.Enabled = false;
            }
        }

        /// <summary>
        /// supprimer tabstop des checkbox pour eviter que la valeur ce met a null avec click
        /// </summary>
        private void SupprimerTabStop()
        {
            // Takes the six status and transport radio buttons out of the tab order, so the Tab
            // key skips them.
            radEnTransit.TabStop = false;
            radFerme.TabStop = false;
            radNotreCamion.TabStop = false;
            radOuvert.TabStop = false;
            radRepresentant.TabStop = false;
            radTransport.TabStop = false;
        }

        #endregion J'initialisent

        #region Evenements

        //Event changer la background color des controles a blanc lque le text est changee
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender!).BackColor = SystemColors.Window;
            // Restores the normal window background on the edited control and makes saving and
            // output available. The sender is cast to Control, so the handler only suits controls.
            qitmEnregistrer.Enabled = true;
            qitmImprimer.Enabled = true;
            qitmEtiquette.Enabled = true;
            qitmCourriel.Enabled = true;
            isModify = true;
        }

        //  'Click pour selectionner tout le text
        private void ClickEvent(object sender, EventArgs e)
        {
            ((TextBox)sender!).SelectAll();
        }

        /// <summary>
        /// Evenement pour verifier si le text est valide comme decimal et le formatter selon notre culture
        /// </summary>
        private void ValidatingMoney(object sender, CancelEventArgs e)
        {
            ((TextBox)sender!).Text = (Math.Abs(Methodes.champDecimal(((TextBox)sender).Text)) * -1).ToString("C");
            // Recomputed right after reformatting, so the totals use the negative value.
            CalculerTotal();
            isModify = true;
        }

        #endregion

        #region Fonctions

        /// <summary>
        /// Calcul TPS, TVP et TOTAL selon les produits au requisition
        /// </summary>
        private void CalculerTotal()
        {
            // Sums the line totals from grid cell 9, parsing each value with
            // Methodes.champDecimal; the cell may hold currency text ("C") or plain text ("F"),
            // depending on which AfficherProduit wrote it.
            decimal prixTotalItem = 0;
            for (int i = 0; i < dgvProduit.RowCount; i++)
            {
                prixTotalItem += Methodes.champDecimal(dgvProduit.Rows[i].Cells[9].Value);
            }

            // The fees are already negative after ValidatingMoney, so they lower the taxable base.
            // Example: items 100.00, return fee -10.00, transport 0 and taxe1Rate 0.05 give taxe1
            // = 4.50.
            decimal fraisRetour = Methodes.champDecimal(txtFraisRetour.Text);
            decimal fraisTransport = Methodes.champDecimal(txtFraisTransport.Text);
            // Each tax is rounded to cents with midpoint away from zero; 0.125 becomes 0.13.
            decimal taxe1 = Math.Round((prixTotalItem + fraisRetour + fraisTransport) * Convert.ToDecimal(taxe1Rate), 2, MidpointRounding.AwayFromZero);
            decimal taxe2 = Math.Round((prixTotalItem + fraisRetour + fraisTransport) * Convert.ToDecimal(taxe2Rate), 2, MidpointRounding.AwayFromZero);
            // A checked box sets that tax to zero, even after it has been computed.
            if (cbTPS.Checked) taxe1 = 0;
            if (cbTVP.Checked) taxe2 = 0;

            txtTotalItem.Text = prixTotalItem.ToString("C");
            txtTPS.Text = taxe1.ToString("C");
            txtTVP.Text = taxe2.ToString("C");
            // The total is items + fees + both taxes, rounded again to cents. With the example
            // above and taxe2Rate 0, it is 94.50.
            txtTotal.Text = (Math.Round(prixTotalItem + fraisRetour + fraisTransport + taxe1 + taxe2, 2, MidpointRounding.AwayFromZero)).ToString("C");

        }

        /// <summary>
        /// Fait le ménage dans les champs du form et le remplit avec une nouvelle REQUISITION
        /// </summary>
        /// <param name="num">numero de la nouvelle requisition</param>
        private void ViderChamps(string num)
        {
            // The new number is written without going through its Validating handler.
            txtNumero.Text = num;
            txtFournisseur.ResetText();
            txtAppelDeService.ResetText();
            txtBonDeCommande.ResetText();
            txtClient.ResetText();
            txtCredit.ResetText();
            txtDateFermeture.ResetText();
            txtDateOuverture.ResetText();
            txtDateEnTransit.ResetText();
            // Every reset below can fire TextChangedEvent or a radio handler, which sets isModify
            // and enables the toolbar items.
            radOuvert.Checked = true;
            // The date choosers are reset with their handler detached, as in Chargement.
            chxDateSuivi.txtDate.TextChanged -= TextChangedEvent;
            chxDateSuivi.Date = DateTime.Now;
            chxDateSuivi.txtDate.Text = "";
            chxDateSuivi.txtDate.TextChanged += TextChangedEvent;
            chxProchainSuivi.txtDate.TextChanged -= TextChangedEvent;
            chxProchainSuivi.Date = DateTime.Now;
            chxProchainSuivi.txtDate.Text = "";
            chxProchainSuivi.txtDate.TextChanged += TextChangedEvent;
            txtDescription.ResetText();
            txtFacture.ResetText();
            txtFraisRetour.ResetText();
            txtFraisTransport.ResetText();
            txtLivraisonAdresse1.ResetText();
            txtLivraisonAdresse2.ResetText();
            txtLivraisonAdresse3.ResetText();
            txtLivraisonNom.ResetText();
            txtRetour.ResetText();
            txtTotal.ResetText();
            txtTotalItem.ResetText();
            txtTPS.ResetText();
            txtTVP.ResetText();
            txtVendeur.ResetText();
            txtTransportPaye.ResetText();
            chkMemeInfo.Checked = false;
            txtTransporteur.ResetText();

            // Notes, attachment labels, and supplier, client and seller labels are cleared
            // together with the main fields.
            dgNotes.Rows.Clear();
            rtbNotes.ResetText();
            lblNomFichier.ResetText();
            txtTitre.ResetText();
            lblChemin.ResetText();
            lblAdresse1.ResetText();
            lblAdresse2.ResetText();
            lblAdresse3.ResetText();
            lblClient.ResetText();
            lblNom.ResetText();
            lblTPS.ResetText();
            lblTVP.ResetText();
            lblVendeur.ResetText();

            // With the grid emptied and idRequisition at 0, nothing from the previous requisition
            // remains.
            dgvProduit.Rows.Clear();
            InteractionTblProduit();
            idRequisition = 0;
            // Zero rates give zero taxes in CalculerTotal until new rates are set.
            taxe1Rate = 0;
            taxe2Rate = 0;
            // Done last, so the handlers fired by the resets above cannot leave the form dirty or
            // the buttons enabled.
            isModify = false;

            qitmEnregistrer.Enabled = false;
            qitmImprimer.Enabled = false;
            qitmEtiquette.Enabled = false;
            qitmCourriel.Enabled = false;
        }

        /// <summary>
        /// Affiche la grille des produits de la Requisition
        /// </summary>
        private void AfficherProduit()
        {
            // Rebuilds the grid from the database lines of idRequisition and discards any row not
            // yet saved.
            dgvProduit.Rows.Clear();
            // Units sorted by Code, used as the choices of the unit combo on lines that have no
            // product.
            List<Mesure> lstMesures = Singleton.GetInstance.LstMesures.OrderBy(m => m.Code).ToList(); //List pour la combo des mesures s'il y'a open stock!

            foreach (Requisitions.RequisitionDetail reqDtl in Singleton.GetInstance.GetDatabase.GetRequisition.GetLstDtlParIdRequisition(idRequisition))
            {
                // A line with a stock id gets its stock record; its product is then found through
                // the stock's product id. A line with no stock gets no product either.
                int idx = dgvProduit.Rows.Add();
                Stock? stockDB = null;
                if (reqDtl.IdStock.HasValue) stockDB = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(reqDtl.IdStock.Value);
                Produit? prodDB = null;
                if (stockDB != null) prodDB = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stockDB.idProduit);

                if (stockDB != null)
                {
                    dgvProduit.Rows[idx].Cells[1].Value = stockDB.id;
                    // The stock number is shown only when greater than 1; otherwise cell 4 stays
                    // empty.
                    if (stockDB.numero > 1) dgvProduit.Rows[idx].Cells[4].Value = stockDB.numero;//Range la synchronisation reparation SURFA-102
                }
                if (prodDB != null)
                {
                    dgvProduit.Rows[idx].Cells[0].Value = prodDB.id;
                    dgvProduit.Rows[idx].Cells[3].Value = prodDB.numero;

                    // The description follows the interface language, and the unit cell shows the
                    // product's unit code.
                    if (Langue.IsAnglais()) dgvProduit.Rows[idx].Cells[5].Value = prodDB.descriptionAn;
                    else dgvProduit.Rows[idx].Cells[5].Value = prodDB.descriptionFr;

                    Mesure msrDB = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(prodDB.uniteMesure);
                    dgvProduit.Rows[idx].Cells[6].Value = msrDB.Code;
                }
                else
                {
                    // A line with no product keeps its own description. Both id cells are emptied,
                    // even when a stock was found.
                    dgvProduit.Rows[idx].Cells[0].Value = null;
                    dgvProduit.Rows[idx].Cells[1].Value = null;
                    dgvProduit.Rows[idx].Cells[5].Value = reqDtl.Description;

                    // The unit cell is replaced by a combo bound to the sorted units: the Id is
                    // stored and the Code is shown. The line's unit id is preselected when it has
                    // one.
                    DataGridViewComboBoxCell dgvCombo = new DataGridViewComboBoxCell();
                    dgvCombo.ValueMember = "Id";
                    dgvCombo.DisplayMember = "Code";
                    dgvCombo.DataSource = lstMesures;
                    dgvProduit.Rows[idx].Cells[6] = dgvCombo;

                    if (reqDtl.IdUniteMesure != null) dgvProduit.Rows[idx].Cells[6].Value = reqDtl.IdUniteMesure.Value;
                }

                // The saved detail id goes in cell 2, so rows that come from the database can be
                // told apart from new rows, which hold 0.
                dgvProduit.Rows[idx].Cells[2].Value = reqDtl.IdRequisitionDetail;
                dgvProduit.Rows[idx].Cells[7].Value = Methodes.DecimalToString(reqDtl.Quantite);
                dgvProduit.Rows[idx].Cells[8].Value = reqDtl.Cout.ToString("C");
                // Line total = quantity × cost, rounded to cents with midpoint away from zero.
                // Example: 3 × 2.675 = 8.025, which becomes 8.03, shown as currency.
                dgvProduit.Rows[idx].Cells[9].Value = Math.Round(Convert.ToDecimal(reqDtl.Quantite) * reqDtl.Cout, 2, MidpointRounding.AwayFromZero).ToString("C");
                dgvProduit.Rows[idx].Cells[10].Value = reqDtl.Succursale;
                dgvProduit.Rows[idx].Cells[11].Value = reqDtl.Deduit;
                // Lines already deducted have their quantity and deduct cells locked and shaded,
                // along with the product cell.
                if (reqDtl.Deduit == true)
                {
                    dgvProduit.Rows[idx].Cells[7].ReadOnly = true;
                    dgvProduit.Rows[idx].Cells[11].ReadOnly = true;
                    dgvProduit.Rows[idx].Cells[3].Style.BackColor = SystemColors.ControlLight;
                    dgvProduit.Rows[idx].Cells[7].Style.BackColor = SystemColors.ControlLight;
                    dgvProduit.Rows[idx].Cells[11].Style.BackColor = SystemColors.ControlLight;
                }

            }
            // The grid interaction setup runs after all rows exist, and no row is left selected.
            InteractionTblProduit();
            dgvProduit.ClearSelection();
        }

        /// <summary>
        /// Remplit la grille des requisitions d'apres la valeur de la transaction passee en parametre
        /// </summary>
        /// <param name="dtlTransac"></param>
        private void AfficherProduit(Transaction.Detail dtlTransac)
        {
            // Appends one row without clearing the grid, so it adds to whatever rows are already
            // there.
            int idx = dgvProduit.Rows.Add();
            Stock? stockDB = null;
            Produit? prodDB = null;
            // A stock id takes priority: the product is found through the stock. Otherwise a
            // product id gives the product and the last stock recorded for it.
            if (dtlTransac.IdStock.HasValue)
            {
                stockDB = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value);
                prodDB = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stockDB.idProduit);
            }
            else if (dtlTransac.IdProduit.HasValue)
            {
                prodDB = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                stockDB = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(dtlTransac.IdProduit.Value);
            }

            // prodDB and stockDB stay null when the detail has neither a stock nor a product id,
            // and the product cells are then left empty.
            dgvProduit.Rows[idx].Cells[0].Value = prodDB?.id;
            dgvProduit.Rows[idx].Cells[1].Value = stockDB?.id;
            dgvProduit.Rows[idx].Cells[2].Value = 0; //req detail ID.  0 est lq valeur quand sera ajoute a la BD
            dgvProduit.Rows[idx].Cells[3].Value = prodDB?.numero;

            // As in the other overload, the stock number is shown only when above 1; a null stock
            // leaves the cell empty.
            if (stockDB?.numero > 1) dgvProduit.Rows[idx].Cells[4].Value = stockDB.numero;//Range la synchronisation reparation SURFA-102

            if (Langue.IsAnglais()) dgvProduit.Rows[idx].Cells[5].Value = prodDB?.descriptionAn;
            else dgvProduit.Rows[idx].Cells[5].Value = prodDB?.descriptionFr;

            // The unit code is looked up only when a product was found.
            Mesure? msrDB = prodDB != null ? Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(prodDB.uniteMesure) : null;
            dgvProduit.Rows[idx].Cells[6].Value = msrDB?.Code;
            // Quantity and line total depend on the notification type, and notif must not be null
            // here. For any other type, cells 7 and 9 stay empty.
            if (notif.typeNotification == Notification.TypeNotification.groupeRetourMarchandise)
            {
                // Sold quantity is taken as an absolute value, so -2 sold gives 2. The total is
                // written as plain "F" text, e.g. 2 × 4.50 = "9.00", and a missing cost counts as
                // 0.
                dgvProduit.Rows[idx].Cells[7].Value = Methodes.DecimalToString(Math.Abs((decimal)dtlTransac.QteVendue!));
                dgvProduit.Rows[idx].Cells[9].Value = Math.Round(Math.Abs((decimal)dtlTransac.QteVendue!) * (dtlTransac.Cout.HasValue ? dtlTransac.Cout.Value : 0), 2, MidpointRounding.AwayFromZero).ToString("F");
            }
            else if (notif.typeNotification == Notification.TypeNotification.qteModifieApresCommande)
            {
                // Uses the modified value carried by the notification, converted to decimal and
                // made positive, times the cost.
                dgvProduit.Rows[idx].Cells[7].Value = Methodes.DecimalToString(Math.Abs(Convert.ToDecimal(notif.ValeurModifie)));
                dgvProduit.Rows[idx].Cells[9].Value = Math.Round(Math.Abs(Convert.ToDecimal(notif.ValeurModifie)) * (dtlTransac.Cout.HasValue ? dtlTransac.Cout.Value : 0), 2, MidpointRounding.AwayFromZero).ToString("F");
            }
            else if (notif.typeNotification == Notification.TypeNotification.RetourSansCrediter)
            {
                // Uses the quantity of the linked return record as stored, with no absolute value.
                // Its total is written as currency text.
                Transaction.Retour ret = Singleton.GetInstance.GetDatabase.GetRetour.GetRetour(notif.IdTransactionRetour);
                dgvProduit.Rows[idx].Cells[7].Value = Methodes.DecimalToString(ret.Quantite);
                dgvProduit.Rows[idx].Cells[9].Value = Math.Round(ret.Quantite * (dtlTransac.Cout.HasValue ? dtlTransac.Cout.Value : 0), 2, MidpointRounding.AwayFromZero).ToString("C");
            }

            // Unit cost as currency; 0 when the detail has no cost.
            dgvProduit.Rows[idx].Cells[8].Value = (dtlTransac.Cout.HasValue ? dtlTransac.Cout.Value : 0).ToString("C");
            // The branch comes from the notification, and a new line starts as not deducted.
            dgvProduit.Rows[idx].Cells[10].Value = notif.IdSuccursale;
            dgvProduit.Rows[idx].Cells[11].Value = false;

            // Reapplies the grid interaction setup for the new row and leaves no row selected.
            InteractionTblProduit();
            dgvProduit.ClearSelection();
        }

        #endregion Fonctions
    }
}
