/*
 * Maintains tax records and tax groups on two tabs, reading and writing through the
 * Entites.Singleton database facade. The number boxes txtNumeroTaxe and txtNumeroGroupe act as
 * keys. Their Validating handlers look up a record and fill the screen. The navigation buttons,
 * search dialogs and grid double-clicks all reuse that path: they set the number, mark the box
 * Modified and call the handler directly. The fields isModify, taxeEnCours and groupeEnCours hold
 * the edit state. Each action that leaves the current record first offers to save and stops if the
 * save fails validation. The three grids run in virtual mode and draw cells on demand from
 * lstTaxes, lstGroupes and groupeEnCours.LstTaxes, so refilling a grid only resets its row count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmTaxes : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Dirty flag for the record shown on the active tab. TextChangedEvent and the two combo
        /// handlers set it; ViderEcran and a successful record load clear it. While it is true,
        /// leaving the record (navigation, tab change, clearing, closing, entering a new number)
        /// first asks whether to save.
        /// </summary>
        private bool isModify = false;
        /// <summary>
        /// Raised only while RemplirTblTaxeDuGroupe rebuilds the detail grid, so that
        /// dgvTaxeGroupeDetail_CellValuePushed ignores anything pushed during the rebuild and does
        /// not treat it as a user order edit.
        /// </summary>
        private bool afficherDtlGroupeTaxeEnCours = false;
        /// <summary>
        /// Tax loaded by txtNumeroTaxe_Validating; null for a new entry or after ViderEcran.
        /// EnregistrerTaxe uses its stored Numero as the save key in place of the text box, and the
        /// save prompts show that number.
        /// </summary>
        private Taxe taxeEnCours = null;
        /// <summary>
        /// Group loaded by txtNumeroGroupe_Validating. Its LstTaxes feeds the detail grid, and its
        /// IdGroupe is used by order changes and tax removals. The detail handlers do nothing while
        /// it is null.
        /// </summary>
        private Taxe.Groupe groupeEnCours = null;

        /// <summary>
        /// Backing list for the virtual-mode dgvTaxes: grid row i shows lstTaxes[i]. Sorting
        /// replaces this list and then only resets the row count. It stays null until
        /// frmTaxes_Shown calls RemplirTblTaxe(true).
        /// </summary>
        private List<Taxe> lstTaxes = null;
        /// <summary>
        /// Backing list for dgvGroupeExistant, with the same row-to-index mapping and lifecycle as
        /// lstTaxes.
        /// </summary>
        private List<Taxe.Groupe> lstGroupes = null;

        /// <summary>
        /// Builds the controls and applies the English captions when needed. It then replaces the
        /// designer sizes of the three grids and wires data and change tracking through Chargement.
        /// The grids themselves are filled later, in frmTaxes_Shown.
        /// </summary>
        public frmTaxes()
        {
            InitializeComponent();
            ChargerTraduction();
            this.customTabCtrl1.BorderVisible = false;
            // The grids are anchored on all four sides, so these sizes become the starting sizes
            // that then stretch with the form.
            this.dgvTaxeGroupeDetail.Size = new System.Drawing.Size(1035, 100);
            this.dgvTaxes.Size = new System.Drawing.Size(1035, 305);
            this.dgvGroupeExistant.Size = new System.Drawing.Size(1035, 222);

            // Runs after InitializeComponent and ChargerTraduction, so the change handlers it
            // attaches do not fire for designer or translated values.
            Chargement();
        }

        /// <summary>
        /// Fills the country and currency lists and selects the default currency. Only after that
        /// does it attach the change handlers, so populating the combos does not mark the screen as
        /// modified or enable Save.
        /// </summary>
        private void Chargement()
        {
            EvenementControle lstEventControle = new EvenementControle(this);
            lstEventControle.ActiverEntree(this.txtNumeroTaxe, this.txtAbbreviation, this.txtCompteTaxePaye, this.txtCompteTaxePercue, this.txtDescriptionTaxe, this.txtNumeroTaxeEntreprise, this.txtTaux, this.txtNumeroGroupe, this.txtAbreviationGroupe, this.txtDescriptionGroupe, this.txtTaxe1, this.cmbDevise, this.cmbPays, this.cmbProvince, this.txtNumeroDossier);

            // Remplir liste pays
            List<Pays> lstPays = Entites.Singleton.GetInstance.GetDatabase.GetPays.GetLstPays();
            // The display column is chosen from the language at load time. The autocomplete list
            // below uses the same column, so typed suggestions match the names shown.
            this.cmbPays.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbPays.ValueMember = "IdPays";
            this.cmbPays.DataSource = lstPays;

            AutoCompleteStringCollection lstAutoCompletePays = new AutoCompleteStringCollection();
            // The designer sets AutoCompleteSource to CustomSource, so suggestions come only from
            // this collection of names.
            lstAutoCompletePays.AddRange(Langue.IsAnglais() ? lstPays.Select(p => p.NomAn).ToArray() : lstPays.Select(p => p.NomFr).ToArray());
            this.cmbPays.AutoCompleteCustomSource = lstAutoCompletePays;
            // Binding a DataSource selects the first country. Resetting to -1 leaves the country
            // empty, so a new group needs an explicit choice: EnregistrerGroupeTaxe rejects index
            // -1. The province list is not loaded yet because cmbPays_SelectedIndexChanged is
            // attached further down.
            this.cmbPays.SelectedIndex = -1;

            // Remplir liste devise
            this.cmbDevise.DisplayMember = "ComboBoxDisplayMember";
            this.cmbDevise.ValueMember = "IdDevise";
            this.cmbDevise.DataSource = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            // The default currency id comes from the accounting parameters. ViderEcran reapplies
            // the same id each time the screen is cleared.
            Devise deviseDefaut = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(new Entites.Parametre.Comptabilite().IdDeviseDefaut);
            // This selection happens before cmbDevise_SelectedIndexChanged is attached. The
            // description label is therefore filled by hand on the next line, and isModify stays
            // false.
            this.cmbDevise.SelectedValue = deviseDefaut.IdDevise;
            this.lblDescriptionDevise.Text = Langue.IsAnglais() ? deviseDefaut.DescriptionAn : deviseDefaut.DescriptionFr;


            // DEBUT DES ÉVÉNEMENTS POUR SAVOIR S'IL Y A DES MODIFICATIONS
            txtDescriptionTaxe.TextChanged += TextChangedEvent;
            // txtNumeroTaxe and txtNumeroGroupe are not hooked to TextChangedEvent. Typing a
            // number starts a lookup in their Validating handlers rather than marking an edit, and
            // their own TextChanged handlers only clear the red flag.
            txtAbbreviation.TextChanged += TextChangedEvent;
            txtCompteTaxePaye.TextChanged += TextChangedEvent;
            txtCompteTaxePercue.TextChanged += TextChangedEvent;
            txtNumeroTaxeEntreprise.TextChanged += TextChangedEvent;
            txtTaux.TextChanged += TextChangedEvent;
            txtAbreviationGroupe.TextChanged += TextChangedEvent;
            txtDescriptionGroupe.TextChanged += TextChangedEvent;
            txtTaxe1.TextChanged += TextChangedEvent;
            // The check box shares the text handler. The EventHandler signature matches, and the
            // handler only restores the colour and sets the dirty flags.
            chkActif.CheckedChanged += TextChangedEvent;
            txtNumeroDossier.TextChanged += TextChangedEvent;
            // The combos have their own handlers because a selection change must also refresh the
            // currency label or rebuild the province list, besides marking the screen dirty.
            cmbDevise.SelectedIndexChanged += cmbDevise_SelectedIndexChanged;
            cmbPays.SelectedIndexChanged += cmbPays_SelectedIndexChanged;
            // FIN DES ÉVÉNEMENTS
        }
        
        /// <summary>
        /// The designer text is French. When Langue.IsAnglais is true, this method replaces
        /// captions, toolbar titles and grid headers. Any caption not assigned here, such as the
        /// description labels, label22 or label27, keeps its designer text in both languages.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";

                qitmSupprimer.Title = "Delete";
                qitmChangerCode.Title = "Change number";

                // Only the group tab title is replaced; tabTaxes keeps its designer text.
                this.tabGroupeTaxe.Text = "Tax groups";

                this.label1.Text = "Number";
                this.label3.Text = "Abbreviation";
                this.label4.Text = "Tax number";
                this.label6.Text = "Taxes on sale g.l. account";
                this.label7.Text = "Taxes on purchase g.l. account";
                this.label5.Text = "Rate (%)";
                this.label28.Text = "Existing taxes";
                this.ColNumeroTaxe.HeaderText = "Number";
                this.ColAbreviationTaxe.HeaderText = "Abbreviation";
                this.ColPercue.HeaderText = "Taxes on sale g.l. account";
                this.ColPaye.HeaderText = "Taxes on purchase g.l. account";
                this.ColTaux.HeaderText = "Rate";
                this.ColDevise.HeaderText = "Currency";


                this.label19.Text = "Number";
                this.label17.Text = "Abbreviation";
                this.ColOrdre.HeaderText = "Order";
                this.ColNumeroDtl.HeaderText = "Number";
                this.ColAbreviationDtl.HeaderText = "Abbreviation";
                this.ColPercueDtl.HeaderText = "Taxes on sale g.l. account";
                this.ColPayeDtl.HeaderText = "Taxes on purchase g.l. account";
                this.ColTauxDtl.HeaderText = "Rate";
                this.ColDeviseDtl.HeaderText = "Currency";
                this.label21.Text = "Existing tax groups";
                this.ColNumeroGroupe.HeaderText = "Number";
                this.ColAbreviationGroupe.HeaderText = "Abbreviation";
                this.label25.Text = "Rate";
                this.chkActif.Text = "Active";
                this.label30.Text = "File number";
            }
        }

        /// <summary>
        /// Shared change handler. It restores the window colour on the edited control, which
        /// removes the red flag set by Util.GetCouleurTextbox after a failed validation. It then
        /// marks the record dirty and enables Save.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Clears the fields of both tabs in one pass. The numero argument is kept only in the
        /// active tab's number box, so a typed number with no match remains as the key of a new
        /// record. For example, typing T9 with no such tax leads to ViderEcran("T9"): every other
        /// field is emptied and T9 stays in the box.
        /// </summary>
        private void ViderEcran(string numero)
        {
            if (customTabCtrl1.SelectedTab == tabTaxes)
            {
                // Setting the number does not fire TextChangedEvent, because the number boxes are
                // not hooked to it.
                txtNumeroTaxe.Text = numero;
                txtNumeroGroupe.ResetText();
            }
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
            {
                txtNumeroGroupe.Text = numero;
                txtNumeroTaxe.ResetText();
            }

            txtNumeroDossier.ResetText();
            txtDescriptionTaxe.ResetText();
            txtAbbreviation.ResetText();
            txtCompteTaxePaye.ResetText();
            lblCompteTaxePaye.ResetText();
            txtCompteTaxePercue.ResetText();
            lblCompteTaxePercue.ResetText();
            // Each reset below that changes a value raises TextChangedEvent or a combo handler,
            // and those handlers set isModify again.
            chkActif.Checked = true;
            txtNumeroTaxeEntreprise.ResetText();
            txtTaux.ResetText();
            txtAbreviationGroupe.ResetText();
            txtDescriptionGroupe.ResetText();
            txtTaxe1.ResetText();
            lblDescriptionTaxe1.ResetText();
            lblTauxTaxe1.ResetText();
            dgvTaxeGroupeDetail.Rows.Clear();
            // Restoring the default currency raises cmbDevise_SelectedIndexChanged when the index
            // changes. Clearing the country two lines down raises cmbPays_SelectedIndexChanged,
            // which empties the province list.
            cmbDevise.SelectedValue = new Entites.Parametre.Comptabilite().IdDeviseDefaut;
            cmbProvince.SelectedIndex = -1;
            cmbPays.SelectedIndex = -1;

            // These flag resets must stay after every field reset above, because those resets
            // re-enable Save through the change handlers.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmChangerCode.Enabled = false;
            // With Modified cleared, the next Validating on either number box returns at once
            // unless the user types something new.
            txtNumeroTaxe.Modified = false;
            txtNumeroGroupe.Modified = false;
            // With no record held, the next save uses the number box as its key, and the save
            // prompts show the typed number.
            taxeEnCours = null;
            groupeEnCours = null;
            dgvTaxes.ClearSelection();
            dgvGroupeExistant.ClearSelection();

            // Focus moves only when the active number box is empty. When a kept number marks a new
            // record, focus stays where the user left it.
            if (customTabCtrl1.SelectedTab == tabTaxes && string.IsNullOrWhiteSpace(txtNumeroTaxe.Text))
                txtNumeroTaxe.Focus();
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe && string.IsNullOrWhiteSpace(txtNumeroGroupe.Text))
                txtNumeroGroupe.Focus();
        }

        /// <summary>
        /// Checks the required fields in a fixed order and stops at the first failure. It colours
        /// only that control and returns false, so a caller that asked to save can abort its own
        /// navigation, tab change or close. On success it updates the matching tax or inserts a new
        /// one, clears the screen and reloads the tax grid from the database.
        /// </summary>
        private bool EnregistrerTaxe()
        {
            // compte receives the sales account from txtCompteTaxePercue and compte2 the purchase
            // account from txtCompteTaxePaye. Each is assigned inside its else-if condition below.
            CompteGL compte, compte2;

            if (string.IsNullOrWhiteSpace(txtNumeroTaxe.Text))
            {
                txtNumeroTaxe.BackColor = Util.GetCouleurTextbox;
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDescriptionTaxe.Text))
            {
                txtDescriptionTaxe.BackColor = Util.GetCouleurTextbox;
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtAbbreviation.Text))
            {
                txtAbbreviation.BackColor = Util.GetCouleurTextbox;
                return false;
            }
            else if (Methodes.champDecimal(this.txtTaux.Text) < 0M)
            {
                // Only a negative parsed rate fails; zero passes.
                txtTaux.BackColor = Util.GetCouleurTextbox;
                return false;
            }
            else if ((compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteTaxePercue.Text.Trim())) == null)
            {
                // The account number is trimmed and looked up even when the box is empty, so an
                // empty or unknown number fails here.
                txtCompteTaxePercue.BackColor = Util.GetCouleurTextbox;
                return false;
            }
            else if ((compte2 = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteTaxePaye.Text.Trim())) == null)
            {
                txtCompteTaxePaye.BackColor = Util.GetCouleurTextbox;
                return false;
            }
            else
            {
                // When a tax is loaded, its stored Numero is the lookup key. Otherwise the trimmed
                // text box is the key.
                string noTaxe = txtNumeroTaxe.Text.Trim();
                if (taxeEnCours != null)
                    noTaxe = taxeEnCours.Numero;

                // A matching tax from the database means an update. Null means the number is new
                // and a Taxe is built below.
                Taxe taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(noTaxe);

                if (taxe != null)
                {
                    taxe.Abreviation = txtAbbreviation.Text.Trim();
                    taxe.Description = txtDescriptionTaxe.Text.Trim();
                    // The box holds a percentage and the tax stores a fraction. For example, a box
                    // parsed as 5 is stored as 0.05, which ToString("P5") later shows as 5.00000
                    // %.
                    taxe.Taux = Methodes.champDecimal(this.txtTaux.Text) / 100M;
                    taxe.NumeroTaxeEntreprise = this.txtNumeroTaxeEntreprise.Text.Trim();
                    taxe.IdComptePaye = compte2.IdCompteGL;
                    taxe.IdComptePercue = compte.IdCompteGL;
                    taxe.IdDevise = Convert.ToInt32(cmbDevise.SelectedValue);
                    taxe.NumeroDossier = this.txtNumeroDossier.Text.Trim();
                }
                else
                {
                    // A new tax is built with id 0, which sends it to Insert at the IdTaxe test
                    // below.
                    taxe = new Taxe(0, txtNumeroTaxe.Text.Trim(), txtDescriptionTaxe.Text.Trim(), txtAbbreviation.Text.Trim(), txtNumeroTaxeEntreprise.Text.Trim(), Methodes.champDecimal(this.txtTaux.Text) / 100M, compte.IdCompteGL, compte2.IdCompteGL, Convert.ToInt32(cmbDevise.SelectedValue), false, false, this.txtNumeroDossier.Text.Trim());
                }

                // An IdTaxe above zero marks a row that already exists.
                if (taxe.IdTaxe > 0)
                    taxe.Update();
                else
                    taxe.Insert();

                // Runs only after a successful write. ViderEcran also clears isModify, so callers
                // that prompted before leaving do not prompt again. RemplirTblTaxe(true) then
                // re-queries the list so the grid shows the saved values.
                ViderEcran(string.Empty);
                txtNumeroTaxe.Focus();
                RemplirTblTaxe(true);
                return true;
            }
        }

        /// <summary>
        /// Follows the same validate-then-write pattern for groups. txtTaxe1 is optional when the
        /// group exists, where a filled value adds that tax to it. It is required when creating a
        /// group, because a new group is inserted together with its first tax detail.
        /// </summary>
        private bool EnregistrerGroupeTaxe()
        {
            if (string.IsNullOrWhiteSpace(txtNumeroGroupe.Text))
            {
                txtNumeroGroupe.BackColor = Util.GetCouleurTextbox;
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtAbreviationGroupe.Text))
            {
                txtAbreviationGroupe.BackColor = Util.GetCouleurTextbox;
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDescriptionGroupe.Text))
            {
                txtDescriptionGroupe.BackColor = Util.GetCouleurTextbox;
                return false;
            }
            else if (cmbPays.SelectedIndex <= -1 || cmbPays.SelectedValue == null)
            {
                // A country is required. The combo is coloured, focused and dropped open so the
                // user can pick one. A null SelectedValue also fails here.
                cmbPays.BackColor = Util.GetCouleurTextbox;
                cmbPays.Focus();
                cmbPays.DroppedDown = true;
                return false;
            }
            else
            {
                string noGroupe = txtNumeroGroupe.Text.Trim();
                if (groupeEnCours != null)
                    noGroupe = groupeEnCours.Numero;

                // The province is optional: it stays null when no province item is selected.
                int? idProvince = null;
                if (cmbProvince.SelectedValue != null)
                    idProvince = Convert.ToInt32(cmbProvince.SelectedValue);

                Taxe.Groupe groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParNumero(noGroupe);

                if (groupe != null)
                {
                    // For an existing group, a filled txtTaxe1 must name an existing tax that is
                    // not already in the group. If either check fails, false is returned before
                    // anything is written.
                    if (!string.IsNullOrWhiteSpace(txtTaxe1.Text))
                    {
                        Taxe taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(txtTaxe1.Text.Trim());
                        if (taxe == null)
                        {
                            txtTaxe1.BackColor = Util.GetCouleurTextbox;
                            return false;
                        }

                        if(taxe.ExistDansGroupe(groupe.IdGroupe))
                        {
                            String msg;
                            if (Langue.IsAnglais())
                                msg = "This tax is already part of this group";
                            else
                                msg = "Cette taxe fait déjà partie de ce groupe";
                            MessageBox.Show(msg, "Attention");
                            return false;
                        }

                        // The detail row is written before the group header fields are updated
                        // below.
                        taxe.InsertDetailGroupe(groupe.IdGroupe);
                    }

                    groupe.Abreviation = txtAbreviationGroupe.Text.Trim();
                    groupe.Description = txtDescriptionGroupe.Text.Trim();
                    groupe.Actif = chkActif.Checked;
                    // The two checks above guarantee a selected, non-null country before this
                    // conversion.
                    groupe.IdPays = Convert.ToInt32(cmbPays.SelectedValue);
                    groupe.IdProvince = idProvince;
                    groupe.Update();
                }
                else
                {
                    // A new group cannot be created without its first tax.
                    if (string.IsNullOrWhiteSpace(txtTaxe1.Text))
                    {
                        txtTaxe1.BackColor = Util.GetCouleurTextbox;
                        return false;
                    }

                    Taxe taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(txtTaxe1.Text.Trim());
                    if (taxe == null)
                    {
                        txtTaxe1.BackColor = Util.GetCouleurTextbox;
                        return false;
                    }

                    groupe = new Taxe.Groupe(0, txtNumeroGroupe.Text.Trim(), txtDescriptionGroupe.Text.Trim(), txtAbreviationGroupe.Text.Trim(), chkActif.Checked, Convert.ToInt32(cmbPays.SelectedValue), idProvince);
                    // InsertDetailGroupe reads groupe.IdGroupe after this Insert, and the group
                    // was built with id 0. Insert must therefore run before the detail is written.
                    groupe.Insert();
                    taxe.InsertDetailGroupe(groupe.IdGroupe);
                }

                ViderEcran(string.Empty);
                txtNumeroGroupe.Focus();
                RemplirTblGroupeTaxe(true);
                return true;
            }
        }

        /// <summary>
        /// In virtual mode this only clears the rows and adds lstTaxes.Count empty rows.
        /// dgvTaxes_CellValueNeeded supplies each cell's content. loadFromDB true re-queries every
        /// tax; false redraws the in-memory list after a sort.
        /// </summary>
        private void RemplirTblTaxe(bool loadFromDB)
        {
            dgvTaxes.Rows.Clear();

            if (loadFromDB)
                lstTaxes = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();

            // Rows.Add(int) needs a count of at least one, hence the guard for an empty list.
            if (lstTaxes.Count > 0)
                dgvTaxes.Rows.Add(lstTaxes.Count);

            // Adding rows can select the first row, so the selection is cleared to show nothing
            // picked.
            dgvTaxes.ClearSelection();
        }

        /// <summary>
        /// Rebuilds the detail grid from groupeEnCours.LstTaxes and raises
        /// afficherDtlGroupeTaxeEnCours while doing so, so CellValuePushed ignores the rebuild.
        /// groupeEnCours must not be null when this is called.
        /// </summary>
        private void RemplirTblTaxeDuGroupe()
        {
            afficherDtlGroupeTaxeEnCours = true;

            dgvTaxeGroupeDetail.Rows.Clear();

            // The count is read from LstTaxes here. The order update sets LstTaxes to null just
            // before calling this method.
            if (groupeEnCours.LstTaxes.Count > 0)
                dgvTaxeGroupeDetail.Rows.Add(groupeEnCours.LstTaxes.Count);

            dgvTaxeGroupeDetail.ClearSelection();

            afficherDtlGroupeTaxeEnCours = false;
        }

        /// <summary>
        /// Same virtual-mode refill for the group grid, drawing from lstGroupes.
        /// </summary>
        private void RemplirTblGroupeTaxe(bool loadFromDB)
        {
            dgvGroupeExistant.Rows.Clear();

            if (loadFromDB)
                lstGroupes = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(false);

            if (lstGroupes.Count > 0)
                dgvGroupeExistant.Rows.Add(lstGroupes.Count);

            dgvGroupeExistant.ClearSelection();
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Close raises frmTaxes_FormClosing, which can still offer to save or cancel the
            // close.
            this.Close();
        }
        
        /// <summary>
        /// Resolves the sales account number into its description label. It runs only when the box
        /// is Modified, so moving focus without typing skips the database.
        /// </summary>
        private void txtCompteTaxePercue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtCompteTaxePercue.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtCompteTaxePercue.Text))
            {
                // An emptied box clears the label and leaves Modified as it is.
                lblCompteTaxePercue.ResetText();
            }
            else
            {
                CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(this.txtCompteTaxePercue.Text.Trim());
                if (compte != null )
                {
                    this.lblCompteTaxePercue.Text = compte.Description;
                }
                else
                {
                    txtCompteTaxePercue.BackColor = Util.GetCouleurTextbox;
                    // The user is sent back to the bad value through Focus and SelectAll rather
                    // than e.Cancel. e is never read, because the search button calls this handler
                    // with null arguments.
                    txtCompteTaxePercue.Focus();
                    txtCompteTaxePercue.SelectAll();
                    lblCompteTaxePercue.ResetText();
                }
                // Modified is cleared for both found and unknown numbers, so the same text is not
                // looked up again on the next focus change.
                txtCompteTaxePercue.Modified = false;
            }
        }

        private void btnRechercherCompteTaxePercue_Click(object sender, EventArgs e)
        {
            // Opens the account search as a modal dialog and reads CompteSelectionne once it
            // closes; null means no pick.
            frmRechercheCompteGL frmRechercheCompteGL = new frmRechercheCompteGL(null, true);
            frmRechercheCompteGL.ShowDialog();

            if (frmRechercheCompteGL.CompteSelectionne == null)
                return;

            txtCompteTaxePercue.Text = frmRechercheCompteGL.CompteSelectionne.Numero;
            // Setting Text from code does not mark the box Modified, so it is set here to make the
            // direct call below do the lookup. The Text change also fires TextChangedEvent and
            // marks the screen dirty.
            txtCompteTaxePercue.Modified = true;
            txtCompteTaxePercue_Validating(null, null);
        }

        /// <summary>
        /// Same lookup as txtCompteTaxePercue_Validating, for the purchase account and its label.
        /// </summary>
        private void txtCompteTaxePaye_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtCompteTaxePaye.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtCompteTaxePaye.Text))
            {
                lblCompteTaxePaye.ResetText();
            }
            else
            {
                CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(this.txtCompteTaxePaye.Text.Trim());
                if (compte != null)
                {
                    this.lblCompteTaxePaye.Text = compte.Description;
                }
                else
                {
                    txtCompteTaxePaye.BackColor = Util.GetCouleurTextbox;
                    txtCompteTaxePaye.Focus();
                    txtCompteTaxePaye.SelectAll();
                    lblCompteTaxePaye.ResetText();
                }
                txtCompteTaxePaye.Modified = false;
            }
        }

        /// <summary>
        /// Search dialog for the purchase account. After a pick it follows the same steps as the
        /// sales account button.
        /// </summary>
        private void btnRechercherCompteTaxePaye_Click(object sender, EventArgs e)
        {
            frmRechercheCompteGL frmRechercheCompteGL = new frmRechercheCompteGL(null, true);
            frmRechercheCompteGL.ShowDialog();

            if (frmRechercheCompteGL.CompteSelectionne == null)
                return;

            txtCompteTaxePaye.Text = frmRechercheCompteGL.CompteSelectionne.Numero;
            txtCompteTaxePaye.Modified = true;
            txtCompteTaxePaye_Validating(null, null);
        }

        /// <summary>
        /// Central loader for taxes. It offers to save pending edits first, then loads the typed
        /// number or prepares a new tax. After a successful save, EnregistrerTaxe has already
        /// emptied the number box, so the empty-number branch below runs and the screen stays
        /// blank. If the save fails, the method returns with Modified still set, and the prompt
        /// appears again on the next focus change.
        /// </summary>
        private void txtNumeroTaxe_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtNumeroTaxe.Modified)
                return;

            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current tax (# {0}). Do you want to save?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté à la taxe en cours (# {0}). Désirez-vous enregistrer?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerTaxe())
                        return;
                }
            }


            if (string.IsNullOrWhiteSpace(txtNumeroTaxe.Text))
            {
                ViderEcran(string.Empty);
            }
            else
            {
                // The lookup uses the trimmed text. On a match the box is rewritten with the
                // stored Numero.
                taxeEnCours = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(txtNumeroTaxe.Text.Trim());

                if (taxeEnCours != null)
                {
                    txtNumeroTaxe.Text = taxeEnCours.Numero;
                    txtDescriptionTaxe.Text = taxeEnCours.Description;
                    txtAbbreviation.Text = taxeEnCours.Abreviation;
                    txtNumeroTaxeEntreprise.Text = taxeEnCours.NumeroTaxeEntreprise;
                    txtNumeroDossier.Text = taxeEnCours.NumeroDossier;
                    // The stored fraction is shown as a percentage, for example 0.05 as 5.00000 %.
                    // The separator and spacing follow the current culture.
                    txtTaux.Text = taxeEnCours.Taux.ToString("P5");
                    // Selecting the tax's currency raises cmbDevise_SelectedIndexChanged, which
                    // refreshes the currency label.
                    cmbDevise.SelectedValue = taxeEnCours.IdDevise;

                    // The account boxes are filled directly without setting Modified, so their
                    // Validating handlers do not query again. The labels are set here instead.
                    CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxeEnCours.IdComptePaye);
                    if(compte != null )
                    {
                        txtCompteTaxePaye.Text = compte.Numero;
                        lblCompteTaxePaye.Text = compte.Description;
                    }

                    CompteGL compte2 = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxeEnCours.IdComptePercue);
                    if(compte2 != null )
                    {
                        txtCompteTaxePercue.Text = compte2.Numero;
                        lblCompteTaxePercue.Text = compte2.Description;
                    }

                    // Each fill above fired a change handler and enabled Save. These resets must
                    // stay after all the fills so a freshly loaded tax counts as unmodified.
                    qitmEnregistrer.Enabled = false;
                    isModify = false;

                    qitmSupprimer.Enabled = true;
                    qitmChangerCode.Enabled = true;
                }
                else
                {
                    // Unknown number: the screen is cleared but the number is kept as the key for
                    // a new tax, and taxeEnCours is null after the lookup.
                    ViderEcran(this.txtNumeroTaxe.Text.Trim());
                }
                // The empty-number branch does not need this step, because ViderEcran already
                // cleared Modified.
                txtNumeroTaxe.Modified = false;
            }
        }

        /// <summary>
        /// Normalises the typed rate to percent format. For example, 7.5 parses to 7.5, is divided
        /// by 100 to 0.075, and is shown as 7.50000 %. A negative value becomes 0. EnregistrerTaxe
        /// parses this formatted text again and divides by 100 once more, so it depends on
        /// champDecimal reading 7.50000 % back as 7.5.
        /// </summary>
        private void txtTaux_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtTaux.Modified)
                return;

            decimal taux = Methodes.champDecimal(this.txtTaux.Text);
            if(taux < 0M )
                taux = 0M;

            taux /= 100M;
            txtTaux.Text = taux.ToString("P5");
            txtTaux.Modified = false;
        }

        /// <summary>
        /// The number box is not tracked as an edit. Typing only removes the red flag set when a
        /// save or delete found it empty.
        /// </summary>
        private void txtNumeroTaxe_TextChanged(object sender, EventArgs e)
        {
            this.txtNumeroTaxe.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Clear-screen button. If there are edits, it asks whether to save for the active tab; a
        /// failed save keeps the screen. Answering No discards the edits and clears everything.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;

                if (this.customTabCtrl1.SelectedTab == tabTaxes)
                {
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax (# {0}). Do you want to save?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté à la taxe en cours (# {0}). Désirez-vous enregistrer?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", System.Windows.Forms.MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerTaxe())
                            return;
                    }
                }
                else if (this.customTabCtrl1.SelectedTab == tabGroupeTaxe)
                {
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax group (# {0}). Do you want to save?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté au groupe de taxe en cours (# {0}). Désirez-vous enregistrer?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", System.Windows.Forms.MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerGroupeTaxe())
                            return;
                    }
                }
            }
            ViderEcran(string.Empty);
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The boolean result is ignored. On failure the first invalid control stays coloured
            // and isModify stays true.
            if (customTabCtrl1.SelectedTab == tabTaxes)
                EnregistrerTaxe();
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
                EnregistrerGroupeTaxe();
        }

        /// <summary>
        /// If there are edits, asks whether to save for the active tab. A failed save sets e.Cancel
        /// so the form stays open for correction. Answering No closes the form without saving.
        /// </summary>
        private void frmTaxes_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (customTabCtrl1.SelectedTab == tabTaxes)
                {
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax (# {0}). Do you want to save?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté à la taxe en cours (# {0}). Désirez-vous enregistrer?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerTaxe())
                            e.Cancel = true;
                    }
                }
                else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
                {
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax group (# {0}). Do you want to save?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté au groupe de taxe en cours (# {0}). Désirez-vous enregistrer?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerGroupeTaxe())
                            e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// First-record button for the active tab. It offers to save, clears the screen, then loads
        /// the first record through the Validating path. ViderEcran resets isModify before that
        /// call, so the Validating handler does not prompt a second time even if the user answered
        /// No.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (customTabCtrl1.SelectedTab == tabTaxes)
            {
                if (isModify)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax (# {0}). Do you want to save?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté à la taxe en cours (# {0}). Désirez-vous enregistrer?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerTaxe())
                            return;
                    }
                }

                ViderEcran(string.Empty);
                Taxe taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetPremiereTaxe();
                if (taxe != null)
                {
                    txtNumeroTaxe.Text = taxe.Numero;
                    // Setting Text from code does not mark the box Modified. Marking it here makes
                    // the direct call below perform the lookup.
                    txtNumeroTaxe.Modified = true;
                    txtNumeroTaxe_Validating(null, null);
                }
            }
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
            {
                if (isModify)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax group (# {0}). Do you want to save?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté au groupe de taxe en cours (# {0}). Désirez-vous enregistrer?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerGroupeTaxe())
                            return;
                    }
                }

                ViderEcran(string.Empty);
                // The group branch mirrors the tax branch using the group lookups and
                // txtNumeroGroupe_Validating.
                Taxe.Groupe groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetPremierGroupe();
                if (groupe != null)
                {
                    txtNumeroGroupe.Text = groupe.Numero;
                    txtNumeroGroupe.Modified = true;
                    txtNumeroGroupe_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Last-record button. It follows the same sequence as qitmPremier_MenuItemActivated, using
        /// the last tax or group.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (customTabCtrl1.SelectedTab == tabTaxes)
            {
                if (isModify)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax (# {0}). Do you want to save?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté à la taxe en cours (# {0}). Désirez-vous enregistrer?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerTaxe())
                            return;
                    }
                }

                ViderEcran(string.Empty);
                Taxe taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetDerniereTaxe();
                if (taxe != null)
                {
                    txtNumeroTaxe.Text = taxe.Numero;
                    txtNumeroTaxe.Modified = true;
                    txtNumeroTaxe_Validating(null, null);
                }
            }
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
            {
                if (isModify)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax group (# {0}). Do you want to save?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté au groupe de taxe en cours (# {0}). Désirez-vous enregistrer?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerGroupeTaxe())
                            return;
                    }
                }

                ViderEcran(string.Empty);
                Taxe.Groupe groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetDernierGroupe();
                if (groupe != null)
                {
                    txtNumeroGroupe.Text = groupe.Numero;
                    txtNumeroGroupe.Modified = true;
                    txtNumeroGroupe_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Previous-record button. Navigation starts from the number in the box, which must name an
        /// existing record; otherwise nothing happens. After a Yes and a successful save the box
        /// has been emptied, so the method stops without moving.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (customTabCtrl1.SelectedTab == tabTaxes)
            {
                if (isModify)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax (# {0}). Do you want to save?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté à la taxe en cours (# {0}). Désirez-vous enregistrer?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerTaxe())
                            return;
                    }
                }

                // The current record is looked up before ViderEcran, because clearing empties the
                // number box that holds the starting point.
                Taxe taxe = null;
                if (string.IsNullOrWhiteSpace(txtNumeroTaxe.Text))
                    return;
                else if ((taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(txtNumeroTaxe.Text.Trim())) == null)
                    return;

                ViderEcran(string.Empty);
                taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetPrecedenteTaxe(taxe.Numero);
                if (taxe != null)
                {
                    txtNumeroTaxe.Text = taxe.Numero;
                    txtNumeroTaxe.Modified = true;
                    txtNumeroTaxe_Validating(null, null);
                }
            }
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
            {
                if (isModify)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax group (# {0}). Do you want to save?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté au groupe de taxe en cours (# {0}). Désirez-vous enregistrer?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerGroupeTaxe())
                            return;
                    }
                }

                // Same guard for groups: an empty or unknown group number stops here before the
                // screen is cleared.
                Taxe.Groupe groupe = null;
                if (string.IsNullOrWhiteSpace(txtNumeroGroupe.Text))
                    return;
                else if ((groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParNumero(txtNumeroGroupe.Text.Trim())) == null)
                    return;

                ViderEcran(string.Empty);
                groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetPrecedentGroupe(groupe.Numero);
                if (groupe != null)
                {
                    txtNumeroGroupe.Text = groupe.Numero;
                    txtNumeroGroupe.Modified = true;
                    txtNumeroGroupe_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Next-record button. It follows the same sequence as qitmPrecedent_MenuItemActivated,
        /// using the next tax or group.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (customTabCtrl1.SelectedTab == tabTaxes)
            {
                if (isModify)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax (# {0}). Do you want to save?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté à la taxe en cours (# {0}). Désirez-vous enregistrer?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerTaxe())
                            return;
                    }
                }

                Taxe taxe = null;
                if (string.IsNullOrWhiteSpace(txtNumeroTaxe.Text))
                    return;
                else if ((taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(txtNumeroTaxe.Text.Trim())) == null)
                    return;

                ViderEcran(string.Empty);
                taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetSuivanteTaxe(taxe.Numero);
                if (taxe != null)
                {
                    txtNumeroTaxe.Text = taxe.Numero;
                    txtNumeroTaxe.Modified = true;
                    txtNumeroTaxe_Validating(null, null);
                }
            }
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
            {
                if (isModify)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax group (# {0}). Do you want to save?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté au groupe de taxe en cours (# {0}). Désirez-vous enregistrer?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerGroupeTaxe())
                            return;
                    }
                }

                Taxe.Groupe groupe = null;
                if (string.IsNullOrWhiteSpace(txtNumeroGroupe.Text))
                    return;
                else if ((groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParNumero(txtNumeroGroupe.Text.Trim())) == null)
                    return;

                ViderEcran(string.Empty);
                groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetSuivantGroupe(groupe.Numero);
                if (groupe != null)
                {
                    txtNumeroGroupe.Text = groupe.Numero;
                    txtNumeroGroupe.Modified = true;
                    txtNumeroGroupe_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Delete button. It works from the number in the box, not from the loaded record. The
        /// checks run in order: an empty box is flagged; an unknown number is reported; a record
        /// still in use (EstUtilise) is refused. Only then is the user asked to confirm. After a
        /// delete the screen is cleared and the list re-queried.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (customTabCtrl1.SelectedTab == tabTaxes)
            {
                Taxe taxe = null;
                if (string.IsNullOrWhiteSpace(txtNumeroTaxe.Text))
                {
                    txtNumeroTaxe.BackColor = Util.GetCouleurTextbox;
                    txtNumeroTaxe.Focus();
                }
                else if ((taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(txtNumeroTaxe.Text.Trim())) == null)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This tax does not exist";
                    else
                        msg = "Cette taxe n'existe pas";
                    MessageBox.Show(msg, "Attention");
                }
                else if (taxe.EstUtilise())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You can not delete this tax because it is used";
                    else
                        msg = "Vous ne pouvez pas supprimer cette taxe puisqu'elle est utilisée";
                    MessageBox.Show(msg, "Attention");
                }
                else if (MessageBox.Show(Langue.IsAnglais() ? "Do you want to delete this tax?" : "Désirez-vous supprimer cette taxe?", "Attention", System.Windows.Forms.MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    return;
                }
                else
                {
                    taxe.Delete();
                    ViderEcran(string.Empty);
                    RemplirTblTaxe(true);
                }
            }
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
            {
                // Group deletion runs the same chain of checks, using EstUtilise on the group and
                // reloading the group grid.
                Taxe.Groupe groupe = null;
                if (string.IsNullOrWhiteSpace(txtNumeroGroupe.Text))
                {
                    txtNumeroGroupe.BackColor = Util.GetCouleurTextbox;
                    txtNumeroGroupe.Focus();
                }
                else if ((groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParNumero(txtNumeroGroupe.Text.Trim())) == null)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This tax group does not exist";
                    else
                        msg = "Ce groupe de taxe n'existe pas";
                    MessageBox.Show(msg, "Attention");
                }
                else if (groupe.EstUtilise())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You can not delete this tax group because it is used";
                    else
                        msg = "Vous ne pouvez pas supprimer ce groupe de taxe puisqu'il est utilisé";
                    MessageBox.Show(msg, "Attention");
                }
                else if (MessageBox.Show(Langue.IsAnglais() ? "Do you want to delete this tax groupe?" : "Désirez-vous supprimer ce groupe de taxe?", "Attention", System.Windows.Forms.MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    return;
                }
                else
                {
                    groupe.Delete();
                    ViderEcran(string.Empty);
                    RemplirTblGroupeTaxe(true);
                }
            }
        }

        /// <summary>
        /// Runs before the tab changes, so SelectedTab is still the tab being left and the save
        /// prompt concerns its record. A failed save cancels the switch.
        /// </summary>
        private void customTabCtrl1_SelectedIndexChanging(object sender, Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventArgs args)
        {
            if (isModify)
            {
                string msg;
                if (customTabCtrl1.SelectedTab == tabTaxes)
                {
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax (# {0}). Do you want to save?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté à la taxe en cours (# {0}). Désirez-vous enregistrer?", taxeEnCours != null ? taxeEnCours.Numero : txtNumeroTaxe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerTaxe())
                        {
                            args.Cancel = true;
                            return;
                        }
                    }
                }
                else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
                {
                    if (Langue.IsAnglais())
                        msg = string.Format("Some changes have been made to the current tax group (# {0}). Do you want to save?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());
                    else
                        msg = string.Format("Certaines modifications ont été apporté au groupe de taxe en cours (# {0}). Désirez-vous enregistrer?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!EnregistrerGroupeTaxe())
                        {
                            args.Cancel = true;
                            return;
                        }
                    }
                }
            }

            // Runs while the old tab is still selected. Both number boxes end empty in either
            // case, and the target tab opens on a blank screen.
            ViderEcran(string.Empty);
        }

        /// <summary>
        /// Change-number button. It opens frmChangerCodeProduit on the current tax or group, then
        /// compares the dialog's Code with the number still shown. The screen is cleared and the
        /// list reloaded only when they differ.
        /// </summary>
        private void qitmChangerCode_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (customTabCtrl1.SelectedTab == tabTaxes)
            {
                Taxe taxe = null;
                if (string.IsNullOrWhiteSpace(txtNumeroTaxe.Text))
                {
                    txtNumeroTaxe.BackColor = Util.GetCouleurTextbox;
                    txtNumeroTaxe.Focus();
                    return;
                }
                else if ((taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(txtNumeroTaxe.Text.Trim())) == null)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This tax does not exist";
                    else
                        msg = "Cette taxe n'existe pas";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                // The dialog is modal, so Code is read only after it closes.
                frmChangerCodeProduit frmChangerCodeProduit = new frmChangerCodeProduit(taxe);
                frmChangerCodeProduit.ShowDialog();

                if (frmChangerCodeProduit.Code != txtNumeroTaxe.Text.Trim())
                {
                    ViderEcran(string.Empty);
                    RemplirTblTaxe(true);
                }
            }
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
            {
                Taxe.Groupe groupe = null;
                if (string.IsNullOrWhiteSpace(txtNumeroGroupe.Text))
                {
                    txtNumeroGroupe.BackColor = Util.GetCouleurTextbox;
                    txtNumeroGroupe.Focus();
                    return;
                }
                else if ((groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParNumero(txtNumeroGroupe.Text.Trim())) == null)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This group does not exist";
                    else
                        msg = "Ce groupe n'existe pas";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                // The group branch passes the group to the same dialog and reloads the group grid
                // when the number changed.
                frmChangerCodeProduit frmChangerCodeProduit = new frmChangerCodeProduit(groupe);
                frmChangerCodeProduit.ShowDialog();

                if (frmChangerCodeProduit.Code != txtNumeroGroupe.Text.Trim())
                {
                    ViderEcran(string.Empty);
                    RemplirTblGroupeTaxe(true);
                }
            }
        }

        /// <summary>
        /// Tax search. After a pick, the tax is loaded through txtNumeroTaxe_Validating, which also
        /// handles any pending save prompt.
        /// </summary>
        private void btnRechercherTaxe_Click(object sender, EventArgs e)
        {
            frmRechercheTaxeC frmRechercheTaxe = new frmRechercheTaxeC();
            frmRechercheTaxe.ShowDialog();

            if (frmRechercheTaxe.TaxeSelectionne == null)
                return;

            txtNumeroTaxe.Text = frmRechercheTaxe.TaxeSelectionne.Numero;
            txtNumeroTaxe.Modified = true;
            txtNumeroTaxe_Validating(null, null);
        }

        /// <summary>
        /// Central loader for groups, mirroring txtNumeroTaxe_Validating. It fills the header, then
        /// the country, which rebuilds the province list, then the province, then the detail grid.
        /// A successful save before loading leaves the number box empty, so the screen stays blank.
        /// </summary>
        private void txtNumeroGroupe_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtNumeroGroupe.Modified)
                return;

            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current tax group (# {0}). Do you want to save?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté au groupe de taxe en cours (# {0}). Désirez-vous enregistrer?", groupeEnCours != null ? groupeEnCours.Numero : txtNumeroGroupe.Text.Trim());

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerGroupeTaxe())
                        return;
                }
            }


            if (string.IsNullOrWhiteSpace(txtNumeroGroupe.Text))
            {
                ViderEcran(string.Empty);
            }
            else
            {
                groupeEnCours = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParNumero(txtNumeroGroupe.Text.Trim());

                if (groupeEnCours != null)
                {
                    // The box is rewritten with the stored Numero.
                    txtNumeroGroupe.Text = groupeEnCours.Numero;
                    txtAbreviationGroupe.Text = groupeEnCours.Abreviation;
                    txtDescriptionGroupe.Text = groupeEnCours.Description;
                    chkActif.Checked = groupeEnCours.Actif;
                    // Selecting the country raises cmbPays_SelectedIndexChanged, which rebinds
                    // cmbProvince to that country's provinces. The province must be set after this
                    // line.
                    cmbPays.SelectedValue = groupeEnCours.IdPays;
                    // Rebinding the province list selects its first entry. Resetting to -1 makes a
                    // group without a province show none.
                    cmbProvince.SelectedIndex = -1;

                    if (groupeEnCours.IdProvince.HasValue)
                        cmbProvince.SelectedValue = groupeEnCours.IdProvince.Value;

                    // groupeEnCours is already assigned here, which CellValueNeeded and the
                    // rebuild both need.
                    RemplirTblTaxeDuGroupe();

                    // These resets must follow all the fills above, each of which marked the
                    // screen dirty.
                    qitmEnregistrer.Enabled = false;
                    isModify = false;

                    qitmSupprimer.Enabled = true;
                    qitmChangerCode.Enabled = true;
                }
                else
                {
                    // Unknown group number: the screen is cleared and the number kept for a new
                    // group.
                    ViderEcran(this.txtNumeroGroupe.Text.Trim());
                }
                txtNumeroGroupe.Modified = false;
            }
        }
        
        /// <summary>
        /// Supplies each tax cell on demand from lstTaxes by column name. The bounds check skips
        /// rows outside the list. The two account columns and the currency column query the
        /// database on each draw, so painting 10 rows can cost up to 30 lookups.
        /// </summary>
        private void dgvTaxes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTaxes.Count)
            {
                Taxe taxe = lstTaxes[e.RowIndex];
                switch (dgvTaxes.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroTaxe":
                        e.Value = taxe.Numero;
                        break;
                    case "ColAbreviationTaxe":
                        e.Value = taxe.Abreviation;
                        break;
                    case "ColDescriptionTaxe":
                        e.Value = taxe.Description;
                        break;
                    case "ColPercue":
                        CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxe.IdComptePercue);
                        if (compte != null)
                            e.Value = string.Format("{0} (# {1})", compte.Description, compte.Numero);
                        break;
                    case "ColPaye":
                        CompteGL compte2 = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxe.IdComptePaye);
                        if (compte2 != null)
                            e.Value = string.Format("{0} (# {1})", compte2.Description, compte2.Numero);
                        break;
                    case "ColTaux":
                        e.Value = taxe.Taux.ToString("P5");
                        break;
                    case "ColDevise":
                        Devise devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(taxe.IdDevise);
                        // Shown as the ISO code followed by the symbol in parentheses. A missing
                        // currency leaves the cell empty.
                        if (devise != null)
                            e.Value = string.Format("{0} ({1})", devise.IsoCode, devise.Symbol);

                        break;
                }
            }
        }

        private void frmTaxes_Shown(object sender, EventArgs e)
        {
            // Painting the form first makes it visible before the two grid queries run.
            this.Refresh();
            // The backing lists are created here, before any sort or double-click can read them.
            RemplirTblTaxe(true);
            RemplirTblGroupeTaxe(true);
        }

        /// <summary>
        /// A left click on a header toggles the sort. Any state other than ascending becomes
        /// ascending; ascending becomes descending. All other headers lose their sort glyph. The
        /// list is reordered in memory and redrawn without a query.
        /// </summary>
        private void dgvTaxes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool isAscending = false;
                if (dgvTaxes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    isAscending = true;
                    dgvTaxes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvTaxes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn col in dgvTaxes.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // ColDevise has no case here: its glyph still toggles, but the list keeps its
                // current order.
                switch (dgvTaxes.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroTaxe":
                        if (isAscending)
                            lstTaxes = lstTaxes.OrderBy(r => r.Numero).ToList();
                        else
                            lstTaxes = lstTaxes.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColAbreviationTaxe":
                        if (isAscending)
                            lstTaxes = lstTaxes.OrderBy(r => r.Abreviation).ToList();
                        else
                            lstTaxes = lstTaxes.OrderByDescending(r => r.Abreviation).ToList();
                        break;
                    case "ColDescriptionTaxe":
                        if (isAscending)
                            lstTaxes = lstTaxes.OrderBy(r => r.Description).ToList();
                        else
                            lstTaxes = lstTaxes.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColPercue":
                        // The account columns sort by account id, so the order can differ from the
                        // alphabetical order of the displayed text.
                        if (isAscending)
                            lstTaxes = lstTaxes.OrderBy(r => r.IdComptePercue).ToList();
                        else
                            lstTaxes = lstTaxes.OrderByDescending(r => r.IdComptePercue).ToList();
                        break;
                    case "ColPaye":
                        if (isAscending)
                            lstTaxes = lstTaxes.OrderBy(r => r.IdComptePaye).ToList();
                        else
                            lstTaxes = lstTaxes.OrderByDescending(r => r.IdComptePaye).ToList();
                        break;
                    case "ColTaux":
                        if (isAscending)
                            lstTaxes = lstTaxes.OrderBy(r => r.Taux).ToList();
                        else
                            lstTaxes = lstTaxes.OrderByDescending(r => r.Taux).ToList();
                        break;
                }
                // Only the row count is reset. The cells redraw from the reordered list.
                RemplirTblTaxe(false);
            }
        }

        /// <summary>
        /// Grid order matches lstTaxes, so the row index picks the tax. Loading goes through the
        /// Validating path, which handles any pending save prompt.
        /// </summary>
        private void dgvTaxes_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                txtNumeroTaxe.Text = lstTaxes[e.RowIndex].Numero;
                txtNumeroTaxe.Modified = true;
                txtNumeroTaxe_Validating(null, null);
            }
        }

        /// <summary>
        /// Supplies the detail cells from groupeEnCours.LstTaxes. It returns nothing while no group
        /// is loaded or for a row beyond the list. ColOrdre is the only editable column; edits to
        /// it come back through CellValuePushed.
        /// </summary>
        private void dgvTaxeGroupeDetail_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && groupeEnCours != null && e.RowIndex < groupeEnCours.LstTaxes.Count)
            {
                Taxe taxe = groupeEnCours.LstTaxes[e.RowIndex];
                switch (dgvTaxeGroupeDetail.Columns[e.ColumnIndex].Name)
                {
                    case "ColOrdre":
                        e.Value = taxe.Ordre;
                        break;
                    case "ColNumeroDtl":
                        e.Value = taxe.Numero;
                        break;
                    case "ColAbreviationDtl":
                        e.Value = taxe.Abreviation;
                        break;
                    case "ColDescriptionDtl":
                        e.Value = taxe.Description;
                        break;
                    case "ColPercueDtl":
                        CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxe.IdComptePercue);
                        if (compte != null)
                            e.Value = string.Format("{0} (# {1})", compte.Description, compte.Numero);
                        break;
                    case "ColPayeDtl":
                        CompteGL compte2 = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxe.IdComptePaye);
                        if (compte2 != null)
                            e.Value = string.Format("{0} (# {1})", compte2.Description, compte2.Numero);
                        break;
                    case "ColTauxDtl":
                        e.Value = taxe.Taux.ToString("P5");
                        break;
                    case "ColDeviseDtl":
                        Devise devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(taxe.IdDevise);
                        if (devise != null)
                            e.Value = string.Format("{0} ({1})", devise.IsoCode, devise.Symbol);

                        break;
                }
            }
        }

        /// <summary>
        /// Resolves the tax to add to the group. On a match it shows the stored number, the
        /// description and the rate as a percentage. An unknown number is flagged red, refocused
        /// and its labels cleared.
        /// </summary>
        private void txtTaxe1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtTaxe1.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtTaxe1.Text))
            {
                lblDescriptionTaxe1.ResetText();
                lblTauxTaxe1.ResetText();
            }
            else
            {
                Taxe taxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(this.txtTaxe1.Text.Trim());
                if (taxe != null)
                {
                    this.txtTaxe1.Text = taxe.Numero;
                    this.lblDescriptionTaxe1.Text = taxe.Description;
                    this.lblTauxTaxe1.Text = taxe.Taux.ToString("P5");
                }
                else
                {
                    txtTaxe1.BackColor = Util.GetCouleurTextbox;
                    txtTaxe1.Focus();
                    txtTaxe1.SelectAll();
                    lblDescriptionTaxe1.ResetText();
                    lblTauxTaxe1.ResetText();
                }
                // Modified is cleared for found and unknown numbers alike, so the same text is not
                // looked up again.
                txtTaxe1.Modified = false;
            }
        }

        /// <summary>
        /// Tax search for the tax to add to the group. It validates the pick directly, in the same
        /// way as the account search buttons.
        /// </summary>
        private void btnRechercherTaxe1_Click(object sender, EventArgs e)
        {
            frmRechercheTaxeC frmRechercheTaxe = new frmRechercheTaxeC();
            frmRechercheTaxe.ShowDialog();

            if (frmRechercheTaxe.TaxeSelectionne == null)
                return;

            txtTaxe1.Text = frmRechercheTaxe.TaxeSelectionne.Numero;
            txtTaxe1.Modified = true;
            txtTaxe1_Validating(null, null);
        }

        /// <summary>
        /// Same role as txtNumeroTaxe_TextChanged, for the group number.
        /// </summary>
        private void txtNumeroGroupe_TextChanged(object sender, EventArgs e)
        {
            this.txtNumeroGroupe.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// A click on the delete image column removes that tax from the loaded group after
        /// confirmation. The group is then reloaded through the Validating path, which also asks
        /// about any unsaved header edits before reloading.
        /// </summary>
        private void dgvTaxeGroupeDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && groupeEnCours != null)
            {
                if (dgvTaxeGroupeDetail.Columns[e.ColumnIndex].Name == "ColSupprimer")
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Do you want to remove this tax from this group?";
                    else
                        msg = "Désirez-vous retirer cette taxe de ce groupe?";

                    if (MessageBox.Show(msg, "Attention", System.Windows.Forms.MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    // The row index maps to LstTaxes because the detail grid draws row i from
                    // LstTaxes[i].
                    groupeEnCours.LstTaxes[e.RowIndex].DeleteTaxeGroupeDetail(groupeEnCours.IdGroupe);
                    txtNumeroGroupe.Modified = true;
                    txtNumeroGroupe_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Supplies group cells on demand from lstGroupes, with the same bounds check as the tax
        /// grid.
        /// </summary>
        private void dgvGroupeExistant_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstGroupes.Count)
            {
                Taxe.Groupe groupe = lstGroupes[e.RowIndex];
                switch (dgvGroupeExistant.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroGroupe":
                        e.Value = groupe.Numero;
                        break;
                    case "ColAbreviationGroupe":
                        e.Value = groupe.Abreviation;
                        break;
                    case "ColDescriptionGroupe":
                        e.Value = groupe.Description;
                        break;
                }
            }
        }

        /// <summary>
        /// Same toggle-and-reorder logic as dgvTaxes_ColumnHeaderMouseClick, for the three group
        /// columns.
        /// </summary>
        private void dgvGroupeExistant_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool isAscending = false;
                if (dgvGroupeExistant.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    isAscending = true;
                    dgvGroupeExistant.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvGroupeExistant.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn col in dgvGroupeExistant.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvGroupeExistant.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroGroupe":
                        if (isAscending)
                            lstGroupes = lstGroupes.OrderBy(r => r.Numero).ToList();
                        else
                            lstGroupes = lstGroupes.OrderByDescending(r => r.Numero).ToList();
                        break;
                    case "ColAbreviationGroupe":
                        if (isAscending)
                            lstGroupes = lstGroupes.OrderBy(r => r.Abreviation).ToList();
                        else
                            lstGroupes = lstGroupes.OrderByDescending(r => r.Abreviation).ToList();
                        break;
                    case "ColDescriptionGroupe":
                        if (isAscending)
                            lstGroupes = lstGroupes.OrderBy(r => r.Description).ToList();
                        else
                            lstGroupes = lstGroupes.OrderByDescending(r => r.Description).ToList();
                        break;
                }
                RemplirTblGroupeTaxe(false);
            }
        }

        /// <summary>
        /// Loads the double-clicked group through txtNumeroGroupe_Validating; the row index maps
        /// into lstGroupes.
        /// </summary>
        private void dgvGroupeExistant_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                txtNumeroGroupe.Text = lstGroupes[e.RowIndex].Numero;
                txtNumeroGroupe.Modified = true;
                txtNumeroGroupe_Validating(null, null);
            }
        }

        /// <summary>
        /// Group search. After a pick, the group is loaded through the Validating path.
        /// </summary>
        private void btnRechercherGroupe_Click(object sender, EventArgs e)
        {
            frmRechercheGroupeTaxeC frmRechercheGroupeTaxe = new frmRechercheGroupeTaxeC();
            frmRechercheGroupeTaxe.ShowDialog();

            if (frmRechercheGroupeTaxe.GroupeSelectionne == null)
                return;

            txtNumeroGroupe.Text = frmRechercheGroupeTaxe.GroupeSelectionne.Numero;
            txtNumeroGroupe.Modified = true;
            txtNumeroGroupe_Validating(null, null);
        }

        /// <summary>
        /// Restores the normal colour and refreshes the currency description. When a currency is
        /// selected it marks the screen dirty. ViderEcran and the tax loader also trigger this
        /// handler, and they reset the flags afterwards.
        /// </summary>
        private void cmbDevise_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbDevise.BackColor = System.Drawing.SystemColors.Window;
            if (cmbDevise.SelectedIndex > -1)
            {
                Devise devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevise.SelectedValue));
                this.lblDescriptionDevise.Text = Langue.IsAnglais() ? devise.DescriptionAn : devise.DescriptionFr;
                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
            else
            {
                this.lblDescriptionDevise.ResetText();
            }
        }

        /// <summary>
        /// Marks the screen dirty even when the country is cleared; ViderEcran resets the flag
        /// afterwards. The province list is unbound first, so no provinces from the previous
        /// country remain, and it stays empty when no country is selected.
        /// </summary>
        private void cmbPays_SelectedIndexChanged(object sender, EventArgs e)
        {
            isModify = true;
            qitmEnregistrer.Enabled = true;


            cmbProvince.DataSource = null;
            cmbPays.BackColor = System.Drawing.SystemColors.Window;
            if (cmbPays.SelectedIndex > -1)
            {
                // Remplir liste province
                List<Province> lstProvinces = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(cmbPays.SelectedValue));
                cmbProvince.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
                cmbProvince.ValueMember = "IdProvince";
                // Binding selects the first province. txtNumeroGroupe_Validating resets the
                // selection to -1 before applying the group's own province.
                cmbProvince.DataSource = lstProvinces;

                AutoCompleteStringCollection aliste = new AutoCompleteStringCollection();
                aliste.AddRange(Langue.IsAnglais() ? lstProvinces.Select(p => p.NomAn).ToArray() : lstProvinces.Select(p => p.NomFr).ToArray());
                this.cmbProvince.AutoCompleteCustomSource = aliste;
            }
        }

        /// <summary>
        /// Applies an order typed into ColOrdre and shifts the taxes in between by one position.
        /// The shifts assume LstTaxes rows are sorted by Ordre and that the target order exists in
        /// the list. For example, with orders 1,2,3,4, typing 4 on row 1 moves rows 2 and 3 to
        /// orders 2 and 3 and gives row 1 order 4. Typing 1 on row 2 moves rows 1 and 0 to orders 3
        /// and 2 and gives row 2 order 1.
        /// </summary>
        private void dgvTaxeGroupeDetail_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && !afficherDtlGroupeTaxeEnCours && groupeEnCours != null)
            {
                if (dgvTaxeGroupeDetail.Columns[e.ColumnIndex].Name == "ColOrdre")
                {
                    if (e.Value == null || string.IsNullOrWhiteSpace((string)e.Value))
                        return;

                    string ordre = ((string)e.Value).ToUpper();
                    int ordreDesire = 0;
                    try
                    {
                        // Text that is not a number raises FormatException. It is caught,
                        // ordreDesire stays 0, and the check below ignores the edit.
                        ordreDesire = Convert.ToInt32(ordre);
                    }
                    catch (FormatException) { }
                    if (ordreDesire <= 0)
                        return;

                    Taxe taxeAModifier = groupeEnCours.LstTaxes[e.RowIndex];
                    // Values above the last order are clamped to it. For example, 9 in a four-tax
                    // group becomes 4.
                    if (ordreDesire > groupeEnCours.LstTaxes.Last().Ordre)
                        ordreDesire = groupeEnCours.LstTaxes.Last().Ordre;

                    if (ordreDesire == taxeAModifier.Ordre)
                        return;

                    // The tax currently holding the target order marks where the shift loop ends.
                    Taxe taxeOrdreDesire = groupeEnCours.LstTaxes.Find(tx => tx.Ordre == ordreDesire);

                    if (ordreDesire > taxeAModifier.Ordre)
                    {
                        for (int i = e.RowIndex + 1; i <= groupeEnCours.LstTaxes.IndexOf(taxeOrdreDesire); i++)
                        {
                            groupeEnCours.LstTaxes[i].UpdateOrdreDansGroupe(groupeEnCours.IdGroupe, groupeEnCours.LstTaxes[i].Ordre - 1);
                        }
                    }
                    else
                    {
                        for (int i = e.RowIndex - 1; i >= groupeEnCours.LstTaxes.IndexOf(taxeOrdreDesire); i--)
                        {
                            groupeEnCours.LstTaxes[i].UpdateOrdreDansGroupe(groupeEnCours.IdGroupe, groupeEnCours.LstTaxes[i].Ordre + 1);
                        }
                    }

                    // The moved tax is written last, after the taxes in between have been shifted.
                    taxeAModifier.UpdateOrdreDansGroupe(groupeEnCours.IdGroupe, ordreDesire);
                    // The list is set to null right before the rebuild, which reads LstTaxes
                    // again.
                    groupeEnCours.LstTaxes = null;
                    RemplirTblTaxeDuGroupe();

                    if (Langue.IsAnglais())
                        lblOrdreEnregistre.Text = "Saved order";
                    else
                        lblOrdreEnregistre.Text = "Ordre enregistré";

                    lblOrdreEnregistre.Visible = true;
                    // Refresh repaints the label at once, because the handler is still running on
                    // the UI thread.
                    lblOrdreEnregistre.Refresh();
                    // Waits 3 seconds on a pool thread, then hides the label through BeginInvoke,
                    // because controls may only be changed on their UI thread. The IsHandleCreated
                    // check skips this if the label has no window handle, for example after the
                    // form has closed.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        System.Threading.Thread.Sleep(3000);
                        if (lblOrdreEnregistre.IsHandleCreated)
                        {
                            lblOrdreEnregistre.BeginInvoke(new Action(() =>
                            {
                                lblOrdreEnregistre.Visible = false;
                                lblOrdreEnregistre.Refresh();
                            }));
                        }
                    });
                }
            }
        }
    }
}
