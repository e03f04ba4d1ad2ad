/*
 * Loads payment terms from Scripts\termes_paiement.json in the application's base directory,
 * sorted by abbreviation, and lets the user add, edit and delete them in memory. The grid runs in
 * virtual mode: it holds only blank rows, one per entry of lstTermesPmt, and pulls each cell's
 * text from that list through dgvTerme_CellValueNeeded, so every change to the list must be
 * followed by RemplirTbl or a Refresh. Five radio buttons choose the term type and show one of
 * four stacked detail panels. Typing a known number loads that term into the fields. Saving
 * validates the fields and either updates the matching entry in place or appends a new one. Other
 * code reads the list through GetLstTermesPmt and checks it with Validation.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel;

using System.Data;

using System.Drawing;

using System.Linq;



using System.Windows.Forms;

using Qios.DevSuite.Components.Ribbon;



using System.IO;

using Newtonsoft.Json;

using Qios.DevSuite.Components;




namespace RENSATIX.Comptabilite.NouvelleCompagnie

{
    public partial class frmTermePaiement : QRibbonForm

    {

        /// <summary>
        /// Row i of dgvTerme always shows lstTermesPmt[i]. The grid's row count must equal this
        /// list's count, or cells show stale entries or none.
        /// </summary>
        private List<TermesPaiementJson> lstTermesPmt;

        /// <summary>
        /// True only while txtNumero_Validating copies a stored term into the controls.
        /// CheckChangedEvent reads it so it does not move focus into the detail panel during that
        /// load.
        /// </summary>
        private bool affTerme = false;

        /// <summary>
        /// The four detail panels are all moved to this one point so they overlap, and
        /// CheckChangedEvent keeps at most one of them visible.
        /// </summary>
        const int GROUPBOX_X = 49;

        const int GROUPBOX_Y = 209;

        /// <summary>
        /// Two-letter language code: "fr" selects the French message texts, and any other value
        /// selects English.
        /// </summary>
        private string lang;



        #region ----------------------------------- INITIALISATION ------------------------------

        /// <summary>
        /// InitializeComponent must run first, because Chargement uses the controls it creates.
        /// </summary>
        public frmTermePaiement()

        {

            InitializeComponent();

            Chargement();

        }



        /// <summary>
        /// Runs once from the constructor. It reads the terms file, wires the handlers not set in
        /// the designer, stacks the panels, fills the periodicity combo and builds the grid rows.
        /// If the file is missing, the StreamReader constructor throws and the form cannot be
        /// built.
        /// </summary>
        private void Chargement()

        {

            EvenementControle ev = new EvenementControle(this);

            ev.ActiverEntree(txtNumero, txtAbbreviation, txtDescription, txtDateFixe, txtEscompteDateFixe,

                txtEscompteFinMois, txtEscomptePermisDateFixe, txtEscomptePermisFinMois,

                txtEscomptePermisSelonFacture, txtEscompteSelonFacture, txtPaiementDuSelonFacture,

                cmbPeriodicite, txtNbrePaiementPeriodicite, txtIntervallePaiementPeriodictie,

                txtNbreMoisSuivantDateFixe, txtNbreMoisSuivantEscDateFixe, txtNbreMoisSuivantEscFinMois, txtNbreMoisSuivantFinMois);



            // InstalledUICulture is the language the operating system was installed with, not the
            // current thread's culture, so the messages follow the OS language.
            lang = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

            string filepath = $"{AppDomain.CurrentDomain.BaseDirectory}\\Scripts\\termes_paiement.json";



            using (StreamReader r = new StreamReader(filepath))

            {

                string json = r.ReadToEnd();

                // Terms are sorted by abreviation using the default string comparer. The grid
                // shows them in this order, and the same sort is applied again when a new term is
                // added.
                lstTermesPmt = JsonConvert.DeserializeObject<List<TermesPaiementJson>>(json).OrderBy(d => d.abreviation).ToList();

            }

            // Removes the five radio buttons from the tab order. CheckChangedEvent calls this
            // again after every change, so they stay out of it.
            TabStopFalse();



            // All five buttons share one handler. It reads every button's state rather than the
            // sender, so it gives the same result whichever button's event fires.
            rdnFinMois.CheckedChanged += new System.EventHandler(CheckChangedEvent);

            rdnSelonDateFixe.CheckedChanged += new System.EventHandler(CheckChangedEvent);

            rdnSelonFacture.CheckedChanged += new System.EventHandler(CheckChangedEvent);

            rdnSurLivraison.CheckedChanged += new System.EventHandler(CheckChangedEvent);

            rdnPaiementPeriodique.CheckedChanged += new System.EventHandler(CheckChangedEvent);



            // Only the three discount text boxes get percentage handling; the other numeric fields
            // are NumericUpDown controls.
            txtEscompteDateFixe.Validating += new System.ComponentModel.CancelEventHandler(DiscountValidatingEvent);

            txtEscompteFinMois.Validating += new System.ComponentModel.CancelEventHandler(DiscountValidatingEvent);

            txtEscompteSelonFacture.Validating += new System.ComponentModel.CancelEventHandler(DiscountValidatingEvent);



            // Any edit in any field re-enables Save and clears the red highlight left by a failed
            // save. NumericUpDown controls use ValueChanged, because that is their edit event.
            txtNumero.TextChanged += new System.EventHandler(TextChangedEvent);

            txtAbbreviation.TextChanged += new System.EventHandler(TextChangedEvent);

            txtDescription.TextChanged += new System.EventHandler(TextChangedEvent);

            txtPaiementDuSelonFacture.ValueChanged += new System.EventHandler(TextChangedEvent);

            txtEscompteSelonFacture.TextChanged += new System.EventHandler(TextChangedEvent);

            txtEscomptePermisSelonFacture.ValueChanged += new System.EventHandler(TextChangedEvent);

            txtDateFixe.ValueChanged += new System.EventHandler(TextChangedEvent);

            txtEscompteDateFixe.TextChanged += new System.EventHandler(TextChangedEvent);

            txtEscomptePermisDateFixe.ValueChanged += new System.EventHandler(TextChangedEvent);

            txtEscompteFinMois.TextChanged += new System.EventHandler(TextChangedEvent);

            txtEscomptePermisFinMois.ValueChanged += new System.EventHandler(TextChangedEvent);

            txtNbrePaiementPeriodicite.ValueChanged += new System.EventHandler(TextChangedEvent);

            txtIntervallePaiementPeriodictie.ValueChanged += new System.EventHandler(TextChangedEvent);

            txtNbreMoisSuivantDateFixe.ValueChanged += new System.EventHandler(TextChangedEvent);

            txtNbreMoisSuivantEscDateFixe.ValueChanged += new System.EventHandler(TextChangedEvent);

            txtNbreMoisSuivantEscFinMois.ValueChanged += new System.EventHandler(TextChangedEvent);

            txtNbreMoisSuivantFinMois.ValueChanged += new System.EventHandler(TextChangedEvent);



            // The designer places these panels at different heights. Moving them here puts them
            // all at the position of grpSelonFacture.
            grpFinDeMois.Location = new System.Drawing.Point(GROUPBOX_X, GROUPBOX_Y);

            grpSelonDateFixe.Location = new System.Drawing.Point(GROUPBOX_X, GROUPBOX_Y);

            grpSelonFacture.Location = new System.Drawing.Point(GROUPBOX_X, GROUPBOX_Y);

            grpPaiementPeriodique.Location = new System.Drawing.Point(GROUPBOX_X, GROUPBOX_Y);



            // The combo's SelectedValue is the ID column, which holds the integer enum value later
            // saved into type_periodicite.
            DataTable dt = new DataTable();

            dt.Columns.Add("ID", typeof(int));

            dt.Columns.Add("Description");



            // One row for each TypeDePeriodicite value, with TermePaiement.PeriodiciteToString
            // supplying the text shown.
            foreach (TermePaiement.TypeDePeriodicite item in Enum.GetValues(typeof(TermePaiement.TypeDePeriodicite)))

            {

                dt.Rows.Add((int)item, TermePaiement.PeriodiciteToString(item));

            }



            // DisplayMember and ValueMember are set before DataSource, so the binding uses them
            // from the start.
            cmbPeriodicite.DisplayMember = "Description";

            cmbPeriodicite.ValueMember = "ID";

            cmbPeriodicite.DataSource = dt;



            // Builds the blank grid rows for the loaded list.
            RemplirTbl();

        }



        /// <summary>
        /// Called at load and after every radio change.
        /// </summary>
        private void TabStopFalse()

        {

            rdnFinMois.TabStop = false;

            rdnSelonDateFixe.TabStop = false;

            rdnSelonFacture.TabStop = false;

            rdnSurLivraison.TabStop = false;

            rdnPaiementPeriodique.TabStop = false;

        }

        #endregion -------------------------------------------------------------------------------



        #region ----------------------------------- METHODES ------------------------------

        /// <summary>
        /// Runs only when the user has typed in the box (Modified). The value is read through
        /// Methodes.champDecimal, a negative value becomes 0, and the result is divided by 100 and
        /// shown as a percentage with three decimals. For example, 2.5 becomes 0.025 and is shown
        /// as 2.500 followed by the culture's percent sign.
        /// </summary>
        private void DiscountValidatingEvent(object sender, System.ComponentModel.CancelEventArgs e)

        {

            if (!((TextBox)sender).Modified)

                return;

            var valeur = Methodes.champDecimal(((TextBox)sender).Text);

            if (valeur < 0)

                valeur = 0;

            valeur /= 100;

            ((TextBox)sender).Text = valeur.ToString("P3");



            ((TextBox)sender).Modified = false;

            // Modified is cleared just above, so leaving the box again does not divide the value a
            // second time.
            this.qitmEnregistrer.Enabled = true;

        }



        /// <summary>
        /// Undoes the Util.GetCouleurTextbox highlight that qitmEnregistrer_MenuItemActivated sets
        /// on a missing required field.
        /// </summary>
        private void TextChangedEvent(object sender, System.EventArgs e)

        {

            ((Control)sender).BackColor = System.Drawing.SystemColors.Window;

            this.qitmEnregistrer.Enabled = true;

        }



        /// <summary>
        /// Shows only the panel that matches the checked button; "sur livraison" shows none. Focus
        /// moves to the panel's first field only when the user clicked, not while affTerme is set.
        /// </summary>
        private void CheckChangedEvent(object sender, EventArgs e)

        {

            if (rdnSurLivraison.Checked)

            {

                grpFinDeMois.Visible = false;

                grpSelonDateFixe.Visible = false;

                grpSelonFacture.Visible = false;

                grpPaiementPeriodique.Visible = false;

            }

            else if (rdnFinMois.Checked)

            {

                grpFinDeMois.Visible = true;

                grpSelonDateFixe.Visible = false;

                grpSelonFacture.Visible = false;

                grpPaiementPeriodique.Visible = false;

                if (!affTerme)

                    txtEscompteFinMois.Focus();

            }

            else if (rdnSelonDateFixe.Checked)

            {

                grpFinDeMois.Visible = false;

                grpSelonDateFixe.Visible = true;

                grpSelonFacture.Visible = false;

                grpPaiementPeriodique.Visible = false;

                if (!affTerme)

                    txtDateFixe.Focus();

            }

            else if (rdnSelonFacture.Checked)

            {

                grpFinDeMois.Visible = false;

                grpSelonDateFixe.Visible = false;

                grpSelonFacture.Visible = true;

                grpPaiementPeriodique.Visible = false;

                if (!affTerme)

                    txtPaiementDuSelonFacture.Focus();

            }

            else if (rdnPaiementPeriodique.Checked)

            {

                grpFinDeMois.Visible = false;

                grpSelonDateFixe.Visible = false;

                grpSelonFacture.Visible = false;

                grpPaiementPeriodique.Visible = true;

                if (!affTerme)

                    cmbPeriodicite.Focus();

            }



            // Puts the radio buttons back out of the tab order after the change.
            TabStopFalse();

            // Also runs during a load or a reset. txtNumero_Validating and ViderEcran disable Save
            // again after checking a button.
            this.qitmEnregistrer.Enabled = true;

        }



        /// <summary>
        /// In virtual mode the rows carry no data; only their count matters. Rows.Add(int) rejects
        /// a count below 1, hence the guard for an empty list.
        /// </summary>
        private void RemplirTbl()

        {

            dgvTerme.Rows.Clear();

            if (lstTermesPmt.Count > 0)

                dgvTerme.Rows.Add(lstTermesPmt.Count);



            // Leaves no cell selected after the rebuild.
            dgvTerme.ClearSelection();

        }



        /// <summary>
        /// Puts every field back to its designer default and selects "sur livraison", which hides
        /// all panels.
        /// </summary>
        private void ViderEcran()

        {

            txtNumero.ResetText();

            txtAbbreviation.ResetText();

            txtDescription.ResetText();

            // Spinners with a Minimum of 0 go to 0.
            txtDateFixe.Value = 0;

            txtEscompteDateFixe.ResetText();

            txtEscompteFinMois.ResetText();

            txtEscomptePermisDateFixe.Value = 0;

            txtEscomptePermisFinMois.Value = 0;

            txtEscomptePermisSelonFacture.Value = 0;

            txtEscompteSelonFacture.ResetText();

            txtIntervallePaiementPeriodictie.Value = 0;

            txtNbrePaiementPeriodicite.Value = 0;

            txtPaiementDuSelonFacture.Value = 0;

            // These four spinners have a Minimum of 1, so they go back to 1; setting 0 would
            // throw.
            txtNbreMoisSuivantDateFixe.Value = 1;

            txtNbreMoisSuivantEscDateFixe.Value = 1;

            txtNbreMoisSuivantEscFinMois.Value = 1;

            txtNbreMoisSuivantFinMois.Value = 1;

            // Checking the button fires CheckChangedEvent, which enables Save. Save must therefore
            // be disabled after this line.
            rdnSurLivraison.Checked = true;

            this.qitmEnregistrer.Enabled = false;

            // Clearing Modified stops the next Validating of txtNumero from trying to load a term.
            txtNumero.Modified = false;



            if (string.IsNullOrWhiteSpace(txtNumero.Text))

                txtNumero.Focus();

        }



        /// <summary>
        /// Returns one more than the highest idterme_paiement in the list, or 1 when the list is
        /// null or empty. For example, ids 3 and 7 give 8. If 8 is then deleted, the next new term
        /// gets 8 again.
        /// </summary>
        private int GetNextID()

        {

            int id = 0;



            if (lstTermesPmt != null && lstTermesPmt.Count > 0)

                id = lstTermesPmt.Max(c => c.idterme_paiement);



            id++;

            return id;

        }



        /// <summary>
        /// Returns the form's current list object itself, not a copy.
        /// </summary>
        public List<TermesPaiementJson> GetLstTermesPmt()

        {

            return lstTermesPmt;

        }



        /// <summary>
        /// Shows a message and returns false when there are no terms; otherwise it returns true
        /// without showing anything.
        /// </summary>
        public bool Validation()

        {

            string title = "Termes de paiement";

            if (lang != "fr")

                title = "Payment terms";



            if (lstTermesPmt == null || lstTermesPmt.Count <= 0)

            {

                string message = "";

                if (lang == "fr")

                    message = "Vous devez avoir au moins un terme de paiement";

                else

                    message = "You must have at least one payment term";



                MessageBox.Show(message, title);

                return false;

            }

            return true;

        }

        #endregion -------------------------------------------------------------------------------



        #region ----------------------------------- EVENT ------------------------------

        /// <summary>
        /// Called by the virtual-mode grid for each visible cell. The index check keeps the lookup
        /// inside the list. The image columns fall through to default, so they show the image set
        /// in the designer.
        /// </summary>
        private void dgvTerme_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)

        {

            if (e.RowIndex > -1 && e.RowIndex < lstTermesPmt.Count)

            {

                TermesPaiementJson terme = lstTermesPmt[e.RowIndex];



                switch (dgvTerme.Columns[e.ColumnIndex].Name)

                {

                    case "ColNumero":

                        e.Value = terme.numero;

                        break;

                    case "ColAbreviation":

                        e.Value = terme.abreviation;

                        break;

                    case "ColDescription":

                        e.Value = terme.description;

                        break;

                    case "ColType":

                        // type_terme is stored as an int and cast back to TypeDeTerme so it can be
                        // shown as text.
                        e.Value = TermePaiement.TypeTermeToString((TermePaiement.TypeDeTerme)terme.type_terme);

                        break;

                    default:

                        break;

                }

            }

        }



        /// <summary>
        /// Checks the number, abbreviation and description in that order, then the one required
        /// count for the chosen type. The first failure highlights that control, focuses it and
        /// returns without saving. Discounts and discount periods are optional.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)

        {

            if (string.IsNullOrWhiteSpace(txtNumero.Text))

            {

                txtNumero.BackColor = Util.GetCouleurTextbox;

                txtNumero.Focus();

                return;

            }



            if (string.IsNullOrWhiteSpace(txtAbbreviation.Text))

            {

                txtAbbreviation.BackColor = Util.GetCouleurTextbox;

                txtAbbreviation.Focus();

                return;

            }



            if (string.IsNullOrWhiteSpace(txtDescription.Text))

            {

                txtDescription.BackColor = Util.GetCouleurTextbox;

                txtDescription.Focus();

                return;

            }



            if (rdnSelonFacture.Checked && txtPaiementDuSelonFacture.Value <= 0)

            {

                txtPaiementDuSelonFacture.BackColor = Util.GetCouleurTextbox;

                txtPaiementDuSelonFacture.Focus();

                return;

            }



            if (rdnSelonDateFixe.Checked && txtDateFixe.Value <= 0)

            {

                txtDateFixe.BackColor = Util.GetCouleurTextbox;

                txtDateFixe.Focus();

                return;

            }



            if (rdnPaiementPeriodique.Checked && txtNbrePaiementPeriodicite.Value <= 0)

            {

                txtNbrePaiementPeriodicite.BackColor = Util.GetCouleurTextbox;

                txtNbrePaiementPeriodicite.Focus();

                return;

            }



            // If no other button is checked, the term is saved as periodic.
            TermePaiement.TypeDeTerme type;



            if (rdnSurLivraison.Checked)

                type = TermePaiement.TypeDeTerme.payableSurLivraison;

            else if (rdnSelonFacture.Checked)

                type = TermePaiement.TypeDeTerme.payableSelonDateFacture;

            else if (rdnSelonDateFixe.Checked)

                type = TermePaiement.TypeDeTerme.payableSelonDateFixe;

            else if (rdnFinMois.Checked)

                type = TermePaiement.TypeDeTerme.payableFinDuMois;

            else

                type = TermePaiement.TypeDeTerme.paiementPeriodique;



            // Looks up the number without regard to case, after trimming. An existing term is
            // updated in place and keeps its id and stored number; otherwise a new entry is made
            // with the next id.
            TermesPaiementJson terme = lstTermesPmt.Find(t => t.numero.ToUpper() == txtNumero.Text.Trim().ToUpper());



            if (terme == null)

            {

                terme = new TermesPaiementJson();

                terme.idterme_paiement = GetNextID();

                terme.numero = txtNumero.Text.Trim();

            }



            terme.abreviation = txtAbbreviation.Text.Trim();

            terme.description = txtDescription.Text.Trim();

            terme.type_terme = (int)type;

            // Every type-specific field is reset before the switch, so a term whose type changed
            // keeps no values from its old type. A type_periodicite of -1 means no periodicity.
            terme.paiement_du = 0;

            terme.escompte = 0;

            terme.escompte_permis = 0;

            terme.type_periodicite = -1;

            terme.nbre_paiement = 0;

            terme.intervalle_paiement = 0;

            terme.nbre_mois_suivant = 0;

            terme.nbre_mois_suivant_esc = 0;



            switch (type)

            {

                case TermePaiement.TypeDeTerme.payableSelonDateFacture:

                    // The discount is stored as a fraction: the parsed value divided by 100, so
                    // 2.5 is stored as 0.025.
                    terme.paiement_du = Convert.ToInt32(txtPaiementDuSelonFacture.Value);

                    terme.escompte = Methodes.champDecimal(txtEscompteSelonFacture.Text) / 100;

                    terme.escompte_permis = Convert.ToInt32(txtEscomptePermisSelonFacture.Value);

                    break;

                case TermePaiement.TypeDeTerme.payableSelonDateFixe:

                    // For the fixed-date type, paiement_du holds the txtDateFixe value, which is 1
                    // to 31 once the check above has passed.
                    terme.paiement_du = Convert.ToInt32(txtDateFixe.Value);

                    terme.nbre_mois_suivant = Convert.ToInt32(txtNbreMoisSuivantDateFixe.Value);

                    terme.escompte = Methodes.champDecimal(txtEscompteDateFixe.Text) / 100;

                    terme.escompte_permis = Convert.ToInt32(txtEscomptePermisDateFixe.Value);

                    terme.nbre_mois_suivant_esc = Convert.ToInt32(txtNbreMoisSuivantEscDateFixe.Value);

                    break;

                case TermePaiement.TypeDeTerme.payableFinDuMois:

                    terme.nbre_mois_suivant = Convert.ToInt32(txtNbreMoisSuivantFinMois.Value);

                    terme.escompte = Methodes.champDecimal(txtEscompteFinMois.Text) / 100;

                    terme.escompte_permis = Convert.ToInt32(txtEscomptePermisFinMois.Value);

                    terme.nbre_mois_suivant_esc = Convert.ToInt32(txtNbreMoisSuivantEscFinMois.Value);

                    break;

                case TermePaiement.TypeDeTerme.paiementPeriodique:

                    terme.type_periodicite = Convert.ToInt32(cmbPeriodicite.SelectedValue);

                    terme.nbre_paiement = Convert.ToInt32(txtNbrePaiementPeriodicite.Value);

                    terme.intervalle_paiement = Convert.ToInt32(txtIntervallePaiementPeriodictie.Value);



                    // The payment interval is kept only when the periodicity ID is 0; any other
                    // periodicity stores 0.
                    if (terme.type_periodicite != 0)

                        terme.intervalle_paiement = 0;

                    break;

                default:

                    break;

            }



            // A term that is not yet in the list is appended, the list is re-sorted and the rows
            // are rebuilt. An existing term was already changed in place, so a repaint is enough.
            if (lstTermesPmt.Find(m => m.numero.ToUpper() == terme.numero.ToUpper()) == null)

            {

                lstTermesPmt.Add(terme);

                // OrderBy builds a new list, so lstTermesPmt now refers to a different object than
                // before.
                lstTermesPmt = lstTermesPmt.OrderBy(m => m.abreviation).ToList();

                RemplirTbl();

            }

            else

            {

                dgvTerme.Refresh();

            }



            // Clears the form and disables Save, ready for the next entry.
            ViderEcran();

            txtNumero.Focus();

        }



        /// <summary>
        /// Handles clicks on the two image columns, using the row index to find the matching term
        /// in lstTermesPmt.
        /// </summary>
        private void dgvTerme_CellClick(object sender, DataGridViewCellEventArgs e)

        {

            if (e.RowIndex > -1 && e.RowIndex < lstTermesPmt.Count)

            {

                switch (dgvTerme.Columns[e.ColumnIndex].Name)

                {

                    case "ColSupprimer":

                        if (MessageBox.Show(lang == "fr" ? "Désirez-vous supprimer ce terme de paiement?" : "Do you want to delete this payment term?", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))

                            return;



                        // Removes the term, then drops the last blank row so the counts match
                        // again. After Refresh, later rows move up by one. For example, with 5
                        // terms, deleting row 1 leaves 4 rows showing items 0, 2, 3 and 4.
                        lstTermesPmt.RemoveAt(e.RowIndex);



                        dgvTerme.Rows.RemoveAt(dgvTerme.RowCount - 1);

                        dgvTerme.Refresh();

                        break;

                    case "ColModifier":

                        // Puts the number in the box and marks it modified, then calls the
                        // Validating handler directly so the term loads. The handler does not use
                        // its arguments, so passing null is accepted.
                        txtNumero.Text = lstTermesPmt[e.RowIndex].numero;

                        txtNumero.Modified = true;

                        txtNumero_Validating(null, null);

                        break;

                    default:

                        break;

                }

            }

        }



        private void qitmReinitialiser_MenuItemActivated(object sender, QMenuEventArgs e)

        {

            ViderEcran();

        }



        /// <summary>
        /// Runs when the number box is left after an edit, or from the grid's edit column. Modified
        /// is cleared first so the load is not repeated. An empty number clears the form. An
        /// unknown number leaves the other fields as typed, ready to enter a new term.
        /// </summary>
        private void txtNumero_Validating(object sender, System.ComponentModel.CancelEventArgs e)

        {

            if (!txtNumero.Modified)

                return;

            txtNumero.Modified = false;



            if (string.IsNullOrWhiteSpace(txtNumero.Text))

            {

                ViderEcran();

                return;

            }



            // Set for the whole load, so radio changes do not move focus.
            affTerme = true;



            var terme = lstTermesPmt.Find(t => t.numero.ToUpper() == txtNumero.Text.Trim().ToUpper());



            if (terme != null)

            {

                txtNumero.Text = terme.numero;

                txtAbbreviation.Text = terme.abreviation;

                txtDescription.Text = terme.description;



                // Each case fills the panel fields first and checks the button last, which shows
                // the panel. Stored values above a spinner's Maximum, such as a paiement_du over
                // 300, make the assignment throw.
                switch ((TermePaiement.TypeDeTerme)terme.type_terme)

                {

                    case TermePaiement.TypeDeTerme.payableSurLivraison:

                        rdnSurLivraison.Checked = true;

                        break;

                    case TermePaiement.TypeDeTerme.payableSelonDateFacture:

                        txtPaiementDuSelonFacture.Value = terme.paiement_du != 0 ? terme.paiement_du : 0;

                        // The stored fraction is shown in percent form, so 0.025 appears as 2.500
                        // followed by the percent sign.
                        txtEscompteSelonFacture.Text = (terme.escompte != 0 ? terme.escompte : 0).ToString("P3");

                        txtEscomptePermisSelonFacture.Value = terme.escompte_permis != 0 ? terme.escompte_permis : 0;

                        rdnSelonFacture.Checked = true;

                        break;

                    case TermePaiement.TypeDeTerme.payableSelonDateFixe:

                        txtDateFixe.Value = terme.paiement_du != 0 ? terme.paiement_du : 0;

                        // A stored 0 is shown as 1, because this spinner's Minimum is 1.
                        txtNbreMoisSuivantDateFixe.Value = terme.nbre_mois_suivant != 0 ? terme.nbre_mois_suivant : 1;

                        txtEscompteDateFixe.Text = (terme.escompte != 0 ? terme.escompte : 0).ToString("P3");

                        txtEscomptePermisDateFixe.Value = terme.escompte_permis != 0 ? terme.escompte_permis : 0;

                        txtNbreMoisSuivantEscDateFixe.Value = terme.nbre_mois_suivant_esc != 0 ? terme.nbre_mois_suivant_esc : 1;

                        rdnSelonDateFixe.Checked = true;

                        break;

                    case TermePaiement.TypeDeTerme.payableFinDuMois:

                        txtNbreMoisSuivantFinMois.Value = terme.nbre_mois_suivant != 0 ? terme.nbre_mois_suivant : 1;

                        txtEscompteFinMois.Text = (terme.escompte != 0 ? terme.escompte : 0).ToString("P3");

                        txtEscomptePermisFinMois.Value = terme.escompte_permis != 0 ? terme.escompte_permis : 0;

                        txtNbreMoisSuivantEscFinMois.Value = terme.nbre_mois_suivant_esc != 0 ? terme.nbre_mois_suivant_esc : 1;

                        rdnFinMois.Checked = true;

                        break;

                    case TermePaiement.TypeDeTerme.paiementPeriodique:

                        // A missing periodicity (-1) is shown as the combo entry whose ID is 3.
                        cmbPeriodicite.SelectedValue = terme.type_periodicite != -1 ? terme.type_periodicite : 3;

                        txtNbrePaiementPeriodicite.Value = terme.nbre_paiement != 0 ? terme.nbre_paiement : 0;

                        txtIntervallePaiementPeriodictie.Value = terme.intervalle_paiement != 0 ? terme.intervalle_paiement : 0;

                        rdnPaiementPeriodique.Checked = true;

                        break;

                    default:

                        break;

                }



                // Filling the fields fired the change handlers, which enabled Save. It is disabled
                // again so a term that was only loaded does not appear edited.
                this.qitmEnregistrer.Enabled = false;

            }

            affTerme = false;

        }



        /// <summary>
        /// One payment term as stored in the JSON file; Json.NET matches these property names to
        /// the file's keys. type_terme holds a TypeDeTerme value. escompte is a fraction.
        /// paiement_du means a number of days for the invoice-date type and the txtDateFixe value
        /// for the fixed-date type.
        /// </summary>
        public class TermesPaiementJson

        {

            public int idterme_paiement { get; set; }

            public string numero { get; set; }

            public string abreviation { get; set; }

            public string description { get; set; }

            public int type_terme { get; set; }

            public int paiement_du { get; set; }

            public decimal escompte { get; set; }

            public int escompte_permis { get; set; }

            public int type_periodicite { get; set; }

            public int nbre_paiement { get; set; }

            public int intervalle_paiement { get; set; }

            public int nbre_mois_suivant { get; set; }

            public int nbre_mois_suivant_esc { get; set; }

        }

        #endregion -------------------------------------------------------------------------------



    }

}
