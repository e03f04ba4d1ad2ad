using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;
using System.Security.Cryptography;
using MySqlConnector;
using DevExpress.XtraEditors;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Transaction.MultiTransaction;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX.Comptabilite
{
	public partial class frmMultiTransaction : QRibbonForm
	{		
		#region " Variables et propriétés "

		private List<VMRechercheDetailTransac> details;		
		private List<ProjetContracteur> projets;
		private List<RENSATIX.Entites.Transaction.Paiement> paiements;		

		private bool isModified;
		private ModeTransaction modeTransaction;

		#endregion " Variables et propriétés "

		#region " Contrôles "

#if false // déjà déclaré dans frmMultiTransaction.Designer.cs
		private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
		private Qios.DevSuite.Components.QToolBar qToolBar5;
		private Qios.DevSuite.Components.QToolItem qitmImprimer;
		private Qios.DevSuite.Components.QToolItem qitmCourriel;
		private Qios.DevSuite.Components.QToolBar qToolBar2;
		private Qios.DevSuite.Components.QToolItem qitmSupprimer;
		private Qios.DevSuite.Components.QToolItem qitmRenverser;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtReference;
		private System.Windows.Forms.Button btnRechercherTransaction;
		private System.Windows.Forms.Label lblNomClient;
		private System.Windows.Forms.Button btnCreerModifierClient;
		private System.Windows.Forms.Button btnRechercherClient;
		public System.Windows.Forms.TextBox txtClient;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private ControlesRensatix.ChoixDate dtpDateFacture;
		private System.Windows.Forms.Label lblExpediaA;
		private System.Windows.Forms.TextBox txtExpedieA3;
		private System.Windows.Forms.TextBox txtExpedieA2;
		private System.Windows.Forms.TextBox txtExpedieA1;
		private System.Windows.Forms.TextBox txtCommandeClient;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button btnRechercherProjet;
		private System.Windows.Forms.TextBox txtProjet;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RichTextBox txtCommentaireInterne;
		private System.Windows.Forms.ComboBox lblModalitePaiement;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.ComboBox lblGroupeTaxe;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.ComboBox cmbsuccursale;
		private System.Windows.Forms.Label label5;
		private RENSATIX.CustomCtrl.CustomDataGridView dgvProduits;
		private Qios.DevSuite.Components.QToolBar qToolBar3;
		private Qios.DevSuite.Components.QToolItem qToolItem4;
		private Qios.DevSuite.Components.QToolItem qitmModeFactParQte;
		private Qios.DevSuite.Components.QToolItem qitmModeFactParPrc;
		private Qios.DevSuite.Components.QToolItem qToolItem3;
		private Qios.DevSuite.Components.QToolItem qitmFacturer;
		private Qios.DevSuite.Components.QToolItem qToolItem7;
		private Qios.DevSuite.Components.QToolBar qToolBar4;
		private Qios.DevSuite.Components.QToolItem qToolItem6;
		private Qios.DevSuite.Components.QToolItem qToolItem11;
		private Qios.DevSuite.Components.QToolItem qitmModeProduits;
		private Qios.DevSuite.Components.QToolItem qitmModeTransactions;
		private Qios.DevSuite.Components.QToolItem qitmSelectionnerProduits;
		private Qios.DevSuite.Components.QToolItem qitmApercu;
		private RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv tabTotaux;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDetailFacturation;
		private System.Windows.Forms.RichTextBox txtCommentaireFacturation;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblAvantRetenue;
		private System.Windows.Forms.TextBox txtSTAvantRetenue;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtSousTotal;
		private System.Windows.Forms.Label lblTaxe1;
		private System.Windows.Forms.TextBox txtTaxe1;
		private System.Windows.Forms.TextBox txtTaxe2;
		private System.Windows.Forms.TextBox txtTotal;
		private System.Windows.Forms.TextBox txtPaye;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtTotalAPayer;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label lblTaxe2;
		private System.Windows.Forms.Label label14;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPaiements;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv tabProjets;
		private RENSATIX.CustomCtrl.CustomDataGridView dgvProjets;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroProjet;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProjetProjet;
		private System.Windows.Forms.DataGridViewImageColumn ColSupprimerProjet;
		private RENSATIX.Flickering.CustomPanel pnlFacture;
		private System.Windows.Forms.TextBox txtNumeroFacture;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private Qios.DevSuite.Components.QToolBarHost qToolBarHost1;
		private System.Windows.Forms.Label lblTitre;
		private Qios.DevSuite.Components.QToolItem qitmRetrograder;
		private RENSATIX.CustomCtrl.CustomDataGridView dgvPaiements;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDatePaiement;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColMontant;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColEscomptePaiement;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColModePaiement;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProjet;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCommandeClient;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDateTransaction;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCodeProduit;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColQteCommander;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColQteFacturer;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColQteAFacturer;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalAFacturer;
		private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
		private Qios.DevSuite.Components.QToolBar qToolBar1;
		private Qios.DevSuite.Components.QToolItem qitmQuitter;
		private Qios.DevSuite.Components.QToolItem qitmViderEcran;
		private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
		private Qios.DevSuite.Components.QToolBar qToolBar6;
		private Qios.DevSuite.Components.QToolItem qitmHistorique;
#endif

		private readonly DataGridViewTextBoxColumn colPourcentageDejaFacture = new DataGridViewTextBoxColumn()
		{
			Name = "ColPourcentageDejaFacture",
			Width = 65,
			AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
			ReadOnly = true,
			Visible = false,
			SortMode = DataGridViewColumnSortMode.NotSortable,
			DefaultCellStyle = new DataGridViewCellStyle()
			{
				Alignment = DataGridViewContentAlignment.MiddleRight,
				ForeColor = Color.Red
			}
		};

		private readonly DataGridViewButtonColumn colCompteGL = new DataGridViewButtonColumn()
		{
			Name = "ColCompteGL",
			Width = 180,
			ReadOnly = true,
			Visible = false
		};

		private System.ComponentModel.IContainer components = null;

		#endregion " Contrôles "

		#region " Constructeur "

		public frmMultiTransaction()
		{
			InitializeComponent();
			// The grid's alternating row style is cleared, so every row uses the same base style.
			this.dgvProduits.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
			ChargerTraduction();
			Chargement();
		}
		public frmMultiTransaction(int idTransaction)
		{
			InitializeComponent();
			
			this.dgvProduits.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
			ChargerTraduction();
			Chargement();
			// Chargement has already opened and closed its own connection. This is a second one,
			// used only to load the requested transaction.
			using (Connexion cn = new Connexion(true))
			{
				cn.MySqlCommande.Connection.Open();

				AfficherTransaction(cn.MySqlCommande, RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransaction(cn.MySqlCommande,idTransaction));
				cn.MySqlCommande.Connection.Close();
			}
		}

		private void ChargerTraduction()
		{
			if (Langue.IsAnglais())
			{
				this.Text = "Multi-transaction billing";

				qitmQuitter.Title = "Close";
				qitmViderEcran.Title = "Empty screen";
				qitmEnregistrer.Title = "Save";
				qitmImprimer.Title = "Print";
				qitmCourriel.Title = "Email";
				qitmApercu.Title = "Preview";
				qitmSupprimer.Title = "Delete";
				qitmRenverser.Title = "Reverse";
				qitmRetrograder.Title = "Demote";
				qitmHistorique.Title = "Transaction history";

				label1.Text = "Reference";
				label3.Text = "Customer";
				btnCreerModifierClient.Text = "Create / Edit";
				label11.Text = "Customer order";
				lblExpediaA.Text = "Shipped to";
				label4.Text = "Internal comment";

				this.tabProjets.Text = "Projects";
				label12.Text = "Project";
				this.ColNumeroProjet.HeaderText = "Number";
				this.ColProjet.HeaderText = "Project";
				
				this.tabTotaux.Text = "Totals";
				lblAvantRetenue.Text = "Before holdback";
				label15.Text = "Subtotal";
				label16.Text = "Paid";
				label13.Text = "Total to pay";

				this.tabDetailFacturation.Text = "Billing details";
				label6.Text = "Comment on the invoice";
				label40.Text = "Tax group";
				label38.Text = "Payment term";
				label5.Text = "Branch";
				this.tabPaiements.Text = "Payments";
				ColDatePaiement.HeaderText = "Date";
				ColMontant.HeaderText = "Amount";
				ColEscomptePaiement.HeaderText = "Discount";
				ColModePaiement.HeaderText = "Payment method";

				qToolItem6.Title = "Products billed";
				qitmSelectionnerProduits.Title = "Select the products to bill";

				qToolItem4.Title = "Billing method";
				qitmModeFactParQte.Title = "Quantity";
				qitmModeFactParPrc.Title = "Percentage";

				qitmFacturer.Title = "Invoice";

				ColClient.HeaderText = "Customer";
				ColProjetProjet.HeaderText = "Project";				
				ColCommandeClient.HeaderText = "Customer order";
				ColReference.HeaderText = "Reference";
				ColDateTransaction.HeaderText = "Transaction date";
				ColLigne.HeaderText = "Line";
				ColCodeProduit.HeaderText = "Product code";
				ColProduit.HeaderText = "Product";
				ColQteCommander.HeaderText = "Qty sold";
				ColQteFacturer.HeaderText = "Qty billed";
				ColQteAFacturer.HeaderText = "Qty to bill";
                ColTotalAFacturer.HeaderText = "Total to bill";
            }
		}

		private void Chargement()
		{
			// The new column goes in at ColQteFacturer's current position, so it shows just before
			// that column. The second insert reads ColQteAFacturer.Index after the first insert
			// has already shifted it, so it still lands just before that column.
			dgvProduits.Columns.Insert(ColQteFacturer.Index, colPourcentageDejaFacture);
			dgvProduits.Columns.Insert(ColQteAFacturer.Index, colCompteGL);

			EvenementControle evtControle = new EvenementControle(this);
			evtControle.ActiverEntree(new Control[] { this.txtReference, this.dtpDateFacture.txtDate, this.txtClient, this.txtExpedieA1, this.txtExpedieA2, this.txtExpedieA3, this.txtCommandeClient,
																this.txtProjet, this.txtCommentaireInterne, this.lblModalitePaiement, this.lblGroupeTaxe, this.cmbsuccursale, this.txtCommentaireFacturation});

			// The date is set to now, and then the visible text is cleared, so the date field
			// starts out empty.
			this.dtpDateFacture.Date = DateTime.Now;					
			this.dtpDateFacture.txtDate.ResetText();

			using (Connexion cn = new Connexion(true))
			{
				cn.MySqlCommande.Connection.Open();

				var termePaiements = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetLstTermePaiement(cn.MySqlCommande);
				// An entry with id 0 and empty text sits at the top of the list, so the payment
				// term can be left blank.
				termePaiements.Insert(0, new TermePaiement(0, string.Empty, string.Empty, string.Empty, TermePaiement.TypeDeTerme.payableSurLivraison));
				lblModalitePaiement.ValueMember = "IdTermePaiement";
				lblModalitePaiement.DisplayMember = "ComboBoxDisplayMember2";
				lblModalitePaiement.DataSource = termePaiements;

				// Pour pas appliquer LblGroupeTaxe_IndexChanged à ce moment-là
				lblGroupeTaxe.SelectedIndexChanged -= new EventHandler(lblGroupeTaxe_SelectedIndexChanged);
				lblGroupeTaxe.ValueMember = "IdGroupe";
				lblGroupeTaxe.DisplayMember = "ComboBoxDisplayMember2";
				lblGroupeTaxe.DataSource = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetLstGroupeTaxe(cn.MySqlCommande, true);

				RENSATIX.Entites.Parametre.Comptabilite parametre = new RENSATIX.Entites.Parametre.Comptabilite(cn.MySqlCommande, null, null);
				var recevable = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(cn.MySqlCommande, parametre.IdRecevableDefaut);

				var lstSuccursale = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetSuccursale.GetLstSuccursales(cn.MySqlCommande,true);
				this.cmbsuccursale.DisplayMember = "NomAffichage";
				this.cmbsuccursale.ValueMember= "numero"; 
				this.cmbsuccursale.DataSource= lstSuccursale;
				// With only one branch there is nothing to choose, so the combo and its label are
				// hidden.
				if (lstSuccursale.Count == 1)
				{
					this.cmbsuccursale.Visible = false;
					this.label5.Visible = false;
				}
				

				// The defaults come from the receivable account named in the accounting settings.
				// The branch defaults to the signed-in user's branch.
				lblModalitePaiement.SelectedValue = recevable.IdTermePaiementDefaut;
				lblGroupeTaxe.SelectedValue = recevable.IdGroupeTaxeDefaut;
				this.cmbsuccursale.SelectedValue = Auth.IdSuccursale;
				// Reattached last, so only a choice the user makes afterwards runs
				// lblGroupeTaxe_SelectedIndexChanged.
				lblGroupeTaxe.SelectedIndexChanged += new EventHandler(lblGroupeTaxe_SelectedIndexChanged);

				cn.MySqlCommande.Connection.Close();
			}

			txtCommentaireFacturation.KeyDown += new KeyEventHandler(CommentaireKeyDown);
			txtCommentaireInterne.KeyDown += new KeyEventHandler(CommentaireKeyDown);

			this.txtProjet.TextChanged += new System.EventHandler(Modified);
			txtCommandeClient.TextChanged += new EventHandler(Modified);
			txtCommentaireInterne.TextChanged += new EventHandler(Modified);
			txtExpedieA1.TextChanged += new EventHandler(Modified);
			txtExpedieA2.TextChanged += new EventHandler(Modified);
			txtExpedieA3.TextChanged += new EventHandler(Modified);
			this.cmbsuccursale.SelectedIndexChanged += new EventHandler(Modified);
			
			
			// Client, reference and project also go to TextChanged. Other fields only mark the
			// form modified.
			txtClient.TextChanged += new EventHandler(TextChanged);			

			txtReference.TextChanged += new EventHandler(TextChanged);
			txtProjet.TextChanged += new EventHandler(TextChanged);

			AppliquerModeTransaction();
		}

		private void AppliquerModeTransaction()
		{
			// Each control below is switched for products mode or transactions mode. In
			// transactions mode the quantity columns show amounts and percentages, and the revenue
			// GL account column is shown.
			bool modeTransactions = modeTransaction == ModeTransaction.transactions;
			qitmModeProduits.Checked = !modeTransactions;
			qitmModeTransactions.Checked = modeTransactions;
			qitmModeProduits.Title = Langue.IsAnglais() ? "Products / bundles / groups" : "Produits / ensembles / groupes";
			qToolItem6.Title = "Mode";
			qitmSelectionnerProduits.Title = modeTransactions
				? Langue.IsAnglais() ? "Select transactions" : "Sélectionner les transactions"
				: Langue.IsAnglais() ? "Select the products to bill" : "Sélectionner les produits à facturer";
			qitmModeFactParQte.Visible = !modeTransactions;
			qitmModeFactParPrc.Visible = !modeTransactions;
			qToolItem7.Visible = !modeTransactions;
			qToolItem4.Title = modeTransactions
				? Langue.IsAnglais() ? "Amount or % per transaction" : "Montant ou % par transaction"
				: Langue.IsAnglais() ? "Billing method" : "Mode de facturation";
			ColLigne.Visible = !modeTransactions;
			ColCodeProduit.Visible = !modeTransactions;
			ColQteCommander.Visible = !modeTransactions;
			colPourcentageDejaFacture.Visible = modeTransactions;
			colPourcentageDejaFacture.HeaderText = Langue.IsAnglais() ? "% billed" : "% facturé";
			colPourcentageDejaFacture.ToolTipText = Langue.IsAnglais()
				? "Already billed amount divided by the full original pre-tax subtotal."
				: "Montant déjà facturé divisé par le sous-total original complet avant taxes.";
			ColQteFacturer.Visible = true;
			ColQteFacturer.HeaderText = modeTransactions
				? Langue.IsAnglais() ? "Already billed" : "Déjà facturé"
				: Langue.IsAnglais() ? "Qty billed" : "Qté facturée";
			ColQteFacturer.ToolTipText = modeTransactions
				? Langue.IsAnglais() ? "Pre-tax amount billed on other non-reversed invoices." : "Montant avant taxes facturé sur les autres factures non renversées."
				: string.Empty;
			// The description can be edited only in transactions mode, and the amount to bill can
			// be typed only in that mode.
			ColProduit.ReadOnly = !modeTransactions;
			colCompteGL.Visible = modeTransactions;
			colCompteGL.HeaderText = Langue.IsAnglais() ? "Revenue GL account" : "Compte GL de revenu";
			ColProduit.HeaderText = modeTransactions ? "Description" : Langue.IsAnglais() ? "Product" : "Produit";
			ColQteAFacturer.HeaderText = modeTransactions
				? Langue.IsAnglais() ? "% to bill" : "% à facturer"
				: Langue.IsAnglais() ? "Qty to bill" : "Qté à facturer";
			ColTotal.HeaderText = modeTransactions ? Langue.IsAnglais() ? "Pre-tax subtotal" : "Sous-total avant taxes" : "Total";
			ColTotalAFacturer.ReadOnly = !modeTransactions;
		}

		private void qitmModeTransaction_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			// The sender decides the mode. Any item other than qitmModeTransactions means products
			// mode.
			ModeTransaction nouveauMode = sender == (object)qitmModeTransactions ? ModeTransaction.transactions : ModeTransaction.produits;
			// Choosing the mode that is already active does nothing, so the form is not marked
			// modified.
			if (nouveauMode == modeTransaction) return;
			// Changing mode is refused once an invoice number is shown or any row exists. The rows
			// and columns of one mode do not fit the other.
			if (!string.IsNullOrWhiteSpace(txtNumeroFacture.Text) || (details != null && details.Count > 0))
			{
				MessageBox.Show(Langue.IsAnglais()
					? "Remove all rows or start a new entry before changing mode."
					: "Retirez toutes les lignes ou créez une nouvelle inscription avant de changer de mode.", "Attention");
				return;
			}

			modeTransaction = nouveauMode;
			AppliquerModeTransaction();
			// A mode change is an unsaved edit, so Save becomes available.
			Modified(null, null);
		}

		private void SelectionnerTransactions()
		{
			using (frmRechercheTransaction frm = new frmRechercheTransaction(false, true))
			{
				if (frm.ShowDialog() != DialogResult.OK) return;

				if (details == null) details = new List<VMRechercheDetailTransac>();
				// Transactions already in the grid are dropped from the selection, so one
				// transaction never appears twice.
				List<int> ids = frm.IdsTransactionsSelectionnees.Where(id => !details.Any(d => d.IdTransaction == id)).ToList();
				// If every selected transaction is already present, there is no database work and
				// the form is not marked modified.
				if (ids.Count == 0) return;

				using (Connexion cn = new Connexion(true))
				{
					cn.MySqlCommande.Connection.Open();
					// The new rows are added to the existing ones, not put in their place. The
					// grid and totals are then rebuilt from the whole list.
					details.AddRange(RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionsCompletesPourAffichage(cn.MySqlCommande, 0, ids));
					RemplirTbl();
					CalculerTotaux(cn.MySqlCommande, null, null);
					cn.MySqlCommande.Connection.Close();
				}
				Modified(null, null);
			}
		}

		private void Modified(object sender, EventArgs e)
		{
			qitmEnregistrer.Enabled = true;
			isModified = true;
			// After any edit the reference box is locked, so another transaction cannot be loaded
			// over unsaved changes.
			txtReference.Enabled = false;
		}

		private bool ValiderComptesRevenu(MySqlCommand commande)
		{
			// Only complete-transaction rows need a revenue account. Validation stops at the first
			// bad row and names its reference.
			foreach (var detail in details.Where(d => d.EstTransactionComplete))
			{
				var compte = detail.IdCompteGL.HasValue ? RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, detail.IdCompteGL.Value) : null;
				// A row fails if it has no account, if its account id does not match an account,
				// or if the account is inactive or not in the revenue category.
				if (compte == null || !compte.Actif || compte.CategorieDuCompte != CompteGL.Categorie.revenus)
				{
                    MessageBox.Show((Langue.IsAnglais() ? "Select an active revenue GL account for transaction " : "Sélectionnez un compte GL de revenu actif pour la transaction ")
						+ detail.Reference.ToString() + ".", "Attention");
					return false;
				}
			}
			return true;
		}

		#endregion " Constructeur "

		#region " Fonctions génériques "

		/// <summary>
		/// Afficher les informations d'un client.
		/// </summary>
		/// <param name="client"></param>
		private void AfficherClient(MySqlCommand commande, Client client, bool chargementTransaction)
		{
			// Only compagnie and particulier clients set the displayed name. For any other type
			// the label keeps its previous text.
			txtClient.Text = client.Numero;
			if (client.TypeDeClient == Client.TypeClient.compagnie)
				lblNomClient.Text = client.Nom;
			else if (client.TypeDeClient == Client.TypeClient.particulier)
				lblNomClient.Text = string.Format("{0} {1}", client.Prenom, client.Nom);

			TermePaiement termePaiement = null;
			if (client.IdTermePaiement != null)
				termePaiement = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, Convert.ToInt32(client.IdTermePaiement));
			if (termePaiement != null)
			{
				// The client's payment term is applied without running the term change handler.
				// With no term on the client, the current selection stays.
				lblModalitePaiement.SelectedIndexChanged -= new EventHandler(lblModalitePaiement_SelectedIndexChanged);
				lblModalitePaiement.SelectedValue = termePaiement.IdTermePaiement;
				lblModalitePaiement.SelectedIndexChanged += new EventHandler(lblModalitePaiement_SelectedIndexChanged);
			}

			// The client's billing note, if it has one, is shown in a message box every time a
			// client is displayed, including when a saved transaction is loaded.
			string noteClient = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetNoteALaFacturation(commande, client.IdClient);
			if (!string.IsNullOrWhiteSpace(noteClient))
			{
				string title = "Note client";
				if (Langue.IsAnglais()) title = "Customer note";
				MessageBox.Show(noteClient, title);
			}

			Taxe.Groupe groupeTaxe = null;
			if (client.IdTaxeGroupe != null)
				groupeTaxe = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, Convert.ToInt32(client.IdTaxeGroupe));
			if (groupeTaxe != null)
			{
				// Pour pas appliquer LblGroupeTaxe_IndexChanged à ce moment-là
				lblGroupeTaxe.SelectedIndexChanged -= new EventHandler(lblGroupeTaxe_SelectedIndexChanged);
				lblGroupeTaxe.SelectedValue = groupeTaxe.IdGroupe;
				lblGroupeTaxe.SelectedIndexChanged += new EventHandler(lblGroupeTaxe_SelectedIndexChanged);

				// Puisqu'on désactive l'appel à lblGroupeTaxe_IndexChanged, mais qu'on veut quand
				// même changer la devise de taxe
				GroupeTaxesIndexChanged(commande, chargementTransaction);
			}
		}

		private void AfficherProjet(RENSATIX.Entites.ProjetContracteur projet)
		{
			if (projets == null) projets = new List<ProjetContracteur>();
			// A project is added only once, matched on Id. Choosing it again just redraws the grid
			// and clears the search box.
			if (!projets.Exists(p => p.Id == projet.Id)) projets.Add(projet);

			RemplirTblProjets();
			txtProjet.ResetText();

			Modified(null, null);
		}

		/// <summary>
		/// Gestion de l'affichage des informations contenues dans une transaction.
		/// </summary>
		/// <param name="transaction"></param>
		private void AfficherTransaction(MySqlCommand commande, RENSATIX.Entites.Transaction.MultiTransaction transaction)
		{
			// The waiting cursor stays on until the load finishes at the end of this method.
			this.Cursor = Cursors.AppStarting;

			var client = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transaction.IdClient);
			AfficherClient(commande, client, true);

			txtCommandeClient.Text = transaction.CommandeClient;
			txtCommentaireInterne.Text = transaction.CommentaireInterne;
			txtCommentaireFacturation.Text = transaction.CommentaireFacturation;
			txtExpedieA1.Text = transaction.ExpedieA1;
			txtExpedieA2.Text = transaction.ExpedieA2;
			txtExpedieA3.Text = transaction.ExpedieA3;
			this.cmbsuccursale.SelectedValue = transaction.IdSuccursale;

			// Pour pas appliquer les méthodes d'évènements
			lblModalitePaiement.SelectedIndexChanged -= new EventHandler(lblModalitePaiement_SelectedIndexChanged);
			lblModalitePaiement.SelectedValue = transaction.IdTermePaiement;
			lblModalitePaiement.SelectedIndexChanged += new EventHandler(lblModalitePaiement_SelectedIndexChanged);
			lblGroupeTaxe.SelectedIndexChanged -= new EventHandler(lblGroupeTaxe_SelectedIndexChanged);
			lblGroupeTaxe.SelectedValue = transaction.IdGroupeTaxe;
			lblGroupeTaxe.SelectedIndexChanged += new EventHandler(lblGroupeTaxe_SelectedIndexChanged);
			
			// The tax group handler was detached above, so the tax group logic is called here
			// directly, with true to mark that a transaction is being loaded.
			GroupeTaxesIndexChanged(commande, true);			

			// Vérifier si l'affichage est de la facturation par quantité ou par pourcentage
			if (transaction.ModeFacturation == Facture.TypeDeFacture.multiFacturationParQuantite)
			{
				qitmModeFactParQte.Checked = true;
				qitmModeFactParPrc.Checked = false;
			}
			else
			{
				qitmModeFactParQte.Checked = false;
				qitmModeFactParPrc.Checked = true;
			}			
			
			//Afficher les détails de la transaction multiples.			
			this.details = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetDetailsPourAffichage(commande, transaction.IdMultiTransaction);

			// The mode must be set and applied before RemplirTbl, so the rows are drawn with the
			// columns and headers of that mode.
			modeTransaction = transaction.Mode;
			AppliquerModeTransaction();
			RemplirTbl();

			//Puis les projets associés.
			this.projets = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetProjetsParTransaction(commande, transaction.IdMultiTransaction);
			RemplirTblProjets();

			//Puis la facture et les paiements, s'il y a lieu.
			var facture = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(commande, transaction.IdMultiTransaction);
			if (facture != null)
			{
				AffichageFacture(commande, facture);
				RemplirTblPaiement(commande, facture.IdFacture);
			}

			// Totals are computed only after the invoice and payments are loaded, because they
			// take the client and the invoice, which may be null.
			CalculerTotaux(commande, client, facture);

			// The reference is written near the end, after the other fields have fired their
			// change events.
			txtReference.Text = transaction.Reference.ToString();
			// This reset comes after every field is filled. Filling the fields fires TextChanged
			// and SelectedIndexChanged, which call Modified, so a freshly loaded transaction must
			// not count as modified.
			qitmEnregistrer.Enabled = false;
			isModified = false;
			ButtonState(true);
			this.Cursor = Cursors.Default;
		}

		#endregion " Fonctions génériques "		
	}
}
