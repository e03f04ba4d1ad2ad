/*
 * Collects a new company's details: its currency, name, address, country and province, language,
 * phone numbers, the starting number for six document sequences, and a folder path. The
 * constructor reads the currency, country and province lists from JSON files in the Scripts folder
 * under the application base directory and binds them to the inputs. Choosing a country rebinds
 * the province list to that country's provinces. The phone grid runs in virtual mode over
 * lstTelephonesCompagnie, with grid row N reading and writing list item N. Callers run Validation
 * first and then GetFormData; GetFormData expects the currency code to match a loaded entry, which
 * Validation checks last.
 */
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Entites.Parametre;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    public partial class frmInfoSociete : QRibbonForm
    {
        #region Attributs Privés
        /// <summary>
        /// Every currency read from devises.json, sorted by iso_code. The search dialog, the
        /// validator and GetFormData all look codes up here.
        /// </summary>
        private List<DeviseJson> lstDevisesJson;
        /// <summary>
        /// Countries read from pays.json, bound directly as the country combo's data source.
        /// </summary>
        private List<PaysJson> lstPaysJson;
        /// <summary>
        /// Provinces read from provinces.json for all countries;
        /// cmbPaysCompagnie_SelectedIndexChanged filters them by idpays.
        /// </summary>
        private List<ProvinceJson> lstProvincesJson;
        /// <summary>
        /// Phones behind the virtual grid. It stays null until the user starts a new row or
        /// GetFormData runs, so each reader checks for null first.
        /// </summary>
        private List<Entites.Parametre.InfoCompagnie.Telephone> lstTelephonesCompagnie = null;
        /// <summary>
        /// Two-letter UI language of the installed system. "fr" picks the French names and
        /// messages; any other value picks English.
        /// </summary>
        private string lang;
        #endregion

        #region Constructeur
        public frmInfoSociete()
        {
            InitializeComponent();
            // Overrides the designer's TabStop = false so the phone grid can be reached with Tab.
            dgvTelephonesCompagnies.TabStop = true;
            Chargement();
        }

        #region Methodes Privées
        /// <summary>
        /// Runs once from the constructor, after InitializeComponent, because it binds data to
        /// controls the designer created.
        /// </summary>
        private void Chargement()
        {
            //gestion des événements
            EvenementControle ec = new EvenementControle(this);
            // Passes the editable text boxes and combos to EvenementControle.ActiverEntree; the
            // phone grid is not in this list.
            ec.ActiverEntree(new Control[] { txtAdresseCompagnie, txtCodePostalCompagnie, txtCourrielCompagnie, txtDeviseCompagnie, txtNomAbrege, txtNomCompagnie, txtSiteWebCompagnie, txtVilleCompagnie, cmbLangueCompagnie, cmbPaysCompagnie, cmbProvinceCompagnie });

            //charge les scripts des devises
            string path = $@"{AppDomain.CurrentDomain.BaseDirectory}\Scripts\devises.json";
            // Nothing here catches read or parse errors, so a missing or malformed file makes the
            // constructor throw.
            using (StreamReader sr = new StreamReader(path))
            {
                string json = sr.ReadToEnd();
                // The list is sorted by iso_code so the search dialog shows the codes in order.
                lstDevisesJson = JsonConvert.DeserializeObject<List<DeviseJson>>(json).OrderBy(d => d.iso_code).ToList();
            }

            //charge les scripts des pays
            path = $@"{AppDomain.CurrentDomain.BaseDirectory}\Scripts\pays.json";
            using (StreamReader sr = new StreamReader(path))
            {
                string json = sr.ReadToEnd();
                lstPaysJson = JsonConvert.DeserializeObject<List<PaysJson>>(json);
            }

            //charge les scripts des provinces
            path = $@"{AppDomain.CurrentDomain.BaseDirectory}\Scripts\provinces.json";
            using (StreamReader sr = new StreamReader(path))
            {
                string json = sr.ReadToEnd();
                lstProvincesJson = JsonConvert.DeserializeObject<List<ProvinceJson>>(json);
            }

            //gestion du pays
            lang = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
            // These member names must match PaysJson property names exactly, because the combo
            // resolves them by name.
            cmbPaysCompagnie.DisplayMember = lang == "fr" ? "nom_fr" : "nom_an";
            cmbPaysCompagnie.ValueMember = "idpays";
            cmbPaysCompagnie.DataSource = lstPaysJson;
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            // The suggestions use the same name column as DisplayMember, so a completed entry
            // matches an item in the list.
            acsc.AddRange(lang == "fr" ? lstPaysJson.Select(p => p.nom_fr).ToArray() : lstPaysJson.Select(p => p.nom_an).ToArray());
            cmbPaysCompagnie.AutoCompleteCustomSource = acsc;
            // Clears the selection after binding so the form opens with no country chosen;
            // Validation rejects index -1.
            cmbPaysCompagnie.SelectedIndex = -1;

            //gestion de la province
            cmbProvinceCompagnie.SelectedIndex = -1;

            //données langues
            DataTable objTable = new DataTable();
            // Columns added without a type hold strings, so SelectedValue later comes back as text
            // such as "1"; GetLangue and GetFormData convert it back with Convert.ToInt32.
            objTable.Columns.Add("ID");
            objTable.Columns.Add("Description");

            foreach (Entites.Parametre.Langue l in Enum.GetValues(typeof(Entites.Parametre.Langue)).Cast<Entites.Parametre.Langue>())
            {
                // Each enum member becomes one row: its int value as ID and LangueToString's text
                // as the label.
                objTable.Rows.Add((int)l, Entites.Parametre.LangueToString(l));
            }
            cmbLangueCompagnie.DisplayMember = "Description";
            cmbLangueCompagnie.ValueMember = "ID";
            cmbLangueCompagnie.DataSource = objTable;

            //données type téléphone
            objTable = new DataTable();
            objTable.Columns.Add("ID");
            objTable.Columns.Add("Description");
            // Sorted by numeric value so the type drop-down lists the types in enum order.
            foreach (TypeTelephone t in Enum.GetValues(typeof(TypeTelephone)).Cast<TypeTelephone>().OrderBy(t => (int)t))
            {
                objTable.Rows.Add((int)t, Entites.Parametre.TypeTelephoneToString(t));
            }
            ColTypePhone.DisplayMember = "Description";
            ColTypePhone.ValueMember = "ID";
            // Binds the type column's drop-down; CellValueNeeded must return values of this
            // table's ID type, which is string.
            ColTypePhone.DataSource = objTable;
        }
        #endregion
        #endregion

        #region Methodes Publiques
        public string GetAdresse()
        { return txtAdresseCompagnie.Text.Trim(); }
        public string GetVille()
        { return txtVilleCompagnie.Text.Trim(); }
        public int GetPays()
        {
            // Returns 0 when no country is selected, instead of throwing on a null value.
            if (cmbPaysCompagnie.SelectedValue != null) return Convert.ToInt32(cmbPaysCompagnie.SelectedValue);
            else return 0;
        }
        public int GetProvince()
        {
            if (cmbProvinceCompagnie.SelectedValue != null) return Convert.ToInt32(cmbProvinceCompagnie.SelectedValue);
            else return 0;
        }
        public string GetCodePostal()
        {
            return txtCodePostalCompagnie.Text.Trim();
        }
        /// <summary>
        /// Unlike GetPays and GetProvince, there is no null check here; the combo is a drop-down
        /// list bound in Chargement.
        /// </summary>
        public int GetLangue()
        { return Convert.ToInt32(cmbLangueCompagnie.SelectedValue); }
        public List<Entites.Parametre.InfoCompagnie.Telephone> GetLstTelephones()
        {
            // Returns new Telephone objects with both leading constructor arguments set to 0 and
            // the number, extension and type copied. Changing the result does not affect the
            // grid's list.
            if (lstTelephonesCompagnie == null) return new List<Entites.Parametre.InfoCompagnie.Telephone>();
            else
            {
                List<Entites.Parametre.InfoCompagnie.Telephone> lstTels = new List<Entites.Parametre.InfoCompagnie.Telephone>();
                lstTelephonesCompagnie.ForEach(t => lstTels.Add(new Entites.Parametre.InfoCompagnie.Telephone(0, 0, t.Numero, t.Poste, t.TypeTelephone)));
                return lstTels;
            }
        }
        /// <summary>
        /// Packs every input into one InfoSociete. The currency lookup mirrors Validation: box text
        /// is trimmed and compared with each code upper-cased. Typing "cad" shows as "CAD" because
        /// the box forces upper case, and it matches a stored "cad" or "CAD".
        /// </summary>
        public InfoSociete GetFormData()
        {
            InfoSociete obj = new InfoSociete();
            DeviseJson devise = lstDevisesJson.Find(d => d.iso_code.ToUpper() == txtDeviseCompagnie.Text.Trim());
            obj.IdDevise = devise.iddevise;
            obj.Nom = txtNomCompagnie.Text.Trim();
            obj.NomAbrege = txtNomAbrege.Text.Trim();
            obj.Adresse = txtAdresseCompagnie.Text.Trim();
            obj.Ville = txtVilleCompagnie.Text.Trim();
            obj.IdPays = Convert.ToInt32(cmbPaysCompagnie.SelectedValue);
            obj.IdProvince = Convert.ToInt32(cmbProvinceCompagnie.SelectedValue);
            obj.CodePostal = txtCodePostalCompagnie.Text.Trim();
            obj.Langue = Convert.ToInt32(cmbLangueCompagnie.SelectedValue);
            obj.Courriel = txtCourrielCompagnie.Text.Trim();
            obj.SiteWeb = txtSiteWebCompagnie.Text.Trim();
            obj.RepertoireFichierSolvaria = lblRepertoireSolvaRia.Text.Trim();
            // Ensures LstTelephones is never null. It holds the form's own list, so later grid
            // edits show up in the returned object.
            if (lstTelephonesCompagnie == null) lstTelephonesCompagnie = new List<Entites.Parametre.InfoCompagnie.Telephone>();
            obj.LstTelephones = lstTelephonesCompagnie;
            // The six spinners each allow 1 to 1,000,000 and start at 1000, except Facture, which
            // starts at 100000.
            obj.SequenceDesNumeros = new InfoSociete.Sequence();
            obj.SequenceDesNumeros.AppelService = Convert.ToInt32(nupSocieteAppelDeService.Value);
            obj.SequenceDesNumeros.BonCommande = Convert.ToInt32(nupSocieteBonDeCommande.Value);
            obj.SequenceDesNumeros.BonRequisition = Convert.ToInt32(nupSocieteBonDeRequisition.Value);
            obj.SequenceDesNumeros.Facture = Convert.ToInt32(nupSocieteFacture.Value);
            obj.SequenceDesNumeros.Reference = Convert.ToInt32(nupTransaction.Value);
            obj.SequenceDesNumeros.Stock = Convert.ToInt32(nupSocieteStock.Value);
            return obj;
        }
        /// <summary>
        /// Checks the fields in a fixed order: currency, name, short name, address, city, country,
        /// province, and finally whether the currency code is known. It shows one message for the
        /// first failure and returns false, so the user sees one problem at a time.
        /// </summary>
        public bool Validation()
        {
            string txt1 = "Info de la société";
            // Caption for every message box below; any non-"fr" language gets the English title.
            if (lang != "fr") txt1 = "Company Info";

            //validation des infos de la compagnie à saisir.
            if (string.IsNullOrWhiteSpace(txtDeviseCompagnie.Text))
            {
                string txt2;
                if (lang == "fr")
                    txt2 = "Vous devez sélectionner la devise utilisée pour votre compagnie";
                else
                    txt2 = "You must select the currency used for your company";
                MessageBox.Show(txt2, txt1);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtNomCompagnie.Text))
            {
                string txt2;
                if (lang == "fr")
                    txt2 = "Vous devez saisir le nom de votre compagnie";
                else
                    txt2 = "You must enter the name of your company";
                MessageBox.Show(txt2, txt1);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtNomAbrege.Text))
            {
                string txt2;
                if (lang == "fr")
                    txt2 = "Vous devez saisir le nom abrégé de votre compagnie";
                else
                    txt2 = "You must enter the short name of your company";
                MessageBox.Show(txt2, txt1);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtAdresseCompagnie.Text))
            {
                string txt2;
                if (lang == "fr")
                    txt2 = "Vous devez saisir l'adresse de votre compagnie";
                else
                    txt2 = "You must enter the address of your company";
                MessageBox.Show(txt2, txt1);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtVilleCompagnie.Text))
            {
                string txt2;
                if (lang == "fr")
                    txt2 = "Vous devez saisir la ville de votre compagnie";
                else
                    txt2 = "You must enter the city of your company";
                MessageBox.Show(txt2, txt1);
                return false;
            }
            else if (cmbPaysCompagnie.SelectedIndex == -1 || cmbPaysCompagnie.SelectedValue == null)
            {
                string txt2;
                if (lang == "fr")
                    txt2 = "Vous devez saisir le pays de votre compagnie";
                else
                    txt2 = "You must enter the country of your company";
                MessageBox.Show(txt2, txt1);
                return false;
            }
            else if (cmbProvinceCompagnie.SelectedIndex == -1 || cmbProvinceCompagnie.SelectedValue == null)
            {
                string txt2;
                if (lang == "fr")
                    txt2 = "Vous devez saisir la province / état de votre compagnie";
                else
                    txt2 = "You must enter the province / state of your company";
                MessageBox.Show(txt2, txt1);
                return false;
            }
            else
            {
                // Reached only when every field is filled in. A non-blank but unknown code such as
                // "XYZ" finds nothing here and fails with the same message as an empty currency.
                DeviseJson devise = lstDevisesJson.Find(d => d.iso_code.ToUpper() == txtDeviseCompagnie.Text.Trim());
                if (devise == null)
                {
                    string txt2;
                    if (lang == "fr")
                        txt2 = "Vous devez sélectionner la devise utilisée pour votre compagnie";
                    else
                        txt2 = "You must select the currency used for your company";
                    MessageBox.Show(txt2, txt1);
                    return false;
                }
                else return true;
            }
        }

        #region Devise
        /// <summary>
        /// Opens the currency search over the loaded list. A null DeviseSelectionne after the
        /// dialog closes means nothing was picked, and the box is left as it was.
        /// </summary>
        private void btnRechercherDeviseCompagnie_Click(object sender, EventArgs e)
        {
            frmRechercheDeviseJson frm = new frmRechercheDeviseJson(lstDevisesJson);
            frm.ShowDialog();
            if (frm.DeviseSelectionne == null) return;
            txtDeviseCompagnie.Text = frm.DeviseSelectionne.iso_code;
            // Setting Text in code clears Modified, and the Validating handler returns early when
            // Modified is false. Setting it back to true makes the direct call below fill in the
            // description.
            txtDeviseCompagnie.Modified = true;
            // Called directly with nulls; the handler uses neither argument.
            txtDeviseCompagnie_Validating(null, null);
        }
        /// <summary>
        /// Works only when the text changed since the last check, then clears the flag so moving
        /// focus again does not repeat the lookup. A match shows "description (symbol)" in the
        /// current language. No match clears the label, colours the box and puts focus back with
        /// the text selected. It never sets e.Cancel.
        /// </summary>
        private void txtDeviseCompagnie_Validating(object sender, CancelEventArgs e)
        {
            if (!txtDeviseCompagnie.Modified) return;
            txtDeviseCompagnie.Modified = false;
            if (string.IsNullOrWhiteSpace(txtDeviseCompagnie.Text))
            {
                lblDescriptionDeviseCompagnie.ResetText();
            }
            else
            {
                DeviseJson obj = lstDevisesJson.Find(d => d.iso_code.ToUpper() == txtDeviseCompagnie.Text.Trim());
                if (obj != null) lblDescriptionDeviseCompagnie.Text = $"{(lang == "fr" ? obj.description_fr : obj.description_an)} ({obj.symbol})";
                else
                {
                    lblDescriptionDeviseCompagnie.ResetText();
                    txtDeviseCompagnie.BackColor = Util.GetCouleurTextbox;
                    txtDeviseCompagnie.Focus();
                    txtDeviseCompagnie.SelectAll();
                }
            }
        }
        private void txtDeviseCompagnie_TextChanged(object sender, EventArgs e)
        {
            // Removes the colour set for an unknown code as soon as the user edits the box again.
            txtDeviseCompagnie.BackColor = SystemColors.Window;
        }
        #endregion

        #region Info de la société
        private void txtAdresseCompagnie_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks the Enter key as handled in the address box, so it is not processed as
            // ordinary input there.
            if (e.KeyCode == Keys.Return) e.Handled = true;
        }
        /// <summary>
        /// When a country is selected, rebinds the provinces to that country's entries and rebuilds
        /// their autocomplete names. When the selection goes to -1, the province list keeps its
        /// previous contents.
        /// </summary>
        private void cmbPaysCompagnie_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPaysCompagnie.SelectedIndex > -1)
            {
                // SelectedValue is the country's idpays because ValueMember is "idpays"; provinces
                // are matched on the same field.
                List<ProvinceJson> province = lstProvincesJson.FindAll(p => p.idpays == Convert.ToInt32(cmbPaysCompagnie.SelectedValue));
                cmbProvinceCompagnie.DisplayMember = lang == "fr" ? "nom_fr" : "nom_an";
                cmbProvinceCompagnie.ValueMember = "idprovince";
                cmbProvinceCompagnie.DataSource = province;
                AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
                acsc.AddRange(lang == "fr" ? province.Select(p => p.nom_fr).ToArray() : province.Select(p => p.nom_an).ToArray());
                cmbProvinceCompagnie.AutoCompleteCustomSource = acsc;
            }
        }
        /// <summary>
        /// Virtual mode asks for each cell here. Rows outside the list, such as the blank new row
        /// before anything is added, get no value.
        /// </summary>
        private void dgvTelephonesCompagnies_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if ((e.RowIndex > -1) && (lstTelephonesCompagnie != null) && (e.RowIndex < lstTelephonesCompagnie.Count))
            {
                Entites.Parametre.InfoCompagnie.Telephone obj = lstTelephonesCompagnie[e.RowIndex];
                switch (dgvTelephonesCompagnies.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePhone":
                        DataGridViewComboBoxCell dgvJalrinex = (DataGridViewComboBoxCell)dgvTelephonesCompagnies.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        // The combo cell accepts only values from its item list. The loop returns
                        // the item's own ID (a string) rather than the enum's int, so the value
                        // matches the column's ValueMember type.
                        foreach (DataRowView dv in dgvJalrinex.Items)
                        {
                            if (Convert.ToInt32(dv.Row.ItemArray[0]) == (int)obj.TypeTelephone)
                            {
                                e.Value = dv.Row.ItemArray[0];
                                break;
                            }
                        }
                        break;
                    case "ColNumeroPhone":
                        e.Value = obj.Numero;
                        break;
                    case "ColPostePhone":
                        e.Value = obj.Poste;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes a committed cell edit back into the list item with the same row index.
        /// </summary>
        private void dgvTelephonesCompagnies_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if ((e.RowIndex > -1) && (lstTelephonesCompagnie != null) && (e.RowIndex < lstTelephonesCompagnie.Count))
            {
                Entites.Parametre.InfoCompagnie.Telephone obj = lstTelephonesCompagnie[e.RowIndex];
                switch (dgvTelephonesCompagnies.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePhone":
                        // A cleared type or number cell is ignored, so the item keeps its previous
                        // value.
                        if (e.Value == null) return;
                        obj.TypeTelephone = (TypeTelephone)Convert.ToInt32(e.Value);
                        break;
                    case "ColNumeroPhone":
                        if (e.Value == null) return;
                        // The typed text goes through Methodes.formatTelephone before it is
                        // stored, so the stored number can differ from what was typed.
                        obj.Numero = Methodes.formatTelephone(Convert.ToString(e.Value));
                        break;
                    case "ColPostePhone":
                        // A cleared extension is stored as an empty string, not null.
                        if (e.Value == null) e.Value = string.Empty;
                        obj.Poste = Convert.ToString(e.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Fires when the user starts typing in the grid's new row. Adding one list item here keeps
        /// list index N in step with grid row N. The placeholder has an empty number, a null
        /// extension and the telephone type until CellValuePushed fills it in.
        /// </summary>
        private void dgvTelephonesCompagnies_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (lstTelephonesCompagnie == null) lstTelephonesCompagnie = new List<Entites.Parametre.InfoCompagnie.Telephone>();
            lstTelephonesCompagnie.Add(new Entites.Parametre.InfoCompagnie.Telephone(0, 0, string.Empty, null, TypeTelephone.telephone));
        }

        /// <summary>
        /// Acts only on clicks in the delete-icon column of a row backed by the list, and only
        /// after the user answers Yes.
        /// </summary>
        private void dgvTelephonesCompagnies_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex > -1) && (lstTelephonesCompagnie != null) && (e.RowIndex < lstTelephonesCompagnie.Count))
            {
                if (dgvTelephonesCompagnies.Columns[e.ColumnIndex].Name != "ColSupprimerPhone") return;
                string txt;
                if (Langue.IsAnglais())
                    txt = "Do you want to delete this phone number?";
                else
                    txt = "Désirez-vous supprimer ce numéro de téléphone?";
                if (MessageBox.Show(txt, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                // Removing from the list and the grid is the delete, because AllowUserToDeleteRows is off;
                // Refresh makes the virtual grid ask again for the shifted rows.
                lstTelephonesCompagnie.RemoveAt(e.RowIndex);
                if (!dgvTelephonesCompagnies.Rows[e.RowIndex].IsNewRow) dgvTelephonesCompagnies.Rows.RemoveAt(e.RowIndex);
                dgvTelephonesCompagnies.Refresh();
            }
        }
        
        private void btnRepertoireSolvaRia_Click(object sender, EventArgs e)
        {
            // Only the chosen path is kept, shown in the label, and GetFormData reads it back as
            // RepertoireFichierSolvaria. Cancel leaves the label unchanged.
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog().Equals(DialogResult.Cancel)) return;
            lblRepertoireSolvaRia.Text = fbd.SelectedPath;
        }
        /// <summary>
        /// Lets the short name take only backspace (char 8), spaces, ASCII letters and other
        /// whitespace. For example 'a' is accepted and shown as 'A', while '3', '-' and 'é' are
        /// rejected.
        /// </summary>
        private void txtNomAbrege_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == 8) || (e.KeyChar == ' ')) e.Handled = false;
            else
            {
                // The class matches any single character that is not an ASCII letter or
                // whitespace; a match means the key is blocked.
                Regex regex = new Regex("[^a-zA-Z\\s]");
                if (regex.IsMatch(e.KeyChar.ToString()))
                {
                    e.Handled = true;
                }
            }
        }
        #endregion
        #endregion

        #region Classes
        /// <summary>
        /// Newtonsoft fills these lower-case properties from devises.json by matching property
        /// names; iddevise becomes InfoSociete.IdDevise.
        /// </summary>
        public class DeviseJson
        {
            public int iddevise { get; set; }
            public string iso_code { get; set; }
            public string symbol { get; set; }
            public string description_fr { get; set; }
            public string description_an { get; set; }
        }
        public class PaysJson
        {
            public int idpays { get; set; }
            public string iso_code { get; set; }
            public string nom_fr { get; set; }
            public string nom_an { get; set; }
        }
        /// <summary>
        /// idpays links each province to a PaysJson entry; it is the key the country handler
        /// filters on.
        /// </summary>
        public class ProvinceJson
        {
            public int idprovince { get; set; }
            public int idpays { get; set; }
            public string iso_code { get; set; }
            public string nom_fr { get; set; }
            public string nom_an { get; set; }
        }
        /// <summary>
        /// The result GetFormData builds. The ids come from the JSON lists and Langue comes from
        /// the language enum's int value.
        /// </summary>
        public class InfoSociete
        {
            public int IdDevise { get; set; }
            public string Nom { get; set; }
            public string NomAbrege { get; set; }
            public string Adresse { get; set; }
            public string Ville { get; set; }
            public int IdPays { get; set; }
            public int IdProvince { get; set; }
            public string CodePostal { get; set; }
            public int Langue { get; set; }
            public string Courriel { get; set; }
            public string SiteWeb { get; set; }
            public List<Entites.Parametre.InfoCompagnie.Telephone> LstTelephones { get; set; }
            public Sequence SequenceDesNumeros { get; set; }
            public string RepertoireFichierSolvaria { get; set; }
            /// <summary>
            /// Starting numbers taken from the six spinners: Reference from nupTransaction, and the
            /// others from the spinners with matching names.
            /// </summary>
            public class Sequence
            {
                public int Reference { get; set; }
                public int Facture { get; set; }
                public int AppelService { get; set; }
                public int BonCommande { get; set; }
                public int BonRequisition { get; set; }
                public int Stock { get; set; }
            }
        }
        #endregion
    }
}
