/*
 * Saves the return form into a Requisitions record, its detail lines and, when the CRM is active,
 * the follow-up activities and notes tied to it. In payable mode it only reloads the chosen return
 * into RequisitionSelectionnee and closes the form. Otherwise it checks the supplier and the
 * delivery address, copies the form fields onto a new or reloaded record, stamps the status dates,
 * and inserts or updates the record before saving each grid row as a detail line. The record has
 * to be inserted before the lines so that idRequisition is known when new details are built. The
 * CRM activity sync runs last so that it sees the final status and transaction link. It returns
 * false when a check fails or the user declines a proposed follow-up date, and true otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using DevExpress.XtraPrinting;
using ControlesRensatix;
using A = RENSATIX.Entites.SuiviTransaction;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
namespace RENSATIX
{
    public partial class frmRequisition2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        // Index des colonnes de dgvProduit (ordre du Designer) ; Code + 1 et IdUnite + 1 visent la description et l'unité.
        private enum Colonne { IdStock = 1, IdDetail = 2, Code = 4, IdUnite = 5, Qte = 7, Cout = 8, Succ = 10 }

        #region Methodes
        /// <summary>
        /// On false the form stays open and, for the checks before the first Insert or Update,
        /// nothing reaches the database. The method reads and writes form state shared with the
        /// rest of the class: idRequisition, isModify, notif, the save button and the CRM date
        /// pickers.
        /// </summary>
        private bool Enregistrer()
        {
            // Payable mode skips all editing. A return chosen earlier (idRequisition above 0) is
            // loaded again into RequisitionSelectionnee, the form is closed, and control falls
            // through to the final return true.
            if (modePayable == true)
            {
                if (idRequisition > 0)
                {
                    // The record is read again from the database instead of being built from the
                    // form, so the caller gets the stored values and no unsaved edits.
                    RequisitionSelectionnee = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(idRequisition);

                    Close();
                }
                else
                {
                    // With no return chosen (idRequisition 0 or less), the user is warned in the
                    // current language and nothing is loaded.
                    string msgRepondre;
                    if (Langue.IsAnglais() == true)
                    {
                        msgRepondre = "You must select a merchandise return";
                    }
                    else
                    {
                        msgRepondre = "Vous devez sélectionner un bon de retour";
                    }

                    MessageBox.Show(msgRepondre, "Attention");
                    // Returning false leaves the form open so the user can pick a return.
                    return false;
                }
            }
            else
            {
                // The supplier is looked up by the trimmed number typed in txtFournisseur. An
                // empty or unknown number gives null here and stops the save, and this check is
                // what lets fournisseur.IdFournisseur be read further down.
                Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                if (fournisseur == null)
                {
                    string msgRepondre;
                    if (Langue.IsAnglais() == true)
                    {
                        msgRepondre = "The supplier is a required field";
                    }
                    else
                    {
                        msgRepondre = "Le fournisseur est un champ obligatoire";
                    }

                    MessageBox.Show(msgRepondre, "Attention");
                    // The supplier box is tinted with the shared highlight colour, focused, and
                    // its text selected so the user can retype the number at once.
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtFournisseur.Focus();
                    txtFournisseur.SelectAll();
                    return false;
                }
                else
                {
                    // The delivery check fails only when all four shipping boxes are blank. Any
                    // one filled box passes, even a single address line with no name.
                    if (string.IsNullOrWhiteSpace(txtLivraisonNom.Text) && string.IsNullOrWhiteSpace(txtLivraisonAdresse1.Text) && string.IsNullOrWhiteSpace(txtLivraisonAdresse2.Text) && string.IsNullOrWhiteSpace(txtLivraisonAdresse3.Text))
                    {
                        string msgRepondre;
                        if (Langue.IsAnglais() == true)
                        {
                            msgRepondre = "Name and delivery address are mandatory fields";
                        }
                        else
                        {
                            msgRepondre = "Le nom et adresse de livraison sont des champs obligatoires";
                        }

                        MessageBox.Show(msgRepondre, "Attention");
                        // Only the name box is tinted and focused, whichever of the four boxes the
                        // user meant to fill.
                        txtLivraisonNom.BackColor = Util.GetCouleurTextbox;
                        txtLivraisonNom.Focus();
                        return false;
                    }
                }

                // The busy cursor is set only after the checks, so the early returns above never
                // change it. The later early returns in the CRM block reset it to Default
                // themselves.
                Cursor = Cursors.AppStarting;

                int facture = 0;
                int appelDeService = 0;
                Transaction transaction = null;
                AppelService appelDeServiceEntite = null;

                try
                {
                    // Convert.ToInt32 throws FormatException for a blank or non-numeric box, for
                    // example "" or "A12". The empty catch swallows it and facture stays 0, which
                    // later means no linked transaction.
                    facture = Convert.ToInt32(txtFacture.Text.Trim());
                }
                catch (FormatException) { };

                try
                {
                    // The service-call box follows the same rule: blank or non-numeric text leaves
                    // appelDeService at 0.
                    appelDeService = Convert.ToInt32(txtAppelDeService.Text.Trim());
                }
                catch (FormatException) { };

                // The transaction is fetched by reference number. Its IdTransaction, or 0 when
                // nothing is found, is stored on the return further down.
                transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(facture);

                // The purchase order, service call and salesperson are each resolved from their
                // box. A null result maps to id 0 on the return.
                CommandeFournisseur commande = CommandeFournisseur.GetCommandeParNumero(txtBonDeCommande.Text.Trim());

                appelDeServiceEntite = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(appelDeService);

                Usager vendeur = null;

                // The salesperson lookup is skipped for a blank box, which leaves vendeur null and
                // IdVendeur 0.
                if (string.IsNullOrWhiteSpace(txtVendeur.Text) == false)
                    vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim());

                Requisitions requisition = null;
                // isNew is fixed here and reused at the end to decide whether a CRM activity must
                // be created. idRequisition cannot serve that purpose there, because the insert
                // below changes it.
                bool isNew = false;
                // oldStatus keeps the integer status as it was stored, before the form overwrites
                // it. A value of -1 marks a new return, and the date stamping and CRM steps below
                // compare against this value.
                int oldStatus = -1;

                if (idRequisition == 0)
                {
                    // A new return takes its number from Parametre.GetProchainNoRequisition when
                    // the object is built, before anything is saved.
                    requisition = new Requisitions(0, Parametre.GetProchainNoRequisition());
                    isNew = true;
                }
                else
                {
                    // An existing return is reloaded from the database, so fields the form does
                    // not set keep their stored values.
                    requisition = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(idRequisition);
                    oldStatus = (int)requisition.StatutDeLaRequisition;
                }

                // The opening date is set to the current time only when the return is new.
                if (isNew)
                    requisition.DateOuverture = DateTime.Now;
                // The description is stored in uppercase. The four shipping lines, credit number,
                // return number and carrier are stored trimmed, as typed.
                requisition.Description = txtDescription.Text.Trim().ToUpper();
                requisition.Expedie1 = txtLivraisonNom.Text.Trim();
                requisition.Expedie2 = txtLivraisonAdresse1.Text.Trim();
                requisition.Expedie3 = txtLivraisonAdresse2.Text.Trim();
                requisition.Expedie4 = txtLivraisonAdresse3.Text.Trim();
                // The three money fields (return fees, freight and freight paid) go through
                // Methodes.champDecimal on the trimmed text.
                requisition.FraisRetour = Methodes.champDecimal(txtFraisRetour.Text.Trim());
                requisition.FraisTransport = Methodes.champDecimal(txtFraisTransport.Text.Trim());
                // fournisseur cannot be null here, because the null case returned earlier.
                requisition.IdFournisseur = fournisseur.IdFournisseur;
                requisition.NoCredit = txtCredit.Text.Trim();
                requisition.NoRetour = txtRetour.Text.Trim();
                // The tax rates come from the form's taxe1Rate and taxe2Rate fields, converted to
                // decimal. The exemption flags follow the TPS and TVP check boxes.
                requisition.TauxTaxe1 = Convert.ToDecimal(taxe1Rate);
                requisition.TauxTaxe2 = Convert.ToDecimal(taxe2Rate);
                requisition.Taxe1Exempter = cbTPS.Checked;
                requisition.Taxe2Exempter = cbTVP.Checked;
                requisition.TransportPaye = Methodes.champDecimal(txtTransportPaye.Text.Trim());
                requisition.Transporteur = txtTransporteur.Text.Trim();

                // The status radio buttons are tested in order. If none is checked, the status
                // keeps whatever value the object already held.
                if (radOuvert.Checked)
                    requisition.StatutDeLaRequisition = Requisitions.Statut.ouvert;
                else if (radEnCours.Checked)
                    requisition.StatutDeLaRequisition = Requisitions.Statut.encours;
                else if (radEnTransit.Checked)
                    requisition.StatutDeLaRequisition = Requisitions.Statut.enTransit;
                else if (radFerme.Checked)
                    requisition.StatutDeLaRequisition = Requisitions.Statut.ferme;

                // The return mode follows the same rule: if no radio button is checked, the
                // previous mode stays.
                if (radNotreCamion.Checked)
                    requisition.ModeDeRetourDeLaRequisition = Requisitions.ModeDeRetour.notreCamion;
                else if (radRepresentant.Checked)
                    requisition.ModeDeRetourDeLaRequisition = Requisitions.ModeDeRetour.representant;
                else if (radTransport.Checked)
                    requisition.ModeDeRetourDeLaRequisition = Requisitions.ModeDeRetour.transport;

                // Only the first matching branch stamps a date. Closing stamps DateFermeture now
                // whenever the stored status value was not 2, which includes new returns (-1);
                // when it was 2, the date is stamped only while still unset, that is, equal to
                // 1/1/0001. In transit, and in progress with the CRM off, likewise stamp their
                // date only while it is unset.
                if (requisition.StatutDeLaRequisition == Requisitions.Statut.ferme && oldStatus != 2)
                    requisition.DateFermeture = DateTime.Now;
                else if (requisition.StatutDeLaRequisition == Requisitions.Statut.ferme && requisition.DateFermeture.Date == new DateTime(1, 1, 1).Date)
                    requisition.DateFermeture = DateTime.Now;
                else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit && requisition.DateEnTransit.Date == new DateTime(1, 1, 1).Date)
                    requisition.DateEnTransit = DateTime.Now;
                else if (Singleton.GetInstance.GetCrmActif == false && requisition.StatutDeLaRequisition == Requisitions.Statut.encours && requisition.DateEnCours.Date == new DateTime(1, 1, 1).Date)
                    requisition.DateEnCours = DateTime.Now;

                // For an existing return whose stored status value is anything but 1, saving it as
                // in transit sets DateEnTransit to now again on every save, even if a date was
                // already stamped. New returns (-1) skip this step.
                if(oldStatus != -1 && oldStatus != 1)
                {
                    if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                        requisition.DateEnTransit = DateTime.Now;
                }

                // Each link falls back to 0 when its lookup found nothing, which also clears a
                // link stored by an earlier save.
                if (transaction != null)
                    requisition.IdTransaction = transaction.IdTransaction;
                else
                    requisition.IdTransaction = 0;

                if (vendeur != null)
                    requisition.IdVendeur = vendeur.Id;
                else
                    requisition.IdVendeur = 0;

                if (commande != null)
                    requisition.IdCommande = commande.Id;
                else
                    requisition.IdCommande = 0;

                if (appelDeServiceEntite != null)
                    requisition.IdAppelService = appelDeServiceEntite.id;
                else
                    requisition.IdAppelService = 0;
                #region CRM
                //------------------------ CRM -------------------------------
                if (Singleton.GetInstance.GetCrmActif)
                {
                    // With the CRM active, the follow-up picker is first disabled and is enabled
                    // again only for an in-progress return. The activity's due date is then
                    // adjusted before the return itself is inserted or updated.
                    chxDateSuivi.Enabled = false;
                    // New and existing returns run the same due-date rules. They differ in Insert
                    // versus Update, in the transaction log entry written after an insert, and in
                    // where the activity lookup sits relative to the past-date check.
                    if (idRequisition == 0)
                    {
                        if(requisition.StatutDeLaRequisition == Requisitions.Statut.encours)
                        {
                            chxDateSuivi.Enabled = true;
                            // The follow-up activity is looked up by the return's id, with type
                            // bonRetour and category suivi. t may be null; in that case only the
                            // return's DateEnCours is set.
                            Activite t = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisition, (int)Comptabilite.Client.Activite.TypeActivite.bonRetour, (int)Comptabilite.Client.Activite.Category.suivi);
                            // A picker date is used only when its box is not blank, the date is
                            // not DateTime.MinValue, and it is today or later. A past date falls
                            // through to the proposed default instead of being refused.
                            if ((string.IsNullOrWhiteSpace(chxDateSuivi.txtDate.Text) || chxDateSuivi.Date == DateTime.MinValue) == false && chxDateSuivi.Date >= DateTime.Now.Date)
                            {
                                // The chosen date goes into DateEnCours even when no activity
                                // exists. This is the CRM replacement for the stamping rule used
                                // when the CRM is off.
                                requisition.DateEnCours = chxDateSuivi.Date;
                                if (t != null)
                                {
                                    t.DateDu = chxDateSuivi.Date;
                                    t.DateModification = DateTime.Now;
                                }
                            }
                            else
                            {
                                // The default follow-up is now plus the CRM parameter
                                // NbrJoursAffEnCoursReq in days. With 7 days, a save on March 10
                                // proposes March 17.
                                DateTime dateSuivi = DateTime.Now.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnCoursReq);
                                string msgRepondre;
                                if (Langue.IsAnglais() == true)
                                {
                                    msgRepondre = "The new follow-up date would be on " + dateSuivi.ToShortDateString() + ". Would you like to continue with this date?";
                                }
                                else
                                {
                                    msgRepondre = "La nouvelle date de suivi pour le statut en cours sera le " + dateSuivi.ToShortDateString() + ". Désirez-vous continuer avec cette date?";
                                }

                                // Answering No aborts before the activity or the return is
                                // written, so nothing from this save reaches the database. The
                                // cursor is restored first.
                                if (MessageBox.Show(msgRepondre, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                {
                                    Cursor = Cursors.Default;
                                    return false;
                                }
                                else
                                {
                                    requisition.DateEnCours = dateSuivi;
                                    if (t != null)
                                    {
                                        t.DateDu = dateSuivi;
                                        t.DateModification = DateTime.Now;
                                    }
                                }
                            }
                            if(t != null)
                            {
                                // The activity is saved here, ahead of the return's own insert or
                                // update.
                                t.Update();
                            }
                        }
                        else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                        {
                            // In this new-return path the activity is fetched before the past-date
                            // check, but the check still returns before anything is written.
                            Activite act = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisition, (int)Comptabilite.Client.Activite.TypeActivite.bonRetour, (int)Comptabilite.Client.Activite.Category.suivi);
                            // A visible next-follow-up date earlier than today is refused
                            // outright. Past dates in the in-progress picker, by contrast, are
                            // replaced by a proposed default.
                            if (!string.IsNullOrWhiteSpace(chxProchainSuivi.txtDate.Text) && chxProchainSuivi.Date < DateTime.Now.Date && labSuivi.Visible == true)
                            {

                                string msgRepondre = Langue.IsAnglais() ? "You cannot select a date for the next follow-up that is lower than today's date" : "Vous ne pouvez pas sélectionner une date de prochain suivi inférieur à la date du jour";
                                MessageBox.Show(msgRepondre, "Attention");
                                Cursor = Cursors.Default;
                                return false;
                            }
                            // A valid next-follow-up date of today or later becomes the activity's
                            // due date.
                            if ((string.IsNullOrWhiteSpace(chxProchainSuivi.txtDate.Text) || chxProchainSuivi.Date == DateTime.MinValue) == false && chxProchainSuivi.Date >= DateTime.Now.Date)
                            {
                                if (act != null)
                                {
                                    act.DateDu = chxProchainSuivi.Date;
                                    act.DateModification = DateTime.Now;
                                }
                            }
                            else
                            {
                                if (act != null)
                                {
                                    // Otherwise the due date becomes DateEnTransit plus
                                    // NbrJoursAffEnTransitReq days; in transit on the 3rd with 5
                                    // days gives the 8th. If the stored status value was 1, the
                                    // due date is cleared instead.
                                    if (oldStatus != 1)
                                        act.DateDu = requisition.DateEnTransit.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnTransitReq);
                                    else
                                        act.DateDu = null;

                                    act.DateModification = DateTime.Now;
                                }
                            }
                            if (act != null)
                            {
                                // The picker is refreshed with the activity's final due date, so
                                // the user sees any computed default. A cleared due date leaves
                                // the picker as it was.
                                if (act.DateDu.HasValue)
                                    chxProchainSuivi.Date = act.DateDu.Value;

                                act.Update();
                            }
                        }
                        // Insert fills IdRequisition, which is copied to idRequisition so that
                        // later saves take the update path and new detail lines get the right
                        // parent. The number and opening date are then shown on the form.
                        requisition.Insert();
                        idRequisition = requisition.IdRequisition;
                        txtNumero.Text = requisition.Numero.ToString();
                        txtDateOuverture.Text = requisition.DateOuverture.ToLongDateString();
                        // When the return is linked to a transaction, a tracking entry is written
                        // on that transaction for the current user and the transaction's branch.
                        // Its comment reads, for example, "# 1024" for return number 1024.
                        if (requisition.IdTransaction > 0)
                        {
                            SuiviTransaction.Entete entete = new SuiviTransaction.Entete(DateTime.Now, requisition.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.requisition, Singleton.GetInstance.GetDatabase.GetFacturation.GetIdSuccursaleParTransac(requisition.IdTransaction));
                            entete.Commentaire = "# " + requisition.Numero.ToString();
                            entete.Insert();
                        }
                    }
                    else
                    {
                        // Existing returns repeat the in-progress and in-transit due-date rules.
                        // Here the past-date check for the next follow-up runs before the activity
                        // lookup.
                        if(requisition.StatutDeLaRequisition == Requisitions.Statut.encours)
                        {
                            chxDateSuivi.Enabled = true;
                            Activite t = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisition, (int)Comptabilite.Client.Activite.TypeActivite.bonRetour, (int)Comptabilite.Client.Activite.Category.suivi);
                            if ((string.IsNullOrWhiteSpace(chxDateSuivi.txtDate.Text) || chxDateSuivi.Date == DateTime.MinValue) == false && chxDateSuivi.Date >= DateTime.Now.Date)
                            {
                                requisition.DateEnCours = chxDateSuivi.Date;
                                if (t != null)
                                {
                                    t.DateDu = chxDateSuivi.Date;
                                    t.DateModification = DateTime.Now;
                                }
                            }
                            else
                            {
                                // This is the same default proposal as for new returns: now plus
                                // NbrJoursAffEnCoursReq days, confirmed by the user.
                                DateTime dateSuivi = DateTime.Now.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnCoursReq);
                                string msgRepondre;
                                if (Langue.IsAnglais() == true)
                                {
                                    msgRepondre = "The new follow-up date would be on " + dateSuivi.ToShortDateString() + ". Would you like to continue with this date?";
                                }
                                else
                                {
                                    msgRepondre = "La nouvelle date de suivi pour le statut en cours sera le " + dateSuivi.ToShortDateString() + ". Désirez-vous continuer avec cette date?";
                                }

                                // Declining here also returns before the activity update and the
                                // return's Update, so stored data is left as it was.
                                if (MessageBox.Show(msgRepondre, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                {
                                    Cursor = Cursors.Default;
                                    return false;
                                }
                                else
                                {
                                    requisition.DateEnCours = dateSuivi;
                                    if (t != null)
                                    {
                                        t.DateDu = dateSuivi;
                                        t.DateModification = DateTime.Now;
                                    }
                                }
                            }
                            if (t != null)
                            {
                                t.Update();
                            }
                        }
                        else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                        {
                            if (!string.IsNullOrWhiteSpace(chxProchainSuivi.txtDate.Text) && chxProchainSuivi.Date < DateTime.Now.Date && labSuivi.Visible == true)
                            {

                                string msgRepondre = Langue.IsAnglais() ? "You cannot select a date for the next follow-up that is lower than today's date" : "Vous ne pouvez pas sélectionner une date de prochain suivi inférieur à la date du jour";
                                MessageBox.Show(msgRepondre, "Attention");
                                Cursor = Cursors.Default;
                                return false;
                            }
                            // The activity is fetched only after the date check has passed.
                            Activite act = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisition, (int)Comptabilite.Client.Activite.TypeActivite.bonRetour, (int)Comptabilite.Client.Activite.Category.suivi);
                            if ((string.IsNullOrWhiteSpace(chxProchainSuivi.txtDate.Text) || chxProchainSuivi.Date == DateTime.MinValue) == false && chxProchainSuivi.Date >= DateTime.Now.Date)
                            {
                                if (act != null)
                                {
                                    act.DateDu = chxProchainSuivi.Date;
                                    act.DateModification = DateTime.Now;
                                }
                            }
                            else
                            {
                                if (act != null)
                                {
                                    // As for new returns, a stored status value of 1 clears the
                                    // due date instead of computing it from DateEnTransit.
                                    if(oldStatus != 1)
                                        act.DateDu = requisition.DateEnTransit.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnTransitReq);
                                    else
                                        act.DateDu = null;

                                    act.DateModification = DateTime.Now;
                                }
                            }
                            if (act != null)
                            {
                                if (act.DateDu.HasValue)
                                    chxProchainSuivi.Date = act.DateDu.Value;

                                act.Update();
                            }
                        }
                        // Update runs only after every check has passed and the activity has been
                        // saved.
                        requisition.Update();

                    }
                }
                else
                {
                    // Without the CRM, the return is simply inserted or updated, with the same id
                    // capture and transaction log entry as the CRM path.
                    if (idRequisition == 0)
                    {
                        requisition.Insert();
                        idRequisition = requisition.IdRequisition;
                        txtNumero.Text = requisition.Numero.ToString();
                        txtDateOuverture.Text = requisition.DateOuverture.ToLongDateString();
                        if (requisition.IdTransaction > 0)
                        {
                            SuiviTransaction.Entete entete = new SuiviTransaction.Entete(DateTime.Now, requisition.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.requisition, Singleton.GetInstance.GetDatabase.GetFacturation.GetIdSuccursaleParTransac(requisition.IdTransaction));
                            entete.Commentaire = "# " + requisition.Numero.ToString();
                            entete.Insert();
                        }
                    }                        
                    else
                        requisition.Update();
                }
                // 1/1/0001 is the unset marker for these dates, so only stamped dates are shown.
                // An unset date leaves the box's previous text.
                if (requisition.DateFermeture.Date != new DateTime(1, 1, 1).Date)
                    txtDateFermeture.Text = requisition.DateFermeture.ToLongDateString();
                if(requisition.DateEnCours.Date != new DateTime(1, 1, 1).Date)
                {
                    // The follow-up picker mirrors DateEnCours, including a date chosen or
                    // proposed in the CRM step above.
                    chxDateSuivi.Date = requisition.DateEnCours;                    
                }
                if (requisition.DateEnTransit.Date != new DateTime(1, 1, 1).Date)
                    txtDateEnTransit.Text = requisition.DateEnTransit.ToLongDateString();
                //------------------------ CRM -------------------------------
                if (Singleton.GetInstance.GetCrmActif)
                {
                    // The next-follow-up label and picker are shown only for in-transit returns.
                    // The past-date check above reads that same visibility through
                    // labSuivi.Visible on the next save.
                    if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                    {
                        labSuivi.Visible = true;
                        chxProchainSuivi.Visible = true;
                    }
                    else
                    {
                        labSuivi.Visible = false;
                        chxProchainSuivi.Visible = false;

                    }
                }
                #endregion
                // A notification held by the form, if any, is marked as handled by the current
                // user now that the return is saved.
                if (notif != null)
                {
                    notif.DateTraite = DateTime.Now;
                    notif.Traite = true;
                    notif.TraitePar = Auth.Usager.Id;
                    notif.Update();
                }

                // Committing a cell still being edited makes the loop below read the typed value
                // rather than the old one.
                if(dgvProduit.IsCurrentCellDirty)
                    dgvProduit.EndEdit();

                // Each grid row is saved as a detail line of idRequisition, which is already set
                // because the return was inserted above.
                for(var i = 0; i < dgvProduit.RowCount;i++)
                {
                    // Rows with a blank description cell, such as an empty trailing row, are
                    // skipped and never saved.
                    if (dgvProduit.Rows[i].Cells[(int)Colonne.Code + 1].Value == null || String.IsNullOrWhiteSpace((string)dgvProduit.Rows[i].Cells[(int)Colonne.Code + 1].Value))
                        continue;

                    Requisitions.RequisitionDetail detail = null;

                    // A missing or zero detail id means a new line. Otherwise the stored line is
                    // reloaded and overwritten with the row's values.
                    if ((dgvProduit.Rows[i].Cells[(int)Colonne.IdDetail].Value == null) || ((int)dgvProduit.Rows[i].Cells[(int)Colonne.IdDetail].Value == 0))
                    {
                        // A new line is built with id 0 and the return's id as parent. The id 0 is
                        // what later selects Insert over Update.
                        detail = new Requisitions.RequisitionDetail(0, idRequisition);
                    }
                    else
                    {
                        detail = Singleton.GetInstance.GetDatabase.GetRequisition.GetDtlParId((int)dgvProduit.Rows[i].Cells[(int)Colonne.IdDetail].Value);
                    }

                    // A row tied to a stock item keeps only IdStock, and its free-text description
                    // and unit are cleared. A row without a stock item keeps the typed description
                    // and unit instead.
                    if (dgvProduit.Rows[i].Cells[(int)Colonne.IdStock].Value != null)
                    {
                        detail.IdStock = (int)dgvProduit.Rows[i].Cells[(int)Colonne.IdStock].Value;
                        detail.Description = null;
                        detail.IdUniteMesure = null;
                    }
                    else
                    {
                        detail.IdStock = null;
                        detail.Description = (string)dgvProduit.Rows[i].Cells[(int)Colonne.Code + 1].Value;

                        if (dgvProduit.Rows[i].Cells[(int)Colonne.IdUnite + 1].Value != null)
                        {
                            // A unit cell whose value is not a boxed int throws
                            // InvalidCastException on the unboxing cast. The exception is ignored
                            // and the line keeps whatever unit it already had.
                            try
                            {
                                detail.IdUniteMesure = (int)dgvProduit.Rows[i].Cells[(int)Colonne.IdUnite + 1].Value;
                            }
                            catch (InvalidCastException) { };
                        }
                    }

                    // The cost and quantity cells are read as strings and parsed by
                    // Methodes.champDecimal. The branch cell is unboxed directly as an int.
                    detail.Cout = Methodes.champDecimal((string)dgvProduit.Rows[i].Cells[(int)Colonne.Cout].Value);
                    detail.Quantite = Methodes.champDecimal((string)dgvProduit.Rows[i].Cells[(int)Colonne.Qte].Value);
                    detail.Succursale = (int)dgvProduit.Rows[i].Cells[(int)Colonne.Succ].Value;

                    // After an insert, the new detail id is written back into the row, so saving
                    // again updates the line instead of adding a duplicate.
                    if (detail.IdRequisitionDetail == 0)
                    {
                        detail.Insert();
                        dgvProduit.Rows[i].Cells[(int)Colonne.IdDetail].Value = detail.IdRequisitionDetail;
                    }
                    else
                        detail.Update();
                }

                // The save button is disabled and the modified flag cleared only once the return
                // and all of its lines have been written.
                qitmEnregistrer.Enabled = false;
                isModify = false;
                #region CRM
                //------------------------------------------------------ DEBUT CRM ---------------------------------------------------
                if (Singleton.GetInstance.GetCrmActif)
                {
                    // For a new return linked to a transaction, a follow-up activity is created
                    // for the transaction's client. The return status maps to the activity status,
                    // and closed gives complete with no due date.
                    if(isNew == true && requisition.IdTransaction > 0)
                    {
                        Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
                        Activite newActivite = new Activite(0, requisition.IdRequisition, trans.IdClient, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.bonRetour, DateTime.Now, Auth.Usager.Id);
                        
                        if (requisition.StatutDeLaRequisition == Requisitions.Statut.ferme)
                        {
                            newActivite.Statut = Comptabilite.Client.Activite.Status.complete;
                            newActivite.DateDu = null;
                        }
                        else if (requisition.StatutDeLaRequisition == Requisitions.Statut.encours)
                            newActivite.Statut = Comptabilite.Client.Activite.Status.enCours;
                        else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                            newActivite.Statut = Comptabilite.Client.Activite.Status.entransit;
                        else
                            newActivite.Statut = Comptabilite.Client.Activite.Status.ouvert;
                        // An in-transit return gets a due date of DateEnTransit plus
                        // NbrJoursAffEnTransitReq days, also shown in the next-follow-up picker.
                        // Open and in-progress returns leave DateDu as constructed.
                        if(requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                        {
                            newActivite.DateDu = requisition.DateEnTransit.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnTransitReq);
                            chxProchainSuivi.Date = newActivite.DateDu.Value;
                        }

                        // The activity text is built in the current language with today's short
                        // date. It is stored in uppercase both on the activity and on a separate
                        // note.
                        string strActivite = "";
                        if (Langue.IsAnglais() == true)
                        {
                            strActivite = "Merchandise return created on " + DateTime.Now.Date.ToShortDateString();
                        }
                        else
                        {
                            strActivite = "Bon de retour créé le " + DateTime.Now.Date.ToShortDateString();
                        }
                        newActivite.Details_note = strActivite.ToUpper();
                        // Insert gives the activity its IdActivite, which the note below needs, so
                        // the activity must be inserted first.
                        newActivite.Insert();
                        // The note is attached to the new activity and copies its due date, status
                        // and category. It is marked with Statut true before insert.
                        Note note = new Note(0, Auth.Usager.Id, "", strActivite.ToUpper(), DateTime.Now, Note.Type.note, false, newActivite.IdActivite, newActivite.DateDu, newActivite.Statut, newActivite.Categorie);
                        note.Statut = true;
                        note.Insert();
                    }
                    else if(isNew == true)
                    {
                        // A new return with no transaction gets the same activity and note, but
                        // with client 0.
                        Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
                        Activite newActivite = new Activite(0, requisition.IdRequisition, 0, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.bonRetour, DateTime.Now, Auth.Usager.Id);

                        if (requisition.StatutDeLaRequisition == Requisitions.Statut.ferme)
                        {
                            newActivite.Statut = Comptabilite.Client.Activite.Status.complete;
                            newActivite.DateDu = null;
                        }
                        else if (requisition.StatutDeLaRequisition == Requisitions.Statut.encours)
                            newActivite.Statut = Comptabilite.Client.Activite.Status.enCours;
                        else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                            newActivite.Statut = Comptabilite.Client.Activite.Status.entransit;
                        else
                            newActivite.Statut = Comptabilite.Client.Activite.Status.ouvert;
                        if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                        {
                            newActivite.DateDu = requisition.DateEnTransit.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursAffEnTransitReq);
                            chxProchainSuivi.Date = newActivite.DateDu.Value;
                        }

                        string strActivite = "";
                        if (Langue.IsAnglais() == true)
                        {
                            strActivite = "Merchandise return created on " + DateTime.Now.Date.ToShortDateString();
                        }
                        else
                        {
                            strActivite = "Bon de retour créé le " + DateTime.Now.Date.ToShortDateString();
                        }
                        newActivite.Details_note = strActivite.ToUpper();
                        newActivite.Insert();
                        Note note = new Note(0, Auth.Usager.Id, "", strActivite.ToUpper(), DateTime.Now, Note.Type.note, false, newActivite.IdActivite, newActivite.DateDu, newActivite.Statut, newActivite.Categorie);
                        note.Statut = true;
                        note.Insert();
                    }

                    // This synchronisation runs for new and existing returns alike, after any
                    // creation above. It keeps the return's activities in line with its current
                    // status and client.
                    if(requisition.IdTransaction > 0)
                    {
                        Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
                        // The activities to update are fetched using the client of the activity
                        // found by return id. With no such activity the list stays empty and a new
                        // activity is created instead.
                        Activite act = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisition, (int)Comptabilite.Client.Activite.TypeActivite.bonRetour, (int)Comptabilite.Client.Activite.Category.suivi);
                        List<Activite> listActivite = new List<Activite>();
                        if (act != null)
                        {
                            listActivite = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(act.IdClient, requisition.IdRequisition, (int)Comptabilite.Client.Activite.Category.suivi);
                        }

                        if (listActivite.Count > 0)
                        {
                            foreach (Activite a in listActivite)
                            {
                                // Each activity moves to the transaction's client. Closed
                                // completes it, clears the due date and calls
                                // TraiterNotifActiviteComplete. Open clears the due date, while in
                                // progress and in transit keep it.
                                a.IdClient = trans.IdClient;
                                if (requisition.StatutDeLaRequisition == Requisitions.Statut.ferme)
                                {
                                    a.Statut = Comptabilite.Client.Activite.Status.complete;
                                    a.DateDu = null;
                                    // The completion handler runs once per closed activity, inside
                                    // the loop, before that activity's own Update.
                                    TraiterNotifActiviteComplete(a.IdActivite);
                                }
                                else if (requisition.StatutDeLaRequisition == Requisitions.Statut.encours)
                                    a.Statut = Comptabilite.Client.Activite.Status.enCours;
                                else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                                {
                                    a.Statut = Comptabilite.Client.Activite.Status.entransit;
                                }
                                else
                                {
                                    a.Statut = Comptabilite.Client.Activite.Status.ouvert;
                                    a.DateDu = null;
                                }
                                // Each activity in the list gets a fresh modification time and is
                                // saved on its own.
                                a.DateModification = DateTime.Now;
                                a.Update();
                            }
                        }
                        else
                        {
                            // In this fallback the note gets a null due date, and an in-transit
                            // status gets no computed due date, unlike the creation branches
                            // above.
                            Transaction trans1 = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
                            Activite newActivite = new Activite(0, requisition.IdRequisition, trans1.IdClient, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.bonRetour, DateTime.Now, Auth.Usager.Id);
                            if (requisition.StatutDeLaRequisition == Requisitions.Statut.ferme)
                            {
                                newActivite.Statut = Comptabilite.Client.Activite.Status.complete;
                                newActivite.DateDu = null;
                            }
                            else if (requisition.StatutDeLaRequisition == Requisitions.Statut.encours)
                                newActivite.Statut = Comptabilite.Client.Activite.Status.enCours;
                            else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                            {
                                newActivite.Statut = Comptabilite.Client.Activite.Status.entransit;
                            }
                            else
                            {
                                newActivite.Statut = Comptabilite.Client.Activite.Status.ouvert;
                                newActivite.DateDu = null;
                            }

                            string strActivite = "";
                            if (Langue.IsAnglais() == true)
                            {
                                strActivite = "Merchandise return created on " + DateTime.Now.Date.ToShortDateString();
                            }
                            else
                            {
                                strActivite = "Bon de retour créé le " + DateTime.Now.Date.ToShortDateString();
                            }
                            newActivite.Details_note = strActivite.ToUpper();
                            newActivite.Insert();
                            // The note is linked to the activity just inserted, so it relies on
                            // the IdActivite that Insert assigned.
                            Comptabilite.Client.Note leNote = new Comptabilite.Client.Note(0, Auth.Usager.Id, "", strActivite.ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, newActivite.IdActivite, null, newActivite.Statut, newActivite.Categorie);
                            leNote.Statut = true;
                            leNote.Insert();

                        }
                    }
                    else
                    {
                        // Without a transaction the same synchronisation runs, but the activities
                        // are detached from any client by setting IdClient to 0.
                        Activite act = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(-1, requisition.IdRequisition, (int)Comptabilite.Client.Activite.TypeActivite.bonRetour, (int)Comptabilite.Client.Activite.Category.suivi);
                        List<Activite> listActivite = new List<Activite>();
                        if (act != null)
                        {
                            listActivite = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(act.IdClient, requisition.IdRequisition, (int)Comptabilite.Client.Activite.Category.suivi);
                        }

                        // The status mapping matches the transaction case: closed completes the
                        // activity and clears its due date, and open also clears the due date.
                        if (listActivite.Count > 0)
                        {
                            foreach (Activite a in listActivite)
                            {
                                a.IdClient = 0;
                                if (requisition.StatutDeLaRequisition == Requisitions.Statut.ferme)
                                {
                                    a.Statut = Comptabilite.Client.Activite.Status.complete;
                                    a.DateDu = null;
                                    TraiterNotifActiviteComplete(a.IdActivite);
                                }
                                else if (requisition.StatutDeLaRequisition == Requisitions.Statut.encours)
                                    a.Statut = Comptabilite.Client.Activite.Status.enCours;
                                else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                                {
                                    a.Statut = Comptabilite.Client.Activite.Status.entransit;
                                }
                                else
                                {
                                    a.Statut = Comptabilite.Client.Activite.Status.ouvert;
                                    a.DateDu = null;
                                }
                                a.DateModification = DateTime.Now;
                                a.Update();
                            }
                        }
                        else
                        {
                            // The fallback creation mirrors the transaction case, with client 0
                            // and a note without a due date.
                            Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
                            Activite newActivite = new Activite(0, requisition.IdRequisition, 0, Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.bonRetour, DateTime.Now, Auth.Usager.Id);
                            if (requisition.StatutDeLaRequisition == Requisitions.Statut.ferme)
                            {
                                newActivite.Statut = Comptabilite.Client.Activite.Status.complete;
                                newActivite.DateDu = null;
                            }
                            else if (requisition.StatutDeLaRequisition == Requisitions.Statut.encours)
                                newActivite.Statut = Comptabilite.Client.Activite.Status.enCours;
                            else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                            {
                                newActivite.Statut = Comptabilite.Client.Activite.Status.entransit;
                            }
                            else
                            {
                                newActivite.Statut = Comptabilite.Client.Activite.Status.ouvert;
                                newActivite.DateDu = null;
                            }
                            string strActivite = "";
                            if (Langue.IsAnglais() == true)
                            {
                                strActivite = "Merchandise return created on " + DateTime.Now.Date.ToShortDateString();
                            }
                            else
                            {
                                strActivite = "Bon de retour créé le " + DateTime.Now.Date.ToShortDateString();
                            }
                            newActivite.Details_note = strActivite.ToUpper();
                            newActivite.Insert();
                            Comptabilite.Client.Note leNote = new Comptabilite.Client.Note(0, Auth.Usager.Id, "", strActivite.ToUpper(), DateTime.Now, Comptabilite.Client.Note.Type.note, false, newActivite.IdActivite, null, newActivite.Statut, newActivite.Categorie);
                            leNote.Statut = true;
                            leNote.Insert();
                        }
                    }
                    //------------------------------------------------------ FIN CRM ---------------------------------------------------
                }
                #endregion
                // The cursor returns to Default only on the completed save path. Payable mode
                // never changed it.
                Cursor = Cursors.Default;
            }
            // True is returned both after a completed save and after the payable-mode close.
            return true;
        }
        #endregion

    }
}
