/*
 * Dialog that lets the user pick a tax group and a tax type, then records the choice in public
 * fields that the caller reads once the form has closed. The constructor stores who opened the
 * form, applies English labels when needed, then fills the group list from the database and sets
 * the radio buttons according to the caller. The Add and Extract buttons both copy the selected
 * group and tax type and differ only in the action they record. Cancel, or closing the window,
 * leaves ActionPosee at aucune.
 */
using System;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    #region frmExtraireTaxe
    /// <summary>
    /// Permet de sélectionner un groupe de taxes, ajouter ou extraire les taxes de l'imputation selon sélectionné.
    /// </summary>
    public partial class frmExtraireTaxe : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// aucune is the first member, so it is the default value of ActionPosee until a button
        /// sets it.
        /// </summary>
        public enum ActionPose
        {
            aucune,
            ajouterTaxe,
            extraireTaxe
        }
        public enum AppelePar
        {
            client,
            fournisseur,
            comptabilite
        }
        public enum Parametre
        {
            taxePaye,
            taxePercue
        }

        private AppelePar appelePar;
        public ActionPose ActionPosee;
        public Parametre ParametreSelectionne; // Le type de taxe à ajouter / extraire.
        /// <summary>
        /// Left at its default until Add or Extract is clicked, so the caller should check
        /// ActionPosee first.
        /// </summary>
        public Taxe.Groupe GroupeTaxeSelectionne;

        public frmExtraireTaxe(AppelePar appelePar)
        {
            InitializeComponent();

            this.appelePar = appelePar;
            
            ChargerTraduction();
            Chargement();
        }

        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(cmbGroupeTaxe);

            #region Groupe de taxes

            System.Collections.Generic.List<Taxe.Groupe> lstGroupeTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(true, null, null);
            // The value and display members are set before DataSource so the list binds with them
            // right away.
            cmbGroupeTaxe.ValueMember = "IdGroupe";
            cmbGroupeTaxe.DisplayMember = "ComboBoxDisplayMember";
            cmbGroupeTaxe.DataSource = lstGroupeTaxe;

            #endregion

            #region Taxes

            // A client caller forces taxes on sale and disables purchase, a supplier forces taxes
            // on purchase and disables sale, and accounting preselects purchase but leaves both
            // choices open.
            switch (appelePar)
            {
                case AppelePar.comptabilite:
                    rdnTaxePaye.Checked = true;
                    break;
                case AppelePar.fournisseur:
                    rdnTaxePaye.Checked = true;
                    rdnTaxePercue.Enabled = false;
                    break;
                case AppelePar.client:
                    rdnTaxePercue.Checked = true;
                    rdnTaxePaye.Enabled = false;
                    break;
            }

            // Empeche de prendre le focus.
            rdnTaxePaye.TabStop = false;
            rdnTaxePercue.TabStop = false;
            #endregion
        }

        private void ChargerTraduction()
        {
            // Only English replaces the texts; otherwise the French texts from the designer stay.
            if (Langue.IsAnglais())
            {
                Text = "Add / Extract taxes";
                label1.Text = "Tax group";
                rdnTaxePaye.Text = "Taxes on purchase";
                rdnTaxePercue.Text = "Taxes on sale";
                btnAjouterTaxe.Text = "Add taxes";
                btnExtraireTaxe.Text = "Extract taxes";
                btnAnnuler.Text = "Cancel";               
            }
        }

        #region Bouton
        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAjouterTaxe_Click(object sender, EventArgs e)
        {
            GroupeTaxeSelectionne = (Taxe.Groupe)cmbGroupeTaxe.SelectedItem;
            ActionPosee = ActionPose.ajouterTaxe;
            // Purchase gives taxePaye; any other state, sale checked, gives taxePercue.
            ParametreSelectionne = rdnTaxePaye.Checked ? Parametre.taxePaye : Parametre.taxePercue;
            Close();
        }

        /// <summary>
        /// Same steps as Add; only the recorded action differs.
        /// </summary>
        private void btnExtraireTaxe_Click(object sender, EventArgs e)
        {
            GroupeTaxeSelectionne = (Taxe.Groupe)cmbGroupeTaxe.SelectedItem;
            ActionPosee = ActionPose.extraireTaxe;
            ParametreSelectionne = rdnTaxePaye.Checked ? Parametre.taxePaye : Parametre.taxePercue;
            Close();
        }
        #endregion
    }
    #endregion
}
