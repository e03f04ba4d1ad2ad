/*
 * Loads one user's record into this editing form and resets the form to defaults. afficherUsager
 * first calls viderUsager, which clears every control and sets usagerEnCours to null. It then
 * copies the Usager fields into the controls and fetches related data through the Singleton
 * database accessors: notification groups, divisions, service supplier, redirection, commission
 * exceptions and order categories. At the end it stores the user in usagerEnCours and calls
 * EnableDisablePermissions. Handlers on cmbTypeEmploye, chlGroupe, rdxNomade and rdxFabrication
 * are detached around programmatic changes, so loading a user does not run them. afficherEquipe
 * fills the team grid, and afficherEquipesString builds a text list of team names.
 */
#region IMPORTS

using Dapper;
using DevExpress.XtraEditors;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Notification;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

#endregion IMPORTS

namespace RENSATIX
{
    public partial class frmUsager : QRibbonForm
    {
        #region METHODES

        /// <summary>
        /// Resets the form, then fills it from the given user, and always returns true. viderUsager
        /// runs first and sets usagerEnCours to null, so the field stays null until the final
        /// assignment near the end. Handlers fired while controls are being filled therefore see no
        /// current user.
        /// </summary>
        private bool afficherUsager(Usager usager)
        {
            dgvEquipe.Rows.Clear();
            viderUsager();

            if (usager != null)
            {
                txtNomUtilisateur.Text = usager.NomUsager;
                chkCreerModele.Checked = usager.Modele;
                chkUsagerComptoir.Checked = usager.UsagerComptoir;
                // The SelectedIndexChanged handler is detached while the value is set.
                // ChangeLibelleFournisseurService is then called directly with the user's type,
                // and the handler is reattached.
                cmbTypeEmploye.SelectedIndexChanged -= cmbTypeEmploye_SelectedIndexChanged;
                cmbTypeEmploye.SelectedValue = Convert.ToInt16(usager.TypeDEmploye);
                ChangeLibelleFournisseurService(usager.TypeDEmploye);
                cmbTypeEmploye.SelectedIndexChanged += cmbTypeEmploye_SelectedIndexChanged;
                cboMenu.SelectedValue = (int)usager.MenuParDefaut;
                chkActif.Checked = usager.Actif;

                //GROUPES DE NOTIFICATION
                for (int i = 0; i < chlGroupe.Items.Count; i++) chlGroupe.SetItemChecked(i, false);
                // All group boxes were unchecked just above, so only the groups returned for this
                // user end up checked.
                List<GroupNotification> lstGroupeNotif = Singleton.GetInstance.GetDatabase.GetNotification.GetLstGroupeNotifParUsager(usager.Id, true);
                // ItemCheck is detached so that checking boxes during the load does not run
                // chlGroupe_ItemCheck.
                chlGroupe.ItemCheck -= chlGroupe_ItemCheck;
                foreach (GroupNotification itemGroup in lstGroupeNotif)
                {
                    // Each group is matched on the first column of the DataTable bound to
                    // chlGroupe. The row's index in that table is then used as the item index.
                    // Example: a group whose enum value equals the first column of row 2 checks
                    // item 2.
                    foreach (DataRow groupNotif in ((DataTable)chlGroupe.DataSource).Rows)
                    {
                        if (Convert.ToInt32(groupNotif.ItemArray[0]) == (int)itemGroup)
                        {
                            int index = ((DataTable)chlGroupe.DataSource).Rows.IndexOf(groupNotif);
                            chlGroupe.SetItemChecked(index, true);
                            // Stops at the first matching row. A group with no matching row checks
                            // nothing.
                            break;
                        }
                    }
                }
                // The handler is reattached only after every box is set. The order tab that
                // follows is shown only when the commande group is among the user's groups.
                chlGroupe.ItemCheck += chlGroupe_ItemCheck;

                //COMMANDES
                if (lstGroupeNotif.Exists(g => g == GroupNotification.commande)) tabCommande.TabVisible = true;
                else
                    tabCommande.TabVisible = false;

                #region GESTION DES DIVISIONS

                // Divisions are loaded only when division billing is on. Otherwise cmbDivisions
                // keeps the empty value set by viderUsager.
                Parametre parametre = new Parametre();
                if (parametre.FacturationParDivision)
                {
                    List<Usager.Division> divisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(usager.Id);
                    string str_div = string.Empty;
                    // Builds a comma-separated id list. Example: divisions 2, 5 and 7 give "2, 5,
                    // 7", and an empty list gives an empty string.
                    divisions.ForEach(d =>
                    {
                        if (string.IsNullOrWhiteSpace(str_div)) str_div = d.IdDivision.ToString();
                        else str_div += ", " + d.IdDivision;
                    });
                    cmbDivisions.SetEditValue(str_div);
                }

                #endregion GESTION DES DIVISIONS

                // Template users (Modele true) skip all personal fields. Their branch combo is
                // forced to index 0 and disabled in the else branch.
                if (!usager.Modele)
                {
                    dgvEquipe.Rows.Clear();

                    radEquipe.Checked = usager.EstEquipe;
                    // A blank seller number clears the field rather than showing whitespace.
                    if (!string.IsNullOrWhiteSpace(usager.NoVendeur))
                    {
                        txtNumero.Text = usager.NoVendeur;
                    }
                    else
                    {
                        txtNumero.ResetText();
                    }
                    txtNom.Text = usager.Nom;
                    txtPrenom.Text = usager.Prenom;
                    // The team tab's name fields receive the same first and last name as the
                    // individual fields.
                    txtPrenomEquipe.Text = usager.Prenom;
                    txtNomEquipe.Text = usager.Nom;
                    txtCourriel.Text = usager.Courriel;
                    txtMotDePasseCourriel.Text = usager.MotDePasseCourriel;
                    txtTauxCommissions.Text = Convert.ToString(usager.TauxCommission);
                    txtNIP.Text = usager.NIP;
                    // True selects radSurProf and false selects radSurVente, so exactly one of the
                    // two is checked after loading.
                    if (usager.CommissionAppliqueA)
                    {
                        radSurProf.Checked = true;
                    }
                    else
                    {
                        radSurVente.Checked = true;
                    }
                    txtCommentaire.Text = usager.Commentaire;
                    // Langue 0 selects French. Any other value selects English.
                    if (usager.Langue == 0)
                    {
                        radFrancais.Checked = true;
                    }
                    else
                    {
                        radAnglais.Checked = true;
                    }
                    // FindIndex matches the branch list on numero and yields -1 when no branch has
                    // the user's IdSuccursale. How -1 is handled is left to
                    // Methodes.SafeSelectedIndex.
                    Methodes.SafeSelectedIndex(cboSuccursale, this.listeSuccursales.FindIndex(s => s.numero == usager.IdSuccursale));
                    this.cboSuccursale.Enabled = true;
                    // Gestion de l'affichage du coupon cale
                    chkCouponCaisse.Checked = usager.CouponCaisse;
                    cmbImpCouponCaisse.SelectedItem = usager.ImprimanteCouponCaisse;
                    cmbImpRecu.SelectedItem = usager.ImprimanteRecuDefault;

                    numInstance.Value = usager.NbreInstance;

                    // Any platform value other than the three listed unchecks all three radio
                    // buttons.
                    if (usager.PlatformeCourrielUsager == Usager.PlatformeCourriel.outlook365) rdnOutlook.Checked = true;
                    else if (usager.PlatformeCourrielUsager == Usager.PlatformeCourriel.thunderbird) rdnThunderbird.Checked = true;
                    else if (usager.PlatformeCourrielUsager == Usager.PlatformeCourriel.eMClient) rdnEMClient.Checked = true;
                    else
                    {
                        rdnOutlook.Checked = false;
                        rdnThunderbird.Checked = false;
                        rdnEMClient.Checked = false;
                    }

                    // When no supplier is found, the supplier number and label keep the blank
                    // values from viderUsager. The label shows NomAffichage unless it is blank, in
                    // which case it falls back to Nom.
                    Fournisseur fServ = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(usager.IdFournisseurService, false);
                    if (fServ != null)
                    {
                        txtFournService.Text = fServ.Numero;
                        lblFournService.Text = !string.IsNullOrWhiteSpace(fServ.NomAffichage) ? fServ.NomAffichage : fServ.Nom;
                    }

                    // Redirection state is mirrored into both the individual and the team
                    // controls. No redirection record selects "none" on both. A status outside the
                    // three handled values leaves the "none" state set by viderUsager.
                    Usager.Redirection redirection = Singleton.GetInstance.GetDatabase.GetNotification.GetRedirection(usager.Id);
                    if (redirection != null)
                    {
                        if (redirection.StatutDesRedirections == Usager.Redirection.Statut.aucune)
                        {
                            rdnRedirectionAucune.Checked = true;
                            rdnRedirectionAucuneEquipe.Checked = true;
                        }
                        else if (redirection.StatutDesRedirections == Usager.Redirection.Statut.pourUnePeriode)
                        {
                            rdnRedirectionPeriode.Checked = true;
                            dtpRedirectionDu.Date = redirection.Du;
                            dtpRedirectionAu.Date = redirection.Au;
                            // The redirect target's name is looked up once and reused for both the
                            // individual and the team text box.
                            string nomRedirection = Usager.GetNomUsagerParId(redirection.IdUsagerDesRedirections);
                            txtUsagerRedirection.Text = nomRedirection;

                            rdnRedirectionPeriodeEquipe.Checked = true;
                            dtpRedirectionDuEquipe.Date = redirection.Du;
                            dtpRedirectionAuEquipe.Date = redirection.Au;
                            txtUsagerRedirectionEquipe.Text = nomRedirection;
                        }
                        else if (redirection.StatutDesRedirections == Usager.Redirection.Statut.toujours)
                        {
                            // The "always" status sets only the target name; the date pickers keep
                            // whatever they already held.
                            string nomRedirection = Usager.GetNomUsagerParId(redirection.IdUsagerDesRedirections);
                            txtUsagerRedirection.Text = nomRedirection;
                            rdnRedirectionToujours.Checked = true;
                            txtUsagerRedirectionEquipe.Text = nomRedirection;
                            rdnRedirectionToujoursEquipe.Checked = true;
                        }
                    }
                    else
                    {
                        rdnRedirectionAucune.Checked = true;
                        rdnRedirectionAucuneEquipe.Checked = true;
                    }

                    // Visibility radios are set only on a head-office site of a group. Elsewhere
                    // rdxTous stays checked from viderUsager.
                    if (Singleton.GetInstance.EstSiegeSocialRegroupement)
                    {
                        if (usager.VisibiliteUsager == Usager.Visibilite.SiegeSocial) rdxSiegeSocial.Checked = true;
                        else if (usager.VisibiliteUsager == Usager.Visibilite.Regroupement) rdxRegroupement.Checked = true;
                        else rdxTous.Checked = true;
                    }

                    // An unmatched licence value keeps the radio state left by viderUsager. That
                    // method switches to rdxComplete only when the sous-traitant, nomade or
                    // fabrication radio was checked, so a previously checked rdxLite stays
                    // checked.
                    if (usager.Licence == Usager.License.lite) rdxLite.Checked = true;
                    else if (usager.Licence == Usager.License.complete) rdxComplete.Checked = true;
                    else if (usager.Licence == Usager.License.nomade)
                    {
                        // The CheckedChanged handler is detached so selecting the nomade licence
                        // while loading does not run rdxNomade_CheckedChanged.
                        rdxNomade.CheckedChanged -= rdxNomade_CheckedChanged;
                        rdxNomade.Checked = true;
                        rdxNomade.CheckedChanged += rdxNomade_CheckedChanged;
                    }
                    else if (usager.Licence == Usager.License.soustraitant)
                    {
                        rdxSousTraitant.Checked = true;
                    }
                    else if (usager.Licence == Usager.License.fabrication)
                    {
                        // Same pattern as nomade: rdxFabrication_CheckedChanged is kept from
                        // running during the load.
                        rdxFabrication.CheckedChanged -= rdxFabrication_CheckedChanged;
                        rdxFabrication.Checked = true;
                        rdxFabrication.CheckedChanged += rdxFabrication_CheckedChanged;
                    }
                }
                else
                {
                    // Template users have no branch of their own, so the combo shows the first
                    // entry and is locked.
                    Methodes.SafeSelectedIndex(cboSuccursale, 0);
                    this.cboSuccursale.Enabled = false;
                }
            }

            //AFFICHAGE DE L'ÉQUIPE
            bool b = false;

            if (usager.EstEquipe && usager.NoVendeur != "" && usager.NoVendeur != "0")
            {
                // A team is shown when EstEquipe is set and the seller number is neither "" nor
                // "0". In that case the members fill dgvEquipe, the team tab is shown, and the
                // permissions and seller tabs are hidden.
                radEquipe.Checked = true;
                b = afficherEquipe(usager.Id);
                qtabEquipe.TabVisible = true;
                qtabPermissions.TabVisible = qtabVendeur.TabVisible = false;
            }
            else
            {
                // Individual users get the permissions and seller tabs back, and the permissions
                // tab is selected.
                qtabEquipe.TabVisible = false;
                qtabPermissions.TabVisible = qtabVendeur.TabVisible = true;
                qtacPermissionsVendeur.SelectedTab = qtabPermissions;
            }

            //AFFICHAGE EXCEPTION CATEGORIES
            dgvExceptionCat.Rows.Clear();
            // The SortedList is keyed by category id, so rows appear in ascending id order.
            SortedList<int, float> lstExceptionCat = Usager.GetLstExceptionCommissionParUsager(usager.Id);
            foreach (int idCat in lstExceptionCat.Keys)
            {
                int indexRow = dgvExceptionCat.Rows.Add(1);
                Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == idCat);
                if (cat == null) continue;
                // The category cell is read-only so an existing exception cannot be moved to
                // another category. Only the rate column stays editable.
                DataGridViewComboBoxCell cellCategorie = (DataGridViewComboBoxCell)dgvExceptionCat.Rows[indexRow].Cells[0];
                cellCategorie.ReadOnly = true;
                // The category label follows the interface language: English description when
                // Langue.IsAnglais(), French otherwise.
                if (Langue.IsAnglais()) cellCategorie.Value = cat.DescriptionAn;
                else cellCategorie.Value = cat.DescriptionFr;
                // Rates are stored as fractions. Example: 0.125 becomes 12.5, formatted with "F"
                // as "12.50%" in the current culture's decimal separator.
                dgvExceptionCat.Rows[indexRow].Cells[1].Value = (lstExceptionCat[idCat] * 100).ToString("F") + "%";
            }

