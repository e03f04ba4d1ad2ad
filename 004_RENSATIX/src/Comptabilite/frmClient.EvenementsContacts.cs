/*
 * Event handlers for the customer form: opening a customer's activities, editing its contacts in a
 * virtual-mode grid, moving between customers, and reacting to edits in the customer fields.
 * Double-clicking an activity either loads it into the note tab through the shared fields
 * ActiviteEnCours, referenceTransaction, referenceCommande and current* or opens the matching
 * document in a modal form. Contact handlers share contactEnCours, which picks update versus
 * insert on save, and lstContactsEnCours, which the grid reads row by row. Navigation handlers
 * follow one order: offer to save when isModify is set, clear the screen with ViderEcran, then put
 * the target number in txtNumero, set Modified and call txtNumero_Validating directly. Field
 * handlers set isModify and enable qitmEnregistrer so the change can be saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using Syncfusion.Windows.Forms.Tools;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        #region Evenements

        /// <summary>
        /// Handles a double-click in the activity list. Row indexes map straight onto
        /// lstActivitesTransac, and header rows (TypeLigne enteteTransaction) are ignored.
        /// Transaction, echantillon, activiteGenerales and boncommande activities are loaded into
        /// the note tab. Bon retour, client bon retour and service calls open their own modal form.
        /// Any other TypeAct does nothing.
        /// </summary>
        private void dgvLstTransactions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header. The upper bound keeps a grid row with no
            // matching list entry from indexing past the end of the list.
            if (e.RowIndex > -1 && e.RowIndex < lstActivitesTransac.Count)
            {
                Client.Activite clsActivite = lstActivitesTransac[e.RowIndex];

                if (clsActivite != null && clsActivite.TypeLigne != Client.Activite.TypeVirtualMode.enteteTransaction)
                {
                    if (clsActivite.TypeAct == Client.Activite.TypeActivite.transaction)
                    {
                        // Each note-tab branch runs the same steps: clear the note, remember the
                        // activity, copy its category and type into currentCategory/currentType,
                        // set currentStatut to -1 and switch to tabNote. They differ only in how
                        // the reference fields are set.
                        ViderNote();
                        ActiviteEnCours = clsActivite;
                        currentCategory = (int)clsActivite.Categorie;
                        currentStatut = -1;
                        currentType = (int)clsActivite.TypeAct;
                        customTabCtrl1.SelectedTab = tabNote;
                        if (!String.IsNullOrWhiteSpace(ActiviteEnCours.ReferenceTransaction))
                        {
                            // Only transactions keep a numeric reference. Convert.ToInt32 throws
                            // FormatException on text that is not an integer, so a reference such
                            // as "A12" would not get past this line.
                            referenceTransaction = Convert.ToInt32(ActiviteEnCours.ReferenceTransaction);
                            // The status-bar caption is only written once the DevExpress
                            // components are initialized. Otherwise the reference is stored
                            // without being displayed.
                            if (devExpressComponentsInitialized)
                            {
                                barStaticTransaction.Caption = "Transaction #" + referenceTransaction
                                .ToString();
                            }
                        }
                        else
                        {
                            // With no reference, referenceTransaction becomes 0 and the caption is
                            // blanked, so the previous activity's number does not stay on screen.
                            referenceTransaction = 0;
                            if (devExpressComponentsInitialized)
                            {
                                barStaticTransaction.Caption = "";
                            }
                        }
                        this.activerContenuActivite();
                        premiereSelection = false;

                        // The note grid is filled last, after ActiviteEnCours and the current*
                        // fields have been replaced for the newly selected activity.
                        RemplirTblNoteMessage(true);
                    }
                    else if (clsActivite.TypeAct == Client.Activite.TypeActivite.bonRetour)
                    {
                        // The requisition is looked up by the activity's IdTypeActivite, and only
                        // its Numero is handed to frmRequisition2. The form is modal, so this
                        // handler resumes only after it closes.
                        frmRequisition2 frmReq = new frmRequisition2(Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(clsActivite.IdTypeActivite, null, null, true).Numero, false);
                        frmReq.ShowDialog();
                        //ouvrir le bonretour
                    }
                    else if (clsActivite.TypeAct == Client.Activite.TypeActivite.bonRetourClient)
                    {
                        // Unlike the bon retour branch, the client bon retour passes the whole
                        // supplier requisition object to its form rather than a number.
                        frmRequisitionFournisseur fm = new frmRequisitionFournisseur(Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(clsActivite.IdTypeActivite, null, null, true));
                        fm.ShowDialog();
                        //ouvrir bon retour client

                    }
                    else if (clsActivite.TypeAct == Client.Activite.TypeActivite.appelService)
                    {
                        // Service calls in the rencontre category open frmAppelService with an
                        // extra pair of flags (true, false). Every other category uses the
                        // two-argument constructor with false.
                        if (clsActivite.Categorie == Client.Activite.Category.rencontre)
                        {
                            frmAppelService fm = new frmAppelService(clsActivite.IdTypeActivite, true, false);
                            fm.ShowDialog();
                        }
                        else
                        {
                            frmAppelService fm = new frmAppelService(clsActivite.IdTypeActivite, false);
                            fm.ShowDialog();
                        }
                        //ouvrir un app service
                    }
                    else if (clsActivite.TypeAct == Client.Activite.TypeActivite.echantillon)
                    {
                        ViderNote();
                        ActiviteEnCours = clsActivite;
                        currentCategory = (int)clsActivite.Categorie;
                        currentStatut = -1;
                        currentType = (int)clsActivite.TypeAct;
                        customTabCtrl1.SelectedTab = tabNote;
                        // Samples have no transaction reference, so referenceTransaction is forced
                        // to 0 and the caption is cleared, whatever ReferenceTransaction holds.
                        referenceTransaction = 0;
                        if (devExpressComponentsInitialized)
                        {
                            barStaticTransaction.Caption = "";
                        }

                        this.activerContenuActivite();
                        premiereSelection = false;

                        RemplirTblNoteMessage(true);
                    }
                    else if (clsActivite.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                    {
                        ViderNote();
                        ActiviteEnCours = clsActivite;
                        currentCategory = (int)clsActivite.Categorie;
                        currentStatut = -1;
                        currentType = (int)clsActivite.TypeAct;
                        customTabCtrl1.SelectedTab = tabNote;
                        referenceTransaction = 0;
                        if (devExpressComponentsInitialized)
                        {
                            barStaticTransaction.Caption = "";
                        }

                        this.activerContenuActivite();
                        premiereSelection = false;

                        RemplirTblNoteMessage(true);
                    }
                    else if (clsActivite.TypeAct == Client.Activite.TypeActivite.boncommande)
                    {
                        // Same note-tab loading as the sample branch, except that the order's
                        // reference is kept as text in referenceCommande. Order numbers are never
                        // parsed, so a non-numeric number such as "C-100" is kept as is, while
                        // referenceTransaction stays 0.
                        ViderNote();
                        ActiviteEnCours = clsActivite;
                        currentCategory = (int)clsActivite.Categorie;
                        currentStatut = -1;
                        currentType = (int)clsActivite.TypeAct;
                        customTabCtrl1.SelectedTab = tabNote;
                        referenceTransaction = 0;
                        if (!String.IsNullOrWhiteSpace(ActiviteEnCours.ReferenceTransaction))
                        {
                            referenceCommande = ActiviteEnCours.ReferenceTransaction;
                        }
                        else
                        {
                            referenceCommande = "";
                        }
                        if (devExpressComponentsInitialized)
                        {
                            barStaticTransaction.Caption = "";
                        }

                        this.activerContenuActivite();
                        premiereSelection = false;

                        RemplirTblNoteMessage(true);
                    }
                }
            }
        }

        /// <summary>
        /// Virtual-mode supplier for the contact grid. The grid asks for each cell's value, and
        /// this answers from lstContactsEnCours by row index and column name. Columns not listed,
        /// such as ColSupprimerContact, get no value from here. Because values are read on demand,
        /// re-sorting or replacing the list changes what is shown once the grid repaints.
        /// </summary>
        private void dgvContacts_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstContactsEnCours != null)
            {
                // The list can hold fewer items than the grid has rows, for example during a
                // refill, so rows past the end are left blank.
                if (e.RowIndex < lstContactsEnCours.Count)
                {
                    Client.Contact clsContact = lstContactsEnCours[e.RowIndex];
                    switch (dgvContacts.Columns[e.ColumnIndex].Name)
                    {
                        case "ColNom":
                            e.Value = clsContact.Nom;
                            break;

                        case "ColTelephone":
                            e.Value = clsContact.Telephone;
                            break;

                        case "ColPoste":
                            e.Value = clsContact.Poste;
                            break;

                        case "ColCourriel":
                            e.Value = clsContact.Courriel;
                            break;

                        case "ColType":
                            // The type column shows the text from Parametre.TypeDeContactToString.
                            // The sort handler sorts on the same text, so the sorted order matches
                            // what the user sees.
                            e.Value = Parametre.TypeDeContactToString(clsContact.TypeDeContact, null);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the contact editor. EnregistrerClient(false) must return true first, and the
        /// insert below uses clientEnCours.IdClient, so a new contact is only created once the
        /// customer save has succeeded. A blank name stops the save after the customer has already
        /// been saved.
        /// </summary>
        private void btnEnregistrerContact_Click(object sender, EventArgs e)
        {
            if (EnregistrerClient(false) == true)
            {
                // A blank or whitespace name is refused by colouring the box and focusing it.
                // txtNomContact_TextChanged restores the normal colour as soon as the user types.
                if (string.IsNullOrWhiteSpace(txtNomContact.Text))
                {
                    txtNomContact.BackColor = Util.GetCouleurTextbox;
                    txtNomContact.Focus();
                }
                else
                {
                    // A non-null contactEnCours means a row was opened by double-click, so that
                    // contact is updated in place. Otherwise a new contact with id 0 is built for
                    // the current customer and inserted.
                    if (contactEnCours != null)
                    {
                        contactEnCours.Nom = txtNomContact.Text.Trim();
                        contactEnCours.Courriel = txtCourrielContact.Text.Trim();
                        contactEnCours.Telephone = txtTelephoneContact.Text.Trim();
                        contactEnCours.Poste = txtPosteContact.Text.Trim();
                        // SelectedValue is converted to int and then cast to the enum.
                        // Convert.ToInt32 returns 0 for a null value, so no selection becomes the
                        // enum's 0 member.
                        contactEnCours.TypeDeContact = (Parametre.TypeContact)Convert.ToInt32(cmbTypeContact.SelectedValue);

                        contactEnCours.Update(null, null);
                    }
                    else
                    {
                        Client.Contact clt = new Client.Contact(0, clientEnCours.IdClient, txtNomContact.Text.Trim(), txtTelephoneContact.Text.Trim(), txtPosteContact.Text.Trim(), txtCourrielContact.Text.Trim(), (Parametre.TypeContact)Convert.ToInt32(cmbTypeContact.SelectedValue));
                        clt.Insert((string)null, (string)null);
                    }
                    // After either save, the text boxes are emptied and contactEnCours is set to
                    // null. The next save then inserts unless another row is double-clicked first.
                    txtNomContact.ResetText();
                    txtCourrielContact.ResetText();
                    txtTelephoneContact.ResetText();
                    txtPosteContact.ResetText();
                    contactEnCours = null;
                    // The list is reloaded with true here, while the sort handler passes false
                    // after only reordering the list in memory.
                    RemplirTblContacts(true);
                    // The caption goes back to the bilingual "new contact" text in the default
                    // colour, undoing the dark-red edit state set by the double-click handler.
                    lblNouveauContact.Text = Langue.IsAnglais() ? "New contact" : "Nouveau contact";
                    lblNouveauContact.ForeColor = System.Drawing.SystemColors.ControlText;
                }
            }
        }

        /// <summary>
        /// Undoes the warning colour put on the name box when a save was refused for a blank name.
        /// </summary>
        private void txtNomContact_TextChanged(object sender, EventArgs e)
        {
            txtNomContact.BackColor = System.Drawing.SystemColors.Window;
        }

        private void txtTelephoneContact_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Sauvegarder le numero de telephone

            if (txtTelephoneContact.Modified == true)
            {
                // The number is reformatted only after a real user edit. Modified is then cleared
                // so a later focus change with no edit does not format it again.
                txtTelephoneContact.Text = Methodes.formatTelephone(txtTelephoneContact.Text);
                txtTelephoneContact.Modified = false;
            }
        }

        /// <summary>
        /// Opens a contact for editing. It acts only when exactly one cell is selected, and the row
        /// comes from that selected cell rather than from e.RowIndex. The fields are filled,
        /// contactEnCours is set so the next save updates this contact, and the caption turns to
        /// dark-red "edit" text.
        /// </summary>
        private void dgvContacts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstContactsEnCours != null)
            {
                if (dgvContacts.SelectedCells.Count == 1)
                {
                    contactEnCours = lstContactsEnCours[dgvContacts.SelectedCells[0].RowIndex];
                    txtNomContact.Text = contactEnCours.Nom;
                    txtCourrielContact.Text = contactEnCours.Courriel;
                    txtTelephoneContact.Text = contactEnCours.Telephone;
                    txtPosteContact.Text = contactEnCours.Poste;
                    cmbTypeContact.SelectedValue = (int)contactEnCours.TypeDeContact;
                    lblNouveauContact.Text = Langue.IsAnglais() ? "Edit contact" : "Modifier contact";
                    lblNouveauContact.ForeColor = System.Drawing.Color.DarkRed;
                }
            }
        }

        /// <summary>
        /// Returns the contact editor to new-contact mode. Fields are cleared, contactEnCours is
        /// set to null, the grid selection is removed and focus goes to the name box. The type
        /// combo keeps its current value.
        /// </summary>
        private void btnReinitialiserContact_Click(object sender, EventArgs e)
        {
            txtNomContact.ResetText();
            txtCourrielContact.ResetText();
            txtTelephoneContact.ResetText();
            txtPosteContact.ResetText();
            contactEnCours = null;
            dgvContacts.ClearSelection();
            lblNouveauContact.Text = Langue.IsAnglais() ? "New contact" : "Nouveau contact";
            lblNouveauContact.ForeColor = System.Drawing.SystemColors.ControlText;
            txtNomContact.Focus();
        }

        /// <summary>
        /// A single click acts on two columns only. On the e-mail column it opens the mail client
        /// addressed to that contact. On the delete column it asks for confirmation, deletes the
        /// contact and refreshes. Clicks on other columns do nothing.
        /// </summary>
        private void dgvContacts_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstContactsEnCours != null)
            {
                if (e.RowIndex < lstContactsEnCours.Count)
                {
                    Client.Contact clsContact = lstContactsEnCours[e.RowIndex];
                    switch (dgvContacts.Columns[e.ColumnIndex].Name)
                    {
                        case "ColCourriel":
                            {
                                // A blank address ends the handler without opening anything.
                                if (string.IsNullOrWhiteSpace(clsContact.Courriel)) return;
                                Methodes.OuvrirClientDeMessagerie(new List<string>() { clsContact.Courriel }, null, string.Empty, false);
                            }
                            break;

                        case "ColSupprimerContact":
                            {
                                string strMessage="";
                                if (Langue.IsAnglais())
                                {
                                    strMessage="Do you want to delete this contact?";
                                }
                                else
                                {
                                    strMessage="Désirez-vous supprimer ce contact?";
                                }

                                // Answering No leaves the contact untouched. Delete runs only on
                                // Yes.
                                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                                clsContact.Delete(null, null);
                                // The editor is reset after the delete so contactEnCours cannot
                                // still point at the deleted contact. Without this, a later save
                                // would call Update on it instead of inserting.
                                this.btnReinitialiserContact_Click(null, null);
                                RemplirTblContacts(true);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the contact list on a left click in a column header. The list is reordered in
        /// memory and the grid is redrawn from it, with no database query. The direction toggles
        /// per column: a column not showing Ascending becomes ascending, one showing Ascending
        /// becomes descending. So clicks on ColNom go ascending, descending, ascending.
        /// </summary>
        private void dgvContacts_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Tri sur la colonne 
            if (e.Button == MouseButtons.Left && lstContactsEnCours != null)
            {
                bool modeAsc = false;
                #region Direction du tri

                if (dgvContacts.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    modeAsc = true;
                    dgvContacts.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvContacts.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                #endregion Direction du tri

                // Only the clicked column keeps a sort arrow. Every other header is reset to None,
                // so switching columns always starts in ascending order.
                foreach (DataGridViewColumn col in dgvContacts.Columns)
                    if (col.Index != e.ColumnIndex)
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;

                #region fonction de tri
                // Each case replaces lstContactsEnCours with a new sorted list. OrderBy is stable,
                // so contacts with equal keys keep their previous relative order. Null strings
                // sort first when ascending. A header with no case here, such as the delete
                // column, changes its arrow but not the list order.
                switch (dgvContacts.Columns[e.ColumnIndex].Name)
                {
                    case "ColNom":
                        if (modeAsc) lstContactsEnCours = lstContactsEnCours.OrderBy(r => r.Nom).ToList(); else lstContactsEnCours = lstContactsEnCours.OrderByDescending(r => r.Nom).ToList();
                        break;

                    case "ColTelephone":
                        if (modeAsc) lstContactsEnCours = lstContactsEnCours.OrderBy(r => r.Telephone).ToList(); else lstContactsEnCours = lstContactsEnCours.OrderByDescending(r => r.Telephone).ToList();
                        break;

                    case "ColPoste":
                        if (modeAsc) lstContactsEnCours = lstContactsEnCours.OrderBy(r => r.Poste).ToList(); else lstContactsEnCours = lstContactsEnCours.OrderByDescending(r => r.Poste).ToList();
                        break;

                    case "ColCourriel":
                        if (modeAsc) lstContactsEnCours = lstContactsEnCours.OrderBy(r => r.Courriel).ToList(); else lstContactsEnCours = lstContactsEnCours.OrderByDescending(r => r.Courriel).ToList();
                        break;

                    case "ColType":
                        if (modeAsc) lstContactsEnCours = lstContactsEnCours.OrderBy(r => Parametre.TypeDeContactToString(r.TypeDeContact, null)).ToList(); else lstContactsEnCours = lstContactsEnCours.OrderByDescending(r => Parametre.TypeDeContactToString(r.TypeDeContact, null)).ToList();
                        break;

                    default:
                        break;
                }
                #endregion
                // The list was only reordered, so the grid is refreshed with false, unlike the
                // reloads after a save or delete.
                RemplirTblContacts(false);
            }
        }

        /// <summary>
        /// Opens the customer search dialog. Cancelling leaves ClientSelectionne null and the
        /// screen unchanged. A selection first clears the current activity and both reference
        /// fields, so nothing from the previous customer carries over, then loads the chosen number
        /// through the same validation path as typing it.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frmRecherche = new frmRechercheClient(false, true);
            frmRecherche.ShowDialog();
            if (frmRecherche.ClientSelectionne == null) return;
            ActiviteEnCours = null;
            referenceTransaction = 0;
            referenceCommande = "";
            txtNumero.Text = frmRecherche.ClientSelectionne.Numero;
            // Modified is set before calling txtNumero_Validating directly. Every navigation
            // handler here does the same, and the other Validating handlers in this file return
            // early when Modified is false.
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }

        /// <summary>
        /// Moves to the first customer. With unsaved changes the user chooses: Yes saves with
        /// EnregistrerClient(true) and aborts the move if that fails, No discards the changes. The
        /// screen is then cleared and the first customer, if any, is loaded.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                // Demander si on veut sauvegarder les modifications

                string strMessage = "";
                if (Langue.IsAnglais())
                {
                    strMessage = string.Format("Some changes have been made to the current customer (# {0}). Do you want to save?", clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());
                }
                else
                {
                    strMessage = string.Format("Certaines modifications ont été apporté au client en cours (# {0}). Désirez-vous enregistrer?", clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());
                }

                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (EnregistrerClient(true) == false) return;
                }
            }
            // Vider
            ViderEcran(string.Empty);

            // Trouver le premier client
            Client clt = Singleton.GetInstance.GetDatabase.GetClient.GetPremierClient();
            if (clt != null)
            {
                txtNumero.Text = clt.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }



        /// <summary>
        /// Same flow as the first-customer handler, with GetDernierClient supplying the target. If
        /// no customer is found, the screen is left empty.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                // Demander si on veut sauvegarder les modifications
                string strMessage = "";
                if (Langue.IsAnglais())
                {
                    strMessage = string.Format("Some changes have been made to the current customer (# {0}). Do you want to save?", clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());
                }
                else
                {
                    strMessage = string.Format("Certaines modifications ont été apporté au client en cours (# {0}). Désirez-vous enregistrer?", clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());
                }


                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if ((EnregistrerClient(true) == false)) return;
                }
            }
            // Vider
            ViderEcran(string.Empty);

            // Trouver le dernier client
            Client clt = Singleton.GetInstance.GetDatabase.GetClient.GetDernierClient();
            if (clt != null)
            {
                txtNumero.Text = clt.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Moves to the customer before the one whose number is in txtNumero. Unlike first/last, a
        /// Yes answer saves with EnregistrerClient(false). A blank or unknown number returns before
        /// ViderEcran, so the current screen stays as it is. The neighbour is looked up from
        /// clt.Numero, read before the screen is cleared.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Vérifier si c'est un nouveau client
            if (isModify)
            {
                // Demander si on veut sauvegarder les modifications


                string strMessage = "";
                if (Langue.IsAnglais())
                {
                    strMessage = string.Format("Some changes have been made to the current customer (# {0}). Do you want to save?", clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());
                }
                else
                {
                    strMessage = string.Format("Certaines modifications ont été apporté au client en cours (# {0}). Désirez-vous enregistrer?", clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());
                }


                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if ((EnregistrerClient(false) == false)) return;
                }
            }

            Client clt = null;
            if (String.IsNullOrWhiteSpace(txtNumero.Text)) return;


            // Trouver le client correspondant au texte écrit
            clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtNumero.Text.Trim(), null, null);
            if (clt == null) return;


            ViderEcran(string.Empty);

            clt = Singleton.GetInstance.GetDatabase.GetClient.GetPrecedentClient(clt.Numero);
            // When there is no earlier customer, the screen stays cleared by ViderEcran and
            // nothing is loaded.
            if (clt != null)
            {
                txtNumero.Text = clt.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Mirror of the previous-customer handler, using GetSuivantClient. The same early returns
        /// apply for a blank or unknown number, and the screen is left empty past the last
        /// customer.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Vérifier si c'est un nouveau client
            if (isModify)
            {
                string strMessage = "";
                if (Langue.IsAnglais())
                {
                    strMessage = string.Format("Some changes have been made to the current customer (# {0}). Do you want to save?", clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());
                }
                else
                {
                    strMessage = string.Format("Certaines modifications ont été apporté au client en cours (# {0}). Désirez-vous enregistrer?", clientEnCours != null ? clientEnCours.Numero : txtNumero.Text.Trim());
                }

                // Demander si on veut sauvegarder les modifications
                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if ((EnregistrerClient(false) == false)) return;
                }
            }

            Client clt = null;
            if (String.IsNullOrWhiteSpace(txtNumero.Text)) return;


            // Trouver le client correspondant au texte écrit
            clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtNumero.Text.Trim(), null, null);
            if (clt == null) return;


            // Vider
            ViderEcran(string.Empty);

            clt = Singleton.GetInstance.GetDatabase.GetClient.GetSuivantClient(clt.Numero);
            if (clt != null)
            {
                txtNumero.Text = clt.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Changes the code of the customer whose number is typed. A blank number is flagged on the
        /// box, and an unknown one gets a bilingual message. The new code is entered in
        /// frmChangerCodeProduit.
        /// </summary>
        private void qitmChangerCode_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Client clt = null;
            if (String.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
            }
            else
            {

                clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtNumero.Text.Trim(), null, null);
                if (clt == null)
                {
                    string strMessage = "";
                    if (Langue.IsAnglais())
                    {
                        strMessage = "This customer does not exist";
                    }
                    else
                    {
                        strMessage = "Ce client n'existe pas";
                    }
                    MessageBox.Show(strMessage, "Attention");
                    return;
                }

                // Demander la nouvelle valeur
                frmChangerCodeProduit frmChange = new frmChangerCodeProduit(clt);
                frmChange.ShowDialog();
                // If the dialog returns the trimmed current number, nothing changed and the screen
                // stays. Any other value clears the screen without loading the customer under its
                // new code.
                if (frmChange.Code == txtNumero.Text.Trim())
                {
                    return;
                }
                else
                {
                    ViderEcran(string.Empty);
                }
            }
        }

        /// <summary>
        /// Deletes the customer typed in txtNumero. A blank number is flagged on the box and an
        /// unknown one reported. A customer for which EstUtilise returns true is refused before any
        /// confirmation. Otherwise, after a Yes, the customer is deleted and the screen cleared.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Client clt = null;
            if (String.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
            }
            else
            {
                // Vérifier si le client existe
                clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtNumero.Text.Trim(), null, null);

                string strMessage = "";
                if (clt == null)
                {
                    if (Langue.IsAnglais())
                    {
                        strMessage = "This customer does not exist";
                    }
                    else
                    {
                        strMessage = "Ce client n'existe pas";
                    }
                    MessageBox.Show(strMessage, "Attention");
                }
                else
                {
                    if (clt.EstUtilise(null, null))
                    {

                        if (Langue.IsAnglais())
                        {
                            strMessage = "You can not delete this customer because it is used";
                        }
                        else
                        {
                            strMessage = "Vous ne pouvez pas supprimer ce client puisqu'il est utilisé";
                        }
                        MessageBox.Show(strMessage, "Attention");
                    }
                    else
                    {
                        if (Langue.IsAnglais())
                        {
                            strMessage = "Do you want to delete this customer?";
                        }
                        else
                        {
                            strMessage = "Désirez-vous supprimer ce client?";
                        }

                        // Answering No returns before Delete, so the customer and screen stay as
                        // they are.
                        if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                        clt.Delete((string)null, (string)null);

                        ViderEcran(string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Choosing a receivable account copies that account's default tax group and payment term
        /// into their combos, replacing whatever was chosen there. The form is then marked modified
        /// so the save command becomes available.
        /// </summary>
        private void cmbRecevable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedValue is converted to an id and the Recevable record is fetched with it. The
            // defaults come from that record, not from the combo's items.
            int id = Convert.ToInt32(cmbRecevable.SelectedValue);
            Recevable r = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(id, null, null);
            cmbGroupeTaxe.SelectedValue = r.IdGroupeTaxeDefaut;
            cmbTermePaiement.SelectedValue = r.IdTermePaiementDefaut;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        private void cmbTypeClient_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This event can fire with no selection, for example while the combo is bound or
            // cleared, so a negative index or null value is ignored.
            if (cmbTypeClient.SelectedIndex < 0 || cmbTypeClient.SelectedValue == null) return;
            // Type value 1 hides the first-name label and box. Any other value shows them again.
            if (Convert.ToInt32(cmbTypeClient.SelectedValue) == 1)
            {
                label3.Visible = false;
                txtPrenom.Visible = false;
            }
            else
            {
                label3.Visible = true;
                txtPrenom.Visible = true;
            }
        }

        /// <summary>
        /// Searches for the customer to bill. As with the main search, a cancelled dialog changes
        /// nothing. A selection fills txtFacturerA and runs its Validating handler with Modified
        /// set.
        /// </summary>
        private void btnRechercherFacturerA_Click(object sender, EventArgs e)
        {
            frmRechercheClient frmRecherche = new frmRechercheClient(false, true);
            frmRecherche.ShowDialog();
            if (frmRecherche.ClientSelectionne == null) return;
            txtFacturerA.Text = frmRecherche.ClientSelectionne.Numero;
            txtFacturerA.Modified = true;
            txtFacturerA_Validating(null, null);
        }

        /// <summary>
        /// Normalizes a percentage typed into whichever TextBox raised the event, since sender is
        /// cast rather than a fixed control. The input is read as a decimal, negatives become 0,
        /// and the value is divided by 100 before formatting. For example, typing 15 gives 15 / 100
        /// = 0.15, which is passed to PourcentageToString. Typing -5 gives 0.
        /// </summary>
        private void txtRetenue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Returns when the text was not edited. Combined with Modified being cleared after
            // formatting, a value already shown is not divided by 100 again on the next focus
            // change.
            if (!((TextBox)sender).Modified) return;
            decimal dcmVal = Methodes.champDecimal(((TextBox)sender).Text);
            if (dcmVal < 0) dcmVal = 0;
            dcmVal /= 100;
            ((TextBox)sender).Text = Methodes.PourcentageToString(dcmVal);
            ((TextBox)sender).Modified = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }
        /// <summary>
        /// Virtual-mode supplier for the reminder grid, reading lstRappelsEnCours by row index. The
        /// reference column is fetched lazily: on the first request for a row, the reference is
        /// read from the database for that activity type and stored in ReferenceTransaction. Later
        /// repaints reuse the stored value without querying again.
        /// </summary>
        private void dgvRappels_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstRappelsEnCours.Count)
            {
                Client.Activite clsActiv = lstRappelsEnCours[e.RowIndex];
                switch (dgvRappels.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference":
                        // The reference source depends on TypeAct. Transactions use
                        // GetReferenceParTransac, bon retour and client bon retour use their
                        // requisition Numero, service calls their numero, samples their
                        // IdEchantillon and orders their NoCommande. Any other type leaves the
                        // cell without a value.
                        if (clsActiv.TypeAct == Client.Activite.TypeActivite.transaction)
                        {
                            if (String.IsNullOrWhiteSpace(clsActiv.ReferenceTransaction))
                            {
                                // Only a blank reference triggers the lookup, so a reference
                                // already held on the activity is never overwritten here.
                                clsActiv.ReferenceTransaction = 
                                    Convert.ToString(Singleton.GetInstance.
                                    GetDatabase.GetFacturation.
                                    GetReferenceParTransac
                                    (clsActiv.IdTypeActivite, null, null, true));
                            }
                            e.Value = clsActiv.ReferenceTransaction;
                        }
                        else if (clsActiv.TypeAct == Client.Activite.TypeActivite.bonRetour)
                        {
                            if (String.IsNullOrWhiteSpace(clsActiv.ReferenceTransaction))
                            {
                                clsActiv.ReferenceTransaction = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(
                                    clsActiv.IdTypeActivite, null, null, true).Numero.ToString();
                            }
                            e.Value = clsActiv.ReferenceTransaction;
                        }
                        else if (clsActiv.TypeAct == Client.Activite.TypeActivite.bonRetourClient)
                        {
                            if (String.IsNullOrWhiteSpace(clsActiv.ReferenceTransaction))
                            {
                                clsActiv.ReferenceTransaction = 
                                    Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(
                                    clsActiv.IdTypeActivite, null, null, true).Numero.ToString();
                            }
                            e.Value = clsActiv.ReferenceTransaction;
                        }
                        else if (clsActiv.TypeAct == Client.Activite.TypeActivite.appelService)
                        {
                            if (String.IsNullOrWhiteSpace(clsActiv.ReferenceTransaction))
                            {
                                clsActiv.ReferenceTransaction = 
                                    Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId
                                    (clsActiv.IdTypeActivite, null, null, true).numero.ToString();
                            }
                            e.Value = clsActiv.ReferenceTransaction;
                        }
                        else if (clsActiv.TypeAct == Client.Activite.TypeActivite.echantillon)
                        {
                            if (String.IsNullOrWhiteSpace(clsActiv.ReferenceTransaction))
                            {
                                clsActiv.ReferenceTransaction = Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(
                                    clsActiv.IdTypeActivite, null, null, true).IdEchantillon.ToString();
                            }
                            e.Value = clsActiv.ReferenceTransaction;
                        }
                        else if (clsActiv.TypeAct == Client.Activite.TypeActivite.boncommande)
                        {
                            if (String.IsNullOrWhiteSpace(clsActiv.ReferenceTransaction))
                            {
                                clsActiv.ReferenceTransaction = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(
                                    clsActiv.IdTypeActivite, null, null, true).NoCommande;
                            }
                            e.Value = clsActiv.ReferenceTransaction;
                        }
                        
                        break;
                    case "ColDateRappel":
                        // Every row that reaches this column needs DateRappel set, since .Value
                        // throws InvalidOperationException on a null date. The date is shown in
                        // the short date format of the current culture.
                        e.Value = clsActiv.DateRappel.Value.ToShortDateString();
                        break;

                    case "ColDestinataireRappel":
                        e.Value = clsActiv.Usager_rappel;
                        break;

                    case "ColRappel":
                        e.Value = clsActiv.DetailsRappel;
                        break;

                    case "ColTypeRappel":
                        // The type column uses the text from Client.Activite.TypeActiviteString
                        // rather than the enum name.
                        e.Value = Client.Activite.TypeActiviteString(clsActiv.TypeAct, null);
                        break;

                    default:
                        break;
                }

            }
        }
        #endregion Evenements
    }
}
