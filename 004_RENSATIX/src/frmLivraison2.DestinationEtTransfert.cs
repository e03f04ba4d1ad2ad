/*
 * Handles the delivery form's events for printing shipping labels and choosing the departure and
 * destination branches. It also handles the transfer's service provider, builds installation lists
 * for installer orders and work orders, and emails delivery slips or transfer PDFs. Most actions
 * branch on appelePar: the delivery mode works from the delivery chosen in cmbListeLivraison,
 * while the two transfer modes load a transfer by idLivraison. Printing and email actions first
 * call qitmEnregistrer_MenuItemActivated to save, and most then check idLivraison again, warning
 * the user when it is still 0. Edit handlers reset a control's highlight colour and re-enable
 * qitmEnregistrer so pending changes can be saved.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ControlesRensatix;
using Microsoft.Web.WebView2.WinForms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Pdf;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.CommandePoseur;
using static RENSATIX.Entites.GetDatabase;
using static RENSATIX.Entites.Livraisons;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Impression;
using RENSATIX.Impression.Client;
using RENSATIX.PDF;
using RENSATIX.VirtualMode;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Produit = RENSATIX.Entites.Produit;
using FournisseurService = RENSATIX.Entites.FournisseurService;
using Client = RENSATIX.Comptabilite.Client;
#endregion

namespace RENSATIX
{
    /// <summary>
    ///     Description résumée de frmLivraison.
    /// </summary>
    public partial class frmLivraison2 : QRibbonForm
    {
        #region Événements

        /// <summary>
        /// Prints labels for the current delivery or transfer on the printer chosen by the user,
        /// once per copy requested in the print dialog.
        /// </summary>
        private void qitmEtiquette_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Without a saved delivery or transfer id there is nothing to look up, so nothing is
            // printed.
            if (idLivraison == 0)
                return;

            if (appelePar == AppelePar.livraison)
            {
                // Nothing is printed while the first entry of the delivery list is selected.
                if (cmbListeLivraison.SelectedIndex == 0)
                    return;

                // The printer is chosen before saving, so cancelling the dialog leaves the form
                // unsaved.
                var pd = new PrintDialog();
                if (pd.ShowDialog().Equals(DialogResult.Cancel))
                    return;

                // Saving first makes the label reflect what is on screen; idLivraison is checked
                // again right after because the save may not have produced a delivery.
                qitmEnregistrer_MenuItemActivated(null, null);

                Livraisons livraison;
                if (idLivraison == 0)
                {
                    //Dans le cas où on peut pas print la bon de livraison (url,etc...)
                    var message = Langue.IsAnglais()
                        ? "This delivery has not been well saved. Please check the selected date and service provider"
                        : "Cette livraison n'a pas bien été saisi. Veuillez vérifier la date et le fournisseur de service sélectionné";

                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    //Ouvrir l'impression dans le cas normal
                    if (cmbListeLivraison.SelectedItem != null)
                        livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero((string)cmbListeLivraison.SelectedItem);
                    else
                        livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);

                    // The transaction comes from the form's idTransac rather than from the
                    // delivery that was just loaded.
                    var transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac, null, null, true);
                    var bonLivraison = new XtraEtiquetteExpedition(livraison, transaction, 0, Langue.IsAnglais(), Auth.IdSuccursale);

                    bonLivraison.PrinterName = pd.PrinterSettings.PrinterName;
                    // The report is rendered once here and then reused by the loop below for each
                    // copy.
                    bonLivraison.CreateDocument();

                    var nbCopie = pd.PrinterSettings.Copies;
                    // One print job per copy, e.g. Copies = 3 sends three jobs; a value of 0
                    // prints nothing.
                    while (nbCopie > 0)
                    {
                        bonLivraison.Print(pd.PrinterSettings.PrinterName);
                        nbCopie--;
                    }
                }
            }
            else if (appelePar == AppelePar.transfertBv || appelePar == AppelePar.transfertDirect)
            {
                // In transfer modes there is no save and no delivery-list check; only the print
                // dialog can stop the print.
                var pd = new PrintDialog();
                if (pd.ShowDialog().Equals(DialogResult.Cancel))
                    return;

                // In transfer modes idLivraison holds the transfer's id.
                var transfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetTransfertParId(idLivraison);
                var bonLivraison = new XtraEtiquetteTransfert(transfert, Langue.IsAnglais());

                bonLivraison.PrinterName = pd.PrinterSettings.PrinterName;
                bonLivraison.CreateDocument();

                var nbCopie = pd.PrinterSettings.Copies;
                while (nbCopie > 0)
                {
                    bonLivraison.Print(pd.PrinterSettings.PrinterName);
                    nbCopie--;
                }
            }
        }

        /// <summary>
        /// Rebuilds the destination choices so the departure branch cannot also be the destination,
        /// and feeds the same filtered list to cmbA for direct transfers.
        /// </summary>
        private void cmbSuccDepart_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbSuccDepart.BackColor = SystemColors.Window;
            qitmEnregistrer.Enabled = true;

            #region Destination Livraison
            //Cacher la succursale de départ dans le cmb destination
            if (cmbSuccDepart.SelectedIndex >= 0)
            {
                // GetRange copies the shared branch list, so RemoveAll below filters the copy
                // without touching Singleton's list.
                var destinations = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
                // Example: branches 1, 2 and 3 with departure 2 leave destinations 1 and 3.
                destinations.RemoveAll(s => s.numero == (int)cmbSuccDepart.SelectedValue);

                cmbSuccDestination.DisplayMember = "nom";
                cmbSuccDestination.ValueMember = "numero";
                // DisplayMember and ValueMember are set before DataSource so binding uses them at
                // once.
                cmbSuccDestination.DataSource = destinations;
                // Binding selects the first item, so the selection is cleared to make the user
                // pick a destination explicitly.
                cmbSuccDestination.SelectedIndex = -1;
                cmbSuccDestination.Enabled = true;
            }
            else
            {
                // With no departure chosen, the destination is cleared and locked.
                cmbSuccDestination.SelectedIndex = -1;
                cmbSuccDestination.Enabled = false;
            }
            #endregion

            #region Transert direct
            if (appelePar == AppelePar.transfertDirect && cmbSuccDepart.SelectedIndex >= 0)
            {
                // A separate copy is bound to cmbA; two ComboBoxes bound to the same list object
                // in one BindingContext would move their selections together.
                var dests = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
                dests.RemoveAll(s => s.numero == (int)cmbSuccDepart.SelectedValue);

                //CmbA
                cmbA.DisplayMember = "nom";
                cmbA.ValueMember = "numero";
                cmbA.DataSource = dests;
                cmbA.SelectedIndex = -1;

                //Combobox de départ (DE)
                cmbDe.SelectedValue = (int)cmbSuccDepart.SelectedValue;

            }
            #endregion
        }

        /// <summary>
        /// Keeps cmbA in step with the chosen destination and locks it so the direct-transfer
        /// destination cannot differ.
        /// </summary>
        private void cmbSuccDestination_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbSuccDestination.BackColor = SystemColors.Window;
            qitmEnregistrer.Enabled = true;

            #region Transfert FS Direct

            //A surveiller pour le transfert direct FS
            if (cmbSuccDestination.SelectedIndex >= 0)
            {
                // An index of -1 (cleared destination) skips this, so cmbA keeps its last value
                // and enabled state.
                cmbA.SelectedValue = (int)cmbSuccDestination.SelectedValue;
                cmbA.Enabled = false;
            }

            #endregion
        }

        /// <summary>
        /// A valid date clears the error highlight and marks the form as changed.
        /// </summary>
        private void dtpDateTransfert_DateValide(object sender, EventArgs e)
        {
            dtpDateTransfert.txtDate.BackColor = SystemColors.Window;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Any typing clears the error highlight until validation runs again.
        /// </summary>
        private void txtFsTransfert_TextChanged(object sender, EventArgs e)
        {
            txtFsTransfert.BackColor = SystemColors.Window;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Resolves the typed service provider number; it is also called directly with null
        /// arguments, which works because neither argument is read.
        /// </summary>
        private void txtFsTransfert_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty box is allowed and just clears the provider name label.
            if (string.IsNullOrWhiteSpace(txtFsTransfert.Text))
            {
                lblFsTransfert.ResetText();
                return;
            }

            var fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFsTransfert.Text.Trim());
            if (fournisseur != null)
            {
                // The text is replaced by the stored number, so the trimmed or differently typed
                // input is normalised.
                txtFsTransfert.Text = fournisseur.Numero;
                // Shows the display name, falling back to the plain name when the display name is
                // blank.
                lblFsTransfert.Text = string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.Nom : fournisseur.NomAffichage;
            }
            else
            {
                lblFsTransfert.ResetText();
                // An unknown number is highlighted and refocused with its text selected; the
                // validation event is not cancelled.
                txtFsTransfert.BackColor = Util.GetCouleurTextbox;
                txtFsTransfert.Focus();
                txtFsTransfert.SelectAll();
            }
        }

        /// <summary>
        /// Opens the service provider search, passing the transfer date when one is set, then
        /// copies the chosen provider and date back.
        /// </summary>
        private void btnRechercherFsTransfert_Click(object sender, EventArgs e)
        {
            DateTime? dateSelectionneeParUsager = null;
            // A date counts only if the text box is filled and the date is not DateTime's minimum
            // value; otherwise the minimum value is passed as "no date".
            if (!string.IsNullOrWhiteSpace(dtpDateTransfert.txtDate.Text) && dtpDateTransfert.Date.Date != new DateTime(1, 1, 1).Date)
                dateSelectionneeParUsager = dtpDateTransfert.Date;

            var frmRchFournService = dateSelectionneeParUsager.HasValue
                ? new frmRechercheFournService2(false, dateSelectionneeParUsager.Value, true, frmRechercheFournService2.AppelerPar.autre, true, false)
                : new frmRechercheFournService2(false, new DateTime(1, 1, 1), true, frmRechercheFournService2.AppelerPar.autre, true, false);

            frmRchFournService.ShowDialog();
            // Closing the search without a selection changes nothing.
            if (frmRchFournService.LstFournSelectionne == null || !(frmRchFournService.LstFournSelectionne.Count > 0))
                return;

            // Only the first selected provider is used, even if several were picked.
            var fournissesSelectionne = (Fournisseur)frmRchFournService.LstFournSelectionne[0];
            if (fournissesSelectionne != null)
            {
                txtFsTransfert.Text = fournissesSelectionne.Numero;
                // Re-running validation fills the provider name label from the new number.
                txtFsTransfert_Validating(null, null);
                // The date picked in the search form replaces the transfer date.
                dtpDateTransfert.Date = frmRchFournService.DateSelectionne;
                qitmEnregistrer.Enabled = true;
            }
        }

        /// <summary>
        /// Saves the delivery, gathers its installation lines and opens the installer order form
        /// with them.
        /// </summary>
        private void qitmCommandeFS_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            qitmEnregistrer_MenuItemActivated(null, null);

            if (idLivraison == 0)
            {
                //Dans le cas où on peut pas print la bon de livraison (url,etc...)
                var message = Langue.IsAnglais()
                    ? "This delivery has not been well saved. Please check the selected date and service provider."
                    : "Cette livraison n'a pas bien été saisi. Veuillez vérifier la date et le fournisseur de service sélectionné.";

                MessageBox.Show(message, "Attention");
                return;
            }

            var detailsInstallations = new List<Installations>();
            // Only detail lines are considered; other line types are skipped.
            var lstDetailsTemp = lstDetails.FindAll(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail);

            foreach (var l in lstDetailsTemp)
            {
                // A plain line counts only when its product exists and its category is of
                // installation type.
                if (l.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                {
                    Produit produit = null;
                    var detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(l.IdLigneTransaction);
                    // A missing or non-positive product id leaves produit null, so the line is
                    // skipped.
                    if (detail.IdProduit != null && detail.IdProduit > 0)
                        produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value);
                    if (produit == null)
                        continue;

                    var monCategorie = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produit.categorie);
                    if (monCategorie == null ||
                        monCategorie.AucuneIncidenceEnInv !=
                        Categories.AucuneIncidenceInv.installation)
                        continue;

                    // Plain installations carry no detailed-installation id, and their line label
                    // is the transaction line number.
                    var d = new Installations(detail.IdLigneTransaction, null)
                    {
                        Code = produit.numero,
                        Description = detail.Description,
                        Ligne = detail.Ligne.ToString(),
                        Quantite = Convert.ToDecimal(l.QteExp),
                        UM = l.UM,
                        Cout = detail.Cout ?? 0
                    };
                    detailsInstallations.Add(d);
                }
                else if (l.LivraisonVentile == VmLivraison.Detaille.installationDetaille)
                {
                    var bonTravail = Singleton.GetInstance.GetDatabase.GetLivraison.GetBonDeTravail(l.IdLigneTransaction);
                    var idInsDetaille = bonTravail.IdDetailInstallation;
                    var installationDetaille = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(idInsDetaille);
                    var detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(installationDetaille.IdLigneTransaction);

                    var detailInstall = new Installations(detail.IdLigneTransaction, installationDetaille.IdInsDetaille)
                    {
                        Code = l.Produit,
                        Description = l.Description,
                        Ligne = string.Format("{0}.{1}", detail.Ligne, installationDetaille.Ordre),
                        Quantite = Convert.ToDecimal(l.QteExp),
                        UM = l.UM,
                        Cout = installationDetaille.Cout
                    };

                    detailsInstallations.Add(detailInstall);
                }
            }

            // With no installation lines the user is told and no order form opens.
            if (detailsInstallations.Count <= 0)
            {
                var message = Langue.IsAnglais()
                    ? "There is no installation on your delivery slip"
                    : "Il n'y a aucune installation sur votre bon de livraison";

                MessageBox.Show(message, "Attention");
            }
            else
            {
                var lstFs = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraison(idLivraison, Livraisons.FournisseurService.Type.defaut);
                // The provider is preselected only when the delivery has exactly one default
                // provider; with none or several, 0 is passed.
                var frm = new frmCommandePoseur2(idTransac, 0, detailsInstallations, lstFs.Count == 1 ? lstFs[0].IdFournisseur : 0, frmCommandePoseurInstallation.Importer.selonLivraison);
                frm.ShowDialog();
            }
        }

        #region Courriel

        /// <summary>
        /// Saves the delivery, builds the work order from its installation lines and emails it,
        /// together with the delivery slip, to the delivery's default service provider.
        /// </summary>
        private void qitmBonDeTravail_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (cmbListeLivraison.SelectedIndex == 0)
                return;

            // LigneTousLivre must accept the current lines before anything is saved or sent.
            if (!LigneTousLivre(true, typeLivraisonEnCours, true))
                return;
            qitmEnregistrer_MenuItemActivated(null, null);

            if (idLivraison == 0)
            {
                //Dans le cas où on peut pas print la bon de livraison (url,etc...)
                var message = Langue.IsAnglais()
                    ? "This delivery has not been well saved. Please check the selected date and service provider."
                    : "Cette livraison n'a pas bien été saisi. Veuillez vérifier la date et le fournisseur de service sélectionné.";

                MessageBox.Show(message, "Attention");
                return;
            }

            // lstDetailsFin collects the grid lines that go on the work order.
            var lstDetailsFin = new List<VmLivraison>();
            var detailsInstallations = new List<Installations>();
            // FindAll returns a new list holding the same line objects, so the edits made to l
            // below also change the rows in lstDetails.
            var lstDetailsTemp = lstDetails.FindAll(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail);

            foreach (var l in lstDetailsTemp)
            {
                if (l.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                {
                    Produit produit = null;
                    var detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(l.IdLigneTransaction);
                    if (detail.IdProduit != null && detail.IdProduit > 0)
                        produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value);
                    if (produit == null)
                        continue;

                    var monCategorie = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produit.categorie);
                    if (monCategorie == null ||
                        monCategorie.AucuneIncidenceEnInv !=
                        Categories.AucuneIncidenceInv.installation)
                        continue;

                    var d = new Installations(detail.IdLigneTransaction, null)
                    {
                        Code = produit.numero,
                        Description = detail.Description,
                        Ligne = detail.Ligne.ToString(),
                        Quantite = Convert.ToDecimal(l.QteExp),
                        UM = l.UM,
                        Cout = detail.Cout ?? 0
                    };
                    // The line takes the product number and the transaction description so the
                    // work order shows them.
                    l.Produit = produit.numero;
                    l.Description = detail.Description;
                    detailsInstallations.Add(d);
                    lstDetailsFin.Add(l);
                }
                else if (l.LivraisonVentile == VmLivraison.Detaille.installationDetaille)
                {
                    var bonTravail = Singleton.GetInstance.GetDatabase.GetLivraison.GetBonDeTravail(l.IdLigneTransaction);
                    var idInsDetaille = bonTravail.IdDetailInstallation;
                    var installationDetaille = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(idInsDetaille);
                    var detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(installationDetaille.IdLigneTransaction);

                    var detailInstall = new Installations(detail.IdLigneTransaction, installationDetaille.IdInsDetaille)
                    {
                        Code = l.Produit,
                        Description = l.Description,
                        Ligne = string.Format("{0}.{1}", detail.Ligne, installationDetaille.Ordre),
                        Quantite = Convert.ToDecimal(l.QteExp),
                        UM = l.UM,
                        Cout = installationDetaille.Cout
                    };

                    // Detailed installations get the "line.order" label on the grid line as well.
                    l.Ligne = detailInstall.Ligne;

                    detailsInstallations.Add(detailInstall);
                    lstDetailsFin.Add(l);
                }
            }

            var lstfs = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraison(idLivraison, Livraisons.FournisseurService.Type.defaut);
            // Without a default provider there is no recipient, so the email is not prepared.
            if (lstfs.Count <= 0)
            {
                var message = Langue.IsAnglais()
                    ? "This packing slip has no designated supplier. Unable to send email."
                    : "Ce bon de préparation n'a aucun fournisseur d'attitré. Impossible d'envoyer de courriel.";

                MessageBox.Show(message, "Attention");
            }
            else
            {
                // Envoyer dans la messagerie
                var message = Langue.IsAnglais()
                    ? "Do you want to send by email the work order and delivery slip to your service provider"
                    : "Désirez-vous envoyer par courriel le bon de travail et bon de livraison à votre fournisseur de service?";
                // Answering No stops before any document is generated.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                Cursor = Cursors.AppStarting;

                var transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac, null, null, true);
                var livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                var bonLivraison = new XtraLivraison(transaction, livraison, XtraLivraison.AppelePar.livraison);
                // A TextTransparency of 255 makes the watermark text fully transparent, so it does
                // not show on a delivery that has not been printed.
                if (!livraison.Imprime)
                    bonLivraison.Watermark.TextTransparency = 255;
                // The slip is rendered here so EnvoyerCourriel receives a ready document.
                bonLivraison.CreateDocument();

                // GenererBonTravail fills this path through ref; it stays empty when there are no
                // work-order lines.
                var fichierDashboard = string.Empty;

                if (lstDetailsFin.Count > 0)
                    GenererBonTravail(transaction, livraison, ref fichierDashboard, lstDetailsFin);
                // The email is prepared even when there are no work-order lines, with an empty
                // work-order path.
                EnvoyerCourriel(livraison, lstfs, lstDetailsFin, fichierDashboard, bonLivraison);

                Cursor = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// Emails the delivery slip PDF to addresses chosen from the client's contacts, or in
        /// transfer modes attaches the transfer PDF to a new message with no recipients.
        /// </summary>
        private void qitmCourriel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            //On empêche d'envoyer le courriel si la bl n'est pas sauvegardée
            if (idLivraison <= 0) return;

            if (appelePar == AppelePar.livraison)
            {
                if (cmbListeLivraison.SelectedIndex == 0)
                    return;

                if (!LigneTousLivre(true, typeLivraisonEnCours, true))
                    return;
                // Saving happens only after LigneTousLivre has accepted the lines, and idLivraison
                // is checked again afterwards.
                qitmEnregistrer_MenuItemActivated(null, null);

                if (idLivraison == 0)
                {
                    //Dans le cas où on peut pas print la bon de livraison (url,etc...)
                    var message = Langue.IsAnglais()
                        ? "This delivery has not been well saved. Please check the selected date and service provider."
                        : "Cette livraison n'a pas bien été saisi. Veuillez vérifier la date et le fournisseur de service sélectionné.";

                    MessageBox.Show(message, "Attention");
                    return;
                }

                Client client;
                Transaction transaction;
                Livraisons livraison;
                // One connection is opened and shared by the three lookups, and it is disposed
                // when the using block ends.
                using (var con = new Connexion(true))
                {
                    con.MySqlCommande.Connection.Open();
                    // The delivery is found by the number selected in the list when there is one,
                    // otherwise by idLivraison.
                    if (cmbListeLivraison.SelectedItem != null)
                        livraison = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParNumero(con.MySqlCommande, (string)cmbListeLivraison.SelectedItem);
                    else
                        livraison = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(con.MySqlCommande, idLivraison);

                    // Here the transaction comes from the delivery's own IdTransaction, not from
                    // idTransac.
                    transaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(con.MySqlCommande, livraison.IdTransaction);
                    client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(con.MySqlCommande, transaction.IdClient);
                }

                var frm = new frmCourrielClient(client);
                frm.ShowDialog();

                // Closing the address picker without a selection sends nothing.
                if (frm.CourrielSelectionne == null || !(frm.CourrielSelectionne.Count > 0))
                    return;

                Cursor = Cursors.AppStarting;

                // The PDF is written to the temp folder and named after the delivery number.
                var monFichier = Path.GetTempPath() + "\\" + livraison.Numero + ".pdf";
                var xtraLivraison = new XtraLivraison(transaction, livraison, XtraLivraison.AppelePar.livraison);
                // The watermark is always hidden on the emailed slip, whatever the delivery's
                // printed state.
                xtraLivraison.Watermark.TextTransparency = 255;
                xtraLivraison.ExportToPdf(monFichier);

                var infoCompnay = new InfoCompagnie();
                // The subject is the company name, two spaces and a label for the delivery type,
                // uppercased when sent, e.g. "ABC  PICKUP"; other types leave just the name and
                // spaces.
                var titre = infoCompnay.Nom + "  ";
                switch (typeLivraisonEnCours)
                {
                    case TypeLivraison.remisParVous:
                    case TypeLivraison.cueilletteUlterieur:
                    case TypeLivraison.remisParEntrepot:
                    case TypeLivraison.factureDirecte:
                        // Pickup and delivery labels follow the client's language.
                        titre += client.LangueDuClient == Entites.Parametre.Langue.anglais ? "Pickup" : "Cueillette";
                        break;
                    case TypeLivraison.installation:
                    case TypeLivraison.livraisonAvantInstallation:
                    case TypeLivraison.livraison:
                        titre += client.LangueDuClient == Entites.Parametre.Langue.anglais ? "Delivery" : "Livraison";
                        break;
                    case TypeLivraison.rammasseChezFournisseur:
                        // This label follows the program's language instead of the client's.
                        titre += Langue.IsAnglais() ? "Pickup to supplier's place" : "Ramassé chez le fournisseur";
                        break;
                }

                Methodes.OuvrirClientDeMessagerie(frm.CourrielSelectionne, titre.ToUpper(), monFichier, false);
                Cursor = Cursors.Default;
            }
            else if (appelePar == AppelePar.transfertBv || appelePar == AppelePar.transfertDirect)
            {
                // In transfer modes the save is not followed by an id check.
                qitmEnregistrer_MenuItemActivated(null, null);

                Cursor = Cursors.AppStarting;

                var transfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetTransfertParId(idLivraison);

                var imp = new ImpTransac(ImpTransac.AppelePar.transfert);
                // The transfer document is built from the transfer and its detail lines loaded by
                // the same id.
                var impTr = imp.ImprimerTransfert(transfert, Singleton.GetInstance.GetDatabase.GetTransfert.GetLstDtlTransfertParIdTransfert(idLivraison));

                try
                {
                    var monFichier = Path.GetTempPath() + "\\" + transfert.Numero + ".pdf";
                    // FileMode.Create replaces any earlier file of the same name in the temp
                    // folder.
                    using (var outputFileStream = new FileStream(monFichier, FileMode.Create, FileAccess.Write))
                    {
                        impTr.Save(outputFileStream);
                        outputFileStream.Close();
                    }

                    // An empty recipient list leaves the addresses for the user to fill in.
                    Methodes.OuvrirClientDeMessagerie(new List<string>(), (Langue.IsAnglais() ? "Transfer # " : "Transfert # ") + transfert.Numero, monFichier, false);

                }
                catch (Exception ex)
                {
                    // Any failure while saving the file or opening the mail client is shown to the
                    // user, and finally restores the cursor.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        #endregion

        /// <summary>
        /// Shows the reservation context menu on a right-click, only in delivery mode, for a saved
        /// delivery and a row that exists in lstDetails.
        /// </summary>
        private void dgvDetail_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Afficher le menu contextuel
            if (e.RowIndex > -1 && e.Button == MouseButtons.Right && appelePar == AppelePar.livraison
                && idLivraison != 0 && e.RowIndex < lstDetails.Count
            )
            {
                var ligne = lstDetails[e.RowIndex];
                // Only detail lines can open the menu.
                if (ligne.TypeDeLigne != VmLivraison.TypeLigne.detail) return;

                var detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(ligne.IdLigneTransaction);
                if (detail == null) return;
                Produit produit = null;
                Categories categorie = null;
                // A null product id leaves produit and categorie null, which hides the menu.
                if (detail.IdProduit != null)
                    produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value);

                // The category is taken from the cached list rather than the database.
                if (produit != null)
                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);


                // The menu needs a reservable category, a positive stock id and quantity still to
                // ship; e.g. 5 sold and 3 shipped leaves 2 and shows it, while 5 and 5 leave 0 and
                // hide it, and a null quantity counts as 0.
                if (
                    categorie != null && categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable &&
                    (detail.IdStock != null && detail.IdStock.Value > 0) &&
                    ((detail.QteVendue ?? 0) - (detail.QteExpedie ?? 0)) > 0)
                {
                    //Selectionner la ligne où la sourie est placée
                    if (dgvDetail.SelectedRows.Count <= 0)
                        dgvDetail.Rows[e.RowIndex].Selected = true;

                    //Afficher le menu
                    contextMenuStrip1.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Ticking or unticking only marks the form as changed; the value is stored when the
        /// delivery is saved.
        /// </summary>
        private void chkMaterielRemisSurPlace_CheckedChanged(object sender, EventArgs e)
        {
            qitmEnregistrer.Enabled = true;
        }
    }
}
