/*
 * Event handlers for the user-editing form's tabs. They keep permission checkboxes consistent with
 * one another: unchecking a parent option clears and disables the options that depend on it, and
 * checking one of two exclusive options turns the other off. They also normalize or look up
 * entered values (percentages, PIN, supplier and user references) and edit the team and
 * per-category exception grids. Most handlers set the shared isModify flag to mark unsaved
 * changes. Many also switch cboGeneralModele to the language's custom entry when chkCreerModele is
 * unchecked. Several handlers change other checkboxes, which runs those checkboxes' own handlers
 * in turn.
 */
using WELMEVEX;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmUsager : QRibbonForm
    {
        /// <summary>
        /// Checking enables the accounting tab. Unchecking clears every accounting permission below
        /// and then disables the tab, so no accounting right stays checked while the tab is
        /// unreachable.
        /// </summary>
        private void chkGeneralCompta_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGeneralCompta.Checked)
            {
                this.qTabComptabilité.Enabled = true;
                this.chkGeneralCompta.Enabled = true;
            }
            else
            {
                this.chkInscriptionsClient.Checked = false;
                this.ChkEcartsCaisse.Checked = false;
                this.chkPaiementsClient.Checked = false;
                this.chkComptabiliteGeneral.Checked = false;
                this.chkRapportsFinanciers.Checked = false;
                this.chkRapportsFournisseur.Checked = false;
                this.chkTransfertGLFournisseur.Checked = false;
                this.chkDepotsDirectCheques.Checked = false;
                this.chkGestionInstallations.Checked = false;
                this.chkAutoriserPaiementsFournisseur.Checked = false;
                this.chkPaiementsFournisseur.Checked = false;
                this.chkInscriptionsFournisseur.Checked = false;
                this.chkFicheFournisseur.Checked = false;
                this.chkBalanceDeCaisse.Checked = false;
                this.chkTransfertGLClient.Checked = false;
                this.chkRapportsClient.Checked = false;
                this.chkStatistique.Checked = false;
                this.chkRetenueContractuelle.Checked = false;
                this.chkGestion.Checked = false;
                this.chkFacturationMultiTransaction.Checked = false;
                this.qTabComptabilité.Enabled = false;
            }

            // When not building a template, the template combo is moved to the language-matching
            // custom entry, so a hand-edited permission set no longer shows as a named template.
            // The same block repeats in the other permission handlers of this form.
            this.isModify = true;
            if (chkCreerModele.Checked == false)
            {
                if (Langue.IsAnglais())
                    cboGeneralModele.SelectedItem = "CUSTOM";
                else
                    cboGeneralModele.SelectedItem = "PERSONNALISÉ";
            }
        }

        private void radFrancais_CheckedChanged(object sender, EventArgs e)
        {
            // Both language radios delegate to the same shared method, so the form's reaction does
            // not depend on which radio raised the event.
            MethodePourdealerAvecLaBullshitDeWindows();
        }

        private void radAnglais_CheckedChanged(object sender, EventArgs e)
        {
            MethodePourdealerAvecLaBullshitDeWindows();
        }

        /// <summary>
        /// Unlike the other radio handlers next to it, this one also flags the form as modified.
        /// </summary>
        private void radSurVente_CheckedChanged(object sender, EventArgs e)
        {
            MethodePourdealerAvecLaBullshitDeWindows();
            isModify = true;
        }
        private void radSurProf_CheckedChanged(object sender, EventArgs e)
        {
            MethodePourdealerAvecLaBullshitDeWindows();
        }

        #region EQUIPE
        /// <summary>
        /// Column 6 works as a remove button. Clicks on any other column, or on the header row
        /// (RowIndex -1), are ignored.
        /// </summary>
        private void dgvEquipe_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 6 || !(e.RowIndex > -1))
                return;

            //Confirmer si le vendeur doit bel et bien être retirer
            string msg = Langue.IsAnglais() ? "The selected sales rep. will be removed from this team. Do you want to continue?" : "Le vendeur sélectionné sera retiré de cette équipe. Désirez-vous continuer?";
            // Answering No leaves both the stored team and the grid untouched.
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            //Retires le vendeur
            Equipe.Supprimer((int)dgvEquipe.Rows[e.RowIndex].Cells[4].Value,
                             (int)dgvEquipe.Rows[e.RowIndex].Cells[5].Value);

            //Rafraichit la participation
            txtParticipation.Text = (Equipe.GetparticipationPourUneEquipe((int)dgvEquipe.Rows[e.RowIndex].Cells[4].Value) * 100).ToString("F");
            // The grid row is removed only after the stored member was deleted, so grid and
            // storage stay in step.
            dgvEquipe.Rows.RemoveAt(e.RowIndex);
            dgvEquipe.ClearSelection();
        }

        #endregion

        #region EXCEPTION PAR CATEGORIE
        /// <summary>
        /// Exception rows belong to usagerEnCours, so nothing is added until a user is loaded.
        /// Otherwise one empty row is appended for the user to fill.
        /// </summary>
        private void cmdAjouterException_Click(object sender, EventArgs e)
        {
            if (this.usagerEnCours == null)
                return;

            isModify = true;
            dgvExceptionCat.Rows.Add(1);
        }

        /// <summary>
        /// Column 0 holds the category and column 1 the percentage. Every path except an
        /// unrecognized category ends by marking the form modified.
        /// </summary>
        private void dgvExceptionCat_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                //valide si aucun doublon
                case 0:
                    // The category cell stores display text, not an id, so the id is recovered by
                    // matching that text against the cached category list.
                    DataGridViewComboBoxCell dgvCmbCell = (DataGridViewComboBoxCell)dgvExceptionCat.Rows[e.RowIndex].Cells[0];

                    // DescriptionAn >= NomAffichage - lors du changement de langue, sa change le NomAffichage
                    Categories categorieFound = Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)dgvCmbCell.Value || c.DescriptionFr == (string)dgvCmbCell.Value);

                    // An unmatched text, such as an empty cell, leaves here without setting
                    // isModify.
                    if (categorieFound == null)
                        return;

                    // When this user already has a stored exception for the chosen category, the
                    // cell is blanked to reject the duplicate choice.
                    if (Usager.ExceptionExistParCat(categorieFound.IdCategorie, usagerEnCours.Id))
                        dgvCmbCell.Value = string.Empty;

                    break;
                case 1:
                    // The entered value is re-shown with two decimals and a percent sign, e.g.
                    // 12.5 becomes "12.50%".
                    float val = (float)Methodes.champDouble(dgvExceptionCat.Rows[e.RowIndex].Cells[1].Value);
                    dgvExceptionCat.Rows[e.RowIndex].Cells[1].Value = val.ToString("F") + "%";
                    break;
            }
            isModify = true;
        }

        /// <summary>
        /// Before a percentage edit starts, the displayed text is replaced by the plain number
        /// Methodes.champDouble returns for it. The user edits a bare number, and CellEndEdit adds
        /// the suffix back.
        /// </summary>
        private void dgvExceptionCat_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                case 1:
                    dgvExceptionCat.Rows[e.RowIndex].Cells[1].Value = Methodes.champDouble(dgvExceptionCat.Rows[e.RowIndex].Cells[1].Value).ToString();
                    break;
            }
        }

        /// <summary>
        /// Column 2 works as a delete button. Header clicks and other columns are ignored.
        /// </summary>
        private void dgvExceptionCat_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 2 || e.RowIndex < 0)
                return;

            DataGridViewComboBoxCell dgvCmbCell = (DataGridViewComboBoxCell)dgvExceptionCat.Rows[e.RowIndex].Cells[0];

            // DescriptionAn >= NomAffichage - lors du changement de langue, sa change le NomAffichage
            Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)dgvCmbCell.Value || c.DescriptionFr == (string)dgvCmbCell.Value);

            // A row whose category text matches no cached category, for example a freshly added
            // empty row, is left in place.
            if (cat == null)
                return;

            //Delete
            Usager.DeleteExceptionParCat(cat.IdCategorie, usagerEnCours.Id);
            dgvExceptionCat.Rows.RemoveAt(e.RowIndex);
        }
        #endregion

        /// <summary>
        /// Counter-user mode blocks team mode, template creation, accounting and settings, and it
        /// empties and locks the identity fields. Leaving the mode re-enables those controls but
        /// restores neither their checked states nor their text.
        /// </summary>
        private void chkUsagerComptoir_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUsagerComptoir.Checked)
            {
                // If radEquipe was checked, this change runs radEquipe_CheckedChanged, which
                // re-enables the name fields. The resets and disables further down come after it
                // and take precedence.
                radEquipe.Checked = false;
                radEquipe.Enabled = false;

                chkCreerModele.Checked = false;
                chkCreerModele.Enabled = false;

                // Unchecking this box runs chkGeneralCompta_CheckedChanged, which also clears
                // every accounting permission.
                chkGeneralCompta.Checked = false;
                chkGeneralCompta.Enabled = false;
                
                chkGeneralParametres.Checked = false;
                chkGeneralParametres.Enabled = false;

                txtPrenom.ResetText();
                txtNom.ResetText();
                txtNumero.ResetText();
                txtMotDePasseCourriel.ResetText();

                txtPrenom.Enabled = false;
                txtNom.Enabled = false;
                txtNumero.Enabled = false;
                txtMotDePasseCourriel.Enabled = false;

                // chkPaiementComptoir is shown only while counter-user mode is on.
                chkPaiementComptoir.Visible = true;
            }
            else
            {
                radEquipe.Enabled = true;

                chkCreerModele.Enabled = true;
                chkGeneralCompta.Enabled = true;
                chkGeneralParametres.Enabled = true;

                txtPrenom.Enabled = true;
                txtNom.Enabled = true;
                txtNumero.Enabled = true;
                txtMotDePasseCourriel.Enabled = true;
                chkPaiementComptoir.Visible = false;
            }
            this.isModify = true;
            // The template selection is cleared in both branches, because the set of allowed
            // permissions has just changed.
            cboGeneralModele.SelectedIndex = -1;
        }

        /// <summary>
        /// Direct invoicing and the transaction workflow exclude each other. Checking direct
        /// invoicing locks the order, delivery and sale options and clears the ones that must not
        /// stay granted.
        /// </summary>
        private void chkFactureDirecte_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFactureDirecte.Checked)
            {
                this.chkClientBonDeCommande.Enabled = false;
                this.chkClientBonDeLivraison.Enabled = false;
                this.chkClientFactureBonDeVente.Enabled = false;
                this.chkClientModifierFactureApresBonCommande.Enabled = false;
                this.chkModLivImp.Enabled = false;

                // Unchecking chkTransactions runs its handler, which clears the dependent boxes
                // and re-enables chkFactureDirecte.
                this.chkTransactions.Checked = false;
                this.chkTransactions.Enabled = false;
                this.chkClientAnnnulerFacture.Checked = false;
                this.chkClientAnnnulerFacture.Enabled = false;
                this.chkClientProfitabilite.Enabled = false;
                this.chkPermissionSpecialeProfitabilite.Enabled = false;
                this.chkConfirmerBudget.Enabled = false;
                this.chkFacturationBloquerBV.Checked = false;
                this.chkFacturationBloquerBV.Enabled = false;
            }
            else
            {
                // Only chkTransactions is re-enabled here, and only when GetClientLitePOS is
                // false. Its dependent boxes wait until chkTransactions itself is checked.
                if (!Singleton.GetInstance.GetClientLitePOS)
                    this.chkTransactions.Enabled = true;
            }
            this.isModify = true;
            if (chkCreerModele.Checked == false)
            {
                if (Langue.IsAnglais())
                    cboGeneralModele.SelectedItem = "CUSTOM";
                else
                    cboGeneralModele.SelectedItem = "PERSONNALISÉ";
            }
        }

        /// <summary>
        /// Checking transactions enables its dependent options and forces direct invoicing off.
        /// chkPermissionSpecialeProfitabilite and chkConfirmerBudget are not enabled here; they
        /// follow chkClientProfitabilite. Unchecking clears all dependents and makes direct
        /// invoicing available again.
        /// </summary>
        private void chkTransactions_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTransactions.Checked)
            {
                this.chkClientBonDeCommande.Enabled = true;
                this.chkClientBonDeLivraison.Enabled = true;
                this.chkClientFactureBonDeVente.Enabled = true;
                this.chkClientModifierFactureApresBonCommande.Enabled = true;
                this.chkModLivImp.Enabled = true;
                this.chkClientAnnnulerFacture.Enabled = true;
                this.chkClientProfitabilite.Enabled = true;
                this.chkFacturationBloquerBV.Enabled = true;
                // If chkFactureDirecte was checked, unchecking it runs that box's handler. Its
                // else branch may enable chkTransactions, which is already checked at this point.
                this.chkFactureDirecte.Checked = false;
                this.chkFactureDirecte.Enabled = false;
            }
            else
            {
                this.chkClientBonDeCommande.Checked = false;
                this.chkClientBonDeLivraison.Checked = false;
                this.chkClientFactureBonDeVente.Checked = false;
                this.chkClientModifierFactureApresBonCommande.Checked = false;
                this.chkModLivImp.Checked = false;
                this.chkClientAnnnulerFacture.Checked = false;
                // Clearing chkClientProfitabilite also runs its handler, which clears and disables
                // the two profitability sub-permissions.
                this.chkClientProfitabilite.Checked = false;
                this.chkPermissionSpecialeProfitabilite.Checked = false;
                this.chkConfirmerBudget.Checked = false;

                this.chkFactureDirecte.Enabled = true;
                this.chkFacturationBloquerBV.Checked = false;
            }
            this.isModify = true;
            if (chkCreerModele.Checked == false)
            {
                if (Langue.IsAnglais())
                    cboGeneralModele.SelectedItem = "CUSTOM";
                else
                    cboGeneralModele.SelectedItem = "PERSONNALISÉ";
            }
        }

        #region Installation vue
        /// <summary>
        /// When modifications are allowed, the status-change option is cleared and locked, and the
        /// scope is forced to all users with both scope radios locked. Otherwise all three controls
        /// become editable again.
        /// </summary>
        private void radInstallationModificationsPermises_CheckedChanged(object sender, EventArgs e)
        {
            if (radInstallationModificationsPermises.Checked)
            {
                this.chkInstallationChangementStatut.Checked = false;
                this.chkInstallationChangementStatut.Enabled = false;

                // Setting this radio runs radInstallationTousUsagers_CheckedChanged, which marks
                // the form modified.
                radInstallationTousUsagers.Checked = true;
                radInstallationTousUsagers.Enabled = false;

                radInstallationsUsagerSeul.Enabled = false;
            }
            else
            {
                this.chkInstallationChangementStatut.Enabled = true;

                radInstallationTousUsagers.Enabled = true;
                radInstallationsUsagerSeul.Enabled = true;
            }
            this.isModify = true;
            if (chkCreerModele.Checked == false)
            {
                if (Langue.IsAnglais())
                    cboGeneralModele.SelectedItem = "CUSTOM";
                else
                    cboGeneralModele.SelectedItem = "PERSONNALISÉ";
            }
        }
        #endregion

        /// <summary>
        /// ItemCheck fires before the item's state changes, so e.NewValue holds the pending state.
        /// Setting it to Unchecked cancels the check. The group id is read from the first column of
        /// the bound row.
        /// </summary>
        private void chlGroupe_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            isModify = true;
            if (chkCreerModele.Checked == false)
            {
                if (Langue.IsAnglais())
                    cboGeneralModele.SelectedItem = "CUSTOM";
                else
                    cboGeneralModele.SelectedItem = "PERSONNALISÉ";
            }

            DataRowView drv = (DataRowView)chlGroupe.Items[e.Index];

            // Group id 1 controls the visibility of the order tab.
            if (Convert.ToInt32(drv.Row.ItemArray[0]) == 1)
            {
                // Convert.ToBoolean on a CheckState is true for Checked and Indeterminate and
                // false for Unchecked.
                tabCommande.TabVisible = Convert.ToBoolean(e.NewValue);
            }

            //lorque on coche le groupe notif facturation et qu'il est désactivé dans les paramètres on active le paramètre
            if (Convert.ToInt32(drv.Row.ItemArray[0]) == (int)Entites.Notification.GroupNotification.responsableFacturation && e.NewValue == CheckState.Checked)
            {
                // This applies only when the billing group is being checked while its system
                // setting is off. The prompt makes the user accept a system-wide change before the
                // group can be assigned.
                if(!Parametre.IsGroupeNotifFacturationActiver())
                {
                    string msg = Langue.IsAnglais() ? "The system setting will be activated. Salesperson will no longer receive notifications from this notification group. For more information about this notification group and if you want to re-enable these notifications to the salesperson, please refer to the notification parameters (System Settings / Notification). Would you like to continue?" : 
                        "Le paramètre système sera activé. Les vendeurs ne recevront plus de notifications faisant parties de ce groupe de notification. Pour plus d’information sur ce groupe de notification et si vous voulez réactiver ces notifications aux vendeurs, veuillez vous référer aux paramètres des notifications (Paramètres système/Notification). Désirez-vous continuer?";

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        // Replacing the pending value cancels the check, and returning skips the
                        // delivery-group block.
                        e.NewValue = CheckState.Unchecked;
                        return;
                    }
                    else
                        Parametre.ActiverNotifFacturation();
                }
            }

            //lorque on coche le groupe notif livraison et qu'il est désactivé dans les paramètres on active le paramètre
            if (Convert.ToInt32(drv.Row.ItemArray[0]) == (int)Entites.Notification.GroupNotification.responsableSuiviLivraison && e.NewValue == CheckState.Checked)
            {
                // This is the same confirmation as for the billing group, applied to the
                // delivery-tracking group's system setting.
                if (!Parametre.IsGroupeNotifLivraisonActiver())
                {
                    string msg = Langue.IsAnglais() ? "The system setting will be activated. Salesperson will no longer receive notifications from this notification group. For more information about this notification group and if you want to re-enable these notifications to the salesperson, please refer to the notification parameters (System Settings / Notification). Would you like to continue?" :
                        "Le paramètre système sera activé. Les vendeurs ne recevront plus de notifications faisant parties de ce groupe de notification. Pour plus d’information sur ce groupe de notification et si vous voulez réactiver ces notifications aux vendeurs, veuillez vous référer aux paramètres des notifications (Paramètres système/Notification). Désirez-vous continuer?";

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        e.NewValue = CheckState.Unchecked;
                        return;
                    }
                    else
                        Parametre.ActiverNotifLivraison();
                }
            
                //coche également le paramètre de feuille de route
                if(Convert.ToBoolean(e.NewValue))
                    chkFeuilleRoute.Checked = true;
            }
        }

        /// <summary>
        /// isModify is cleared when the form first appears, so handler runs that happened while the
        /// form was being filled are not counted as user edits.
        /// </summary>
        private void frmUsager_Shown(object sender, EventArgs e)
        {
            this.isModify = false;
            // The redirection date texts are emptied so that a new display starts with no
            // redirection period shown.
            dtpRedirectionAu.txtDate.ResetText();
            dtpRedirectionDu.txtDate.ResetText();
        }

        #region Equipe vue
        

        /// <summary>
        /// Switches between team view and user view. Team view shows only the team tab, then locks
        /// and empties the personal fields. User view restores the vendor and permission tabs and
        /// selects the permissions tab. The team grid and its add button follow the radio in both
        /// cases.
        /// </summary>
        private void radEquipe_CheckedChanged(object sender, EventArgs e)
        {
            this.dgvEquipe.Enabled = radEquipe.Checked;
            this.btnAjouterEquipe.Enabled = radEquipe.Checked;

            //Equipe vue
            if (radEquipe.Checked)
            {

                qtabEquipe.TabVisible = true;
                qtabVendeur.TabVisible = false;
                qtabPermissions.TabVisible = false;

                txtCourriel.Enabled = false;
                txtNom.Enabled = false;
                txtPrenom.Enabled = false;
                txtCommentaire.Enabled = false;
                txtMotDePasse.Enabled = false;
                cboSuccursale.Enabled = false;
                btnModifierMotDePasse.Enabled = false;
                btnRechercherNumero.Enabled = false;
                txtNIP.Enabled = false;
                numInstance.Enabled = false;
                txtMotDePasseCourriel.Enabled = false;
                groupLicence.Enabled = false;

                // Team view and counter-user mode exclude each other, so counter-user mode is
                // turned off here.
                if (chkUsagerComptoir.Checked)
                    chkUsagerComptoir.Checked = false;

                txtCommentaire.Text = "";
                txtNom.Text = "";
                txtPrenom.Text = "";
                txtCourriel.Text = "";
                txtMotDePasse.Text = "";
                txtNIP.ResetText();
                txtMotDePasseCourriel.ResetText();
            }
            else //Usager vue
            {
                qtabEquipe.TabVisible = false;
                qtabVendeur.TabVisible = true;
                qtabPermissions.TabVisible = true;
                qtacPermissionsVendeur.SelectedTab = qtabPermissions;

                txtCourriel.Enabled = true;
                txtNom.Enabled = true;
                txtPrenom.Enabled = true;
                txtCommentaire.Enabled = true;
                cboSuccursale.Enabled = true;
                btnModifierMotDePasse.Enabled = true;
                btnRechercherNumero.Enabled = true;
                txtNIP.Enabled = true;
                numInstance.Enabled = true;
                txtMotDePasseCourriel.Enabled = true;
                groupLicence.Enabled = true;

            }

            //Activer desactiver les permissions
            EnableDisablePermissions();

            // The team message is shown or hidden with team view only when accounting management
            // is not set to none. Otherwise its visibility is left as it was.
            Parametre para = new Parametre(null, null, true);
            if (para.GestionDeLaComptabilite != Parametre.GestionComptabilite.aucune)
                lblMsgEquipe.Visible = radEquipe.Checked;

        }



        /// <summary>
        /// Column 3 holds each member's participation percentage. The edited value is kept between
        /// 0 and 100, and it is reduced so the team total never exceeds 100. Example: the other
        /// rows total 70 and 50 is entered; 120 is over 100, so the cell becomes "30.00" and
        /// txtParticipation shows "100.00". Entering 20 instead gives a total of "90.00".
        /// </summary>
        private void dgvEquipe_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3)
            {
                //Pour ne positionner un maximum de 100%
                double valeurInitiale = Methodes.champDouble(dgvEquipe.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
             
                //FIXER/CONTROLER LE PLAFOND
                if (valeurInitiale > 100 || valeurInitiale < 0)
                {
                    // A value outside 0 to 100 is discarded rather than clamped to the nearest
                    // bound, e.g. 150 becomes 0.
                    valeurInitiale = 0;
                }

                //VERIFICATION DU PLAFOND SUR LA SOMME DES PARTICIPATION DES AUTRES VENDEURS
                double laSommeDesUtres = 0;
                for (int i = 0; i < dgvEquipe.Rows.Count; i++)
                {
                    laSommeDesUtres += Methodes.champDouble(dgvEquipe.Rows[i].Cells[e.ColumnIndex].Value);
                }
                // The loop sums every row, the edited one included. Subtracting the edited cell's
                // value leaves the total of the other rows.
                laSommeDesUtres -= Methodes.champDouble(dgvEquipe.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                if ((laSommeDesUtres + valeurInitiale) > 100)
                {
                    valeurInitiale = 100 - laSommeDesUtres;
                    // When the cap applies, the team total is exactly 100 by construction, so the
                    // constant is shown directly.
                    txtParticipation.Text = 100.ToString("N2");
                }
                else
                {
                    txtParticipation.Text = (laSommeDesUtres + valeurInitiale).ToString("F");
                }

                dgvEquipe.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = valeurInitiale.ToString("F");
            }

        }

        


        #endregion

        #region Caractéristiques

        #region Redirection
        /// <summary>
        /// Both branches leave the user and team date pickers enabled. The unchecked branch also
        /// empties their dates, so no stale period remains once another redirection choice is
        /// selected.
        /// </summary>
        private void rdnRedirectionPeriode_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnRedirectionPeriode.Checked)
            {
                dtpRedirectionAu.Enabled = true;
                dtpRedirectionDu.Enabled = true;
                dtpRedirectionAuEquipe.Enabled = true;
                dtpRedirectionDuEquipe.Enabled = true;
            }
            else
            {
                dtpRedirectionAu.Enabled = true;
                dtpRedirectionDu.Enabled = true;
                dtpRedirectionDu.txtDate.ResetText();
                dtpRedirectionAu.txtDate.ResetText();
                dtpRedirectionAuEquipe.Enabled = true;
                dtpRedirectionDuEquipe.Enabled = true;
                dtpRedirectionDuEquipe.txtDate.ResetText();
                dtpRedirectionAuEquipe.txtDate.ResetText();
            }

            // The checked state is mirrored onto the team-view period radio.
            // rdnRedirectionToujoursEquipe_CheckedChanged is detached from that radio for the
            // assignment, so it does not run for this change.
            rdnRedirectionPeriodeEquipe.CheckedChanged -= rdnRedirectionToujoursEquipe_CheckedChanged;
            rdnRedirectionPeriodeEquipe.Checked = rdnRedirectionPeriode.Checked;
            rdnRedirectionPeriodeEquipe.CheckedChanged += rdnRedirectionToujoursEquipe_CheckedChanged;

        }

        /// <summary>
        /// Choosing no redirection empties the dates and the target user in both the user and team
        /// views.
        /// </summary>
        private void rdnRedirectionAucune_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnRedirectionAucune.Checked)
            {
                dtpRedirectionDu.txtDate.ResetText();
                dtpRedirectionAu.txtDate.ResetText();
                txtUsagerRedirection.ResetText();
            
                dtpRedirectionDuEquipe.txtDate.ResetText();
                dtpRedirectionAuEquipe.txtDate.ResetText();
                txtUsagerRedirectionEquipe.ResetText();
            }

            // The team handler is detached while the state is mirrored, so it cannot echo the
            // change back to this radio.
            rdnRedirectionAucuneEquipe.CheckedChanged -= rdnRedirectionAucuneEquipe_CheckedChanged;
            rdnRedirectionAucuneEquipe.Checked = rdnRedirectionAucune.Checked;
            rdnRedirectionAucuneEquipe.CheckedChanged += rdnRedirectionAucuneEquipe_CheckedChanged;
        }

        /// <summary>
        /// Blank text is accepted as is. Otherwise the trimmed entry is resolved to a user through
        /// GetUsagerIndetermine.
        /// </summary>
        private void txtUsagerRedirection_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtUsagerRedirection.Text))
                return;

            Usager usagerTrouver = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerRedirection.Text.Trim());

            // An unknown user keeps the focus on the field with its text selected for retyping.
            // e.Cancel is not set.
            if (usagerTrouver == null)
            {
                txtUsagerRedirection.Focus();
                txtUsagerRedirection.SelectAll();
            }
            else
            {
                // The canonical user name replaces whatever identifier was typed, in both the user
                // and team fields.
                txtUsagerRedirectionEquipe.Text = usagerTrouver.NomUsager;
                txtUsagerRedirection.Text  = usagerTrouver.NomUsager;
            }
        }

        private void btnRechercherUsagerRedirection_Click(object sender, EventArgs e)
        {
            // The dialog is modal. Its selection is read only after it closes, and cancelling
            // leaves both fields unchanged.
            frmRechercheUsagers frmFour = new frmRechercheUsagers();
            frmFour.ShowDialog();

            if (frmFour.usagerSelectionne != null)
            {
                txtUsagerRedirectionEquipe.Text = frmFour.usagerSelectionne.NomUsager;
                txtUsagerRedirection.Text = frmFour.usagerSelectionne.NomUsager;
            }
        }
        #endregion

        #region % d'escompte
        /// <summary>
        /// The maximum discount is reset to "0.00%" in both branches. It is editable only for a
        /// standard salesperson.
        /// </summary>
        private void rdnVendeurStandard_CheckedChanged(object sender, EventArgs e)
        {
            if (rdnVendeurStandard.Checked)
            {
                txtEscMaximal.Text = 0.ToString("F") + "%";
                txtEscMaximal.Enabled = true;
            }
            else
            {
                txtEscMaximal.Text = 0.ToString("F") + "%";
                txtEscMaximal.Enabled = false;
            }
        }

        private void txtEscMaximal_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // Negative values are raised to 0, and no upper bound is applied. The value is
            // re-shown with two decimals and a suffix, e.g. "7.5" becomes "7.50%".
            float valeur = Methodes.champFloat(txtEscMaximal.Text);

            if (valeur < 0) valeur = 0;

            txtEscMaximal.Text = valeur.ToString("F") + "%";
        }

        private void txtEscMaximal_Click(object sender, EventArgs e)
        {
            // Selecting all text on click means typing replaces the formatted "%" value instead of
            // appending to it.
            this.txtEscMaximal.SelectAll();
        }

        #endregion
        

        #endregion

        #region Fournisseur service
        /// <summary>
        /// The form is marked modified even when nothing changed. A blank number clears the
        /// supplier label. Otherwise the supplier is looked up by number, and its display name is
        /// shown, or its plain name when the display name is blank.
        /// </summary>
        private void txtFournService_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.isModify = true;

            if (String.IsNullOrWhiteSpace(txtFournService.Text))
            {
                lblFournService.ResetText();
            }
            else
            {

                Comptabilite.Fournisseur fournisseurTrouver = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournService.Text.Trim(), null, null);

                if (fournisseurTrouver != null)
                    lblFournService.Text = !String.IsNullOrWhiteSpace(fournisseurTrouver.NomAffichage) ? fournisseurTrouver.NomAffichage : fournisseurTrouver.Nom;
                else
                {
                    // An unknown number clears the label and returns the focus to the field, with
                    // its text selected for correction.
                    lblFournService.ResetText();
                    txtFournService.Focus();
                    txtFournService.SelectAll();
                }
            }
        }

        private void btnRechercherFs_Click(object sender, EventArgs e)
        {
            // Only the first selected supplier is used.
            frmRechercheFournService2 frm = new frmRechercheFournService2(false, DateTime.Now, false, frmRechercheFournService2.AppelerPar.autre);
            frm.ShowDialog();

            if (frm.LstFournSelectionne != null && frm.LstFournSelectionne.Count > 0)
            {
                var item = frm.LstFournSelectionne[0];
                txtFournService.Text = item?.Numero;
                // Validation is called directly with null arguments to refresh the label. The
                // handler reads neither argument.
                txtFournService_Validating(null, null);
            }
        }

        private void radInstallationTousUsagers_CheckedChanged(object sender, EventArgs e)
        {
            // Only the unchecked state enables the supplier fields. Checking this radio does not
            // disable them here.
            if (!radInstallationTousUsagers.Checked)
            {
                txtFournService.Enabled = true;
                btnRechercherFs.Enabled = true;
            }

            this.isModify = true;
        }

        private void txtFournService_Enter(object sender, EventArgs e)
        {
        }
        #endregion

        #region Profitabilite

        /// <summary>
        /// The special-profitability and budget-confirmation permissions are available only while
        /// profitability is granted. Unchecking it clears both before disabling them.
        /// </summary>
        private void chkClientProfitabilite_CheckedChanged(object sender, EventArgs e)
        {
            if (chkClientProfitabilite.Checked)
            {
                chkPermissionSpecialeProfitabilite.Enabled = true;
                chkConfirmerBudget.Enabled = true;
            }
            else
            {
                chkPermissionSpecialeProfitabilite.Checked = false;
                chkConfirmerBudget.Checked = false;
                chkPermissionSpecialeProfitabilite.Enabled = false;
                chkConfirmerBudget.Enabled = false;
            }
            isModify = true;
        }
        #endregion

        #region CRM section

        private void chkCRM_CheckedChanged(object sender, EventArgs e)
        {
            // The CRM tab follows the checkbox. Unchecking it also revokes the dashboard and
            // client follow-up permissions.
            this.tabCrm.Enabled = chkCRM.Checked;

            if (!chkCRM.Checked)
            {
                chkTableauBord.Checked = false;
                chkPeutModifierSuivisClient.Checked = false;
            }


            this.isModify = true;
            if (chkCreerModele.Checked == false)
            {
                if (Langue.IsAnglais())
                    cboGeneralModele.SelectedItem = "CUSTOM";
                else
                    cboGeneralModele.SelectedItem = "PERSONNALISÉ";
            }
        }
        #endregion

        private void cmbDivisions_EditValueChanged(object sender, EventArgs e)
        {
            // Any highlight colour is removed as soon as the selected divisions change.
            cmbDivisions.BackColor = SystemColors.Window;

        }

        /// <summary>
        /// Shows help, in the current language, about when the outgoing-email password is needed.
        /// </summary>
        private void btnHelpMotDePasseCourriel_Click(object sender, EventArgs e)
        {
            string msg, titre;

            //Message en fonction de la langue
            if(Langue.IsAnglais())
            {
                titre = "Sending automated email";
                msg = "Optional - This password is used only if your outgoing SMTP server (email server) uses a secure SSL or TLS connection with user name and password.";
            }
            else
            {
                titre = "Envoie de courriel automatisé";
                msg = "Optionnel - Ce mot de passe est utilisé seulement si votre serveur sortant SMTP (serveur de vos courriels) utilise une connexion sécurisée SSL ou TLS avec nom d'utilisateur et mot de passe.";
            }

            MessageBox.Show(msg, titre);
        }

        /// <summary>
        /// Lists, in the current language, the actions that the administrator permission unlocks.
        /// </summary>
        private void btnPermissionAdministratorHelp_Click(object sender, EventArgs e)
        {
            string msg, titre;

            //Message en fonction de la langue
            if (Langue.IsAnglais())
            {
                titre = "Administrator permission";
                msg = "- Modify the surcharge in a purchase order\r\n" +
                      "- Delete a customer note\r\n" +
                      "- Gives access to CRM settings\r\n" +
                      "- Authorize the modification of retail price or discount in a purchase agreement / invoice when the retail price is locked at inventory level\r\n" +
                      "- Unlocks the \"Direct deposit\" tab of the supplier record";
            }
            else
            {
                titre = "Permission administrateur";
                msg = "- Modifier la surcharge dans un bon de commande\r\n" +
                      "- Supprimer une note client\r\n" +
                      "- Donne accès aux paramètres CRM\r\n" +
                      "- Autoriser la modification du prix de détail ou de l'escompte dans un bon de vente / facture lorsque le prix de détail est gelé au niveau de l'inventaire\r\n" +
                      "- Débloque l'onglet \"Dépôt direct\" de la fiche fournisseur";
            }

            MessageBox.Show(msg, titre);

        }

        /// <summary>
        /// The chosen user's name is written to the field, and validation is run directly so the
        /// name label refreshes at once.
        /// </summary>
        private void btnRechercheUsagers_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frmRechUsager = new frmRechercheUsagers();
            frmRechUsager.ShowDialog();

            if (frmRechUsager.usagerSelectionne != null)
            {
                txtUsagerResponsable.Text = frmRechUsager.usagerSelectionne.NomUsager;
                txtUsagerResponsable_Validating(null, null);
            }
        }

        /// <summary>
        /// Blank text clears the name label. A match rewrites the field with the canonical user
        /// name and shows first and last name. No match warns, clears the label and colours the
        /// field. The colour is removed again by TextChanged.
        /// </summary>
        private void txtUsagerResponsable_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtUsagerResponsable.Text))
            {
                labNomUsagerActivite.Text = string.Empty;
            }
            else
            {
                Usager usagerTrouver = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerResponsable.Text.Trim());

                if (usagerTrouver != null)
                {
                    //Nécessaire d'inscrire le bon nom au cas de l'utilisateur rentre l'initiale ou son ID
                    txtUsagerResponsable.Text = usagerTrouver.NomUsager;

                    labNomUsagerActivite.Text = usagerTrouver.Prenom + " " + usagerTrouver.Nom;
                }
                else
                {
                    string msg = "";

                    if (Langue.IsAnglais())
                        msg = "The user or ID entered is invalid";
                    else
                        msg = "Le nom d'usager ou ID saisi n'est pas valide";

                    MessageBox.Show(msg, "Attention");
                    labNomUsagerActivite.Text = string.Empty;
                    txtUsagerResponsable.BackColor = Util.GetCouleurTextbox;
                }
            }
        }

        private void txtUsagerResponsable_TextChanged(object sender, EventArgs e)
        {
            // Any edit removes the error colour that a failed validation set.
            txtUsagerResponsable.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Explains, in the current language, the transport-provisions profitability permission.
        /// </summary>
        private void btnHelpProfitabilite_Click(object sender, EventArgs e)
        {
            string msg, titre;

            //Message en fonction de la langue
            if (Langue.IsAnglais())
            {
                titre = "Authorized to manage transport provisions from profitability";
                msg = "When this parameter is active, purchase orders have no impact on the provisions of the purchase agreement in question";
            }
            else
            {
                titre = "Autorisé à gérer les provisions de transport à partir de la profitabilité";
                msg = "Lorsque ce paramètre est actif, les commandes n'ont aucun impactes sur les provisions du dossier en question";
            }

            MessageBox.Show(msg, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Explains, in the current language, the budget-confirmation function from profitability.
        /// </summary>
        private void btnHelpConfirmerBudget_Click(object sender, EventArgs e)
        {
            string msg, titre;

            //Message en fonction de la langue
            if (Langue.IsAnglais())
            {
                titre = "Confirm budget";
                msg = "This function, accessible from profitability (special operations), allows you to save the cost of each retail lines of a purchase agreement for reference and future consultation. This allows you to analyze the cost progression of a current purchase agreement.";

            }
            else
            {
                titre = "Confirmer le budget";
                msg = "Cette fonction, accessible de la profitabilité (opérations spéciales), vous permet d'enregistrer le coût de chacune des lignes de détail d'un bon de vente a titre de référence et consultation futur. Ceci vous permet d'analyser la progression des coûts d'un dossier en cours.";
            }

            MessageBox.Show(msg, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnEquipesUsagers_Click(object sender, EventArgs e)
        {
            // Team membership is looked up by the loaded user's id, so nothing happens before a
            // user is loaded.
            if (usagerEnCours == null)
                return;

            String equipesString = afficherEquipesString(usagerEnCours.Id);
            // An empty result from afficherEquipesString is replaced by a "no team" message in the
            // current language.
            if (string.IsNullOrEmpty(equipesString))
                equipesString = Langue.IsAnglais() ? "This user is not part of any team." : "Cet usager ne fait partie d'aucune équipe."; 

            MessageBox.Show(equipesString, Langue.IsAnglais() ? "Teams" : "Équipes", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Typed characters are restricted here. Length and uniqueness are checked later, in
        /// txtNIP_Validating.
        /// </summary>
        private void txtNIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Permet seulement les touches de navigation (Backspace, Suppr) et les chiffres
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true; // Empêche la saisie du caractère si ce n'est pas un chiffre ou une touche de navigation
            }
        }

        /// <summary>
        /// A blank PIN is accepted. A PIN shorter than 4 characters, e.g. "123", is rejected with a
        /// message and a highlight. Longer PINs are accepted if unique. e.Cancel is never set, so
        /// focus is only requested.
        /// </summary>
        private void txtNIP_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string nipInscrit = txtNIP.Text.Trim();

            if (!string.IsNullOrWhiteSpace(txtNIP.Text))
            {
                if (nipInscrit.Length < 4)
                {
                    string msg;

                    if (Langue.IsAnglais())
                        msg = "The PIN should be 4 numbers long";
                    else
                        msg = "Le NIP doit être 4 chiffres de long";

                    txtNIP.Focus();
                    txtNIP.BackColor = Util.GetCouleurTextbox;
                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    // The current user's id is passed, or 0 for a user not yet saved, so that only
                    // a PIN used by another user counts as a duplicate.
                    if (Singleton.GetInstance.GetDatabase.GetUsager.NipExiste(nipInscrit, usagerEnCours == null ? 0 : usagerEnCours.Id))
                    {
                        string msg;

                        if (Langue.IsAnglais())
                            msg = "The PIN entered already exist for another user";
                        else
                            msg = "Le NIP saisi existe déjà pour un autre usager";

                        txtNIP.Focus();
                        txtNIP.BackColor = Util.GetCouleurTextbox;
                        MessageBox.Show(msg, "Attention");
                    }
                }
            }
        }

        private void txtNIP_TextChanged(object sender, EventArgs e)
        {
            // Editing the PIN clears the error highlight and marks the form modified.
            this.txtNIP.BackColor = SystemColors.Window;
            this.isModify = true;
        }

    }
}
