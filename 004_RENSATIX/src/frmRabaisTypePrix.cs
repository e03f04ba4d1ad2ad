/*
 * Shows a dialog for choosing one of three price types. The caller reads ActionPoser and
 * TypePrixSelectionner after the form closes. Save records the checked radio button before
 * closing. Cancel only records annuler.
 */
using Qios.DevSuite.Components;
using static RENSATIX.Entites.EntentePrixClient;
using System;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRabaisTypePrix : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Propriétés

        public Action ActionPoser;
        public TypeDePrix TypePrixSelectionner;

        #endregion

        #region Constructeur

        public frmRabaisTypePrix(string formText)
        {
            InitializeComponent();

            // The caption is set after InitializeComponent so it replaces the French title that
            // the designer assigns.
            this.Text = formText;
            // Only English replaces the labels; any other language keeps the designer's French
            // text.
            ChargerTraduction();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                label1.Text = "Please select a price";
                rdnPrix1.Text = "Price 1";
                rdnPrix2.Text = "Price 2";
                rdnPrix3.Text = "Price 3";
                btnAnnuler.Text = "Cancel";
                btnEnregistrer.Text = "Save";
            }
        }

        #endregion

        #region Event

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            ActionPoser = Action.annuler;
            Close();
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            // If no radio button is checked, TypePrixSelectionner keeps its prior value, which is
            // prix1's underlying zero value unless set earlier.
            if (rdnPrix1.Checked)
                TypePrixSelectionner = TypeDePrix.prix1;
            else if (rdnPrix2.Checked)
                TypePrixSelectionner = TypeDePrix.prix2;
            else if (rdnPrix3.Checked)
                TypePrixSelectionner = TypeDePrix.prix3;

            ActionPoser = Action.enregistrer;
            Close();
        }

        #endregion

        #region Type non principaux

        /// <summary>
        /// annuler is the first member, so a never-set ActionPoser reads as annuler.
        /// </summary>
        public enum Action
        {
            annuler,
            enregistrer
        }

        #endregion
    }
}
