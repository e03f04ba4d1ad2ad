/*
 * Lets a user create, edit and delete AgendaBloquer records, each covering a date range in which
 * schedule types (installation, delivery, pickup, appointment) can be suspended and a comment can
 * be shown for chosen types. The grid runs in virtual mode: RemplirTbl reloads upcoming records
 * into lstAffAgenda and only sets the row count, and dgvAgenda_CellValueNeeded reads each cell
 * from that list by row index. Double-clicking a row copies its record into the edit fields and
 * sets agendaEnCours, so Enregistrer updates that record instead of inserting a new one. The
 * isModify flag, raised by the checkbox and text handlers, drives the save prompt shown before
 * clearing the screen or closing, and ViderEcran resets it along with agendaEnCours.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using Feuillet = RENSATIX.Strings.en_CA.GestionAgenda;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmGestionAgenda : QRibbonForm
    {
        #region Variables
        /// <summary>
        /// Records behind the grid, where grid row index equals list index; it stays null until the
        /// first RemplirTbl, which runs from the Shown handler and not from the constructor.
        /// </summary>
        List<AgendaBloquer> lstAffAgenda;
        /// <summary>
        /// Record loaded by a double-click for editing; when null, Enregistrer builds and inserts a
        /// new record instead of updating.
        /// </summary>
        AgendaBloquer agendaEnCours;
        /// <summary>
        /// True once any watched field changed since the last load, clear or save; the clear and
        /// closing handlers ask to save only when it is set.
        /// </summary>
        bool isModify;
        #endregion

        #region Contructeurs

        /// <summary>
        /// Constructeur de la classe frmGestionAgenda
        /// </summary>
        public frmGestionAgenda()
        {
            // InitializeComponent must run first because the two calls below write to the controls
            // and grid columns it creates.
            InitializeComponent();

            ChargerTraductions();
            Chargement();
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Charge les traductions
        /// </summary>
        void ChargerTraductions()
        {
            lblDu.Text = Feuillet.Du;
            lblAu.Text = Feuillet.Au;

            lblCommentaire.Text = Feuillet.Commentaire;
            // The grid columns are looked up by the Name values set in the designer, so these
            // strings must match those names.
            dgvAgenda.Columns["ColModeLiv"].HeaderText = Feuillet.ModeLivraison;
            dgvAgenda.Columns["ColDu"].HeaderText = Feuillet.Du;
            dgvAgenda.Columns["ColAu"].HeaderText = Feuillet.Au;
            dgvAgenda.Columns["ColCommentaire"].HeaderText = Feuillet.Commentaire;

            Text = Feuillet.GestionAgendaTitre;

            // The Feuillet resource covers only some texts; the remaining controls keep their
            // French designer text unless the English language is active, in which case they are
            // overwritten here.
            if (Langue.IsAnglais())
            {
                dgvAgenda.Columns["ColOnglet"].HeaderText = "Tab";
                qitmEnregistrer.Title = "Save";
                label2.Text = "Delivery mode";
                chkLivraison.Text = "Delivery";
                chkCueillette.Text = "Pickup";
                qitmViderEcran.Title = "Empty screen";
                qitmSupprimer.Title = "Delete";

                label4.Text = "For the selected period, suspend one or more schedule types";
                chkSuspendreLivraison.Text = "Delivery";
                chkSuspendreCueillette.Text = "Pickup";
                lblSuspendreCocherTout.Text = "Check all";
                label1.Text = "For the selected period, post a comment in today's schedule";
                label7.Text = "For which schedule types do you want to make your comment appear";
                lblCommentaireCocherTout.Text = "Check all";
                ColLivraison.HeaderText = "Delivery";
                ColCueillette.HeaderText = "Pickup";
                chkRendezVous.Text = "Appointment";
                chkSuspendreRendezVous.Text = "Appointment";
                ColRendezVous.HeaderText = "Appointment";
            }
        }

        /// <summary>
        /// Charge les commandes
        /// </summary>
        void Chargement()
        {
            // Both dates start at today, so the initial range is a single day.
            dtpDu.Date = DateTime.Now;
            dtpAu.Date = DateTime.Now;

            EvenementControle evt = new EvenementControle(this);
            evt.ActiverEntree(dtpAu.txtDate, dtpDu.txtDate);

            // The four comment-target boxes share CheckChangedEvent, which also enables or
            // disables the comment box, while the suspend boxes and comment text below only mark
            // the form modified.
            chkInstallation.CheckedChanged += new EventHandler(CheckChangedEvent);
            chkLivraison.CheckedChanged += new EventHandler(CheckChangedEvent);
            chkCueillette.CheckedChanged += new EventHandler(CheckChangedEvent);
            chkRendezVous.CheckedChanged += new EventHandler(CheckChangedEvent);

            chkSuspendreCueillette.CheckedChanged += new EventHandler(TextChangedEvent);
            chkSuspendreInstallation.CheckedChanged += new EventHandler(TextChangedEvent);
            chkSuspendreLivraison.CheckedChanged += new EventHandler(TextChangedEvent);
            chkSuspendreRendezVous.CheckedChanged += new EventHandler(TextChangedEvent);

            txtCommentaire.TextChanged += new EventHandler(TextChangedEvent);
        }


        /// <summary>
        /// Rempli le tableau d'affichage de l'agenda
        /// </summary>
        private void RemplirTbl()
        {
            Cursor = Cursors.AppStarting;

            dgvAgenda.Rows.Clear();

            // The list is fetched again on each call, so the grid reflects the database after
            // every insert, update or delete.
            lstAffAgenda = Singleton.GetInstance.GetDatabase.GetAgendaBloquer.GetLstAgendaBloquerAVenir();

            // In virtual mode these rows start empty and their cells are filled by
            // CellValueNeeded; Rows.Add(int) rejects a count below one, so an empty list leaves
            // the grid with no rows.
            if (lstAffAgenda.Count > 0)
                dgvAgenda.Rows.Add(lstAffAgenda.Count);

            // Adding rows can leave a row selected, so the selection is cleared after reloading.
            dgvAgenda.ClearSelection();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Supprime les informations du formulaire
        /// </summary>
        private void ViderEcran()
        {
            // The date pickers are not reset here, so a cleared screen keeps the last range
            // entered.
            txtCommentaire.ResetText();
            chkInstallation.Checked = false;
            chkLivraison.Checked = false;
            chkCueillette.Checked = false;
            chkRendezVous.Checked = false;
            
            chkSuspendreCueillette.Checked = false;
            chkSuspendreInstallation.Checked = false;
            chkSuspendreLivraison.Checked = false;
            chkSuspendreRendezVous.Checked = false;

            lblModification.Visible = false;

            // Dropping the edited record makes the next save an insert.
            agendaEnCours = null;

            foreach (int i in chkModeLivraison.CheckedIndices)
                chkModeLivraison.SetItemCheckState(i, CheckState.Unchecked);

            // Unchecking the boxes above fires the CheckedChanged handlers, which set isModify and
            // enable Save, so the flag and buttons must be reset after them.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmSupprimer.Enabled = false;
        }

        /// <summary>
        /// À l'évènement checkedchanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckChangedEvent(object sender, EventArgs e)
        {
            // A checked box always enables the comment controls, but an uncheck disables them only
            // when none of the four boxes remain checked. For example, with Livraison and
            // Cueillette checked, unchecking Livraison leaves the comment box enabled.
            if (((CheckBox)sender).Checked)
            {
                chkModeLivraison.Enabled = true;
                txtCommentaire.Enabled = true;
            }
            else if (!(chkInstallation.Checked || chkLivraison.Checked || chkCueillette.Checked || chkRendezVous.Checked))
            {
                chkModeLivraison.Enabled = false;
                txtCommentaire.Enabled = false;
            }

            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Afficher l'enregistrer quand un text est changé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        #endregion

        #region Événements

        /// <summary>
        /// Sauvegarde
        /// </summary>
        /// <returns></returns>
        bool Enregistrer()
        {
            // Checks run in order: start date, end date, then at least one suspension or a
            // non-blank comment; the first failure returns false without saving, which lets the
            // callers cancel a clear or a close. A date equal to the date of DateTime.MinValue
            // counts as empty.
            if (string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) || dtpDu.Date.Date == DateTime.MinValue.Date)
            {
                // The highlighted field gets its normal color back in the matching DateValide
                // handler.
                dtpDu.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDu.txtDate.Focus();
                return false;
            }
            else if (string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) || dtpAu.Date.Date == DateTime.MinValue.Date)
            {
                dtpAu.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpAu.txtDate.Focus();
                return false;
            }
            else if (!chkSuspendreCueillette.Checked && !chkSuspendreInstallation.Checked && !chkSuspendreLivraison.Checked && !chkSuspendreRendezVous.Checked && string.IsNullOrWhiteSpace(txtCommentaire.Text))
            {
                string message;

                if (Langue.IsAnglais())
                    message = "You must suspend at least one schedule type or enter a comment";
                else
                    message = "Vous devez suspendre au moins un type à l'horaire ou bien saisir un commentaire";

                MessageBox.Show(message, "Attention");

                return false;
            }
            else
            {
                Cursor = Cursors.AppStarting;

                if (agendaEnCours != null)
                {
                    agendaEnCours.Du = dtpDu.Date;
                    agendaEnCours.Au = dtpAu.Date;
                    // The comment is trimmed and upper-cased before storing, so " fermé " is saved
                    // as "FERMÉ".
                    agendaEnCours.Commentaire = txtCommentaire.Text.Trim().ToUpper();
                    agendaEnCours.CommentaireInstallation = chkInstallation.Checked;
                    agendaEnCours.CommentaireLivraison = chkLivraison.Checked;
                    agendaEnCours.CommentaireCueillette = chkCueillette.Checked;
                    agendaEnCours.CommentaireRendezVous = chkRendezVous.Checked;
                    agendaEnCours.SuspendreCueillette = chkSuspendreCueillette.Checked;
                    agendaEnCours.SuspendreInstallation = chkSuspendreInstallation.Checked;
                    agendaEnCours.SuspendreLivraison = chkSuspendreLivraison.Checked;
                    agendaEnCours.SuspendreRendezVous = chkSuspendreRendezVous.Checked;

                    // The loaded record is changed in place and then updated; the branch below
                    // builds a new record from the same fields and inserts it.
                    agendaEnCours.Update(null, null);
                }
                else
                {
                    AgendaBloquer agenda = new AgendaBloquer(0, dtpDu.Date, dtpAu.Date, txtCommentaire.Text.Trim().ToUpper());
                    agenda.CommentaireInstallation = chkInstallation.Checked;
                    agenda.CommentaireLivraison = chkLivraison.Checked;
                    agenda.CommentaireCueillette = chkCueillette.Checked;
                    agenda.CommentaireRendezVous = chkRendezVous.Checked;
                    agenda.SuspendreCueillette = chkSuspendreCueillette.Checked;
                    agenda.SuspendreInstallation = chkSuspendreInstallation.Checked;
                    agenda.SuspendreLivraison = chkSuspendreLivraison.Checked;
                    agenda.SuspendreRendezVous = chkSuspendreRendezVous.Checked;

                    agenda.Insert(null, null);
                }

                // The form is cleared before reloading because agendaEnCours points into the list
                // that RemplirTbl is about to replace.
                ViderEcran();
                RemplirTbl();

                Cursor = Cursors.Default;

                return true;
            }

        }

        /// <summary>
        /// Closing goes through the FormClosing handler, so unsaved changes still trigger the
        /// prompt.
        /// </summary>
        private void qRabQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void dgvAgenda_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows beyond the list are skipped, so the grid never indexes past the records it was
            // built from.
            if (e.RowIndex > -1 && e.RowIndex < lstAffAgenda.Count)
            {
                AgendaBloquer agenda = lstAffAgenda[e.RowIndex];

                // Dates appear only on agenda-type rows, and a suspension column shows SUSPENDU or
                // SUSPENDED only when its flag is set; otherwise the cell stays empty.
                // ColSupprimer has no case here, so that column shows its column image.
                switch (dgvAgenda.Columns[e.ColumnIndex].Name)
                {
                    case "ColDu":
                        if (agenda.TypeDeLigne == AgendaBloquer.TypeLigne.agenda)
                            e.Value = agenda.Du.ToShortDateString();
                        break;
                    case "ColAu":
                        if (agenda.TypeDeLigne == AgendaBloquer.TypeLigne.agenda)
                            e.Value = agenda.Au.ToShortDateString();
                        break;
                    case "ColModeLiv":
                        if(Langue.IsAnglais())
                            e.Value = agenda.ModeLivraisonAn;
                        else
                            e.Value = agenda.ModeLivraisonFr;
                        break;
                    case "ColCommentaire":
                        e.Value = agenda.Commentaire;
                        break;
                    case "ColOnglet":
                        break;
                    case "ColInstallation":
                        if (agenda.SuspendreInstallation)
                            e.Value = Langue.IsAnglais() ? "SUSPENDED" : "SUSPENDU";
                        break;
                    case "ColLivraison":
                        if (agenda.SuspendreLivraison)
                            e.Value = Langue.IsAnglais() ? "SUSPENDED" : "SUSPENDU";
                        break;
                    case "ColCueillette":
                        if (agenda.SuspendreCueillette)
                            e.Value = Langue.IsAnglais() ? "SUSPENDED" : "SUSPENDU";
                        break;
                    case "ColRendezVous":
                        if (agenda.SuspendreRendezVous)
                            e.Value = Langue.IsAnglais() ? "SUSPENDED" : "SUSPENDU";
                        break;
                }
            }
        }

        /// <summary>
        /// Both date handlers keep the end on or after the start by pulling Au up to Du. For
        /// example, with Au on the 10th and Du set to the 15th, Au becomes the 15th.
        /// </summary>
        private void dtpDu_DateValide(object sender, EventArgs e)
        {
            dtpDu.txtDate.BackColor = SystemColors.Window;

            if (dtpAu.Date.Date < dtpDu.Date.Date)
                dtpAu.Date = dtpDu.Date;
        }

        private void dtpAu_DateValide(object sender, EventArgs e)
        {
            dtpAu.txtDate.BackColor = SystemColors.Window;

            if (dtpAu.Date.Date < dtpDu.Date.Date)
                dtpAu.Date = dtpDu.Date;
        }

        private void dgvAgenda_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the last column, the delete image column, act here.
            if (e.RowIndex >= 0 && e.ColumnIndex == dgvAgenda.ColumnCount - 1)
            {
                // Agenda rows delete the whole record with its comment, while delivery-mode rows
                // remove only that mode through DeleteModeLivraison; each asks for confirmation
                // first.
                if (lstAffAgenda[e.RowIndex].TypeDeLigne == AgendaBloquer.TypeLigne.agenda)
                {
                    string message;

                    if (Langue.IsAnglais())
                        message = "Would you like to delete this comment and its blocked delivery modes from the schedule?";
                    else
                        message = "Désirez-vous supprimer ce commentaire et ses modes de livraison bloqués de l'horaire?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                        return;

                    lstAffAgenda[e.RowIndex].Delete(null, null);
                }
                else if (lstAffAgenda[e.RowIndex].TypeDeLigne == AgendaBloquer.TypeLigne.modelivraison)
                {
                    string message;

                    if (Langue.IsAnglais())
                        message = "Would you like to delete this blocked delivery mode from the schedule?";
                    else
                        message = "Désirez-vous supprimer ce mode de livraison bloqué de l'horaire?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                        return;

                    lstAffAgenda[e.RowIndex].DeleteModeLivraison();
                }

                RemplirTbl();

                // After the reload, the grid scrolls back to the clicked position only if a row
                // still exists there. For example, deleting row 5 of six rows leaves rows 0 to 4,
                // so no scroll happens.
                if (e.RowIndex < dgvAgenda.RowCount)
                    dgvAgenda.FirstDisplayedScrollingRowIndex = e.RowIndex;
            }
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Enregistrer();
        }

        private void txtCommentaire_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                e.Handled = true;
        }

        private void frmGestionAgenda_Shown(object sender, EventArgs e)
        {
            // Refresh paints the form before the database load in RemplirTbl, which fills the grid
            // for the first time.
            Refresh();
            RemplirTbl();
        }

        /// <summary>
        /// Each assignment fires that box's CheckedChanged handler, so this link also marks the
        /// form modified.
        /// </summary>
        private void lblSuspendreCocherTout_Click(object sender, EventArgs e)
        {
            chkSuspendreCueillette.Checked = true;
            chkSuspendreInstallation.Checked = true;
            chkSuspendreLivraison.Checked = true;
            chkSuspendreRendezVous.Checked = true;
        }

        private void lblCommentaireCocherTout_Click(object sender, EventArgs e)
        {
            // Through CheckChangedEvent this also enables the comment box.
            chkCueillette.Checked = true;
            chkInstallation.Checked = true;
            chkLivraison.Checked = true;
            chkRendezVous.Checked = true;
        }

        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Yes saves first and stops the clear if validation fails, leaving the entered data in
            // place; No discards the changes.
            if (isModify)
            {
                string message;

                if (Langue.IsAnglais())
                    message = "Some changes have been made to the current schedule. Do you want to save?";
                else
                    message = "Certaines modifications ont été apporté à l'horaire en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            ViderEcran();
        }

        private void frmGestionAgenda_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string message;

                if (Langue.IsAnglais())
                    message = "Some changes have been made to the current schedule. Do you want to save?";
                else
                    message = "Certaines modifications ont été apporté à l'horaire en cours. Désirez-vous enregistrer?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // A failed save cancels the close so the user can correct the highlighted
                    // field.
                    if (!Enregistrer()) e.Cancel = true;
                }
            }
        }

        private void dgvAgenda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        { 
            // The record is taken from the single selected row rather than from e.RowIndex; the
            // grid uses full-row selection without multi-select.
            if(e.RowIndex > -1 && lstAffAgenda != null)
                if (dgvAgenda.SelectedRows.Count == 1)
                {
                    agendaEnCours = lstAffAgenda[dgvAgenda.SelectedRows[0].Index];
                    dtpDu.Date = agendaEnCours.Du;
                    dtpAu.Date = agendaEnCours.Au;

                    chkSuspendreCueillette.Checked = agendaEnCours.SuspendreCueillette;
                    chkSuspendreInstallation.Checked = agendaEnCours.SuspendreInstallation;
                    chkSuspendreLivraison.Checked = agendaEnCours.SuspendreLivraison;
                    chkSuspendreRendezVous.Checked = agendaEnCours.SuspendreRendezVous;

                    chkCueillette.Checked = agendaEnCours.CommentaireCueillette;
                    chkInstallation.Checked = agendaEnCours.CommentaireInstallation;
                    chkLivraison.Checked = agendaEnCours.CommentaireLivraison;
                    chkRendezVous.Checked = agendaEnCours.CommentaireRendezVous;

                    txtCommentaire.Text = agendaEnCours.Commentaire;

                    lblModification.Visible = true;

                    // Filling the fields above fires the change handlers, so the modified flag and
                    // Save are reset after loading, and only Delete stays enabled.
                    isModify = false;
                    qitmEnregistrer.Enabled = false;
                    qitmSupprimer.Enabled = true;
                }
        }

        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Delete acts only on a record loaded by a double-click; without one the command does
            // nothing.
            if (agendaEnCours == null)
                return;

            string message;

            if (Langue.IsAnglais())
                message = "Do you want to delete this schedule?";
            else
                message = "Désirez-vous supprimer cette horaire?";

            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                return;

            // After the record is deleted, the form is cleared and the grid reloaded, just as
            // after a save.
            agendaEnCours.Delete(null, null);
            ViderEcran();
            RemplirTbl();
        }

        #endregion
    }
}
