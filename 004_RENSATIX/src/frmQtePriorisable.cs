/*
 * Lets the user spread a direct order's quantity across existing transaction lines, then either
 * record those amounts as priorities or notify the salespeople of the selected lines. The grid
 * runs in virtual mode, so every cell is read from and written back to the shared list lstProduits
 * by row index, and the totals labels are recomputed from that list after each quantity edit. When
 * the form is first shown, one database connection is used to compute each line's status text.
 * Confirming checks that the distributed total is above zero and no more than the ordered
 * quantity. It then writes a priority, an optional stock change and updated cost and transport for
 * each line with a quantity. Both the confirm and notify actions close the form, and skipping the
 * step closes it without writing anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.BO;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using Image = System.Drawing.Image;

namespace RENSATIX
{
	/// <summary>
	/// Provient de la commande directe. Fasse a une commande direct, si le client désire autant de produit que la vente directe n´en à priorisé, on peut venir ajuster la priorité
	/// afin de prioriser en priorité les produits à venir plutôt que le dossier 2 et 3
	/// </summary>
	public class frmQtePriorisable : QRibbonForm
	{
		#region "Variable de classes"
		/// <summary>
		/// Grid rows, index-aligned with dgvProduits; QteAPrioriser, Selectionner and Statut are
		/// changed in place on the caller's own list object, since only the reference is stored.
		/// </summary>
		List<BV> lstProduits;
		/// <summary>
		/// Upper bound for the sum of QteAPrioriser, checked on confirm and shown in the label
		/// colours.
		/// </summary>
		decimal QteCommande;
		/// <summary>
		/// Supplies the unit, product, stock, branch, command line id, planned date, cost and
		/// transport used by loading, editing, confirming and notifying.
		/// </summary>
		Entites.DetailCommande dtlComm;
		#endregion

		#region "Contrôles"
		private QRibbonCaption qRibbonCaption1;
		private QToolBar qToolBar1;
		private QToolItem qitmAnnuler;
		private QToolItem qitmConfirmer;
		private QToolItem qitmNotif;
		private Label label1;
		private Label lblQteCommande;
		private Label lblQteDistribuee;
		private Label label3;
		private Label lblQteRestante;
		private Label label4;
		private CustomDataGridView dgvProduits;
		private DataGridViewTextBoxColumn ColReference;
		private DataGridViewTextBoxColumn ColClient;
		private DataGridViewTextBoxColumn ColVendeur;
		private DataGridViewTextBoxColumn ColDateRequise;
		private DataGridViewTextBoxColumn ColLigne;
		private DataGridViewTextBoxColumn ColQteVendue;
		private DataGridViewTextBoxColumn ColQteRequise;
		private DataGridViewTextBoxColumn ColStatut;
		private DataGridViewTextBoxColumn ColSuccursale;
		private DataGridViewImageColumn ColHoraire;
		private DataGridViewTextBoxColumn ColQteAPrioriser;
		private DataGridViewCheckBoxColumn ColSelectionner;
		private IContainer components = null;
		#endregion

		#region "Constructeur"
		/// <summary>
		/// Affichage de dialogue qui se déclenche si demandé lors de la commande direct
		/// </summary>
		/// <param name="lstProduits">List des produits trouvé dans les transactions</param>
		/// <param name="qteCommande">Qté de la commande</param>
		/// <param name="dtlComm">Detail de la commande pour pouvoir mettre a jour le stock</param>
		public frmQtePriorisable(List<BV> lstProduits, decimal qteCommande, DetailCommande dtlComm)
		{
			// InitializeComponent must run before ChargerTraduction because the controls and
			// columns it renames are created there; Chargement runs last because it reads the
			// three fields assigned just above.
			InitializeComponent();
			ChargerTraduction();
			this.lstProduits = lstProduits;
			QteCommande = qteCommande;
			this.dtlComm = dtlComm;

			Chargement();
		}


		#region "Traduction"
		/// <summary>
		/// The designer texts are French and serve as defaults, so only the English case overrides
		/// them; columns are looked up by their Name, and ColSelectionner keeps its empty header.
		/// </summary>
		void ChargerTraduction()
		{
			if (Langue.IsAnglais())
			{
				Text = "Product that can be prioritized";
				qitmAnnuler.Title = "Skip this step";
				qitmConfirmer.Title = "Confirm assigned amounts";
				qitmNotif.Title = "Send a product availability notification to the salesperson (Selected)";
				label1.Text = "Ordered quantity";
				label3.Text = "Distributed Quantity";
				label4.Text = "Balance";

				dgvProduits.Columns["ColReference"].HeaderText = "Reference";
				dgvProduits.Columns["ColClient"].HeaderText = "Customer";
				dgvProduits.Columns["ColVendeur"].HeaderText = "Salesperson";
				dgvProduits.Columns["ColDateRequise"].HeaderText = "Required date";
				dgvProduits.Columns["ColLigne"].HeaderText = "Line";
				dgvProduits.Columns["ColQteVendue"].HeaderText = "Sold qty";
				dgvProduits.Columns["ColQteRequise"].HeaderText = "Required qty";
				dgvProduits.Columns["ColStatut"].HeaderText = "Status";
				dgvProduits.Columns["ColSuccursale"].HeaderText = "Branch";
				dgvProduits.Columns["ColHoraire"].HeaderText = "Schedule";
				dgvProduits.Columns["ColQteAPrioriser"].HeaderText = "Qty to prioritize";
			}
		}
		#endregion

		#region "Chargement"
		void Chargement()
		{
			// In virtual mode the rows hold no data; CellValueNeeded fetches row i from
			// lstProduits[i], so the row count must match the list size.
			dgvProduits.Rows.Add(lstProduits.Count);

			#region "Chargement du label Quantité commandé"
			string UM = string.Empty;
			// Trouver l'UM en fonction de l'id
			Mesure msr = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlComm.idUMesure);
			// When no unit matches idUMesure, the quantity is shown with no unit suffix.
			if (msr != null)
				UM = msr.Code;

			lblQteCommande.Text = string.Format("{0} {1}", Methodes.DecimalToString(QteCommande), UM);

			#endregion
			CalculerQteDistribue();
		}

		/// <summary>
		/// Calcule la quantité distribué à travers la List de BO
		/// </summary>
		/// <returns></returns>
		decimal CalculerQteDistribue()
		{
			string UM = string.Empty;
			// Trouver l'UM en fonction de l'id
			Mesure msr = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlComm.idUMesure);
			if (msr != null)
				UM = msr.Code;

			// Recomputed from the list on each call, so it always reflects the latest pushed edit;
			// for example, an order of 400 with rows at 150 and 300 gives 450.
			decimal qteDistribue = lstProduits.Sum(p => p.QteAPrioriser);

			lblQteDistribuee.Text = string.Format("{0} {1}", Methodes.DecimalToString(qteDistribue), UM);
			// The remainder can go negative; in the example above it shows -50.
			lblQteRestante.Text = string.Format("{0} {1}", Methodes.DecimalToString(QteCommande - qteDistribue), UM);

			// Above the ordered quantity uses Util.GetCouleurTextbox, equal uses green, and below
			// is left transparent, so 450 of 400 is flagged and exactly 400 turns green.
			if (qteDistribue > QteCommande)
				lblQteDistribuee.BackColor = Util.GetCouleurTextbox;
			else if (qteDistribue == QteCommande)
				lblQteDistribuee.BackColor = Color.LightGreen;
			else
				lblQteDistribuee.BackColor = Color.Transparent;

			// The sum is returned so the confirm action validates the same figure the labels show.
			return qteDistribue;
		}

		#endregion

		#endregion

		#region "Événements"
		private void frmQtePriorisable_Shown(object sender, EventArgs e)
		{
			// On force les événements de l'affichage du choix de l'UM
			dgvProduits.ClearSelection();
			// Putting the first quantity cell in focus lets the user type a value right away; an
			// empty grid skips this.
			if (dgvProduits.RowCount > 0)
			{
				dgvProduits.Rows[0].Cells["ColQteAPrioriser"].Selected = true;
				dgvProduits.Focus();
			}
			// Forcer le calcul du statuts
			Connexion cnn = new Connexion(true);
			// One connection serves the detail lookup and status calculation for every line and is
			// closed and disposed after the loop.
			cnn.MySqlCommande.Connection.Open();
			foreach (BV prod in lstProduits)
			{
				Entites.Transaction.Detail ligne = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnn.MySqlCommande, prod.IdLigneTransaction);
				List<Entites.Transaction.Detail.Statut> lstStatus = ligne.DeterminerStatut(cnn.MySqlCommande);

				string statut = string.Empty;
				bool premier = true;
				// Statuses are joined with ", "; a line with no status gets an empty string.
				foreach (Entites.Transaction.Detail.Statut stat in lstStatus)
				{
					if (premier)
					{
						statut = Entites.Transaction.Detail.StatutToString(stat);
						premier = false;
					}
					else
						statut += string.Format(", {0}", Entites.Transaction.Detail.StatutToString(stat));
				}
				prod.Statut = statut;
			}
			cnn.MySqlCommande.Connection.Close();
			cnn.Dispose();
		}

		private void dgvProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			// The bounds check guards against requests for indexes outside lstProduits.
			if (e.RowIndex > -1 && e.RowIndex < lstProduits.Count)
			{
				BV prod = lstProduits[e.RowIndex];
				switch (dgvProduits.Columns[e.ColumnIndex].Name)
				{
					case "ColReference":
						e.Value = prod.Ref;
						break;
					case "ColClient":
						e.Value = prod.Client;
						break;
					case "ColVendeur":
						e.Value = prod.Vendeur;
						break;
					case "ColDateRequise":
						// A date equal to DateTime's default (year 1) is treated as unset and
						// leaves the cell blank.
						if (prod.DateRequise.Date != new DateTime(1, 1, 1).Date)
							e.Value = prod.DateRequise.ToShortDateString();
						break;
					case "ColLigne":
						e.Value = prod.Ligne;
						break;
					case "ColQteVendue":
						e.Value = string.Format("{0} {1}", Methodes.DecimalToString(prod.QteVendue), prod.UM);
						break;
					case "ColQteRequise":
						e.Value = string.Format("{0} {1}", Methodes.DecimalToString(prod.QteRequise), prod.UM);
						break;
					case "ColStatut":
						e.Value = prod.Statut;
						break;
					case "ColSuccursale":
						e.Value = prod.Succursale;
						break;
					case "ColQteAPrioriser":
						// A zero quantity is left blank rather than shown as "0" with its unit.
						if (prod.QteAPrioriser > 0)
							e.Value = string.Format("{0} {1}", Methodes.DecimalToString(prod.QteAPrioriser), prod.UM);
						break;
					case "ColSelectionner":
						e.Value = prod.Selectionner;
						break;
				}
			}
		}

		private void dgvProduits_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex > -1 && e.RowIndex < lstProduits.Count)
			{
				if (dgvProduits.Columns[e.ColumnIndex].Name == "ColQteAPrioriser")
				{
					// A negative entry is ignored, leaving the row's previous quantity.
					decimal qtePriorise = Methodes.champDecimal(e.Value);
					if (qtePriorise < 0)
						return;

					Entites.Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlComm.idProduit);

					Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
					Entites.Stock stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(lstProduits[e.RowIndex].IdStock);
					// AjusterQuantite may change qtePriorise by reference, using the ordered
					// product, its category and the stock of this row.
					Methodes.AjusterQuantite(prod, stk, cat, ref qtePriorise);

					// The result is then capped at the line's required quantity; with QteRequise
					// 120, an entry of 200 that comes out of the adjustment unchanged is stored as
					// 120.
					if (qtePriorise > lstProduits[e.RowIndex].QteRequise)
						qtePriorise = lstProduits[e.RowIndex].QteRequise;

					lstProduits[e.RowIndex].QteAPrioriser = qtePriorise;
					// Refreshes the totals labels after each accepted edit.
					CalculerQteDistribue();
				}
				else if (dgvProduits.Columns[e.ColumnIndex].Name == "ColSelectionner")
					lstProduits[e.RowIndex].Selectionner = Convert.ToBoolean(e.Value);
			}
		}

		private void dgvProduits_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex > -1 && e.RowIndex < lstProduits.Count)
			{
				// Clicking the reference opens the transaction in a modal window.
				if (dgvProduits.Columns[e.ColumnIndex].Name == "ColReference")
				{
					// Démarré le dossier en mode consultation
					frmTransaction2 frm = new frmTransaction2(lstProduits[e.RowIndex].IdTransaction);
					frm.ShowDialog();
				}
				else if (dgvProduits.Columns[e.ColumnIndex].Name == "ColHoraire")
				{
					// Trouver le client afin de pouvoir l'afficher dans le form
					Entites.Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lstProduits[e.RowIndex].IdTransaction);
					Comptabilite.Client cli = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);
					string nomCli = cli.Nom;
					// For an individual client the first name is put before the last name; other
					// client types show only Nom.
					if (cli.TypeDeClient == Comptabilite.Client.TypeClient.particulier)
						nomCli = cli.Prenom + ' ' + cli.Nom;

					frmLstOccurences frm = new frmLstOccurences(transac.Reference, nomCli, frmLstOccurences.Provenance.transaction, transac.TypeTransaction,
						cli.Numero, frmLstOccurences.TypeAffiche.aucun, false, 0);
					frm.ShowDialog();
				}
			}
		}

		private void qitmNotif_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			// Toutes les cellules doivent être désélectionner
			if (dgvProduits.IsCurrentCellDirty)
				dgvProduits.EndEdit();

			#region "Validations"
			// S'il y a au moins un vendeur de sélectionné
			if (lstProduits.Count(p => p.Selectionner == true) <= 0)
			{
				string msg;
				if (Langue.IsAnglais())
					msg = "You must select at least one salesperson to notify";
				else
					msg = "Vous devez sélectionner au moins un vendeur à notifier";
				MessageBox.Show(msg, "Attention");
				return;
			}
			#endregion

			#region "Notification"
			// Trouver le produit
			Entites.Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlComm.idProduit);

			// On crée une notification pour chaque personne sélectionnées
			foreach (BV selection in lstProduits.FindAll(d => d.Selectionner == true))
			{
				// Trouver la transaction associé a la ligne
				Entites.Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(selection.IdTransaction);

				// One notification per selected row, sent from the current user to that
				// transaction's salesperson, with text in the interface language and the order's
				// branch and planned date.
				Entites.Notification notif = new Notification();
				if (Langue.IsAnglais())
					notif.Commentaire = string.Format("This pending product {0} is now available in inventory and could be reserved in this purchase agreement", prod.descriptionAn);
				else
					notif.Commentaire = string.Format("Ce produit en attente : {0} est maintenant disponible en inventaire et pourrait être réservé dans ce dossier", prod.descriptionFr);

				notif.AUsager = transac.IdUsagerVendeur;
				notif.Date = DateTime.Now;
				notif.datePrevue = dtlComm.dateLivraisonPrevue;
				notif.DeUsager = Auth.Usager.Id;
				notif.idLigneTransaction = selection.IdLigneTransaction;
				notif.IdSuccursale = dtlComm.idSuccursale;
				notif.IdTransacPrincipale = transac.IdTransaction;
				notif.numReference = transac.Reference.ToString();
				notif.typeNotification = Notification.TypeNotification.produitDisponibleEnCommandeDirecte;
				notif.Insert(true);
			}
			#endregion

			// The form closes after notifying; the distributed quantities are not written by this
			// path.
			Close();
		}

		private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			// Closes without writing anything.
			Close();
		}

		private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			// Toutes les cellules doivent être désélectionner
			if (dgvProduits.IsCurrentCellDirty)
				dgvProduits.EndEdit();

			#region "Validations"
			// Validation uses the freshly recomputed total, after the pending edit has been
			// committed.
			decimal qtePriorise = CalculerQteDistribue();
			if (qtePriorise <= 0)
			{
				string msg;
				if (Langue.IsAnglais())
					msg = "You have not distributed any quantity";
				else
					msg = "Vous n'avez distribué aucune quantité";
				MessageBox.Show(msg, "Attention");
				return;
			}

			// La quantité distribué ne peut pas être supérieur à la qté de la commande
			if (qtePriorise > QteCommande)
			{
				string msg;
				if (Langue.IsAnglais())
					msg = "The quantity distributed is greater than the quantity ordered";
				else
					msg = "La quantité distribuée est supérieure à la quantité commandée";
				MessageBox.Show(msg, "Attention");
				return;
			}

			#endregion

			#region "Confirmation des quantités"
			// All writes for every prioritised line go through this single connection.
			using (Connexion cnn = new Connexion(true))
			{
				cnn.MySqlCommande.Connection.Open();
                // Trouver la catégorie du produit
                Entites.Produit prd = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cnn.MySqlCommande, dtlComm.idProduit);

                // If no category matches, cat stays null and the stock reassignment below is
                // skipped.
                Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prd.categorie);

                // On boucle dans les éléments à prioriser
                foreach (BV selection in lstProduits.FindAll(d => d.QteAPrioriser > 0))
				{
					// SI la ligne n'a pas de priorité, on insert, sinon on modifie la priorité existante
					List<Entites.Transaction.Priorite> lstPriorite = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneCommandeEtIdLigneTransac(cnn.MySqlCommande, dtlComm.idLigneCommande, selection.IdLigneTransaction);

					// trouver la ligne
					Entites.Transaction.Detail ligne = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnn.MySqlCommande, selection.IdLigneTransaction);
					// trouver la transaction
					Entites.Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cnn.MySqlCommande, ligne.IdTransaction);

					// On trouve la priorité la plus élevé parmis la liste
					int maxOrdre = 0;
					try
					{
						// Sorting ascending and taking the first gives the smallest existing
						// Ordre; with no existing priority, First throws
						// InvalidOperationException, which is caught so maxOrdre stays 0.
						maxOrdre = (from p in lstPriorite
									orderby p.Ordre
									select p.Ordre).First();
					}
					catch (InvalidOperationException)
					{

					}

					// On met à jour la ligne
					if (cat != null && cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
					{
						// In generated-stock mode the line is moved onto the order's stock before
						// the priority is inserted, so the insert below then uses dtlComm.idStock.
						ligne.IdStock = dtlComm.idStock;
						ligne.UpdateStock2(cnn.MySqlCommande);
					}

					// Créer une priorité faire suite à la commande directe.
					Entites.Transaction.Priorite prio = new Entites.Transaction.Priorite(0, selection.IdLigneTransaction, dtlComm.idSuccursale, DateTime.Now, maxOrdre, selection.QteAPrioriser,
						Entites.Transaction.Priorite.ReserveSur.commande);
					prio.IdLigneCommande = dtlComm.idLigneCommande;

					// s'il n'y a pas d'ordre, la priorité est imposé, donc on réinsert pour le même stock, sinon on prioritise simplement.
					if (maxOrdre <= 0)
						prio.InsertSansOrdre2(cnn.MySqlCommande, ligne.IdStock.Value, true, transac.Reference);
					else
						prio.InsertAvecOrdre2(cnn.MySqlCommande, true);


					#region "Mise à jour du détail des comptes recevables"
					// On met a jour le coup réel associé à la ligne.
					ligne.TraiterACommander2(cnn.MySqlCommande, true);
                    #endregion

                    // The line's cost and transport provision are overwritten with the order's
                    // values and saved together.
                    ligne.Cout = Convert.ToDecimal(dtlComm.cout);
                    ligne.ProvisionTransport = Convert.ToDecimal(dtlComm.fraisTransport);
                    ligne.UpdateCoutEtProvision(cnn.MySqlCommande);
                }
				cnn.MySqlCommande.Connection.Close();
			}
			#endregion

			Close();
		}

		#endregion

		#region "Designer"
		/// <summary>
		/// Disposes the designer container, which owns the three tool items, before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires the buttons, the Shown handler and the three grid handlers
		/// that drive virtual mode; the sample "400 PC" label texts are overwritten by Chargement
		/// and CalculerQteDistribue.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmQtePriorisable));
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			qRibbonCaption1 = new QRibbonCaption();
			qToolBar1 = new QToolBar();
			qitmAnnuler = new QToolItem(components);
			qitmConfirmer = new QToolItem(components);
			qitmNotif = new QToolItem(components);
			label1 = new Label();
			lblQteCommande = new Label();
			lblQteDistribuee = new Label();
			label3 = new Label();
			lblQteRestante = new Label();
			label4 = new Label();
			dgvProduits = new CustomDataGridView();
			ColReference = new DataGridViewTextBoxColumn();
			ColClient = new DataGridViewTextBoxColumn();
			ColVendeur = new DataGridViewTextBoxColumn();
			ColDateRequise = new DataGridViewTextBoxColumn();
			ColLigne = new DataGridViewTextBoxColumn();
			ColQteVendue = new DataGridViewTextBoxColumn();
			ColQteRequise = new DataGridViewTextBoxColumn();
			ColStatut = new DataGridViewTextBoxColumn();
			ColSuccursale = new DataGridViewTextBoxColumn();
			ColHoraire = new DataGridViewImageColumn();
			ColQteAPrioriser = new DataGridViewTextBoxColumn();
			ColSelectionner = new DataGridViewCheckBoxColumn();
			((ISupportInitialize)(qRibbonCaption1)).BeginInit();
			((ISupportInitialize)(dgvProduits)).BeginInit();
			SuspendLayout();
			// 
			// qRibbonCaption1
			// 
			qRibbonCaption1.Location = new Point(0, 0);
			qRibbonCaption1.Name = "qRibbonCaption1";
			qRibbonCaption1.Size = new Size(1097, 28);
			qRibbonCaption1.TabIndex = 289;
			qRibbonCaption1.TabStop = false;
			qRibbonCaption1.Text = "Produit pouvant être priorisé";
			// 
			// qToolBar1
			// 
			qToolBar1.Configuration.CanCustomize = false;
			qToolBar1.Location = new Point(-1, 28);
			qToolBar1.Name = "qToolBar1";
			qToolBar1.PersistGuid = new Guid("a44e8968-85bd-492e-a4bd-fa1dfcddadc9");
			qToolBar1.Size = new Size(803, 30);
			qToolBar1.TabIndex = 290;
			qToolBar1.ToolItems.AddRange(new QMenuItem[] { qitmAnnuler, qitmConfirmer, qitmNotif });
			// 
			// qitmAnnuler
			// 
			qitmAnnuler.Icon = ((Icon)(resources.GetObject("qitmAnnuler.Icon")));
			qitmAnnuler.Title = "Ignorer cette étape";
			qitmAnnuler.MenuItemActivated += new QMenuEventHandler(qitmAnnuler_MenuItemActivated);
			// 
			// qitmConfirmer
			// 
			qitmConfirmer.Icon = ((Icon)(resources.GetObject("qitmConfirmer.Icon")));
			qitmConfirmer.Title = "Confirmer les quantités attribuées";
			qitmConfirmer.MenuItemActivated += new QMenuEventHandler(qitmConfirmer_MenuItemActivated);
			// 
			// qitmNotif
			// 
			qitmNotif.Icon = ((Icon)(resources.GetObject("qitmNotif.Icon")));
			qitmNotif.Title = "Envoyer une notification de disponibilité du produit au vendeur (Sélectionné)";
			qitmNotif.MenuItemActivated += new QMenuEventHandler(qitmNotif_MenuItemActivated);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label1.Location = new Point(24, 71);
			label1.Name = "label1";
			label1.Size = new Size(180, 20);
			label1.TabIndex = 291;
			label1.Text = "Quantité commandée";
			// 
			// lblQteCommande
			// 
			lblQteCommande.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			lblQteCommande.Location = new Point(210, 71);
			lblQteCommande.Name = "lblQteCommande";
			lblQteCommande.Size = new Size(134, 20);
			lblQteCommande.TabIndex = 292;
			lblQteCommande.Text = "400 PC";
			lblQteCommande.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblQteDistribuee
			// 
			lblQteDistribuee.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			lblQteDistribuee.Location = new Point(574, 71);
			lblQteDistribuee.Name = "lblQteDistribuee";
			lblQteDistribuee.Size = new Size(134, 20);
			lblQteDistribuee.TabIndex = 294;
			lblQteDistribuee.Text = "400 PC";
			lblQteDistribuee.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label3.Location = new Point(406, 71);
			label3.Name = "label3";
			label3.Size = new Size(162, 20);
			label3.TabIndex = 293;
			label3.Text = "Quantité distribuée";
			// 
			// lblQteRestante
			// 
			lblQteRestante.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			lblQteRestante.Location = new Point(934, 71);
			lblQteRestante.Name = "lblQteRestante";
			lblQteRestante.Size = new Size(134, 20);
			lblQteRestante.TabIndex = 296;
			lblQteRestante.Text = "400 PC";
			lblQteRestante.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label4.Location = new Point(778, 71);
			label4.Name = "label4";
			label4.Size = new Size(150, 20);
			label4.TabIndex = 295;
			label4.Text = "Quantité restante";
			// 
			// dgvProduits
			// 
			dgvProduits.AllowUserToAddRows = false;
			dgvProduits.AllowUserToDeleteRows = false;
			dgvProduits.AllowUserToResizeRows = false;
			dgvProduits.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			dgvProduits.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvProduits.Columns.AddRange(new DataGridViewColumn[] {
				ColReference,
				ColClient,
				ColVendeur,
				ColDateRequise,
				ColLigne,
				ColQteVendue,
				ColQteRequise,
				ColStatut,
				ColSuccursale,
				ColHoraire,
				ColQteAPrioriser,
				ColSelectionner});
			dgvProduits.Location = new Point(12, 105);
			dgvProduits.MultiSelect = false;
			dgvProduits.Name = "dgvProduits";
			dgvProduits.RowHeadersVisible = false;
			dgvProduits.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dgvProduits.Size = new Size(1073, 413);
			dgvProduits.TabIndex = 297;
			dgvProduits.TabStop = false;
			dgvProduits.VirtualMode = true;
			dgvProduits.CellClick += new DataGridViewCellEventHandler(dgvProduits_CellClick);
			dgvProduits.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvProduits_CellValueNeeded);
			dgvProduits.CellValuePushed += new DataGridViewCellValueEventHandler(dgvProduits_CellValuePushed);
			// 
			// ColReference
			// 
			dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = SystemColors.HotTrack;
			ColReference.DefaultCellStyle = dataGridViewCellStyle1;
			ColReference.HeaderText = "Référence";
			ColReference.Name = "ColReference";
			ColReference.ReadOnly = true;
			ColReference.SortMode = DataGridViewColumnSortMode.NotSortable;
			ColReference.Width = 70;
			// 
			// ColClient
			// 
			ColClient.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			ColClient.FillWeight = 0.25F;
			ColClient.HeaderText = "Client";
			ColClient.Name = "ColClient";
			ColClient.ReadOnly = true;
			ColClient.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// ColVendeur
			// 
			ColVendeur.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			ColVendeur.FillWeight = 0.25F;
			ColVendeur.HeaderText = "Vendeur";
			ColVendeur.Name = "ColVendeur";
			ColVendeur.ReadOnly = true;
			ColVendeur.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// ColDateRequise
			// 
			ColDateRequise.HeaderText = "Date requise";
			ColDateRequise.Name = "ColDateRequise";
			ColDateRequise.ReadOnly = true;
			ColDateRequise.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// ColLigne
			// 
			ColLigne.HeaderText = "Ligne";
			ColLigne.Name = "ColLigne";
			ColLigne.ReadOnly = true;
			ColLigne.SortMode = DataGridViewColumnSortMode.NotSortable;
			ColLigne.Width = 50;
			// 
			// ColQteVendue
			// 
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
			ColQteVendue.DefaultCellStyle = dataGridViewCellStyle2;
			ColQteVendue.HeaderText = "Qté vendue";
			ColQteVendue.Name = "ColQteVendue";
			ColQteVendue.ReadOnly = true;
			ColQteVendue.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// ColQteRequise
			// 
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
			ColQteRequise.DefaultCellStyle = dataGridViewCellStyle3;
			ColQteRequise.HeaderText = "Qté requise";
			ColQteRequise.Name = "ColQteRequise";
			ColQteRequise.ReadOnly = true;
			ColQteRequise.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// ColStatut
			// 
			ColStatut.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			ColStatut.FillWeight = 0.25F;
			ColStatut.HeaderText = "Statut";
			ColStatut.Name = "ColStatut";
			ColStatut.ReadOnly = true;
			ColStatut.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// ColSuccursale
			// 
			ColSuccursale.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			ColSuccursale.FillWeight = 0.25F;
			ColSuccursale.HeaderText = "Succursale";
			ColSuccursale.Name = "ColSuccursale";
			ColSuccursale.ReadOnly = true;
			ColSuccursale.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// ColHoraire
			// 
			ColHoraire.HeaderText = "Horaire";
			ColHoraire.Image = ((Image)(resources.GetObject("ColHoraire.Image")));
			ColHoraire.Name = "ColHoraire";
			ColHoraire.ReadOnly = true;
			ColHoraire.Width = 40;
			// 
			// ColQteAPrioriser
			// 
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
			ColQteAPrioriser.DefaultCellStyle = dataGridViewCellStyle4;
			ColQteAPrioriser.HeaderText = "Qté à prioriser";
			ColQteAPrioriser.Name = "ColQteAPrioriser";
			ColQteAPrioriser.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// ColSelectionner
			// 
			ColSelectionner.HeaderText = "";
			ColSelectionner.Name = "ColSelectionner";
			ColSelectionner.Resizable = DataGridViewTriState.True;
			ColSelectionner.Width = 30;
			// 
			// frmQtePriorisable
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(1097, 530);
			Controls.Add(dgvProduits);
			Controls.Add(lblQteRestante);
			Controls.Add(label4);
			Controls.Add(lblQteDistribuee);
			Controls.Add(label3);
			Controls.Add(lblQteCommande);
			Controls.Add(label1);
			Controls.Add(qToolBar1);
			Controls.Add(qRibbonCaption1);
			Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			Name = "frmQtePriorisable";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Produit pouvant être priorisé";
			Shown += new EventHandler(frmQtePriorisable_Shown);
			((ISupportInitialize)(qRibbonCaption1)).EndInit();
			((ISupportInitialize)(dgvProduits)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
