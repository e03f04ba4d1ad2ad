/*
 * Handles the attestation, hourly-rate and general tabs of the supplier form. Attestations and
 * hourly rates follow the same cycle. A virtual-mode grid reads its rows from an in-memory list
 * (lstAttestationEnCours, lstTauxHoraire), and a double-click copies a row into the edit controls
 * and keeps it in AttestationEnCours or tauxHoraireEnCours. The save button then either updates
 * that kept object or inserts a new one, refills the grid and clears the editor. Both save buttons
 * call EnregistrerFournisseur first, so the supplier is stored before its child records. A null
 * current object means the editor is in new mode, and the header label's text and colour show
 * which mode is active.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using RENSATIX.Entites;
using System.Windows.Forms;
using static RENSATIX.Entites.Parametre;
using System.Collections.Generic;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;

namespace RENSATIX.Comptabilite
{
	public partial class frmFournisseur : QRibbonForm
    {
        /// <summary>
        /// Opens the attachment named in the label. If nothing is being edited, or the label's path
        /// differs from the stored attestation's path, the text is taken as a freshly chosen file
        /// on disk and opened directly. Otherwise the stored bytes are written to the temp folder
        /// under the original file name and that copy is opened.
        /// </summary>
        private void lblPieceJointeAttestation_Click(object sender, EventArgs e)
        {
            // An empty label means there is no attachment, so there is nothing to open.
            if (string.IsNullOrWhiteSpace(lblPieceJointeAttestation.Text))
                return;
            try
            {
                if (AttestationEnCours == null || AttestationEnCours.PieceJointe != lblPieceJointeAttestation.Text)
                {
                    // Process.Start with a file path goes through the shell, so the file opens in
                    // whatever program is registered for its extension.
                    System.Diagnostics.Process.Start(lblPieceJointeAttestation.Text);
                }
                else if(AttestationEnCours.FichierPieceJointe != null)
                {
                    // Only the file-name part of the stored path is kept, so C:\docs\cert.pdf
                    // becomes cert.pdf in the temp folder, and an existing file of that name there
                    // is replaced.
                    string tempPath = Path.GetTempPath();
                    File.WriteAllBytes(string.Format("{0}\\{1}", tempPath, Path.GetFileName(AttestationEnCours.PieceJointe)), AttestationEnCours.FichierPieceJointe);
                    System.Diagnostics.Process.Start(string.Format("{0}\\{1}", tempPath, Path.GetFileName(AttestationEnCours.PieceJointe)));
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file, no associated program or a write error, is
                // shown in a message box instead of being thrown.
                MessageBox.Show(ex.Message, Langue.IsAnglais() ?  "Error" : "Erreur");
            }
        }

        /// <summary>
        /// Saves the attestation editor. The supplier is saved first, and if that fails nothing
        /// else happens. The received and due dates are required, and only the first missing one is
        /// highlighted and focused, with no save. The validation date is optional and is stored as
        /// null when blank.
        /// </summary>
        private void btnEnregistrerAttestation_Click(object sender, EventArgs e)
        {
            if (!EnregistrerFournisseur())
                return;

            // Both the text and the value are checked, and a value equal to DateTime.MinValue
            // counts as no date. The due date is checked only once the received date passes.
            if (string.IsNullOrWhiteSpace(dtpDateRecuAttestation.txtDate.Text) || dtpDateRecuAttestation.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpDateRecuAttestation.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDateRecuAttestation.txtDate.Focus();
            }
            else if (string.IsNullOrWhiteSpace(dtpDateEcheanceAttestation.txtDate.Text) || dtpDateEcheanceAttestation.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpDateEcheanceAttestation.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDateEcheanceAttestation.txtDate.Focus();
            }
            else
            {
                // The validation date stays null unless its box holds real text and a non-default
                // date.
                DateTime? dateValidation = null;
                if (!string.IsNullOrWhiteSpace(dtpDateValidationAttestation.txtDate.Text) && dtpDateValidationAttestation.Date.Date != new DateTime(1, 1, 1).Date)
                    dateValidation = dtpDateValidationAttestation.Date;

                // A non-null AttestationEnCours means a row was double-clicked into the editor, so
                // the existing record is updated rather than a new one inserted.
                if (AttestationEnCours != null)
                {
                    AttestationEnCours.DateRecu = dtpDateRecuAttestation.Date;
                    AttestationEnCours.DateEcheance = dtpDateEcheanceAttestation.Date;
                    AttestationEnCours.DateValidation = dateValidation;
                    AttestationEnCours.Note = txtNoteAttestation.Text.Trim();
                    // The combo's selected value is converted to int and cast to the status enum.
                    // This is the reverse of the cast done when a row is loaded.
                    AttestationEnCours.StatutAttestation = (Fournisseur.Attestation.Statut)Convert.ToInt32(cmbStatutAttestation.SelectedValue);
                    AttestationEnCours.PieceJointe = lblPieceJointeAttestation.Text;
                    // The reminder date is reset to the due date, with the time dropped, on every
                    // save. A due date at 14:30 gives a reminder at midnight of that same day.
                    AttestationEnCours.DateRappel = dtpDateEcheanceAttestation.Date.Date;
                    // Clearing the label removes the stored file. Otherwise the file at the
                    // label's path is read again and compressed before it is stored.
                    if (string.IsNullOrWhiteSpace(lblPieceJointeAttestation.Text))
                        AttestationEnCours.FichierPieceJointe = null;
                    else
                    {
                        // If the file cannot be read, for example because the path no longer
                        // exists, the exception is swallowed. The previously stored bytes stay in
                        // place and the rest of the record is still updated.
                        try
                        {
                            FileInfo fileinfo = new FileInfo(lblPieceJointeAttestation.Text);
                            if (fileinfo != null)
                            {
                                byte[] file = File.ReadAllBytes(lblPieceJointeAttestation.Text);
                                AttestationEnCours.FichierPieceJointe = Methodes.CompressByteArray(file);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // The reminder question is asked only after the update, and only when the
                    // reminder was already handled and the new due date is strictly after today. A
                    // due date of today or earlier never prompts.
                    AttestationEnCours.Update();
                    if (AttestationEnCours.RappelTraiter && AttestationEnCours.DateEcheance.Date > DateTime.Now.Date)
                    {
                        string message;
                        if(Langue.IsAnglais())
                            message = "Do you want to reactivate the reminder?";
                        else
                            message = "Désirez-vous réactiver le rappel?";

                        if (MessageBox.Show(message,"Attention",MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                            AttestationEnCours.ReactivateReminder();
                    }
                }
                else
                {
                    // Id 0 marks a new attestation tied to the current supplier. Unlike the update
                    // branch, a read failure here is reported and nothing is inserted.
                    Fournisseur.Attestation attestation = new Fournisseur.Attestation(0, fournisseurEnCours.IdFournisseur);
                    attestation.DateRecu = dtpDateRecuAttestation.Date;
                    attestation.DateEcheance = dtpDateEcheanceAttestation.Date;
                    attestation.DateValidation = dateValidation;
                    attestation.Note = txtNoteAttestation.Text.Trim();
                    attestation.StatutAttestation = (Fournisseur.Attestation.Statut)Convert.ToInt32(cmbStatutAttestation.SelectedValue);
                    attestation.PieceJointe = lblPieceJointeAttestation.Text;
                    attestation.DateRappel = dtpDateEcheanceAttestation.Date.Date;
                    if (string.IsNullOrWhiteSpace(lblPieceJointeAttestation.Text))
                        attestation.FichierPieceJointe = null;
                    else
                    {
                        try
                        {
                            byte[] file = File.ReadAllBytes(lblPieceJointeAttestation.Text);
                            attestation.FichierPieceJointe = Methodes.CompressByteArray(file);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                            return;
                        }
                    }
                    attestation.Insert();
                }

                // After either branch the grid is refilled and the editor returns to new mode.
                // This is the same reset as btnReinitialiserAttestation_Click, except that the
                // grid selection and the focus are left alone.
                RemplirTblAttestation();
                dtpDateRecuAttestation.Date = DateTime.Now;
                dtpDateEcheanceAttestation.Date = DateTime.Now;
                // The date is set and then its text cleared, so the field shows blank and the next
                // save stores a null validation date unless one is typed.
                dtpDateValidationAttestation.Date = DateTime.Now;
                dtpDateValidationAttestation.txtDate.ResetText();
                txtNoteAttestation.ResetText();
                lblPieceJointeAttestation.ResetText();
                AttestationEnCours = null;
                lblNouvelleAttestation.Text = Langue.IsAnglais() ? "New attestation" : "Nouvelle attestation";
                lblNouvelleAttestation.ForeColor = SystemColors.ControlText;
            }
        }


        /// <summary>
        /// Supplies cell values on demand for the attestation grid, reading lstAttestationEnCours
        /// by row index and choosing the value by column name. Row indexes outside the list are
        /// ignored. Columns not listed here, such as the delete column, get no value from this
        /// handler.
        /// </summary>
        private void dgvAttestation_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstAttestationEnCours.Count))
                return;

            Fournisseur.Attestation attestation;
            attestation = lstAttestationEnCours[e.RowIndex];

            switch (dgvAttestation.Columns[e.ColumnIndex].Name)
            {
                case "ColDateRecuAttestation":
                    e.Value = attestation.DateRecu.ToShortDateString();
                    break;
                case "ColDateEcheanceAttestation":
                    e.Value = attestation.DateEcheance.ToShortDateString();
                    break;
                case "ColDateValidationAttestation":
                    // Optional fields leave e.Value unset, so their cells stay empty.
                    if(attestation.DateValidation.HasValue)
                        e.Value = attestation.DateValidation.Value.ToShortDateString();
                    break;
                case "ColNoteAttestation":
                    if (!string.IsNullOrWhiteSpace(attestation.Note))
                        e.Value = attestation.Note;
                    break;
                case "ColPieceJointeAttestation":
                    // An attachment shows only an icon, and clicks on it are handled in
                    // dgvAttestation_CellClick.
                    if(!string.IsNullOrWhiteSpace(attestation.PieceJointe))
                        e.Value = RENSATIX.Properties.Resources.page_attach;
                    break;
                case "ColStatutAttestation":
                    e.Value = Fournisseur.Attestation.StatutToString(attestation.StatutAttestation);
                    break;
            }
        }

        /// <summary>
        /// Loads the selected attestation into the editor and switches the header to edit mode. The
        /// row comes from the grid's single selected row, not from e.RowIndex, so the handler does
        /// nothing unless exactly one row is selected.
        /// </summary>
        private void dgvAttestation_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!(e.RowIndex > -1 && lstAttestationEnCours != null && dgvAttestation.SelectedRows.Count == 1))
                return;

            AttestationEnCours = lstAttestationEnCours[dgvAttestation.SelectedRows[0].Index];
            dtpDateRecuAttestation.Date = AttestationEnCours.DateRecu;
            dtpDateEcheanceAttestation.Date = AttestationEnCours.DateEcheance;
            // When there is no validation date, the text is cleared so that saving writes null
            // back.
            if (AttestationEnCours.DateValidation.HasValue)
                dtpDateValidationAttestation.Date = AttestationEnCours.DateValidation.Value;
            else
                dtpDateValidationAttestation.txtDate.ResetText();

            // The enum is cast to int to match the combo's values, the same int the save handler
            // converts back.
            cmbStatutAttestation.SelectedValue = (int)AttestationEnCours.StatutAttestation;
            txtNoteAttestation.Text = AttestationEnCours.Note;
            lblPieceJointeAttestation.Text = AttestationEnCours.PieceJointe;

            lblNouvelleAttestation.Text = Langue.IsAnglais() ? "Edit attestation" : "Modifier attestation";
            lblNouvelleAttestation.ForeColor = Color.DarkRed;
        }

        /// <summary>
        /// Returns the attestation editor to new mode: dates set to now, validation date blank,
        /// note and attachment cleared, and no current record. The status combo keeps its current
        /// choice. It is also called with null arguments after a delete.
        /// </summary>
        private void btnReinitialiserAttestation_Click(object sender, EventArgs e)
        {
            dtpDateRecuAttestation.Date = DateTime.Now;
            dtpDateEcheanceAttestation.Date = DateTime.Now;
            dtpDateValidationAttestation.Date = DateTime.Now;
            dtpDateValidationAttestation.txtDate.ResetText();
            txtNoteAttestation.ResetText();
            lblPieceJointeAttestation.ResetText();
            AttestationEnCours = null;
            dgvAttestation.ClearSelection();
            lblNouvelleAttestation.Text = Langue.IsAnglais() ? "New attestation" : "Nouvelle attestation";
            lblNouvelleAttestation.ForeColor = SystemColors.ControlText;
            dtpDateRecuAttestation.txtDate.Focus();
        }

        /// <summary>
        /// Handles clicks on the attachment icon and on the delete column of the attestation grid.
        /// Clicks on other columns do nothing.
        /// </summary>
        private void dgvAttestation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstAttestationEnCours.Count))
                return;

            Fournisseur.Attestation attestation;
            attestation = lstAttestationEnCours[e.RowIndex];

            switch (dgvAttestation.Columns[e.ColumnIndex].Name)
            {
                case "ColPieceJointeAttestation":
                    // Here the stored bytes are opened rather than the path, so the original file
                    // is not needed on disk. Rows without stored bytes do nothing.
                    if (!string.IsNullOrWhiteSpace(attestation.PieceJointe) && attestation.FichierPieceJointe != null)
                    {
                        try
                        {
                            string tempPath = Path.GetTempPath();
                            File.WriteAllBytes(string.Format("{0}\\{1}", tempPath, Path.GetFileName(attestation.PieceJointe)), attestation.FichierPieceJointe);
                            System.Diagnostics.Process.Start(string.Format("{0}\\{1}", tempPath,Path.GetFileName(attestation.PieceJointe)));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                        }
                    }
                    break;
                case "ColSupprimerAttestation":
                    string message;
                    if (Langue.IsAnglais())
                        message = "Do you want to delete this attestation?";
                    else
                        message = "Désirez-vous supprimer cette attestation?";
                    // Answering No leaves the record as it is. Yes deletes it at once.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;
                    lstAttestationEnCours[e.RowIndex].Delete();
                    // The editor is reset before the refill so AttestationEnCours cannot still
                    // point at the deleted record, which a later save would otherwise call Update
                    // on.
                    btnReinitialiserAttestation_Click(null, null);
                    RemplirTblAttestation();
                    break;
            }
        }
        /// <summary>
        /// Picks the pay-to supplier from the search dialog and puts its number in txtPayerA.
        /// Closing the dialog without a selection leaves the field untouched.
        /// </summary>
        private void btnRechercherPayerA_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frmRechercheFournisseur = new frmRechercheFournisseur(false, false, false, false);
            frmRechercheFournisseur.ShowDialog();
            if (frmRechercheFournisseur.FournisseurSelectionne == null)
                return;

            txtPayerA.Text = frmRechercheFournisseur.FournisseurSelectionne.Numero;
            // Setting Text from code clears a text box's Modified flag. The flag is therefore set
            // again before the validating handler is called directly with null arguments, so the
            // value is handled like a user edit.
            txtPayerA.Modified = true;
            txtPayerA_Validating(null, null);
        }
        /// <summary>
        /// Normalises the rate when focus leaves the box, but only after a user edit. Negative
        /// values are clamped to zero and the text is rewritten as currency in the current culture,
        /// so -5 becomes 0 and 12.5 shows as $12.50 under en-US. Modified is cleared so that
        /// leaving again without an edit does not reformat.
        /// </summary>
        private void txtTauxHoraire_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTauxHoraire.Modified)
                return;

            decimal taux = Methodes.champDecimal(txtTauxHoraire.Text.Trim());
            if (taux < 0)
                taux = 0;

            txtTauxHoraire.Text = taux.ToString("C");
            txtTauxHoraire.Modified = false;
        }
        /// <summary>
        /// Returns the hourly-rate editor to new mode. It is also called with null arguments after
        /// a delete.
        /// </summary>
        private void btnReinitialiserTauxHoraire_Click(object sender, EventArgs e)
        {
            txtDescriptionTauxHoraire.ResetText();
            txtTauxHoraire.ResetText();
            tauxHoraireEnCours = null;
            dgvTauxHoraire.ClearSelection();
            lblTauxHoraire.Text = Langue.IsAnglais() ? "New hourly rate" : "Nouveau taux horaire";
            lblTauxHoraire.ForeColor = SystemColors.ControlText;
            txtDescriptionTauxHoraire.Focus();
        }

        /// <summary>
        /// Saves the hourly-rate editor after saving the supplier. Checks run in order: a
        /// description is present, the rate parses to more than zero, and, for a new rate only, the
        /// supplier has no rate with that description yet. The first check that fails stops the
        /// save.
        /// </summary>
        private void btnEnregistrerTauxHoraire_Click(object sender, EventArgs e)
        {
            if (!EnregistrerFournisseur())
                return;

            if (fournisseurEnCours == null)
                return;

            if (string.IsNullOrWhiteSpace(txtDescriptionTauxHoraire.Text))
            {
                txtDescriptionTauxHoraire.BackColor = Util.GetCouleurTextbox;
                // The description control is a combo, and its list is dropped down so the user can
                // pick a value.
                txtDescriptionTauxHoraire.DroppedDown = true;
            }
            else if (Methodes.champDecimal(txtTauxHoraire.Text.Trim()) <= 0)
            {
                txtTauxHoraire.BackColor = Util.GetCouleurTextbox;
                txtTauxHoraire.Focus();
            }
            else if (Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.TauxHoraireExist(fournisseurEnCours.IdFournisseur, txtDescriptionTauxHoraire.Text.Trim()) && tauxHoraireEnCours == null)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You already have an hourly rate " + txtDescriptionTauxHoraire.Text.Trim() + " for this employee. Please change the existing rate.";
                else
                    message = "Vous avez déjà un taux horaire " + txtDescriptionTauxHoraire.Text.Trim() + " pour cet employé. Veuillez modifier le taux existant existant.";
                MessageBox.Show(message, "Attention");
                txtDescriptionTauxHoraire.Focus();
            }
            else
            {
                if (tauxHoraireEnCours != null)
                {
                    // Descriptions are stored trimmed and upper-cased, so " overtime " is saved as
                    // OVERTIME.
                    tauxHoraireEnCours.Description = txtDescriptionTauxHoraire.Text.Trim().ToUpper();
                    tauxHoraireEnCours.Taux = Methodes.champDecimal(txtTauxHoraire.Text.Trim());
                    tauxHoraireEnCours.Update();
                }
                else
                {
                    Fournisseur.TauxHoraire tauxHoraire = new Fournisseur.TauxHoraire(0, fournisseurEnCours.IdFournisseur);
                    tauxHoraire.Description = txtDescriptionTauxHoraire.Text.Trim().ToUpper();
                    tauxHoraire.Taux = Methodes.champDecimal(txtTauxHoraire.Text.Trim());
                    tauxHoraire.Insert();
                }
                RemplirTblTauxHoraire();
                // SelectedIndex -1 clears both the combo's selection and its text.
                txtDescriptionTauxHoraire.SelectedIndex = -1;
                txtTauxHoraire.ResetText();
                tauxHoraireEnCours = null;
                lblTauxHoraire.Text = Langue.IsAnglais() ? "New hourly rate" : "Nouveau taux horaire";
                lblTauxHoraire.ForeColor = SystemColors.ControlText;
                txtDescriptionTauxHoraire.Focus();
            }
        }
        /// <summary>
        /// Typing clears the highlight set by a failed save check.
        /// </summary>
        private void txtDescriptionTauxHoraire_TextChanged(object sender, EventArgs e)
        {
            txtDescriptionTauxHoraire.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Typing clears the highlight set when the rate was zero or missing at save.
        /// </summary>
        private void txtTauxHoraire_TextChanged(object sender, EventArgs e)
        {
            txtTauxHoraire.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Supplies hourly-rate grid cells from lstTauxHoraire by row index, with the rate in
        /// currency format. Out-of-range rows are ignored.
        /// </summary>
        private void dgvTauxHoraire_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstTauxHoraire.Count))
                return;

            Fournisseur.TauxHoraire tauxHoraire;
            tauxHoraire = lstTauxHoraire[e.RowIndex];

            switch (dgvTauxHoraire.Columns[e.ColumnIndex].Name)
            {
                case "ColDescriptionTauxHoraire":
                    e.Value = tauxHoraire.Description;
                    break;
                case "ColTauxHoraire":
                    e.Value = tauxHoraire.Taux.ToString("C");
                    break;
            }
        }

        /// <summary>
        /// Loads the single selected rate into the editor and switches the header to edit mode.
        /// Like the attestation grid, it reads the selected row rather than e.RowIndex.
        /// </summary>
        private void dgvTauxHoraire_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!(e.RowIndex > -1 && lstTauxHoraire != null && dgvTauxHoraire.SelectedRows.Count == 1))
                return;

            tauxHoraireEnCours = lstTauxHoraire[dgvTauxHoraire.SelectedRows[0].Index];
            txtDescriptionTauxHoraire.Text = tauxHoraireEnCours.Description;
            txtTauxHoraire.Text = tauxHoraireEnCours.Taux.ToString("C");

            lblTauxHoraire.Text = Langue.IsAnglais() ? "Edit hourly rate" : "Modifier taux horaire";
            lblTauxHoraire.ForeColor = Color.DarkRed;
        }

        /// <summary>
        /// Only the delete column reacts to clicks, and it asks for confirmation first.
        /// </summary>
        private void dgvTauxHoraire_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstTauxHoraire.Count))
                return;
            string message;
            switch (dgvTauxHoraire.Columns[e.ColumnIndex].Name)
            {
                case "ColSupprimerTauxHoraire":
                    if (Langue.IsAnglais())
                        message = "Do you want to delete this hourly rate?";
                    else
                        message = "Désirez-vous supprimer ce taux horaire?";
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;
                    lstTauxHoraire[e.RowIndex].Delete();
                    // The editor is reset before the refill so tauxHoraireEnCours no longer refers
                    // to the deleted rate.
                    btnReinitialiserTauxHoraire_Click(null, null);
                    RemplirTblTauxHoraire();
                    break;
            }
        }

        private void cmbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a province restores the normal window colour.
            cmbProvince.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// When a description is picked from the list, the rate box is prefilled with the default
        /// rate stored for that entry, looked up by its id. If there is no selected value or no
        /// matching rate, the box is left unchanged.
        /// </summary>
        private void txtDescriptionTauxHoraire_SelectedValueChanged(object sender, EventArgs e)
        {
            if (txtDescriptionTauxHoraire.SelectedValue == null)
                return;

            TauxHoraire tauxHoraire =  Entites.Singleton.GetInstance.GetDatabase.GetTauxHoraire.GetTaux(Convert.ToInt32(txtDescriptionTauxHoraire.SelectedValue));
            if (tauxHoraire != null)
                txtTauxHoraire.Text = tauxHoraire.Taux.ToString("C");
        }

        /// <summary>
        /// Opens the shared hourly-rate table editor, then reloads the description combo so entries
        /// added or changed there are offered.
        /// </summary>
        private void lblAjouterTauxHoraire_Click(object sender, EventArgs e)
        {
            frmTablesDonnees frm = new frmTablesDonnees(frmTablesDonnees.Onglet.tauxHoraire, false);
            frm.ShowDialog();
            // DataSource is cleared and ValueMember and DisplayMember are set before the new list
            // is bound. The local list holds table entries and is separate from the field
            // lstTauxHoraire that backs the grid.
            txtDescriptionTauxHoraire.DataSource = null;
            List<TauxHoraire> lstTauxHoraire = Entites.Singleton.GetInstance.GetDatabase.GetTauxHoraire.GetLstTauxHoraire();
            txtDescriptionTauxHoraire.ValueMember = "IdTauxHoraire";
            txtDescriptionTauxHoraire.DisplayMember = "Description";
            txtDescriptionTauxHoraire.DataSource = lstTauxHoraire;
        }

        /// <summary>
        /// Reacts to a change of supplier type. When the form was opened to create a carrier or an
        /// employee, a type that is not allowed shows a message, sets the combo back to a fixed
        /// value and skips the rest. Otherwise the tabs and panels go back to a base layout, and
        /// the chosen type then turns on its own set.
        /// </summary>
        private void cmbTypeFournisseur_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The label is hidden first so it also stays hidden when the selection is cleared.
            lblCourrielAchatDefaut.Visible = false;
            if (cmbTypeFournisseur.SelectedIndex == -1)
                return;
            Fournisseur.Type typeselect = (Fournisseur.Type)Convert.ToInt32(cmbTypeFournisseur.SelectedValue);
            if(creationTransporteur && typeselect != Fournisseur.Type.transporteur)
            {
                string message = "Le type de fournisseur doit être un transporteur";
                if (Langue.IsAnglais())
                    message = "Supplier type must be a carrier";
                MessageBox.Show(message, "Attention");
                cmbTypeFournisseur.SelectedValue = 4;
                return;
            }

            // In employee creation an external installer may only be a service provider. Any other
            // kind of employee may be an employee or a service provider.
            if(creationEmploye)
            {
                if(typeEmploye != RENSATIX.Entites.Usager.TypeEmploye.installateurexterne && typeselect != Fournisseur.Type.employe && typeselect !=  Fournisseur.Type.fournisseurService)
                {
                    string message = "Le type doit être un employé";
                    if (Langue.IsAnglais())
                        message = "The type must be an employee";
                    MessageBox.Show(message, "Attention");
                    cmbTypeFournisseur.SelectedValue = 3;
                    return;
                }

                if (typeEmploye == RENSATIX.Entites.Usager.TypeEmploye.installateurexterne && typeselect !=  Fournisseur.Type.fournisseurService)
                {
                    string message = "Le type de fournisseur doit être un fournisseur de service";
                    if (Langue.IsAnglais())
                        message = "Supplier type must be a service provider";
                    MessageBox.Show(message, "Attention");
                    cmbTypeFournisseur.SelectedValue = 1;
                    return;
                }
            }

            lblCourrielAchatDefaut.Visible = typeselect == Fournisseur.Type.achat;
            // Every type-dependent tab is reset before the switch so tabs from a previous type do
            // not stay visible. Billing, direct deposit and exemption are shown by default.
            tabAbsences.TabVisible = false;
            tabAttestation.TabVisible = false;
            tabEmploye.TabVisible = false;
            tabFournisseurDeService.TabVisible = false;
            tabParametresImportation.TabVisible = false;
            tabCatalogueProduit.TabVisible = false;
            pnlEmploye.Visible = false;
            pnlFournisseurService.Visible = false;
            tabFacturation.TabVisible = true;
            tabDepotDirect.TabVisible = true;
			tabExemption.TabVisible = true;

			switch (typeselect)
            {
                // Employees get the shared tab relabelled, the employee panel and absences, and
                // lose billing, direct deposit and exemption.
                case Fournisseur.Type.employe:
                    tabFournisseurDeService.TabVisible = true;
                    pnlEmploye.Visible = true;
                    tabAbsences.TabVisible = true;
                    tabFacturation.TabVisible = false;
                    tabDepotDirect.TabVisible = false;
					tabExemption.TabVisible = false;
					tabFournisseurDeService.Text = Langue.IsAnglais() ? "Employee" : "Employé";
                    break;
                // Service providers keep billing and get absences, attestations and their own
                // panel on the same shared tab.
                case Fournisseur.Type.fournisseurService:
                    tabAbsences.TabVisible = true;
                    pnlFournisseurService.Visible = true;
                    tabAttestation.TabVisible = true;
                    tabFournisseurDeService.TabVisible = true;
                    tabFournisseurDeService.Text = Langue.IsAnglais() ? "Service provider" : "Fournisseur de service";
                    break;
                case Fournisseur.Type.achat:
                    tabParametresImportation.TabVisible = true;
                    // Purchase suppliers see the product catalogue tab when either catalogue
                    // module is active or the distributor module is off.
                    if (RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif
                        || RENSATIX.Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif
                        || !RENSATIX.Entites.Singleton.GetInstance.GetModuleDistributeurActif)
                        tabCatalogueProduit.TabVisible = true;
                    break;
            }
            ChangeLibelleDynamiquement(typeselect);//Ajustement pour les libelles dynamiques par menu

            // In employee creation the form jumps straight to the employee or service tab.
            if (creationEmploye)
            {
                customTabCtrl1.SelectedTab = tabFournisseurDeService;
            }
        }

        /// <summary>
        /// On first display, an empty supplier number disables the fields until one is entered (see
        /// txtNumero_KeyDown). When SupportFicheFournisseur is on and the form was opened from the
        /// supplier window, a warning lists the supplier fields that a final data migration
        /// overwrites.
        /// </summary>
        private void frmFournisseur_Shown(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtNumero.Text))
                EnableStateOfFields(false);
            Configuration configuration = new Configuration(null, null, true);
            if (configuration.SupportFicheFournisseur && fenetreAppeler == FenetreAppeler.fournisseur)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Be aware that updating existing supplier information may be overwritten by the final migration. It is best to go through your current accounting software to update an existing supplier's information." + Environment.NewLine + Environment.NewLine + "If you wish to create a supplier in Rensatix that exists in your current accounting software, make sure that the supplier number is the same in both systems." + Environment.NewLine + Environment.NewLine + "There is no problem if you want to create a supplier that does not exist in your current accounting software. It will not be destroyed during the final migration." + Environment.NewLine + Environment.NewLine + "Here are the supplier fields that will be overwritten during the final migration for suppliers that exist in your current software : Name, Address, City, Zipcode, Province, Country, Email, Tax Group, Payment Term, Sort Key, Active, Web Site, GST Number, PST Number, Currency, Paid To, Phones (type, number et extension), Contacts. Some fields may not exist in your current accounting software.";
                else
                    message = "Sachez que mettre à jour l'information de fournisseur existant risque d'être écrasé par la migration finale. Il est préférable de passer par votre logiciel comptable actuel pour mettre à jour l'information d'un fournisseur existant." + Environment.NewLine + Environment.NewLine + "Si vous désirez créer un fournisseur dans Rensatix qui existe dans votre logiciel comptable actuel, assurez-vous que le numéro de fournisseur soit le même dans les deux systèmes." + Environment.NewLine + Environment.NewLine + "Il n'y a pas de problème si vous désirez créer un fournisseur qui n'existe pas dans votre logiciel comptable actuel. Il ne sera pas détruit lors de la migration finale." + Environment.NewLine + Environment.NewLine + "Voici les champs fournisseur qui seront écrasés lors de la migration finale pour les fournisseurs qui existent dans votre logiciel actuel : Nom, Adresse, Ville, Code postal, Province, Pays, Courriel, Groupe de taxe, Terme de paiement, Clé de tri, Actif, Site web, Numéro de tps, Numéro de tvq, Devise, Payé à, Téléphones (type, numéro et poste), Contacts. Il se peut que certains champs n'existent pas dans votre logiciel comptable actuel.";
                MessageBox.Show(message, Langue.IsAnglais() ? "** Warning **" : "** Attention **");
            }
        }

        /// <summary>
        /// Enter or Tab in the number box re-enables the fields once a number is present.
        /// txtNom.Enabled is used to tell whether the fields are still disabled, so the keys do
        /// nothing after that.
        /// </summary>
        private void txtNumero_KeyDown(object sender, KeyEventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(txtNumero.Text) && !txtNom.Enabled && (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab))
            {
                EnableStateOfFields(true);
                cmbTypeFournisseur.Focus();
            }

        }
        /// <summary>
        /// Opens the catalogue subscription dialog modally. Nothing is read back from it.
        /// </summary>
        private void btnAbonner_Click(object sender, EventArgs e)
        {
            CatalalogueProduitFournisseur.frmAbonnementCatalogueProduit frmAbonnementCatalogueProduit = new CatalalogueProduitFournisseur.frmAbonnementCatalogueProduit();
            frmAbonnementCatalogueProduit.ShowDialog();
        }

        /// <summary>
        /// Guards the direct-deposit tab, matched by control name. A user without the administrator
        /// permission must pass the authorisation prompt, or the tab change is cancelled.
        /// </summary>
        private void customTabCtrl1_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs args)
        {
            if (customTabCtrl1.TabPages[args.NewSelectedIndex].Name == "tabDepotDirect" )
            {
                if (!RENSATIX.Auth.Usager.Permissions.Administrator && (!frmAutorisation.Autoriser("administrator","")))
                    args.Cancel = true;
            }
        }

        /// <summary>
        /// After the type table editor closes, the service-type combo is reloaded while keeping the
        /// current choice.
        /// </summary>
        private void btnAjouterModifierTypeFourn_Click(object sender, EventArgs e)
        {
            frmTablesDonnees frm = new frmTablesDonnees(frmTablesDonnees.Onglet.typeFournisseurService, false);
            frm.ShowDialog();
            int idtypefournservice = 0;
            if (cmbTypeFournisseurService.SelectedValue != null)
                idtypefournservice = Convert.ToInt32(cmbTypeFournisseurService.SelectedValue);

            cmbTypeFournisseurService.DataSource = null;
            List<TypeEntite> lstTypeFournisseurService = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.FournisseurService);
            // A blank entry at index 0 lets the combo show no type. If the previous id is gone,
            // for example because it was deleted in the dialog, the blank entry is selected.
            lstTypeFournisseurService.Insert(0, new TypeEntite());
            cmbTypeFournisseurService.ValueMember = "Id";
            cmbTypeFournisseurService.DisplayMember = "Description";
            cmbTypeFournisseurService.DataSource = lstTypeFournisseurService;

            if (lstTypeFournisseurService.Find(t => t.Id == idtypefournservice) != null)
                cmbTypeFournisseurService.SelectedValue = idtypefournservice;
            else
                cmbTypeFournisseurService.SelectedIndex = 0;
        }

        /// <summary>
        /// Reloads the default-vehicle combo after the vehicle table editor closes. It keeps the
        /// current vehicle when it still exists and otherwise falls back to the blank entry at
        /// index 0.
        /// </summary>
        private void btnAjouterModifierVehicule_Click(object sender, EventArgs e)
        {
            frmTablesDonnees frm = new frmTablesDonnees(frmTablesDonnees.Onglet.vehicule, false);
            frm.ShowDialog();
            int idvehicule = 0;
            if (cmbDefautVehicule.SelectedValue != null)
                idvehicule = Convert.ToInt32(cmbDefautVehicule.SelectedValue);

            cmbDefautVehicule.DataSource = null;
            List<Vehicule> lstVehicule = Vehicule.GetLstVehiculesPourCmb();
            Vehicule vehiculevide = new Vehicule(0);
            lstVehicule.Insert(0, vehiculevide);
            cmbDefautVehicule.ValueMember = "IdVehicule";
            cmbDefautVehicule.DisplayMember = "Nom";
            cmbDefautVehicule.DataSource = lstVehicule;

            if (lstVehicule.Find(t => t.IdVehicule == idvehicule) != null)
                cmbDefautVehicule.SelectedValue = idvehicule;
            else
                cmbDefautVehicule.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows fixed help text, in the current language, about the price-agreement fields of the
        /// import settings tab. Nothing is computed.
        /// </summary>
        private void btnMsgHelpParametreImportation_Click(object sender, EventArgs e)
        {
            string message;
            if (Langue.IsAnglais())
            {
                message = "Markup (%) : Markup is used by the system to generate a suggested retail price. The system applies the markup to the cost to determine the suggested retail price. This function is called if the cost of a product is changed (mainly in a supplier purchase order or a product adjustment)." + Environment.NewLine + Environment.NewLine +
            "Discount on MSRP : The discount on MSRP is used by the system to determine your supplier price. The system applies the discount on the MSRP to determine your supplier price. If no MSRP is recorded in the product master record, the system applies the discount to the suggested retail price. This function is primarily used in the supplier purchase order to determine your paid price." + Environment.NewLine + Environment.NewLine +
            "Additional discount : The additional discount is applied after calculating the first discount." + Environment.NewLine + Environment.NewLine +
            "Manufacturer : A supplier price agreement can be configured for a specific manufacturer. If no manufacturer is selected, the system considers the agreement as a general agreement.";
            }
            else
            {
                message = "Majoration (%) : La majoration est utilisée par le système pour générer un prix de détail suggéré. Le système applique la majoration sur le coût pour déterminer le prix de détail suggéré. Cette fonction est appelée si on modifie le coût d’un produit (principalement dans un bon de commande fournisseur ou un ajustement produit)." + Environment.NewLine + Environment.NewLine +
            "Escompte sur le PDSF : L'escompte sur le PDSF est utilisé par le système pour déterminer votre prix fournisseur. Le système applique l’escompte sur le PDSF pour déterminer votre prix fournisseur. Si aucun PDSF n’est enregistré dans la fiche du produit, le système applique l’escompte sur le prix de détail suggéré. Cette fonction est appelée principalement dans le bon de commande fournisseur pour déterminer votre prix payé." + Environment.NewLine + Environment.NewLine +
            "Escompte additionnel : L’escompte additionnel s’applique après avoir calculé le premier escompte." + Environment.NewLine + Environment.NewLine +
            "Fabricant : Une entente de prix fournisseur peut être configurée pour un fabricant en particulier. Si aucun fabricant n’est sélectionné, le système considère l’entente comme une entente générale.";
            }

            MessageBox.Show(message, Langue.IsAnglais() ? "Price Agreement" : "Entente de prix", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Applies the picked colour as the text box background and marks the form as changed so
        /// the save command becomes available. Cancelling the dialog changes nothing.
        /// </summary>
        private void btnChoisirCouleur_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                txtCouleur.BackColor = colorDialog1.Color;
                this.isModify = true;
                this.qitmEnregistrer.Enabled = true;
            }
        }
    }
}
