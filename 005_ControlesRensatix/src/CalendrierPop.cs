/*
 * A borderless popup form, kept out of the taskbar, that holds a month calendar limited to one
 * selected day for a ChoixDate or ChoixDateNullable owner. Picking a day writes it back to the
 * owner's text box as ddMMyyyy digits, runs the owner's parser, marks the owner's calendar as
 * closed and hides the popup.
 */
using System;
using System.Windows.Forms;

namespace ControlesRensatix
{
    public partial class CalendrierPop : Form
    {
        /// <summary>
        /// Typed as UserControl so both constructors can store their owner; the date handler tests
        /// the runtime type to reach the right txtDate.
        /// </summary>
        UserControl parent;

        public MonthCalendar Calendrier { get; set; }

        public CalendrierPop(ChoixDate parent)
        {
            InitializeComponent();
            Calendrier = mthCalendrier;
            this.parent = parent;
        }

        public CalendrierPop(ChoixDateNullable parent)
        {
            InitializeComponent();
            Calendrier = mthCalendrier;
            this.parent = parent;
        }

        /// <summary>
        /// Losing focus only hides the form, so the same instance is shown again on the next
        /// opening.
        /// </summary>
        private void CalendrierPop_Leave(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void mthCalendrier_DateSelected(object sender, DateRangeEventArgs e)
        {
            // With MaxSelectionCount at 1, e.Start is the picked day: 5 March 2024 is written as
            // "05032024", which the owner's parser takes on its eight-digit path.
            if (parent is ChoixDate)
            {
                ((ChoixDate)parent).txtDate.Text = e.Start.ToString("ddMMyyyy");
                ((ChoixDate)parent).txtDate_Validating(null, null);
                ((ChoixDate)parent).CalendrierOuvert = false;
            }
            else if (parent is ChoixDateNullable)
            {
                ((ChoixDateNullable)parent).txtDate.Text = e.Start.ToString("ddMMyyyy");
                ((ChoixDateNullable)parent).txtDate_Validating(null, null);
                ((ChoixDateNullable)parent).CalendrierOuvert = false;
            }

            this.Hide();
        }
    }
}
