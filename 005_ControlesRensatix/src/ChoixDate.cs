/*
 * A date entry control made of a text box and a calendar button backed by a CalendrierPop. When
 * the text is validated, it is reduced to ddMMyyyy digits, parsed into date and then shown
 * formatted by FormatDateTexte. Entering the box swaps back to the raw digits, and the Validated
 * handler restores the formatted text. The Date setter and the parser both update date, dateSaisie
 * and dateTexte together and raise DateValide. CalendrierOuvert records whether the popup is shown
 * so that the button toggles it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ControlesRensatix
{
    public partial class ChoixDate : UserControl
    {
        // DECLARATIONS
                
        #region Variables locales

        public CalendrierPop CalendrierPop;
        
        /// <summary>
        /// A non-nullable value that starts at today.
        /// </summary>
        [Category("Dates")]
        DateTime date = DateTime.Today;

        /// <summary>
        /// Formatted text shown outside editing; dateSaisie below holds the raw ddMMyyyy digits
        /// shown while editing.
        /// </summary>
        [Category("Dates")]
        string dateTexte = null;

        [Category("Dates")]
        string dateSaisie = null;

        [Category("Configuration")]
        string formatAfficheDate = null;
        
		/// <summary>
		/// Forwards to the popup's Calendrier, so it relies on CalendrierPop, which the constructor
		/// creates.
		/// </summary>
		[Category("Configuration")]
        public MonthCalendar Calendrier
        {
            get
            {
                return CalendrierPop.Calendrier;
            }
            set
            {
                CalendrierPop.Calendrier = value;
            }
        }        

        #endregion

		#region Propriétés
		
		public DateTime Date
        {
            get { return date; }
            set 
            { 
                // Refreshes both text forms and the box, then raises DateValide. For 5 March 2024,
                // dateSaisie becomes "05032024" and the default format gives "5 March 2024", with
                // the month name taken from the current culture.
                date = value;
                dateSaisie = date.ToString("ddMMyyyy");
                dateTexte = FormatDateTexte();
                txtDate.Text = DateTexte;
                if (DateValide != null) { DateValide(this, new EventArgs()); }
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

        public bool CalendrierOuvert { get; set; }

        /// <summary>
        /// Première et dernière années que le calendrier propose.
        /// </summary>
        public int AnneeMini
        {
            get { return Calendrier.MinDate.Year; }
            // Widens the limit to whole years: AnneeMini = 2000 sets MinDate to 1 January 2000,
            // and AnneeMaxi = 2030 sets MaxDate to 31 December 2030.
            set { Calendrier.MinDate = new DateTime(value, 1, 1); }
        }

        public int AnneeMaxi
        {
            get { return Calendrier.MaxDate.Year; }
            set { Calendrier.MaxDate = new DateTime(value, 12, 31); }
        }

        public string AppearanceKey { get; set; }

        #endregion
        
        #region Evenements personnels

        /// <summary>
        /// Evenement déclenché lorsque la date est valide.
        /// </summary>
        public event EventHandler DateValide;

        #endregion
        
		// FONCTIONS
        
        public ChoixDate()
        {
            InitializeComponent();
            
            // Sizes the control to the text box plus the button plus a 2-pixel gap, for example
            // 128 + 16 + 2 = 146 with the designer sizes.
            this.Height = txtDate.Height;
            this.Width = txtDate.Width + btnCalendrier.Width + 2;

            // The popup is created once here and afterwards only shown or hidden.
            CalendrierPop = new CalendrierPop(this);
        }
		
        private string FormatDateTexte()
        {
            // Default format, replaced by FormatAfficheDate only when that value is neither null
            // nor empty.
            string format = "d MMMM yyyy";
            if (formatAfficheDate != null && formatAfficheDate != "")
            {
                format = formatAfficheDate;
            }

            return date.ToString(format);
        }
        
        private bool QueDesChiffres(string stDate)
        {
            string testDate = stDate;
            for (int i = 0; i < testDate.Length; i++)
            {
                if (!Char.IsNumber(testDate[i]))
                {
                    return false;
                }
            }

            return true;
        }
        
		#region Evenements controles

        private void btnCalendrier_Click(object sender, EventArgs e)
        {
            if (!CalendrierOuvert)
            {
                CalendrierPop.SuspendLayout();
                // Places the popup's right edge 50 pixels right of the cursor, with its top at the
                // cursor.
                CalendrierPop.Location = new Point(Cursor.Position.X - CalendrierPop.Size.Width + 50, Cursor.Position.Y);
                CalendrierPop.ResumeLayout();

                if (Date != DateTime.MinValue)
                {
                    // Preselects the current date so the calendar opens on it.
                    CalendrierPop.Calendrier.SelectionStart = Date;
                }

                CalendrierPop.Show();
                CalendrierOuvert = true;
            }
            else
            {
                // The popup's date selection also clears CalendrierOuvert, so the click after
                // picking a day opens the popup again.
                if (CalendrierPop != null)
                {
                    CalendrierPop.Hide();
                    CalendrierOuvert = false;
                }
            }
        }

        /// <summary>
        /// Removes the separators, then pads to eight digits. Four digits get the current year
        /// appended, and six digits get the first two digits of the current year inserted at index
        /// 4: "05/03/24" becomes "050324", then "05032024" in a year 20xx. Other lengths leave the
        /// box unchanged. Neither argument is read, which lets CalendrierPop call this with nulls.
        /// </summary>
        public void txtDate_Validating(object sender, CancelEventArgs e)
        {
            string stDate = txtDate.Text;

            stDate = stDate.Replace("-", string.Empty);
            stDate = stDate.Replace("/", string.Empty);
            
            try
            {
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
                        date = new DateTime(annee, mois, jour);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        txtDate.Clear();
                    }

                    dateTexte = FormatDateTexte();
                    dateSaisie = stDate;

                    txtDate.Text = dateTexte;
                    if (DateValide != null) { DateValide(this, new EventArgs()); }
                }
            }
            catch (Exception)
            {
                // Non-digit input makes Convert.ToInt16 throw a FormatException, which ends up
                // here and empties the box.
                txtDate.ResetText();
            }
        }
		
        private void txtDate_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        private void txtDate_Enter(object sender, EventArgs e)
        {
            // Shows the raw digits for editing and selects them so typing replaces them; an empty
            // box stays empty.
            if (txtDate.Text != "")
            {
                txtDate.Text = dateSaisie;
                txtDate.SelectAll();
            }
        }

        /// <summary>
        /// Permet d'afficher correctement la date après la validation
        /// </summary>
        public void txtDate_Validated(object sender, EventArgs e)
        {
            // Restores the formatted text after validation unless the box is blank.
            if (!String.IsNullOrWhiteSpace(txtDate.Text))
            {
                txtDate.Text = dateTexte;
            }
        } 

        #endregion
    }
}
