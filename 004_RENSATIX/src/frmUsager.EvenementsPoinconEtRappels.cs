/*
 * Event handlers for the user-editing form, covering punch locations, the subcontractor lookup,
 * the reminder and automatic punch-out time pickers, and the limit on manufacturing licenses. The
 * handlers share form state: the loaded user in usagerEnCours, the unsaved-changes flag isModify,
 * and three HasValue flags that track whether each time picker shows a time or a blank. Each time
 * checkbox sets its picker's format and flag, and the picker's ValueChanged handler sets them
 * again when the flag is false. Choosing a license can pop up a warning and move the selection
 * back to another license radio button.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmUsager : QRibbonForm
    {
        /// <summary>
        /// Shows a help box explaining that an empty selection in the location table lets the user
        /// punch in anywhere. The title and text follow the current interface language.
        /// </summary>
        private void btnInfoPoinconEmplacement_Click(object sender, EventArgs e)
        {
            string message;
            string title;

            if (Langue.IsAnglais())
            {
                title = "Punch location";
                message = "To restrict the locations where the user can punch in, please check the locations in the table below. Otherwise, the user may punch in anywhere.";
            }
            else
            {
                title = "Emplacement poinçon";
                message = "Pour limiter les emplacements où l'usager peut poinçonner, veuillez cocher les emplacements dans le tableau ci-dessous. Autrement l'usager pourra se poinçonner n'importe où.";
            }

            MessageBox.Show(message, title);
        }

        private void btnRafraichir_Click(object sender, EventArgs e)
        {
            // Does nothing when no user is loaded, because the location table is filled for a user
            // id.
            if (usagerEnCours == null)
                return;

            RemplirTblEmplacementPunch(usagerEnCours.Id);
        }

        private void btnAjouterEmplacement_Click(object sender, EventArgs e)
        {
            Methodes.OuvrirApplicationWeb("Menu", "ConfigurationEmplacementPunchBureau", (Langue.IsAnglais() ? "Location configuration" : "Configuration emplacement"), MdiParent, true, false, "", true);
            // Reloads the location table after the web configuration page is opened, so the list
            // can show locations added there; the reload is skipped when no user is loaded.
            btnRafraichir_Click(null, null);
        }

        private void chkProjetTache_CheckedChanged(object sender, EventArgs e)
        {
            // The "only their own tasks" option can be changed only while project/task access is
            // checked.
            chkProjetSeulementSesTaches.Enabled = chkProjetTache.Checked;
            // For a subcontractor the option is forced on and locked. For example, checking
            // project/task with the subcontractor license selected leaves the box checked and
            // disabled.
            if (chkProjetTache.Checked && rdxSousTraitant.Checked)
            {
                chkProjetSeulementSesTaches.Enabled = false;
                chkProjetSeulementSesTaches.Checked = true;
            }
        }

        private void rdxSousTraitant_CheckedChanged(object sender, EventArgs e)
        {
            DisablePermissionSelonLicenceCoche();
        }

        private void qitmSousTraitant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Before another user is loaded, pending edits are either saved through the save menu
            // handler or dropped by clearing isModify.
            if (isModify)
            {
                string reponse;
                if (Langue.IsAnglais())
                    reponse = "Some changes were made to the current user. Do you want to save?";
                else
                    reponse = "Certaines modifications ont été apportées à l'usager en cours. Voulez-vous enregistrer?";

                if (MessageBox.Show(reponse, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
                else
                    isModify = false;
            }

            frmRechercheSousTraitant frm = new frmRechercheSousTraitant();
            frm.ShowDialog();


            // Closing the search without a selection leaves the form as it is.
            if (frm.SousTraitantSelectionne != null)
            {
                // Existing users are matched on the subcontractor's email with spaces trimmed.
                Usager usager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParCourriel(frm.SousTraitantSelectionne.Courriel.Trim(), null, null);
                if (usager != null)
                {
                    afficher(usager);

                    // A matching user who already holds a subcontractor license is only displayed.
                    // Otherwise the user is offered a switch that selects the subcontractor
                    // license, sets the language from EstAnglais and saves at once.
                    if (usager.Licence != RENSATIX.Entites.Usager.License.soustraitant)
                    {
                        string reponse;
                        if (Langue.IsAnglais())
                            reponse = "This user is not assigned to a subcontractor license. Do you want to assign this user to a subcontractor license?";
                        else
                            reponse = "Cet utilisateur n'est pas attribué à une licence sous-traitant. Désirez-vous attribuer cet utilisateur à une licence sous-traitant?";

                        if (MessageBox.Show(reponse, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            rdxSousTraitant.Checked = true;
                            if (Convert.ToBoolean(frm.SousTraitantSelectionne.EstAnglais))
                                radAnglais.Checked = true;
                            else
                                radFrancais.Checked = true;
                            enregistrer();
                        }
                    }
                }
                else
                {
                    // No matching user exists, so the form is cleared and filled in from the
                    // subcontractor as a new subcontractor user. Nothing is saved here.
                    viderUsager("");

                    txtPrenom.Text = frm.SousTraitantSelectionne.Prenom;
                    txtNom.Text = frm.SousTraitantSelectionne.Nom;
                    txtCourriel.Text = frm.SousTraitantSelectionne.Courriel;
                    rdxSousTraitant.Checked = true;
                    if (Convert.ToBoolean(frm.SousTraitantSelectionne.EstAnglais))
                        radAnglais.Checked = true;
                    else
                        radFrancais.Checked = true;

                    // Runs the email validation directly on the filled-in address, then moves
                    // focus to the username field for the next entry.
                    txtCourriel_Validating(null, null);
                    txtNomUtilisateur.Focus();
                }
            }
        }

        private void dateTimePickerRappelNotification_ValueChanged(object sender, EventArgs e)
        {
            // The first value change while the picker is blank restores the time format and marks
            // that a time is set; later changes leave the format alone.
            if (!rappelPoinconHasValue)
            {
                dateTimePickerRappelNotification.CustomFormat = timeFormat;
                rappelPoinconHasValue = true;
            }
        }

        private void dateTimePickerDepunchApresDebutTravail_ValueChanged(object sender, EventArgs e)
        {
            if (!depunchApresDebutTravailHasValue)
            {
                dateTimePickerDepunchApresDebutTravail.CustomFormat = timeFormat;
                depunchApresDebutTravailHasValue = true;
            }
        }

        private void dateTimePickerDepunchHeureJournee_ValueChanged(object sender, EventArgs e)
        {
            if (!depunchHeureJourneeHasValue)
            {
                dateTimePickerDepunchHeureJournee.CustomFormat = timeFormat;
                depunchHeureJourneeHasValue = true;
            }
        }

        private void chkRappelNotification_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked pickers are disabled and shown blank by using a single-space custom
            // format. The HasValue flag records whether the time should count.
            dateTimePickerRappelNotification.Enabled = chkRappelNotification.Checked;
            if (chkRappelNotification.Checked)
            {
                dateTimePickerRappelNotification.Format = DateTimePickerFormat.Custom;
                dateTimePickerRappelNotification.CustomFormat = timeFormat;
                rappelPoinconHasValue = true;
            }
            else
            {
                dateTimePickerRappelNotification.Format = DateTimePickerFormat.Custom;
                dateTimePickerRappelNotification.CustomFormat = " ";
                rappelPoinconHasValue = false;
            }
        }

        private void chkDepunchApresDebut_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the reminder picker: the checkbox turns the time after work start on
            // or off.
            dateTimePickerDepunchApresDebutTravail.Enabled = chkDepunchApresDebut.Checked;
            if (chkDepunchApresDebut.Checked)
            {
                dateTimePickerDepunchApresDebutTravail.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchApresDebutTravail.CustomFormat = timeFormat;
                depunchApresDebutTravailHasValue = true;
            }
            else
            {
                dateTimePickerDepunchApresDebutTravail.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchApresDebutTravail.CustomFormat = " ";
                depunchApresDebutTravailHasValue = false;
            }
        }

        private void chkDepunchHeureJournee_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the time-of-day punch-out picker.
            dateTimePickerDepunchHeureJournee.Enabled = chkDepunchHeureJournee.Checked;
            if (chkDepunchHeureJournee.Checked)
            {
                dateTimePickerDepunchHeureJournee.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchHeureJournee.CustomFormat = timeFormat;
                depunchHeureJourneeHasValue = true;
            }
            else
            {
                dateTimePickerDepunchHeureJournee.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchHeureJournee.CustomFormat = " ";
                depunchHeureJourneeHasValue = false;
            }
        }

        private void rdxFabrication_CheckedChanged(object sender, EventArgs e)
        {
            MethodePourdealerAvecLaBullshitDeWindows();

            // The quota check runs only when a client id is set and the manufacturing button has
            // just become checked, not when it is being unchecked.
            if (Util.IdClientRensatix > 0 && rdxFabrication.Checked)
            {
                // A user who already has a manufacturing license holds no new seat, so nothing is
                // checked. This early return also skips the permission update at the end of the
                // method.
                if (usagerEnCours != null && usagerEnCours.Licence == Usager.License.fabrication)
                    return;

                int nbrLicenceFabrication = UserSql.GetNbrLicenceActivesParTypeLicences(Util.IdClientRensatix, Usager.License.fabrication);
                ModuleRensatix moduleRensatix = UserSql.GetModuleClient(Util.IdClientRensatix);

                // Without module data for the client, no limit is applied.
                if (moduleRensatix != null)
                {
                    // The count of active licenses is compared with the client's seat count. For
                    // example, with 3 seats and 3 active licenses (3 >= 3), the choice is refused.
                    if (nbrLicenceFabrication >= moduleRensatix.NbrPosteFabrication)
                    {
                        string enregistrement = $"Vous avez atteint le nombre de licences de fabrication ({moduleRensatix.NbrPosteFabrication}) que vous pouvez attribuer à vos usagers";
                        if (Langue.IsAnglais())
                        {
                            enregistrement = $"You have reached the maximum number of manufacturing licenses({moduleRensatix.NbrPosteFabrication}) that you can assign to your users";
                        }

                        MessageBox.Show(enregistrement, "Attention");

                        // After a refusal, the selection goes back to the loaded user's current
                        // license, or to the complete license for a new user. A license value
                        // outside these four cases leaves the radio buttons unchanged.
                        if (usagerEnCours != null)
                        {
                            if (usagerEnCours.Licence == Usager.License.complete)
                                rdxComplete.Checked = true;
                            else if (usagerEnCours.Licence == Usager.License.lite)
                                rdxLite.Checked = true;
                            else if (usagerEnCours.Licence == Usager.License.soustraitant)
                                rdxSousTraitant.Checked = true;
                            else if (usagerEnCours.Licence == Usager.License.nomade)
                                rdxNomade.Checked = true;

                        }
                        else
                        {
                            rdxComplete.Checked = true;
                        }
                    }
                }
            }

            // Updates the permission controls for the manufacturing license state. This runs
            // whether or not the choice was refused.
            DisablePermissionPourLicenceFabrication();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container of components only during explicit disposal, then lets the
            // base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
