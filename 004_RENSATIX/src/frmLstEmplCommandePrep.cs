/*
 * Lets the user pick one floor location of the current branch as the place of a prepared order.
 * The choice is exposed in IdLocSelectionne for the caller to read after the form closes; Cancel
 * or an empty list leaves no location chosen.
 */
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmLstEmplCommandePrep : QRibbonForm
    {
        /// <summary>
        /// Id of the chosen location; 0 after Cancel, and left unset by Confirm when the list is
        /// empty.
        /// </summary>
        public int IdLocSelectionne;
        public frmLstEmplCommandePrep()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        private void Chargement()
        {
            cmbEmpl.DisplayMember = "Nom";
            cmbEmpl.ValueMember = "Id";
            // DisplayMember and ValueMember are set before binding, so SelectedValue returns the
            // Id for the int cast in the confirm handler.
            cmbEmpl.DataSource = Localisation.GetListeLocalisationsPlancher(Auth.IdSuccursale);
        }


        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Location of the prepared order";
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            IdLocSelectionne = 0;
            this.Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // SelectedValue is null when no location exists, so the user is told how to create one
            // and the form closes without a choice.
            if (cmbEmpl.SelectedValue == null)
            {
                string message;

                if (Langue.IsAnglais())
                    message = "You have no location designated as \"location of the prepared order\". You must assign at least one location of this type to prepare an order. To do this, you must go through \"Location Management\" in settings.";
                else 
                    message = "Vous n'avez aucune localisation désignée comme étant « l'emplacement de la commande préparée ». Vous devez attribuer au moins une localisation de ce type pour pouvoir préparer une commande. Pour ce faire, vous devez passer par les paramètres « Gestion des localisations ».";

                MessageBox.Show(message, "Attention");
            }
            else
                IdLocSelectionne = (int)cmbEmpl.SelectedValue;
            this.Close();
        }
    }
}
