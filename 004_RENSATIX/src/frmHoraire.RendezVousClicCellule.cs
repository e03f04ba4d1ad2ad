/*
 * Handles clicks and edits in the appointment grid dgvRendezVous, a virtual-mode grid whose row
 * index is used directly as an index into lstRendezVous. CellClick uses the column name to choose
 * an action for the clicked row: open the billing transaction, change the status, edit the
 * delivery, edit the occurrence, or show related dates. Most of these open a modal form and then
 * reload the rows or repaint them. When a counter user is set in Auth.UsagerComptoir, the code
 * asks for a PIN and puts the chosen user into Auth.Usager for the duration of the dialog, then
 * puts the counter user back. CellContentClick commits checkbox edits at once, so CellValuePushed
 * can save the checkbox and the comment to the database and show a short confirmation label.
 */
#region

using MySql.Data.MySqlClient;
using RENSATIX.CRM;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Properties;
using RENSATIX.VirtualMode;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion

namespace RENSATIX
{
    public partial class frmHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Opens the form that matches the clicked column; clicks in any column not named in the
        /// switch do nothing.
        /// </summary>
        private void dgvRendezVous_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give a row index of -1. The upper bound keeps the index inside
            // lstRendezVous, because the grid may show more rows than the list holds.
            if (e.RowIndex > -1 && e.RowIndex < lstRendezVous.Count)
            {
                // The switch matches on the column Name, so renaming a column in the designer
                // turns off its action without any error.
                switch (dgvRendezVous.Columns[e.ColumnIndex].Name)
                {
                    #region ColReferenceRV

                    case "ColReferenceRV":
                        // Only rows that have a transaction reference (greater than 0) and are not
                        // flagged AutreCompagnie can open billing.
                        if (lstRendezVous[e.RowIndex].Reference > 0 && lstRendezVous[e.RowIndex].AutreCompagnie == false)
                        {
                            // In counter mode, the person at the desk must identify with a PIN and
                            // the billing permission is checked on that person. Otherwise the
                            // permission of the logged-in Auth.Usager is checked.
                            if (Auth.UsagerComptoir != null)
                            {
                                // il faut demander le noà casque
                                frmSaisirNip frm = new frmSaisirNip("");
                                // The PIN dialog is modal, so UsagerSelectionne is read only after
                                // it closes.
                                frm.ShowDialog();
                                // A null UsagerSelectionne (for example, the dialog was closed
                                // without a valid PIN) ends the click silently, with no message.
                                if (frm.UsagerSelectionne != null)
                                {
                                    // The permission is checked on the user who typed the PIN, not
                                    // on the counter user.
                                    if (frm.UsagerSelectionne.Permissions.Facturation == true)
                                    {
                                        // The identified user becomes Auth.Usager before the
                                        // transaction form is built, so that form runs under this
                                        // person's identity.
                                        Auth.Usager = frm.UsagerSelectionne;
                                        // The appointment reference is turned into a transaction
                                        // id, and the transaction form is opened as a modal dialog
                                        // in counter mode.
                                        frmTransaction2 ftransac = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(lstRendezVous[e.RowIndex].Reference));
                                        ftransac.ShowDialog();

                                        // Because ShowDialog blocks, this restore runs only after
                                        // the transaction form closes. The counter user then
                                        // becomes the active user again.
                                        if (Auth.UsagerComptoir != null)
                                        {
                                            // on remet l"usager comptoir parce qu'il pourrait avoir été modifié dans la facture
                                            Auth.Usager = Auth.UsagerComptoir;
                                        }
                                    }
                                    else
                                    {
                                        // interdire l'accès
                                        string mess;
                                        // The message text follows the interface language: English
                                        // when Langue.IsAnglais() is true, French otherwise.
                                        if (Langue.IsAnglais()) mess = "Access denied"; else mess = "Accès refusé";
                                        MessageBox.Show(mess, "Attention");
                                    }
                                }
                            }
                            else
                            {
                                // Outside counter mode, no PIN is asked and the current user's
                                // billing permission decides.
                                if (Auth.Usager.Permissions.Facturation == true)
                                {
                                    // l utilise a le droit
                                    FormWindowState FS = this.WindowState;
                                    // The form's window state is saved, set to Normal while the
                                    // child form is created and shown, and then set back, so this
                                    // form ends in the state it had before.
                                    this.WindowState = FormWindowState.Normal;
                                    frmTransaction2 ftransac = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(lstRendezVous[e.RowIndex].Reference));
                                    // Here the transaction form is a non-modal child of the same
                                    // MDI parent as this form. Show returns at once, unlike the
                                    // counter-mode branch.
                                    ftransac.MdiParent = this.MdiParent;
                                    ftransac.Show();
                                    this.WindowState = FS;
                                    // Focus is given to the new transaction window after this
                                    // form's state is set back.
                                    ftransac.Focus();
                                }
                                else
                                {
                                    // l'utilisateur n'a pas le droit
                                    string mess;
                                    if (Langue.IsAnglais()) mess = "Access denied"; else mess = "Accès refusé";
                                    MessageBox.Show(mess, "Attention");
                                }
                            }
                        }
                        break;

