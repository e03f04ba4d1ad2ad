/*
 * Windows Forms ribbon screen for entering, loading and clearing a supplier invoice, whose kind
 * (for example credit or inscription) is kept in typeFacture. Each constructor builds the designer
 * controls, applies the English texts when needed, then calls Chargement. Chargement fills the
 * combo boxes, attaches the event handlers, and either loads a stored invoice or shows a blank
 * interface. Amount boxes are checked on Validating and rewritten as currency before
 * CalculerTotaux runs, and any watched edit sets isModify and enables Save. ViderEcran resets the
 * form for the next entry and can keep the supplier-level fields when subsequent entry is toggled
 * on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks.Printing.Compatibility.VB6;
using System.Drawing;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Entites = RENSATIX.Entites;
using RENSATIX.Entites;  
using RENSATIX.CustomCtrl;using RENSATIX.Flickering;using ControlesRensatix;namespace RENSATIX.Comptabilite{
	public partial class frmFactureFournisseur : QRibbonForm
	{
		/// <summary>
		/// Invoice currently shown on the form; ViderEcran sets it back to null.
		/// </summary>
		private Fournisseur.FactureFournisseur factureEnCours = null;
		/// <summary>
		/// Detail lines of the current invoice; ViderEcran drops this list, together with the two
		/// other detail lists and the GL list, when it clears a whole invoice.
		/// </summary>
		private List<Fournisseur.FactureFournisseur.Detail> lstDetails = null;
		private List<Fournisseur.FactureFournisseur.Detail> lstInstallationDetaille = null;
		/// <summary>
		/// GL line being edited; ViderEcran sets it back to null.
		/// </summary>
		private Fournisseur.FactureFournisseur.GL detailEnCours = null;
		private List<Fournisseur.FactureFournisseur.GL> lstDetailsGL = null;
		/// <summary>
		/// Default currency id from the accounting settings, read once in Chargement.
		/// </summary>
		private int idDeviseDeLaSociete;
		
		/// <summary>
		/// Set to true by TextChangedEvent, and set back to false at the end of Chargement and
		/// ViderEcran so that values written by code do not count as user edits.
		/// </summary>
		private bool isModify = false;
		/// <summary>
		/// Underlined and strikeout fonts, both created in Chargement.
		/// </summary>
		private Font detailedFont = null;
		private Font strikeFont = null;
		/// <summary>
		/// Kind of invoice being entered: given to the first constructor, read from the stored
		/// invoice when the form is opened by id.
		/// </summary>
		private Fournisseur.FactureFournisseur.Type typeFacture;
		private ShopifySync.Poco.GraphQL.Transaction paiement_shopify = null;

		private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
		private Qios.DevSuite.Components.QToolBar qToolBar3;
		private Qios.DevSuite.Components.QToolItem qitmPremier;
		private Qios.DevSuite.Components.QToolItem qitmPrecedent;
		private Qios.DevSuite.Components.QToolItem qitmSuivant;
		private Qios.DevSuite.Components.QToolItem qitmDernier;
		private Qios.DevSuite.Components.QToolBar qToolBar2;
		private Qios.DevSuite.Components.QToolItem qitmSupprimer;
		private Qios.DevSuite.Components.QToolItem qitmRenverser;
		private Qios.DevSuite.Components.QToolBar qToolBar1;
		private Qios.DevSuite.Components.QToolItem qitmQuitter;
		private Qios.DevSuite.Components.QToolItem qitmViderEcran;
		private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFournisseur;
		private System.Windows.Forms.Button btnRechercherFournisseur;
		private System.Windows.Forms.Button btnRechercherEcriture;
		private System.Windows.Forms.TextBox txtFacture;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnRechercherPayeA;
		private System.Windows.Forms.TextBox txtPayeA;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblPayeA;
		private System.Windows.Forms.Label lblFournisseur;
		private ControlesRensatix.ChoixDate dtpDate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private Qios.DevSuite.Components.QButton btnTauxActuel;
		private System.Windows.Forms.Label lblExplicatifTauxChange;
		private System.Windows.Forms.TextBox txtTauxChange;
		private System.Windows.Forms.Label lblTauxChange;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label lblTaxe2;
		private System.Windows.Forms.TextBox txtTotal;
		private System.Windows.Forms.TextBox txtTaxe2;
		private System.Windows.Forms.TextBox txtTaxe1;
		private System.Windows.Forms.Label lblTaxe1;
		private System.Windows.Forms.TextBox txtSousTotal;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label lblEscompte;
		private System.Windows.Forms.TextBox txtEscompte;
		private System.Windows.Forms.TextBox txtTransport;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblTermePaiement;
		private System.Windows.Forms.ComboBox cmbTermePaiement;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cmbGroupeTaxe;
		private System.Windows.Forms.RichTextBox txtCommentaire;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button btnRechercherReception;
		private System.Windows.Forms.TextBox txtCommande;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Button btnRechercherClient;
		private System.Windows.Forms.TextBox txtClient;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button btnRechercherTransaction;
		private System.Windows.Forms.TextBox txtTransaction;
		private System.Windows.Forms.Label label22;
		private RENSATIX.CustomCtrl.CustomDataGridView dgvDetail;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtCompteAchat;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button btnRechercherCompteAchat;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ImageList imgColumnHeader;
		private Qios.DevSuite.Components.QToolBar qToolBar4;
		private Qios.DevSuite.Components.QToolItem qitmParametres;
		private System.Windows.Forms.Label lblClient;
		private System.Windows.Forms.Label lblNumero;
		private Qios.DevSuite.Components.QToolBar qToolBar5;
		private Qios.DevSuite.Components.QToolItem qitmImprimer;
		private System.Windows.Forms.Button btnRechercherBonRetour;
		private System.Windows.Forms.TextBox txtBonRetour;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button btnRechercherAppelService;
		private System.Windows.Forms.TextBox txtAppelService;
		private System.Windows.Forms.Label label26;
		private Qios.DevSuite.Components.QToolItem qitmChangerCode;
		private RENSATIX.Flickering.CustomPanel pnlDetail;
		private RENSATIX.Flickering.CustomPanel pnlEntete;
		private System.Windows.Forms.Button btnRechercherCompteGL;
		private System.Windows.Forms.TextBox txtCompteGL;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox txtDebit;
		private System.Windows.Forms.Label lblDebit;
		private System.Windows.Forms.Label txtDescription;
		private System.Windows.Forms.TextBox txtCredit;
		private System.Windows.Forms.Label lblCredit;
		private System.Windows.Forms.Button btnAjouterLigne;
		private System.Windows.Forms.Button btnReinitialiserLigne;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txtFraisRetour;
		private System.Windows.Forms.Label lblMsgFraisRetour;
		private System.Windows.Forms.CheckBox chkRetenir;
		private Qios.DevSuite.Components.QButton btnExtraireTaxe;
		private System.Windows.Forms.DataGridViewImageColumn ColExclure;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCoutUnitaire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCoutCorrige;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalCorrige;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColPaye;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColSolde;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColAPayer;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCompte;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionCompteGL;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDebit;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCredit;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseDefaut;
		private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
		private Qios.DevSuite.Components.QToolItem qitmSaisieSubsequente;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cmbDevise;
		private System.Windows.Forms.ComboBox cmbSuccursale;
		private System.Windows.Forms.Label label29;
		private RENSATIX.Flickering.CustomPanel pnlDetailInscription;
		private System.Windows.Forms.TextBox txtRetenue;
		private System.Windows.Forms.CheckBox chkAppliquerRetenue;
		private Qios.DevSuite.Components.QMenuItem qitmEnregistrerEtDepense;
		private System.ComponentModel.IContainer components = null;

		#region Constructeurs
		/// <summary>
		/// Opens a blank form for the given invoice kind. typeFacture is assigned before Chargement
		/// because Chargement passes it to AfficherInterface. For an inscription,
		/// ColumnVisibleState runs afterwards to show only the GL account detail section.
		/// </summary>
		public frmFactureFournisseur(Fournisseur.FactureFournisseur.Type type)
		{
			InitializeComponent();
            dgvDetail.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
			typeFacture = type;
			this.ChargerTraduction();
			this.Chargement();
            //si on débute un formulaire de facture en mode inscription, on "ouvre" le portion permettant l'ajout de détail de compte GL seulement
            if (typeFacture == Fournisseur.FactureFournisseur.Type.inscription)
            { this.ColumnVisibleState(null, false, type); }
		}

		/// <summary>
		/// Opens an existing invoice. typeFacture is not set here: Chargement copies it from the
		/// stored invoice before the invoice is displayed.
		/// </summary>
		public frmFactureFournisseur(int idFacture)
		{
			InitializeComponent();
            dgvDetail.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
			this.ChargerTraduction();
			this.Chargement(idFacture);
		}
		#endregion
		#region Événements

		/// <summary>
		/// Only the English branch changes captions and column headers. In French the designer
		/// texts stay as they are, and only the tooltip of the subsequent-entry button is set.
		/// </summary>
		private void ChargerTraduction()
		{
			if (Langue.IsAnglais()) {
				this.Text = "Supplier Invoices";
				this.qitmQuitter.Title = "Close";
				this.qitmViderEcran.Title = "Empty screen";
				this.qitmEnregistrer.Title = "Save";
				this.qitmSupprimer.Title = "Delete";
				this.qitmRenverser.Title = "Entry reversal";
				this.qitmImprimer.Title = "Print";
                this.qitmParametres.Title = "Settings";
                this.label20.Text = "Purchase order";
                this.label22.Text = "Reference";
				this.label21.Text = "Customer";
                this.label2.Text = "Invoice";
                this.label1.Text = "Supplier";
                this.label3.Text = "Paid to";
				this.label9.Text = "Payment term";
				this.label16.Text = "Comment";
				this.label10.Text = "Tax group";
				this.label17.Text = "Purchase account";
                this.lblTauxChange.Text = "Exchange rate";
                this.btnTauxActuel.Text = "Actual rate";
                this.label15.Text = "Subtotal";
                this.lblEscompte.Text = "Discount";
                this.ColReference.HeaderText = "Reference";
                this.ColProduit.HeaderText = "Product";
				this.ColQte.HeaderText = "Quantity";
                this.ColCoutUnitaire.HeaderText = "Unit cost";
				this.ColCoutCorrige.HeaderText = "Corrected cost";
                this.ColTotal.HeaderText = "Total cost";
				this.ColTotalCorrige.HeaderText = "Total corrected";
				this.ColPaye.HeaderText = "Amt billed";
                this.ColSolde.HeaderText = "Balance";
				this.ColAPayer.HeaderText = "Current Amt";
                this.label19.Text = "Merchandise return";
                this.label26.Text = "Service call";
                this.qitmChangerCode.Title = "Change invoice number";
                this.label27.Text = "Account";
                this.ColCompte.HeaderText = "Account";
                this.label28.Text = "Return fees";
                this.lblMsgFraisRetour.Text = "To use the \"Return fees\" field, you must associate a general ledger account. To do this, please enter the appropriate account in your system settings -> Accounting tab -> Payable tab.";
                this.chkRetenir.Text = "Withhold";
                this.btnExtraireTaxe.Text = "Extract taxes";
               this.qitmSaisieSubsequente.Title = "Same supplier inv.";
               this.qitmSaisieSubsequente.ToolTip = "Enter of subsequent invoices of the same supplier. After an invoice is saved, the following fields are not empty : Supplier, Paid To, Payment Term, Comment, Date, Payable, Tax Group, Purchase Account.";
                this.label29.Text = "Branch";
                this.chkAppliquerRetenue.Text = "Apply a contractual holdback (%)";
                // The doubled ampersand shows a literal "&" in the caption instead of marking a
                // mnemonic key.
                this.qitmEnregistrerEtDepense.Title = "Save && Post an expense";
            } else {
                this.qitmSaisieSubsequente.ToolTip = "Saisie de factures subséquentes du même fournisseur. Après l'enregistrement d'une facture, les champs suivants ne se vident pas : Fournisseur, Payé à, Terme de paiement, Commentaire, Date, Payable, Groupe de taxe, Compte d'achat.";

            }

		}
		
		
/// <summary>
/// Order matters here: combos and handlers are set up first, then the invoice or blank interface is
/// shown, then the modified flag is cleared. The TextChanged handlers are already attached while
/// the invoice loads, so the final reset stops loaded values from enabling Save. With idFacture 0
/// (the default) nothing is read from the database for an invoice.
/// </summary>
private void Chargement(int idFacture = 0)
		{
			// Registers the listed controls with EvenementControle, in this order.
			EvenementControle evenement = new EvenementControle(this);
			evenement.ActiverEntree(this.txtFacture, this.txtFournisseur, this.txtPayeA, this.cmbTermePaiement,this.txtCommentaire, this.dtpDate.txtDate, this.cmbDevise, this.cmbGroupeTaxe, this.txtTauxChange,this.txtSousTotal, this.txtTransport, 
			                        this.txtEscompte, this.txtTaxe1, this.txtTaxe2, this.txtCommande, this.txtClient, this.txtTransaction, this.txtCompteAchat, this.txtBonRetour, this.txtAppelService,this.txtCompteGL, this.txtDescription, this.txtDebit, this.txtCredit, this.txtFraisRetour, this.cmbSuccursale, this.txtRetenue);
		    detailedFont = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
			strikeFont = new Font("Microsoft Sans Serif", 9, FontStyle.Strikeout);
            // A new invoice starts on today's date. The DateValide handler is attached only after
            // this first assignment.
            dtpDate.Date = DateTime.Now;
			dtpDate.DateValide += dtpDate_DateValide;
			
			if (Langue.IsAnglais())
			{
				this.toolTip1.SetToolTip(this.label22, "Reference of a purchase agreement, invoice or service provider work order");
				this.ColPaye.ToolTipText = "Amount billed by the service provider";
				this.ColAPayer.ToolTipText = "Current invoice amount";
				this.toolTip1.SetToolTip(this.chkRetenir, "If checked, this outstanding invoice / credit will be identified when entering a payment");
                this.ColExclure.ToolTipText = "Exclude from payable and cost locked in the transaction";
			}
			else
			{
				this.toolTip1.SetToolTip(this.label22, "Référence d'un bon de vente, facture ou bon de commande fournisseur de service");
				this.ColPaye.ToolTipText = "Montant facturé par le fournisseur de service";
				this.ColAPayer.ToolTipText = "Montant de la facture en cours";
				this.toolTip1.SetToolTip(this.chkRetenir, "Si cochée, cette facture / crédit en suspens sera identifiée lors de la saisie du paiement");
                this.ColExclure.ToolTipText = "Exclure du payable et coût gelé dans la transaction";
            }
			//Comptes d'achat par défaut
			RENSATIX.Entites.Parametre.Comptabilite compta = new RENSATIX.Entites.Parametre.Comptabilite();
			// Kept for later currency comparisons. The currency combo below builds its own
			// settings object for the same default.
			idDeviseDeLaSociete = compta.IdDeviseDefaut;
			
			//Termes de paiement
			List<TermePaiement> liste = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();
			// Blank term with id 0 at index 0, so that ViderEcran can clear the term by selecting
			// index 0.
			liste.Insert(0, new TermePaiement(0, string.Empty, string.Empty, string.Empty, TermePaiement.TypeDeTerme.payableSurLivraison, null, null , null, null, null, null, null, null));
			
			cmbTermePaiement.ValueMember = "IdTermePaiement";
			cmbTermePaiement.DisplayMember = "ComboBoxDisplayMember";
			cmbTermePaiement.DataSource = liste;
			
			//Devises
			List<Devise> lst_devises = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
			cmbDevise.DisplayMember = "ComboBoxDisplayMember";
			cmbDevise.ValueMember = "IdDevise";
			cmbDevise.DataSource = lst_devises;
			cmbDevise.SelectedValue = new RENSATIX.Entites.Parametre.Comptabilite().IdDeviseDefaut;
			// The currency label and combo are shown only when at least one active currency
			// exists.
			if(lst_devises.Count > 0) {
				label13.Visible = true;
				cmbDevise.Visible = true;
			}
			
			//Groupes de taxes
			List<Taxe.Groupe> liste2 = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(true);
			// Blank tax group with id 0 at the head of the list, so that "no group" can be chosen.
			liste2.Insert(0, new Taxe.Groupe(0, string.Empty, string.Empty, string.Empty, true, 0, null));
			
			cmbGroupeTaxe.ValueMember = "IdGroupe";
			cmbGroupeTaxe.DisplayMember = "ComboBoxDisplayMember";
			cmbGroupeTaxe.DataSource = liste2;
			
			// Succursales
			cmbSuccursale.ValueMember = "numero";
			cmbSuccursale.DisplayMember = "nom";
			// Only branches with statut true that are not warehouses are offered. The combo and
			// its label are shown only when more than one such branch exists; with exactly one,
			// that branch stays selected but hidden.
			cmbSuccursale.DataSource = Singleton.GetInstance.LstSuccursales.FindAll(delegate(RENSATIX.Entites.Succursale s) { return s.statut && ! s.EstEntrepot; });
			if (Singleton.GetInstance.LstSuccursales.Count(delegate(RENSATIX.Entites.Succursale s) { return s.statut && ! s.EstEntrepot; }) > 1) {
				label29.Visible = true; cmbSuccursale.Visible = true;
			}

			//Débit, crédit
			txtDebit.Enter += MethodesComptabilite.DebitCreditEnter;
			txtCredit.Enter += MethodesComptabilite.DebitCreditEnter;
			txtDebit.Leave += MethodesComptabilite.DebitCreditLeave;
			txtCredit.Leave += MethodesComptabilite.DebitCreditLeave;
			
			// Subtotal, transport, return fees and discount go through the cross-check in
			// Total_Validating; the two tax boxes use the simpler Taxe_Validating.
			txtSousTotal.Validating += this.Total_Validating;
			txtTransport.Validating += this.Total_Validating;
            txtFraisRetour.Validating += this.Total_Validating;
			txtEscompte.Validating += this.Total_Validating;
			txtTaxe1.Validating += this.Taxe_Validating;
			txtTaxe2.Validating += this.Taxe_Validating;
			
			//Evenements permettant d'activer le bouton sauver
			txtPayeA.TextChanged += this.TextChangedEvent;
			txtCommentaire.TextChanged += this.TextChangedEvent;
			txtCompteAchat.TextChanged += this.TextChangedEvent;
			txtTauxChange.TextChanged += this.TextChangedEvent;
			txtSousTotal.TextChanged += this.TextChangedEvent;
			txtTransport.TextChanged += this.TextChangedEvent;
            txtFraisRetour.TextChanged += this.TextChangedEvent;
			txtEscompte.TextChanged += this.TextChangedEvent;
			txtTaxe1.TextChanged += this.TextChangedEvent;
			txtTaxe2.TextChanged += this.TextChangedEvent;
			this.chkAppliquerRetenue.CheckedChanged += this.TextChangedEvent;
			this.txtRetenue.TextChanged += this.TextChangedEvent;
			
			cmbTermePaiement.SelectedIndexChanged += this.cmbTermePaiement_SelectedIndexChanged;
			cmbSuccursale.SelectedIndexChanged += this.cmbSuccursale_SelectedIndexChanged;
			
			// Loads the stored invoice and its supplier, takes the invoice kind from the record,
			// and fills the supplier and invoice numbers before AfficherFacture displays the rest.
			if (idFacture > 0) {
				Fournisseur.FactureFournisseur f = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(idFacture);
				Fournisseur fou = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(f.IdFournisseur);
				
				typeFacture = f.TypeFacture;
				txtFournisseur.Text = fou.Numero;
				lblFournisseur.Text = fou.Nom;
				txtFacture.Text = f.Numero;
				
				this.isModify = false;
				this.AfficherFacture();
			} else
			AfficherInterface(typeFacture, 0.00m);
			// Runs in both branches, after all loading, so Save starts disabled.
			this.isModify = false;
			qitmEnregistrer.Enabled = false;
		}
		
		/// <summary>
		/// Changes two tab cycles. Tab from the second tax box wraps back to the invoice number,
		/// and Tab from the customer box goes to the purchase order box; Shift+Tab does the
		/// reverse. Returning true marks the key as handled, and every other focus falls through to
		/// the normal tab order.
		/// </summary>
		protected override bool ProcessTabKey(bool forward)
		{
			if (forward)
			{
				if (txtTaxe2.Focused)
				{
					txtFacture.Focus();
					return true;
				}
				if (txtClient.Focused)
				{
					txtCommande.Focus();
					return true;
				}
			}
			else
			{
				if (txtFacture.Focused)
				{
					txtTaxe2.Focus();
					return true;
				}
				if (txtCommande.Focused)
				{
					txtClient.Focus();
					return true;
				}
			}
			return base.ProcessTabKey(forward);
		}
		
		#region Totaux
		/// <summary>
		/// Runs only when the user changed the box, and clears Modified at once so the same edit is
		/// not checked twice. A negative entry, or any entry while ValidationFactureEtFournisseur
		/// fails, becomes 0. The cross-check then reads all four boxes from their current text, so
		/// the sender counts with what was typed, because the corrected value is only written back
		/// afterwards.
		/// </summary>
		private void Total_Validating(object sender, System.EventArgs e)
		{
			TextBox ctrl = sender as TextBox;
			if (!ctrl.Modified) return;
			ctrl.Modified = false;
			decimal value = Methodes.champDecimal(ctrl.Text.Trim());
			if (value < 0) value = 0;
			
			if (!ValidationFactureEtFournisseur()) value = 0;
			
			decimal cr = Methodes.champDecimal(this.txtSousTotal.Text.Trim());
			decimal dr = Methodes.champDecimal(this.txtTransport.Text.Trim());
            decimal rf = Methodes.champDecimal(this.txtFraisRetour.Text.Trim());
            decimal er = Methodes.champDecimal(this.txtEscompte.Text.Trim());
            // Return fees plus discount may not exceed subtotal plus transport. Example: subtotal
            // 100, transport 10, fees 0, discount 120 gives 120 > 110, so a warning appears. The
            // message wording depends on whether the invoice is a credit.
            if(rf + er > cr + dr) {
                string msg;
                if(typeFacture == Fournisseur.FactureFournisseur.Type.credit) {
                    if (Langue.IsAnglais())
                        msg = "The total of your return costs + your discount cannot be greater than the subtotal + credited transport";
                    else
                        msg = "Le total de votre frais de retour + votre escompte ne peut pas être supérieur au sous-total + le transport crédité";
                }else{
                    if (Langue.IsAnglais())
                        msg = "Your discount cannot be greater than the subtotal + the transport invoiced";
                    else
                        msg = "Votre escompte ne peut pas être supérieur au sous-total + le transport facturé";
                }
				MessageBox.Show(msg, "Attention");
				// Only the discount or return-fee box is forced to 0. If the subtotal or transport
				// is the box being edited, the warning still shows but the new value is kept.
				if (ctrl == txtEscompte || ctrl == this.txtFraisRetour) value = 0;
			}
			// "C" writes the value in the current culture's currency format; CalculerTotaux(true)
			// then recomputes the totals.
			ctrl.Text = value.ToString("C");
			
			CalculerTotaux(true);
		}
		
		/// <summary>
		/// Same clamping and supplier/invoice check as Total_Validating, without the discount
		/// cross-check. Modified is cleared after the text is rewritten, and totals are then
		/// recomputed with CalculerTotaux(false).
		/// </summary>
		private void Taxe_Validating(object sender, System.EventArgs e)
		{
			TextBox ctrl = sender as TextBox;
			if (!ctrl.Modified) return;
			decimal value = Methodes.champDecimal(ctrl.Text.Trim());
			if (value < 0) value = 0;
			
			if (!ValidationFactureEtFournisseur()) value = 0;
			ctrl.Text = value.ToString("C");
			ctrl.Modified = false;
			CalculerTotaux(false);
		}
		#endregion Totaux
		
		/// <summary>
		/// Shared by text boxes, combos and the holdback checkbox; sender must be a Control. Resets
		/// the background to the standard window colour, marks the form as modified and enables
		/// Save.
		/// </summary>
		private void TextChangedEvent(object sender, System.EventArgs e)
		{
			(sender as Control).BackColor = SystemColors.Window;
			this.isModify = true;
			this.qitmEnregistrer.Enabled =  true;
		}
		
		/// <summary>
		/// With hasDiscount, the discount label is drawn like a link (underlined, hot-track colour,
		/// hand cursor). When a rate is given, the tooltip shows it as a percentage: 0.02 is shown
		/// as 2.00 % in the culture's format. If hasDiscount is true and discount is null, the
		/// previous tooltip stays. Without a discount, the plain look returns and the tooltip is
		/// emptied. Each call creates a new Font.
		/// </summary>
		private void DiscountLabelState(bool hasDiscount, decimal? discount = null)
		{
			if (hasDiscount)
			{
				this.lblEscompte.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
				this.lblEscompte.ForeColor = SystemColors.HotTrack;
				this.lblEscompte.Cursor = Cursors.Hand;
				if (discount != null)
					this.toolTip1.SetToolTip(this.lblEscompte, Langue.IsAnglais()
					                         ? string.Format("Apply discount : {0:P2}", discount.Value)
					                         : string.Format("Appliquer escompte : {0:P2}", discount.Value));
			}
			else
			{
				this.lblEscompte.Font = new Font("Microsoft Sans Serif", 9);
				this.lblEscompte.ForeColor = SystemColors.ControlText;
				this.lblEscompte.Cursor = Cursors.Default;
				this.toolTip1.SetToolTip(this.lblEscompte, string.Empty);
			}
		}

		/// <summary>
		/// Resets the form on one open MySQL connection, which is used for the settings and for the
		/// payable lookup. Amounts, exchange rate and holdback are always cleared, and the three
		/// reference fields get the values passed in. With nouvelleFacture true, the invoice
		/// number, supplier data and detail grid are kept. With it false, they are cleared, and the
		/// supplier-level fields are cleared as well unless subsequent entry is checked.
		/// </summary>
		private void ViderEcran(string noCommande, string transac, string client, bool nouvelleFacture, bool ajouterComptePayable = true)
		{
			using(Connexion connex = new Connexion(true)) {
				connex.MySqlCommande.Connection.Open();
				//Comptes d'achat par défaut
				Entites.Parametre.Comptabilite compta = new Entites.Parametre.Comptabilite(connex.MySqlCommande);
				
				txtCommande.Text = noCommande;
				txtTransaction.Text = transac;
				txtClient.Text = client;

				txtTauxChange.ResetText();
				lblExplicatifTauxChange.ResetText();
				
				txtSousTotal.ResetText();
				txtTransport.ResetText();
                txtFraisRetour.ResetText();
				txtEscompte.ResetText();
				txtTaxe1.ResetText();
				txtTaxe2.ResetText();
				txtTotal.ResetText();
                chkAppliquerRetenue.Checked = false;
				
				DiscountLabelState(false);
				
                if (!nouvelleFacture)
				{
					// Inscriptions stay in their GL detail layout, so only the other kinds switch
					// the detail mode off.
					if (typeFacture !=  Fournisseur.FactureFournisseur.Type.inscription) BasculerModeDetail(false);
					
					txtFacture.ResetText();
					lblClient.ResetText();
                    txtBonRetour.ResetText();
                    txtAppelService.ResetText();
                    dgvDetail.Rows.Clear();
					// Nulling these lists, along with clearing the grid, leaves nothing from the
					// previous invoice to be saved again.
					lstDetails = null;
					lstDetailsGL = null;
					lstInstallationDetaille = null;
					
					lblNumero.ResetText();
                    lblNumero.Tag = null;
					chkRetenir.Checked = false;

                    // When subsequent entry is checked, supplier, date, paid-to, payment term,
                    // comment, currency and purchase account are all kept for the next invoice of
                    // the same supplier.
                    if (!qitmSaisieSubsequente.Checked) {
                        txtFournisseur.ResetText();
                        dtpDate.Date = DateTime.Now;
                        lblFournisseur.ResetText();
                        txtPayeA.ResetText(); //this field is part of the subsequent button feature
                        cmbTermePaiement.SelectedIndex = 0;
                        txtCommentaire.ResetText(); //this field is part of the subsequent button feature
                        lblPayeA.ResetText();
                        cmbDevise.SelectedValue = compta.IdDeviseDefaut;
                        txtCompteAchat.ResetText();
                    }
				}

				// Calls the click handler directly with null arguments to reset the GL line entry
				// fields.
				btnReinitialiserLigne_Click(null, null);

				// Fields are unlocked again and the current invoice and GL line are forgotten, so
				// the next save is treated as a new entry.
				EnableStateField(true);
				factureEnCours = null;
				detailEnCours = null;

				// For an inscription whose paid-to number is still filled in (kept by subsequent
				// entry or by nouvelleFacture), that supplier's payable account is added back
				// through AjouterComptePayable. If no supplier matches the number, nothing is
				// added.
				if (ajouterComptePayable && typeFacture == Fournisseur.FactureFournisseur.Type.inscription && !string.IsNullOrWhiteSpace(txtPayeA.Text)) {
					Fournisseur fou = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(connex.MySqlCommande, txtPayeA.Text.Trim());
					if (fou != null) {
						Payable payable = Singleton.GetInstance.GetDatabase2.GetPayable.GetPayableParId(connex.MySqlCommande, fou.IdPayable);
						this.AjouterComptePayable(payable);
					}
				}

				// Clearing the fields above raised TextChangedEvent, so the modified flag and Save
				// are reset here, and the actions that need a saved invoice are disabled.
				this.isModify = false;
				qitmEnregistrer.Enabled = false;
				qitmSupprimer.Enabled = false;
				qitmRenverser.Enabled = false;
				qitmChangerCode.Enabled = false;

				// The connection is closed explicitly before the using block also disposes it.
				connex.MySqlCommande.Connection.Close();

			}
		}
#endregion Methods
	}
}