            //AFFICHAGE DES CATÉGORIES DE COMMANDE
            foreach (Usager.CategoriesDeCommande id in Singleton.GetInstance.GetDatabase.GetUsager.GetCategoriesDeCommandeParUsager(usager.Id))
            {
                // Every list item is compared against the first column of its bound row. There is
                // no break, so all items with that id are checked. Boxes were cleared by
                // viderUsager, so only this user's categories end up checked.
                for (int i = 0; i < lstCategories.Items.Count; i++)
                {
                    DataRowView item = (DataRowView)lstCategories.Items[i];
                    if (Convert.ToInt32(item.Row[0]) == id.IdCategorie) lstCategories.SetItemChecked(i, true);
                }
            }

            // Optional punch-in reminder offset. When set, the box is checked, the picker is
            // enabled with timeFormat, and its Value is today plus the span (08:30 shows 08:30
            // today). When null, CustomFormat " " makes the picker display blank while disabled.
            if (usager.RappelPoinconApresDebutTravail.HasValue)
            {
                chkRappelNotification.Checked = true;
                dateTimePickerRappelNotification.Enabled = true;
                dateTimePickerRappelNotification.Format = DateTimePickerFormat.Custom;
                dateTimePickerRappelNotification.CustomFormat = timeFormat;
                dateTimePickerRappelNotification.Value = DateTime.Today.Add((TimeSpan)usager.RappelPoinconApresDebutTravail);
            }
            else
            {
                chkRappelNotification.Checked = false;
                dateTimePickerRappelNotification.Enabled = false;
                dateTimePickerRappelNotification.Format = DateTimePickerFormat.Custom;
                dateTimePickerRappelNotification.CustomFormat = " ";
            }
            //Depunch apres le debut du travail
            if (usager.DepoinconApresDebutTravail.HasValue)
            {
                // Same pattern for the automatic clock-out after the start of work: a value shows
                // the time, null leaves a blank, disabled picker.
                chkDepunchApresDebut.Checked = true;
                dateTimePickerDepunchApresDebutTravail.Enabled = true;
                dateTimePickerDepunchApresDebutTravail.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchApresDebutTravail.CustomFormat = timeFormat;
                dateTimePickerDepunchApresDebutTravail.Value = DateTime.Today.Add((TimeSpan)usager.DepoinconApresDebutTravail);
            }
            else
            {
                chkDepunchApresDebut.Checked = false;
                dateTimePickerDepunchApresDebutTravail.Enabled = false;
                dateTimePickerDepunchApresDebutTravail.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchApresDebutTravail.CustomFormat = " ";
            }
            if (usager.DepoinconHeureJournee.HasValue)
            {
                // Same pattern for the clock-out time of day.
                chkDepunchHeureJournee.Checked = true;
                dateTimePickerDepunchHeureJournee.Enabled = true;
                dateTimePickerDepunchHeureJournee.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchHeureJournee.CustomFormat = timeFormat;
                dateTimePickerDepunchHeureJournee.Value = DateTime.Today.Add((TimeSpan)usager.DepoinconHeureJournee);
            }
            else
            {
                chkDepunchHeureJournee.Checked = false;
                dateTimePickerDepunchHeureJournee.Enabled = false;
                dateTimePickerDepunchHeureJournee.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchHeureJournee.CustomFormat = " ";
            }
            // The user becomes the current user only after every control is filled.
            // EnableDisablePermissions then runs against the loaded state.
            usagerEnCours = usager;
            EnableDisablePermissions();
            return true;
        }

