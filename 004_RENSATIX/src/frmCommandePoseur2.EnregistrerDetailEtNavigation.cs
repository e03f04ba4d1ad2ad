/*
 * Validates and saves one installation line of a subcontractor or hourly work order, and handles
 * loading, navigating and closing that order on the form. A row is opened by double-clicking the
 * installations grid, which puts it in lblInstallation.Tag and detailEnCours, and
 * btnEnregistrerDetail_Click reads both to insert or update the detail. Before saving, it compares
 * the granted amount against the budget on the transaction line and asks for confirmation when the
 * budget is exceeded. First, last, next, previous, search and clear all follow one pattern: stop
 * when CommandeCompleteEnEntier refuses, offer to save if isModify is set, then put a number in
 * txtNumero, mark it Modified and call txtNumero_Validating, which does the actual load.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmCommandePoseur2 : QRibbonForm
    {
        #region Buttons Click
        /// <summary>
        /// Checks run in a fixed order and the first failure stops the save: no installation
        /// chosen, zero quantity, cost not above zero, then a visible unit combo with nothing
        /// selected. Only when every check passes are the budget comparison, the insert or update
        /// and the optional cost correction run.
        /// </summary>
        private void btnEnregistrerDetail_Click(object sender, EventArgs e)
        {
            // lblInstallation.Tag is filled by the grid double-click. When it is still null, the
            // handler reports the problem and opens the installation search directly.
            if (lblInstallation.Tag == null)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You must select an installation";
                else
                    message = "Vous devez sélectionner une installation";
                MessageBox.Show(message, "Attention");
                // The search handler is called with null arguments, so it must not depend on
                // sender or e.
                btnRechercherInstallation_Click(null, null);
            }
            else if (Methodes.champDecimal(txtQuantite.Text.Trim()) == Decimal.Zero)
            {
                // The highlight colour is cleared again by txtQuantite_TextChanged as soon as the
                // user types.
                txtQuantite.BackColor = Util.GetCouleurTextbox;
                txtQuantite.Focus();
            }
            else if (Methodes.champDecimal(txtCout.Text.Trim()) <= Decimal.Zero)
            {
                txtCout.BackColor = Util.GetCouleurTextbox;
                txtCout.Focus();
            }
            else if (cmbUM.Visible && cmbUM.SelectedItem == null)
                cmbUM.DroppedDown = true;
            else
            {
                CommandePoseur.Detail commandePoseurDetail = null;
                // When the row was opened by double-click, this is the same object as
                // detailEnCours, because both are set together there.
                CommandePoseur.Installations installations = (CommandePoseur.Installations)lblInstallation.Tag;

                Decimal newQte = Methodes.champDecimal(txtQuantite.Text.Trim());
                Decimal newCout = Methodes.champDecimal(txtCout.Text.Trim());
                // Rounds to cents with halves going away from zero. For example, 2 × 1.0025 =
                // 2.005 gives 2.01, whereas banker's rounding would give 2.00.
                Decimal newCoutTotal = Math.Round(newQte * newCout, 2, MidpointRounding.AwayFromZero);

                // The transaction line holds the budget: quantity sold times cost.
                Transaction.Detail transactionDetail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(installations.IdLigneTransaction);

                // A missing quantity or cost counts as 0. The budget is then 0, so any positive
                // grant goes over it and triggers the prompt below.
                Decimal coutBudgetTotal = Math.Round((transactionDetail.QteVendue.HasValue ? transactionDetail.QteVendue.Value : 0) * 
                                                     (transactionDetail.Cout.HasValue ? transactionDetail.Cout.Value : 0), 2, MidpointRounding.AwayFromZero);

                // Passes the id of the detail being edited, or 0 for a new line, along with the
                // transaction line id. The new amount is then added on top of the returned total.
                Decimal coutOctroyeTotal = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetOctroyeParTransactionDetail(installations.IdLigneTransaction, ((detailEnCours != null) ? detailEnCours.IdCommandePoseurDetail : 0));

                if (Math.Round((coutOctroyeTotal + newQte * newCout), 2, MidpointRounding.AwayFromZero) > coutBudgetTotal)
                {
                    string message;
                    if (Langue.IsAnglais())
                    {
                        message = "* Be careful, you exceed the budgeted cost in the transaction. Do you want to continue?" + Environment.NewLine + Environment.NewLine +
                                  "Budgeted cost in the transaction : " + coutBudgetTotal.ToString("C") + Environment.NewLine +
                                  "Cost granted in the allocate hours / Subcontracting: " + Math.Round((coutOctroyeTotal + newQte * newCout), 2, MidpointRounding.AwayFromZero).ToString("C");
                    }
                    else
                    {
                        message = "* Attention, vous dépassez le coût budgété dans la transaction. Désirez-vous continuer ?" + Environment.NewLine + Environment.NewLine +
                                  "Coût budgété dans la transaction : " + coutBudgetTotal.ToString("C") + Environment.NewLine +
                                  "Coût octroyé dans l'octroie des heures / sous-traitance : " + Math.Round((coutOctroyeTotal + newQte * newCout), 2, MidpointRounding.AwayFromZero).ToString("C");
                    }
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;
                }

                // The unit of measure stays null when the combo is hidden, so no unit is stored
                // for that line.
                int? idUm = null;
                if (cmbUM.Visible && cmbUM.SelectedItem != null)
                    idUm = Convert.ToInt32(cmbUM.SelectedValue);

                // A row that has a positive IdCommandePoseurDetail is an existing detail and is
                // edited. Any other row becomes a new detail.
                if (detailEnCours != null && detailEnCours.IdCommandePoseurDetail > 0)
                {
                    // Modification
                    Decimal payeParCommandePoseurDetail = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParCommandePoseurDetail(detailEnCours.IdCommandePoseurDetail);

                    // Positive case: a total above zero may not drop below what was already paid.
                    // For example, with 500.00 paid, a new total of 400.00 is refused and 600.00
                    // is accepted.
                    if (payeParCommandePoseurDetail != 0 && newCoutTotal > 0 && newCoutTotal < payeParCommandePoseurDetail)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = string.Format("You can change the cost of this installation up to the amount paid to the subcontractor. Amount paid to the subcontractor : {0}.", payeParCommandePoseurDetail.ToString("C"));
                        else
                            message = string.Format("Vous pouvez modifier le coût de cette installation jusqu'à concurrence du montant payé au sous-traitant. Montant payé au sous-traitant : {0}.", payeParCommandePoseurDetail.ToString("C"));
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    // Credit case: a negative total may not be closer to zero than the amount
                    // already credited. For example, with −300.00 credited, −200.00 is refused.
                    if (payeParCommandePoseurDetail !=Decimal.Zero && newCoutTotal < 0 && newCoutTotal > payeParCommandePoseurDetail)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = string.Format("You can change the credit of this installation up to the amount credited to the subcontractor. Amount credited to the subcontractor : {0}.", payeParCommandePoseurDetail.ToString("C"));
                        else
                            message = string.Format("Vous pouvez modifier le crédit de cette installation jusqu'à concurrence du montant crédité au sous-traitant. Montant crédité au sous-traitant : {0}.", payeParCommandePoseurDetail.ToString("C"));
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    // The stored detail is reloaded so that fields this form does not edit keep
                    // their saved values. The transaction line and detailed installation are then
                    // taken from the selected row.
                    commandePoseurDetail = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetDetail(installations.IdCommandePoseurDetail);
                    commandePoseurDetail.IdLigneTransaction = installations.IdLigneTransaction;
                    commandePoseurDetail.IdInstallationDetaille = installations.IdInstallationDetaille;

                    // The previous quantity and previous cost are recorded only when the value
                    // actually changed. They are compared against the grid row's values, not
                    // against the database copy.
                    if (detailEnCours.Quantite != newQte)
                        commandePoseurDetail.QuantiteAvant = detailEnCours.Quantite;

                    if (detailEnCours.Cout != newCout)
                        commandePoseurDetail.CoutAvant = detailEnCours.Cout;
                }
                else
                {
                    // Nouveau
                    commandePoseurDetail = new CommandePoseur.Detail(0, commandePoseurEnCours.IdCommandePoseur, installations.IdLigneTransaction, null, installations.IdInstallationDetaille);
                }

                // These four fields are applied the same way to new and existing details.
                commandePoseurDetail.Quantite = newQte;
                commandePoseurDetail.Cout = newCout;
                commandePoseurDetail.Details = txtNote.Text.Trim();
                commandePoseurDetail.IdUniteMesure = idUm;

                // Passing bloquer to Insert ties the new row's locked state to the mode the form
                // was opened in. The Bloquer flag is what later blocks editing and deletion from
                // the other mode.
                if (commandePoseurDetail.IdDetail <= 0)
                    commandePoseurDetail.Insert(commandePoseurEnCours.IdCommandePoseur, bloquer);
                else
                    commandePoseurDetail.Update();

                // Si l'utilisateur effectue une sauvegarde du détail via l'onglet "commande T.S. / Gestion des heures planifiées", on exécute
                // le code ci-bas pour mettre à jour les coûts dans l'onglet "fournisseur / octroi des heures / bon de commande s.t.".
                if (bloquer)
                {
                    // The cost correction compares the total granted on the whole installation
                    // with that installation's own total.
                    decimal formTotalInstallationCost;
                    decimal formQteInstallation;
                    Transaction.InstallationDetaille installationDetaille = null;

                    // L'installation a-t-elle un détail ?
                    if (commandePoseurDetail.IdInstallationDetaille != null && commandePoseurDetail.IdInstallationDetaille > 0)
                        installationDetaille = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille((int)commandePoseurDetail.IdInstallationDetaille);

                    // All details sharing the same detailed installation, or the same transaction
                    // line, are read after the insert or update above.
                    List<CommandePoseur.Detail> lstCommandePoseurDetailSaisisOctroi;
                    if (installationDetaille != null)
                    {
                        // Installation détaillée
                        lstCommandePoseurDetailSaisisOctroi = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetLstDetailParInstallationDetaille((int)commandePoseurDetail.IdInstallationDetaille);
                        // Example for a detailed installation: 3 × 300.00 gives an installation
                        // total of 900.00 and a quantity of 3.
                        formTotalInstallationCost = Math.Round((installationDetaille.Quantite * installationDetaille.Cout), 2, MidpointRounding.AwayFromZero);
                        formQteInstallation = installationDetaille.Quantite;
                    }
                    else
                    {
                        // Installation normale
                        lstCommandePoseurDetailSaisisOctroi = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetLstDetailParIdLigneTransaction(commandePoseurDetail.IdLigneTransaction);

                        // For a normal installation, the quantity and total come from the
                        // transaction line fetched before the save, with missing values counted as
                        // 0.
                        formQteInstallation = (transactionDetail.QteVendue.HasValue ? transactionDetail.QteVendue.Value : 0);

                        formTotalInstallationCost = Math.Round((transactionDetail.QteVendue.HasValue ? transactionDetail.QteVendue.Value : 0) * (transactionDetail.Cout.HasValue ? transactionDetail.Cout.Value : 0), 2, MidpointRounding.AwayFromZero);
                    }

                    // Each line is rounded to cents before summing, matching how the grid shows
                    // totals. For example, 2 × 300.00 plus 1 × 450.00 gives 1,050.00.
                    Decimal formTotalOctroyeInstallation = lstCommandePoseurDetailSaisisOctroi.Sum(d => Math.Round((d.Quantite * d.Cout), 2, MidpointRounding.AwayFromZero));

                    // The correction dialog opens only when the lines together exceed the
                    // installation total. With 1,050.00 against 900.00, it opens.
                    if (formTotalOctroyeInstallation > formTotalInstallationCost && formQteInstallation != Decimal.Zero)
                    {
                        // The invoice detail passed on carries only the detailed installation and
                        // transaction line ids, so the dialog knows which installation to correct.
                        Fournisseur.FactureFournisseur.Detail factureFournisseurDetail = new Fournisseur.FactureFournisseur.Detail();
                        factureFournisseurDetail.IdInstallationDetaille = commandePoseurDetail.IdInstallationDetaille;
                        factureFournisseurDetail.IdLigneTransaction = commandePoseurDetail.IdLigneTransaction;

                        // The unit cost is the total granted divided by the installation quantity,
                        // rounded to cents. For example, 1,050.00 / 3 = 350.00. A quantity of 0
                        // skips the correction.
                        Decimal coutUnitaire = Math.Round(formTotalOctroyeInstallation / formQteInstallation, 2, MidpointRounding.AwayFromZero);

                        // ShowDialog blocks, so the entry fields are reset and the grid reloaded
                        // only after the correction dialog closes.
                        frmCorrigerCout frm = new frmCorrigerCout(null, coutUnitaire, factureFournisseurDetail, true);
                        frm.ShowDialog();
                    }
                }

                // The entry area is cleared and the grid reloaded after every successful save,
                // whether or not a correction ran.
                ReinitialiserDetail();
                RemplirTbl(true);
            }
        }

        /// <summary>
        /// Removes the error highlight set by the save validation as soon as the quantity is
        /// edited.
        /// </summary>
        private void txtQuantite_TextChanged(object sender, EventArgs e)
        {
            txtQuantite.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Removes the error highlight on the cost field in the same way.
        /// </summary>
        private void txtCout_TextChanged(object sender, EventArgs e)
        {
            txtCout.BackColor = SystemColors.Window;
        }
        #endregion

        #region Malins
        /// <summary>
        /// The guard applies only when an order and its list are loaded; if
        /// CommandeCompleteEnEntier then returns false, nothing happens. With unsaved changes, Yes
        /// saves first and a failed save keeps the screen as it is. No discards the changes and
        /// clears the screen.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (commandePoseurEnCours != null && lstInstallations != null && !CommandeCompleteEnEntier())
                return;

            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current work order (# {0}). Do you want to save?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                else
                    message = string.Format("Certaines modifications ont été apporté à la commande en cours (# {0}). Désirez-vous enregistrer?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }
            ViderEcran(string.Empty);
        }

        /// <summary>
        /// Closing is cancelled when CommandeCompleteEnEntier refuses, or when the user chooses to
        /// save and Enregistrer fails. Answering No lets the form close without saving.
        /// </summary>
        private void frmCommandePoseur2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (commandePoseurEnCours != null && lstInstallations != null && !CommandeCompleteEnEntier())
            {
                e.Cancel = true;
                return;
            }

            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current work order (# {0}). Do you want to save?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                else
                    message = string.Format("Certaines modifications ont été apporté à la commande en cours (# {0}). Désirez-vous enregistrer?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The handler only acts when txtNumero is flagged as Modified. Navigation and search code
        /// set the flag and call this method directly to load an order.
        /// </summary>
        private void txtNumero_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtNumero.Modified)
                return;

            // The flag is cleared before any early return, so a later focus change does not reload
            // or prompt again for the same text.
            txtNumero.Modified = false;

            if (commandePoseurEnCours != null && lstInstallations != null && !CommandeCompleteEnEntier())
                return;

            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current work order (# {0}). Do you want to save?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                else
                    message = string.Format("Certaines modifications ont été apportées à la commande en cours (# {0}). Désirez-vous enregistrer?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            // An empty number clears the screen instead of looking up an order.
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderEcran(string.Empty);
            }
            else
            {
                // The result is stored straight into commandePoseurEnCours. An unknown number
                // therefore leaves it null, and the else branch below handles that.
                commandePoseurEnCours = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetCommandeParNumero(txtNumero.Text.Trim());

                if (commandePoseurEnCours != null)
                {
                    // An order found under this number but attached to another transaction is
                    // refused, and the screen is cleared.
                    if (commandePoseurEnCours.IdTransaction != idTransaction)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "This work order does not belong to this transaction";
                        else
                            message = "Cette commande n'appartient pas à ce dossier";
                        MessageBox.Show(message, "Attention");
                        ViderEcran(string.Empty);
                        txtNumero.Focus();
                    }
                    else
                    {
                        // The supplier field is filled and flagged Modified, then its validation
                        // is called directly, using the same load pattern as txtNumero.
                        Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(commandePoseurEnCours.IdFournisseurService);
                        txtFournisseur.Text = fournisseur.Numero;
                        txtFournisseur.Modified = true;
                        txtFournisseur_Validating(null, null);

                        // Only the date part of the work start and end is shown.
                        dtpDebut.Date = commandePoseurEnCours.DebutTravaux.Value.Date;
                        dtpFin.Date = commandePoseurEnCours.FinTravaux.Value.Date;
                        txtCommentaire.Text = commandePoseurEnCours.Commentaire;

                        // The hourly rate is shown only for hourly orders, and each value only
                        // when it is present.
                        if (commandePoseurEnCours.TypeCommande == CommandePoseur.Type.heure)
                        {
                            if (commandePoseurEnCours.IdTauxHoraire.HasValue)
                                cmbTauxHoraire.SelectedValue = commandePoseurEnCours.IdTauxHoraire;
                            if (commandePoseurEnCours.TauxHoraire.HasValue)
                                lblTauxHoraire.Text = commandePoseurEnCours.TauxHoraire.Value.ToString("C");
                        }

                        RemplirTbl(true);
                        ChampsDetailEnableState(true);
                        qitmImprimer.Enabled = true;
                        qitmSupprimer.Enabled = true;

                        // Email is enabled only for the commande order type and disabled for every
                        // other type.
                        if (commandePoseurEnCours.TypeCommande == CommandePoseur.Type.commande)
                            qitmCourriel.Enabled = true;
                        else
                            qitmCourriel.Enabled = false;

                        // This runs after all loading steps, so a freshly loaded order starts
                        // unmodified with Save disabled.
                        isModify = qitmEnregistrer.Enabled = false;
                    }
                }
                else
                {
                    // An unknown number clears the screen but keeps the typed number. It is
                    // highlighted and selected so it can be corrected.
                    ViderEcran(txtNumero.Text.Trim());
                    txtNumero.BackColor = Util.GetCouleurTextbox;
                    txtNumero.Focus();
                    txtNumero.SelectAll();
                }
            }
        }

        /// <summary>
        /// Removes the highlight placed on an unknown order number once the text is edited.
        /// </summary>
        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            txtNumero.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Supplies cell values on demand from lstInstallations. Rows outside the list are left
        /// empty.
        /// </summary>
        private void dgvInstallations_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count)
            {
                CommandePoseur.Installations installations = lstInstallations[e.RowIndex];

                switch (dgvInstallations.Columns[e.ColumnIndex].Name)
                {
                    case "ColLigne":
                        e.Value = installations.Ligne;
                        break;
                    case "ColCode":
                        e.Value = installations.Code;
                        break;
                    case "ColInstallation":
                        e.Value = installations.Description;
                        break;
                    case "ColNote":
                        e.Value = installations.Note;
                        break;
                    // A zero quantity shows a blank cell. Hourly orders show the bare number, and
                    // every other type adds the unit. For example, 2.5 becomes "2.50" for an
                    // hourly order, or "2.50" followed by the UM text otherwise.
                    case "ColQuantite":
                        if (installations.Quantite != Decimal.Zero)
                        {
                            if (commandePoseurEnCours != null && commandePoseurEnCours.TypeCommande == CommandePoseur.Type.heure)
                                e.Value = installations.Quantite.ToString("N2");
                            else
                                e.Value = string.Format("{0} {1}", installations.Quantite.ToString("N2"), installations.UM);
                        }
                        break;
                    case "ColCout":
                        // A zero cost also shows blank.
                        if (installations.Cout != Decimal.Zero)
                            e.Value = installations.Cout.ToString("C");
                        break;
                    // The total is blank only when both quantity and cost are zero. For example,
                    // 2.5 × 40.00 is shown as 100.00 in currency.
                    case "ColTotal":
                        if (installations.Quantite != Decimal.Zero || installations.Cout != Decimal.Zero)
                            e.Value = Math.Round(installations.Quantite * installations.Cout, 2, MidpointRounding.AwayFromZero).ToString("C");
                        break;
                    // Every row shows the same link text. Clicking it is handled in
                    // dgvInstallations_CellClick.
                    case "ColHistorique":
                        e.Value = Langue.IsAnglais() ? "Chronology" : "Chronologie";
                        break;
                }
            }
        }

        /// <summary>
        /// After the guard and the save prompt, the screen is cleared and the last order of the
        /// transaction is loaded through txtNumero_Validating. If none exists, the screen stays
        /// empty.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (commandePoseurEnCours != null && lstInstallations != null && !CommandeCompleteEnEntier())
                return;

            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current work order (# {0}). Do you want to save?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                else
                    message = string.Format("Certaines modifications ont été apporté à la commande en cours (# {0}). Désirez-vous enregistrer?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }
            ViderEcran(string.Empty);
            CommandePoseur commandePoseur = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetDerniereCommande(idTransaction);
            if (commandePoseur != null)
            {
                txtNumero.Text = commandePoseur.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// The next order is found relative to the number in txtNumero. If the box is empty or the
        /// number is unknown, the handler returns without clearing anything.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (commandePoseurEnCours != null && lstInstallations != null && !CommandeCompleteEnEntier())
                return;

            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current work order (# {0}). Do you want to save?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                else
                    message = string.Format("Certaines modifications ont été apporté à la commande en cours (# {0}). Désirez-vous enregistrer?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            CommandePoseur commandePoseur = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;

            // The current order is looked up before ViderEcran runs, so its id is available for
            // GetSuivanteCommande.
            commandePoseur = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetCommandeParNumero(txtNumero.Text.Trim());

            if (commandePoseur == null)
                return;

            ViderEcran(string.Empty);
            // When there is no next order, the screen stays cleared.
            commandePoseur = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetSuivanteCommande(idTransaction, commandePoseur.IdCommandePoseur);
            if (commandePoseur != null)
            {
                txtNumero.Text = commandePoseur.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Works like the last-order handler, but loads the first order of the transaction.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (commandePoseurEnCours != null && lstInstallations != null && !CommandeCompleteEnEntier())
                return;

            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current work order (# {0}). Do you want to save?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                else
                    message = string.Format("Certaines modifications ont été apporté à la commande en cours (# {0}). Désirez-vous enregistrer?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }
            ViderEcran(string.Empty);

            CommandePoseur commandePoseur = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPremiereCommande(idTransaction);
            if (commandePoseur != null)
            {
                txtNumero.Text = commandePoseur.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Mirror of the next-order handler. It needs a valid current number and loads the
        /// preceding order of the transaction.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (commandePoseurEnCours != null && lstInstallations != null && !CommandeCompleteEnEntier())
                return;

            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current work order (# {0}). Do you want to save?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                else
                    message = string.Format("Certaines modifications ont été apporté à la commande en cours (# {0}). Désirez-vous enregistrer?", (commandePoseurEnCours != null ? commandePoseurEnCours.Numero : txtNumero.Text.Trim()));
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                        return;
                }
            }

            CommandePoseur commandePoseur = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;

            commandePoseur = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetCommandeParNumero(txtNumero.Text.Trim());

            if (commandePoseur == null)
                return;

            ViderEcran(string.Empty);
            commandePoseur = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPrecedenteCommande(idTransaction, commandePoseur.IdCommandePoseur);
            if (commandePoseur != null)
            {
                txtNumero.Text = commandePoseur.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Acts only with exactly one selected row and a loaded order. It uses the selected row's
        /// index rather than e.RowIndex to pick the list entry.
        /// </summary>
        private void dgvInstallations_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstInstallations != null && dgvInstallations.SelectedRows.Count == 1 && commandePoseurEnCours != null)
            {
                detailEnCours = lstInstallations[dgvInstallations.SelectedRows[0].Index];

                // When the form is not in locked mode, rows flagged Bloquer cannot be opened.
                // Clearing detailEnCours makes the next save treat the entry as new rather than as
                // this row.
                if (!bloquer && detailEnCours.Bloquer)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You cannot remove this installation because it has been entered by the accounting department. Go to the “Supplier” menu, “Allocate hours / S.C. Work order” button to delete this installation.";
                    else
                        message = "Vous ne pouvez pas supprimer cette installation car elle a été saisie par la comptabilité. Dirigez-vous vers le menu « Fournisseur », bouton « Octroie des heures / Bon de commande S.T.» afin de supprimer cette installation.";
                    MessageBox.Show(message, "Attention");
                    detailEnCours = null;
                }
                else
                {
                    lblInstallation.Text = detailEnCours.Description;
                    // The Tag is what btnEnregistrerDetail_Click and lblHistorique_Click read, so
                    // both depend on this double-click having succeeded.
                    lblInstallation.Tag = detailEnCours;

                    txtQuantite.Text = detailEnCours.Quantite.ToString("N2");

                    Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());

                    // An unsaved row with quantity 1 opens on the budget tab with the unit and
                    // quantity cleared, so both must be entered.
                    if (detailEnCours.IdCommandePoseurDetail == 0 && detailEnCours.Quantite == 1)
                    {
                        cmbUM.SelectedItem = null;
                        customTabCtrl1.SelectedTab = tabBudget;
                        txtQuantite.ResetText();
                        txtQuantite.Focus();
                    }
                    else if (detailEnCours.IdCommandePoseurDetail > 0 && detailEnCours.Quantite == 1)
                    {
                        CommandePoseur.Detail commandePoseurDetail = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetDetail(detailEnCours.IdCommandePoseurDetail);
                        if (commandePoseurDetail == null || commandePoseurDetail.IdUniteMesure.GetValueOrDefault() == 0)
                        {
                            cmbUM.SelectedItem = null;
                            txtQuantite.ResetText();
                            txtQuantite.Focus();
                        }
                        else
                            cmbUM.SelectedValue = detailEnCours.IdUniteMesure;
                        customTabCtrl1.SelectedTab = tabBudget;
                    }
                    else
                    {
                        // For other rows, employee suppliers always use the budget tab. For anyone
                        // else, the installation or transaction line quantity decides: exactly 1
                        // opens the budget tab, any other value opens the quantity tab.
                        cmbUM.SelectedValue = detailEnCours.IdUniteMesure;
                        if (fournisseur != null && fournisseur.TypeFournisseur == Comptabilite.Fournisseur.Type.employe)
                            customTabCtrl1.SelectedTab = tabBudget;
                        else
                        {
                            bool qteEqUn = false;
                            // A detailed installation's quantity is checked in preference to the
                            // transaction line's quantity sold.
                            if (detailEnCours.IdInstallationDetaille.HasValue)
                            {
                                Transaction.InstallationDetaille installationDetaille = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(detailEnCours.IdInstallationDetaille.Value);
                                if (installationDetaille != null && installationDetaille.Quantite == 1) 
                                    qteEqUn = true;
                            }
                            else if (detailEnCours.IdLigneTransaction > 0)
                            {
                                Transaction.Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(detailEnCours.IdLigneTransaction);
                                if (detail != null && detail.QteVendue.GetValueOrDefault() == 1) 
                                    qteEqUn = true;
                            }

                            if (qteEqUn)
                                customTabCtrl1.SelectedTab = tabBudget;
                            else
                                customTabCtrl1.SelectedTab = tabQuantite;
                        }
                    }

                    // A zero cost is replaced by the selected hourly rate, but only for an
                    // employee supplier with a rate chosen. For example, a rate of 45.00 prefills
                    // 45.00.
                    decimal toutCout = detailEnCours.Cout;
                    if (detailEnCours.Cout == 0)
                    {
                        if (fournisseur != null && fournisseur.TypeFournisseur == Comptabilite.Fournisseur.Type.employe)
                        {
                            if (cmbTauxHoraire.SelectedItem != null)
                                toutCout = ((Comptabilite.Fournisseur.TauxHoraire)cmbTauxHoraire.SelectedItem).Taux;
                        }
                    }
                    txtCout.Text = toutCout.ToString("C");
                    txtNote.Text = detailEnCours.Note;

                    // A zero quantity just gets focus. A quantity of 1 is selected so typing
                    // replaces it.
                    if (detailEnCours.Quantite == 0)
                        txtQuantite.Focus();
                    else if (detailEnCours.Quantite == 1)
                        txtQuantite.SelectAll();

                    // The information panel is refreshed for the opened row, as it is on selection
                    // change.
                    CalculerInfo(detailEnCours);
                }
            }
        }

        /// <summary>
        /// Handles the history and delete link columns. Clicks on any other column do nothing.
        /// </summary>
        private void dgvInstallations_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstInstallations.Count)
            {
                CommandePoseur.Installations installations = lstInstallations[e.RowIndex];

                switch (dgvInstallations.Columns[e.ColumnIndex].Name)
                {
                    case "ColHistorique":
                        frmHistoriqueCommandePoseur2 frm = new frmHistoriqueCommandePoseur2(installations.IdLigneTransaction, installations.IdInstallationDetaille);
                        frm.ShowDialog();
                        break;
                    // Deletion is refused when anything has been paid on the saved detail. Here
                    // break leaves the switch.
                    case "ColSupprimer":
                        {
                            string message;

                            if (installations.IdCommandePoseurDetail > 0)
                            {
                                Decimal payeParCommandePoseurDetail = Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetPayeParCommandePoseurDetail(installations.IdCommandePoseurDetail);
                                if (payeParCommandePoseurDetail != Decimal.Zero)
                                {
                                    if (Langue.IsAnglais())
                                        message = string.Format("You can not delete this installation because an amount ({0}) has been paid to the subcontractor", payeParCommandePoseurDetail.ToString("C"));
                                    else
                                        message = string.Format("Vous ne pouvez pas supprimer cette installation puisqu'un montant ({0}) a été payé au sous-traitant", payeParCommandePoseurDetail.ToString("C"));
                                    MessageBox.Show(message, "Attention");
                                    break;
                                }
                            }

                            // Rows entered by accounting cannot be deleted outside locked mode, as
                            // with the double-click.
                            if (!bloquer && installations.Bloquer)
                            {
                                if (Langue.IsAnglais())
                                    message = "You cannot remove this installation because it has been entered by the accounting department. Go to the “Supplier” menu, “Allocate hours / S.C. Work order” button to delete this installation.";
                                else
                                    message = "Vous ne pouvez pas supprimer cette installation car elle a été saisie par la comptabilité. Dirigez-vous vers le menu « Fournisseur », bouton « Octroie des heures / Bon de commande S.T. » afin de supprimer cette installation.";
                                MessageBox.Show(message, "Attention");
                            }
                            else
                            {
                                if (Langue.IsAnglais())
                                    message = "Do you want to delete this entry?";
                                else
                                    message = "Désirez-vous supprimer cette entrée?";

                                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    break;

                                // A saved detail of a loaded order is deleted and the grid
                                // reloaded with true. An unsaved row is only removed from the
                                // in-memory list, and RemplirTbl(false) is called instead.
                                if (commandePoseurEnCours != null && installations.IdCommandePoseurDetail > 0)
                                {
                                    installations.Delete();
                                    RemplirTbl(true);
                                }
                                else
                                {
                                    lstInstallations.RemoveAt(e.RowIndex);
                                    RemplirTbl(false);
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Refreshes the information panel whenever exactly one row is selected, using the row
        /// index into lstInstallations.
        /// </summary>
        private void dgvInstallations_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvInstallations.SelectedRows.Count == 1)
            {
                int index = dgvInstallations.SelectedRows[0].Index;
                CalculerInfo(lstInstallations[index]);
            }
        }
        #endregion

        #region Labels Click
        /// <summary>
        /// Shows the history of the installation currently open in the entry area. It does nothing
        /// until a row has been opened.
        /// </summary>
        private void lblHistorique_Click(object sender, EventArgs e)
        {
            if (lblInstallation.Tag == null)
                return;

            frmHistoriqueCommandePoseur2 frm = new frmHistoriqueCommandePoseur2(((CommandePoseur.Installations)lblInstallation.Tag).IdLigneTransaction, ((CommandePoseur.Installations)lblInstallation.Tag).IdInstallationDetaille);
            frm.ShowDialog();
        }
        #endregion

        #region Recherche de commandes
        /// <summary>
        /// Picks an order through the search dialog, then loads it with the same
        /// Modified-and-validate pattern as navigation. Closing the dialog without a selection
        /// changes nothing.
        /// </summary>
        private void btnRechercherCommande_Click(object sender, EventArgs e)
        {
            frmRechercheCommandePoseur frm = new frmRechercheCommandePoseur(idTransaction);
            frm.ShowDialog();

            if (frm.CommandeSelectionnee == null)
                return;

            txtNumero.Text = frm.CommandeSelectionnee.Numero;
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }
        #endregion
    }
}
