/*
 * Saves the header of the transaction open on the form, then imports the lines, shipping, discount
 * and payment of an attached online order. Required fields are checked first, in screen order; the
 * first one that fails is highlighted and focused, and the method returns false before anything is
 * written. With no transaction yet, it checks credit, takes a new reference and inserts a row,
 * then CRM follow-ups, tracking entries, links and a transport row are created. With an existing
 * transaction, it updates the row, rebuilds invoice addresses, carries client and seller changes
 * to related records, and logs each changed field. The form fields transactionEnCours,
 * typeEnCours, CommandeEnLigne, IdAppelService, IdTransactionInitiale and
 * autoriseParChangementVendeur are read and written along the way, so their values after a call
 * decide what the next save does.
 */
using Newtonsoft.Json;
using RENSATIX.Comptabilite;
using RENSATIX.CRM;
using RENSATIX.Entites;
using static RENSATIX.Entites.SolvaRia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Entites.Produit;
using static RENSATIX.Entites.Transaction;
using Activite = RENSATIX.Comptabilite.Client.Activite;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Facture = RENSATIX.Entites.Transaction.Facture;
namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Returns false when a field is invalid or a dialog is cancelled, and true once the header
        /// and any online order have been saved. A false result before the cursor change leaves the
        /// form and the database untouched, so the user can correct the field and save again.
        /// </summary>
        private bool EnregistrerEnteteTransaction()
        {
            {
                // Filled only from a non-empty client number. It stays null for an unknown number,
                // and the check below treats that like an empty field.
                Client client = null;
                // Resolved from the seller text through GetUsagerIndetermine. A null result blocks
                // the save the same way an empty field does.
                Usager vendeur = null;
                // A fresh settings instance supplies the division, credit-check, online-sales and
                // online-payment settings used below. Other settings are read from
                // Entites.Singleton.GetInstance.Parametre, so both sources take part in this save.
                Parametre param = new Parametre();

                // The number is trimmed before the lookup, so leading or trailing spaces typed in
                // the field do not make a valid client fail.
                if (!string.IsNullOrWhiteSpace(txtClient.Text))
                    client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());

                // Empty text and an unknown number fail in the same way. In both cases only the
                // client field is marked, and nothing later is checked on this attempt.
                if (string.IsNullOrWhiteSpace(txtClient.Text) || client == null)
                {
                    // The highlight colour is the only feedback for a failed field. No message is
                    // shown for the client, seller, redirection, referral, date or branch fields.
                    txtClient.BackColor = Util.GetCouleurTextbox;
                    txtClient.Focus();
                    // Stopping here leaves transactionEnCours as it was, so a new transaction
                    // keeps no reference number and an existing one is not changed.
                    return false;
                }

                // The seller is matched on trimmed text with the same user lookup used for the
                // redirection user below.
                if (!string.IsNullOrWhiteSpace(txtVendeur.Text))
                    vendeur = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim());

                // The seller is required for every transaction type, because its id is written
                // into the new transaction and into the CRM activities.
                if (string.IsNullOrWhiteSpace(txtVendeur.Text) || vendeur == null)
                {
                    txtVendeur.BackColor = Util.GetCouleurTextbox;
                    txtVendeur.Focus();
                    return false;
                }

                // The redirection user is optional. Empty text leaves it null and later clears
                // IdUsagerNotifRedirection, while text that matches no user blocks the save.
                Usager usagerRedirection = null;
                if (!string.IsNullOrWhiteSpace(txtUsagerRedirection.Text))
                {
                    // The same user lookup as for the seller, so any text accepted for the seller
                    // field is also accepted here.
                    usagerRedirection = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerRedirection.Text.Trim());
                    if (usagerRedirection == null)
                    {
                        txtUsagerRedirection.BackColor = Util.GetCouleurTextbox;
                        txtUsagerRedirection.Focus();
                        return false;
                    }
                }

                // The referral is looked up as a client by number. Empty text clears
                // IdReferenceClient, and an unknown number blocks the save.
                Client referencement = null;
                if (!string.IsNullOrWhiteSpace(txtReferencement.Text))
                {
                    referencement = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtReferencement.Text.Trim());
                    if (referencement == null)
                    {
                        txtReferencement.BackColor = Util.GetCouleurTextbox;
                        txtReferencement.Focus();
                        return false;
                    }
                }

                // An empty date and year 1 are both treated as no transaction date.
                if (string.IsNullOrWhiteSpace(dtpDateTransac.txtDate.Text) || dtpDateTransac.Date.Date == new DateTime(1, 1, 1).Date)
                {
                    // The text box inside the date control is marked and focused, not the control
                    // itself, so the user lands where the date is typed.
                    dtpDateTransac.txtDate.BackColor = Util.GetCouleurTextbox;
                    dtpDateTransac.txtDate.Focus();
                    return false;
                }

                // A branch must be selected because its value is cast to int for the new
                // transaction and for IdSuccursale below. A null value would make that cast fail.
                if (cmbSuccursale.SelectedValue == null)
                {
                    cmbSuccursale.BackColor = Util.GetCouleurTextbox;
                    cmbSuccursale.Focus();
                    // The list is opened as well as focused, so the user sees the branches at
                    // once.
                    cmbSuccursale.DroppedDown = true;
                    return false;
                }

                // Quotes never require a sale type. When a sale type is required and none is
                // selected, a picker opens, and cancelling it stops the save.
                if (typeEnCours != Transaction.TypeDeTransaction.soumission && Entites.Singleton.GetInstance.Parametre.TypeVenteObligatoire && cmbTypeVente.SelectedValue == null)
                {
                    // The picker is built in sale-type mode. It is modal, so the code waits here
                    // until the user confirms or cancels.
                    frmSelectionnerTypeDeVente frm = new frmSelectionnerTypeDeVente(frmSelectionnerTypeDeVente.Selection.typeDeVente);
                    frm.ShowDialog();
                    if(frm.Annuler)
                    {
                        return false;
                    }

                    // The chosen id is written back into the combo, and IdTypeVente is later read
                    // from the combo, so the selection made in the dialog is the one saved.
                    cmbTypeVente.SelectedValue = frm.IdSelectionne;
                }

                // The required date is demanded only when the setting is on, the document is a
                // saved sales order, the current user is its seller, and it is not fully
                // delivered. New transactions are never blocked by this check.
                if (Entites.Singleton.GetInstance.Parametre.DateRequiseObligatoire && transactionEnCours != null &&
                    ((string.IsNullOrWhiteSpace(dtpDateRequise.txtDate.Text) || dtpDateRequise.Date.Date == new DateTime(1, 1, 1).Date) &&
                            (typeEnCours == Transaction.TypeDeTransaction.bonDeVente && Auth.Usager.Id == transactionEnCours.IdUsagerVendeur && !Entites.Singleton.GetInstance.GetDatabase.GetFacturation.IsEntirelyDelivered(transactionEnCours.IdTransaction))
                    ))
                {
                    // The message is built in French first and replaced by English when the
                    // interface is in English. The other messages in this method follow the same
                    // pattern.
                    string message = "La date requise est obligatoire";
                    if(Langue.IsAnglais()) message = "The required date is mandatory";
                    MessageBox.Show(message, "Attention");
                    dtpDateRequise.txtDate.Focus();
                    return false;
                }

                // The division picker opens only when the form has a handle. A save without a
                // visible form still fails.
                if (param.FacturationParDivision && string.IsNullOrWhiteSpace((string)cmbDivisions.Properties.GetCheckedItems()))
                {
                    // Without a handle, the tab switch and the popup are skipped, but false is
                    // still returned below.
                    if (IsHandleCreated)
                    {
                        // The header tab is brought forward first, because the division list sits
                        // on it and Focus and ShowPopup need it visible.
                        tabControlAdv1.SelectedTab = tabEntete;
                        cmbDivisions.BackColor = Util.GetCouleurTextbox;
                        cmbDivisions.Focus();
                        cmbDivisions.ShowPopup();
                    }

                    return false;
                }

                // Unlike the required date, the customer order number is checked for new and
                // existing transactions of every type whenever the setting is on.
                if(Entites.Singleton.GetInstance.Parametre.CommandeClientObligatoire && string.IsNullOrWhiteSpace(txtCommandeClient.Text))
                {
                    string message = "Le numéro de commande client est obligatoire";
                    if (Langue.IsAnglais()) message = "The customer order number is mandatory";
                    MessageBox.Show(message, "Attention");
                    tabControlAdv1.SelectedTab = tabEntete;
                    txtCommandeClient.BackColor = Util.GetCouleurTextbox;
                    txtCommandeClient.Focus();
                    return false;
                }

                // From here on the cursor shows work in progress. It is put back at the credit
                // cancel and again near the end, before the final refresh steps.
                Cursor = Cursors.AppStarting;
                // True only when this call creates the transaction. It chooses insert or update
                // below, and it also gates the group report, the stock reservation and the
                // ignore-reserve records for imported lines.
                bool isnew = false;

                // Holds the id of the user who approved credit, or 0 when no approval was asked
                // for or given. A positive value adds an extra tracking entry after the insert.
                int autoriserCreditPar = 0;

                // A null transaction means the form has never been saved, so this call creates one
                // instead of updating.
                if (transactionEnCours == null)
                {
                    // Credit is checked only when the transaction is created, only for non-quote
                    // documents whose client has a limited credit, and only for sales orders under
                    // the matching setting. Cancelling the authorization stops the save before a
                    // reference number is used.
                    Credit credit = Entites.Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == client.IdCredit);

                    // The client's credit is found in the cached credit list. A client whose
                    // credit id matches no entry skips the check entirely.
                    if (credit != null && credit.TypeDeCredit != Credit.Type.illimite && typeEnCours != Transaction.TypeDeTransaction.soumission)
                    {
                        // Only these two credit settings ask for approval at sales-order creation.
                        // Other settings and other non-quote types go on without the dialog.
                        if (typeEnCours == Transaction.TypeDeTransaction.bonDeVente &&
                            (param.VerificationDuCredit == Parametre.VerificationCredit.nouveauBV ||
                            param.VerificationDuCredit == Parametre.VerificationCredit.nouveauBVetBonDePreparation))
                        {
                            // The dialog is given the client and zero amounts, because no lines
                            // exist yet when the header is first saved.
                            frmAutoriserCredit frmQuestion = new frmAutoriserCredit(client, 0, 0, null, true);
                            // When the dialog is already disposed, it is not shown, and its Action
                            // and AutorisePar are read as they stand.
                            if (!frmQuestion.IsDisposed) frmQuestion.ShowDialog();
                            if (frmQuestion.Action == frmAutoriserCredit.ActionPosee.annule)
                            {
                                Cursor = Cursors.Default;
                                return false;
                            }
                            // Kept until the insert so the tracking entry can name the approver
                            // with the new transaction id.
                            autoriserCreditPar = frmQuestion.AutorisePar;
                        }
                    }

                    // The next reference number is taken and incremented before the insert. A save
                    // that stops after this line, for example on a database error, still uses up a
                    // number.
                    transactionEnCours = new Transaction(0, Parametre.GetProchainTransactionEtIncrementer(), (int)cmbSuccursale.SelectedValue, vendeur.Id, client.IdClient, typeEnCours, dtpDateTransac.Date);
                    // Set only after the reference is taken, so every path that reaches the insert
                    // below has a reference number.
                    isnew = true;
                    // The reference is shown on the form right away, before the row is inserted.
                    txtReference.Text = transactionEnCours.Reference.ToString();
                }

                // These values are captured before any field is copied from the form so the update
                // branch can compare old and new and log one tracking entry per changed field.
                // Reading them after the assignments below would make every comparison equal and
                // no change would be logged. For a new transaction they hold the constructor
                // values, so the CRM blocks below see only the fields the constructor did not set.
                int oldIdSucc = transactionEnCours.IdSuccursale;
                // Compared after the form values are copied. A difference moves CRM activities,
                // invoice clients, installations and payments to the new client.
                int oldIdClient = transactionEnCours.IdClient;
                // The seller compared after the copy. A difference reassigns CRM activities,
                // installations and supplier orders and logs the change.
                int oldVendeur = transactionEnCours.IdUsagerVendeur;
                // Only the date part is compared later, so a change in time alone is not logged.
                DateTime oldDateTransac = transactionEnCours.DateTransaction;
                // Kept as a nullable value, so the later comparison also sees the difference
                // between null and the stored year-1 value.
                DateTime? datereq = transactionEnCours.DateRequise;
                // These two keep the old first and second ship-to lines. The schedule step
                // compares them with ExpedieA1 and ExpedieA2 to decide whether to offer a location
                // change.
                string oldExpedieA3 = transactionEnCours.ExpedieA1;
                string oldExpedieA4 = transactionEnCours.ExpedieA2;

                // The customer order number is stored trimmed. It may be empty when the setting
                // does not require it.
                transactionEnCours.CommandeClient = txtCommandeClient.Text.Trim();
                // A missing required date is stored as year 1, not null. Every later "no required
                // date" test therefore compares against DateTime.MinValue as well as null.
                if (string.IsNullOrWhiteSpace(dtpDateRequise.txtDate.Text) || dtpDateRequise.Date.Date == new DateTime(1, 1, 1).Date)
                    transactionEnCours.DateRequise = new DateTime(1, 1, 1);
                else transactionEnCours.DateRequise = dtpDateRequise.Date;

                // The transaction date is taken from the form only while no invoice is selected.
                // With an invoice selected, the stored date stays fixed.
                if (cmbFacture.SelectedValue == null || Convert.ToInt32(cmbFacture.SelectedValue) <= 0) transactionEnCours.DateTransaction = dtpDateTransac.Date;
                // The four ship-to lines and the carrier are stored trimmed. The update branch
                // then uses the first two lines to choose how invoice addresses are built.
                transactionEnCours.ExpedieA1 = txtExpedieA1.Text.Trim();
                transactionEnCours.ExpedieA2 = txtExpedieA2.Text.Trim();
                transactionEnCours.ExpedieA3 = txtExpedieA3.Text.Trim();
                transactionEnCours.ExpedieA4 = txtExpedieA4.Text.Trim();
                transactionEnCours.ExpediePar = txtExpediePar.Text.Trim();
                // The client number already checked above supplies the id, so an invalid client
                // cannot reach this point.
                transactionEnCours.IdClient = client.IdClient;
                transactionEnCours.IdSuccursale = (int)cmbSuccursale.SelectedValue;
                // The door count is parsed as a decimal and then converted to int. Convert.ToInt32
                // rounds to the nearest even number, so 2.5 gives 2 and 3.5 gives 4.
                transactionEnCours.NbrePorte = Convert.ToInt32(Methodes.champDecimal(txtNbrePorte.Text.Trim()));
                // Convert.ToInt32 turns a null selection into 0, so a receivable that is not
                // selected is stored as 0 instead of stopping the save.
                transactionEnCours.IdRecevable = Convert.ToInt32(cmbRecevable.SelectedValue);


                // The payment terms are read from a list control, and as with the receivable, no
                // selection is stored as 0.
                transactionEnCours.IdTermePaiement = Convert.ToInt32(lblModalitePaiement.SelectedValue);

                // The authorization number is stored trimmed and can be empty.
                transactionEnCours.NumeroAutorisationTelnoTor = txtAutorisationTelnoTor.Text.Trim();

                // The banner is copied from the client on each save, so a change of client also
                // changes the banner.
                transactionEnCours.IdBanniere = client.IdBanniere;


                // The checked items are read as text. With division billing on, the check above
                // has already made sure that this text is not empty.
                string divisions = (string)cmbDivisions.Properties.GetCheckedItems();

                // Only one checked division is expected. The checked text is converted as a single
                // integer.
                if (string.IsNullOrWhiteSpace(divisions))
                    transactionEnCours.IdDivision = null;
                else transactionEnCours.IdDivision = Convert.ToInt32(divisions);


                // For an online order, the tax group derived from the order wins. The form's tax
                // group is used only when no tax can be derived.
                if (CommandeEnLigne != null)
                {
                    // The online order works out its own tax group. A result of 0 or less falls
                    // back to the form's selection.
                    int IdTaxeEnLigne = CommandeEnLigne.DeterminerIdTaxe();

                    if (IdTaxeEnLigne > 0) transactionEnCours.IdTaxeGroupe = IdTaxeEnLigne;
                    else transactionEnCours.IdTaxeGroupe = Convert.ToInt32(lblGroupeTaxe.SelectedValue);
                }
                else transactionEnCours.IdTaxeGroupe = Convert.ToInt32(lblGroupeTaxe.SelectedValue);

                // A cleared sale type is stored as null, not 0, unlike the receivable and the
                // terms.
                if (cmbTypeVente.SelectedValue == null) transactionEnCours.IdTypeVente = null;
                else transactionEnCours.IdTypeVente = (int)cmbTypeVente.SelectedValue;
                transactionEnCours.IdUsagerVendeur = vendeur.Id;
                // The redirection user and the referral are saved as null when their fields are
                // empty, so clearing a field removes the link on the next save.
                if (usagerRedirection == null) transactionEnCours.IdUsagerNotifRedirection = null;
                else transactionEnCours.IdUsagerNotifRedirection = usagerRedirection.Id;
                // The referral stores the client id, not the number that was typed.
                if (referencement == null) transactionEnCours.IdReferenceClient = null;
                else transactionEnCours.IdReferenceClient = referencement.IdClient;
                // The project id comes from the field's Tag and is used only when the text is also
                // filled in, so clearing the text unlinks the project even if the Tag is still
                // set.
                if (!string.IsNullOrWhiteSpace(txtProjet.Text) && txtProjet.Tag != null)
                    transactionEnCours.IdProjetContracteur = Convert.ToInt32(txtProjet.Tag);
                else transactionEnCours.IdProjetContracteur = null;


                // The client is reloaded by id so that its language and follow-up setting are
                // available for the lines and the CRM steps below.
                Client clientTransac = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient, null, null, true);


                // This CRM block runs before the insert for a new transaction. Since its old
                // client and old seller equal the new ones, only the note-date pass below does any
                // work then.
                if (Entites.Singleton.GetInstance.GetCrmActif)
                {
                    // The activities are moved only when the client really changed in this save,
                    // judged against the id captured before the copy.
                    if (transactionEnCours.IdClient != oldIdClient)
                    {
                        // The activities are read for the old client, because that is still the
                        // owner of the activities tied to this transaction.
                        List<Activite> lstSQL = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(oldIdClient, transactionEnCours.IdTransaction, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                        foreach (Activite act in lstSQL)
                        {
                            // Activities already on the new client are left alone, so running this
                            // twice does not update the same rows again.
                            if (act.IdClient != transactionEnCours.IdClient)
                            {
                                if (act.Categorie != Activite.Category.appel)
                                {
                                    act.IdClient = transactionEnCours.IdClient;
                                    // Each moved activity is written one at a time. A failure
                                    // partway leaves some activities moved and others not.
                                    act.Update();
                                }
                                else
                                {
                                    // Calls are not moved to the new client. They are detached
                                    // from the transaction and turned into general activities, and
                                    // all other categories follow the client.
                                    act.TypeAct = Activite.TypeActivite.activiteGenerales;
                                    // Setting the type id to 0 removes the call's link to this
                                    // transaction, so the later reads by transaction no longer
                                    // return it.
                                    act.IdTypeActivite = 0;
                                    act.Update();
                                }
                            }
                        }
                        // The lead is attached to this transaction only when no lead is already
                        // attached to it for the new client.
                        if (!Entites.Singleton.GetInstance.GetDatabase.GetClient.NewLeadExistParIdClient(transactionEnCours.IdClient, transactionEnCours.IdTransaction))
                        {
                            // The client's activity that has no transaction yet is attached to
                            // this transaction when one is found.
                            Activite actins = Entites.Singleton.GetInstance.GetDatabase.GetClient.ActiviteTransactionIsNullParIdClient(transactionEnCours.IdClient);
                            // Nothing happens when the new client has no such activity.
                            if (actins != null) actins.UpdateNewLeadAtransaction(transactionEnCours.IdTransaction);
                        }
                    }

                    // A seller change reassigns the open activities of the current client for this
                    // transaction to the new seller.
                    if (oldVendeur != transactionEnCours.IdUsagerVendeur)
                    {
                        // Read for the current client, which already reflects any client change
                        // made above.
                        List<Activite> lstSQL = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(transactionEnCours.IdClient, transactionEnCours.IdTransaction, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                        foreach (Activite act in lstSQL)
                        {
                            if (act.IdUsager != transactionEnCours.IdUsagerVendeur)
                            {
                                // Only activities that belong to another user are written.
                                act.IdUsager = transactionEnCours.IdUsagerVendeur;
                                act.Update();
                            }
                        }
                        // Sales-order activities are reassigned by transaction reference,
                        // separately from the list above.
                        Entites.Singleton.GetInstance.GetDatabase.GetClient.UpdateUsagerActiviteBonCommande(transactionEnCours.IdUsagerVendeur, transactionEnCours.Reference);
                    }

                    // The CRM settings supply the number of days before the required date used for
                    // the follow-up dates below.
                    ParametreCrm parametre = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetParametre();

                    // Read again after the moves above, so it holds the activities that now belong
                    // to the current client and transaction.
                    List<Activite> lstActSQL = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(transactionEnCours.IdClient, transactionEnCours.IdTransaction, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                    foreach (Activite act in lstActSQL)
                    {
                        // Notes and meetings are left untouched. Every other category gets its
                        // notes rechecked and is then refreshed.
                        if(act.Categorie != Activite.Category.note && act.Categorie != Activite.Category.rencontre)
                        {
                            // All notes of the activity are checked. Only unfinished system notes
                            // that do not fall on the expected date are rewritten.
                            List<Note> lstNote = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdActivite(act.IdActivite);
                            foreach (Note note in lstNote)
                            {
                                // Year-1 and DateTime.MinValue are the same value, and this method
                                // stores year 1 when no required date is entered. So the MinValue
                                // test is what keeps notes unchanged when no required date is
                                // entered.
                                if ((int)note.NoteDuSysteme > 0 && !note.Statut && note.CategoryNote != Activite.Category.note && (note.DateNote.HasValue && ((transactionEnCours.DateRequise.HasValue && transactionEnCours.DateRequise != DateTime.MinValue && transactionEnCours.DateRequise != null
                                && note.DateNote != null && note.DateNote.Value.Date != transactionEnCours.DateRequise.Value.Date.AddDays(parametre.NbrJoursAvantDateRequise * -1)) || note.DateNote == null)))
                                {
                                    // The follow-up date is set to the required date minus the
                                    // configured number of days, and it is never earlier than now.
                                    // For example, a required date on the 20th with 3 days gives
                                    // the 17th, or today if the 17th is already past. Only
                                    // unfinished system notes whose date differs are rewritten.
                                    note.DateNote = transactionEnCours.DateRequise.Value.Date.AddDays(parametre.NbrJoursAvantDateRequise * -1);
                                    // A midnight date is compared with the current time, so a
                                    // follow-up date that falls on today is also moved to the
                                    // current time.
                                    if (note.DateNote.Value.Date < DateTime.Now)
                                    {
                                        note.DateNote = DateTime.Now;
                                    }
                                    // Each note that changed is written on its own.
                                    note.Update();
                                }
                            }
                            // Every activity that passed the category test is refreshed, whether
                            // or not any of its notes changed.
                            Methodes.updateActivite(act);
                        }
                    }
                }

                // From here, the new and the existing transaction take separate paths. The
                // online-order import below runs in both cases.
                if (isnew)
                {
                    if (CommandeEnLigne != null)
                    {
                        // The store order id and the store are written before Insert so that they
                        // are saved with the new row.
                        transactionEnCours.IdCommandeEnLigne = CommandeEnLigne.ShopifyOrder.id;
                        transactionEnCours.BoutiqueDeLaCommandeEnLigne = CommandeEnLigne.BoutiqueDeLaCommandeEnLigne;
                    }

                    // After the insert, the transaction's id is used for the CRM follow-ups, the
                    // tracking entries, the links and the transport row below.
                    transactionEnCours.Insert();

                    // Follow-ups are created only when CRM is on and the client has follow-ups
                    // enabled. Quotes and sales orders either turn the client's pending lead into
                    // a transaction or open a new follow-up. A direct invoice only closes the lead
                    // as won.
                    if (!clientTransac.DesactiverSuivis && Entites.Singleton.GetInstance.GetCrmActif)
                    {
                        // Quotes and sales orders share one path. Its two inner branches differ
                        // only in the status, the reminder days and the text.
                        if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission || transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                        {
                            // The CRM settings are read again here, because this block does not
                            // reuse the value read in the block above.
                            ParametreCrm parametre = Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetParametre();
                            // When no lead exists for this transaction, the client's pending lead
                            // activity, if any, is taken over.
                            if (!Entites.Singleton.GetInstance.GetDatabase.GetClient.NewLeadExistParIdClient(transactionEnCours.IdClient, transactionEnCours.IdTransaction))
                            {
                                // This is the client's activity with no transaction, the same one
                                // the client-change step can attach.
                                Activite actins = Entites.Singleton.GetInstance.GetDatabase.GetClient.ActiviteTransactionIsNullParIdClient(transactionEnCours.IdClient);
                                if (actins != null)
                                {
                                    // The last note is read before the activity is closed, because
                                    // the note is closed just after it.
                                    Note lastnote = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(actins.IdActivite, pooling: true);
                                    // The pending lead is given to the seller, completed, turned
                                    // into a transaction activity and cleared of its due date
                                    // before it is linked to this transaction.
                                    actins.IdUsager = transactionEnCours.IdUsagerVendeur;
                                    actins.Statut = Activite.Status.complete;
                                    actins.TypeAct = Activite.TypeActivite.transaction;
                                    actins.DateDu = null;
                                    actins.UpdateNewLeadAtransaction(transactionEnCours.IdTransaction);

                                    // The lead record of the activity is read so that its type can
                                    // be set.
                                    Activite.Lead newlead = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLeadParIdActivite(actins.IdActivite);
                                    if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                                    {
                                        // A sales order marks the lead as won. A quote saves the
                                        // lead with its type unchanged.
                                        newlead.typeLead = Activite.Lead.TypeLead.leadgagne;
                                    }
                                    newlead.Update();

                                    // The lead's last note is marked done, completed and cleared
                                    // of its due date, so it no longer appears as a pending
                                    // follow-up.
                                    lastnote.Statut = true;
                                    lastnote.StatutNote = Activite.Status.complete;
                                    lastnote.DateDu = null;
                                    lastnote.Update();

                                    // The text stays empty until the language test fills it, after
                                    // the activity and the note are built.
                                    string text = "";
                                    if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                                    {
                                        // The existing lead activity is closed, and a new
                                        // follow-up activity with its own system note is created.
                                        // The activity must be inserted first so the note can take
                                        // its id. The activity is then updated with the note id,
                                        // which links the two both ways.
                                        actins = new Activite(0, actins.IdTypeActivite, actins.IdClient, Activite.Category.suivi, parametre.StatutSoumission, actins.TypeAct, DateTime.Now, actins.IdUsager);

                                        // The note is built while the text is still empty and the
                                        // activity id is still 0. Its body and activity id are set
                                        // further down, after the activity is inserted.
                                        lastnote = new Note(0, Auth.Usager.Id, "", text.ToUpper(), DateTime.Now, Note.Type.note, false, actins.IdActivite, actins.DateDu, parametre.StatutSoumission, actins.Categorie);

                                        // The date uses the short date format of the current
                                        // culture, and the whole text is uppercased where it is
                                        // stored.
                                        if (Langue.IsAnglais()) text = "Track record" + Environment.NewLine + " Quotation created on " + DateTime.Now.Date.ToShortDateString();
                                        else text = "Suivi de dossier" + Environment.NewLine + " Soumission créée le " + DateTime.Now.Date.ToShortDateString();

                                        if (transactionEnCours.DateRequise == null || transactionEnCours.DateRequise == DateTime.MinValue)
                                        {
                                            // Without a required date, the reminder is set to the
                                            // configured number of days for quotes. A value of 0
                                            // gives the current time.
                                            actins.DateDu = DateTime.Now.AddDays(parametre.NbrJoursDateRappelSoumission);
                                            // The note carries the same due date as the activity.
                                            lastnote.DateNote = actins.DateDu;
                                        }
                                        else
                                        {
                                            // With a required date, the reminder date is moved
                                            // back by the configured number of days and never
                                            // lands before today. Without a required date, the
                                            // reminder is set the configured number of days from
                                            // now.
                                            actins.DateDu = transactionEnCours.DateRequise.Value.Date.AddDays(parametre.NbrJoursAvantDateRequise * -1);
                                            // Only the date part is compared here, so a result of
                                            // today stays as computed. Only an earlier date is
                                            // replaced by the current time.
                                            if (actins.DateDu.Value.Date < DateTime.Now.Date)
                                            {
                                                actins.DateDu = DateTime.Now;
                                            }
                                            lastnote.DateNote = actins.DateDu;
                                        }

                                        // The note body and the activity details get the same
                                        // uppercased text.
                                        lastnote.Corps = text.ToUpper();
                                        actins.Details_note = text.ToUpper();
                                        lastnote.Statut = false;
                                        // This tests the new activity, whose status comes from the
                                        // quote status setting. An unspecified status makes the
                                        // note start as done.
                                        if (actins.Statut == Activite.Status.nonSpecifie)
                                        {
                                            lastnote.Statut = true;
                                        }

                                        // The activity is inserted first so that its id exists for
                                        // the note and the note's id exists for the update.
                                        actins.Insert();
                                        lastnote.IdActivite = actins.IdActivite;
                                        lastnote.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                        lastnote.Insert();
                                        actins.IdNote = lastnote.IdNote;
                                        actins.Update();
                                    }
                                    else
                                    {
                                        // The sales-order version of the follow-up, built the same
                                        // way as the quote one but with the sales-order status and
                                        // reminder days.
                                        actins = new Activite(0, actins.IdTypeActivite, actins.IdClient, Activite.Category.suivi, parametre.StatutBV, actins.TypeAct, DateTime.Now, actins.IdUsager);

                                        // Built before the text is set. Its body and activity id
                                        // are filled in further down.
                                        lastnote = new Note(0, Auth.Usager.Id, "", text.ToUpper(), DateTime.Now, Note.Type.note, false, actins.IdActivite, actins.DateDu, parametre.StatutBV, actins.Categorie);

                                        // The text only names the document type and today's date.
                                        // Both languages start with a header line.
                                        if (Langue.IsAnglais()) text = "Track record" + Environment.NewLine + " Purchase agreement created on " + DateTime.Now.Date.ToShortDateString();
                                        else text = "Suivi de dossier" + Environment.NewLine + " Bon de vente créé le " + DateTime.Now.Date.ToShortDateString();

                                        // Without a required date, the note and the activity both
                                        // get the sales-order reminder delay. Unlike the branch
                                        // with no pending lead, a delay of 0 or less still sets a
                                        // date.
                                        if (transactionEnCours.DateRequise == null || transactionEnCours.DateRequise == DateTime.MinValue)
                                        {
                                            lastnote.DateNote = DateTime.Now.AddDays(parametre.NbrJoursDateRappelBV);
                                            actins.DateDu = DateTime.Now.AddDays(parametre.NbrJoursDateRappelBV);
                                        }
                                        else
                                        {
                                            // A required date on the 20th with 5 days gives the
                                            // 15th, or today if the 15th is already past.
                                            actins.DateDu = transactionEnCours.DateRequise.Value.Date.AddDays(parametre.NbrJoursAvantDateRequise * -1);

                                            if (actins.DateDu.Value.Date < DateTime.Now.Date)
                                            {
                                                actins.DateDu = DateTime.Now;
                                            }
                                            lastnote.DateNote = actins.DateDu;
                                        }

                                        // The same text goes to the note and the activity, as in
                                        // the quote branch.
                                        lastnote.Corps = text.ToUpper();
                                        actins.Details_note = text.ToUpper();
                                        lastnote.Statut = false;
                                        // As in the quote branch, this tests the status that the
                                        // new activity received from the settings.
                                        if (actins.Statut == Activite.Status.nonSpecifie)
                                        {
                                            lastnote.Statut = true;
                                        }

                                        // Insert, link the note, insert it, then store the note id
                                        // on the activity. The same order is used in every
                                        // follow-up branch.
                                        actins.Insert();
                                        lastnote.IdActivite = actins.IdActivite;
                                        lastnote.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                        lastnote.Insert();
                                        actins.IdNote = lastnote.IdNote;
                                        actins.Update();
                                    }
                                }
                                else
                                {
                                    // No pending lead exists, so a new follow-up is created
                                    // directly on this transaction.
                                    string text = "";
                                    Note lastnote = null;

                                    if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                                    {
                                        // The transaction id is passed where the branch above
                                        // passed the old type id, so this activity is tied to the
                                        // transaction and assigned to its seller.
                                        actins = new Activite(0, transactionEnCours.IdTransaction, transactionEnCours.IdClient, Activite.Category.suivi, parametre.StatutSoumission,
                                            Activite.TypeActivite.transaction, DateTime.Now, transactionEnCours.IdUsagerVendeur);

                                        // A quote with no required date gets the configured
                                        // reminder. For example, 7 days from a save at 10:00 gives
                                        // 10:00 seven days later.
                                        if (transactionEnCours.DateRequise == null || transactionEnCours.DateRequise == DateTime.MinValue)
                                        {
                                            // A reminder setting of 0 or less leaves the follow-up
                                            // with no due date.
                                            if (parametre.NbrJoursDateRappelSoumission > 0) actins.DateDu = DateTime.Now.AddDays(parametre.NbrJoursDateRappelSoumission);
                                            else actins.DateDu = null;
                                        }
                                        else
                                        {
                                            actins.DateDu = transactionEnCours.DateRequise.Value.Date.AddDays(parametre.NbrJoursAvantDateRequise * -1);

                                            if (actins.DateDu.Value.Date < DateTime.Now.Date)
                                            {
                                                actins.DateDu = DateTime.Now;
                                            }
                                        }

                                        // The same quote text as in the lead branch, so follow-ups
                                        // look the same whichever path created them.
                                        if (Langue.IsAnglais()) text = "Track record" + Environment.NewLine + " Quotation created on " + DateTime.Now.Date.ToShortDateString();
                                        else text = "Suivi de dossier" + Environment.NewLine + " Soumission créée le " + DateTime.Now.Date.ToShortDateString();

                                        actins.Details_note = text.ToUpper();
                                        // The activity is inserted before the note is built, so
                                        // the note receives the real activity id in its
                                        // constructor.
                                        actins.Insert();

                                        // The note gets the activity's due date and the quote
                                        // status, and starts as not done.
                                        lastnote = new Note(0, Auth.Usager.Id, "", text.ToUpper(), DateTime.Now, Note.Type.note, false, actins.IdActivite, actins.DateDu, parametre.StatutSoumission, actins.Categorie);

                                        // This branch tests the setting directly, while the lead
                                        // branches test the status of the new activity.
                                        if (parametre.StatutSoumission == Activite.Status.nonSpecifie)
                                        {
                                            lastnote.Statut = true;
                                        }
                                        // The note is marked as a system note, which is what the
                                        // note-date pass looks for when the required date later
                                        // changes.
                                        lastnote.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                        lastnote.Insert();
                                        // The activity stores the note id, so the two are linked
                                        // both ways.
                                        actins.IdNote = lastnote.IdNote;
                                        actins.Update();
                                    }
                                    else
                                    {
                                        // The sales-order follow-up with no pending lead, built
                                        // with the sales-order status and reminder days.
                                        actins = new Activite(0, transactionEnCours.IdTransaction, transactionEnCours.IdClient, Activite.Category.suivi, parametre.StatutBV,
                                            Activite.TypeActivite.transaction, DateTime.Now, transactionEnCours.IdUsagerVendeur);

                                        if (transactionEnCours.DateRequise == null || transactionEnCours.DateRequise == DateTime.MinValue)
                                        {
                                            // A sales-order reminder delay of 0 or less leaves the
                                            // follow-up with no due date.
                                            if (parametre.NbrJoursDateRappelBV > 0) actins.DateDu = DateTime.Now.AddDays(parametre.NbrJoursDateRappelBV);
                                            else actins.DateDu = null;
                                        }
                                        else
                                        {
                                            // The reminder falls the configured number of days
                                            // before the required date, and never before today.
                                            actins.DateDu = transactionEnCours.DateRequise.Value.Date.AddDays(parametre.NbrJoursAvantDateRequise * -1);

                                            if (actins.DateDu.Value.Date < DateTime.Now.Date)
                                            {
                                                actins.DateDu = DateTime.Now;
                                            }
                                        }

                                        // The text names the purchase agreement and today's date.
                                        if (Langue.IsAnglais()) text = "Track record" + Environment.NewLine + " Purchase agreement created on " + DateTime.Now.Date.ToShortDateString();
                                        else text = "Suivi de dossier" + Environment.NewLine + " Bon de vente créé le " + DateTime.Now.Date.ToShortDateString();

                                        // Inserted first so the note can take the activity id.
                                        actins.Details_note = text.ToUpper();
                                        actins.Insert();

                                        // The note is built with the sales-order status and the
                                        // due date computed above.
                                        lastnote = new Note(0, Auth.Usager.Id, "", text.ToUpper(), DateTime.Now, Note.Type.note, false, actins.IdActivite, actins.DateDu, parametre.StatutBV, actins.Categorie);

                                        // An unspecified sales-order status makes the note start
                                        // as done.
                                        if (parametre.StatutBV == Activite.Status.nonSpecifie)
                                        {
                                            lastnote.Statut = true;
                                        }
                                        // As in the other branches, it is a system note, its id is
                                        // then stored back on the activity.
                                        lastnote.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                        lastnote.Insert();
                                        actins.IdNote = lastnote.IdNote;
                                        actins.Update();
                                    }
                                }
                            }
                            else
                            {
                                // A lead already exists for this transaction, and a new follow-up
                                // is still created, in the same steps as the branch with no
                                // pending lead.
                                string text = "";

                                // Both are declared here because this branch does not read any
                                // existing activity or note.
                                Activite actins = null;
                                Note lastnote = null;

                                // Quote and sales order differ only in status, reminder days and
                                // text.
                                if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                                {
                                    // Tied to this transaction and assigned to its seller.
                                    actins = new Activite(0, transactionEnCours.IdTransaction, transactionEnCours.IdClient, Activite.Category.suivi, parametre.StatutSoumission,
                                    Activite.TypeActivite.transaction, DateTime.Now, transactionEnCours.IdUsagerVendeur);

                                    // Year 1 is stored when no required date was entered, so that
                                    // value counts as having no required date.
                                    if (transactionEnCours.DateRequise == null || transactionEnCours.DateRequise == DateTime.MinValue)
                                    {
                                        if (parametre.NbrJoursDateRappelSoumission > 0) actins.DateDu = DateTime.Now.AddDays(parametre.NbrJoursDateRappelSoumission);
                                        else actins.DateDu = null;
                                    }
                                    else
                                    {
                                        actins.DateDu = transactionEnCours.DateRequise.Value.Date.AddDays(parametre.NbrJoursAvantDateRequise * -1);

                                        if (actins.DateDu.Value.Date < DateTime.Now.Date)
                                        {
                                            actins.DateDu = DateTime.Now;
                                        }
                                    }

                                    // Same text as the other quote follow-ups.
                                    if (Langue.IsAnglais()) text = "Track record" + Environment.NewLine + " Quotation created on " + DateTime.Now.Date.ToShortDateString();
                                    else text = "Suivi de dossier" + Environment.NewLine + " Soumission créée le " + DateTime.Now.Date.ToShortDateString();

                                    // Inserted before the note is built, so the note's constructor
                                    // gets the real activity id.
                                    actins.Details_note = text.ToUpper();
                                    actins.Insert();

                                    // Built with the activity's due date and the quote status.
                                    lastnote = new Note(0, Auth.Usager.Id, "", text.ToUpper(), DateTime.Now, Note.Type.note, false, actins.IdActivite, actins.DateDu, parametre.StatutSoumission, actins.Categorie);

                                    if (parametre.StatutSoumission == Activite.Status.nonSpecifie)
                                    {
                                        lastnote.Statut = true;
                                    }
                                    // A system note, linked back to the activity by its id after
                                    // the insert.
                                    lastnote.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                    lastnote.Insert();
                                    actins.IdNote = lastnote.IdNote;
                                    actins.Update();
                                }
                                else
                                {
                                    // The sales-order follow-up for a transaction that already has
                                    // a lead.
                                    actins = new Activite(0, transactionEnCours.IdTransaction, transactionEnCours.IdClient, Activite.Category.suivi, parametre.StatutBV,
                                    Activite.TypeActivite.transaction, DateTime.Now, transactionEnCours.IdUsagerVendeur);

                                    // With no required date, the reminder delay applies only when
                                    // it is positive.
                                    if (transactionEnCours.DateRequise == null || transactionEnCours.DateRequise == DateTime.MinValue)
                                    {
                                        if (parametre.NbrJoursDateRappelBV > 0) actins.DateDu = DateTime.Now.AddDays(parametre.NbrJoursDateRappelBV);
                                        else actins.DateDu = null;
                                    }
                                    else
                                    {
                                        // The required date, moved back by the configured days and
                                        // kept no earlier than today.
                                        actins.DateDu = transactionEnCours.DateRequise.Value.Date.AddDays(parametre.NbrJoursAvantDateRequise * -1);

                                        if (actins.DateDu.Value.Date < DateTime.Now.Date)
                                        {
                                            actins.DateDu = DateTime.Now;
                                        }
                                    }

                                    // Text for a purchase agreement.
                                    if (Langue.IsAnglais()) text = "Track record" + Environment.NewLine + " Purchase agreement created on " + DateTime.Now.Date.ToShortDateString();
                                    else text = "Suivi de dossier" + Environment.NewLine + " Bon de vente créé le " + DateTime.Now.Date.ToShortDateString();

                                    // Inserted before the note for the same id reason as above.
                                    actins.Details_note = text.ToUpper();
                                    actins.Insert();

                                    // Built with the sales-order status.
                                    lastnote = new Note(0, Auth.Usager.Id, "", text.ToUpper(), DateTime.Now, Note.Type.note, false, actins.IdActivite, actins.DateDu, parametre.StatutBV, actins.Categorie);

                                    if (parametre.StatutBV == Activite.Status.nonSpecifie)
                                    {
                                        lastnote.Statut = true;
                                    }
                                    // The link between note and activity is completed with the
                                    // update.
                                    lastnote.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                    lastnote.Insert();
                                    actins.IdNote = lastnote.IdNote;
                                    actins.Update();
                                }
                            }
                        }
                        else if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte)
                        {
                            // A direct invoice takes over the client's pending lead only. No
                            // follow-up is created, and nothing happens when no pending lead
                            // exists.
                            Activite actins = Entites.Singleton.GetInstance.GetDatabase.GetClient.ActiviteTransactionIsNullParIdClient(transactionEnCours.IdClient);
                            if (actins != null)
                            {
                                // Read before the activity is closed so that the same note can be
                                // closed just after.
                                Note lastnote = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(actins.IdActivite, pooling: true);
                                // The lead is given to the seller, completed and linked to the new
                                // transaction, like the lead branch for quotes and sales orders.
                                actins.IdUsager = transactionEnCours.IdUsagerVendeur;
                                actins.Statut = Activite.Status.complete;
                                actins.TypeAct = Activite.TypeActivite.transaction;
                                actins.DateDu = null;
                                actins.UpdateNewLeadAtransaction(transactionEnCours.IdTransaction);

                                // A direct invoice always marks the lead as won, whatever its
                                // previous type.
                                Activite.Lead newlead = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLeadParIdActivite(actins.IdActivite);
                                newlead.typeLead = Activite.Lead.TypeLead.leadgagne;
                                newlead.Update();

                                // The last note is closed so that the won lead leaves no pending
                                // follow-up.
                                lastnote.Statut = true;
                                lastnote.StatutNote = Activite.Status.complete;
                                lastnote.DateDu = null;
                                lastnote.Update();
                            }
                        }
                    }

                    // A new transaction always logs its creation. When credit was authorized, it
                    // also logs who authorized it.
                    SuiviTransaction.Entete suivi = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleTransaction, transactionEnCours.IdSuccursale);
                    // Logged with the current user and the transaction's branch.
                    suivi.Insert();

                    // The approval entry names the approving user, not the current user.
                    if (autoriserCreditPar > 0)
                    {
                        SuiviTransaction.Entete suivi2 = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, autoriserCreditPar, SuiviTransaction.ActionPosee.autorisePar, transactionEnCours.IdSuccursale);
                        suivi2.Insert();
                    }


                    // Every type other than cancelled and quote gets its invoice placeholder in
                    // the invoice list right away.
                    if (typeEnCours != Transaction.TypeDeTransaction.annule
                       && typeEnCours != Transaction.TypeDeTransaction.soumission)
                    {
                        // The placeholder has id 0 and the transaction's invoice string. It
                        // replaces the combo's data source, so any earlier list is dropped.
                        List<Transaction.Facture> lstFacture = new List<Facture>();
                        lstFacture.Add(new Transaction.Facture(0, this.transactionEnCours.IdTransaction, this.transactionEnCours.StrFacture, 0));
                        this.cmbFacture.DataSource = lstFacture;
                    }

                    // Runs only after the first insert, with the same settings instance used
                    // above.
                    DebloquerChamps(param);

                    // A transaction made from a service call is linked to that call. Otherwise it
                    // is linked to the transaction it came from. Each id is reset so a second save
                    // does not link it again.
                    if (IdAppelService > 0)
                    {
                        // The service call link takes precedence. When a call id is set, the
                        // initial transaction id is not linked in this save.
                        Entites.AppelService.LierAsTransaction(IdAppelService, transactionEnCours.IdTransaction);
                        // Reset so that a later save of the same form does not link the call
                        // again.
                        IdAppelService = 0;
                    }
                    else if (IdTransactionInitiale > 0)
                    {
                        // Links the source transaction to the new one through a separate record.
                        Transaction.Extra lien = new Transaction.Extra(IdTransactionInitiale, transactionEnCours.IdTransaction);
                        lien.Insert();
                        // Reset for the same reason as the service call id.
                        IdTransactionInitiale = 0;
                    }

                    if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
                    {
                        // For the distributor module, every new transaction gets a transport row.
                        // The row uses the client's default agreement, then its first agreement,
                        // and is blank when the client has none.
                        Connexion helper = new Connexion(true);
                        // The connection is opened by hand and shared by the agreement read and
                        // the transport insert, then closed and disposed at the end of this block.
                        helper.MySqlCommande.Connection.Open();
                        // The agreements are read through the opened command, for the
                        // transaction's client.
                        List<Comptabilite.Client.EntenteTransport> lstEntentes = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetEntentesTransport(helper.MySqlCommande, transactionEnCours.IdClient);
                        // The agreement flagged as default is preferred. When there are several,
                        // the first flagged one in the list is used.
                        Comptabilite.Client.EntenteTransport defaut = lstEntentes.Find(ent => ent.Defaut);
                        // With no default, the first agreement in the list is used.
                        if (defaut == null && lstEntentes.Count > 0) defaut = lstEntentes.First();

                        if (defaut != null)
                        {
                            // The transport row copies the agreement's supplier, frequency,
                            // payment mode, charge and pickup.
                            Transaction.Transport nouveau = new Transaction.Transport(0, transactionEnCours.IdTransaction);
                            nouveau.IdFournisseur = defaut.IdFournisseur;
                            nouveau.IdFrequence = defaut.IdFrequence;
                            nouveau.ModePaiement = defaut.ModePaiement;
                            nouveau.Charge = defaut.ChargeTransport;
                            nouveau.Cueillette = (defaut.Cueillette);
                            // The insert uses the command opened above, not a connection of its
                            // own.
                            nouveau.Insert(helper.MySqlCommande);
                        }
                        else
                        {
                            // A row with only the transaction id, so every new transaction in this
                            // module has a transport row.
                            Transaction.Transport nouveau = new Transaction.Transport(0, transactionEnCours.IdTransaction);
                            nouveau.Insert(helper.MySqlCommande);
                        }
                        // Closed and disposed only when the steps above finish without an
                        // exception.
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                    }


                }
                else
                {
                    // Writes all the header values copied from the form. Logs and related updates
                    // follow, based on the values captured before the copy.
                    transactionEnCours.Update();

                    // Every invoice of the transaction gets its address rebuilt on each update,
                    // not only when the address or the client changed.
                    List<Transaction.Facture> lstFacture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(transactionEnCours.IdTransaction);
                    if (lstFacture.Count > 0)
                    {
                        foreach (Transaction.Facture fact in lstFacture)
                        {
                            // An existing address is replaced by a new object with the same
                            // invoice id and then updated, so all four lines are rewritten.
                            Transaction.Facture.Adresse adresseFacture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetAdresseFacture(fact.IdFacture);

                            // Invoice addresses follow the ship-to lines when either of the first
                            // two lines is filled. Otherwise they are rebuilt from the client's
                            // billing address as name, street, and "City (Province), Postal code".
                            if (!string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA1) || !string.IsNullOrWhiteSpace(transactionEnCours.ExpedieA2))
                            {
                                if (adresseFacture == null)
                                {
                                    // The four ship-to lines are copied as they are, including
                                    // empty third or fourth lines.
                                    adresseFacture = new Transaction.Facture.Adresse(fact.IdFacture, transactionEnCours.ExpedieA1, transactionEnCours.ExpedieA2, transactionEnCours.ExpedieA3, transactionEnCours.ExpedieA4);
                                    adresseFacture.Insert();
                                }
                                else
                                {
                                    // Built the same way as for the insert. Only the write call
                                    // differs.
                                    adresseFacture = new Transaction.Facture.Adresse(fact.IdFacture, transactionEnCours.ExpedieA1, transactionEnCours.ExpedieA2, transactionEnCours.ExpedieA3, transactionEnCours.ExpedieA4);
                                    adresseFacture.Update();
                                }
                            }
                            else
                            {
                                // A company uses its name alone. Any other client type uses the
                                // first name, a space and the last name.
                                string nom = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                                string adresse = client.Adresse;
                                // The province name is looked up by id, and the postal code
                                // follows the comma. The fourth line is left empty.
                                string nouvelleadresse2 = client.Ville + " (" + Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince) + "), " + client.CodePostal;
                                if (adresseFacture == null)
                                {
                                    // The client's address is written when neither of the first
                                    // two ship-to lines is filled.
                                    adresseFacture = new Transaction.Facture.Adresse(fact.IdFacture, nom, adresse, nouvelleadresse2, string.Empty);
                                    adresseFacture.Insert();
                                }
                                else
                                {
                                    // The same rebuilt address overwrites the existing one.
                                    adresseFacture = new Transaction.Facture.Adresse(fact.IdFacture, nom, adresse, nouvelleadresse2, string.Empty);
                                    adresseFacture.Update();
                                }
                            }
                        }
                    }

                    // A change of client is carried to every record that refers to this
                    // transaction by client.
                    if (oldIdClient != transactionEnCours.IdClient)
                    {
                        // The invoices are read again here, separately from the address loop
                        // above.
                        List<Transaction.Facture> lstFactureUp = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFacturesParTransaction(transactionEnCours.IdTransaction);
                        foreach (Transaction.Facture fact in lstFactureUp)
                        {
                            // Invoices are billed to the bill-to client when one is set and
                            // positive, and to the client itself otherwise.
                            fact.UpdateClient(client.IdClient, client.IdFacturerA == null || client.IdFacturerA <= 0 ? client.IdClient : client.IdFacturerA.Value);
                        }
                        // The installation assignments are matched by reference and take the
                        // client number, not the id.
                        Entites.InstallationAssignation.UpdateClientParReference(transactionEnCours.Reference, client.Numero);
                        // Customer payments recorded on this transaction are moved to the new
                        // client.
                        Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.UpdateClientParTransaction(transactionEnCours.IdTransaction, transactionEnCours.IdClient);
                        // One tracking entry records the client change, without the old or new
                        // value.
                        SuiviTransaction.Entete suivi = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementClient, transactionEnCours.IdSuccursale);
                        suivi.Insert();
                    }

                    if (oldVendeur != transactionEnCours.IdUsagerVendeur)
                    {
                        // The installations and supplier orders are matched by reference and take
                        // the new seller id.
                        Entites.InstallationAssignation.UpdateVendeurParReference(transactionEnCours.Reference, transactionEnCours.IdUsagerVendeur);
                        Entites.Singleton.GetInstance.GetDatabase.GetFacturation.UpdateVendeurDansCommandeFournisseur(transactionEnCours.Reference, transactionEnCours.IdUsagerVendeur);

                        // The entry is logged under the current user, and the approver follows as
                        // a separate entry.
                        SuiviTransaction.Entete suivi = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementVendeur, transactionEnCours.IdSuccursale);
                        suivi.Insert();
                        // A seller change that needed approval also logs who approved it. The
                        // value is reset so the next save does not log it again.
                        if (autoriseParChangementVendeur > 0)
                        {
                            suivi = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, autoriseParChangementVendeur, SuiviTransaction.ActionPosee.autorisePar, transactionEnCours.IdSuccursale);
                            suivi.Insert();
                            autoriseParChangementVendeur = 0;
                        }
                    }

                    // Only the date part is compared, so a new time on the same day logs nothing.
                    if (oldDateTransac.Date != transactionEnCours.DateTransaction.Date)
                    {
                        SuiviTransaction.Entete suivi = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementDateTransac, transactionEnCours.IdSuccursale);
                        // The comment records old and new dates in short date format, for example
                        // "01/03/2024 -> 05/03/2024" with a day-first culture.
                        suivi.Commentaire = oldDateTransac.ToShortDateString() + " -> " + transactionEnCours.DateTransaction.ToShortDateString();
                        suivi.Insert();
                    }

                    // The full nullable values are compared. A transaction loaded with a null
                    // required date and saved with none now holds year 1, so this step logs a
                    // change for it.
                    if (datereq != transactionEnCours.DateRequise)
                    {
                        SuiviTransaction.Entete suivi = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementDateRequise, transactionEnCours.IdSuccursale);
                        // A null side is written as empty text. A stored year-1 value is printed
                        // as a date.
                        suivi.Commentaire = (datereq == null ? string.Empty : datereq.Value.ToShortDateString()) + " -> " + (transactionEnCours.DateRequise == null ? string.Empty : transactionEnCours.DateRequise.Value.ToShortDateString());
                        suivi.Insert();
                    }

                    // The branch change is logged under the new branch.
                    if (oldIdSucc != transactionEnCours.IdSuccursale)
                    {
                        SuiviTransaction.Entete suivi = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementSuccursale, transactionEnCours.IdSuccursale);
                        suivi.Insert();
                    }

                    // A change to the first two ship-to lines offers to move upcoming schedule
                    // entries to the new location. The location is kept as the two lines joined by
                    // a space.
                    if (oldExpedieA3 != transactionEnCours.ExpedieA1 || oldExpedieA4 != transactionEnCours.ExpedieA2)
                    {
                        // For example, "12 MAIN ST" and "TOWN, QC" are joined as "12 MAIN ST TOWN,
                        // QC". Schedule entries are compared with that exact text.
                        string nouvelleadresse = transactionEnCours.ExpedieA1 + " " + transactionEnCours.ExpedieA2;

                        // A dedicated connection for the schedule read and updates, closed and
                        // disposed at the end of this block.
                        Connexion helper = new Connexion(true);
                        helper.MySqlCommande.Connection.Open();

                        // Only upcoming schedule entries for this transaction are read, so past
                        // entries keep their location.
                        List<Horaire> lstHoraire = Entites.Singleton.GetInstance.GetDatabase2.GetHoraire.GetLstProchainHoraireParIdTransaction(helper.MySqlCommande, transactionEnCours.IdTransaction);
                        // The user is asked only when at least one entry has a different location.
                        if (lstHoraire.Count(h => h.Lieu != nouvelleadresse) > 0)
                        {
                            string message = "Voulez-vous remplacer le lieu actuellement associé aux dates à l’horaire par le «Expédié à» de cette transaction?";
                            if (Langue.IsAnglais()) message = "Do you want to replace the location currently associated with the dates on the schedule with the “Delivered to”  for this transaction?";
                            // The question is asked once for all entries. Answering No leaves
                            // every entry unchanged.
                            if (MessageBox.Show(message, "Attention",
                                MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                            {
                                // Only entries whose location differs are updated, each through
                                // the shared command.
                                lstHoraire.FindAll(h => h.Lieu != nouvelleadresse).ForEach(delegate (Horaire h)
                                {
                                    h.Lieu = nouvelleadresse;
                                    h.Update(helper.MySqlCommande);
                                });
                            }
                        }

                        // Closed whether or not the user accepted the change, when no exception
                        // occurs.
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                    }
                }

                // A contractor project that is still in quote moves to in progress when it gets a
                // sales order or an invoice.
                if (transactionEnCours.IdProjetContracteur > 0 && (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente ||
                    transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.facture ||
                    transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte))
                {
                    // The cast is safe here because the condition above has checked that the id is
                    // greater than 0.
                    ProjetContracteur projet = Entites.Singleton.GetInstance.GetDatabase.GetProjet.GetProjet((int)transactionEnCours.IdProjetContracteur);
                    // Only a project still in the quote stage is moved forward. Later statuses are
                    // not changed.
                    if (projet.StatutProjet == ProjetContracteur.Statut.ensoumission)
                    {
                        projet.StatutProjet = ProjetContracteur.Statut.encours;
                        projet.Update();
                    }
                }

                // A selected invoice with a positive id gets its note and retention saved. The
                // placeholder with id 0 does not.
                if (cmbFacture.SelectedValue != null && Convert.ToInt32(cmbFacture.SelectedValue) > 0)
                {
                    // The retention is entered as a percent and stored as a fraction, so 5 becomes
                    // 0.05.
                    decimal? retenue = (Methodes.champDecimal(txtRetenueFacture.Text) / 100);
                    // The invoice note is stored trimmed, and the retention is stored as a
                    // fraction.
                    Entites.Singleton.GetInstance.GetDatabase.GetFacturation.UpdateNoteEtRetenue(Convert.ToInt32(cmbFacture.SelectedValue), txtNoteFacture.Text.Trim(), retenue);
                }


                // The import runs on any save while an online order is attached, and the order is
                // cleared at the end, so a single save imports it once.
                if (CommandeEnLigne != null)
                {
                    // A separate settings instance for the second store's sync type and the
                    // inventory-only option.
                    Parametre.ParametreEnLigne param2 = new Parametre.ParametreEnLigne();
                    Parametre.Configuration confi = new Parametre.Configuration();

                    // Grouped logistics applies when the order's store syncs through the group or
                    // through the main branch. Each store has its own sync setting.
                    bool logistiqueMaison = (CommandeEnLigne.BoutiqueDeLaCommandeEnLigne == ShopifySync.Synchronisation.Boutique.Magasin1 && param.EnLigne == Parametre.VentesEnLigne.parLeRegroupement) ||
                                          (CommandeEnLigne.BoutiqueDeLaCommandeEnLigne == ShopifySync.Synchronisation.Boutique.Magasin2 && param2.TypeSyncBoutique2 == Parametre.VentesEnLigne.parLeRegroupement) ||
                                          (CommandeEnLigne.BoutiqueDeLaCommandeEnLigne == ShopifySync.Synchronisation.Boutique.Magasin1 && param.EnLigne == Parametre.VentesEnLigne.parLaSuccursalePrincipale) ||
                                          (CommandeEnLigne.BoutiqueDeLaCommandeEnLigne == ShopifySync.Synchronisation.Boutique.Magasin2 && param2.TypeSyncBoutique2 == Parametre.VentesEnLigne.parLaSuccursalePrincipale);

                    // Only for this grouping is the generated order reported back to the group
                    // API, and only the first time.
                    if (isnew && Entites.Singleton.GetInstance.RegroupementDuClient == Client.ControleRensatix.Regroupement.solvaria)
                    {
                        // Sent only on the first save, because isnew is false on any later save.
                        RegroupementApi.UpdateBVGenere(CommandeEnLigne.ShopifyOrder.id, transactionEnCours.IdTransaction);
                    }

                    // Each store line becomes one transaction line, matched to a local product
                    // when possible.
                    foreach (ShopifySync.Poco.Order.Line_Items ligne in CommandeEnLigne.ShopifyOrder.line_items)
                    {
                        // These are reset for each line, so a product, stock or category found for
                        // one line does not carry over to the next.
                        Produit prod = null;
                        Stock stck = null;
                        Categories cat = null;

                       

                        // When the store syncs through the group or the main branch, or syncs
                        // stock only, products are matched by SKU. Otherwise they are matched by
                        // variant id first and then by store product id.
                        if (param.EnLigne == Parametre.VentesEnLigne.parLeRegroupement || logistiqueMaison || param.EnLigne == Parametre.VentesEnLigne.parLaSuccursalePrincipale || param2.SynchroniserSeulementInventaire)
                        {
                            // Lines with no SKU stay unmatched and get their cost from the store
                            // instead.
                            if (!string.IsNullOrWhiteSpace(ligne.sku)) prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(ligne.sku);
                        }
                        else
                        {
                            if (ligne.variant_id != null)
                            {
                                // The variant is matched per store, so the same variant id in the
                                // other store does not match.
                                Produit.Option.Combinaison combi = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetCombinaisonParShopifyId(ligne.variant_id.Value, CommandeEnLigne.BoutiqueDeLaCommandeEnLigne);
                                // A combination with no product id, or a product id of 0, leaves
                                // the line unmatched at this step.
                                if (combi != null && combi.IdProduit != null && combi.IdProduit > 0) prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(combi.IdProduit.Value);
                            }

                            if (ligne.product_id != null && prod == null)
                            {
                                // Tried only when the variant found no product. The stock found
                                // here is kept for the line, not just its product.
                                stck = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParShopifyId(ligne.product_id.Value, CommandeEnLigne.BoutiqueDeLaCommandeEnLigne);
                                // The product is read through the stock id.
                                if (stck != null) prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stck.id);
                            }
                        }

                       



                        // The cost stays 0 when nothing below sets it.
                        decimal cout = 0;
                        // The container size stays 0 when no stock is found, which turns off the
                        // container conversions below.
                        decimal cdc = 0;
                        int? idFournisseur = null;
                        if (prod != null)
                        {
                            // The category comes from the cached list. A product whose category is
                            // not in the list has no category, which turns off reservation below.
                            cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                            // A stock already found by store product id is kept. Otherwise the
                            // product's latest stock is used.
                            if (stck == null) stck = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(prod.id);
                            // Categories that reserve stock are costed at the product's average
                            // cost. Otherwise the purchase cost of the latest stock is used. A
                            // current promotion then overrides both.
                            if (cat != null && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable) cout = Convert.ToDecimal(prod.coutMoyen);
                            else if (stck != null) cout = Convert.ToDecimal(stck.coutAchat);

                            // The container size and the supplier both come from the stock, so a
                            // product with no stock has neither.
                            if (stck != null)
                            {
                                // By default the container size comes from the stock. For products
                                // sold in multiples it is replaced by the multiple, which becomes
                                // 0 when the multiple is null, and a size of 0 turns off the
                                // conversions below.
                                cdc = Convert.ToDecimal(stck.ContenantTotal);

                                if (prod.ControleQuantite == Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                                {
                                    // For example, a product sold in multiples of 6 gets a size of
                                    // 6, whatever the stock's container total.
                                    cdc = Convert.ToDecimal(prod.EnMultipleDe ?? 0);
                                }

                                // The supplier is found by the stock's supplier number, and the id
                                // stays null when no supplier matches.
                                Fournisseur four = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(stck.fournisseur);
                                if (four != null) idFournisseur = four.IdFournisseur;
                            }

                            // A year-1 date means that bound is not set. A promotion with no end
                            // date stays active. After the end date, the promotional cost can
                            // still apply until the separate cost end date, but only when that
                            // cost is positive.
                            if (prod.DuPromotion.Date != new DateTime(1, 1, 1) && DateTime.Now.Date >= prod.DuPromotion.Date)
                            {
                                // An end date of year 1 means no end, so a started promotion
                                // without an end applies.
                                if (prod.AuPromotion.Date == new DateTime(1, 1, 1) || DateTime.Now.Date <= prod.AuPromotion.Date)
                                {
                                    // Any non-zero promotional cost replaces the cost here, while
                                    // the branch after the end date needs a positive cost.
                                    if (prod.CoutPromotion != 0) cout = Convert.ToDecimal(prod.CoutPromotion);
                                }
                                else if (prod.FinPromoCoutant != null && DateTime.Now.Date <= prod.FinPromoCoutant.Value.Date)
                                {
                                    // For example, a promotion ending on the 10th with a cost end
                                    // on the 15th still costs the line at the promotional cost on
                                    // the 12th.
                                    if (prod.CoutPromotion > 0) cout = Convert.ToDecimal(prod.CoutPromotion);
                                }
                            }
                        }
                        else
                        {
                            // A line that matches no local product gets its unit cost from the
                            // store's GraphQL API. The call waits synchronously for the response.
                            // The cost stays 0 when any level of the response is missing.
                            ShopifySync.Synchronisation sinc = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
                            // The online settings are read from the database before the HTTP
                            // client is built for the order's store.
                            ShopifySync.Poco.Parametre param3 = sinc.GetParametreEnLigne();
                            // The client is built for the store of this order, so each store is
                            // queried with its own settings.
                            HttpClient client2 = sinc.BuildHttpClientGraphQL(param3, CommandeEnLigne.BoutiqueDeLaCommandeEnLigne);

                            // The query asks for the unit cost of the line's variant, identified
                            // by its global id.
                            String query = "{ productVariant(id:\"gid://shopify/ProductVariant/" + ligne.variant_id.ToString() + "\") { inventoryItem { unitCost { amount } } } }";
                            // The send call returns the response directly, so the line waits for
                            // it.
                            HttpResponseMessage responsemessage = sinc.GraphClientSendAsync(client2, query);
                            // .Result blocks until the body is read, which holds up the form's
                            // thread during the call.
                            ShopifySync.Synchronisation.RootObjectGraphQL rootobject = responsemessage.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;

                            // Each level is checked for null, so a missing variant or cost leaves
                            // the cost at 0.
                            if (rootobject.data != null && rootobject.data.productvariant != null && rootobject.data.productvariant.inventoryItem != null && rootobject.data.productvariant.inventoryItem.unitCost != null)
                            {
                                // The cost text is parsed with the same decimal helper used for
                                // other store amounts.
                                cout = Methodes.champDecimal(rootobject.data.productvariant.inventoryItem.unitCost.amount);
                            }
                        }

                        // The line number is taken from the database before each insert, so lines
                        // added in this loop get increasing numbers.
                        Transaction.Detail detail = new Transaction.Detail(0, transactionEnCours.IdTransaction, null, Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProchaineLigne(transactionEnCours.IdTransaction));
                        // The store line id is kept on the transaction line.
                        detail.ShopifyID = ligne.id;
                        detail.Cout = cout;
                        // Matched lines use the product description in the client's language,
                        // while unmatched lines keep the store name in uppercase.
                        detail.Description = prod != null ? (clientTransac.LangueDuClient == Parametre.Langue.anglais ? prod.descriptionAn : prod.descriptionFr) : ligne.name.ToUpper();
                        // The supplier id stays null for unmatched lines and products without a
                        // stock.
                        detail.IdFournisseur = idFournisseur;
                        if (prod != null) detail.IdProduit = prod.id;
                        if (stck != null) detail.IdStock = stck.id;
                        // The product's unit, which the grouped-logistics step below may replace.
                        if (prod != null) detail.IdUniteMesure = prod.uniteMesure;


                        // The store price, before any container, lot or discount adjustment.
                        detail.Prix = Methodes.champDecimal(ligne.price);
                        // Without a stock, the regular price equals the store price.
                        detail.PrixRegulier = (stck != null ? Convert.ToDecimal(stck.PrixDetail) : detail.Prix);

                        // The transport provision is added to the cost in the daily log below.
                        if (stck != null) detail.ProvisionTransport = Convert.ToDecimal(stck.prixTransport);

                        // The store quantity, before any lot or container conversion.
                        detail.QteVendue = Methodes.champDecimal(ligne.quantity);
                        decimal qteReserveDispo = 0;
                        RegroupementApi.ProduitSiegeSocial prod_regroupement = null;

                        // Lot selling applies only outside grouped logistics. That case uses the
                        // head-office product instead.
                        if (stck != null && stck.SeVendEnLot && !logistiqueMaison)
                        {
                            // The branch inventory for this stock, read from the database without
                            // caching.
                            Entites.GetDatabase.StructInventaire inv = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(detail.IdStock.Value, transactionEnCours.IdSuccursale, false);

                            // A zero available quantity leaves the price as the store price.
                            if (inv.disponible != 0)
                            {
                                qteReserveDispo = inv.disponible;
                                // When the stock sells as a lot outside the grouped-logistics
                                // case, the whole store line price is spread over the quantity
                                // available in the branch, and that quantity becomes the quantity
                                // sold. For example, 60.00 with 12 available gives 5.00 each for
                                // 12. If nothing is available, the price stays the store price and
                                // the quantity becomes 0.
                                detail.Prix = Math.Round(Methodes.champDecimal(ligne.price) / inv.disponible, 2, MidpointRounding.AwayFromZero);
                                // The regular price is reset from the stock along with the new
                                // price.
                                detail.PrixRegulier = (stck != null ? Convert.ToDecimal(stck.PrixDetail) : detail.Prix);
                            }

                            // This runs even when the available quantity is 0, so the line is then
                            // inserted with a quantity of zero.
                            detail.QteVendue = inv.disponible;
                        }
                        else if(logistiqueMaison)
                        {
                            // The head-office product is looked up by the local product number.
                            if (prod != null) prod_regroupement = RegroupementApi.GetProduitSiegeSocialBySku(prod.numero);
                            // Without a head-office product, the local container size is used,
                            // provided the product controls quantity and has a positive size.
                            if(prod_regroupement == null && prod != null && prod.ControleQuantite != ControleDeLaQuantite.aucun && cdc > 0)
                            {
                                // Store quantities are counted in containers. Here they are turned
                                // into base units: the price is divided by the container size and
                                // the quantity is multiplied by it. For example, 2 boxes at 24.00
                                // with 4 per box gives 8 units at 6.00. Prices are rounded to 2
                                // decimals and quantities to 4.
                                detail.Prix = Math.Round(Methodes.champDecimal(ligne.price) / cdc, 2, MidpointRounding.AwayFromZero);
                                // The regular price comes from the stock, not from the converted
                                // price.
                                detail.PrixRegulier = (stck != null ? Convert.ToDecimal(stck.PrixDetail) : detail.Prix);
                                // The quantity is rounded to 4 decimals. For example, 3 at 0.125
                                // per unit gives 0.375.
                                detail.QteVendue = Math.Round(ligne.quantity * cdc, 4, MidpointRounding.AwayFromZero);
                            }
                            else if(prod_regroupement != null && prod_regroupement.ControleQuantiteVendue != ControleDeLaQuantite.aucun && prod_regroupement.ContenantTotal > 0)
                            {
                                // The head-office product, when it is found, takes precedence over
                                // the local container size for grouped logistics. The same
                                // conversion is done with its container total.
                                detail.Prix = Math.Round(Methodes.champDecimal(ligne.price) / prod_regroupement.ContenantTotal, 2, MidpointRounding.AwayFromZero);
                                // As in the local branch, the regular price is the stock's retail
                                // price.
                                detail.PrixRegulier = (stck != null ? Convert.ToDecimal(stck.PrixDetail) : detail.Prix);
                                // For example, 2 store units with a head-office total of 12 give
                                // 24 units.
                                detail.QteVendue = Math.Round(ligne.quantity * prod_regroupement.ContenantTotal, 4, MidpointRounding.AwayFromZero);
                            }

                            // A head-office unit type other than none replaces the product's unit.
                            if(prod_regroupement != null && prod_regroupement.TypeUniteMesure != Mesure.TypeUniteMesure.na)
                            {
                                // The unit is found first by type in the cached list.
                                Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.TypeMesure == prod_regroupement.TypeUniteMesure);
                                if(mesure == null && !string.IsNullOrWhiteSpace(prod_regroupement.CodeMesure))
                                    mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => (!string.IsNullOrWhiteSpace(m.Code) && m.Code.ToUpper() == prod_regroupement.CodeMesure.ToUpper()) || (!string.IsNullOrWhiteSpace(m.CodeAn) && m.CodeAn.ToUpper() == prod_regroupement.CodeMesure.ToUpper()));
                                // With no match, the product's unit from above stays.
                                if (mesure != null) detail.IdUniteMesure = mesure.Id;
                            }
                        }
                        else if (prod != null && prod.ControleQuantite != ControleDeLaQuantite.aucun && cdc > 0)
                        {
                            // The conversion used outside grouped logistics. For example, 30.00
                            // for a case of 6 gives 5.00 each, and 1 case gives a quantity of 6.
                            detail.Prix = Math.Round(Methodes.champDecimal(ligne.price) / cdc, 2, MidpointRounding.AwayFromZero);
                            // The regular price comes from the stock.
                            detail.PrixRegulier = (stck != null ? Convert.ToDecimal(stck.PrixDetail) : detail.Prix);
                            // The quantity is rounded to 4 decimals.
                            detail.QteVendue = Math.Round(ligne.quantity * cdc, 4, MidpointRounding.AwayFromZero);
                        }

                        // The regular price is never kept below the selling price, so a line never
                        // shows a negative markdown.
                        if (detail.PrixRegulier < detail.Prix && detail.PrixRegulier != null && detail.Prix != null) detail.PrixRegulier = detail.Prix;

                        // Only categories in the stock-generating mode check the projected stock.
                        if (stck != null && cat != null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                        {
                            // Read after any conversion, so the quantity compared is the converted
                            // one.
                            Entites.GetDatabase.StructInventaire inv = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, transactionEnCours.IdSuccursale, false);

                            // The stock link is dropped when the stock that can be projected is
                            // smaller than the quantity sold. For example, 10 on hand − 4 reserved
                            // + 2 on order = 8, which is less than 9 sold. In that case the line
                            // is saved without a stock, and the later reservation step then skips
                            // it.
                            if ((inv.enmain - inv.reserve + inv.encommande) < detail.QteVendue)
                            {
                                // Clearing the local stock also turns off the reservation and
                                // ignore-reserve steps for this line.
                                stck = null;
                                detail.IdStock = null;
                            }
                        }

                        // A single allocation is handled through its discount application. Several
                        // allocations are handled by the loop below.
                        if (ligne.discount_allocations != null && ligne.discount_allocations.Length == 1)
                        {

                            // A zero amount is skipped, so it sets neither a discount nor a note.
                            if (Methodes.champDecimal(ligne.discount_allocations[0].amount) != 0)
                            {
                                // The allocation's index picks the order-level discount that
                                // produced it.
                                int count = ligne.discount_allocations[0].discount_application_index;
                                ShopifySync.Poco.Order.Discount_Applications rabais = CommandeEnLigne.ShopifyOrder.discount_applications[count];
                                // A percentage is kept as a fraction on the line. For example, 15
                                // gives 0.15, and the price stays the same.
                                if (rabais.value_type == "percentage")
                                    detail.Escompte = Methodes.champDecimal(rabais.value) / 100;
                                else if (rabais.value_type == "fixed_amount" && (rabais.allocation_method != "across" || rabais.target_selection != "all" || rabais.type != "discount_code"))
                                {
                                    decimal valeurrabaistotal = Methodes.champDecimal(ligne.discount_allocations[0].amount);
                                    // A fixed amount is spread over the quantity actually
                                    // recorded, which may already be multiplied by the container
                                    // size above. For example, 5.00 off a line of 3 units takes
                                    // 1.67 off each unit price. The rounding means the total taken
                                    // off can differ from the store amount by a few cents. A null
                                    // quantity counts as 1.
                                    decimal valeurrabaislunit = Math.Round(valeurrabaistotal / (decimal)(detail.QteVendue ?? 1), 2, MidpointRounding.AwayFromZero);
                                    // The per-unit amount is taken off the price, so a total of
                                    // 5.00 over 2 units takes 2.50 off each.
                                    detail.Prix -= valeurrabaislunit;
                                }

                                // The title replaces the note, which is empty at this point.
                                if (!string.IsNullOrWhiteSpace(rabais.title)) detail.Note = rabais.title;
                            }
                        }
                        else if (ligne.discount_allocations != null && ligne.discount_allocations.Length > 1)
                        {
                            // The base price is saved before any discount, and a null price counts
                            // as 0.
                            decimal prixUnitaire = (decimal)(detail.Prix ?? 0);
                            foreach (ShopifySync.Poco.Order.Discount_Allocations rabais in ligne.discount_allocations)
                            {
                                // Allocations with a zero amount are skipped so that they leave no
                                // note.
                                if (Methodes.champDecimal(rabais.amount) == 0) continue;
                                // Each allocation's index picks its order-level discount.
                                ShopifySync.Poco.Order.Discount_Applications disc = CommandeEnLigne.ShopifyOrder.discount_applications[rabais.discount_application_index];

                                if (disc.value_type == "percentage")
                                {
                                    // Each percentage is taken from the unit price saved before
                                    // the loop, not from the running price, so percentages add up
                                    // instead of compounding. For example, 100.00 with 10 % and 5
                                    // % gives 100.00 − 10.00 − 5.00 = 85.00, not 85.50.
                                    detail.Prix -= Math.Round(prixUnitaire * (Methodes.champDecimal(disc.value) / 100), 2, MidpointRounding.AwayFromZero);
                                }
                                else if (disc.value_type == "fixed_amount")
                                {
                                    // In this loop, every fixed amount is taken off the line
                                    // price, with no test on how it is allocated.
                                    decimal valeurrabaistotal = Methodes.champDecimal(rabais.amount);
                                    // A null quantity counts as 1, as in the single-discount case.
                                    decimal valeurrabaislunit = Math.Round(valeurrabaistotal / (decimal)(detail.QteVendue ?? 1), 2, MidpointRounding.AwayFromZero);
                                    detail.Prix -= valeurrabaislunit;
                                }

                                // All discount titles are kept in the note, separated by commas.
                                if (!string.IsNullOrWhiteSpace(disc.title) && string.IsNullOrWhiteSpace(detail.Note)) detail.Note = disc.title;
                                else if(!string.IsNullOrWhiteSpace(disc.title)) detail.Note +=  ", " + disc.title;
                            }
                        }

                        // A "_dimensions_pieces" property is added to the line note. If its JSON
                        // cannot be read, the raw text is used instead, and it replaces any
                        // discount title already in the note.
                        if (ligne.properties.Length > 0)
                        {
                            // The property is found by its text form, so any property whose text
                            // contains the key matches.
                            var monobjet = ligne.properties.ToList().Find(p => p.ToString().Contains("_dimensions_pieces"));
                            if (monobjet != null)
                            {
                                try
                                {
                                    // The property is read as a note whose value holds one or more
                                    // dimension entries.
                                    NoteProduitVenduEnLigne dimension = JsonConvert.DeserializeObject<NoteProduitVenduEnLigne>(monobjet.ToString());
                                    if(dimension != null && dimension.value != null)
                                    {
                                        foreach (string dim in dimension.value)
                                        {
                                            // The label goes before the first dimension, and
                                            // further dimensions are added after a comma. When the
                                            // note already holds a discount title, the dimensions
                                            // follow it without the label.
                                            if (string.IsNullOrWhiteSpace(detail.Note)) detail.Note = (Langue.IsAnglais() ? "Dimension entered by customer : " : "Dimension saisie par le client : ") + dim;
                                            else detail.Note = detail.Note + ", " + dim;
                                        }
                                    }
                                }
                                catch (JsonSerializationException)
                                {
                                    detail.Note = (Langue.IsAnglais() ? "Dimension entered by customer : " : "Dimension saisie par le client : ") + monobjet.ToString();
                                }
                            }
                        }

                        // The line is inserted before the daily log and the reservation, which use
                        // its id and stock.
                        detail.Insert();

                        // Null values count as 0, so a missing quantity gives zero amounts.
                        decimal qteApriori = detail.QteVendue ?? 0;
                        decimal provisionTransport = detail.ProvisionTransport ?? 0;
                        decimal prixvente = detail.Prix ?? 0;
                        decimal pourcentEscompte = detail.Escompte ?? 0;
                        // These figures feed the daily log. The net sale is the quantity times the
                        // discounted unit price rounded to cents. For example, 2 × round(10.00 −
                        // 10.00 × 0.15) = 2 × 8.50 = 17.00. The cost is 2 × (4.00 + 0.50
                        // transport) = 9.00.
                        decimal valeurescompte = Math.Round(qteApriori * Math.Round(prixvente - prixvente * pourcentEscompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        // The cost uses the local cost variable, which holds the same value as the
                        // line's cost.
                        decimal valeurtotaletransaction = Math.Round(qteApriori * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);

                        // One daily entry is written per imported line, with the new-line action.
                        Transaction.DuJour duj = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, valeurtotaletransaction, valeurescompte, transactionEnCours.TypeTransaction, Transaction.DuJour.ActionPosee.nouveauDetail, transactionEnCours.IdSuccursale);
                        duj.Insert();

                        // Reservation runs only for a new transaction with stock, a category that
                        // manages stock, and a product that does not skip reserve. A product that
                        // skips reserve in a category that reserves available stock gets an
                        // "ignore reserve" record instead.
                        if (cat != null && stck != null && !prod.IgnorerReserve && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            // The stock id is not null here, because the condition checks the
                            // local stock and the line's stock is cleared together with it.
                            Entites.GetDatabase.StructInventaire inventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(detail.IdStock.Value, transactionEnCours.IdSuccursale, false);
                            if (isnew)
                            {
                                // Reservation runs only on the first save, because isnew is false
                                // on later saves.
                                Methodes.QteAPrioriserPourNouveauDetail(inventaire, detail, cat, transactionEnCours.IdSuccursale, null, transactionEnCours.IdSuccursale);
                            }
                        }
                        else if (cat != null && stck != null && prod.IgnorerReserve && cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                        {
                            if (isnew)
                            {
                                // The record ties the line to the branch and is created only on
                                // the first save.
                                Transaction.Detail.IgnorerReserve ignorer = new Transaction.Detail.IgnorerReserve(detail.IdLigneTransaction, transactionEnCours.IdSuccursale);
                                ignorer.Insert();
                            }
                        }
                    }

                    // The flag chooses between filling the ship-to lines from the order and
                    // marking store pickup.
                    bool expedieA3 = false;

                    // Shipping is used when grouped logistics or the head office is active and the
                    // first shipping code starts with "D", or when the merchant ships and has a
                    // shipping address. Otherwise the order is marked as store pickup. The first
                    // shipping line is read only when it exists and has a code.
                    if((logistiqueMaison || Entites.Singleton.GetInstance.GetSiegeSolvariaActif) && CommandeEnLigne.ShopifyOrder.shipping_lines != null && CommandeEnLigne.ShopifyOrder.shipping_lines.Length > 0 &&
                        !string.IsNullOrEmpty(CommandeEnLigne.ShopifyOrder.shipping_lines[0].code) && CommandeEnLigne.ShopifyOrder.shipping_lines[0].code.Substring(0, 1) == "D")
                    {
                        // This test looks only at the first character of the first shipping code.
                        expedieA3 = true;
                    }
                    else if(param.EnLigne == Parametre.VentesEnLigne.parLeMarchand && !Entites.Singleton.GetInstance.GetSiegeSolvariaActif && CommandeEnLigne.ShopifyOrder.shipping_address != null)
                    {
                        // With merchant sales, any shipping address means the order ships.
                        expedieA3 = true;
                    }
                    
                    if (expedieA3)
                    {
                        // The first address line, plus the second after a comma when it is filled.
                        txtExpedieA1.Text = CommandeEnLigne.ShopifyOrder.shipping_address.address1;
                        if (!string.IsNullOrWhiteSpace(CommandeEnLigne.ShopifyOrder.shipping_address.address2)) txtExpedieA1.Text += ", " + CommandeEnLigne.ShopifyOrder.shipping_address.address2;
                        // For example, city "QUEBEC", province code "QC" and ZIP "G1A 1A1" give
                        // "QUEBEC, QC G1A 1A1".
                        txtExpedieA2.Text = CommandeEnLigne.ShopifyOrder.shipping_address.city + ", " + CommandeEnLigne.ShopifyOrder.shipping_address.province_code + " " + CommandeEnLigne.ShopifyOrder.shipping_address.zip;
                    }
                    else txtExpedieA3.Text = Langue.IsAnglais() ? "PICK UP IN STORE" : "CUEILLETTE EN MAGASIN";

                    // A shipping charge line is added only when the first shipping line has a
                    // positive price. It uses the configured shipping product when one is set, and
                    // a generic description otherwise.
                    if (CommandeEnLigne.ShopifyOrder.shipping_lines != null && CommandeEnLigne.ShopifyOrder.shipping_lines.Length > 0 &&
                        Methodes.champDecimal(CommandeEnLigne.ShopifyOrder.shipping_lines[0].price) > 0)
                    {
                        // These are declared anew for the shipping line, separately from the
                        // product loop above.
                        Stock stck = null;
                        Categories cat = null;
                        Produit prod = null;

                        // The configured shipping product is used only when its id is positive.
                        if (Entites.Singleton.GetInstance.Parametre.GetParamEnLigne.IdFraisLivraison > 0)
                            prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(Entites.Singleton.GetInstance.Parametre.GetParamEnLigne.IdFraisLivraison);

                        decimal cout = 0;
                        int? idFournisseur = null;
                        if (prod != null)
                        {

                            cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                            // The product's latest stock supplies its cost and supplier.
                            stck = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(prod.id);

                            // The cost follows the same rule as product lines: average cost for
                            // reserving categories, otherwise the latest purchase cost.
                            if (cat != null && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable) cout = Convert.ToDecimal(prod.coutMoyen);
                            else if (stck != null) cout = Convert.ToDecimal(stck.coutAchat);

                            if (stck != null)
                            {
                                // The supplier is found by the stock's supplier number.
                                Fournisseur four = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(stck.fournisseur);
                                if (four != null) idFournisseur = four.IdFournisseur;
                            }
                        }

                        // The line number comes from the database after the product lines are
                        // inserted, so this line follows them.
                        Detail detail = new Detail(0, transactionEnCours.IdTransaction, null, Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProchaineLigne(transactionEnCours.IdTransaction));
                        // This line uses the user's language, while product lines use the client's
                        // language.
                        if (prod != null) detail.Description = Langue.IsAnglais() ? prod.descriptionAn : prod.descriptionFr;
                        else detail.Description = Langue.IsAnglais() ? "Shipping charges" : "Frais de livraison";
                        detail.Cout = cout;
                        detail.IdFournisseur = idFournisseur;
                        if (prod != null) detail.IdProduit = prod.id;
                        // A stock is linked only for a category that reserves stock, so other
                        // shipping products do not touch inventory.
                        if (cat != null && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable && stck != null) detail.IdStock = stck.id;
                        if (prod != null) detail.IdUniteMesure = prod.uniteMesure;
                        // The first shipping line's price becomes the line price.
                        detail.Prix = Methodes.champDecimal(CommandeEnLigne.ShopifyOrder.shipping_lines[0].price);
                        // The transport provision is added to the cost in the daily log.
                        if (stck != null) detail.ProvisionTransport = Convert.ToDecimal(stck.prixTransport);
                        // A quantity of 1 makes the line total equal the shipping price.
                        detail.QteVendue = 1;
                        // The regular price equals the price, so the line shows no markdown.
                        detail.PrixRegulier = detail.Prix;
                        // The shipping line is inserted and then logged, like the product lines.
                        detail.Insert();

                        decimal qteApriori = detail.QteVendue ?? 0;
                        decimal valeuruniteles = detail.Cout ?? 0;
                        decimal provisiontransport = detail.ProvisionTransport ?? 0;
                        decimal prixvent = detail.Prix ?? 0;
                        decimal escompte = detail.Escompte ?? 0;

                        // For example, 12.50 with no discount gives 12.50 as the net sale.
                        decimal valeurescompt = Math.Round(qteApriori * Math.Round(prixvent - prixvent * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        // For example, a cost of 3.00 with no transport gives 3.00.
                        decimal valeurtotalletransaction = Math.Round(qteApriori * (valeuruniteles + provisiontransport), 2, MidpointRounding.AwayFromZero);

                        // One daily entry for the shipping line, with the new-line action.
                        Transaction.DuJour duj = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now,
                                                                valeurtotalletransaction, valeurescompt, transactionEnCours.TypeTransaction,
                                                                Transaction.DuJour.ActionPosee.nouveauDetail, transactionEnCours.IdSuccursale);
                        duj.Insert();
                    }

                    if (CommandeEnLigne.ShopifyOrder.discount_applications != null && CommandeEnLigne.ShopifyOrder.discount_applications.Length == 1)
                    {
                        // Only an order with exactly one discount application reaches this step.
                        ShopifySync.Poco.Order.Discount_Applications rabais = CommandeEnLigne.ShopifyOrder.discount_applications[0];
                        // This test must stay the exact opposite of the fixed-amount test inside
                        // the line loop. Only a single fixed code applied across every line
                        // becomes one summary line here, and every other discount has already been
                        // applied to each product line.
                        if (rabais.value_type == "fixed_amount" && rabais.allocation_method == "across" && rabais.target_selection == "all" && rabais.type == "discount_code")
                        {
                            // The amount is taken from the first discount code, not from the
                            // application.
                            decimal montantTotal = Methodes.champDecimal(CommandeEnLigne.ShopifyOrder.discount_codes[0].amount);
                            if (montantTotal > 0)
                            {
                                Stock stck = null;
                                Categories cat = null;
                                Produit prod = null;

                                // The configured discount product is used only when its id is
                                // positive.
                                if (Entites.Singleton.GetInstance.Parametre.GetParamEnLigne.IdEscompteSurVente > 0)
                                    prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(Entites.Singleton.GetInstance.Parametre.GetParamEnLigne.IdEscompteSurVente);

                                if (prod != null)
                                {
                                    cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                                    // The stock is used only when the category reserves stock.
                                    stck = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(prod.id);
                                }

                                // The line number follows the shipping line, when there is one.
                                Detail detail = new Detail(0, transactionEnCours.IdTransaction, null, Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProchaineLigne(transactionEnCours.IdTransaction));
                                // Without a discount product, a generic label in the user's
                                // language is used.
                                if (prod != null) detail.Description = Langue.IsAnglais() ? prod.descriptionAn : prod.descriptionFr;
                                else detail.Description = Langue.IsAnglais() ? "DISCOUNT CODE" : "CODE DE RÉDUCTION";
                                if (prod != null) detail.IdProduit = prod.id;
                                if (cat != null && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable && stck != null) detail.IdStock = stck.id;
                                if (prod != null) detail.IdUniteMesure = prod.uniteMesure;
                                // Price and regular price both hold the code amount.
                                detail.Prix = montantTotal;
                                detail.PrixRegulier = montantTotal;
                                // A quantity of −1 with a positive price makes this line subtract
                                // the code amount from the total. For example, a 15.00 code gives
                                // 1 × 15.00 × −1 = −15.00.
                                detail.QteVendue = -1;
                                // The note shows the code as it was entered.
                                detail.Note = "Code : " + rabais.code;
                                // Unlike the product and shipping lines, no daily entry is written
                                // for this line.
                                detail.Insert();
                            }
                        }
                    }

                    // The order note comes from the GraphQL form of the order, while the other
                    // data comes from the REST form.
                    if(!string.IsNullOrWhiteSpace(CommandeEnLigne.ShopifyGraphQLOrder.note))
                    {
                        Detail detail = new Detail(0, transactionEnCours.IdTransaction, null, Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetProchaineLigne(transactionEnCours.IdTransaction));
                        // This text-only line has no price or quantity, and its text is stored in
                        // uppercase.
                        detail.Description = CommandeEnLigne.ShopifyGraphQLOrder.note.ToUpper();
                        detail.Insert();
                    }
                    

                    // The accounting settings decide whether the payment is posted to the general
                    // ledger at once.
                    Parametre.Comptabilite comptabilite = new Parametre.Comptabilite();
                    // The period is found from the transaction date, not from today.
                    Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(transactionEnCours.DateTransaction);


                    // A paid order creates a payment for the order total only when an accounting
                    // period covers the transaction date. Otherwise a message tells the user to
                    // add the payment manually.
                    if (CommandeEnLigne.ShopifyOrder.financial_status == "paid" && periode != null)
                    {
                        // The payment mode is found by the configured online mode and the
                        // transaction's receivable.
                        Recevable.ModePaiement modepaiement = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetModePaiementParIdMPEtIdRec(param.GetParamEnLigne.IdModePaiement, transactionEnCours.IdRecevable);

                        // A missing payment mode stops the payment only for merchant sales. Other
                        // setups go on and look up the mode again further down.
                        if (modepaiement == null && param.EnLigne == Parametre.VentesEnLigne.parLeMarchand)
                        {
                            string message = "Malheureusement le paiement n'a pu être ajouter au bon de vente car la configuration du mode de paiement est incomplète. Avant d'ajouter le paiement manuellement, vous devez configurer le mode de paiement. Pour ce faire, dirigez-vous vers les paramètres système, onglet « Comptabilité », onglet « Recevable », onglet « Mode de paiement ».";
                            if (Langue.IsAnglais()) message = "Unfortunately the payment could not be added to the purchase agreement because the configuration of the payment method is incomplete. Before adding the payment manually, you must configure the payment method. To do this, go to the system settings, \"Accounting\" tab, \"Receivable\" tab, \"Payment method\" tab.";
                            MessageBox.Show(message, "Attention");
                        }
                        else
                        {
                            // The payment takes the order total, the user's branch and the period
                            // found above. Both ledger flags follow the immediate-impact setting.
                            Transaction.Paiement paiement = new Transaction.Paiement(0, 0, transactionEnCours.IdClient, transactionEnCours.IdRecevable, transactionEnCours.IdTransaction, null, param.GetParamEnLigne.IdModePaiement,
                                            Auth.IdSuccursale, false, transactionEnCours.DateTransaction, Methodes.champDecimal(CommandeEnLigne.ShopifyOrder.total_price), null, 0, null, 0, Auth.Usager.Id, 0, periode.IdPeriode, string.Empty, null,
                                            comptabilite.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat, comptabilite.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat, 0);
                            // The payment is marked as coming from the online store.
                            paiement.ShopifyPayment = true;
                            // Inserted first so that the detail can refer to its id.
                            paiement.Insert();

                            // The whole total is applied to this transaction.
                            Transaction.Paiement.Detail detailPaiement = new Transaction.Paiement.Detail(0, paiement.IdPaiement, transactionEnCours.IdTransaction, null, null, Methodes.champDecimal(CommandeEnLigne.ShopifyOrder.total_price), null, null);
                            detailPaiement.Insert();

                            // For grouped logistics, the payment is posted through the group
                            // entry. Otherwise it is posted to the GL account of the payment mode.
                            if (logistiqueMaison)
                            {
                                // The grouped-logistics posting receives only the payment and its
                                // exchange rate.
                                MethodesComptabilite.GenererInscriptionPaiementClientPourEcommRegroupement(paiement, paiement.ExchangeRate);
                            }
                            else
                            {
                                // The mode is read again here, because the earlier lookup can be
                                // null outside merchant sales.
                                Recevable.ModePaiement modepaie = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetModePaiementParIdMPEtIdRec(paiement.IdModePaiement, paiement.IdRecevable);
                                CompteGL comptegl = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(modepaie.IdCompteGL);
                                // The payment is posted with the accounting settings and the
                                // mode's GL account.
                                MethodesComptabilite.GenererInscriptionPaiementClient(paiement, comptabilite, comptegl, paiement.ExchangeRate);
                            }

                            // The payment entry is logged under the user's branch.
                            Entites.SuiviTransaction.Entete suiviTransaction2 = new Entites.SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.paiementEffectue, Auth.IdSuccursale);
                            // The entry records the amount paid.
                            suiviTransaction2.Paiement = paiement.Montant;
                            suiviTransaction2.Insert();
                        }
                    }
                    else if (CommandeEnLigne.ShopifyOrder.financial_status == "paid" && periode == null)
                    {
                        // The period check runs only for paid orders. Unpaid orders end the import
                        // without a message.
                        string message = "Malheureusement le paiement n'a pu être ajouter au bon de vente car la période comptable en cours n'existe pas. Avant d'ajouter le paiement manuellement, vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité », bouton « Exercice financier & Période » .";
                        if (Langue.IsAnglais()) message = "Unfortunately the payment could not be added to the purchase agreement because the current accounting period does not exist. Before adding the payment manually, you must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab, \"Fiscal Year & Period\" button.";
                        MessageBox.Show(message, "Attention");
                    }

                    // The online order is cleared so that saving again cannot import its lines or
                    // its payment a second time.
                    CommandeEnLigne = null;
                    // The form is refreshed after the import, then the payments table is filled
                    // again.
                    qitmRafraichir_MenuItemActivated(null, null);
                    // The payments table shows the online payment when one was created.
                    RemplirTblPaiement();

                }

                // Disabling save and clearing the modified flag mark the form as saved, so the
                // next edit starts a new save cycle.
                qitmEnregistrer.Enabled = false;
                isModify = false;


                Cursor = Cursors.Default;

                // The note and message list is filled again only when CRM is on.
                if(Entites.Singleton.GetInstance.GetCrmActif) remplirTblNoteMessage(true);

                // The geolocation zones of the transaction decide the map icon and the zone status
                // label.
                List<Entites.Transaction.GeolocalisationTransaction> lst = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstGeolocalisationParIdTransaction(transactionEnCours.IdTransaction, null, null, true);
                if(lst != null && lst.Count > 0)
                {
                    // The edit icon shows that a zone exists.
                    qitmOuvrirGeoLocTransaction.Image = Properties.Resources.map_edit;
                    lblZoneTravailStatut.Visible = true;
                    // The label tells whether punching inside the zone is required or the zone
                    // only defines the work area.
                    if(transactionEnCours.DoitSePoinconnerDansLaZoneGPS)
                    {
                        lblZoneTravailStatut.Text = Langue.IsAnglais() ? "Mandatory punch zone enabled" : "Zone de poinçon obligatoire activée";
                    }
                    else
                    {
                        lblZoneTravailStatut.Text = Langue.IsAnglais() ? "Work zone defined" : "Zone de travail définie";
                    }
                }
                else
                {
                    // The add icon shows that no zone exists yet.
                    qitmOuvrirGeoLocTransaction.Image = Properties.Resources.map_add;
                    // With no geolocation zone, the mandatory punch flag is turned off, because it
                    // needs a zone.
                    transactionEnCours.DoitSePoinconnerDansLaZoneGPS = false;
                    // The flag above changes only in memory, after the insert or update, so this
                    // method does not write it to the database.
                    lblZoneTravailStatut.Visible = false;
                    lblZoneTravailStatut.Text = "";
                }

                // Reached only after every step has run, for both new and existing transactions.
                return true;
            }
        }
    }
}
