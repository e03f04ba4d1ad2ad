/*
 * Lets the user replace a product's current code with a code the supplier recognises, then saves
 * it to the database. The constructor stores the product description, supplier type, company and
 * product id, switches the labels to English when needed and shows the current code. The search
 * picture opens the supplier catalogue to fill the text box. Confirmer checks the entered code
 * against existing product codes, set codes and the supplier's catalogue, in that order, before
 * updating the product and setting NouveauCode.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class frmChangerDeCode : QRibbonForm
    {
        private string descriptionProduit { get; set; }
        private string compagnieFournisseur { get; set; }
        private Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType typeFournisseur { get; set; }
        private int idproduit { get; set; }
        /// <summary>
        /// Assigned only after the database update succeeds. It stays null when the user cancels or
        /// any check fails, so after the dialog closes a null value means the code was not changed.
        /// </summary>
        public string NouveauCode;
        public frmChangerDeCode(string descriptionproduit, string codeactuel, Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType type, int idprod, string compagnie)
        {
            InitializeComponent();
            this.descriptionProduit = descriptionproduit;
            this.typeFournisseur = type;
            this.compagnieFournisseur = compagnie;
            idproduit = idprod;

            // Runs after InitializeComponent so the English titles overwrite the French designer
            // text; calling it earlier would let the designer restore the French labels.
            ChargerTraduction();
            Chargement();

            lblCodeActuelle.Text = codeactuel;



        }

        public void ChargerTraduction()
        {
            // Only the English case is handled here; the French text comes from the designer.
            if (Langue.IsAnglais())
            {
                this.Text = "Change product code";
                qitmQuit.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";

                label1.Text = "Actual code";
                label2.Text = "Supplier code";
                lblInfo.Text = "The current code for this product does not exist at the supplier. Please enter the supplier's product code to update your code.";
            }
        }

        public void Chargement()
        {

        }

        #region Event

        /// <summary>
        /// Focus is set in Shown because a control can only take focus once the form is visible.
        /// </summary>
        private void frmChangerDeCode_Shown(object sender, EventArgs e)
        {
            txtNouveauCode.Focus();
        }

        #endregion

        #region Changement txtbox

        private void txtNouveauCode_TextChanged(object sender, EventArgs e)
        {
            // Clears the warning colour that a failed confirmation put on the box, as soon as the
            // user edits it.
            txtNouveauCode.BackColor = SystemColors.Window;
        }


        #endregion

        #region Bouton

        private void btnRechercherProduit_Click(object sender, EventArgs e)
        {

            // For supplier types where FournisseurLumen returns true, the catalogue opens with an
            // empty search instead of one pre-filled with the product description.
            string recherche = descriptionProduit;
            if (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(typeFournisseur))
            {
                recherche = string.Empty;
            }

            frmCatalogueFournisseur frmCatalogueFournisseur = new frmCatalogueFournisseur(true, typeFournisseur, recherche, compagnieFournisseur, "");
            frmCatalogueFournisseur.ShowDialog();
            // Closing the catalogue without a selection leaves whatever the user already typed.
            if (frmCatalogueFournisseur.ProduitSelectionne != null)
                txtNouveauCode.Text = frmCatalogueFournisseur.ProduitSelectionne.CodeProduitCompagnie;
        }

        #endregion

        #region Menu

        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Blank or whitespace-only input is highlighted and refused before any database or
            // supplier call.
            if (string.IsNullOrWhiteSpace(txtNouveauCode.Text))
            {
                txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                txtNouveauCode.Focus();
                return;
            }

            //Cas 1. code existe déja comme code produit
            if (Entites.Singleton.GetInstance.GetDatabase.GetProduit.ExistParCode(txtNouveauCode.Text.Trim()))
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This code already exists";
                else
                    msg = "Ce code existe déjà";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                txtNouveauCode.Focus();
                txtNouveauCode.SelectAll();
                return;
            }

            //Cas 2. Code existe déjà comme code ensemble
            var ensembleTemp = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(txtNouveauCode.Text.Trim());
            if (ensembleTemp != null)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This code already exists as a set code";
                else
                    msg = "Ce code existe déjà comme un code d'ensemble";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                txtNouveauCode.Focus();
                txtNouveauCode.SelectAll();
                return;
            }

            // Shows a busy cursor while the supplier lookup runs; it is reset before any message
            // is shown.
            this.Cursor = Cursors.AppStarting;

            var fournisseurCatalogue = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(compagnieFournisseur, typeFournisseur);
            // Looks up the trimmed code in the supplier's catalogue, using the activation key,
            // credentials and client number saved for this company and supplier type. A null
            // result means the supplier does not know the code.
            var produitCompagnie = CatalogueProduit.GetCoutProduitFournisseurParSku(typeFournisseur, txtNouveauCode.Text.Trim(), fournisseurCatalogue.CleActivation, fournisseurCatalogue.GetCompagnie, Langue.IsAnglais(), fournisseurCatalogue.UsernameFournisseur, fournisseurCatalogue.PasswordFournisseur, fournisseurCatalogue.NumeroClientFournisseur);

            this.Cursor = Cursors.Default;

            // The failure branch keeps the dialog open with the text selected, so the user can
            // retype at once.
            if (produitCompagnie == null)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "This code does not exist at the supplier";
                else
                    msg = "Ce code n'existe pas chez le fournisseur";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                txtNouveauCode.BackColor = Util.GetCouleurTextbox;
                txtNouveauCode.Focus();
                txtNouveauCode.SelectAll();
            }
            else
            {
                // This is the only step that changes data. The trimmed code is written for
                // idproduit, so "  AB12 " is stored as "AB12". The same trimmed value is then
                // exposed through NouveauCode.
                Entites.Singleton.GetInstance.GetDatabase.GetProduit.UpdateCodeProduit(idproduit, txtNouveauCode.Text.Trim());
                NouveauCode = txtNouveauCode.Text.Trim();
                Close();
            }


        }

        #endregion
    }
}
