/*
 * Checks the date controls on typed text: ddMM, ddMMyy and ddMMyyyy, with or without separators,
 * become a date and raise DateValide once. Text that cannot be read leaves ChoixDate unchanged but
 * clears ChoixDateNullable.
 */
using System;
using System.ComponentModel;
using ControlesRensatix;
using Xunit;

namespace Tests
{
    // 005: the date pickers take a date typed as ddMM, ddMMyy or ddMMyyyy and raise DateValide.
    public class ChoixDateTests
    {
        /// <summary>
        /// A year of 0 in the data stands for the current year, which four digits of input take.
        /// </summary>
        [Theory]
        [InlineData("2503", 25, 3, 0)]
        [InlineData("25-03-24", 25, 3, 2024)]
        [InlineData("25/03/2024", 25, 3, 2024)]
        public void ChoixDate_prend_une_date_saisie(string saisie, int jour, int mois, int annee)
        {
            var ctl = new ChoixDate();
            int valide = 0;
            ctl.DateValide += (s, e) => valide++;
            ctl.txtDate.Text = saisie;
            // The handler is called directly, as leaving the box would raise it.
            ctl.txtDate_Validating(ctl.txtDate, new CancelEventArgs());
            Assert.Equal(new DateTime(annee == 0 ? DateTime.Now.Year : annee, mois, jour), ctl.Date);
            // Exactly one DateValide per accepted date.
            Assert.Equal(1, valide);
        }

        [Fact]
        public void ChoixDate_garde_la_date_sur_un_texte_qui_n_est_pas_une_date()
        {
            var ctl = new ChoixDate();
            var avant = ctl.Date;
            int valide = 0;
            ctl.DateValide += (s, e) => valide++;
            ctl.txtDate.Text = "abcd";
            ctl.txtDate_Validating(ctl.txtDate, new CancelEventArgs());
            // Unreadable text keeps the previous date and raises nothing.
            Assert.Equal(avant, ctl.Date);
            Assert.Equal(0, valide);
        }

        [Fact]
        public void ChoixDateNullable_prend_ddMMyy_et_vide_sur_du_texte()
        {
            var ctl = new ChoixDateNullable();
            int valide = 0;
            ctl.DateValide += (s, e) => valide++;
            ctl.txtDate.Text = "010224";
            ctl.txtDate_Validating(ctl.txtDate, new CancelEventArgs());
            Assert.Equal(new DateTime(2024, 2, 1), ctl.Date);
            Assert.Equal(1, valide);

            ctl.txtDate.Text = "1er mars";
            ctl.txtDate_Validating(ctl.txtDate, new CancelEventArgs());
            // The nullable control clears both its date and its text.
            Assert.Null(ctl.Date);
            Assert.Equal("", ctl.txtDate.Text);
        }

        [Fact]
        public void ChoixDateNullable_refuse_un_jour_impossible_et_garde_la_date_validee_par_Entree()
        {
            var ctl = new ChoixDateNullable();
            int valide = 0;
            ctl.DateValide += (s, e) => valide++;
            // 31 April: no date, and no DateValide.
            ctl.txtDate.Text = "31042024";
            ctl.txtDate_Validating(ctl.txtDate, new CancelEventArgs());
            Assert.Null(ctl.Date);
            Assert.Equal(0, valide);

            // Enter validates and shows the formatted date; leaving the box then validates that text again.
            ctl.txtDate.Text = "010224";
            // KeyDown is private, hence the reflected call with Return.
            Commun.Appeler(ctl, "txtDate_KeyDown", ctl.txtDate, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Return));
            ctl.txtDate_Validating(ctl.txtDate, new CancelEventArgs());
            // Validating the formatted text again keeps the same date.
            Assert.Equal(new DateTime(2024, 2, 1), ctl.Date);
        }
    }
}
