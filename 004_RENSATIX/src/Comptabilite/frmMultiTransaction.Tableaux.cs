/*
 * Backs a multi-transaction billing form: it fills the product, project and payment grids, saves
 * the whole form to the database, clears the screen, switches billing mode and computes the
 * subtotal. Enregistrer is the central path. It validates pending grid edits and balances,
 * resolves the customer, and opens one MySQL transaction on a single command. Inside it, it writes
 * the header, project links and detail lines, and writes history entries (Suivi) for each detected
 * change. The shared state is the form fields details, projets, paiements, modeTransaction and
 * isModified, which ViderEcran resets and ChangerModeFacturation and GetSousTotal read.
 */
using ControlesRensatix;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction.MultiTransaction;
using Projet = RENSATIX.Entites.Transaction.MultiTransaction.Projet;

namespace RENSATIX.Comptabilite
{
    public partial class frmMultiTransaction : QRibbonForm
    {
        #region Gestion du tableau produit
        /// <summary>
        /// Sizes the product grid to the details list without writing any cell values here, so row
        /// i lines up with details[i]. It then shades the billable columns, and also the product
        /// column in transactions mode.
        /// </summary>
        private void RemplirTbl()
        {
            Cursor = Cursors.AppStarting;
            dgvProduits.Rows.Clear();
            // Rows.Add(count) is only called with a positive count; an empty list leaves the grid
            // with no rows.
            if (details.Count > 0)
                dgvProduits.Rows.Add(details.Count);
            dgvProduits.ClearSelection();

            foreach (DataGridViewRow temp in dgvProduits.Rows)
            {
                temp.Cells["ColQteAFacturer"].Style.BackColor = SystemColors.GradientInactiveCaption;
                temp.Cells["ColTotalAFacturer"].Style.BackColor = SystemColors.GradientInactiveCaption;

                if (modeTransaction == ModeTransaction.transactions)
                    temp.Cells["ColProduit"].Style.BackColor = SystemColors.GradientInactiveCaption;
            }

            Cursor = Cursors.Default;
        }
        #endregion

        #region Gestion du tableau projet
        /// <summary>
        /// Sizes the project grid to the projets list in the same way, so row i lines up with
        /// projets[i].
        /// </summary>
        private void RemplirTblProjets()
        {
            dgvProjets.Rows.Clear();
            if (projets.Count > 0)
                dgvProjets.Rows.Add(projets.Count);
            dgvProjets.ClearSelection();
        }
        #endregion

        #region Gestion du tableau paiement
        /// <summary>
        /// Reloads the payments of one invoice through the caller's command and creates one grid
        /// row per payment. Rows for payments already posted to the general ledger are drawn in
        /// dark red, and so is the tab label whenever any payment exists.
        /// </summary>
        private void RemplirTblPaiement(MySqlCommand commande, int idFacture)
        {
            dgvPaiements.Rows.Clear();
            paiements = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstPaiementsPourAffichageParFacture(commande, idFacture);
            if (paiements.Count > 0)
            {
                dgvPaiements.Rows.Add(paiements.Count);
                tabPaiements.TabForeColor = Color.DarkRed;
            }
            else
                tabPaiements.TabForeColor = SystemColors.ControlText;

            // The loop indexes paiements[i] by grid row, which relies on the row count set just
            // above matching the list size.
            for (int i = 0; i < dgvPaiements.RowCount; i++)
            {
                if (paiements[i].InscritAuGL)
                    foreach (DataGridViewCell cellule in dgvPaiements.Rows[i].Cells)
                    {
                        cellule.Style.ForeColor = Color.DarkRed;
                        cellule.Style.SelectionForeColor = Color.DarkRed;
                    }
            }

            dgvPaiements.ClearSelection();
        }
        #endregion

        #region Gestion des tabulations entre les champs
        /// <summary>
        /// Links the last shipping-address line and the reference box so Tab and Shift+Tab jump
        /// between them. Returning true consumes the key; every other case falls back to the normal
        /// tab order.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            if (forward)
            {
                if (txtExpedieA3.Focused)
                {
                    txtReference.Focus();
                    return true;
                }
            }
            else
            {
                if (txtReference.Focused)
                {
                    txtExpedieA3.Focus();
                    return true;
                }
            }

