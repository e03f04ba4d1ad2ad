/*
 * Collects up to three discount percentages and returns them through public fields. Each text box
 * is reformatted as a percentage when it loses focus. The save button checks that at least one
 * value is positive before storing all three divided by 100. The caller reads ActionPoser and,
 * when it equals enregistrer, the Escompte, Escompte02 and Escompte03 fields after the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmRabaisEscompte : QRibbonForm
    {
        /// <summary>
        /// annuler is the first member and so the default value, which means ActionPoser stays
        /// annuler unless the save button succeeds.
        /// </summary>
        public enum Action { annuler, enregistrer }
        public Action ActionPoser;
        /// <summary>
        /// These hold fractions rather than percentages: a parsed 15 is stored as 0.15.
        /// </summary>
        public decimal Escompte, Escompte02, Escompte03;

        #region Constructeur
        public frmRabaisEscompte(string formText)
        {
            InitializeComponent();

            // The caller's caption replaces the designer title, and ChargerTraduction leaves Text
            // untouched, so this caption is kept in both languages.
            Text = formText;
            ChargerTraduction();

            // Initialisation des contrôles
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtEscompte, txtEscompte02, txtEscompte03 });

            // The handler never sets e.Cancel, so focus always leaves the box; it only rewrites
            // the text.
            txtEscompte.Validating += new System.ComponentModel.CancelEventHandler(ValidatingEvent);
            txtEscompte02.Validating += new System.ComponentModel.CancelEventHandler(ValidatingEvent);
            txtEscompte03.Validating += new System.ComponentModel.CancelEventHandler(ValidatingEvent);
        }
        #endregion

        /// <summary>
        /// Changer la langue de la form en fonction de la culture
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                label1.Text = "Please enter the desired discounts. At least one discount must be entered.";
                label2.Text = "Discount (%)";
                label3.Text = "Additional discount (%)";
                label4.Text = "Additional discount (%)";

                btnAnnuler.Text = "Cancel";
                btnEnregistrer.Text = "Save";
            }
        }
        private void ValidatingEvent(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal dTemp = Methodes.champDecimal(((Control)sender).Text.Trim());
            // Negative discounts are clamped to zero, so -5 becomes 0 before formatting.
            if (dTemp < decimal.Zero)
                dTemp = decimal.Zero;
            // Converts the typed percentage to a fraction for PourcentageToString, so 12.5 becomes
            // 0.125.
            dTemp /= new decimal(100);

            ((Control)sender).Text = Methodes.PourcentageToString(dTemp);
        }

        #region Boutons

        private void btnAnnuler_Click(object sender, System.EventArgs e)
        {
            ActionPoser = Action.annuler;
            Close();
        }
        private void btnEnregistrer_Click(object sender, System.EventArgs e)
        {
            // Validation des saisies
            if (Methodes.champDecimal(txtEscompte.Text.Trim()) <= decimal.Zero && Methodes.champDecimal(txtEscompte02.Text.Trim()) <= decimal.Zero && Methodes.champDecimal(txtEscompte03.Text.Trim()) <= decimal.Zero)
            {
                // This branch runs only when none of the three boxes parses to a positive value;
                // nothing is stored and the form stays open.
                string msgErr;
                if (Langue.IsAnglais())
                    msgErr = "You must enter at least one discount";
                else
                    msgErr = "Vous devez saisir au moins une escompte";

                MessageBox.Show(msgErr, "Attention");
                return;
            }

            // All three are stored, zero entries included, each divided by 100 as ValidatingEvent
            // does.
            Escompte = Methodes.champDecimal(txtEscompte.Text.Trim()) / new decimal(100);
            Escompte02 = Methodes.champDecimal(txtEscompte02.Text.Trim()) / new decimal(100);
            Escompte03 = Methodes.champDecimal(txtEscompte03.Text.Trim()) / new decimal(100);

            // Set before Close so the caller sees enregistrer once the form has closed.
            ActionPoser = Action.enregistrer;
            Close();
        }
        #endregion
    }
}
