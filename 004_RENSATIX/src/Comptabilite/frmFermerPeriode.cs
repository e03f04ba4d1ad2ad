/*
 * Windows form for closing accounting periods and fiscal years, and for exporting a chosen fiscal
 * year's reports. Period rows come from the database into lstPeriodes, and the grid runs in
 * virtual mode, reading that list through CellValueNeeded and CellFormatting. The period to close
 * is the first open period in the list; its id is kept in lblPeriodeAFermer.Tag for the click and
 * close handlers. Closing the last period of a year also closes the year and writes opening
 * entries, one per branch and currency, into the next year's first period. The export items build
 * the checked reports once for the selected exercise, either as a print preview or as one Excel
 * workbook with a sheet per report.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite.XtraRapportComptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Rapports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public class frmFermerPeriode : QRibbonForm
	{
		/// <summary>
		/// Rows loaded by RemplirTblPeriode; the grid holds no data of its own, so every
		/// virtual-mode handler indexes into this list and checks its bounds first.
		/// </summary>
		private List<Exercice.Periode> lstPeriodes;
		/// <summary>
		/// Applied by dgvPeriodes_CellFormatting to every cell of a closed period.
		/// </summary>
		private Font strikeout_font;
		private QRibbonCaption qRibbonCaption1;
		private QToolBar qToolBar1;
		private QToolItem qitmQuitter;
		private Label label1;
		private CustomDataGridView dgvPeriodes;
		private DataGridViewTextBoxColumn ColPeriode;
		private DataGridViewTextBoxColumn ColDescription;
		private DataGridViewTextBoxColumn ColDu;
		private DataGridViewTextBoxColumn ColAu;
		private DataGridViewTextBoxColumn ColStatut;
		private Label label2;
		private Label lblPeriodeAFermer;
		private QButton btnFermerPeriode;
		private Label label3;
		private Label lblMsgAnneeFinanciere;
		private Label lblNouvelleExercice;
		private QButton btnGenererNouvelleExercice;
		private DevExpress.XtraEditors.ProgressBarControl proBar;
		private Label label4;
		private ComboBox cmbExercice;
		private Label label14;
		private CheckBox chkInclureBalanceVerif;
		private CheckBox chkInclureComptesDetailles;
		private CheckBox chkInclureBilan;
		private CheckBox chkInclureEtatResultats;
		private Label label5;
		private Label label6;
		private TextBox txtCourriel;
		private QToolBar qToolBar2;
		private QToolItem qitmCourriel;
		private QToolItem qitmGenerer;
		private QToolItem qitmGenererExcel;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The designer builds the controls first, then the English captions override the French
		/// ones, then data is loaded; the period grid itself is filled only in the Shown handler.
		/// </summary>
		public frmFermerPeriode()
		{
			InitializeComponent();

			strikeout_font = new Font("Microsoft Sans Serif", 9, FontStyle.Strikeout);

			ChargerTraduction();
			Chargement();
		}
		/// <summary>
		/// Runs only for English; the French texts set in InitializeComponent stay in place
		/// otherwise.
		/// </summary>
		private void ChargerTraduction()
		{
			if (Langue.IsAnglais())
			{
				this.Text = "Fiscal year && Period";

				qitmQuitter.Title = "Close";

				label1.Text = "Periods";
				ColPeriode.HeaderText = "Period";
				ColDu.HeaderText = "From";
				ColAu.HeaderText = "To";
				ColStatut.HeaderText = "Status";

				label2.Text = "Close next period";
				btnFermerPeriode.Text = "Close";

				lblMsgAnneeFinanciere.Text = "*** Warning you arrive at the end of your fiscal year. " +
											 "After closing this period, your fiscal year will also be closed. Make sure you have entered your adjusting entries and any other changes as this fiscal year will be blocked. " +
											 "The system will automatically generate the opening balances. Warning, this action is irreversible.";

				label3.Text = "Start next fiscal year";
				btnGenererNouvelleExercice.Text = "Generate";

				label4.Text = "Sends accounting data";
				qitmCourriel.Title = "Send by email";
				qitmGenerer.Title = "Generate on screen / print";
				qitmGenererExcel.Title = "Generate an Excel file";

				label14.Text = "Exercise";
				label5.Text = "Include";

				// The report check boxes take their captions from the shared report-name helper,
				// so the boxes match the sheet names GetExcel gives the exported worksheets.
				chkInclureBalanceVerif.Text = Comptabilite.RapportsToString(Comptabilite.Rapports.balanceDeVerification);
				chkInclureBilan.Text = Comptabilite.RapportsToString(Comptabilite.Rapports.bilan);
				chkInclureComptesDetailles.Text = Comptabilite.RapportsToString(Comptabilite.Rapports.grandLivre);
				chkInclureEtatResultats.Text = Comptabilite.RapportsToString(Comptabilite.Rapports.etatDesResultats);

				label6.Text = "Email";
			}
		}
		/// <summary>
		/// Fills the next-year label and the exercise list, preselects an exercise, then wires the
		/// report check boxes.
		/// </summary>
		private void Chargement()
        {
			lblNouvelleExercice.Text = MethodesComptabilite.GetNouvelleDescriptionAnneeFinanciere();

			// Sorted by end date, newest first, so index 0 is the most recent exercise when no
			// exercise contains today.
			List<Exercice> lstExercice = Singleton.GetInstance.GetDatabase.GetExercice.GetLstExercice().OrderByDescending(e => e.Fin.Date).ToList();
			// ValueMember must be set before DataSource so that SelectedValue below can match on
			// IdExercice.
			cmbExercice.ValueMember = "IdExercice";
			cmbExercice.DisplayMember = "Description";
			cmbExercice.DataSource = lstExercice;

			// Prefers the exercise whose dates contain today; with none, falls back to the first
			// item, and with an empty list nothing is selected.
			Exercice exercice = Singleton.GetInstance.GetDatabase.GetExercice.GetExerciceParDate(DateTime.Now);
			if (exercice != null)
				cmbExercice.SelectedValue = exercice.IdExercice;
            else if (cmbExercice.Items.Count > 0)
				cmbExercice.SelectedIndex = 0;

			chkInclureBalanceVerif.CheckedChanged += CheckChangedEvent;
			chkInclureBilan.CheckedChanged += CheckChangedEvent;
			chkInclureComptesDetailles.CheckedChanged += CheckChangedEvent;
			chkInclureEtatResultats.CheckedChanged += CheckChangedEvent;
			// Called once by hand so the export items start disabled if no box is checked.
			CheckChangedEvent(null, null);
		}
		/// <summary>
		/// With loadFromDb true, reloads the periods still relevant to closing; with false, the
		/// current lstPeriodes is only redrawn. Adding N empty rows is enough, because virtual mode
		/// pulls each value from lstPeriodes.
		/// </summary>
		private void RemplirTblPeriode(bool loadFromDb)
		{
			dgvPeriodes.Rows.Clear();

			if (loadFromDb)
				lstPeriodes = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriodePourFermeture();

			// On an empty list the grid stays empty and the close label keeps its previous text
			// and Tag.
			if (lstPeriodes.Count > 0)
			{
				dgvPeriodes.Rows.Add(lstPeriodes.Count);

				// Finds the period containing today's date and highlights its row; IndexOf on a
				// null Find result gives -1, so no row is coloured when today is outside every
				// period.
				int index = lstPeriodes.IndexOf(lstPeriodes.Find(p => DateTime.Now.Date >= p.Debut.Date && DateTime.Now.Date <= p.Fin.Date));
				if (index > -1)
				{
					foreach (DataGridViewCell c in dgvPeriodes.Rows[index].Cells)
						c.Style.BackColor = Color.LightGreen;
				}

				// The first open period in list order is the one offered for closing.
				Exercice.Periode periodeAFermer = lstPeriodes.Find(p => p.Fermer == false);
				Exercice exer = Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periodeAFermer.IdExercice);

				// Upper-cases the first letter only when the description has more than one
				// character; a one-character description is shown unchanged.
				string desc = periodeAFermer.Description;
				if (periodeAFermer.Description.Length > 1)
					desc = periodeAFermer.Description[0].ToString().ToUpper() + periodeAFermer.Description.Substring(1);

				// The Tag carries the period id to lblPeriodeAFermer_Click and
				// btnFermerPeriode_Click, which both return early when it is null.
				lblPeriodeAFermer.Tag = periodeAFermer.IdPeriode;
				lblPeriodeAFermer.Text = string.Format("# {0} {1}      {2} - {3} ({4})",
													   periodeAFermer.Ordre, desc, periodeAFermer.Debut.ToShortDateString(), periodeAFermer.Fin.ToShortDateString(), exer.Description);

				// The year-end warning shows only when the period's Ordre equals the number of the
				// last period of a year.
				int numPeriodeFinAnnee = Singleton.GetInstance.GetDatabase.GetExercice.GetNumeroDernierePeriode();
				if (periodeAFermer.Ordre == numPeriodeFinAnnee)
					lblMsgAnneeFinanciere.Visible = true;
				else
					lblMsgAnneeFinanciere.Visible = false;

				try
				{
					// Scrolls so the row just above the period to close is the first visible one.
					// When that period is row 0, the index is -1, which the grid rejects with an
					// exception, and the empty catch ignores it.
					dgvPeriodes.FirstDisplayedScrollingRowIndex = lstPeriodes.IndexOf(periodeAFermer) - 1;
				}
				catch (Exception) { }

				dgvPeriodes.ClearSelection();
			}
		}
		/// <summary>
		/// Enables the three export items when at least one report is checked, and disables all
		/// three when none is, so GetMainReport and GetExcel always have a report to build.
		/// </summary>
		private void CheckChangedEvent(object sender, EventArgs e)
        {
			if (!chkInclureBalanceVerif.Checked &&
				!chkInclureBilan.Checked &&
				!chkInclureComptesDetailles.Checked &&
				!chkInclureEtatResultats.Checked)
			{
				qitmCourriel.Enabled = false;
				qitmGenerer.Enabled = false;
				qitmGenererExcel.Enabled = false;
			}
			else
            {
				qitmCourriel.Enabled = true;
				qitmGenerer.Enabled = true;
				qitmGenererExcel.Enabled = true;
			}
		}
		/// <summary>
		/// Builds the trial balance for exer. When a previous exercise exists and is still open,
		/// its net income is added to the retained-earnings account (IdCompteBNR), because that
		/// income has not yet been carried into the new year by closing.
		/// </summary>
		private XtraBalanceVerif GenererBalanceVerification(ReportHeader header, Exercice exer, Exercice exercicePrecedent, RENSATIX.Entites.Parametre.Comptabilite param)
		{
			header.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.balanceDeVerification).ToUpper();

			List<CompteGL.AffBalance> lstBalance = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstBalanceAvecCalculSoldeOuverture(exer, null, null);

			foreach (CompteGL.AffBalance b in lstBalance)
			{
				if (exer != null && exercicePrecedent != null)
				{
					if (!exercicePrecedent.Fermer)
					{
						// Revenue and expense accounts are skipped; only balance-sheet accounts
						// can match the retained-earnings id.
						if (b.GetCompte().CategorieDuCompte == CompteGL.Categorie.revenus || b.GetCompte().CategorieDuCompte == CompteGL.Categorie.depenses) { }
						else
						{
							if (b.IdCompte == param.IdCompteBNR)
							{
								// A positive result goes to Credit and a negative one to Debit,
								// added with its sign: 1500 makes Credit +1500, -200 makes Debit
								// -200.
								decimal beneficeNet = Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetBeneficeNet(exercicePrecedent, null, null);
								if (beneficeNet >= 0)
									b.Credit += beneficeNet;
								else
									b.Debit += beneficeNet;
							}
						}
					}
				}
			}

			XtraBalanceVerif balance = new XtraBalanceVerif(header, lstBalance);
			balance.CreateDocument();

			return balance;
		}
		/// <summary>
		/// Builds the balance sheet for exer, folding the previous open year's net income into the
		/// retained-earnings line, then appending one line for the current year's net income.
		/// </summary>
		private XtraBilan GenererBilan(ReportHeader header, Exercice exer, Exercice exercicePrecedent, RENSATIX.Entites.Parametre.Comptabilite param)
        {
			header.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.bilan).ToUpper();

			List<Comptabilite.Bilan> lstBilan = Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstBilan(exer, null, null, 0);

			if (exercicePrecedent != null && !exercicePrecedent.Fermer)
			{
				Comptabilite.Bilan bilanBNR = lstBilan.Find(b => b.GetIdCompteGL() == param.IdCompteBNR);
				decimal beneficeNet = Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetBeneficeNet(exercicePrecedent, null, null);

				// With a nonzero result and an existing line, the amount is added to it; with no
				// line, one is built from the account's number and currency; a zero result changes
				// nothing.
				if (beneficeNet != 0 && bilanBNR != null)
				{
					bilanBNR.Credit += beneficeNet > 0 ? beneficeNet : 0;
					bilanBNR.Debit += beneficeNet < 0 ? beneficeNet : 0;
				}
				else if (beneficeNet != 0 && bilanBNR == null)
				{
					CompteGL c = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(param.IdCompteBNR, null);

					bilanBNR = new Comptabilite.Bilan(param.IdCompteBNR);
					bilanBNR.CategorieCompte = CompteGL.Categorie.capitaux;
					bilanBNR.Credit = beneficeNet > 0 ? beneficeNet : 0;
					bilanBNR.Debit = beneficeNet < 0 ? beneficeNet : 0;
					bilanBNR.DescriptionCompte = Langue.IsAnglais() ? "Net Income / Loss" : "Bénéfice / Perte net";
					bilanBNR.NumeroCompte = c.Numero;
					bilanBNR.IdDevise = c.IdDevise;

					lstBilan.Add(bilanBNR);
				}
			}

			// The current-year result always gets its own equity line, built with id -5 and number
			// "999999999", carrying a positive amount in Credit or a negative one in Debit, as
			// with the retained-earnings line.
			decimal net = Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetBeneficeNetPourAnneeEnCours(exer, null, null);
			Comptabilite.Bilan b = new Comptabilite.Bilan(-5);
			b.CategorieCompte = CompteGL.Categorie.capitaux;
			b.Credit = net > 0 ? net : 0;
			b.Debit = net < 0 ? net : 0;
			b.DescriptionCompte = Langue.IsAnglais() ? "Net Income / Loss" : "Bénéfice / Perte net";
			b.NumeroCompte = "999999999";
			b.IdDevise = param.IdDeviseDefaut;
			lstBilan.Add(b);

			XtraBilan bilan = new XtraBilan(header, lstBilan, new XtraBilan.stParametres());
			bilan.CreateDocument();

			return bilan;
		}
		/// <summary>
		/// Builds the income statement for exer. No previous-year adjustment is made here, so this
		/// method takes neither the previous exercise nor the settings.
		/// </summary>
		private XtraEtatDesResultats GenererEtatDesResultats(ReportHeader header, Exercice exer)
        {
			header.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.etatDesResultats).ToUpper();

			List<Comptabilite.EtatDesResultats> lstEdr = Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstEtatDesResultats(exer, null, null, null, 0);

			XtraEtatDesResultats edr = new XtraEtatDesResultats(header, lstEdr, new XtraEtatDesResultats.stParametres());
			edr.CreateDocument();

			return edr;
		}
		/// <summary>
		/// Sets the header title without upper-casing, unlike the other report builders.
		/// </summary>
		private XtraCharteComptesGL GenererCharteDesComptes(ReportHeader header)
        {
			header.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.charteComptesGL);

			List<CompteGL> lstCharteComptes = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCharteDesComptes();

			XtraCharteComptesGL xtra = new XtraCharteComptesGL(header, lstCharteComptes);
			xtra.CreateDocument();

			return xtra;
        }
		/// <summary>
		/// Builds every checked report for the selected exercise into one combined report for the
		/// print preview; unchecked reports are passed on as null.
		/// </summary>
		private DevExpress.XtraReports.UI.XtraReport GetMainReport()
        {
			InfoCompagnie i = new InfoCompagnie();
			RENSATIX.Entites.Parametre.Comptabilite p = new RENSATIX.Entites.Parametre.Comptabilite();
			Exercice exer = (Exercice)cmbExercice.SelectedItem;
			// The previous exercise is looked up by number; the balance, ledger and balance-sheet
			// builders use it for the retained-earnings adjustment.
			Exercice exerPrecedent = Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exer.Numero);

			// One header is shared by all reports; each builder overwrites Title before creating
			// its document.
			ReportHeader header = new ReportHeader();
			header.Company = i.Nom;
			header.Reference = string.Format("{0} ({1} - {2})", exer.Description, exer.Debut.ToShortDateString(), exer.Fin.ToShortDateString());

			XtraBalanceVerif ubalance = null;
			XtraComptesDetailles ucdetail = null;
			XtraBilan ubilan = null;
			XtraEtatDesResultats uedr = null;
			XtraCharteComptesGL ucharte = null;

			if (chkInclureBalanceVerif.Checked)
				ubalance = GenererBalanceVerification(header, exer, exerPrecedent, p);

			if (chkInclureComptesDetailles.Checked)
				ucdetail = MethodesComptabilite.GetGrandLivre(header, exer, exerPrecedent, null, null, null, string.Empty, string.Empty, true);

			if (chkInclureBilan.Checked)
				ubilan = GenererBilan(header, exer, exerPrecedent, p);

			if (chkInclureEtatResultats.Checked)
				uedr = GenererEtatDesResultats(header, exer);

			XtraDonneesComptables xtra = new XtraDonneesComptables(ubalance,
																   ucdetail,
																   ubilan,
																   uedr,
																   ucharte);
			xtra.CreateDocument();

			return xtra;
		}
		/// <summary>
		/// Builds the same checked reports as GetMainReport, each in Excel layout. Each report is
		/// exported to xlsx in memory, loaded into a temporary workbook, and its first sheet is
		/// copied into a new sheet of the result named after the report.
		/// </summary>
		private Workbook GetExcel()
        {
			InfoCompagnie i = new InfoCompagnie();
			RENSATIX.Entites.Parametre.Comptabilite p = new RENSATIX.Entites.Parametre.Comptabilite();
			Exercice exer = (Exercice)cmbExercice.SelectedItem;
			Exercice exerPrecedent = Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exer.Numero);

			ReportHeader header = new ReportHeader();
			header.Company = i.Nom;
			header.Reference = string.Format("{0} ({1} - {2})", exer.Description, exer.Debut.ToShortDateString(), exer.Fin.ToShortDateString());

			Workbook workbook = new Workbook();

			if (chkInclureBalanceVerif.Checked)
			{
				XtraBalanceVerif xtra = GenererBalanceVerification(header, exer, exerPrecedent, p);
				// Layout and raw-data export options are set before CreateDocument is called
				// again, so the exported document reflects the Excel layout.
				xtra.ExcelLayout();
				xtra.ExportOptions.Xlsx.RawDataMode = true;
				xtra.ExportOptions.Xlsx.ShowGridLines = true;
				xtra.CreateDocument();

				// The stream only carries the xlsx bytes from ExportToXlsx to LoadDocument, and is
				// disposed once the sheet has been copied.
				using (MemoryStream stream = new MemoryStream())
				{
					xtra.ExportToXlsx(stream);
					var tempWorkbook = new Workbook();
					tempWorkbook.LoadDocument(stream);

					Worksheet worksheet = workbook.Worksheets.Add();
					worksheet.CopyFrom(tempWorkbook.Worksheets[0]);
					worksheet.Name = Comptabilite.RapportsToString(Comptabilite.Rapports.balanceDeVerification);
				}
			}

			if (chkInclureComptesDetailles.Checked)
			{
				XtraComptesDetailles xtra = MethodesComptabilite.GetGrandLivre(header, exer, exerPrecedent, null, null, null, string.Empty, string.Empty, true);
				xtra.ExcelLayout();
				xtra.ExportOptions.Xlsx.RawDataMode = true;
				xtra.ExportOptions.Xlsx.ShowGridLines = true;
				xtra.CreateDocument();
				
				using (MemoryStream stream = new MemoryStream())
				{
					xtra.ExportToXlsx(stream);
					var tempWorkbook = new Workbook();
					tempWorkbook.LoadDocument(stream);

					Worksheet worksheet = workbook.Worksheets.Add();
					worksheet.CopyFrom(tempWorkbook.Worksheets[0]);
					worksheet.Name = Comptabilite.RapportsToString(Comptabilite.Rapports.grandLivre);
				}
			}

			if (chkInclureBilan.Checked)
			{
				XtraBilan xtra = GenererBilan(header, exer, exerPrecedent, p);
				xtra.ExcelLayout();
				xtra.ExportOptions.Xlsx.RawDataMode = true;
				xtra.ExportOptions.Xlsx.ShowGridLines = true;
				xtra.CreateDocument();

				using (MemoryStream stream = new MemoryStream())
				{
					xtra.ExportToXlsx(stream);
					var tempWorkbook = new Workbook();
					tempWorkbook.LoadDocument(stream);

					Worksheet worksheet = workbook.Worksheets.Add();
					worksheet.CopyFrom(tempWorkbook.Worksheets[0]);
					worksheet.Name = Comptabilite.RapportsToString(Comptabilite.Rapports.bilan);
				}
			}

			if (chkInclureEtatResultats.Checked)
			{
				XtraEtatDesResultats xtra = GenererEtatDesResultats(header, exer);
				xtra.ExcelLayout();
				xtra.ExportOptions.Xlsx.RawDataMode = true;
				xtra.ExportOptions.Xlsx.ShowGridLines = true;
				xtra.CreateDocument();

				using (MemoryStream stream = new MemoryStream())
				{
					xtra.ExportToXlsx(stream);
					var tempWorkbook = new Workbook();
					tempWorkbook.LoadDocument(stream);

					Worksheet worksheet = workbook.Worksheets.Add();
					worksheet.CopyFrom(tempWorkbook.Worksheets[0]);
					worksheet.Name = Comptabilite.RapportsToString(Comptabilite.Rapports.etatDesResultats);
				}
			}

			// Removes the first worksheet, the one the new Workbook held before any report sheet
			// was added, leaving only the report sheets.
			workbook.Worksheets.RemoveAt(0);

			return workbook;
		}
		private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Refresh paints the form before the database load in RemplirTblPeriode, which only runs
		/// once the form is shown.
		/// </summary>
		private void frmFermerPeriode_Shown(object sender, EventArgs e)
		{
			this.Refresh();
			this.RemplirTblPeriode(true);
		}
		/// <summary>
		/// Virtual-mode value source: each cell reads its period from lstPeriodes by row index.
		/// Rows outside the list get no value.
		/// </summary>
		private void dgvPeriodes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex > -1 && e.RowIndex < this.lstPeriodes.Count)
			{
				// Recomputed on every cell request; it marks the row of the period containing
				// today so StatutToString can describe it as current.
				int index = this.lstPeriodes.IndexOf(this.lstPeriodes.Find((p => DateTime.Now.Date >= p.Debut.Date && DateTime.Now.Date <= p.Fin.Date)));

				Exercice.Periode item = this.lstPeriodes[e.RowIndex];

				switch (this.dgvPeriodes.Columns[e.ColumnIndex].Name)
				{
					case "ColPeriode":
						e.Value = item.Ordre;
						break;

					case "ColDescription":
						e.Value = item.Description;
						break;

					case "ColDu":
						e.Value = item.Debut.ToShortDateString();
						break;

					case "ColAu":
						e.Value = item.Fin.ToShortDateString();
						break;

					case "ColStatut":
						e.Value = Exercice.StatutToString(item.Fermer, e.RowIndex == index);
						break;
				}
			}
		}
		/// <summary>
		/// Closed periods are drawn in strikethrough; open ones keep the grid's default font.
		/// </summary>
		private void dgvPeriodes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex > -1 && e.RowIndex < this.lstPeriodes.Count)
			{
				if (lstPeriodes[e.RowIndex].Fermer)
					e.CellStyle.Font = strikeout_font;
			}
		}
		/// <summary>
		/// Opens the trial balance of the period to close as a child of the same MDI parent, so the
		/// user can check it before closing.
		/// </summary>
		private void lblPeriodeAFermer_Click(object sender, EventArgs e)
		{
			if (this.lblPeriodeAFermer.Tag == null)
				return;

			frmBalanceVerification frm = new frmBalanceVerification(Convert.ToInt32(this.lblPeriodeAFermer.Tag));
			frm.MdiParent = this.MdiParent;
			frm.Show();
		}
		/// <summary>
		/// Closes the period whose id is in the label Tag. The current period is refused; for the
		/// last period of a year, an error dialog stops the close when a branch id of 0 is among
		/// the year's posted branches. After confirmation the period is closed and, at year end,
		/// the exercise is closed and opening entries are posted.
		/// </summary>
		private void btnFermerPeriode_Click(object sender, EventArgs e)
		{
			if (this.lblPeriodeAFermer.Tag == null)
				return;

			#region Valider périodes

			string msg;

			Exercice.Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(Convert.ToInt32(this.lblPeriodeAFermer.Tag));

			// Compares dates only, so a period ending today still counts as current.
			if (DateTime.Now.Date >= periode.Debut.Date && DateTime.Now.Date <= periode.Fin.Date)
			{
				if (Langue.IsAnglais())
					msg = "You can not close the current period";
				else
					msg = "Vous ne pouvez pas fermer la période courante";

				MessageBox.Show(msg, "Attention");
				return;
			}

			Exercice exer = null;
			int numPeriodeFinExercice = Singleton.GetInstance.GetDatabase.GetExercice.GetNumeroDernierePeriode();

			// Ordre equal to the last period number marks the year-end case; exer stays null
			// otherwise and the opening-entry block below is skipped.
			if (periode.Ordre == numPeriodeFinExercice)
			{
				exer = Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periode.IdExercice);

				List<int> lstIdSuccursales = Singleton.GetInstance.GetDatabase.GetCompteGL.GetIdsSuccursaleComptabiliseParExercice(exer.IdExercice);
				// A branch id of 0 aborts before the confirmation, so nothing has been closed yet.
				if (lstIdSuccursales.Exists(s => s == 0))
                {
					frmMsgErreurNonGerer f = new frmMsgErreurNonGerer(frmMsgErreurNonGerer.TypeDeMsg.fermetureAnneeFinanciere, "");
					f.ShowDialog();
					return;
				}

				if (Langue.IsAnglais())
					msg = string.Format("Do you want to close period {0} - {1} and fiscal year {2} - {3}? Warning, this action is irreversible.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString(), exer.Debut.ToShortDateString(), exer.Fin.ToShortDateString());
				else
					msg = string.Format("Désirez-vous fermer la periode {0} - {1} et l'exercice financier {2} - {3}? Attention, cette action est irréversible.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString(), exer.Debut.ToShortDateString(), exer.Fin.ToShortDateString());
			}
			else
            {
				if (Langue.IsAnglais())
					msg = string.Format("Do you want to close period {0} - {1}? Warning, this action is irreversible.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
				else
					msg = string.Format("Désirez-vous fermer la periode {0} - {1}? Attention, cette action est irréversible.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
			}

			if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
				return;

			this.Cursor = Cursors.AppStarting;

			#endregion

			#region Fermer période

			// Closing happens before the year-end block; if that block fails, the period stays
			// closed.
			periode.FermerPeriode();

			#endregion

			#region Ecriture comptable ouverture d'exercice

			if (periode.Ordre == numPeriodeFinExercice)
			{
				// Branch ids are read again after the period is closed; the opening entries are
				// written once for each of them.
				List<int> _lstIdSuccursales = Singleton.GetInstance.GetDatabase.GetCompteGL.GetIdsSuccursaleComptabiliseParExercice(exer.IdExercice);

				RENSATIX.Entites.Parametre.Comptabilite p = new RENSATIX.Entites.Parametre.Comptabilite();

				// The next exercise is created on demand when missing, then read again, so
				// ouverture is expected to exist afterwards.
				Exercice ouverture = Singleton.GetInstance.GetDatabase.GetExercice.GetExerciceSuivant(exer.Numero);
				if (ouverture == null)
                {
					MethodesComptabilite.CreerNouvelleExercice();
					ouverture = Singleton.GetInstance.GetDatabase.GetExercice.GetExerciceSuivant(exer.Numero);
				}

				string commentaire;
				if (Langue.IsAnglais())
					commentaire = string.Format("Opening balance {0}", ouverture.Description);
				else
					commentaire = string.Format("Solde d'ouverture {0}", ouverture.Description);

				// Period number 0 of the new exercise receives the opening entries.
				Exercice.Periode premierePeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParNumExerciseEtNumPeriode(ouverture.Numero, 0);
				List<CompteGL> lstCompteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGLPourSoldeOuverture();

				// The exercise is marked closed before its balances are read in the loop below.
				exer.FermerExercice();

				#region Barre de progression
				this.proBar.Visible = true;
				this.proBar.Refresh();
				#endregion

				// Accounts are grouped by currency so each branch gets one entry per currency,
				// each carrying only accounts in that currency.
				var group = lstCompteGL.GroupBy(c => c.IdDevise);
				
				foreach (int idSucc in _lstIdSuccursales)
					foreach (var g in group)
                    {
						{
							// The progress bar restarts for each branch and currency group, its
							// maximum being that group's account count.
							proBar.EditValue = 0;
							proBar.Properties.Maximum = g.Count();
							
							// The entry header is inserted first so its IdEcritureComptable exists
							// for the detail lines.
							EcritureComptable ecriture = new EcritureComptable(0, 0, premierePeriode.IdPeriode, g.Key, DateTime.Now, commentaire, null, EcritureComptable.Module.comptabilite, EcritureComptable.TypeEcritureComptable.ecritureOuverture, false, false, idSucc);

							ecriture.Insert();

							int d = 1;
							foreach (CompteGL c in g.ToList())
							{
								// The account's balance for the closing year and this branch,
								// summed through GetCourant.
								List<CompteGL.AffBalance> bal = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstBalanceSansCalculerSoldeOuverture(c.IdCompteGL, exer.IdExercice, null, false, null, idSucc);
								decimal montant = bal.Sum(b => b.GetCourant());

								// The retained-earnings account also receives the closing year's
								// net income for this branch, so the result carries into equity: a
								// balance of 10000 plus a net income of 2500 opens at 12500.
								if (c.IdCompteGL == p.IdCompteBNR)
                                {
									decimal net = Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetBeneficeNetPourAnneeEnCours(exer, null, null, idSucc);
									montant += net;
								}

								//montant on continue pas si montant = 0
								if (montant == 0)
								{
									#region Barre de progression

									proBar.PerformStep();
									proBar.Update();

									#endregion
								}
                                else
								{
									// The debit or credit side comes from the signed amount and
									// the account, and the amount itself is stored as computed.
									EcritureComptable.Detail.DebitCredit dc = MethodesComptabilite.GetDebitCredit(montant, c);

									EcritureComptable.Detail detailEcriture = new EcritureComptable.Detail(0, ecriture.IdEcritureComptable, c.IdCompteGL, montant, dc, d);
									detailEcriture.Insert();

									// d numbers detail lines from 1 and rises only when a line is
									// written, so zero-balance accounts leave no gaps.
									d++;

									#region Barre de progression

									proBar.PerformStep();
									proBar.Update();

									#endregion
								}
							}
						}
					}
			}

			#region Barre de progression

			this.proBar.Visible = false;

			#endregion

			#endregion

			// Reloads from the database so the closed period shows struck through and the next
			// open period is offered.
			this.RemplirTblPeriode(true);

			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Creates the next fiscal year after confirmation, then refreshes its description label
		/// and the period grid so the new periods appear.
		/// </summary>
		private void btnGenererNouvelleExercice_Click(object sender, EventArgs e)
		{
			string msg;

			if (Langue.IsAnglais())
				msg = string.Format("Do you want to generate fiscal year {0}? Warning, this action is irreversible.", lblNouvelleExercice.Text);
			else
				msg = string.Format("Désirez-vous générer l'exercice financier {0}? Attention, cette action est irréversible.", lblNouvelleExercice.Text);

			if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
				return;

			MethodesComptabilite.CreerNouvelleExercice();

			lblNouvelleExercice.Text = MethodesComptabilite.GetNouvelleDescriptionAnneeFinanciere();

			RemplirTblPeriode(true);
		}
		/// <summary>
		/// The report is built on the UI thread while the wait cursor is shown, then opened in a
		/// non-modal preview form.
		/// </summary>
		private void qitmGenerer_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			this.Cursor = Cursors.AppStarting;

			frmPrint frm = new frmPrint(GetMainReport());
			frm.Show();

			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Proposes a file name of company name, a localized title, and the year span: Debut.Year
		/// 2023 and Fin.Year 2024 yield "2023-2024", and one calendar year gives just "2023".
		/// </summary>
		private void qitmGenererExcel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
			Exercice exer = (Exercice)cmbExercice.SelectedItem;

			InfoCompagnie i = new InfoCompagnie();
			string desc = string.Empty;
			if (exer.Debut.Year == exer.Fin.Year)
				desc = exer.Debut.Year.ToString();
			else
				desc = string.Format("{0}-{1}", exer.Debut.Year, exer.Fin.Year);

			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "Excel files (*.xlsx) | *.xlsx";
			saveFileDialog.FileName = string.Format("{0}_{1}_{2}", i.Nom, Langue.IsAnglais() ? "Accounting Data" : "Donnees Comptables", desc);

			// Cancelling the dialog returns before any report is built.
			if (saveFileDialog.ShowDialog().Equals(DialogResult.Cancel))
				return;

			this.Cursor = Cursors.AppStarting;

			Workbook workbook = GetExcel();
			workbook.SaveDocument(saveFileDialog.FileName);

			this.Cursor = Cursors.Default;

			// Opens the saved file with the program registered for .xlsx; a failure there is only
			// reported, since the file is already saved.
			try
			{
				System.Diagnostics.Process.Start(saveFileDialog.FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// An empty or blank email only highlights the text box and gives it focus; otherwise the
		/// workbook is written to the temp folder and the mail client is opened with it attached.
		/// </summary>
		private void qitmCourriel_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtCourriel.Text))
			{
				txtCourriel.BackColor = Util.GetCouleurTextbox;
				txtCourriel.Focus();
			}
			else
            {
				this.Cursor = Cursors.AppStarting;

				Workbook workbook = GetExcel();

				Exercice exer = (Exercice)cmbExercice.SelectedItem;
				// The temp file name depends only on language and start year, so sending the same
				// year again overwrites the earlier file.
				string fileName = System.IO.Path.GetTempPath() + "\\" + (Langue.IsAnglais() ? "accountingdata" : "donneescomptables") + "_" + exer.Debut.Year.ToString() + ".xlsx";

				try
				{
					string courriel = txtCourriel.Text.Trim();

					workbook.SaveDocument(fileName);

					Methodes.OuvrirClientDeMessagerie(new List<string> { courriel }, string.Empty, fileName, false);

					this.Cursor = Cursors.Default;
				}
				catch (Exception ex)
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show(ex.Message);
				}

				// Asked even when saving or opening the mail client failed, so the user can remove
				// the temporary file either way.
				string msg;
				if (Langue.IsAnglais())
					msg = string.Format("Do you want to delete the generated Excel file in the following location: {0} ?", fileName);
				else
					msg = string.Format("Désirez-vous supprimer le fichier Excel généré à l'emplacement suivant : {0} ?", fileName);

				if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
				{
					try
                    {
						File.Delete(fileName);
						MessageBox.Show(Langue.IsAnglais() ? "File deleted" : "Fichier supprimé");
					}
					catch (Exception ex)
                    {
						MessageBox.Show(ex.Message);
					}
				}
			}
        }
		/// <summary>
		/// Clears the highlight set by qitmCourriel_MenuItemActivated as soon as the user types.
		/// </summary>
		private void txtCourriel_TextChanged(object sender, EventArgs e)
        {
			txtCourriel.BackColor = SystemColors.Window;
		}
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Disposes the designer's component container, which holds the toolbar items created with
		/// it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		// REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
		// Elle peut être modifiée en utilisant le Concepteur Windows Form.  
		// Ne la modifiez pas en utilisant l'éditeur de code.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFermerPeriode));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
			this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
			this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblPeriodeAFermer = new System.Windows.Forms.Label();
			this.btnFermerPeriode = new Qios.DevSuite.Components.QButton();
			this.label3 = new System.Windows.Forms.Label();
			this.lblMsgAnneeFinanciere = new System.Windows.Forms.Label();
			this.lblNouvelleExercice = new System.Windows.Forms.Label();
			this.btnGenererNouvelleExercice = new Qios.DevSuite.Components.QButton();
			this.dgvPeriodes = new RENSATIX.CustomCtrl.CustomDataGridView();
			this.ColPeriode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColDu = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColAu = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.proBar = new DevExpress.XtraEditors.ProgressBarControl();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbExercice = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.chkInclureBalanceVerif = new System.Windows.Forms.CheckBox();
			this.chkInclureComptesDetailles = new System.Windows.Forms.CheckBox();
			this.chkInclureBilan = new System.Windows.Forms.CheckBox();
			this.chkInclureEtatResultats = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtCourriel = new System.Windows.Forms.TextBox();
			this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
			this.qitmCourriel = new Qios.DevSuite.Components.QToolItem(this.components);
			this.qitmGenerer = new Qios.DevSuite.Components.QToolItem(this.components);
			this.qitmGenererExcel = new Qios.DevSuite.Components.QToolItem(this.components);
			((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvPeriodes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// qRibbonCaption1
			// 
			this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
			this.qRibbonCaption1.Name = "qRibbonCaption1";
			this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
			this.qRibbonCaption1.TabIndex = 42;
			this.qRibbonCaption1.Text = "Exercice financier && Période";
			// 
			// qToolBar1
			// 
			this.qToolBar1.Configuration.CanClose = false;
			this.qToolBar1.Configuration.CanCustomize = false;
			this.qToolBar1.Configuration.CanMove = false;
			this.qToolBar1.Location = new System.Drawing.Point(0, 27);
			this.qToolBar1.Name = "qToolBar1";
			this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
			this.qToolBar1.RequestedPosition = 2;
			this.qToolBar1.RowIndex = 0;
			this.qToolBar1.Size = new System.Drawing.Size(89, 30);
			this.qToolBar1.TabIndex = 45;
			this.qToolBar1.TabStop = false;
			this.qToolBar1.Text = "Outils";
			this.qToolBar1.ToolBarIndex = 0;
			this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter});
			// 
			// qitmQuitter
			// 
			this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
			this.qitmQuitter.Title = "Fermer";
			this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 79);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 15);
			this.label1.TabIndex = 46;
			this.label1.Text = "Périodes";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(540, 351);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(190, 15);
			this.label2.TabIndex = 47;
			this.label2.Text = "Fermer la prochaine période";
			// 
			// lblPeriodeAFermer
			// 
			this.lblPeriodeAFermer.AutoSize = true;
			this.lblPeriodeAFermer.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPeriodeAFermer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPeriodeAFermer.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblPeriodeAFermer.Location = new System.Drawing.Point(557, 369);
			this.lblPeriodeAFermer.Name = "lblPeriodeAFermer";
			this.lblPeriodeAFermer.Size = new System.Drawing.Size(0, 15);
			this.lblPeriodeAFermer.TabIndex = 48;
			this.lblPeriodeAFermer.Click += new System.EventHandler(this.lblPeriodeAFermer_Click);
			// 
			// btnFermerPeriode
			// 
			this.btnFermerPeriode.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
			this.btnFermerPeriode.Image = null;
			this.btnFermerPeriode.Location = new System.Drawing.Point(560, 387);
			this.btnFermerPeriode.Name = "btnFermerPeriode";
			this.btnFermerPeriode.Size = new System.Drawing.Size(75, 23);
			this.btnFermerPeriode.TabIndex = 49;
			this.btnFermerPeriode.TabStop = false;
			this.btnFermerPeriode.Text = "Fermer";
			this.btnFermerPeriode.Click += new System.EventHandler(this.btnFermerPeriode_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(540, 524);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(262, 15);
			this.label3.TabIndex = 50;
			this.label3.Text = "Démarrer le prochain exercice financier";
			// 
			// lblMsgAnneeFinanciere
			// 
			this.lblMsgAnneeFinanciere.ForeColor = System.Drawing.Color.DarkRed;
			this.lblMsgAnneeFinanciere.Location = new System.Drawing.Point(557, 413);
			this.lblMsgAnneeFinanciere.Name = "lblMsgAnneeFinanciere";
			this.lblMsgAnneeFinanciere.Size = new System.Drawing.Size(410, 90);
			this.lblMsgAnneeFinanciere.TabIndex = 51;
			this.lblMsgAnneeFinanciere.Text = resources.GetString("lblMsgAnneeFinanciere.Text");
			this.lblMsgAnneeFinanciere.Visible = false;
			// 
			// lblNouvelleExercice
			// 
			this.lblNouvelleExercice.AutoSize = true;
			this.lblNouvelleExercice.Location = new System.Drawing.Point(557, 541);
			this.lblNouvelleExercice.Name = "lblNouvelleExercice";
			this.lblNouvelleExercice.Size = new System.Drawing.Size(0, 15);
			this.lblNouvelleExercice.TabIndex = 52;
			// 
			// btnGenererNouvelleExercice
			// 
			this.btnGenererNouvelleExercice.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.SystemColors.ControlDarkDark, false);
			this.btnGenererNouvelleExercice.Image = null;
			this.btnGenererNouvelleExercice.Location = new System.Drawing.Point(560, 559);
			this.btnGenererNouvelleExercice.Name = "btnGenererNouvelleExercice";
			this.btnGenererNouvelleExercice.Size = new System.Drawing.Size(75, 23);
			this.btnGenererNouvelleExercice.TabIndex = 53;
			this.btnGenererNouvelleExercice.TabStop = false;
			this.btnGenererNouvelleExercice.Text = "Générer";
			this.btnGenererNouvelleExercice.Click += new System.EventHandler(this.btnGenererNouvelleExercice_Click);
			// 
			// dgvPeriodes
			// 
			this.dgvPeriodes.AllowUserToAddRows = false;
			this.dgvPeriodes.AllowUserToDeleteRows = false;
			this.dgvPeriodes.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.dgvPeriodes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvPeriodes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.dgvPeriodes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvPeriodes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
			this.dgvPeriodes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgvPeriodes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvPeriodes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvPeriodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvPeriodes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPeriode,
            this.ColDescription,
            this.ColDu,
            this.ColAu,
            this.ColStatut});
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvPeriodes.DefaultCellStyle = dataGridViewCellStyle3;
			this.dgvPeriodes.EnableHeadersVisualStyles = false;
			this.dgvPeriodes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
			this.dgvPeriodes.Location = new System.Drawing.Point(15, 97);
			this.dgvPeriodes.MultiSelect = false;
			this.dgvPeriodes.Name = "dgvPeriodes";
			this.dgvPeriodes.ReadOnly = true;
			this.dgvPeriodes.RowHeadersVisible = false;
			this.dgvPeriodes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvPeriodes.Size = new System.Drawing.Size(480, 485);
			this.dgvPeriodes.TabIndex = 0;
			this.dgvPeriodes.TabStop = false;
			this.dgvPeriodes.VirtualMode = true;
			this.dgvPeriodes.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPeriodes_CellFormatting);
			this.dgvPeriodes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPeriodes_CellValueNeeded);
			// 
			// ColPeriode
			// 
			this.ColPeriode.HeaderText = "Période";
			this.ColPeriode.Name = "ColPeriode";
			this.ColPeriode.ReadOnly = true;
			this.ColPeriode.Width = 40;
			// 
			// ColDescription
			// 
			this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColDescription.HeaderText = "Description";
			this.ColDescription.Name = "ColDescription";
			this.ColDescription.ReadOnly = true;
			// 
			// ColDu
			// 
			this.ColDu.HeaderText = "Du";
			this.ColDu.Name = "ColDu";
			this.ColDu.ReadOnly = true;
			this.ColDu.Width = 90;
			// 
			// ColAu
			// 
			this.ColAu.HeaderText = "Au";
			this.ColAu.Name = "ColAu";
			this.ColAu.ReadOnly = true;
			this.ColAu.Width = 90;
			// 
			// ColStatut
			// 
			this.ColStatut.HeaderText = "Statut";
			this.ColStatut.Name = "ColStatut";
			this.ColStatut.ReadOnly = true;
			this.ColStatut.Width = 70;
			// 
			// proBar
			// 
			this.proBar.Location = new System.Drawing.Point(736, 351);
			this.proBar.Name = "proBar";
			this.proBar.Properties.EndColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.proBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
			this.proBar.Properties.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.proBar.Properties.Step = 1;
			this.proBar.Size = new System.Drawing.Size(346, 18);
			this.proBar.TabIndex = 318;
			this.proBar.Visible = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(540, 79);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(214, 15);
			this.label4.TabIndex = 319;
			this.label4.Text = "Envoie des données comptables";
			// 
			// cmbExercice
			// 
			this.cmbExercice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbExercice.FormattingEnabled = true;
			this.cmbExercice.Location = new System.Drawing.Point(617, 143);
			this.cmbExercice.Name = "cmbExercice";
			this.cmbExercice.Size = new System.Drawing.Size(200, 23);
			this.cmbExercice.TabIndex = 321;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(557, 146);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(54, 15);
			this.label14.TabIndex = 320;
			this.label14.Text = "Exercice";
			// 
			// chkInclureBalanceVerif
			// 
			this.chkInclureBalanceVerif.AutoSize = true;
			this.chkInclureBalanceVerif.Location = new System.Drawing.Point(617, 187);
			this.chkInclureBalanceVerif.Name = "chkInclureBalanceVerif";
			this.chkInclureBalanceVerif.Size = new System.Drawing.Size(149, 19);
			this.chkInclureBalanceVerif.TabIndex = 322;
			this.chkInclureBalanceVerif.TabStop = false;
			this.chkInclureBalanceVerif.Text = "Balance de vérification";
			this.chkInclureBalanceVerif.UseVisualStyleBackColor = true;
			// 
			// chkInclureComptesDetailles
			// 
			this.chkInclureComptesDetailles.AutoSize = true;
			this.chkInclureComptesDetailles.Location = new System.Drawing.Point(617, 212);
			this.chkInclureComptesDetailles.Name = "chkInclureComptesDetailles";
			this.chkInclureComptesDetailles.Size = new System.Drawing.Size(85, 19);
			this.chkInclureComptesDetailles.TabIndex = 323;
			this.chkInclureComptesDetailles.TabStop = false;
			this.chkInclureComptesDetailles.Text = "Grand livre";
			this.chkInclureComptesDetailles.UseVisualStyleBackColor = true;
			// 
			// chkInclureBilan
			// 
			this.chkInclureBilan.AutoSize = true;
			this.chkInclureBilan.Location = new System.Drawing.Point(850, 187);
			this.chkInclureBilan.Name = "chkInclureBilan";
			this.chkInclureBilan.Size = new System.Drawing.Size(54, 19);
			this.chkInclureBilan.TabIndex = 324;
			this.chkInclureBilan.TabStop = false;
			this.chkInclureBilan.Text = "Bilan";
			this.chkInclureBilan.UseVisualStyleBackColor = true;
			// 
			// chkInclureEtatResultats
			// 
			this.chkInclureEtatResultats.AutoSize = true;
			this.chkInclureEtatResultats.Location = new System.Drawing.Point(850, 212);
			this.chkInclureEtatResultats.Name = "chkInclureEtatResultats";
			this.chkInclureEtatResultats.Size = new System.Drawing.Size(119, 19);
			this.chkInclureEtatResultats.TabIndex = 325;
			this.chkInclureEtatResultats.TabStop = false;
			this.chkInclureEtatResultats.Text = "État des résultats";
			this.chkInclureEtatResultats.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(557, 186);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(44, 15);
			this.label5.TabIndex = 327;
			this.label5.Text = "Inclure";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(557, 252);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(50, 15);
			this.label6.TabIndex = 328;
			this.label6.Text = "Courriel";
			// 
			// txtCourriel
			// 
			this.txtCourriel.Location = new System.Drawing.Point(617, 249);
			this.txtCourriel.Name = "txtCourriel";
			this.txtCourriel.Size = new System.Drawing.Size(352, 21);
			this.txtCourriel.TabIndex = 329;
			this.txtCourriel.TextChanged += new System.EventHandler(this.txtCourriel_TextChanged);
			// 
			// qToolBar2
			// 
			this.qToolBar2.Configuration.CanClose = false;
			this.qToolBar2.Configuration.CanCustomize = false;
			this.qToolBar2.Configuration.CanMove = false;
			this.qToolBar2.Location = new System.Drawing.Point(543, 97);
			this.qToolBar2.Name = "qToolBar2";
			this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
			this.qToolBar2.RequestedPosition = 2;
			this.qToolBar2.RowIndex = 0;
			this.qToolBar2.Size = new System.Drawing.Size(539, 30);
			this.qToolBar2.TabIndex = 330;
			this.qToolBar2.TabStop = false;
			this.qToolBar2.Text = "Outils";
			this.qToolBar2.ToolBarIndex = 0;
			this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmCourriel,
            this.qitmGenerer,
            this.qitmGenererExcel});
			// 
			// qitmCourriel
			// 
			this.qitmCourriel.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmCourriel.Icon")));
			this.qitmCourriel.Title = "Envoyer par courriel";
			this.qitmCourriel.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmCourriel_MenuItemActivated);
			// 
			// qitmGenerer
			// 
			this.qitmGenerer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGenerer.Icon")));
			this.qitmGenerer.Title = "Générer à l\'écran / imprimer";
			this.qitmGenerer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmGenerer_MenuItemActivated);
			// 
			// qitmGenererExcel
			// 
			this.qitmGenererExcel.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmGenererExcel.Icon")));
			this.qitmGenererExcel.Title = "Générer un fichier Excel";
			this.qitmGenererExcel.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmGenererExcel_MenuItemActivated);
			// 
			// frmFermerPeriode
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1094, 594);
			this.Controls.Add(this.qToolBar2);
			this.Controls.Add(this.txtCourriel);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.chkInclureEtatResultats);
			this.Controls.Add(this.chkInclureBilan);
			this.Controls.Add(this.chkInclureComptesDetailles);
			this.Controls.Add(this.chkInclureBalanceVerif);
			this.Controls.Add(this.cmbExercice);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.proBar);
			this.Controls.Add(this.btnGenererNouvelleExercice);
			this.Controls.Add(this.lblNouvelleExercice);
			this.Controls.Add(this.lblMsgAnneeFinanciere);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnFermerPeriode);
			this.Controls.Add(this.lblPeriodeAFermer);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dgvPeriodes);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.qRibbonCaption1);
			this.Controls.Add(this.qToolBar1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmFermerPeriode";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Exercice financier && Période";
			this.Shown += new System.EventHandler(this.frmFermerPeriode_Shown);
			((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvPeriodes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
