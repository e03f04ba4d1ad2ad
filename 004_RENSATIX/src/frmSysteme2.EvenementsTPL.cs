/*
 * Handles events for a form's product-set, fee-product, group identifier, payment-terminal and
 * deposit-percentage controls. Text boxes holding product or product-set codes share one pattern.
 * Their Validating handler runs only when the box's Modified flag is set and clears that flag
 * before looking the code up. It then either rewrites the box with the stored code or shows a
 * message, tints the box with the error colour and returns focus, and the matching TextChanged
 * handler restores the normal colour. The import menu items open a search dialog, copy the chosen
 * code into a box and set Modified so the shared validating handler checks it at once. The buttons
 * tied to the group identifier first turn that identifier into a numeric id and open their modal
 * form only when it resolves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using Interfaces;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        /// <summary>
        /// Builds an email in the current language asking the group's head office for the
        /// activation key, opens the mail client with it, then records a notification for that same
        /// head office. The subject and the first line of the address block take the company name
        /// from txtNomCompagnie as it is currently typed. The postal address, email and phone come
        /// from the stored company information.
        /// </summary>
        private void btnRequestActivationKey_Click(object sender, EventArgs e)
        {
            // Auto-request an activation key by email from the banner
            string strSubject = string.Empty;
            string strBody = string.Empty;

            // Get info for our company (sender info)
            var infoCompagnie = new Entites.Parametre.InfoCompagnie(null, null, true);

            // Getting the name of province based on the ID.
            var LstProvince = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(infoCompagnie.IdProvince);


            // Getting the main telephone
            string strTelephone = infoCompagnie.GetTelephonePrincipal();

            // Format the main telephone
            if (!string.IsNullOrWhiteSpace(strTelephone))
            {
                // The phone is reformatted only when one exists; a blank phone skips the call but
                // still leaves an empty line in the body, as noted below.
                bool isValide = false;
                strTelephone = Methodes.formatTelephone(strTelephone, ref isValide);
            }

            // Message en anglais
            if (Langue.IsAnglais())
            {
                // Both language branches build the same layout: greeting, request, company name,
                // an address line, an optional email, the phone and a closing word. A change to
                // the layout or the wording has to be made in both branches.
                strSubject = "RENSATIX Activation key " + txtNomCompagnie.Text;

                strBody = "Good day, " + Environment.NewLine + Environment.NewLine;

                strBody += "We would like to configure the Rensatix activation key in order to benefit from product updates from the banner. Can you please provide us with the activation key associated with our client in your Rensatix system?";

                strBody += Environment.NewLine + Environment.NewLine + "Here are our coordonates:";

                strBody += Environment.NewLine + Environment.NewLine + txtNomCompagnie.Text;

                // The address line mixes Environment.NewLine with a literal "\n". Street, city and
                // the province name in parentheses share one line, and the postal code goes on the
                // next line. The province name is looked up by IdProvince at the moment the
                // message is built.
                strBody += Environment.NewLine + string.Format("{0}, {1} ({2})\n{3}", infoCompagnie.Adresse, infoCompagnie.Ville,
                RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(infoCompagnie.IdProvince), infoCompagnie.CodePostal);

                // The email line is added only when an email is stored, so a missing email leaves
                // no blank line.
                if (!string.IsNullOrWhiteSpace(infoCompagnie.Courriel)) strBody += Environment.NewLine + infoCompagnie.Courriel;

                // The phone line is always appended, even when the phone is empty.
                strBody += Environment.NewLine + strTelephone;

                strBody += Environment.NewLine + Environment.NewLine + "Thanks";



            }
            // Message en français
            else
            {
                strSubject = "RENSATIX Clé d'activation  - " + txtNomCompagnie.Text;

                strBody = "Bonjour, " + Environment.NewLine + Environment.NewLine;

                strBody += "Nous voudrions configurer la clé d'activation Rensatix afin de bénéficier des mises à jour de produits du regroupement. Pouvez-vous s'il vous plaît nous fournir la clé d'activation associée à notre client dans votre système Rensatix?";

                strBody += Environment.NewLine + Environment.NewLine + "Voici nos coordonnées:";

                strBody += Environment.NewLine + Environment.NewLine + txtNomCompagnie.Text;

                strBody += Environment.NewLine + string.Format("{0}, {1} ({2})\n{3}", infoCompagnie.Adresse, infoCompagnie.Ville,
                    Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(infoCompagnie.IdProvince), infoCompagnie.CodePostal);

                if (!string.IsNullOrWhiteSpace(infoCompagnie.Courriel)) strBody += Environment.NewLine + infoCompagnie.Courriel;

                strBody += Environment.NewLine + strTelephone;

                strBody += Environment.NewLine + Environment.NewLine + "Merci";


            }

            // SÉLECTION DES EMAILS APPROPRIÉS POUR LES CLÉS D'ACTIVATION
            List<string> lstCourrielsCleActivation = CatalogueProduit.GetLstCourrielsCleActivation(RENSATIX.Comptabilite.Client.ControleRensatix.GetCompagnieSiegeSocialRegroupement(RENSATIX.Entites.Singleton.GetInstance.RegroupementDuClient));
            // When no activation-key address is configured for the head office, a fixed support
            // address is added so the mail client always opens with at least one recipient.
            if (!(lstCourrielsCleActivation.Count > 0))
                lstCourrielsCleActivation.Add("support@editeur.example");

            // Nothing returned by this call is read, so the notification insert below runs right
            // after it without checking whether a message was sent.
            Methodes.OuvrirClientDeMessageriePourSuiviCRM(
                    lstCourrielsCleActivation,
                    strSubject,
                   strBody, string.Empty, null);

            // Inserer notifications 
            CatalogueProduit.InsererNotifPourDemandeCleActivation(RENSATIX.Comptabilite.Client.ControleRensatix.GetCompagnieSiegeSocialRegroupement(RENSATIX.Entites.Singleton.GetInstance.RegroupementDuClient), Auth.Usager.StrNomComplet, Auth.Usager.Courriel, infoCompagnie.Nom);

        }

        /// <summary>
        /// Opens frmFournisseurNonSynchronise for the client id resolved from the identifier box,
        /// passing false as its first argument.
        /// </summary>
        private void btnExclureFournisseur_Click(object sender, EventArgs e)
        {
            // A blank identifier only tints the box with the error colour and stops; no message is
            // shown, so the colour is the only feedback.
            if (string.IsNullOrWhiteSpace(txtIdentifiantRensatix.Text))
            {
                txtIdentifiantRensatix.BackColor = Util.GetCouleurTextbox;
                return;
            }

            // A null result means the text could not be resolved to an id; the same tint-and-stop
            // path handles it, and the form is never opened with an unresolved id.
            int? idClientSolvaria = Methodes.GetIdFromActivationKeyBanner(txtIdentifiantRensatix.Text);
            if (idClientSolvaria == null)
            {
                txtIdentifiantRensatix.BackColor = Util.GetCouleurTextbox;
                return;
            }

            var frmExclure = new Solvaria_Regroupement.frmFournisseurNonSynchronise(false, idClientSolvaria.Value);
            frmExclure.ShowDialog();
        }


        /// <summary>
        /// Same two guards as the exclusion button: a blank or unresolvable identifier tints the
        /// box and stops. Otherwise frmReferencementRegroupement opens modally with the resolved
        /// id.
        /// </summary>
        private void btnReferencement_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtIdentifiantRensatix.Text))
            {
                txtIdentifiantRensatix.BackColor = Util.GetCouleurTextbox;
                return;
            }

            int? idClientSolvaria = Methodes.GetIdFromActivationKeyBanner(txtIdentifiantRensatix.Text);
            if (idClientSolvaria == null)
            {
                txtIdentifiantRensatix.BackColor = Util.GetCouleurTextbox;
                return;
            }

            var frmRef = new Solvaria_Regroupement.frmReferencementRegroupement(idClientSolvaria.Value);
            frmRef.ShowDialog();
        }

        /// <summary>
        /// The authorization check runs first; if it refuses, no form is created. When it passes,
        /// frmCategorie is opened modally with true as its argument.
        /// </summary>
        private void btnChampsASynchroniser_Click(object sender, EventArgs e)
        {
            if (!frmAutorisation.Autoriser("CategoriesProduits", "")) return;
            frmCategorie _frmTypeChampsTasL = new frmCategorie(true);
            _frmTypeChampsTasL.ShowDialog();
        }

        /// <summary>
        /// Opens the product-set search and reads its selection after the dialog closes. The code
        /// is looked up again and copied into txtCodeEnsembleTPL only when it exists. Unlike the
        /// fee-product imports, Modified is not set and the validating handler is not called, since
        /// this lookup has already confirmed the code.
        /// </summary>
        private void qitmImporterEnsembleProduitTPL_Click(object sender, EventArgs e)
        {
            var frmChercherEnsemble = new Ensemble_produits.frmRechercheEnsembleProduits();
            frmChercherEnsemble.ShowDialog();

            // A blank selected code means the dialog closed without a choice, and the box is left
            // as it was.
            if (!string.IsNullOrWhiteSpace(frmChercherEnsemble.CodeEnsembleSelectionne))
            {
                var unEnsembleSelectionne = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(frmChercherEnsemble.CodeEnsembleSelectionne);
                if (unEnsembleSelectionne != null)
                {
                    txtCodeEnsembleTPL.Text = unEnsembleSelectionne.CodeEnsemble;
                }
            }
        }

        /// <summary>
        /// The four fee-product imports share one sequence. Each opens the product search, stops if
        /// nothing was chosen, copies the chosen code into its own box and runs the shared
        /// validation on that box.
        /// </summary>
        private void qitmImporterCodeProduitContingence_Click(object sender, EventArgs e)
        {
            var frmChercher = new frmRechercheInv3(null, false, false, false);
            frmChercher.ShowDialog();

            if (frmChercher.ProduitSelectionne == null)
                return;

            txtCodeProduitFraisContingence.Text = frmChercher.ProduitSelectionne.CodeProduit;
            // txtCodeProduitTPL_Validating returns at once unless Modified is true, so the flag is
            // set by hand after filling the box from code.
            txtCodeProduitFraisContingence.Modified = true;
            // The handler is called directly with a null event argument; it never reads that
            // argument, so the null does not change its behaviour.
            txtCodeProduitTPL_Validating(txtCodeProduitFraisContingence, null);
        }

        /// <summary>
        /// Same sequence as the contingency import, applied to the caution fee box.
        /// </summary>
        private void qitmImporterCodeProduitCaution_Click(object sender, EventArgs e)
        {
            var frmChercher = new frmRechercheInv3(null, false, false, false);
            frmChercher.ShowDialog();

            if (frmChercher.ProduitSelectionne == null)
                return;

            txtCodeProduitFraisCaution.Text = frmChercher.ProduitSelectionne.CodeProduit;
            txtCodeProduitFraisCaution.Modified = true;
            txtCodeProduitTPL_Validating(txtCodeProduitFraisCaution, null);
        }

        /// <summary>
        /// Same sequence as the contingency import, applied to the insurance fee box.
        /// </summary>
        private void qitmImporterCodeProduitAssurance_Click(object sender, EventArgs e)
        {
            var frmChercher = new frmRechercheInv3(null, false, false, false);
            frmChercher.ShowDialog();

            if (frmChercher.ProduitSelectionne == null)
                return;

            txtCodeProduitFraisAssurance.Text = frmChercher.ProduitSelectionne.CodeProduit;
            txtCodeProduitFraisAssurance.Modified = true;
            txtCodeProduitTPL_Validating(txtCodeProduitFraisAssurance, null);
        }

        /// <summary>
        /// Same sequence as the contingency import, applied to the admin fee box.
        /// </summary>
        private void qitmImporterCodeProduitAdmin_Click(object sender, EventArgs e)
        {
            var frmChercher = new frmRechercheInv3(null, false, false, false);
            frmChercher.ShowDialog();

            if (frmChercher.ProduitSelectionne == null)
                return;

            txtCodeProduitFraisAdmin.Text = frmChercher.ProduitSelectionne.CodeProduit;
            txtCodeProduitFraisAdmin.Modified = true;
            txtCodeProduitTPL_Validating(txtCodeProduitFraisAdmin, null);
        }

        /// <summary>
        /// Valider afin de recevoir un message d'erreur si le numero est incorrecte.
        /// </summary>        
        private void txtCodeProduitTPL_Validating(object sender, CancelEventArgs e)
        {
            // Only TextBox senders are handled, which lets one handler serve several fee-product
            // boxes as well as the direct calls from the import items.
            if (!(sender is TextBox textboxSender))
                return;

            if (!textboxSender.Modified)
                return;

            // Modified is cleared before the lookup, so leaving the box again without editing
            // repeats neither the lookup nor the message. The next edit or import sets the flag
            // again.
            textboxSender.Modified = false;

            // An empty box is accepted as meaning no product, with no lookup and no error colour.
            if (string.IsNullOrWhiteSpace(textboxSender.Text.Trim()))
            {
                // ne cherche pas de produit
                return;
            }

            // GetProduitStock returns an object. Only a result whose exact type is Entites.Produit
            // is used; null or any other type, including a subclass, falls into the invalid-number
            // branch.
            object aRetourForProduit = Methodes.GetProduitStock(textboxSender.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, true);
            Entites.Produit unProduit = null;

            if (aRetourForProduit != null && aRetourForProduit.GetType() == typeof(Entites.Produit))
            {
                unProduit = (Entites.Produit)aRetourForProduit;
            }

            if (unProduit == null)
            {
                // Unknown number: the handler shows a message, tints the box and calls Focus. The
                // event is not cancelled, so keeping the user in the box rests on that Focus call.
                string strMessage = Langue.IsAnglais() ? "The product number is invalid" : "Le numero du produit entré n'est pas valide";
                MessageBox.Show(strMessage, "Attention");
                textboxSender.BackColor = Util.GetCouleurTextbox;
                textboxSender.Focus();
            }
            else
            {
                // An inactive product gets a message and focus but no tint, and the typed text
                // stays. An active product replaces the text with the product's stored numero.
                if (!unProduit.actif)
                {

                    string strMessage = Langue.IsAnglais() ? "The product is inactive, please select an active product" : "Le produit entré n'est pas actif, veuillez sélectionnez un produit actif";
                    MessageBox.Show(strMessage, "Attention");
                    textboxSender.Focus();
                }
                else
                    textboxSender.Text = unProduit.numero;

            }
        }

        /// <summary>
        /// Repeats txtCodeProduitTPL_Validating step for step on whichever box raised it, so any
        /// change to the checks has to be copied into each of these product validating handlers.
        /// </summary>
        private void txtCodeProduitAdminTPL_Validating(object sender, CancelEventArgs e)
        {
            if (!(sender is TextBox textboxSender))
                return;

            if (!textboxSender.Modified)
                return;

            textboxSender.Modified = false;

            if (string.IsNullOrWhiteSpace(textboxSender.Text.Trim()))
            {
                // ne cherche pas de produit
                return;
            }

            object aRetourForProduit = Methodes.GetProduitStock(textboxSender.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, true);
            Entites.Produit unProduit = null;

            if (aRetourForProduit != null && aRetourForProduit.GetType() == typeof(Entites.Produit))
            {
                unProduit = (Entites.Produit)aRetourForProduit;
            }

            if (unProduit == null)
            {
                string strMessage = Langue.IsAnglais() ? "The product number is invalid" : "Le numero du produit entré n'est pas valide";
                MessageBox.Show(strMessage, "Attention");
                textboxSender.BackColor = Util.GetCouleurTextbox;
                textboxSender.Focus();
            }
            else
            {
                if (!unProduit.actif)
                {

                    string strMessage = Langue.IsAnglais() ? "The product is inactive, please select an active product" : "Le produit entré n'est pas actif, veuillez sélectionnez un produit actif";
                    MessageBox.Show(strMessage, "Attention");
                    textboxSender.Focus();
                }
                else
                    textboxSender.Text = unProduit.numero;

            }
        }

        /// <summary>
        /// Editing clears the error tint left by a failed validation. This always resets
        /// txtCodeProduitFraisAdmin, whichever control raised the event.
        /// </summary>
        private void txtCodeProduitAdminTPL_TextChanged(object sender, EventArgs e)
        {
            txtCodeProduitFraisAdmin.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Return calls Focus on the fee box; e.Handled is not set, so the key still reaches the
        /// control.
        /// </summary>
        private void txtCodeProduitAdminTPL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtCodeProduitFraisAdmin.Focus();
            }
        }

        /// <summary>
        /// Same checks as txtCodeProduitTPL_Validating: Modified guard, flag reset, empty skip,
        /// exact-type product lookup, then a message or the stored number.
        /// </summary>
        private void txtCodeProduitAssuranceTPL_Validating(object sender, CancelEventArgs e)
        {
            if (!(sender is TextBox textboxSender))
                return;

            if (!textboxSender.Modified)
                return;

            textboxSender.Modified = false;

            if (string.IsNullOrWhiteSpace(textboxSender.Text.Trim()))
            {
                // ne cherche pas de produit
                return;
            }

            object aRetourForProduit = Methodes.GetProduitStock(textboxSender.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, true);
            Entites.Produit unProduit = null;

            if (aRetourForProduit != null && aRetourForProduit.GetType() == typeof(Entites.Produit))
            {
                unProduit = (Entites.Produit)aRetourForProduit;
            }

            if (unProduit == null)
            {
                string strMessage = Langue.IsAnglais() ? "The product number is invalid" : "Le numero du produit entré n'est pas valide";
                MessageBox.Show(strMessage, "Attention");
                textboxSender.BackColor = Util.GetCouleurTextbox;
                textboxSender.Focus();
            }
            else
            {
                if (!unProduit.actif)
                {

                    string strMessage = Langue.IsAnglais() ? "The product is inactive, please select an active product" : "Le produit entré n'est pas actif, veuillez sélectionnez un produit actif";
                    MessageBox.Show(strMessage, "Attention");
                    textboxSender.Focus();
                }
                else
                    textboxSender.Text = unProduit.numero;

            }
        }

        /// <summary>
        /// Clears the error tint on txtCodeProduitFraisAssurance once its text changes.
        /// </summary>
        private void txtCodeProduitAssuranceTPL_TextChanged(object sender, EventArgs e)
        {
            txtCodeProduitFraisAssurance.BackColor = SystemColors.Window;
        }

        private void txtCodeProduitAssuranceTPL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtCodeProduitFraisAssurance.Focus();
            }
        }

        /// <summary>
        /// Same checks as txtCodeProduitTPL_Validating, applied to the box that raised the event.
        /// </summary>
        private void txtCodeProduitCautionTPL_Validating(object sender, CancelEventArgs e)
        {
            if (!(sender is TextBox textboxSender))
                return;
            if (!textboxSender.Modified)
                return;

            textboxSender.Modified = false;

            if (string.IsNullOrWhiteSpace(textboxSender.Text.Trim()))
            {
                // ne cherche pas de produit
                return;
            }

            object aRetourForProduit = Methodes.GetProduitStock(textboxSender.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, true);
            Entites.Produit unProduit = null;

            if (aRetourForProduit != null && aRetourForProduit.GetType() == typeof(Entites.Produit))
            {
                unProduit = (Entites.Produit)aRetourForProduit;
            }

            if (unProduit == null)
            {
                string strMessage = Langue.IsAnglais() ? "The product number is invalid" : "Le numero du produit entré n'est pas valide";
                MessageBox.Show(strMessage, "Attention");
                textboxSender.BackColor = Util.GetCouleurTextbox;
                textboxSender.Focus();
            }
            else
            {
                if (!unProduit.actif)
                {

                    string strMessage = Langue.IsAnglais() ? "The product is inactive, please select an active product" : "Le produit entré n'est pas actif, veuillez sélectionnez un produit actif";
                    MessageBox.Show(strMessage, "Attention");
                    textboxSender.Focus();
                }
                else
                    textboxSender.Text = unProduit.numero;

            }
        }

        /// <summary>
        /// Clears the error tint on txtCodeProduitFraisCaution once its text changes.
        /// </summary>
        private void txtCodeProduitCautionTPL_TextChanged(object sender, EventArgs e)
        {
            txtCodeProduitFraisCaution.BackColor = SystemColors.Window;
        }

        private void txtCodeProduitCautionTPL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtCodeProduitFraisCaution.Focus();
            }
        }

        /// <summary>
        /// Same checks as txtCodeProduitTPL_Validating, applied to the box that raised the event.
        /// </summary>
        private void txtCodeProduitContingencesTPL_Validating(object sender, CancelEventArgs e)
        {
            if (!(sender is TextBox textboxSender))
                return;

            if (!textboxSender.Modified)
                return;

            textboxSender.Modified = false;

            if (string.IsNullOrWhiteSpace(textboxSender.Text.Trim()))
            {
                // ne cherche pas de produit
                return;
            }

            object aRetourForProduit = Methodes.GetProduitStock(textboxSender.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, true);
            Entites.Produit unProduit = null;

            if (aRetourForProduit != null && aRetourForProduit.GetType() == typeof(Entites.Produit))
            {
                unProduit = (Entites.Produit)aRetourForProduit;
            }

            if (unProduit == null)
            {
                string strMessage = Langue.IsAnglais() ? "The product number is invalid" : "Le numero du produit entré n'est pas valide";
                MessageBox.Show(strMessage, "Attention");
                textboxSender.BackColor = Util.GetCouleurTextbox;
                textboxSender.Focus();
            }
            else
            {
                if (!unProduit.actif)
                {

                    string strMessage = Langue.IsAnglais() ? "The product is inactive, please select an active product" : "Le produit entré n'est pas actif, veuillez sélectionnez un produit actif";
                    MessageBox.Show(strMessage, "Attention");
                    textboxSender.Focus();
                }
                else
                    textboxSender.Text = unProduit.numero;

            }
        }

        /// <summary>
        /// Clears the error tint on txtCodeProduitFraisContingence once its text changes.
        /// </summary>
        private void txtCodeProduitContingencesTPL_TextChanged(object sender, EventArgs e)
        {
            txtCodeProduitFraisContingence.BackColor = SystemColors.Window;
        }

        private void txtCodeProduitContingencesTPL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtCodeProduitFraisContingence.Focus();
            }
        }

        /// <summary>
        /// Product-set version of the same pattern, with the same Modified guard and empty skip.
        /// The code is looked up by its trimmed text; an unknown code gets a message, tint and
        /// focus, and a known one is replaced by the stored CodeEnsemble.
        /// </summary>
        private void txtCodeEnsembleTPL_Validating(object sender, CancelEventArgs e)
        {
            if (!(sender is TextBox textboxSender))
                return;

            if (!textboxSender.Modified)
                return;

            textboxSender.Modified = false;

            if (string.IsNullOrWhiteSpace(textboxSender.Text.Trim()))
            {
                // ne cherche pas de produit
                return;
            }

            var unEnsemble = Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(textboxSender.Text.Trim());

            if (unEnsemble == null)
            {
                string strMessage = Langue.IsAnglais() ? "The product set code is invalid" : "Le code de l'ensemble de produits entré n'est pas valide";
                MessageBox.Show(strMessage, "Attention");
                textboxSender.BackColor = Util.GetCouleurTextbox;
                textboxSender.Focus();
            }
            else
            {
                textboxSender.Text = unEnsemble.CodeEnsemble;
            }
        }

        /// <summary>
        /// Clears the error tint left by txtCodeEnsembleTPL_Validating as soon as the text changes.
        /// </summary>
        private void txtCodeEnsembleTPL_TextChanged(object sender, EventArgs e)
        {
            txtCodeEnsembleTPL.BackColor = SystemColors.Window;
        }

        private void txtCodeEnsembleTPL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtCodeEnsembleTPL.Focus();
            }
        }

        /// <summary>
        /// Checks the minimum deposit percentage when the box loses focus and rewrites it in a
        /// fixed two-decimal form.
        /// </summary>
        private void txtPourcentageDepotMinimalFabricationExpedition_Validating(object sender, CancelEventArgs e)
        {
            // Runs only after an edit; a value already rewritten below has Modified cleared and is
            // not parsed again.
            if (!txtPourcentageDepotMinimalFabricationExpedition.Modified)
                return;

            // Surrounding spaces and every percent sign are removed, so " 15 %" becomes "15".
            string strPourcentage = txtPourcentageDepotMinimalFabricationExpedition.Text.Trim().Replace("%", "").Trim();
            // A blank entry is accepted as no value: the box is emptied and Modified cleared.
            if (string.IsNullOrWhiteSpace(strPourcentage))
            {
                txtPourcentageDepotMinimalFabricationExpedition.Text = string.Empty;
                txtPourcentageDepotMinimalFabricationExpedition.Modified = false;
                return;
            }

            // The accepted range is 0 to 100 inclusive, checked by the two tests below.
            decimal decValeur = Methodes.champDecimal(strPourcentage);

            // Out of range: the handler shows a message, refocuses and selects the text, and
            // cancels validation when an event argument exists, so focus cannot leave the box.
            // Modified stays true, so the check runs again on the next attempt to leave.
            if (decValeur < 0)
            {
                MessageBox.Show(Langue.IsAnglais() ? "The percentage cannot be negative." : "Le pourcentage ne peut pas être négatif.", "Attention");
                txtPourcentageDepotMinimalFabricationExpedition.Focus();
                txtPourcentageDepotMinimalFabricationExpedition.SelectAll();
                if (e != null) e.Cancel = true;
                return;
            }
            if (decValeur > 100)
            {
                MessageBox.Show(Langue.IsAnglais() ? "The percentage cannot exceed 100%." : "Le pourcentage ne peut pas dépasser 100 %.", "Attention");
                txtPourcentageDepotMinimalFabricationExpedition.Focus();
                txtPourcentageDepotMinimalFabricationExpedition.SelectAll();
                if (e != null) e.Cancel = true;
                return;
            }

            // A valid value is rewritten with two decimals in the current culture, for example 15
            // becomes "15.00" and 7.456 becomes "7.46". Modified is then cleared so the rewrite
            // itself is not checked again.
            txtPourcentageDepotMinimalFabricationExpedition.Text = decValeur.ToString("N2");
            txtPourcentageDepotMinimalFabricationExpedition.Modified = false;
        }

        /// <summary>
        /// Opens the custom transaction printing web page with a title in the current language; the
        /// other arguments are fixed.
        /// </summary>
        private void lblCustomTemplateTransaction_Click(object sender, EventArgs e)
        {
            string titreMenu = "Impression personnalisée des transactions";
            if (Langue.IsAnglais()) titreMenu = "Custom printing of transactions";
            Methodes.OuvrirApplicationWeb("ConfigurationTemplate", "IndexBureau", titreMenu, this, false, true, "", true);
        }

        /// <summary>
        /// Chooses which payment-terminal dialog to open, in this order: existing terminals first,
        /// then the terminal type stored in the client record, otherwise the type chooser.
        /// </summary>
        private void btnConfigurerTerminalDePaiement_Click(object sender, EventArgs e)
        {
            var unEnregistrementClient = UserSql.GetInformationClient(Util.IdClientRensatix);
            // Pour avoir la configuration plus à jour
            var lstTerminaux = Singleton.GetInstance.GetDatabase.GetPOS.GetLstTerminaux();
            // Si la configuration existe ne lui permet pas choisir les autres types
            if (lstTerminaux.Count > 0)
            {
                // When terminals already exist, the type of the last one in the list is passed
                // with true, so configuration opens for that type without offering other types.
                var frmPaiement = new frmConfigurationTerminalPaiement(lstTerminaux.Last().TypeTerminal, true);
                frmPaiement.ShowDialog();
                RemplirTblTerminaux();
            }
            // Si terminal 
            else if (unEnregistrementClient != null && unEnregistrementClient.TerminalPaiement == Convert.ToInt16(TerminalPaiement.Type.verifoneglobalpayment))
            {
                // Ouvre directement la fenêtre Verifone
                var frmPaiement = new frmConfigurationTerminalPaiement(TerminalPaiement.Type.verifoneglobalpayment, true);
                // Reached when no terminal exists and the client record's TerminalPaiement equals
                // the enum value converted with Convert.ToInt16. A missing client record skips
                // this branch.
                frmPaiement.ShowDialog();
                RemplirTblTerminaux();
            }
            else
            {
                // Neither case applies, so the user picks the terminal type in the chooser.
                var frmChoixTerminal = new frmChoixTerminalDePaiement();
                frmChoixTerminal.ShowDialog();
                // Each branch refreshes the terminal table after its modal dialog closes, so any
                // terminal saved in the dialog shows up at once.
                RemplirTblTerminaux();
            }
        }

        /// <summary>
        /// Disposes the designer components container when managed resources are being released,
        /// then lets the base form dispose. The null check covers a form that created no such
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
