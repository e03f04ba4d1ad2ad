/*
 * Handles the client form's edit state, its search filters, and clearing and saving the form.
 * Field change handlers clear the warning colour, mark the form modified and enable Save. Search
 * boxes share one timer that reloads the grid of the visible tab once typing pauses. ViderEcran
 * resets the fields, the in-memory lists and clientEnCours. EnregistrerClient depends on that
 * shared state: it validates the required fields, writes the client before its phones, then either
 * clears the form or shows the saved client again through txtNumero_Validating.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// One timer is shared by all search boxes of the tabs and is created on first use.
        /// </summary>
        private Timer timerRecherche;

        /// <summary>
        /// Un champ de la fiche modifié : fond remis à blanc, fiche marquée modifiée.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            // Removes the warning colour that validation puts on an empty required field.
            if (sender is Control c) c.BackColor = SystemColors.Window;
            // Marks the form modified and enables Save.
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Champs de l'adresse d'expédition : enregistrés avec l'adresse, pas avec la fiche.
        /// </summary>
        private void TextChangedEvent2(object sender, EventArgs e)
        {
            if (sender is Control c) c.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Filtres de recherche des onglets : la grille de l'onglet affiché est rechargée une fois la
        /// saisie arrêtée depuis VALIDATION_DELAY ms.
        /// </summary>
        private void TextChangedEventSearch(object sender, EventArgs e)
        {
            // Only text typed by the user, in a control that has focus, starts a search. Text set
            // by code while loading a client does not reload the grids.
            if (!(sender as Control).ContainsFocus) return;
            if (timerRecherche == null)
            {
                timerRecherche = new Timer { Interval = VALIDATION_DELAY };
                timerRecherche.Tick += (s, a) =>
                {
                    timerRecherche.Stop();
                    // Without a loaded client there is nothing to search.
                    if (clientEnCours == null) return;
                    // Only the visible tab's grid reloads; any tab not listed falls through to the
                    // notes and messages grid.
                    if (customTabCtrl1.SelectedTab == tabRappels) RemplirTblRappels(true);
                    else if (customTabCtrl1.SelectedTab == tabAppelsService) RemplirTblAppelsService(true);
                    else if (customTabCtrl1.SelectedTab == tabTransactionsAct) RemplirTblTransac(true);
                    else if (customTabCtrl1.SelectedTab == tabTransactionEnCours) RemplirTblTransactionEnCours(true);
                    else if (customTabCtrl1.SelectedTab == tabHistoriqueCourriels) RemplirTblCourriels(true);
                    else RemplirTblNoteMessage(true);
                };
            }
            // Each keystroke restarts the delay, so the reload happens once, after the last key.
            timerRecherche.Stop();
            timerRecherche.Start();
        }

        /// <summary>
        /// Vide l'éditeur de note d'activité (même remise à zéro qu'après l'enregistrement d'une note).
        /// </summary>
        private void ViderNote()
        {
            // The editor controls are touched only once they are initialized; the note state below
            // is reset either way.
            if (devExpressComponentsInitialized)
            {
                dgvNotesShow.ClearSelection();
                // changerActivite is true only while the follow-up date is cleared.
                changerActivite = true;
                dtpDateRappelSuivisNotes.EditValue = "";
                changerActivite = false;
                barRappel.EditValue = "";
                barRappelUsagers.EditValue = "";
                txtMessageNote.ResetText();
            }
            // Note state is reset so the next save starts with no status, no completion and no
            // note loaded.
            currentStatut = -1;
            completeClicked = false;
            noteEnCours = null;
        }

        /// <summary>
        /// Vide la fiche, garde le numéro donné et remet les valeurs par défaut.
        /// </summary>
        private void ViderEcran(string numero)
        {
            // The given number is kept. After a save the form is cleared with an empty number.
            txtNumero.Text = numero;
            foreach (Control c in new Control[] { txtNom, txtPrenom, txtAdresse, txtVille, txtCodePostal, txtCleTri, txtCourriel, txtSiteWeb, txtLimiteCredit, txtRetenue,
                txtNEQ, txtCompteMarchand, txtCompteTransporteur, txtNumeroDos, txtVendeur, lblVendeur, txtFacturerA, lblFacturerA, lblClientDepuis, txtCleActivation,
                txtTitreNote, txtCorpsNote })
                c.ResetText();
            // Defaults for a new client: active, email enabled and follow-ups enabled.
            chkActif.Checked = true;
            chkDesactiverCourriel.Checked = false;
            chkAppliquerRabaisClient.Checked = false;
            chkCompteACharge.Checked = false;
            chkDesactiverSuivis.Checked = false;
            chkAffNoteFacturation.Checked = false;
            cmbBanniere.Enabled = true;
            dgvTelephones.Rows.Clear();
            dgvExemptionTaxes.Rows.Clear();
            dgvContacts.Rows.Clear();

            // Dropping clientEnCours matters: the save would otherwise update the previous client
            // instead of finding or creating one.
            clientEnCours = null;
            lstTelephonesEnCours = null;
            lstExemptionsEnCours = null;
            lstNoteEnCours = null;
            lstContactsEnCours = null;
            contactEnCours = null;
            noteEnCours = null;

            // The defaults are applied before the modified flag is reset below, so change events
            // they raise leave the form unmodified.
            ValeurParDefaut();

            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmChangerCode.Enabled = false;
            // Clearing Modified keeps the number's later validation from treating it as typed by
            // the user.
            txtNumero.Modified = false;
        }

        /// <summary>
        /// Valide la fiche, puis enregistre le client (client_s) et ses téléphones. Retourne false sans
        /// rien écrire si un champ obligatoire manque (champ surligné). Ensuite la fiche est vidée
        /// (viderEcran) ou le client est réaffiché.
        /// </summary>
        private bool EnregistrerClient(bool viderEcran = false)
        {
            // A phone cell still being edited is committed first, so the check on
            // lstTelephonesEnCours below sees it.
            if (dgvTelephones.IsCurrentCellDirty) dgvTelephones.EndEdit();

            // Checks run in order and stop at the first empty field, which is highlighted and
            // focused; nothing is written.
            foreach (Control c in new Control[] { txtNumero, txtNom, txtAdresse, txtVille, txtCodePostal, txtCleTri })
                if (string.IsNullOrWhiteSpace(c.Text))
                {
                    c.BackColor = Util.GetCouleurTextbox;
                    c.Focus();
                    return false;
                }
            // A null SelectedValue means nothing is chosen in the combo.
            foreach (ComboBox c in new[] { cmbPays, cmbProvince, cmbRecevable })
                if (c.SelectedValue == null)
                {
                    c.BackColor = Util.GetCouleurTextbox;
                    c.Focus();
                    return false;
                }
            // One phone with a blank number is enough to stop the whole save.
            if (lstTelephonesEnCours != null && lstTelephonesEnCours.Exists(t => string.IsNullOrWhiteSpace(t.Numero)))
            {
                MessageBox.Show(Langue.IsAnglais() ? "Invalid phone number" : "Numéro de téléphone invalide", "Attention");
                return false;
            }

            // The client is found in this order: the loaded client, then an existing client with
            // the typed number, then a new client with id 0, which is inserted below.
            Client client = clientEnCours ?? Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtNumero.Text.Trim()) ?? new Client(0, txtNumero.Text.Trim());

            // An unknown seller or bill-to number gives null and saves an empty link, without any
            // message.
            Usager vendeur = string.IsNullOrWhiteSpace(txtVendeur.Text) ? null : Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim());
            Client facturerA = string.IsNullOrWhiteSpace(txtFacturerA.Text) ? null : Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtFacturerA.Text.Trim());

            client.Nom = txtNom.Text.Trim();
            client.Prenom = txtPrenom.Text.Trim();
            client.Adresse = txtAdresse.Text.Trim();
            client.Ville = txtVille.Text.Trim();
            client.IdPays = Convert.ToInt32(cmbPays.SelectedValue);
            client.IdProvince = Convert.ToInt32(cmbProvince.SelectedValue);
            client.CodePostal = txtCodePostal.Text.Trim();
            client.CleTri = txtCleTri.Text.Trim();
            client.Courriel = txtCourriel.Text.Trim();
            client.SiteWeb = txtSiteWeb.Text.Trim();
            client.TypeDeClient = (Client.TypeClient)Convert.ToInt32(cmbTypeClient.SelectedValue);
            client.LangueDuClient = (Parametre.Langue)Convert.ToInt32(cmbLangue.SelectedValue);
            client.IdTypeVente = Convert.ToInt32(cmbTypeVente.SelectedValue);
            client.IdTaxeGroupe = Convert.ToInt32(cmbGroupeTaxe.SelectedValue);
            client.IdTermePaiement = Convert.ToInt32(cmbTermePaiement.SelectedValue);
            client.IdRecevable = Convert.ToInt32(cmbRecevable.SelectedValue);
            client.AppliquerRabaisFacturation = chkAppliquerRabaisClient.Checked;
            client.IdCredit = Convert.ToInt32(cmbCredit.SelectedValue);
            client.LimiteCredit = Methodes.champDecimal(txtLimiteCredit.Text.Trim());
            // Saisie en pourcentage, enregistrée en fraction : 5 % devient 0.05.
            client.RetenueContractuelle = Methodes.champDecimal(txtRetenue.Text.Trim()) / 100;
            client.Actif = chkActif.Checked;
            client.DesactiverCourriel = chkDesactiverCourriel.Checked;
            client.NumeroNEQ = txtNEQ.Text.Trim();
            client.NumeroMarchand = txtCompteMarchand.Text.Trim();
            client.NumeroCompteChezTransporteur = txtCompteTransporteur.Text.Trim();
            client.IdBanniere = cmbBanniere.SelectedValue == null ? (int?)null : Convert.ToInt32(cmbBanniere.SelectedValue);
            client.CompteCharge = chkCompteACharge.Checked;
            client.ImprimerCodeProduit = rdnImprimerCodeProduit.Checked;
            // Fax wins over mail; if neither is checked, statements go by email.
            client.EnvoieEtatCompte = rdnEnvoieFax.Checked ? Client.EnvoieEtatDeCompte.fax : rdnEnvoiePoste.Checked ? Client.EnvoieEtatDeCompte.papier : Client.EnvoieEtatDeCompte.courriel;
            client.TypeFacturation = rdnDirecte.Checked ? Client.TypeDeFacturation.directe : Client.TypeDeFacturation.centraliser;
            client.DesactiverSuivis = chkDesactiverSuivis.Checked;
            client.NumeroDOS = txtNumeroDos.Text.Trim();
            client.IdVendeur = vendeur?.Id;
            client.IdFacturerA = facturerA?.IdClient;

            // Le client d'abord, pour que les téléphones d'un nouveau client aient son id.
            if (client.IdClient > 0) client.Update();
            else client.Insert();

            if (lstTelephonesEnCours != null)
                foreach (Client.Telephone telephone in lstTelephonesEnCours)
                {
                    // Phones added for a new client get the id assigned by the insert above.
                    if (telephone.IdClient <= 0) telephone.IdClient = client.IdClient;
                    // Phones with no id are inserted and the others updated; deleted phones are
                    // not handled here.
                    if (telephone.IdTelephone <= 0) telephone.Insert();
                    else telephone.Update();
                }

            // Keeping the saved client makes the next save an update.
            clientEnCours = client;
            isModify = false;
            qitmEnregistrer.Enabled = false;

            if (viderEcran) ViderEcran(string.Empty);
            else
            {
                // Modified is raised before txtNumero_Validating is called directly with a fresh
                // CancelEventArgs, so the saved client is shown again from its number.
                txtNumero.Text = client.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(txtNumero, new System.ComponentModel.CancelEventArgs());
            }
            return true;
        }
    }
}
