/*
 * Event handlers for the client form: they edit phone numbers and tax exemptions in virtual-mode
 * grids, look up the vendor, bill-to client and tax typed into text boxes, and list the client's
 * activities and transactions. Edits record themselves in the shared isModify flag and enable the
 * save item; FormClosing reads that flag to offer a save through EnregistrerClient. The lists
 * lstTelephonesEnCours, lstExemptionsEnCours, lstActivitesEnCours and lstActivitesTransac are read
 * by row index, so most grid handlers first check that the index lies inside the list. The lookup
 * boxes share one Validating pattern: act only when Modified, clear the label when empty,
 * otherwise look the value up and either normalize the text or highlight and refocus the box. The
 * search buttons call those Validating handlers directly with null arguments after setting
 * Modified.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        #region EVENEMENT DGVTELEPHONES

        /// <summary>
        /// Because a DataError handler is attached, the grid shows no default error dialog; the
        /// empty body ignores conversion or commit errors from the phone grid.
        /// </summary>
        private void dgvTelephones_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// In virtual mode this writes a committed cell value back into the Telephone at the same
        /// index. The bound check skips the new-row placeholder until UserAddedRow has appended a
        /// matching entry.
        /// </summary>
        private void dgvTelephones_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && this.lstTelephonesEnCours != null && e.RowIndex < this.lstTelephonesEnCours.Count)
            {
                Client.Telephone tel = lstTelephonesEnCours[e.RowIndex];
                switch (dgvTelephones.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePhone":
                        // A null type or number returns before the dirty flag is set, so the
                        // stored value stays as it was and the form is not marked modified.
                        if (e.Value == null)
                            return;
                        // The cell value must be convertible to the integer value of the
                        // TypeTelephone enum, because it is cast straight to that enum.
                        tel.TypeTelephone = (Parametre.TypeTelephone)Convert.ToInt32(e.Value);
                        break;

                    case "ColNumeroPhone":
                        if (e.Value == null)
                            return;
                        // The number is passed through Methodes.formatTelephone, so the stored
                        // text can differ from what was typed.
                        tel.Numero = Methodes.formatTelephone(Convert.ToString(e.Value));
                        break;

                    case "ColPostePhone":
                        // Unlike type and number, a cleared extension is accepted: null becomes an
                        // empty string, it is stored, and the form is marked modified.
                        if (e.Value == null)
                            e.Value = string.Empty;
                        tel.Poste = Convert.ToString(e.Value);
                        break;
                }
                // Every accepted edit marks the form dirty and enables the save item; FormClosing
                // uses isModify to decide whether to ask about saving.
                this.isModify = true;
                this.qitmEnregistrer.Enabled = true;
            }
        }

        /// <summary>
        /// Appends a blank Telephone when the user starts the grid's new row, so the list count
        /// keeps pace with the grid rows and CellValuePushed finds an entry at the new index.
        /// </summary>
        private void dgvTelephones_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (this.lstTelephonesEnCours == null)
                this.lstTelephonesEnCours = new List<Client.Telephone>();
            // The entry gets 0 as first argument, the loaded client's IdClient or 0 when no client
            // is loaded, an empty string, null, and the telephone type as default.
            this.lstTelephonesEnCours.Add(new Client.Telephone(0, this.clientEnCours != null ? this.clientEnCours.IdClient : 0, string.Empty, null, Parametre.TypeTelephone.telephone));
        }

        #endregion EVENEMENT DGVTELEPHONES

        #region EVENEMENTS FRMCLIENT

        /// <summary>
        /// Two checks run in order: first the unsaved follow-up note, then unsaved client changes.
        /// Either can set e.Cancel and keep the form open.
        /// </summary>
        private void frmClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only checked once the DevExpress components are initialized. The text counts as a
            // pending note unless it is blank or equals the placeholder "MESSAGE" ignoring case;
            // "message" becomes "MESSAGE" after ToUpper and is treated as the placeholder.
            if (this.devExpressComponentsInitialized && !string.IsNullOrWhiteSpace(this.txtMessageNote.Text) && this.txtMessageNote.Text.ToUpper() != "MESSAGE")
            {
                string message;
                if (Langue.IsAnglais())
                    message = "If you quit, the current follow-up won't be saved. Would you like to continue?";
                else
                    message = "Si vous quittez, le suivi en cours ne sera pas enregistré. Désirez-vous continuer?";

                DialogResult dr = MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo);
                if (dr.Equals(DialogResult.No))
                {
                    // Answering No keeps the form open; because e.Cancel is then true, the save
                    // prompt below is skipped.
                    e.Cancel = true;
                }
            }

            // Runs only when something was edited and the note check did not already cancel
            // closing. Yes saves through EnregistrerClient(true); No closes without saving.
            if (this.isModify && !e.Cancel)
            {
                string message;
                // A loaded client is shown by its stored number; a new client by the number typed
                // so far.
                string codeClient = this.clientEnCours != null ? this.clientEnCours.Numero : this.txtNumero.Text.Trim();
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current customer (# {0}). Do you want to save?", codeClient);
                else
                    message = string.Format("Certaines modifications ont été apporté au client en cours (# {0}). Désirez-vous enregistrer?", codeClient);

                DialogResult dr = MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo);
                if (dr.Equals(DialogResult.Yes))
                {
                    // A failed save cancels the close, so the user stays on the form with the
                    // changes still present.
                    if (!this.EnregistrerClient(true))
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// For a new client only (clientEnCours null), the sort key defaults to the entered name
        /// when it is empty. An existing client's sort key is never changed here.
        /// </summary>
        private void txtNom_Validating(object sender, CancelEventArgs e)
        {
            if (txtNom.Modified)
            {
                if (!string.IsNullOrWhiteSpace(txtNom.Text))
                {
                    if (clientEnCours == null)
                    {
                        if (string.IsNullOrWhiteSpace(txtCleTri.Text))
                            txtCleTri.Text = txtNom.Text;
                    }
                }
                // Clearing Modified makes later focus changes skip this logic until the user edits
                // the name again.
                txtNom.Modified = false;
            }
        }

        /// <summary>
        /// Editing the number clears the highlight color left by a failed check and records in
        /// textChangedNumero that the number was edited. This handler does not set isModify.
        /// </summary>
        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            txtNumero.BackColor = SystemColors.Window;
            textChangedNumero = true;
        }

        /// <summary>
        /// Clears the highlight and marks the form modified, enabling the save item.
        /// </summary>
        private void txtNom_TextChanged(object sender, EventArgs e)
        {
            txtNom.BackColor = SystemColors.Window;
            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Saves the client. If actionApresEnregistrement is fermer, it exposes the client number
        /// through NumeroClientSelectionne and closes the form.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The number is taken before saving. A loaded client's stored number takes precedence
            // over the text box.
            string codeClient = this.txtNumero.Text.Trim();
            if (this.clientEnCours != null)
                codeClient = this.clientEnCours.Numero;

            // A failed save stops here, so the form stays open and no number is exposed.
            if (!EnregistrerClient(false))
                return;

            if (this.actionApresEnregistrement == ActionApresEnregistrement.fermer)
            {
                this.NumeroClientSelectionne = codeClient;
                this.Close();
            }
        }

        /// <summary>
        /// Marks the form modified and shows the selected tax group's description; index -1 (no
        /// selection) clears the label. The items must be Taxe.Groupe instances for the cast to
        /// succeed.
        /// </summary>
        private void cmbGroupeTaxe_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;
            if (cmbGroupeTaxe.SelectedIndex > -1)
                this.lblGroupeTaxe.Text = ((Taxe.Groupe)this.cmbGroupeTaxe.SelectedItem).Description;
            else
                this.lblGroupeTaxe.ResetText();
        }

        /// <summary>
        /// Same pattern as the tax group: marks the form modified and shows the selected
        /// TermePaiement's description, or clears the label when nothing is selected.
        /// </summary>
        private void cmbTermePaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;
            if (this.cmbTermePaiement.SelectedIndex > -1)
                this.lblTermePaiement.Text = ((TermePaiement)cmbTermePaiement.SelectedItem).Description;
            else
                this.lblTermePaiement.ResetText();
        }

        /// <summary>
        /// Resolves the typed vendor through GetUsagerIndetermine with the trimmed text. On a match
        /// the box is rewritten to the user's NomUsager and the label shows first and last name. e
        /// is never read, so the search button can call this with null arguments.
        /// </summary>
        private void txtVendeur_Validating(object sender, CancelEventArgs e)
        {
            if (this.txtVendeur.Modified)
            {
                if (string.IsNullOrWhiteSpace(this.txtVendeur.Text))
                {
                    this.lblVendeur.ResetText();
                }
                else
                {
                    Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtVendeur.Text.Trim());
                    if (usager != null)
                    {
                        // The box keeps the user name, not the typed value; a vendor number
                        // entered through the search dialog is replaced here.
                        this.txtVendeur.Text = usager.NomUsager;
                        this.lblVendeur.Text = string.Format("{0} {1}", usager.Prenom, usager.Nom);
                    }
                    else
                    {
                        // No match: the label is cleared, the box takes the highlight color from
                        // Util.GetCouleurTextbox and regains focus with its text selected. The
                        // event is not cancelled; refocusing is how the user is sent back.
                        this.lblVendeur.ResetText();
                        this.txtVendeur.BackColor = Util.GetCouleurTextbox;
                        this.txtVendeur.Focus();
                        this.txtVendeur.SelectAll();
                    }
                    this.txtVendeur.Modified = false;
                }
            }
        }

        private void btnRechercherVendeur_Click(object sender, EventArgs e)
        {
            // The search dialog is modal. A selected user's NoVendeur is copied into the box and
            // then resolved by the validating handler.
            frmRechercheUsagers frmRU = new frmRechercheUsagers(true);
            frmRU.ShowDialog();
            if (frmRU.usagerSelectionne != null)
            {
                this.txtVendeur.Text = frmRU.usagerSelectionne.NoVendeur;
                // Modified is forced to true because the validating handler does nothing unless
                // Modified is set.
                this.txtVendeur.Modified = true;
                this.txtVendeur_Validating(null, null);
            }
        }

        /// <summary>
        /// Resolves the bill-to client by number with GetClientParNumero. A company shows only its
        /// Nom; any other type shows Prenom and Nom with a space, for example Prenom "Anne" and Nom
        /// "Roy" give "Anne Roy". A failed lookup highlights and refocuses the box as for the
        /// vendor.
        /// </summary>
        private void txtFacturerA_Validating(object sender, CancelEventArgs e)
        {
            if (this.txtFacturerA.Modified)
            {
                if (string.IsNullOrWhiteSpace(this.txtFacturerA.Text))
                {
                    this.lblFacturerA.ResetText();
                }
                else
                {
                    Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(this.txtFacturerA.Text.Trim());
                    if (client != null)
                    {
                        this.txtFacturerA.Text = client.Numero;
                        this.lblFacturerA.Text = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                    }
                    else
                    {
                        this.lblFacturerA.ResetText();
                        this.txtFacturerA.BackColor = Util.GetCouleurTextbox;
                        this.txtFacturerA.Focus();
                        this.txtFacturerA.SelectAll();
                    }
                    this.txtFacturerA.Modified = false;
                }
            }
        }

        /// <summary>
        /// Marks the form modified and shows a bilingual explanation of the selected credit policy.
        /// A type matching none of the four cases leaves the previous label text in place.
        /// </summary>
        private void cmbCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.isModify = true;
            this.qitmEnregistrer.Enabled = true;
            if (this.cmbCredit.SelectedIndex > -1)
            {
                switch (((Credit)this.cmbCredit.SelectedItem).TypeDeCredit)
                {
                    case Credit.Type.autorisation:
                        if (Langue.IsAnglais())
                            this.lblCredit.Text = "The system request an authorization for each new purchase agreement and invoice only if the credit line has been exceeded or if there is a late payment.";
                        else
                            this.lblCredit.Text = "Le système demande une autorisation pour chaque nouveau bon de vente et facture seulement si la marge de crédit a été dépassé ou s'il y a un paiement en retard.";
                        break;

                    case Credit.Type.verification:
                        if (Langue.IsAnglais())
                            this.lblCredit.Text = "The system request an authorization for each new purchase agreement and invoice.";
                        else
                            this.lblCredit.Text = "Le système demande une autorisation pour chaque nouveau bon de vente et facture.";
                        break;

                    case Credit.Type.aucun:
                        if (Langue.IsAnglais())
                            this.lblCredit.Text = "No credit line possible. The system request an authorization for each new purchase agreement and invoice.";
                        else
                            this.lblCredit.Text = "Aucune marge de crédit possible. Le système demande une autorisation pour chaque nouveau bon de vente et facture.";
                        break;

                    case Credit.Type.illimite:
                        if (Langue.IsAnglais())
                            this.lblCredit.Text = "The system does not perform any credit verification and does not request any authorization.";
                        else
                            this.lblCredit.Text = "Le système ne procède à aucune vérification de crédit et ne demande aucune autorisation.";
                        break;
                }

                // Unlimited and no-credit policies force the limit to zero and lock the box. The
                // other policies make it editable again, but only while the box is not disposed.
                // With no selection the box keeps its current read-only state.
                if (((Credit)this.cmbCredit.SelectedItem).TypeDeCredit == Credit.Type.illimite || ((Credit)this.cmbCredit.SelectedItem).TypeDeCredit == Credit.Type.aucun)
                {
                    // "C" uses the current culture's currency format, so zero shows as "$0.00" in
                    // en-US or "0,00 $" in fr-CA.
                    this.txtLimiteCredit.Text = 0.ToString("C");
                    this.txtLimiteCredit.ReadOnly = true;
                }
                else if (!this.txtLimiteCredit.IsDisposed)
                    this.txtLimiteCredit.ReadOnly = false;
            }
            else
            {
                this.lblCredit.ResetText();
            }
        }

        /// <summary>
        /// Normalizes a user-edited limit: parsed by Methodes.champDecimal, clamped at zero, and
        /// written back in currency format. If the parse gives -50, the box shows the culture's
        /// form of 0.
        /// </summary>
        private void txtLimiteCredit_Validating(object sender, CancelEventArgs e)
        {
            if (this.txtLimiteCredit.Modified)
            {
                decimal nbr = Methodes.champDecimal(this.txtLimiteCredit.Text);
                if (nbr < 0) nbr = 0;
                this.txtLimiteCredit.Text = nbr.ToString("C");
            }
        }

        #endregion EVENEMENTS FRMCLIENT

        #region "telephone"

        /// <summary>
        /// The delete column removes a phone after a Yes answer. The Telephone deletes itself
        /// first, then it is removed from the list and from the grid. If accounting management is
        /// not "aucune", SupprimerTelClient runs for the current client on a thread-pool task.
        /// </summary>
        private void dgvTelephones_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && this.lstTelephonesEnCours != null && e.RowIndex < this.lstTelephonesEnCours.Count)
            {
                if (dgvTelephones.Columns[e.ColumnIndex].Name == "ColSupprimerPhone")
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "Do you want to delete this phone number?";
                    else
                        message = "Désirez-vous supprimer ce numéro de téléphone?";

                    DialogResult dr = MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo);
                    if (dr.Equals(DialogResult.No))
                        return;

                    // Delete is called while the entry is still reachable by index; RemoveAt then
                    // shifts later entries down so list indexes keep matching grid rows.
                    this.lstTelephonesEnCours[e.RowIndex].Delete();
                    this.lstTelephonesEnCours.RemoveAt(e.RowIndex);
                    // The grid's uncommitted new row cannot be removed (DataGridView throws), so
                    // it is only removed from the list.
                    if (!this.dgvTelephones.Rows[e.RowIndex].IsNewRow) this.dgvTelephones.Rows.RemoveAt(e.RowIndex);

                    // A fresh Parametre is built on every delete to read the accounting-management
                    // setting.
                    Parametre parametre = new Parametre(null, null, true);
                    if (parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.aucune)
                    {
                        Processe processe = new Processe(this.clientEnCours);
                        // The task is not awaited: the handler continues at once, and exceptions
                        // from SupprimerTelClient are not seen here.
                        Task.Run(() =>
                        {
                            processe.SupprimerTelClient();
                        });
                    }

                    this.dgvTelephones.Refresh();
                }
            }
        }

        #endregion "telephone"

        #region "paramètres"

        /// <summary>
        /// Resolves a tax number through GetTaxeParNumero. On a match the box gets the stored
        /// number and the label gets its description. Otherwise the box is highlighted, focused and
        /// selected; e is not used, so the search button can pass nulls.
        /// </summary>
        private void txtTaxe_Validating(object sender, CancelEventArgs e)
        {
            if (this.txtTaxe.Modified)
            {
                if (string.IsNullOrWhiteSpace(this.txtTaxe.Text))
                {
                    this.lblTaxe.ResetText();
                }
                else
                {
                    Taxe taxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(this.txtTaxe.Text.Trim());
                    if (taxe != null)
                    {
                        this.txtTaxe.Text = taxe.Numero;
                        this.lblTaxe.Text = taxe.Description;
                    }
                    else
                    {
                        this.lblTaxe.ResetText();
                        this.txtTaxe.BackColor = Util.GetCouleurTextbox;
                        this.txtTaxe.Focus();
                        this.txtTaxe.SelectAll();
                    }
                    this.txtTaxe.Modified = false;
                }
            }
        }

        /// <summary>
        /// Any edit removes the highlight a failed tax lookup applied.
        /// </summary>
        private void txtTaxe_TextChanged(object sender, EventArgs e)
        {
            this.txtTaxe.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Picks a tax in a modal search dialog, copies its number into the box and resolves it
        /// through the validating handler. Modified is forced on so that handler acts.
        /// </summary>
        private void btnRechercherTaxe_Click(object sender, EventArgs e)
        {
            frmRechercheTaxeC frm = new frmRechercheTaxeC();
            frm.ShowDialog();
            if (frm.TaxeSelectionne != null)
            {
                this.txtTaxe.Text = frm.TaxeSelectionne.Numero;
                this.txtTaxe.Modified = true;
                this.txtTaxe_Validating(null, null);
            }
        }

        /// <summary>
        /// Adds a tax exemption for the client. The client is saved first, since the exemption uses
        /// clientEnCours.IdClient; a failed save stops everything.
        /// </summary>
        private void btnEnregistrerExemption_Click(object sender, EventArgs e)
        {
            if (!this.EnregistrerClient(false))
                return;

            // The checks run in order: missing tax, missing exemption number, unknown tax. Only
            // the first failing field is highlighted and focused.
            if (string.IsNullOrWhiteSpace(this.txtTaxe.Text))
            {
                this.txtTaxe.BackColor = Util.GetCouleurTextbox;
                this.txtTaxe.Focus();
            }
            else if (string.IsNullOrWhiteSpace(this.txtNumeroExemption.Text))
            {
                this.txtNumeroExemption.BackColor = Util.GetCouleurTextbox;
                this.txtNumeroExemption.Focus();
            }
            else
            {
                Taxe taxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetTaxeParNumero(this.txtTaxe.Text.Trim());

                if (taxe == null)
                {
                    this.txtTaxe.BackColor = Util.GetCouleurTextbox;
                    this.txtTaxe.Focus();
                    this.txtTaxe.SelectAll();
                }
                else
                {
                    // An exemption is identified by tax id and client id, so the same tax can be
                    // exempted only once per client. A duplicate shows a message and clears the
                    // entry fields without inserting.
                    if (Singleton.GetInstance.GetDatabase.GetClient.ExemptionExist(taxe.IdTaxe, this.clientEnCours.IdClient))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "This tax is already exempt for this customer";
                        else
                            message = "Cette taxe est déjà exemptée pour ce client";

                        MessageBox.Show(message, "Attention");
                        this.txtNumeroExemption.ResetText();
                        this.lblTaxe.ResetText();
                        this.txtTaxe.ResetText();
                        this.txtTaxe.Focus();
                    }
                    else
                    {
                        // After the insert the grid is rebuilt with RemplirTblExemptions. The
                        // entry fields are cleared and focus returns to the tax box for the next
                        // exemption.
                        Client.Exemption exemption = new Client.Exemption(taxe.IdTaxe, this.clientEnCours.IdClient, this.txtNumeroExemption.Text.Trim());
                        exemption.Insert();
                        this.RemplirTblExemptions();
                        this.txtNumeroExemption.ResetText();
                        this.lblTaxe.ResetText();
                        this.txtTaxe.ResetText();
                        this.txtTaxe.Focus();
                    }
                }
            }
        }

        private void txtNumeroExemption_TextChanged(object sender, EventArgs e)
        {
            this.txtNumeroExemption.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Supplies exemption grid cells on demand from lstExemptionsEnCours by row and column
        /// name. Unknown columns and out-of-range rows get no value.
        /// </summary>
        private void dgvExemptionTaxes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && this.lstExemptionsEnCours != null && e.RowIndex < this.lstExemptionsEnCours.Count)
            {
                Client.Exemption exemption = this.lstExemptionsEnCours[e.RowIndex];
                switch (dgvExemptionTaxes.Columns[e.ColumnIndex].Name)
                {
                    case "ColTaxe":
                        e.Value = exemption.Taxe;
                        break;

                    case "ColDescription":
                        e.Value = exemption.DescriptionTaxe;
                        break;

                    case "ColTaux":
                        // "P5" multiplies by 100 and keeps five decimals, so a rate of 0.05 shows
                        // as "5.00000%" in en-US; the exact symbol spacing follows the culture.
                        e.Value = exemption.Taux.ToString("P5");
                        break;

                    case "ColDevise":
                        e.Value = exemption.Devise;
                        break;

                    case "ColNumeroExemption":
                        e.Value = exemption.NumeroExemption;
                        break;
                }
            }
        }

        /// <summary>
        /// After a Yes answer the exemption deletes itself and leaves the list, then the whole grid
        /// is rebuilt with RemplirTblExemptions rather than removing a single row.
        /// </summary>
        private void dgvExemptionTaxes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && this.lstExemptionsEnCours != null && e.RowIndex < this.lstExemptionsEnCours.Count)
            {
                if (dgvExemptionTaxes.Columns[e.ColumnIndex].Name == "ColSupprimerTaxe")
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "Do you want to delete this tax exemption?";
                    else
                        message = "Désirez-vous supprimer cette exemption de taxe?";

                    DialogResult dr = MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo);
                    if (dr.Equals(DialogResult.No))
                        return;

                    this.lstExemptionsEnCours[e.RowIndex].Delete();
                    this.lstExemptionsEnCours.RemoveAt(e.RowIndex);
                    this.RemplirTblExemptions();
                }
            }
        }

        #endregion "paramètres"
        #region "notes"

        /// <summary>
        /// Only header rows (enteteTransaction) react to a click. Each opens a modal form for the
        /// activity's type using IdTypeActivite; other types and detail rows do nothing. Only after
        /// a transaction is the notes table reloaded.
        /// </summary>
        private void dgvNotes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.lstActivitesEnCours.Count)
            {
                Client.Activite ligne = this.lstActivitesEnCours[e.RowIndex];
                if (ligne != null)
                {
                    if (ligne.TypeLigne == Client.Activite.TypeVirtualMode.enteteTransaction)
                    {
                        if (ligne.TypeAct == Client.Activite.TypeActivite.transaction)
                        {
                            frmTransaction2 frmT = new frmTransaction2(ligne.IdTypeActivite);
                            frmT.ShowDialog();
                            this.RemplirTblNoteMessage(true);
                        }
                        else if (ligne.TypeAct == Client.Activite.TypeActivite.bonRetour)
                        {
                            // For a return slip the id is first resolved to the requisition, and
                            // the form is opened by that requisition's Numero.
                            frmRequisition2 frmT = new frmRequisition2(Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ligne.IdTypeActivite).Numero);
                            frmT.ShowDialog();
                        }
                        else if (ligne.TypeAct == Client.Activite.TypeActivite.bonRetourClient)
                        {
                            frmRequisitionFournisseur frmRF = new frmRequisitionFournisseur(Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ligne.IdTypeActivite));
                            frmRF.ShowDialog();
                        }
                        else if (ligne.TypeAct == Client.Activite.TypeActivite.appelService)
                        {
                            frmAppelService frmAS = new frmAppelService(ligne.IdTypeActivite, false);
                            frmAS.ShowDialog();
                        }
                        else if (ligne.TypeAct == Client.Activite.TypeActivite.echantillon)
                        {
                            // The sample form takes the id as a string.
                            frmEchantillons frmS = new frmEchantillons(ligne.IdTypeActivite.ToString());
                            frmS.ShowDialog();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pour selectionner une note dans showactivite
        /// </summary>
        private void dgvNotesUpdate_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a detail row loads that activity into the note tab. It resets note
            // state, takes category and type from the row, sets the status to -1, clears
            // transaction and order references, then reloads. Header rows are ignored.
            if (e.RowIndex > -1 && e.RowIndex < this.lstActivitesEnCours.Count)
            {
                Client.Activite ligne = this.lstActivitesEnCours[e.RowIndex];
                if (ligne != null)
                {
                    if (ligne.TypeLigne != Client.Activite.TypeVirtualMode.enteteTransaction)
                    {
                        this.ViderNote();
                        this.ActiviteEnCours = ligne;
                        this.currentCategory = (int)ligne.Categorie;
                        this.currentStatut = -1;
                        this.currentType = (int)ligne.TypeAct;
                        this.customTabCtrl1.SelectedTab = this.tabNote;
                        this.referenceTransaction = 0;
                        this.referenceCommande = "";
                        // The status-bar caption is touched only once the DevExpress components
                        // exist.
                        if (devExpressComponentsInitialized)
                            this.barStaticTransaction.Caption = "";
                        this.RemplirTblNoteMessage(true);
                    }
                }
            }
        }

        /// <summary>
        /// A left click on a header only forces the ascending sort glyph; it does not reorder any
        /// rows.
        /// </summary>
        private void dgvNotesUpdate_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.dgvNotesUpdate.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    this.dgvNotesUpdate.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
            }
        }

        /// <summary>
        /// Same dispatch as dgvNotes_CellClick but on lstActivitesTransac, with more cases.
        /// Meetings open the service-call form with a different constructor, purchase orders open
        /// their form, and general activities load into the note tab.
        /// </summary>
        private void dgvLstTransactions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.lstActivitesTransac.Count)
            {
                Client.Activite ligne = this.lstActivitesTransac[e.RowIndex];
                if (ligne != null)
                {
                    if (ligne.TypeLigne == Client.Activite.TypeVirtualMode.enteteTransaction)
                    {
                        if (ligne.TypeAct == Client.Activite.TypeActivite.transaction)
                        {
                            frmTransaction2 frmT = new frmTransaction2(ligne.IdTypeActivite);
                            frmT.ShowDialog();
                            this.RemplirTblNoteMessage(true);
                        }
                        else if (ligne.TypeAct == Client.Activite.TypeActivite.bonRetour)
                        {
                            frmRequisition2 frmT = new frmRequisition2(Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ligne.IdTypeActivite).Numero);
                            frmT.ShowDialog();
                        }
                        else if (ligne.TypeAct == Client.Activite.TypeActivite.bonRetourClient)
                        {
                            frmRequisitionFournisseur frmRF = new frmRequisitionFournisseur(Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ligne.IdTypeActivite));
                            frmRF.ShowDialog();
                        }
                        else if (ligne.TypeAct == Client.Activite.TypeActivite.appelService)
                        {
                            // Service calls in the rencontre category use the three-argument
                            // frmAppelService constructor; other service calls use the
                            // two-argument one.
                            if (ligne.Categorie == Client.Activite.Category.rencontre)
                            {
                                frmAppelService frmAS = new frmAppelService(ligne.IdTypeActivite, true, false);
                                frmAS.ShowDialog();
                            }
                            else
                            {
                                frmAppelService frmAS = new frmAppelService(ligne.IdTypeActivite, false);
                                frmAS.ShowDialog();
                            }
                        }
                        else if (ligne.TypeAct == Client.Activite.TypeActivite.echantillon)
                        {
                            frmEchantillons frmS = new frmEchantillons(ligne.IdTypeActivite.ToString());
                            frmS.ShowDialog();
                        }
                        else if (ligne.TypeAct == Client.Activite.TypeActivite.boncommande)
                        {
                            CommandeFournisseur commandeFournisseur = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ligne.IdTypeActivite);
                            // The purchase order opens with provenance historique; the last
                            // argument is true when the user lacks the CommandeDirecte permission.
                            frmBonDeCommande frmBC = new frmBonDeCommande(commandeFournisseur, frmBonDeCommande.Provenance.historique, !Auth.Usager.Permissions.CommandeDirecte);
                            frmBC.ShowDialog();
                        }
                        else if (ligne.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                        {
                            // Same reset as the double-click handler, plus activerContenuActivite
                            // and clearing premiereSelection before the reload.
                            this.ViderNote();
                            this.ActiviteEnCours = ligne;
                            this.currentCategory = (int)ligne.Categorie;
                            this.currentStatut = -1;
                            this.currentType = (int)ligne.TypeAct;
                            this.customTabCtrl1.SelectedTab = this.tabNote;
                            this.referenceTransaction = 0;
                            this.referenceCommande = "";
                            if (devExpressComponentsInitialized)
                                this.barStaticTransaction.Caption = "";
                            this.activerContenuActivite();
                            premiereSelection = false;
                            this.RemplirTblNoteMessage(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supplies transaction grid cells on demand. A header row shows only a label in the
        /// details column, built from the type name and ReferenceTransaction. A detail row fills
        /// details, category, status, modification date and reminder date. A null entry shows
        /// "General activities" in the details column.
        /// </summary>
        private void dgvLstTransactions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.lstActivitesTransac.Count)
            {
                Client.Activite ligne = this.lstActivitesTransac[e.RowIndex];
                if (ligne != null)
                {
                    switch (this.dgvLstTransactions.Columns[e.ColumnIndex].Name)
                    {
                        case "ColDetailsTransac":
                            if (ligne.TypeLigne != Client.Activite.TypeVirtualMode.enteteTransaction)
                                e.Value = ligne.Details_note;
                            else
                            {
                                if (ligne.TypeAct == Client.Activite.TypeActivite.transaction)
                                {
                                    // This label is the same in both languages.
                                    e.Value = "Transaction #" + ligne.ReferenceTransaction;
                                }
                                else if (ligne.TypeAct == Client.Activite.TypeActivite.bonRetour)
                                {
                                    e.Value = (Langue.IsAnglais() ? "Merchandise return #" : "Bon de retour #") + ligne.ReferenceTransaction;
                                }
                                else if (ligne.TypeAct == Client.Activite.TypeActivite.bonRetourClient)
                                {
                                    e.Value = (Langue.IsAnglais() ? "Customer merchandise return #" : "Bon de retour client #") + ligne.ReferenceTransaction;
                                }
                                else if (ligne.TypeAct == Client.Activite.TypeActivite.echantillon)
                                {
                                    e.Value = (Langue.IsAnglais() ? "Sample #" : "Échantillon #") + ligne.ReferenceTransaction;
                                }
                                else if (ligne.TypeAct == Client.Activite.TypeActivite.appelService)
                                {
                                    e.Value = (Langue.IsAnglais() ? "Service call #" : "Appel de service #") + ligne.ReferenceTransaction;
                                }
                                else if (ligne.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                                {
                                    e.Value = Langue.IsAnglais() ? "General activities" : "Activités générales";
                                }
                                else if (ligne.TypeAct == Client.Activite.TypeActivite.boncommande)
                                {
                                    e.Value = (Langue.IsAnglais() ? "Purchase order #" : "Bon de commande #") + ligne.ReferenceTransaction;
                                }
                            }
                            break;

                        case "ColCategorieTransac":
                            if (ligne.TypeLigne != Client.Activite.TypeVirtualMode.enteteTransaction)
                                e.Value = Client.Activite.TypeCategory(ligne.Categorie);
                            break;

                        // Status is shown only for rows in the note category; other categories
                        // leave the cell empty.
                        case "ColStatutTransac":
                            if (ligne.TypeLigne != Client.Activite.TypeVirtualMode.enteteTransaction)
                                if (ligne.Categorie == Client.Activite.Category.note)
                                    e.Value = Client.Activite.TypeStatut(ligne.Statut);
                            break;

                        case "ColDateModifTransac":
                            if (ligne.TypeLigne != Client.Activite.TypeVirtualMode.enteteTransaction)
                                e.Value = ligne.DateModification.ToShortDateString();
                            break;

                        // The else belongs to the inner DateDu test. A detail row without a
                        // reminder gets an empty string, while a header row gets no value at all.
                        case "ColDateRappelTransac":
                            if (ligne.TypeLigne != Client.Activite.TypeVirtualMode.enteteTransaction)
                                if (ligne.DateDu != null)
                                    e.Value = ((DateTime)ligne.DateDu).ToShortDateString();
                                else
                                    e.Value = "";
                            break;
                    }
                }
                else
                {
                    if (this.dgvLstTransactions.Columns[e.ColumnIndex].Name == "ColDetailsTransac")
                    {
                        if (!Langue.IsAnglais())
                        {
                            e.Value = "Activités générales";
                        }
                        else
                        {
                            e.Value = "General activities";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pour mettre des stils dans les cellules, par exemple pour voir toutes les colonnes d'une ligne
        /// avoir la même couleur.
        /// </summary>
        private void dgvLstTransactions_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < this.lstActivitesTransac.Count)
            {
                Client.Activite ligne = this.lstActivitesTransac[e.RowIndex];
                if (ligne != null)
                {
                    if (ligne.TypeLigne == Client.Activite.TypeVirtualMode.enteteTransaction)
                    {
                        if (this.dgvLstTransactions.Columns[e.ColumnIndex].Name == "ColDetailsTransac")
                        {
                            e.CellStyle.Font = this.bfont;
                            e.CellStyle.ForeColor = Color.White;
                        }

                        // Selection colors copy the normal colors so a selected header row looks
                        // the same as an unselected one.
                        e.CellStyle.BackColor = SystemColors.ControlLightLight;
                        e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                        e.CellStyle.ForeColor = SystemColors.HotTrack;
                        e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                    }
                    else
                    {
                        if (this.dgvLstTransactions.Columns[e.ColumnIndex].Name == "ColDetailsTransac")
                        {
                            // Detail text is indented 20 pixels from the left so it sits under its
                            // header row.
                            e.CellStyle.Padding = new Padding(20, 0, 0, 0);
                        }

                        if (this.dgvLstTransactions.Columns[e.ColumnIndex].Name == "ColDateRappelTransac")
                        {
                            if (ligne.DateDu != null)
                            {
                                // Only the date part is compared: a reminder due yesterday turns
                                // yellow, one due today turns red, and a later one keeps the
                                // default color.
                                if (((DateTime)ligne.DateDu).Date < DateTime.Now.Date)
                                {
                                    e.CellStyle.BackColor = Color.Yellow;
                                }
                                else if (((DateTime)ligne.DateDu).Date == DateTime.Now.Date)
                                {
                                    e.CellStyle.BackColor = Color.Red;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A null entry is styled as a group row with the notesGenerales font in the
                    // details column and black text.
                    if (this.dgvLstTransactions.Columns[e.ColumnIndex].Name == "ColDetailsTransac")
                    {
                        e.CellStyle.Font = notesGenerales;
                        e.CellStyle.ForeColor = Color.White;
                    }

                    e.CellStyle.BackColor = SystemColors.ControlLightLight;
                    e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                    e.CellStyle.ForeColor = Color.Black;
                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                }
            }
        }

        #endregion "notes"
    }
}
