/*
 * Lets the user pick a client, then enter and save a new activity for that client: a description,
 * a user and an optional transaction reference. A client number can be typed, searched for, or
 * returned by the client form, and every path ends in the same sequence. First the user may save
 * pending changes, then ViderEcran resets the screen, then the client is looked up and the
 * activity fields are enabled only if the client exists. Edits in the activity boxes raise the
 * isModify flag, which the close, clear and client-change paths check before discarding work.
 * Saving inserts the activity once and shows its id, and that id then blocks any further insert.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace RENSATIX.CRM
{
    public partial class frmArchive : QRibbonForm
    {
        #region properties

        /// <summary>
        /// Null until a client lookup succeeds. qitmEnregistrer_MenuItemActivated saves only while
        /// this is set, and the close path uses it to decide whether a save failed.
        /// </summary>
        private RENSATIX.Comptabilite.Client clientEnCours;
        /// <summary>
        /// Replaced on save by the user found from the typed text, so a selection made through
        /// btnUsagerSearch_Click is not what gets saved.
        /// </summary>
        private Usager usagerEnCours;
        private Transaction transactionEnCours;
        /// <summary>
        /// Set only after a successful insert. The save prompts show its IdActivite, or the text of
        /// txtActiviteId when it is null.
        /// </summary>
        private Activite activiteEnCours;
        private List<Activite.Suivi> lstSuivis;

        /// <summary>
        /// Raised by TextChangedEvent. Only Chargement and ViderEcran lower it again; a successful
        /// save leaves it raised.
        /// </summary>
        private bool isModify;

        #endregion
        #region Methodes
        private void ChargerTraduction()
        {
            
        }

        /// <summary>
        /// Chargement des entités
        /// </summary>
        private void Chargement()
        {
            // The three boxes passed here are the ones that get lookups or search buttons;
            // txtActiviteDetail is not among them.
            EvenementControle Enregistrer = new EvenementControle(this);

            Enregistrer.ActiverEntree(txtClient, txtTransactionReference, txtUsager);
            // txtClient gets no TextChanged handler, so typing a client number does not mark the
            // activity as modified.
            txtActiviteDetail.TextChanged += TextChangedEvent;
            txtUsager.TextChanged += TextChangedEvent;
            txtTransactionReference.TextChanged += TextChangedEvent;

            // Lowered after the handlers are attached, so the form starts in an unmodified state.
            isModify = false;

            // Chargement runs only from the constructor, where clientEnCours is still null, so
            // this block always runs. It locks every activity input until a client is loaded.
            if (clientEnCours == null)
            {
                panelCommunication.Visible = false;
                panelDateCreation.Visible = false;
                txtActiviteId.Enabled = false;
                txtActiviteDetail.Enabled = false;
                txtTransactionReference.Enabled = false;
                txtUsager.Enabled = false;
                btnActiviteSearch.Enabled = false;
                btnTransactionSearch.Enabled = false;
                btnUsagerSearch.Enabled = false;
                qitmEnregistrer.Enabled = false;
                qitmAjoutSuivi.Enabled = false;
                labNomClient.Enabled = false;
            }

            // The grid has the single column ColSuivi, so each of these four fixed rows shows one
            // stage name in cell 0.
            dgvSuivis.Rows.Add(4);
            dgvSuivis.Rows[0].Cells[0].Value = "Nouvelle Amorce";
            dgvSuivis.Rows[1].Cells[0].Value = "Soumission Donnée";
            dgvSuivis.Rows[2].Cells[0].Value = "Soumission Gagnée";
            dgvSuivis.Rows[3].Cells[0].Value = "Rencontre";
            // The client box is empty at construction, so focus normally lands on it.
            if (string.IsNullOrWhiteSpace(txtClient.Text.Trim())) txtClient.Focus();

        }


        /// <summary>
        /// Viderecran
        /// </summary>
        private void ViderEcran(string numero)
        {
            // The client number passed in survives the reset, which lets the validation paths
            // clear the screen and then look that number up. An empty string clears it too.
            txtClient.Text = numero;
            // Each ResetText that actually changes a box raises TextChanged, and TextChangedEvent
            // then sets isModify and enables Enregistrer. That is why isModify and qitmEnregistrer
            // are reset further down, after all boxes are cleared.
            txtActiviteDetail.ResetText();
            txtTransactionReference.ResetText();
            txtUsager.ResetText();
            txtActiviteId.ResetText();
            txtCommentaire.ResetText();
            txtLieuRencontre.ResetText();

            // The ChoixDate pickers are reset through ResetText like the other controls.
            chxDateDu.ResetText();
            chxDateRappel.ResetText();
            chxDateRencontre.ResetText();
            chxProchaineCom.ResetText();

            labDateCreation.Text = "";
            labNomUsager.Text = "";
            labDetailsTransaction.Text = "";
            labNomClient.Text = "";
            comboMoyenCom.ResetText();

            // With Modified lowered, txtClient_Validating returns at its first check until the
            // user edits the box again.
            txtClient.Modified = false;

            // The clientEnCours, activiteEnCours, usagerEnCours and transactionEnCours fields are
            // not cleared here. The validation paths reassign clientEnCours right after this call.
            panelDateCreation.Visible = false;
            panelCommunication.Visible = false;
            isModify = false;
            panelDateCreation.Visible = false;
            txtActiviteId.Enabled= false;
            txtActiviteDetail.Enabled= false;
            txtTransactionReference.Enabled= false;
            txtUsager.Enabled= false;
            btnActiviteSearch.Enabled= false;
            btnTransactionSearch.Enabled= false;
            btnUsagerSearch.Enabled= false;
            qitmEnregistrer.Enabled = false;
            qitmAjoutSuivi.Enabled = false;
            if (string.IsNullOrWhiteSpace(txtClient.Text.Trim())) txtClient.Focus();

        }

        #endregion

        public frmArchive()
        
        {
            // InitializeComponent must run first, because Chargement uses the controls it creates.
            InitializeComponent();
            // The row template is changed before Chargement adds its four rows, so those rows get
            // the 30-pixel minimum height.
            dgvSuivis.RowTemplate.MinimumHeight = 30;
            // Replaces the alternating style set by the designer with a default one, so all rows
            // are drawn alike.
            dgvSuivis.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            Chargement();
        }

        /// <summary>
        /// Pour la sauvegarde du document ouvert
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = SystemColors.Window;
            // The cast assumes a TextBox sender; this handler is attached only to the three
            // TextBoxes in Chargement. The back color is reset to Window on each edit.
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }
        #region event
        /// <summary>
        /// Sauvegarde et/ou Fermeture du document
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Choosing No still closes the form, and the changes are lost. A failed validation
            // during the save keeps the form open.
            if (isModify)
            {
                // The same prompt text appears in the clear and client-change paths.
                string Message;
                if (Langue.IsAnglais())
                    Message = $"Some changes have been made to the current activity (# {((activiteEnCours != null) ? activiteEnCours.IdActivite.ToString() : txtActiviteId.Text.Trim())}). Do you want to save?";
                else
                    Message = $"Certaines modifications ont été apporté à l'activité en cours (# {((activiteEnCours != null) ? activiteEnCours.IdActivite.ToString() : txtActiviteId.Text.Trim())}). Désirez-vous enregistrer?";


                if (MessageBox.Show(Message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // The save runs with null arguments, which the handler does not read.
                    qitmEnregistrer_MenuItemActivated(null, null);
                    // If a client is loaded and the activity box is still empty after the save,
                    // the save did not insert anything. For example, an empty user name shows its
                    // message and then returns here, so the form stays open. With no client
                    // loaded, the form closes.
                    if (string.IsNullOrWhiteSpace(txtActiviteId.Text.Trim()) && clientEnCours != null) return;

                }

            }
            Close();
        }

        /// <summary>
        /// Vider Ecran
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Unlike the close path, the screen is cleared even when the save stops on a
            // validation message, so the entered data is lost.
            if (isModify)
            {
                string Message;
                if (Langue.IsAnglais())
                    Message = $"Some changes have been made to the current activity (# {((activiteEnCours != null) ? activiteEnCours.IdActivite.ToString() : txtActiviteId.Text.Trim())}). Do you want to save?";
                else
                    Message = $"Certaines modifications ont été apporté à l'activité en cours (# {((activiteEnCours != null) ? activiteEnCours.IdActivite.ToString() : txtActiviteId.Text.Trim())}). Désirez-vous enregistrer?";


                if (MessageBox.Show(Message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    qitmEnregistrer_MenuItemActivated(null, null);

                }

            }
            ViderEcran(string.Empty);
        }

        /// <summary>
        /// Sauvegarde de données dans la BD
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Acts only when no activity id is shown and a client is loaded. After one insert,
            // txtActiviteId holds the new id and later clicks do nothing, so this form never
            // updates an existing activity.
            if (string.IsNullOrWhiteSpace(txtActiviteId.Text.Trim()) && clientEnCours != null)
            {

                int numTransac = 0;
                if (!string.IsNullOrEmpty(txtTransactionReference.Text.Trim()))
                {
                    // Text that is not a number is skipped here and reported by the reference
                    // check further down. An empty box leaves numTransac at 0, which means no
                    // linked transaction.
                    int reference;
                    if (int.TryParse(txtTransactionReference.Text.Trim(), out reference))
                        numTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(reference);
                }

                // Checks run in this order: description, user text, user lookup, then transaction
                // reference. Only the first failing check shows its message.
                if (string.IsNullOrWhiteSpace(txtActiviteDetail.Text.Trim()))
                {
                    string Message;
                    if (Langue.IsAnglais())
                        Message = "You must enter the activity name";
                    else
                        Message = "Vous devez saisir le nom de l'activité";

                    MessageBox.Show(Message, "Attention");
                }
                else if (string.IsNullOrWhiteSpace(txtUsager.Text.Trim()))
                {
                    string Message;
                    if (Langue.IsAnglais())
                        Message = "You must enter the user name";
                    else
                        Message = "Vous devez saisir/sélectionner l'usager";

                    MessageBox.Show(Message, "Attention");
                }
                else
                {
                    // A null result means the typed text matched no user. Nothing is inserted in
                    // that case.
                    Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text.Trim());
                    if (usager == null)
                    {
                        string Message;
                        if (Langue.IsAnglais())
                            Message = "You must enter a valid username or id";
                        else
                            Message = "Vous devez saisir un nom d'usager ou un numero valide";

                        MessageBox.Show(Message, "Attention");
                    }
                    else
                    {
                        // Convert.ToInt32 throws on text that is not a number, for example "12A".
                        // The catch shows the same message as an unknown reference and returns
                        // before the insert. A reference that parses but is not found is rejected
                        // by the null check.
                        if (!string.IsNullOrWhiteSpace(txtTransactionReference.Text.Trim()))
                            try
                            {
                                if (Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(txtTransactionReference.Text.Trim())) == null)
                                {
                                    string Message;
                                    if (Langue.IsAnglais())
                                        Message = "You must enter a valid transaction reference";
                                    else
                                        Message = "Vous devez saisir une référence de transaction valide";

                                    MessageBox.Show(Message, "Attention");
                                    return;
                                }
                            }
                            catch (Exception)
                            {
                                string Message;
                                if (Langue.IsAnglais())
                                    Message = "You must enter a valid transaction reference";
                                else
                                    Message = "Vous devez saisir une référence de transaction valide";

                                MessageBox.Show(Message, "Attention");
                                return;
                            }

                        // The id passed is 0, and the real IdActivite is read back after Insert.
                        // The user id comes from the usager found above.
                        Activite activite = new Activite(0, txtActiviteDetail.Text.Trim(), clientEnCours.IdClient, usager.Id, numTransac);
                        activite.Insert();
                        activiteEnCours = activite;

                        // The user found from the text becomes the current user, and its first and
                        // last names are shown.
                        usagerEnCours = usager;
                        labNomUsager.Text = usagerEnCours.Prenom + " " + usagerEnCours.Nom;

                        // The label is built from whichever ExpedieA fields are not null. For
                        // example, A1 "X", A2 null and A3 "Z" give "X, Z". If A1 is null, the text
                        // starts with ", ".
                        if (numTransac > 0)
                        {
                            transactionEnCours = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(numTransac);
                            labDetailsTransaction.ResetText();
                            if (transactionEnCours.ExpedieA1 != null) labDetailsTransaction.Text += transactionEnCours.ExpedieA1;
                            if (transactionEnCours.ExpedieA2 != null) { labDetailsTransaction.Text += ", " + transactionEnCours.ExpedieA2; }
                            if (transactionEnCours.ExpedieA3 != null) { labDetailsTransaction.Text += ", " + transactionEnCours.ExpedieA3; }
                            if (transactionEnCours.ExpedieA4 != null) { labDetailsTransaction.Text += ", " + transactionEnCours.ExpedieA4; }

                        }
                        else
                        {
                            labDetailsTransaction.ResetText();
                        }

                        // Showing the new id is what stops another insert through the check at the
                        // top of this handler, and what lets the close path see that the save
                        // succeeded.
                        txtActiviteId.Text = activiteEnCours.IdActivite.ToString();
                        dgvSuivis.Enabled = true;

                        // Follow-ups become available only once an activity exists.
                        qitmAjoutSuivi.Enabled = true;

                    }

                }

            }

        }
        private void frmActivite_Shown(object sender, EventArgs e)
        {
            // Removes the selection the grid gives its first row by default, so none of the four
            // stages looks selected when the form opens.
            dgvSuivis.ClearSelection();
        }

        #region Boutons

        private void btnClient_Click(object sender, EventArgs e)
        {
            // The typed client number is passed to the client form, which is shown as a modal
            // dialog.
            Comptabilite.frmClient clientFrm = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client, txtClient.Text.Trim(),frmClient.ActionApresEnregistrement.fermer);
            clientFrm.ShowDialog();
            // An empty or missing returned number leaves the screen unchanged.
            if (!string.IsNullOrWhiteSpace(clientFrm.NumeroClientSelectionne))
            {
                txtClient.Text = clientFrm.NumeroClientSelectionne;
                // Modified is set by hand, because the guard in txtClient_Validating ignores text
                // set from code.
                txtClient.Modified = true;
                // Runs the same lookup as leaving the box, including the prompt to save pending
                // changes.
                txtClient_Validating(null, null);
            }
        }

        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheClient frm = new Comptabilite.frmRechercheClient(false, true);

            frm.ShowDialog();

            // Closing the search without a choice leaves the current client in place.
            if (frm.ClientSelectionne == null) return;

            txtClient.Text = frm.ClientSelectionne.Numero;
            // Modified is raised here so that the lookup below is not skipped by its first check.
            txtClient.Modified = true;
            txtClient_Validating(null, null);

        }

        /// <summary>
        /// Also called directly with null arguments after a search or creation, which works because
        /// neither argument is read.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            // Guards against re-running the lookup, and clearing the screen, when focus leaves the
            // box without an edit.
            if (!txtClient.Modified) return;
            if (isModify)
            {
                string Message;
                if (Langue.IsAnglais())
                    Message = $"Some changes have been made to the current activity (# {((activiteEnCours != null) ? activiteEnCours.IdActivite.ToString() : txtActiviteId.Text.Trim())}). Do you want to save?";
                else
                    Message = $"Certaines modifications ont été apporté à l'activité en cours (# {((activiteEnCours != null) ? activiteEnCours.IdActivite.ToString() : txtActiviteId.Text.Trim())}). Désirez-vous enregistrer?";


                if (MessageBox.Show(Message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    qitmEnregistrer_MenuItemActivated(null, null);

                }

            }

            // Clears everything except the new number and disables the activity fields before the
            // lookup, so a failed lookup leaves the form locked.
            ViderEcran(txtClient.Text);

            // An empty number leaves the screen cleared and the activity inputs disabled.
            if (string.IsNullOrWhiteSpace(txtClient.Text)) return;
            // A null result, meaning an unknown number, leaves the fields disabled and the name
            // label empty.
            clientEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());

            if (clientEnCours != null)
            {
                txtActiviteId.Enabled = true;
                txtActiviteDetail.Enabled = true;
                txtTransactionReference.Enabled = true;
                txtUsager.Enabled = true;
                btnActiviteSearch.Enabled = true;
                btnTransactionSearch.Enabled = true;
                btnUsagerSearch.Enabled = true;
                labNomClient.Enabled = true;

                // The client name comes from MethodesComptabilite.GetNomClient here, unlike the
                // Enter-key path.
                labNomClient.Text = MethodesComptabilite.GetNomClient(clientEnCours);
            }

            txtClient.Modified = false;

        }

        private void btnUsagerSearch_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frm = new frmRechercheUsagers();
            frm.ShowDialog();

            // No selection leaves the user box and the label as they were.
            if (frm.usagerSelectionne == null) return;

            usagerEnCours = frm.usagerSelectionne;
            // Setting the text fires TextChangedEvent, which marks the activity as modified.
            txtUsager.Text = frm.usagerSelectionne.NomUsager;
            labNomUsager.Text = frm.usagerSelectionne.Prenom + " " + frm.usagerSelectionne.Nom;
        }

        private void btnTransactionSearch_Click(object sender, EventArgs e)
        {
            frmRechercheTransaction frm = new frmRechercheTransaction(false, false);
            frm.ShowDialog();
            // A value of zero or below means the search was closed without a choice.
            if (frm.IdTransactionSelectionne <= 0) return;
            transactionEnCours = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(frm.IdTransactionSelectionne);
            // The box shows the transaction's reference rather than its id, because the save
            // converts the reference back to an id with GetIdTransacParRef.
            txtTransactionReference.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(frm.IdTransactionSelectionne).ToString();

            // The label is built from the non-null ExpedieA fields, the same way as after a save.
            labDetailsTransaction.ResetText();
            if (transactionEnCours.ExpedieA1 != null) labDetailsTransaction.Text += transactionEnCours.ExpedieA1;
            if (transactionEnCours.ExpedieA2 != null) { labDetailsTransaction.Text += ", " + transactionEnCours.ExpedieA2; }
            if (transactionEnCours.ExpedieA3 != null) { labDetailsTransaction.Text += ", " + transactionEnCours.ExpedieA3; }
            if (transactionEnCours.ExpedieA4 != null) { labDetailsTransaction.Text += ", " + transactionEnCours.ExpedieA4; }



        }

        /// <summary>
        /// The Enter-key path repeats the Validating logic, including the prompt to save pending
        /// changes. It also builds the client name from Prenom and Nom instead of
        /// MethodesComptabilite.GetNomClient.
        /// </summary>
        private void txtClient_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Only the Return key triggers the lookup. Because Modified is lowered at the end,
                // the Validating event that follows when focus leaves does not run the lookup a
                // second time.
                if (!txtClient.Modified) return;
                if (isModify)
                {
                    string Message;
                    if (Langue.IsAnglais())
                        Message = $"Some changes have been made to the current activity (# {((activiteEnCours != null) ? activiteEnCours.IdActivite.ToString() : txtActiviteId.Text.Trim())}). Do you want to save?";
                    else
                        Message = $"Certaines modifications ont été apporté à l'activité en cours (# {((activiteEnCours != null) ? activiteEnCours.IdActivite.ToString() : txtActiviteId.Text.Trim())}). Désirez-vous enregistrer?";

                    if (MessageBox.Show(Message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        qitmEnregistrer_MenuItemActivated(null, null);
                    }
                }
                ViderEcran(txtClient.Text);

                if (string.IsNullOrWhiteSpace(txtClient.Text)) return;
                // A null result leaves the activity fields disabled, as in the Validating path.
                clientEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());

                if (clientEnCours != null)
                {
                    txtActiviteId.Enabled = true;
                    txtActiviteDetail.Enabled = true;
                    txtTransactionReference.Enabled = true;
                    txtUsager.Enabled = true;
                    btnActiviteSearch.Enabled = true;
                    btnTransactionSearch.Enabled = true;
                    btnUsagerSearch.Enabled = true;
                    labNomClient.Enabled = true;

                    labNomClient.Text = clientEnCours.Prenom + " " + clientEnCours.Nom;
                }

                // Lowered after the lookup, so a later Validating or Return press is ignored until
                // the user edits the number again.
                txtClient.Modified = false;

            }
        }

        #endregion
        #endregion

    }
}
