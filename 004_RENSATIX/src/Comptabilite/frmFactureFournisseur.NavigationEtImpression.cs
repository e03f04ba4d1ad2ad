/*
 * Drives the supplier-invoice screen's lookups, navigation, deletion, reversal and printing, plus
 * the client and return-slip field checks. Most handlers follow one pattern. If isModify is set,
 * they ask whether to save and call Enregistrer(true), and they abandon the action when that save
 * fails. They then clear the screen with ViderEcran, load a FactureFournisseur through the
 * Singleton database accessors, fill txtFournisseur and txtFacture, and call AfficherFacture. The
 * handlers share form state: factureEnCours, isModify, lstDetails and lblNumero.Tag. Loading a
 * client's installations sets that Tag to TypeCommande.service, and printing reads it to choose
 * between the paid-installations report and frmCorrectionFacture.
 */
using RENSATIX.CustomCtrl;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre.Comptabilite;
using RENSATIX.Comptabilite.XtraRapportFournisseur;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Rapports;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Comptabilite.Fournisseur.FactureFournisseur;
using static RENSATIX.Comptabilite.Exercice;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur : QRibbonForm
    {
        /// <summary>
        /// Opens the invoice search dialog and loads the chosen invoice. If the dialog closes
        /// without a selection, FactureSelectionnee is null and the screen is left exactly as it
        /// was.
        /// </summary>
        private void btnRechercherEcriture_Click(object sender, EventArgs e)
        {
            frmRechercheFactureFournisseur frmRecherche = new frmRechercheFactureFournisseur();
            frmRecherche.ShowDialog();

            if (frmRecherche.FactureSelectionnee == null)
                return;

            // Unsaved edits are offered for saving first, and a failed save aborts the load.
            // Answering No clears isModify, so the edits are dropped when the selected invoice
            // replaces them.
            if (isModify)
            {
                var message = Langue.IsAnglais()
                    ? $"Some changes have been made to the current invoice (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Do you want to save?"
                    : $"Certaines modifications ont été apporté à la facture en cours (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Désirez-vous enregistrer?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(
                    DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
                else
                    isModify = false;
            }

            // The supplier is resolved from the selected invoice's IdFournisseur, so the supplier
            // box and label match the invoice being loaded rather than whatever supplier was typed
            // before.
            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(frmRecherche.FactureSelectionnee.IdFournisseur);
            txtFournisseur.Text = fournisseur.Numero;
            lblFournisseur.Text = fournisseur.Nom;
            txtFacture.Text = frmRecherche.FactureSelectionnee.Numero;
            AfficherFacture();
        }

        /// <summary>
        /// Lets the user pick a transaction. A non-empty NumeroCommandeFS takes priority over
        /// IdTransactionSelectionne. A selected id is converted to its reference number before it
        /// goes in the box. In both cases Modified is set, as typing would do, and the Validating
        /// handler is then invoked directly with null sender and arguments instead of waiting for
        /// focus to leave the box.
        /// </summary>
        private void btnRechercherTransaction_Click(object sender, EventArgs e)
        {
            var frmRech = new frmRechercheTransaction(true);
            frmRech.ShowDialog();

            if (!string.IsNullOrWhiteSpace(frmRech.NumeroCommandeFS))
            {
                txtTransaction.Text = frmRech.NumeroCommandeFS;
                txtTransaction.Modified = true;
                txtTransaction_Validating(null, null);
            }

            else if (frmRech.IdTransactionSelectionne > 0)
            {
                txtTransaction.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(frmRech.IdTransactionSelectionne).ToString();
                txtTransaction.Modified = true;
                txtTransaction_Validating(null, null);
            }
        }

        /// <summary>
        /// Jumps to the first invoice returned by GetPremiereFacture. Unlike the Next and Previous
        /// handlers, this one needs nothing on screen beforehand.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                var message = Langue.IsAnglais()
                    ? $"Some changes have been made to the current invoice (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Do you want to save?"
                    : $"Certaines modifications ont été apporté à la facture en cours (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Désirez-vous enregistrer?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(
                    DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }

            // The screen is cleared before the lookup. If no invoice exists at all, the form is
            // left blank rather than still showing the previous invoice.
            ViderEcran(String.Empty, String.Empty, String.Empty, false, true);

            FactureFournisseur fact = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetPremiereFacture();
            if (fact != null)
            {
                Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(fact.IdFournisseur);
                txtFournisseur.Text = fourn.Numero;
                txtFacture.Text = fact.Numero.ToString();
                AfficherFacture();
            }
        }
        /// <summary>
        /// Same flow as the first-invoice handler, but it loads the invoice returned by
        /// GetDerniereFacture.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                var message = Langue.IsAnglais()
                    ? $"Some changes have been made to the current invoice (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Do you want to save?"
                    : $"Certaines modifications ont été apporté à la facture en cours (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Désirez-vous enregistrer?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(
                    DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }

            ViderEcran(String.Empty, String.Empty, String.Empty, false, true);

            FactureFournisseur fact = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetDerniereFacture();
            if (fact != null)
            {
                Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(fact.IdFournisseur);
                txtFournisseur.Text = fourn.Numero;
                txtFacture.Text = fact.Numero.ToString();
                AfficherFacture();
            }
        }
        /// <summary>
        /// Moves to the invoice after the one displayed. Both boxes must be filled and must resolve
        /// to an existing supplier and invoice; otherwise the handler returns before clearing
        /// anything, so the current content stays. The neighbour is found from the invoice Numero
        /// alone, so it can belong to a different supplier, whose number then replaces the one in
        /// txtFournisseur.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                var message = Langue.IsAnglais()
                    ? $"Some changes have been made to the current invoice (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Do you want to save?"
                    : $"Certaines modifications ont été apporté à la facture en cours (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Désirez-vous enregistrer?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(
                    DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }

            // fact first holds the displayed invoice, which is needed for its Numero, and is then
            // reassigned to the neighbour.
            FactureFournisseur fact = null;
            if (string.IsNullOrWhiteSpace(txtFacture.Text) || string.IsNullOrWhiteSpace(txtFournisseur.Text))
                return;

            Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
            if (fourn == null)
                return;

            fact = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(txtFacture.Text.Trim(), fourn.IdFournisseur);
            if (fact == null)
                return;

            // Clearing happens only after the current invoice is confirmed but before the
            // neighbour is fetched. When there is no next invoice, the form ends up empty.
            ViderEcran(String.Empty, String.Empty, String.Empty, false, true);

            fact = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetSuivanteFacture(fact.Numero);
            if (fact != null)
            {
                fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(fact.IdFournisseur);
                txtFournisseur.Text = fourn.Numero;
                txtFacture.Text = fact.Numero.ToString();
                AfficherFacture();
            }
        }
        /// <summary>
        /// Mirror of the Next handler, using GetPrecedenteFacture to step backwards from the
        /// displayed invoice's Numero.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                var message = Langue.IsAnglais()
                    ? $"Some changes have been made to the current invoice (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Do you want to save?"
                    : $"Certaines modifications ont été apporté à la facture en cours (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Désirez-vous enregistrer?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(
                    DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }

            FactureFournisseur fact = null;
            if (string.IsNullOrWhiteSpace(txtFacture.Text) || string.IsNullOrWhiteSpace(txtFournisseur.Text))
                return;

            Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
            if (fourn == null)
                return;

            fact = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(txtFacture.Text.Trim(), fourn.IdFournisseur);
            if (fact == null)
                return;

            ViderEcran(String.Empty, String.Empty, String.Empty, false, true);

            fact = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetPrecedenteFacture(fact.Numero);
            if (fact != null)
            {
                fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(fact.IdFournisseur);
                txtFournisseur.Text = fourn.Numero;
                txtFacture.Text = fact.Numero.ToString();
                AfficherFacture();
            }
        }
        /// <summary>
        /// Deletes factureEnCours after checks taken in a fixed order, and only the first failing
        /// rule's message is shown. When ImpactGL is immediat, an invoice dated in a closed period,
        /// or one already posted (InscritGL), is refused. An invoice with any payment is refused
        /// whatever the ImpactGL setting. When ImpactGL is not immediat, the period and posting
        /// checks are skipped.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (factureEnCours == null)
                return;

            string message;
            // The period is looked up from the invoice Date here, whereas the reversal handler
            // uses the invoice's stored IdPeriode.
            RENSATIX.Entites.Parametre.Comptabilite comptabilite = new RENSATIX.Entites.Parametre.Comptabilite();
            Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(factureEnCours.Date);
            if (comptabilite.ImpactGL == ImpactAuGL.immediat && periode != null && periode.Fermer)
            {
                if (Langue.IsAnglais())
                    message = $"This period {periode.Debut.ToShortDateString()} - {periode.Fin.ToShortDateString()} is closed. You can not delete this entry.";
                else
                    message = $"Cette période {periode.Debut.ToShortDateString()} - {periode.Fin.ToShortDateString()} est fermé. Vous ne pouvez pas supprimer cette inscription.";

                MessageBox.Show(message, "Attention");
            }

            else if (comptabilite.ImpactGL == ImpactAuGL.immediat && factureEnCours.InscritGL)
            {
                if (Langue.IsAnglais())
                    message = "This entry can not be deleted as it is registered in the ledger";
                else
                    message = "Cette inscription ne peut pas être supprimée car elle est inscrite au grand livre";

                MessageBox.Show(message, "Attention");
            }

            else if (factureEnCours.PaiementExist())
            {
                if (Langue.IsAnglais())
                    message = "You can not delete this invoice because one or more payments are associated with it";
                else
                    message = "Vous ne pouvez pas supprimer cette facture car un ou plusieurs paiement y sont associés";
                MessageBox.Show(message, "Attention");
            }

            else
            {
                if (Langue.IsAnglais())
                    message = "Do you want to delete this invoice?";
                else
                    message = "Désirez-vous supprimer cette facture?";

                // Only an explicit Yes deletes. After Delete the screen is cleared, so the deleted
                // invoice is no longer displayed.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                factureEnCours.Delete();
                ViderEcran(String.Empty, String.Empty, String.Empty, false, true);
            }
        }

        /// <summary>
        /// Prints the current invoice. When the supplier number resolves and an invoice number is
        /// present, the invoice is first saved with Enregistrer(false), and printing stops if that
        /// save fails. Without a known supplier no save is attempted, and fourn stays null for the
        /// rest of the handler.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Fournisseur fourn = null;
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());

            if (fourn != null && !string.IsNullOrWhiteSpace(txtFacture.Text))
            {
                if (!Enregistrer(false))
                    return;
            }

            // lblNumero.Tag is unboxed as a TypeCommande, the value txtClient_Validating stores. A
            // null Tag, or any other type of command, falls through to frmCorrectionFacture.
            if (lblNumero.Tag != null && (FactureFournisseur.Detail.TypeCommande)lblNumero.Tag == FactureFournisseur.Detail.TypeCommande.service)
            {
                int idFacture = 0;
                int numTransaction = 0;
                string numInter = string.Empty;

                // The loaded invoice's own Numero takes precedence over the typed text. The
                // invoice is only re-read when a supplier is known, because GetFacture needs the
                // supplier id.
                var numFac = txtFacture.Text.Trim();
                if (factureEnCours != null)
                    numFac = factureEnCours.Numero;

                FactureFournisseur facture = null;
                if (!string.IsNullOrWhiteSpace(numFac) && fourn != null)
                    facture = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(numFac, fourn.IdFournisseur);

                if (facture != null)
                    idFacture = facture.IdFacture;

                // lblNumero.Text is split on ':' and the part after the first colon is used. For
                // example, "Transaction : 1234-2" gives "1234-2". The text before the dash,
                // "1234", becomes numTransaction = 1234, while numInter keeps "1234-2". A
                // non-numeric part leaves numTransaction at 0, because the FormatException is
                // swallowed.
                if (!string.IsNullOrWhiteSpace(lblNumero.Text))
                {
                    var numDevisOuTrans = lblNumero.Text.Split(':')[1].Trim();
                    if (numDevisOuTrans.Contains("-"))
                        numDevisOuTrans = numDevisOuTrans.Remove(numDevisOuTrans.IndexOf("-"));

                    numInter = lblNumero.Text.Split(':')[1].Trim();
                    try
                    {
                        numTransaction = Convert.ToInt32(numDevisOuTrans);
                    }
                    catch (FormatException) { }
                }

                // Printing stops silently when nothing identifies what to print: no invoice, no
                // positive transaction number and no numInter text.
                if (facture == null && numTransaction <= 0 && string.IsNullOrWhiteSpace(numInter))
                    return;

                // numInter is kept only when it contains a dash. For "Transaction : 1234",
                // numInter becomes empty and the number travels through numTransaction alone.
                if (!string.IsNullOrWhiteSpace(numInter) && !numInter.Contains('-'))
                    numInter = string.Empty;

                var infoCompagnie = new InfoCompagnie();

                ReportHeader header = new ReportHeader();
                header.Company = infoCompagnie.Nom;
                Transaction trans = null;

                // The transaction comes from the invoice's linked transaction id when an invoice
                // exists. Only when there is no invoice is it fetched by the parsed reference
                // number.
                if (facture != null)
                    trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetIdTransactionParIdFacture(facture.IdFacture));
                else if (numTransaction > 0)
                    trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(numTransaction);

                // The header uses the label text as is, and falls back to "Transaction :
                // reference" only when the label is empty and a transaction was found.
                if (string.IsNullOrWhiteSpace(lblNumero.Text) && trans != null)
                    header.Reference = $"Transaction : {trans.Reference}";
                else
                    header.Reference = lblNumero.Text;

                if (Langue.IsAnglais())
                    header.Title = "INSTALLATIONS PAID";
                else
                    header.Title = "INSTALLATIONS PAYÉES";

                if (trans != null)
                    header.IdTransaction = trans.IdTransaction;

                // The data source is queried with idFacture, numInter and numTransaction, any of
                // which may be 0 or empty. The report is rendered with CreateDocument before it is
                // handed to frmPrint, which is shown non-modally.
                List<ImpInstallationPayer> reportDataSource = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstInstallationPaye(idFacture, numInter, numTransaction);
                var report = new XtraInstallationsPayees(header, reportDataSource);
                report.CreateDocument();

                frmPrint frmP = new frmPrint(report);
                frmP.Show();
            }
            else
            {
                // Purchase invoices, or screens with no Tag, open the correction form modally with
                // the supplier (possibly null) and the typed invoice number.
                frmCorrectionFacture frmCor = new frmCorrectionFacture(fourn, txtFacture.Text.Trim());
                frmCor.ShowDialog();
            }
        }

        /// <summary>
        /// Loads a client's installations as service-type lines when the client box was edited.
        /// Modified guards against re-running when focus merely leaves an unchanged box. Pending
        /// edits are offered for saving first, and the action stops if saving fails.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (!txtClient.Modified)
                return;

            if (isModify)
            {
                var message = Langue.IsAnglais()
                    ? $"Some changes have been made to the current invoice (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Do you want to save?"
                    : $"Certaines modifications ont été apporté à la facture en cours (# {factureEnCours?.Numero ?? txtFacture.Text.Trim()}). Désirez-vous enregistrer?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(
                    DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }

            // The screen is cleared before the client is checked, with the typed client number
            // passed as the third argument. An empty box therefore just clears the screen.
            ViderEcran(String.Empty, String.Empty, txtClient.Text, false, true);

            if (string.IsNullOrWhiteSpace(txtClient.Text))
                return;

            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
            // An unknown client number highlights the box with Util.GetCouleurTextbox, then
            // focuses and selects it for retyping. Modified stays set, so leaving the box again
            // revalidates it.
            if (client == null)
            {
                txtClient.BackColor = Util.GetCouleurTextbox;
                txtClient.Focus();
                txtClient.SelectAll();
            }
            else
            {
                // This count reads whatever lstDetails still holds before the assignment below
                // replaces it, and a null list counts as 0. For example, two selected achat lines
                // give 2, and the service columns are then shown with a true flag.
                var nbrInstallationactif = lstDetails != null ? lstDetails.Count(d => d.Selectionner && d.TypeDeCommande == FactureFournisseur.Detail.TypeCommande.achat) : 0;
                ColumnVisibleState(FactureFournisseur.Detail.TypeCommande.service, nbrInstallationactif > 0);

                // An empty installation list shows a warning and sends focus to txtTransaction. In
                // that case lblNumero.Tag is not set and the Modified and isModify flags are left
                // alone.
                lstDetails = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstInstallationsParClient(client.IdClient);
                if (lstDetails.Count <= 0)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "No services detected";
                    else
                        message = "Aucunes installations détectées";

                    MessageBox.Show(message, "Attention");
                    txtTransaction.ResetText();
                    txtTransaction.Focus();
                }
                else
                {
                    // The grid is emptied and given one blank row per installation. No cell values
                    // are assigned in this handler.
                    dgvDetail.Rows.Clear();
                    dgvDetail.Rows.Add(lstDetails.Count);
                    dgvDetail.ClearSelection();

                    // Company clients show only Nom; other clients show Prenom then Nom. Both are
                    // passed through ToLowerFirstLetterCapitalize.
                    lblClient.Text = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom.ToLowerFirstLetterCapitalize() : $"{client.Prenom} {client.Nom}".ToLowerFirstLetterCapitalize();
                    // Marking the screen as a service invoice is what makes qitmImprimer print the
                    // paid-installations report.
                    lblNumero.Tag = FactureFournisseur.Detail.TypeCommande.service;
                    // The client box is reset and all change flags are cleared, so loading
                    // installations is not treated as an unsaved edit and saving stays disabled.
                    txtClient.ResetText();
                    txtFacture.Focus();

                    txtClient.Modified = false;
                    isModify = false;
                    qitmEnregistrer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Opens the client search dialog. A chosen client's number is pushed into txtClient, and
        /// the validation handler is run directly with Modified forced on so that it does the load.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frmRecherche = new frmRechercheClient(false, true);
            frmRecherche.ShowDialog();

            if (frmRecherche.ClientSelectionne == null)
                return;

            txtClient.Text = frmRecherche.ClientSelectionne.Numero;
            txtClient.Modified = true;
            txtClient_Validating(null, null);
        }

        /// <summary>
        /// Reverses factureEnCours by writing a mirror invoice. It refuses when the invoice is
        /// already reversed, or when payments other than reversals exist; for a paid invoice the
        /// user must enter the supplier's credit note instead.
        /// </summary>
        private void qitmRenverser_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // signe (-1) negates purchase-line costs, TotalModifie and, when the signs disagree,
            // GL foreign-currency amounts.
            int signe = -1;

            if (factureEnCours == null)
                return;

            if (factureEnCours.Renverser)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "This invoice has already been reversed";
                else
                    message = "Cette facture a déjà été renversé";

                MessageBox.Show(message, "Attention");
            }

            else if (factureEnCours.PaiementExistExclureRenverser())
            {
                string message;
                if (Langue.IsAnglais())
                    message = "This invoice is paid. You must enter the credit sent by your supplier.";
                else
                    message = "Cette facture est payée. Vous devez saisir la note de crédit envoyée par votre fournisseur.";

                MessageBox.Show(message, "Attention");
            }

            else
            {
                Periode periodeTemp = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(factureEnCours.IdPeriode);
                // Pending edits are saved only if the invoice's own period is still open. The
                // invoice is then re-read by IdFacture, so the mirror copies the stored values and
                // not the screen's.
                if (periodeTemp != null && !periodeTemp.Fermer)
                {
                    if (!Enregistrer(false))
                        return;
                }

                factureEnCours = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(factureEnCours.IdFacture);

                // The reversal is dated today and booked in the period containing today. A missing
                // period (no fiscal year yet) or a closed period stops the handler with a message
                // before anything is written.
                Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);
                if (periode == null)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                    else
                        message = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";

                    MessageBox.Show(message, "Attention");
                }
                else if (periode.Fermer)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = $"This period {periode.Debut.ToShortDateString()} - {periode.Fin.ToShortDateString()} is closed";
                    else
                        message = $"Cette période {periode.Debut.ToShortDateString()} - {periode.Fin.ToShortDateString()} est fermé";

                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    string message;

                    if (Langue.IsAnglais())
                        message = "Do you want to reverse this invoice?";
                    else
                        message = "Désirez-vous renverser cette facture?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    var parametreComptable = new RENSATIX.Entites.Parametre.Comptabilite();

                    string commentaire;
                    if (factureEnCours.TypeFacture == FactureFournisseur.Type.facture)
                        commentaire = Langue.IsAnglais() ? $"Reversal of invoice # {factureEnCours.Numero}" : $"Renversement de la facture # {factureEnCours.Numero}";
                    else
                        commentaire = Langue.IsAnglais() ? $"Reversal of credit # {factureEnCours.Numero}" : $"Renversement du crédit # {factureEnCours.Numero}";

                    // The mirror takes the original number with "_" appended, so "F100" becomes
                    // "F100_". Header amounts are copied unchanged, while the type is swapped
                    // between facture and credit.
                    var factureRenversee = new FactureFournisseur(0, factureEnCours.Numero + "_");
                    factureRenversee.Commentaire = commentaire;
                    factureRenversee.Date = DateTime.Now;
                    factureRenversee.ExchangeRate = factureEnCours.ExchangeRate;
                    factureRenversee.IdCompteAchat = factureEnCours.IdCompteAchat;
                    factureRenversee.IdFournisseur = factureEnCours.IdFournisseur;
                    factureRenversee.IdPayable = factureEnCours.IdPayable;
                    factureRenversee.IdPayeA = factureEnCours.IdPayeA;
                    factureRenversee.IdPeriode = periode.IdPeriode;
                    factureRenversee.IdTaxeGroupe = factureEnCours.IdTaxeGroupe;
                    factureRenversee.LibelleTaxe1 = factureEnCours.LibelleTaxe1;
                    factureRenversee.LibelleTaxe2 = factureEnCours.LibelleTaxe2;
                    factureRenversee.SousTotal = factureEnCours.SousTotal;
                    factureRenversee.Taxe1 = factureEnCours.Taxe1;
                    factureRenversee.Taxe2 = factureEnCours.Taxe2;
                    factureRenversee.Transport = factureEnCours.Transport;
                    factureRenversee.FraisRetour = factureEnCours.FraisRetour;
                    factureRenversee.Escompte = factureEnCours.Escompte;
                    factureRenversee.TypeFacture = factureEnCours.TypeFacture == FactureFournisseur.Type.facture
                        ? FactureFournisseur.Type.credit
                        : FactureFournisseur.Type.facture;
                    factureRenversee.IdSuccursale = factureEnCours.IdSuccursale;
                    factureRenversee.IdDevise = factureEnCours.IdDevise;
                    // When the original has no purchase account (IdCompteAchat of 0 or less), the
                    // mirror's ModeInscription is set to true.
                    if (!(factureEnCours.IdCompteAchat > 0))
                        factureRenversee.ModeInscription = true;
                    // The mirror invoice is inserted before any line, because every GL and detail
                    // line created next is keyed on factureRenversee.IdFacture.
                    factureRenversee.Insert();

                    foreach (var gl in Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFactureGL(factureEnCours.IdFacture))
                    {
                        var compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(gl.IdCompte);

                        // Each GL line keeps its account and Ordre but switches between debit and
                        // credit. SetMontant derives Montant from the original amount, the new
                        // side and the account's category.
                        var sens = gl.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit
                            ? EcritureComptable.Detail.DebitCredit.credit
                            : EcritureComptable.Detail.DebitCredit.debit;

                        var glRenverse = new FactureFournisseur.GL(0, factureRenversee.IdFacture, gl.IdCompte, gl.Ordre, decimal.Zero, sens);
                        glRenverse.SetMontant(gl.Montant, glRenverse.EcritureDebitCredit, compte.CategorieDuCompte);

                        // A non-zero foreign amount is copied, and negated when its sign disagrees
                        // with the new Montant. For example, Montant -50 with a foreign amount of
                        // +40 gives -40. Otherwise, when the invoice currency differs from the
                        // default but the account uses the default currency, the foreign amount is
                        // Montant times ExchangeRate rounded to 2 places away from zero: 100 ×
                        // 1.34565 = 134.565 becomes 134.57.
                        if (gl.MontantDeviseEtrangere.HasValue && gl.MontantDeviseEtrangere.Value != decimal.Zero)
                        {
                            if ((glRenverse.Montant < decimal.Zero && gl.MontantDeviseEtrangere.Value > decimal.Zero)
                                || (glRenverse.Montant > decimal.Zero && gl.MontantDeviseEtrangere.Value < decimal.Zero))
                                glRenverse.MontantDeviseEtrangere = gl.MontantDeviseEtrangere * signe;
                            else
                                glRenverse.MontantDeviseEtrangere = gl.MontantDeviseEtrangere;
                        }
                        else if (factureEnCours.IdDevise != parametreComptable.IdDeviseDefaut && compte.IdDevise == parametreComptable.IdDeviseDefaut)
                        {
                            glRenverse.MontantDeviseEtrangere = Math.Round(gl.Montant * factureEnCours.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                        }

                        glRenverse.Insert(false);
                    }

                    // Detail lines keep their reception, transaction-line and installation
                    // references, as well as their cost, type and comment. Service lines with a
                    // pending payment get that payment negated. Purchase lines get Cout and
                    // TotalModifie multiplied by signe, and the original line's reception is
                    // reverted through ReceptionRenverser.
                    foreach (var detail in Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFactureDetail(factureEnCours.IdFacture))
                    {
                        var detailRenverse = new FactureFournisseur.Detail(0, factureRenversee.IdFacture);
                        detailRenverse.IdReceptionLoc = detail.IdReceptionLoc;
                        detailRenverse.IdLigneTransaction = detail.IdLigneTransaction;
                        detailRenverse.IdInstallationDetaille = detail.IdInstallationDetaille;
                        detailRenverse.Cout = detail.Cout;
                        detailRenverse.TypeDeCommande = detail.TypeDeCommande;
                        detailRenverse.Commentaire = detail.Commentaire;

                        if (detail.TypeDeCommande == FactureFournisseur.Detail.TypeCommande.service && detail.PaiementEnCours.HasValue)
                        {
                            detailRenverse.PaiementEnCours = detail.PaiementEnCours.Value * decimal.MinusOne;
                        }
                        else if (detail.TypeDeCommande == FactureFournisseur.Detail.TypeCommande.achat)
                        {
                            detailRenverse.Cout = detail.Cout * signe;
                            if (detail.TotalModifie.HasValue)
                                detailRenverse.TotalModifie = detail.TotalModifie * signe;

                            detail.ReceptionRenverser();
                        }

                        detailRenverse.Insert();

                        // After the reversed service line is inserted, a CommandePoseur.Paye row
                        // records its negated amount against the same installer-order detail,
                        // linked to the new IdDetail. This step is skipped when no installer-order
                        // detail id greater than 0 is found.
                        if (detail.TypeDeCommande == FactureFournisseur.Detail.TypeCommande.service && detail.PaiementEnCours.HasValue)
                        {
                            int idCommandePoseurDetail = detail.GetIdCommandePoseurDetail();
                            if (idCommandePoseurDetail > 0)
                            {
                                var paye = new RENSATIX.Entites.CommandePoseur.Paye(0, idCommandePoseurDetail, detailRenverse.IdDetail);
                                paye.Montant = detailRenverse.PaiementEnCours.Value;
                                paye.Insert();
                            }
                        }
                    }

                    // The original is flagged as reversed only after every mirror row has been
                    // written, and the screen is then cleared.
                    factureEnCours.RenverserFacture();
                    ViderEcran(String.Empty, String.Empty, String.Empty, false, true);
                }
            }
        }

        /// <summary>
        /// Picks a return slip in two steps. The requisition search is filtered by the typed
        /// supplier number, then the chosen requisition is opened in frmRequisition2 for
        /// confirmation. Only a requisition confirmed there fills txtBonRetour.
        /// </summary>
        private void btnRechercherBonRetour_Click(object sender, EventArgs e)
        {
            frmRechercheRequisition frm = new frmRechercheRequisition(txtFournisseur.Text.Trim(), false);
            frm.ShowDialog();

            if (frm.requisitionSelectionnee == null)
                return;

            frmRequisition2 frm2 = new frmRequisition2(frm.requisitionSelectionnee.Numero, true);
            frm2.ShowDialog();

            if (frm2.RequisitionSelectionnee == null)
                return;

            txtBonRetour.Text = frm2.RequisitionSelectionnee.Numero.ToString();
        }

        /// <summary>
        /// Checks a typed requisition number when the box was edited. Empty input is accepted
        /// without any lookup.
        /// </summary>
        private void txtBonRetour_Validating(object sender, CancelEventArgs e)
        {
            if (!txtBonRetour.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtBonRetour.Text))
                return;

            int numRequisition = 0;
            try
            {
                // Text such as "12a" throws FormatException. The box is then highlighted, focused
                // and selected, and the handler returns with Modified still set, so the box is
                // checked again next time.
                numRequisition = Convert.ToInt32(txtBonRetour.Text.Trim());
            }
            catch (FormatException)
            {
                txtBonRetour.BackColor = Util.GetCouleurTextbox;
                txtBonRetour.Focus();
                txtBonRetour.SelectAll();
                return;
            }

            // An unknown number is marked the same way as a non-numeric one. Only a found
            // requisition clears Modified, which stops further checks until the text changes.
            Requisitions r = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParNum(numRequisition);
            if (r == null)
            {
                txtBonRetour.BackColor = Util.GetCouleurTextbox;
                txtBonRetour.Focus();
                txtBonRetour.SelectAll();
            }

            else
                txtBonRetour.Modified = false;
        }
    }
}
