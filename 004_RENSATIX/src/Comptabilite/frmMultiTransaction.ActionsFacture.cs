/*
 * Runs the invoice actions of the multi-transaction form: re-dating, demoting, deleting and
 * reversing an invoice, printing it, listing its payments and opening its history. The actions
 * that change data reload the multi-transaction named by the number in txtReference, and its
 * invoice, on a fresh Connexion. They then check the accounting rules, ask the user to confirm,
 * and write their changes and a Suivi tracking row inside one MySqlTransaction. Demote, delete and
 * reverse first call Enregistrer and stop when it returns false. The payments grid reads its cell
 * values on demand from the paiements list.
 */
using Microsoft.VisualBasic;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.CustomCtrl;
using Facture = RENSATIX.Entites.Transaction.Facture;
using Paiement = RENSATIX.Entites.Transaction.Paiement;
using static RENSATIX.Comptabilite.Exercice;

namespace RENSATIX.Comptabilite
{
    public partial class frmMultiTransaction : QRibbonForm
    {

        #region "Évènements"

        /// <summary>
        /// Runs when the invoice date picker reports a valid date. It checks that an accounting
        /// period exists for the new date and that the period is open. If so, and the transaction
        /// already has an invoice, it asks the user, then moves the invoice, its ledger inscription
        /// and its unposted payment settlements to the new date. When the transaction has no
        /// invoice yet, only the period checks run.
        /// </summary>
        private void dtpDateFacture_DateValide(object sender, EventArgs e)
        {
            // An empty date text, a date equal to DateTime.MinValue (1/1/1) or an empty reference
            // stops the handler here, before any database work.
            if (string.IsNullOrWhiteSpace(dtpDateFacture.txtDate.Text) || dtpDateFacture.Date.Date == new DateTime(1,1,1).Date || string.IsNullOrWhiteSpace(txtReference.Text)) return;

            string msg;

            using (Connexion DB = new Connexion())
            {

                DB.MySqlCommande.Connection.Open();

                MultiTransaction MT = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(DB.MySqlCommande, Convert.ToInt32(txtReference.Text.Trim()));
                Facture F = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(DB.MySqlCommande, MT.IdMultiTransaction);

                // Picking the invoice's current date again does nothing, and in that case the
                // period is not checked either.
                if (F != null && dtpDateFacture.Date.Date == F.Date.Date) return;

                // This period decides the rest of the handler: whether the date is accepted, and
                // which IdPeriode the inscription and the payments are filed under.
                Periode P = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(DB.MySqlCommande, dtpDateFacture.Date.Date);

                if (P == null)
                {
                    if (Langue.IsAnglais()) msg = "You cannot modify the invoice on this date because this accounting period does not exist. First you need to create the fiscal year. To generate a new fiscal year, go to the “Accounting” tab, “Fiscal Year & Period” button.";
                    else msg = "Vous ne pouvez pas modifier la facture à cette date car cette période comptable n'existe pas. Vous devez d'abord créer l'exercice financier. Pour générer un nouvel exercice financier, dirigez-vous vers l'onglet « Comptabilité », bouton « Exercice financier & Période ».";

                    MessageBox.Show(msg, "Attention");
                    // The handler is detached while the picker is reset to the invoice date, or to
                    // today when there is no invoice, so that the reset cannot re-enter this
                    // method. It is attached again right after.
                    dtpDateFacture.DateValide -= dtpDateFacture_DateValide;
                    dtpDateFacture.Date = F != null ? F.Date : DateTime.Now;
                    dtpDateFacture.DateValide += dtpDateFacture_DateValide;
                    return;
                }

                if (P.Fermer)
                {
                    if (Langue.IsAnglais()) msg = string.Format("This period {0} - {1} is closed", P.Debut.ToShortDateString(), P.Fin.ToShortDateString());
                    else msg = string.Format("Cette période {0} - {1} est fermé", P.Debut.ToShortDateString(), P.Fin.ToShortDateString());
                    MessageBox.Show(msg, "Attention");
                    // Same reset as above, here for a closed period.
                    dtpDateFacture.DateValide -= dtpDateFacture_DateValide;
                    dtpDateFacture.Date = F != null ? F.Date : DateTime.Now;
                    dtpDateFacture.DateValide += dtpDateFacture_DateValide;
                    return;
                }

                // Without an invoice the date is only checked against the periods; there is
                // nothing to re-date yet.
                if (F == null) return;

                if (Langue.IsAnglais()) msg = "Would you like to change the date of this invoice ?";
                else msg = "Désirez-vous modifier la date de cette facture ?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    // Same reset, here when the user declines the change.
                    dtpDateFacture.DateValide -= dtpDateFacture_DateValide;
                    dtpDateFacture.Date = F != null ? F.Date : DateTime.Now;
                    dtpDateFacture.DateValide += dtpDateFacture_DateValide;
                    return;
                }

                this.Cursor = Cursors.AppStarting;

                // Both date updates, the payment updates and the tracking row run inside this
                // transaction. If anything throws before Commit, disposing the uncommitted
                // transaction rolls all of them back.
                using (MySqlTransaction DBT = DB.MySqlCommande.Connection.BeginTransaction())
                {

                    DB.MySqlCommande.Transaction = DBT;

                    F.UpdateDate(DB.MySqlCommande, dtpDateFacture.Date.Date);
                    // The ledger inscription takes both the new date and the id of the period that
                    // holds it.
                    F.UpdateDateInscription(DB.MySqlCommande, dtpDateFacture.Date.Date, P.IdPeriode);

                    // Each unposted settlement moves to the new invoice date unless its own
                    // payment date is later. Example: the invoice is re-dated to March 1; a
                    // payment of March 10 keeps March 10 and takes the period of March 10, while a
                    // payment of February 20 moves to March 1 and takes period P.
                    foreach (ReglementDepot.VM RD in Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetReglementsNonTransfererParMultiTransaction(DB.MySqlCommande, MT.IdMultiTransaction))
                    {

                        DateTime DPaiement = dtpDateFacture.Date;
                        int IdPeriode = P.IdPeriode;

                        if (RD.DatePaiement.Date > DPaiement.Date)
                        {
                            DPaiement = RD.DatePaiement;
                            Periode PP = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(DB.MySqlCommande, DPaiement);
                            IdPeriode = PP.IdPeriode;
                        }

                        RD.UpdateDate(DB.MySqlCommande, DPaiement, IdPeriode);
                    }

                    Client C = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(DB.MySqlCommande, MT.IdClient);
                    // The tracking row names companies by Nom alone and other clients by first and
                    // last name. It stores the new date as a long date string, and the subtotal
                    // and paid amounts parsed from the form's text boxes.
                    MultiTransaction.Suivi S = new MultiTransaction.Suivi(0, MT.IdMultiTransaction, MT.Reference, DateTime.Now, C.TypeDeClient == Client.TypeClient.compagnie ? C.Nom : C.Prenom + " " + C.Nom, Auth.Usager.NomUsager, ((Succursale)cmbsuccursale.SelectedItem).nom, dtpDateFacture.Date.ToLongDateString(), txtSousTotal.Text.Trim().champDecimal(), txtPaye.Text.Trim().champDecimal(), string.Empty, string.Empty, decimal.Zero, decimal.Zero, MT.ModeFacturation, MultiTransaction.Suivi.Statut.facturer, MultiTransaction.Suivi.Action.changementDateFacture);
                    S.Insert(DB.MySqlCommande);

                    DBT.Commit();

                }
                this.Cursor = Cursors.Default;

                DB.MySqlCommande.Connection.Close();

            }
        }