        /// <summary>
        /// Adds one grid row per team member whose user record is found; members with no record are
        /// skipped. Columns: 0 seller number, 1 full name, 2 commission rate, 3 participation
        /// percent, 4 team record id, 5 user id. Always returns true.
        /// </summary>
        private bool afficherEquipe(int idUsager)
        {
            List<Equipe> lstEquipe = Equipe.getListeDesmembres(idUsager); double totParticipation = 0;
            if (lstEquipe.Count > 0)
            {
                foreach (Equipe e in lstEquipe)
                {
                    Usager v = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(e.IdVendeur);
                    if (v != null)
                    {
                        // The row just added is addressed as Rows.Count - 1 for each cell
                        // assignment.
                        dgvEquipe.Rows.Add();
                        dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[0].Value = v.NoVendeur;
                        dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[1].Value = v.NomComplet();
                        dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[2].Value = v.TauxCommission.ToString("F");
                        // Participation is stored as a fraction and shown as a percent with two
                        // decimals. Example: 0.35 shows "35.00".
                        dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[3].Value = (e.Participation * 100).ToString("F");
                        dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[4].Value = e.Id;
                        dgvEquipe.Rows[dgvEquipe.Rows.Count - 1].Cells[5].Value = v.Id;
                        // Only displayed members are summed. Example: shares 0.6 and 0.4 give
                        // "100.00" in txtParticipation.
                        totParticipation += e.Participation * 100;
                    }
                }
                txtParticipation.Text = totParticipation.ToString("N2");
                // With no members, txtParticipation and the selection are left as viderUsager set
                // them.
                dgvEquipe.ClearSelection();
            }
            return true;
        }