            return base.ProcessTabKey(forward);
        }

        /// <summary>
        /// Stops the Enter key from reaching the comment box by suppressing its key press, so
        /// Return inserts nothing there.
        /// </summary>
        private void CommentaireKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Restores the normal background of any edited control, which undoes the highlight applied
        /// to a field that failed validation, such as the customer box in Enregistrer.
        /// </summary>
        private void TextChanged(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
        }
        #endregion

        #region Fonctions generale
        /// <summary>
        /// Saves the form and returns true on success. It returns false without saving when the
        /// grid edit cannot be committed, when ActualiserEtValiderSoldesTransactions rejects the
        /// balances, or when no customer matches the customer box. Every database step after
        /// BeginTransaction runs through the same command, so header, links, details and history
        /// are committed together at the end.
        /// </summary>
        private bool Enregistrer()
        {
            //verifier s'il y a eu des modif apres avoir quitter le datagridview
            if (modeTransaction == ModeTransaction.transactions && string.IsNullOrWhiteSpace(txtNumeroFacture.Text))
            {
                // force la validation du DataGridView si on est dans son édition.
                if (!dgvProduits.EndEdit())
                    return false;
            }

            // The connection is disposed by the using block on every return path, including the
            // early false returns.
            using (var connection = new Connexion(true))
            {
                // Ouverture de la connexion
                connection.MySqlCommande.Connection.Open();

                //ActualiserEtValiderSoldes
                if (modeTransaction == ModeTransaction.transactions && string.IsNullOrWhiteSpace(txtNumeroFacture.Text))
                {
                    // Balance validation only runs in transactions mode before an invoice number
                    // exists, mirroring the grid-edit check above.
                    if (!ActualiserEtValiderSoldesTransactions(connection.MySqlCommande))
                        return false;
                }

                // A blank customer box and an unknown customer number both leave cli null and lead
                // to the same warning.
                Client cli = null;
                if (!string.IsNullOrWhiteSpace(txtClient.Text))
                    cli = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(connection.MySqlCommande, txtClient.Text.Trim());

                if (cli == null)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must select a customer";
                    else
                        message = "Vous devez sélectionner un client";

                    MessageBox.Show(message, "Attention");
                    txtClient.BackColor = Util.GetCouleurTextbox;
                    txtClient.Focus();
                    return false;
                }

                // The wait cursor is set only after the validations, so the early returns above
                // leave the cursor unchanged.
                Cursor = Cursors.AppStarting;

                using (var transaction = connection.MySqlCommande.Connection.BeginTransaction())
                {
                    // The command must be bound to the transaction before any read or write below,
                    // or those statements would run outside it.
                    connection.MySqlCommande.Transaction = transaction;

                    // A blank reference means a new record; otherwise the existing record is
                    // loaded by its numeric reference.
                    MultiTransaction multi = null;
                    if (!string.IsNullOrWhiteSpace(txtReference.Text))
                        multi = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(connection.MySqlCommande, Convert.ToInt32(txtReference.Text.Trim()));

                    // Captures the stored customer and billing mode before they are overwritten,
                    // so later steps can detect a change. 0 and -1 mean there was no stored
                    // record.
                    int clientExistant = (multi != null ? multi.IdClient : 0);
                    int modeFactExistant = (multi != null ? (int)multi.ModeFacturation : -1);

                    // A new record gets id 0 and its reference from the parameter counter, read
                    // through the same command and therefore inside the transaction.
                    if (multi == null)
                        multi = new MultiTransaction(0, Parametre.GetProchainTransactionEtIncrementerAvecMySqlTransaction(connection.MySqlCommande));

                    DateTime? date = null;
                    // An empty date box, or a date equal to 0001-01-01, is saved as no date.
                    if (!string.IsNullOrWhiteSpace(dtpDateFacture.txtDate.Text) && dtpDateFacture.Date.Date != new DateTime(01, 01, 01).Date)
                        date = dtpDateFacture.Date;
                    multi.DateFacture = date;
                    multi.IdClient = cli.IdClient;
                    multi.IdGroupeTaxe = Convert.ToInt32(lblGroupeTaxe.SelectedValue);
                    multi.IdTermePaiement = Convert.ToInt32(lblModalitePaiement.SelectedValue);
                    multi.IdSuccursale = Convert.ToInt32(cmbsuccursale.SelectedValue);
                    multi.CommandeClient = txtCommandeClient.Text.Trim();
                    multi.CommentaireInterne = txtCommentaireInterne.Text.Trim();
                    multi.CommentaireFacturation = txtCommentaireFacturation.Text.Trim();
                    multi.ExpedieA1 = txtExpedieA1.Text.Trim();
                    multi.ExpedieA2 = txtExpedieA2.Text.Trim();
                    multi.ExpedieA3 = txtExpedieA3.Text.Trim();
                    // The billing mode comes from the quantity toggle, but transactions mode
                    // always overrides it with billing by amount.
                    multi.ModeFacturation = (qitmModeFactParQte.Checked ? Transaction.Facture.TypeDeFacture.multiFacturationParQuantite : Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage);
                    multi.Mode = modeTransaction;
                    if (multi.Mode == ModeTransaction.transactions)
                        multi.ModeFacturation = Transaction.Facture.TypeDeFacture.multiFacturationParMontant;

                    // An id above 0 marks a stored record. Later steps read
                    // multi.IdMultiTransaction to link projects, details and history entries to
                    // it.
                    if (multi.IdMultiTransaction > 0)
                        multi.Update(connection.MySqlCommande);
                    else
                    {
                        multi.Insert(connection.MySqlCommande);

                        // Logs the creation as a draft. The display name is the company name for
                        // companies and first plus last name otherwise.
                        Suivi suivi = new Suivi(0, multi.IdMultiTransaction, multi.Reference, DateTime.Now, cli.TypeDeClient == Client.TypeClient.compagnie ? cli.Nom : cli.Prenom + " " + cli.Nom, Auth.Usager.NomUsager, ((Entites.Succursale)cmbsuccursale.SelectedItem).nom,
                            string.Empty, Methodes.champDecimal(txtSousTotal.Text.Trim()), Methodes.champDecimal(txtPaye.Text.Trim()), string.Empty, string.Empty, 0, 0, multi.ModeFacturation, Suivi.Statut.brouillon, Suivi.Action.nouvelleTransaction);
                        suivi.Insert(connection.MySqlCommande);
                    }

                    #region Gestion des projets attachés
                    // Only adds project links that do not exist yet; nothing here removes a link
                    // for a project taken off the list.
                    if (projets != null)
                    {
                        foreach (Entites.ProjetContracteur projet in projets)
                        {
                            Projet proj = new Projet(multi.IdMultiTransaction, projet.Id);
                            if (!proj.Exist(connection.MySqlCommande))
                                proj.Insert(connection.MySqlCommande);
                        }
                    }
                    #endregion

                    #region Mise à jour des transactions
                    // Whether an invoice already exists decides the history status, draft or
                    // invoiced, and whether the invoice address and customer are updated.
                    Transaction.Facture fac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(connection.MySqlCommande, multi.IdMultiTransaction);

                    if (details == null)
                        details = new List<VMRechercheDetailTransac>();

                    // The subtotal before and after the edits is compared at the end to log a
                    // subtotal change. For example, 100.00 then 150.00 is logged as a 50.00
                    // difference.
                    decimal ancienTotal = GetSousTotalOriginal();
                    decimal nouveauTotal = GetSousTotal();

                    foreach (VMRechercheDetailTransac detail in details)
                    {
                        detail.IdMultiTransaction = multi.IdMultiTransaction;

                        // Details with an id are updated and checked for changes. Details without
                        // one are inserted and logged as new products.
                        if (detail.IdDetail > 0)
                        {
                            detail.Update(connection.MySqlCommande);

                            // A complete transaction is compared on its total, any other line on
                            // its quantity. A null original value means nothing to compare, so
                            // nothing is logged.
                            if ((detail.EstTransactionComplete && detail.TotalOriginal.HasValue && detail.TotalOriginal.Value != detail.TotalAFacturer) ||
                                (!detail.EstTransactionComplete && detail.QuantiteOriginal.HasValue && detail.QuantiteOriginal.Value != detail.QuantiteFacturer))
                            {
                                string quantite = string.Empty;
                                // The logged difference is formatted by kind. Quantity mode going
                                // from 2 to 5 gives 3. Percent mode going from 20 to 50 passes 0.5
                                // - 0.2 = 0.3 to the percentage formatter. A complete transaction
                                // going from 80.00 to 100.00 gives 20.00 in currency format.
                                if (detail.EstTransactionComplete)
                                    quantite = (detail.TotalAFacturer - detail.TotalOriginal.Value).ToString("C");
                                else if (detail.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
                                    quantite = Methodes.DecimalToString((detail.QuantiteFacturer) - detail.QuantiteOriginal.Value);
                                else if (detail.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
                                    quantite = Methodes.PourcentageToString((detail.QuantiteFacturer / 100) - detail.QuantiteOriginal.Value / 100);

                                Suivi suivi = new Suivi(0, multi.IdMultiTransaction, multi.Reference, DateTime.Now,
                                    cli.TypeDeClient == Client.TypeClient.compagnie ? cli.Nom : cli.Prenom + " " + cli.Nom, Auth.Usager.NomUsager, ((Entites.Succursale)cmbsuccursale.SelectedItem).nom, quantite, Methodes.champDecimal(txtSousTotal.Text.Trim()), Methodes.champDecimal(txtPaye.Text.Trim()), detail.CodeProduit, detail.Description, detail.QuantiteFacturer, detail.TotalAFacturer, detail.ModeFacturation, fac == null ? Suivi.Statut.brouillon : Suivi.Statut.facturer, Suivi.Action.quantiterModifier);
                                suivi.Insert(connection.MySqlCommande);

                                // Clearing the original quantity once it is logged means the same
                                // change is not compared again on the next save.
                                detail.QuantiteOriginal = null;
                            }
                        }
                        else
                        {
                            detail.Insert(connection.MySqlCommande);

                            Suivi suivi = new Suivi(0, multi.IdMultiTransaction, multi.Reference, DateTime.Now, cli.TypeDeClient == Client.TypeClient.compagnie ? cli.Nom : cli.Prenom + " " + cli.Nom, Auth.Usager.NomUsager, ((Entites.Succursale)cmbsuccursale.SelectedItem).nom, string.Empty, Methodes.champDecimal(txtSousTotal.Text.Trim()), Methodes.champDecimal(txtPaye.Text.Trim()), detail.CodeProduit, detail.Description, detail.QuantiteFacturer, detail.TotalAFacturer, detail.ModeFacturation, fac == null ? Suivi.Statut.brouillon : Suivi.Statut.facturer, Suivi.Action.nouveauProduit);
                            suivi.Insert(connection.MySqlCommande);
                        }
                    }

                    // These invoice updates only apply once an invoice exists for this record.
                    if (fac != null)
                    {
                        // The address is rewritten only when the first or second shipping line is
                        // filled and at least one of the three lines differs from the stored
                        // invoice address.
                        if (!string.IsNullOrWhiteSpace(multi.ExpedieA1) || !string.IsNullOrWhiteSpace(multi.ExpedieA2))
                        {
                            Transaction.Facture.Adresse adr = Singleton.GetInstance.GetDatabase2.GetFacturation.GetAdresseFacture(connection.MySqlCommande, fac.IdFacture);

                            if (adr.Adresse1 != multi.ExpedieA1 || adr.Adresse2 != multi.ExpedieA2 || adr.Adresse3 != multi.ExpedieA3)
                            {
                                adr = new Transaction.Facture.Adresse(fac.IdFacture, multi.ExpedieA1, multi.ExpedieA2, multi.ExpedieA3, string.Empty);
                                adr.Update(connection.MySqlCommande);
                            }
                        }

                        // When the customer changed, the invoice is moved to the new customer. It
                        // is billed to the customer's billing account when IdFacturerA is above 0,
                        // otherwise to the customer itself, and the payments of this record are
                        // moved as well.
                        if (clientExistant > 0 && clientExistant != multi.IdClient)
                        {
                            fac.UpdateClient(connection.MySqlCommande, cli.IdClient, cli.IdFacturerA.HasValue && cli.IdFacturerA.Value > 0 ? cli.IdFacturerA.Value : cli.IdClient);
                            Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.UpdateClientParMultiTransaction(connection.MySqlCommande, multi.IdMultiTransaction, multi.IdClient);
                        }
                    }

                    // The customer change is logged whether or not an invoice exists, but only for
                    // a record that already had a customer.
                    if (clientExistant > 0 && clientExistant != multi.IdClient)
                    {
                        Suivi suivi = new Suivi(0, multi.IdMultiTransaction, multi.Reference, DateTime.Now, cli.TypeDeClient == Client.TypeClient.compagnie ? cli.Nom : cli.Prenom + " " + cli.Nom, Auth.Usager.NomUsager, ((Entites.Succursale)cmbsuccursale.SelectedItem).nom,
                            string.Empty, Methodes.champDecimal(txtSousTotal.Text.Trim()), Methodes.champDecimal(txtPaye.Text.Trim()), string.Empty, string.Empty, 0, 0, multi.ModeFacturation, fac == null ? Suivi.Statut.brouillon : Suivi.Statut.facturer, Suivi.Action.changementClient);
                        suivi.Insert(connection.MySqlCommande);
                    }
                    // A billing-mode change is only logged for a stored record (modeFactExistant
                    // -1 means new). The label reads Quantity or Percent, in the current language.
                    if (modeFactExistant > -1 && modeFactExistant != (int)multi.ModeFacturation)
                    {
                        string mode = multi.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite ? Langue.IsAnglais() ? "Quantity" : "Quantité" : Langue.IsAnglais() ? "Percent" : "Pourcentage";
                        Suivi suivi = new Suivi(0, multi.IdMultiTransaction, multi.Reference, DateTime.Now, cli.TypeDeClient == Client.TypeClient.compagnie ? cli.Nom : cli.Prenom + " " + cli.Nom, Auth.Usager.NomUsager, ((Entites.Succursale)cmbsuccursale.SelectedItem).nom,
                            mode, Methodes.champDecimal(txtSousTotal.Text.Trim()), Methodes.champDecimal(txtPaye.Text.Trim()), string.Empty, string.Empty, 0, 0, multi.ModeFacturation, fac == null ? Suivi.Statut.brouillon : Suivi.Statut.facturer, Suivi.Action.changementModeFacturation);
                        suivi.Insert(connection.MySqlCommande);
                    }
                    if (ancienTotal != nouveauTotal)
                    {
                        string difference = (nouveauTotal - ancienTotal).ToString("C");
                        Suivi suivi = new Suivi(0, multi.IdMultiTransaction, multi.Reference, DateTime.Now, cli.TypeDeClient == Client.TypeClient.compagnie ? cli.Nom : cli.Prenom + " " + cli.Nom, Auth.Usager.NomUsager, ((Entites.Succursale)cmbsuccursale.SelectedItem).nom,
                            difference, Methodes.champDecimal(txtSousTotal.Text.Trim()), Methodes.champDecimal(txtPaye.Text.Trim()), string.Empty, string.Empty, 0, 0, multi.ModeFacturation, fac == null ? Suivi.Statut.brouillon : Suivi.Statut.facturer, Suivi.Action.soustotalModifier);
                        suivi.Insert(connection.MySqlCommande);
                    }
                    #endregion

                    // Commit de la transaction
                    transaction.Commit();

                    // Runs only after the commit. It clears every original total, plus the
                    // original quantity of complete transactions, so the next save measures
                    // changes from the values just saved. Other lines had their original quantity
                    // cleared when their change was logged.
                    details.ForEach(d =>
                    {
                        d.TotalOriginal = null;
                        if (d.EstTransactionComplete)
                            d.QuantiteOriginal = null;
                    });

                    // Showing the reference makes the next save load this record and update it
                    // instead of inserting a new one.
                    txtReference.Text = multi.Reference.ToString();
                }

                // Fermeture de la connexion
                connection.MySqlCommande.Connection.Close();

                // After a save the document can be printed, mailed, previewed or deleted, while
                // Save stays disabled until something is modified again.
                qitmImprimer.Enabled = true;
                qitmCourriel.Enabled = true;
                qitmApercu.Enabled = true;
                qitmSupprimer.Enabled = true;
                qitmEnregistrer.Enabled = false;
                isModified = false;
                Cursor = Cursors.Default;
                return true;
            }
        }

        /// <summary>
        /// Returns the form to a blank new-record state. It clears every field, grid and list, puts
        /// the form back in product mode, and re-enables the editable controls and billing-mode
        /// items. It then sets the tax group and payment terms from the receivable account named as
        /// the default in the accounting parameters.
        /// </summary>
        private void ViderEcran()
        {
            txtReference.ResetText();
            txtNumeroFacture.ResetText();
            dtpDateFacture.Date = DateTime.Now;
            dtpDateFacture.txtDate.ResetText();

            txtProjet.ResetText();
            txtProjet.Tag = null;
            txtClient.ResetText();
            lblNomClient.ResetText();
            txtCommandeClient.ResetText();
            txtCommentaireInterne.ResetText();

            txtExpedieA1.ResetText();
            txtExpedieA2.ResetText();
            txtExpedieA3.ResetText();
            txtCommentaireFacturation.ResetText();

            txtSTAvantRetenue.ResetText();
            txtSousTotal.ResetText();
            txtTaxe1.ResetText();
            txtTaxe2.ResetText();
            txtTotal.ResetText();
            txtPaye.ResetText();
            txtTotalAPayer.ResetText();

            dgvProduits.Rows.Clear();
            dgvProjets.Rows.Clear();
            dgvPaiements.Rows.Clear();

            // Setting the lists to null, not emptying them, is why the other methods check details
            // and projets for null before use.
            details = null;
            projets = null;
            paiements = null;

            // Product mode is restored first, and AppliquerModeTransaction then applies it to the
            // controls.
            modeTransaction = ModeTransaction.produits;
            AppliquerModeTransaction();
            qitmModeProduits.Enabled = true;
            qitmModeTransactions.Enabled = true;

            pnlFacture.Visible = false;
            lblTitre.Visible = false;
            lblTitre.Text = Langue.IsAnglais() ? "Billed" : "Facturé";

            tabPaiements.TabForeColor = SystemColors.ControlText;
            qitmRenverser.Enabled = false;
            qitmRetrograder.Enabled = false;

            qitmSelectionnerProduits.Enabled = true;
            qitmModeFactParPrc.Enabled = true;
            qitmModeFactParQte.Enabled = true;
            qitmFacturer.Enabled = true;

            ColQteAFacturer.ReadOnly = false;
            ColQteAFacturer.Visible = true;
            ColTotalAFacturer.HeaderText = Langue.IsAnglais() ? "Total to be billed" : "Total à facturer";

            dtpDateFacture.Enabled = true;
            txtClient.Enabled = true;
            btnRechercherClient.Enabled = true;
            btnCreerModifierClient.Enabled = true;
            txtCommentaireInterne.Enabled = true;
            txtCommentaireFacturation.Enabled = true;
            txtCommandeClient.Enabled = true;
            lblExpediaA.Enabled = true;
            txtExpedieA1.Enabled = true;
            txtExpedieA2.Enabled = true;
            txtExpedieA3.Enabled = true;
            txtProjet.Enabled = true;
            btnRechercherProjet.Enabled = true;
            dgvProjets.Enabled = true;
            lblGroupeTaxe.Enabled = true;
            lblModalitePaiement.Enabled = true;
            cmbsuccursale.Enabled = true;
            qToolBarHost1.BackColor = Color.FromArgb(83, 83, 83);
            qToolBarHost1.BackColor2 = Color.FromArgb(83, 83, 83);

            // Opens a short connection only to read the default receivable account and its default
            // tax group and payment terms.
            using (var connection = new Connexion(true))
            {
                connection.MySqlCommande.Connection.Open();

                Parametre.Comptabilite param = new Parametre.Comptabilite(connection.MySqlCommande, null, null);
                Recevable recevabe = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(connection.MySqlCommande, param.IdRecevableDefaut);
                lblGroupeTaxe.SelectedValue = recevabe.IdGroupeTaxeDefaut;
                lblModalitePaiement.SelectedValue = recevabe.IdTermePaiementDefaut;

                connection.MySqlCommande.Connection.Close();
            }

            qitmEnregistrer.Enabled = false;
            isModified = false;

            txtReference.Enabled = true;
            btnRechercherTransaction.Enabled = true;

            ButtonState(false);
        }

        /// <summary>
        /// Switches product lines between billing by quantity and billing by percentage when one of
        /// the two ribbon toggles is clicked.
        /// </summary>
        private void ChangerModeFacturation(object sender)
        {
            // Transactions mode always bills by amount, so there is nothing to switch.
            if (modeTransaction == ModeTransaction.transactions)
                return;

            // Clicking the toggle that is already active does nothing.
            if (sender == qitmModeFactParQte && qitmModeFactParQte.Checked)
                return;
            if (sender == qitmModeFactParPrc && qitmModeFactParPrc.Checked)
                return;

            // A line that has already been billed (a non-zero QuantiteTotalFacturer) blocks the
            // switch entirely, because its past invoices used the other mode.
            if (details != null && details.Where(d => d.QuantiteTotalFacturer != decimal.Zero).Count() > 0)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "You have products that have already been invoiced using the original billing method. You cannot change the billing method.";
                else
                    message = "Vous avez des produits qui ont déjà été facturés avec le mode de facturation original. Vous ne pouvez pas changer de mode de facturation.";

                MessageBox.Show(message, "Attention");
            }
            else
            {
                // The user is only asked to confirm when some line has a quantity pending billing,
                // since the switch resets it.
                if (details != null && details.Where(d => d.QuantiteFacturer != decimal.Zero).Count() > 0)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "The quantities to be invoiced will be reset to 0. Do you wish to continue ?";
                    else
                        message = "Les quantités à facturer seront réinitialisées à 0. Désirez-vous continuer ?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;
                }

                // Flipping both toggles keeps exactly one active, as long as exactly one was
                // active before.
                qitmModeFactParQte.Checked = !qitmModeFactParQte.Checked;
                qitmModeFactParPrc.Checked = !qitmModeFactParPrc.Checked;

                if (details != null)
                {
                    // Every line has its pending quantity reset to 0 and takes the new mode. For
                    // example, 40 percent becomes 0 in quantity mode rather than being converted.
                    details.ForEach(d =>
                    {
                        d.QuantiteFacturer = 0;
                        d.ModeFacturation = (qitmModeFactParQte.Checked ? Transaction.Facture.TypeDeFacture.multiFacturationParQuantite : Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage);
                    });
                }
                // The grid is redrawn and the totals recomputed on a new connection, because the
                // lines just changed.
                dgvProduits.Refresh();

                using (var connection = new Connexion(true))
                {
                    connection.MySqlCommande.Connection.Open();
                    CalculerTotaux(connection.MySqlCommande, null, null);
                    connection.MySqlCommande.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Adds up what the current lines will bill, rounding each line to 2 decimals with midpoint
        /// away from zero. details must not be null; Enregistrer replaces null with an empty list
        /// before calling this.
        /// </summary>
        private decimal GetSousTotal()
        {
            decimal soustotal = 0;

            foreach (VMRechercheDetailTransac d in details)
            {
                // A complete transaction contributes its billed total as it stands.
                if (d.EstTransactionComplete)
                {
                    soustotal += d.TotalAFacturer;
                }
                else
                {
                    // A contractual holdback line contributes its quantity times its holdback
                    // amount, with no rounding.
                    if (d.RetenueContractuelle)
                    {
                        soustotal += d.QuantiteFacturer * d.RetenueMontant.Value;
                    }
                    else if (d.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
                    {
                        // Escompte is a fraction of the price. For example, a price of 10.00 with
                        // 0.15 gives a discount of 1.50 and a net price of 8.50, so a quantity of
                        // 3 adds 25.50.
                        decimal prix = d.Prix - Math.Round(d.Prix * d.Escompte, 2, MidpointRounding.AwayFromZero);

                        soustotal += Math.Round(d.QuantiteFacturer * prix, 2, MidpointRounding.AwayFromZero);
                    }
                    else if (d.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
                    {
                        // In percent mode the whole sold value is computed first, then the billed
                        // share. For example, 4 units at a net 8.50 give 34.00, and 25 percent
                        // gives 0.25 × 34.00 = 8.50.
                        decimal prix = Math.Round(d.QuantiteVendue * (d.Prix - Math.Round(d.Prix * d.Escompte, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
                        decimal qte = d.QuantiteFacturer / 100;

                        soustotal += Math.Round(qte * prix, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }

            // A line that is not a complete transaction, not a holdback and in neither mode, such
            // as one billed by amount, adds nothing.
            return soustotal;
        }
        #endregion
    }
}
