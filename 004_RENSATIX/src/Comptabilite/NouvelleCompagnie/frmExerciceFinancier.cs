/*
 * Lets the user define a twelve-month fiscal year from a chosen start date and mark which of its
 * monthly periods are closed. Picking a start date fires dtpExerciceDebut_DateValide, which snaps
 * the start to the first of the month, derives the end date and calls GenererPeriodes to rebuild
 * lstPeriodes. The grid runs in virtual mode, so lstPeriodes is the only store: CellValueNeeded
 * reads from it and CellValuePushed writes the "Fermer" flags back into it. A caller is expected
 * to run Validation before GetFormData, which packages the description, dates and period list.
 */
using static RENSATIX.Comptabilite.Exercice;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    public partial class frmExerciceFinancier : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Variables de classe
        /// <summary>
        /// Null until a valid start date produces periods, and set back to null whenever the dates
        /// are cleared.
        /// </summary>
        private List<Periode> lstPeriodes;
        /// <summary>
        /// Two-letter installed UI language, used only by Validation. Any value other than "fr"
        /// gives English messages.
        /// </summary>
        private string lang;
        #endregion

        #region Ctor
        public frmExerciceFinancier()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it overwrites the designer's default dates.
            Chargement();
        }
        #endregion
        #region Chargement
        private void Chargement()
        {

            lang = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName; 
            dtpExerciceDebut.Date = DateTime.Now;
            dtpExerciceFin.Date = DateTime.Now;
            // Setting Date and then clearing the text makes both pickers show as empty. The other
            // methods treat blank text as "no date".
            dtpExerciceDebut.txtDate.ResetText();
            dtpExerciceFin.txtDate.ResetText();
            string langue;

            langue = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr" ? "fr" : "en";
            txtDescription.Text = string.Format("{0} {1}", langue == "en" ? "Exercise" : "Exercice", System.DateTime.Now.Year);
            // The handler is attached only after the dates above are assigned, so this setup does
            // not generate any periods.
            dtpExerciceDebut.DateValide += dtpExerciceDebut_DateValide;
        }

        /// <summary>
        /// Rebuilds the period list and grid from the start date. The list and rows are cleared
        /// first, so an empty or default start or end date leaves an empty grid and a null list.
        /// </summary>
        private void GenererPeriodes()
        {
            dgvPeriodes.Rows.Clear();
            lstPeriodes = null;
            if (string.IsNullOrWhiteSpace(dtpExerciceDebut.txtDate.Text) || dtpExerciceDebut.Date.Date == new DateTime(1, 1, 1) || string.IsNullOrWhiteSpace(dtpExerciceFin.txtDate.Text) || dtpExerciceFin.Date.Date == new DateTime(1, 1, 1))
                return;
            lstPeriodes = new List<Periode>();
            string langue;
            
            langue            = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr" ? "fr" : "en";
            var date   = dtpExerciceDebut.Date;
            var annee  = date.Year;
            var mois = date.Month;
            string nomMois;

            // Builds exactly twelve consecutive months. For example, a start in November 2024
            // gives November 2024 through October 2025, and the year rolls over through AddMonths.
            for (var i = 1; i < 13; i++)
            {
                switch (mois)
                {
                    case 1:
                        nomMois = langue == "fr" ? "Janvier" : "January";
                        break;

                    case 2:
                        nomMois = langue == "fr" ? "Février" : "February";
                        break;

                    case 3:
                        nomMois = langue == "fr" ? "Mars" : "March";
                        break;

                    case 4:
                        nomMois = langue == "fr" ? "Avril" : "April";
                        break;

                    case 5:
                        nomMois = langue == "fr" ? "Mai" : "May";
                        break;

                    case 6:
                        nomMois = langue == "fr" ? "Juin" : "June";
                        break;

                    case 7:
                        nomMois = langue == "fr" ? "Juillet" : "July";
                        break;

                    case 8:
                        nomMois = langue == "fr" ? "Août" : "August";
                        break;

                    case 9:
                        nomMois = langue == "fr" ? "Septembre" : "September";
                        break;

                    case 10:
                        nomMois = langue == "fr" ? "Octobre" : "October";
                        break;

                    case 11:
                        nomMois = langue == "fr" ? "Novembre" : "November";
                        break;

                    case 12:
                        nomMois = langue == "fr" ? "Décembre" : "December";
                        break;

                    default:
                        nomMois = string.Empty;
                        break;
                }
                // Each period runs from day 1 to DaysInMonth of its month. The loop counter 1 to
                // 12 is passed as the third argument.
                lstPeriodes.Add(new Periode(0, 0, i, new DateTime(annee, mois, 1), new DateTime(annee, mois, DateTime.DaysInMonth(annee, mois)), nomMois, false));
                date = date.AddMonths(1);
                annee = date.Year;
                mois = date.Month;
            }
            // In virtual mode this only adds empty rows. Their contents come from
            // dgvPeriodes_CellValueNeeded.
            dgvPeriodes.Rows.Add(lstPeriodes.Count);
        }

        public Exercice GetFormData()
        {
            var exercice = new Exercice();
            exercice.Description = txtDescription.Text.Trim();
            exercice.Debut = dtpExerciceDebut.Date;
            exercice.Fin = dtpExerciceFin.Date;
            // Hands over the same list instance the grid edits, so later changes to closed flags
            // are visible through the returned object.
            exercice.LstPeriodes = lstPeriodes;
            return exercice;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, showing one message. The end date is
        /// not checked on its own because the start date handler always derives it.
        /// </summary>
        public bool Validation()
        {
            string message, titre;

            titre = lang == "fr" ? "Exercice financier" : "Fiscal year";

            if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                message = (lang == "fr") ? "Vous devez saisir une description" : "You must enter a description";
                MessageBox.Show(message, titre);
                return false;
            }
            if (string.IsNullOrWhiteSpace(dtpExerciceDebut.txtDate.Text) || dtpExerciceDebut.Date.Date == new DateTime(1, 1, 1).Date)
            {
                message = (lang == "fr") ? "Vous devez saisir la date de début de votre exercice financier" : "You must enter the start date of your fiscal year";
                MessageBox.Show(message, titre);
                return false;
            }
            if (lstPeriodes == null || lstPeriodes.Count <= 0)
            {
                message = (lang == "fr") ? "Vous devez générer les periodes de votre année financière. Veuillez sélectionner une date de début." : "You must generate the periods of your fiscal year. Please select a start date.";
                MessageBox.Show(message, titre);
                return false;
            }
            return true;
        }

        private void dgvPeriodes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows exist only after lstPeriodes is filled, so the index guard keeps reads inside
            // the list.
            if (e.RowIndex <= -1 || e.RowIndex >= lstPeriodes.Count)
                return;
            var periode = lstPeriodes[e.RowIndex];
            switch (dgvPeriodes.Columns[e.ColumnIndex].Name)
            {
                case "ColPeriode":
                    e.Value = periode.Ordre;
                    break;

                case "ColDebut":
                    // Dates are shown in the current culture's short format.
                    e.Value = periode.Debut.ToShortDateString();
                    break;

                case "ColFin":
                    e.Value = periode.Fin.ToShortDateString();
                    break;

                case "ColDescription":
                    e.Value = periode.Description;
                    break;

                case "ColFermer":
                    e.Value = periode.Fermer;
                    break;
            }
        }

        /// <summary>
        /// A blank start date just clears the periods. Otherwise the end is the last day of the
        /// eleventh month after the start. For example, 15 Apr 2024 gives 31 Mar 2025, and the
        /// start becomes 1 Apr 2024.
        /// </summary>
        private void dtpExerciceDebut_DateValide(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(dtpExerciceDebut.txtDate.Text) || dtpExerciceDebut.Date.Date == new DateTime(1, 1, 1))
            {
                GenererPeriodes();
            }
            else
            {
                var fin = dtpExerciceDebut.Date.AddMonths(11);
                dtpExerciceFin.Date = new DateTime(fin.Year, fin.Month, DateTime.DaysInMonth(fin.Year, fin.Month));
                // The handler is detached while the start date is rewritten, so that assigning
                // Date cannot re-enter this handler.
                dtpExerciceDebut.DateValide -= dtpExerciceDebut_DateValide;
                dtpExerciceDebut.Date = new DateTime(dtpExerciceDebut.Date.Year, dtpExerciceDebut.Date.Month, 1);
                dtpExerciceDebut.DateValide += dtpExerciceDebut_DateValide;
                GenererPeriodes();
            }
        }

        /// <summary>
        /// Only the "Fermer" checkbox is writable. Closing a period also closes every earlier one,
        /// and reopening a period reopens every later one, so closed periods always form a prefix.
        /// For example, closing 5 closes 1 to 4, and then reopening 3 reopens 4 to 12.
        /// </summary>
        private void dgvPeriodes_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstPeriodes.Count)
                return;
            var colonne = dgvPeriodes.Columns[e.ColumnIndex].Name;
            if (colonne != "ColFermer")
                return;
            lstPeriodes[e.RowIndex].Fermer = (bool)e.Value;
            if (lstPeriodes[e.RowIndex].Fermer)
            {
                lstPeriodes.FindAll(p => p.Ordre < lstPeriodes[e.RowIndex].Ordre).ForEach(p => p.Fermer = true);
            }
            else
            {
                lstPeriodes.FindAll(p => p.Ordre > lstPeriodes[e.RowIndex].Ordre).ForEach(p => p.Fermer = false);
            }
            // Repaints the grid so that CellValueNeeded shows the flags changed on the other rows.
            dgvPeriodes.Refresh();
        }

        private void dgvPeriodes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstPeriodes.Count)
                return;
            var colonne = dgvPeriodes.Columns[e.ColumnIndex].Name;
            if (colonne != "ColFermer")
                return;
            // Commits the checkbox edit at once, so CellValuePushed runs on the click instead of
            // when the cell loses focus.
            dgvPeriodes.EndEdit();
        }

        /// <summary>
        /// Plain data holder filled by GetFormData. Periode instances in LstPeriodes keep their
        /// closed flags.
        /// </summary>
        public class Exercice
        {
            public string Description { get; set; }
            public DateTime Debut { get; set; }
            public DateTime Fin { get; set; }
            public List<Periode> LstPeriodes { get; set; }
        }
        #endregion
    }
}
