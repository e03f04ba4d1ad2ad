/*
 * Serves two grids on the schedule form, where row index N always stands for item N of a list held
 * by the form. A left click on a column header of the installation grid re-sorts the shared
 * lstInstallations list, then clears and re-adds the same number of empty rows so that the grid
 * shows the new order. The pickup grid stores no values of its own: it asks for each cell as it
 * draws, and the cell is read from lstCueillettes. Formatting tints the installation edit column
 * with the row's category colour, and the pickup grid's data-error handler does nothing.
 */
using RENSATIX.VirtualMode;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.VirtualMode.VmHoraireDuJour;

namespace RENSATIX
{
	public partial class frmHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
	{
		#region Control DataGridView
		/// <summary>
		/// Acts only on a left click, only when lstInstallations has items, and only when the
		/// clicked column is sortable. Any other click leaves the list, the glyphs and the rows
		/// unchanged.
		/// </summary>
		private void dgvInstallation_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (lstInstallations != null && lstInstallations.Count > 0)
				{
					if (dgvInstallation.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
					{
						return;
					}
					// The next direction comes from the clicked column's current glyph. None or
					// Descending becomes Ascending (montant true), and Ascending becomes
					// Descending. So a first click sorts ascending and each further click on the
					// same column flips the order.
					bool montant = false;
					if (!(dgvInstallation.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Ascending))
					{
						montant = true;
						dgvInstallation.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
					}
					else
					{
						dgvInstallation.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
					}
					// Reset the glyph on every other column so that only one column shows a
					// direction. A column clicked again later then starts over in ascending order.
					foreach (DataGridViewColumn c in dgvInstallation.Columns)
					{
						if (c.Index == e.ColumnIndex)
						{
							continue;
						}
						c.HeaderCell.SortGlyphDirection = SortOrder.None;
					}


					// Each case sorts first by the integer value of TypeDeLigne, always ascending,
					// so line types stay grouped in the same order; only the second key follows
					// the direction. Columns 0 and 9, like any unlisted index, fall to default:
					// the list keeps its order, but the glyph still toggles and the rows are
					// rebuilt.
					switch (e.ColumnIndex)
					{
						case 1:
							#region ColType
							if (montant)
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Reference).ToList();
							}
							else
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Reference).ToList();
							}
							#endregion
							break;
						case 2:
							#region ColStatut
							// Sorts on the status text in the language the user sees, so the order
							// matches the labels on screen.
							if (Langue.IsAnglais())
							{
								if (montant)
								{
									lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.StatutAn).ToList();
								}
								else
								{
									lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.StatutAn).ToList();
								}
							}
							else
							{
								if (montant)
								{
									lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.StatutFr).ToList();
								}
								else
								{
									lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.StatutFr).ToList();
								}
							}
							#endregion
							break;
						case 3:
							#region ColClient
							if (montant)
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Client).ToList();
							}
							else
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Client).ToList();
							}
							#endregion
							break;
						case 4:
							#region ColVendeur
							if (montant)
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Vendeur).ToList();
							}
							else
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Vendeur).ToList();
							}
							#endregion
							break;
						case 5:
							#region ColFS
							if (montant)
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.CodeFS).ToList();
							}
							else
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.CodeFS).ToList();
							}
							#endregion
							break;
						case 6:
							#region ColModeLivraison
							if (montant)
							{
								// Sorts by the text from DispositionDuMaterielToString, so rows
								// are ordered by label rather than by the underlying value.
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => Entites.InstallationAssignation.DispositionDuMaterielToString(r.DispositionDuMateriel)).ToList();
							}
							else
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => Entites.InstallationAssignation.DispositionDuMaterielToString(r.DispositionDuMateriel)).ToList();
							}
							#endregion
							break;
						case 7:
							#region ColTempsReserve
							if (montant)
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.TempsReserve).ToList();
							}
							else
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.TempsReserve).ToList();
							}
							#endregion
							break;
						case 8:
							#region ColLivraison
							if (montant)
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Livraison).ToList();
							}
							else
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Livraison).ToList();
							}
							#endregion
							break;
						case 10:
							#region ColTache
							if (montant)
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Commentaire).ToList();
							}
							else
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Commentaire).ToList();
							}
							#endregion
							break;
						case 11:
							#region ColSuccursale
							if (montant)
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Succursale).ToList();
							}
							else
							{
								lstInstallations = lstInstallations.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Succursale).ToList();
							}
							#endregion
							break;
						default:
							break;
					}

					// Rows hold no data, so clearing them and adding back one row per list item
					// makes the grid ask for every cell again, now in the new order. Rows.Add(int)
					// rejects a count below one, which is why the add is guarded.
					dgvInstallation.Rows.Clear();

					if (lstInstallations.Count > 0)
					{
						dgvInstallation.Rows.Add(lstInstallations.Count);
					}

					FormaterTblInstallation();
					// After the reorder the same row index points to a different item, so the
					// selection is dropped rather than left on the wrong item.
					dgvInstallation.ClearSelection();
				}
			}
		}

		/// <summary>
		/// The row index is checked against lstInstallations so that rows past the end of the list
		/// are skipped. Only horaire rows with a non-blank CouleurCategorie are tinted. The colour
		/// string goes through ColorTranslator.FromHtml, so "#FF0000" gives red.
		/// </summary>
		private void dgvInstallation_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count && dgvInstallation.Columns[e.ColumnIndex].Name == ColModifierIns.Name)
			{
				VmHoraireDuJour instal = lstInstallations[e.RowIndex];

				if (instal.TypeDeLigne == TypeLigne.horaire && !string.IsNullOrWhiteSpace(instal.CouleurCategorie))
				{
					e.CellStyle.BackColor = ColorTranslator.FromHtml(instal.CouleurCategorie);
				}
			}
		}

		/// <summary>
		/// The grid calls this for each cell it draws, and each column is matched by its Name.
		/// Columns without a case here, and cases whose condition fails, leave e.Value null, so the
		/// cell shows empty.
		/// </summary>
		private void dgvCueillette_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex > -1 && e.RowIndex < lstCueillettes.Count)
			{
				VmHoraireDuJour horaire = lstCueillettes[e.RowIndex];
				switch (dgvCueillette.Columns[e.ColumnIndex].Name)
				{
					case nameof(ColModifierCuei):
						// The column's edit image, in the rows whose cell is still an image cell.
						if (dgvCueillette.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewImageCell))
						{
							e.Value = ColModifierCuei.Image;
						}
						break;
					case nameof(ColReferenceCuei):
						// A Reference of zero or below leaves the cell blank instead of showing
						// the number.
						if (horaire.Reference > 0)
						{
							e.Value = horaire.Reference;
						}
						break;
					case nameof(ColStatutCuei):
						if (Langue.IsAnglais())
						{
							e.Value = horaire.StatutAn;
						}
						else
						{
							e.Value = horaire.StatutFr;
						}
						break;
					case nameof(ColClientCuei):
						e.Value = horaire.Client;
						break;
					case nameof(ColVendeurCuei):
						e.Value = horaire.Vendeur;
						break;
					case nameof(ColFSCuei):
						e.Value = horaire.NomFS;
						break;
					case nameof(ColModeLivraisonCuei):
						if (Langue.IsAnglais())
						{
							e.Value = horaire.ModeLivraisonAn;
						}
						else
						{
							e.Value = horaire.ModeLivraisonFr;
						}
						break;
					case nameof(ColTempsReserveCuei):
						// estNombre is true only for horaire rows whose StrTempsReserve is blank;
						// those rows show the formatted reserved time. Horaire rows with text show
						// that text, and every other line type shows nothing.
						bool estNombre = horaire.TypeDeLigne == TypeLigne.horaire ? string.IsNullOrWhiteSpace(horaire.StrTempsReserve) : false;
						//Affichage des temps réservés
						if (estNombre)
						{
							e.Value = horaire.TempsReserveToString();
						}
						else //sinon, affichage des textes fournis provisoirement
						{
							if (horaire.TypeDeLigne == TypeLigne.horaire && !string.IsNullOrWhiteSpace(horaire.StrTempsReserve))
							{
								e.Value = horaire.StrTempsReserve;
							}
						}
						break;
					case nameof(ColLivraisonCuei):
						e.Value = horaire.Livraison;
						break;
					case nameof(ColDirectivesCuei):
						// The value is set only where the cell is a check-box cell; rows whose
						// cell in this column has another type are left without a value.
						if (dgvCueillette.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxCell))
						{
							e.Value = horaire.DirectePlanRemis;
						}
						break;
					case nameof(ColCommentaireCuei):
						// Builds a multi-line text: the comment, then a units line if NbreUnites
						// is not blank, then a floors line if Etages is not blank, each with an
						// English or French label. For example, comment "Side door" with
						// NbreUnites "3" gives "Side door", a line break, then "UNIT: 3" in
						// English.
						e.Value = horaire.Commentaire;
						if (!string.IsNullOrWhiteSpace(horaire.NbreUnites))
						{
							e.Value = e.Value + Environment.NewLine + (Langue.IsAnglais() ? "UNIT: " : "UNITÉS: ") + horaire.NbreUnites;
						}
						if (!string.IsNullOrWhiteSpace(horaire.Etages))
						{
							e.Value = e.Value?.ToString() + Environment.NewLine + (Langue.IsAnglais() ? "FLOOR: " : "ÉTAGES: ") + horaire.Etages;
						}
						break;
					case nameof(ColSuccursaleCuei):
						e.Value = horaire.Succursale;
						break;
					case nameof(ColDateConnexeCuei):
						// Either branch sets an image, so this cell always receives a value.
						if (horaire.DateConnexe)
						{
							e.Value = Properties.Resources.date_relation;
						}
						else e.Value = Util.ImageVide;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// As a DataError handler with no body, it stops the grid from showing its default error
		/// dialog and takes no other action.
		/// </summary>
		private void dgvCueillette_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{

		}
		#endregion
	}
}
