/*
 * Event handlers for the tabs of a settings form. Most info buttons start from a French message
 * and swap in English text when Langue.IsAnglais() is true, then show it in a message box. Other
 * handlers show or hide panels as check boxes, radio buttons and combo boxes change, open modal
 * dialogs, or read and write the lists behind the warehouse and phone grids, which work in virtual
 * mode. Grid edits, the history export and the account lookup share form fields
 * (lstEntrepotDesservis, lstTelephonesDivision, isModify, exporting_inprogress, qitmEnregistrer)
 * with the rest of the form. The export is the only work that leaves the UI thread: it runs as a
 * task, and a continuation receives the chosen folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        #region Onglet Inscription
        private void btnConfigurerZoneLivraisonRegroupement_Click(object sender, EventArgs e)
        {
            Configuration config = new Configuration(null, null, true);

            // Opens the delivery-zone dialog modally with a null argument. Nothing is read back
            // from it after it closes.
            frmZoneLivraison frm = new frmZoneLivraison(null);
            frm.ShowDialog();
        }
        #endregion

        #region Onglet Général
        #region Événements
        #region btnInfoEntrepot_Click
        /// <summary>
        /// Plain info box. Its English text replaces the French default only when the UI language
        /// is English.
        /// </summary>
        private void btnInfoEntrepot_Click(object sender, EventArgs e)
        {
            string sMsg = "Ce mode n’est pas utilisé pour des points de vente (ventes transactionnelles), mais plutôt pour la gestion des produits de vos entrepôts. Exemple: Transfert des produits, gestion des cueillettes, localisations par entrepôt.";

            if (Langue.IsAnglais())
                sMsg = "This mode is not used for points of sale (transactional sales), but rather for managing your products in your warehouses. Example: Transfer of products,  pickups management, locations by warehouse.";

            MessageBox.Show(sMsg, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #region chkEstEntrepot_CheckedChanged
        /// <summary>
        /// Checking the box always hides the default-parameters tab. Unchecking shows it again only
        /// when more than one branch has statut true. With a null list, or with zero or one active
        /// branch, the tab keeps its current visibility, so it stays hidden if the box had hidden
        /// it. Example: three branches, two of them active, gives a count of 2 &gt; 1, so the tab
        /// is shown.
        /// </summary>
        private void chkEstEntrepot_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkEstEntrepot.Checked)
            {
                tabParametreDefaut.TabVisible = false;
            }
            else
            {
                if (lstSuccursales != null)
                {
                    if (lstSuccursales.Count(s => s.statut == true) > 1)
                        tabParametreDefaut.TabVisible = true;
                }
            }
        }
        #endregion
        #region btnInfoGestionCout_Click
        /// <summary>
        /// Picks title and body together by language. The body joins its paragraphs with two
        /// Environment.NewLine each, so the message box shows a blank line between them.
        /// </summary>
        private void btnInfoGestionCout_Click(object sender, EventArgs e)
        {
            string sMessage;
            string sTitre;
            if (Langue.IsAnglais())
            {
                sTitre = "Cost of products in inventory imported into purchase agreements and cash sales";
                sMessage = "Import the average cost : The average cost is the average paid for all the purchase orders constituting the current inventory of the product. If the product goes out of stock, the next purchase order will update the average cost to the last paid cost. The average cost is calculated only when a purchase order is generated for a product that is in stock at the same time." + Environment.NewLine + Environment.NewLine +
                    "Import the last cost paid : The last cost paid always refers to the last purchase order placed except if the cost is manually modified in the product record, if the cost is updated via an Excel import or if the cost is updated via a head office synchronization." + Environment.NewLine + Environment.NewLine +
                    "* These settings only apply to inventory products. For made-to-order sales, the system always uses the supplier price, otherwise the last price paid." + Environment.NewLine + Environment.NewLine +
                    "* These settings only apply to products that do not generate stock numbers. For products that generate stock numbers, the system always takes the paid price of the selected stock (price paid when ordering)." + Environment.NewLine + Environment.NewLine +
                    "* These settings do not apply to quotation. At the quotation, the system always takes the supplier price otherwise last price paid and if the quotation is transferred to a purchase agreement, at this time, the system readjusts according to the selected setting and whether the product is in stock or not.";
            }
            else
            {
                sTitre = "Coût des produits en inventaire importé dans les bons de vente et factures directe";
                sMessage = "Importer le coût moyen : Le coût moyen est la moyenne payée pour toutes les commandes fournisseur constituant l'inventaire actuel du produit. Si le produit tombe en rupture de stock, la prochaine commande fournisseur mettra à jour le coût moyen au dernier coût payé. Le coût moyen est calculé seulement lorsqu'une commande fournisseur est généré pour un produit qui est en stock au même moment." + Environment.NewLine + Environment.NewLine +
                    "Importer le dernier coût payé : Le dernier coût payé fait toujours référence à la dernière commande fournisseur passé excepté si on modifie manuellement le coût dans la fiche du produit, si le coût est mis à jour via une importation Excel ou si le coût est mis à jour via une synchronisation du siège social." + Environment.NewLine + Environment.NewLine +
                    "* Ces paramètres s'appliquent seulement aux produits en inventaire. Pour les ventes sur commande, le système prend toujours le prix fournisseur sinon le dernier prix payé." + Environment.NewLine + Environment.NewLine +
                    "* Ces paramètres s'appliquent seulement aux produits qui ne génèrent pas de numéro de stock. Pour les produits qui génèrent des numéros de stock, le système prend toujours le prix payé du stock sélectionné (prix payé à la commande)." + Environment.NewLine + Environment.NewLine +
                    "* Ces paramètres ne s'appliquent pas à la soumission. À la soumission le système prend toujours le prix fournisseur sinon le dernier prix payé et si la soumission est transférée en bon de vente, à ce moment, le système réajuste selon le paramètre sélectionné et selon si le produit est en stock ou non.";
            }
            // MessageBoxIcon.Question is used for this info box, as in the other help buttons in
            // this file.
            MessageBox.Show(sMessage, sTitre, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
        #endregion
        #region btnInfoVerificationCredit_Click
        /// <summary>
        /// Same pattern as the cost help: the title and the multi-paragraph body are both chosen by
        /// language before one message box is shown.
        /// </summary>
        private void btnInfoVerificationCredit_Click(object sender, EventArgs e)
        {
            string sMessage;
            string sTitre;
            if (Langue.IsAnglais())
            {
                sTitre = "Line of credit verification and calculation";
                sMessage = "* These settings apply to customers who have been configured with an \"Upon Authorization\" credit limit. The credit limit must be configured in the record of each of the desired customers." + Environment.NewLine + Environment.NewLine +
                    "* Credit verification is always done in the case of a cash sale or for the billing of a purchase agreement." + Environment.NewLine + Environment.NewLine +
                    "* Credit verification includes excess margin and late payments.";
            }
            else
            {
                sTitre = "Vérification et calcul de la marge de crédit";
                sMessage = "* Ces paramètres s'appliquent aux clients ayant été configurés avec une limite de crédit \"Sur autorisation\". La limite de crédit doit être configurée dans la fiche de chacun des clients souhaités." + Environment.NewLine + Environment.NewLine +
                    "* La vérification de crédit se fait toujours dans le cas d'une facture directe ou lors de la facturation d'un bon de vente." + Environment.NewLine + Environment.NewLine +
                    "* La vérification de crédit inclut le dépassement de la marge et les paiements en retard.";
            }
            MessageBox.Show(sMessage, sTitre, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
        #endregion
        #region btnMsgTermePmtCreditFourn_Click
        /// <summary>
        /// Short help for the supplier-credit payment-term option. The title and text are chosen by
        /// language.
        /// </summary>
        private void btnMsgTermePmtCreditFourn_Click(object sender, EventArgs e)
        {
            string sMessage;
            string sTitre;
            if (Langue.IsAnglais())
            {
                sTitre = "Apply the payment term to supplier credits";
                sMessage = "By checking this parameter, the system will automatically include the supplier's payment term when the user records a new supplier credit.";
            }
            else
            {
                sTitre = "Appliquer le terme de paiement aux crédits fournisseur";
                sMessage = "En cochant ce paramètre, le système inclura automatiquement le terme de paiement du fournisseur au moment où l'usager comptabilise un nouveau crédit fournisseur.";
            }
            MessageBox.Show(sMessage, sTitre, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
        #endregion
        #region dgvEntrepot_CellValueNeeded
        /// <summary>
        /// Virtual-mode callback: the grid asks for each cell's value, and the value is read from
        /// the item at the same index in lstEntrepotDesservis. Header rows (index -1), a null list
        /// and rows past the list's end return nothing. Columns are matched by Name, so a column
        /// with another name gets no value.
        /// </summary>
        private void dgvEntrepot_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstEntrepotDesservis != null)
            {
                if (e.RowIndex < lstEntrepotDesservis.Count)
                {
                    Succursale.EntrepotDesservi ed = lstEntrepotDesservis[e.RowIndex];

                    // The column names here must match the designer's column Name values exactly.
                    // A renamed column would silently show empty cells.
                    switch (dgvEntrepot.Columns[e.ColumnIndex].Name)
                    {
                        case "ColEntrepot":
                            e.Value = ed.Nom;
                            break;
                        case "ColSelectionEntrepot":
                            e.Value = ed.Selectionner;
                            break;
                    } 
                }
            }
        }
        #endregion
        #region dgvEntrepot_CellContentClick
        /// <summary>
        /// The check-box column is not bound, so a click flips Selectionner directly on the list
        /// item instead of editing the cell. It then enables the save command and sets isModify so
        /// the form knows there are unsaved changes. Clicks on other columns, on the header, or
        /// past the list's end are ignored.
        /// </summary>
        private void dgvEntrepot_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstEntrepotDesservis != null && e.RowIndex < lstEntrepotDesservis.Count)
            {
                // Compares against the designer field's Name, unlike CellValueNeeded, which uses
                // string literals. Both must refer to the same column.
                if (dgvEntrepot.Columns[e.ColumnIndex].Name == ColSelectionEntrepot.Name)
                {
                    Succursale.EntrepotDesservi ed = lstEntrepotDesservis[e.RowIndex];
                    // Toggle: true becomes false and false becomes true.
                    if (ed.Selectionner)
                        ed.Selectionner = false;
                    else
                    {
                        ed.Selectionner = true;
                    }
                    qitmEnregistrer.Enabled = true;
                    isModify = true;
                    // Ends the grid's pending edit on the clicked check-box cell, so the grid
                    // leaves edit mode after the list item has already been changed.
                    dgvEntrepot.EndEdit();
                }
            }
        }
        #endregion
        #region chkAuthentificationModerne_CheckedChanged
        /// <summary>
        /// With modern authentication checked, the password label, password box and show-password
        /// button are hidden and the modern-auth panel appears. Unchecking restores the password
        /// fields and hides that panel. Each state sets all four controls, so the two states never
        /// mix.
        /// </summary>
        private void chkAuthentificationModerne_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAuthentificationModerne.Checked)
            {
                label82.Visible = false;
                txtPasswordCourriel.Visible = false;
                btnAfficherMotDePasse.Visible = false;
                pnlAuthentificationModerne.Visible = true;
            }
            else
            {
                label82.Visible = true;
                txtPasswordCourriel.Visible = true;
                btnAfficherMotDePasse.Visible = true;
                pnlAuthentificationModerne.Visible = false;
            }
        } 
        #endregion
        #region rdnHoteSmtp_CheckedChanged
        /// <summary>
        /// The three mail-mode radio handlers each act only when their own button becomes checked.
        /// The unchecked event of the button that was deselected does nothing, so after a switch
        /// only one of the three panels is visible. All three panels are moved to the same
        /// Point(17, 40), so whichever one is shown sits in the same place.
        /// </summary>
        private void rdnHoteSmtp_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnHoteSmtp.Checked)
            {
                pnlConfigurationSMTP.Visible = true;
                pnlConfigurationSMTP.Location = new Point(17, 40);
                btnInfoCourriel.Visible = true;
                pnlCourrielDefaut.Visible = false;
                pnlTestCourriel.Visible = false;
            }
        }
        #endregion
        #region rdnCourrielDefaut_CheckedChanged
        /// <summary>
        /// Default-mail mode: shows its panel in the shared spot and hides the SMTP and test
        /// panels. The info button stays visible.
        /// </summary>
        private void rdnCourrielDefaut_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnCourrielDefaut.Checked)
            {
                pnlCourrielDefaut.Visible = true;
                pnlCourrielDefaut.Location = new Point(17, 40);
                btnInfoCourriel.Visible = true;
                pnlConfigurationSMTP.Visible = false;
                pnlTestCourriel.Visible = false;
            }
        } 
        #endregion
        #region rdnCourrielTest
        /// <summary>
        /// Test mode is the only one that hides the mail info button. The other two modes show it
        /// again when selected.
        /// </summary>
        private void rdnCourrielTest_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnCourrielTest.Checked)
            {
                pnlTestCourriel.Visible = true;
                pnlTestCourriel.Location = new Point(17, 40);
                btnInfoCourriel.Visible = false;
                pnlCourrielDefaut.Visible = false;
                pnlConfigurationSMTP.Visible = false;
            }
        }
        #endregion
        #region btnInfoCourriel2_Click
        /// <summary>
        /// Passes the current SMTP-mode and modern-auth check states, so the help dialog can match
        /// the options chosen on screen.
        /// </summary>
        private void btnInfoCourriel2_Click(object sender, EventArgs e)
        {
            frmSysteme2CourrielAide frm = new frmSysteme2CourrielAide(rdnHoteSmtp.Checked, chkAuthentificationModerne.Checked);
            frm.ShowDialog();
        }
        #endregion
        #region chkUtiliserCourrielUsager_CheckedChanged
        /// <summary>
        /// Warns only when all of these hold: the user's own mailbox is used, modern authentication
        /// is off, a user is logged in, and that user's stored mail password is blank or
        /// whitespace. The box stays checked either way; the message is only a reminder.
        /// </summary>
        private void chkUtiliserCourrielUsager_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkUtiliserCourrielUsager.Checked && !chkAuthentificationModerne.Checked)
            {
                if (Auth.Usager != null)
                {
                    if (String.IsNullOrWhiteSpace(Auth.Usager.MotDePasseCourriel))
                    {
                        string sMsg = "Assurez-vous d'avoir enregistré votre mot de passe du compte courriel dans la fiche de votre usager";

                        if (Langue.IsAnglais())
                            sMsg = "Make sure you have registered your email account password in your user record";

                        MessageBox.Show(sMsg, "Attention");
                    }
                }
            }
        }
        #endregion
        #region linkApplicationMobile_LinkClicked
        /// <summary>
        /// Opens the mobile-app guide for the current language through the shell. Any exception
        /// from Process.Start, for example when no handler is registered, is shown as its message
        /// instead of propagating.
        /// </summary>
        private void linkApplicationMobile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (Langue.IsAnglais())
                {
                    Process.Start("https://docs.google.com/document/d/EXAMPLE_MOBILE_GUIDE_EN/edit?usp=sharing");
                }
                else
                {
                    Process.Start("https://docs.google.com/document/d/EXAMPLE_MOBILE_GUIDE_FR/edit?usp=sharing");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        } 
        #endregion
        #endregion
        #endregion

        #region Onglet Détail vendeur

        #region btnAfficherMotDePasse_MouseUp
        /// <summary>
        /// Pairs with MouseDown for a press-and-hold reveal. Releasing any mouse button masks the
        /// password again with '*'.
        /// </summary>
        private void btnAfficherMotDePasse_MouseUp(object sender, MouseEventArgs e)
        {
            txtPasswordCourriel.PasswordChar = '*';
        }
        #endregion
        #region btnAfficherMotDePasse_MouseDown
        /// <summary>
        /// Only the left button reveals the password. Setting PasswordChar to '\0' tells the
        /// TextBox to show plain text until MouseUp restores the mask.
        /// </summary>
        private void btnAfficherMotDePasse_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            txtPasswordCourriel.PasswordChar = '\0';
        } 
        #endregion
        #region btnInfoRepOSR_Click
        /// <summary>
        /// Info box for the representative field. Its text and title are chosen by language.
        /// </summary>
        private void btnInfoRepOSR_Click(object sender, EventArgs e)
        {
            string sMsg = "Le représentant (OSR) correspond à votre représentant interne des ventes du département DrataRa.";

            if (Langue.IsAnglais())
                sMsg = "The (OSR) rep is your internal sales representative for DrataRa.";

            MessageBox.Show(sMsg, Langue.IsAnglais() ? "OSR" : "OSR", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #region btnInfoNomAbrege_Click
        /// <summary>
        /// Info box for the short-name field. The title is also localized.
        /// </summary>
        private void btnInfoNomAbrege_Click(object sender, EventArgs e)
        {
            string sMsg = "Utilisé pour l'envoi des dépôts direct fournisseur via Rensatix";

            if (Langue.IsAnglais())
                sMsg = "Used to send direct supplier deposits via Rensatix";

            MessageBox.Show(sMsg, Langue.IsAnglais() ? "Short name" : "Nom abrégé", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #region cmbTypeModePaiement_SelectedIndexChanged
        /// <summary>
        /// SelectedValue is converted to Int16 and cast to the enum. A null SelectedValue converts
        /// to 0, so it maps to whichever member has value 0. The card panel is shown for direct
        /// payment, credit card and pre-authorized debit. The gift-certificate panel is shown only
        /// for gift certificates. Example: credit card shows the card panel, hides the certificate
        /// panel and sets the card type to na.
        /// </summary>
        private void cmbTypeModePaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            Comptabilite.ModePaiement.Type type = (Comptabilite.ModePaiement.Type) Convert.ToInt16(cmbTypeModePaiement.SelectedValue);
            switch (type)
            {
                case Comptabilite.ModePaiement.Type.paiementDirect:
                case Comptabilite.ModePaiement.Type.carteCredit:
                case Comptabilite.ModePaiement.Type.debitPreAutorise:
                    pnlCarteCredit.Visible = true;
                    break;

                default:
                    pnlCarteCredit.Visible = false;
                    break;
            }

            if (type == Comptabilite.ModePaiement.Type.certificatCadeau)
            {
                pnlValeurCertificatCadeau.Visible = true;
            }
            else
                pnlValeurCertificatCadeau.Visible = false;

            // Only pre-authorized debit and direct payment force the card type to debit. Every
            // other type, credit card included, resets it to na, so a card type chosen earlier is
            // overwritten on each change of payment type.
            if (type == Comptabilite.ModePaiement.Type.debitPreAutorise || type == Comptabilite.ModePaiement.Type.paiementDirect)
                cmbTypeCarte.SelectedValue = (int)Comptabilite.ModePaiement.TypeDeCarte.debit;
            else
                cmbTypeCarte.SelectedValue = (int)Comptabilite.ModePaiement.TypeDeCarte.na;
        }
        #endregion
        #endregion

        #region Onglet Paramètres (Courriel)

        #region chkGestionCourrielParBoutique_CheckedChanged
        /// <summary>
        /// Toggles the sender text on labels 2, 3, 5 and 6 between the local-sending wording and
        /// the store-sending wording. Labels 1, 4, 7 and 8 keep their text whatever the box state.
        /// </summary>
        private void chkGestionCourrielParBoutique_CheckedChanged(object sender, EventArgs e)
        {
            string sLocale = Langue.IsAnglais() ? "Sent by Rensatix" : "Envoyé par Rensatix";
            string sBoutique = Langue.IsAnglais() ? "Sent by Shopify" : "Envoyé par Shopify";

            if (chkGestionCourrielParBoutique.Checked)
            {
                lblEnvoyerPar2.Text = sBoutique;
                lblEnvoyerPar3.Text = sBoutique;
                lblEnvoyerPar5.Text = sBoutique;
                lblEnvoyerPar6.Text = sBoutique;
            }
            else
            {
                lblEnvoyerPar2.Text = sLocale;
                lblEnvoyerPar3.Text = sLocale;
                lblEnvoyerPar5.Text = sLocale;
                lblEnvoyerPar6.Text = sLocale;
            }
        }
        #endregion
        #region chkLocaleCourrielPlanifie_CheckedChanged
        /// <summary>
        /// Each notification check box has a matching lblEnvoyerPar label. Checked shows it in
        /// plain italic; unchecked adds strikeout so the disabled notification reads as crossed
        /// out. A new Font object is created on every change.
        /// </summary>
        private void chkLocaleCourrielPlanifie_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLocaleCourrielPlanifie.Checked)
                lblEnvoyerPar1.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic);
            else
                lblEnvoyerPar1.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic | FontStyle.Strikeout);
        }
        #endregion
        #region chkLocaleCourrielExpedie_CheckStateChanged
        /// <summary>
        /// Wired to CheckStateChanged rather than CheckedChanged, but it applies the same
        /// italic/strikeout rule to label 2.
        /// </summary>
        private void chkLocaleCourrielExpedie_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkLocaleCourrielExpedie.Checked)
                lblEnvoyerPar2.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic);
            else
                lblEnvoyerPar2.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic | FontStyle.Strikeout);
        }
        #endregion
        #region chkLocaleCourrielLivre_CheckedChanged
        private void chkLocaleCourrielLivre_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLocaleCourrielLivre.Checked)
                lblEnvoyerPar3.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic);
            else
                lblEnvoyerPar3.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic | FontStyle.Strikeout);
        }
        #endregion
        #region chkExterneCourrielRamasse_CheckedChanged
        /// <summary>
        /// Same italic/strikeout rule for label 4.
        /// </summary>
        private void chkExterneCourrielRamasse_CheckedChanged(object sender, EventArgs e)
        {
            if (chkExterneCourrielRamasse.Checked)
                lblEnvoyerPar4.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic);
            else
                lblEnvoyerPar4.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic | FontStyle.Strikeout);
        }
        #endregion
        #region chkExterneCourrielExpedie_CheckedChanged
        private void chkExterneCourrielExpedie_CheckedChanged(object sender, EventArgs e)
        {
            if (chkExterneCourrielExpedie.Checked)
                lblEnvoyerPar5.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic);
            else
                lblEnvoyerPar5.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic | FontStyle.Strikeout);
        }
        #endregion
        #region chkExterneCourrielLivre_CheckedChanged
        private void chkExterneCourrielLivre_CheckedChanged(object sender, EventArgs e)
        {
            if (chkExterneCourrielLivre.Checked)
                lblEnvoyerPar6.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic);
            else
                lblEnvoyerPar6.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic | FontStyle.Strikeout);
        }

        /// <summary>
        /// Same rule for the pickup-ready notification label 7.
        /// </summary>
        private void chkCueilletteCourrielPret_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCueilletteCourrielPret.Checked)
                lblEnvoyerPar7.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic);
            else
                lblEnvoyerPar7.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic | FontStyle.Strikeout);
        }

        /// <summary>
        /// Same rule for the picked-up notification label 8.
        /// </summary>
        private void chkCueilletteCourrielCueillie_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCueilletteCourrielCueillie.Checked)
                lblEnvoyerPar8.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic);
            else
                lblEnvoyerPar8.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Italic | FontStyle.Strikeout);
        }
        #endregion
        #endregion

        #region Onglet Paramètres (Divers)
        #region btnExporterHistoriqueCie_Click
        /// <summary>
        /// Three confirmations come before any work: an OK/Cancel notice, the folder picker, and a
        /// Yes/No that shows the chosen path. Cancelling or answering No at any step returns before
        /// the in-progress flag is set.
        /// </summary>
        private void btnExporterHistoriqueCie_Click(object sender, EventArgs e)
        {
            string msg = "Veuillez sélectionner le dossier où les fichiers seront exportés";

            if (Langue.IsAnglais())
                msg = "Please select the folder where the files will be exported";

            var result = MessageBox.Show(msg, "Attention", MessageBoxButtons.OKCancel );

            if (result.Equals(DialogResult.Cancel))
                return;

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            
            if(dlg.ShowDialog().Equals(DialogResult.Cancel))
            {
                return;
            }

            msg = "L'historique sera exporté dans le dossier suivant " + dlg.SelectedPath + ". Désirez-vous continuer ?";

            if (Langue.IsAnglais())
                msg = "The history will be exported to the following folder " + dlg.SelectedPath + ". Do you want to continue ?";

            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Set before the task starts and not cleared in this method. Clearing it is left to
            // code run after the export.
            exporting_inprogress = true;

            // The export runs on the thread pool. ContinueWith receives the finished task
            // (completed, faulted or cancelled) together with the folder path captured from the
            // dialog. The continuation is not scheduled on the UI thread, so any control access in
            // it has to be marshalled back to the form.
            Task.Run(() => Task_ExporterCiePayable())
                    .ContinueWith(tch => finAsyncExportCiePayable(tch, dlg.SelectedPath));
        }
        #endregion
        #region btnHelpMsgSyncSeulementStock_Click
        /// <summary>
        /// Help for the option that syncs only the stock number. Title and message are swapped
        /// together when the language is English.
        /// </summary>
        private void btnHelpMsgSyncSeulementStock_Click(object sender, EventArgs e)
        {
            string sTitre = "Synchroniser seulement le numéro de stock";
            string sMessage = "Si applicable, autrement le code de produit sera synchronisé.";

            if (Langue.IsAnglais())
            {
                sTitre = "Synchronize only the stock number";
                sMessage = "If applicable, otherwise the product code will be synchronized.";
            }
            MessageBox.Show(sMessage, sTitre, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
        #endregion
        #region btnHelpMsgCodeEtStock_Click
        /// <summary>
        /// Help for the option that syncs code and stock number together. Its text carries the CODE
        /// - STOCK example.
        /// </summary>
        private void btnHelpMsgCodeEtStock_Click(object sender, EventArgs e)
        {
            string sTitre = "Synchroniser le code de produit et le numéro de stock";
            string sMessage = "Si applicable, autrement seulement le code de produit sera synchronisé. Exemple : CODE - STOCK";

            if (Langue.IsAnglais())
            {
                sTitre = "Synchronize product code and stock number";
                sMessage = "If applicable, otherwise only the product code will be synchronized. Example : CODE - STOCK";
            }
            MessageBox.Show(sMessage, sTitre, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Shows the service-agreement form for the solvaria type modally, then asks the database
        /// which users have accepted that agreement. If at least one has, the button gets the
        /// accept icon. If none has, the image is left as it was.
        /// </summary>
        private void btnConsentementPartageSolvaria_Click(object sender, EventArgs e)
        {
            frmAProposEntenteServiceRensatix frm = new frmAProposEntenteServiceRensatix(Usager.EntenteService.Type.solvaria);
            frm.ShowDialog();

            List<Entites.Usager.EntenteService> lstUsagerEntenteService = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagersQuiOntAccepterEntenteService(Usager.EntenteService.Type.solvaria);

            if (lstUsagerEntenteService.Count > 0)
            {
                btnConsentementPartageSolvaria.Image = Properties.Resources.accept16x16;
            }
        }

        /// <summary>
        /// Registers the mailto scheme for the integrated mail platform, then records that platform
        /// on the logged-in user. It rewrites the label and the test-button text in the current
        /// language using PlateformeCourrielToString, and makes both visible along with the
        /// integration panel.
        /// </summary>
        private void btnOutlookIntegrer_Click(object sender, EventArgs e)
        {
            Methodes.EnregistrerFichierCourriel("mailto:", PlatformeCourriel.outlookIntegrer);

            Auth.Usager.PlatformeCourrielUsager = Entites.Usager.PlatformeCourriel.outlookIntegrer;
            lblEmailSurCePoste.Text = (Langue.IsAnglais() ? "Messaging application configured on this computer : " : "Application de messagerie configurée sur ce poste : ") + PlateformeCourrielToString(PlatformeCourriel.outlookIntegrer);
            lblEmailSurCePoste.Visible = true;

            btnTesterApplicationCourriel.Text = (Langue.IsAnglais() ? "Test with " : "Test de fonctionnement avec ") + PlateformeCourrielToString(PlatformeCourriel.outlookIntegrer);
            btnTesterApplicationCourriel.Visible = true;

            pnlOutlookIntegrer.Visible = true;
        }

        /// <summary>
        /// Opens the Windows default-apps settings page through its ms-settings URI. A failure is
        /// shown with a localized error title.
        /// </summary>
        private void lblOuvrirDefaultAppWindow_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("ms-settings:defaultapps");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
            }

        }

        /// <summary>
        /// Opens a help article in the current language through the shell. Exceptions are caught
        /// and shown like the settings link above.
        /// </summary>
        private void lblDefaultAppDocumentation_Click(object sender, EventArgs e)
        {
            try
            {
                if(Langue.IsAnglais())
                    Process.Start("https://support.microsoft.com/en-us/office/make-outlook-the-default-program-for-email-contacts-and-calendar-ff7990c4-54c4-4390-8fe3-c0285226f021");
                else
                    Process.Start("https://support.microsoft.com/fr-fr/office/d%C3%A9finir-outlook-comme-programme-par-d%C3%A9faut-pour-le-courrier-%C3%A9lectronique-les-contacts-et-le-calendrier-ff7990c4-54c4-4390-8fe3-c0285226f021");
            
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
            }
        }
        #endregion
        #endregion

        #region Onglet Paie - Événements

        /// <summary>
        /// Runs only when the user changed the text. Modified is reset first, so the Focus call
        /// below, or a second validation, does not repeat the lookup. Blank text just clears the
        /// description. Otherwise the trimmed text is looked up as an account number: a match
        /// writes back the account's own Number and shows its description. No match colors the box,
        /// puts focus back and selects the text. e.Cancel is never set, so focus may still leave
        /// the box.
        /// </summary>
        private void txtRetenue_Validating(object sender, CancelEventArgs e)
        {
            if (txtRetenue.Modified)
            {
                txtRetenue.Modified = false;
                if (String.IsNullOrWhiteSpace(txtRetenue.Text))
                {
                    lblDescriptionRetenue.ResetText();
                    return;
                }
                else
                {
                    // The trimmed text is passed to the lookup, so surrounding spaces do not
                    // prevent a match.
                    CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtRetenue.Text.Trim());

                    if (compte != null)
                    {
                        txtRetenue.Text = compte.Numero;
                        lblDescriptionRetenue.Text = compte.Description;
                    }
                    else
                    {
                        // Only the invalid path changes BackColor. A later valid entry leaves
                        // whatever color was set here.
                        txtRetenue.BackColor = Util.GetCouleurTextbox;
                        txtRetenue.Focus();
                        txtRetenue.SelectAll();
                        lblDescriptionRetenue.ResetText();
                    }
                }
            }
        }

        /// <summary>
        /// The search dialog is limited to the asset category. When an account is picked, its
        /// number is copied in and Modified is forced to true, because changing Text in code does
        /// not set it. Validating is then called directly; its arguments are not used, so passing
        /// nulls is allowed.
        /// </summary>
        private void btnRechercherCompteRetenue_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheCompteGL frmRC = new Comptabilite.frmRechercheCompteGL(CompteGL.Categorie.actif);
            frmRC.ShowDialog();

            if (frmRC.CompteSelectionne != null)
            {
                txtRetenue.Text = frmRC.CompteSelectionne.Numero;
                txtRetenue.Modified = true;
                txtRetenue_Validating(null, null);
            }
        }
        #endregion

        #region Onglet Paramètres (Impressions)
        /// <summary>
        /// The three print-template labels each hand the form and the service-request template type
        /// to the accounting helpers, which create, edit or delete that template.
        /// </summary>
        private void lblNouveauDemandeService_Click(object sender, EventArgs e)
        {
            Comptabilite.MethodesComptabilite.NouvelleImpression(this, Template.Type.demandeService);
        }
        private void lblModifierDemandeService_Click(object sender, EventArgs e)
        {
            Comptabilite.MethodesComptabilite.ModifierImpression(this, Template.Type.demandeService);
        }

        private void lblSupprimerDemandeService_Click(object sender, EventArgs e)
        {
            Comptabilite.MethodesComptabilite.SupprimerImpression(this, Template.Type.demandeService);
        }
        #endregion

        #region Onglet Paramètres (Divers)
        #region btnCalculerLatence_Click
        /// <summary>
        /// Measures latency to the mobile address and shows the result in milliseconds only when it
        /// is above zero. A zero or negative result shows nothing.
        /// </summary>
        private void btnCalculerLatence_Click(object sender, System.EventArgs e)
        {
            long lLatenceMs = Methodes.CalculerLatence(Util.IPMobile, 1000);

            if (lLatenceMs > 0)
            {
                MessageBox.Show(string.Format("{0} ms", lLatenceMs), Langue.IsAnglais() ? "Latency" : "Latence");
            }
        }
        #endregion
        #endregion

        #region Onglet Paramètres (Divers)
        #region dgvTelephoneDivision_CellValuePushed
        /// <summary>
        /// Virtual-mode counterpart of CellValueNeeded: the value the user commits is written into
        /// the matching Division.Telephone in lstTelephonesDivision. Header rows, a null list and
        /// rows past the list's end are ignored.
        /// </summary>
        private void dgvTelephoneDivision_CellValuePushed(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstTelephonesDivision != null)
            {
                if (e.RowIndex < lstTelephonesDivision.Count)
                {
                    Division.Telephone d = lstTelephonesDivision[e.RowIndex];

                    switch (dgvTelephoneDivision.Columns[e.ColumnIndex].Name)
                    {
                        case "colTypeTelephoneDivision":
                            // A null type leaves the item's type unchanged. Otherwise the value is
                            // converted to int and cast to TypeTelephone.
                            if (e.Value == null)
                                return;

                            d.TypeTelephone = (TypeTelephone)Convert.ToInt32(e.Value);
                            break;
                        case "colNumeroTelephoneDivision":
                            // A null number also leaves the item unchanged. A non-null value is
                            // passed through formatTelephone before it is stored.
                            if (e.Value == null)
                                return;

                            d.Numero = Methodes.formatTelephone(Convert.ToString(e.Value));
                            break;
                        case "colPosteTelephoneDivision":

                            // A cleared extension is stored as an empty string, not null, unlike
                            // the two cases above, which keep the old value.
                            if (e.Value == null)
                                e.Value = string.Empty;

                            d.Poste =  Convert.ToString(e.Value);
                            break;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Onglet Paramètres (Divers)
        #region btnInfoValeurDefautCertificat_Click
        /// <summary>
        /// Info box for the default gift-certificate value.
        /// </summary>
        private void btnInfoValeurDefautCertificat_Click(object sender, EventArgs e)
        {
            string sMsg = "La valeur saisie sera appliquée par défaut pour ce mode de paiement lors des prises de paiements.";

            if (Langue.IsAnglais())
                sMsg = "The value entered will be applied by default for this payment method when taking payments.";

            MessageBox.Show(sMsg, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region txtValeurCertificatCadeau_Validating
        /// <summary>
        /// Runs only after the user edits the text. The text is parsed with champDecimal, negatives
        /// are clamped to 0, and a positive amount is rewritten as currency in the current culture
        /// with the "C" format. Zero clears the box. Example: "-5" becomes 0 and is cleared; "25"
        /// becomes $25.00 under an en-US culture. Modified is reset at the end so the formatted
        /// text is not processed again.
        /// </summary>
        private void txtValeurCertificatCadeau_Validating(object sender, CancelEventArgs e)
        {
            if (txtValeurCertificatCadeau.Modified)
            {
                decimal deci = Methodes.champDecimal(txtValeurCertificatCadeau.Text.Trim());
                
                if (deci < 0)
                    deci = 0;

                if(deci > 0)
                {
                    txtValeurCertificatCadeau.Text = deci.ToString("C");
                }
                else
                    txtValeurCertificatCadeau.ResetText();

                txtValeurCertificatCadeau.Modified = false;
            }
        }
        #endregion
        #endregion
    }
}
