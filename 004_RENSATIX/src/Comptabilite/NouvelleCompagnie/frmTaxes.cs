/*
 * Lets the user build the tax list and the tax groups for a new company, held in memory as lists
 * read from JSON files in the Scripts folder. Both grids run in virtual mode. They hold only a row
 * count and ask CellValueNeeded for each cell, so row i always shows list item i. Editing goes
 * through the number box: its Validating handler loads a matching record into the fields, and the
 * Save toolbar item creates or updates a record by its number. Ledger accounts come from the
 * parent menuNouvelleCompagnie's frmGrandLivre, and Validation checks the finished lists.
 */
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmInfoSociete;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    public partial class frmTaxes : QRibbonForm
    {
        #region Variables

        /// <summary>
        /// Taxes kept sorted by abbreviation. The row index in dgvTaxes is the index into this
        /// list, so any change of count or order needs the grid rows rebuilt or refreshed.
        /// </summary>
        private List<TaxesJson> lstTaxesJson;
        /// <summary>
        /// Tax groups kept sorted by abreviation. dgvGroupesTaxe rows index into this list the same
        /// way.
        /// </summary>
        private List<GroupesTaxesJson> lstGroupesTaxes;
        /// <summary>
        /// Countries bound to cmbPays. The list is read once and not changed here.
        /// </summary>
        private List<PaysJson> lstPaysJson;
        /// <summary>
        /// Every province. cmbPays_SelectedIndexChanged filters it by idpays to fill cmbProvince.
        /// </summary>
        private List<ProvinceJson> lstProvincesJson;

        /// <summary>
        /// Two-letter language of the installed UI culture. "fr" picks the French texts and the
        /// nom_fr names; any other value picks English and nom_an.
        /// </summary>
        private string lang;

        #endregion Variables

        #region Constructeur

        public frmTaxes()
        {
            InitializeComponent();

            // After the form is built, the heights are enlarged past the designer values of 146
            // and 162; the widths stay the same.
            dgvTaxes.Size = new System.Drawing.Size(742, 290);
            dgvGroupesTaxe.Size = new System.Drawing.Size(500, 210);

            // Chargement must run after InitializeComponent, because it binds and wires the
            // controls created there.
            Chargement();
        }

        #endregion Constructeur

        #region Methodes

        /// <summary>
        /// Reads the four JSON files, binds the country list, hooks the TextChanged handlers and
        /// fills both grids. It runs once, from the constructor. A missing file makes StreamReader
        /// throw, so the form cannot be built.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(txtNumeroTaxe, txtAbbreviation, txtCompteTaxePaye, txtCompteTaxePercue,
                            txtDescriptionTaxe, txtNumeroTaxeEntreprise, txtTaux, txtNumeroGroupe, txtAbreviationGroupe, txtDescriptionGroupe,
                            cmbPays, cmbProvince, txtNumeroDossier);

            lang = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

            // Paths are built from the application base folder, so the Scripts folder must sit
            // next to the executable.
            string myFile = $"{AppDomain.CurrentDomain.BaseDirectory}\\Scripts\\taxes.json";
            using (StreamReader r = new StreamReader(myFile))
            {
                string json = r.ReadToEnd();
                // This sort sets the row order the grid shows. Later additions re-sort by the same
                // key.
                lstTaxesJson = JsonConvert.DeserializeObject<List<TaxesJson>>(json).OrderBy(d => d.abbreviation).ToList();
            }

            myFile = $"{AppDomain.CurrentDomain.BaseDirectory}\\Scripts\\pays.json";
            using (StreamReader r = new StreamReader(myFile))
            {
                string json = r.ReadToEnd();
                lstPaysJson = JsonConvert.DeserializeObject<List<PaysJson>>(json);
            }

            myFile = $"{AppDomain.CurrentDomain.BaseDirectory}\\Scripts\\provinces.json";
            using (StreamReader r = new StreamReader(myFile))
            {
                string json = r.ReadToEnd();
                lstProvincesJson = JsonConvert.DeserializeObject<List<ProvinceJson>>(json);
            }

            myFile = $"{AppDomain.CurrentDomain.BaseDirectory}\\Scripts\\groupes_taxes.json";
            using (StreamReader r = new StreamReader(myFile))
            {
                string json = r.ReadToEnd();
                lstGroupesTaxes = JsonConvert.DeserializeObject<List<GroupesTaxesJson>>(json).OrderBy(g => g.abreviation).ToList();
            }

            // DisplayMember and ValueMember are set before DataSource, so the list shows names and
            // SelectedValue yields idpays from the start.
            cmbPays.DisplayMember = (lang == "fr" ? "nom_fr" : "nom_an");
            cmbPays.ValueMember = "idpays";
            cmbPays.DataSource = lstPaysJson;

            AutoCompleteStringCollection customSource = new AutoCompleteStringCollection();
            // The auto-complete suggestions use the same language column as the displayed names,
            // so typed text matches an item.
            customSource.AddRange((lang == "fr" ? lstPaysJson.Select(p => p.nom_fr).ToArray() : lstPaysJson.Select(p => p.nom_an).ToArray()));
            cmbPays.AutoCompleteCustomSource = customSource;
            // Binding may select the first country and fire cmbPays_SelectedIndexChanged, which
            // fills cmbProvince. Resetting both indexes here leaves nothing chosen at start.
            cmbPays.SelectedIndex = -1;

            cmbProvince.SelectedIndex = -1;

            // Code that sets Text also raises TextChanged. For that reason, code that loads a
            // record afterwards disables Save again itself.
            txtNumeroGroupe.TextChanged += TextChangedEvent;
            txtNumeroTaxe.TextChanged += TextChangedEvent;
            txtDescriptionTaxe.TextChanged += TextChangedEvent;
            txtAbbreviation.TextChanged += TextChangedEvent;
            txtCompteTaxePaye.TextChanged += TextChangedEvent;
            txtCompteTaxePercue.TextChanged += TextChangedEvent;
            txtNumeroTaxeEntreprise.TextChanged += TextChangedEvent;
            txtTaux.TextChanged += TextChangedEvent;
            txtAbreviationGroupe.TextChanged += TextChangedEvent;
            txtDescriptionGroupe.TextChanged += TextChangedEvent;
            txtNumeroDossier.TextChanged += TextChangedEvent;

            // The grids are filled last, once the lists exist, because their row counts come from
            // those lists.
            RemplirTblTaxes();
            RemplirTblGroupes();
        }

        /// <summary>
        /// Shared TextChanged handler. Resetting the back color removes any mark left by a failed
        /// save or account lookup, and any edit makes Save available.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.Window;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Rebuilds dgvTaxes as a row count equal to lstTaxesJson.Count and rebinds both tax combos
        /// of the groups tab to the current list. It is called after loading and after a new tax is
        /// added, when the count and order have changed.
        /// </summary>
        private void RemplirTblTaxes()
        {
            dgvTaxes.Rows.Clear();
            // Unbinding first leaves both combos empty when the list has no taxes.
            cmbTaxe1.DataSource = null;
            cmbTaxe2.DataSource = null;

            if (lstTaxesJson.Count > 0)
            {
                // In virtual mode, adding N blank rows is enough; the cell text comes from
                // dgvTaxes_CellValueNeeded.
                dgvTaxes.Rows.Add(lstTaxesJson.Count);

                cmbTaxe1.ValueMember = "idtaxe";
                cmbTaxe1.DisplayMember = "description";
                // Each combo gets its own list from GetRange. If both were bound to one shared
                // list, they would share a currency manager and move their selection together.
                // Both copies hold the same TaxesJson objects.
                cmbTaxe1.DataSource = lstTaxesJson.GetRange(0, lstTaxesJson.Count); ;

                cmbTaxe2.ValueMember = "idtaxe";
                cmbTaxe2.DisplayMember = "description";
                cmbTaxe2.DataSource = lstTaxesJson.GetRange(0, lstTaxesJson.Count); ;

                // Binding selects the first tax. Clearing both combos keeps a group's Taxe 1 and
                // Taxe 2 unset until the user picks.
                cmbTaxe1.SelectedIndex = -1;
                cmbTaxe2.SelectedIndex = -1;
            }

            dgvTaxes.ClearSelection();
        }

        /// <summary>
        /// Same row-count rebuild for the groups grid; the values come from
        /// dgvGroupesTaxe_CellValueNeeded.
        /// </summary>
        private void RemplirTblGroupes()
        {
            dgvGroupesTaxe.Rows.Clear();
            if (lstGroupesTaxes.Count > 0)
                dgvGroupesTaxe.Rows.Add(lstGroupesTaxes.Count);

            dgvGroupesTaxe.ClearSelection();
        }

        /// <summary>
        /// Clears the input fields and selections of both tabs. ResetText raises TextChanged, which
        /// enables Save, so Save is disabled only after all the resets.
        /// </summary>
        private void ViderEcran()
        {
            if (customTabCtrl1.SelectedTab == tabTaxes)
            {
                txtNumeroTaxe.ResetText();
                txtNumeroGroupe.ResetText();
            }
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
            {
                txtNumeroGroupe.ResetText();
                txtNumeroTaxe.ResetText();
            }

            txtNumeroDossier.ResetText();
            txtDescriptionTaxe.ResetText();
            txtAbbreviation.ResetText();
            txtCompteTaxePaye.ResetText();
            // The description labels next to the account boxes are cleared along with the boxes,
            // so no old account name stays shown.
            lblCompteTaxePaye.ResetText();
            txtCompteTaxePercue.ResetText();
            lblCompteTaxePercue.ResetText();
            txtNumeroTaxeEntreprise.ResetText();
            txtTaux.ResetText();

            txtAbreviationGroupe.ResetText();
            txtDescriptionGroupe.ResetText();
            cmbProvince.SelectedIndex = -1;
            cmbPays.SelectedIndex = -1;

            qitmEnregistrer.Enabled = false;

            // Clearing Modified keeps the next Validating of the number boxes from loading or
            // clearing again.
            txtNumeroTaxe.Modified = false;
            txtNumeroGroupe.Modified = false;

            dgvTaxes.ClearSelection();
            dgvGroupesTaxe.ClearSelection();

            cmbTaxe1.SelectedIndex = -1;
            cmbTaxe2.SelectedIndex = -1;

            // After the resets the number box is empty, so focus returns to the number field of
            // the visible tab.
            if (customTabCtrl1.SelectedTab == tabTaxes && string.IsNullOrWhiteSpace(txtNumeroTaxe.Text))
                txtNumeroTaxe.Focus();
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe && string.IsNullOrWhiteSpace(txtNumeroGroupe.Text))
                txtNumeroGroupe.Focus();
        }

        /// <summary>
        /// The next tax id is one above the highest existing idtaxe: ids 3 and 7 give 8, and an
        /// empty or null list gives 1. If the tax with the highest id is deleted, its id is handed
        /// out again.
        /// </summary>
        private int GetNextID_Taxe()
        {
            int max = 0;
            if (lstTaxesJson != null && lstTaxesJson.Count > 0)
                max = lstTaxesJson.Max(c => c.idtaxe);

            max++;

            return max;
        }

        /// <summary>
        /// Same rule for groups, taken over idtaxe_groupe.
        /// </summary>
        private int GetNextID_Groupe()
        {
            int max = 0;
            if (lstGroupesTaxes != null && lstGroupesTaxes.Count > 0)
                max = lstGroupesTaxes.Max(c => c.idtaxe_groupe);

            max++;

            return max;
        }

        /// <summary>
        /// Returns the current list object. Saving a new group replaces the field with a newly
        /// sorted list, so a reference taken earlier does not see later additions.
        /// </summary>
        public List<GroupesTaxesJson> GetLstGroupesTaxes()
        {
            return lstGroupesTaxes;
        }

        /// <summary>
        /// Same for taxes: adding a tax replaces lstTaxesJson with a new sorted list.
        /// </summary>
        public List<TaxesJson> GetLstTaxes()
        {
            return lstTaxesJson;
        }

        /// <summary>
        /// Checks the finished setup in this order: at least one tax, at least one group, then a
        /// sales account id and a purchase account id above zero on every tax. It shows the first
        /// failing message and returns false. It returns true only when all checks pass. Titles and
        /// messages follow lang.
        /// </summary>
        public bool Validation()
        {
            string titre = "Taxes & Groupes de taxes";
            if (lang != "fr")
                titre = "Taxes & Tax Groups";

            if (lstTaxesJson == null || !(lstTaxesJson.Count > 0))
            {
                string msg = "Vous devez avoir au moins une taxe";
                if (lang != "fr")
                    msg = "You must have at least one tax";

                MessageBox.Show(msg, titre);
                return false;
            }

            if (lstGroupesTaxes == null || !(lstGroupesTaxes.Count > 0))
            {
                string msg = "Vous devez avoir au moins un groupe de taxe";
                if (lang != "fr")
                    msg = "You must have at least one tax group";

                MessageBox.Show(msg, titre);
                return false;
            }

            // An account id of zero or less counts as missing. dgvTaxes_CellValueNeeded shows a
            // zero id in red as still to be filled.
            if (lstTaxesJson.Count(t => t.idcompte_percue <= 0) > 0)
            {
                string msg = "Toutes vos taxes doivent avoir un compte de grand livre associé aux ventes";
                if (lang != "fr")
                    msg = "All your taxes must have a sale ledger account";

                MessageBox.Show(msg, titre);
                return false;
            }

            if (lstTaxesJson.Count(t => t.idcompte_paye <= 0) > 0)
            {
                string msg = "Toutes vos taxes doivent avoir un compte de grand livre associé aux achats";
                if (lang != "fr")
                    msg = "All your taxes must have a purchase ledger account";

                MessageBox.Show(msg, titre);
                return false;
            }

            return true;
        }

        #endregion Methodes

        #region Evenements

        /// <summary>
        /// Loads the provinces of the selected country into cmbProvince. An index of -1 returns
        /// early and leaves the previous province list bound; this covers no country chosen,
        /// including the reset in ViderEcran.
        /// </summary>
        private void cmbPays_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPays.SelectedIndex <= -1)
                return;

            // SelectedValue is an idpays because ValueMember was set in Chargement.
            var lstProvincesPays = lstProvincesJson.FindAll(p => p.idpays == Convert.ToInt32(cmbPays.SelectedValue));
            cmbProvince.DisplayMember = (lang == "fr" ? "nom_fr" : "nom_an");
            cmbProvince.ValueMember = "idprovince";
            // Setting DataSource rebinds the list. For that reason, txtNumeroGroupe_Validating
            // sets the saved province only after changing the country.
            cmbProvince.DataSource = lstProvincesPays;

            AutoCompleteStringCollection customSource = new AutoCompleteStringCollection();
            customSource.AddRange((lang == "fr" ? lstProvincesPays.Select(p => p.nom_fr).ToArray() : lstProvincesPays.Select(p => p.nom_an).ToArray()));
            cmbProvince.AutoCompleteCustomSource = customSource;
        }

        /// <summary>
        /// Fills each dgvTaxes cell from lstTaxesJson at the row index. Requests past the end of
        /// the list are ignored. The account columns show the ledger account's description and
        /// number. They show a red "*** À remplir" or "*** To fill" when the id is zero, the ledger
        /// is missing, or the id is not found.
        /// </summary>
        private void dgvTaxes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstTaxesJson.Count))
                return;

            // The ledger list lives on the parent form. This form must be an MDI child of
            // menuNouvelleCompagnie, or the cast or the member access throws.
            var lstGrandLivre = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
            var taxeJson = lstTaxesJson[e.RowIndex];

            switch (dgvTaxes.Columns[e.ColumnIndex].Name)
            {
                case "ColNumeroTaxe":
                    {
                        e.Value = taxeJson.numero;
                        break;
                    }

                case "ColAbreviationTaxe":
                    {
                        e.Value = taxeJson.abbreviation;
                        break;
                    }

                case "ColDescriptionTaxe":
                    {
                        e.Value = taxeJson.description;
                        break;
                    }

                case "ColPercue":
                    {
                        if ((taxeJson.idcompte_percue != 0) && (lstGrandLivre != null))
                        {
                            var grandLivreJson = lstGrandLivre.Find(c => c.idcomptes_gl == taxeJson.idcompte_percue);
                            if (grandLivreJson != null)
                            {
                                // For an account with description Sales tax and number 2310, the
                                // cell reads "Sales tax (# 2310)".
                                e.Value = $"{grandLivreJson.description} (# {grandLivreJson.numero})";
                                // The fore color is set on both paths because a cell's style
                                // stays: a cell once marked red must be set back when the account
                                // is later found.
                                dgvTaxes.Rows[e.RowIndex].Cells["ColPercue"].Style.ForeColor = System.Drawing.SystemColors.ControlText;
                            }
                            else
                            {
                                e.Value = $"*** {(lang == "fr" ? "À remplir" : "To fill")}";
                                dgvTaxes.Rows[e.RowIndex].Cells["ColPercue"].Style.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                        else
                        {
                            e.Value = $"*** {(lang == "fr" ? "À remplir" : "To fill")}";
                            dgvTaxes.Rows[e.RowIndex].Cells["ColPercue"].Style.ForeColor = System.Drawing.Color.Red;
                        }

                        break;
                    }

                case "ColPaye":
                    {
                        if ((taxeJson.idcompte_paye != 0) && (lstGrandLivre != null))
                        {
                            var grandLivreJson = lstGrandLivre.Find(c => c.idcomptes_gl == taxeJson.idcompte_paye);
                            if (grandLivreJson != null)
                            {
                                e.Value = $"{grandLivreJson.description} (# {grandLivreJson.numero})";
                                dgvTaxes.Rows[e.RowIndex].Cells["ColPaye"].Style.ForeColor = System.Drawing.SystemColors.ControlText;
                            }
                            else
                            {
                                e.Value = $"*** {(lang == "fr" ? "À remplir" : "To fill")}";
                                dgvTaxes.Rows[e.RowIndex].Cells["ColPaye"].Style.ForeColor = System.Drawing.Color.Red;
                            }
                        }
                        else
                        {
                            e.Value = $"*** {(lang == "fr" ? "À remplir" : "To fill")}";
                            dgvTaxes.Rows[e.RowIndex].Cells["ColPaye"].Style.ForeColor = System.Drawing.Color.Red;
                        }

                        break;
                    }

                case "ColTaux":
                    {
                        // taux is stored as a fraction, so 0.05 shows through P5 as 5.00000 %.
                        // Spacing and symbol placement follow the current culture.
                        e.Value = taxeJson.taux.ToString("P5");
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles clicks on the action columns and account columns of dgvTaxes. These delete a
        /// tax, pick its sales or purchase account, or load it into the edit fields. Clicks on
        /// other columns do nothing.
        /// </summary>
        private void dgvTaxes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstTaxesJson.Count))
                return;

            var lstGrandLivre = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
            frmRechercheComptesGL frmRechercheComptesGL;
            string msg;

            switch (dgvTaxes.Columns[e.ColumnIndex].Name)
            {
                case "ColSupprimer":
                    {
                        // A tax used as idtaxe1 or idtaxe2 by any group cannot be deleted. This
                        // keeps groups from pointing to a deleted tax.
                        if (lstGroupesTaxes.Count(g => g.idtaxe1 == lstTaxesJson[e.RowIndex].idtaxe || g.idtaxe2 == lstTaxesJson[e.RowIndex].idtaxe) > 0)
                        {
                            msg = "You can not delete this tax because it is used in at least one tax group";
                            if (lang == "fr")
                                msg = "Vous ne pouvez pas supprimer cette taxe car elle est utilisé dans au moins un groupe de taxe";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        msg = "Do you want to delete this tax?";
                        if (lang == "fr")
                            msg = "Désirez-vous supprimer cette taxe?";

                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        // The item is removed from the list and the grid's last row is dropped. In
                        // virtual mode rows hold no data, so lowering the count by one and
                        // refreshing redraws every remaining row from its new list index.
                        lstTaxesJson.RemoveAt(e.RowIndex);
                        dgvTaxes.Rows.RemoveAt(dgvTaxes.RowCount - 1);
                        dgvTaxes.Refresh();

                        break;
                    }

                case "ColPercue":
                    {
                        if (lstGrandLivre == null || lstGrandLivre.Count <= 0)
                        {
                            msg = "You need to create your chart of accounts in the general ledger before moving on to this step";
                            if (lang == "fr")
                                msg = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        // The picker dialog returns its choice in CompteSelectionne. Null means
                        // nothing was picked, and the tax stays unchanged.
                        frmRechercheComptesGL = new frmRechercheComptesGL(lstGrandLivre);
                        frmRechercheComptesGL.ShowDialog();
                        if (frmRechercheComptesGL.CompteSelectionne == null)
                            return;

                        // The chosen account id is written straight into the list item, without
                        // Save; the refresh redraws the cell from it.
                        lstTaxesJson[e.RowIndex].idcompte_percue = frmRechercheComptesGL.CompteSelectionne.idcomptes_gl;
                        dgvTaxes.Refresh();
                        break;
                    }

                case "ColPaye":
                    {
                        if (lstGrandLivre == null || lstGrandLivre.Count <= 0)
                        {
                            msg = "You need to create your chart of accounts in the general ledger before moving on to this step";
                            if (lang == "fr")
                                msg = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";

                            MessageBox.Show(msg, "Attention");
                            return;
                        }

                        frmRechercheComptesGL = new frmRechercheComptesGL(lstGrandLivre);
                        frmRechercheComptesGL.ShowDialog();
                        if (frmRechercheComptesGL.CompteSelectionne == null)
                            return;

                        lstTaxesJson[e.RowIndex].idcompte_paye = frmRechercheComptesGL.CompteSelectionne.idcomptes_gl;
                        dgvTaxes.Refresh();
                        break;
                    }

                case "ColModifier":
                    {
                        // Edit reuses the number lookup: marking the box modified makes
                        // txtNumeroTaxe_Validating load the record. Passing nulls works because
                        // that handler reads neither parameter.
                        txtNumeroTaxe.Text = lstTaxesJson[e.RowIndex].numero;
                        txtNumeroTaxe.Modified = true;
                        txtNumeroTaxe_Validating(null, null);
                        break;
                    }
            }
        }

        /// <summary>
        /// Save. On the Taxes tab it creates or updates a tax by its number; on the groups tab it
        /// does the same for a group. Checks run as an else-if chain, so only the first failing
        /// field is colored and nothing is saved; the color clears when that field's text changes.
        /// A successful save clears the screen and returns focus to the number box.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (customTabCtrl1.SelectedTab == tabTaxes)
            {
                var lstGrandLivre = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
                // Taxes need ledger accounts, so saving on this tab is refused until the chart of
                // accounts has at least one entry.
                if (lstGrandLivre == null || !(lstGrandLivre.Count > 0))
                {
                    string msg = "You need to create your chart of accounts in the general ledger before moving on to this step";
                    if (lang == "fr")
                        msg = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";

                    MessageBox.Show(msg, "Attention");
                    return;
                }

                frmGrandLivre.GrandLivreJson compteTaxePercue = null;
                frmGrandLivre.GrandLivreJson compteTaxePaye = null;

                // Required fields, in this order: number, description, abbreviation, then a rate
                // above zero as read by Methodes.champDecimal.
                if (string.IsNullOrWhiteSpace(txtNumeroTaxe.Text))
                    txtNumeroTaxe.BackColor = Util.GetCouleurTextbox;
                else if (string.IsNullOrWhiteSpace(txtDescriptionTaxe.Text))
                    txtDescriptionTaxe.BackColor = Util.GetCouleurTextbox;
                else if (string.IsNullOrWhiteSpace(txtAbbreviation.Text))
                    txtAbbreviation.BackColor = Util.GetCouleurTextbox;
                else if (Methodes.champDecimal(txtTaux.Text) <= 0)
                    txtTaux.BackColor = Util.GetCouleurTextbox;
                else
                {
                    // Account boxes hold ledger numbers, matched without case after trimming, like
                    // the tax number below. The purchase account is looked up only when the sales
                    // account exists.
                    compteTaxePercue = lstGrandLivre.Find(c => c.numero.ToUpper() == txtCompteTaxePercue.Text.Trim().ToUpper());
                    if (compteTaxePercue == null)
                        txtCompteTaxePercue.BackColor = Util.GetCouleurTextbox;
                    else
                    {
                        compteTaxePaye = lstGrandLivre.Find(c => c.numero.ToUpper() == txtCompteTaxePaye.Text.Trim().ToUpper());
                        if (compteTaxePaye == null)
                            txtCompteTaxePaye.BackColor = Util.GetCouleurTextbox;
                        else
                        {
                            // An existing tax with the same number, compared without case, is
                            // updated in place. Otherwise a new one gets the next id and the
                            // trimmed number.
                            var taxeJSON = lstTaxesJson.Find(t => t.numero.ToUpper() == txtNumeroTaxe.Text.Trim().ToUpper());

                            if (taxeJSON == null)
                            {
                                taxeJSON = new TaxesJson();
                                taxeJSON.idtaxe = GetNextID_Taxe();
                                taxeJSON.numero = txtNumeroTaxe.Text.Trim();
                            }

                            taxeJSON.abbreviation = txtAbbreviation.Text.Trim();
                            taxeJSON.description = txtDescriptionTaxe.Text.Trim();
                            // The value read from the box is divided by 100 to store a fraction,
                            // so 5 becomes 0.05.
                            taxeJSON.taux = Methodes.champDecimal(txtTaux.Text) / 100;
                            taxeJSON.numero_taxe_entreprise = txtNumeroTaxeEntreprise.Text.Trim();
                            taxeJSON.idcompte_paye = compteTaxePaye.idcomptes_gl;
                            taxeJSON.idcompte_percue = compteTaxePercue.idcomptes_gl;
                            taxeJSON.numero_dossier = txtNumeroDossier.Text.Trim();

                            // A second lookup tells a new tax from an existing one. A new tax is
                            // not in the list yet: it is added, the list is re-sorted into a new
                            // list object, and the grid rows and tax combos are rebuilt because
                            // the count changed. An existing tax was already changed through its
                            // reference, so a refresh is enough.
                            if (lstTaxesJson.Find(t => t.numero.ToUpper() == txtNumeroTaxe.Text.Trim().ToUpper()) == null)
                            {
                                lstTaxesJson.Add(taxeJSON);
                                lstTaxesJson = lstTaxesJson.OrderBy(t => t.abbreviation).ToList();
                                RemplirTblTaxes();
                            }
                            else
                                dgvTaxes.Refresh();

                            ViderEcran();

                            txtNumeroTaxe.Focus();
                        }
                    }
                }
            }
            else if (customTabCtrl1.SelectedTab == tabGroupeTaxe)
            {
                // Group checks, in this order: number, abbreviation, description, a chosen
                // country, then Taxe 1. Province and Taxe 2 are optional.
                if (string.IsNullOrWhiteSpace(txtNumeroGroupe.Text))
                    txtNumeroGroupe.BackColor = Util.GetCouleurTextbox;
                else if (string.IsNullOrWhiteSpace(txtAbreviationGroupe.Text))
                    txtAbreviationGroupe.BackColor = Util.GetCouleurTextbox;
                else if (string.IsNullOrWhiteSpace(txtDescriptionGroupe.Text))
                    txtDescriptionGroupe.BackColor = Util.GetCouleurTextbox;
                else if (cmbPays.SelectedIndex <= -1 || cmbPays.SelectedValue == null)
                {
                    cmbPays.BackColor = Util.GetCouleurTextbox;
                    cmbPays.Focus();
                    // Opening the drop-down points the user to the missing field.
                    cmbPays.DroppedDown = true;
                }
                else if (cmbTaxe1.SelectedValue == null)
                {
                    string msg = "Vous devez sélectionner une taxe vis à vis du champ « Taxe 1 »";
                    if (lang != "fr")
                        msg = "You must select a tax in the \"Tax 1\" field";

                    MessageBox.Show(msg, "Attention");
                    cmbTaxe1.Focus();
                    cmbTaxe1.DroppedDown = true;
                }
                else
                {
                    // Optional fields left empty are stored as 0, meaning no province or no second
                    // tax.
                    int idProvince = 0;
                    if (cmbProvince.SelectedValue != null)
                        idProvince = Convert.ToInt32(cmbProvince.SelectedValue);

                    int idTaxe2 = 0;
                    if (cmbTaxe2.SelectedValue != null)
                        idTaxe2 = Convert.ToInt32(cmbTaxe2.SelectedValue);

                    // Same create-or-update rule by number as for taxes, with ids from
                    // GetNextID_Groupe.
                    var groupeJSON = lstGroupesTaxes.Find(g => g.numero.ToUpper() == txtNumeroGroupe.Text.Trim().ToUpper());
                    if (groupeJSON == null)
                    {
                        groupeJSON = new GroupesTaxesJson();
                        groupeJSON.idtaxe_groupe = GetNextID_Groupe();
                        groupeJSON.numero = txtNumeroGroupe.Text.Trim();
                    }

                    groupeJSON.abreviation = txtAbreviationGroupe.Text.Trim();
                    groupeJSON.description = txtDescriptionGroupe.Text.Trim();
                    groupeJSON.idpays = Convert.ToInt32(cmbPays.SelectedValue);
                    groupeJSON.idprovince = idProvince;
                    groupeJSON.idtaxe1 = Convert.ToInt32(cmbTaxe1.SelectedValue);
                    groupeJSON.idtaxe2 = idTaxe2;

                    // A new group is added and re-sorted by abreviation, and the rows are rebuilt.
                    // An existing group needs only a redraw.
                    if (lstGroupesTaxes.Find(t => t.numero.ToUpper() == txtNumeroGroupe.Text.Trim().ToUpper()) == null)
                    {
                        lstGroupesTaxes.Add(groupeJSON);
                        lstGroupesTaxes = lstGroupesTaxes.OrderBy(t => t.abreviation).ToList();
                        RemplirTblGroupes();
                    }
                    else
                        dgvGroupesTaxe.Refresh();

                    ViderEcran();

                    txtNumeroGroupe.Focus();
                }
            }
        }

        private void qitmReinitialiser_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Clears the fields of both tabs, not only the visible one.
            ViderEcran();
        }

        /// <summary>
        /// Reformats the rate box as a percentage when it loses focus after a user edit. A negative
        /// entry becomes 0. The entry is divided by 100 and shown with P5, so typing 7.5 shows
        /// 7.50000 %, formatted by culture. Clearing Modified keeps a second pass from dividing
        /// again.
        /// </summary>
        private void txtTaux_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtTaux.Modified)
                return;

            decimal taux = Methodes.champDecimal(txtTaux.Text);
            if (taux < 0)
                taux = 0;

            taux = taux / 100;
            txtTaux.Text = taux.ToString("P5");

            txtTaux.Modified = false;
        }

        /// <summary>
        /// Shows the ledger description of the typed sales account. The empty-ledger check runs
        /// before the Modified check, so the message appears on each validation while no accounts
        /// exist. An unknown number colors the box, puts focus back on it with the text selected
        /// and clears the label. An empty box just clears the label.
        /// </summary>
        private void txtCompteTaxePercue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var lstGrandLivre = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
            if (lstGrandLivre == null || !(lstGrandLivre.Count > 0))
            {
                string msg = "You need to create your chart of accounts in the general ledger before moving on to this step";
                if (lang == "fr")
                    msg = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";

                MessageBox.Show(msg, "Attention");
                return;
            }

            if (!txtCompteTaxePercue.Modified)
                return;

            // Modified is cleared before the lookup, so when focus returns to a bad number the
            // lookup does not run again until the user types.
            txtCompteTaxePercue.Modified = false;

            if (string.IsNullOrWhiteSpace(txtCompteTaxePercue.Text))
                lblCompteTaxePercue.ResetText();
            else
            {
                var grandLivreJson = lstGrandLivre.Find(c => c.numero.ToUpper() == txtCompteTaxePercue.Text.Trim().ToUpper());
                if (grandLivreJson != null)
                    lblCompteTaxePercue.Text = grandLivreJson.description;
                else
                {
                    txtCompteTaxePercue.BackColor = Util.GetCouleurTextbox;
                    txtCompteTaxePercue.Focus();
                    txtCompteTaxePercue.SelectAll();
                    lblCompteTaxePercue.ResetText();
                }
            }
        }

        /// <summary>
        /// Opens the account picker, puts the chosen account number in the box, then validates it
        /// as if typed so the label shows its description.
        /// </summary>
        private void btnRechercherCompteTaxePercue_Click(object sender, EventArgs e)
        {
            var lstGrandLivre = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
            if (lstGrandLivre == null || !(lstGrandLivre.Count > 0))
            {
                string msg = "You need to create your chart of accounts in the general ledger before moving on to this step";
                if (lang == "fr")
                    msg = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";

                MessageBox.Show(msg, "Attention");
                return;
            }

            var frmRechercheComptesGL = new frmRechercheComptesGL(lstGrandLivre);
            frmRechercheComptesGL.ShowDialog();
            if (frmRechercheComptesGL.CompteSelectionne == null)
                return;

            txtCompteTaxePercue.Text = frmRechercheComptesGL.CompteSelectionne.numero;
            txtCompteTaxePercue.Modified = true;
            txtCompteTaxePercue_Validating(null, null);
        }

        /// <summary>
        /// Same as the sales account handler, for the purchase account box and its label.
        /// </summary>
        private void txtCompteTaxePaye_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var lstGrandLivre = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
            if (lstGrandLivre == null || !(lstGrandLivre.Count > 0))
            {
                string msg = "You need to create your chart of accounts in the general ledger before moving on to this step";
                if (lang == "fr")
                    msg = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";

                MessageBox.Show(msg, "Attention");
                return;
            }

            if (!txtCompteTaxePaye.Modified)
                return;

            txtCompteTaxePaye.Modified = false;

            if (string.IsNullOrWhiteSpace(txtCompteTaxePaye.Text))
                lblCompteTaxePaye.ResetText();
            else
            {
                var grandLivreJson = lstGrandLivre.Find(c => c.numero.ToUpper() == txtCompteTaxePaye.Text.Trim().ToUpper());
                if (grandLivreJson != null)
                    lblCompteTaxePaye.Text = grandLivreJson.description;
                else
                {
                    txtCompteTaxePaye.BackColor = Util.GetCouleurTextbox;
                    txtCompteTaxePaye.Focus();
                    txtCompteTaxePaye.SelectAll();
                    lblCompteTaxePaye.ResetText();
                }
            }
        }

        /// <summary>
        /// Account picker for the purchase account, which feeds txtCompteTaxePaye_Validating the
        /// same way.
        /// </summary>
        private void btnRechercherCompteTaxePaye_Click(object sender, EventArgs e)
        {
            var lstGrandLivre = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;
            if (lstGrandLivre == null || !(lstGrandLivre.Count > 0))
            {
                string msg = "You need to create your chart of accounts in the general ledger before moving on to this step";
                if (lang == "fr")
                    msg = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";

                MessageBox.Show(msg, "Attention");
                return;
            }

            var frmRechercheComptesGL = new frmRechercheComptesGL(lstGrandLivre);
            frmRechercheComptesGL.ShowDialog();
            if (frmRechercheComptesGL.CompteSelectionne == null)
                return;

            txtCompteTaxePaye.Text = frmRechercheComptesGL.CompteSelectionne.numero;
            txtCompteTaxePaye.Modified = true;
            txtCompteTaxePaye_Validating(null, null);
        }

        /// <summary>
        /// Loads a tax when the number box loses focus after an edit, or when ColModifier is
        /// clicked. Empty text clears the screen. A number found without regard to case fills every
        /// field, taking account numbers and labels from the ledger by id. An unknown number leaves
        /// the other fields as they are, ready for a new tax.
        /// </summary>
        private void txtNumeroTaxe_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtNumeroTaxe.Modified)
                return;

            txtNumeroTaxe.Modified = false;

            if (string.IsNullOrWhiteSpace(txtNumeroTaxe.Text))
                ViderEcran();
            else
            {
                var taxe = lstTaxesJson.Find(t => t.numero.ToUpper() == txtNumeroTaxe.Text.Trim().ToUpper());
                if (taxe != null)
                {
                    var lstGrandLivre = ((menuNouvelleCompagnie)MdiParent).frmGrandLivre.grandlivre;

                    txtNumeroTaxe.Text = taxe.numero;
                    txtDescriptionTaxe.Text = taxe.description;
                    txtAbbreviation.Text = taxe.abbreviation;
                    txtNumeroTaxeEntreprise.Text = taxe.numero_taxe_entreprise;
                    txtNumeroDossier.Text = taxe.numero_dossier;
                    // The rate returns to the percentage form used by txtTaux_Validating: 0.05
                    // shows as 5.00000 %.
                    txtTaux.Text = taxe.taux.ToString("P5");

                    // Account boxes are filled only when the ledger holds the ids; otherwise they
                    // keep their current text.
                    if (lstGrandLivre != null)
                    {
                        var compteTaxePaye = lstGrandLivre.Find(t => t.idcomptes_gl == taxe.idcompte_paye);
                        if (compteTaxePaye != null)
                        {
                            txtCompteTaxePaye.Text = compteTaxePaye.numero;
                            lblCompteTaxePaye.Text = compteTaxePaye.description;
                        }

                        var compteTaxePercue = lstGrandLivre.Find(t => t.idcomptes_gl == taxe.idcompte_percue);
                        if (compteTaxePercue != null)
                        {
                            txtCompteTaxePercue.Text = compteTaxePercue.numero;
                            lblCompteTaxePercue.Text = compteTaxePercue.description;
                        }
                    }

                    // The Text assignments above fired TextChangedEvent and enabled Save.
                    // Disabling it shows the loaded record as unchanged.
                    qitmEnregistrer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Fills groups grid cells from lstGroupesTaxes by row index. The image columns are not
        /// handled and keep their designer images.
        /// </summary>
        private void dgvGroupesTaxe_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstGroupesTaxes.Count))
                return;

            GroupesTaxesJson groupe = lstGroupesTaxes[e.RowIndex];

            switch (dgvGroupesTaxe.Columns[e.ColumnIndex].Name)
            {
                case "ColNumeroGroupe":
                    {
                        e.Value = groupe.numero;
                        break;
                    }

                case "ColAbreviationGroupe":
                    {
                        e.Value = groupe.abreviation;
                        break;
                    }

                case "ColDescriptionGroupe":
                    {
                        e.Value = groupe.description;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles delete and edit from the groups grid. Deleting a group runs no reference check,
        /// unlike deleting a tax.
        /// </summary>
        private void dgvGroupesTaxe_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstGroupesTaxes.Count))
                return;

            switch (dgvGroupesTaxe.Columns[e.ColumnIndex].Name)
            {
                case "ColSupprimerGroupe":
                    {
                        string msg = "Do you want to delete this tax group?";
                        if (lang == "fr")
                            msg = "Désirez-vous supprimer ce groupe de taxe?";

                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        // Same virtual-mode removal as for taxes: the list item is removed, the
                        // last row is dropped, and the rows are redrawn from their new indexes.
                        lstGroupesTaxes.RemoveAt(e.RowIndex);
                        dgvGroupesTaxe.Rows.RemoveAt(dgvGroupesTaxe.RowCount - 1);
                        dgvGroupesTaxe.Refresh();

                        break;
                    }

                case "ColModifierGroupe":
                    {
                        // Edit loads the group through txtNumeroGroupe_Validating by setting the
                        // text and Modified.
                        txtNumeroGroupe.Text = lstGroupesTaxes[e.RowIndex].numero;
                        txtNumeroGroupe.Modified = true;
                        txtNumeroGroupe_Validating(null, null);
                        break;
                    }
            }
        }

        /// <summary>
        /// Loads a group by number after an edit. The country is set first because its
        /// SelectedIndexChanged rebinds cmbProvince, and a province set before that would be lost.
        /// Province and Taxe 2 are cleared, then set only when the stored value is above zero.
        /// </summary>
        private void txtNumeroGroupe_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtNumeroGroupe.Modified)
                return;

            txtNumeroGroupe.Modified = false;

            if (string.IsNullOrWhiteSpace(txtNumeroGroupe.Text))
                ViderEcran();
            else
            {
                var groupe = lstGroupesTaxes.Find(g => g.numero.ToUpper() == txtNumeroGroupe.Text.Trim().ToUpper());
                if (groupe != null)
                {
                    txtNumeroGroupe.Text = groupe.numero;
                    txtAbreviationGroupe.Text = groupe.abreviation;
                    txtDescriptionGroupe.Text = groupe.description;
                    cmbPays.SelectedValue = groupe.idpays;

                    // SelectedValue is matched against idtaxe, the ValueMember set in
                    // RemplirTblTaxes.
                    cmbTaxe1.SelectedValue = groupe.idtaxe1;

                    cmbProvince.SelectedIndex = -1;
                    if (groupe.idprovince > 0)
                        cmbProvince.SelectedValue = groupe.idprovince;

                    cmbTaxe2.SelectedIndex = -1;
                    if (groupe.idtaxe2 > 0)
                        cmbTaxe2.SelectedValue = groupe.idtaxe2;

                    // Disabled after loading, as in txtNumeroTaxe_Validating, because the
                    // assignments enabled it.
                    qitmEnregistrer.Enabled = false;
                }
            }
        }

        #endregion Evenements

        #region JSON

        /// <summary>
        /// Tax record read from taxes.json; Json.NET fills the properties by name. taux is a
        /// fraction, 0.05 for 5 %. The two account ids refer to idcomptes_gl in the ledger, and 0
        /// means none chosen.
        /// </summary>
        public class TaxesJson
        {
            public int idtaxe { get; set; }
            public string numero { get; set; }
            public string description { get; set; }
            public string abbreviation { get; set; }
            public decimal taux { get; set; }
            public int idcompte_percue { get; set; }
            public int idcompte_paye { get; set; }
            public string numero_taxe_entreprise { get; set; }
            public string numero_dossier { get; set; }
        }

        /// <summary>
        /// Tax group read from groupes_taxes.json. idtaxe1 and idtaxe2 hold idtaxe values of
        /// TaxesJson, and idpays refers to the country list. idtaxe2 and idprovince are 0 when
        /// unused.
        /// </summary>
        public class GroupesTaxesJson
        {
            public int idtaxe_groupe { get; set; }
            public string numero { get; set; }
            public string description { get; set; }
            public string abreviation { get; set; }
            public int idpays { get; set; }
            public int idprovince { get; set; }
            public int idtaxe1 { get; set; }
            public int idtaxe2 { get; set; }
        }

        #endregion JSON
    }
}
