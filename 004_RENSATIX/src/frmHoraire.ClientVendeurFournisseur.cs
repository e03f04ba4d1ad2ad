/*
 * Resolves the client, seller and supplier entry boxes of the scheduling form against the database
 * when they are validated, filling the matching name label on success or colouring, focusing and
 * selecting the box on failure. The search and edit buttons open modal dialogs, write the chosen
 * value into a box and then call that box's Validating handler directly with null arguments, so
 * the lookup runs again. Supplier entry accepts several numbers separated by semicolons. With
 * exactly one supplier, it enables the weekly schedule button and switches to the tab for that
 * supplier's schedule type. Hiding the registration panel resets every entry field, and may
 * prefill the current user's own seller and service supplier. Tab changes update labels, radio
 * buttons and supplier-field availability before refreshing the view.
 */
using WELMEVEX;
using Qios.DevSuite.Components;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;


namespace RENSATIX
{
    public partial class frmHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Client
        /// <summary>
        /// Neither sender nor e is read, which is why other handlers can call this with null
        /// arguments. Empty or blank input only clears the name label and leaves the box colour
        /// unchanged.
        /// </summary>
        private void txtClient_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                lblNomClient.ResetText();
                return;
            }

            RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim(), null, null);

            if (client != null)
            {
                // A particulier client shows first name then surname, trimmed so that a missing
                // first name leaves no leading space: Prenom "" and Nom "Tremblay" give "
                // Tremblay", which trims to "Tremblay". Every other type shows Nom alone.
                if (client.TypeDeClient == Client.TypeClient.particulier)
                {
                    lblNomClient.Text = (client.Prenom + " " + client.Nom).Trim();
                }
                else
                {
                    lblNomClient.Text = client.Nom;
                }
            }
            else
            {
                // e.Cancel is never set, so a failed lookup is signalled only by the error colour,
                // the focus and the selected text.
                txtClient.BackColor = Util.GetCouleurTextbox;
                txtClient.Focus();
                txtClient.SelectAll();
                lblNomClient.ResetText();
            }
        }
        private void btnClient_Click(object sender, System.EventArgs e)
        {
            // Only a non-null selection changes the box. The handler then reruns validation so the
            // name label follows the new number.
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();

            if (frm.ClientSelectionne != null)
            {
                txtClient.Text = frm.ClientSelectionne.Numero;
                txtClient_Validating(null, null);
            }
        }
        private void btnModifierClient_Click(object sender, System.EventArgs e)
        {
            // Opens the client form on the current number with the fermer action. The box is
            // replaced and revalidated only if the form returns a non-blank selected number.
            frmClient frmClient = new frmClient(frmClient.Module.client, txtClient.Text.Trim(), RENSATIX.Comptabilite.frmClient.ActionApresEnregistrement.fermer);
            frmClient.ShowDialog();

            if (!string.IsNullOrWhiteSpace(frmClient.NumeroClientSelectionne))
            {
                txtClient.Text = frmClient.NumeroClientSelectionne;
                txtClient_Validating(null, null);
            }
        }
        #endregion
        private void txtVendeur_TextChanged(object sender, EventArgs e)
        {
            // Any edit puts back the normal window colour over the error colour that validation
            // may have set. Because this fires on every Text change, the successful lookup's
            // rewrite of the box also clears that colour.
            txtVendeur.BackColor = System.Drawing.SystemColors.Window;
        }
        private void txtVendeur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtVendeur.Text))
            {
                lblVendeur.ResetText();
                return;
            }

            // On a match, the box is rewritten with the user's NomUsager whatever identifier was
            // typed. The label shows "Prenom Nom" without trimming.
            RENSATIX.Entites.Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim(), null, null);

            if (vendeur != null)
            {
                txtVendeur.Text = vendeur.NomUsager;
                lblVendeur.Text = string.Format("{0} {1}", vendeur.Prenom, vendeur.Nom);
            }
            else
            {
                txtVendeur.BackColor = Util.GetCouleurTextbox;
                txtVendeur.Focus();
                txtVendeur.SelectAll();
                lblVendeur.ResetText();
            }

        }

        private void btnRechercheVendeur_Click(object sender, System.EventArgs e)
        {
            frmRechercheUsagers frm = new RENSATIX.frmRechercheUsagers();
            frm.ShowDialog();

            if (frm.usagerSelectionne != null)
            {
                // The dialog supplies NoVendeur, and the validation call that follows replaces it
                // in the box with the matching NomUsager.
                txtVendeur.Text = frm.usagerSelectionne.NoVendeur;
                txtVendeur_Validating(null, null);
            }
        }

        private void txtFourn_TextChanged(object sender, EventArgs e)
        {
            txtFourn.BackColor = System.Drawing.SystemColors.Window;
        }

        private void txtFourn_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Blank input also disables the weekly schedule button, since no single supplier is
            // known.
            if (string.IsNullOrWhiteSpace(txtFourn.Text))
            {
                lblNomFournisseur.ResetText();
                btnHoraireFs.Enabled = false;
                return;
            }

            List<RENSATIX.Comptabilite.Fournisseur> lstFournisseurSelectionne = new List<RENSATIX.Comptabilite.Fournisseur>();
            // Only the whole text is trimmed before splitting. Blank pieces are skipped and
            // numbers that are not found are dropped without notice: "F1;F2;" gives "F1", "F2" and
            // a trailing empty piece that is skipped.
            foreach (string numeroFournisseur in txtFourn.Text.Trim().Split(';'))
            {
                if (string.IsNullOrWhiteSpace(numeroFournisseur))
                {
                    continue;
                }

                RENSATIX.Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(numeroFournisseur, null, null, 0, null, null);
                if (fournisseur != null)
                    lstFournisseurSelectionne.Add(fournisseur);
            }

            // With one supplier found, the label prefers NomAffichage and falls back to Nom. The
            // box is reduced to that one number, without a semicolon, and the weekly button is
            // enabled. A TypeHoraire value outside the four cases leaves the selected tab as it
            // is.
            if (lstFournisseurSelectionne.Count == 1)
            {
                lblNomFournisseur.Text = !string.IsNullOrWhiteSpace(lstFournisseurSelectionne[0].NomAffichage) ? lstFournisseurSelectionne[0].NomAffichage : lstFournisseurSelectionne[0].Nom;
                txtFourn.Text = lstFournisseurSelectionne[0].Numero;
                btnHoraireFs.Enabled = true;

                switch (lstFournisseurSelectionne[0].TypeHoraire)
                {
                    case InstallationAssignation.Type.cueillette:
                        qTabControl1.SelectedTab = qtabCueillette;
                        break;
                    case InstallationAssignation.Type.installation:
                        qTabControl1.SelectedTab = qTabInstallation;
                        break;
                    case InstallationAssignation.Type.livraison:
                        qTabControl1.SelectedTab = qTabLivraison;
                        break;
                    case InstallationAssignation.Type.rendezvous:
                        qTabControl1.SelectedTab = qTabRendezVous;
                        break;
                }
            }
            else if (lstFournisseurSelectionne.Count > 1)
            {
                // With several suppliers found, each number and each name is written followed by
                // ';'. For example, found suppliers F1 and F2 give "F1;F2;". Both strings also
                // become tooltips, because they can be longer than the controls. The weekly button
                // keeps its previous state here.
                string strNumero = string.Empty;
                string strNom = string.Empty;
                foreach (RENSATIX.Comptabilite.Fournisseur fourn in lstFournisseurSelectionne)
                {
                    strNumero += string.Format("{0};", fourn.Numero);
                    strNom += string.Format("{0};", !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom);
                }
                txtFourn.Text = strNumero;
                toolTip1.SetToolTip(txtFourn, strNumero);
                lblNomFournisseur.Text = strNom;
                toolTip1.SetToolTip(lblNomFournisseur, strNom);
            }
            else
            {
                // When no supplier is found, the tooltips from an earlier multi-supplier result
                // are cleared along with the label.
                txtFourn.BackColor = Util.GetCouleurTextbox;
                txtFourn.Focus();
                txtFourn.SelectAll();
                lblNomFournisseur.ResetText();
                btnHoraireFs.Enabled = false;

                toolTip1.SetToolTip(txtFourn, string.Empty);
                toolTip1.SetToolTip(lblNomFournisseur, string.Empty);
            }
        }

        private void pnlInscrireAHoraire_VisibleChanged(object sender, System.EventArgs e)
        {
            // Every reset runs only when the panel becomes hidden, so the next time it opens it
            // starts from blank fields, simple-date mode, no assignment id and category value 0.
            if (!pnlInscrireAHoraire.Visible)
            {
                txtFourn.ResetText();
                lblNomFournisseur.ResetText();

                txtClient.ResetText();
                lblNomClient.ResetText();

                txtVendeur.ResetText();
                lblVendeur.ResetText();

                if (qTabControl1.SelectedTab != qTabRendezVous || !Singleton.GetInstance.GetCrmActif)//n,enlver que pour rendez-vous, peut permettre d,entrer on demand
                    txtRef.ResetText();
                txtCommentaire.ResetText();

                btnHoraireFs.Enabled = false;
                IdAssignation = 0;
                rdnDateMultiple.Checked = false;
                rdnDateSimple.Checked = true;
                cmbDateMultiple.SelectedIndex = -1;
                cmbDateMultiple.Visible = false;
                cmbModeLivraison.SelectedIndex = -1;
                cmbTempsReserve.SelectedIndex = -1;
                cmbTempsReserve.ResetText();
                cmbCategorieHoraire.SelectedValue = 0;

                // Users allowed to modify the schedule but not for all users get their own seller
                // number and service supplier filled in. Only the supplier is validated, which
                // sets its label, its tab and the weekly button. The seller label stays empty
                // until the seller box is validated.
                if (Auth.Usager.Permissions.HoraireModifier && !Auth.Usager.Permissions.HoraireTousUsagers)
                {
                    txtVendeur.Text = Auth.Usager.NoVendeur;
                    Fournisseur fournisseurService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(Auth.Usager.IdFournisseurService, false, null, null);

                    if (fournisseurService != null)
                    {
                        txtFourn.Text = fournisseurService.Numero;
                        txtFourn_Validating(null, null);
                    }
                }
            }
        }


        private void qTabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A change that arrives with KeyEventArgs is ignored entirely, so none of the label,
            // permission or Rafraichir updates below run for it. e must not be null here, because
            // GetType is called on it.
            if (e.GetType() == typeof(KeyEventArgs))
                return;

            // Hidden by default, the tool item is shown again only on the Livraison tab for users
            // with the FeuilleRoute permission.
            qToolItem1.Visible = false;
            if (qTabControl1.SelectedTab == qTabInstallation)
            {
                lblTypeHoraire.Text = "Installation";
                // Only Installation shows the radio buttons. The other three tabs force
                // rdnNonApplicable before hiding them, so a choice made on Installation is not
                // carried over.
                ChangeVisibleRadioButton(true);
            }
            else if (qTabControl1.SelectedTab == qTabLivraison)
            {
                if (Langue.IsAnglais())
                    lblTypeHoraire.Text = "Delivery";
                else
                    lblTypeHoraire.Text = "Livraison";

                if (Auth.Usager.Permissions.FeuilleRoute)
                    qToolItem1.Visible = true;

                rdnNonApplicable.Checked = true;
                ChangeVisibleRadioButton(false);
            }
            else if (qTabControl1.SelectedTab == qtabCueillette)
            {
                if (Langue.IsAnglais())
                    lblTypeHoraire.Text = "Pickup";
                else
                    lblTypeHoraire.Text = "Cueillette";
                rdnNonApplicable.Checked = true;
                ChangeVisibleRadioButton(false);
            }
            else if (qTabControl1.SelectedTab == qTabRendezVous)
            {
                lblTypeHoraire.Text = "Rendez-vous";
                rdnNonApplicable.Checked = true;
                ChangeVisibleRadioButton(false);
            }

            // The marker ends up visible only on Installation, or on a tab outside the four
            // handled here, because Rendez-vous, Cueillette and Livraison each hide it again.
            lblAsterixFS.Visible = true;
            if (qTabControl1.SelectedTab == qTabRendezVous)
            {
                if (pnlInscrireAHoraire.Visible && Singleton.GetInstance.GetCrmActif) //test ajouté pour crm, juste pour pouvoir enregistrer a répétition, mais seul le premier est enregistré
                    qbtnQuitter_MenuItemActivated(null, null);
                lblAsterixFS.Visible = false;
            }
            if (qTabControl1.SelectedTab == qtabCueillette
                || qTabControl1.SelectedTab == qTabLivraison)
            {
                lblAsterixFS.Visible = false;
            }
            if (qTabControl1.SelectedTab == qtabCueillette)
            {
                // On the Cueillette tab, both the supplier box and its search button are disabled,
                // so a supplier cannot be typed or searched there.
                txtFourn.Enabled = false;
                btnRechercherFourn.Enabled = false;
            }
            else
            {
                txtFourn.Enabled = true;
                btnRechercherFourn.Enabled = true;
            }
            // Rafraichir runs last, after the tab-dependent controls have been set.
            Rafraichir();
        }

        private void qitmConfigurationImp_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmImpressionHoraire frm = null;

            // The print type follows the selected tab. The other arguments are the current date,
            // supplier and seller, with 0 in the fourth position. If no known tab is selected, no
            // dialog opens.
            if (qTabControl1.SelectedTab == qTabInstallation)
                frm = new frmImpressionHoraire(DateEnCours, IdFournEnCours, frmImpressionHoraire.Type.installation, 0, IdVendeurEnCours);

            else if (qTabControl1.SelectedTab == qTabLivraison)
                frm = new frmImpressionHoraire(DateEnCours, IdFournEnCours, frmImpressionHoraire.Type.livraison, 0, IdVendeurEnCours);

            else if (qTabControl1.SelectedTab == qtabCueillette)
                frm = new frmImpressionHoraire(DateEnCours, IdFournEnCours, frmImpressionHoraire.Type.cueillette, 0, IdVendeurEnCours);

            else if (qTabControl1.SelectedTab == qTabRendezVous)
                frm = new frmImpressionHoraire(DateEnCours, IdFournEnCours, frmImpressionHoraire.Type.rendezvous, 0, IdVendeurEnCours);

            if (frm != null)
                frm.ShowDialog();
        }

        private void qitmFloatingWindow_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Detaching from the MDI parent is queued with BeginInvoke so it runs after the menu
            // event returns; clearing MdiParent makes the form a top-level window.
            BeginInvoke(new MethodInvoker(delegate { MdiParent = null; }));
        }

        private void btnRechercherFourn_Click(object sender, System.EventArgs e)
        {
            frmRechercheFournService2 frm = new frmRechercheFournService2(true, monthCalendar1.SelectionStart, true, frmRechercheFournService2.AppelerPar.autre, true, false);
            frm.ShowDialog();

            // A null or empty selection leaves the box and the calendar untouched.
            if (frm.LstFournSelectionne == null || !(frm.LstFournSelectionne.Count > 0))
                return;

            string strNumeroFournisseur = string.Empty;

            foreach (Fournisseur fournisseur in frm.LstFournSelectionne)
            {
                strNumeroFournisseur += string.Format("{0};", fournisseur.Numero);
            }
            // Each selected number is written followed by ';', then the box is validated as if the
            // user had typed it. The date chosen in the dialog then moves the calendar.
            // DateSelected is raised only by mouse selection, so its handler is called by hand.
            txtFourn.Text = strNumeroFournisseur;
            txtFourn.Modified = true;
            txtFourn_Validating(null, null);
            monthCalendar1.SelectionStart = frm.DateSelectionne;
            monthCalendar1_DateSelected(null, null);
        }

        private void btnHoraireFs_Click(object sender, System.EventArgs e)
        {
            // The whole trimmed box text is looked up as one number. Validation enables this
            // button only in the one-supplier case, which leaves a single number in the box.
            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFourn.Text.Trim(), null, null, 0, null, null);

            if (fournisseur != null)
            {
                frmHoraireHebdomadaire frm;
                // The schedule type follows the selected tab, and Installation is used when no
                // known tab matches.
                if (qTabControl1.SelectedTab == qTabInstallation)
                    frm = new frmHoraireHebdomadaire(fournisseur.IdFournisseur, monthCalendar1.SelectionStart, InstallationAssignation.Type.installation);
                else if (qTabControl1.SelectedTab == qTabLivraison)
                    frm = new frmHoraireHebdomadaire(fournisseur.IdFournisseur, monthCalendar1.SelectionStart, InstallationAssignation.Type.livraison);
                else if (qTabControl1.SelectedTab == qtabCueillette)
                    frm = new frmHoraireHebdomadaire(fournisseur.IdFournisseur, monthCalendar1.SelectionStart, InstallationAssignation.Type.cueillette);
                else if (qTabControl1.SelectedTab == qTabRendezVous)
                    frm = new frmHoraireHebdomadaire(fournisseur.IdFournisseur, monthCalendar1.SelectionStart, InstallationAssignation.Type.rendezvous);
                else
                    frm = new frmHoraireHebdomadaire(fournisseur.IdFournisseur, monthCalendar1.SelectionStart, InstallationAssignation.Type.installation);


                frm.ShowDialog();

                // DateTime(1,1,1) is default(DateTime), so it means the weekly view returned no
                // date and the calendar is left as it was.
                if (frm.DateSelectionner.Date != new DateTime(1, 1, 1).Date)
                {
                    monthCalendar1.SelectionStart = frm.DateSelectionner;
                    monthCalendar1_DateSelected(null, null);
                }
            }
        }

        private void cmbDateMultiple_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // All three panels are hidden first and at most one is shown, at the shared location
            // (5,70). Index 0 shows pnlPlageDates, 1 shows pnlNbrJours and 2 shows pnlParSemaine;
            // index -1 after a reset leaves all three hidden.
            pnlNbrJours.Visible = false;
            pnlParSemaine.Visible = false;
            pnlPlageDates.Visible = false;

            if (cmbDateMultiple.SelectedIndex == 0)
            {
                pnlPlageDates.Location = new Point(5, 70);
                pnlPlageDates.Visible = true;
            }
            else if (cmbDateMultiple.SelectedIndex == 1)
            {
                pnlNbrJours.Location = new Point(5, 70);
                pnlNbrJours.Visible = true;
            }
            else if (cmbDateMultiple.SelectedIndex == 2)
            {
                pnlParSemaine.Location = new Point(5, 70);
                pnlParSemaine.Visible = true;
            }
        }
        private void cmbModeLivraison_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
        private void rdnDateMultiple_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only checking acts here. Setting index 0 raises SelectedIndexChanged when the index
            // actually changes, which shows pnlPlageDates. Unchecking does not hide the combo; the
            // panel reset hides it explicitly.
            if (rdnDateMultiple.Checked)
            {
                cmbDateMultiple.Visible = true;
                cmbDateMultiple.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components container is released only when disposing is true; the base
            // class disposal runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
