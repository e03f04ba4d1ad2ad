/*
 * Settings screen for one accounting value: the amount under which a unit cost correction is
 * ignored. The value is read from Parametre.Comptabilite when the form loads and shown as
 * currency. It is reformatted when the user leaves the box after editing, and written back when
 * Save is clicked, which then closes the form.
 */
using System;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    #region frmFactureFournisseurParametre
    /// <summary>
    /// Écran de paramètre pour les factures fournisseur. 
    /// </summary>
    public partial class frmFactureFournisseurParametre : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public frmFactureFournisseurParametre()
        {
            InitializeComponent();

            ChargerTraduction();
            Chargement();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Payable - Settings";
                qitmQuitter.Title = "Close";
                qitmEnregistrer.Title = "Save";
                label1.Text = "Ignore the unit cost correction if the difference between the original cost and the adjusted cost is below";
            }
        }

        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(txtEcart);

            Parametre.Comptabilite cptbl = new Parametre.Comptabilite(null, null);

            // Formatted as currency with the current culture, the same format that validation
            // reapplies.
            txtEcart.Text = cptbl.EcartCoutCorrige.ToString("C");
            
        }

        #region Toolbar et menu

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void txtEcart_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Modified is true only after the user edits the box; setting Text in code does not
            // set it, so the loaded value is not reparsed.
            if (txtEcart.Modified)
            {
                decimal ecart = Methodes.champDecimal(txtEcart.Text.Trim());
                // Negative amounts are clamped, so an entry of -3 becomes 0.
                if (ecart < 0) ecart = 0;

                txtEcart.Text = ecart.ToString("C");
                txtEcart.Modified = false;
            }
        }
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Parsed and clamped again here instead of relying on validation, so the saved amount
            // is never below zero.
            decimal ecart = Methodes.champDecimal(txtEcart.Text.Trim());
            if (ecart < 0) ecart = 0;

            Parametre.Comptabilite cptbl = new Parametre.Comptabilite(null, null);
            cptbl.UpdateEcartCoutCorrige(ecart);

            Close();
        }

        #endregion

    }
    #endregion
}
