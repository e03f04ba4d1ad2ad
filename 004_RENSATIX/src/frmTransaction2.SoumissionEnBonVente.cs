/*
 * Converts the quotation open in the form into a purchase agreement when its menu item is
 * activated, and opens a history window for the current transaction. The conversion first runs
 * checks that need no database work: the required date, credit lines in the details and assembly
 * lines, and the user's confirmation. All database changes then run inside one MySQL transaction
 * on a single connection. That work checks the record is still current, may ask for credit
 * authorization, and updates CRM activities, notes and leads. It also switches the transaction
 * type, reserves stock, writes tracking and profitability rows, and adds a daily entry and a
 * project status change. After the commit, the same connection reloads the form in
 * purchase-agreement mode. Both handlers read and replace the form's shared state:
 * transactionEnCours, lstDetail, lstLignesEnsembleDetail and typeEnCours.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ControlesRensatix;
using DevExpress.DataAccess.Sql;
using DevExpress.XtraBars.Docking2010.Customization;
using MySqlConnector;
using Qios.DevSuite;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CRM;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Each early return before the confirmation dialog leaves the database untouched, so the
        /// order of the validations does not matter for data.
        /// </summary>
        private void qitmSoumBV_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The required-date rule applies only when the global parameter enables it, and only
            // to a transaction that is loaded.
            if (Entites.Singleton.GetInstance.Parametre.DateRequiseObligatoire)
            {
                if (transactionEnCours != null)
                {
                    // new DateTime(1, 1, 1) equals DateTime.MinValue, so an unset picker counts as
                    // empty. The block fires only when a schedule exists for the reference and the
                    // current user is the seller; any other user passes through.
                    if ((string.IsNullOrWhiteSpace(dtpDateRequise.txtDate.Text) || dtpDateRequise.Date.Date == new DateTime(1, 1, 1).Date) && Entites.Singleton.GetInstance.GetDatabase.GetOccurence.HoraireExisteParTransaction(transactionEnCours.Reference, null, null) && Auth.Usager.Id == transactionEnCours.IdUsagerVendeur)
                    {
                        string msg2;
                        if (Langue.IsAnglais())
                            msg2 = "The required date is mandatory";
                        else
                            msg2 = "La date requise est obligatoire";
                        MessageBox.Show(msg2, "Attention");
                        dtpDateRequise.txtDate.Focus();
                        return;
                    }
                }
            }
            string msg;
            // The list is created empty when missing, so the credit-line count below works and an
            // empty quotation passes this check.
            if (lstDetail == null)
                lstDetail = new List<Entites.Transaction.Detail>();
            //vérification pour éviter de transférer une soumission comportant un ou des produits créditeurs
            if (lstDetail.Count(d => (d.IdProduit == null || d.IdProduit.Value <= 0) && d.QteVendue < 0) > 0)
            {
                // A credit line is one with no product (null or id ≤ 0) and a negative sold
                // quantity. For example, a free-text line with QteVendue -1 blocks the transfer,
                // while a product line with -1 does not.
                if (Langue.IsAnglais())
                    msg = "You can not transfer a quotation with a credit line";
                else
                    msg = "Vous ne pouvez pas transférer une soumission comportant une ligne créditrice";
                MessageBox.Show(msg, "Attention");
                return;
            }
            if (lstLignesEnsembleDetail != null)
            {
                // The same credit-line rule is applied to assembly lines, but only to those of
                // type detail; header or other assembly rows are ignored.
                if (lstLignesEnsembleDetail.Count(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && (d.IdProduit == null || d.IdProduit.Value <= 0) && d.QteVendue < 0) > 0)
                {
                    if (Langue.IsAnglais())
                        msg = "You can not transfer a quotation with a credit line";
                    else
                        msg = "Vous ne pouvez pas transférer une soumission comportant une ligne créditrice";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            //L'usager confirme son choix de transférer la soumission
            if (Langue.IsAnglais())
                msg = "Would you like to transfer this quotation to a purchase agreement?";
            else
                msg = "Désirez-vous transférer cette soumission en bon de vente?";
            // Answering No ends the handler before any connection is opened.
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            using (Connexion con = new Connexion(true))
            {
                // The connection is opened explicitly here and closed explicitly after the form is
                // reloaded.
                con.MySqlCommande.Connection.Open();
                // These parameters are read through the open command and reused for the credit
                // check, the stock reservations and the grid refill.
                Entites.Parametre parametreOK = new Entites.Parametre(con.MySqlCommande, null, null, true);
                MySqlCommand commande;
                // Everything up to Commit belongs to this transaction. Leaving the using block
                // without committing, through a return or an exception, disposes the
                // MySqlTransaction, which rolls back the uncommitted work.
                using (MySqlTransaction SqlTransaction = con.MySqlCommande.Connection.BeginTransaction())
                {
                    // The shared command must carry the transaction, or the commands that follow
                    // would not be part of it.
                    con.MySqlCommande.Transaction = SqlTransaction;
                    //On vérifie si l'information n'a pas changé dans la base de données
                    if (!VerifierTransactionAJour2(con.MySqlCommande, true))
                    {
                        // Nothing has been written yet, so returning here discards the open
                        // transaction with no effect on the data.
                        return;
                    }
                    // The client is reread inside the transaction because its credit id and
                    // follow-up flag drive the branches below.
                    Comptabilite.Client transClt = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(con.MySqlCommande, transactionEnCours.IdClient);
                    //Demander le mot de passe à l'usager si le client a dépassé sa limite de crédit
                    var tot = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotaux(con.MySqlCommande, transactionEnCours.IdTransaction);
                    int autorisePage = 0;
                    // The credit record is looked up in the cached list. If the client's credit id
                    // is not found there, no authorization is asked.
                    Comptabilite.Credit transCltCreditLimite = Entites.Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == transClt.IdCredit);
                    if (transCltCreditLimite != null)
                    {
                        if (transCltCreditLimite.TypeDeCredit != Comptabilite.Credit.Type.illimite)
                        {
                            // The dialog is skipped for unlimited credit and when credit
                            // verification is set to nouveauBonDePreparation.
                            if (!(parametreOK.VerificationDuCredit == Parametre.VerificationCredit.nouveauBonDePreparation))
                            {
                                frmAutoriserCredit frm = new frmAutoriserCredit(con.MySqlCommande, transClt, transactionEnCours.IdTransaction, tot.soustotal, Langue.IsAnglais() ? "Total in quotation" : "Total soumissionné", false);
                                // If the form disposed itself while being built, no dialog is
                                // shown, and its Action and AutorisePar are read as they were
                                // left.
                                if (!frm.IsDisposed)
                                    frm.ShowDialog();
                                // Cancelling returns inside the transaction, so it is rolled back.
                                if (frm.Action == frmAutoriserCredit.ActionPosee.annule)
                                    return;
                                // A positive AutorisePar is the id of the user who authorized; it
                                // is kept for a second tracking entry after the conversion.
                                autorisePage = frm.AutorisePar;
                                if (autorisePage > 0)
                                {
                                    // This entry records the authorizer under the session's branch
                                    // (Auth.IdSuccursale).
                                    Entites.SuiviTransaction.Entete suiviAuto = new Entites.SuiviTransaction.Entete(con.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, autorisePage, Entites.SuiviTransaction.ActionPosee.autorisePar, Auth.IdSuccursale, false);
                                    suiviAuto.Insert2(con.MySqlCommande);
                                }
                            }
                        }
                    }
                    // The busy cursor is set only after every early return, and is reset at the
                    // end of the handler.
                    Cursor = Cursors.AppStarting;
                    //Updater le statut des activites de type soumission à complete ainsi que les notes de suivis associées à la soumission
                    if (transactionEnCours != null)
                    {
                        // CRM updates run only for a transaction still typed as a quotation, whose
                        // client has follow-ups enabled, while CRM is active.
                        if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission)
                        {
                            if (transClt.DesactiverSuivis == false)
                            {
                                if (Entites.Singleton.GetInstance.GetCrmActif)
                                {
                                    CRM.ParametreCrm paramCRM = Entites.Singleton.GetInstance.GetDatabase2.GetCrm.GetParametre(con.MySqlCommande);
                                    //On réutilise Statut BV ici car pour une soumission, l'option n'existe pas car une soumission met à jour tout dans la note de suivi associé
                                    Comptabilite.Client.Activite.Status statutBV = paramCRM.StatutBV;
                                    // These are the client's activities tied to this transaction
                                    // that may need their follow-up notes closed.
                                    List<Comptabilite.Client.Activite> lstAct = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstActivitesToUpdatePourTransac(con.MySqlCommande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, 1);
                                    foreach (Comptabilite.Client.Activite act in lstAct)
                                    {
                                        // Activities in the note and meeting categories are left
                                        // untouched.
                                        if (act.Categorie != Comptabilite.Client.Activite.Category.note && act.Categorie != Comptabilite.Client.Activite.Category.rencontre)
                                        {
                                            var lstNotes = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(con.MySqlCommande, act.IdActivite);
                                            foreach (Comptabilite.Client.Note nt in lstNotes)
                                            {
                                                //Statut 0 = aucun statut à la note
                                                if ((int)nt.NoteDuSysteme > 0 && nt.Statut == false && nt.CategoryNote != Comptabilite.Client.Activite.Category.note)
                                                {
                                                    // Only system notes (NoteDuSysteme > 0) that are
                                                    // still open and are not plain notes get closed as
                                                    // complete. The activity is refreshed after each
                                                    // note, so an activity with two such notes is
                                                    // updated twice.
                                                    nt.Statut = true;
                                                    nt.StatutNote = Comptabilite.Client.Activite.Status.complete;
                                                    nt.Update2(con.MySqlCommande, null, null, true);
                                                    Methodes.updateActivite2(con.MySqlCommande, act);
                                                }
                                            }
                                        }
                                    }
                                    // The CRM parameters are reread, and this copy drives the
                                    // reminder delays below. The status applied to new activities
                                    // still comes from statutBV, read earlier.
                                    paramCRM = Entites.Singleton.GetInstance.GetDatabase2.GetCrm.GetParametre(con.MySqlCommande);
                                    //Vérifier s'il n'existe pas de lead actif pour le client
                                    //Si ce n'est pas le cas, création d'une activité lead
                                    if (!Entites.Singleton.GetInstance.GetDatabase2.GetClient.NewLeadExistParIdClient(con.MySqlCommande, transactionEnCours.IdClient, 0))
                                    {
                                        // With no active lead for the client, a new lead activity
                                        // is created for this transaction, owned by the seller and
                                        // carrying the BV status.
                                        Comptabilite.Client.Activite actTransfertBV = new Comptabilite.Client.Activite(0, transactionEnCours.IdTransaction, transactionEnCours.IdClient, Comptabilite.Client.Activite.Category.nouveauLead, statutBV, Comptabilite.Client.Activite.TypeActivite.transaction, DateTime.Now, transactionEnCours.IdUsagerVendeur);
                                        // Due date rule. Without a required date, it is now plus
                                        // NbrJoursDateRappelSoumission days, or null when that
                                        // delay is 0 or less. With a required date, it is that
                                        // date minus NbrJoursAvantDateRequise, never earlier than
                                        // now. Example: required on the 20th with 3 days gives the
                                        // 17th, but if today is the 18th it becomes now.
                                        if (transactionEnCours.DateRequise == null || transactionEnCours.DateRequise == DateTime.MinValue)
                                        {
                                            if (paramCRM.NbrJoursDateRappelSoumission > 0)
                                                actTransfertBV.DateDu = DateTime.Now.AddDays(paramCRM.NbrJoursDateRappelSoumission);
                                            else
                                                actTransfertBV.DateDu = null;
                                        }
                                        else
                                        {
                                            actTransfertBV.DateDu = transactionEnCours.DateRequise.Value.Date.AddDays(paramCRM.NbrJoursAvantDateRequise * -1);
                                            if (actTransfertBV.DateDu.Value.Date < DateTime.Now.Date)
                                            {
                                                actTransfertBV.DateDu = DateTime.Now;
                                            }
                                        }
                                        string noteTransfert = "";
                                        if (Langue.IsAnglais())
                                            noteTransfert = "Track record" + Environment.NewLine + " Purchase agreement created on " + DateTime.Now.Date.ToShortDateString();
                                        else
                                            noteTransfert = "Suivi de dossier" + Environment.NewLine + " Bon de vente créé le " + DateTime.Now.Date.ToShortDateString();
                                        // The same upper-cased text is stored on the activity and
                                        // on its note.
                                        actTransfertBV.Details_note = noteTransfert.ToUpper();
                                        // The activity is inserted first so its IdActivite exists
                                        // for the note. It is then updated with the note's IdNote,
                                        // because each row references the other.
                                        actTransfertBV.Insert2(con.MySqlCommande);
                                        Comptabilite.Client.Note newNote = new Comptabilite.Client.Note(0, Auth.Usager.Id, "", noteTransfert.ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, actTransfertBV.IdActivite, actTransfertBV.DateDu, Comptabilite.Client.Activite.Status.complete, actTransfertBV.Categorie);
                                        // The note on a newly created lead is stored closed and
                                        // complete, as a non-user system note.
                                        newNote.Statut = true;
                                        newNote.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                                        newNote.Insert2(con.MySqlCommande);
                                        actTransfertBV.IdNote = newNote.IdNote;
                                        actTransfertBV.Update2(con.MySqlCommande, null, null, true);
                                    }
                                    else
                                    {
                                        //Sinon, s'il existe un Lead, on crée l'activité toujours mais en status completé.
                                        Comptabilite.Client.Activite actTransfertBV = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtc(con.MySqlCommande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, 2, 1);
                                        // When an activity matching this client and transaction is
                                        // found, only a new note is added to it. Otherwise a new
                                        // follow-up activity is created below.
                                        if (actTransfertBV != null)
                                        {
                                            string noteTransfert = "";
                                            if (Langue.IsAnglais())
                                                noteTransfert = "Track record" + Environment.NewLine + " Purchase agreement created on " + DateTime.Now.Date.ToShortDateString();
                                            else
                                                noteTransfert = "Suivi de dossier" + Environment.NewLine + " Bon de vente créé le " + DateTime.Now.Date.ToShortDateString();
                                            // Here the reminder delay used is
                                            // NbrJoursDateRappelBV, not the quotation delay, with
                                            // the same required-date clamping as above.
                                            Comptabilite.Client.Note newNote = new Comptabilite.Client.Note(0, Auth.Usager.Id, "", noteTransfert.ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, actTransfertBV.IdActivite, null, paramCRM.StatutBV, actTransfertBV.Categorie);
                                            if (transactionEnCours.DateRequise == null || transactionEnCours.DateRequise == DateTime.MinValue)
                                            {
                                                if (paramCRM.NbrJoursDateRappelBV > 0)
                                                    newNote.DateNote = DateTime.Now.AddDays(paramCRM.NbrJoursDateRappelBV);
                                                else
                                                    newNote.DateNote = null;
                                            }
                                            else
                                            {
                                                newNote.DateNote = transactionEnCours.DateRequise.Value.Date.AddDays(paramCRM.NbrJoursAvantDateRequise * -1);
                                                if (newNote.DateNote.Value.Date < DateTime.Now.Date)
                                                {
                                                    newNote.DateNote = DateTime.Now;
                                                }
                                            }
                                            // The note stays open unless the BV status is
                                            // nonSpecifie, in which case it is stored closed.
                                            newNote.Statut = false;
                                            if (paramCRM.StatutBV == Comptabilite.Client.Activite.Status.nonSpecifie)
                                                newNote.Statut = true;
                                            newNote.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                                            newNote.Insert2(con.MySqlCommande);
                                            // The activity is refreshed after the note insert so
                                            // it reflects the new note.
                                            Methodes.updateActivite2(con.MySqlCommande, actTransfertBV);
                                        }
                                        else
                                        {
                                            // A new follow-up (suivi) activity is created with the
                                            // BV status, following the same due-date rule with the
                                            // BV reminder delay.
                                            actTransfertBV = new Comptabilite.Client.Activite(0, transactionEnCours.IdTransaction, transactionEnCours.IdClient, Comptabilite.Client.Activite.Category.suivi, statutBV, Comptabilite.Client.Activite.TypeActivite.transaction, DateTime.Now, transactionEnCours.IdUsagerVendeur);
                                            if (transactionEnCours.DateRequise == null || transactionEnCours.DateRequise == DateTime.MinValue)
                                            {
                                                if (paramCRM.NbrJoursDateRappelBV > 0)
                                                    actTransfertBV.DateDu = DateTime.Now.AddDays(paramCRM.NbrJoursDateRappelBV);
                                                else
                                                    actTransfertBV.DateDu = null;
                                            }
                                            else
                                            {
                                                actTransfertBV.DateDu = transactionEnCours.DateRequise.Value.Date.AddDays(paramCRM.NbrJoursAvantDateRequise * -1);
                                                if (actTransfertBV.DateDu.Value.Date < DateTime.Now.Date)
                                                {
                                                    actTransfertBV.DateDu = DateTime.Now;
                                                }
                                            }
                                            string noteTransfert = "";
                                            if (Langue.IsAnglais())
                                                noteTransfert = "Track record" + Environment.NewLine + " Purchase agreement created on " + DateTime.Now.Date.ToShortDateString();
                                            else
                                                noteTransfert = "Suivi de dossier" + Environment.NewLine + " Bon de vente créé le " + DateTime.Now.Date.ToShortDateString();
                                            actTransfertBV.Details_note = noteTransfert.ToUpper();
                                            actTransfertBV.Insert2(con.MySqlCommande);
                                            // The note copies the new activity's status and due
                                            // date; its id is linked back to the activity after
                                            // the insert.
                                            Comptabilite.Client.Note newNote = new Comptabilite.Client.Note(0, Auth.Usager.Id, "", noteTransfert.ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, actTransfertBV.IdActivite, actTransfertBV.DateDu, actTransfertBV.Statut, actTransfertBV.Categorie);
                                            newNote.Statut = false;
                                            if (paramCRM.StatutBV == Comptabilite.Client.Activite.Status.nonSpecifie)
                                                newNote.Statut = true;
                                            newNote.NoteDuSysteme = Comptabilite.Client.Note.NoteSysteme.nonusager;
                                            newNote.Insert2(con.MySqlCommande);
                                            actTransfertBV.IdNote = newNote.IdNote;
                                            actTransfertBV.Update2(con.MySqlCommande, null, null, true);
                                        }
                                        //On réinitialise l'activité qui est restée en cours après la dernière soumission à complète
                                        actTransfertBV = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtc(con.MySqlCommande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, 0, 1);
                                        // This runs only when a lead already existed. The activity
                                        // found here is reset to nonSpecifie, its last note is
                                        // closed, and both dates are cleared. Its lead is then
                                        // marked won, and the lead, the note and the activity are
                                        // saved in that order.
                                        if (actTransfertBV != null)
                                        {
                                            actTransfertBV.Statut = Comptabilite.Client.Activite.Status.nonSpecifie;
                                            var newNote = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLastNoteParIdActivite(con.MySqlCommande, actTransfertBV.IdActivite);
                                            newNote.Statut = true;
                                            newNote.StatutNote = actTransfertBV.Statut;
                                            newNote.DateNote = null;
                                            actTransfertBV.DateDu = null;
                                            //Modifier le lead et modifier son statut à gagné
                                            Comptabilite.Client.Activite.Lead lead = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLeadParIdActivite(con.MySqlCommande, actTransfertBV.IdActivite);
                                            lead.typeLead = Comptabilite.Client.Activite.Lead.TypeLead.leadgagne;
                                            lead.Update(con.MySqlCommande);
                                            newNote.Update2(con.MySqlCommande, null, null, true);
                                            actTransfertBV.Update2(con.MySqlCommande, null, null, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //On change l'état de la transaction à bon de vente avec la date du jour
                    transactionEnCours.DateTransaction = DateTime.Now;
                    // DateTransaction is set before the conversion so the purchase agreement is
                    // dated today.
                    transactionEnCours.SoumissionABV(con.MySqlCommande);
                    // The details are reloaded from the database after the conversion, replacing
                    // the form's list; the reservations and profitability below use this fresh
                    // list.
                    lstDetail = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParTransacPourAffichage(con.MySqlCommande, transactionEnCours.IdTransaction);
                    foreach (Entites.Transaction.Detail dt in lstDetail)
                    {
                        // Lines without a stock id reserve nothing.
                        if (dt.IdStock == null || dt.IdStock.Value <= 0) continue;
                        SoumABVReserve(con.MySqlCommande, dt, parametreOK);
                    }
                    if (lstLignesEnsembleDetail != null)
                    {
                        // Assembly detail lines are reserved only when no detail line with the
                        // same IdLigneTransaction is in lstDetail, so no line is reserved twice.
                        foreach (Entites.Transaction.Detail dt in lstLignesEnsembleDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && lstDetail.Find(dt => dt.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && dt.IdLigneTransaction == d.IdLigneTransaction) == null))
                        {
                            if (dt.IdStock == null || dt.IdStock.Value <= 0) continue;
                            SoumABVReserve(con.MySqlCommande, dt, parametreOK);
                        }
                    }
                    //On ajoute l'historique dans suivi transaction de la soumission à terme
                    Entites.SuiviTransaction.Entete suivi = new Entites.SuiviTransaction.Entete(con.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.soumissionABv, transactionEnCours.IdSuccursale, false);
                    // This tracking entry records the quotation-to-agreement action under the
                    // current user and the transaction's branch.
                    suivi.Insert2(con.MySqlCommande);
                    //On ajoute aussi l'historique de l'usager autorisant la transaction.
                    if (autorisePage > 0)
                    {
                        // The authorizer is recorded again, this time under the transaction's
                        // branch.
                        var suiviAutorisation = new Entites.SuiviTransaction.Entete(con.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, autorisePage, Entites.SuiviTransaction.ActionPosee.autorisePar, transactionEnCours.IdSuccursale, false);
                        suiviAutorisation.Insert2(con.MySqlCommande);
                    }
                    foreach (Entites.Transaction.Detail dt in lstDetail)
                    {
                        // Profitability is computed per line with the same de-duplication of
                        // assembly lines as for reservations. The transaction-level profitability
                        // is then saved once, after all the lines.
                        SoumABVProfitabilite(con.MySqlCommande, dt);
                    }
                    if (lstLignesEnsembleDetail != null)
                    {
                        foreach (Entites.Transaction.Detail dt in lstLignesEnsembleDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && lstDetail.Find(dt => dt.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && dt.IdLigneTransaction == d.IdLigneTransaction) == null))
                        {
                            SoumABVProfitabilite(con.MySqlCommande, dt);
                        }
                    }
                    Methodes.EnregistrerProfitabilite2(con.MySqlCommande, transactionEnCours.IdTransaction);
                    //Enregistrer une entrée dans DuJour pour l'envoyer au point de rassemblement avec le montant total du BV et du cout
                    if (tot.soustotal != 0)
                    {
                        // The daily entry is written only for a non-zero subtotal. It pairs the
                        // database's total cost with the subtotal read before the conversion.
                        decimal cout = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetCoutTotalParTransaction(con.MySqlCommande, transactionEnCours.IdTransaction);
                        Entites.Transaction.DuJour newDuJour = new Entites.Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, cout, tot.soustotal, Entites.Transaction.TypeDeTransaction.bonDeVente, Entites.Transaction.DuJour.ActionPosee.soumissionABV, transactionEnCours.IdSuccursale);
                        newDuJour.Insert2(con.MySqlCommande, null, null);
                    }
                    //Changer le statut du projet en cours si la transaction est associée à un projet
                    if (transactionEnCours.IdProjetContracteur != null && transactionEnCours.IdProjetContracteur.Value > 0 && (!(transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.bonDeVente && transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.facture) || transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte))
                    {
                        // The project is moved only when the transaction has a project id above 0
                        // and its type reads bonDeVente, facture or factureDirecte. A project in
                        // ensoumission becomes encours; any other status is left as is.
                        Entites.ProjetContracteur pj = Entites.Singleton.GetInstance.GetDatabase2.GetProjet.GetProjet(con.MySqlCommande, transactionEnCours.IdProjetContracteur.Value);
                        if (pj.StatutProjet == Entites.ProjetContracteur.Statut.ensoumission)
                        {
                            pj.StatutProjet = Entites.ProjetContracteur.Statut.encours;
                            pj.Update(con.MySqlCommande);
                        }
                    }
                    // Only this commit makes all the writes above permanent, together.
                    SqlTransaction.Commit();
                }
                // The reload uses a new command on the same open connection, outside the committed
                // transaction.
                commande = con.MySqlCommande.Connection.CreateCommand();
                // The form is switched to purchase-agreement mode before the invoice list and the
                // grid are reloaded.
                typeEnCours = Entites.Transaction.TypeDeTransaction.bonDeVente;
                AfficherBonDeVente();
                ChargerCmbFacture2(commande);
                dtpDateTransac.Date = transactionEnCours.DateTransaction;
                // These actions are enabled now that the document is a purchase agreement.
                qitmCommander.Enabled = true;
                qitmLivrer.Enabled = true;
                qitmFacturer.Enabled = true;
                tabAppelService.TabEnabled = true;
                tabTransacAssociee.TabEnabled = true;
                tabPaiement.TabEnabled = true;
                qitmCommandePoseur.Enabled = true;
                qitmTransfert.Enabled = true;
                qitmCueilletteEntrepotAuto.Enabled = true;
                qitmFabrication.Enabled = true;
                // This must come after the blanket enabling above, so users without invoicing
                // permission lose the invoice action again.
                if (Auth.Usager.Permissions.NePeutPasFacturer)
                    qitmFacturer.Enabled = false;
                // The detail grid is refilled from the database; the CRM note grid is refreshed
                // only when CRM is active.
                RemplirTblDetail2(commande, parametreOK, true, 0);
                if (Entites.Singleton.GetInstance.GetCrmActif)
                    remplirTblNoteMessage2(commande, true);
                con.MySqlCommande.Connection.Close();
            }
            // The default cursor is restored only on this full path; the earlier returns happen
            // before the cursor is changed.
            Cursor = Cursors.Default;
        }
        private void qitmSuiviTransaction_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The history window is opened non-modally as a sibling MDI child, for the current
            // reference and branch; a loaded transaction is required here.
            frmHistorique frm = new frmHistorique(transactionEnCours.Reference.ToString(), transactionEnCours.IdSuccursale);
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }
    }
}
