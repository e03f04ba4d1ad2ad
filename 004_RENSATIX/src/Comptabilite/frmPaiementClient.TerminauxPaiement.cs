/*
 * Lets staff delete, reverse and re-file customer payments, and handles the form's currency,
 * receivable, payment-mode and branch selectors. Deleting a payment first checks the ledger and
 * period rules. If the payment came from a payment terminal, it is voided there before the
 * database rows go, and all deletion writes share one MySQL transaction. Reversing inserts a
 * negated copy of the payment and its details in the current period, then flags the original. The
 * handlers share the loaded payment `paiementEnCours`, the grid's backing list
 * `lstInscriptionsClient` and the `isModify` flag that drives the save menu item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Ionic.Zip;
using RENSATIX.Entites;
using MultiTransaction = RENSATIX.Entites.Transaction.MultiTransaction;




namespace RENSATIX.Comptabilite
{
    public partial class frmPaiementClient : QRibbonForm
    {
        #region DataGridView

        /// <summary>
        /// Deletes the loaded payment after a chain of guards (closed period, posted to the ledger,
        /// user confirmation, terminal void). It writes reversal tracking rows for each payment
        /// detail, then deletes the payment and commits, all on one connection and transaction.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Nothing to delete until a payment has been loaded into the form.
            if (paiementEnCours == null) return;

            string MessageaAFficher;

            
            using Connexion conn = new Connexion(true);
            {
                // The connection is opened by hand so the transaction can be started on it; every
                // later read and write passes `conn.MySqlCommande` so it runs inside that
                // transaction.
                conn.MySqlCommande.Connection.Open();
                using MySqlConnector.MySqlTransaction myTrans = conn.MySqlCommande.Connection.BeginTransaction();
                {
                    // Attaching the transaction to the shared command keeps the tracking inserts
                    // and the final delete together: an early return disposes the transaction
                    // without a commit, so nothing is kept.
                    conn.MySqlCommande.Transaction = myTrans;

                    // Built from the open command, so the accounting settings are read through the
                    // same connection.
                    Entites.Parametre.Comptabilite methodeComptabilite = new Entites.Parametre.Comptabilite(conn.MySqlCommande);

                    // The period is found from the payment's own date, not today's, because
                    // deletion affects the period the payment was booked in.
                    Exercice.Periode periodeParDate = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(conn.MySqlCommande, paiementEnCours.Date);
                    // Only the immediate ledger-impact mode blocks deletion in a closed period;
                    // with another mode, or when no period covers the date, the check is skipped.
                    if (methodeComptabilite.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat && periodeParDate != null && periodeParDate.Fermer)
                    {
                        if (Langue.IsAnglais())
                        {
                            MessageaAFficher = string.Format("This period {0} - {1} is closed. You can not delete this payment.", periodeParDate.Debut.ToShortDateString(), periodeParDate.Fin.ToShortDateString());
                        }
                        else
                        {
                            MessageaAFficher = string.Format("Cette période {0} - {1} est fermé. Vous ne pouvez pas supprimer ce paiement.", periodeParDate.Debut.ToShortDateString(), periodeParDate.Fin.ToShortDateString());
                        }

                        MessageBox.Show(MessageaAFficher, "Attention");
                        return;
                    }

                    // In immediate mode a payment already flagged as posted to the general ledger
                    // cannot be deleted, even if its period is still open.
                    if (methodeComptabilite.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat && paiementEnCours.InscritAuGL)
                    {
                        if (Langue.IsAnglais())
                        {
                            MessageaAFficher = "This payment can not be deleted as it is registered in the ledger";
                        }
                        else
                        {
                            MessageaAFficher = "Ce paiement ne peut pas être supprimé car il est inscrit au grand livre";
                        }

                        MessageBox.Show(MessageaAFficher, "Attention");
                        return;
                    }

                    if (Langue.IsAnglais())
                    {
                        MessageaAFficher = "Do you want to delete this payment?";
                    }
                    else
                    {
                        MessageaAFficher = "Désirez-vous supprimer ce paiement?";
                    }


                    // A null or zero terminal id means the payment was not taken on a terminal, so
                    // the warning line is added only for ids above zero.
                    if (paiementEnCours.IdTerminalPaiement.GetValueOrDefault() > 0)
                    {
                        if (Langue.IsAnglais())
                        {
                            MessageaAFficher += Environment.NewLine + Environment.NewLine + "*** This payment will also be cancelled from the payment terminal ***";
                        }
                        else
                        {
                            MessageaAFficher += Environment.NewLine + Environment.NewLine + "*** Ce paiement sera également annulé du terminal de paiement ***";
                        }
                    }


                    // Answering No leaves before any write, so the transaction is dropped unused.
                    if (MessageBox.Show(MessageaAFficher, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                    Cursor = Cursors.AppStarting;



                    #region POS
                    // Terminal payments must be voided on the device first; if that is not
                    // possible, the database deletion is refused.
                    if (paiementEnCours.IdTerminalPaiement.GetValueOrDefault() > 0)
                    {
                        // Set only after the device confirms the void; it stays false when the
                        // payment mode is not card-like or the terminal record is missing.
                        bool supprimePaiementSurPosManuel = false;

                        // The payment is re-read inside the transaction so the amount checked
                        // below is the full stored amount, not the amount shown on screen.
                        var entCredit = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetPaiementParId(conn.MySqlCommande, paiementEnCours.IdPaiement);
                        ModePaiement MP = Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(conn.MySqlCommande, entCredit.IdModePaiement);

                        // Only credit card, pre-authorised debit and direct payment modes can be
                        // voided on a terminal; any other mode falls through to the refusal below.
                        if (MP.TypeDePaiement == ModePaiement.Type.carteCredit || MP.TypeDePaiement == ModePaiement.Type.debitPreAutorise || MP.TypeDePaiement == ModePaiement.Type.paiementDirect)
                        {
                            var terminal = Singleton.GetInstance.GetDatabase2.GetPOS.GetTerminalParIdTerminal(conn.MySqlCommande, paiementEnCours.IdTerminalPaiement.Value);

                            if (terminal != null)
                            {
                                // A stored amount larger than the displayed one means the terminal
                                // charge was split across several invoices; voiding it cancels the
                                // whole charge, so the user must confirm again. For example, a
                                // 150.00 terminal charge shown here as 50.00 triggers this prompt
                                // for 150.00.
                                if (entCredit != null && entCredit.Montant > paiementEnCours.Montant)
                                {
                                    string strMessageDiviseTransaction = string.Format("Cette opération supprimera la totalité du paiement ({0}) encaissé sur le terminal qui peut être réparti sur d'autres transactions/factures. Désirez-vous continuez?", entCredit.Montant.ToString("C2"));
                                    if (Langue.IsAnglais())
                                    {
                                        strMessageDiviseTransaction = string.Format("This operation will remove the entire payment ({0}) taken on the terminal, which may be spread across other transactions/invoices. Do you want to continue?", entCredit.Montant.ToString("C2"));
                                    }

                                    if (MessageBox.Show(strMessageDiviseTransaction, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                                }

                                this.Cursor = Cursors.AppStarting;

                                // Each terminal helper returns an empty string on success and an
                                // error text on failure. A terminal type matched by none of the
                                // branches leaves this empty and is handled like a success.
                                string strResult = string.Empty;
                                #region PandaPay
                                if (terminal.TypeTerminal == TerminalPaiement.Type.pandapay)
                                {
                                    string idPaiement = paiementEnCours.IdPaiement.ToString();
                                    // The processor's transaction id is preferred when it is
                                    // present; otherwise the local payment id is sent as the
                                    // reference.
                                    if (!string.IsNullOrEmpty(paiementEnCours.TRN_ID_GlobalPayment)) idPaiement = paiementEnCours.TRN_ID_GlobalPayment;
                                    // The full stored amount is passed, matching the whole-charge
                                    // warning above.
                                    strResult = TerminalPandaPay.AnnulerPaiement(terminal.TerminalID, terminal.AuthKey, entCredit.Montant, idPaiement);
                                }
                                #endregion
                                #region Verifone Global
                                else if (terminal.TypeTerminal == TerminalPaiement.Type.verifoneglobalpayment)
                                {
                                    strResult = TerminalVerifoneGlobal.GetResponseAnnulationPaiement(terminal.TerminalID, paiementEnCours.TRN_ID_GlobalPayment, TerminalVerifoneGlobal.TransactionType.Void, false);
                                }
                                #endregion
                                #region Verifone Monark
                                else if (terminal.TypeTerminal == TerminalPaiement.Type.verifonemonarksolution)
                                {
                                    strResult = TerminalVerifoneMonark.GetResponseAnnulationPaiement(terminal, paiementEnCours.TRN_ID_GlobalPayment, TerminalVerifoneMonark.TransactionType.Void, entCredit.Montant, false);
                                }
                                #endregion

                                Cursor = Cursors.Default;

                                // Any non-blank result is the device's error text; it is shown and
                                // the method returns before any database change.
                                if (!string.IsNullOrWhiteSpace(strResult))
                                {
                                    string messageDelete = "Le paiement ne peut pas être annulé sur le terminal de paiement." + Environment.NewLine + strResult;
                                    if (Langue.IsAnglais())
                                    {
                                        messageDelete = "The payment cannot be cancelled on the payment terminal." + Environment.NewLine + strResult;
                                    }

                                    MessageBox.Show(messageDelete, "Attention");
                                    return;
                                }


                                supprimePaiementSurPosManuel = true;
                            }
                        }


                        // Reached when the mode is not card-like or the terminal record could not
                        // be found.
                        if (!supprimePaiementSurPosManuel)
                        {
                            string messageNonManuelPos = "Ce paiement a été enregistré à partir d'un terminal de paiement et ne peut donc plus être annulé.";
                            if (Langue.IsAnglais())
                            {
                                messageNonManuelPos = "This payment was entered from a payment terminal and can therefore no longer be canceled.";
                            }
                            MessageBox.Show(messageNonManuelPos, "Attention");
                            // The cursor is reset here because this path returns after the cursor
                            // was set to busy.
                            Cursor = Cursors.Default;
                            return;
                        }
                    }
                    #endregion


                    // Details link the payment to invoices or transactions; each gets a tracking
                    // entry that records the cancelled amount as a negative.
                    List<Entites.Transaction.Paiement.Detail> lst = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstDetailPaiement(conn.MySqlCommande, paiementEnCours.IdPaiement);

                    foreach (RENSATIX.Entites.Transaction.Paiement.Detail detail in lst)
                    {
                        RENSATIX.Entites.Transaction.Facture fac = null;
                        // An invoice is loaded only for a positive invoice id; otherwise `fac`
                        // stays null and the detail is routed by its transaction id.
                        if (detail.IdFacture.HasValue && detail.IdFacture.Value > 0)
                            fac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(conn.MySqlCommande, detail.IdFacture.Value);

                        // Invoices that belong to a multi-transaction are tracked in that
                        // multi-transaction's history instead of the per-transaction tracking
                        // table.
                        if (fac != null && fac.IdMultiTransaction > 0)
                        {
                            RENSATIX.Entites.Transaction.MultiTransaction multiTransaction = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransaction(conn.MySqlCommande, fac.IdMultiTransaction);

                            Client leClient = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(conn.MySqlCommande, multiTransaction.IdClient);

                            // The new balance is the invoice's total paid minus this detail. For
                            // example, 300.00 paid with this detail at 100.00 records 200.00.
                            decimal solde = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParFacture(conn.MySqlCommande, fac.IdFacture);
                            solde -= detail.Montant;

                            // The client name is the company name for companies and "first last"
                            // otherwise. The amount is stored as negative currency text, and the
                            // branch comes from the form's branch combo.
                            RENSATIX.Entites.Transaction.MultiTransaction.Suivi suivi = new MultiTransaction.Suivi(0, fac.IdMultiTransaction, multiTransaction.Reference, DateTime.Now,  
                                leClient.TypeDeClient == Client.TypeClient.compagnie ? leClient.Nom : leClient.Prenom + " " + leClient.Nom, Auth.Usager.NomUsager, ((RENSATIX.Entites.Succursale)cmbSuccursale.SelectedItem).nom, (detail.Montant * -1).ToString("C"), 
                                fac.SousTotal, solde, string.Empty, string.Empty, 0, 0, multiTransaction.ModeFacturation, MultiTransaction.Suivi.Statut.facturer, MultiTransaction.Suivi.Action.paiementSupprimer);
                            suivi.Insert(conn.MySqlCommande);
                        }
                        else if (detail.IdTransaction.HasValue)
                        {
                            RENSATIX.Entites.SuiviTransaction.Entete newSuivi = new RENSATIX.Entites.SuiviTransaction.Entete(conn.MySqlCommande, DateTime.Now, detail.IdTransaction.Value, Auth.Usager.Id,
                                RENSATIX.Entites.SuiviTransaction.ActionPosee.paiementAnnule, paiementEnCours.IdSuccursale);
                            if (fac != null)
                                newSuivi.Facture = fac.Numero;
                            newSuivi.Paiement = detail.Montant * -1;
                            newSuivi.Insert2(conn.MySqlCommande);

                            // A transaction tied to an online order needs extra handling for the
                            // removed payment, done on the same command and transaction.
                            RENSATIX.Entites.Transaction tr = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(conn.MySqlCommande, detail.IdTransaction.Value);
                            if (tr.IdCommandeEnLigne != null && tr.IdCommandeEnLigne.Value > 0)
                            {
                                Methodes.TraiterSuppressionPaiementEnLigne(conn.MySqlCommande, paiementEnCours, tr, Singleton.GetInstance.GetSiegeSolvariaActif, Util.IdClientRensatix);
                            }
                        }
                    }                    
                    // The payment is deleted only after all tracking rows are written, and the
                    // commit makes the deletes and inserts permanent together.
                    paiementEnCours.Delete(conn.MySqlCommande);
                    myTrans.Commit();
                }

                // The screen is cleared only on the successful path; every earlier return leaves
                // the payment displayed.
                ViderEcran(string.Empty);
                conn.MySqlCommande.Connection.Close();
            }
            Cursor = Cursors.Default;
        }


        #endregion



        #region Validating
        /// <summary>
        /// Normalises the typed exchange rate and refreshes the explanation label. It also runs
        /// when called directly by `btnTauxActuel_Click` with null arguments, which are never read.
        /// </summary>
        private void txtTauxChange_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs only after a real edit, so leaving the field unchanged does not reformat it or
            // query the currencies.
            if (!txtTauxChange.Modified) return;
            decimal valeur = Methodes.champDecimal(txtTauxChange.Text.Trim());
            // Negative rates are clamped to zero; the value is then written back with ten
            // decimals, e.g. "1.35" becomes "1.3500000000".
            if (valeur < 0) valeur = 0;
            txtTauxChange.Text = valeur.ToString("N10");
            // Resetting `Modified` stops the next validation from reprocessing the value unless it
            // is edited again.
            txtTauxChange.Modified = false;


            Devise deviseOrigine = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevise.SelectedValue));
            Entites.Parametre.Comptabilite methodeComptabilite = new Entites.Parametre.Comptabilite();
            // The destination is the default currency from the accounting settings, so the rate
            // reads as how much of the chosen currency equals one default unit.
            Devise deviseDestination = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(methodeComptabilite.IdDeviseDefaut);

            lblExplicatifTauxChange.Text = string.Format("1 {0} = {1} {2}", deviseDestination.IsoCode, valeur.ToString("N10"), deviseOrigine.IsoCode);
        }
        #endregion



        #region Click

        /// <summary>
        /// Looks up the current rate from the default currency to the currency chosen in
        /// `cmbDevise` and offers to copy it into the rate field.
        /// </summary>
        private void btnTauxActuel_Click(object sender, EventArgs e)
        {
            Devise deviseOrigine = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevise.SelectedValue));
            Entites.Parametre.Comptabilite methodeComptabilite = new Entites.Parametre.Comptabilite();
            Devise deviseDestination = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(methodeComptabilite.IdDeviseDefaut);

            // A null result means no rate was found; then nothing is shown and the field is left
            // unchanged.
            MethodesComptabilite.stExchangeRate? exchangeRateToday = MethodesComptabilite.GetExchangeRate(methodeComptabilite.IdDeviseDefaut, deviseOrigine.IdDevise);
            if (exchangeRateToday != null)
            {
                string messageAAfficher;
                if(Langue.IsAnglais())
                {
                    messageAAfficher = string.Format("Here is the current exchange rate : 1 {0} = {1} {2}", deviseDestination.IsoCode, exchangeRateToday.Value.Rate.ToString("N10"), deviseOrigine.IsoCode);
                }
                else
                {
                    messageAAfficher = string.Format("Voici le taux de change actuel : 1 {0} = {1} {2}", deviseDestination.IsoCode, exchangeRateToday.Value.Rate.ToString("N10"), deviseOrigine.IsoCode);
                }

                // The title shows the rate's last refresh time rounded down to the hour.
                string titre = string.Format("{0} - {1}", Langue.IsAnglais() ? "Exchange rate" : "Taux de change", exchangeRateToday.Value.LastRefreshed.ToString("yyyy-MM-dd HH:00"));
                if (MessageBox.Show(messageAAfficher, titre, MessageBoxButtons.OKCancel).Equals(DialogResult.OK))
                {
                    txtTauxChange.Text = exchangeRateToday.Value.Rate.ToString("N10");
                    // `Modified` is set by hand because a programmatic text change is not treated
                    // as a user edit; without it the validation call below would return at once.
                    txtTauxChange.Modified = true;
                    txtTauxChange_Validating(null, null);
                }
            }
        }

        #endregion


        /// <summary>
        /// Opens the record behind the clicked invoice number. The row index is used directly in
        /// `lstInscriptionsClient`, so the grid rows must stay in the same order as that list.
        /// </summary>
        private void dgvFacture_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row.
            if (e.RowIndex > -1)
            {
                if (dgvFacture.Columns[e.ColumnIndex].Name == "ColNumero")
                {
                    #region Inscription client
                    Client.InscriptionClient ins = lstInscriptionsClient[e.RowIndex];
                    // Adjustments open as non-modal children of the same MDI parent.
                    if (ins.TypeInscription == Client.InscriptionClient.Type.ajustement)
                    {
                        frmInscriptionClient frm = new frmInscriptionClient(ins.IdInscriptionClient);
                        frm.MdiParent = this.MdiParent;
                        frm.Show();
                    }
                    #endregion


                    #region Factures
                    else if ((ins.TypeInscription == Client.InscriptionClient.Type.depot || ins.TypeInscription == Client.InscriptionClient.Type.credit || ins.TypeInscription == Client.InscriptionClient.Type.facture) && ins.IdTransaction != null)
                    {
                        // A positive transaction id opens that single transaction modally; a zero
                        // id falls to the multi-transaction branch below.
                        if (ins.IdTransaction > 0)//transaction simple
                        {
                            frmTransaction2 frm = new frmTransaction2(ins.IdTransaction.Value);
                            frm.ShowDialog();


                            #region Facture avec boguerie
                            // After the dialog closes, an entry with no invoice and no entry id
                            // may have been invoiced in the dialog; if the transaction is now an
                            // invoice, its last invoice is copied into the in-memory entry so the
                            // grid row points at it.
                            if ((ins.IdFacture == null || ins.IdFacture.Value == 0) && ins.IdInscriptionClient == 0)
                            {
                                Entites.Transaction trs = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(ins.IdTransaction.Value, null, null, true);//transaction en cours
                                if (trs != null && trs.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture)
                                {
                                    List<Entites.Transaction.Facture> lstFacture = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(ins.IdTransaction.Value);
                                    if (lstFacture.Count > 0)
                                    {
                                        // When several invoices exist, the last one in the
                                        // returned list is taken.
                                        Entites.Transaction.Facture fac = lstFacture.Last<Entites.Transaction.Facture>();
                                        Client.InscriptionClient insTemp = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParIdFacture(fac.IdFacture);

                                        ins.IdFacture = fac.IdFacture;
                                        ins.IdInscriptionClient = insTemp.IdInscriptionClient;
                                        ins.TypeInscription = Client.InscriptionClient.Type.facture;
                                        ins.StrNumero = fac.Numero;
                                    }
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            if (ins.IdMultiTransaction > 0)
                            {
                                // Opening a multi-transaction needs the
                                // `facturation_multitransaction` accounting permission; if it is
                                // refused, nothing opens.
                                if (!frmAutorisation.AutoriserPermissionComptabilite("facturation_multitransaction")) return;

                                //multitransaction
                                frmMultiTransaction frm = new frmMultiTransaction(ins.IdMultiTransaction);
                                frm.ShowDialog();
                            }
                        }
                    }
                    #endregion

                    else if (ins.IdInscriptionClient > 0)
                    {
                        frmInscriptionClient frm = new frmInscriptionClient(ins.IdInscriptionClient);
                        frm.MdiParent = this.MdiParent;
                        frm.Show();
                    }
                }
            }
        }



        /// <summary>
        /// Rebuilds the receivable list whenever the currency changes, which in turn rebuilds the
        /// payment modes through `cmbRecevable_SelectedIndexChanged`.
        /// </summary>
        private void cmbDevise_SelectedIndexChanged(object sender, EventArgs e)
        {
            //remplir le cmbRecevable
            cmbRecevable.DataSource = null;
            // The first line clears the receivables, and a cleared or unbound currency combo stops
            // here with the receivable list left empty.
            if (cmbDevise.SelectedIndex > -1 && cmbDevise.SelectedValue != null)
            {
                List<Recevable> lstRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevablesParDevise(Convert.ToInt32(cmbDevise.SelectedValue));//Un recevable = une devise
                cmbRecevable.DisplayMember = "ComboBoxDisplayMember";
                cmbRecevable.ValueMember = "IdRecevable";
                cmbRecevable.DataSource = lstRecevable;

                // The receivable selector and its label appear only when there is a real choice,
                // i.e. more than one receivable for the currency.
                if (lstRecevable.Count > 1)
                {
                    cmbRecevable.Visible = true;
                    label11.Visible = true;
                }
                else
                {
                    cmbRecevable.Visible = false;
                    label11.Visible = false;
                }
            }
        }

        /// <summary>
        /// Fills the payment modes for the chosen receivable and adapts them to the selected
        /// payment terminal.
        /// </summary>
        private void cmbRecevable_SelectedIndexChanged(object sender, EventArgs e)
        {
            //remplir le cmbModePaiement
            cmbModePaiement.DataSource = null;
            // Clearing the data source above can raise this event again, which this guard stops
            // when nothing is selected.
            if (cmbRecevable.SelectedIndex > -1 && cmbRecevable.SelectedValue != null)
            {
                var lstModePaiement = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstModePaiementParIdRec(Convert.ToInt32(cmbRecevable.SelectedValue), true);

                bool carteCreditEnEnPaiementDirect = false;
                chkPaiementMoto.Visible = false;
                // Converting a null selection gives 0, which is treated as no terminal.
                var idTerminal = Convert.ToInt32(cmbTerminalPaiement.SelectedValue);
                if (idTerminal > 0)
                {
                    var leTerminal = Singleton.GetInstance.GetDatabase.GetPOS.GetTerminalParIdTerminal(idTerminal);
                    // For a PandaPay terminal with no card-like mode whose card type is "na",
                    // every card-like mode is removed and a single "CREDIT / DEBIT" entry with id
                    // 0 is added, typed as credit card / visa.
                    if (lstModePaiement.Count(p => (p.TypeModePaiement == ModePaiement.Type.carteCredit || p.TypeModePaiement == ModePaiement.Type.debitPreAutorise || p.TypeModePaiement == ModePaiement.Type.paiementDirect) && p.TypeDeCarte == ModePaiement.TypeDeCarte.na) == 0
                            && leTerminal != null && leTerminal.TypeTerminal == TerminalPaiement.Type.pandapay)
                    {
                        lstModePaiement.RemoveAll(p => p.TypeModePaiement == ModePaiement.Type.carteCredit || p.TypeModePaiement == ModePaiement.Type.debitPreAutorise || p.TypeModePaiement == ModePaiement.Type.paiementDirect);
                        Recevable.ModePaiement credit = new Recevable.ModePaiement(0, Convert.ToInt32(cmbRecevable.SelectedValue), 0, Langue.IsAnglais() ? "CREDIT / DEBIT" : "CRÉDIT / DÉBIT", string.Empty, string.Empty, true, ModePaiement.Type.carteCredit, ModePaiement.TypeDeCarte.visa);
                        lstModePaiement.Insert(0, credit);
                        // The list is sorted by name after the insert, so the synthetic entry ends
                        // up in alphabetical place rather than first.
                        lstModePaiement = lstModePaiement.OrderBy(m => m.NomModePaiement).ToList();

                        carteCreditEnEnPaiementDirect = true;
                    }


                    // The MOTO option is offered whenever a terminal is selected, whether or not
                    // the mode list was replaced.
                    chkPaiementMoto.Visible = true;
                }

                cmbModePaiement.DisplayMember = "ComboBoxDisplayMember";
                cmbModePaiement.ValueMember = "IdModePaiement";
                cmbModePaiement.DataSource = lstModePaiement;

                // Preselects the synthetic entry by its id of 0 when it was added.
                if (carteCreditEnEnPaiementDirect) cmbModePaiement.SelectedValue = 0;
            }
        }






        private void frmPaiementClient_Shown(object sender, EventArgs e)
        {
            txtClient.Focus();
        }

        /// <summary>
        /// Reloads the grid's entries for the chosen branch, then marks the form as changed and
        /// enables saving, including when neither branch below runs.
        /// </summary>
        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            if (paiementEnCours != null && chkFiltrerParSuccursale.Checked)
            {
                // With a payment loaded, the entries already linked to that payment are loaded
                // first, so they stay listed even when they belong to another branch.
                lstInscriptionsClient = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscriptionClientParPaiement(paiementEnCours.IdPaiement);
                

                //Il faut maintenant voir les insriptionclientanonyme
                int succursale = 0;
                if (chkFiltrerParSuccursale.Checked) succursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                List<Client.InscriptionClient> lstInsTemp = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscriptionClientParClientPourPaiement(paiementEnCours.IdClient, succursale);

                // The client's branch entries are merged in, skipping any whose id is already
                // listed, so no row appears twice.
                foreach (Client.InscriptionClient ins in lstInsTemp)
                {
                    if (!lstInscriptionsClient.Exists(p => p.IdInscriptionClient == ins.IdInscriptionClient))
                        lstInscriptionsClient.Add(ins);
                }

                // The argument false is passed to the existing-payment grid refill.
                RemplirTblPaiementExistant(false);//raffraichi datagridview
            }
            else if (!string.IsNullOrWhiteSpace(txtClient.Text) && chkFiltrerParSuccursale.Checked)
            {
                //filtrer par succursale
                Client cli = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                if (cli != null) RemplirTbl(true, cli.IdClient);
            }
            
            isModify = true;
            qitmEnregistrer.Enabled = true;
            this.Cursor = Cursors.Default;
        }






        #region seulement dans cette classe

        /// <summary>
        /// Reverses the loaded payment by inserting an opposite payment dated now in the current
        /// open period, copying each detail with negated amounts, generating its ledger entries and
        /// then flagging the original as reversed.
        /// </summary>
        private void qitmRenverser_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (paiementEnCours == null) return;

            string messageaAFficher;
            // A payment can be reversed only once.
            if (paiementEnCours.Renverser)
            {
                if (Langue.IsAnglais())
                {
                    messageaAFficher = "This payment has already been reversed";
                }
                else
                {
                    messageaAFficher = "Ce paiement a déjà été renversé";
                }
                MessageBox.Show(messageaAFficher, "Attention");
                return;
            }


            Exercice.Periode pe = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(paiementEnCours.IdPeriode);//période d'origine
            // When the original period is still open, the form is saved first; a failed save stops
            // the reversal.
            if (pe != null && !pe.Fermer)//inscrit dans le grand livre, mais pas encore enregistré. On l'enregistre.
            {
                if (!Enregistrer(false))
                    return;
            }

            // Reloaded so the reversal uses the saved values, including anything the save above
            // changed.
            paiementEnCours = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPaiementParId(paiementEnCours.IdPaiement);//recharger, fonctionne comme le assignerreference d'un paiement


            // The reversal is booked in the period covering today, not in the original payment's
            // period.
            Exercice.Periode p = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);//période actif
            if (p == null)
            {
                //message période invalide
                if (Langue.IsAnglais())
                {
                    messageaAFficher = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                }
                else
                {
                    messageaAFficher = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                }
                MessageBox.Show(messageaAFficher, "Attention");
                
            }
            else if (p.Fermer)
            {
                if (Langue.IsAnglais())
                {
                    messageaAFficher = string.Format("This period {0} - {1} is closed", p.Debut.ToShortDateString(), p.Fin.ToShortDateString());
                }
                else
                {
                    messageaAFficher = string.Format("Cette période {0} - {1} est fermé", p.Debut.ToShortDateString(), p.Fin.ToShortDateString());
                }
                MessageBox.Show(messageaAFficher, "Attention");
                
            }
            else
            {
                if (Langue.IsAnglais())
                {
                    messageaAFficher = "Do you want to reverse this payment?";
                }
                else
                {
                    messageaAFficher = "Désirez-vous renverser ce paiement?";
                }


                if (MessageBox.Show(messageaAFficher, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                this.Cursor = Cursors.AppStarting;

                using (Connexion c = new Connexion(true))
                {
                    c.MySqlCommande.Connection.Open();

                    string descr;
                    if (Langue.IsAnglais())
                    {
                        descr = string.Format("Reversal of payment # {0}", paiementEnCours.Numero);
                    }
                    else
                    {
                        descr = string.Format("Renversement du paiement # {0}", paiementEnCours.Numero);
                    }

                    // The new payment copies the client, receivable, branch, payment mode and
                    // exchange rate of the original.
                    Entites.Transaction.Paiement paiement = new Entites.Transaction.Paiement(0, paiementEnCours.IdClient, paiementEnCours.IdRecevable, paiementEnCours.IdSuccursale);
                    paiement.IdModePaiement = paiementEnCours.IdModePaiement;
                    paiement.Date = DateTime.Now;
                    paiement.Montant = paiementEnCours.Montant * -1;
                    // A null discount becomes 0; otherwise it is negated like the amount.
                    paiement.Escompte = paiementEnCours.Escompte == null ? 0 : (paiementEnCours.Escompte.Value * -1);
                    paiement.IdUsager = Auth.Usager.Id;
                    // The type follows the sign of the negated amount. Reversing a 100.00 payment
                    // gives -100.00, typed as a payment; reversing a -50.00 refund gives 50.00,
                    // typed as a refund.
                    paiement.TypeDePaiement = paiement.Montant >= 0 ? Entites.Transaction.Paiement.Type.remboursement : Entites.Transaction.Paiement.Type.paiement;
                    paiement.IdPeriode = p.IdPeriode;
                    paiement.Description = descr;
                    paiement.ExchangeRate = paiementEnCours.ExchangeRate;
                    // Inserted before the details so `paiement.IdPaiement` is available to link
                    // them.
                    paiement.Insert(c.MySqlCommande);
                    // Details are read from the original payment on the same open connection.
                    foreach (Entites.Transaction.Paiement.Detail detail in Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstDetailPaiement(c.MySqlCommande, paiementEnCours.IdPaiement))
                    {
                        // Each copy keeps the transaction, invoice and entry links but negates the
                        // amount and discount; a null discount becomes 0.
                        var det = new RENSATIX.Entites.Transaction.Paiement.Detail(0, paiement.IdPaiement, detail.IdTransaction, detail.IdFacture, detail.IdInscriptionClient, detail.Montant * -1, detail.Escompte == null ? 0 : (detail.Escompte.Value * -1), string.Empty);
                        det.Insert(c.MySqlCommande);

                        Entites.Transaction.Facture fac = null;
                        if (det.IdFacture != null && det.IdFacture.Value > 0)
                            fac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(c.MySqlCommande, det.IdFacture.Value);

                        Entites.SuiviTransaction.Entete newSuiviEtendu = null;
                        // Without an invoice, the tracking entry uses the payment's branch; with
                        // one, it uses the branch selected in the form and the invoice number.
                        // Details with no transaction id get no tracking entry.
                        if (fac == null && det.IdTransaction != null)
                            newSuiviEtendu = new Entites.SuiviTransaction.Entete(c.MySqlCommande, DateTime.Now, det.IdTransaction.Value, Auth.Usager.Id,
                                RENSATIX.Entites.SuiviTransaction.ActionPosee.paiementEffectue, paiement.IdSuccursale);
                        else if (det.IdTransaction != null)
                            newSuiviEtendu = new Entites.SuiviTransaction.Entete(c.MySqlCommande, DateTime.Now, det.IdTransaction.Value, Auth.Usager.Id,
                                RENSATIX.Entites.SuiviTransaction.ActionPosee.paiementEffectue, Convert.ToInt32(cmbSuccursale.SelectedValue), fac.Numero);

                        if (newSuiviEtendu != null)
                        {
                            if (fac != null)
                                newSuiviEtendu.Facture = fac.Numero;
                            // The tracking entry records this detail's reversed amount.
                            newSuiviEtendu.Paiement = det.Montant;
                            newSuiviEtendu.Insert2(c.MySqlCommande);
                        }
                    }





                    // Ledger entries use the rate typed in the form when the payment has a
                    // non-zero exchange rate, and 0 otherwise.
                    MethodesComptabilite.GenererInscriptionPaiementClient(c.MySqlCommande, paiement, paiement.ExchangeRate != null && paiement.ExchangeRate != 0 ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0);

                    paiementEnCours.RenverserPaiement(c.MySqlCommande);//j'aurais pu faire l'assignation avant au lieu de faire un assignerreference et modifier la variable renverser juste à cette méthode, mais je n'ai pas continuer après avoir vu le assignerreference
                    c.MySqlCommande.Connection.Close();
                }
                // After the reversal, the form is cleared and marked unchanged, so saving is
                // disabled until the next edit.
                ViderEcran(string.Empty);
                isModify = false;
                qitmEnregistrer.Enabled = false;
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
