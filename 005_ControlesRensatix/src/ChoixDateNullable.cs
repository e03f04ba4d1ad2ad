/*
 * A date entry control like ChoixDate, but its value may be null, and any input that fails to
 * parse clears the box and sets Date to null. Entering the box shows the raw ddMMyyyy digits.
 * Validation parses them into date, refreshes dateSaisie and dateTexte, raises DateValide and then
 * shows the formatted text. Validation runs from the text box's Validating event, from the Return
 * key and from the popup's date selection. CalendrierOuvert tracks whether the popup is shown so
 * that the button toggles it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlesRensatix
{
    public partial class ChoixDateNullable : UserControl
    {
        // DECLARATIONS

        #region Variables locales

        CalendrierPop calendrierPop;

        /// <summary>
        /// Null means no date; the setter then keeps dateSaisie and dateTexte empty.
        /// </summary>
        [Category("Dates")]
        DateTime? date = null;

        [Category("Dates")]
        string dateTexte = null;

        [Category("Dates")]
        string dateSaisie = null;

        [Category("Configuration")]
        string formatAfficheDate = null;

        [Category("Configuration")]
        public MonthCalendar Calendrier
        {
            get
            {
                // Reads and writes go to the popup's calendar; the popup is created in the
                // constructor.
                return calendrierPop.Calendrier;
            }
            set
            {
                calendrierPop.Calendrier = value;
            }
        }

        #endregion

        #region Propriétés

        public DateTime? Date
        {
            get { return date; }
            set
            {

                date = value;
                // A value refreshes both text forms and the box, then raises DateValide. Null
                // empties all three and raises nothing, which is how the parser's failure paths
                // clear the control.
                if (date.HasValue)
                {
                    dateSaisie = date.Value.ToString("ddMMyyyy");
                    dateTexte = FormatDateTexte();
                    txtDate.Text = DateTexte;
                    if (DateValide != null) { DateValide(this, new EventArgs()); }
                }
                else
                {
                    dateSaisie = "";
                    dateTexte = "";
                    txtDate.Text = "";
                }
            }
        }

        public string DateTexte
        {
            get { return dateTexte; }
            set { dateTexte = value; }
        }

        public string DateSaisie
        {
            get { return dateSaisie; }
            set { dateSaisie = value; }
        }

        public string FormatAfficheDate
        {
            get
            {
                return formatAfficheDate;
            }
            set
            {
                formatAfficheDate = value;
            }
        }

        /// <summary>
        /// Set when the button shows the popup; cleared when the button hides it or the popup
        /// reports a picked day.
        /// </summary>
        public bool CalendrierOuvert { get; set; }

        #endregion

        #region Evenements personnels

        /// <summary>
        /// Evenement déclenché lorsque la date est valide.
        /// </summary>
        public event EventHandler DateValide;

        #endregion

        // FONCTIONS

        public ChoixDateNullable()
        {
            InitializeComponent();

            // Sizes the control to the text box plus the button plus a 2-pixel gap.
            this.Height = txtDate.Height;
            this.Width = txtDate.Width + btnCalendrier.Width + 2;

            // One popup per control, reused on every opening.
            calendrierPop = new CalendrierPop(this);
        }

        #region Evenements controles

        private void btnCalendrier_Click(object sender, EventArgs e)
        {
            if (!CalendrierOuvert)
            {
                calendrierPop.SuspendLayout();
                // Opens 10 pixels right of the cursor, with its top at the cursor.
                calendrierPop.Location = new Point(Cursor.Position.X + 10, Cursor.Position.Y);
                calendrierPop.ResumeLayout();

                // Preselects the current value only when there is one; with null, the calendar
                // keeps its own selection.
                if (Date.HasValue)
                {
                    calendrierPop.Calendrier.SelectionStart = Date.Value;
                }

                calendrierPop.Show();
                CalendrierOuvert = true;
            }
            else
            {
                if (calendrierPop != null)
                {
                    calendrierPop.Hide();
                    CalendrierOuvert = false;
                }
            }
        }

        /// <summary>
        /// Accepts ddMM (current year added), ddMMyy (first two digits of the current year
        /// inserted) or ddMMyyyy, with optional '-' or '/' separators. Example: "05/03" becomes
        /// "05032024" when the year is 2024. The formatted text of the current date is kept as is;
        /// anything else clears the box and sets Date to null.
        /// </summary>
        public void txtDate_Validating(object sender, CancelEventArgs e)
        {
            // After Enter the box already shows the formatted text of the date; keep it as is.
            if (date.HasValue && txtDate.Text == dateTexte)
                return;

            string stDate = txtDate.Text;

            stDate = stDate.Replace("-", string.Empty);
            stDate = stDate.Replace("/", string.Empty);

            // Requires digits only, at least four of them; letters or an empty box go to the final
            // else, which clears the value.
            if (QueDesChiffres(stDate) && stDate.Length >= 4)
            {
                // Four digits get the current year appended, and six get the first two digits of
                // the current year inserted at index 4, so "050324" becomes "05032024" in a year
                // 20xx. Lengths of 5, 7 or more than 8 fall to the else that clears the value.
                if (stDate.Length == 4)
                    stDate = stDate + Convert.ToString(DateTime.Now.Year);
                else if (stDate.Length == 6)
                {
                    string annee = Convert.ToString(DateTime.Now.Year).Substring(0, 2);
                    stDate = stDate.Insert(4, annee);
                }

                if (stDate.Length == 8)
                {
                    // Positions 0–1 hold the day, 2–3 the month and 4–7 the year.
                    int jour = Convert.ToInt16(stDate.Substring(0, 2));
                    int mois = Convert.ToInt16(stDate.Substring(2, 2));
                    int annee = Convert.ToInt16(stDate.Substring(4, 4));

                    try
                    {
                        // The DateTime constructor rejects an impossible day or month: "31022024"
                        // (31 February) throws ArgumentOutOfRangeException.
                        date = new DateTime(annee, mois, jour);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        txtDate.Clear();
                        Date = null;
                        return;
                    }

                    // These lines run only after a successful parse.
                    dateTexte = FormatDateTexte();
                    dateSaisie = stDate;

                    // The raw digits appear only briefly; the txtDate_Validated call below
                    // replaces them with dateTexte.
                    txtDate.Text = dateSaisie;

                    if (DateValide != null)
                    {
                        DateValide(this, new EventArgs());
                    }

                    // Called directly so the formatted text also appears when parsing is started
                    // by Return or by the popup, not only by the Validated event.
                    txtDate_Validated(null, null);
                }
                else
                {
                    txtDate.Clear();
                    Date = null;
                }
            }
            else
            {
                txtDate.Clear();
                Date = null;
            }
        }

        private string FormatDateTexte()
        {
            string format = "d MMMM yyyy";
            if (formatAfficheDate != null && formatAfficheDate != "")
            {
                format = formatAfficheDate;
            }

            // Returns empty text for a null date; the parser calls this after assigning date, so
            // there it gets the formatted value.
            if (Date != null)
            {
                return date.Value.ToString(format);
            }
            else
            {
                return "";
            }
        }

        private bool QueDesChiffres(string stDate)
        {
            string testDate = stDate;
            // An empty string passes this loop; the caller's length check rejects it.
            for (int i = 0; i < testDate.Length; i++)
            {
                if (!Char.IsNumber(testDate[i]))
                {
                    return false;
                }
            }

            return true;
        }

        private void txtDate_KeyDown(object sender, KeyEventArgs e)
        {
            // Return runs the same parsing as leaving the box, without moving focus.
            if (e.KeyCode == Keys.Return)
            {
                txtDate_Validating(null, null);
            }
        }

        private void txtDate_Enter(object sender, EventArgs e)
        {
            // Shows the raw digits (empty when there is no date) and selects them so typing
            // replaces them.
            txtDate.Text = dateSaisie;
            txtDate.SelectAll();
        }

        /// <summary>
        /// Permet d'afficher correctement la date après la validation
        /// </summary>
        public void txtDate_Validated(object sender, EventArgs e)
        {
            // Replaces whatever the box shows with the formatted text, which is empty when date is
            // null.
            txtDate.Text = dateTexte;
        }

        #endregion

        private void ChoixDate_Load(object sender, EventArgs e)
        {
            // Repeats the constructor's sizing when the control loads: text box plus button plus a
            // 2-pixel gap.
            this.Height = txtDate.Height;
            this.Width = txtDate.Width + btnCalendrier.Width + 2;
        }
    }
}
