/*
 * Edits payment terms stored through the shared database singleton. A number box selects a term or
 * starts a new one, radio buttons pick one of five term types, and the matching group box holds
 * that type's fields, while a virtual-mode grid lists every existing term. Loading runs through
 * txtNumero_Validating, which every navigation path (first, last, previous, next, grid
 * double-click, search dialog) reaches by setting the number, marking it Modified and calling the
 * handler directly. Saving runs through Enregistrer, which validates, writes the term, clears the
 * screen and reloads the grid. The isModify flag is set by every change handler and cleared after
 * loads and clears; it decides whether each leaving action first offers to save, and a failed save
 * stops that action.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public partial class frmTermesPaiement : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Constructeur

        /// <summary>
        /// The order matters: controls must exist before ChargerTraduction replaces their texts.
        /// Chargement hooks its handlers only after the designer has already checked
        /// rdnSurLivraison, so that initial state raises no CheckChangedEvent.
        /// </summary>
        public frmTermesPaiement()
        {
            InitializeComponent();

            ChargerTraduction();

            Chargement();
        }

        #endregion Constructeur

        /// <summary>
        /// Chargement moves every type group box to this point so they overlap in one slot, and
        /// CheckChangedEvent shows at most one of them. The values equal grpSelonFacture's designer
        /// location.
        /// </summary>
        private const int GROUPBOX_X = 514;
        private const int GROUPBOX_Y = 126;

        #region Variables

        /// <summary>
        /// Term loaded from the database through the number box; null while the screen is empty or
        /// holds a new, unsaved number. When it is set, Enregistrer saves to this term's number and
        /// the save prompts name it.
        /// </summary>
        TermePaiement termeEnCours = null;
        /// <summary>
        /// Backing list for the virtual-mode grid: row i shows lstTermes[i], so sorting this list
        /// and calling RemplirTbl(false) reorders the grid without a database read.
        /// </summary>
        List<TermePaiement> lstTermes = null;
        /// <summary>
        /// True while an edit is pending. Every change handler sets it; ViderEcran clears it, as
        /// does the end of a term load. Each action that leaves the current term checks it to offer
        /// a save.
        /// </summary>
        bool isModify = false;
        /// <summary>
        /// True only while txtNumero_Validating copies a stored term into the controls, so
        /// CheckChangedEvent does not move focus into the type's group box during a load.
        /// </summary>
        bool affTerme = false;
        /// <summary>
        /// Number last passed to ViderEcran. It is non-empty when the screen was cleared for a
        /// number that did not exist yet, and Enregistrer falls back to it as its own comment
        /// describes.
        /// </summary>
        string numeroNouveauTerme = null;

        #endregion

        #region Methode

        #region Chargement

        /// <summary>
        /// Hooks the form's handlers, stacks the type group boxes and fills the periodicity list;
        /// the constructor calls it once.
        /// </summary>
        void Chargement()
        {
            #region Evenement

            // Hands the editable controls to EvenementControle before the form's own handlers are
            // hooked below.
            new EvenementControle(this).ActiverEntree(txtNumero, txtAbbreviation, txtDescription, txtDateFixe, txtEscompteDateFixe, txtEscompteFinMois, txtEscomptePermisDateFixe,
                                                                        txtEscomptePermisFinMois, txtEscomptePermisSelonFacture, txtEscompteSelonFacture, txtPaiementDuSelonFacture, cmbPeriodicite, txtNbrePaiementPeriodicite, txtIntervallePaiementPeriodictie,
                                                                        txtNbreMoisSuivantDateFixe, txtNbreMoisSuivantEscDateFixe, txtNbreMoisSuivantEscFinMois, txtNbreMoisSuivantFinMois);

            // Takes the radio buttons out of the tab order here, and again after every radio
            // change in CheckChangedEvent.
            TabStopFalse();

            // All five type radios share one handler, which reads which radio is checked rather
            // than which one raised the event. A click raises it twice, once for the radio losing
            // the check and once for the one gaining it, and both calls give the same result.
            rdnFinMois.CheckedChanged += CheckChangedEvent;
            rdnSelonDateFixe.CheckedChanged += CheckChangedEvent;
            rdnSelonFacture.CheckedChanged += CheckChangedEvent;
            rdnSurLivraison.CheckedChanged += CheckChangedEvent;
            rdnPaiementPeriodique.CheckedChanged += CheckChangedEvent;
            
            // The three discount text boxes reformat their entry as a percentage when focus leaves
            // them.
            txtEscompteDateFixe.Validating += DiscountValidatingEvent;
            txtEscompteFinMois.Validating += DiscountValidatingEvent;
            txtEscompteSelonFacture.Validating += DiscountValidatingEvent;

            // Text boxes use TextChanged and the NumericUpDown boxes use ValueChanged, but all of
            // them go to TextChangedEvent. That handler clears the highlight colour left by
            // Enregistrer and marks the form as modified. txtNumero is not in this list, so
            // changing only the number does not set isModify.
            txtAbbreviation.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtPaiementDuSelonFacture.ValueChanged += TextChangedEvent;
            txtEscompteSelonFacture.TextChanged += TextChangedEvent;
            txtEscomptePermisSelonFacture.ValueChanged += TextChangedEvent;
            txtDateFixe.ValueChanged += TextChangedEvent;
            txtEscompteDateFixe.TextChanged += TextChangedEvent;
            txtEscomptePermisDateFixe.ValueChanged += TextChangedEvent;
            txtEscompteFinMois.TextChanged += TextChangedEvent;
            txtEscomptePermisFinMois.ValueChanged += TextChangedEvent;
            txtNbrePaiementPeriodicite.ValueChanged += TextChangedEvent;
            txtIntervallePaiementPeriodictie.ValueChanged += TextChangedEvent;
            txtNbreMoisSuivantDateFixe.ValueChanged += TextChangedEvent;
            txtNbreMoisSuivantEscDateFixe.ValueChanged += TextChangedEvent;
            txtNbreMoisSuivantEscFinMois.ValueChanged += TextChangedEvent;
            txtNbreMoisSuivantFinMois.ValueChanged += TextChangedEvent;
            txtPmtEnRetard.ValueChanged += TextChangedEvent;

            #endregion

            // The designer spreads the group boxes down the form. Placing them all at the same
            // point makes them share one slot, and CheckChangedEvent chooses which one is visible.
            grpFinDeMois.Location = new Point(GROUPBOX_X, GROUPBOX_Y);
            grpSelonDateFixe.Location = new Point(GROUPBOX_X, GROUPBOX_Y);
            grpSelonFacture.Location = new Point(GROUPBOX_X, GROUPBOX_Y);
            grpPaiementPeriodique.Location = new Point(GROUPBOX_X, GROUPBOX_Y);

            // The periodicity list is built from every value of the TypeDePeriodicite enum, with
            // the int value as ID and PeriodiciteToString as the shown text. Because ValueMember
            // is ID, SelectedValue yields that int, which Enregistrer casts back to the enum.
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Description");

            foreach (TermePaiement.TypeDePeriodicite item in Enum.GetValues(typeof(TermePaiement.TypeDePeriodicite)).Cast<TermePaiement.TypeDePeriodicite>())
            {
                table.Rows.Add((int)item, TermePaiement.PeriodiciteToString(item));
            }
            // DisplayMember and ValueMember are set before DataSource so the binding uses them
            // from the start. Any SelectedIndexChanged raised by the binding marks the form
            // modified, and the ViderEcran call in the Shown handler clears that.
            cmbPeriodicite.DisplayMember = "Description";
            cmbPeriodicite.ValueMember = "ID";
            cmbPeriodicite.DataSource = table;
        }

        /// <summary>
        /// Replaces the designer's French texts with English ones only when Langue.IsAnglais is
        /// true; otherwise the designer texts stay. The ColDescription and ColType headers are not
        /// changed here.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Payment terms";
                qitmQuitter.Title = "Close";
                qitmEnregistrer.Title = "Save";
                qitmViderEcran.Title = "Empty screen";
                qitmSupprimer.Title = "Delete";
                qitmChangerCode.Title = "Change number";


                label1.Text = "Number";
                label3.Text = "Abbreviation";
                rdnSurLivraison.Text = "Cash on delivery";
                rdnSelonFacture.Text = "Payable according to the invoice date";
                rdnSelonDateFixe.Text = "Payable according to a fixed date";
                rdnFinMois.Text = "Payable at month end";
                rdnPaiementPeriodique.Text = "Periodic payment";

                label4.Text = "Payment due in";
                label5.Text = "days after invoice date";
                label12.Text = "Discount (%)";
                label13.Text = "Discount allowed for";
                label14.Text = "days after invoice date";

                label7.Text = "The";
                label10.Text = "of the";
                label25.Text = "month following the date of the invoice";
                label17.Text = "Discount (%)";
                label16.Text = "Discount allowed until the";
                label15.Text = "of the";
                label26.Text = "month following the date of the invoice";

                label27.Text = "Payable at the end of the";
                label28.Text = "month following the date of the invoice";
                label20.Text = "Discount (%)";
                label19.Text = "Discount allowed until the";
                label18.Text = "of the";
                label29.Text = "month following the date of the invoice";

                label6.Text = "Periodicity";
                label21.Text = "Number of payments";
                label22.Text = "Interval of payments";
                label23.Text = "Days";

                label24.Text = "Existing payment terms";
                ColNumero.HeaderText = "Number";
                ColAbreviation.HeaderText = "Abbreviation";

                label30.Text = "Late payments verification";
                label31.Text = "Configure an additional delay (in number of days)";
            }
        }

        #endregion

        /// <summary>
        /// Called again after every type change so that tabbing never stops on the type radios.
        /// </summary>
        void TabStopFalse()
        {
            rdnFinMois.TabStop = false;
            rdnSelonDateFixe.TabStop = false;
            rdnSelonFacture.TabStop = false;
            rdnSurLivraison.TabStop = false;
            rdnPaiementPeriodique.TabStop = false;
        }

        #region Enregistrement

        /// <summary>
        /// Returns false after highlighting and focusing the first invalid field. Returns true
        /// after the term has been written, the screen cleared and the grid reloaded; callers that
        /// leave the current term go on only on true. Checks run in screen order: number,
        /// abbreviation, description, then the one numeric field the chosen type needs.
        /// </summary>
        bool Enregistrer()
        {
            // The highlight stays until the user edits the field, because txtNumero_TextChanged
            // and TextChangedEvent set the back colour back to Window.
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtAbbreviation.Text))
            {
                txtAbbreviation.BackColor = Util.GetCouleurTextbox;
                txtAbbreviation.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                txtDescription.BackColor = Util.GetCouleurTextbox;
                txtDescription.Focus();
                return false;
            }

            // Only the checked type's required field is tested: the days after the invoice for
            // invoice-date terms, the day of the month for fixed-date terms, and the payment count
            // for periodic terms. The day box allows 0 to 31, so 1 to 31 passes. Month-end terms
            // need no test here because their month boxes have a minimum of 1.
            if (rdnSelonFacture.Checked && txtPaiementDuSelonFacture.Value <= 0)
            {
                txtPaiementDuSelonFacture.BackColor = Util.GetCouleurTextbox;
                txtPaiementDuSelonFacture.Focus();
                return false;
            }

            if (rdnSelonDateFixe.Checked && txtDateFixe.Value <= 0)
            {
                txtDateFixe.BackColor = Util.GetCouleurTextbox;
                txtDateFixe.Focus();
                return false;
            }

            if (rdnPaiementPeriodique.Checked && txtNbrePaiementPeriodicite.Value <= 0)
            {
                txtNbrePaiementPeriodicite.BackColor = Util.GetCouleurTextbox;
                txtNbrePaiementPeriodicite.Focus();
                return false;
            }

            // Once a term is loaded, the save targets the number it was loaded with, not whatever
            // the number box now holds. A new term keeps the number it was started under when the
            // box now holds another existing term's number.
            string numBase = txtNumero.Text.Trim();
            if (termeEnCours != null)
                numBase = termeEnCours.Numero;
            else if (!string.IsNullOrWhiteSpace(numeroNouveauTerme) && Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(numBase) != null)
                numBase = numeroNouveauTerme;

            // The type follows the checked radio; when none of the first four is checked, the term
            // is periodic.
            TermePaiement.TypeDeTerme type;
            if (rdnSurLivraison.Checked)
                type = TermePaiement.TypeDeTerme.payableSurLivraison;
            else
                if (rdnSelonFacture.Checked)
                type = TermePaiement.TypeDeTerme.payableSelonDateFacture;
            else
                if (rdnSelonDateFixe.Checked)
                type = TermePaiement.TypeDeTerme.payableSelonDateFixe;
            else
                if (rdnFinMois.Checked)
                type = TermePaiement.TypeDeTerme.payableFinDuMois;
            else
                type = TermePaiement.TypeDeTerme.paiementPeriodique;

            // Reads the stored term for the chosen number. An existing term keeps its Id and only
            // has its common fields overwritten; a missing one becomes a new TermePaiement with Id
            // 0 and empty optional fields.
            TermePaiement terme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(numBase);

            if (terme != null)
            {
                terme.Abreviation = txtAbbreviation.Text.Trim();
                terme.Description = txtDescription.Text.Trim();
                terme.TypeTerme = type;

            }
            else
                terme = new TermePaiement(0, numBase, txtAbbreviation.Text.Trim(), txtDescription.Text.Trim(), type,
                                                                null, null, null, null, null, null, null, null);

            // Every type-specific field is reset to null before the switch fills only the fields
            // of the chosen type. Changing a fixed-date term to cash on delivery, for example,
            // leaves no old days, discounts or month counts on it. The late-payment delay is
            // written for every type, even when its panel is hidden.
            terme.VerificationPmtEnRetard = Convert.ToInt32(txtPmtEnRetard.Value);
            terme.PaiementDu = null;
            terme.Escompte = null;
            terme.EscomptePermis = null;
            terme.TypePeriodicite = null;
            terme.NbrePaiement = null;
            terme.IntervallePaiement = null;
            terme.NbreMoisSuivant = null;
            terme.NbreMoisSuivantEsc = null;

            switch (terme.TypeTerme)
            {
                case TermePaiement.TypeDeTerme.payableSelonDateFacture:
                    terme.PaiementDu = Convert.ToInt32(txtPaiementDuSelonFacture.Value);
                    // The discount box shows a percentage, so the figure read from it is divided
                    // by 100 to store a fraction. A box showing 2 percent is stored as 0.02, which
                    // matches the P3 formatting used when the term is loaded.
                    terme.Escompte = Methodes.champDecimal(txtEscompteSelonFacture.Text) / 100;
                    terme.EscomptePermis = Convert.ToInt32(txtEscomptePermisSelonFacture.Value);

                    break;
                case TermePaiement.TypeDeTerme.payableSelonDateFixe:
                    // For fixed-date terms, PaiementDu holds the day of the month (0 to 31 from
                    // its box) rather than a number of days. NbreMoisSuivant holds how many months
                    // after the invoice that day falls.
                    terme.PaiementDu = Convert.ToInt32(txtDateFixe.Value);
                    terme.NbreMoisSuivant = Convert.ToInt32(txtNbreMoisSuivantDateFixe.Value);
                    terme.Escompte = Methodes.champDecimal(txtEscompteDateFixe.Text) / 100;
                    terme.EscomptePermis = Convert.ToInt32(txtEscomptePermisDateFixe.Value);
                    terme.NbreMoisSuivantEsc = Convert.ToInt32(txtNbreMoisSuivantEscDateFixe.Value);

                    break;
                case TermePaiement.TypeDeTerme.payableFinDuMois:
                    terme.NbreMoisSuivant = Convert.ToInt32(txtNbreMoisSuivantFinMois.Value);
                    terme.Escompte = Methodes.champDecimal(txtEscompteFinMois.Text) / 100;
                    terme.EscomptePermis = Convert.ToInt32(txtEscomptePermisFinMois.Value);
                    terme.NbreMoisSuivantEsc = Convert.ToInt32(txtNbreMoisSuivantEscFinMois.Value);

                    break;
                case TermePaiement.TypeDeTerme.paiementPeriodique:
                    // SelectedValue is the ID column of the periodicity table, that is the enum's
                    // int value, so the cast restores the enum member.
                    terme.TypePeriodicite = (TermePaiement.TypeDePeriodicite)Convert.ToInt32(cmbPeriodicite.SelectedValue);
                    terme.NbrePaiement = Convert.ToInt32(txtNbrePaiementPeriodicite.Value);
                    terme.IntervallePaiement = Convert.ToInt32(txtIntervallePaiementPeriodictie.Value);
                    // The interval in days is kept only for the daily periodicity. For any other
                    // periodicity it is stored as null, whatever the hidden box holds.
                    if (terme.TypePeriodicite != TermePaiement.TypeDePeriodicite.journaliere)
                        terme.IntervallePaiement = null;
                    break;
            }

            // An Id above 0 means the term came from the database, so it is updated; a new term
            // has Id 0 and is inserted.
            if (terme.IdTermePaiement > 0)
                terme.Update();
            else
                terme.Insert();

            // Clearing after the save resets isModify and termeEnCours. The grid is then reloaded
            // from the database so an inserted term appears and changed abbreviations,
            // descriptions or types are shown.
            ViderEcran(string.Empty);
            txtNumero.Focus();
            RemplirTbl(true);

            return true;
        }

        #endregion

        /// <summary>
        /// Resets the screen to a blank term under the given number. An empty string gives a fully
        /// empty screen; a number that matched no stored term stays in the box and in
        /// numeroNouveauTerme for the next save.
        /// </summary>
        void ViderEcran(string numero)
        {
            txtNumero.Text = numero;
            numeroNouveauTerme = numero;
            txtAbbreviation.ResetText();
            txtDescription.ResetText();

            // The four month-count boxes are set to 1, not 0, because their Minimum is 1 and a
            // NumericUpDown throws when given a value below its Minimum.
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

            txtNbreMoisSuivantDateFixe.Value = 1;
            txtNbreMoisSuivantEscDateFixe.Value = 1;
            txtNbreMoisSuivantEscFinMois.Value = 1;
            txtNbreMoisSuivantFinMois.Value = 1;

            txtPmtEnRetard.Value = 0;

            // Checking cash on delivery hides every type group box and the late-payment panel
            // through CheckChangedEvent.
            rdnSurLivraison.Checked = true;

            // These resets must come after the field assignments above. Each of those assignments
            // can raise TextChangedEvent or CheckChangedEvent, which set isModify and enable Save
            // again.
            isModify = false;

            qitmEnregistrer.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmChangerCode.Enabled = false;
         
            // Marking the number unmodified makes txtNumero_Validating ignore the next focus loss
            // unless the user types a different number.
            txtNumero.Modified = false;

            termeEnCours = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                txtNumero.Focus();
        }

        /// <summary>
        /// The grid runs in virtual mode: it only gets a row count here, and
        /// dgvTerme_CellValueNeeded pulls each cell from lstTermes. Passing false reuses the
        /// current, possibly re-sorted list. That requires lstTermes to have been loaded once,
        /// which the Shown handler does.
        /// </summary>
        void RemplirTbl(bool loadFromDB)
        {
            dgvTerme.Rows.Clear();

            if (loadFromDB)
                lstTermes = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement(null, null);

            // The guard skips Rows.Add for an empty list, since Rows.Add with a count adds that
            // many rows and does not accept zero.
            if (lstTermes.Count > 0)
                dgvTerme.Rows.Add(lstTermes.Count);

            // Clearing the selection leaves no row highlighted after a reload, so nothing looks
            // loaded until the user double-clicks a row.
            dgvTerme.ClearSelection();
        }

        #endregion

        #region Evenement

        #region ToolItem

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        #endregion

        #region Changed Event

        /// <summary>
        /// Shows the group box of the checked type and hides the other three. The late-payment
        /// panel is shown only for the invoice-date, fixed-date and month-end types. Outside a load
        /// (affTerme false), focus moves to the first field of the newly shown box. Any radio
        /// change, including one made by a load or a clear, marks the form as modified, and the
        /// code that loads or clears resets the flag afterwards.
        /// </summary>
        void CheckChangedEvent(object sender, EventArgs e)
        {
            if (rdnSurLivraison.Checked)
            {
                grpFinDeMois.Visible = false;
                grpSelonDateFixe.Visible = false;
                grpSelonFacture.Visible = false;
                grpPaiementPeriodique.Visible = false;
                pnlPmtEnRetard.Visible = false;
            }
            else
                if (rdnFinMois.Checked)
            {
                grpFinDeMois.Visible = true;
                grpSelonDateFixe.Visible = false;
                grpSelonFacture.Visible = false;
                grpPaiementPeriodique.Visible = false;
                pnlPmtEnRetard.Visible = true;
                if (!affTerme)
                    txtEscompteFinMois.Focus();
            }
            else
                    if (rdnSelonDateFixe.Checked)
            {
                grpFinDeMois.Visible = false;
                grpSelonDateFixe.Visible = true;
                grpSelonFacture.Visible = false;
                grpPaiementPeriodique.Visible = false;
                pnlPmtEnRetard.Visible = true;
                if (!affTerme)
                    txtDateFixe.Focus();
            }
            else
                        if (rdnSelonFacture.Checked)
            {
                grpFinDeMois.Visible = false;
                grpSelonDateFixe.Visible = false;
                grpSelonFacture.Visible = true;
                grpPaiementPeriodique.Visible = false;
                pnlPmtEnRetard.Visible = true;
                if (!affTerme)
                    txtPaiementDuSelonFacture.Focus();
            }
            else
                if (rdnPaiementPeriodique.Checked)
            {
                grpFinDeMois.Visible = false;
                grpSelonDateFixe.Visible = false;
                grpSelonFacture.Visible = false;
                grpPaiementPeriodique.Visible = true;
                pnlPmtEnRetard.Visible = false;
                if (!affTerme)
                    cmbPeriodicite.Focus();
            }

            TabStopFalse();

            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Casting sender to Control works for both the text boxes and the NumericUpDown boxes
        /// hooked in Chargement. Resetting the back colour removes the highlight Enregistrer left
        /// on an invalid field.
        /// </summary>
        void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;

            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        #endregion

        #region Validating

        /// <summary>
        /// Runs only when the user typed in the box, since Modified stays false after programmatic
        /// Text changes. Typing 2.5 gives d = 2.5, then 0.025, which the P3 format shows as 2.500
        /// with the culture's percent sign. Typing -4 is clamped to 0 and shown as 0.000 percent.
        /// There is no upper limit.
        /// </summary>
        void DiscountValidatingEvent(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!((TextBox)sender).Modified)
                return;

            decimal d = Methodes.champDecimal(((TextBox)sender).Text);
            if (d < 0)
                d = 0;

            d = d / 100;

            ((TextBox)sender).Text = d.ToString("P3");
            ((TextBox)sender).Modified = false;

            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// The interval controls are visible only when the selected periodicity is the daily one,
        /// since Enregistrer keeps the interval only for that periodicity.
        /// </summary>
        private void cmbPeriodicite_SelectedIndexChanged(object sender, EventArgs e)
        {
            isModify = true;
            qitmEnregistrer.Enabled = true;

            if (cmbPeriodicite.SelectedIndex <= -1)
            {
                label22.Visible = false;
                label23.Visible = false;
                txtIntervallePaiementPeriodictie.Visible = false;
            }
            if (Convert.ToInt32(cmbPeriodicite.SelectedValue) == (int)TermePaiement.TypeDePeriodicite.journaliere)
            {
                label22.Visible = true;
                label23.Visible = true;
                txtIntervallePaiementPeriodictie.Visible = true;
            }
            else
            {
                label22.Visible = false;
                label23.Visible = false;
                txtIntervallePaiementPeriodictie.Visible = false;
            }
        }

        /// <summary>
        /// Loads the term whose number is in the box, or starts a new one under that number. The
        /// navigation handlers call it directly with null arguments after setting Text and
        /// Modified. This works because sender and e are never read; for the same reason e.Cancel
        /// is never set and focus always leaves the box.
        /// </summary>
        private void txtNumero_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Vérification que le ValueChanged est bien lié à un changement fait par l'utilisateur
            //et non part le programme 
            if (!txtNumero.Modified) return;

            // The pending edits belong to the previous term, so the prompt names termeEnCours
            // rather than the new number already in the box. Answering No drops the edits; a
            // failed save returns without loading and leaves the box as typed.
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current payment term (# {0}). Do you want to save?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté au terme de paiement en cours (# {0}). Désirez-vous enregistrer?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderEcran(string.Empty);
            }
            else
            {
                // affTerme is raised before the values are copied so the radio changes below do
                // not pull focus away from the number box.
                affTerme = true;
                termeEnCours = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(txtNumero.Text.Trim());

                // Each case fills the chosen type's fields before checking its radio, so the group
                // box appears already filled. Missing optional values fall back to 0, or to 1 for
                // the month counts whose Minimum is 1, and a missing periodicity falls back to the
                // monthly one.
                if (termeEnCours != null)
                {
                    txtNumero.Text = termeEnCours.Numero;
                    txtAbbreviation.Text = termeEnCours.Abreviation;
                    txtDescription.Text = termeEnCours.Description;

                    if (termeEnCours.VerificationPmtEnRetard != null)
                        txtPmtEnRetard.Value = termeEnCours.VerificationPmtEnRetard.Value;

                    switch (termeEnCours.TypeTerme)
                    {
                        case TermePaiement.TypeDeTerme.payableSurLivraison:
                            rdnSurLivraison.Checked = true;
                            break;
                        case TermePaiement.TypeDeTerme.payableSelonDateFacture:
                            txtPaiementDuSelonFacture.Value = termeEnCours.PaiementDu != null ? termeEnCours.PaiementDu.Value : 0;
                            txtEscompteSelonFacture.Text = (termeEnCours.Escompte != null ? termeEnCours.Escompte.Value : 0).ToString("P3");
                            txtEscomptePermisSelonFacture.Value = termeEnCours.EscomptePermis != null ? termeEnCours.EscomptePermis.Value : 0;
                            rdnSelonFacture.Checked = true;

                            break;
                        case TermePaiement.TypeDeTerme.payableSelonDateFixe:
                            txtDateFixe.Value = termeEnCours.PaiementDu != null ? termeEnCours.PaiementDu.Value : 0;
                            txtNbreMoisSuivantDateFixe.Value = termeEnCours.NbreMoisSuivant != null ? termeEnCours.NbreMoisSuivant.Value : 1;
                            txtEscompteDateFixe.Text = (termeEnCours.Escompte != null ? termeEnCours.Escompte.Value : 0).ToString("P3");
                            txtEscomptePermisDateFixe.Value = termeEnCours.EscomptePermis != null ? termeEnCours.EscomptePermis.Value : 0;
                            txtNbreMoisSuivantEscDateFixe.Value = termeEnCours.NbreMoisSuivantEsc != null ? termeEnCours.NbreMoisSuivantEsc.Value : 1;
                            rdnSelonDateFixe.Checked = true;

                            break;
                        case TermePaiement.TypeDeTerme.payableFinDuMois:
                            txtNbreMoisSuivantFinMois.Value = termeEnCours.NbreMoisSuivant != null ? termeEnCours.NbreMoisSuivant.Value : 1;
                            txtEscompteFinMois.Text = (termeEnCours.Escompte != null ? termeEnCours.Escompte.Value : 0).ToString("P3");
                            txtEscomptePermisFinMois.Value = termeEnCours.EscomptePermis != null ? termeEnCours.EscomptePermis.Value : 0;
                            txtNbreMoisSuivantEscFinMois.Value = termeEnCours.NbreMoisSuivantEsc != null ? termeEnCours.NbreMoisSuivantEsc.Value : 1;
                            rdnFinMois.Checked = true;
                            break;
                        case TermePaiement.TypeDeTerme.paiementPeriodique:
                            cmbPeriodicite.SelectedValue = termeEnCours.TypePeriodicite != null ? (int)termeEnCours.TypePeriodicite.Value : (int)TermePaiement.TypeDePeriodicite.mensuelle;
                            txtNbrePaiementPeriodicite.Value = termeEnCours.NbrePaiement != null ? termeEnCours.NbrePaiement.Value : 0;
                            txtIntervallePaiementPeriodictie.Value = termeEnCours.IntervallePaiement != null ? termeEnCours.IntervallePaiement.Value : 0;
                            rdnPaiementPeriodique.Checked = true;
                            break;
                    }

                    // All the assignments above raise change handlers that set isModify and enable
                    // Save, so both are reset once the load is done. Delete and Change number then
                    // become available for the stored term.
                    qitmEnregistrer.Enabled = false;
                    isModify = false;

                    qitmSupprimer.Enabled = true;
                    qitmChangerCode.Enabled = true; 
                }
                else
                    ViderEcran(txtNumero.Text.Trim());

                // An unknown number has by now cleared the screen while keeping that number, ready
                // for a new term. In both cases Modified is cleared so leaving the box again does
                // not reload.
                txtNumero.Modified = false;

                affTerme = false;
            }
        }

        #endregion

        #region ToolBar1

        /// <summary>
        /// Offers to save pending edits first. A failed save keeps the screen as it is; otherwise
        /// the screen is emptied completely.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current payment term (# {0}). Do you want to save?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté au terme de paiement en cours (# {0}). Désirez-vous enregistrer?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            ViderEcran(string.Empty);
        }

        /// <summary>
        /// Clears the highlight left on the number box by Enregistrer, qitmChangerCode or
        /// qitmSupprimer.
        /// </summary>
        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            txtNumero.BackColor = SystemColors.Window;
        }

        #endregion

        #region ToolBar2

        /// <summary>
        /// The result is ignored here; on failure, Enregistrer has already highlighted and focused
        /// the field to fix.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Enregistrer();
        }

        #endregion

        #region ToolBar3

        /// <summary>
        /// First, last, previous and next all use the same save prompt. Each then loads its target
        /// by putting the number in the box, marking it Modified so the guard in
        /// txtNumero_Validating lets it through, and calling that handler directly.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current payment term (# {0}). Do you want to save?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté au terme de paiement en cours (# {0}). Désirez-vous enregistrer?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            ViderEcran(string.Empty);

            // When no term is returned, the screen stays empty.
            TermePaiement terme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetPremierTerme();
            if (terme != null)
            {
                txtNumero.Text = terme.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void qitmDernier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current payment term (# {0}). Do you want to save?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté au terme de paiement en cours (# {0}). Désirez-vous enregistrer?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            ViderEcran(string.Empty);

            TermePaiement terme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetDernierTerme();
            if (terme != null)
            {
                txtNumero.Text = terme.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Previous and next move relative to the number in the box, which must belong to a stored
        /// term. An empty box, or a number with no stored term, leaves the screen unchanged.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current payment term (# {0}). Do you want to save?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté au terme de paiement en cours (# {0}). Désirez-vous enregistrer?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            TermePaiement terme = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;

            terme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(txtNumero.Text.Trim());

            if (terme == null)
                return;

            ViderEcran(string.Empty);

            // When GetPrecedentTerme returns null, the screen stays cleared.
            terme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetPrecedentTerme(terme.Numero);
            if (terme != null)
            {
                txtNumero.Text = terme.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        private void qitmSuivant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current payment term (# {0}). Do you want to save?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté au terme de paiement en cours (# {0}). Désirez-vous enregistrer?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            TermePaiement terme = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;

            terme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(txtNumero.Text.Trim());

            if (terme == null)
                return;

            ViderEcran(string.Empty);

            // When GetSuivantTerme returns null, the screen stays cleared.
            terme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetSuivantTerme(terme.Numero);
            if (terme != null)
            {
                txtNumero.Text = terme.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        #endregion

        /// <summary>
        /// Closing with pending edits offers to save. A Yes whose save fails cancels the close so
        /// the highlighted field can be fixed, while No closes and drops the edits.
        /// </summary>
        private void frmTermesPaiement_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = string.Format("Some changes have been made to the current payment term (# {0}). Do you want to save?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                else
                    msg = string.Format("Certaines modifications ont été apporté au terme de paiement en cours (# {0}). Désirez-vous enregistrer?", termeEnCours != null ? termeEnCours.Numero : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Supplies each virtual-mode cell from lstTermes by row index and column name. The bounds
        /// test gives no value for any row index outside the list, and the type column shows the
        /// text from TypeTermeToString.
        /// </summary>
        private void dgvTerme_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTermes.Count)
            {
                TermePaiement terme = lstTermes[e.RowIndex];

                switch (dgvTerme.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = terme.Numero;
                        break;
                    case "ColAbreviation":
                        e.Value = terme.Abreviation;
                        break;
                    case "ColDescription":
                        e.Value = terme.Description;
                        break;
                    case "ColType":
                        e.Value = TermePaiement.TypeTermeToString(terme.TypeTerme);
                        break;

                }
            }
        }

        /// <summary>
        /// Refresh paints the form before the database read so the window is not blank while the
        /// list loads. The grid is filled before the screen is cleared, and that clear also undoes
        /// the modified flag set while the form was built.
        /// </summary>
        private void frmTermesPaiement_Shown(object sender, EventArgs e)
        {
            Refresh();
            RemplirTbl(true);
            ViderEcran(string.Empty);
        }

        /// <summary>
        /// Left clicks toggle the clicked column: ascending unless it already shows ascending, then
        /// descending. Three clicks on Numéro, for example, give ascending, descending, ascending.
        /// The other columns lose their glyph, and lstTermes is replaced by a sorted copy before
        /// the grid is redrawn from it without a database read.
        /// </summary>
        private void dgvTerme_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool sort = false;
                if (dgvTerme.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sort = true;
                    dgvTerme.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvTerme.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                foreach (DataGridViewColumn col in dgvTerme.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;

                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvTerme.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (sort)
                            lstTermes = lstTermes.OrderBy(r => r.Numero).ToList();
                        else
                            lstTermes = lstTermes.OrderByDescending(r => r.Numero).ToList();
                        break;

                    case "ColAbreviation":
                        if (sort)
                            lstTermes = lstTermes.OrderBy(r => r.Abreviation).ToList();
                        else
                            lstTermes = lstTermes.OrderByDescending(r => r.Abreviation).ToList();
                        break;

                    case "ColDescription":
                        if (sort)
                            lstTermes = lstTermes.OrderBy(r => r.Description).ToList();
                        else
                            lstTermes = lstTermes.OrderByDescending(r => r.Description).ToList();
                        break;

                    case "ColType":
                        // The type column sorts by its displayed text, not by the enum value, so
                        // the order follows the labels shown in the grid.
                        if (sort)
                            lstTermes = lstTermes.OrderBy(r => TermePaiement.TypeTermeToString(r.TypeTerme)).ToList();
                        else
                            lstTermes = lstTermes.OrderByDescending(r => TermePaiement.TypeTermeToString(r.TypeTerme)).ToList();
                        break;
                }

                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Because the grid is virtual over lstTermes, the row index points to the term shown in
        /// that row even after sorting. Loading goes through the same path as navigation, including
        /// the save prompt.
        /// </summary>
        private void dgvTerme_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                txtNumero.Text = lstTermes[e.RowIndex].Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Needs a number in the box, and passes the term read for that number to
        /// frmChangerCodeProduit. When the dialog's Code then differs from the box, the screen is
        /// cleared and the grid reloaded so the new number appears.
        /// </summary>
        private void qitmChangerCode_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            TermePaiement terme = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                return;
            }
            else
            {
                terme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(txtNumero.Text.Trim());

                if (terme == null)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This payment term does not exist";
                    else
                        msg = "Ce terme de paiement n'existe pas";

                    MessageBox.Show(msg, "Attention");
                }

                frmChangerCodeProduit frm = new frmChangerCodeProduit(terme);
                frm.ShowDialog();

                if (frm.Code != txtNumero.Text.Trim())
                {
                    ViderEcran(string.Empty);
                    RemplirTbl(true);
                }
            }
        }

        /// <summary>
        /// The search dialog's selection, if any, is loaded like a typed number through
        /// txtNumero_Validating, so pending edits are offered for saving first.
        /// </summary>
        private void btnRechercherTaxe_Click(object sender, EventArgs e)
        {
            frmRechercheTermePaiement frm = new frmRechercheTermePaiement();

            frm.ShowDialog();

            if (frm.TermeSelectionne != null)
            {
                txtNumero.Text = frm.TermeSelectionne.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Shows a fixed explanation of the late-payment delay, in English or French according to
        /// Langue.IsAnglais.
        /// </summary>
        private void btnHelpVerificationPmtEnRetard_Click(object sender, EventArgs e)
        {
            string msg;
            string titre;
            if (Langue.IsAnglais())
            {
                titre = "Late payments verification";
                msg = "This setting allows you to add an additional delay to the default delay when checking for late payments. When a payment is late (according to its payment term) the system requires the user to authorize the transaction before it can continue. "+
                "This parameter therefore adds an additional delay and during this delay the system will not ask the user for authorization.\r\n\r\n"+
                "* This setting is only functional with customers whose \"Upon Authorization\" credit limit is enabled. You can activate the credit limit for each desired customer from the customer file, \"Billing\" tab.";
            }
            else
            {
                titre = "Vérification des paiements en retard";
                msg = "Ce paramètre permet d'ajouter un délai supplémentaire au délai par défaut à la vérification des paiements en retard. Lorsqu'un paiement est en retard (selon son terme de paiement) le système oblige l'utilisateur à autoriser la transaction avant de pouvoir continuer. " +
                "Ce paramètre vient donc ajouter un délai supplémentaire et durant ce délai le système ne demandera pas d'autorisation à l'utilisateur.\r\n\r\n"+
                "* Ce paramètre est fonctionnel seulement avec les clients dont la limite de crédit \"Sur autorisation\" est activée. Vous pouvez activer la limite de crédit pour chacun des clients désirés à partir de la fiche client, onglet \"Facturation\".";
            }
            MessageBox.Show(msg, titre, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Deletion requires a stored term under the number in the box, is refused while EstUtilise
        /// reports the term in use, and asks for confirmation. After deleting, the screen is
        /// cleared and the grid reloaded from the database.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            TermePaiement terme = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                return;
            }
            else
            {
                terme = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(txtNumero.Text.Trim());

                if (terme == null)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This payment term does not exist";
                    else
                        msg = "Ce terme de paiment n'existe pas";

                    MessageBox.Show(msg, "Attention");
                    return;
                }

                if (terme.EstUtilise())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You can not delete this payment term because it is used";
                    else
                        msg = "Vous ne pouvez pas supprimer ce terme de paiement puisqu'il est utilisé";

                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Do you want to delete this payment term?";
                    else
                        msg = "Désirez-vous supprimer ce terme de paiement?";

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                        return;

                    terme.Delete();
                    ViderEcran(string.Empty);
                    RemplirTbl(true);
                }
            }
        }


        #endregion
    }
}
