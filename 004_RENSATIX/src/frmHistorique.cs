/*
 * Windows form showing three history views: inventory movements, transaction tracking (a header
 * grid plus a detail grid) and schedule tracking, each with its own filter fields and generate
 * button. The constructors build the controls, create the underline font and then call Chargement,
 * which fills the branch, origin and action combos, sets the date pickers, limits numeric fields
 * to digits and hooks the detail grid's events. The second constructor also pre-fills a reference
 * and runs both tracking searches straight away. InteractionEntete works on lstAffSuivis and
 * dgvEntete together, matching them by index to highlight, in each header row, the cells tied to
 * its recorded action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System.Data.SqlClient;

namespace RENSATIX
{
	public partial class frmHistorique : QRibbonForm
	{
		#region ::Variable::
		/// <summary>
		/// Inventory movements held by the form for the inventory tab.
		/// </summary>
		private List<MouvementInv> lstAffMouvement;
		/// <summary>
		/// Transaction tracking header entries; InteractionEntete reads entry i for grid row i, so
		/// this list must be in the same order as the rows of dgvEntete and hold at least as many
		/// entries.
		/// </summary>
		private List<SuiviTransaction.Entete> lstAffSuivis;
		/// <summary>
		/// Transaction tracking detail entries held for the detail tab.
		/// </summary>
		private List<SuiviTransaction.Detail> lstAffDtl;
		/// <summary>
		/// Schedule tracking entries held for the schedule tab.
		/// </summary>
		private List<SuiviHoraire> lstSuiviHoraire;

		/// <summary>
		/// 9-point underlined font, created in both constructors before Chargement runs;
		/// InteractionEntete gives it to header cells that also get a comment tooltip.
		/// </summary>
		private System.Drawing.Font underlineFont;
		/// <summary>
		/// 9.75-point underlined bold font, created in Chargement rather than in the constructors.
		/// </summary>
		private System.Drawing.Font underlineAndBoldFont;
		/// <summary>
		/// Database connection object, created fresh in Chargement for each form instance.
		/// </summary>
		private ConnexionMySQL connexion;
		#endregion

		#region ::Controles::
		private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv qtabInventaire;
		private CustomCtrl.CustomTabCtrl qtacHistorique;
		private Qios.DevSuite.Components.QToolBar qToolBar1;
		private Qios.DevSuite.Components.QToolItem qitmQuit;
		private System.Windows.Forms.Button btnRechercheProduit;
		private System.Windows.Forms.TextBox txtProduit;
		private System.Windows.Forms.Label lblProduitStock;
		private Qios.DevSuite.Components.QToolItem qImprimer;
		private System.Windows.Forms.Label lblDu;
		private System.Windows.Forms.ComboBox cmbSucc;
		private System.Windows.Forms.Label lblSuccInventaire;
		private System.Windows.Forms.Label lblUsager;
		private System.Windows.Forms.TextBox txtUsager;
		private System.Windows.Forms.Label lblUsagerInventaire;
		private ControlesRensatix.ChoixDate dtpAu;
		private System.Windows.Forms.Label lblAu;
		private ControlesRensatix.ChoixDate dtpDu;
		private System.Windows.Forms.ComboBox cmbProvenance;
		private System.Windows.Forms.Label lblProvenance;
		private System.Windows.Forms.TextBox txtReference;
		private System.Windows.Forms.Label lblRefInventaire;
		private System.Windows.Forms.Button btnRechercherUsager;
		private Qios.DevSuite.Components.QButton btnGenererHistorique;
		private CustomCtrl.CustomDataGridView dgvMouvement;
		private System.Windows.Forms.Label lblLegende;
		private Qios.DevSuite.Components.QToolItem qVider;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColIdMouvement;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColStock;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDescrip;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColUsager;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColSucc;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDateMouvement;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTransation;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColModifie;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProvenance;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColAction;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColEnMain;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColReserve;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCommande;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCout;
		private System.Windows.Forms.ComboBox cmbAction;
		private System.Windows.Forms.Label lblActionPosee;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabSuivi;
		private System.Windows.Forms.ComboBox cmbSuccSuivi;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbActionSuivi;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtLigne;
		private System.Windows.Forms.Label label3;
		private Qios.DevSuite.Components.QButton btnGenererSuivi;
		private System.Windows.Forms.Button btnRechercherUsagerSuivi;
		private System.Windows.Forms.TextBox txtRefSuivi;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtUsagerSuivi;
		private System.Windows.Forms.Label label6;
		private ControlesRensatix.ChoixDate dtpAuSuivi;
		private System.Windows.Forms.Label label7;
		private ControlesRensatix.ChoixDate dtpDuSuivi;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnRechercheInvSuivi;
		private System.Windows.Forms.TextBox txtProduitStckSuivi;
		private System.Windows.Forms.Label label9;
		private CustomCtrl.CustomTabCtrl tabControl1;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv tabEntete;
		private CustomCtrl.CustomDataGridView dgvEntete;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDetail;
		private CustomCtrl.CustomDataGridView dgvDetail;
		private System.Windows.Forms.Label label4;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabSuiviHoraire;
		private CustomCtrl.CustomDataGridView dgvHoraire;
		private System.Windows.Forms.ComboBox cmbSuccSuiviHoraire;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cmbActionSuiviHoraire;
		private System.Windows.Forms.Label label11;
		private Qios.DevSuite.Components.QButton btnGenererHistoHoraire;
		private System.Windows.Forms.Button btnRechercherUsagerSuiviHoraire;
		private System.Windows.Forms.TextBox txtRefSuiviHoraire;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtUsagerSuiviHoraire;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private ControlesRensatix.ChoixDate dtpAuSuiviHoraire;
		private ControlesRensatix.ChoixDate dtpDuSuiviHoraire;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button btnRechercherFs;
		private System.Windows.Forms.TextBox txtFournService;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDateHeure;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColReferenceHoraire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColClientHoraire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeurHoraire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDateOccurence;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColFournService;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColActionHoraire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColStatutHoraire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeHoraire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProvenanceHoraire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColUsagerHoraire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccHoraire;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColClient;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeur;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColFacture;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColPaiement;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColSousTotal;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalPaye;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeTransac;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColReferenceDetail;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDateDtl;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColLigne;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProduitStock;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColValeurModif;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColQteComm;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColQteExp;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColQteRes;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColUm;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColPrix;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColEsc;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColActionDtl;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColUsagerDtl;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region ::Constructeur::
		/// <summary>
		/// Default entry point: the filters start empty and nothing is searched until the user
		/// presses a generate button.
		/// </summary>
		public frmHistorique()
		{
			InitializeComponent();
			// Must be set before any header rows are styled, because InteractionEntete assigns
			// this font to cells.
			underlineFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline);
			Chargement();
		}

		/// <summary>
		/// Opens the form already focused on one transaction: reference goes into both tracking
		/// tabs and both searches run at once. idSuccursale is accepted but not read in this
		/// constructor.
		/// </summary>
		public frmHistorique(string reference, int idSuccursale)
		{
			InitializeComponent();
			underlineFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline);
			// Chargement runs before the reference is written, so its text-box resets and default
			// selections do not wipe out the value set below.
			Chargement();

			this.txtRefSuivi.Text = reference;
			this.txtRefSuiviHoraire.Text = reference;

			// The click handlers are called directly with null sender and event args, so they must
			// not rely on either; the reference fields are filled first because the searches read
			// them.
			btnGenererSuivi_Click(null, null);
			btnGenererHistoHoraire_Click(null, null);
			// The transaction tracking tab is brought to the front after both searches have run,
			// so it is the first view shown.
			qtacHistorique.SelectedTab = qTabSuivi;
		}
		#endregion

		#region ::Methode::
		#region ::Traduction::
		/// <summary>
		/// Sets the captions of the inventory tab from the Strings.en_CA resource class, whatever
		/// the language; only when Langue.IsAnglais() is true are the tracking tabs, their labels,
		/// grid headers and buttons given the English texts hard-coded below, otherwise they keep
		/// their designer texts.
		/// </summary>
		private void ChargerTraductions()
		{
			this.Text = Strings.en_CA.RapportHistorique.Historiqe;
			lblProduitStock.Text = Strings.en_CA.RapportHistorique.ProduitStock;
			lblUsager.Text = Strings.en_CA.RapportHistorique.Usager;
			lblDu.Text = Strings.en_CA.RapportHistorique.Du;
			lblAu.Text = Strings.en_CA.RapportHistorique.Au;
			lblProvenance.Text = Strings.en_CA.RapportHistorique.Provenance;
			lblUsagerInventaire.Text = Strings.en_CA.RapportHistorique.Usager;
			lblSuccInventaire.Text = Strings.en_CA.RapportHistorique.Succursale;
			lblRefInventaire.Text = Strings.en_CA.RapportHistorique.Reference;
			lblActionPosee.Text = Strings.en_CA.RapportHistorique.ActionPosee;
			lblLegende.Text = Strings.en_CA.RapportHistorique.Legende;
			if (Langue.IsAnglais())
			{
				this.qTabSuivi.Text = "Transaction tracking";
				this.qTabSuiviHoraire.Text = "Schedule tracking";
				this.qtabInventaire.Text = "Inventory";
				this.label5.Text = "Reference";
				this.label3.Text = "Line";
				this.label8.Text = "From";
				this.label7.Text = "To";
				this.label6.Text = "User";
				this.label9.Text = "Product/Stock";
				this.label2.Text = "Performed action";
				this.label1.Text = "Branch";
				this.label4.Text = "Consult the old transaction tracking";
				this.ColDate.HeaderText = "Date/Hour";
				this.ColClient.HeaderText = "Customer";
				this.ColVendeur.HeaderText = "Salesperson";
				this.ColFacture.HeaderText = "Invoice";
				this.ColPaiement.HeaderText = "Payment";
				this.dataGridViewTextBoxColumn13.HeaderText = "Performed action";
				this.ColSousTotal.HeaderText = "Sub-total";
				this.ColTotalPaye.HeaderText = "Total paid";
				this.ColTypeTransac.HeaderText = "Status";
				this.dataGridViewTextBoxColumn14.HeaderText = "User";
				this.ColSuccursale.HeaderText = "Branch";
				this.tabDetail.Text = "Retail line";
				this.ColDateDtl.HeaderText = "Date/Hour";
				this.ColLigne.HeaderText = "Line";
				this.ColProduitStock.HeaderText = "Product/Stock";
				this.dataGridViewTextBoxColumn15.HeaderText = "Description";
				this.ColValeurModif.HeaderText = "Modified";
				this.ColQteComm.HeaderText = "Qty ordered";
				this.ColQteExp.HeaderText = "Qty delivered";
				this.ColQteRes.HeaderText = "Qty reserved";
				this.dataGridViewTextBoxColumn16.HeaderText = "Cost";
				this.ColPrix.HeaderText = "Price (U)";
				this.ColEsc.HeaderText = "Discount";
				this.ColStatut.HeaderText = "Status";
				this.ColActionDtl.HeaderText = "Performed action";
				this.ColUsagerDtl.HeaderText = "User";
				this.dataGridViewTextBoxColumn17.HeaderText = "Branch";
				this.label13.Text = "Reference";
				this.label17.Text = "From";
				this.label15.Text = "To";
				this.label14.Text = "User";
				this.label12.Text = "Service provider";
				this.label11.Text = "Performed action";
				this.label10.Text = "Branch";

				// Schedule grid headers are set by position, not by column field, so these 12
				// indexes (0 to 11) depend on the order of the columns in dgvHoraire; moving a
				// column in the designer would put a header on the wrong column.
				this.dgvHoraire.Columns[0].HeaderText = "Date/Hour";
				this.dgvHoraire.Columns[1].HeaderText = "Reference";
				this.dgvHoraire.Columns[2].HeaderText = "Customer";
				this.dgvHoraire.Columns[3].HeaderText = "Salesperson";
				this.dgvHoraire.Columns[4].HeaderText = "Scheduled date";
				this.dgvHoraire.Columns[5].HeaderText = "Service provider";
				this.dgvHoraire.Columns[6].HeaderText = "Performed action";
				this.dgvHoraire.Columns[7].HeaderText = "Status";
				this.dgvHoraire.Columns[8].HeaderText = "Schedule type";
				this.dgvHoraire.Columns[9].HeaderText = "Form";
				this.dgvHoraire.Columns[10].HeaderText = "User";
				this.dgvHoraire.Columns[11].HeaderText = "Branch";

				this.btnGenererHistoHoraire.Text = "Generate history";
				this.btnGenererHistorique.Text = "Generate history";
				this.btnGenererSuivi.Text = "Generate history";



			}
		}

		#endregion
		#region ::Chargement::
		/// <summary>
		/// One-time setup shared by both constructors: filter inputs, default dates, combo
		/// contents, key filters and detail grid events, in that order.
		/// </summary>
		private void Chargement()
		{
			this.connexion = new ConnexionMySQL();
			EvenementControle ec = new EvenementControle(this);
			// The filter controls of all three tabs are passed here; for the date pickers it is
			// their inner txtDate text box that is given, not the ChoixDate control itself.
			ec.ActiverEntree(txtProduit, txtReference, txtUsager, this.dtpAu.txtDate, this.dtpDu.txtDate,
							cmbProvenance, cmbSucc, cmbAction, txtLigne, txtRefSuiviHoraire, txtRefSuivi, this.dtpAuSuivi.txtDate,
				this.dtpDuSuivi.txtDate, cmbActionSuivi, cmbSuccSuivi, txtUsagerSuivi, txtProduitStckSuivi, txtUsagerSuiviHoraire, cmbActionSuiviHoraire, cmbSuccSuiviHoraire,
				txtFournService, dtpDuSuiviHoraire.txtDate, dtpAuSuiviHoraire.txtDate);
			
            this.underlineAndBoldFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline | System.Drawing.FontStyle.Bold);

			// The inventory range starts on day 1 of the current month and year and ends now,
			// while the two tracking ranges both start and end on the current moment.
			dtpDu.Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			dtpAu.Date = DateTime.Now;
			dtpDuSuivi.Date = DateTime.Now;
			dtpAuSuivi.Date = DateTime.Now;
			dtpDuSuiviHoraire.Date = DateTime.Now;
			dtpAuSuiviHoraire.Date = DateTime.Now;

			// The "all branches" entry is added first, ahead of the branch names, so it sits at
			// index 0 in each of the three branch combos.
			if (Langue.IsAnglais())
			{
				cmbSucc.Items.Add("All branches");
				cmbSuccSuivi.Items.Add("All branches");
				cmbSuccSuiviHoraire.Items.Add("All branches");
			}
			else
			{
				cmbSucc.Items.Add("Toutes les succursales");
				cmbSuccSuivi.Items.Add("Toutes les succursales");
				cmbSuccSuiviHoraire.Items.Add("Toutes les succursales");
			}

			// The same list of branch names fills all three combos, so they share the same item
			// order.
			foreach (String succ in Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetListeNomSuccursale())
			{
				cmbSucc.Items.Add(succ);
				cmbSuccSuivi.Items.Add(succ);
				cmbSuccSuiviHoraire.Items.Add(succ);
			}
			 
			string transf =  Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Auth.IdSuccursale, null, null);
			// Index 0 is the "all branches" entry added above, so every tab starts with no single
			// branch chosen.
			cmbSucc.SelectedIndex = 0;
			cmbSuccSuivi.SelectedIndex = 0;
			cmbSuccSuiviHoraire.SelectedIndex = 0;

			// A blank entry at index 0, selected by default, comes before the origin names; the
			// same pattern is used for every action combo below.
			cmbProvenance.Items.Add("");
			foreach (String succ in MouvementInv.LstProvenanceToString())
			{
				cmbProvenance.Items.Add(succ);}
			cmbProvenance.SelectedIndex = 0;

			cmbAction.Items.Add("");
			// Inventory actions are added in the order LstActionToString returns them, while the
			// two tracking action lists below are sorted alphabetically with OrderBy before being
			// added.
			foreach (String act in MouvementInv.LstActionToString())
			{
				cmbAction.Items.Add(act);}
			cmbAction.SelectedIndex = 0;

			this.cmbActionSuivi.Items.Add("");
			this.cmbActionSuivi.Items.AddRange(SuiviTransaction.GetLstActionPoseeToString().OrderBy(str => str).ToArray());
			cmbActionSuivi.SelectedIndex = 0;

			this.cmbActionSuiviHoraire.Items.Add("");
			this.cmbActionSuiviHoraire.Items.AddRange(SuiviHoraire.GetLstAction().OrderBy(str => str).ToArray());
			cmbActionSuiviHoraire.SelectedIndex = 0;

			// The Date values assigned above are followed by clearing the text of each picker's
			// inner text box, so all six date fields are shown empty once loading ends.
			dtpDu.txtDate.ResetText();
			dtpAu.txtDate.ResetText();

			dtpDuSuivi.txtDate.ResetText();
			dtpAuSuivi.txtDate.ResetText();

			dtpDuSuiviHoraire.txtDate.ResetText();
			dtpAuSuiviHoraire.txtDate.ResetText();

			// The four reference and line fields share one key filter that lets through only digit
			// keys and backspace.
			txtReference.KeyPress += new KeyPressEventHandler(KeyPressEvent);
			txtRefSuivi.KeyPress += new KeyPressEventHandler(KeyPressEvent);
			txtLigne.KeyPress += new KeyPressEventHandler(KeyPressEvent);
			txtRefSuiviHoraire.KeyPress += new KeyPressEventHandler(KeyPressEvent);

			// Chargement runs once per constructor, so these detail grid handlers are attached
			// only once per form instance.
			this.dgvDetail.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvDetail_CellFormatting);
			this.dgvDetail.CellClick += new DataGridViewCellEventHandler(dgvDetail_CellClick);
		}
		#endregion

		/// <summary>
		/// Drops every typed key that is neither a numeric character nor backspace by marking it
		/// handled; for example '7' and backspace pass, while 'a', '-' and '.' are dropped, so no
		/// sign or decimal point can be typed. Char.IsNumber also accepts Unicode numeric
		/// characters beyond 0 to 9.
		/// </summary>
		private void KeyPressEvent(object sender, KeyPressEventArgs e)
		{
			if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)Keys.Back)
				e.Handled = true;
		}
		
		/// <summary>
		/// Colours the header grid cells tied to each row's recorded action, reading the action
		/// from lstAffSuivis at the same index as the row; it has to run after dgvEntete is filled
		/// from that list, since styles are set on existing rows only.
		/// </summary>
		private void InteractionEntete()
		{
			// The loop is bounded by the grid's row count but reads the list by the same index, so
			// a list shorter than the grid throws an out-of-range exception.
			for (int i = 0; i < this.dgvEntete.RowCount; i++)
			{
				// Cell indexes are positional; an action missing from every case below leaves its
				// row with the default style, and each case sets both BackColor and
				// SelectionBackColor so the highlight stays visible when the row is selected.
				switch (lstAffSuivis[i].Action)
				{
					case SuiviTransaction.ActionPosee.changementDateTransac:
					case SuiviTransaction.ActionPosee.appelService:
					case SuiviTransaction.ActionPosee.requisition:
					case SuiviTransaction.ActionPosee.copierSoumission:
					case SuiviTransaction.ActionPosee.changementDateRequise:
					case SuiviTransaction.ActionPosee.requisitionClient:
						//on change le style de chaque cellule concernée 
						this.dgvEntete.Rows[i].Cells[5].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[5].Style.SelectionBackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[5].Style.Font = underlineFont;
						this.dgvEntete.Rows[i].Cells[5].ToolTipText = lstAffSuivis[i].Commentaire;
						break;

					case SuiviTransaction.ActionPosee.nouvelleTransaction:
					case SuiviTransaction.ActionPosee.annulerTransaction:
					case SuiviTransaction.ActionPosee.soumissionABv:
						// New, cancelled and quote-to-sale transactions tint cell 5 only, with no
						// underline or tooltip.
						this.dgvEntete.Rows[i].Cells[5].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[5].Style.SelectionBackColor = Util.GetCouleurTextbox;
						break;

					case SuiviTransaction.ActionPosee.changementDateFacture:
						// An invoice date change tints both cell 5 and cell 3, and only cell 5
						// gets the underline and the comment tooltip.
						this.dgvEntete.Rows[i].Cells[5].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[5].Style.SelectionBackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[3].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[3].Style.SelectionBackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[5].Style.Font = underlineFont;
						this.dgvEntete.Rows[i].Cells[5].ToolTipText = lstAffSuivis[i].Commentaire;
						break;

					case SuiviTransaction.ActionPosee.changementClient:
						// A customer change tints cell 1 only; for example, a row whose action is
						// changementClient gets no other styling.
						this.dgvEntete.Rows[i].Cells[1].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[1].Style.SelectionBackColor = Util.GetCouleurTextbox;
						break;

					case SuiviTransaction.ActionPosee.changementSuccursale:
						// A branch change tints cell 10, the highest index touched here, so the
						// header grid must have at least 11 columns.
						this.dgvEntete.Rows[i].Cells[10].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[10].Style.SelectionBackColor = Util.GetCouleurTextbox;
						break;

					case SuiviTransaction.ActionPosee.changementVendeur:
						// A salesperson change tints cell 2 only.
						this.dgvEntete.Rows[i].Cells[2].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[2].Style.SelectionBackColor = Util.GetCouleurTextbox;
						break;

					case SuiviTransaction.ActionPosee.autorisePar:
						// An authorisation tints cells 5 and 9 together, without underline or
						// tooltip.
						this.dgvEntete.Rows[i].Cells[5].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[5].Style.SelectionBackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[9].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[9].Style.SelectionBackColor = Util.GetCouleurTextbox;

						break;

					case SuiviTransaction.ActionPosee.facture:
					case SuiviTransaction.ActionPosee.factureTransfere:
                    case SuiviTransaction.ActionPosee.retrograderFacture:
					case SuiviTransaction.ActionPosee.retrograderEnSoumission:
						// Invoicing, invoice transfer and the two downgrade actions all tint cell
						// 3 only.
						this.dgvEntete.Rows[i].Cells[3].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[3].Style.SelectionBackColor = Util.GetCouleurTextbox;
						break;


					case SuiviTransaction.ActionPosee.paiementEffectue:
					case SuiviTransaction.ActionPosee.paiementAnnule:
					case SuiviTransaction.ActionPosee.paiementTransfere:
					case SuiviTransaction.ActionPosee.paiementModifie:
						// Every payment action tints cells 4 and 7 together.
						this.dgvEntete.Rows[i].Cells[4].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[7].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[4].Style.SelectionBackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[7].Style.SelectionBackColor = Util.GetCouleurTextbox;
						break;

					case SuiviTransaction.ActionPosee.retourMarchandise:
					case SuiviTransaction.ActionPosee.sousTotalModifie:
					case SuiviTransaction.ActionPosee.retourMarchandiseAnnule:
                    case SuiviTransaction.ActionPosee.sousTotalMultipleLigne:
                    case SuiviTransaction.ActionPosee.sousTotalMultipleLigneAnnule:
						// Merchandise returns and sub-total changes, single or multi-line and
						// their cancellations, all tint cell 6 only.
						this.dgvEntete.Rows[i].Cells[6].Style.BackColor = Util.GetCouleurTextbox;
						this.dgvEntete.Rows[i].Cells[6].Style.SelectionBackColor = Util.GetCouleurTextbox;
						break;


				}
			}
		}
		#endregion
	}
}
