/*
 * Event handlers for the inventory-update form: bulk toggling of one flag on every product row,
 * saved grid layouts, panel switching, cancelling the update and exporting the grid. The bulk
 * handlers read each dgvProduits row as a Produit and look up its pending ProduitUpdate in
 * lstProduitUpdate. They append the text returned by each Insert, Update or Delete call to one
 * query string, run it once with ProduitUpdate.ExecuteQueryText, then reload lstProduitUpdate. The
 * layout handlers keep lstConfigs and configEnCours in step with the configuration table, storing
 * each layout of dgvProduits as a byte array in an InventaireUpdateState.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using Google.Apis.Http;
using Microsoft.VisualBasic.Logging;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Solvaria_Regroupement;
using RENSATIX.Impression;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static DevExpress.Data.Utils.ServiceModel.TracingService;
using static RENSATIX.Solvaria_Regroupement.InventaireUpdate;
using System.Diagnostics;
using iText.Layout.Renderer;
using ClosedXML.Excel;
using DevExpress.XtraPrinting;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Sets or clears one flag on every data row of dgvProduits, with the flag chosen by the
        /// update type: NouveauProduit for nouveau, SelectionnePartiel for modification and
        /// Discontinue for retrait. A first pass decides the direction and a second pass writes it,
        /// so all rows end up with the same value. The wait cursor stays until the end of the
        /// method.
        /// </summary>
        private void btnSelectionneTous_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            string query = string.Empty;

            if(inventaireEnCours.Type == TypeUpdate.nouveau)
            {
                // Despite its name, this becomes true when at least one row is not yet marked, and
                // then the click marks every row. If all rows are already marked it stays false
                // and the click unmarks them. Example: rows marked [true, false, true] give true.
                bool NouveauProduit = false;

                // The scan stops at the first unmarked row, because one such row is enough to
                // decide the direction.
                for(int i = 0; i <  dgvProduits.DataRowCount; i++)
                {
                    Produit lowest = (Produit)this.dgvProduits.GetRow(i);
                    if(lowest.NouveauProduit == false)
                    {
                        NouveauProduit = true;
                        break;
                    }
                }

                for(int i = 0; i < dgvProduits.DataRowCount; i++)
                {
                    Produit currentObj = (Produit)this.dgvProduits.GetRow(i);

                    // Null means no pending record exists yet for this product in the current
                    // update.
                    ProduitUpdate produitUp = lstProduitUpdate.Find(p => p.IdProduit == currentObj.id);

                    if (produitUp == null)
                    {
                        // When unmarking, a product with no pending record has nothing to undo, so
                        // it gets no statement at all.
                        if(NouveauProduit == false)
                        {
                            continue;
                        }

                        // The new record has id 0 and copies the product's current values, and the
                        // nullable Poid, Epaisseur, EnMultipleDe and PDSF become 0 when empty. The
                        // two booleans after DiscontinueActuel are true, false here, while the
                        // modification branch passes false, true.
                        produitUp = new ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, currentObj.id, currentObj.numero, currentObj.CodeSolvaria, currentObj.descriptionFr, currentObj.descriptionAn, currentObj.actif,
                            0, 0, 0, 0, currentObj.RetireActuel, currentObj.DiscontinueActuel, true, false, currentObj.Longueur, currentObj.Largeur, currentObj.Couleur, currentObj.Style,
                            currentObj.NbrUnite, currentObj.ContenantTotal, currentObj.categorie, currentObj.uniteMesure, currentObj.NumeroFournisseur, currentObj.IdUniteAchat,
                            currentObj.marquePriveeFr, currentObj.marquePriveeAn, currentObj.DescriptionFrAcomba, currentObj.DescriptionAnAcomba, currentObj.Collection, currentObj.ControleQuantite, currentObj.CUP, currentObj.BoiteParPalette, currentObj.VenduEnLigne,
                            currentObj.HorsProgramme, currentObj.ConceptF, currentObj.Poid.GetValueOrDefault(), currentObj.UniteMesurePoid, currentObj.Epaisseur.GetValueOrDefault(), currentObj.EnMultipleDe.GetValueOrDefault(), currentObj.EstNonTaxable,
                            currentObj.PDSF.GetValueOrDefault());
                        // The grid object is marked right away so the row shows the change before
                        // the list is reloaded.
                        currentObj.NouveauProduit = true;
                        query += produitUp.Insert();
                    }
                    else
                    { 
                        // The pending record and the grid object get the same value so the grid
                        // agrees with what is written.
                        produitUp.NouveauProduit = NouveauProduit;
                        currentObj.NouveauProduit = NouveauProduit;
                        // In this branch an existing record is always updated and never deleted,
                        // even when it is being unmarked.
                        query += produitUp.Update();
                    }
                    // Redraws the grid so the changed flag shows on the row.
                    dgvProduits.RefreshData();
                }
            }
            else if (inventaireEnCours.Type == TypeUpdate.modification)
            {
                // Same rule as the nouveau branch, applied to SelectionnePartiel: true when any
                // row is not partially selected.
                bool SelectionnePartiel = false;

                for (int i = 0; i < dgvProduits.DataRowCount; i++)
                {
                    Produit lowest = (Produit)this.dgvProduits.GetRow(i);
                    if (lowest.SelectionnePartiel == false)
                    {
                        SelectionnePartiel = true;
                        break;
                    }
                }

                for (int i = 0; i < dgvProduits.DataRowCount; i++)
                {
                    Produit currentObj = (Produit)this.dgvProduits.GetRow(i);
                    ProduitUpdate produitUp = lstProduitUpdate.Find(p => p.IdProduit == currentObj.id);
                    if (produitUp == null)
                    {
                        if(SelectionnePartiel == false)
                        {
                            continue;
                        }

                        // Same copy of the product as in the nouveau branch, but the two booleans
                        // after DiscontinueActuel are false, true.
                        produitUp = new ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, currentObj.id, currentObj.numero, currentObj.CodeSolvaria, currentObj.descriptionFr, currentObj.descriptionAn, currentObj.actif,
                            0, 0, 0, 0, currentObj.RetireActuel, currentObj.DiscontinueActuel, false, true, currentObj.Longueur, currentObj.Largeur, currentObj.Couleur, currentObj.Style,
                            currentObj.NbrUnite, currentObj.ContenantTotal, currentObj.categorie, currentObj.uniteMesure, currentObj.NumeroFournisseur, currentObj.IdUniteAchat,
                            currentObj.marquePriveeFr, currentObj.marquePriveeAn, currentObj.DescriptionFrAcomba, currentObj.DescriptionAnAcomba, currentObj.Collection, currentObj.ControleQuantite, currentObj.CUP, currentObj.BoiteParPalette, currentObj.VenduEnLigne,
                            currentObj.HorsProgramme, currentObj.ConceptF, currentObj.Poid.GetValueOrDefault(), currentObj.UniteMesurePoid, currentObj.Epaisseur.GetValueOrDefault(), currentObj.EnMultipleDe.GetValueOrDefault(), currentObj.EstNonTaxable,
                            currentObj.PDSF.GetValueOrDefault());
                        currentObj.SelectionnePartiel = true;
                        query += produitUp.Insert();
                    }
                    else
                    {
                        produitUp.SelectionPartiel = SelectionnePartiel;
                        currentObj.SelectionnePartiel = SelectionnePartiel;
                        // When unmarking, a record whose product ProduitEstModifie reports as
                        // unchanged has no reason to remain, so it is deleted. A record that has
                        // other edits is kept, and only its flag is updated.
                        if (SelectionnePartiel == false && ProduitEstModifie(currentObj) == false)
                        {
                            query += produitUp.Delete();
                        }
                        else
                        {
                            query += produitUp.Update();
                        }
                    }
                    dgvProduits.RefreshData();
                }
            }
            else if (inventaireEnCours.Type == TypeUpdate.retrait)
            {
                // True when any row is not yet discontinued, so the click discontinues every row;
                // otherwise every row is set back.
                bool AEstDiscontinue = false;

                for (int i = 0; i < dgvProduits.DataRowCount; i++)
                {
                    Produit lowest = (Produit)this.dgvProduits.GetRow(i);
                    if (lowest.Discontinue == false)
                    {
                        AEstDiscontinue = true;
                        break;
                    }
                }

                for (int i = 0; i < dgvProduits.DataRowCount; i++)
                {
                    Produit currentObj = (Produit)this.dgvProduits.GetRow(i);
                    ProduitUpdate produitUp = lstProduitUpdate.Find(p => p.IdProduit == currentObj.id);
                    if (produitUp == null)
                    {
                        if (AEstDiscontinue == false)
                        {
                            continue;
                        }

                        // The record is created as discontinued, with the retire value copied from
                        // RetireActuel.
                        produitUp = new ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, currentObj.id, currentObj.numero, currentObj.CodeSolvaria, currentObj.descriptionFr, currentObj.descriptionAn, currentObj.actif,
                            0, 0, 0, 0, currentObj.RetireActuel, true, false, false, currentObj.Longueur, currentObj.Largeur, currentObj.Couleur, currentObj.Style,
                            currentObj.NbrUnite, currentObj.ContenantTotal, currentObj.categorie, currentObj.uniteMesure, currentObj.NumeroFournisseur, currentObj.IdUniteAchat,
                            currentObj.marquePriveeFr, currentObj.marquePriveeAn, currentObj.DescriptionFrAcomba, currentObj.DescriptionAnAcomba, currentObj.Collection, currentObj.ControleQuantite, currentObj.CUP, currentObj.BoiteParPalette, currentObj.VenduEnLigne,
                            currentObj.HorsProgramme, currentObj.ConceptF, currentObj.Poid.GetValueOrDefault(), currentObj.UniteMesurePoid, currentObj.Epaisseur.GetValueOrDefault(), currentObj.EnMultipleDe.GetValueOrDefault(), currentObj.EstNonTaxable,
                            currentObj.PDSF.GetValueOrDefault());
                        currentObj.Discontinue = true;
                        query += produitUp.Insert();
                    }
                    else
                    {
                        produitUp.Discontinue = AEstDiscontinue;
                        currentObj.Discontinue = AEstDiscontinue;

                        // Discontinued and retired are kept exclusive: discontinuing a product
                        // clears Retire on both the record and the grid object.
                        if (AEstDiscontinue)
                        {
                            produitUp.Retire = currentObj.Retire = false;
                        }

                        // After the toggle, a record whose active, retired and discontinued values
                        // all equal the product's current ones no longer changes any of these
                        // three fields, so it is deleted. Example: RetireActuel false,
                        // DiscontinueActuel false and EstActif equal to ActifActuel; unmarking
                        // sets Discontinue false and the record is removed. Other fields are not
                        // compared here.
                        if(currentObj.ActifActuel == produitUp.EstActif && currentObj.RetireActuel == produitUp.Retire && currentObj.DiscontinueActuel == produitUp.Discontinue)
                        {
                            query += produitUp.Delete();
                        }
                        else
                        {
                            query += produitUp.Update();
                        }
 
                    }
                    dgvProduits.RefreshData();
                }
            }

            // The query stays empty when every row was skipped or the grid has no rows, and then
            // nothing is executed or reloaded.
            if (!string.IsNullOrWhiteSpace(query))
            {
                ProduitUpdate.ExecuteQueryText(query);
                // Records built in the loop were never added to lstProduitUpdate. Without this
                // reload, the next click would find null for them and insert them a second time.
                lstProduitUpdate = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsParIdventaireUpdate(inventaireEnCours.IdInventaireUpdate);
                RefreshNumberOfSelectedProducts();
            }

            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Shows the wait cursor while testerConnexionTecsar tries to connect.
        /// </summary>
        private void btnTestTecsar_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            // The accounting connection is tested with the user name, password and path stored in
            // the Solvaria parameters.
            ParametreSolvaria param = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetParametre();
            testerConnexionTecsar(param.Username, param.Password, param.CheminAcomba);
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Switches to the saved-configurations panel. The button of the active panel gets a
        /// default cursor and transparent press and hover colours so it no longer looks clickable.
        /// The other button gets a hand cursor and Control colours, and btnAfficherParamètres_Click
        /// does the mirror image.
        /// </summary>
        private void btnGridState_Click(object sender, EventArgs e)
        {
            btnGridState.Dock = DockStyle.Left;
            pnlDonnees.Visible = false;
            pnlDashboardsEnregistres.Visible = true;
            lblNomDuPanneau.Text = Langue.IsAnglais() ? "Your configurations" : "Vos configurations";
            btnGridState.Cursor = Cursors.Default;
            btnGridState.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnGridState.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnAfficherParametres.Cursor = Cursors.Hand;
            btnAfficherParametres.BackColor = System.Drawing.Color.Transparent;
            btnAfficherParametres.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            btnAfficherParametres.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
        }
        private void btnAfficherParamètres_Click(object sender, EventArgs e)
        {
            pnlDonnees.Visible = true;
            pnlDashboardsEnregistres.Visible = false;
            btnGridState.Dock = DockStyle.Right;
            // Both language choices are empty, so the panel title is cleared.
            lblNomDuPanneau.Text = Langue.IsAnglais() ? "" : "";
            btnAfficherParametres.Cursor = Cursors.Default;
            btnAfficherParametres.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnAfficherParametres.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnGridState.Cursor = Cursors.Hand;
            btnGridState.BackColor = System.Drawing.Color.Transparent;
            btnGridState.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            btnGridState.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
        }
        /// <summary>
        /// Saves the current layout of dgvProduits under the typed name. An existing configuration
        /// with the same name is overwritten after confirmation; otherwise a new one is inserted.
        /// Either way the configuration table is reloaded.
        /// </summary>
        private void btnEnregistrerConfiguration_Click(object sender, EventArgs e)
        {
            // A name made only of spaces is rejected. The box keeps the highlight colour until its
            // text changes, where txtNomConfiguration_TextChanged restores the normal colour.
            if (string.IsNullOrWhiteSpace(txtNomConfiguration.Text.Trim()))
            {
                string message = string.Empty;
                if (Langue.IsAnglais())
                    message = "Please specify the configuration name";
                else
                    message = "Veuillez spécifier le nom de la configuration";

                txtNomConfiguration.BackColor = Util.GetCouleurTextbox;

                MessageBox.Show(message);
            }
            else
            {
                // Names are matched after upper-casing, so "Vue A" and "vue a" count as the same
                // configuration.
                if (lstConfigs.Count > 0 && lstConfigs.Find(f => f.Nom.ToUpper() == txtNomConfiguration.Text.ToUpper()) != null)
                {
                    string message = string.Empty;
                    if (Langue.IsAnglais())
                        message = "The name of this configuration is already used, would you like to override it?";
                    else
                        message = "Le nom de cette configuration est déjà utilisé, voulez-vous remplaçez l'existante?";

                    // Answering No leaves everything unchanged, including configEnCours.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        return;
                    }
                    configEnCours = lstConfigs.Find(f => f.Nom.ToUpper() == txtNomConfiguration.Text.ToUpper());
                }
                else
                {
                    // Resetting configEnCours sends the save down the insert path even when a
                    // configuration was loaded by double-click earlier, so a new name always
                    // creates a new record.
                    configEnCours = null;
                }


                if (configEnCours == null)
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        this.dgvProduits.SaveLayoutToStream(memoryStream);
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        // The new configuration takes its update type from cmbTypeUpdate and is
                        // not the default.
                        InventaireUpdateState confUp = new InventaireUpdateState(0, (TypeUpdate)Convert.ToInt16(cmbTypeUpdate.SelectedValue), memoryStream.ToArray(), txtNomConfiguration.Text.Trim(), false);
                        confUp.Insert();
                    }

                }
                else
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        this.dgvProduits.SaveLayoutToStream(memoryStream);
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        // When overwriting, only the layout bytes are replaced; the name, type and
                        // default flag stay as stored.
                        configEnCours.Fichier = memoryStream.ToArray();

                        configEnCours.Update();

                    }
                }

                RemplirTblConfiguration(true);
            }
        }
        /// <summary>
        /// The configuration table is filled on demand: each cell asks for its value by row index
        /// into lstConfigs. The bounds check skips the header row (-1) and any row past the end of
        /// the list, for example while the list is being reloaded.
        /// </summary>
        private void dgvConfiguration_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstConfigs != null && e.RowIndex < lstConfigs.Count)
            {
                InventaireUpdateState gvu = lstConfigs[e.RowIndex];

                switch (dgvConfiguration.Columns[e.ColumnIndex].Name)
                {
                    case "ColNom":
                        e.Value = gvu.Nom;
                        break;
                    case "ColDefault":
                        e.Value = gvu.Defaut;
                        break;
                }
            }
        }
        /// <summary>
        /// A click in ColSupprimer deletes the configuration after confirmation. A click in
        /// ColDefault moves the default flag, and other columns do nothing.
        /// </summary>
        private void dgvConfiguration_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstConfigs != null && e.RowIndex < lstConfigs.Count)
            {
                if (dgvConfiguration.Columns[e.ColumnIndex].Name == "ColSupprimer")
                {
                    string message = string.Empty;
                    if (Langue.IsAnglais())
                        message = "Would you like to delete this configuration?";
                    else
                        message = "Désirez-vous supprimer cette configuration?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        return;
                    }

                    InventaireUpdateState gvu = lstConfigs[e.RowIndex];
                    gvu.Delete();
                    RemplirTblConfiguration(true);

                }      
                else if(dgvConfiguration.Columns[e.ColumnIndex].Name == "ColDefault")
                {
                    // This handler keeps at most one default, matched by name. Clicking the
                    // current default clears it and leaves no default. Clicking another row first
                    // clears the old default and then sets the clicked one.
                    InventaireUpdateState oldConfig = lstConfigs.Find(f => f.Defaut == true);
                    if (oldConfig != null && oldConfig.Nom == lstConfigs[e.RowIndex].Nom)
                    {

                        oldConfig.Defaut = false;
                        oldConfig.Update();
                        RemplirTblConfiguration(true);
                    }
                    else
                    {
                        if (oldConfig != null)
                        {
                            oldConfig.Defaut = false;
                            oldConfig.Update();
                        }

                        InventaireUpdateState gvu = lstConfigs[e.RowIndex];
                        gvu.Defaut = true;
                        gvu.Update();

                        string message = string.Empty;
                        if (Langue.IsAnglais())
                            message = "Your new default configuration is: " + gvu.Nom;
                        else
                            message = "Votre nouvelle configuration par défaut est: " + gvu.Nom;

                        MessageBox.Show(message, "Attention");
                        RemplirTblConfiguration(true);
                    }
                }

            }
        }
        /// <summary>
        /// Double-clicking a name applies its saved layout to dgvProduits and puts the name in the
        /// text box. Saving again without changing the name then asks to overwrite that
        /// configuration.
        /// </summary>
        private void dgvConfiguration_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstConfigs != null && e.RowIndex < lstConfigs.Count)
            {
                if (dgvConfiguration.Columns[e.ColumnIndex].Name == "ColNom")
                {
                    configEnCours = lstConfigs[e.RowIndex];
                    if (configEnCours != null)
                    {
                        using (MemoryStream memoryStream = new MemoryStream(configEnCours.Fichier))
                        {
                            this.dgvProduits.RestoreLayoutFromStream(memoryStream);
                        }
                    }
                    txtNomConfiguration.Text = configEnCours.Nom;
                }
            }
        }
        private void txtNomConfiguration_TextChanged(object sender, EventArgs e)
        {
            txtNomConfiguration.BackColor = System.Drawing.SystemColors.Window;
        }
        /// <summary>
        /// Sets or clears Retire on every data row of dgvProduits, with the same two passes, single
        /// query and reload as btnSelectionneTous_Click.
        /// </summary>
        private void btnRetireTout_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            string query = string.Empty;

            bool Retire = false;

            // True when any row is not retired. This scan does not stop early, but the result is
            // the same as stopping at the first such row.
            for (int i = 0; i < dgvProduits.DataRowCount; i++)
            {
                Produit lowest = (Produit)this.dgvProduits.GetRow(i);
                if(lowest.Retire == false)
                    Retire = true;
            }

            for (int i = 0; i < dgvProduits.DataRowCount; i++)
            {
                Produit currentObj = (Produit)this.dgvProduits.GetRow(i);

                ProduitUpdate produitUp = lstProduitUpdate.Find(p => p.IdProduit == currentObj.id);
                if (produitUp == null)
                {
                    if(Retire == false)
                    {
                        continue;
                    }

                    // The record is created as retired, with the discontinued value copied from
                    // DiscontinueActuel.
                    produitUp = new ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, currentObj.id, currentObj.numero, currentObj.CodeSolvaria, currentObj.descriptionFr, currentObj.descriptionAn, currentObj.actif,
                        0, 0, 0, 0, true, currentObj.DiscontinueActuel, false, false, currentObj.Longueur, currentObj.Largeur, currentObj.Couleur, currentObj.Style,
                        currentObj.NbrUnite, currentObj.ContenantTotal, currentObj.categorie, currentObj.uniteMesure, currentObj.NumeroFournisseur, currentObj.IdUniteAchat,
                        currentObj.marquePriveeFr, currentObj.marquePriveeAn, currentObj.DescriptionFrAcomba, currentObj.DescriptionAnAcomba, currentObj.Collection, currentObj.ControleQuantite, currentObj.CUP, currentObj.BoiteParPalette, currentObj.VenduEnLigne,
                        currentObj.HorsProgramme, currentObj.ConceptF, currentObj.Poid.GetValueOrDefault(), currentObj.UniteMesurePoid, currentObj.Epaisseur.GetValueOrDefault(), currentObj.EnMultipleDe.GetValueOrDefault(), currentObj.EstNonTaxable,
                        currentObj.PDSF.GetValueOrDefault());
                    currentObj.Retire = true;
                    query += produitUp.Insert();
                }
                else
                {
                    produitUp.Retire = Retire;
                    currentObj.Retire = Retire;

                    // Retiring a product clears Discontinue, the mirror of the rule in the retrait
                    // branch of btnSelectionneTous_Click.
                    if (Retire)
                    {
                        produitUp.Discontinue = currentObj.Discontinue = false;
                    }

                    // A record that no longer differs from the product's current active, retired
                    // and discontinued values is deleted instead of updated.
                    if (currentObj.ActifActuel == produitUp.EstActif && currentObj.RetireActuel == produitUp.Retire && currentObj.DiscontinueActuel == produitUp.Discontinue)
                    {
                        query += produitUp.Delete();
                    }
                    else
                    {
                        query += produitUp.Update();
                    }

                }
                dgvProduits.RefreshData();
            }

            if (!string.IsNullOrWhiteSpace(query))
            {
                ProduitUpdate.ExecuteQueryText(query);
                // The reload is needed for the same reason as in btnSelectionneTous_Click:
                // inserted records were not added to the list.
                lstProduitUpdate = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsParIdventaireUpdate(inventaireEnCours.IdInventaireUpdate);
                RefreshNumberOfSelectedProducts();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Deletes the whole current update after confirmation, then clears the screen with
        /// ViderEcran. Nothing happens when no update is loaded.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if(inventaireEnCours == null)
                return;

            string message = string.Empty;
            if (Langue.IsAnglais())
                message = "Would you like to cancel the current update? The update will be deleted and will not be accessible.";
            else
                message = "Désirez-vous annuler la mise à jour actuelle? La mise à jour sera supprimée et ne sera plus accessible.";

            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }
            Cursor = Cursors.AppStarting;
            inventaireEnCours.Delete();
            ViderEcran();
            Cursor = Cursors.Default;
        }

        private void btnMarchandSelectionnes_Click(object sender, EventArgs e)
        {
            // The additional-information dialog opens only for a loaded update whose UploadedFtp
            // flag is set.
            if (inventaireEnCours == null || !inventaireEnCours.UploadedFtp)
                return;
            
            frmInformationAdditionnelle frmInformationAdditionnelle = new frmInformationAdditionnelle(inventaireEnCours);
            frmInformationAdditionnelle.ShowDialog();
        }

        private void chkVenduEnLigne_EditValueChanged(object sender, EventArgs e)
        {
            // Commits the in-place editor's value to the row right away, instead of waiting for
            // focus to leave the cell.
            dgvProduits.PostEditor();
        }

        private void chkAfficherProduitEnLigne_CheckedChanged(object sender, EventArgs e)
        {
            // The product table is refilled whenever the online-product display option changes.
            remplirTblProduit(false);
        }

        private void chkRetarderSynchroEnLigne_EditValueChanged(object sender, EventArgs e)
        {
            // Same as chkVenduEnLigne_EditValueChanged: the edited value is posted to the row at
            // once.
            dgvProduits.PostEditor();
        }

        private void dtpDateEntreeEnVigueur_EditValueChanged(object sender, EventArgs e)
        {
            // Posts the chosen date to the row at once, like the check-box editors.
            dgvProduits.PostEditor();
        }

        /// <summary>
        /// Exports dgvProduits to the chosen .xlsx file and then asks the system to open it.
        /// Cancelling the dialog exports nothing. Any failure while writing or opening the file is
        /// shown in a message box instead of being raised.
        /// </summary>
        private void qitmExporter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            try
            {
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
               
                if (saveDialog.ShowDialog().Equals(DialogResult.Cancel))
                    return;

                dgvProduits.ExportToXlsx(saveDialog.FileName);

                System.Diagnostics.Process.Start(saveDialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
