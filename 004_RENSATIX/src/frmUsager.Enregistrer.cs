/*
 * Holds the frmUsager logic for saving a user and for keeping the permission checkboxes
 * consistent. Each general-access checkbox enables its tab and unchecks everything inside it when
 * access is removed. Licence rules and the Lite POS edition then lock further rights, and choosing
 * a nomade licence is refused once the client's quota is used up. The file also creates the user's
 * cloud account, fills the punch-location grid in virtual mode from a list the grid reads on
 * demand, and shows the help messages.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Windows.Forms;
using RENSATIX.Entites;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmUsager : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Bouton Enregistrer : valide et enregistre l'usager (enregistrer), puis réaffiche la fiche
        /// telle que ses chargeurs la relisent.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The fiche is reloaded by id only when enregistrer succeeds for an existing user.
            // isModify is cleared even if the reload finds no user.
            if (enregistrer() && usagerEnCours != null)
            {
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(usagerEnCours.Id);
                if (usager != null) afficher(usager);
                isModify = false;
            }
        }

        /// <summary>
        /// Active chaque onglet de permissions selon sa case d'accès générale, puis applique les
        /// règles de la licence cochée et de l'édition Lite POS.
        /// </summary>
        private void EnableDisablePermissions()
        {
            // Only sets Enabled and unchecks nothing, unlike ActiverOnglet. The continuation page
            // qTabPage1 follows the same checkbox as the Ventes tab.
            qtabClient.Enabled = qTabPage1.Enabled = chkGeneralClient.Checked;
            qtabInventaire.Enabled = chkGeneralInventaire.Checked;
            qtabInstallation.Enabled = chkGeneralInstallation.Checked;
            qtabParametres.Enabled = chkGeneralParametres.Checked;
            qTabComptabilité.Enabled = chkGeneralCompta.Checked;
            qtabGestionProjets.Enabled = chkGestionProjet.Checked;
            tabCrm.Enabled = chkCRM.Checked;
            groupBoxPoincon.Enabled = groupBox3.Enabled = chkPoincon.Checked;
            groupBoxFeuilleDeTemps.Enabled = chkFeuilleDeTemps.Checked;
            chkProjetCreerModifier.Enabled = chkInfoProjet.Checked;
            chkObservationCreerModifier.Enabled = chkProjetObservationSiAssigne.Enabled = chkProjetObservation.Checked;
            // Runs after the enables above, so the licence and Lite POS rules can uncheck or
            // disable boxes that the general checkboxes just enabled.
            DisablePermissionSelonLicenceCoche();
            GestionPermissionPourClientLitePos();
        }

        // Décoche les cases d'un onglet (et de ses groupes) quand son accès général est retiré,
        // pour qu'aucun droit caché ne soit enregistré, puis active ou désactive l'onglet.
        private void ActiverOnglet(CheckBox chk, Control onglet)
        {
            // Boxes are unchecked before the tab is disabled, so a disabled tab never keeps a
            // checked right that would still be saved.
            if (!chk.Checked) DecocherCases(onglet);
            onglet.Enabled = chk.Checked;
            EventChangedPermission(chk, EventArgs.Empty);
        }

        /// <summary>
        /// Recurses into every child that is not a checkbox, such as group boxes and panels, to
        /// reach nested boxes; a checkbox's own children are not visited.
        /// </summary>
        private static void DecocherCases(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is CheckBox chk) chk.Checked = false;
                else DecocherCases(c);
            }
        }

        // « Ventes (suite) » (qTabPage1) continue l'onglet Ventes.
        private void chkGeneralClient_CheckedChanged(object sender, EventArgs e)
        {
            // The continuation page is cleared and toggled here because ActiverOnglet below only
            // handles qtabClient.
            if (!chkGeneralClient.Checked) DecocherCases(qTabPage1);
            qTabPage1.Enabled = chkGeneralClient.Checked;
            ActiverOnglet(chkGeneralClient, qtabClient);
        }
        private void chkGeneralInventaire_CheckedChanged(object sender, EventArgs e) => ActiverOnglet(chkGeneralInventaire, qtabInventaire);
        private void chkGeneralInstallation_CheckedChanged(object sender, EventArgs e) => ActiverOnglet(chkGeneralInstallation, qtabInstallation);
        private void chkGeneralParametres_CheckedChanged(object sender, EventArgs e) => ActiverOnglet(chkGeneralParametres, qtabParametres);
        private void chkGestionProjet_CheckedChanged(object sender, EventArgs e) => ActiverOnglet(chkGestionProjet, qtabGestionProjets);
        private void chkFeuilleDeTemps_CheckedChanged(object sender, EventArgs e) => ActiverOnglet(chkFeuilleDeTemps, groupBoxFeuilleDeTemps);

        private void chkPoincon_CheckedChanged(object sender, EventArgs e)
        {
            ActiverOnglet(chkPoincon, groupBoxPoincon);
            // groupBox3 follows the same checkbox but is only disabled, never unchecked.
            groupBox3.Enabled = chkPoincon.Checked;
        }

        // Les autorisations de la colonne de droite ne s'appliquent qu'avec l'accès à l'onglet.
        private void chkInfoProjet_CheckedChanged(object sender, EventArgs e)
        {
            chkProjetCreerModifier.Enabled = chkInfoProjet.Checked;
        }

        private void chkProjetObservation_CheckedChanged(object sender, EventArgs e)
        {
            chkObservationCreerModifier.Enabled = chkProjetObservationSiAssigne.Enabled = chkProjetObservation.Checked;
        }

        /// <summary>
        /// L'édition Lite POS n'a ni soumission ni bon de vente, ni échantillons, appels de service,
        /// installations, projets ou CRM : ces accès sont retirés et verrouillés.
        /// </summary>
        private void GestionPermissionPourClientLitePos()
        {
            // Outside the Lite POS edition every checkbox is left as it is.
            if (!Singleton.GetInstance.GetClientLitePOS) return;
            foreach (CheckBox chk in new[] { chkTransactions, chkClientEchantillons, chkClientAppelDeService, chkGeneralInstallation, chkGestionProjet, chkCRM })
            {
                // Each box is unchecked before it is locked, so a right the edition lacks is
                // neither kept nor editable.
                chk.Checked = false;
                chk.Enabled = false;
            }
        }

        /// <summary>
        /// Règles de la licence cochée : un sous-traitant ne voit que ses tâches de projet, et le
        /// poste de fabrication demande la licence fabrication.
        /// </summary>
        private void DisablePermissionSelonLicenceCoche()
        {
            // The project-task handler is called directly with null sender and arguments, so it
            // must not depend on them.
            chkProjetTache_CheckedChanged(null, null);
            // With the subcontractor licence checked, the "only their own tasks" box keeps its
            // current enabled state; otherwise it follows the task permission.
            if (!rdxSousTraitant.Checked) chkProjetSeulementSesTaches.Enabled = chkProjetTache.Checked;
            DisablePermissionPourLicenceFabrication();
        }

        private void DisablePermissionPourLicenceFabrication()
        {
            // Unchecked before being disabled, so the manufacturing station right never survives a
            // licence other than manufacturing.
            if (!rdxFabrication.Checked) chkPosteFabrication.Checked = false;
            chkPosteFabrication.Enabled = rdxFabrication.Checked;
        }

        /// <summary>
        /// Licence nomade : refusée quand toutes les licences nomades du client sont déjà actives
        /// (même règle que la licence fabrication).
        /// </summary>
        private void rdxNomade_CheckedChanged(object sender, EventArgs e)
        {
            MethodePourdealerAvecLaBullshitDeWindows();
            // A user who already holds a nomade licence is not counted again. Example: with 3
            // nomade licences allowed and 3 active, 3 >= 3, so a new user is refused.
            if (Util.IdClientRensatix > 0 && rdxNomade.Checked && !(usagerEnCours != null && usagerEnCours.Licence == Usager.License.nomade))
            {
                UserSql.Client client = UserSql.GetInformationClient(Util.IdClientRensatix);
                if (client != null && UserSql.GetNbrLicenceNomadeActives(Util.IdClientRensatix) >= client.NbreLicenceNomade)
                {
                    string msg = $"Vous avez atteint le nombre de licences nomades ({client.NbreLicenceNomade}) que vous pouvez attribuer à vos usagers";
                    if (Langue.IsAnglais()) msg = $"You have reached the maximum number of nomad licenses ({client.NbreLicenceNomade}) that you can assign to your users";
                    MessageBox.Show(msg, "Attention");
                    // The licence already on file is checked again; a new user, or one with a
                    // complete licence, falls back to complete.
                    if (usagerEnCours == null || usagerEnCours.Licence == Usager.License.complete) rdxComplete.Checked = true;
                    else if (usagerEnCours.Licence == Usager.License.lite) rdxLite.Checked = true;
                    else if (usagerEnCours.Licence == Usager.License.soustraitant) rdxSousTraitant.Checked = true;
                    else if (usagerEnCours.Licence == Usager.License.fabrication) rdxFabrication.Checked = true;
                }
            }
            // Runs whether or not the nomade choice was refused, so the permissions follow
            // whichever licence ends up checked.
            DisablePermissionSelonLicenceCoche();
        }

        /// <summary>
        /// Crée le compte infonuagique de l'usager (courriel et mot de passe saisis) sous un nom
        /// d'usager aléatoire libre, lui donne accès à la compagnie et la licence cochée.
        /// </summary>
        private bool AjouterUsagerRensatixAuCloud()
        {
            string courriel = txtCourriel.Text.Trim();
            string nomUsagerRensatix;
            HttpResponseMessage response;
            // Draws random names until the existence check answers 0. The body is parsed as Int16,
            // then as bool, so "1" means taken and another name is tried. A null or failed
            // response ends the creation with false.
            do
            {
                nomUsagerRensatix = RandomStringForUsername();
                response = UserSql.UsagerExiste(nomUsagerRensatix);
                if (response == null || !response.IsSuccessStatusCode) return false;
            }
            while (Convert.ToBoolean(Convert.ToInt16(response.Content.ReadAsStringAsync().Result)));

            // The email and password are sent trimmed; on failure, nothing is granted and no
            // licence is added.
            if (!UserSql.AjouterUsagerRensatix(courriel, nomUsagerRensatix, txtMotDePasse.Text.Trim(), Util.DatabaseLoggedOn, Util.IdClientRensatix))
                return false;
            UserSql.GrantPrivilegeSurCompagnie(nomUsagerRensatix, Util.DatabaseLoggedOn);

            // The account is read back by email because the licence call below needs its
            // IdUsagerRensatix.
            response = UserSql.GetResponseNomUsagerParCourriel(courriel);
            if (response == null || !response.IsSuccessStatusCode) return false;
            UserSql.RootUsager rootUsager = response.Content.ReadAsAsync<UserSql.RootUsager>().Result;
            if (rootUsager == null) return false;

            // The radios share one group, so at most one is checked; with none of the four
            // checked, the licence stays complete.
            Usager.License licence = Usager.License.complete;
            if (rdxLite.Checked) licence = Usager.License.lite;
            else if (rdxNomade.Checked) licence = Usager.License.nomade;
            else if (rdxSousTraitant.Checked) licence = Usager.License.soustraitant;
            else if (rdxFabrication.Checked) licence = Usager.License.fabrication;
            return UserSql.AjouterUsagerLicence(rootUsager.IdUsagerRensatix, Util.DatabaseLoggedOn, (int)licence);
        }

        /// <summary>
        /// Emplacements où l'usager peut poinçonner : tous les emplacements, cochés s'il y est
        /// associé (enregistrés par enregistrerUsager).
        /// </summary>
        private void RemplirTblEmplacementPunch(int idUsager)
        {
            // The grid is in virtual mode: only the row count is set here, and the values are read
            // from lstEmplacement by CellValueNeeded. Adding rows is skipped when the list is
            // empty.
            lstEmplacement = Singleton.GetInstance.GetDatabase.GetShift.GetLstEmplacementPunchPourUsager(idUsager);
            dgvEmplacement.Rows.Clear();
            if (lstEmplacement.Count > 0) dgvEmplacement.Rows.Add(lstEmplacement.Count);
        }

        private void dgvEmplacement_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows outside the list are ignored, so a grid whose row count no longer matches the
            // list shows blanks.
            if (lstEmplacement == null || e.RowIndex < 0 || e.RowIndex >= lstEmplacement.Count) return;
            if (e.ColumnIndex == ColEmplacement.Index) e.Value = lstEmplacement[e.RowIndex].Nom;
            else if (e.ColumnIndex == ColSelectionEmplacement.Index) e.Value = lstEmplacement[e.RowIndex].Selectionner;
        }

        private void dgvEmplacement_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (lstEmplacement == null || e.RowIndex < 0 || e.RowIndex >= lstEmplacement.Count || e.ColumnIndex != ColSelectionEmplacement.Index) return;
            // The checkbox state lives in the list item, not the cell; InvalidateRow makes the
            // grid ask CellValueNeeded again, so the toggled value is shown.
            lstEmplacement[e.RowIndex].Selectionner = !lstEmplacement[e.RowIndex].Selectionner;
            dgvEmplacement.InvalidateRow(e.RowIndex);
            isModify = true;
        }

        private void txtCourriel_Validating(object sender, CancelEventArgs e)
        {
            // The background is reset on every validation; blank text skips ValiderCourriel and
            // keeps the default colour.
            txtCourriel.BackColor = System.Drawing.SystemColors.Window;
            if (!string.IsNullOrWhiteSpace(txtCourriel.Text)) ValiderCourriel();
        }

        /// <summary>
        /// Le choix « usager seul » de l'onglet installation nomme le livreur ou le fournisseur de
        /// service selon le type d'employé.
        /// </summary>
        private void ChangeLibelleFournisseurService(Usager.TypeEmploye type)
        {
            // Every employee type other than livreur gets the service-provider wording.
            bool livreur = type == Usager.TypeEmploye.livreur;
            if (Langue.IsAnglais())
            {
                radInstallationsUsagerSeul.Text = livreur ? "This delivery person" : "This service provider";
                radInstallationTousUsagers.Text = livreur ? "All delivery people" : "All service providers";
            }
            else
            {
                radInstallationsUsagerSeul.Text = livreur ? "Ce livreur" : "Ce fourn. de service";
                radInstallationTousUsagers.Text = livreur ? "Tous les livreurs" : "Tous les fournisseurs de service";
            }
        }

        private void cmbTypeEmploye_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbTypeEmploye.SelectedValue == null) return;
            // The selected value goes through Int16 before the cast to the enum.
            ChangeLibelleFournisseurService((Usager.TypeEmploye)Convert.ToInt16(cmbTypeEmploye.SelectedValue));
            isModify = true;
        }

        /// <summary>
        /// Ouvre (ou crée) la fiche employé du fournisseur de service de l'usager, puis reprend le
        /// fournisseur enregistré.
        /// </summary>
        private void btnModifierFicheEmploye_Click(object sender, EventArgs e)
        {
            // fourn stays null when the field is blank or the number is unknown, so id 0 is passed
            // to the fiche.
            Fournisseur fourn = null;
            if (!string.IsNullOrWhiteSpace(txtFournService.Text))
                fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournService.Text.Trim());
            // The full name is trimmed twice: for first name "Ann" and empty last name, "Ann "
            // becomes "Ann", and two empty names give an empty string.
            Comptabilite.frmFournisseur frm = new Comptabilite.frmFournisseur(true, (Usager.TypeEmploye)Convert.ToInt16(cmbTypeEmploye.SelectedValue),
                (txtPrenom.Text.Trim() + " " + txtNom.Text.Trim()).Trim(), txtCourriel.Text.Trim(), fourn == null ? 0 : fourn.IdFournisseur);
            frm.ShowDialog();
            if (frm.FournisseurSelectionner != null)
            {
                txtFournService.Text = frm.FournisseurSelectionner.Numero;
                // Run with nulls so the new supplier number is checked the same way as one typed
                // by hand.
                txtFournService_Validating(null, null);
                isModify = true;
            }
        }

        // Le bouton Appliquer ne sert qu'avec un vrai modèle (l'entrée 0 est « personnalisé »).
        private void cboGeneralModele_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both index 0 and -1 (no selection) disable Apply.
            btnAppliquerModele.Enabled = cboGeneralModele.SelectedIndex > 0;
        }

        private void btnHelpIgnorerReserve_Click(object sender, EventArgs e)
        {
            if (Langue.IsAnglais())
                MessageBox.Show("When checked, the user can sell or ship a product by ignoring the quantities reserved for other transactions.", "Inventory reserve control");
            else
                MessageBox.Show("Lorsque cochée, l'usager peut vendre ou expédier un produit en ignorant les quantités réservées pour d'autres transactions.", "Contrôle des réserves de l'inventaire");
        }

        private void btnHelpCorrectionLigneDeDetail_Click(object sender, EventArgs e)
        {
            if (Langue.IsAnglais())
                MessageBox.Show("These permissions allow correcting a retail line that was already invoiced, transferred or returned: deleting it without touching inventory, or changing its cost.", "Retail line correction");
            else
                MessageBox.Show("Ces autorisations permettent de corriger une ligne de détail déjà facturée, transférée ou retournée : la supprimer sans toucher à l'inventaire, ou en modifier le coûtant.", "Correction d'une ligne de détail");
        }

        private void btnHelpVentesBonDeCommande_Click(object sender, EventArgs e)
        {
            if (Langue.IsAnglais())
                MessageBox.Show("When checked, the user can order the products of his transactions from the supplier (purchase order).", "Purchase order");
            else
                MessageBox.Show("Lorsque cochée, l'usager peut commander les produits de ses transactions chez le fournisseur (bon de commande).", "Bon de commande");
        }
    }
}
