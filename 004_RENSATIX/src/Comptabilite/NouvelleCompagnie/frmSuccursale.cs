/*
 * Collects one branch's name, address, city, country, province, postal code, language, phone list
 * and logo path. The constructor calls Chargement, which reads the country and province lists from
 * JSON files in the application's Scripts folder and binds the combo boxes and the phone-type
 * column. A caller can prefill blank fields with InfoSociete, check required fields with
 * Validation and read the result with GetFormData. The phone grid runs in virtual mode over
 * lstTelephones: grid row i always shows list item i. CellValueNeeded reads from the list,
 * CellValuePushed writes to it, UserAddedRow appends to it, and CellClick on the delete column
 * removes from both the list and the grid.
 */
using Newtonsoft.Json;
using RENSATIX.CustomCtrl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmInfoSociete;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    public partial class frmSuccursale : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Full country and province lists, loaded once in Chargement; provinces are filtered per
        /// country each time the country changes.
        /// </summary>
        private List<PaysJson> lstPaysJson;
        private List<ProvinceJson> lstProvincesJson;
        /// <summary>
        /// Backing store for the virtual phone grid, indexed by row. It stays null until
        /// InfoSociete copies a list, the user adds a row, or GetFormData creates an empty one, so
        /// every handler checks for null.
        /// </summary>
        private List<Entites.Parametre.InfoCompagnie.Telephone> lstTelephones;
        /// <summary>
        /// Two-letter language code of the OS's installed UI culture. Only "fr" selects French
        /// names and messages; any other value selects English.
        /// </summary>
        string lang;
        public frmSuccursale()
        {
            InitializeComponent();
            // The designer sets TabStop to false, and this line turns it back on after
            // InitializeComponent. Chargement must run after InitializeComponent because it binds
            // the controls created there.
            dgvTelephonesSuccursale.TabStop = true;
            Chargement();
        }

        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(
                txtAdresseSuccursale,
                txtCodePostalSuccursale,
                txtNomSuccursale,
                txtVilleSuccursale,
                cmbLangueSuccursale,
                cmbPaysSuccursale,
                cmbProvinceSuccursale);
            // Both JSON files must exist next to the executable; StreamReader throws if the file
            // is missing, so the form cannot be built without them.
            string path = string.Format("{0}\\Scripts\\pays.json", AppDomain.CurrentDomain.BaseDirectory);

            using (StreamReader r = new StreamReader(path))
            {
                string json = r.ReadToEnd();
                lstPaysJson = JsonConvert.DeserializeObject<List<PaysJson>>(json);

            }
            path = string.Format("{0}\\Scripts\\provinces.json", AppDomain.CurrentDomain.BaseDirectory);
            using (StreamReader r = new StreamReader(path))
            {
                string json = r.ReadToEnd();
                lstProvincesJson = JsonConvert.DeserializeObject<List<ProvinceJson>>(json);

            }
            lang = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

            // GetRange over the whole list gives a new list holding the same elements, so the
            // combo box binds to its own list instance.
            List<PaysJson> lstPaysTmp = lstPaysJson.GetRange(0, lstPaysJson.Count);
            cmbPaysSuccursale.DisplayMember = lang == "fr" ? "nom_fr" : "nom_an";
            cmbPaysSuccursale.ValueMember = "idpays";
            cmbPaysSuccursale.DataSource = lstPaysTmp;
            AutoCompleteStringCollection source = new AutoCompleteStringCollection();
            source.AddRange(
                lang == "fr" ? lstPaysTmp.Select(p => p.nom_fr).ToArray() : lstPaysTmp.Select(p => p.nom_an).ToArray()
                );
            cmbPaysSuccursale.AutoCompleteCustomSource = source;
            // Binding a data source selects its first item. Resetting both boxes to -1 leaves them
            // empty, so Validation forces the user to choose.
            cmbPaysSuccursale.SelectedIndex = -1;
            cmbProvinceSuccursale.SelectedIndex = -1;


            DataTable dtLangue = new DataTable();
            dtLangue.Columns.Add("ID", typeof(int));
            dtLangue.Columns.Add("Description");

            foreach (Entites.Parametre.Langue item in Enum.GetValues(typeof(Entites.Parametre.Langue)).Cast<Entites.Parametre.Langue>())
            {
                dtLangue.Rows.Add((int)item, Entites.Parametre.LangueToString(item));
            }
            cmbLangueSuccursale.DisplayMember = "Description";
            cmbLangueSuccursale.ValueMember = "ID";
            cmbLangueSuccursale.DataSource = dtLangue;

            // The variable is reused for the phone types. Here "ID" has no type, so DataTable
            // stores it as a string, unlike the int column of the language table.
            dtLangue = new DataTable();
            dtLangue.Columns.Add("ID");
            dtLangue.Columns.Add("Description");

            // Sorting by numeric value makes the drop-down list the types in ascending enum order.
            foreach (Entites.Parametre.TypeTelephone item in Enum.GetValues(typeof(Entites.Parametre.TypeTelephone)).Cast<Entites.Parametre.TypeTelephone>().OrderBy(t => (int)t))
            {
                dtLangue.Rows.Add((int)item, Entites.Parametre.TypeTelephoneToString(item));
            }
            colTypeTelephoneSuccursale.DisplayMember = "Description";
            colTypeTelephoneSuccursale.ValueMember = "ID";
            colTypeTelephoneSuccursale.DataSource = dtLangue;
        }
        /// <summary>
        /// Fills only fields that are still blank, so anything the user already typed is kept. The
        /// language is the exception and is always overwritten. Phones are copied only when the
        /// form has none yet and lstTels has at least one item.
        /// </summary>
        public void InfoSociete(string adr, string ville, int idpays, int idprov, string zipcode, int langue, List<Entites.Parametre.InfoCompagnie.Telephone> lstTels)
        {
            // The city doubles as the default branch name.
            if (string.IsNullOrWhiteSpace(txtNomSuccursale.Text) && !string.IsNullOrWhiteSpace(ville)) txtNomSuccursale.Text = ville;
            if (string.IsNullOrWhiteSpace(txtAdresseSuccursale.Text) && !string.IsNullOrWhiteSpace(adr)) txtAdresseSuccursale.Text = adr;
            if (string.IsNullOrWhiteSpace(txtVilleSuccursale.Text) && !string.IsNullOrWhiteSpace(ville)) txtVilleSuccursale.Text = ville;
            // Setting the country fires SelectedIndexChanged, which rebinds the province list and
            // selects its first entry. The reset to -1 clears that entry, so the next line can
            // apply idprov against the new country's provinces.
            if (cmbPaysSuccursale.SelectedValue == null && idpays > 0)
            {
                cmbPaysSuccursale.SelectedValue = idpays;
                cmbProvinceSuccursale.SelectedIndex = -1;
            }
            if (cmbProvinceSuccursale.SelectedValue == null && idprov > 0) cmbProvinceSuccursale.SelectedValue = idprov;
            if (string.IsNullOrWhiteSpace(txtCodePostalSuccursale.Text) && !string.IsNullOrWhiteSpace(zipcode)) txtCodePostalSuccursale.Text = zipcode;
            cmbLangueSuccursale.SelectedValue = langue;
            if ((lstTelephones == null || lstTelephones.Count <= 0) && lstTels.Count > 0)
            {
                // Only the list is copied; the Telephone objects are shared with the caller.
                // Adding N empty rows makes the grid request N rows of values through
                // CellValueNeeded. For example, 2 company phones produce 2 rows plus the new-row
                // line.
                this.lstTelephones = lstTels.GetRange(0, lstTels.Count);
                dgvTelephonesSuccursale.Rows.Add(lstTelephones.Count);
            }
        }

        /// <summary>
        /// Plain result holder filled by GetFormData. LstTelephones is a field, not a property.
        /// </summary>
        public class Succursale
        {
            public string Nom { get; set; }
            public string Adresse { get; set; }
            public string Ville { get; set; }
            public int IdPays { get; set; }
            public int IdProvince { get; set; }
            public string CodePostal { get; set; }
            public int Langue { get; set; }
            public string Logo { get; set; }
            public List<Entites.Parametre.InfoCompagnie.Telephone> LstTelephones;
        }
        /// <summary>
        /// Convert.ToInt32 turns a null SelectedValue into 0, so an unselected country, province or
        /// language comes back as 0. Logo is the chosen file path, or null if no logo was picked.
        /// </summary>
        public Succursale GetFormData()
        {
            Succursale succursale = new Succursale();
            succursale.Nom = txtNomSuccursale.Text.Trim();
            succursale.Adresse = txtAdresseSuccursale.Text.Trim();
            succursale.Ville = txtVilleSuccursale.Text.Trim();
            succursale.IdPays = Convert.ToInt32(cmbPaysSuccursale.SelectedValue);
            succursale.IdProvince = Convert.ToInt32(cmbProvinceSuccursale.SelectedValue);
            succursale.CodePostal = txtCodePostalSuccursale.Text.Trim();
            succursale.Langue = Convert.ToInt32(cmbLangueSuccursale.SelectedValue);
            succursale.Logo = picLogoSuccursale.ImageLocation;

            if (lstTelephones == null)
                lstTelephones = new List<Entites.Parametre.InfoCompagnie.Telephone>();
            // The returned object holds the form's own list, not a copy, so later grid edits also
            // change it.
            succursale.LstTelephones = lstTelephones;

            return succursale;
        }
        /// <summary>
        /// Checks name, address, city, country and province in that order. It shows a message only
        /// for the first missing field and returns false. Postal code, language and phones are not
        /// checked.
        /// </summary>
        public bool Validation()
        {
            string titre = "Succursale";
            if (lang != "fr")
                titre = "Branch";
            if (string.IsNullOrWhiteSpace(txtNomSuccursale.Text))
            {
                string msg;
                if (lang == "fr") msg = "Vous devez saisir le nom de votre succursale";
                else msg = "You must enter the name of your branch";
                MessageBox.Show(msg, titre);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtAdresseSuccursale.Text))
            {
                string msg;
                if (lang == "fr") msg = "Vous devez saisir l'adresse de votre succursale";
                else msg = "You must enter the address of your branch";
                MessageBox.Show(msg, titre);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtVilleSuccursale.Text))
            {
                string msg;
                if (lang == "fr") msg = "Vous devez saisir la ville de votre succursale";
                else msg = "You must enter the city of your branch";
                MessageBox.Show(msg, titre);
                return false;
            }
            else if (cmbPaysSuccursale.SelectedIndex == -1 || cmbPaysSuccursale.SelectedValue == null)
            {
                string msg;
                if (lang == "fr") msg = "Vous devez saisir le pays de votre succursale";
                else msg = "You must enter the country of your branch";
                MessageBox.Show(msg, titre);
                return false;
            }
            else if (cmbProvinceSuccursale.SelectedIndex == -1 || cmbProvinceSuccursale.SelectedValue == null)
            {
                string msg;
                if (lang == "fr") msg = "Vous devez saisir la province / état de votre compagnie";
                else msg = "You must enter the province / state of your company";
                MessageBox.Show(msg, titre);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// At index -1, when the selection is cleared, the province list keeps its current
        /// contents. Otherwise it is rebound to the provinces whose idpays matches the selected
        /// country.
        /// </summary>
        private void cmbPaysSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPaysSuccursale.SelectedIndex > -1)
            {
                List<ProvinceJson> lstProvinceTmp = lstProvincesJson.FindAll(p => p.idpays == Convert.ToInt32(cmbPaysSuccursale.SelectedValue));
                cmbProvinceSuccursale.DisplayMember = lang == "fr" ? "nom_fr" : "nom_an";
                cmbProvinceSuccursale.ValueMember = "idprovince";
                cmbProvinceSuccursale.DataSource = lstProvinceTmp;
                AutoCompleteStringCollection source = new AutoCompleteStringCollection();
                source.AddRange(
                lang == "fr" ? lstProvinceTmp.Select(p => p.nom_fr).ToArray() : lstProvinceTmp.Select(p => p.nom_an).ToArray()
                );
                cmbProvinceSuccursale.AutoCompleteCustomSource = source;
            }
        }
        /// <summary>
        /// Rows past the end of the list, such as the new-row line, get no value. The delete column
        /// also gets none here, so it shows the column's default image.
        /// </summary>
        private void dgvTelephonesSuccursale_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstTelephones != null && e.RowIndex < lstTelephones.Count)
            {
                Entites.Parametre.InfoCompagnie.Telephone telephone = lstTelephones[e.RowIndex];
                switch (dgvTelephonesSuccursale.Columns[e.ColumnIndex].Name)
                {
                    case "colTypeTelephoneSuccursale":
                        // The combo cell's value must match its items' ValueMember, which is a
                        // string. The loop therefore returns the matching row's own ID rather than
                        // the enum's int. If no item matches, the cell stays blank.
                        DataGridViewComboBoxCell cbo = (DataGridViewComboBoxCell)dgvTelephonesSuccursale.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        foreach (var li in cbo.Items)
                        {
                            if (Convert.ToInt32(((DataRowView)li).Row.ItemArray[0]) == (int)telephone.TypeTelephone)
                            {
                                e.Value = ((DataRowView)li).Row.ItemArray[0];
                                break;
                            }
                        }
                        break;
                    case "ColNumeroTelephoneSuccursale":
                        e.Value = telephone.Numero;
                        break;
                    case "ColPosteTelephoneSuccursale":
                        e.Value = telephone.Poste;
                        break;
                }
            }
        }
        /// <summary>
        /// Writes an edited cell back into the Telephone at the same index. A null type or number
        /// leaves the stored value unchanged, while a null extension is stored as an empty string.
        /// </summary>
        private void dgvTelephonesSuccursale_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {

            if (e.RowIndex > -1 && lstTelephones != null && e.RowIndex < lstTelephones.Count)
            {
                Entites.Parametre.InfoCompagnie.Telephone t = lstTelephones[e.RowIndex];
                switch (dgvTelephonesSuccursale.Columns[e.ColumnIndex].Name)
                {
                    case "colTypeTelephoneSuccursale":
                        if (e.Value != null)
                            t.TypeTelephone = (Entites.Parametre.TypeTelephone)Convert.ToInt32(e.Value);
                        break;
                    case "ColNumeroTelephoneSuccursale":
                        // The number is saved in the form returned by Methodes.formatTelephone,
                        // not exactly as typed.
                        if (e.Value != null)
                            t.Numero = Methodes.formatTelephone(Convert.ToString(e.Value));
                        break;
                    case "ColPosteTelephoneSuccursale":
                        if (e.Value == null) e.Value = string.Empty;
                        t.Poste = Convert.ToString(e.Value);
                        break;
                }
            }
        }
        /// <summary>
        /// Fires when the user starts typing in the new-row line. Appending a default entry of type
        /// telephone keeps list indices aligned with grid rows before CellValuePushed writes into
        /// it.
        /// </summary>
        private void dgvTelephonesSuccursale_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (lstTelephones == null) lstTelephones = new List<Entites.Parametre.InfoCompagnie.Telephone>();
            lstTelephones.Add(new Entites.Parametre.InfoCompagnie.Telephone(0, 0, string.Empty, null, Entites.Parametre.TypeTelephone.telephone));
        }
        /// <summary>
        /// Clicking the delete column asks for confirmation, then removes the list item first. The
        /// grid row is removed only when it is not the new-row line. Refresh makes the remaining
        /// rows request their values again at their shifted indices.
        /// </summary>
        private void dgvTelephonesSuccursale_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstTelephones != null && e.RowIndex < lstTelephones.Count)
            {
                if (dgvTelephonesSuccursale.Columns[e.ColumnIndex].Name == "ColSupprimerTelephoneSuccursale")
                {
                    string msg;
                    // This prompt's language comes from Langue.IsAnglais, not from the lang field
                    // used elsewhere on the form.
                    if (Langue.IsAnglais())
                        msg = "Do you want to delete this phone number?";
                    else
                        msg = "Désirez-vous supprimer ce numéro de téléphone?";
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;
                    lstTelephones.RemoveAt(e.RowIndex);
                    if (!dgvTelephonesSuccursale.Rows[e.RowIndex].IsNewRow) dgvTelephonesSuccursale.Rows.RemoveAt(e.RowIndex);
                    dgvTelephonesSuccursale.Refresh();
                }
            }
        }
        private void txtAdresseSuccursale_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks Enter as handled in the address box so the keystroke is treated as consumed
            // rather than as a new line.
            if (e.KeyCode == Keys.Return)
                e.Handled = true;
        }
        private void btnSelectionerLogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image files (jpg, jpeg, jpe, jfif, png, Bitmap) | *.jpg; *.jpeg; *.jpe; *.jfif; *.png; *.Bitmap";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog().Equals(DialogResult.Cancel)) return;
            // The picture box loads the image from this path, GetFormData returns the same path as
            // Logo, and the label shows it to the user.
            picLogoSuccursale.ImageLocation = openFileDialog.FileName;
            btnSelectionerLogo.Text = openFileDialog.FileName;
        }
    }
}
