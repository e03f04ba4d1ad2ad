/*
 * Rebuilds the installation grid from the installation lines of the current transaction. The lines
 * are either reloaded from the database or rebuilt from the in-memory global list. A summary
 * "total" group is appended, with one line per distinct top-level product or lump-sum subgroup,
 * optional note lines, detail lines taken from the transaction and a spacer line per group.
 * lstProjetsInstallationGlobal holds every line, while lstProjetsInstallation is the filtered,
 * sorted list whose index j is grid row j. lstLignesDetaillesInstallation, currentCountIns and
 * remplirLigneDetail carry state from one call to the next.
 */
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmGenererSoumission : QRibbonForm
    {
        /// <summary>
        /// loadFromDB true rebuilds both lists from the database and replaces the global list;
        /// false works on the existing global list. With resetGrid false, the grid rows are still
        /// cleared but are not added back, and refreshInstallation is not cleared.
        /// </summary>
        private void RemplirTblTotalInstallation(bool loadFromDB, bool resetGrid = true)
        {
            Cursor = Cursors.AppStarting;
            // The pending edit is committed while CellValuePushed is detached, so the commit does
            // not write into a list that is about to be rebuilt. The handler is attached again
            // before the rows are cleared.
            dgvGroupesIns.CellValuePushed -= dgvGroupesIns_CellValuePushed;
            dgvGroupesIns.EndEdit();
            dgvGroupesIns.CellValuePushed += dgvGroupesIns_CellValuePushed;
            dgvGroupesIns.Rows.Clear();
            // Row count before the rebuild, used at the end to pull the scroll position back when
            // the list shrinks.
            int nbre = lstProjetsInstallation.Count;
            if (loadFromDB)
            {
                Connexion mycnn = new Connexion(true);
                mycnn.MySqlCommande.Connection.Open();
                MySqlCommand UneCommande2 = mycnn.MySqlCommande;
                // Last installation group id of the transaction, or -1 when there is none, which
                // becomes 0. The total group takes currentCountIns + 1, so it sorts after every
                // real group. For example, a last id of 3 gives the total group id 4.
                currentCountIns = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLastIdGroupeInstallationParIdTransaction(UneCommande2, idTransaction);
                if (currentCountIns == -1)
                    currentCountIns = 0;
                // Both queries share the connection opened just above; it is closed and disposed
                // once the list is loaded.
                lstProjetsInstallation = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProjetInstallationParIdTransaction(UneCommande2, idTransaction, false);
                mycnn.MySqlCommande.Connection.Close();
                mycnn.Dispose();
                if (resetGrid)
                    refreshInstallation = false;
            }
            else
            {
                // When rebuilding from memory, generated note, total and spacer rows and the cached
                // detail lines are removed first. Otherwise each call would add another copy of them.
                lstProjetsInstallationGlobal.RemoveAll(o => o.TypeDeLigne == Entites.Projet.TypeLigne.note || o.TypeDeLigne == Entites.Projet.TypeLigne.total || o.TypeDeLigne == Entites.Projet.TypeLigne.vide || lstLignesDetaillesInstallation.Contains(o));
            }
            if (loadFromDB)
            {
                // The general group has id -1, so ordering by IdGroupe puts it first.
                Entites.Projet pr = new Entites.Projet(-1, Langue.IsAnglais() ? "General group" : "Groupe générale", Entites.Projet.TypeLigne.groupe);
                pr.EstUnique = false;
                lstProjetsInstallation.Add(pr);
            }
            // The button is enabled only for two or more real groups; the general group (id -1) is
            // excluded by IdGroupe >= 0.
            if (lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Entites.Projet.TypeLigne.groupe && p.IdGroupe >= 0).Count > 1)
                btnEnregistrerDansTousLesGroupes.Enabled = true;
            else
                btnEnregistrerDansTousLesGroupes.Enabled = false;
            List<Entites.Projet> lstForfaitInstallation = new List<Entites.Projet>();
            if (loadFromDB)
            {
                // Distinct sources for total lines. Top-level products (IdSousGroupe 0) are merged
                // when description, product, type, cost, price and uniqueness all match. Subgroups
                // are merged on description, product, type and uniqueness, ignoring cost and
                // price. The first occurrence wins, so the same product at the same price in
                // groups 1 and 2 gives a single total line.
                lstForfaitInstallation = lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Entites.Projet.TypeLigne.produits && p.IdSousGroupe == 0).GroupBy(p => new { p.Description, p.IdProduit, p.TypeDeLigne, p.Cout, p.Prix, p.EstUnique }).Select(u => u.First()).ToList();
                lstForfaitInstallation.AddRange(lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe).GroupBy(p => new { p.Description, p.IdProduit, p.TypeDeLigne, p.EstUnique }).Select(u => u.First()).ToList());
            }
            else
            {
                lstForfaitInstallation = lstProjetsInstallationGlobal.FindAll(p => p.TypeDeLigne == Entites.Projet.TypeLigne.produits && p.IdSousGroupe == 0).GroupBy(p => new { p.Description, p.IdProduit, p.TypeDeLigne, p.Cout, p.Prix, p.EstUnique }).Select(u => u.First()).ToList();
                lstForfaitInstallation.AddRange(lstProjetsInstallationGlobal.FindAll(p => p.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe).GroupBy(p => new { p.Description, p.IdProduit, p.TypeDeLigne, p.EstUnique }).Select(u => u.First()).ToList());
            }
            // Header line of the total group; it shares the group id given to every line built
            // below.
            Entites.Projet pTotal = new Entites.Projet(currentCountIns + 1, Langue.IsAnglais() ? "Total units" : "Unités totales", Entites.Projet.TypeLigne.total);
            if (loadFromDB)
                lstProjetsInstallation.Add(pTotal);
            else
                lstProjetsInstallationGlobal.Add(pTotal);
            int ordre = 1;
            foreach (var p in lstForfaitInstallation)
            {
                // The quantity and housing count are summed across groups by getQuantiteTotal and
                // getNbrLogementTotal, using the same key as the grouping above. EstForfaitaire
                // marks lines that come from a subgroup, and the lookup of pAssocie further down
                // depends on it.
                var newP = new Entites.Projet(0, idTransaction, currentCountIns + 1, p.Description, getQuantiteTotal(p.Description, p.IdProduit, tabInstallation, p.TypeDeLigne, p.Cout, p.Prix, p.EstUnique), p.IdUnite, getNbrLogementTotal(p.Description, p.IdProduit, tabInstallation, p.TypeDeLigne, p.Cout, p.Prix, p.EstUnique), Entites.Projet.TypeLigne.total, p.IdProduit, p.IdGroupeDerive, "", p.IdLigneTransaction, Entites.Projet.TypeCategorie.installation, p.IdSousGroupe, 0, false, p.Cout, p.Prix, p.Note, p.EstUnique);
                newP.TotalAffichage = null;
                newP.EstForfaitaire = p.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe ? true : false;
                // OrdreTotal keeps total lines in the order of lstForfaitInstallation. The note
                // line built below gets the same value, so it sorts beside its line.
                newP.OrdreTotal = ordre;
                if (loadFromDB)
                    lstProjetsInstallation.Add(newP);
                else
                    lstProjetsInstallationGlobal.Add(newP);
                if (chkAffNotesInstallations.Checked && !string.IsNullOrWhiteSpace(p.Note))
                {
                    // The note is shown as a total-type line whose description is the note text,
                    // with TotalAffichage 0.
                    Entites.Projet newPN = new Entites.Projet(0, idTransaction, currentCountIns + 1, p.Note, 0, p.IdUnite, 0, Entites.Projet.TypeLigne.total, p.IdProduit, p.IdGroupeDerive, "", p.IdLigneTransaction, Entites.Projet.TypeCategorie.installation, p.IdSousGroupe, 0, false, p.Cout, p.Prix, p.Note, p.EstUnique) { TotalAffichage = 0 };
                    newPN.OrdreTotal = ordre;
                    newPN.EstDetailNote = p.TypeDeLigne == Entites.Projet.TypeLigne.produits && p.IdSousGroupe > 0 ? true : false;
                    newPN.EstNote = true;
                    if (loadFromDB)
                        lstProjetsInstallation.Add(newPN);
                    else
                        lstProjetsInstallationGlobal.Add(newPN);
                }
                ordre++;

            }
            // Detail lines are built from lstDetail only once, when the cache is empty and
            // remplirLigneDetail is set; the flag is cleared afterwards. A detail is skipped when
            // its quantity sold is null or 0, when a line with its IdLigneTransaction already
            // exists, when it has no product, or when its category is nonApplicable, escompte or
            // transport.
            if (lstLignesDetaillesInstallation.Count == 0 && remplirLigneDetail)
            {
                foreach (var detail in lstDetail)
                {
                    if (detail.QteVendue == 0 || detail.QteVendue == null)
                        continue;
                    if (lstProjetsInstallation.Find(p => p.IdLigneTransaction == detail.IdLigneTransaction) != null)
                        continue;
                    if (detail.IdProduit != null && detail.IdProduit != 0)
                    {
                        // The category is looked up by the detail's IdCategorie in the shared
                        // category list.
                        Categories c = Singleton.GetInstance.LstCategories2.Find(cat => cat.IdCategorie == detail.IdCategorie);
                        if (c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonApplicable || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.escompte || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.transport || (detail.QteVendue == null || detail.QteVendue == 0))
                            continue;
                        // The new line is a top-level product in the total group, and
                        // TotalAffichage shows the quantity sold. The same object is also kept in
                        // lstLignesDetaillesInstallation so later calls can reuse it.
                        lstProjetsInstallation.Add(new Entites.Projet(0, idTransaction, currentCountIns + 1, detail.Description, 0, detail.IdUniteMesure == null ? 0 : (int)detail.IdUniteMesure, 0, Entites.Projet.TypeLigne.produits, (int)detail.IdProduit, 0, "", detail.IdLigneTransaction, Entites.Projet.TypeCategorie.installation, 0, 0, false, 0, 0, detail.Note, false) { TotalAffichage = detail.QteVendue == null ? 0 : detail.QteVendue });
                        lstLignesDetaillesInstallation.Add(lstProjetsInstallation.Last());

                    }
                }
                remplirLigneDetail = false;
            }
            else
            {
                // Cached detail lines are moved to the current total group id, which can change
                // after a database reload. In-memory rebuilds removed them at the start, so they
                // are added back exactly once.
                foreach (var ligneDetaillee in lstLignesDetaillesInstallation)
                {
                    ligneDetaillee.IdGroupe = currentCountIns + 1;
                }
                if (loadFromDB)
                    lstProjetsInstallation.AddRange(lstLignesDetaillesInstallation);
                else
                    lstProjetsInstallationGlobal.AddRange(lstLignesDetaillesInstallation);
            }
            // One empty spacer line is added per group line, using that group's id. The final sort
            // ranks spacers last inside their group, so they separate groups. The total group's
            // header is of type total, so it gets no spacer.
            if (loadFromDB)
            {
                foreach (var ligneGroupe in lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Entites.Projet.TypeLigne.groupe))
                {
                    Entites.Projet ligneVide = new Entites.Projet(ligneGroupe.IdGroupe, "", Entites.Projet.TypeLigne.vide);
                    lstProjetsInstallation.Add(ligneVide);
                }
            }
            else
            {
                foreach (var ligneGroupe in lstProjetsInstallationGlobal.FindAll(p => p.TypeDeLigne == Entites.Projet.TypeLigne.groupe))
                {
                    Entites.Projet ligneVide = new Entites.Projet(ligneGroupe.IdGroupe, "", Entites.Projet.TypeLigne.vide);
                    lstProjetsInstallationGlobal.Add(ligneVide);
                }
            }

            // On a database load, the global list becomes the full set sorted by group id, then by
            // the numeric line type, then by subgroup id. In memory, the global list keeps its
            // current order.
            if (loadFromDB)
                lstProjetsInstallationGlobal = lstProjetsInstallation.OrderBy(p => p.IdGroupe).ThenBy(p => (int)p.TypeDeLigne).ThenBy(p => p.IdSousGroupe).ToList();

            // The displayed list starts as everything except products inside subgroups. Those
            // products are added below only for the subgroups listed in lstProjetsVM.
            lstProjetsInstallation = lstProjetsInstallationGlobal.FindAll(p => p.TypeDeLigne == Entites.Projet.TypeLigne.produits ? p.IdSousGroupe == 0 : true);
            var lstPoseFive = new List<Entites.Projet>();
            // For each subgroup line, every product in the same subgroup and group gets a total
            // line whose quantity comes from getQuantiteTotalDetail, keyed on both the product and
            // its subgroup. The source product in the global list is also tagged with the
            // subgroup's description and product id.
            foreach (var sousGroupe in lstProjetsInstallation.FindAll(pr => pr.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe))
            {
                foreach (var produit in lstProjetsInstallationGlobal.FindAll(d => d.TypeDeLigne == Entites.Projet.TypeLigne.produits && d.IdSousGroupe == sousGroupe.IdSousGroupe && d.IdGroupe == sousGroupe.IdGroupe))
                {
                    var newPrj = new Entites.Projet(
                        0,
                        idTransaction,
                        currentCountIns + 1,
                        produit.Description,
                        getQuantiteTotalDetail(produit.Description, produit.IdProduit, tabInstallation, Entites.Projet.TypeLigne.produits, produit.Cout, produit.Prix, sousGroupe.Description, sousGroupe.IdProduit, produit.EstUnique),
                        produit.IdUnite,
                        produit.NbrLogement,
                        Entites.Projet.TypeLigne.total,
                        produit.IdProduit,
                        produit.IdGroupeDerive,
                        "",
                        produit.IdLigneTransaction,
                        Entites.Projet.TypeCategorie.installation,
                        produit.IdSousGroupe,
                        0,
                        false,
                        produit.Cout,
                        produit.Prix,
                        produit.Note,
                        produit.EstUnique
                    );
                    newPrj.DescriptionPose = sousGroupe.Description;
                    newPrj.IdProduitPoseForf = sousGroupe.IdProduit;
                    produit.DescriptionPose = sousGroupe.Description;
                    produit.IdProduitPoseForf = sousGroupe.IdProduit;
                    lstPoseFive.Add(newPrj);
                }
            }
            // Detail lines are merged across groups. The same product under a subgroup with the
            // same name and product, at the same cost and price, gives a single line.
            lstPoseFive = lstPoseFive.GroupBy(p => new { p.Description, p.IdProduit, p.TypeDeLigne, p.Cout, p.Prix, p.DescriptionPose, p.IdProduitPoseForf, p.EstUnique }).Select(u => u.First()).ToList();
            // lstProjetsVM decides what is expanded. A subgroup entry inserts its products from
            // the global list. A total entry inserts the pose detail lines of its lump-sum total
            // line, matched on description without regard to case.
            foreach (var projetVM in lstProjetsVM)
            {
                if (projetVM.TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe)
                {
                    foreach (var produit in lstProjetsInstallationGlobal.FindAll(pr => pr.TypeDeLigne == Entites.Projet.TypeLigne.produits && pr.IdSousGroupe == projetVM.IdSousGroupe && projetVM.IdGroupe == pr.IdGroupe))
                    {
                        lstProjetsInstallation.Add(produit);
                    }
                }
                else if (projetVM.TypeDeLigne == Entites.Projet.TypeLigne.total)
                {
                    // Only lump-sum total lines match here; a total entry with no matching line
                    // adds nothing.
                    var pAssocie = lstProjetsInstallation.Find(pr => pr.TypeDeLigne == Entites.Projet.TypeLigne.total && pr.IdProduit == projetVM.IdProduit && pr.Description == projetVM.Description && pr.EstForfaitaire && projetVM.EstUnique == pr.EstUnique);
                    if (pAssocie == null)
                        continue;
                    foreach (var detailPose in lstPoseFive.FindAll(pr => pr.DescriptionPose.ToUpper() == projetVM.Description.ToUpper() && projetVM.IdProduit == pr.IdProduitPoseForf && projetVM.EstUnique == pr.EstUnique))
                    {
                        // The detail line takes its parent's OrdreTotal, so the final sort keeps
                        // it under that total line.
                        detailPose.OrdreTotal = pAssocie.OrdreTotal;
                        lstProjetsInstallation.Add(detailPose);
                        if (chkAffNotesInstallations.Checked && !string.IsNullOrWhiteSpace(detailPose.Note))
                        {
                            // The note line takes its ids from the lstProjetsVM entry and its text
                            // from the detail line. DescriptionPose is set, so the colouring pass
                            // treats it as a detail row.
                            Entites.Projet newPN = new Entites.Projet(0, idTransaction, currentCountIns + 1, detailPose.Note, 0, projetVM.IdUnite, 0, Entites.Projet.TypeLigne.total, projetVM.IdProduit, projetVM.IdGroupeDerive, "", projetVM.IdLigneTransaction, Entites.Projet.TypeCategorie.installation, projetVM.IdSousGroupe, 0, false, projetVM.Cout, projetVM.Prix, projetVM.Note, projetVM.EstUnique) { TotalAffichage = 0 };
                            newPN.OrdreTotal = pAssocie.OrdreTotal;
                            newPN.EstDetailNote = true;
                            newPN.EstNote = true;
                            newPN.DescriptionPose = detailPose.DescriptionPose;
                            lstProjetsInstallation.Add(newPN);
                        }
                        ordre++;
                    }
                }
            }

            // Each non-total line with a note gets a note-type line. The note line copies the
            // source's group, subgroup, IdProjet, OrdreLigne and OrdreSousGroupe, so most of its
            // sort keys match the source line.
            if (chkAffNotesInstallations.Checked)
            {
                foreach (var ligneAvecNote in lstProjetsInstallation.FindAll(p => !string.IsNullOrWhiteSpace(p.Note) && p.TypeDeLigne != Entites.Projet.TypeLigne.total))
                {
                    Entites.Projet newPN3 = new Entites.Projet(ligneAvecNote.IdProjet, idTransaction, ligneAvecNote.IdGroupe, ligneAvecNote.Note, 0, ligneAvecNote.IdUnite, 0, Entites.Projet.TypeLigne.note, 0, ligneAvecNote.IdGroupeDerive, "", ligneAvecNote.IdLigneTransaction, Entites.Projet.TypeCategorie.installation, ligneAvecNote.IdSousGroupe, 0, false, 0, 0, ligneAvecNote.Note, ligneAvecNote.EstUnique);
                    newPN3.EstDetailNote = ligneAvecNote.TypeDeLigne == Entites.Projet.TypeLigne.produits && ligneAvecNote.IdSousGroupe > 0 ? true : false;
                    newPN3.OrdreLigne = ligneAvecNote.OrdreLigne;
                    newPN3.OrdreSousGroupe = ligneAvecNote.OrdreSousGroupe;
                    lstProjetsInstallation.Add(newPN3);
                }
            }
            // Final display order: group id, then OrdreTotal, then a position key. Spacers get
            // int.MaxValue. Products inside subgroups use OrdreSousGroupe. Other lines use
            // OrdreSousGroupe when it is above 0, or OrdreLigne otherwise. Ties are broken by
            // subgroup id, NomGroupe descending, OrdreLigne (or -1) ascending, IdProjet and line
            // type. For example, a subgroup product with OrdreSousGroupe 2 and OrdreLigne 5 ranks
            // by 2, then by 5.
            lstProjetsInstallation = lstProjetsInstallation.OrderBy(p => p.IdGroupe).ThenBy(p => p.OrdreTotal).ThenBy(p => p.TypeDeLigne == Entites.Projet.TypeLigne.vide ? int.MaxValue : p.TypeDeLigne == Entites.Projet.TypeLigne.produits && p.IdSousGroupe > 0 ? p.OrdreSousGroupe : p.OrdreSousGroupe > 0 ? p.OrdreSousGroupe : p.OrdreLigne).ThenBy(p => p.IdSousGroupe).ThenByDescending(p => p.NomGroupe).ThenBy(p => (p.TypeDeLigne == Entites.Projet.TypeLigne.produits && p.IdSousGroupe > 0) || p.OrdreSousGroupe > 0 ? p.OrdreLigne : -1, Comparer<int>.Create((y, x) => { return y.CompareTo(x); })).ThenBy(p => p.IdProjet).ThenBy(p => (int)p.TypeDeLigne).ToList();

            if (lstProjetsInstallation.Count > 0 & resetGrid)
            {
                // One empty row is added per list entry, so row j shows lstProjetsInstallation[j].
                dgvGroupesIns.Rows.Add(lstProjetsInstallation.Count);
                for (int j = 0, color = 0; j < dgvGroupesIns.RowCount; j++)
                {
                    // Rows other than products and subgroups have their unit cell replaced by a
                    // plain text cell.
                    if (lstProjetsInstallation[j].TypeDeLigne != Entites.Projet.TypeLigne.produits && lstProjetsInstallation[j].TypeDeLigne != Entites.Projet.TypeLigne.sousgroupe)
                        dgvGroupesIns.Rows[j].Cells["ColUniteIns"] = new DataGridViewTextBoxCell();
                    // Rows are banded by a counter. Subgroups, top-level products and plain total
                    // lines count, and each odd count shades the row. Group headers and named
                    // total lines reset the counter to 0, and other rows neither count nor reset
                    // it. For example, three counted rows after a group give unshaded, shaded,
                    // unshaded.
                    if (lstProjetsInstallation[j].TypeDeLigne == Entites.Projet.TypeLigne.sousgroupe || (lstProjetsInstallation[j].TypeDeLigne == Entites.Projet.TypeLigne.produits && lstProjetsInstallation[j].IdSousGroupe <= 0) || (lstProjetsInstallation[j].TypeDeLigne == Entites.Projet.TypeLigne.total && string.IsNullOrWhiteSpace(lstProjetsInstallation[j].DescriptionPose) && string.IsNullOrWhiteSpace(lstProjetsInstallation[j].NomGroupe)))
                    {
                        if (color % 2 > 0)
                        {
                            foreach (DataGridViewCell dataGridViewCell in dgvGroupesIns.Rows[j].Cells)
                                dataGridViewCell.Style.BackColor = Color.FromKnownColor(KnownColor.GradientInactiveCaption);
                        }
                        color++;

                    }
                    else
                    {
                        if (lstProjetsInstallation[j].TypeDeLigne == Entites.Projet.TypeLigne.groupe || (lstProjetsInstallation[j].TypeDeLigne == Entites.Projet.TypeLigne.total && !string.IsNullOrWhiteSpace(lstProjetsInstallation[j].NomGroupe)))
                            color = 0;

                    }
                }
            }
            dgvGroupesIns.ClearSelection();
            // If the list shrank, the saved scroll index moves back by the difference. For
            // example, 40 rows before, 35 after and an index of 30 gives 25. It is clamped at 0
            // and applied only while the installation tab is shown.
            if (lstProjetsInstallation.Count - nbre < 0)
                currentScrollingIndexIns -= (nbre - lstProjetsInstallation.Count);
            if (customTabOutil.SelectedTab == tabInstallation)
                dgvGroupesIns.FirstDisplayedScrollingRowIndex = currentScrollingIndexIns < 0 ? 0 : currentScrollingIndexIns;

            // The combo boxes and description autocomplete are refreshed after the lists are
            // rebuilt, and the default cursor is restored.
            RefreshComboBox(false);
            loadAutoCompleteDescription();
            Cursor = Cursors.Default;
        }
    }

}
