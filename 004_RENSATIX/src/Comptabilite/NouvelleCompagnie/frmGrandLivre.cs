/*
 * Edits an in-memory chart of ledger accounts for a new company. The constructor loads three JSON
 * files from the Scripts folder: a model chart, the financial institutions and their processing
 * centres. The grid runs in virtual mode, so it holds only a row count and reads each cell from
 * the `grandlivre` list by index. Typing or picking an account number loads that account into the
 * fields, and Save either updates the matching account in place or adds a new one, then re-sorts
 * and rebuilds the grid rows. Import replaces the whole list with a copy of the model chart.
 */
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    public partial class frmGrandLivre : QRibbonForm
    {
        /// <summary>
        /// The chart being edited, and the only store of the accounts; grid row i always shows
        /// element i. It stays null until the model is imported or the first account is saved.
        /// </summary>
        public List<GrandLivreJson> grandlivre;
        /// <summary>
        /// Model chart loaded once at startup and sorted by number; import hands out a deep copy,
        /// so editing the chart never changes this list.
        /// </summary>
        List<GrandLivreJson> lstModele;
        /// <summary>
        /// Source list for the institution combo; its `idinstitution_financiere` is the combo's
        /// value.
        /// </summary>
        List<InstitutionsFinanciereJson> lstInstitutionsFinanciereJson;
        /// <summary>
        /// All processing centres; the centre combo is bound to the subset whose
        /// `idinstitution_financiere` matches the selected institution.
        /// </summary>
        List<CentralesTraitementJson> lstCentralesTraitementJson;
        /// <summary>
        /// Two-letter code of the installed UI culture, set once in Chargement. "fr" gives French
        /// messages and any other code gives English.
        /// </summary>
        string lang;

        #region Classes JSON

        /// <summary>
        /// Properties are bound by name from the model JSON file and hold one ledger account as
        /// this form edits it.
        /// </summary>
        [Serializable]
        public class GrandLivreJson
        {
            /// <summary>
            /// For accounts created here it comes from GetNextID, one more than the highest id in
            /// the chart.
            /// </summary>
            public int idcomptes_gl { get; set; }
            public string numero { get; set; }
            public string description { get; set; }
            /// <summary>
            /// Integer value of a `CompteGL.Categorie`; the save path stores the category combo's
            /// value here.
            /// </summary>
            public int categorie { get; set; }
            public bool actif { get; set; }
            public int iddevise { get; set; }
            /// <summary>
            /// When false, saving blanks every direct-deposit field below, so they only carry data
            /// for bank accounts.
            /// </summary>
            public bool compte_bancaire { get; set; }
            /// <summary>
            /// Must be above zero for a bank account to be saved, and it is stored for every
            /// account.
            /// </summary>
            public int no_cheque { get; set; }
            public int no_depot { get; set; }
            public bool defaut_depot_direct { get; set; }
            public int idinstitution_financiere { get; set; }
            public int idcentrale_traitement { get; set; }
            public string numero_organisme_emetteur { get; set; }
            public string numero_succursale { get; set; }
            public string numero_compte { get; set; }
            public string url_traitement_en_ligne { get; set; }
            public string username { get; set; }
            public int numero_fichier_dd_fournisseur { get; set; }
        }

        /// <summary>
        /// Row of the institutions JSON, shown in the direct-deposit institution combo.
        /// </summary>
        public class InstitutionsFinanciereJson
        {
            public int idinstitution_financiere { get; set; }
            public string numero { get; set; }
            public string nom_fr { get; set; }
            public string nom_an { get; set; }

            /// <summary>
            /// Combo text built as number plus name, e.g. numero "12" and nom_fr "Banque A" gives
            /// "12 - Banque A" when the culture is French. The culture is read on each call, not
            /// taken from the form's `lang` field.
            /// </summary>
            public string ComboBoxDisplay
            {
                get
                {
                    string lang = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
                    return $"{numero} - {(lang == "fr" ? nom_fr : nom_an)}";
                }
            }
        }

        public class CentralesTraitementJson
        {
            /// <summary>
            /// Value member of the centre combo, so it is the id saved as `idcentrale_traitement`.
            /// </summary>
            public int idinstitution_financiere_centrale { get; set; }
            public int idinstitution_financiere { get; set; }
            public string numero { get; set; }
            public string ville_fr { get; set; }
            public string ville_an { get; set; }

            /// <summary>
            /// Same pattern as the institution display, using the city in place of the name.
            /// </summary>
            public string ComboBoxDisplay
            {
                get
                {
                    string lang = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
                    return $"{numero} - {(lang == "fr" ? ville_fr : ville_an)}";
                }
            }
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// InitializeComponent must run first, because Chargement binds and subscribes to the
        /// controls it creates.
        /// </summary>
        public frmGrandLivre()
        {
            InitializeComponent();
            Chargement();
        }

        /// <summary>
        /// Loads the reference data and binds the combos before wiring the change handlers, so the
        /// values set during loading are not treated as edits.
        /// </summary>
        private void Chargement()
        {
            // Registers every editable field with `EvenementControle` through ActiverEntree.
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(txtDescription,
                             txtNoCheque,
                             txtNoCompteDD,
                             txtNoOrganismeEmetteur,
                             txtNoSuccursaleDD,
                             txtNumero,
                             txtNumFichierDDFourn,
                             txtUrlDD,
                             txtUsernameDD,
                             cmbCategorie,
                             cmbCentreTraitementDD,
                             cmbInstitutionDD);

            lang = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
            // Always the French model file, whatever `lang` holds. If the file is missing,
            // StreamReader throws and the form is never built.
            string strPath = $"{AppDomain.CurrentDomain.BaseDirectory}\\Scripts\\grandlivre_fr.json";
            using (StreamReader file = new StreamReader(strPath))
            {
                string json = file.ReadToEnd();
                // Sorting uses plain string order, so "1000" comes before "200".
                lstModele = JsonConvert.DeserializeObject<List<GrandLivreJson>>(json).OrderBy(d => d.numero).ToList();
            }

            strPath = $"{AppDomain.CurrentDomain.BaseDirectory}\\Scripts\\institutions_financiere.json";
            using (StreamReader file = new StreamReader(strPath))
            {
                string json = file.ReadToEnd();
                lstInstitutionsFinanciereJson = JsonConvert.DeserializeObject<List<InstitutionsFinanciereJson>>(json).OrderBy(d => d.numero).ToList();
            }

            strPath = $"{AppDomain.CurrentDomain.BaseDirectory}\\Scripts\\centrales_de_traitement.json";
            using (StreamReader file = new StreamReader(strPath))
            {
                string json = file.ReadToEnd();
                lstCentralesTraitementJson = JsonConvert.DeserializeObject<List<CentralesTraitementJson>>(json).OrderBy(d => d.numero).ToList();
            }

            // The category list is built from every value of `CompteGL.Categorie`, with the int as
            // ID and the label from CategorieToString with the bank flag set to false.
            var dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            foreach (CompteGL.Categorie cat in Enum.GetValues(typeof(CompteGL.Categorie)))
            {
                dt.Rows.Add((int)cat, CompteGL.CategorieToString(cat, false));
            }

            cmbCategorie.DisplayMember = "Description";
            cmbCategorie.ValueMember = "ID";
            // DataSource is set after the member names so the first item is selected and bound by
            // ID; the change handler that enables Save is not attached yet.
            cmbCategorie.DataSource = dt;

            cmbInstitutionDD.ValueMember = "idinstitution_financiere";
            cmbInstitutionDD.DisplayMember = "ComboBoxDisplay";
            // Binding selects the first institution, so the designer-wired handler fills the
            // centre combo for it straight away.
            cmbInstitutionDD.DataSource = lstInstitutionsFinanciereJson;

            // Every edit clears the field's error highlight and enables Save.
            txtNumero.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            cmbCategorie.SelectedIndexChanged += TextChangedEvent;
            txtNoCheque.TextChanged += TextChangedEvent;
            txtNoOrganismeEmetteur.TextChanged += TextChangedEvent;
            txtNoSuccursaleDD.TextChanged += TextChangedEvent;
            txtNoCompteDD.TextChanged += TextChangedEvent;
            txtUrlDD.TextChanged += TextChangedEvent;
            txtUsernameDD.TextChanged += TextChangedEvent;
            chkDefautDepotDirect.CheckedChanged += TextChangedEvent;
            txtNumFichierDDFourn.TextChanged += TextChangedEvent;
            cmbCentreTraitementDD.SelectedIndexChanged += TextChangedEvent;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// The grid holds no data of its own. It is cleared and given one empty row per account,
        /// and CellValueNeeded fills them. Rows.Add(int) throws on a count below one, hence the
        /// guard for an empty chart.
        /// </summary>
        private void RemplirTbl()
        {
            dgvComptes.Rows.Clear();
            if (grandlivre.Count > 0) dgvComptes.Rows.Add(grandlivre.Count);
            dgvComptes.ClearSelection();
        }

        /// <summary>
        /// Puts every field back to its blank state. Several of these resets raise change handlers
        /// that enable Save, so Save is disabled only after all of them.
        /// </summary>
        private void ViderEcran()
        {
            txtNumero.ResetText();
            txtDescription.ResetText();
            // Selecting the first category runs cmbCategorie_SelectedIndexChanged, which shows or
            // hides the bank-account box for it.
            cmbCategorie.SelectedIndex = 0;
            chkCompteBancaire.Checked = false;
            chkDefautDepotDirect.Checked = false;
            cmbInstitutionDD.SelectedIndex = -1;
            cmbCentreTraitementDD.SelectedIndex = -1;
            txtNoOrganismeEmetteur.ResetText();
            txtNoSuccursaleDD.ResetText();
            txtNoCompteDD.ResetText();
            txtUrlDD.ResetText();
            txtUsernameDD.ResetText();
            txtNumFichierDDFourn.Value = 0;
            txtNoCheque.Value = 0;

            qitmEnregistrer.Enabled = false;
            // Clearing Modified stops the next Validating from loading an account for the now
            // empty number.
            txtNumero.Modified = false;

            // After ResetText the number is empty, so focus returns to it for the next entry.
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                txtNumero.Focus();
        }

        /// <summary>
        /// Removes the highlight that a failed save set with `Util.GetCouleurTextbox`, and marks
        /// the form as having unsaved changes.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Returns the highest account id plus one. Ids 3, 7 and 5 give 8, and a null or empty
        /// chart gives 1.
        /// </summary>
        private int GetNextID()
        {
            int iOutput = default;

            if (grandlivre != null && grandlivre.Count > 0)
                iOutput = grandlivre.Max(c => c.idcomptes_gl);
            iOutput++;

            return iOutput;
        }

        /// <summary>
        /// Public check that a chart exists. It shows a localized message and returns false when
        /// the list is null or empty, and true otherwise.
        /// </summary>
        public bool Validation()
        {
            string titre = "Grand livre";
            if (lang != "fr")
                titre = "General Ledger";

            if (grandlivre == null || grandlivre.Count <= 0)
            {
                string message_a;
                if (lang == "fr")
                    message_a = "Vous devez générer votre charte des comptes du grand livre";
                else
                    message_a = "You need to generate your general ledger chart accounts";
                MessageBox.Show(message_a, titre);
                return false;
            }

            return true;
        }

        #endregion

        #region Evenements

        /// <summary>
        /// SelectedValue is null while the combo is being bound, so nothing happens then.
        /// </summary>
        private void cmbCategorie_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCategorie.SelectedValue == null) return;

            CompteGL.Categorie category = (CompteGL.Categorie)Convert.ToInt32(cmbCategorie.SelectedValue);
            // Only the asset category can be a bank account. For any other category, unchecking
            // the box also hides the bank panel through its own handler.
            if (category == CompteGL.Categorie.actif)
                chkCompteBancaire.Visible = true;
            else
            {
                chkCompteBancaire.Checked = false;
                chkCompteBancaire.Visible = false;
            }
        }

        /// <summary>
        /// The bank panel follows the checkbox, and a toggle counts as an edit.
        /// </summary>
        private void chkCompteBancaire_CheckedChanged(object sender, EventArgs e)
        {
            pnlCompteBancaire.Visible = chkCompteBancaire.Checked;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Rebinds the centres for the chosen institution. DataSource is cleared first so the new
        /// member names are not applied to the old list.
        /// </summary>
        private void cmbInstitutionDD_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbCentreTraitementDD.DataSource = null;

            cmbCentreTraitementDD.ValueMember = "idinstitution_financiere_centrale";
            cmbCentreTraitementDD.DisplayMember = "ComboBoxDisplay";
            // With no selection, Convert.ToInt32(null) returns 0, so only centres with institution
            // id 0 would be listed.
            cmbCentreTraitementDD.DataSource = lstCentralesTraitementJson.FindAll(c => c.idinstitution_financiere == Convert.ToInt32(cmbInstitutionDD.SelectedValue));

            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Virtual-mode provider that reads the account at the row index; the bounds check covers
        /// rows requested after the list has shrunk. The two image columns have no case here
        /// because their picture comes from the column's Image.
        /// </summary>
        private void dgvComptes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && grandlivre != null && e.RowIndex < grandlivre.Count)
            {
                var data = grandlivre[e.RowIndex];
                switch (dgvComptes.Columns[e.ColumnIndex].Name)
                {
                    case "colNumero":
                        e.Value = data.numero;
                        break;

                    case "ColDescription":
                        e.Value = data.description;
                        break;

                    case "ColCategorie":
                        // The bank flag is passed along with the category, so the label can differ
                        // for bank accounts.
                        e.Value = CompteGL.CategorieToString((CompteGL.Categorie)data.categorie, data.compte_bancaire);
                        break;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation and warns of the overwrite only when a chart already exists. The
        /// list is then replaced wholesale, and any unsaved field edits are left on screen.
        /// </summary>
        private void qitmImporterModele_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (grandlivre != null && grandlivre.Count > 0)
            {
                string message_a;
                if (lang == "fr")
                    message_a = "Désirez-vous importer une charte des comptes de base? *** Attention, votre charte des comptes en cours sera écrasée.";
                else
                    message_a = "Do you want to import a basic accounts chart? *** Be careful, your current accounts chart will be overwritten.";

                if (MessageBox.Show(message_a, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }
            else
            {
                string message_b;
                if (lang == "fr")
                    message_b = "Désirez-vous importer une charte des comptes de base?";
                else
                    message_b = "Do you want to import a basic accounts chart?";

                if (MessageBox.Show(message_b, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }

            // Deep copy of the model, so later edits and deletes do not change `lstModele` and a
            // re-import starts from the original.
            grandlivre = (List<GrandLivreJson>)Methodes.DeepClone(lstModele);
            RemplirTbl();
        }

        /// <summary>
        /// A header in any state other than ascending sorts ascending, and clicking it again sorts
        /// descending; every other header loses its glyph. The list itself is reordered and the
        /// rows rebuilt, since the grid only maps row index to list index.
        /// </summary>
        private void dgvComptes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && grandlivre != null)
            {
                var sortType = false;

                if (dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sortType = true;
                    dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn column in dgvComptes.Columns)
                {
                    if (column.Index == e.ColumnIndex) continue;
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // The image columns have no case, so clicking them changes the glyph but leaves
                // the order as it is.
                switch (dgvComptes.Columns[e.ColumnIndex].Name)
                {
                    case "colNumero":
                        if (sortType)
                            grandlivre = grandlivre.OrderBy(r => r.numero).ToList();
                        else
                            grandlivre = grandlivre.OrderByDescending(r => r.numero).ToList();
                        break;

                    case "ColDescription":
                        if (sortType)
                            grandlivre = grandlivre.OrderBy(r => r.description).ToList();
                        else
                            grandlivre = grandlivre.OrderByDescending(r => r.description).ToList();
                        break;

                    case "ColCategorie":
                        // Category sorting uses the same label the grid shows, so it follows the
                        // text and not the enum value.
                        if (sortType)
                            grandlivre = grandlivre.OrderBy(r => CompteGL.CategorieToString((CompteGL.Categorie)r.categorie, r.compte_bancaire)).ToList();
                        else
                            grandlivre = grandlivre.OrderByDescending(r => CompteGL.CategorieToString((CompteGL.Categorie)r.categorie, r.compte_bancaire)).ToList();
                        break;
                }

                RemplirTbl();
            }
        }

        /// <summary>
        /// Reacts to the delete and edit icon columns for a row within the chart.
        /// </summary>
        private void dgvComptes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < grandlivre.Count)
            {
                switch (dgvComptes.Columns[e.ColumnIndex].Name)
                {
                    case "ColSupprimer":
                        string message_a;
                        if (lang == "fr")
                            message_a = "Désirez-vous supprimer ce compte de grand livre?";
                        else
                            message_a = "Do you want to delete this ledger account?";

                        if (MessageBox.Show(message_a, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        // After removing the account from the list, dropping the last grid row is
                        // enough: rows are filled by index, so the refresh shifts the remaining
                        // accounts up. With 5 rows and row 1 deleted, the list has 4 items and
                        // grid rows 1–3 show the items that were at 2–4.
                        grandlivre.RemoveAt(e.RowIndex);
                        dgvComptes.Rows.RemoveAt(dgvComptes.RowCount - 1);
                        dgvComptes.Refresh();
                        break;

                    case "ColModifier":
                        // Putting the number in the field and flagging it as modified lets
                        // Validating load the account. That handler ignores its arguments, so
                        // nulls are passed.
                        txtNumero.Text = grandlivre[e.RowIndex].numero;
                        txtNumero.Modified = true;
                        txtNumero_Validating(null, null);
                        break;
                }
            }
        }

        /// <summary>
        /// Checks the fields in order and stops at the first failure, highlighting that field and
        /// focusing it; the category combo is also opened.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
            }
            else if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                txtDescription.BackColor = Util.GetCouleurTextbox;
                txtDescription.Focus();
            }
            else if (cmbCategorie.SelectedIndex <= -1 || cmbCategorie.SelectedValue == null)
            {
                cmbCategorie.BackColor = Util.GetCouleurTextbox;
                cmbCategorie.Focus();
                cmbCategorie.DroppedDown = true;
            }
            else if (chkCompteBancaire.Checked && Convert.ToInt32(cmbCategorie.SelectedValue) != (int)CompteGL.Categorie.actif)
            {
                string message_a;
                if (Langue.IsAnglais())
                    message_a = "A bank account must be in the \"Assets\" category";
                else
                    message_a = "Un compte bancaire doit obligatoirement être de catégorie « Actif »";
                MessageBox.Show(message_a, "Attention");
                cmbCategorie.BackColor = Util.GetCouleurTextbox;
                cmbCategorie.Focus();
                cmbCategorie.DroppedDown = true;
            }
            else if (chkCompteBancaire.Checked && txtNoCheque.Value <= 0)
            {
                txtNoCheque.BackColor = Util.GetCouleurTextbox;
                txtNoCheque.Focus();
            }
            else
            {
                // Accounts are matched by trimmed number. A match is the same object held in the
                // list, so the changes below update it in place.
                GrandLivreJson compte = null;
                if (grandlivre != null)
                    compte = grandlivre.Find(c => c.numero == txtNumero.Text.Trim());
                if (compte == null)
                {
                    compte = new GrandLivreJson();
                    compte.idcomptes_gl = GetNextID();
                    compte.numero = txtNumero.Text.Trim();
                }

                compte.description = txtDescription.Text.Trim();

                // Accounts saved here are always active.
                compte.actif = true;
                compte.categorie = Convert.ToInt32(cmbCategorie.SelectedValue);
                compte.compte_bancaire = chkCompteBancaire.Checked;
                compte.no_cheque = Convert.ToInt32(txtNoCheque.Value);

                if (compte.compte_bancaire)
                {
                    compte.defaut_depot_direct = chkDefautDepotDirect.Checked;
                    compte.numero_organisme_emetteur = txtNoOrganismeEmetteur.Text.Trim();
                    compte.numero_succursale = txtNoSuccursaleDD.Text.Trim();
                    compte.numero_compte = txtNoCompteDD.Text.Trim();
                    compte.url_traitement_en_ligne = txtUrlDD.Text.Trim();
                    compte.username = txtUsernameDD.Text.Trim();
                    compte.numero_fichier_dd_fournisseur = Convert.ToInt32(txtNumFichierDDFourn.Value);

                    // No selected institution or centre is stored as id 0.
                    if (cmbInstitutionDD.SelectedValue != null)
                        compte.idinstitution_financiere = Convert.ToInt32(cmbInstitutionDD.SelectedValue);
                    else
                        compte.idinstitution_financiere = 0;

                    if (cmbCentreTraitementDD.SelectedValue != null)
                        compte.idcentrale_traitement = Convert.ToInt32(cmbCentreTraitementDD.SelectedValue);
                    else
                        compte.idcentrale_traitement = 0;
                }
                else
                {
                    compte.defaut_depot_direct = false;
                    compte.numero_organisme_emetteur = string.Empty;
                    compte.numero_succursale = string.Empty;
                    compte.numero_compte = string.Empty;
                    compte.url_traitement_en_ligne = string.Empty;
                    compte.username = string.Empty;
                    compte.numero_fichier_dd_fournisseur = 0;
                    compte.idinstitution_financiere = 0;
                    compte.idcentrale_traitement = 0;
                }

                // The first save creates the chart when nothing was imported.
                if (grandlivre == null) grandlivre = new List<GrandLivreJson>();

                // Only a new number changes the row count, so only then is the list re-sorted and
                // the rows rebuilt; an update just repaints the grid from the edited object.
                if (grandlivre.Find(c => c.numero == compte.numero) == null)
                {
                    grandlivre.Add(compte);
                    grandlivre = grandlivre.OrderBy(c => c.numero).ToList();
                    RemplirTbl();
                }
                else
                    dgvComptes.Refresh();

                // The form is cleared after every successful save, and Save is disabled until the
                // next change.
                ViderEcran();
            }
        }

        /// <summary>
        /// Runs when the number field loses focus, and is also called directly from the edit icon.
        /// Modified is cleared first, so ViderEcran and the field updates below do not trigger
        /// another load.
        /// </summary>
        private void txtNumero_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtNumero.Modified) return;
            txtNumero.Modified = false;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderEcran();
            }
            else
            {
                // When the number is unknown or no chart exists, the other fields keep their
                // values, ready for a new account with that number.
                if (grandlivre == null) return;
                GrandLivreJson compte = grandlivre.Find(c => c.numero == txtNumero.Text.Trim());
                if (compte != null)
                {
                    txtNumero.Text = compte.numero;
                    txtDescription.Text = compte.description;
                    cmbCategorie.SelectedValue = compte.categorie;
                    // Checking the box shows the bank panel through its handler.
                    chkCompteBancaire.Checked = compte.compte_bancaire;
                    txtNoCheque.Value = Convert.ToDecimal(compte.no_cheque);

                    chkDefautDepotDirect.Checked = compte.defaut_depot_direct;
                    // Selecting the institution rebuilds the centre list, so it must come before
                    // the centre is selected or the centre id could not be found.
                    cmbInstitutionDD.SelectedValue = compte.idinstitution_financiere;
                    cmbCentreTraitementDD.SelectedValue = compte.idcentrale_traitement;
                    txtNoOrganismeEmetteur.Text = compte.numero_organisme_emetteur;
                    txtNoSuccursaleDD.Text = compte.numero_succursale;
                    txtNoCompteDD.Text = compte.numero_compte;
                    txtUrlDD.Text = compte.url_traitement_en_ligne;
                    txtUsernameDD.Text = compte.username;
                    txtNumFichierDDFourn.Value = compte.numero_fichier_dd_fournisseur;
                    // The field updates above fired the change handlers, so Save is disabled last
                    // to show the account as unchanged.
                    qitmEnregistrer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Throws away the current entry without saving.
        /// </summary>
        private void qitmReinitialiser_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            ViderEcran();
        }

        #endregion
    }
}