                    #endregion

                    #region ColStatutRV

                    // Status changes are refused for rows flagged AutreCompagnie, and no refresh
                    // happens for them.
                    case "ColStatutRV":
                        if (lstRendezVous[e.RowIndex].AutreCompagnie == false)
                        {
                            // With CRM active, a CRM appointment linked to the occurrence has
                            // priority over the plain status form.
                            if (Singleton.GetInstance.GetCrmActif)
                            {
                                //verifier si un rendez-vous est associé
                                Comptabilite.Client.Note.RendezVousNote rendvz = Singleton.GetInstance.GetDatabase.GetCrm.GetRendezVousParOccurenceID(lstRendezVous[e.RowIndex].IdOccurence);

                                // When a CRM appointment exists, its note is edited and then the
                                // parent activity is brought up to date from the next appointment
                                // still planned.
                                if (rendvz != null)
                                {
                                    // The note is loaded from the appointment's IdNote_RV, and the
                                    // activity from the note's IdActivite.
                                    Comptabilite.Client.Note note = Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdNote(rendvz.IdNote_RV);

                                    Comptabilite.Client.Activite activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(note.IdActivite);

                                    frmModifierRendezvous frm = new frmModifierRendezvous(note);

                                    // The appointment editor is modal, so the next date is
                                    // computed from the state saved by that editor.
                                    frm.ShowDialog();
                                    // getProchainDatePourRDV returns DateTime.MinValue as the
                                    // marker for "no further appointment" on this activity.
                                    DateTime DateSuivante = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(activite.IdActivite);

                                    // With no further appointment, the activity loses its due
                                    // date, note text and note link and is marked complete.
                                    if (DateSuivante == DateTime.MinValue)
                                    {
                                        //plus de rendez-vous pour cette activité
                                        activite.DateDu = null;
                                        activite.Details_note = "";
                                        activite.IdNote = 0;
                                        activite.Statut = Comptabilite.Client.Activite.Status.complete;

                                        // Update is called on each path so the recomputed activity
                                        // is written back.
                                        activite.Update();
                                    }
                                    else
                                    {
                                        // Otherwise the activity's due date becomes the next
                                        // appointment date, and it takes that appointment's note.
                                        activite.DateDu = DateSuivante;
                                        Comptabilite.Client.Note noteSuivante = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(activite.IdActivite);

                                        // The activity stores the next note's body in upper case
                                        // as its details text.
                                        activite.Details_note = noteSuivante.Corps.ToUpper();
                                        activite.IdNote = noteSuivante.IdNote;
                                        activite.Statut = Comptabilite.Client.Activite.Status.avenir;

                                        // Only general activities take the next note's user as
                                        // their assigned user. Other activity types keep their
                                        // current user.
                                        if (activite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                        {
                                            activite.IdUsager = noteSuivante.IdUsager;
                                        }

                                        activite.Update();
                                    }
                                }
                                else if (lstRendezVous[e.RowIndex].IdOccurence != 0)
                                {
                                    // utilisation du nouveau formulaire
                                    frmChangerStatut frmOccurence = new frmChangerStatut(InstallationOccurence.GetOccurenceParId(lstRendezVous[e.RowIndex].IdOccurence));
                                    // The status form opens for the occurrence only when
                                    // IdOccurence is non-zero. With CRM active, no appointment and
                                    // no occurrence, nothing opens.
                                    frmOccurence.ShowDialog();
                                }
                            }
                            else
                            {
                                // utilisation du nouveau formulaire
                                frmChangerStatut frmOccurence = new frmChangerStatut(InstallationOccurence.GetOccurenceParId(lstRendezVous[e.RowIndex].IdOccurence));
                                // Without CRM, the status form opens for the row's IdOccurence
                                // with no check on its value.
                                frmOccurence.ShowDialog();
                            }
                            // The rows are reloaded after every path in this branch, even when no
                            // form was opened.
                            Rafraichir();
                        }
                        break;

                    #endregion

                    #region ColLivraisonRV

                    case "ColLivraisonRV":
                        // A delivery is opened only when the row has a non-blank delivery number
                        // and is not flagged AutreCompagnie.
                        if (string.IsNullOrWhiteSpace(lstRendezVous[e.RowIndex].Livraison) == false && lstRendezVous[e.RowIndex].AutreCompagnie == false)
                        {
                            //charger livraison pour modifier
                            Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstRendezVous[e.RowIndex].Livraison);

                            // An unknown delivery number leaves the click without effect.
                            if (livraison != null)
                            {
                                // The preparation form is opened in modification mode, with the
                                // transaction id, the caller type and the delivery number.
                                frmBonPreparation frmLivraison = new frmBonPreparation(livraison.IdTransaction,frmBonPreparation.Action.modification, frmBonPreparation.AppelePar.livraison, lstRendezVous[e.RowIndex].Livraison);
                                frmLivraison.ShowDialog();


                                // on refresh le formulaire
                                livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstRendezVous[e.RowIndex].Livraison);
                                // The delivery is read again after the dialog so that its DocRemis
                                // flag is copied into the row's DirectePlanRemis. This keeps the
                                // checkbox column in step with changes made in the form.
                                lstRendezVous[e.RowIndex].DirectePlanRemis = livraison.DocRemis;

                                // Repainting makes the virtual grid read its cell values again, so
                                // the updated flag is shown without a full reload.
                                this.Refresh();

                            }
                        }
                        break;

                    #endregion

                    #region ColModifierRV

                    case "ColModifierRV":
                        // Editing needs an assignment, a status that is neither of the statuses
                        // whose Numero is 5 or 6 in LstStatutInstallation, and a row not flagged
                        // AutreCompagnie.
                        if (lstRendezVous[e.RowIndex].IdAssignation > 0
                            && lstRendezVous[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id
                            && lstRendezVous[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id
                            && lstRendezVous[e.RowIndex].AutreCompagnie == false)
                        {
                            // In the CRM path, a user without HoraireModifier leaves at once. A
                            // linked CRM appointment then has priority over the occurrence editor.
                            if (Singleton.GetInstance.GetCrmActif)
                            {
                                //verifier si l'utilisateur à le droit
                                if (Auth.Usager.Permissions.HoraireModifier == false) return;

                                //verifier si un rendez-vous est associé
                                Comptabilite.Client.Note.RendezVousNote rendvz = Singleton.GetInstance.GetDatabase.GetCrm.GetRendezVousParOccurenceID(lstRendezVous[e.RowIndex].IdOccurence);

                                // Same sequence as in the status column: the CRM appointment is
                                // edited, then the parent activity is recomputed from the next
                                // planned appointment.
                                if (rendvz != null)
                                {
                                    Comptabilite.Client.Note note = Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdNote(rendvz.IdNote_RV);

                                    Comptabilite.Client.Activite activite = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(note.IdActivite);

                                    frmModifierRendezvous frm = new frmModifierRendezvous(note);

                                    frm.ShowDialog();
                                    // DateTime.MinValue again means that no appointment is left
                                    // for the activity.
                                    DateTime DateSuivante = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(activite.IdActivite);

                                    // With no date left, the activity is cleared and marked
                                    // complete.
                                    if (DateSuivante == DateTime.MinValue)
                                    {
                                        //plus de rendez-vous pour cette activité
                                        activite.DateDu = null;
                                        activite.Details_note = "";
                                        activite.IdNote = 0;
                                        activite.Statut = Comptabilite.Client.Activite.Status.complete;

                                        activite.Update();
                                    }
                                    else
                                    {
                                        // Otherwise the activity points to the next appointment's
                                        // date and note and is marked upcoming.
                                        activite.DateDu = DateSuivante;
                                        Comptabilite.Client.Note noteSuivante = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(activite.IdActivite);

                                        activite.Details_note = noteSuivante.Corps.ToUpper();
                                        activite.IdNote = noteSuivante.IdNote;
                                        activite.Statut = Comptabilite.Client.Activite.Status.avenir;

                                        // Only general activities are reassigned to the next
                                        // note's user.
                                        if (activite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                        {
                                            activite.IdUsager = noteSuivante.IdUsager;
                                        }

                                        activite.Update();
                                    }

                                    //il faut refresh le tableau
                                    Rafraichir();
                                }
                                else
                                {
                                    // This is the same assignment and status test as the outer
                                    // condition, used here when no CRM appointment is linked. The
                                    // occurrence editor then opens.
                                    if (lstRendezVous[e.RowIndex].IdAssignation > 0
                                        && lstRendezVous[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id
                                        && lstRendezVous[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id)
                                    {
                                        //verifier si l'utilisateur à le droit
                                        if (Auth.Usager.Permissions.HoraireModifier == false) return;

                                        // In counter mode, the current user must already have
                                        // HoraireModifier and the user identified by PIN must have
                                        // it too.
                                        if (Auth.UsagerComptoir != null)
                                        {
                                            // il faut demander le noà casque
                                            frmSaisirNip frm = new frmSaisirNip("");
                                            frm.ShowDialog();
                                            // Cancelling the PIN dialog leaves the grid unchanged,
                                            // with no message.
                                            if (frm.UsagerSelectionne != null)
                                            {
                                                if (frm.UsagerSelectionne.Permissions.HoraireModifier == true)
                                                {
                                                    // The identified user is active only while the
                                                    // occurrence editor is open.
                                                    Auth.Usager = frm.UsagerSelectionne;

                                                    // The occurrence editor receives both the assignment
                                                    // id and the occurrence id of the clicked row.
                                                    frmModifierOccurence frmOccurence = new frmModifierOccurence(lstRendezVous[e.RowIndex].IdAssignation, lstRendezVous[e.RowIndex].IdOccurence);
                                                    frmOccurence.ShowDialog();

                                                    // The counter user is put back after the modal
                                                    // editor closes.
                                                    if (Auth.UsagerComptoir != null)
                                                    {
                                                        // on remet l"usager comptoir parce qu'il pourrait avoir été modifié dans la facture
                                                        Auth.Usager = Auth.UsagerComptoir;
                                                    }

                                                    // on sauvegarde la cellule selected
                                                    int selected = -1;
                                                    // The selection is saved as a row position taken
                                                    // from the first selected cell, because the reload
                                                    // loses it. This means the selection follows the
                                                    // position, not the appointment.
                                                    if (dgvRendezVous.SelectedCells.Count > 0) selected = dgvRendezVous.SelectedCells[0].RowIndex;

                                                    // on refresh le tableau	
                                                    Rafraichir();

                                                    // The saved position is selected again only if it is
                                                    // still inside the reloaded list; the selection
                                                    // lands on the reference cell. For example, if row 7
                                                    // was selected and the list now has 5 rows, nothing
                                                    // is selected.
                                                    if (selected >= 0 && selected < lstRendezVous.Count) dgvRendezVous.Rows[selected].Cells["ColReferenceRV"].Selected = true;
                                                }
                                                else
                                                {
                                                    // interdire l'accès
                                                    string mess;
                                                    if (Langue.IsAnglais()) mess = "Access denied"; else mess = "Accès refusé";
                                                    MessageBox.Show(mess, "Attention");
                                                }

                                            }
                                        }
                                        else
                                        {
                                            // Outside counter mode, the editor opens directly
                                            // under the current user.
                                            frmModifierOccurence frmOccurence = new frmModifierOccurence(lstRendezVous[e.RowIndex].IdAssignation, lstRendezVous[e.RowIndex].IdOccurence);
                                            frmOccurence.ShowDialog();

                                            // on sauvegarde la cellule selected
                                            int selected = -1;
                                            // The selected row position is saved before the
                                            // reload, as in the counter-mode path.
                                            if (dgvRendezVous.SelectedCells.Count > 0) selected = dgvRendezVous.SelectedCells[0].RowIndex;

                                            // on refresh le tableau	
                                            Rafraichir();

                                            // The reference cell at the saved position is selected
                                            // again when it still exists.
                                            if (selected >= 0 && selected < lstRendezVous.Count) dgvRendezVous.Rows[selected].Cells["ColReferenceRV"].Selected = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without CRM, the occurrence editor path is the same as in the
                                // CRM branch when no appointment is linked.
                                if (lstRendezVous[e.RowIndex].IdAssignation > 0
                                    && lstRendezVous[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id
                                    && lstRendezVous[e.RowIndex].IdStatut != Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id)
                                {
                                    //verifier si l'utilisateur à le droit
                                    if (Auth.Usager.Permissions.HoraireModifier == false) return;

                                    // In counter mode, a PIN is asked, and the identified user
                                    // must also have HoraireModifier.
                                    if (Auth.UsagerComptoir != null)
                                    {
                                        // il faut demander le noà casque
                                        frmSaisirNip frm = new frmSaisirNip("");
                                        frm.ShowDialog();
                                        if (frm.UsagerSelectionne != null)
                                        {
                                            if (frm.UsagerSelectionne.Permissions.HoraireModifier == true)
                                            {
                                                // The identified user replaces Auth.Usager until the
                                                // editor closes.
                                                Auth.Usager = frm.UsagerSelectionne;

                                                frmModifierOccurence frmOccurence = new frmModifierOccurence(lstRendezVous[e.RowIndex].IdAssignation, lstRendezVous[e.RowIndex].IdOccurence);
                                                frmOccurence.ShowDialog();

                                                // The counter user is put back after the editor.
                                                if (Auth.UsagerComptoir != null)
                                                {
                                                    // on remet l"usager comptoir parce qu'il pourrait avoir été modifié dans la facture
                                                    Auth.Usager = Auth.UsagerComptoir;
                                                }

                                                // on sauvegarde la cellule selected
                                                int selected = -1;
                                                // The first selected cell's row position is saved so
                                                // it can be selected again after the reload.
                                                if (dgvRendezVous.SelectedCells.Count > 0) selected = dgvRendezVous.SelectedCells[0].RowIndex;

                                                // on refresh le tableau	
                                                Rafraichir();

                                                // The reference cell at the saved position is
                                                // selected again only if that position is still
                                                // inside the list.
                                                if (selected >= 0 && selected < lstRendezVous.Count) dgvRendezVous.Rows[selected].Cells["ColReferenceRV"].Selected = true;

                                            }
                                            else
                                            {
                                                // interdire l'accès
                                                string mess;
                                                if (Langue.IsAnglais()) mess = "Access denied"; else mess = "Accès refusé";
                                                MessageBox.Show(mess, "Attention");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without a counter user, the editor opens directly, with
                                        // no PIN.
                                        frmModifierOccurence frmOccurence = new frmModifierOccurence(lstRendezVous[e.RowIndex].IdAssignation, lstRendezVous[e.RowIndex].IdOccurence);
                                        frmOccurence.ShowDialog();

                                        // on sauvegarde la cellule selected
                                        int selected = -1;
                                        // The selection position is saved before the reload.
                                        if (dgvRendezVous.SelectedCells.Count > 0) selected = dgvRendezVous.SelectedCells[0].RowIndex;

                                        // on refresh le tableau	
                                        Rafraichir();

                                        // The reference cell is selected again when the saved
                                        // position is still valid.
                                        if (selected >= 0 && selected < lstRendezVous.Count) dgvRendezVous.Rows[selected].Cells["ColReferenceRV"].Selected = true;
                                    }
                                }
                            }
                        }
                        break;

                    #endregion

                    #region ColDateConnexeRV

                    case "ColDateConnexeRV":
                        // Related dates are shown only for assigned rows that have the DateConnexe
                        // flag and are not flagged AutreCompagnie.
                        if (lstRendezVous[e.RowIndex].IdAssignation > 0 && lstRendezVous[e.RowIndex].DateConnexe && lstRendezVous[e.RowIndex].AutreCompagnie == false)
                        {
                            // The form receives the assignment id and DateEnCours. It is modal and
                            // is followed by no reload.
                            frmDateConnexe frm = new frmDateConnexe(lstRendezVous[e.RowIndex].IdAssignation, DateEnCours);
                            frm.ShowDialog();
                        }
                        break;

                        #endregion
                }
            }
        }

        /// <summary>
        /// A grid in virtual mode raises this event when a cell edit is committed. The new value is
        /// written into the matching lstRendezVous item and saved.
        /// </summary>
        private void dgvRendezVous_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // The same row bounds as in CellClick keep the index inside lstRendezVous.
            if (e.RowIndex > -1 && e.RowIndex < lstRendezVous.Count)
            {
                switch (dgvRendezVous.Columns[e.ColumnIndex].Name)
                {
                    case "ColDirectivesRV":
                        // The checkbox column pushes a boxed bool, which is stored on the row
                        // before UpdateDirectivePlanRemis is called.
                        lstRendezVous[e.RowIndex].DirectePlanRemis = (bool)e.Value;
                        lstRendezVous[e.RowIndex].UpdateDirectivePlanRemis();
                        // The confirmation text follows the interface language, like the access
                        // messages.
                        if (Langue.IsAnglais() == true) lblEnregistrer.Text = "\"Instructions and plans submitted\" saved"; else lblEnregistrer.Text = "« Directives et plans remis » enregistré";
                        lblEnregistrer.Visible = true;
                        // A background task waits three seconds and then hides the label through
                        // BeginInvoke, so the change runs on the UI thread. The IsHandleCreated
                        // check matters because BeginInvoke throws when the control has no window
                        // handle, for example after the form closed.
                        Task.Run(() => { Thread.Sleep(3000); if (lblEnregistrer.IsHandleCreated == true) { lblEnregistrer.BeginInvoke((Action)(() => { lblEnregistrer.Visible = false; })); } });

                        break;

                    case "ColCommentaireRV":
                        // A cleared comment arrives as null. It is replaced by an empty string, so
                        // an empty text is saved and stored on the rows.
                        if (e.Value == null) e.Value = string.Empty;
                        // The comment is saved against the occurrence, not against the single row.
                        InstallationOccurence.UpdateCommentaire(lstRendezVous[e.RowIndex].IdOccurence, (string)e.Value);
                        // Every row with the same IdOccurence gets the new comment, so duplicate
                        // rows of one occurrence show the same text without a reload.
                        lstRendezVous.FindAll(l => l.IdOccurence == lstRendezVous[e.RowIndex].IdOccurence).ForEach(l => l.Commentaire = (string)e.Value );

                        if (Langue.IsAnglais() == true) lblEnregistrer.Text = "Comment saved"; else lblEnregistrer.Text = "Commentaire enregistré";
                        lblEnregistrer.Visible = true;
                        // The label is hidden three seconds later, using the same background-task
                        // pattern as the checkbox column.
                        Task.Run(() => { Thread.Sleep(3000); if (lblEnregistrer.IsHandleCreated == true) { lblEnregistrer.BeginInvoke((Action)(() => { lblEnregistrer.Visible = false; })); } });


                        // The repaint makes the virtual grid read the comment again for the other
                        // rows that were just updated.
                        this.Refresh();

                        break;
                }
            }
        }

        /// <summary>
        ///     Clic sur le contenu de la cellule
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvRendezVous_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on headers or outside the list are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstRendezVous.Count)
            {
                switch (dgvRendezVous.Columns[e.ColumnIndex].Name)
                {
                    case "ColDirectivesRV":
                        // A checkbox cell keeps its new value in edit mode until the edit ends.
                        // EndEdit commits it right away, so CellValuePushed saves the flag on the
                        // click itself instead of when the user leaves the cell.
                        dgvRendezVous.EndEdit();
                        break;
                }
            }
        }
    }
}
