/*
 * Shows a product's recorded changes in a read-only grid running in virtual mode. The constructor
 * stores the product and a flag and sets the localized title. When the form is shown, RemplirTbl
 * loads the changes from the database and computes three display strings for each one. It then
 * creates one empty row per change, and CellValueNeeded fills each cell from the list entry at the
 * same index. Clicking a column header sorts that list in memory by the column's display string
 * and rebuilds the rows without reloading.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement
{
	public partial class frmDetailsChangement : QRibbonForm
	{
		private RENSATIX.Entites.Produit produitEnCours;
		/// <summary>
		/// Row i of the grid reads element i, so whenever this list is replaced or reordered the
		/// rows must be rebuilt to match.
		/// </summary>
		private List<RENSATIX.Entites.Produit.ProduitSolvariaChangement> lstChangements;
		/// <summary>
		/// Only NouvelleValeurToString receives this flag.
		/// </summary>
		private bool changementcode;

		public frmDetailsChangement(RENSATIX.Entites.Produit produit, bool typemodificationdecode)
		{
			InitializeComponent();
			produitEnCours = produit;
			changementcode = typemodificationdecode;
			ChargerTraduction();
			Chargement();
		}

		public void ChargerTraduction()
		{
			// In English the title and all three headers are replaced; otherwise only the title
			// changes and the headers keep the French text from the designer.
			if (Langue.IsAnglais())
			{
				Text = "Changes made on the product " + produitEnCours.numero;
				ColModification.HeaderText = "Change";
				ColValeurAncienne.HeaderText = "Old value";
				ColValeurActuel.HeaderText = "Current value";
			}
			else
			{
				Text = "Modifications apportés sur le produit " + produitEnCours.numero;
			}
		}

		public void Chargement()
		{
		}

		/// <summary>
		/// Passing false reuses the list already in memory, so an earlier call with true must have
		/// loaded it.
		/// </summary>
		public void RemplirTbl(bool loadDB)
		{
			Cursor = Cursors.AppStarting;
			dgvModifs.Rows.Clear();
			if (loadDB)
			{
				lstChangements = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstChangementParIdProduit(produitEnCours.id);
			}
			// The display strings are computed once here, so sorting and cell lookups both use the
			// same text.
			foreach (RENSATIX.Entites.Produit.ProduitSolvariaChangement lstChangement in lstChangements)
			{
				lstChangement.AncienneValeurVm = RENSATIX.Entites.Produit.ProduitSolvariaChangement.AncienneValeurToString(lstChangement.TypeDeChangement, lstChangement.AncienneValeur, produitEnCours);
				lstChangement.ModificationVm = RENSATIX.Entites.Produit.ProduitSolvariaChangement.TypeChangementToString(lstChangement.TypeDeChangement, lstChangement.AncienneValeur, produitEnCours);
				lstChangement.NouvelleValeurVm = RENSATIX.Entites.Produit.ProduitSolvariaChangement.NouvelleValeurToString(lstChangement.TypeDeChangement, lstChangement.AncienneValeur, produitEnCours, changementcode);
			}
			// Rows.Add(int) rejects counts below one, so an empty history leaves the grid with no
			// rows.
			if (lstChangements.Count > 0)
			{
				dgvModifs.Rows.Add(lstChangements.Count);
			}
			dgvModifs.ClearSelection();
			Cursor = Cursors.Default;
		}

		private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
		{
			Close();
		}

		private void frmDetailsChangement_Shown(object sender, EventArgs e)
		{
			RemplirTbl(loadDB: true);
		}

		private void dgvModifs_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			// Index -1 is the header row, which has no list entry.
			if (e.RowIndex <= -1)
			{
				return;
			}
			if (e.RowIndex < lstChangements.Count)
			{
				RENSATIX.Entites.Produit.ProduitSolvariaChangement produitSolvariaChangement = lstChangements[e.RowIndex];
				switch (dgvModifs.Columns[e.ColumnIndex].Name)
				{
				case "ColModification":
					e.Value = produitSolvariaChangement.ModificationVm;
					break;
				case "ColValeurActuel":
					e.Value = produitSolvariaChangement.NouvelleValeurVm;
					break;
				case "ColValeurAncienne":
					e.Value = produitSolvariaChangement.AncienneValeurVm;
					break;
				}
			}
		}

		private void dgvModifs_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			// The sort toggles per column: a column showing None or Descending sorts ascending,
			// and a second click on it sorts descending.
			bool order = false;
			if (dgvModifs.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
			{
				order = true;
				dgvModifs.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
			}
			else
			{
				dgvModifs.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
			}
			// Only the clicked column keeps a sort glyph.
			foreach (DataGridViewColumn column in dgvModifs.Columns)
			{
				if (column.Index != e.ColumnIndex)
				{
					column.HeaderCell.SortGlyphDirection = SortOrder.None;
				}
			}
			// LINQ orderby is a stable sort, so entries with equal text keep their previous
			// relative order.
			switch (dgvModifs.Columns[e.ColumnIndex].Name)
			{
			case "ColModification":
				if (order)
				{
					lstChangements = (from r in lstChangements
						orderby r.ModificationVm
						select r).ToList();
				}
				else
				{
					lstChangements = (from r in lstChangements
						orderby r.ModificationVm descending
						select r).ToList();
				}
				break;
			case "ColValeurActuel":
				if (order)
				{
					lstChangements = (from r in lstChangements
						orderby r.NouvelleValeurVm
						select r).ToList();
				}
				else
				{
					lstChangements = (from r in lstChangements
						orderby r.NouvelleValeurVm descending
						select r).ToList();
				}
				break;
			case "ColValeurAncienne":
				if (order)
				{
					lstChangements = (from r in lstChangements
						orderby r.AncienneValeurVm
						select r).ToList();
				}
				else
				{
					lstChangements = (from r in lstChangements
						orderby r.AncienneValeurVm descending
						select r).ToList();
				}
				break;
			}
			RemplirTbl(loadDB: false);
		}
	}
}
