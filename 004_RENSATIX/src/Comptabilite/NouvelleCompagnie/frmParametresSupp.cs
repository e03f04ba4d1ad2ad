/*
 * The Paramètres supp. step of the wizard. It collects the tax numbers, the RBQ licence, the NEQ
 * and a default profit percentage. GetFormData returns them trimmed in a ParametresSupp, which
 * frmDemarrerCompagnie writes to the parametre table.
 */
using System;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    // Étape « Paramètres supp. » de l'assistant : numéros de taxes, licence RBQ, NEQ et profit par défaut de la table parametre.
    public partial class frmParametresSupp : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public class ParametresSupp
        {
            public string NumeroTps { get; set; }
            public string NumeroTvq { get; set; }
            public string LicenceRbq { get; set; }
            public string Neq { get; set; }
            public decimal ProfitDefaut { get; set; }
        }

        private readonly string lang = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

        public frmParametresSupp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A blank or unparsable profit becomes 0. decimal.TryParse uses the current culture, so
        /// the decimal separator it accepts depends on the user's regional settings.
        /// </summary>
        public ParametresSupp GetFormData() => new ParametresSupp
        {
            NumeroTps = txtNumeroTps.Text.Trim(), NumeroTvq = txtNumeroTvq.Text.Trim(), LicenceRbq = txtLicenceRbq.Text.Trim(), Neq = txtNeq.Text.Trim(),
            ProfitDefaut = decimal.TryParse(txtProfitDefaut.Text.Trim(), out decimal p) ? p : 0
        };

        public bool Validation()
        {
            // A blank profit is allowed and ends up as 0. Only text that is not a number is
            // rejected.
            if (!string.IsNullOrWhiteSpace(txtProfitDefaut.Text) && !decimal.TryParse(txtProfitDefaut.Text.Trim(), out _))
            {
                MessageBox.Show(lang == "fr" ? "Le profit par défaut doit être un nombre" : "The default profit must be a number", lang == "fr" ? "Paramètres supp." : "Other settings");
                txtProfitDefaut.Focus();
                return false;
            }
            return true;
        }
    }
}
