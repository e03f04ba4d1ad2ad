/*
 * Collects a total quantity and, when either unit is linear feet, a width, so the caller can
 * convert its purchase cost and selling price from the supplier's sales unit to its own. The
 * constructor pre-fills the boxes and unit labels from its arguments and hides the width input
 * when neither unit is linear feet. The convert action checks the entries, copies them into the
 * public fields, clears Cancel and closes the form. The quit action sets Cancel, shows a warning
 * and closes. The caller reads QteTotale, Largeur and Cancel after the form closes.
 */
namespace RENSATIX.CatalalogueProduitFournisseur
{
    using System;
    using System.Windows.Forms;
    using Qios.DevSuite.Components.Ribbon;
    using static RENSATIX.Entites.Mesure;

    public partial class frmConversionPrixCout : QRibbonForm
    {
        public decimal QteTotale;
        public decimal Largeur;
        /// <summary>
        /// Stays at its default false until one of the two toolbar actions sets it.
        /// </summary>
        public Boolean Cancel;

        public frmConversionPrixCout(decimal largeur ,decimal qtetotal, string libelePiedCarreTotal, TypeUniteMesure mesClient, TypeUniteMesure mesFournisseur , string mesureClient, string mesureFournisseur)
        {
            InitializeComponent();

            this.ChargerTraduction();

            Chargement();

            // Zero or negative arguments leave the box empty, so the user must type a value.
            if (largeur > 0)
                txtLargeur.Text = Methodes.DecimalToString(largeur);               
            if (qtetotal > 0)
                this.txtPiedCarreTotal.Text = Methodes.DecimalToString(qtetotal);
            this.lblPiedCarreTotal.Text = libelePiedCarreTotal;
            this.lblMesureClient.Text = mesureClient;
            this.lblMesureFournisseur.Text = mesureFournisseur;

            // Hiding the width box also skips its check in the convert handler, because that check
            // depends on Visible.
            if (mesClient != TypeUniteMesure.piedlineraire && mesFournisseur != TypeUniteMesure.piedlineraire)
            {
                txtLargeur.Visible = false;
                lblLargeur.Visible = false;
            }

            this.txtPiedCarreTotal.Focus();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Conversion";
                this.qitmQuit.Title = "Quit";
                this.qitmConvertir.Title = "Convert the cost and price";
                this.label1.Text = "The selected sales unit is different from that of the supplier, please enter or validate the fields below so that the system can convert "
                + " your purchase cost and retail price according to your sales unit.";
                this.lblLargeur.Text = "Width (Inches)";
                this.label2.Text = "Your sales unit";
                this.label3.Text = "Supplier sales unit";
            }
        }

        public void Chargement()
        {
            EvenementControle valider = new EvenementControle(this);
            valider.ActiverEntree(this.txtPiedCarreTotal , this.txtLargeur);
        }
        private void qitmQuit_MenuItemActivated(object sender , Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Set before the message box, so the caller sees the cancellation whatever the user
            // does with the warning.
            Cancel = true;
            string val = "Assurez-vous de valider et saisir votre coût d'achat et votre prix de vente selon votre unité de vente";
            if (Langue.IsAnglais()) 
            {
                val = "Make sure to validate and enter your purchase cost and your selling price according to your sales unit";
            }
            MessageBox.Show(val, "Attention");
            this.Close();
        }

        private void qitmConvertir_MenuItemActivated(object sender , Qios.DevSuite.Components.QMenuEventArgs e)
        {
            
            // A value of zero or less keeps the form open, gives the box focus and marks it with
            // the highlight colour.
            if (Methodes.champDecimal( this.txtPiedCarreTotal.Text  ) <= 0 )
            {
                this.txtPiedCarreTotal.Focus();
                this.txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                return;
            }
            if (this.txtLargeur.Visible)
            {
                if (Methodes.champDecimal(this.txtLargeur.Text) <= 0)
                {
                    this.txtLargeur.Focus();
                    this.txtLargeur.BackColor = Util.GetCouleurTextbox;
                    return;
                }
            }
            QteTotale = Methodes.champDecimal( this.txtPiedCarreTotal.Text );
            // Read even when the width box is hidden, so Largeur then holds whatever the
            // constructor put in that box, or the parse of empty text.
            Largeur = Methodes.champDecimal( this.txtLargeur.Text  );
            Cancel = false;
            this.Close();
        }

        /// <summary>
        /// Typing clears the highlight left by a failed convert attempt.
        /// </summary>
        private void txtPiedCarreTotal_TextChanged(object sender , EventArgs e)
        {
            this.txtPiedCarreTotal.BackColor = System.Drawing.SystemColors.Window;
        }

        private void txtLargeur_TextChanged(object sender , EventArgs e)
        {
            this.txtLargeur.BackColor = System.Drawing.SystemColors.Window;
        }

    }
}
