using Qios.DevSuite.Components.Ribbon;
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    public partial class frmDescription : QRibbonForm
    {
        // Variable locale contenant la description envoyée lors de l'appel du formulaire
        private string description;

        // liste des actions possibles dans ce formulaire
        public enum Action { saisieDescription, saisieAltText };

        // Action que l'on souhaite saisir
        private Action actionPosee;

        // Variable contenant la description confirmée
        public string NouvelleDescription;

        public frmDescription(string description, Action actionPosee)
        {
            InitializeComponent();

            // Défini la nouvelle description à nulle
            NouvelleDescription = null;

            // Sauvegarde la description dans la variable locale
            this.description = description;

            this.actionPosee = actionPosee;

            // Défini le texte de la description dans le textbox
            this.richTextBox1.Text = description;

            // Puts the caret after the existing text with nothing selected, so typing appends
            // rather than replacing it.
            this.richTextBox1.SelectionStart = this.richTextBox1.Text.Length;
            this.richTextBox1.SelectionLength = 0;

            if (actionPosee == Action.saisieAltText)
            {
                this.Text = "Veuillez saisir une brève description pour l'attribut ALT (320 caractères max)";
                // Overrides the designer limit of 1000 characters with 320 for alt text.
                this.richTextBox1.MaxLength = 320;
                // The designer forces upper case; alt text keeps the casing as typed.
                this.richTextBox1.CharacterCasing = CharacterCasing.Normal;
            }
            else if(actionPosee == Action.saisieDescription)
            {
                //permet de passer a la ligne en saisissant dans le textbox description
                this.richTextBox1.AcceptsReturn = true;
                this.richTextBox1.AcceptsTab = true;
            }

            // Must run after actionPosee is stored, since the English title depends on it.
            ChargerTraduction();
        }

        // Affiche selon la langue
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";
                
                if (actionPosee == Action.saisieAltText) this.Text = "Enter a short description for the ALT attribute (320 characters max)";
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Ferme le formulaire
            this.Close();
        }

        private void richTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Enter is swallowed in every mode except saisieDescription, so alt text stays on a
            // single line.
            if (e.KeyChar == (char)Keys.Enter && actionPosee != Action.saisieDescription)
                e.Handled = true;
        }

        /// <summary>
        /// NouvelleDescription is set only by Confirm, so null here means cancel or window close;
        /// the prompt appears only if the trimmed text differs from the original, e.g. an added
        /// trailing space alone does not trigger it.
        /// </summary>
        private void frmDescription_FormClosing(object sender, FormClosingEventArgs e)
        {
            
            if(NouvelleDescription == null  && description != richTextBox1.Text.Trim())
            {
                string message;
                if (Langue.IsAnglais())             
                    message = "The description has been changed. Are you sure you want to cancel ?";                
                else
                    message = "La description a été modifié. Êtes-vous certain de vouloir annuler ?";

                // Confirme l'annulation lors de la fermeture du formulaire
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                {
                    // Cancelling the close keeps the dialog open with the typed text intact.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The value is trimmed before being set, and because it is then non-null, the closing
        /// check skips the confirmation prompt.
        /// </summary>
        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Sauvegarde la nouvelle description dans une variable 
            NouvelleDescription = this.richTextBox1.Text.Trim();

            // Referme le formulaire
            this.Close();
        }
    }
}