        /// <summary>
        /// Demotes a billed invoice back to an unbilled transaction. It refuses when there is no
        /// invoice, when the invoice is reversed, or when the ledger settings forbid it. It then
        /// requires the "RetrograderTransaction" authorization and a confirmation. After the commit
        /// the form is emptied and reloaded from the same reference.
        /// </summary>
        private void qitmRetrograder_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Pending edits are saved first, so the checks and the reload below work on what is
            // stored.
            if (!Enregistrer()) return;

            using (Connexion DB = new Connexion())
            {

                DB.MySqlCommande.Connection.Open();

                MultiTransaction MT = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(DB.MySqlCommande, Convert.ToInt32(txtReference.Text.Trim()));
                Facture F = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(DB.MySqlCommande, MT.IdMultiTransaction);

                if (F == null)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "This transaction is not billed. It cannot be downgraded.";
                    else message = "Cette transaction n'est pas facturée. Impossible de la rétrograder.";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                Parametre.Comptabilite PC = new Parametre.Comptabilite(DB.MySqlCommande);
                Client.InscriptionClient IRC = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(DB.MySqlCommande, F.IdFacture);
                Periode P = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(DB.MySqlCommande, F.Date);

                // In immediate ledger mode only a closed period of the invoice date blocks the
                // demotion. If no period exists for that date, P is null and the demotion goes on.
                if (PC.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat && P != null && P.Fermer)
                {
                    string message;
                    if (Langue.IsAnglais()) message = string.Format("This period {0} - {1} is closed. You can not demote this invoice. You must apply a credit note.", P.Debut.ToShortDateString(), P.Fin.ToShortDateString());
                    else message = string.Format("Cette période {0} - {1} est fermée. Vous ne pouvez pas rétrograder cette facture. Vous devez appliquer une note de crédit.", P.Debut.ToShortDateString(), P.Fin.ToShortDateString());
                    MessageBox.Show(message, "Attention");
                    return;
                }

                // In transferred ledger mode the blocking condition is the client inscription of
                // this invoice being marked as posted to the ledger. The state of the period is
                // not checked in this mode.
                if (PC.ImpactGL == Parametre.Comptabilite.ImpactAuGL.transfere && IRC.InscritAuGL)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "This invoice can not be demoted as it is registered in the ledger. You must apply a credit note.";
                    else message = "Cette facture ne peut pas être rétrogradée car elle est inscrite au grand livre. Vous devez appliquer une note de crédit.";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                if (F.Renverse == true)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "This invoice can not be demoted because it has been reversed.";
                    else message = "Cette facture ne peut pas être rétrogradée puisqu'elle a été renversée.";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                if (!frmAutorisation.Autoriser("RetrograderTransaction")) return;

                String msg;
                if (Langue.IsAnglais()) msg = "Would you like to demote this invoice ?";
                else msg = "Désirez-vous rétrograder cette facture ?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                this.Cursor = Cursors.AppStarting;

                using (MySqlTransaction DBT = DB.MySqlCommande.Connection.BeginTransaction())
                {

                    DB.MySqlCommande.Transaction = DBT;

                    // Retrograder does the demotion on the command bound to DBT, so it commits
                    // together with the tracking row.
                    Retrograder(DB.MySqlCommande, F);

                    Client C = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(DB.MySqlCommande, MT.IdClient);
                    MultiTransaction.Suivi S = new MultiTransaction.Suivi(0, MT.IdMultiTransaction, MT.Reference, DateTime.Now, C.TypeDeClient == Client.TypeClient.compagnie ? C.Nom : C.Prenom + " " + C.Nom, Auth.Usager.NomUsager, ((Succursale)cmbsuccursale.SelectedItem).nom, string.Empty, txtSousTotal.Text.Trim().champDecimal(), txtPaye.Text.Trim().champDecimal(), string.Empty, string.Empty, decimal.Zero, decimal.Zero, MT.ModeFacturation, MultiTransaction.Suivi.Statut.facturer, MultiTransaction.Suivi.Action.retrograder);
                    S.Insert(DB.MySqlCommande);

                    DBT.Commit();

                }

                this.Cursor = Cursors.Default;

                // isModified is cleared before the screen is emptied. Setting Modified and calling
                // the validating handler directly then reloads the transaction, now unbilled, from
                // its reference.
                isModified = false;
                ViderEcran();
                txtReference.Text = MT.Reference.ToString();
                txtReference.Modified = true;
                txtReference_Validating(null, null);

                DB.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the multi-transaction, whether it is a draft or billed. A billed invoice is
        /// blocked if it was transferred to the ledger, was reversed, or has any payment. Unlike
        /// demotion, no authorization is asked. A billed invoice is demoted first and the
        /// transaction is deleted after it, in the same database transaction.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!Enregistrer()) return;

            using (Connexion DB = new Connexion())
            {

                DB.MySqlCommande.Connection.Open();

                MultiTransaction MT = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(DB.MySqlCommande, Convert.ToInt32(txtReference.Text.Trim()));
                Facture F = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(DB.MySqlCommande, MT.IdMultiTransaction);

                // This uses a ledger-transfer lookup by invoice id, not the ImpactGL setting and
                // inscription flag used by the demotion.
                if (F != null && Singleton.GetInstance.GetDatabase2.GetFacturation.EstTransfereAuGLParFacture(DB.MySqlCommande, F.IdFacture))
                {
                    string message;
                    if (Langue.IsAnglais()) message = "This invoice can not be deleted as it is registered in the ledger. You must apply a credit note.";
                    else message = "Cette facture ne peut pas être supprimée car elle est inscrite au grand livre. Vous devez appliquer une note de crédit.";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                if (F != null && F.Renverse == true)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "This invoice can not be deleted because it has been reversed.";
                    else message = "Cette facture ne peut pas être supprimée puisqu'elle a été renversée.";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                if (F != null)
                {
                    List<Paiement> LP = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstPaiementsPourAffichageParFacture(DB.MySqlCommande, F.IdFacture);

                    // A single payment of any amount is enough to block the deletion.
                    if (LP.Count > 0)
                    {
                        string message;
                        if (Langue.IsAnglais()) message = "This invoice cannot be deleted because it has been paid in full or in part";
                        else message = "Cette facture ne peut pas être supprimée car elle a été payée en entier ou en partie";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                }

                String msg;
                if (Langue.IsAnglais()) msg = "Would you like to delete this invoice ?";
                else msg = "Désirez-vous supprimer cette facture ?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                this.Cursor = Cursors.AppStarting;

                using (MySqlTransaction DBT = DB.MySqlCommande.Connection.BeginTransaction())
                {

                    DB.MySqlCommande.Transaction = DBT;

                    // The demotion comes before the delete so that both run in one commit.
                    if (F != null) Retrograder(DB.MySqlCommande, F);

                    MT.Delete(DB.MySqlCommande);

                    Client C = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(DB.MySqlCommande, MT.IdClient);
                    // The tracking row is built from the MT already in memory, after MT.Delete has
                    // run. Its status is brouillon when there was no invoice and facturer
                    // otherwise.
                    MultiTransaction.Suivi S = new MultiTransaction.Suivi(0, MT.IdMultiTransaction, MT.Reference, DateTime.Now, C.TypeDeClient == Client.TypeClient.compagnie ? C.Nom : C.Prenom + " " + C.Nom, Auth.Usager.NomUsager, ((Succursale)cmbsuccursale.SelectedItem).nom, string.Empty, txtSousTotal.Text.Trim().champDecimal(), txtPaye.Text.Trim().champDecimal(), string.Empty, string.Empty, decimal.Zero, decimal.Zero, MT.ModeFacturation, F == null ? MultiTransaction.Suivi.Statut.brouillon : MultiTransaction.Suivi.Statut.facturer, MultiTransaction.Suivi.Action.supprimer);
                    S.Insert(DB.MySqlCommande);

                    DBT.Commit();

                }

                DB.MySqlCommande.Connection.Close();

            }

            // The screen is cleared after the connection closes. This is skipped when one of the
            // early returns fires.
            isModified = false;
            ViderEcran();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reverses a billed invoice. It marks the original as reversed and builds a new
        /// direct-invoice transaction for the same client and receivable account. This new
        /// transaction gets its own invoice number, tracking header, lines copied from the
        /// original, a customer entry and a daily journal (DuJour) row. Everything is committed at
        /// once, and the new transaction is then opened in frmTransaction2.
        /// </summary>
        private void qitmRenverser_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!Enregistrer()) return;

            // This is assigned only on the path that reaches Commit. Every early return leaves the
            // method before the value is read.
            int idTransaction;

            using (Connexion DB = new Connexion())
            {

                DB.MySqlCommande.Connection.Open();

                MultiTransaction MT = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(DB.MySqlCommande, Convert.ToInt32(txtReference.Text.Trim()));
                Facture F = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(DB.MySqlCommande, MT.IdMultiTransaction);

                if (F == null)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "This transaction is not billed";
                    else message = "Cette transaction n'est pas facturée";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                if (F.Renverse == true)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "This invoice is already reversed";
                    else message = "Cette facture est déjà renversée";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                // ici, on cherche la période actuelle, c'est pour cela que l'on prend la date du jour et rien d'autre!
                Periode PEncours = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);

                if (PEncours == null)
                {
                    string message;
                    if (Langue.IsAnglais()) message = "Unfortunately the reversal cannot be made because the current accounting period does not exist. You need to create a new fiscal year. To generate a new fiscal year, go to the “Accounting” tab, “Fiscal Year & Period” button.";
                    else message = "Malheureusement le renversement ne peut pas être effectué car la période comptable en cours n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité », bouton « Exercice financier & Période » .";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                // The reversal is gated by the "authoriser_margecredit" authorization key.
                if (!frmAutorisation.Autoriser("authoriser_margecredit")) return;

                String msg;
                if (Langue.IsAnglais()) msg = "Would you like to reverse this invoice?";
                else msg = "Désirez-vous renverser cette facture?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                this.Cursor = Cursors.AppStarting;

                using (MySqlTransaction DBT = DB.MySqlCommande.Connection.BeginTransaction())
                {

                    DB.MySqlCommande.Transaction = DBT;

                    F.UpdateRenverser(DB.MySqlCommande);

                    Client C = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(DB.MySqlCommande, MT.IdClient);
                    MultiTransaction.Suivi S = new MultiTransaction.Suivi(0, MT.IdMultiTransaction, MT.Reference, DateTime.Now, C.TypeDeClient == Client.TypeClient.compagnie ? C.Nom : C.Prenom + " " + C.Nom, Auth.Usager.NomUsager, ((Succursale)cmbsuccursale.SelectedItem).nom, string.Empty, txtSousTotal.Text.Trim().champDecimal(), txtPaye.Text.Trim().champDecimal(), string.Empty, string.Empty, decimal.Zero, decimal.Zero, MT.ModeFacturation, MultiTransaction.Suivi.Statut.facturer, MultiTransaction.Suivi.Action.renverser);
                    S.Insert(DB.MySqlCommande);

                    Client.InscriptionClient IRC = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(DB.MySqlCommande, F.IdFacture);

                    // The new transaction uses the receivable account of the original invoice's
                    // client inscription.
                    Transaction T = Methodes.CreateNewTransaction(DB.MySqlCommande, MT.IdClient, IRC.IdRecevable, MT, Transaction.TypeDeTransaction.factureDirecte);

                    // The next invoice number is read and incremented through the command bound to
                    // DBT. The new invoice is dated now, created with zero amounts, and is of type
                    // globale.
                    Facture FF = new Facture(0, T.IdTransaction, Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(DB.MySqlCommande).ToString(), null, DateTime.Now, decimal.Zero, decimal.Zero, decimal.Zero, string.Empty, string.Empty, null, Facture.TypeDeFacture.globale, null, null, 0);
                    FF.Insert2(DB.MySqlCommande);

                    // The header carries the new invoice number both through its constructor and
                    // through the Facture property before it is inserted.
                    RENSATIX.Entites.SuiviTransaction.Entete T2 = new RENSATIX.Entites.SuiviTransaction.Entete(DB.MySqlCommande, DateTime.Now, T.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleTransaction, T.IdSuccursale, FF.Numero);
                    T2.Facture = FF.Numero;
                    T2.Insert2(DB.MySqlCommande);

                    // Copies the original invoice's lines onto the new transaction with the
                    // renverser action. The true flag and the user's branch are passed to Methodes
                    // unchanged.
                    Methodes.CreateNewTransactionLine(DB.MySqlCommande, MT.Reference, T, F, FF, frmMsgRenverserFacture.Action.renverser, true, Auth.IdSuccursale);

                    // Books the customer entry for the new invoice against the original. The
                    // returned receivable amount feeds the DuJour row below.
                    decimal recevable = Methodes.CreateNewCustomerEntry(DB.MySqlCommande, T, FF, F);

                    // The cost total is read back from the lines just inserted in this same
                    // transaction.
                    decimal coutTotal = Singleton.GetInstance.GetDatabase2.GetFacturation.GetCoutTotalParTransaction(DB.MySqlCommande, T.IdTransaction);

                    DuJour DJ = new DuJour(0, T.IdTransaction, DateTime.Now, coutTotal, recevable, T.TypeTransaction, DuJour.ActionPosee.factureRenverser, T.IdSuccursale);
                    DJ.Insert2(DB.MySqlCommande);

                    DBT.Commit();

                    idTransaction = T.IdTransaction;

                }

                DB.MySqlCommande.Connection.Close();

            }

            // The reversing transaction opens as a child of this form's MDI parent. The cursor is
            // reset only after that.
            frmTransaction2 frm = new frmTransaction2(idTransaction);
            frm.MdiParent = MdiParent;
            frm.Show();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Printing, emailing and preview all go through Imprimer; its arguments choose the mode
        /// (true alone for email, false then true for preview).
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e) { Imprimer(); }

        /// <summary>
        /// Tied to the Activating event, unlike its neighbours, which use Activated.
        /// </summary>
        private void qitmCourriel_MenuItemActivating(object sender, QMenuCancelEventArgs e) { Imprimer(true); }

        private void qitmApercu_MenuItemActivated(object sender, QMenuEventArgs e) { Imprimer(false, true); }

        #endregion

        /// <summary>
        /// Supplies the payments grid in virtual mode: each cell is read from paiements by row
        /// index and column name. Rows outside the list, such as the header row (-1) or an extra
        /// row past the end, are left empty.
        /// </summary>
        private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < paiements.Count)
            {
                Paiement P = paiements[e.RowIndex];
                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColDatePaiement":
                        e.Value = P.Date.ToShortDateString();
                        break;
                    case "ColMontant":
                        // "C" formats with the current culture's currency settings.
                        e.Value = P.Montant.ToString("C");
                        break;
                    case "ColEscomptePaiement":
                        // A discount that is missing or zero leaves the cell blank instead of
                        // showing a zero amount.
                        if (P.Escompte.HasValue && P.Escompte.Value != 0) e.Value = P.Escompte.Value.ToString("C");
                        break;
                    case "ColModePaiement":
                        // The payment mode label follows the interface language, with French as
                        // the fallback.
                        if (Langue.IsAnglais()) 
                        { 
                            e.Value = P.ModePaiementAn;
                            break;
                        }
                        
                        e.Value = P.ModePaiementFr;
                        break;
                }
            }
        }

        /// <summary>
        /// TermePaiementIndexChanged needs a command whose connection is open, so a short-lived
        /// connection is opened just for this call.
        /// </summary>
        private void lblModalitePaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (Connexion DB = new Connexion())
            {
                DB.MySqlCommande.Connection.Open();
                TermePaiementIndexChanged(DB.MySqlCommande);
                DB.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Opens the history of the current multi-transaction. With an empty or unknown reference,
        /// both ids stay 0 and the history form still opens.
        /// </summary>
        private void qitmHistorique_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            int idMultiTransaction = 0;
            int reference = 0;

            if (!string.IsNullOrWhiteSpace(txtReference.Text))
            {
                using (Connexion DB = new Connexion())
                {
                    DB.MySqlCommande.Connection.Open();
                    MultiTransaction MT = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransactionParReference(DB.MySqlCommande, Convert.ToInt32(txtReference.Text.Trim()));
                    if (MT != null)
                    {
                        idMultiTransaction = MT.IdMultiTransaction;
                        // The reference is kept only when a transaction was found for it, so a
                        // reference with no match is passed on as 0.
                        reference = Convert.ToInt32(txtReference.Text.Trim());
                    }
                    DB.MySqlCommande.Connection.Close();
                }
            }

            frmMultiTransactionHistorique frm = new frmMultiTransactionHistorique(idMultiTransaction, reference);
            frm.ShowDialog();
        }

        /// <summary>
        /// Disposes the designer components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
