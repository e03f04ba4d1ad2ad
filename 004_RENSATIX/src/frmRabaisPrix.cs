/*
 * Collects up to three prices, or three percentage changes, for the selected products, depending
 * on the Mode passed to the constructor. The mode decides which Validating handler reformats the
 * text boxes, which captions ChargerTraduction applies, and which check and conversion
 * btnEnregistrer_Click uses. In enregistrementPrix mode, negative entries are clamped to zero and
 * values are returned as typed. In augmentationDiminutionPrix mode, negatives are kept so
 * decreases can be entered, and values are returned as fractions. The caller reads ActionPoser,
 * then Prix1, Prix2 and Prix3.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmRabaisPrix : QRibbonForm
    {
        /// <summary>
        /// annuler is the default value, so ActionPoser reports a cancel unless a save passes
        /// validation.
        /// </summary>
        public enum Action { annuler, enregistrer }
        public enum Mode { enregistrementPrix, augmentationDiminutionPrix }
        private Mode modeEnregistrement;
        public Action ActionPoser;
        /// <summary>
        /// These hold raw amounts in price mode and fractions in percentage mode, where a parsed 10
        /// becomes 0.10.
        /// </summary>
        public decimal Prix1, Prix2, Prix3;

        #region Constructeur

        public frmRabaisPrix(Mode modeEnregistrement)
        {
            InitializeComponent();

            // Stored before ChargerTraduction runs, because it reads this field to choose the
            // captions.
            this.modeEnregistrement = modeEnregistrement;

            ChargerTraduction();

            // Initialisation des contrôles
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtPrix1, txtPrix2, txtPrix3 });

            // Each box gets exactly one Validating handler, chosen by mode; neither handler sets
            // e.Cancel, so focus always moves on.
            if (this.modeEnregistrement == Mode.enregistrementPrix)
            {
                txtPrix1.Validating += new System.ComponentModel.CancelEventHandler(ValidatingEvent);
                txtPrix2.Validating += new System.ComponentModel.CancelEventHandler(ValidatingEvent);
                txtPrix3.Validating += new System.ComponentModel.CancelEventHandler(ValidatingEvent);
            }
            else if (this.modeEnregistrement == Mode.augmentationDiminutionPrix)
            {
                txtPrix1.Validating += new System.ComponentModel.CancelEventHandler(ValidatingPrcEvent);
                txtPrix2.Validating += new System.ComponentModel.CancelEventHandler(ValidatingPrcEvent);
                txtPrix3.Validating += new System.ComponentModel.CancelEventHandler(ValidatingPrcEvent);
            }
        }

        #endregion

        /// <summary>
        /// Changer la langue de la form en fonction de la culture
        /// </summary>
        private void ChargerTraduction()
        {
            // English captions are set for both modes. In French only the percentage mode needs
            // overrides, because the designer texts already describe price mode.
            if (Langue.IsAnglais())
            {
                btnAnnuler.Text = "Cancel";
                btnEnregistrer.Text = "Save";
                if (modeEnregistrement == Mode.enregistrementPrix)
                {
                    this.Text = "Save a price to selected products";
                    label1.Text = "Please enter the desired prices. At least one price must be entered.";
                    label2.Text = "Price 1";
                    label3.Text = "Price 2";
                    label4.Text = "Price 3";
                }
                else if (modeEnregistrement == Mode.augmentationDiminutionPrix)
                {
                    this.Text = "Increase / Decrease the price of selected products";
                    label1.Text = "Please enter the desired increases / decreases in percentage. At least one percentage must be entered.";
                    label2.Text = "Price 1 (%)";
                    label3.Text = "Price 2 (%)";
                    label4.Text = "Price 3 (%)";
                }
            }
            else if (modeEnregistrement == Mode.augmentationDiminutionPrix)
            {
                this.Text = "Augmenter / Diminuer le prix des produits sélectionnés";
                label1.Text = "Veuillez saisir les augmentations / diminutions souhaités en pourcentage. Au minimum un pourcentage doit être saisi.";
                label2.Text = "Prix 1 (%)";
                label3.Text = "Prix 2 (%)";
                label4.Text = "Prix 3 (%)";
            }
        }
        private void ValidatingEvent(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal dTemp = Methodes.champDecimal(((Control)sender).Text.Trim());
            // Negative prices are clamped to zero (-3 becomes 0) before the text is rewritten with
            // the current culture's currency format "C".
            if (dTemp < decimal.Zero)
                dTemp = decimal.Zero;

            ((Control)sender).Text = dTemp.ToString("C");
        }
        private void ValidatingPrcEvent(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // There is no clamping here: a negative entry stays negative so it can express a
            // decrease, so -10 becomes -0.10 before formatting.
            decimal dTemp = Methodes.champDecimal(((Control)sender).Text.Trim());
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
            if (modeEnregistrement == Mode.enregistrementPrix)
            {
                // Price mode requires at least one strictly positive entry; zeros and negatives
                // all count as empty.
                if (Methodes.champDecimal(txtPrix1.Text.Trim()) <= decimal.Zero && Methodes.champDecimal(txtPrix2.Text.Trim()) <= decimal.Zero && Methodes.champDecimal(txtPrix3.Text.Trim()) <= decimal.Zero)
                {
                    string msgErr;
                    if (Langue.IsAnglais())
                        msgErr = "You must enter at least one price";
                    else
                        msgErr = "Vous devez saisir au moins un prix";

                    MessageBox.Show(msgErr, "Attention");
                    return;
                }

                // Values are kept as parsed, without division.
                Prix1 = Methodes.champDecimal(txtPrix1.Text.Trim());
                Prix2 = Methodes.champDecimal(txtPrix2.Text.Trim());
                Prix3 = Methodes.champDecimal(txtPrix3.Text.Trim());
            }
            else if (modeEnregistrement == Mode.augmentationDiminutionPrix)
            {
                // Percentage mode accepts negatives, so it rejects only all-zero entries; for
                // example 0, -5, 0 passes.
                if (Methodes.champDecimal(txtPrix1.Text.Trim()) == decimal.Zero && Methodes.champDecimal(txtPrix2.Text.Trim()) == decimal.Zero && Methodes.champDecimal(txtPrix3.Text.Trim()) == decimal.Zero)
                {
                    string msgErr;
                    if (Langue.IsAnglais())
                        msgErr = "You must enter at least one percentage";
                    else
                        msgErr = "Vous devez saisir au moins un pourcentage";

                    MessageBox.Show(msgErr, "Attention");
                    return;
                }

                // Divided by 100 as in ValidatingPrcEvent, so a parsed 7.5 becomes 0.075.
                Prix1 = Methodes.champDecimal(txtPrix1.Text.Trim()) / new decimal(100); ;
                Prix2 = Methodes.champDecimal(txtPrix2.Text.Trim()) / new decimal(100); ;
                Prix3 = Methodes.champDecimal(txtPrix3.Text.Trim()) / new decimal(100); ;
            }

            // Reached from either mode once its check passes; a failed check returns earlier and
            // leaves the form open.
            ActionPoser = Action.enregistrer;
            Close();
        }
        #endregion
    }
}
