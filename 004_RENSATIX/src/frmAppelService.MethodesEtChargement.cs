/*
 * Drives the service-call form: it fills and clears the fields, saves the call, checks required
 * fields and handles a few form events. ChargerTblTransaction lists the billing transactions tied
 * to a call, with taxes added to each total. rendezVous books appointments for the loaded call.
 * Enregistrer builds an AppelService from the controls and saves it. When the CRM is active, it
 * also keeps the client activities, follow-up dates and notes in step. The fields ASEncours,
 * modifie, isModify and lstRendezVous are shared between these methods and the form's other parts.
 * enregistrementAuto runs champsObligatoires before Enregistrer, and both save paths finish by
 * calling Afficher to reload the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    partial class frmAppelService
    {
        #region Méthodes

        /// <summary>
        /// Rebuilds the transaction grid for service call idAs with one row per transaction. Cells
        /// 0–7 hold reference, client, date, invoice, invoice date, taxed total, type text and
        /// transaction id. The tab turns cRouge when at least one row exists and cDefaut otherwise.
        /// </summary>
        private void ChargerTblTransaction(int idAs)
        {
            // A new Parametre is read on each call. It supplies the accounting mode and the
            // default tax group used below.
            RENSATIX.Entites.Parametre par = new RENSATIX.Entites.Parametre();

            // Clearing first keeps a reload from appending duplicate rows.
            dgvSuiviTransaction.Rows.Clear();

            List<RENSATIX.Entites.AppelService> lstTransactionPourAppel = RENSATIX.Entites.AppelService.GetLstTransactionPourAppel(idAs);

            foreach (RENSATIX.Entites.AppelService ti in lstTransactionPourAppel)
            {
                int rowIndex = dgvSuiviTransaction.Rows.Add();
                dgvSuiviTransaction.Rows[rowIndex].Cells[0].Value = ti.Reference;
                dgvSuiviTransaction.Rows[rowIndex].Cells[1].Value = ti.client;
                dgvSuiviTransaction.Rows[rowIndex].Cells[2].Value = ti.DateTransaction.ToLongDateString();
                dgvSuiviTransaction.Rows[rowIndex].Cells[3].Value = ti.Facture;
                // A default DateTime (year 1) means the transaction has no invoice date, so cell 4
                // stays empty.
                if (ti.DateFacture.Date != new DateTime().Date)
                    dgvSuiviTransaction.Rows[rowIndex].Cells[4].Value = ti.DateFacture.ToLongDateString();
                RENSATIX.Comptabilite.Taxe.Groupe grpTaxe = null;

                // The tax group is chosen in order: the transaction's own group when its id is
                // above 0. Otherwise, outside acomba mode, the receivable's default group is used.
                // In acomba mode, the parameter's default group is used.
                if (ti.IdGroupeTaxes > 0)
                    grpTaxe = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(ti.IdGroupeTaxes);
                else if (par.GestionDeLaComptabilite != RENSATIX.Entites.Parametre.GestionComptabilite.acomba)
                {
                    RENSATIX.Comptabilite.Recevable rec = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(ti.IdRecevable);
                    grpTaxe = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(rec.IdGroupeTaxeDefaut);
                }
                else
                    grpTaxe = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(par.NoGroupeTaxeDefaut);

                // Without a tax group, the untaxed total is shown as is.
                if (grpTaxe == null)
                    dgvSuiviTransaction.Rows[rowIndex].Cells[5].Value = ti.Total.ToString("C");
                else
                {
                    decimal total = ti.Total;
                    foreach (RENSATIX.Comptabilite.Taxe tx in grpTaxe.LstTaxes)
                    {
                        // Each tax is computed on the untaxed total, not compounded, and rounded
                        // on its own to cents, away from zero. Example: 100.00 with rates 0.05 and
                        // 0.09975 gives 5.00 + 9.98 (9.975 rounds up) = 114.98.
                        total += Math.Round(ti.Total * tx.Taux, 2, MidpointRounding.AwayFromZero);
                    }

                    dgvSuiviTransaction.Rows[rowIndex].Cells[5].Value = total.ToString("C");
                }

                dgvSuiviTransaction.Rows[rowIndex].Cells[6].Value = Singleton.GetInstance.GetDatabase.GetFacturation.TypeTransactionToString(ti.TypeTransaction);
                // Column 7 keeps the transaction id for row lookups. ChargerTraductions gives it
                // no header text.
                dgvSuiviTransaction.Rows[rowIndex].Cells[7].Value = ti.IdTransaction;

            }

            // Clears the default selection the grid applies after rows are added, so no row looks
            // selected on load.
            dgvSuiviTransaction.ClearSelection();

            if (lstTransactionPourAppel.Count > 0)
                tabNouvelleTransaction.TabForeColor = cRouge;
            else
                tabNouvelleTransaction.TabForeColor = cDefaut;
        }

        /// <summary>
        /// Sets the three tab captions from Langue resource keys, so they follow the active
        /// language.
        /// </summary>
        private void TraductionTabs()
        {
            tabDescription.Text = Langue.GetChaine("DescriptionSuivi");
            tabNote.Text = Langue.GetChaine("NotePrivee");
            tabPiecesJointes.Text = Langue.GetChaine("PiecesJointes");
        }

        /// <summary>
        /// Always assigns the labels from the Strings.en_CA resource class. Only when
        /// Langue.IsAnglais is true does it then overwrite the listed tabs, buttons and grid
        /// headers with fixed English text. Otherwise those controls keep the text they already
        /// have.
        /// </summary>
        private void ChargerTraductions()
        {
            this.Text = Strings.en_CA.AppelDeService.AppelService;
            lblClient.Text = Strings.en_CA.AppelDeService.Client;
            lblReference.Text = Strings.en_CA.AppelDeService.Reference;
            lblAppelService.Text = Strings.en_CA.AppelDeService.AppelService;
            lblTypeAppel.Text = Strings.en_CA.AppelDeService.TypeAppel;
            lblDescription.Text = Strings.en_CA.AppelDeService.Description;
            lblSuiviAppel.Text = Strings.en_CA.AppelDeService.SuiviAppel;
            lblNotreRepresentant.Text = Strings.en_CA.AppelDeService.NotreRep;
            label6.Text = Strings.en_CA.AppelDeService.FS;
            label12.Text = Strings.en_CA.AppelDeService.Fournisseur;
            lblMateriel.Text = Strings.en_CA.AppelDeService.Materiel;
            lblMainDoeuvres.Text = Strings.en_CA.AppelDeService.MainDoeuvre;
            label23.Text = Strings.en_CA.AppelDeService.CoutTotal;
            lblDateOuverture.Text = Strings.en_CA.AppelDeService.DateOuv;
            lblDateFermeture.Text = Strings.en_CA.AppelDeService.DateFermeture;
            lblDateRemiseAuRep.Text = Strings.en_CA.AppelDeService.DateRemiseRep;
            lblDateRemiseFourn.Text = Strings.en_CA.AppelDeService.DateRemiseFS;
            label20.Text = Strings.en_CA.AppelDeService.OuvertPar;
            lblStatut.Text = Strings.en_CA.AppelDeService.Statut;
            lblNoReclamation.Text = Strings.en_CA.AppelDeService.NoReclamation;
            lblBonRequisition.Text = Strings.en_CA.AppelDeService.BonRequisition;
            lblNomAdresseLivraison.Text = Strings.en_CA.AppelDeService.NomAdresse;
            chkMemeInfo.Text = Strings.en_CA.AppelDeService.MemeInfo;

            if (Langue.IsAnglais())
            {
                tabNouvelleTransaction.Text = "Billing";
                btnSoumission.Text = "Quotation";
                btnBonDeVente.Text = "Purchase agreement";
                btnFacture.Text = "Cash sales";
                btnRefresh.Text = "Refresh";
                dgvSuiviTransaction.Columns[0].HeaderText = "Reference";
                dgvSuiviTransaction.Columns[1].HeaderText = "Customer";
                dgvSuiviTransaction.Columns[2].HeaderText = "Transaction date";
                dgvSuiviTransaction.Columns[3].HeaderText = "Invoice";
                dgvSuiviTransaction.Columns[4].HeaderText = "Invoice date";
                dgvSuiviTransaction.Columns[5].HeaderText = "Total";
                dgvSuiviTransaction.Columns[6].HeaderText = "Transaction type";
                label1.Text = "Cost of the claim";
                rbOuvert.Text = "Open";
                // The chained assignment gives qASReparation's Title and qASReparation2's Text the
                // same caption.
                qASReparation.Title = qASReparation2.Text = "D.S. for repair";
                colTypeAssignation.HeaderText = "Scheduler type";
                tabRendezVousNouveau.Text = "Appointments";
                labDateRappel.Text = "Follow-up date";
                btnRendezVous.Text = "Appointment";
                ColDateUsager.HeaderText = "Date";
                ColMessage.HeaderText = "Details";
                ColDateHeure.HeaderText = "Start";
                ColDateFin.HeaderText = "End";
                ColLieu.HeaderText = "Location";
                ColParticipants.HeaderText = "Attendees";
                ColStatutRV.HeaderText = "Status";
                ColModifie.HeaderText = "Edit";
            }
        }

        /// <summary>
        /// Opens the scheduler to book appointments for the loaded call, then saves one RendezVous
        /// per user the scheduler returns. A closed call is refused with a message, and nothing
        /// happens when no call is loaded.
        /// </summary>
        private void rendezVous()
        {
            if (rbFerme.Checked == true)
            {
                string rep = string.Empty;
                if (Langue.IsAnglais())
                    rep = "You cannot add an installation  if the status is closed";
                else
                    rep = "Vous ne pouvez pas ajouter une installation si le statut est fermé";

                MessageBox.Show(rep, "Attention");
            }
            else
            {

                // ASEncours is 0 after videur and before a call is loaded, so an unsaved call
                // can't get appointments. In that case the method returns without any message.
                if (ASEncours > 0)
                {

                    // The service supplier is looked up by the number typed in the field. Its id
                    // goes to the scheduler, or 0 when no supplier matches.
                    RENSATIX.Comptabilite.Fournisseur fs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurService.Text.Trim());

                    // Passes the installation type, the current time, the numeric reference, the
                    // supplier id, the client and the representative id. The last text argument is
                    // a prefix plus the call number, then the customer name and three address
                    // lines, separated by newlines.
                    List<int> idUsagerAssigne = Methodes.OuvrirHoraireWeb(Convert.ToInt16(InstallationAssignation.Type.installation), DateTime.Now, Convert.ToInt32(Methodes.champDouble(txtReference.Text)),
                                                                         frmHoraire.ModeOuverture.avecAppelService, frmLstOccurences.TypeAffiche.aucun, true, (fs != null ? fs.IdFournisseur : 0),
                                                                         txtClient.Text, Convert.ToInt32(txtIdRepresentant.Text),
                                                                         ((Langue.IsAnglais()) ? "*** SERVICE CALL # : " : "*** APPEL DE SERVICE # : ") + txtNumero.Text + "\n" + lblNom.Text + "\n" + lblAdresse1.Text + "\n" + lblAdresse2.Text + "\n" + lblAdresse3.Text, this.MdiParent);
                    if (idUsagerAssigne.Count > 0)
                    {
                        // Each returned user id becomes a new appointment (id 0) linked to
                        // ASEncours and is saved with Ajouter.
                        foreach (int idUsagerAs in idUsagerAssigne)
                        {
                            RendezVous rdv = new RendezVous(0, ASEncours, idUsagerAs);
                            rdv.Ajouter();
                        }
                    }

                    // The appointment list is refreshed even when the scheduler returned no users.
                    afficherRendezVous();
                }

            }
        }

        /// <summary>
        /// Resets the form to a blank new call. The open date becomes today, the costs become zero
        /// currency, the status becomes open and the opener becomes the signed-in user. The grids
        /// and tab colours are cleared too. isModify is cleared here; modifie is not changed.
        /// </summary>
        private void videur()
        {
            ASEncours = 0;
            txtId.Text = "";
            txtNumero.Text = "";
            txtClient.Text = "";
            txtReference.Text = "";
            txtReclamation.Text = "";
            cbTypeAppel.Text = "";
            // A new call is shown as opened today, matching the dateOuverture that Enregistrer
            // sets on insert.
            txtDateOuverture.Text = DateTime.Now.ToLongDateString();
            txtDateFermeture.Text = "";
            txtRepresentant.Text = "";
            txtDateRemiseFournisseur.txtDate.ResetText();
            txtDateRemiseFS.txtDate.ResetText();
            txtFournisseurService.Text = "";
            txtFournisseur.Text = "";
            // Formatting 0 with "C" shows zero in the current culture's currency format, which
            // Methodes.champDouble reads back on save.
            txtCoutMateriel.Text = (0).ToString("C");
            txtCoutMO.Text = (0).ToString("C");
            lblCoutTotal.Text = (0).ToString("C");
            txtLivraisonNom.Text = "";
            txtLivraisonAdresse1.Text = "";
            txtLivraisonAdresse2.Text = "";
            txtLivraisonAdresse3.Text = "";
            txtSuivi.Text = "";
            txtNotePrivee.Text = "";
            rbOuvert.Checked = true;
            txtDescription.Text = "";
            txtNoRequisition.Text = "";
            chxDateRappel.ResetText();
            // The year-1 date is what Enregistrer treats as no follow-up date.
            chxDateRappel.Date = DateTime.MinValue;
            lblNom.Text = "";
            lblAdresse1.Text = "";
            lblAdresse2.Text = "";
            lblAdresse3.Text = "";
            lblRepresentant.Text = "";
            lblFournisseurService.Text = "";
            lblFournisseur.Text = "";
            chxDateRappel.txtDate.ResetText();
            // The opener defaults to the signed-in user. Enregistrer writes txtOuvertPar into
            // ouvertPar.
            txtOuvertPar.Text = Auth.Usager.Id.ToString();
            lblOuvertPar.Text = Auth.Usager.NomComplet();
            dgvRendezVous.Rows.Clear();
            dgvPieceJointe.Rows.Clear();
            tabDescription.TabForeColor = SystemColors.ControlText;
            tabRendezVous.TabForeColor = SystemColors.ControlText;
            tabNouvelleTransaction.TabForeColor = SystemColors.ControlText;
            // Returns to the description tab and puts focus on the number field, ready for a new
            // entry.
            tabAS.SelectedTab = tabDescription;
            txtNumero.Focus();
            // The repair buttons stay disabled until a call is loaded.
            qASReparation.Enabled = false;
            qASReparation2.Enabled = false;
            dgvSuiviTransaction.Rows.Clear();
            isModify = false;
        }
        /// <summary>
        /// Saves the call shown on the form. It loads the call named by txtId or creates a new one,
        /// copies every field from the controls, then saves. When the call is closed, its
        /// appointments are marked complete first. With the CRM active, it also handles follow-up
        /// dates and client activities around the save. Both paths clear the change flags and
        /// reload with Afficher.
        /// </summary>
        private void Enregistrer()
        {
            RENSATIX.Entites.AppelService appels = null;
            if (txtId.Text != "")
            {
                appels = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(Convert.ToInt32(txtId.Text));
            }


            // The client stored before editing is kept so the CRM branch can tell whether the call
            // moved to another client.
            string ClientAvant = string.Empty;
            if (appels != null)
            {
                ClientAvant = appels.client;
            }
            //Si appelService null crée un nouvel appel de service avec la date actuelle.
            bool insert = false;
            // insert marks a call not yet in the database. It controls the transaction log entry
            // and the creation of an activity and note.
            if (appels == null)
            {
                appels = new RENSATIX.Entites.AppelService();
                appels.dateOuverture = DateTime.Now;
                insert = true;
            }
            //Si l'appel de service vient d'être fermé, inscrit la date de fermeture
            if (rbFerme.Checked == true && appels.statut != (int)RENSATIX.Entites.AppelService.Status.ferme)
                appels.dateFermeture = DateTime.Now;
            // A type is stored only when a real TypeEntite item is selected. Free text typed in
            // the combo box saves as 0.
            if (cbTypeAppel.SelectedItem is RENSATIX.Entites.TypeEntite)
            {
                appels.typeAppel = ((RENSATIX.Entites.TypeEntite)cbTypeAppel.SelectedItem).Id;
            }
            else
            {
                appels.typeAppel = 0;
            }

            // Status starts as open and is overridden by en attente, then fermé. This runs after
            // the close-date check, which still compares against the status loaded from the
            // database.
            appels.statut = (int)RENSATIX.Entites.AppelService.Status.ouvert;
            if (rbEnAttente.Checked == true)
            {
                appels.statut = (int)RENSATIX.Entites.AppelService.Status.enAttente;
            }
            if (rbFerme.Checked == true)
            {
                appels.statut = (int)RENSATIX.Entites.AppelService.Status.ferme;
            }
            appels.client = txtClient.Text;
            // An empty reference saves as 0. Later, only a reference above 0 links the call to a
            // transaction.
            if (txtReference.Text == "")
            {
                appels.reference = 0;
            }
            else
            {
                appels.reference = Convert.ToInt32(txtReference.Text);
            }
            appels.reclamation = txtReclamation.Text;
            appels.representant = Convert.ToInt32(txtIdRepresentant.Text);

            // When no opener is set, the representative becomes the opener, and the text box is
            // updated to match.
            if (txtOuvertPar.Text == "")
                txtOuvertPar.Text = txtIdRepresentant.Text;

            appels.ouvertPar = Convert.ToInt32(txtOuvertPar.Text);

            // An empty date field is stored as year 1, 1 January, meaning no date. This is the
            // same for the supplier date and the service-supplier date.
            if (!string.IsNullOrWhiteSpace(txtDateRemiseFournisseur.txtDate.Text))
            {
                appels.dateRemiseFournisseur = txtDateRemiseFournisseur.Date;
            }
            else
                appels.dateRemiseFournisseur = new DateTime(1, 1, 1);
            if (!string.IsNullOrWhiteSpace(txtDateRemiseFS.txtDate.Text))
            {
                appels.dateRemiseFS = txtDateRemiseFS.Date;
            }
            else
                appels.dateRemiseFS = new DateTime(1, 1, 1);

            // Starts at 0 so that a cleared or unknown supplier number saves as no supplier.
            appels.fournisseurService = 0;
            if (txtFournisseurService.Text != "")
            {
                RENSATIX.Comptabilite.Fournisseur fsSys = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurService.Text.Trim());
                if (fsSys != null)
                {
                    appels.fournisseurService = fsSys.IdFournisseur;
                }
            }
            appels.fournisseur = txtFournisseur.Text;
            // Costs are parsed back from the currency-formatted text by Methodes.champDouble.
            appels.coutMateriel = Methodes.champDouble(txtCoutMateriel.Text);
            appels.coutMO = Methodes.champDouble(txtCoutMO.Text);
            appels.livraisonNom = txtLivraisonNom.Text;
            appels.livraisonAdresse1 = txtLivraisonAdresse1.Text;
            appels.livraisonAdresse2 = txtLivraisonAdresse2.Text;
            appels.livraisonAdresse3 = txtLivraisonAdresse3.Text;
            appels.description = txtDescription.Text;
            appels.suivi = txtSuivi.Text;
            appels.notePrivee = txtNotePrivee.Text;
            // The supplier invoice field is always emptied on save.
            appels.factureFournisseur = "";
            // A blank number gets the next number from Parametre, written back to the field so
            // later reloads use it.
            if (txtNumero.Text == "")
            {
                txtNumero.Text = Entites.Parametre.GetProchainNoAppelService().ToString();
            }
            appels.numero = Convert.ToInt32(txtNumero.Text);

            // Closing a call marks every linked appointment's occurrence as complete. It also
            // marks the matching schedule detail, when one exists.
            if (appels.statut == (int)RENSATIX.Entites.AppelService.Status.ferme && lstRendezVous != null)
            {
                foreach (RENSATIX.Entites.RendezVous rendezvous in lstRendezVous)
                {
                    RENSATIX.Entites.InstallationOccurence Occurence = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(rendezvous.IdOccurence, null, null, true);
                    if (Occurence != null)
                    {
                        // The status id is the LstStatutInstallation entry whose Numero equals the
                        // complete value of TypeEntite.Numerotation.
                        Occurence.Statut = RENSATIX.Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)RENSATIX.Entites.TypeEntite.Numerotation.complete).Id;
                        Occurence.UpdateStatut();
                        RENSATIX.Entites.Horaire.HoraireDetail hd = null;
                        // The schedule detail is given the same status id as its occurrence, so
                        // both show the appointment as complete.
                        hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(Occurence.Id);
                        if (hd != null)
                        {
                            hd.IdStatut = Occurence.Statut;
                            hd.UpdateStatut();
                        }
                    }
                }

                // Reloads the appointment grid so it shows the completed statuses.
                afficherRendezVous();

            }

            // The CRM branch does extra work that the other branch skips: client reassignment,
            // follow-up dates, and activity and note upkeep.
            if (RENSATIX.Entites.Singleton.GetInstance.GetCrmActif)
            {
                //Faire un changement dans CRM si le client a été modifié pour l'appel de service
                if (ClientAvant != appels.client && !insert)
                {
                    // Both activities are looked up with the old client's id, the call id, the
                    // service-call type and the rencontre category. Each one found is moved to the
                    // new client's id.
                    int idClient = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(ClientAvant);
                    RENSATIX.Comptabilite.Client.Activite appelDeActuelle = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(idClient, appels.id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.appelService, (int)RENSATIX.Comptabilite.Client.Activite.Category.rencontre);
                    RENSATIX.Comptabilite.Client.Activite appelService = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(idClient, appels.id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.appelService, (int)RENSATIX.Comptabilite.Client.Activite.Category.rencontre);

                    if (appelDeActuelle != null)
                    {
                        appelDeActuelle.IdClient = Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(appels.client);
                        appelDeActuelle.Update();
                    }

                    if (appelService != null)
                    {
                        appelService.IdClient = Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(appels.client);
                        appelService.Update();
                    }
                }

                // This activity is fetched for the current client after any reassignment. Its
                // DateDu changes below are only written by Update after the call is saved.
                RENSATIX.Comptabilite.Client.Activite activiteAS = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(appels.client),
                appels.id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.appelService, (int)RENSATIX.Comptabilite.Client.Activite.Category.rencontre);

                //Gestion des rappels
                if (!string.IsNullOrWhiteSpace(chxDateRappel.txtDate.Text) && chxDateRappel.Date != DateTime.MinValue && chxDateRappel.Date >= DateTime.Now.Date)
                {
                    // A follow-up date entered and not earlier than today is used as is.
                    appels.dateDu = chxDateRappel.Date;
                    if (activiteAS != null)
                    {
                        activiteAS.DateDu = appels.dateDu;
                        activiteAS.DateModification = DateTime.Now;
                    }
                }
                else if (appels.statut != (int)RENSATIX.Entites.AppelService.Status.ferme)
                {
                    // For a call that is not closed and has no usable date, a date is proposed:
                    // now plus the CRM parameter's day count. Example: with 7 days, a save made
                    // now proposes the date one week ahead.
                    DateTime nouvelleDateRappel = DateTime.Now.AddDays(Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().NbrJoursDateRappelAppelService);

                    string message;
                    if (Langue.IsAnglais())
                        message = "The new follow-up date would be on " + nouvelleDateRappel.ToShortDateString() + ". Would you like to continue with this date?";
                    else
                        message = "La nouvelle date de suivi sera le " + nouvelleDateRappel.ToShortDateString() + ". Désirez-vous continuer avec cette date?";

                    // Answering No leaves the whole method before EnregistrerAppelService, so
                    // nothing is saved and the change flags stay set.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        return;
                    }

                    appels.dateDu = nouvelleDateRappel;
                    if (activiteAS != null)
                    {
                        activiteAS.DateDu = nouvelleDateRappel;
                        activiteAS.DateModification = DateTime.Now;
                    }

                }

                // The returned id is used for the new activities below. The earlier lookups used
                // appels.id.
                int idAppelService = Entites.AppelService.EnregistrerAppelService(appels);


                if (activiteAS != null)
                {
                    activiteAS.Update();
                }

                // For a new call linked to a transaction, a follow-up entry is logged on that
                // transaction. It is found by reference, and its comment is "# " plus the call
                // number.
                if (appels.reference > 0 & insert == true)
                {
                    Entites.Transaction tran = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(appels.reference);

                    Entites.SuiviTransaction.Entete suivi = new Entites.SuiviTransaction.Entete(DateTime.Now, tran.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.appelService, tran.IdSuccursale);
                    suivi.Commentaire = "# " + appels.numero.ToString();
                    suivi.Insert();
                }


                // Both change flags are cleared before Afficher reloads the saved call.
                modifie = false;
                isModify = false;
                Afficher();

                int idClientAs = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(appels.client);

                // A new call gets a "suivi" activity. Its DateDu is the date part of the follow-up
                // date, and its status follows the radio buttons. It also gets a note with the
                // uppercased creation text, tied to the activity's IdActivite.
                if (insert)
                {
                    Entites.Transaction tran = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(appels.IdTransaction);

                    Comptabilite.Client.Activite ac = new Comptabilite.Client.Activite(0, idAppelService, idClientAs,
                                    Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.appelService, DateTime.Now, appels.representant);
                    ac.DateDu = appels.dateDu.HasValue ? appels.dateDu.Value.Date : (DateTime?)null;
                    ac.Statut = Comptabilite.Client.Activite.Status.enCours;
                    if (rbEnAttente.Checked == true)
                    {
                        ac.Statut = Comptabilite.Client.Activite.Status.enAttente;
                    }
                    if (rbFerme.Checked == true)
                    {
                        ac.Statut = Comptabilite.Client.Activite.Status.complete;
                    }

                    string txt = "";
                    if (Langue.IsAnglais())
                        txt = "Service call created on " + DateTime.Now.Date.ToShortDateString();
                    else
                        txt = "Appel de service créé le " + DateTime.Now.Date.ToShortDateString();

                    ac.Details_note = txt.ToUpper();
                    ac.Insert(null, null);

                    RENSATIX.Comptabilite.Client.Note note = new RENSATIX.Comptabilite.Client.Note(
                       0,
                       Auth.Usager.Id,
                      "",
                       txt.ToUpper(),
                      DateTime.Now,
                      RENSATIX.Comptabilite.Client.Note.Type.note, false, ac.IdActivite, ac.DateDu, ac.Statut, ac.Categorie);
                    note.Statut = true;
                    note.Insert();

                }

                // Activities already tied to this call for this client are updated. If there are
                // none, a standalone activity is created instead.
                List<RENSATIX.Comptabilite.Client.Activite> lstActiviteAMaj = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(idClientAs, idAppelService, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.appelService);

                if (lstActiviteAMaj.Count > 0)//Si l'activité contient l'appel de service et qu'elle doit être MAJ
                {
                    foreach (RENSATIX.Comptabilite.Client.Activite activite in lstActiviteAMaj)
                    {
                        // A change of representative is written immediately, before the status is
                        // recomputed.
                        if (activite.IdUsager != appels.representant)
                        {
                            activite.IdUsager = appels.representant;
                            activite.DateModification = DateTime.Now;
                            activite.Update();

                        }
                        // Status follows the radio buttons. Closing marks the activity complete
                        // and removes its due date.
                        activite.Statut = Comptabilite.Client.Activite.Status.enCours;
                        if (rbEnAttente.Checked == true)
                        {
                            activite.Statut = Comptabilite.Client.Activite.Status.enAttente;
                        }
                        if (rbFerme.Checked == true)
                        {
                            activite.Statut = Comptabilite.Client.Activite.Status.complete;
                            activite.DateDu = null;
                        }
                        // Status and due-date changes are written only for non-rencontre
                        // activities. Rencontre activities keep their stored status.
                        if (activite.Categorie != Comptabilite.Client.Activite.Category.rencontre)
                        {
                            activite.DateModification = DateTime.Now;
                            activite.Update();
                        }
                    }
                }
                else //Si l'appel de service fait parti d'aucunes des activités, alors c'est une activité en soi.
                {
                    // The creation text here uses the call's opening date, not today's date as in
                    // the insert case.
                    Comptabilite.Client.Activite ac = new Comptabilite.Client.Activite(0, idAppelService, idClientAs,
                                   Comptabilite.Client.Activite.Category.suivi, Comptabilite.Client.Activite.Status.enCours, Comptabilite.Client.Activite.TypeActivite.appelService, DateTime.Now, appels.representant);
                    // A due date is kept only for a call that is not closed and has a follow-up
                    // date.
                    if (!rbFerme.Checked && appels.dateDu != null)
                    {
                        ac.DateDu = appels.dateDu.Value.Date;
                    }
                    else
                    {
                        ac.DateDu = null;
                    }

                    ac.Statut = Comptabilite.Client.Activite.Status.enCours;
                    if (rbEnAttente.Checked == true)
                    {
                        ac.Statut = Comptabilite.Client.Activite.Status.enAttente;
                    }
                    if (rbFerme.Checked == true)
                    {
                        ac.Statut = Comptabilite.Client.Activite.Status.complete;
                        ac.DateDu = null;
                    }

                    string txt = "";
                    if (Langue.IsAnglais())
                        txt = "Service call created on " + appels.dateOuverture.ToShortDateString();
                    else
                        txt = "Appel de service créé le " + appels.dateOuverture.ToShortDateString();

                    ac.Details_note = txt.ToUpper();
                    ac.Insert(null, null);

                    RENSATIX.Comptabilite.Client.Note note = new RENSATIX.Comptabilite.Client.Note(
                      0,
                      Auth.Usager.Id,
                      "",
                       txt.ToUpper(),
                      DateTime.Now,
                      RENSATIX.Comptabilite.Client.Note.Type.note, false, ac.IdActivite, ac.DateDu, ac.Statut, ac.Categorie);
                    note.Statut = true;
                    note.Insert();
                }
            }
            else
            {
                // Without the CRM, the call is saved and the transaction entry logged as above,
                // with no follow-up date, activity or note handling.
                RENSATIX.Entites.AppelService.EnregistrerAppelService(appels);

                if (appels.reference > 0 && insert)
                {
                    Entites.Transaction tran = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(appels.reference);
                    Entites.SuiviTransaction.Entete suivi = new Entites.SuiviTransaction.Entete(DateTime.Now, tran.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.appelService, tran.IdSuccursale);
                    suivi.Commentaire = "# " + appels.numero.ToString();
                    suivi.Insert();
                }

                modifie = false;
                isModify = false;
                Afficher();
            }

        }

        /// <summary>
        /// Checks call type, client and representative, and returns false with one message listing
        /// every missing field. Each empty field takes focus in turn, so the last empty one ends up
        /// focused. Example: client and representative empty gives a count of 2, two tab-indented
        /// lines under the "Obligatoire" heading, and focus on txtRepresentant.
        /// </summary>
        private bool champsObligatoires()
        {
            int nbrChampsVides = 0;
            string nomChampsVides = "";
            string typeAppel = Langue.GetChaine("TypeAppel");
            string client = Langue.GetChaine("Client");
            string representant = Langue.GetChaine("Representant");

            if (cbTypeAppel.Text == "")
            {
                cbTypeAppel.Focus();
                nbrChampsVides++;
                nomChampsVides = nomChampsVides + "\n\t" + typeAppel;
            }

            if (Methodes.IsEmpty(txtClient))
            {
                txtClient.Focus();
                nbrChampsVides++;
                nomChampsVides = nomChampsVides + "\n\t" + client;
            }

            if (Methodes.IsEmpty(txtRepresentant))
            {
                txtRepresentant.Focus();
                nbrChampsVides++;
                nomChampsVides = nomChampsVides + "\n\t" + representant;
            }

            if (nbrChampsVides > 0)
            {
                nomChampsVides = Langue.GetChaine("Obligatoire") + "\n" + nomChampsVides;
                System.Windows.Forms.MessageBox.Show(nomChampsVides);
                return false;
            }
            else
                return true;
        }

        #endregion

        #region Événements

        /// <summary>
        /// Marks the form as changed so enregistrementAuto will offer to save. It then re-syncs the
        /// same-information checkbox.
        /// </summary>
        private void ValeurModifiee(object sender, EventArgs e)
        {
            modifie = true;
            VerificationIdentique();
        }

        /// <summary>
        /// The checkbox is checked only when all four delivery fields equal the customer's name and
        /// address labels. Any difference unchecks it.
        /// </summary>
        private void VerificationIdentique()
        {
            if (txtLivraisonNom.Text != lblNom.Text || txtLivraisonAdresse1.Text != lblAdresse1.Text || txtLivraisonAdresse2.Text != lblAdresse2.Text ||
                txtLivraisonAdresse3.Text != lblAdresse3.Text)
            {
                chkMemeInfo.Checked = false;
            }
            else
            {
                chkMemeInfo.Checked = true;
            }
        }

        /// <summary>
        /// Restores the normal background of the edited control and sets isModify. modifie is left
        /// alone here.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
        }

        /// <summary>
        /// Offers to save pending changes. It returns true only when the user chose to save but a
        /// required field is missing, so the caller can stop. It returns false when nothing
        /// changed, when the user declined, or after Enregistrer ran, including when Enregistrer
        /// left early because the proposed follow-up date was refused.
        /// </summary>
        private bool enregistrementAuto()
        {
            if (modifie)
            {
                DialogResult result = MessageBox.Show(Langue.GetChaine("msgEnrModifie"), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    if (champsObligatoires())
                    {
                        Enregistrer();
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// When a call number was passed to the form, it is placed in txtNumero before Afficher
        /// loads that call. Then the headers are translated, and the scheduling button is disabled
        /// for users without the Installation permission.
        /// </summary>
        private void frmAppelService_Load(object sender, EventArgs e)
        {
            if (noAppelService != "")
            {
                txtNumero.Text = noAppelService;
                Afficher();
            }

            dgvRendezVous.Columns[0].HeaderText = Langue.GetChaine("FournisseurDeService");
            dgvPieceJointe.Columns[1].HeaderText = Langue.GetChaine("Nom");
            dgvPieceJointe.Columns[2].HeaderText = Langue.GetChaine("Location");

            if (!Auth.Usager.Permissions.Installation) btnHoraire.Enabled = false;
        }

        /// <summary>
        /// Double-clicking an attachment row fetches the stored file by call number and note id,
        /// writes it to the temp folder and opens it with the system's default program. Clicks on
        /// the header row, which has index below 0, are ignored.
        /// </summary>
        private void dgvPieceJointe_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            string titre = dgvPieceJointe.Rows[e.RowIndex].Cells[1].Value.ToString();
            string path = dgvPieceJointe.Rows[e.RowIndex].Cells[2].Value.ToString() + '\\' + titre;
            int IdNote = Convert.ToInt32(dgvPieceJointe.Rows[e.RowIndex].Cells[0].Value);

            try
            {
                // txtNumero is parsed as the call number, and cell 0 gives the note id. Nothing
                // happens when no record or no file bytes come back.
                RENSATIX.Entites.Note_PJ npj = Singleton.GetInstance.GetDatabase.GetNotePj.GetNotePJ(Convert.ToInt32(txtNumero.Text), IdNote);

                if (npj != null)
                {
                    if (npj.PieceJointe != null)
                    {
                        string temp = System.IO.Path.GetTempPath();

                        string nomFichier = string.Empty;
                        // The file name is taken from the stored path when that path already
                        // contains the title. Otherwise the title is appended to the path, adding
                        // a backslash if needed, before the file name is taken.
                        if (npj.path.Contains(npj.titre))
                            nomFichier = Path.GetFileName(npj.path);
                        else
                        {
                            string tmpPath = npj.path;
                            if (tmpPath.Substring(tmpPath.Length - 1) != "\\")
                                tmpPath += "\\";
                            tmpPath += npj.titre;
                            nomFichier = Path.GetFileName(tmpPath);
                        }

                        // WriteAllBytes replaces any existing temp file with the same name, so
                        // opening the same attachment again overwrites the earlier copy.
                        System.IO.File.WriteAllBytes(String.Format("{0}\\{1}", temp, nomFichier), npj.PieceJointe);
                        System.Diagnostics.Process.Start(String.Format("{0}\\{1}", temp, nomFichier));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in lookup, writing or launching is shown as its exception message
                // instead of being raised.
                MessageBox.Show(ex.Message);
            }
        }
    }
    #endregion
}
