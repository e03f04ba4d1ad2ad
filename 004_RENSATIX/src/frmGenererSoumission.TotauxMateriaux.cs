/*
 * Rebuilds the materials grid of the quote form and computes the quantity totals that the
 * materials and installation tabs show. RemplirTblTotalMateriaux either reloads
 * lstProjetsMateriaux from the database or strips the rows it generated last time. It then appends
 * note rows, a total section, detail lines, blank spacer rows and per-product totals, sorts
 * everything and redraws the grid. The getTotal, getQuantite and getNbrLogement helpers sum
 * matching Projet lines from the form-wide lists. Other methods sync installation lines into the
 * global list and recompute subgroup aggregates, sharing the lists, currentCount and
 * currentScrollingIndex with the rest of the partial class.
 */
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Singleton;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmGenererSoumission : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Methode

        /// <summary>
        /// With loadFromDb false, the rebuild reuses the in-memory list. With resetGrid false, the
        /// grid rows are cleared but not added back.
        /// </summary>
        private void RemplirTblTotalMateriaux(bool loadFromDb = true, bool resetGrid = true)
        {
            Cursor = Cursors.AppStarting;
            // The handler is detached around EndEdit so that committing a pending edit does not
            // fire CellValuePushed, whose handler could re-enter this rebuild.
            dgvGroupes.CellValuePushed -= this.dgvGroupes_CellValuePushed;
            dgvGroupes.EndEdit();
            dgvGroupes.CellValuePushed += this.dgvGroupes_CellValuePushed;
            dgvGroupes.Rows.Clear();
            // The old row count is kept so the scroll position can be pulled back later if the
            // list shrinks.
            var count = lstProjetsMateriaux.Count;
            Connexion db;
            MySqlConnector.MySqlCommand cmd;
            if (loadFromDb)
            {
                db = new Connexion(true);
                db.MySqlCommande.Connection.Open();
                cmd = db.MySqlCommande;

                // currentCount holds the highest group id of the transaction, or 0 when there are
                // none (-1). The total section uses currentCount + 1 as its group id so it sorts
                // after every real group.
                currentCount = GetInstance.GetDatabase2.GetFacturation.GetLastIdGroupeMateriauxParIdTransaction(cmd, idTransaction);
                if (currentCount == -1)
                    currentCount = 0;

                // Quotes load plain material lines. Other transaction types load lines that carry
                // shipped quantities.
                if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                    lstProjetsMateriaux = GetInstance.GetDatabase2.GetFacturation.GetLstProjetMateriauxParIdTransaction(cmd, idTransaction, false);
                else
                    lstProjetsMateriaux = GetInstance.GetDatabase2.GetFacturation.GetLstProjetMateriauxParIdTransactionAvecQteExpedie(cmd, idTransaction);

                db.MySqlCommande.Connection.Close();
                db.Dispose();
                if (resetGrid)
                    refreshMateriaux = false;
            }
            else
            {
                // Without a reload, rows generated by the previous pass (notes, totals, spacers
                // and cached detail lines) are removed so that this pass does not add them twice.
                lstProjetsMateriaux.RemoveAll(o => o.TypeDeLigne == Projet.TypeLigne.note || o.TypeDeLigne == Projet.TypeLigne.total || o.TypeDeLigne == Projet.TypeLigne.vide || lstLignesDetaillesMateriaux.Contains(o));
            }
            if (loadFromDb)
            {
                // The general group gets group id -1, so it sorts ahead of every stored group. It
                // is added only on a database reload because the in-memory path keeps it from the
                // earlier pass.
                var groupegenrale = new Projet(-1, Langue.IsAnglais() ? "General group" : "Groupe générale", Projet.TypeLigne.groupe);
                groupegenrale.EstUnique = false;
                lstProjetsMateriaux.Add(groupegenrale);
            }
            // The general group (-1) is excluded, so saving into all groups is offered only when
            // at least two real groups exist.
            if (lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.groupe && p.IdGroupe >= 0).Count > 1)
            {
                btnEnregistrerDansTousLesGroupes.Enabled = true;
            }
            else
            {
                btnEnregistrerDansTousLesGroupes.Enabled = false;
            }
            // One representative line is kept per distinct description, product id, cost, price
            // and uniqueness combination. Each one later becomes a single total row.
            List<Projet> lstTotalParUnite = lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits).GroupBy(p => new
            {
                produit = p.Description,
                idproduit = p.IdProduit,
                cout = p.Cout,
                prix = p.Prix,
                unique = p.EstUnique
            }).Select(u => u.First()).ToList();

            if (chkAffNotesMateriaux.Checked)
            {
                // Every line with a non-blank note gets its own note row in the same group, placed
                // through the copied OrdreLigne.
                foreach (Projet item in lstProjetsMateriaux.FindAll(p => !string.IsNullOrWhiteSpace(p.Note)))
                {
                    var test = new Projet(item.IdProjet, idTransaction, item.IdGroupe, item.Note, 0, item.IdUnite, 0, Projet.TypeLigne.note, 0, item.IdGroupeDerive, "", item.IdLigneTransaction, Projet.TypeCategorie.materiaux, 0, 0, false, item.Cout, item.Prix, item.Note, item.OrdreLigne, item.EstUnique);
                    lstProjetsMateriaux.Add(test);
                }
            }
            // Header row of the total section. Its group id is one past the last real group, for
            // example 8 when the highest group id is 7.
            Projet total = new Projet(currentCount + 1, Langue.IsAnglais() ? "Total units" : "Unités totales", Projet.TypeLigne.total);
            lstProjetsMateriaux.Add(total);

            int cpt = 1;
            foreach (Projet item in lstTotalParUnite)
            {
                // The quantity and dwelling counts are summed over every product line sharing this
                // key, so two lines of quantity 3 and 2 produce a total quantity of 5.
                Projet totalParUnite = new Projet(0, idTransaction, currentCount + 1, item.Description, getQuantiteTotal(item.Description, item.IdProduit, tabMateriau, item.TypeDeLigne, item.Cout, item.Prix, item.EstUnique), item.IdUnite, getNbrLogementTotal(item.Description, item.IdProduit, tabMateriau, item.TypeDeLigne, item.Cout, item.Prix, item.EstUnique), Projet.TypeLigne.total, item.IdProduit, item.IdGroupeDerive, "", item.IdLigneTransaction, Projet.TypeCategorie.materiaux, 0, 0, false, item.Cout, item.Prix, item.Note, item.EstUnique);
                totalParUnite.TotalAffichage = null;
                    // OrdreTotal keeps the total rows in the order of lstTotalParUnite. It is the
                    // last sort key.
                    totalParUnite.OrdreTotal = cpt;
                    lstProjetsMateriaux.Add(totalParUnite);

                if (chkAffNotesMateriaux.Checked)
                {
                    if(!string.IsNullOrWhiteSpace(item.Note))
                    {
                        // The note row takes the same OrdreTotal as its total, so it stays next to
                        // it after sorting.
                        Projet totalnote = new Projet(0, idTransaction, currentCount + 1, item.Note, 0, item.IdUnite, 0, Projet.TypeLigne.total, item.IdProduit, item.IdGroupeDerive, "", item.IdLigneTransaction, Projet.TypeCategorie.materiaux, 0, 0, false, item.Cout, item.Prix, item.Note, item.EstUnique);
                        totalnote.EstNote = true;
                        totalnote.OrdreTotal = cpt;
                        totalnote.TotalAffichage = 0;
                        lstProjetsMateriaux.Add(totalnote);
                    }
                    
                }

                cpt ++;
            }
            // Ici on load les lignes pour la facturation ou les locations line by line
            if (lstLignesDetaillesMateriaux.Count == 0 && remplirLigneDetailMat)
            {
                foreach(var item in lstDetail) {
                    // Lines without a sold quantity are skipped, and so are lines whose
                    // transaction line is already present in the list.
                    if ((item.QteVendue == null || item.QteVendue == 0))
                        continue;
                      if (lstProjetsMateriaux.Find(o => o.IdLigneTransaction == item.IdLigneTransaction) != null)
                        continue;
                    if (item.IdProduit != null && item.IdProduit != 0)
                    {
                        Categories cat = GetInstance.LstCategories2.Find(c => c.IdCategorie == item.IdCategorie);
                        // Products whose category has no reservation mode are skipped, unless the
                        // category is marked as not managed in inventory.
                        if ((cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire) || item.QteVendue == null)
                            continue;

                        // Product detail lines enter the total section as produits rows. They do
                        // not affect this pass's totals because lstTotalParUnite was computed
                        // earlier.
                        Projet Details = new Projet(0, idTransaction, currentCount + 1, item.Description, 0, item.IdUniteMesure ?? 0, 0, Projet.TypeLigne.produits, (int)item.IdProduit, 0, "", item.IdLigneTransaction, Projet.TypeCategorie.materiaux, 0, 0, false, 0,0, item.Note,false);
                        Details.TotalAffichage = item.QteVendue != null ? (decimal)item.QteVendue : 0;
                        lstProjetsMateriaux.Add(Details);
                        lstLignesDetaillesMateriaux.Add(Details);
                    }
                    else
                    {
                        // Lines without a product are added as total rows that show the sold
                        // quantity.
                        Projet Details = new Projet(0, idTransaction, currentCount + 1, item.Description, 0, item.IdUniteMesure ?? 0, 0, Projet.TypeLigne.total, 0, 0, "", item.IdLigneTransaction, Projet.TypeCategorie.materiaux, 0, 0, false, 0, 0, item.Note, false);
                        Details.TotalAffichage = (decimal)(item.QteVendue != null ? item.QteVendue : 0);
                        lstProjetsMateriaux.Add(Details);
                        lstLignesDetaillesMateriaux.Add(Details);
                    }
                }
                remplirLigneDetailMat = false;
            }
            else
            {
                foreach (Projet rangee in lstLignesDetaillesMateriaux)
                {
                    // The cached detail lines are moved into the current total section, because
                    // currentCount may have changed since they were built.
                    rangee.IdGroupe = currentCount + 1;
                }
                lstProjetsMateriaux.AddRange(lstLignesDetaillesMateriaux);
            }

            foreach (Projet item in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.groupe))
            {
                // Each group gets a blank spacer row with the same group id. The int.MaxValue sort
                // keys below push it to the end of its group.
                var vide = new Projet(item.IdGroupe, "", Projet.TypeLigne.vide);
                lstProjetsMateriaux.Add(vide);
            }

            // Rows are ordered by group, then named rows (headers) before unnamed ones, then line
            // order and project id, then line type and total order.
            lstProjetsMateriaux = lstProjetsMateriaux
                  .OrderBy(p => p.IdGroupe)
                  .ThenByDescending(p => p.NomGroupe)
                  .ThenBy(p => p.TypeDeLigne != Projet.TypeLigne.vide ? p.OrdreLigne : int.MaxValue)
                  .ThenBy(p => p.TypeDeLigne != Projet.TypeLigne.vide ? p.IdProjet : int.MaxValue)
                  .ThenBy(p => p.TypeDeLigne)
                  .ThenBy(p => p.OrdreTotal)
                  .ToList();

            if (lstProjetsMateriaux.Count > 0 & resetGrid)
            {
                // Blank rows are added in bulk, and row i matches lstProjetsMateriaux[i]. That is
                // why this list must not be reordered after this point without a refresh.
                dgvGroupes.Rows.Add(lstProjetsMateriaux.Count);

                for (int indexcouleur = 0, i = 0; i < dgvGroupes.RowCount; i++)
                {
                    // Only product rows keep the unit column's original cell type. Every other row
                    // gets a plain text cell.
                    if (lstProjetsMateriaux[i].TypeDeLigne != Projet.TypeLigne.produits)
                        dgvGroupes.Rows[i].Cells["ColUnite"] = new DataGridViewTextBoxCell();

                    // indexcouleur counts product and unnamed total rows since the last header,
                    // and odd positions are shaded. For example, after a header the rows at
                    // positions 0, 1 and 2 are plain, shaded and plain. Note and spacer rows
                    // neither advance nor reset the count.
                    if (lstProjetsMateriaux[i].TypeDeLigne == Projet.TypeLigne.produits || (lstProjetsMateriaux[i].TypeDeLigne == Projet.TypeLigne.total && string.IsNullOrWhiteSpace(lstProjetsMateriaux[i].NomGroupe)))
                    {
                        if (indexcouleur % 2 > 0)
                        {
                            foreach (DataGridViewCell cell in dgvGroupes.Rows[i].Cells)
                                cell.Style.BackColor = SystemColors.GradientInactiveCaption;
                        }

                        indexcouleur++;
                    }
                    else if (lstProjetsMateriaux[i].TypeDeLigne == Projet.TypeLigne.groupe || (lstProjetsMateriaux[i].TypeDeLigne == Projet.TypeLigne.total && !string.IsNullOrWhiteSpace(lstProjetsMateriaux[i].NomGroupe)))
                        indexcouleur = 0;
                }
            }
            dgvGroupes.ClearSelection();
            // If the list shrank, the saved scroll index drops by the difference. For example,
            // going from 50 to 45 rows moves index 30 to 25.
            if (lstProjetsMateriaux.Count - count < 0)
                currentScrollingIndex -= count - lstProjetsMateriaux.Count;

            if (customTabOutil.SelectedTab == tabMateriau)
                dgvGroupes.FirstDisplayedScrollingRowIndex = currentScrollingIndex < 0 ? 0 : currentScrollingIndex;
            RefreshComboBox(false);
            loadAutoCompleteDescription();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the saved message, then rebuilds the grid while keeping the current scroll
        /// position.
        /// </summary>
        private void ReloadMateriauxOnValuePushed(bool loadfromDb)
        {
            if (Langue.IsAnglais())
                lblEnregistreMateriaux.Text = "Saved!";
            else
                lblEnregistreMateriaux.Text = "Enregistré!";

            lblEnregistreMateriaux.Visible = true;
            lblEnregistreMateriaux.Refresh();

            // The message is hidden after 2.5 s on a pool thread. BeginInvoke marshals the change
            // back to the UI thread, and the handle check skips the update if the label has no
            // handle.
            Task.Run(() =>
               {
                   Thread.Sleep(2500);
                   if (lblEnregistreMateriaux.IsHandleCreated)
                   {
                       lblEnregistreMateriaux.BeginInvoke(new Action(() =>
                       {
                           lblEnregistreMateriaux.Visible = false;
                           lblEnregistreMateriaux.Refresh();
                       }));
                   }

               });

            // The scroll index is captured before the rebuild, which restores it from
            // currentScrollingIndex.
            currentScrollingIndex = dgvGroupes.FirstDisplayedScrollingRowIndex;
            RemplirTblTotalMateriaux(loadfromDb);
        }
        /// <summary>
        /// Copies editable fields from lstProjetsInstallation into the matching entries (by
        /// IdProjet) of lstProjetsInstallationGlobal.
        /// </summary>
        private void UpdateListeGlobaleInstallation(int idprojet = 0)
        {
            // A positive id syncs only that project, and only when it exists in both lists.
            // Otherwise every product and subgroup row of the global list is refreshed.
            if (idprojet > 0)
            {
                Projet produit = lstProjetsInstallationGlobal.Find(pro => pro.IdProjet == idprojet);
                Projet produit1 = lstProjetsInstallation.Find(pro => pro.IdProjet == idprojet);
                if (produit != null && produit1 != null)
                {
                    produit.IdProduit = produit1.IdProduit;
                    produit.Majoration = produit1.Majoration;
                    produit.Prix = produit1.Prix;
                    produit.Code = produit1.Code;
                    produit.Cout = produit1.Cout;
                    produit.Description = produit1.Description;
                    produit.NbrLogement = produit1.NbrLogement;
                    produit.Note = produit1.Note;
                    produit.Quantite = produit1.Quantite;
                    produit.IdUnite = produit1.IdUnite;
                    produit.Code = produit1.Code;
                }

            }
            else
            {
                // Global rows with no counterpart in lstProjetsInstallation are left unchanged.
                foreach (var rangee in lstProjetsInstallationGlobal.FindAll(pr => pr.TypeDeLigne == Projet.TypeLigne.produits || pr.TypeDeLigne == Projet.TypeLigne.sousgroupe))
                {
                    Projet produit = lstProjetsInstallation.Find(pro => pro.IdProjet == rangee.IdProjet);
                    if (produit != null)
                    {
                        rangee.IdProduit = produit.IdProduit;
                        rangee.Majoration = produit.Majoration;
                        rangee.Prix = produit.Prix;
                        rangee.Code = produit.Code;
                        rangee.Cout = produit.Cout;
                        rangee.Description = produit.Description;
                        rangee.NbrLogement = produit.NbrLogement;
                        rangee.Note = produit.Note;
                        rangee.Quantite = produit.Quantite;
                        rangee.IdUnite = produit.IdUnite;
                    }

                }
            }
        }
        /// <summary>
        /// Sums quantity multiplied by dwelling count over the lines matching the key on the given
        /// tab. Any other tab yields 0.
        /// </summary>
        private decimal getTotalByDescription(string description, int idproduit, TabPageAdv tab, Projet.TypeLigne ligne, decimal cout, decimal prix, bool unique)
        {
            decimal total = 0;
            if (tab == tabMateriau)
            {
                foreach (var item in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits
                && p.Description == description
                && p.IdProduit == idproduit
                && p.Cout == cout
                && p.Prix == prix
                && p.EstUnique == unique))
                {
                    // For example, lines of 3 × 4 and 2 × 5 give 12 + 10 = 22.
                    total += item.Quantite * item.NbrLogement;
                }

            }
            else if (tab == tabInstallation)
            {
                // On the installation tab, product lines count only when they are outside a
                // subgroup (IdSousGroupe 0) and match on cost and price. Other line types match by
                // type, description, product and uniqueness only, and contribute their stored
                // Total.
                foreach (var item in lstProjetsInstallation.FindAll(p => (p.TypeDeLigne == ligne)
                && p.Description == description
                && p.IdProduit == idproduit && ((ligne == Projet.TypeLigne.produits) ? (p.IdSousGroupe == 0 && p.Cout == cout && p.Prix == prix) : true)
                && p.EstUnique == unique))
                {
                    if (ligne == Projet.TypeLigne.produits)
                    {
                        total += item.Quantite * item.NbrLogement;
                    }
                    else
                    {
                        total += item.Total;
                    }
                }
            }
            return total;
        }
        /// <summary>
        /// Same matching rules as getTotalByDescription, but sums only Quantite, with no dwelling
        /// factor.
        /// </summary>
        private decimal getQuantiteTotal(string description, int idproduit, TabPageAdv tab, Projet.TypeLigne ligne, decimal cout, decimal prix, bool unique)
        {
            decimal total = 0;
            if (tab == tabMateriau)
            {
                foreach (var item in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits
                 && p.Description == description
                && p.IdProduit == idproduit
                && p.Cout == cout
                && p.Prix == prix
                && p.EstUnique == unique))
                {
                    total += item.Quantite;
                }
            }
            else if (tab == tabInstallation)
            {
                foreach (var item in lstProjetsInstallation.FindAll(p => (p.TypeDeLigne == ligne)
                 && p.Description == description
                && p.IdProduit == idproduit
                && ((ligne == Projet.TypeLigne.produits) ? (p.IdSousGroupe == 0 && p.Cout == cout && p.Prix == prix) : true)
                && p.EstUnique == unique))
                {
                    total += item.Quantite;
                }
            }
            return total;
        }
        /// <summary>
        /// Sums the quantities of global product lines that sit inside every installation subgroup
        /// or flat-rate line matching descriptionPose and idproduitPose. When several such lines
        /// match, each one adds its own subgroup's quantities.
        /// </summary>
        private decimal getQuantiteTotalDetail(string description, int idproduit, TabPageAdv tab, Projet.TypeLigne ligne, decimal cout, decimal prix, string descriptionPose, int idproduitPose, bool unique)
        {
            decimal total = 0;
            if (tab == tabInstallation)
            {
                foreach (var pose in lstProjetsInstallation.FindAll(p => (p.TypeDeLigne == Projet.TypeLigne.sousgroupe || p.TypeDeLigne == Projet.TypeLigne.sousgroupe || p.TypeDeLigne == Projet.TypeLigne.forfaitaire) && p.Description == descriptionPose && p.IdProduit == idproduitPose))
                {
                    foreach (var item in lstProjetsInstallationGlobal.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits
                    && p.Description == description
                    && p.IdProduit == idproduit
                    && p.Cout == cout
                    && p.Prix == prix
                    && p.IdSousGroupe == pose.IdProjet
                    && p.EstUnique == unique))
                    {
                        total += item.Quantite;
                    }
                }
            }
            return total;
        }
        /// <summary>
        /// Same matching as getQuantiteTotal but sums dwelling counts. It returns an int because
        /// NbrLogement is summed directly.
        /// </summary>
        private int getNbrLogementTotal(string description, int idproduit, TabPageAdv tab, Projet.TypeLigne ligne, decimal cout, decimal prix, bool unique)
        {
            int total = 0;
            if (tab == tabMateriau)
            {
                foreach (var item in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits
                && p.Description == description
                && p.IdProduit == idproduit
                && p.Cout == cout
                && p.Prix == prix
                && p.EstUnique == unique))
                {
                    total += item.NbrLogement;
                }
            }
            else if (tab == tabInstallation)
            {
                foreach (var item in lstProjetsInstallation.FindAll(p => (p.TypeDeLigne == ligne)
                && p.Description == description
                && p.IdProduit == idproduit
                && ((ligne == Projet.TypeLigne.produits) ? (p.IdSousGroupe == 0 && p.Cout == cout && p.Prix == prix) : true)
                && p.EstUnique == unique))
                {
                    total += item.NbrLogement;
                }
            }
            return total;
        }

        /// <summary>
        /// Clears the entry fields and sets the unit box back to its first item. The cost and
        /// markup fields are shown and enabled again.
        /// </summary>
        private void ViderEcran()
        {
            txtProduit.ResetText();
            txtDescription.ResetText();
            txtQuantite.ResetText();
            cmbUM.SelectedIndex = 0;
            txtCout.Visible = true;
            txtCout.ResetText();
            txtPrix.ResetText();
            txtMaj.Enabled = true;
            txtMaj.ResetText();
            txtNote.ResetText();
        }

        /// <summary>
        /// The description box suggests the descriptions of the product lines on the active tab.
        /// Duplicates are passed through, and any other tab leaves the current source unchanged.
        /// </summary>
        private void loadAutoCompleteDescription()
        {
            if (customTabOutil.SelectedTab == tabInstallation)
            {
                string[] lstDescription = lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits).Select(p => p.Description).ToArray();
                AutoCompleteStringCollection source = new AutoCompleteStringCollection();
                source.AddRange(lstDescription);
                txtDescription.AutoCompleteCustomSource = source;
            }
            else if (customTabOutil.SelectedTab == tabMateriau)
            {
                string[] lstDescription = lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits).Select(p => p.Description).ToArray();
                AutoCompleteStringCollection source = new AutoCompleteStringCollection();
                source.AddRange(lstDescription);
                txtDescription.AutoCompleteCustomSource = source;
            }
        }

        /// <summary>
        /// Recomputes a subgroup row's aggregates from its product lines in the global list. When
        /// returnvalue is true it returns UpdateString's text; otherwise it calls Update and
        /// returns an empty string, as it also does when the subgroup is not found.
        /// </summary>
        private string updateSousGroupe(int idgroupe, int idSousGroupe, bool returnvalue = false, int nbrlogement = 0)
        {
            string retour = string.Empty;
            Projet sousgroupe = lstProjetsInstallationGlobal.Find(p => p.IdGroupe == idgroupe && p.IdSousGroupe == idSousGroupe && p.TypeDeLigne == Projet.TypeLigne.sousgroupe);
            if (sousgroupe != null)
            {
                // Aggregates restart from zero so repeated calls do not accumulate.
                sousgroupe.Quantite = 0;
                sousgroupe.NbrLogement = nbrlogement;
                sousgroupe.Total = 0;
                sousgroupe.Prix = 0;
                sousgroupe.Cout = 0;
                foreach (Projet item in lstProjetsInstallationGlobal.FindAll(p => p.IdGroupe == idgroupe && p.IdSousGroupe == idSousGroupe && p.TypeDeLigne == Projet.TypeLigne.produits))
                {
                    sousgroupe.Quantite += item.Quantite;
                    // A positive nbrlogement argument is kept. Otherwise the first product's
                    // dwelling count is used.
                    if (!(sousgroupe.NbrLogement > 0))
                        sousgroupe.NbrLogement = item.NbrLogement;
                    sousgroupe.Total += item.Total;
                    // Price and cost are extended amounts. For example, with quantity 2 × 3
                    // dwellings × price 10 plus quantity 1 × 3 × price 5, Quantite becomes 3 and
                    // Prix becomes 60 + 15 = 75.
                    sousgroupe.Prix += item.Quantite * item.NbrLogement * item.Prix;
                    sousgroupe.Cout += item.Quantite * item.NbrLogement * item.Cout;
                }

                Projet projetInstal = lstProjetsInstallation.Find(p => p.IdProjet == sousgroupe.IdProjet);
                if (projetInstal != null)
                {
                    projetInstal = sousgroupe;
                }

                if (returnvalue)
                    retour = sousgroupe.UpdateString();
                else
                {
                    sousgroupe.Update();
                    retour = string.Empty;
                }
            }
            else
                retour = string.Empty;
            return retour;

        }

        /// <summary>
        /// Sums quantity multiplied by dwelling count for the product lines of one subgroup in the
        /// global installation list, and returns 0 when there are none.
        /// </summary>
        private decimal getTotalSousGroupe(int idgroupe, int idSousGroupe)
        {
            decimal total = 0;
            foreach (Projet item in lstProjetsInstallationGlobal.FindAll(p => p.IdGroupe == idgroupe && p.IdSousGroupe == idSousGroupe && p.TypeDeLigne == Projet.TypeLigne.produits))
            {
                total += item.Quantite * item.NbrLogement;
            }
            return total;
        }

        #endregion Methode
    }
}
