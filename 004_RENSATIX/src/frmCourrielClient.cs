/*
 * Shows a recipient-picking dialog for a customer or a supplier and hands the chosen addresses
 * back to the caller through public fields. Each constructor records the record and the mode, then
 * runs ChargerTraduction and then Chargement. That order matters: Chargement overwrites some
 * captions that the translation sets, such as the supplier labels and the appointment-mode texts.
 * The contact list is filled from the database, and for customers it can be merged with
 * online-order managers. On Send, the form gathers the checked addresses and names into two
 * parallel lists, sets Continuer and closes.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Global = RENSATIX;

namespace RENSATIX
{
	public class frmCourrielClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
	{
		private Comptabilite.Client client;
		private Comptabilite.Fournisseur fournisseur;
		private Entites.CommandeEnLigne commandeEnLigne;
		/// <summary>
		/// True only when built through the overload taking a bool for a customer; it switches the
		/// dialog to choosing appointment attendees.
		/// </summary>
		private bool aucun;
		private bool seulementLesAchats;
		/// <summary>
		/// Stays false unless Send succeeds, or unless btnAnnuler is used in appointment mode.
		/// </summary>
		public bool Continuer;
		/// <summary>
		/// Null until Send succeeds; then index i here matches index i in NomSelectionne.
		/// </summary>
		public List<string> CourrielSelectionne;
		public List<string> NomSelectionne;
		public Entites.Parametre.ParametreEnLigne.Courriel TexteSelectionne;

		private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
		private Label label1;
		private TextBox txtCourrielClient;
		private TextBox txtCourrielAutre;
		private Label label2;
		private Label label3;
		private Qios.DevSuite.Components.QButton btnEnvoyerCourrielContact;
		private Qios.DevSuite.Components.QButton btnAnnuler;
		private ListView lstViewContact;
		private ColumnHeader ColNom;
		private ColumnHeader ColCourriel;
		private ColumnHeader ColDepartement;
		private CheckBox chkCourrielClient;
		private CheckBox chkCourrielAutre;
		private Label label36;
		private ComboBox cmbProcessus;
		private Button btnPreview;
		private Qios.DevSuite.Components.QButton btnAnnuler2;
		private System.ComponentModel.IContainer components = null;

		public frmCourrielClient(Comptabilite.Client client)
		{
			// Cet appel est requis par le concepteur.
			InitializeComponent();
			// Ajoutez une initialisation quelconque après l'appel InitializeComponent().
			this.lstViewContact.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;

			this.ChargerTraduction();

			this.client = client;
			this.aucun = false;

			this.Chargement();
		}
		public frmCourrielClient(Comptabilite.Client client, Entites.CommandeEnLigne commandeEnLigne)
		{
			// Cet appel est requis par le concepteur.
			InitializeComponent();
			// Ajoutez une initialisation quelconque après l'appel InitializeComponent().
			this.lstViewContact.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;

			this.ChargerTraduction();

			this.client = client;
			this.commandeEnLigne = commandeEnLigne;
			this.aucun = false;

			this.Chargement();
		}
		/// <summary>
		/// The mode becomes appointment selection whenever this overload is used, whatever value is
		/// passed for aucun.
		/// </summary>
		public frmCourrielClient(Comptabilite.Client client, bool aucun)
		{
			// Cet appel est requis par le concepteur.
			InitializeComponent();
			// Ajoutez une initialisation quelconque après l'appel InitializeComponent().
			this.lstViewContact.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;

			this.client = client;
			this.aucun = true;

			this.ChargerTraduction();

			this.Chargement();
		}
		/// <summary>
		/// With seulementAchats left at true, only contacts of type achats are listed.
		/// </summary>
		public frmCourrielClient(Comptabilite.Fournisseur fournisseur, bool seulementAchats = true)
		{
			// Cet appel est requis par le concepteur.
			InitializeComponent();
			// Ajoutez une initialisation quelconque après l'appel InitializeComponent().
			this.lstViewContact.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;

			this.fournisseur = fournisseur;
			this.aucun = false;
			this.seulementLesAchats = seulementAchats;

			this.ChargerTraduction();

			this.Chargement();
		}

		private void Chargement()
		{
			new EvenementControle(this).ActiverEntree(new Control[] { this.txtCourrielAutre, this.txtCourrielClient });

			if (this.client != null)
				this.txtCourrielClient.Text = this.client.Courriel;
			else if (this.fournisseur != null)
				this.txtCourrielClient.Text = this.fournisseur.Courriel;

			DataTable dtProcessus = new DataTable();
			dtProcessus.Columns.Add("Id");
			dtProcessus.Columns.Add("Description");
			// Row Id 0 with an empty description is the placeholder, so SelectedIndex 0 means no
			// process chosen; btnPreview_Click relies on that.
			dtProcessus.Rows.Add(new object[] { 0, string.Empty });
			// Processes are ordered by their display text rather than their numeric value, and
			// enAttente is left out of the list.
			foreach (var processus in Enum.GetValues(typeof(Entites.ECommerce.Processus)).Cast<Entites.ECommerce.Processus>().OrderBy(t => Entites.ECommerce.ProcessusToString(t)))
			{
				if (processus == Entites.ECommerce.Processus.enAttente)
					continue;

				dtProcessus.Rows.Add(new object[] { (int)processus, Entites.ECommerce.ProcessusToString(processus) });
			}
			this.cmbProcessus.ValueMember = "Id";
			this.cmbProcessus.DisplayMember = "Description";
			this.cmbProcessus.DataSource = dtProcessus;

			// This runs after ChargerTraduction, so these captions replace the generic
			// "Email"/"Cancel" texts.
			if (this.aucun)
			{
				if (Global.Langue.IsAnglais())
				{
					this.btnAnnuler.Text = "None";
					this.Text = "Select this appointment attendees";
					this.btnEnvoyerCourrielContact.Text = "Add selected attendees";
				}
				else
				{
					this.Text = "Sélectionner les participants du rendez-vous";
					this.btnEnvoyerCourrielContact.Text = "Ajouter les participants sélectionnés";
					this.btnAnnuler.Text = "Aucun";
				}

				this.btnAnnuler2.Visible = true;
			}

			if (this.client != null)
			{
				var contacts = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsParClient(this.client.IdClient);
				contacts = contacts.FindAll(c => !string.IsNullOrWhiteSpace(c.Courriel));

				// The online-order merge only happens when the second constructor supplied a
				// commandeEnLigne and the flag is on.
				if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif && this.commandeEnLigne != null)
				{
					var responsablesEnLigne = Entites.Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetLstResponsableEnLigneDuMarchand(this.client.IdClient);

					foreach (var responsable in responsablesEnLigne)
					{
						// Matching is exact string equality, so a contact and a manager sharing
						// "a@x" become a single entry. That entry has Id 0 and type
						// commandeEnLigne, and it is appended at the end of the list.
						if (contacts.Exists(c => c.Courriel == responsable.Courriel))
							contacts.RemoveAll(c => c.Courriel == responsable.Courriel);

						contacts.Add(new Comptabilite.Client.Contact(0, this.client.IdClient, responsable.Nom, string.Empty, string.Empty, responsable.Courriel, Entites.Parametre.TypeContact.commandeEnLigne));
					}
				}

				// Filtering again here also drops merged managers whose address is blank, since
				// they were added after the first filter.
				foreach (var contact in contacts.FindAll(c => !string.IsNullOrWhiteSpace(c.Courriel)))
				{
					var item = new ListViewItem(contact.Nom);
					item.SubItems.Add(contact.Courriel);
					item.SubItems.Add(Entites.Parametre.TypeDeContactToString(contact.TypeDeContact));

					this.lstViewContact.Items.Add(item);
				}
			}
			else if (this.fournisseur != null)
			{
				if (Global.Langue.IsAnglais())
				{
					this.label1.Text = "Recipient saved in the supplier record";
					this.label3.Text = "Supplier contacts";
				}
				else
				{
					this.label1.Text = "Destinataire enregistré dans la fiche du fournisseur";
					this.label3.Text = "Contacts du fournisseur";
				}

				var contacts = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstContactsParFournisseur(this.fournisseur.IdFournisseur);
				if (this.seulementLesAchats)
					contacts = contacts.FindAll(c => c.TypeDeContact == Entites.Parametre.TypeContact.achats);

				contacts = contacts.FindAll(c => !string.IsNullOrWhiteSpace(c.Courriel));

				foreach (var contact in contacts.FindAll(c => !string.IsNullOrWhiteSpace(c.Courriel)))
				{
					var item = new ListViewItem(contact.Nom);
					item.SubItems.Add(contact.Courriel);
					item.SubItems.Add(Entites.Parametre.TypeDeContactToString(contact.TypeDeContact));

					this.lstViewContact.Items.Add(item);
				}

				// Supplier mode checks the box explicitly because the TextChanged handler that
				// would do it is not attached yet.
				if (!string.IsNullOrWhiteSpace(this.fournisseur.Courriel))
					this.chkCourrielClient.Checked = true;
			}

			// Attached only after the initial text is set, so loading a customer address does not
			// auto-check chkCourrielClient.
			this.txtCourrielClient.TextChanged += new System.EventHandler(this.txtCourrielClient_TextChanged);
		}

		private void ChargerTraduction()
		{
			if (Global.Langue.IsAnglais())
			{
				this.Text = "Email";
				this.label1.Text = "Recipient saved in the customer record";
				this.label2.Text = "Send to this recipient this time only";
				this.label3.Text = "Customer contacts";
				this.btnEnvoyerCourrielContact.Text = "Send";
				this.btnAnnuler.Text = "Cancel";
				this.btnAnnuler2.Text = "Cancel";
				this.ColNom.Text = "Name";
				this.ColCourriel.Text = "Email";
				this.ColDepartement.Text = "Department";
				this.label36.Text = "Custom email";
			}
		}

		private void txtCourrielClient_TextChanged(object sender, EventArgs e)
		{
			this.txtCourrielClient.BackColor = SystemColors.Window;

			if (string.IsNullOrWhiteSpace(this.txtCourrielClient.Text))
				this.chkCourrielClient.Checked = false;
			else
				this.chkCourrielClient.Checked = true;
		}

		/// <summary>
		/// Keeps the checkbox in step with the box: any non-blank text checks it, and blank or
		/// whitespace unchecks it. It also restores the default background.
		/// </summary>
		private void txtCourrielAutre_TextChanged(object sender, EventArgs e)
		{
			this.txtCourrielAutre.BackColor = SystemColors.Window;

			if (string.IsNullOrWhiteSpace(this.txtCourrielAutre.Text))
				this.chkCourrielAutre.Checked = false;
			else
				this.chkCourrielAutre.Checked = true;
		}

		private void btnEnvoyerCourrielContact_Click(object sender, EventArgs e)
		{
			// Refuses to close only when all three sources are empty. A checked box with blank
			// text counts as empty.
			if ((this.chkCourrielClient.Checked == false || string.IsNullOrWhiteSpace(this.txtCourrielClient.Text)) && (this.chkCourrielAutre.Checked == false || string.IsNullOrWhiteSpace(this.txtCourrielAutre.Text)) && this.lstViewContact.CheckedItems.Count <= 0)
			{
				string message;
				if (Global.Langue.IsAnglais())
					message = "You must select at least one valid email";
				else
					message = "Vous devez sélectionner au moins un courriel valide";

				MessageBox.Show(message, "Attention");
			}
			else
			{
				this.CourrielSelectionne = new List<string>();
				this.NomSelectionne = new List<string>();

				// Both text boxes are labelled with the customer's or supplier's own name. For
				// example, client box plus two checked contacts gives 3 addresses and 3 names,
				// with the client name at index 0.
				if (this.chkCourrielClient.Checked && !string.IsNullOrWhiteSpace(this.txtCourrielClient.Text))
				{
					this.CourrielSelectionne.Add(this.txtCourrielClient.Text.Trim());
					if (this.client != null)
						this.NomSelectionne.Add(this.client.Nom);
					else if (this.fournisseur != null)
						this.NomSelectionne.Add(this.fournisseur.Nom);
				}

				if (this.chkCourrielAutre.Checked && !string.IsNullOrWhiteSpace(this.txtCourrielAutre.Text))
				{
					this.CourrielSelectionne.Add(this.txtCourrielAutre.Text.Trim());
					if (this.client != null)
						this.NomSelectionne.Add(this.client.Nom);
					else if (this.fournisseur != null)
						this.NomSelectionne.Add(this.fournisseur.Nom);
				}

				// Two passes over the same CheckedItems keep both lists in the same order;
				// SubItems[1] is the address column and SubItems[0] the name.
				foreach (ListViewItem courriel in this.lstViewContact.CheckedItems)
					this.CourrielSelectionne.Add(courriel.SubItems[1].Text);
				foreach (ListViewItem nom in this.lstViewContact.CheckedItems)
					this.NomSelectionne.Add(nom.SubItems[0].Text);

				this.Continuer = true;
				this.Close();
			}
		}

		private void btnAnnuler_Click(object sender, EventArgs e)
		{
			// This button sets Continuer only in appointment mode. There its text becomes "None", so
			// closing with it lets the caller go on without attendees, and CourrielSelectionne
			// stays null.
			this.Continuer = this.aucun;
			this.Close();
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			// Index 0 is the blank placeholder row added in Chargement.
			if (this.cmbProcessus.SelectedIndex <= 0) return;

			Entites.Parametre.ParametreEnLigne.Courriel objEmail = null;

			// Pas d'email défini pour ce processus
			if (objEmail == null) return;

			var xPreview = new Impression.Client.XtraPreviewEmail(objEmail.Body);
			frmPrint frm = new frmPrint(xPreview);
			frm.ShowDialog();
		}

		private void lstViewContact_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			// With OwnerDraw on, items still need a handler to be painted; this lets the system
			// draw them normally, while headers go through the handler attached in the
			// constructors.
			e.DrawDefault = true;
		}

		/// <summary>
		/// Visible only in appointment mode. Closing here leaves Continuer false, so the caller
		/// stops, unlike btnAnnuler ("None"), which lets it go on.
		/// </summary>
		private void btnAnnuler2_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The custom-email row (label36, cmbProcessus, btnPreview) starts hidden,
		/// and btnAnnuler2 stays hidden unless Chargement enables appointment mode.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCourrielClient));
			this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
			this.label1 = new Label();
			this.txtCourrielClient = new TextBox();
			this.txtCourrielAutre = new TextBox();
			this.label2 = new Label();
			this.label3 = new Label();
			this.btnEnvoyerCourrielContact = new Qios.DevSuite.Components.QButton();
			this.btnAnnuler = new Qios.DevSuite.Components.QButton();
			this.lstViewContact = new ListView();
			this.ColNom = new ColumnHeader();
			this.ColCourriel = new ColumnHeader();
			this.ColDepartement = new ColumnHeader();
			this.chkCourrielClient = new CheckBox();
			this.chkCourrielAutre = new CheckBox();
			this.label36 = new Label();
			this.cmbProcessus = new ComboBox();
			this.btnPreview = new Button();
			this.btnAnnuler2 = new Qios.DevSuite.Components.QButton();
			((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).BeginInit();
			this.SuspendLayout();
			// 
			// qRibbonCaption1
			// 
			this.qRibbonCaption1.LocalFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.qRibbonCaption1.Location = new Point(0, 0);
			this.qRibbonCaption1.Name = "qRibbonCaption1";
			this.qRibbonCaption1.Size = new Size(654, 28);
			this.qRibbonCaption1.TabIndex = 18;
			this.qRibbonCaption1.Text = "Courriel";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(33, 47);
			this.label1.Name = "label1";
			this.label1.Size = new Size(252, 15);
			this.label1.TabIndex = 19;
			this.label1.Text = "Destinataire enregistré dans la fiche du client";
			// 
			// txtCourrielClient
			// 
			this.txtCourrielClient.Location = new Point(333, 45);
			this.txtCourrielClient.Name = "txtCourrielClient";
			this.txtCourrielClient.Size = new Size(309, 21);
			this.txtCourrielClient.TabIndex = 0;
			// 
			// txtCourrielAutre
			// 
			this.txtCourrielAutre.Location = new Point(333, 74);
			this.txtCourrielAutre.Name = "txtCourrielAutre";
			this.txtCourrielAutre.Size = new Size(309, 21);
			this.txtCourrielAutre.TabIndex = 1;
			this.txtCourrielAutre.TextChanged += new System.EventHandler(this.txtCourrielAutre_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(33, 76);
			this.label2.Name = "label2";
			this.label2.Size = new Size(268, 15);
			this.label2.TabIndex = 22;
			this.label2.Text = "Envoyer à ce destinataire cette fois-ci seulement";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label3.Location = new Point(9, 125);
			this.label3.Name = "label3";
			this.label3.Size = new Size(121, 15);
			this.label3.TabIndex = 24;
			this.label3.Text = "Contacts du client";
			// 
			// btnEnvoyerCourrielContact
			// 
			this.btnEnvoyerCourrielContact.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnEnvoyerCourrielContact.ColorScheme.ButtonBorder.SetColor("VistaBlack", SystemColors.ControlDarkDark, false);
			this.btnEnvoyerCourrielContact.Image = null;
			this.btnEnvoyerCourrielContact.Location = new Point(333, 404);
			this.btnEnvoyerCourrielContact.Name = "btnEnvoyerCourrielContact";
			this.btnEnvoyerCourrielContact.Size = new Size(200, 23);
			this.btnEnvoyerCourrielContact.TabIndex = 3;
			this.btnEnvoyerCourrielContact.Text = "Envoyer aux courriels sélectionnés";
			this.btnEnvoyerCourrielContact.Click += new System.EventHandler(this.btnEnvoyerCourrielContact_Click);
			// 
			// btnAnnuler
			// 
			this.btnAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnAnnuler.ColorScheme.ButtonBorder.SetColor("VistaBlack", SystemColors.ControlDarkDark, false);
			this.btnAnnuler.Image = null;
			this.btnAnnuler.Location = new Point(539, 404);
			this.btnAnnuler.Name = "btnAnnuler";
			this.btnAnnuler.Size = new Size(103, 23);
			this.btnAnnuler.TabIndex = 32;
			this.btnAnnuler.TabStop = false;
			this.btnAnnuler.Text = "Annuler";
			this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
			// 
			// lstViewContact
			// 
			this.lstViewContact.BorderStyle = BorderStyle.None;
			this.lstViewContact.CheckBoxes = true;
			this.lstViewContact.Columns.AddRange(new ColumnHeader[] { this.ColNom, this.ColCourriel, this.ColDepartement });
			this.lstViewContact.FullRowSelect = true;
			this.lstViewContact.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lstViewContact.HideSelection = false;
			this.lstViewContact.Location = new Point(12, 141);
			this.lstViewContact.MultiSelect = false;
			this.lstViewContact.Name = "lstViewContact";
			this.lstViewContact.OwnerDraw = true;
			this.lstViewContact.Size = new Size(630, 160);
			this.lstViewContact.TabIndex = 33;
			this.lstViewContact.TabStop = false;
			this.lstViewContact.UseCompatibleStateImageBehavior = false;
			this.lstViewContact.View = View.Details;
			this.lstViewContact.DrawItem += new DrawListViewItemEventHandler(this.lstViewContact_DrawItem);
			// 
			// ColNom
			// 
			this.ColNom.Text = "Nom";
			this.ColNom.Width = 180;
			// 
			// ColCourriel
			// 
			this.ColCourriel.Text = "Courriel";
			this.ColCourriel.Width = 264;
			// 
			// ColDepartement
			// 
			this.ColDepartement.Text = "Département";
			this.ColDepartement.Width = 186;
			// 
			// chkCourrielClient
			// 
			this.chkCourrielClient.AutoSize = true;
			this.chkCourrielClient.Location = new Point(12, 48);
			this.chkCourrielClient.Name = "chkCourrielClient";
			this.chkCourrielClient.Size = new Size(15, 14);
			this.chkCourrielClient.TabIndex = 34;
			this.chkCourrielClient.TabStop = false;
			this.chkCourrielClient.UseVisualStyleBackColor = true;
			// 
			// chkCourrielAutre
			// 
			this.chkCourrielAutre.AutoSize = true;
			this.chkCourrielAutre.Location = new Point(12, 78);
			this.chkCourrielAutre.Name = "chkCourrielAutre";
			this.chkCourrielAutre.Size = new Size(15, 14);
			this.chkCourrielAutre.TabIndex = 35;
			this.chkCourrielAutre.TabStop = false;
			this.chkCourrielAutre.UseVisualStyleBackColor = true;
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label36.Location = new Point(9, 354);
			this.label36.Name = "label36";
			this.label36.Size = new Size(145, 15);
			this.label36.TabIndex = 23;
			this.label36.Text = "Courriel personnalisé";
			this.label36.Visible = false;
			// 
			// cmbProcessus
			// 
			this.cmbProcessus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbProcessus.FormattingEnabled = true;
			this.cmbProcessus.Location = new Point(333, 351);
			this.cmbProcessus.Name = "cmbProcessus";
			this.cmbProcessus.Size = new Size(275, 23);
			this.cmbProcessus.TabIndex = 24;
			this.cmbProcessus.Visible = false;
			// 
			// btnPreview
			// 
			this.btnPreview.Cursor = Cursors.Hand;
			this.btnPreview.FlatAppearance.BorderSize = 0;
			this.btnPreview.FlatStyle = FlatStyle.Flat;
			this.btnPreview.Image = (Image)resources.GetObject("btnPreview.Image");
			this.btnPreview.Location = new Point(614, 350);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new Size(28, 23);
			this.btnPreview.TabIndex = 25;
			this.btnPreview.TabStop = false;
			this.btnPreview.UseVisualStyleBackColor = true;
			this.btnPreview.Visible = false;
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnAnnuler2
			// 
			this.btnAnnuler2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnAnnuler2.ColorScheme.ButtonBorder.SetColor("VistaBlack", SystemColors.ControlDarkDark, false);
			this.btnAnnuler2.Image = null;
			this.btnAnnuler2.Location = new Point(12, 404);
			this.btnAnnuler2.Name = "btnAnnuler2";
			this.btnAnnuler2.Size = new Size(103, 23);
			this.btnAnnuler2.TabIndex = 36;
			this.btnAnnuler2.TabStop = false;
			this.btnAnnuler2.Text = "Annuler";
			this.btnAnnuler2.Visible = false;
			this.btnAnnuler2.Click += new System.EventHandler(this.btnAnnuler2_Click);
			// 
			// frmCourrielClient
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(654, 438);
			this.Controls.Add(this.btnAnnuler2);
			this.Controls.Add(this.chkCourrielAutre);
			this.Controls.Add(this.chkCourrielClient);
			this.Controls.Add(this.btnAnnuler);
			this.Controls.Add(this.btnEnvoyerCourrielContact);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtCourrielAutre);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.cmbProcessus);
			this.Controls.Add(this.label36);
			this.Controls.Add(this.txtCourrielClient);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.qRibbonCaption1);
			this.Controls.Add(this.lstViewContact);
			this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.Name = "frmCourrielClient";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Courriel";
			((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
