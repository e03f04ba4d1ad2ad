/*
 * Event handlers for one part of a settings form. One handler marks every unshipped product line
 * up to a chosen date as shipped and completed, then sets the matching deliveries to a completed
 * status. Other handlers fill delivery-address fields from a selected record, keep paired
 * checkboxes mutually exclusive, and copy chosen folders or executables into text boxes.
 * Print-template work for cheques and other documents is passed to MethodesComptabilite.
 * General-ledger account numbers, typed or picked in frmRechercheCompteGL, are checked against a
 * required category. Several handlers set the shared isModify flag and enable the qitmAnnuler and
 * qitmEnregistrer ribbon items, and the search buttons feed their result back through the matching
 * Validating handler.
 */
#region

using WELMEVEX;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Resources;
using System.Windows.Forms;
using RENSATIX.Comptabilite;

#endregion

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        #region Livraisons expediees


        /// <summary>
        /// Bulk upsert of processed-delivery rows: it validates the date, asks for confirmation,
        /// loads unshipped products, keeps those due on or before the date, writes one processed
        /// row per product line, then updates each touched delivery's status. Every database call
        /// in the block goes through the same connexionBD.MySqlCommande.
        /// </summary>
        private void btnEnregistrerLivExp_Click(object sender, EventArgs e)
        {
            // An empty box or the default DateTime (year 1) both count as no date. The box is
            // highlighted and focused, and nothing is written.
            if (string.IsNullOrWhiteSpace(dtpLivExpedie.txtDate.Text) || dtpLivExpedie.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpLivExpedie.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpLivExpedie.Focus();
            }
            else
            {
                string message;
                if (Langue.IsAnglais())
                    message = "This process is irreversible. Do you want to proceed?";
                else
                    message = "Cette opération est irréversible. Désirez-vous procéder?";
                
                // Answering No leaves before the cursor changes or any connection opens.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                this.Cursor = Cursors.AppStarting;

                // The time part is dropped so the filter below compares whole days.
                DateTime date = dtpLivExpedie.Date.Date;
                using (var connexionBD = new Connexion(true))
                {
					// The connection is opened by hand here and closed at the end of the block, so
					// every lookup, insert and update below shares it.
					connexionBD.MySqlCommande.Connection.Open();
					// The list is fetched with the current time, not the chosen date. Narrowing to
					// the chosen date is done in memory on the next line.
					var produits = Rapports.MethodesRapport.GetProduitsNonExp(connexionBD.MySqlCommande, DateTime.Now, 0, 0, Rapports.MethodesRapport.OrdonnerPar.dateLivaisonOuCueillette);
                    // Only the day parts are compared. With a chosen date of the 10th, a line
                    // planned for the 10th at 15:00 is kept, and one planned for the 11th is
                    // dropped.
                    produits = produits.FindAll(l => l.DatePrevueSortiInventairePhysique.Date <= date.Date);

                    foreach (var ligne in produits)
					{
                        // The processed row is looked up by delivery id, transaction-line id and
                        // IdSuccursale together, so each product line maps to at most one row.
                        var traite = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonTraite(connexionBD.MySqlCommande, ligne.IdLivraison, ligne.IdLigneTransaction, ligne.IdSuccursale);

                        // An existing row is updated in place. Otherwise a new row is built with
                        // the same three ids and inserted.
                        if (traite != null)
                        {
                            // Both the real shipped and the real completed quantities are set to
                            // the delivered quantity. The shipped date is the planned exit date,
                            // not the date picked on the form.
                            traite.QteReelleExpedie = ligne.QteLivre;
                            traite.QteReelleComplete = ligne.QteLivre;
                            traite.DateExpedie = ligne.DatePrevueSortiInventairePhysique;
                            traite.Update2(connexionBD.MySqlCommande);
                        }
                        else
                        {
                            // The fourth constructor argument is passed as 0, and the quantities
                            // and date are set the same way as in the update branch.
                            traite = new(ligne.IdLivraison, ligne.IdLigneTransaction, ligne.IdSuccursale, 0)
                            {
                                QteReelleExpedie = ligne.QteLivre,
                                QteReelleComplete = ligne.QteLivre,
                                DateExpedie = ligne.DatePrevueSortiInventairePhysique
                            };
                            traite.Insert2(connexionBD.MySqlCommande);
                        }
                    }

                    // The target status is the installation status whose Numero is 9. If the list
                    // has no such entry, Find returns null and reading Id throws. By then the
                    // processed rows from the loop above are already written.
                    int statutCompletee = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id;

                    // Grouping by delivery id means each delivery gets one status update, however
                    // many of its lines were processed. For example, three lines of delivery 12
                    // give a single UpdateStatut call.
                    var grouped = produits.GroupBy(l => l.IdLivraison);

                    foreach (var group in grouped)
                    {
                        Singleton.GetInstance.GetDatabase2.GetLivraison.UpdateStatut(connexionBD.MySqlCommande, group.Key, statutCompletee);
                    }

					// When the filtered list is empty, no rows or statuses change, but the
					// completion message is still shown below.
					connexionBD.MySqlCommande.Connection.Close();
				}

                this.Cursor = Cursors.Default;
                MessageBox.Show("Opération complétée", "Attention");
            }
        }

        #endregion

        #region Adresse de livraison

        /// <summary>
        /// All address fields and the default checkbox are cleared first. This means a non-positive
        /// selection, or an id with no stored address, leaves them empty.
        /// </summary>
        private void cmbAdresseLivraison_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkAdrLivraisonDefaut.Checked = false;
            txtAdresseLivraison.ResetText();
            txtAdresseLivraison2.ResetText();
            txtAdresseLivraison3.ResetText();
            AdresseLivraison adrDesirer = null;
            // Convert.ToInt32 turns a null SelectedValue into 0, so an empty selection skips the
            // lookup.
            if (Convert.ToInt32(cmbAdresseLivraison.SelectedValue) > 0)
                adrDesirer = Singleton.GetInstance.GetDatabase.GetAdresseLivraison.GetAdrLivraison(Convert.ToInt32(cmbAdresseLivraison.SelectedValue));
            if (adrDesirer == null) return;
            txtAdresseLivraison.Text = adrDesirer.AdresseLivraison1;
            txtAdresseLivraison2.Text = adrDesirer.AdresseLivraison2;
            txtAdresseLivraison3.Text = adrDesirer.AdresseLivraison3;
            // Default is nullable. When it has no value, the checkbox keeps the unchecked state
            // set at the top.
            if (adrDesirer.Default.HasValue)
                chkAdrLivraisonDefaut.Checked = adrDesirer.Default.Value;
        }

        #endregion

        #region Facture Option

        /// <summary>
        /// Checking this box unchecks the distributor box. That change raises the other handler,
        /// which then does nothing because its box is now unchecked, so the two cannot loop.
        /// </summary>
        private void chkFactureImprimerNumero_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFactureImprimerNumero.Checked) chkDistributeur.Checked = false;
        }

        /// <summary>
        /// Mirror of the handler above. Unchecking either box never changes the other.
        /// </summary>
        private void chkDistributeur_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDistributeur.Checked) chkFactureImprimerNumero.Checked = false;
        }

        #endregion
        #region Notification Courriel
        /// <summary>
        /// The seller-notification box is usable only while the billing group is active. Turning
        /// the group off also clears it, so a disabled box cannot stay checked. Any change marks
        /// the form modified and enables Cancel and Save.
        /// </summary>
        private void chkActiverGroupeNotifFacturation_CheckedChanged(object sender, EventArgs e)
        {
            if (chkActiverGroupeNotifFacturation.Checked)
                chkNotifierVendeurFacturation.Enabled = true;
            else
            {
                chkNotifierVendeurFacturation.Checked = false;
                chkNotifierVendeurFacturation.Enabled = false;
            }
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }
        /// <summary>
        /// Same rule as the billing group, applied to the delivery notification boxes.
        /// </summary>
        private void chkActiverGroupeNotifLivraison_CheckedChanged(object sender, EventArgs e)
        {
            if (chkActiverGroupeNotifLivraison.Checked) chkNotifierVendeurLivraison.Enabled = true;
            else
            {
                chkNotifierVendeurLivraison.Checked = false;
                chkNotifierVendeurLivraison.Enabled = false;
            }
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }
        #endregion
        #region Rapports
        /// <summary>
        /// Cancel leaves everything untouched. Otherwise only the modified flag and the two ribbon
        /// items change here.
        /// </summary>
        private void btnRapports_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new()
            {
            };
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }
        #endregion
        #region Pièce jointes
        /// <summary>
        /// The chosen folder path goes into the text box, and the form is marked modified so Save
        /// and Cancel become available.
        /// </summary>
        private void btnPiecesJointes_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new()
            {
            };
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;
            txtPiecesJointes.Text = dlg.SelectedPath;
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }
        #endregion
        #region Répertoire nuage
        /// <summary>
        /// Same flow as the attachments folder, writing into the cloud-folder text box.
        /// </summary>
        private void btnRepertoireNuage_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new()
            {
            };
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;
            txtRepertoireNuage.Text = dlg.SelectedPath;
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }
        #endregion
        #region Courriel
        /// <summary>
        /// The dialog lists only .exe files, and the full path of the chosen file is stored.
        /// </summary>
        private void btnCourriel_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new()
            {
                Filter = "EXE format|*.exe"
            };
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;

            txtCourrielEnvironnement.Text = dlg.FileName;
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }

        #endregion
        #region Lecteur de textes
        /// <summary>
        /// Same executable picker, writing into the text-reader box.
        /// </summary>
        private void btnLecteurDeTextes_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new()
            {
                Filter = "EXE format|*.exe"
            };
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;

            txtLecteurDeTextes.Text = dlg.FileName;
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }
        #endregion
        #region Tableur
        /// <summary>
        /// Same executable picker, writing into the spreadsheet box.
        /// </summary>
        private void btnTableur_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new()
            {
                Filter = "EXE format|*.exe"
            };
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;

            txtTableur.Text = dlg.FileName;
            isModify = true;
            qitmAnnuler.Enabled = true;
            qitmEnregistrer.Enabled = true;
        }
        #endregion

        #region Comptabilité
        #region Impression des chèques

        /// <summary>
        /// Creating a supplier-cheque template is delegated to MethodesComptabilite. The combo is
        /// then refilled with TextChangedEvent detached, so filling it does not count as a user
        /// edit. Finally the selection is set to the current payable's default cheque template.
        /// </summary>
        private void lblNouveauChequeFournisseur_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.NouvelleImpression(this, Template.Type.chequeFournisseur);
            cmbChequeFournisseur.SelectedIndexChanged -= new EventHandler(TextChangedEvent);
            RemplirChequeFournisseur();
            cmbChequeFournisseur.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            // The payable is the combo's selected item cast directly. The selection is assigned
            // after the handler is reattached, so it can raise TextChangedEvent.
            Payable payableActuel = (Payable)cmbPayableComptabilite.SelectedItem;
            cmbChequeFournisseur.SelectedValue = payableActuel.IdChequeFournisseurDefaut;
        }

        /// <summary>
        /// Same refresh sequence as for a new template, run after editing an existing one.
        /// </summary>
        private void lblModifierChequeFournisseur_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.ModifierImpression(this, Template.Type.chequeFournisseur);
            cmbChequeFournisseur.SelectedIndexChanged -= new EventHandler(TextChangedEvent);
            RemplirChequeFournisseur();
            cmbChequeFournisseur.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            Payable payableActuel = (Payable)cmbPayableComptabilite.SelectedItem;
            cmbChequeFournisseur.SelectedValue = payableActuel.IdChequeFournisseurDefaut;
        }

        /// <summary>
        /// The selected payable is passed to the delete. Here the payable is re-read from the
        /// database by SelectedValue instead of reusing the combo item. The selection is assigned
        /// before TextChangedEvent is reattached, so it does not raise that handler.
        /// </summary>
        private void lblSupprimerChequeFournisseur_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.SupprimerImpression(this, Template.Type.chequeFournisseur, (Payable)cmbPayableComptabilite.SelectedItem);
            cmbChequeFournisseur.SelectedIndexChanged -= new EventHandler(TextChangedEvent);
            RemplirChequeFournisseur();
            Payable payableActuel = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId((int)cmbPayableComptabilite.SelectedValue);
            cmbChequeFournisseur.SelectedValue = payableActuel.IdChequeFournisseurDefaut;
            cmbChequeFournisseur.SelectedIndexChanged += new EventHandler(TextChangedEvent);
        }

        /// <summary>
        /// Journal-entry cheque templates have no payable. The default id comes from a Comptabilite
        /// parameter object built with two null arguments, and the handler is already reattached
        /// when the selection is set.
        /// </summary>
        private void lblNouveauChequeEcriture_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.NouvelleImpression(this, Template.Type.chequeEcritureComptable);
            cmbChequeEcriture.SelectedIndexChanged -= new EventHandler(TextChangedEvent);
            RemplirChequeEcriture();
            cmbChequeEcriture.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            var parametreComptabilite = new Entites.Parametre.Comptabilite(null, null);
            cmbChequeEcriture.SelectedValue = parametreComptabilite.IdChequeEcritureDefaut;
        }

        /// <summary>
        /// Same refresh sequence as for a new journal-entry cheque template, after an edit.
        /// </summary>
        private void lblModifierChequeEcriture_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.ModifierImpression(this, Template.Type.chequeEcritureComptable);
            cmbChequeEcriture.SelectedIndexChanged -= new EventHandler(TextChangedEvent);
            RemplirChequeEcriture();
            cmbChequeEcriture.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            var parametreComptabilite = new Entites.Parametre.Comptabilite(null, null);
            cmbChequeEcriture.SelectedValue = parametreComptabilite.IdChequeEcritureDefaut;
        }

        private void lblSupprimerChequeEcriture_Click(object sender, EventArgs e)
        {
            // The delete passes null where the supplier-cheque delete passes a payable. The
            // default is selected before TextChangedEvent is reattached.
            MethodesComptabilite.SupprimerImpression(this, Template.Type.chequeEcritureComptable, null);
            cmbChequeEcriture.SelectedIndexChanged -= new EventHandler(TextChangedEvent);
            RemplirChequeEcriture();
            var parametreComptabilite = new Entites.Parametre.Comptabilite(null, null);
            cmbChequeEcriture.SelectedValue = parametreComptabilite.IdChequeEcritureDefaut;
            cmbChequeEcriture.SelectedIndexChanged += new EventHandler(TextChangedEvent);
        }

        #endregion
        #region Comptes

        /// <summary>
        /// Runs only when the user has edited the box. Empty text just clears the description
        /// label. Otherwise the trimmed number is looked up. A wrong-category account is rejected
        /// with a message, a known account is shown with its stored number and description, and an
        /// unknown one is highlighted and selected. The event args are never read, which lets the
        /// search button call this with nulls.
        /// </summary>
        private void txtComptePourDescrip_Validating(object sender, CancelEventArgs e)
        {
            string messageErreur;
            if (!txtComptePourDescrip.Modified) return;
            if (string.IsNullOrWhiteSpace(txtComptePourDescrip.Text))
                lblCompteDescription.ResetText();
            else
            {
                var compteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtComptePourDescrip.Text.Trim());
                if (compteGL != null)
                {
                    // The account must belong to the revenue category. The category name in the
                    // message comes from CategorieToString.
                    if (compteGL.CategorieDuCompte != CompteGL.Categorie.revenus)
                    {
                        if (Langue.IsAnglais())
                            messageErreur = string.Format("Your account must be of category {0}", CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)); 
                        else
                            messageErreur = string.Format("Votre compte doit être de catégorie {0}", CompteGL.CategorieToString(CompteGL.Categorie.revenus, false));

                        MessageBox.Show(messageErreur, "Attention");
                        txtComptePourDescrip.ResetText();
                        lblCompteDescription.ResetText();
                        txtComptePourDescrip.Focus();
                    }
                    else
                    {
                        // The box is rewritten with the stored number, so surrounding spaces the
                        // user typed are removed.
                        txtComptePourDescrip.Text = compteGL.Numero;
                        lblCompteDescription.Text = compteGL.Description;
                    }
                }
                else
                {
                    // An unknown number gets no message, only the highlight colour, focus and full
                    // selection so it can be retyped.
                    txtComptePourDescrip.BackColor = RENSATIX.Util.GetCouleurTextbox;
                    txtComptePourDescrip.Focus();
                    txtComptePourDescrip.SelectAll();
                    lblCompteDescription.ResetText();
                }
                // Modified is reset after every non-empty check, so the next Validating skips
                // until the user edits again. It is not reset on the empty-text path.
                txtComptePourDescrip.Modified = false;
            }
        }

        /// <summary>
        /// Same check as the description account, also requiring a revenue account, for the
        /// flat-rate materials account.
        /// </summary>
        private void txtComptePourMateriauxForfaitaire_Validating(object sender, CancelEventArgs e)
        {
            if (!txtComptePourMateriauxForfaitaire.Modified) return;
            if (string.IsNullOrWhiteSpace(txtComptePourMateriauxForfaitaire.Text))
                lblCompteMateriauxForfaitaire.ResetText();
            else
            {
                var compteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtComptePourMateriauxForfaitaire.Text.Trim());
                if (compteGL != null)
                {
                    if (compteGL.CategorieDuCompte != CompteGL.Categorie.revenus)
                    {
                        string messageErreur;
                        if (Langue.IsAnglais())
                            messageErreur = string.Format("Your account must be of category {0}", CompteGL.CategorieToString(CompteGL.Categorie.revenus, false));
                        else
                            messageErreur = string.Format("Votre compte doit être de catégorie {0}", CompteGL.CategorieToString(CompteGL.Categorie.revenus, false));

                        MessageBox.Show(messageErreur, "Attention");
                        txtComptePourMateriauxForfaitaire.ResetText();
                        lblCompteMateriauxForfaitaire.ResetText();
                        txtComptePourMateriauxForfaitaire.Focus();
                    }
                    else
                    {
                        txtComptePourMateriauxForfaitaire.Text = compteGL.Numero;
                        lblCompteMateriauxForfaitaire.Text = compteGL.Description;
                    }
                }
                else
                {
                    txtComptePourMateriauxForfaitaire.BackColor = RENSATIX.Util.GetCouleurTextbox;
                    txtComptePourMateriauxForfaitaire.Focus();
                    txtComptePourMateriauxForfaitaire.SelectAll();
                    lblCompteMateriauxForfaitaire.ResetText();
                }
                txtComptePourMateriauxForfaitaire.Modified = false;
            }
        }

        /// <summary>
        /// Same revenue-account check, for the flat-rate installation account.
        /// </summary>
        private void txtComptePourInstallationForfaitaire_Validating(object sender, CancelEventArgs e)
        {
            if (!txtComptePourInstallationForfaitaire.Modified) return;
            if (string.IsNullOrWhiteSpace(txtComptePourInstallationForfaitaire.Text))
                lblCompteInstallationForfaitaire.ResetText();
            else
            {
                var compteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtComptePourInstallationForfaitaire.Text.Trim());
                if (compteGL != null)
                {
                    if (compteGL.CategorieDuCompte != CompteGL.Categorie.revenus)
                    {
                        string messageErreur;
                        if (Langue.IsAnglais())
                            messageErreur = string.Format("Your account must be of category {0}", CompteGL.CategorieToString(CompteGL.Categorie.revenus, false));
                        else
                            messageErreur = string.Format("Votre compte doit être de catégorie {0}", CompteGL.CategorieToString(CompteGL.Categorie.revenus, false));

                        MessageBox.Show(messageErreur, "Attention");
                        txtComptePourInstallationForfaitaire.ResetText();
                        lblCompteInstallationForfaitaire.ResetText();
                        txtComptePourInstallationForfaitaire.Focus();
                    }
                    else
                    {
                        txtComptePourInstallationForfaitaire.Text = compteGL.Numero;
                        lblCompteInstallationForfaitaire.Text = compteGL.Description;
                    }
                }
                else
                {
                    txtComptePourInstallationForfaitaire.BackColor = RENSATIX.Util.GetCouleurTextbox;
                    txtComptePourInstallationForfaitaire.Focus();
                    txtComptePourInstallationForfaitaire.SelectAll();
                    lblCompteInstallationForfaitaire.ResetText();
                }
                txtComptePourInstallationForfaitaire.Modified = false;
            }
        }

        /// <summary>
        /// The search form is limited to revenue accounts. Its dialog result is not read; only
        /// CompteSelectionne matters. Setting Modified to true forces the Validating handler past
        /// its early return, so it rechecks the account and fills the description.
        /// </summary>
        private void btnRechercherComptePourDescrip_Click(object sender, EventArgs e)
        {
            var compteGLRecherche = new frmRechercheCompteGL(CompteGL.Categorie.revenus, true);
            compteGLRecherche.ShowDialog();
            if (compteGLRecherche.CompteSelectionne != null)
            {
                txtComptePourDescrip.Text = compteGLRecherche.CompteSelectionne.Numero;
                txtComptePourDescrip.Modified = true;
                txtComptePourDescrip_Validating(null, null);
            }
        }

        /// <summary>
        /// Same search-and-validate sequence for the flat-rate materials account.
        /// </summary>
        private void btnRechercherComptePourMateriauxForfaitaire_Click(object sender, EventArgs e)
        {
            var compteGLRecherche = new frmRechercheCompteGL(CompteGL.Categorie.revenus, true);
            compteGLRecherche.ShowDialog();
            if (compteGLRecherche.CompteSelectionne != null)
            {
                txtComptePourMateriauxForfaitaire.Text = compteGLRecherche.CompteSelectionne.Numero;
                txtComptePourMateriauxForfaitaire.Modified = true;
                txtComptePourMateriauxForfaitaire_Validating(null, null);
            }
        }

        /// <summary>
        /// Same search-and-validate sequence for the flat-rate installation account.
        /// </summary>
        private void btnRechercherCompteInstallationForfaitaire_Click(object sender, EventArgs e)
        {
            var compteGLRecherche = new frmRechercheCompteGL(CompteGL.Categorie.revenus, true);
            compteGLRecherche.ShowDialog();
            if (compteGLRecherche.CompteSelectionne != null)
            {
                txtComptePourInstallationForfaitaire.Text = compteGLRecherche.CompteSelectionne.Numero;
                txtComptePourInstallationForfaitaire.Modified = true;
                txtComptePourInstallationForfaitaire_Validating(null, null);
            }
        }
        #endregion
        #region Impression

        /// <summary>
        /// The sale-conditions, statement and supplier-payment-notice templates are handed entirely
        /// to MethodesComptabilite. Unlike the cheque templates, no combo is refilled afterwards.
        /// </summary>
        private void lblNouvelleConditionDeVente_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.NouvelleImpression(this, Template.Type.conditionsDeVente);
        }

        private void lblModifierConditionVente_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.ModifierImpression(this, Template.Type.conditionsDeVente);
        }

        /// <summary>
        /// Deleting these templates passes null for the payable, as for journal-entry cheques.
        /// </summary>
        private void lblSupprimerConditionsVente_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.SupprimerImpression(this, Template.Type.conditionsDeVente, null);
        }

        private void lblNouvelleEtatDeCompteClient_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.NouvelleImpression(this, Template.Type.etatDeCompteClient);
        }

        private void lblModifierEtatDeCompte_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.ModifierImpression(this, Template.Type.etatDeCompteClient);
        }

        private void lblSupprimerEtatDeCompte_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.SupprimerImpression(this, Template.Type.etatDeCompteClient, null);
        }

        private void lblNouvelAvisPaiementFourn_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.NouvelleImpression(this, Template.Type.avisPaiementFourn);
        }

        private void lblModifierAvisPaiementFourn_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.ModifierImpression(this, Template.Type.avisPaiementFourn);
        }

        private void lblSupprimerAvisPaiementFourn_Click(object sender, EventArgs e)
        {
            MethodesComptabilite.SupprimerImpression(this, Template.Type.avisPaiementFourn, null);
        }

        /// <summary>
        /// The chosen folder goes into a label, and unlike the text-box pickers it neither sets
        /// isModify nor enables the ribbon items.
        /// </summary>
        private void btnRepertoireSolvaRia_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new ();
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;
            lblRepertoireSolvaRia.Text = dlg.SelectedPath;
        }

        #endregion

        #region Compte à recevoir et à payer

        #region Bénéfices non répartis (BNR)
        /// <summary>
        /// Same validation flow as the revenue accounts, but a retained-earnings account must be in
        /// the equity (capitaux) category.
        /// </summary>
        private void txtCompteBNR_Validating(object sender, CancelEventArgs e)
        {
            string messageErreur;
            if (!txtCompteBNR.Modified) return;

            if (string.IsNullOrWhiteSpace(txtCompteBNR.Text))
                lblCompteBNR.ResetText();
            else
            {
                var compteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteBNR.Text.Trim());
                if (compteGL != null)
                {
                    if (compteGL.CategorieDuCompte != CompteGL.Categorie.capitaux)
                    {
                        if (Langue.IsAnglais())
                            messageErreur = string.Format("Your account must be of category {0}", CompteGL.CategorieToString(CompteGL.Categorie.capitaux, false));
                        else
                            messageErreur = string.Format("Votre compte doit être de catégorie {0}", CompteGL.CategorieToString(CompteGL.Categorie.capitaux, false));
                        MessageBox.Show(messageErreur, "Attention");
                        txtCompteBNR.ResetText();
                        lblCompteBNR.ResetText();
                        txtCompteBNR.Focus();
                    }
                    else
                    {
                        txtCompteBNR.Text = compteGL.Numero;
                        lblCompteBNR.Text = compteGL.Description;
                    }
                }
                else
                {
                    txtCompteBNR.BackColor = RENSATIX.Util.GetCouleurTextbox;
                    txtCompteBNR.Focus();
                    txtCompteBNR.SelectAll();
                    lblCompteBNR.ResetText();
                }
                txtCompteBNR.Modified = false;
            }
        }

        /// <summary>
        /// The search is limited to equity accounts, then the choice goes through the Validating
        /// handler with Modified forced true.
        /// </summary>
        private void btnRechercherCompteBNR_Click(object sender, EventArgs e)
        {
            var compteGLRecherche = new frmRechercheCompteGL(CompteGL.Categorie.capitaux, true);
            compteGLRecherche.ShowDialog();

            if (compteGLRecherche.CompteSelectionne != null)
            {
                txtCompteBNR.Text = compteGLRecherche.CompteSelectionne.Numero;
                txtCompteBNR.Modified = true;
                txtCompteBNR_Validating(null, null);
            }
        }
        #endregion

        #region Frais de stationnement et retour

        /// <summary>
        /// The returns-fees account must be an expense account. Unlike the other validators, a
        /// wrong category returns at once, so the Modified reset at the end is not reached on that
        /// path.
        /// </summary>
        private void txtFraisRetourPayable_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFraisRetourPayable.Modified) return;
            if (string.IsNullOrWhiteSpace(txtFraisRetourPayable.Text))
                lblFraisRetourPayable.ResetText();
            else
            {
                var compteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtFraisRetourPayable.Text.Trim());

                if (compteGL != null)
                {
                    if (compteGL.CategorieDuCompte != CompteGL.Categorie.depenses)
                    {
                        string messageErreur;
                        if (Langue.IsAnglais())
							messageErreur = string.Format("The selected account must be of type {0}", CompteGL.CategorieToString(CompteGL.Categorie.depenses, false));
						else
							messageErreur = string.Format("Le compte sélectionné doit être de type {0}", CompteGL.CategorieToString(CompteGL.Categorie.depenses, false));

                        MessageBox.Show(messageErreur, "Attention");
                        txtFraisRetourPayable.ResetText();
                        txtFraisRetourPayable.Focus();
                        lblFraisRetourPayable.ResetText();
                        return;
                    }

                    txtFraisRetourPayable.Text = compteGL.Numero;
                    lblFraisRetourPayable.Text = compteGL.Description;
                }
                else
                {
                    txtFraisRetourPayable.BackColor = RENSATIX.Util.GetCouleurTextbox;
                    txtFraisRetourPayable.Focus();
                    txtFraisRetourPayable.SelectAll();
                    lblFraisRetourPayable.ResetText();
                }

                txtFraisRetourPayable.Modified = false;
            }
        }

        /// <summary>
        /// The search is limited to expense accounts, and the choice is rechecked through the
        /// Validating handler.
        /// </summary>
        private void btnRechercherFraisRetourPayable_Click(object sender, EventArgs e)
        {
            var compteGLRecherche = new frmRechercheCompteGL(CompteGL.Categorie.depenses, true);
            compteGLRecherche.ShowDialog();

            if (compteGLRecherche.CompteSelectionne != null)
            {
                txtFraisRetourPayable.Text = compteGLRecherche.CompteSelectionne.Numero;
                txtFraisRetourPayable.Modified = true;
                txtFraisRetourPayable_Validating(null, null);
            }
        }

        #endregion

        #region Contrôle manuel

        /// <summary>
        /// Like the other label folder picker, this stores the path without touching the modified
        /// state.
        /// </summary>
        private void btnRepertoireCTRL_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new();
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;
            lblRepertoireCTRL.Text = dlg.SelectedPath;
        }

        #endregion        

        #endregion

        #endregion

        /// <summary>
        /// Only the button being checked writes the label. The event raised on the button being
        /// unchecked changes nothing.
        /// </summary>
        private void rdnOutlook_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnOutlook.Checked)
                lblEnvironnementCourriel.Text = "Outlook";
        }

        /// <summary>
        /// Same as the Outlook button, writing the other client name.
        /// </summary>
        private void rdnThunderbird_CheckedChanged(object sender, EventArgs e)
        {
			if (rdnThunderbird.Checked)
				lblEnvironnementCourriel.Text = "Thunderbird";
		}
    }

}
