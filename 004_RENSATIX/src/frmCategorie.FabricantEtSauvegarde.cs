/*
 * Event handlers for the category form: checking a typed manufacturer against the manufacturers
 * stored on products, showing bilingual help on supplier price agreements, opening the grouping
 * tab when the form appears, saving a per-supplier sold-quantity rule for the current category,
 * and formatting a profit percentage. The handlers share form state such as categorieEnCours,
 * isModify and the save ribbon item. French or English text is picked each time through
 * Langue.IsAnglais.
 */
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmCategorie : QRibbonForm
    {
        void txtFabricant_Validating(object sender, CancelEventArgs e)
        {
            // Checking Modified first means an unedited box never triggers a database query.
            // Clearing it right away means that after a failed match, leaving the box again
            // without editing skips the lookup.
            if (!txtFabricant.Modified) return;
            txtFabricant.Modified = false;
            // Blank input is accepted as is and never checked against the database.
            if (string.IsNullOrWhiteSpace(txtFabricant.Text)) return;

            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                // The connection is open only for the query. Matching happens after it is closed,
                // on the returned list.
                var t = Singleton.GetInstance.GetDatabase2.GetProduit.GetFabricantDistinct(c.MySqlCommande, "");
                c.MySqlCommande.Connection.Close();

                // Matching ignores case and surrounding spaces, so " abc " finds "ABC". Find
                // returns null when nothing matches. On a match, the box is rewritten with the
                // stored spelling.
                var f = t.ToList().Find(x => x.ToUpper() == txtFabricant.Text.Trim().ToUpper());
                if (f != null) txtFabricant.Text = f;
                else
                {
                    var msg = "Aucun fabricant trouvé";
                    if (Langue.IsAnglais()) msg = "No manufacturer found";
                    MessageBox.Show(msg, "Attention");
                    // e.Cancel is never set, so the event is not cancelled. The box is only
                    // highlighted, refocused and selected.
                    txtFabricant.BackColor = Util.GetCouleurTextbox;
                    txtFabricant.Focus();
                    txtFabricant.SelectAll();
                }
            }
        }
        void btnMsgEntenteFournisseur_Click(object sender, EventArgs e)
        {
            var msg = "Majoration (%) : La majoration est utilisée par le système pour générer un prix de détail suggéré. Le système applique la" +
                " majoration sur le coût pour déterminer le prix de détail suggéré." +
                " Cette fonction est appelée si on modifie le coût d’un produit (principalement dans un bon de commande fournisseur ou un ajustement produit)." +
                Environment.NewLine + Environment.NewLine +
                "Escompte sur le PDSF : L'escompte sur le PDSF est utilisé par le système pour déterminer votre prix fournisseur. Le système applique l’escompte sur le PDSF" +
                " pour déterminer votre prix fournisseur. Si aucun PDSF n’est enregistré dans la fiche du produit, le système applique l’escompte sur le prix de détail suggéré." +
                " Cette fonction est appelée principalement dans le bon de commande fournisseur pour déterminer votre prix payé." +
                Environment.NewLine + Environment.NewLine +
                "Escompte additionnel : L’escompte additionnel s’applique après avoir calculé le premier escompte.";
            // The French text is built first and replaced whole when the interface is in English.
            msg = Langue.IsAnglais() ? "Markup (%) : Markup is used by the system to generate a suggested retail price. The system applies the markup to the cost to determine the suggested retail price." +
                " This function is called if the cost of a product is changed (mainly in a supplier purchase order or a product adjustment)." +
                Environment.NewLine + Environment.NewLine +
                "Discount on MSRP : The discount on MSRP is used by the system to determine your supplier price. The system applies the discount on the MSRP to determine your supplier price." +
                " If no MSRP is recorded in the product master record, the system applies the discount to the suggested retail price. This function is primarily used in the supplier purchase order to determine your paid price." +
                 Environment.NewLine + Environment.NewLine +
                 "Additional discount : The additional discount is applied after calculating the first discount." : msg;

            // The manufacturer paragraph is appended after the choice above, in the matching
            // language.
            msg += Environment.NewLine + Environment.NewLine +
                (Langue.IsAnglais() ? "Manufacturer : A supplier price agreement can be configured for a specific manufacturer. If no manufacturer is selected, the system considers the agreement as a general agreement." :
                "Fabricant : Une entente de prix fournisseur peut être configurée pour un fabricant en particulier. Si aucun fabricant n’est sélectionné, le système considère l’entente comme une entente générale.");
            MessageBox.Show(msg, Langue.IsAnglais() ? "Price Agreement" : "Entente de prix", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
        void frmCategorie_Shown(object sender, EventArgs e)
        {
            // When ouvrirTabRegroupement is set, the form opens on the grouping tab and explains
            // what to do. It then starts a category search by calling the search button handler
            // directly with null sender and arguments.
            if (ouvrirTabRegroupement)
            {
                qTabControl1.SelectedTab = tabRegroupement;
                var msg = "Veuillez sélectionner une catégorie, puis cocher les champs à exclure des mises à jour de produits poussés par la bannière";
                if (Langue.IsAnglais()) msg = "Please select a category, then check the fields to exclude from products updates by the banner.";
                MessageBox.Show(msg, "Attention");
                btnRechercherCategorie_Click(null, null);
            }
        }

        void lstExclureChamps_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Any check change in the exclusion list marks the form as modified and enables
            // saving.
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }
        void btnSave_Click(object sender, EventArgs e)
        {
            //Valider si on a bien une categorie 
            if (categorieEnCours == null)
            {
                var lg = "Si vous êtes en mode création, vous devez enregistrer votre catégorie une première fois. Autrement, sélectionnez une catégorie existante.";
                if (Langue.IsAnglais()) lg = "If you are in creation mode, you must save your category once. Otherwise, select an existing category.";
                MessageBox.Show(lg, "Attention");
                return;
            }

            // An empty supplier number stops the save with no message; the box is only highlighted
            // and focused.
            if (string.IsNullOrWhiteSpace(txtFournisseurControle.Text))
            {
                txtFournisseurControle.BackColor = Util.GetCouleurTextbox;
                txtFournisseurControle.Focus();
                return;
            }

            // The supplier is found by its trimmed number. An unknown number stops the save the
            // same way.
            var fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurControle.Text.Trim());
            if (fournisseur == null)
            {
                txtFournisseurControle.BackColor = Util.GetCouleurTextbox;
                txtFournisseurControle.Focus();
                txtFournisseurControle.SelectAll();
                return;
            }

            // At most one rule is kept per category and supplier pair. A null result leads to an
            // insert, otherwise the existing rule is updated.
            var ctrlFournisseur = Singleton.GetInstance.GetDatabase.GetCategorie.GetControleQteVendue(categorieEnCours.IdCategorie, fournisseur.IdFournisseur);
            var controle = Produit.ControleDeLaQuantite.aucun;
            // Full box takes precedence when both boxes are checked. With neither checked, the
            // rule is aucun.
            if (chkBoiteComplete.Checked) controle = Produit.ControleDeLaQuantite.seVendALaBoite;
            else if (chkMultipleDe.Checked) controle = Produit.ControleDeLaQuantite.seVendEnMultipleDe;

            if (ctrlFournisseur == null)
            {
                ctrlFournisseur = new Categories.ControleQteVendueFournisseur(categorieEnCours.IdCategorie, fournisseur.IdFournisseur, controle);
                ctrlFournisseur.Insert();
            }
            else
            {
                ctrlFournisseur.ControleQteVendue = controle;
                ctrlFournisseur.Update();
            }

            // The entry fields are cleared and the table is reloaded, so the grid shows the saved
            // rule.
            txtFournisseurControle.ResetText();
            lblFournisseurControle.ResetText();
            chkBoiteComplete.Checked = chkMultipleDe.Checked = false;
            txtFournisseurControle.Focus();
            RemplirTblControleQteVendue();
        }
        void txtCalculDeProfit_Validating(object sender, CancelEventArgs e)
        {            
            if (!txtCalculDeProfit.Modified) return;

            var txt = txtCalculDeProfit.Text;
            // Negative input is clamped to zero. The value is divided by 100 because the P2 format
            // multiplies by 100, so "15" becomes 0.15 and is shown as 15.00 with a percent sign.
            decimal calcul = Methodes.champDecimal(txt);            
            if (calcul < 0) calcul = 0;
            calcul /= 100;
            txtCalculDeProfit.Text = calcul.ToString("P2");
            // Modified is cleared after the box is rewritten. Leaving the box again without
            // editing therefore does not divide the already formatted percentage by 100 a second
            // time.
            txtCalculDeProfit.Modified = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
