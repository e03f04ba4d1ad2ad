/*
 * Holds the catalogue and import-settings handlers of the supplier form. Two buttons parse a
 * percentage, divide it by 100 and, after a Yes/No prompt, write it onto every entry of
 * lstParametresImportation; they then set isModify and enable the save item. The
 * supplier-catalogue combo switches between a login panel (the Lumen and fenvevio types) and an
 * activation-key field, and fills them from the configuration stored for fournisseurEnCours.
 * ChargerCatalogueFournisseur performs the first load for a given supplier by choosing the combo
 * entry. That choice can in turn run the combo's change handler.
 */
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraPrinting.Shape.Native;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json;
using RENSATIX.CustomCtrl;
using System;
using System.Net.NetworkInformation;
using System.Security.Policy;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.frmFournisseur;
using static RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur;
using System.Security.Cryptography;
using System.Runtime.Remoting.Contexts;
using DevExpress.XtraGrid.Columns;

namespace RENSATIX.Comptabilite
{
    public partial class frmFournisseur : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Applique la majoration saisie à toutes les catégories de produit des paramètres d'importation.
        /// </summary>
        private void btnAppliquerMajoration_Click(object sender, EventArgs e)
        {
            // Import settings are edited only while a supplier is loaded; otherwise the click does
            // nothing, with no message.
            if (fournisseurEnCours == null) return;

            if (string.IsNullOrWhiteSpace(txtMajoration.Text))
            {
                string msg = Langue.IsAnglais() ? "You must enter a markup (%)" : "Vous devez saisir une majoration (%)";
                MessageBox.Show(msg, "Attention");
                // The empty box is given the colour returned by Util.GetCouleurTextbox, and
                // nothing is applied.
                txtMajoration.BackColor = Util.GetCouleurTextbox;
                return;
            }
            decimal majoration = Methodes.champDecimal(txtMajoration.Text.Trim());
            // The value is entered as a percentage and stored as a fraction. For example, a parsed
            // 15 becomes 0.15, and ToString("P") then shows it as 15 percent in the prompt.
            majoration /= 100;

            string txtMessage = Langue.IsAnglais() ?
                "Do you want to apply a markup of " + majoration.ToString("P") + " to all product categories ?" :
                "Désirez-vous appliquer une majoration de " + majoration.ToString("P") + " à toutes les catégories de produit ?";

            // Answering No leaves every entry and the text box untouched.
            if (MessageBox.Show(txtMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            // Every category is overwritten with the same value, replacing any markup set per
            // category.
            lstParametresImportation.ForEach(p => p.Majoration = majoration);
            // Repaints the grid so the rows show the values just assigned.
            dgvParametresImport.Refresh();

            // The box is cleared only after a successful apply, so a cancelled prompt keeps the
            // typed value.
            txtMajoration.ResetText();

            // The changes exist only in the list; this handler writes nothing to the database.
            // Saving is left to the save item it enables.
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Applique les escomptes saisis à toutes les catégories de produit des paramètres d'importation.
        /// </summary>
        private void btnAppliquerEscompteSurPDSF_Click(object sender, EventArgs e)
        {
            if (fournisseurEnCours == null) return;

            if (string.IsNullOrWhiteSpace(txtEscompteSurPDSF.Text))
            {
                string msg = Langue.IsAnglais() ? "You must enter a discount (%)" : "Vous devez saisir un escompte (%)";
                MessageBox.Show(msg, "Attention");
                txtEscompteSurPDSF.BackColor = Util.GetCouleurTextbox;
                return;
            }
            decimal escompte = Methodes.champDecimal(txtEscompteSurPDSF.Text.Trim());
            // Unlike the main discount, the additional discount is not checked for emptiness;
            // whatever champDecimal returns for its text is stored.
            decimal escompte_supp = Methodes.champDecimal(txtEscompteSuppSurPDSF.Text.Trim());
            escompte /= 100;
            escompte_supp /= 100;
            string txtMessage;
            // The additional discount is named in the prompt only when it is positive. It is still
            // assigned below when it is zero, which replaces any earlier additional discount.
            if (escompte_supp > 0)
            {
                txtMessage = Langue.IsAnglais() ?
                    "Do you want to apply a discount of " + escompte.ToString("P") + " as well as an additional discount of " + escompte_supp.ToString("P") + " to all product categories ?" :
                    "Désirez-vous appliquer un escompte de " + escompte.ToString("P") + " ainsi qu'un escompte additionnel de " + escompte_supp.ToString("P") + " à toutes les catégories de produit ?";
            }
            else
            { 
                txtMessage = Langue.IsAnglais() ?
                    "Do you want to apply a discount of " + escompte.ToString("P") + " to all product categories ?" : 
                    "Désirez-vous appliquer un escompte de " + escompte.ToString("P") + " à toutes les catégories de produit ?";
            }

            if (MessageBox.Show(txtMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            // Both discounts are written together on each entry, so a category cannot keep its own
            // additional discount after this apply.
            lstParametresImportation.ForEach(p => {
                p.EscompteSurPDSF = escompte;
                p.EscompteSuppSurPDSF = escompte_supp;
            } );
            dgvParametresImport.Refresh();

            txtEscompteSurPDSF.ResetText();
            txtEscompteSuppSurPDSF.ResetText();

            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// The same routine runs on a selection change and when the combo is validated, so a value
        /// typed in and then left also goes through it.
        /// </summary>
        private void cmbFabricant_SelectedIndexChanged(object sender, EventArgs e)
        {
            FabricantSelected();
        }
        private void cmbFabricant_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FabricantSelected();
        }

        /// <summary>
        ///  Lorsque la sélection change dans le combo du catalogue fournisseur, on applique le mode
        ///  et on charge les données stockées en base si elles existent.
        ///  Fenvevio est, comme Lumen, un fournisseur éditable.
        /// </summary>
        private void cmbFournisseurCatalogue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected value can be a database name or a type name, because
            // ChargerCatalogueFournisseur selects conf.Database when it is set and the type's name
            // otherwise. GetTypeFournisseurParCompagnie turns either one into a FournisseurType.
            string dbOuType = Convert.ToString(cmbFournisseurCatalogue.SelectedValue);
            FournisseurType type = Fournisseur.CatalogueFournisseur.GetTypeFournisseurParCompagnie(dbOuType);
            bool estLumen   = FournisseurLumen(type);
            bool estFenvevio = type == FournisseurType.fenvevio;
            // Visibility follows the selection before any early return, so the right fields show
            // even with no supplier loaded.
            AppliquerModeLumen(estLumen, estFenvevio);
            // Si pas de fournisseur en cours on nettoie AVANT le early return pour éviter l'affichage d'un résidu
            if (fournisseurEnCours == null)
            {
                txtCleActivation.Text     = string.Empty;
                textUsernameLumen.Text    = string.Empty;
                textPasswordLumen.Text    = string.Empty;
                textNumeroClientLumen.Text = string.Empty;
                textEntrepotLumen.Text    = string.Empty;
                return;
            }
            // The stored configuration is read again on every selection change, so unsaved text in
            // these fields is replaced.
            var conf = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(fournisseurEnCours.IdFournisseur);
            // If the saved configuration belongs to another supplier type, everything is blanked,
            // so credentials of one type never appear under another.
            if (conf == null || conf.TypeFournisseur != type)
            {
                txtCleActivation.Text     = string.Empty;
                textUsernameLumen.Text    = string.Empty;
                textPasswordLumen.Text    = string.Empty;
                textNumeroClientLumen.Text = string.Empty;
                textEntrepotLumen.Text    = string.Empty;
                return;
            }
            // Lumen and fenvevio use the login fields and never the activation key; every other
            // type uses only the activation key.
            if (estLumen || estFenvevio)
            {
                txtCleActivation.Text     = string.Empty;
                textUsernameLumen.Text    = conf.UsernameFournisseur  ?? string.Empty;
                textPasswordLumen.Text    = conf.PasswordFournisseur  ?? string.Empty;
                // Only the Lumen type uses a customer number; for fenvevio the field is emptied
                // even if the configuration holds one.
                textNumeroClientLumen.Text = estLumen ? (conf.NumeroClientFournisseur ?? string.Empty) : string.Empty;
                textEntrepotLumen.Text    = conf.NumeroEntrepotFournisseur ?? string.Empty;
            }
            else
            {
                txtCleActivation.Text     = conf.CleActivation ?? string.Empty;
                textUsernameLumen.Text    = string.Empty;
                textPasswordLumen.Text    = string.Empty;
                textNumeroClientLumen.Text = string.Empty;
                textEntrepotLumen.Text    = string.Empty;
            }
        }
        /// <summary>
        /// Section Lumen - visibilité du panel Lumen et du champ zone de texte cleActivation
        /// </summary>
        private void AppliquerModeLumen(bool estLumen, bool estFenvevio = false)
        {
            // Fenvevio shows the login panel but hides the customer number and warehouse rows,
            // which are visible only for Lumen.
            bool affichageLumen = estLumen || estFenvevio;
            // The login panel and the activation key are mutually exclusive: exactly one of them
            // is visible.
            pnlLumen.Visible            = affichageLumen;
            lblCleActivation.Visible    = !affichageLumen;
            txtCleActivation.Visible    = !affichageLumen;
            // These rows depend on estLumen alone, so for fenvevio they stay hidden inside the
            // visible panel.
            lblNumeroClientLumen.Visible = estLumen;
            textNumeroClientLumen.Visible = estLumen;
            label92.Visible             = estLumen;
            lblEntrepotLumen.Visible    = estLumen;
            textEntrepotLumen.Visible   = estLumen;
            // The label text is set only for Lumen; for every other type the label is hidden
            // anyway.
            if (estLumen)
                lblEntrepotLumen.Text = Langue.IsAnglais() ? "Warehouse number at Lumen" : "Numéro d'entrepôt chez Lumen";
        }

        /// <summary>
        /// Section Lumen - charge la configuration du catalogue du fournisseur en cours
        /// </summary>
        private void ChargerCatalogueFournisseur(Fournisseur fourn)
        {
            // Clearing the selection may raise the combo's SelectedIndexChanged handler. The five
            // fields are then blanked here whatever that handler filled in.
            cmbFournisseurCatalogue.SelectedIndex = -1;
            txtCleActivation.Text = string.Empty;
            textUsernameLumen.Text = string.Empty;
            textPasswordLumen.Text = string.Empty;
            textNumeroClientLumen.Text = string.Empty;
            textEntrepotLumen.Text = string.Empty;
            // When both catalogue modules are off, the form falls back to activation-key mode and
            // no configuration is read.
            if (!Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif
                && !Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                AppliquerModeLumen(false, false);
                return;
            }
            var conf = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(fourn.IdFournisseur);
            // A supplier with no saved configuration keeps the cleared combo and the
            // activation-key layout.
            if (conf == null)
            {
                AppliquerModeLumen(false, false);
                return;
            }
            // A non-blank Database wins over the type. For example, a blank Database with
            // TypeFournisseur fenvevio selects the entry whose value is "fenvevio".
            string dbCle = !string.IsNullOrWhiteSpace(conf.Database) ? conf.Database : conf.TypeFournisseur.ToString();
            // Setting SelectedValue may run the change handler, which reads the configuration
            // using fournisseurEnCours. The mode and fields are then set again below from this
            // method's own conf.
            cmbFournisseurCatalogue.SelectedValue = dbCle;
            bool estLumen   = FournisseurLumen(conf.TypeFournisseur);
            bool estFenvevio = conf.TypeFournisseur == FournisseurType.fenvevio;
            AppliquerModeLumen(estLumen, estFenvevio);
            if (estLumen || estFenvevio)
            {
                txtCleActivation.Text      = string.Empty;
                textUsernameLumen.Text     = conf.UsernameFournisseur  ?? string.Empty;
                textPasswordLumen.Text     = conf.PasswordFournisseur  ?? string.Empty;
                // As in the change handler, the customer number is kept only for Lumen and emptied
                // for fenvevio.
                textNumeroClientLumen.Text = estLumen ? (conf.NumeroClientFournisseur ?? string.Empty) : string.Empty;
                textEntrepotLumen.Text     = conf.NumeroEntrepotFournisseur ?? string.Empty;
            }
            else
            {
                txtCleActivation.Text      = conf.CleActivation ?? string.Empty;
                textUsernameLumen.Text     = string.Empty;
                textPasswordLumen.Text     = string.Empty;
                textNumeroClientLumen.Text = string.Empty;
                textEntrepotLumen.Text     = string.Empty;
            }
        }

        /// <summary>
        /// Libèrer les ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is released only on an explicit Dispose. The base
            // form is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
