using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Properties;
using RENSATIX.VirtualMode;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Security.AccessControl;
using System.ServiceModel.Channels;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmHoraire : QRibbonForm
    {
        /// <summary>
        /// Événement déclenché lorsqu'on clique sur l'entête d'une colonne du tableau des cueillettes.
        /// Inverse l'ordre de tri de la colonne cliquée, ordonne les données de la source
        /// puis rafraîchit le tableau.
        /// </summary>
        /// <param name="sender">L'objet qui déclenche l'événement, généralement le DataGridView.</param>
        /// <param name="e">Contient des informations sur la colonne cliquée et le bouton de la souris.</param>
        private void dgvCueillette_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clique gauche et il y a des données dans la table.
            if (e.Button == MouseButtons.Left && lstCueillettes != null && lstCueillettes.Count > 0)
            {
                #region GetColumnOrderNumber
                
                // Colonne non triable.
                if (dgvCueillette.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable) return;
				// Mémorise si l'ordre de tri est ascendant (true) ou descendant (false).
				bool ascendant = false;
				// L'ordre de tri de la colonne cliquée n'est pas ascendant.
				if (dgvCueillette.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
					// A column that is unsorted or descending becomes ascending, so the first
					// click on any column always sorts ascending and later clicks alternate.
					ascendant = true;
					// Change le glyphe d'ordre de tri.
                    dgvCueillette.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                // L'ordre de tri de la colonne cliquée est déjà ascendant.
                else
                {
                    // Change le glyphe d'ordre de tri.
                    dgvCueillette.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Retire le glyphe d'ordre de tri des autres colonnes au cas où elles l'auraient.
                foreach (DataGridViewColumn column in dgvCueillette.Columns)
                {
                    // Ignore la colonne cliquée.
                    if(column.Index == e.ColumnIndex)
                    {

                    }
                    // Change le glyphe d'ordre de tri.
                    else column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                #endregion // GetColumnOrderNumber

                // Selon l'index de la colonne cliquée.
                switch (e.ColumnIndex)
				{
                    // Colonne "Numéro".
					case 1:
                        // Ordonne les données de la source.
                        if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Reference).ToList();
						else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Reference).ToList();
						// Every sort keys first on TypeDeLigne, so rows of one line type stay
						// grouped together in enum order and only the clicked column orders rows
						// within a group. Reversing the direction never moves one group past
						// another.
						break;
					// Colonne "Statut".
					case 2:
						// The status text is sorted in the display language, so the order matches
						// what the user reads in the column.
						if (Langue.IsAnglais())
						{
							// Ordonne les données de la source.
							if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.StatutAn).ToList();
							else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.StatutAn).ToList();
						}
						else
						{
                            // Ordonne les données de la source.
                            if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.StatutFr).ToList();
							else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.StatutFr).ToList();
						}
						break;
					// Colonne "Client".
					case 3:
                        // Ordonne les données de la source.
                        if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Client).ToList();
						else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Client).ToList();
						break;
					// Colonne "Vendeur".
					case 4:
                        // Ordonne les données de la source.
                        if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Vendeur).ToList();
						else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Vendeur).ToList();
						break;
					// Colonne "Code".
					case 5:
                        // Ordonne les données de la source.
                        if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.CodeFS).ToList();
						else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.CodeFS).ToList();
						break;
					// Colonne "Mode de livraison".
					case 6:
						// As with the status, the delivery mode is sorted by the text shown for
						// the current language.
						if (Langue.IsAnglais())
						{
							// Ordonne les données de la source.
							if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.ModeLivraisonAn).ToList();
							else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.ModeLivraisonAn).ToList();
						}
						else
						{
							// Ordonne les données de la source.
							if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.ModeLivraisonFr).ToList();
							else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.ModeLivraisonFr).ToList();
						}
						break;
					// Colonne "Temps de réserve".
					case 7:
						// Ordonne les données de la source.
						if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.TempsReserve).ToList();
						else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.TempsReserve).ToList();
						break;
					// Colonne "Livraison".
					case 8:
                        // Ordonne les données de la source.
                        if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Livraison).ToList();
						else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Livraison).ToList();
						// Column 9 has no case, so clicking it still flips its glyph and rebuilds
						// the grid but leaves the list order unchanged.
						break;
					// Colonne "Commentaire".
					case 10:
                        // Ordonne les données de la source.
                        if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Commentaire).ToList();
						else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Commentaire).ToList();
						break;
					// Colonne "Endroit".
					case 11:
                        // Ordonne les données de la source.
                        if (ascendant) lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenBy(r => r.Succursale).ToList();
						else lstCueillettes = lstCueillettes.OrderBy(i => (int)i.TypeDeLigne).ThenByDescending(r => r.Succursale).ToList();
						break;
				}

				// Retire toutes les lignes du tableau.
				dgvCueillette.Rows.Clear();
                // Rows.Add(count) with no values only sets the row count; cell contents come from
                // the list through the grid's value and formatting events, so the list must be
                // reordered before this line.
                if(lstCueillettes.Count > 0) dgvCueillette.Rows.Add(lstCueillettes.Count);
                // The glyphs on the other columns are cleared earlier so that only the clicked
                // column shows a direction once the grid is rebuilt.
                FormaterTblCueillette();
                // Rebuilding the rows can leave a default current cell selected, and clearing it
                // means no booking looks chosen after a sort.
                dgvCueillette.ClearSelection();
            }
        }

        /// <summary>
        /// Change la couleur de l'arrière plan de la cellule de modification selon la couleur de la catégorie du rendez-vous.
        /// </summary>
        /// <param name="sender">le DataGridView.</param>
        /// <param name="e">Contient des informations sur la cellule en cours de rendu.</param>
		private void dgvCueillette_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Le numéro de la ligne est valide.
            if (e.RowIndex > -1 && e.RowIndex < lstCueillettes.Count)
			{
				// Colonne "SurfHorCuei"
				if (dgvCueillette.Columns[e.ColumnIndex].Name == ColModifierCuei.Name)
                {
					// The row index maps straight onto the list, so this only holds while the grid
					// row count equals lstCueillettes.Count, as the header click keeps it.
					VmHoraireDuJour vmCue = lstCueillettes[e.RowIndex];
					// C'est un rendez-vous et il y à une couleur de catégorie.
					if (vmCue.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire && !string.IsNullOrWhiteSpace(vmCue.CouleurCategorie))
                    {
                        // FromHtml accepts strings like "#FF8000", so a value of that form gives
                        // an orange background. Blank colours are skipped above, and only booking
                        // rows (horaire) are coloured.
                        e.CellStyle.BackColor = ColorTranslator.FromHtml(vmCue.CouleurCategorie);
                    }
                }
				
            }
        }

        /// <summary>
        /// Remplit la DataGridView avec les Vms de différentes rencontres du jour.
        /// </summary>
        /// <param name="sender">le DataGridView.</param>
        /// <param name="e">Contient le numéro de colonne, le numéro de ligne et les propriétés du nom de colonne.</param>
		private void dgvRendezVous_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Le numéro de la ligne est valide.
            if (e.RowIndex > -1 && e.RowIndex < lstRendezVous.Count)
			{
                // Values are read on demand for each cell; rows past the end of lstRendezVous get
                // no value instead of an index error.
                VmHoraireDuJour vmRea = lstRendezVous[e.RowIndex];

				switch (dgvRendezVous.Columns[e.ColumnIndex].Name)
                {
					// Colonne "Modifier": the column's edit image, in the rows whose cell is still an image cell.
					case "ColModifierRV":
						if (dgvRendezVous.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewImageCell)) e.Value = ColModifierRV.Image;
						break;

					// Colonne "Référence Rendez-vous".
					case "ColReferenceRV":
						// Propriété Reference.
						if (vmRea.Reference > 0) e.Value = vmRea.Reference;
						break;

					// Colonne "Statut".
					case "ColStatutRV":
						// Propriété Statut.
						if (Langue.IsAnglais()) e.Value = vmRea.StatutAn;
						else e.Value = vmRea.StatutFr;
						break;

					// Colonne "Client".
					case "ColClientRV":
                        e.Value = vmRea.Client;
						break;

					// Colonne "Vendeur".
					case "ColVendeurRV":
                        e.Value = vmRea.Vendeur;
						break;

					// Colonne "FS", Propriété NomFS.
					case "ColFSRV":
                        e.Value = vmRea.NomFS;
						break;

					// Colonne "Mode de livraison".
					case "ColModeLivraisonRV":
						if (Langue.IsAnglais()) e.Value = vmRea.ModeLivraisonAn;
						else e.Value = vmRea.ModeLivraisonFr;
						break;

					// Colonne "Temps de réserve", Si c'est un RV et il n'y à pas de StrTempsReserve on calcule le temps de réserve.
					case "ColTempsReserveRV":
						// Only booking rows show a reserve time. A stored StrTempsReserve takes
						// precedence over the computed value, and other line types leave the cell
						// empty.
						if(vmRea.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire && string.IsNullOrWhiteSpace(vmRea.StrTempsReserve)) e.Value = vmRea.TempsReserveToString();
                        else if (vmRea.TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire && !string.IsNullOrWhiteSpace(vmRea.StrTempsReserve)) e.Value = vmRea.StrTempsReserve;
						break;

					// Colonne "Livraison".
					case "ColLivraisonRV":
                        e.Value = vmRea.Livraison;
						break;

					// Colonne "Directives", .DirectePlanRemis
					case "ColDirectivesRV":
						// The plan flag is given only when the cell really is a checkbox cell,
						// because a boolean value in a cell of another type would display or
						// format wrongly.
						if (dgvRendezVous.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxCell)) e.Value = vmRea.DirectePlanRemis;
						break;

					// Colonne "Commentaire", .commentaire.
					case "ColCommentaireRV":
                        e.Value = vmRea.Commentaire;
						// The unit count and floors are appended on their own lines with a label
						// in the current language. For example, comment "Fragile" with 3 units in
						// French reads "Fragile", then "UNITÉS: 3".
						if(!string.IsNullOrWhiteSpace(vmRea.NbreUnites)) e.Value += Environment.NewLine + (Langue.IsAnglais() ? "UNIT: " : "UNITÉS: ") + vmRea.NbreUnites;
						if(!string.IsNullOrWhiteSpace(vmRea.Etages)) e.Value += Environment.NewLine + (Langue.IsAnglais() ? "FLOOR: " : "ÉTAGES: ") + vmRea.Etages;
						break;

					// Colonne "Succursale".
					case "ColSuccursaleRV":
						e.Value = vmRea.Succursale;
						break;

					// Colonne "Date connexe"
					case "ColDateConnexeRV":
                        // Rows linked to another date show an icon, while other rows show the
                        // empty image.
                        if (vmRea.DateConnexe) e.Value = Resources.date_relation;
                        else e.Value = Util.ImageVide;
						break;

					// Colonne "lieu"
					case "ColLieuRV":
						// The location is filled only while the appointment tab is the selected
						// tab, and the cell stays empty otherwise.
						if(this.qTabControl1.SelectedTab == this.qTabRendezVous)
                        {
                            e.Value = vmRea.Lieu;
                        }
						break;
				}
            }
        }
    }
}