        private bool afficherEquipes(int idUsager)
        {
            return true;
        }

        /// <summary>
        /// Lists the teams the given seller belongs to, one name per line with a trailing "\n".
        /// Each team's Id is looked up as a user, and teams with no such user are skipped. Returns
        /// an empty string when there are none. The cursor shows AppStarting during the lookups and
        /// is set back to Default before returning.
        /// </summary>
        private string afficherEquipesString(int idUsager)
        {
            Cursor = Cursors.AppStarting;
            string listeequipe = string.Empty;
            List<Equipe> lstEquipe = Equipe.getListeEquipesParVendeur(idUsager);
            if (lstEquipe.Count > 0)
            {
                foreach (Equipe e in lstEquipe)
                {
                    Usager u = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(e.Id);
                    if (u != null)
                    {
                        listeequipe += u.NomUsager + "\n";
                    }
                }
            }
            Cursor = Cursors.Default;
            return listeequipe;
        }

        /// <summary>
        /// Puts the form back to a blank new-user state and sets usagerEnCours to null and isModify
        /// to false. The optional name is written into txtNomUtilisateur at the very end. Example:
        /// viderUsager("abc") leaves "abc" in that field while everything else is cleared.
        /// </summary>
        private void viderUsager(string nomusager = "")
        {
            usagerEnCours = null;
            dgvEquipe.Rows.Clear();
            dgvExceptionCat.Rows.Clear();
            txtNomUtilisateur.Text = "";
            txtNom.Text = "";
            txtPrenom.Text = "";
            txtPrenomEquipe.ResetText();
            txtNomEquipe.ResetText();
            txtCourriel.Text = "";
            txtCommentaire.Text = "";
            txtMotDePasse.Text = "";
            txtNumero.Text = "";
            txtTauxCommissions.Text = "";
            txtParticipation.ResetText();
            // Redirection defaults to "none" on both the individual and the team controls.
            rdnRedirectionAucune.Checked = true;
            txtUsagerRedirection.ResetText();
            rdnRedirectionAucuneEquipe.Checked = true;
            txtUsagerRedirectionEquipe.ResetText();
            txtFournService.ResetText();
            lblFournService.ResetText();
            // A new user starts with an instance count of 1.
            numInstance.Value = 1;
            txtMotDePasseCourriel.ResetText();
            txtUsagerResponsable.ResetText();
            labNomUsagerActivite.ResetText();
            txtNIP.ResetText();
            rdxTous.Checked = true;

            // Restores the normal window background, clearing any colour previously applied to the
            // e-mail and password fields.
            txtCourriel.BackColor = System.Drawing.SystemColors.Window;
            txtMotDePasse.BackColor = System.Drawing.SystemColors.Window;

            // Sélectionner le type d'usager
            if ((rdxSousTraitant.Checked) || (rdxNomade.Checked) || (rdxFabrication.Checked))
            {
                // Only the sous-traitant, nomade and fabrication licences are switched back to
                // rdxComplete. A checked rdxLite stays as it is.
                rdxComplete.Checked = true;
            }

            // Index -1 leaves no template selected. The menu, branch and employee-type combos go
            // back to their first entry.
            cboGeneralModele.SelectedIndex = -1;
            cboMenu.SelectedIndex = 0;
            cboSuccursale.SelectedIndex = 0;
            cmbTypeEmploye.SelectedIndex = 0;
            cboSuccursale.Enabled = true;
            txtMotDePasse.Enabled = false;

            chkActif.Checked = true;
            chkCreerModele.Checked = false;
            chkUsagerComptoir.Checked = false;
            radEquipe.Checked = false;
            chkCouponCaisse.Checked = false;
            cmbDivisions.SetEditValue(string.Empty);

            // Reinitialisation des listes d'imprimantes
            if (cmbImpCouponCaisse.Items.Count > 0) cmbImpCouponCaisse.SelectedIndex = 0;
            // The printer lists are reset only when they have entries, because setting
            // SelectedIndex 0 on an empty ComboBox throws ArgumentOutOfRangeException.
            if (cmbImpRecu.Items.Count > 0) cmbImpRecu.SelectedIndex = 0;

            // Groupes
            for (int i = 0; i < chlGroupe.Items.Count; i++) chlGroupe.SetItemChecked(i, false);
            // Notification groups and order categories are all unchecked, so afficherUsager can
            // check only the ones that apply.
            for (int i = 0; i < lstCategories.Items.Count; i++) lstCategories.SetItemChecked(i, false);

            // Every permission checkbox and radio from here down starts unchecked, so a loaded
            // user shows only the rights applied later.
            chkInstallationChangementStatut.Checked = false;
            chkGeneralClient.Checked = false;
            chkGeneralInstallation.Checked = false;
            chkGeneralParametres.Checked = false;
            chkGeneralInventaire.Checked = false;
            chkGeneralChangementSuccursale.Checked = false;
            chkTransactions.Checked = false;
            chkFactureDirecte.Checked = false;
            chkClientBonDeCommande.Checked = false;
            chkClientBonDeLivraison.Checked = false;
            chkClientProfitabilite.Checked = false;
            chkClientPaiement.Checked = false;
            chkClientEchantillons.Checked = false;
            chkClientAppelDeService.Checked = false;
            chkClientListeDesTransactions.Checked = false;
            chkClientAnnnulerFacture.Checked = false;
            chkFacturationBloquerBV.Checked = false;
            chkClientAnnulerPaiement.Checked = false;
            chkClientModifierFactureApresBonCommande.Checked = false;
            rdnClientVendreSousMarge.Checked = false;
            radInstallationModificationsPermises.Checked = false;
            radInstallationTousUsagers.Checked = false;
            chkRemboursement.Checked = false;
            chkParametresSysteme.Checked = false;
            chkParametresUsagers.Checked = false;
            chkParametresCategoriesProduits.Checked = false;
            chkParametreRabaisClients.Checked = false;
            chkParametresTablesDeDonnees.Checked = false;
            chkInventaireRoulement.Checked = false;
            chkInventaireReception.Checked = false;
            chkInventaireProduitsCommande.Checked = false;
            chkInventaireTransfert.Checked = false;
            chkInventaireImportation.Checked = false;
            chkInventaireListeAnnuelle.Checked = false;
            chkInventaireAjustementAnnuel.Checked = false;
            chkInventaireBonDeCommande.Checked = false;
            chkInventaireVoirCoutProduits.Checked = false;
            chkInventaireBonRequisition.Checked = false;
            chkInventaireBonRetourClient.Checked = false;
            chkFournS.Checked = false;
            chkFournisseur.Checked = false;
            chkInventaireDeduireQteRequisition.Checked = false;
            chkParametreCoutDeTransport.Checked = false;
            chkClientFactureBonDeVente.Checked = false;
            chkGeneralCompta.Checked = false;
            chkFicheClient.Checked = false;
            chkGestionEtiquette.Checked = false;

            chkLocalisation.Checked = false;
            chkConsultation.Checked = false;
            chkAjustement.Checked = false;
            chkCreationCodes.Checked = false;
            chkEntreeDonnees.Checked = false;
            chkInventaire.Checked = false;
            chkUpdateSolvaria.Checked = false;
            chkAchats.Checked = false;
            chkHistorique.Checked = false;
            chkStatistique.Checked = false;
            chkGestion.Checked = false;
            chkAjouter.Checked = false;
            chkEnlever.Checked = false;
            chkChangerVendeurFact.Checked = false;
            chkModifierCoutTransportBV.Checked = false;

            chkSoldeClient.Checked = false;
            chkEnleverNotes.Checked = false;
            chkListePrix.Checked = false;
            chkCreationModifListePrix.Checked = false;
            chkClientProvTrans.Checked = false;
            chkImportationProduit.Checked = false;
            chkGeneralEntrepot.Checked = false;
            chkModifAssignations.Checked = false;

            chkGestionProjet.Checked = false;
            chkMAJ.Checked = false;
            chkDetruireLigneDetail.Checked = false;
            chkModCout.Checked = false;
            chkModQteFactureDirecte.Checked = false;
            chkPaiementComptoir.Checked = false;
            chkImporterDeAcombaX.Checked = false;
            chkIgnorerReserve.Checked = false;
            chkPriseInv.Checked = false;
            chkAuthoriserMargeCredit.Checked = false;
            chkAuthoriserCrediterInsPaye.Checked = false;

            chkFeuilleRoute.Checked = false;

            chkPermissionSpecialeProfitabilite.Checked = false;
            chkRetourMarchandise.Checked = false;
            chkCrediterFactDirecte.Checked = false;
            chkAdmin.Checked = false;

            chkInscriptionsClient.Checked = false;
            ChkEcartsCaisse.Checked = false;
            chkPaiementsClient.Checked = false;
            chkComptabiliteGeneral.Checked = false;
            chkRapportsFinanciers.Checked = false;
            chkRapportsFournisseur.Checked = false;
            chkTransfertGLFournisseur.Checked = false;
            chkDepotsDirectCheques.Checked = false;
            chkGestionInstallations.Checked = false;
            chkAutoriserPaiementsFournisseur.Checked = false;
            chkPaiementsFournisseur.Checked = false;
            chkInscriptionsFournisseur.Checked = false;
            chkFicheFournisseur.Checked = false;
            chkBalanceDeCaisse.Checked = false;
            chkTransfertGLClient.Checked = false;
            chkRapportsClient.Checked = false;
            chkTableauBord.Checked = false;
            chkPeutModifierSuivisClient.Checked = false;
            chkConfirmerBudget.Checked = false;

            chkParametresEmployes.Checked = false;
            chkProjetObservationSiAssigne.Checked = false;
            chkObservationCreerModifier.Checked = false;
            chkProjetCreerModifier.Checked = false;
            chkProjetObservation.Checked = false;
            chkProjetSousTraitant.Checked = false;
            chkProjetAvancementTravaux.Checked = false;
            chkProjetNotePJ.Checked = false;
            chkProjetTransactions.Checked = false;
            chkDocumentContractuels.Checked = false;
            chkProjetAccessSiParticipants.Checked = false;
            chkInfoProjet.Checked = false;
            // Punch
            chkFeuilleDeTemps.Checked = false;
            chkPoincon.Checked = false;
            chkPoinconHoraire.Checked = false;
            chkPeutVoirSesShifts.Checked = false;
            chkPeutGererShifts.Checked = false;
            chkPeutApprouverShifts.Checked = false;
            chkPeutOctroyerShiftsTransactions.Checked = false;
            chkPunchObligatoireRefProjet.Checked = false;

            chkProjetAnalyse.Checked = false;

            chkProjetTache.Checked = false;
            chkProjetSeulementSesTaches.Checked = false;
            chkRetenueContractuelle.Checked = false;

            chkCreationProcedeFabrication.Checked = false;
            chkPosteFabrication.Checked = false;
            chkTableauFabrication.Checked = false;

            chkFacturationMultiTransaction.Checked = false;

            chkCRM.Checked = false;
            // The CRM tab is disabled and the rename command is turned off for the blank form.
            tabCrm.Enabled = false;
            isModify = false;
            qitmChangerNomUtilisateur.Enabled = false;

            txtNomUtilisateur.Text = nomusager;
            // The three time pickers are reset to today with a blank " " format. This matches the
            // display afficherUsager uses when a time value is null.
            dateTimePickerRappelNotification.Value = DateTime.Today;
            dateTimePickerDepunchApresDebutTravail.Value = DateTime.Today;
            dateTimePickerDepunchHeureJournee.Value = DateTime.Today;

            dateTimePickerRappelNotification.CustomFormat = " ";
            dateTimePickerDepunchApresDebutTravail.CustomFormat = " ";
            dateTimePickerDepunchHeureJournee.CustomFormat = " ";

            // Permission controls are re-evaluated with usagerEnCours null and every box cleared.
            EnableDisablePermissions();
        }

        #endregion METHODES
    }
}
