/*
 * Loads the repairs of one service call once, shows them in a grid, and filters them live as the
 * five text boxes change. Rechercher always filters the full loaded list, never the last result,
 * so widening a filter brings rows back. The caller reads idRepSelectionnee after the form closes:
 * it holds the chosen repair number, or -1 if the form was closed without a selection. A selection
 * can be made from the toolbar, by double-clicking, or by pressing Enter.
 */
using DevExpress.Utils.About;
using DevExpress.XtraCharts.Native;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Reparations;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
	public partial class frmRechercheReparation : Qios.DevSuite.Components.Ribbon.QRibbonForm
	{
		SortableBindingList<Recherche> lstReparations;
		SortableBindingList<Recherche> lstReparationsRecherche;
		int idAppel;
		/// <summary>
		/// Set only when Selectionner runs while a row is selected; otherwise it stays -1.
		/// </summary>
		public int idRepSelectionnee = -1;



		public frmRechercheReparation(int idAppel)
		{
			InitializeComponent();
			this.idAppel = idAppel;
		}
		/// <summary>
		/// Headers are set by column index 0–4, so reordering the designer columns would put these
		/// headers on the wrong columns.
		/// </summary>
		private void ChargerTraductions()
		{
			Text = Strings.en_CA.RechercheReparation.RechercherReparation;
			qASQuitter.Title = Strings.en_CA.RechercheReparation.Fermer;
			qASSelectionner.Title = Strings.en_CA.RechercheReparation.Selectionner;
			qASVider.Title = Strings.en_CA.RechercheReparation.ViderEcran;
			dgvReparations.Columns[0].HeaderText = Strings.en_CA.RechercheReparation.Numero;
			dgvReparations.Columns[1].HeaderText = Strings.en_CA.RechercheReparation.AppelService;
			dgvReparations.Columns[2].HeaderText = Strings.en_CA.RechercheReparation.FournService; 
			dgvReparations.Columns[3].HeaderText = Strings.en_CA.RechercheReparation.Details;
			dgvReparations.Columns[4].HeaderText = Strings.en_CA.RechercheReparation.Client;
		}

		private void Rechercher()
		{
			// A row is kept only if all five boxes match, as a case-insensitive substring. The
			// supplier box matches either the name or the code. An empty box matches everything,
			// because Contains("") is true. For example, "12" in txtNumero keeps repairs 12, 112
			// and 1203.
			lstReparationsRecherche = new SortableBindingList<Recherche>(
				lstReparations.Where(x =>
 x.NomClient.ToString().ToUpper().Contains(txtClient.Text.ToUpper()) &&
	x.NumAppelService.ToString().ToUpper().Contains(txtAS.Text.ToUpper()) &&
	(x.NomFournService.ToString().ToUpper().Contains(txtFS.Text.ToUpper()) || x.CodeFournService.ToString().ToUpper().Contains(txtFS.Text.ToUpper())) &&
	x.IdReparation.ToString().ToUpper().Contains(txtNumero.Text.ToUpper()) &&
	  x.Details.ToString().ToUpper().Contains(txtDetails.Text.ToString().ToUpper())).ToList());
			dgvReparations.DataSource = lstReparationsRecherche;
		}

		private void frmRechercheReparation_Load(object sender, EventArgs e)
		{
			// This is the only database read; later filtering works on this in-memory list.
			lstReparations = new SortableBindingList<Recherche>(Singleton.GetInstance.GetDatabase.GetAppelService.GetLstRechercheParAppel(idAppel));
			// Only the designer columns are shown, bound through their DataPropertyName.
			dgvReparations.AutoGenerateColumns = false;
			dgvReparations.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dgvReparations.RowHeadersVisible = false;
			dgvReparations.DataSource = lstReparations;
			ChargerTraductions();
		}

		private void txtClient_TextChanged(object sender, EventArgs e)
		{
			Rechercher();
		}

		private void txtDetails_TextChanged(object sender, EventArgs e)
		{
			Rechercher();
		}

		private void txtFS_TextChanged(object sender, EventArgs e)
		{
			Rechercher();
		}

		private void txtAS_TextChanged(object sender, EventArgs e)
		{
			Rechercher();
		}

		private void txtNumero_TextChanged(object sender, EventArgs e)
		{
			Rechercher();
		}

		private void qASVider_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			// Each ResetText raises TextChanged, so Rechercher runs five times; after the last
			// call the full list is shown again.
			txtNumero.ResetText();
			txtAS.ResetText();
			txtClient.ResetText();
			txtFS.ResetText();
			txtDetails.ResetText();
		}

		private void qASSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			if (dgvReparations.SelectedRows.Count > 0)
			{
				// Cells[0] is the NumRep column, which is bound to IdReparation.
				idRepSelectionnee = Convert.ToInt32(dgvReparations.SelectedRows[0].Cells[0].Value);
				Close();
			}
		}

		private void qASQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			Close();
		}

		private void dgvReparations_DoubleClick(object sender, EventArgs e)
		{
			// The handler ignores its arguments, so passing null is harmless.
			qASSelectionner_MenuItemActivated(null, null);
		}

		private void dgvReparations_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				qASSelectionner_MenuItemActivated(null, null);
		}

		private void frmRechercheReparation_Shown(object sender, EventArgs e)
		{
			// Binding selects the first row by default. Clearing it means Selectionner does
			// nothing until the user picks a row.
			dgvReparations.ClearSelection();
		}
	}
}
