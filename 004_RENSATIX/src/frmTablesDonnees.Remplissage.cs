/*
 * Drives the shared editing area of a multi-tab data-tables form. Most Remplir methods clear one
 * grid, reload a list field from the database and add one row per element. videur blanks the
 * common text boxes, labels, check boxes and combos, then shows only the ones used by the tab
 * selected in tabControlAdv1. It runs when the form is first shown, when the tab changes and on
 * cancel, so each tab starts with an empty editor and no selected row. The SelectionChanged
 * handlers copy the chosen record into those same shared controls. The CellClick handlers delete a
 * record after a Yes/No prompt and then remove its row.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Windows.Forms;
using static RENSATIX.Entites.MesuresSurface;

namespace RENSATIX
{
    public partial class frmTablesDonnees : QRibbonForm
    {

        

        /// <summary>
        /// Resets the shared editor, then applies the layout for tabControlAdv1.SelectedIndex,
        /// which runs 0 to 17. txtCode, lblCode, cmbSuccursale, lblSuccursale and
        /// cmbTypeModePaiement are not reset at the top; only the cases set them. So cases 16 and
        /// 17, or an index with no case, leave those controls as the previous layout set them.
        /// </summary>
        private void videur()
        {
            // The picked color is stored as txtCouleur's background (btnChoisirCouleur_Click
            // writes it there), so clearing the color means going back to the neutral Control
            // color.
            txtCouleur.BackColor = SystemColors.Control;
            txtFrancais.ResetText();
            txtAnglais.ResetText();
            txtCode.ResetText();
            txtDescriptionTauxHoraire.ResetText();
            txtTauxHoraire.ResetText();
            txtAnglais.Visible = true;
            txtFrancais.Visible = true;
            lblFrancais.Visible = true;
            lblAnglais.Visible = true;

            btnModeLivParDefault.Visible = false;

            chkEstLivraison.Visible = false;
            chkEstLivraison.Checked = false;

            chkFiltreShopify.Visible = false;
            chkFiltreShopify.Checked = false;

            pnlMesure.Visible = false;
            // This assumes cmbTypeMesure already holds at least one item, because setting
            // SelectedIndex to 0 on an empty combo throws.
            cmbTypeMesure.SelectedIndex = 0;
            chkUniteDeMasse.Visible = false;
            chkUniteDeMasse.Checked = false;

            // The default caption is read straight from the en_CA resource class, whatever the
            // interface language; case 5 replaces it with "Type".
            lblCouleur.Text = RENSATIX.Strings.en_CA.ParametreTableDonnees.Couleur;

            // The caption and position are reset on every call because case 2 rewrites both;
            // without this, the routing-sheet text and the moved position would carry over to
            // other tabs.
            chkEstLivraison.Text = Langue.IsAnglais() ? "Is a delivery" : "Est une livraison";
            chkEstLivraison.Location = new Point(811, 80);
            lblCouleur.Visible = false;
            txtCouleur.Visible = false;
            btnChoisirCouleur.Visible = false;
            txtFrancais.Enabled = true;
            txtAnglais.Enabled = true;

            // Texte en majuscules
            txtFrancais.CharacterCasing = CharacterCasing.Upper;
            // Upper casing is the default for every tab; only case 17 sets both boxes back to
            // Normal.
            txtAnglais.CharacterCasing = CharacterCasing.Upper;

            lblFrancais.Text = Langue.IsAnglais() ? "French" : "Français";
            lblAnglais.Text = Langue.IsAnglais() ? "English" : "Anglais";

            // Each case first clears its own grid's selection, so no record looks loaded into the
            // blank editor. It then shows only the controls that table edits; for example, case 6
            // shows code and color but hides both description boxes and their labels.
            switch (tabControlAdv1.SelectedIndex)
            {
                case 0: //appelService
                    // desactiver les textbox
                    dgvAppelService.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = false;
                    lblCode.Visible = false;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;

                    break;

                case 1: //batiment 
                    // desactiver les textbox
                    dgvBatiment.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = false;
                    lblCode.Visible = false;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;

                    break;

                case 2: //fournisseurService
                    // desactiver les textbox
                    dgvFourn.ClearSelection();
                    txtCode.Visible = true;
                    btnChoisirCouleur.Visible = false;
                    lblCode.Visible = true;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;

                    // Case 2 reuses chkEstLivraison with a routing-sheet caption and moves it onto
                    // lblCouleur's spot, which is free because the color label is hidden on this
                    // tab.
                    chkEstLivraison.Visible = true;
                    chkEstLivraison.Text = Langue.IsAnglais() ? "Used for delivery men (routing sheet)" : "Utilisé pour les livreurs (feuille de route)";
                    chkEstLivraison.Location = new Point(lblCouleur.Location.X, lblCouleur.Location.Y);

                    break;

                case 3: //pieces
                    // desactiver les textbox
                    dgvPieces.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = false;
                    lblCode.Visible = false;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;

                    break;

                case 4: //frequencePmt
                    // desactiver les textbox
                    dgvFrequence.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = false;
                    lblCode.Visible = false;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;


                    break;

                case 5: //modePmt
                    // desactiver les textbox
                    dgvModePaiement.ClearSelection();
                    btnChoisirCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;
                    lblCouleur.Visible = true;
                    lblCode.Visible = false;
                    txtCode.Visible = false;
                    txtCouleur.Visible = false;
                    // The payment-type combo is shown here, captioned by lblCouleur relabeled
                    // "Type". dgvModePaiement_SelectionChanged hides both once an existing mode is
                    // loaded.
                    cmbTypeModePaiement.Visible = true;
                    lblCouleur.Text = "Type";

                    break;

                case 6: //statut
                    // desactiver les textbox
                    dgvStatut.ClearSelection();
                    txtCode.Visible = true;
                    btnChoisirCouleur.Visible = true;
                    // Statuses are edited through code and color only, so both language boxes and
                    // their labels are hidden.
                    txtFrancais.Visible = false;
                    txtAnglais.Visible = false;
                    lblFrancais.Visible = false;
                    lblAnglais.Visible = false;
                    lblCode.Visible = true;
                    lblCouleur.Visible = true;
                    txtCouleur.Visible = true;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;

                    break;

                case 7: //unité achat
                    // desactiver les textbox
                    dgvUniteAchat.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = false;
                    lblCode.Visible = false;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;


                    break;

                case 8: //Unite de mesurage
                    // desactiver les textbox
                    dgvUniteMesure.ClearSelection();

                    txtCode.Visible = true;
                    btnChoisirCouleur.Visible = false;
                    lblCode.Visible = true;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;
                    pnlMesure.Visible = true;
                    // The mass-unit check box is offered only when the POS module flag is on;
                    // otherwise it stays hidden from the reset above.
                    if (Entites.Singleton.GetInstance.GetModulePosActif)
                        chkUniteDeMasse.Visible = true;
                    break;

                case 9: //Véhicules
                    dgvVehicules.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = false;

                    // Vehicles have a single name, so only the box for the interface language is
                    // shown and relabeled. dgvVehicules_SelectionChanged writes the name into that
                    // same box.
                    if (Langue.IsAnglais())
                    {
                        txtFrancais.Visible = false;
                        lblFrancais.Visible = false;
                        lblAnglais.Text = "Vehicle";

                    }
                    else
                    {
                        txtAnglais.Visible = false;
                        lblAnglais.Visible = false;
                        lblFrancais.Text = "Véhicule";

                    }

                    lblCode.Visible = false;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    // The branch combo is shown only on this tab; dgvVehicules_SelectionChanged
                    // selects the vehicle's branch in it.
                    cmbSuccursale.Visible = true;

                    lblSuccursale.Visible = true;
                    break;
                case 10: //ConditionsInstallations
                    dgvConditionsInstallation.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = false;
                    lblCode.Visible = false;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;
                    break;

                case 11: //CommandeFService
                    dgvCommandeFService.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = false;
                    // Same single-language rule as vehicles: dgvCommandeFService_SelectionChanged
                    // fills only the box for the current language.
                    if (Langue.IsAnglais())
                    {
                        txtFrancais.Visible = false;
                        lblFrancais.Visible = false;
                    }
                    else
                    {
                        txtAnglais.Visible = false;
                        lblAnglais.Visible = false;
                    }
                    lblCode.Visible = false;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;
                    break;

                case 12: //ModeLivraison
                    dgvModeLivraison.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = true;
                    // The default-delivery-mode button appears only on this tab; the reset at the
                    // top hides it everywhere else.
                    btnModeLivParDefault.Visible = true;
                    chkEstLivraison.Visible = false;
                    lblCode.Visible = false;
                    lblCouleur.Visible = true;
                    txtCouleur.Visible = true;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;
                    break;

                case 13: //Divisions
                    dgvDivisions.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = false;
                    btnModeLivParDefault.Visible = false;
                    chkEstLivraison.Visible = false;
                    lblCode.Visible = false;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;
                    break;
                case 14: //Categories
                    dgvCategories.ClearSelection();
                    txtCode.Visible = false;
                    btnChoisirCouleur.Visible = true;
                    btnModeLivParDefault.Visible = false;
                    chkEstLivraison.Visible = false;
                    lblCode.Visible = false;
                    lblCouleur.Visible = true;
                    txtCouleur.Visible = true;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;
                    // txtCouleur.BackColor was reset to SystemColors.Control at the top, so the
                    // color dialog opens on that neutral color rather than on a color picked
                    // earlier.
                    colorDialog1.Color = txtCouleur.BackColor;
                    break;
                case 15: //TauxHoraire
                    // The language boxes and labels are hidden on this tab;
                    // txtDescriptionTauxHoraire and txtTauxHoraire were already cleared at the
                    // top.
                    txtAnglais.Visible = false;
                    txtFrancais.Visible = false;
                    lblFrancais.Visible = false;
                    lblAnglais.Visible = false;
                    lblCouleur.Visible = false;
                    txtCouleur.Visible = false;
                    dgvTauxHoraire.ClearSelection();
                    lblCode.Visible = false;
                    cmbSuccursale.Visible = false;
                    lblSuccursale.Visible = false;
                    btnChoisirCouleur.Visible = false;
                    txtCode.Visible = false;
                    break;
                case 16: //DelaiLivraison
                    // Only the selection is cleared here. Every other control keeps the state set
                    // at the top or left by the layout shown before.
                    dgvDelaiLivraison.ClearSelection();
                    break;
                case 17: //CaracteristiquesFiltres
                    dgvCaracteristiques.ClearSelection();
                    // The Shopify filter check box is shown only on this tab.
                    chkFiltreShopify.Visible = true;
                    // ne mets pas tout en maj, s'il n'y a pas de filtres
                    txtFrancais.CharacterCasing = CharacterCasing.Normal;
                    txtAnglais.CharacterCasing = CharacterCasing.Normal;
                    break;
            }
        }

        /// <summary>
        /// ouvre une fenetre pour choisir un fichier
        /// </summary>
        private string ChercherFichier(string cheminParDefaut, string filter)
        {
            // Returns the chosen path on OK. Otherwise it returns cheminParDefaut unchanged, which
            // is an empty string when the caller gave no default.
            string retour = "";

            OpenFileDialog choisirFichierWindowsForms = new OpenFileDialog();
            // With a default path the dialog preselects that file; with an empty one it starts in
            // the application's base folder instead.
            if (cheminParDefaut != "")
                choisirFichierWindowsForms.FileName = cheminParDefaut;
            else
                choisirFichierWindowsForms.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;

            choisirFichierWindowsForms.Filter = filter;

            if (choisirFichierWindowsForms.ShowDialog() == DialogResult.OK)
                retour = choisirFichierWindowsForms.FileName;
            else
                retour = cheminParDefaut;

            return retour;
        }

        /// <summary>
        /// PadLeft adds leading spaces until the text reaches the given total length. "Pieces" (6
        /// characters) padded to 24 becomes 18 spaces followed by the word. A caption already that
        /// long or longer is left as is, and each tab uses its own width.
        /// </summary>
        private void traduireOnglets()
        {
            tabAppelService.Text = tabAppelService.Text.PadLeft(24);
            // Three captions come from Langue.GetChaine lookups; the others pad whatever text the
            // tab already holds.
            tabBatiment.Text = Langue.GetChaine("Batiments").PadLeft(24);
            tabFournisseurService.Text = tabFournisseurService.Text.PadLeft(24);
            tabPiece.Text = Langue.GetChaine("Pieces").PadLeft(24);
            // The freight tab caption depends on the distributor-module flag. The French text is
            // chosen here, and the English block below may replace it.
            tabFrequencePaiement.Text = (Entites.Singleton.GetInstance.GetModuleDistributeurActif ? "Entente de transport" : "Fréquence des transports").PadLeft(24);
            tabModePaiement.Text = Langue.GetChaine("ModesPaiement").PadLeft(24);
            tabStatut.Text = tabStatut.Text.PadLeft(24);
            tabTypeContenant.Text = tabTypeContenant.Text.PadLeft(24);
            tabUniteMesure.Text = tabUniteMesure.Text.PadLeft(34);
            tabVehicules.Text = tabVehicules.Text.PadLeft(40);
            tabConditionsInstallation.Text = tabConditionsInstallation.Text.PadLeft(35);
            tabCommandeFService.Text = tabCommandeFService.Text.PadLeft(35);
            tabModeLivraison.Text = tabModeLivraison.Text.PadLeft(36);
            tabDivisions.Text = tabDivisions.Text.PadLeft(35);
            tabCategoriesHoraire.Text = tabCategoriesHoraire.Text.PadLeft(36);
            tabTauxHoraire.Text = tabTauxHoraire.Text.PadLeft(39);
            tabDelaiDeLivraison.Text = tabDelaiDeLivraison.Text.PadLeft(36);
            tabCaracteristique.Text = tabCaracteristique.Text.PadLeft(32);
            tabBanniere.Text = tabBanniere.Text.PadLeft(39);

            // A fresh ToolTipInfo is created before its body text is set; the English block later
            // overwrites only that body text.
            tabCaracteristique.SuperTooltip = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            tabCaracteristique.SuperTooltip.Body.Text = "Caractéristiques && Filtres en ligne";

            // In English, this block overrides captions, column headers and control texts set
            // above. Anything not listed keeps its French or existing value.
            if (Langue.IsAnglais())
            {
                tabAppelService.Text = "Type of service call".PadLeft(24);
                tabFournisseurService.Text = "Type of employee /\r\n Labor".PadLeft(24);
                tabTypeContenant.Text = "Packaging".PadLeft(24);
                tabUniteMesure.Text = "Unit of measure".PadLeft(34);
                tabConditionsInstallation.Text = "Installation Conditions".PadLeft(35);
                // tabCommandeFService.Text is assigned twice in this block. The later "Terms and
                // conditions" value padded to 33 is the one that remains, while ToolTipText keeps
                // the work-order wording.
                tabCommandeFService.Text = "Installer work order";
                dgvVehicules.Columns[1].HeaderText = "Name";
                dgvVehicules.Columns[2].HeaderText = "Branch";
                dgvConditionsInstallation.Columns[1].HeaderText = "French";
                dgvConditionsInstallation.Columns[2].HeaderText = "English";
                tabCommandeFService.Text = "Terms and conditions".PadLeft(33);
                tabCommandeFService.ToolTipText = "Installer work order";
                dgvCommandeFService.Columns[1].HeaderText = "Terms and conditions (Installer work order)";
                dgvModeLivraison.Columns[1].HeaderText = "French";             // 1
                dgvModeLivraison.Columns[2].HeaderText = "English";             // 2
                dgvModeLivraison.Columns[3].HeaderText = "Default";             // 3 
                dgvModeLivraison.Columns[4].HeaderText = "Delivery";             // 4
                dgvModeLivraison.Columns[5].HeaderText = "Color";             // 5
                btnModeLivParDefault.Text = "Delivery mode by default";
                tabModeLivraison.Text = "Delivery Method".PadLeft(35);
                chkEstLivraison.Text = "Is a delivery";
                // Unlike the French caption above, this English freight caption is assigned
                // without padding.
                tabFrequencePaiement.Text = Entites.Singleton.GetInstance.GetModuleDistributeurActif ? "Transportation Agreement" : "Transportation Frequency";
                tabDivisions.Text = "Divisions of Enterprise".PadLeft(35);
                // Division columns are looked up by name, while vehicle, condition, work-order and
                // delivery-mode columns are taken by index. Reordering those grids' columns would
                // put the English headers on different columns.
                dgvDivisions.Columns["ColFrancaisDivision"].HeaderText = "French";
                dgvDivisions.Columns["ColAnglaisDivision"].HeaderText = "English";
                ColCategorieAn.HeaderText = "English";
                ColCategorieFr.HeaderText = "French";
                ColCategorieCouleur.HeaderText = "Colour";
                ColCategorieDelete.HeaderText = "Delete";
                tabCategoriesHoraire.Text = "Schedule Categories".PadLeft(35);
                tabTauxHoraire.Text = "Hourly Rate".PadLeft(41);
                ColTauxHoraire.HeaderText = "Hourly rate";
                label2.Text = "Rate";
                tabDelaiDeLivraison.Text = "Estimated Delivery Time".PadLeft(32);
                ColFrancaisDelaiLivraison.HeaderText = "French";
                ColAnglaisDelaiLivraison.HeaderText = "English";
                tabCaracteristique.Text = "Online Charac. && Filters".PadLeft(32);
                tabCaracteristique.SuperTooltip.Body.Text = "Online Characteristics && Filters";
                ColCaracteristique.HeaderText = "French";
                ColCaracteristiqueAn.HeaderText = "English";
                ColFiltre.HeaderText = "Filter";
                ColFiltre.ToolTipText = "Used as a Shopify filter";
                chkFiltreShopify.Text = "Used as a Shopify filter";
                tabBanniere.Text = "Buying Group".PadLeft(38);
                ColBanniereFr.HeaderText = "French";
                ColBanniereEn.HeaderText = "English";
                chkUniteDeMasse.Text = "Is a unit of mass (weight request in POS)";
                lblMesure.Text = "Measure type";
                ColTypeMesure.HeaderText = "Measure type";
            }
        }

        private void RemplirTblDivision()
        {
            Cursor = Cursors.AppStarting;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reloads the schedule categories for the current language into lstCategoriesHoraire and
        /// adds that many rows to dgvCategories. No cell value is written here; only the row count
        /// comes from the list.
        /// </summary>
        private void RemplirCategories()
        {
            // The wait cursor is set before the database call; if that call throws, the reset to
            // Default below is not reached.
            Cursor = Cursors.AppStarting;

            dgvCategories.Rows.Clear();

            lstCategoriesHoraire = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetLstCategoriesHoraire(Langue.IsAnglais());

            // Rows.Add with a count below 1 throws, hence the guard; an empty list simply leaves
            // the grid empty.
            if (lstCategoriesHoraire.Count > 0)
            {
                dgvCategories.Rows.Add(lstCategoriesHoraire.Count);
                dgvCategories.ClearSelection();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// When loadFromDB is false, the grid is rebuilt from the lstTauxHoraire already in memory
        /// without querying; when true, the list is refreshed first. Either way the list must not
        /// be null, since its Count is read.
        /// </summary>
        private void RemplirTblTauxHoraire(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;

            dgvTauxHoraire.Rows.Clear();

            if (loadFromDB)
                lstTauxHoraire = Entites.Singleton.GetInstance.GetDatabase.GetTauxHoraire.GetLstTauxHoraire();

            if (lstTauxHoraire.Count > 0)
            {
                dgvTauxHoraire.Rows.Add(lstTauxHoraire.Count);
                // The loop pairs grid row i with lstTauxHoraire[i]. With three rates, rows 0 to 2
                // each get the update tooltip followed by the matching rate's description, in the
                // interface language.
                for (int i = 0; i < dgvTauxHoraire.RowCount; i++)
                {
                    if (Langue.IsAnglais())
                        dgvTauxHoraire.Rows[i].Cells["ColUpdateTauxHoraire"].ToolTipText = "Update the hourly rate for all your employees " + lstTauxHoraire[i].Description;
                    else
                        dgvTauxHoraire.Rows[i].Cells["ColUpdateTauxHoraire"].ToolTipText = "Mettre à jour le taux horaire pour tous vos employés " + lstTauxHoraire[i].Description;
                }

                dgvTauxHoraire.ClearSelection();
            }

            Cursor = Cursors.Default;
        }

        private void RemplirTblDelaiLivraison()
        {
            Cursor = Cursors.AppStarting;

            dgvDelaiLivraison.Rows.Clear();

            // Delivery delays are read into lstDelaiLivraison and only their count sizes the grid.
            lstDelaiLivraison = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.delaiDeLivraison, null, null, true);

            if (lstDelaiLivraison.Count > 0)
            {
                dgvDelaiLivraison.Rows.Add(lstDelaiLivraison.Count);
                dgvDelaiLivraison.ClearSelection();
            }

            Cursor = Cursors.Default;
        }

        private void RemplirTblCaracteristiqueFiltre()
        {
            Cursor = Cursors.AppStarting;

            dgvCaracteristiques.Rows.Clear();

            // Characteristics and filters come from the product data rather than the generic type
            // table, and only their count sizes dgvCaracteristiques.
            lstcaracteristiquesFiltres = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesEtFiltres();

            if (lstcaracteristiquesFiltres.Count > 0)
            {
                dgvCaracteristiques.Rows.Add(lstcaracteristiquesFiltres.Count);
                dgvCaracteristiques.ClearSelection();
            }
            Cursor = Cursors.Default;
        }

        private void RemplirTblBannieres()
        {
            Cursor = Cursors.AppStarting;

            dgvBannieres.Rows.Clear();

            // Banners are read through the same GetListeType call as delivery delays; only the
            // TypesEntite value differs.
            lstBannieres = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.banniere, null, null, true);

            if (lstBannieres.Count > 0)
            {
                dgvBannieres.Rows.Add(lstBannieres.Count);
                dgvBannieres.ClearSelection();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets the raising control's background back to SystemColors.Window. Because it casts the
        /// sender, one handler can serve any control's event with this signature.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Closing the form is the only action of the quit menu item.
            Close();
        }


        /// <summary>
        /// Shown is raised only the first time the form is displayed, so the handler subscriptions
        /// below are added once.
        /// </summary>
        private void frmTablesDonnees_Shown(object sender, EventArgs e)
        {
            dgvAppelService.ClearSelection();
            dgvBatiment.ClearSelection();
            dgvFourn.ClearSelection();
            dgvFrequence.ClearSelection();
            dgvModeLivraison.ClearSelection();
            dgvPieces.ClearSelection();
            dgvStatut.ClearSelection();
            dgvUniteAchat.ClearSelection();
            dgvUniteMesure.ClearSelection();
            dgvConditionsInstallation.ClearSelection();
            dgvCommandeFService.ClearSelection();
            dgvDivisions.ClearSelection();

            // Selections are cleared above before these handlers are attached, so those initial
            // clears do not run SelectionChanged; later clears from videur do. Only these seven
            // grids get the shared SelectionChanged handler here.
            dgvAppelService.SelectionChanged += new EventHandler(SelectionChanged);
            dgvBatiment.SelectionChanged += new EventHandler(SelectionChanged);
            dgvFourn.SelectionChanged += new EventHandler(SelectionChanged);
            dgvFrequence.SelectionChanged += new EventHandler(SelectionChanged);
            dgvPieces.SelectionChanged += new EventHandler(SelectionChanged);
            dgvStatut.SelectionChanged += new EventHandler(SelectionChanged);
            dgvCategories.SelectionChanged += new EventHandler(SelectionChanged);

            txtCode.Visible = false;
            btnChoisirCouleur.Visible = false;
            lblCode.Visible = false;
            lblCouleur.Visible = false;
            txtCode.Visible = false;
            txtCouleur.Visible = false;
            cmbSuccursale.Visible = false;
            lblSuccursale.Visible = false;
            btnModeLivParDefault.Visible = false;
            // videur then applies the layout of whichever tab is selected when the form opens.
            videur();

            // Only when the form opens on the unit-of-measure tab, and not for banner referencing,
            // a notice asks the user to link existing units to the system's measure types.
            if (ongletDefaut == Onglet.uniteMesure && !pourReferencementBanniere)
            {
                string msg = "Veuillez associer les unités de mesures existantes aux types de mesure prédéterminés par le système afin que le système puisse convertir les quantités qui seront synchronisées chez le fournisseur. La conversion s'appliquera lorsque votre unité de vente est différente de celle du fournisseur.";
                if (Langue.IsAnglais())
                    msg = "Please associate the existing units of measurement with the measurement types predetermined by the system so that the system can convert the quantities that will be synchronized with the supplier. The conversion will apply when your sales unit is different from that of the supplier.";
                MessageBox.Show(msg, "Attention");
            }
        }

        private void dgvModePaiement_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvModePaiement.SelectedRows.Count <= 0)
                return;

            // Convert.ToInt32 turns an empty (null) id cell into 0. The lookup still runs, but id
            // 0 returns before the editor is touched.
            int numMode = Convert.ToInt32(dgvModePaiement.SelectedRows[0].Cells[0].Value);
            ModePaiement modePaiement = ModePaiement.GetModeDePaiement(numMode);

            if (numMode == 0)
               return;

            txtFrancais.Text = modePaiement.DescriptionFr;
            txtAnglais.Text = modePaiement.DescriptionAn;
            // Loading an existing mode hides the payment-type combo and its "Type" label that
            // videur case 5 showed.
            lblCouleur.Visible = false;
            cmbTypeModePaiement.Visible = false;
        }

        private void tabControlAdv1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Events whose arguments are exactly KeyEventArgs are ignored; the check compares
            // exact types, so a subclass would still pass. Any other tab change resets the editor
            // through videur.
            if (e.GetType() == typeof(KeyEventArgs))
                return;

            videur();
        }


        private void qbtnAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Cancel discards whatever was typed by resetting the editor for the current tab.
            videur();
        }

        private void dgvUniteMesure_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvUniteMesure.SelectedRows.Count <= 0)
                return;

            // The id cell is unboxed with (int), so it must hold an int; a null value throws.
            int id = (int)dgvUniteMesure.SelectedRows[0].Cells[0].Value;

            Mesure mesure = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(id);
            txtCode.Text = mesure.Code;
            txtFrancais.Text = mesure.Description ;
            txtAnglais.Text = mesure.DescriptionAn;
            chkUniteDeMasse.Checked = mesure.UniteDeMasse;
            // The measure type is converted to Int16 before being assigned, so a match depends on
            // the combo's values also being Int16, since boxed values of different types are not
            // equal.
            cmbTypeMesure.SelectedValue = Convert.ToInt16(mesure.TypeMesure);
        }

        private void dgvVehicules_SelectionChanged(object sender, EventArgs e)
        {
            // The null check skips rows without an id, such as an empty new row.
            if (dgvVehicules.SelectedRows.Count <= 0 || dgvVehicules.SelectedRows[0].Cells[0].Value == null)
                return;

            int id = (int)dgvVehicules.SelectedRows[0].Cells[0].Value;

            Vehicule veh = Vehicule.GetVehicule(id);
            // The name goes into the one language box that videur case 9 left visible.
            if (Langue.IsAnglais())
                txtAnglais.Text = veh.Nom;
            else
                txtFrancais.Text = veh.Nom;
            // The branch is matched on numero and selected by its nom string. A vehicle whose
            // branch is not found falls back to the combo's first item.
            Succursale succ = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == veh.IdSuccursale);
            if (succ != null)
                cmbSuccursale.SelectedItem = succ.nom;
            else
                cmbSuccursale.SelectedIndex = 0;
        }

        private void dgvConditionsInstallation_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvConditionsInstallation.SelectedRows.Count <= 0 || dgvConditionsInstallation.SelectedRows[0].Cells[0].Value == null)
                return;

            int id = (int)dgvConditionsInstallation.SelectedRows[0].Cells[0].Value;

            Conditions cond = Conditions.GetCondition(id);
            // Installation conditions keep both languages, so both boxes are filled.
            txtFrancais.Text = cond.Nom;
            txtAnglais.Text = cond.NomAnglais;

        }

        private void dgvConditionsInstallation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only on column 3 of a data row (RowIndex -1 is the header row) whose id cell is
            // set.
            if (e.RowIndex <= -1 || e.ColumnIndex != 3 || dgvConditionsInstallation.Rows[e.RowIndex].Cells[0].Value == null)
                return;

            string msg;
            if (Langue.IsAnglais())
                msg = "Do you want to delete this installation condition?";
            else
                msg = "Désirez-vous supprimer cette condition d'installation?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // After a Yes, the condition is reloaded by id and deleted, and only then is its grid
            // row removed; a No leaves both the record and the row in place.
            Conditions cond = Conditions.GetCondition((int)dgvConditionsInstallation.Rows[e.RowIndex].Cells[0].Value);


            cond.Delete();
            dgvConditionsInstallation.Rows.RemoveAt(e.RowIndex);
        }


        private void dgvCommandeFService_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvCommandeFService.SelectedRows.Count <= 0 || dgvCommandeFService.SelectedRows[0].Cells[0].Value == null)
                return;

            int id = (int)dgvCommandeFService.SelectedRows[0].Cells[0].Value;

            // Work-order conditions hold a single Description, written into the box for the
            // current language, as videur case 11 expects.
            CommandePoseur.Conditions cond = CommandePoseur.Conditions.GetCondition(id);
            if (Langue.IsAnglais())
                txtAnglais.Text = cond.Description;
            else
                txtFrancais.Text = cond.Description;
        }

        private void dgvCommandeFService_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same delete pattern as the installation conditions, but the delete column here is 2.
            if (e.RowIndex <= -1 || e.ColumnIndex != 2 || dgvCommandeFService.Rows[e.RowIndex].Cells[0].Value == null)
                return;

            string msg;
            if (Langue.IsAnglais())
                msg = "Do you want to delete this general condition?";
            else
                msg = "Désirez-vous supprimer cette condition générale?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            CommandePoseur.Conditions cond = CommandePoseur.Conditions.GetCondition((int)dgvCommandeFService.Rows[e.RowIndex].Cells[0].Value);

            cond.Delete();
            dgvCommandeFService.Rows.RemoveAt(e.RowIndex);
        }

        private void dgvUniteAchat_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvUniteAchat.SelectedRows.Count <= 0)
                return;

            // Loads the purchase unit by the int in the first column and shows its French and
            // English descriptions.
            int id = (int)dgvUniteAchat.SelectedRows[0].Cells[0].Value;
            UAchat uAchat = UAchat.GetUMesureParId(id);
            txtFrancais.Text = uAchat.descriptionFr;
            txtAnglais.Text = uAchat.descriptionAn;
        }

        private void btnChoisirCouleur_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked: whatever colorDialog1.Color holds afterward
            // becomes txtCouleur's background, the value that videur resets and case 14 reads
            // back.
            colorDialog1.ShowDialog();
            txtCouleur.BackColor = colorDialog1.Color;
        }


        private void dgvPieces_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Runs for column 3 while a row is selected, and acts on the first selected row rather
            // than on e.RowIndex.
            if (dgvPieces.SelectedRows.Count <= 0 || e.ColumnIndex != 3)
                return;

            string msg;

            if (Langue.IsAnglais())
                msg = "This room will be deleted. Do you want to continue?";
            else
                msg = "Cette pièce sera supprimée. Désirez-vous continuer?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // The piece is deleted through the generic GetTypeEntite.Delete by id before its row
            // is removed from the grid.
            Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.Delete((int)dgvPieces.SelectedRows[0].Cells[0].Value);

            dgvPieces.Rows.RemoveAt(dgvPieces.SelectedRows[0].Index);
        }
    }
}
