/*
 * Event handlers of the transaction form cover printing receipts, checking payment dates against
 * closed accounting periods, changing the receivable or tax group of a transaction or a single
 * invoice, refunding online orders, linking service calls, and saving notes and attachments. They
 * share the form state held in transactionEnCours and the flag AfficherTransactionEnCours, which
 * keeps the change handlers from saving anything while the form is being filled. The invoice combo
 * cmbFacture sets the scope: with no invoice selected, a change applies to every invoice of the
 * transaction, otherwise only to the selected one. Receivable and tax changes save the new value,
 * then redo each affected invoice's client entries through ModifierInscriptionClient, asking for
 * an exchange rate first when the receivable's currency differs from the default accounting
 * currency.
 */
using ClosedXML.Excel;
using CsvHelper;
using MySqlConnector;
using Qios.DevSuite.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Dynamic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Prints a receipt in three stages: find an invoice id, refuse to print when the balance
        /// rule applies, then choose a printer. The printer is chosen in this order: the counter
        /// user's default receipt printer, the logged-in user's, the branch's receipt printer, and
        /// finally the system default.
        /// </summary>
        private void qitmImprimerRecu_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A null selection becomes 0, which is treated the same as "no invoice selected".
            int idFacture = cmbFacture.SelectedValue != null ? Convert.ToInt32(cmbFacture.SelectedValue) : 0;
            if (idFacture <= 0)
            {
                // Falls back to the invoice stored for the current transaction; the lookup may
                // return null, leaving idFacture at 0.
                Entites.Transaction.Facture facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParIdTransaction(transactionEnCours.IdTransaction);
                if (facture != null)
                    idFacture = facture.IdFacture;
                if (idFacture <= 0)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must select an invoice";
                    else
                        message = "Vous devez sélectionner une facture";
                    MessageBox.Show(message, "Attention");
                    return;
                }
            }

            // Short-circuit evaluation means the total text and client.CompteCharge are read only
            // for direct invoices with the blocking setting on. For example, a direct invoice with
            // 12.50 left to pay for a client without a charge account is refused, while a total of
            // 0 prints.
            var client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);
            if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte 
                && Entites.Singleton.GetInstance.Parametre.BloquerImpressionEnvoiFactureDirecte && Methodes.champDecimal(txtTotalAPayer.Text) > 0 && !client.CompteCharge)
            {
                string message = "Vous ne pouvez pas imprimer ce reçu car il y a un solde à payer";
                if (Langue.IsAnglais())
                    message = "You cannot print this receipt because there is a balance to pay";
                MessageBox.Show(message, "Attention");
                return;
            }

            // A new PrinterSettings starts on the system default printer, which is kept when no
            // user or branch printer is configured.
            PrinterSettings printerSettings = new PrinterSettings();
            string printer = printerSettings.PrinterName;
            // The branch lookup uses the counter user's id when one is signed in, otherwise the
            // logged-in user's id. It runs even when a user-level printer ends up taking priority.
            string imprimantePOSSuccursale = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimanteRecuDefaut(Entites.Singleton.GetInstance.SuccursaleActive.numero, Auth.UsagerComptoir == null ? Auth.Usager.Id : Auth.UsagerComptoir.Id);

            if (Auth.UsagerComptoir != null && !string.IsNullOrWhiteSpace(Auth.UsagerComptoir.ImprimanteRecuDefault))
                printer = Auth.UsagerComptoir.ImprimanteRecuDefault;
            else if (!string.IsNullOrWhiteSpace(Auth.Usager.ImprimanteRecuDefault))
                printer = Auth.Usager.ImprimanteRecuDefault;
            else if (!string.IsNullOrWhiteSpace(imprimantePOSSuccursale))
                printer = imprimantePOSSuccursale;

            // The receipt is printed for the resolved invoice id, which may come from the combo or
            // from the fallback lookup above.
            Entites.POS rec = new Entites.POS(printer, transactionEnCours, Entites.POS.Type.recu, idFacture, 0, 0, false);
            rec.Print();
        }

        /// <summary>
        /// Runs only when accounting is not set to the acomba mode. It finds the fiscal period
        /// containing the chosen date; if none is found the date is accepted, and if the period is
        /// closed the user is warned and the date is reset to now.
        /// </summary>
        private void dtpDatePaiement_DateValide(object sender, EventArgs e)
        {
            // Settings are read fresh on each validation, so a change in the accounting mode
            // applies without reopening the form.
            Entites.Parametre comptabilite = new Entites.Parametre(pooling: true);
            if (comptabilite.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba)
            {
                var astat = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDatePaiement.Date);
                if (astat != null)
                {
                    if (astat.Fermer)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = string.Format("This period {0} - {1} is closed", astat.Debut.ToShortDateString(), astat.Fin.ToShortDateString());
                        else
                            message = string.Format("Cette période {0} - {1} est fermé", astat.Debut.ToShortDateString(), astat.Fin.ToShortDateString());

                        MessageBox.Show(message, "Attention");
                        dtpDatePaiement.txtDate.Focus();
                        dtpDatePaiement.txtDate.SelectAll();
                        // The field is focused and selected before being reset, so the user lands
                        // on the corrected current date.
                        dtpDatePaiement.Date = DateTime.Now;
                    }
                }
            }
        }

        /// <summary>
        /// Handles a new receivable choice: it reloads payment modes and foreign currency data,
        /// proposes the receivable's default tax group, then asks whether to save the change for
        /// the transaction or for the selected invoice.
        /// </summary>
        private void cmbRecevable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (AfficherTransactionEnCours)
                return;

            // With no receivable selected, the payment mode list is emptied so that no mode from a
            // previous receivable stays offered.
            if (cmbRecevable.SelectedIndex <= -1 || cmbRecevable.SelectedValue == null)
            {
                cmbModePaiement.DataSource = null;
                return;
            }

            Comptabilite.Recevable rec = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevable.SelectedValue));
            // Setting the tax group here can raise lblGroupeTaxe_SelectedIndexChanged, which may
            // ask its own question before this handler continues.
            lblGroupeTaxe.SelectedValue = rec.IdGroupeTaxeDefaut;

            Entites.Parametre.Comptabilite comptabilite;
            // A single pooled connection is opened explicitly and shared by the settings read and
            // both loaders, which receive the command rather than opening their own. It is closed
            // before any dialog is shown.
            using (Connexion connexion = new Connexion(pooling: true))
            {
                connexion.MySqlCommande.Connection.Open();

                comptabilite = new Entites.Parametre.Comptabilite(connexion.MySqlCommande);

                ChargerModePaiement(connexion.MySqlCommande);
                ChargerDeviseEtrangere(connexion.MySqlCommande, comptabilite, rec);

                connexion.MySqlCommande.Connection.Close();
            }

            // Without a current transaction, the combos are refreshed but nothing is saved.
            if (transactionEnCours == null || AfficherTransactionEnCours)
                return;

            string question;
            // A null or non-positive invoice id means the change applies to the whole transaction;
            // otherwise only the selected invoice is reposted.
            if (cmbFacture.SelectedValue == null || Convert.ToInt32(cmbFacture.SelectedValue) <= 0)
            {
                // Reselecting the receivable already stored on the transaction saves nothing and
                // shows no prompt.
                if (Convert.ToInt32(cmbRecevable.SelectedValue) == transactionEnCours.IdRecevable)
                    return;

                if (Langue.IsAnglais())
                    question = "Do you want to change the receivable for this transaction?";
                else
                    question = "Désirez-vous modifier le recevable de cette transaction?";

                // On No, the handler is detached while the previous receivable is restored so that
                // restoring does not re-enter this method and ask again; it is reattached right
                // after.
                if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    cmbRecevable.SelectedIndexChanged -= cmbRecevable_SelectedIndexChanged;
                    cmbRecevable.SelectedValue = transactionEnCours.IdRecevable;
                    cmbRecevable.SelectedIndexChanged += cmbRecevable_SelectedIndexChanged;
                    return;
                }

                // Every invoice of the transaction is reposted below; with an empty list only the
                // transaction's receivable is updated.
                var lstF = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(transactionEnCours.IdTransaction);
                decimal? tauxChange = null;
                // An exchange rate is asked for only when there are invoices and the receivable's
                // currency is not the default accounting currency. Otherwise tauxChange stays null.
                if (lstF.Count > 0 && !rec.IdDevise.Equals(comptabilite.IdDeviseDefaut))
                {
                    if (Langue.IsAnglais())
                        question = "Please enter the exchange rate for this invoice";
                    else
                        question = "Veuillez saisir le taux de change pour cette facture";
                    Comptabilite.frmTauxDeChange frmt = new Comptabilite.frmTauxDeChange(rec.IdDevise, question);
                    frmt.ShowDialog();
                    // A rate of zero or less means the dialog was cancelled. Nothing is saved.
                    if (frmt.Taux <= 0)
                        return;
                    tauxChange = frmt.Taux;
                }

                // The stored receivable is updated before the in-memory id, and both happen before
                // the reposting loop so ModifierInscriptionClient sees the new receivable on
                // transactionEnCours.
                transactionEnCours.UpdateRecevable(Convert.ToInt32(cmbRecevable.SelectedValue));
                transactionEnCours.IdRecevable = Convert.ToInt32(cmbRecevable.SelectedValue);

                foreach (var facture in lstF)
                    Comptabilite.MethodesComptabilite.ModifierInscriptionClient(transactionEnCours, facture, tauxChange);
            }
            else
            {
                // Invoice scope: only this invoice's client entries are redone, although the
                // receivable is saved on the whole transaction.
                var facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(Convert.ToInt32(cmbFacture.SelectedValue));

                if (Langue.IsAnglais())
                    question = "Do you want to change the receivable for this invoice?";
                else
                    question = "Désirez-vous modifier le recevable de cette facture?";

                if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    cmbRecevable.SelectedIndexChanged -= cmbRecevable_SelectedIndexChanged;
                    cmbRecevable.SelectedValue = transactionEnCours.IdRecevable;
                    cmbRecevable.SelectedIndexChanged += cmbRecevable_SelectedIndexChanged;
                    return;
                }

                decimal? tauxChange = null;
                // Unlike the transaction branch, there is no invoice count test here, since one
                // invoice is always involved; the rate is asked whenever the currencies differ.
                if (!rec.IdDevise.Equals(comptabilite.IdDeviseDefaut))
                {
                    if (Langue.IsAnglais())
                        question = "Please enter the exchange rate for this invoice";
                    else
                        question = "Veuillez saisir le taux de change pour cette facture";
                    Comptabilite.frmTauxDeChange frmt = new Comptabilite.frmTauxDeChange(rec.IdDevise, question);
                    frmt.ShowDialog();
                    if (frmt.Taux <= 0)
                        return;
                    tauxChange = frmt.Taux;
                }

                transactionEnCours.UpdateRecevable(Convert.ToInt32(cmbRecevable.SelectedValue));
                transactionEnCours.IdRecevable = Convert.ToInt32(cmbRecevable.SelectedValue);
                Comptabilite.MethodesComptabilite.ModifierInscriptionClient(transactionEnCours, facture, tauxChange);
            }

            // The confirmation appears only when a save went through; every early return skips it.
            if (Langue.IsAnglais())
                question = "Saved receivable";
            else
                question = "Recevable enregistré";
            MessageBox.Show(question, "Taxes");
        }

        /// <summary>
        /// Handles a new tax group choice. It saves the group on the transaction, recalculates the
        /// taxes of the affected invoices and redoes their client entries. The exchange rate test
        /// uses the receivable stored on the transaction, not the one shown in cmbRecevable.
        /// </summary>
        private void lblGroupeTaxe_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection, such as while the list is being rebound, is ignored.
            if (lblGroupeTaxe.SelectedIndex <= -1 || lblGroupeTaxe.SelectedValue == null)
                return;

            if (transactionEnCours == null || AfficherTransactionEnCours)
                return;

            string question;
            if (cmbFacture.SelectedValue == null || Convert.ToInt32(cmbFacture.SelectedValue) <= 0)
            {
                // Choosing the group the transaction already has saves nothing.
                if (Convert.ToInt32(lblGroupeTaxe.SelectedValue) == transactionEnCours.IdTaxeGroupe)
                    return;

                if (Langue.IsAnglais())
                    question = "Do you want to change the taxes for this transaction?";
                else
                    question = "Désirez-vous modifier les taxes de cette transaction?";

                if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    // Detaching the handler while restoring the old group keeps the restore from
                    // prompting again.
                    lblGroupeTaxe.SelectedIndexChanged -= lblGroupeTaxe_SelectedIndexChanged;
                    lblGroupeTaxe.SelectedValue = transactionEnCours.IdTaxeGroupe;
                    lblGroupeTaxe.SelectedIndexChanged += lblGroupeTaxe_SelectedIndexChanged;
                    return;
                }

                var lstF = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(transactionEnCours.IdTransaction);
                decimal? tauxChange = null;
                // No rate is needed when the transaction has no invoices, because nothing is
                // reposted.
                if (lstF.Count > 0)
                {
                    var comptabilite = new Entites.Parametre.Comptabilite();
                    Comptabilite.Recevable rec = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(transactionEnCours.IdRecevable);
                    if (!rec.IdDevise.Equals(comptabilite.IdDeviseDefaut))
                    {
                        if (Langue.IsAnglais())
                            question = "Please enter the exchange rate for this invoice";
                        else
                            question = "Veuillez saisir le taux de change pour cette facture";
                        Comptabilite.frmTauxDeChange frmt = new Comptabilite.frmTauxDeChange(rec.IdDevise, question);
                        frmt.ShowDialog();
                        // Cancelling the rate dialog returns before the tax group is saved and
                        // before any invoice totals are recalculated.
                        if (frmt.Taux <= 0)
                            return;
                        tauxChange = frmt.Taux;
                    }
                }

                // The group is saved on the transaction before the loop, and the tax calculation
                // below receives the transaction id rather than the group id.
                transactionEnCours.UpdateTaxeGroupe(Convert.ToInt32(lblGroupeTaxe.SelectedValue));
                transactionEnCours.IdTaxeGroupe = Convert.ToInt32(lblGroupeTaxe.SelectedValue);

                foreach (var facture in lstF)
                {
                    // For each invoice, its taxable totals are fetched and the taxes are
                    // recomputed from them and its subtotal. The subtotal is written back
                    // unchanged; only the two tax amounts and their labels change, and then the
                    // client entries are redone with the rate.
                    var sousTotal = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxTaxableParIdFacture(facture.IdFacture);
                    var totaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal(facture.SousTotal, sousTotal, transactionEnCours.IdTransaction);
                    facture.UpdateTotaux(facture.SousTotal, totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2);
                    Comptabilite.MethodesComptabilite.ModifierInscriptionClient(transactionEnCours, facture, tauxChange);
                }
            }
            else
            {
                var facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(Convert.ToInt32(cmbFacture.SelectedValue));

                if (Langue.IsAnglais())
                    question = "Do you want to change the taxes for this invoice?";
                else
                    question = "Désirez-vous modifier les taxes de cette facture?";

                if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    lblGroupeTaxe.SelectedIndexChanged -= lblGroupeTaxe_SelectedIndexChanged;
                    lblGroupeTaxe.SelectedValue = transactionEnCours.IdTaxeGroupe;
                    lblGroupeTaxe.SelectedIndexChanged += lblGroupeTaxe_SelectedIndexChanged;
                    return;
                }

                decimal? tauxChange = null;
                // In the invoice branch the rate is asked whenever the receivable's currency is
                // not the default, with no invoice count test.
                var comptabilite = new Entites.Parametre.Comptabilite();
                Comptabilite.Recevable rec = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(transactionEnCours.IdRecevable);
                if (!rec.IdDevise.Equals(comptabilite.IdDeviseDefaut))
                {
                    if (Langue.IsAnglais())
                        question = "Please enter the exchange rate for this invoice";
                    else
                        question = "Veuillez saisir le taux de change pour cette facture";
                    Comptabilite.frmTauxDeChange frmt = new Comptabilite.frmTauxDeChange(rec.IdDevise, question);
                    frmt.ShowDialog();
                    if (frmt.Taux <= 0)
                        return;
                    tauxChange = frmt.Taux;
                }

                transactionEnCours.UpdateTaxeGroupe(Convert.ToInt32(lblGroupeTaxe.SelectedValue));
                transactionEnCours.IdTaxeGroupe = Convert.ToInt32(lblGroupeTaxe.SelectedValue);
                // The same recalculation as in the transaction branch, applied only to the
                // selected invoice.
                var sousTotal = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxTaxableParIdFacture(facture.IdFacture);
                var totaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal(facture.SousTotal, sousTotal, transactionEnCours.IdTransaction);
                facture.UpdateTotaux(facture.SousTotal, totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2);
                Comptabilite.MethodesComptabilite.ModifierInscriptionClient(transactionEnCours, facture, tauxChange);

            }

            if (Langue.IsAnglais())
                question = "Saved taxes";
            else
                question = "Taxes enregistrées";
            MessageBox.Show(question, "Taxes");
            // Totals are recalculated only after a successful save, so the displayed amounts
            // reflect the new taxes.
            CalculerTotal();
        }

        /// <summary>
        /// Draws a 3-pixel blue rule just above the tab control, across the width of the area being
        /// repainted; the pen is disposed after each paint.
        /// </summary>
        private void frmTransaction2_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(22, 165, 220), 3))
                e.Graphics.DrawLine(pen, 0, tabControlAdv1.Location.Y - 1, e.ClipRectangle.Width, tabControlAdv1.Location.Y - 1);
        }

        /// <summary>
        /// Opens the refund dialog only for transactions tied to an online order. It passes the
        /// selected invoice, or null when none is selected.
        /// </summary>
        private void qitmRemboursementPaypal_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (transactionEnCours == null || !transactionEnCours.IdCommandeEnLigne.HasValue)
                return;

            Entites.Transaction.Facture facture = null;
            if (cmbFacture.SelectedValue != null && Convert.ToInt32(cmbFacture.SelectedValue) > 0)
                facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(Convert.ToInt32(cmbFacture.SelectedValue));

            var frm = new frmRemboursementShopify(transactionEnCours.IdCommandeEnLigne.Value, transactionEnCours, facture);
            // The dialog can already be disposed when it is created; in that case nothing is shown
            // or refreshed.
            if (!frm.IsDisposed)
            {
                frm.ShowDialog();

                // After the dialog closes, payments are reloaded, the form is refreshed and the
                // payment tab is shown so any refund that was recorded is visible.
                RemplirTblPaiement();
                qitmRafraichir_MenuItemActivated(null, null);
                tabControlAdv1.SelectedTab = tabPaiement;
            }
        }

        /// <summary>
        /// Opens the service call for a double-clicked row. The bounds check drops header clicks
        /// (row -1) and rows outside lstAppelService, and the user must pass the "AppelDeService"
        /// authorization.
        /// </summary>
        private void dgvAppelService_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstAppelService.Count)
            {
                if (!frmAutorisation.Autoriser("AppelDeService", ""))
                    return;

                var appel = lstAppelService[e.RowIndex];
                // The list row holds the number as text, so it is converted to an int to look up
                // the service call; the form is then opened by the call's id.
                var app = Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(Convert.ToInt32(appel.Numero));
                if (app == null)
                    return;

                frmAppelService frm = new frmAppelService(app.id);
                frm.ShowDialog();
                RemplirTblAppelService();
            }
        }

        /// <summary>
        /// Links a service call picked in the search dialog. Closing the dialog without a selection
        /// does nothing.
        /// </summary>
        private void btnRechercherAppelService_Click(object sender, EventArgs e)
        {
            frmRechercheAppelService frm = new frmRechercheAppelService();
            frm.ShowDialog();
            if (frm.ASSelectionne == null)
                return;
            // Duplicates are detected by comparing the list's text numbers with the selected
            // call's number converted to text.
            if (lstAppelService.Exists(a => a.Numero == frm.ASSelectionne.numero.ToString()))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "This service call is already linked to the current transaction";
                else
                    message = "Cet appel de service est déjà lié à la transaction en cours";

                MessageBox.Show(message, "Attention");
            }
            else
            {
                Entites.AppelService.LierAsTransaction(frm.ASSelectionne.id, transactionEnCours.IdTransaction);
                RemplirTblAppelService();
            }
        }

        /// <summary>
        /// Links a service call typed by its number when the field loses focus. The Modified flag
        /// is cleared first, so validating again without new typing does not repeat the lookup.
        /// </summary>
        private void txtAppelService_Validating(object sender, CancelEventArgs e)
        {
            if (!txtAppelService.Modified)
                return;

            txtAppelService.Modified = false;

            if (string.IsNullOrWhiteSpace(txtAppelService.Text))
                return;

            int numero;
            try
            {
                // Text that is not a number is marked with the highlight colour and reselected
                // instead of being looked up.
                numero = Convert.ToInt32(txtAppelService.Text.Trim());
            }
            catch (FormatException)
            {
                txtAppelService.BackColor = Util.GetCouleurTextbox;
                txtAppelService.Focus();
                txtAppelService.SelectAll();
                return;
            }

            var appel = Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(numero);
            // An unknown number gets the same highlight as an invalid one, with no message.
            if (appel == null)
            {
                txtAppelService.BackColor = Util.GetCouleurTextbox;
                txtAppelService.Focus();
                txtAppelService.SelectAll();
            }
            else
            {
                // The list is created here if needed, so the duplicate check works even before the
                // service call table has been filled.
                if (lstAppelService == null)
                    lstAppelService = new List<Entites.Transaction.VmAppelService>();

                if (lstAppelService.Exists(a => a.Numero == appel.numero.ToString()))
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "This service call is already linked to the current transaction";
                    else
                        message = "Cet appel de service est déjà lié à la transaction en cours";

                    txtAppelService.BackColor = Util.GetCouleurTextbox;
                    txtAppelService.Focus();
                    txtAppelService.SelectAll();

                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    Entites.AppelService.LierAsTransaction(appel.id, transactionEnCours.IdTransaction);
                    RemplirTblAppelService();
                    // The field is cleared only after a successful link; rejected input stays
                    // selected for correction.
                    txtAppelService.ResetText();
                }
            }
        }

        /// <summary>
        /// Typing removes the highlight colour set when a number was rejected.
        /// </summary>
        private void txtAppelService_TextChanged(object sender, EventArgs e)
        {
            txtAppelService.BackColor = SystemColors.Window;
        }

        private void txtCorpsNote_TextChanged_1(object sender, EventArgs e)
        {
            // Typing removes the highlight colour set when an empty note was refused.
            txtCorpsNote.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Saves a typed note on the transaction. An empty body is refused and highlighted, and an
        /// empty title defaults to today's short date.
        /// </summary>
        private void btnEnregistrerNote_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCorpsNote.Text))
            {
                txtCorpsNote.BackColor = Util.GetCouleurTextbox;
                txtCorpsNote.Focus();
            }
            else
            {
                Cursor = Cursors.AppStarting;

                string titre = string.Empty;
                if (string.IsNullOrWhiteSpace(txtTitreNote.Text))
                    titre = DateTime.Now.ToShortDateString();
                else
                    titre = txtTitreNote.Text.Trim();

                Entites.Note_PJ nouvelleNote = null;
                nouvelleNote = new Entites.Note_PJ();

                nouvelleNote.dateNote = DateTime.Now;
                // The note is tied to the transaction through idNotePJ, with the Facture note
                // type.
                nouvelleNote.idNotePJ = transactionEnCours.IdTransaction;
                nouvelleNote.titre = titre;
                nouvelleNote.note = txtCorpsNote.Text;
                nouvelleNote.path = string.Empty;
                nouvelleNote.typeNote = Convert.ToInt32(Entites.Note_PJ.TypeNote.Facture);

                Entites.Note_PJ.EnregistrerNote(nouvelleNote);

                // The attachment table is refilled because saved notes are listed there.
                RemplirTblPieceJointe();

                txtTitreNote.ResetText();
                txtCorpsNote.ResetText();
                txtTitreNote.Focus();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Attaches the chosen files after the storage limit check. One client activity for the
        /// transaction is looked up or created once and reused for every file. Each file gets a
        /// note record, and its bytes are then stored in an attachment linked to that note.
        /// </summary>
        private void btnAjouterPieceJointe_Click_1(object sender, EventArgs e)
        {
            if (!Methodes.PeutAjouterPieceJointe())
            {
                string message = "La limite de stockage des données est atteinte, vous ne pouvez pas ajouter de nouvelles pièces jointes";
                if (Langue.IsAnglais())
                    message = "Data storage limit has been reached, you cannot add new attachments";

                MessageBox.Show(message, "Attention");
                return;
            }

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == DialogResult.Cancel)
                return;

            Comptabilite.Client.Activite activite = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(transactionEnCours.IdClient, transactionEnCours.IdTransaction, 1, 1);

            for (int i = 0; i < dialog.FileNames.Length; i++)
            {
                string nomfichier = dialog.SafeFileNames[i];
                string path = dialog.FileNames[i];
                // The status -1 is cast to the activity status type and used for both the activity
                // and each note.
                int status = -1;

                if (activite == null)
                {
                    // The activity is created only on the first file if none was found; its
                    // IdActivite is then used for every note.
                    activite = new Comptabilite.Client.Activite(0, transactionEnCours.IdTransaction, transactionEnCours.IdClient, Comptabilite.Client.Activite.Category.note, (Comptabilite.Client.Activite.Status)status, Comptabilite.Client.Activite.TypeActivite.transaction, DateTime.Now, Auth.Usager.Id);
                    activite.DateDu = null;
                    activite.DateModification = DateTime.Now;
                    activite.Details_note = "";
                    activite.Insert();
                }

                Comptabilite.Client.Note nouvelleNote = new Comptabilite.Client.Note(0, Auth.Usager.Id, nomfichier, string.Empty, DateTime.Now, Comptabilite.Client.Note.Type.pieceJointe, false, activite.IdActivite, null, (Comptabilite.Client.Activite.Status)status, Comptabilite.Client.Activite.Category.note);
                nouvelleNote.Statut = true;
                nouvelleNote.Insert();

                // If reading or storing a file fails, its note record is already saved. The error
                // is shown and the loop continues with the next file.
                try
                {
                    FileInfo fileInfo = new FileInfo(path);
                    // Each file is read fully into memory before it is stored.
                    byte[] buffer = File.ReadAllBytes(path);
                    Comptabilite.Client.Note.PieceJointe pj = new Comptabilite.Client.Note.PieceJointe(0, nouvelleNote.IdNote, nomfichier, buffer, fileInfo.Extension);
                    pj.Insert();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                }
            }

            // The "saved" label is shown even if some files failed.
            RemplirTblPieceJointe();
            if (Langue.IsAnglais())
                lblEnregistrePJ.Text = "Saved!";
            else
                lblEnregistrePJ.Text = "Enregistré!";
            lblEnregistrePJ.Visible = true;
            lblEnregistrePJ.Refresh();
            // After 3 seconds, a background task hides the label; BeginInvoke moves the change to
            // the UI thread, and the IsHandleCreated check skips it if the label's handle no
            // longer exists.
            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(3000);
                if (lblEnregistrePJ.IsHandleCreated)
                {
                    lblEnregistrePJ.BeginInvoke(new Action(() =>
                    {
                        lblEnregistrePJ.Visible = false;
                        lblEnregistrePJ.Refresh();
                    }));
                }
            });
        }

        /// <summary>
        /// For facture and factureDirecte transactions, editing a note cell asks for the
        /// "EnleverNotes" authorization each time an edit begins, and cancels the edit if it is
        /// refused; other transaction types edit freely.
        /// </summary>
        private void dgvNote_CellBeginEdit_1(object sender, DataGridViewCellCancelEventArgs e)
        {
            if ((transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture || transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte) && !frmAutorisation.Autoriser("EnleverNotes", ""))
                e.Cancel = true;
        }
    }
}
