/*
 * Runs the schedule form's ribbon actions and day navigation. The "new" button works in two steps:
 * the first press opens the entry panel after an optional PIN check, and the second press
 * validates the fields and saves one assignment with one or more occurrences on the chosen dates.
 * The selected tab decides which cached list and which assignment type the save and print paths
 * use. modeOuverture decides whether the form closes after a save, handing the new occurrence ids
 * to the caller through IdOccurenceAjoute and LstIdOccurenceAjoute. Every change of day goes
 * through monthCalendar1_DateSelected, which sets DateEnCours and then calls ChangerDate and
 * Rafraichir. While a counter user exists, Auth.Usager holds the PIN-identified user, and
 * Auth.UsagerComptoir is put back before the closing paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace RENSATIX
{
    public partial class frmHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Does two jobs, chosen by pnlInscrireAHoraire.Visible: a hidden panel means open it, a
        /// visible panel means validate and save. The appointments tab with CRM active skips both
        /// and hands the whole job to the CRM appointment dialog.
        /// </summary>
        private void qbtnNouvelle_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // When this shortcut is taken, none of the panel, permission or validation logic below
            // runs, including the PIN check.
            if (qTabControl1.SelectedTab == qTabRendezVous && Entites.Singleton.GetInstance.GetCrmActif)
            {
                CRM.frmModifierRendezvous frmRendezvous = new CRM.frmModifierRendezvous(true, DateEnCours, txtRef.Text);
                frmRendezvous.ShowDialog();
                // Copies the dialog's new occurrence id so that code which opened this form can
                // read it after the form closes.
                IdOccurenceAjoute = frmRendezvous.IdOccurenceAjoute;
                // In the four linked opening modes the form is only there to create this entry, so
                // it closes. In any other mode it stays open and reloads to show the new
                // appointment.
                if (modeOuverture == ModeOuverture.avecAppelService || modeOuverture == ModeOuverture.avecMesure || modeOuverture == ModeOuverture.avecCommandePoseur || modeOuverture == ModeOuverture.avecReferencePourLivraison)
                {
                    Close();
                }
                else
                    Rafraichir();
                return;
            }
            // First press: show the entry panel instead of saving.
            if (!pnlInscrireAHoraire.Visible)
            {
                // With a counter user signed in, a person must identify by PIN. Cancelling the PIN
                // dialog leaves UsagerSelectionne null and aborts, so the panel stays closed.
                if (Auth.UsagerComptoir != null)
                {
                    frmSaisirNip frmSaisir = new frmSaisirNip();
                    frmSaisir.ShowDialog();
                    if (frmSaisir.UsagerSelectionne == null)
                        return;
                    // The PIN user must hold HoraireModifier. Without it, the panel is not opened
                    // and Auth.Usager is left unchanged.
                    if (!frmSaisir.UsagerSelectionne.Permissions.HoraireModifier)
                    {
                        //TRADUCTION CODE
                        if (Langue.IsAnglais())
                            MessageBox.Show("Access denied", "Attention");     
                        else               
                            MessageBox.Show("Accès refusé", "Attention");      
                        //FIN TRADUCTION CODE 
                        return;
                    }
                    // From here Auth.Usager is the PIN user. The successful save paths below put
                    // Auth.UsagerComptoir back before closing.
                    Auth.Usager = frmSaisir.UsagerSelectionne;
                }
                // Moves the tab control down to y = 255 and makes it 280 px shorter than the form,
                // leaving room for the entry panel above it.
                qTabControl1.Size = new Size(Size.Width - 5, Size.Height - 280);
                qTabControl1.Location = new Point(0, 255);
                pnlInscrireAHoraire.Visible = true;
                //TRADUCTION CODE
                if (Langue.IsAnglais())
                    qbtnNouvelle.Title = "Save";                  
                else                                             
                    qbtnNouvelle.Title = "Enregistrer";           
                //FIN TRADUCTION CODE 
                qbtnNouvelle.Icon = Properties.Resources.sauvegarder;
                // Print is hidden while the panel is open because the same ribbon slot now acts as
                // Save.
                qbtnImprimer.Visible = false;

                // A user without modify rights is locked to the appointments tab. Disabling the
                // tab control stops them switching to installation, delivery or pickup.
                if (!Auth.Usager.Permissions.HoraireModifier)
                {
                    qTabControl1.SelectedTab = qTabRendezVous;
                    qTabControl1.Enabled = false;
                }
            }
            else
            {
                // Second press: each check below returns early and leaves the panel and its inputs
                // as they are, and nothing is written before the check at 155 passes.
                List<Comptabilite.Fournisseur> lstFourns = new List<Comptabilite.Fournisseur>();

                if (rdnDateMultiple.Checked)
                {
                    // Index 0 of cmbDateMultiple is the range mode. It needs du and au both
                    // different from new DateTime(1, 1, 1), the DateTime default used here to mean
                    // "not set".
                    if (cmbDateMultiple.SelectedIndex == 0
                        && du.Date.Date == new DateTime(1, 1, 1).Date)
                    {
                        //TRADUCTION CODE
                        string strMsg;
                        if (Langue.IsAnglais())
                            strMsg = "You must select a starting date";
                        else
                            strMsg = "Vous devez sélectionner une date de début";

                        MessageBox.Show(strMsg, "Attention");  
                        //FIN TRADUCTION CODE 
                        return;
                    }

                    if (cmbDateMultiple.SelectedIndex == 0
                        && au.Date.Date == new DateTime(1, 1, 1).Date)
                    {
                        //TRADUCTION CODE
                        string strMsg;
                        if (Langue.IsAnglais())
                            strMsg = "You must select an ending date";
                        else
                            strMsg = "Vous devez sélectionner une date de fin";

                        MessageBox.Show(strMsg, "Attention");  
                        //FIN TRADUCTION CODE 
                        return;
                    }

                    // Indexes 1 (number of days) and 2 (number of weeks) start from the calendar
                    // selection. If that selection is unset, they return without any message.
                    if (cmbDateMultiple.SelectedIndex == 1
                        && monthCalendar1.SelectionStart.Date == new DateTime(1, 1, 1).Date) return;
                    if (cmbDateMultiple.SelectedIndex == 2
                        && monthCalendar1.SelectionStart.Date == new DateTime(1, 1, 1).Date) return;
                }

                // A service supplier is required only on the installation tab. On other tabs an
                // empty field passes, and lstFourns stays empty.
                if (string.IsNullOrWhiteSpace(txtFourn.Text)
                    && qTabControl1.SelectedTab == qTabInstallation)
                {
                    txtFourn.BackColor = Util.GetCouleurTextbox;
                    txtFourn.Focus();
                    return;
                }
                else
                {
                    // The field can hold several supplier numbers separated by ';'. For example
                    // "12; ;34" splits into "12", " " and "34": the blank piece is skipped, and
                    // numbers that find no supplier are dropped without a message.
                    foreach (var item in txtFourn.Text.Trim().Split(';'))
                    {
                        if (string.IsNullOrWhiteSpace(item))
                            continue;
                        var fourn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(item);
                        if (fourn != null)
                            lstFourns.Add(fourn);
                    }
                    // On the installation tab, text that yields no known supplier is handled the
                    // same way as an empty field.
                    if (lstFourns.Count <= 0
                    && qTabControl1.SelectedTab == qTabInstallation)
                    {
                        txtFourn.BackColor = Util.GetCouleurTextbox;
                        txtFourn.Focus();
                        return;
                    }
                }

                // The client must resolve from its number. A blank field and an unknown number are
                // handled the same way: highlight and focus.
                var client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                if (client == null || string.IsNullOrWhiteSpace(txtClient.Text))
                {
                    txtClient.BackColor = Util.GetCouleurTextbox;
                    txtClient.Focus();
                    return;
                }

                // Both availability checks run before anything is saved. The block check comes
                // first, then each supplier in turn, and the first supplier that is unavailable
                // stops the whole save.
                if (VerifierSiBloquer()) return;
                foreach (var item in lstFourns)
                {
                    if (!VerifierSiFSDispo(item)) return;
                }

                // The seller is looked up from txtVendeur. Unlike the client field, a failure only
                // colours this field and does not move the focus.
                var usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim());
                if (usager == null || string.IsNullOrWhiteSpace(txtVendeur.Text))
                {
                    txtVendeur.BackColor = Util.GetCouleurTextbox;
                    return;
                }

                // A last authorization prompt for HoraireModifier. Refusing it leaves every input
                // in place so the user can try again.
                if (!frmAutorisation.Autoriser("HoraireModifier", ""))
                    return;
                Cursor = Cursors.AppStarting;
                // One assignment is built here and shared by every occurrence that the date modes
                // below create.
                Entites.InstallationAssignation assignation = new Entites.InstallationAssignation();
                assignation.IdSuccursale = Auth.IdSuccursale;
                assignation.IdUsagerVendeur = usager.Id;
                assignation.NoClient = client.Numero;
                assignation.NoReference = txtRef.Text.Trim();

                // Disposition starts at na and changes only when one of the two material radios is
                // checked. rdnNonApplicable therefore keeps na.
                assignation.DispositionDuMateriel = Entites.InstallationAssignation.DispositionMateriel.na;
                // The selected tab sets the type. An unknown tab falls back to installation, the
                // same fallback the print handler uses.
                if (qTabControl1.SelectedTab == qTabInstallation)
                    assignation.TypeDAssignation = Entites.InstallationAssignation.Type.installation;
                else if (qTabControl1.SelectedTab == qTabLivraison)
                    assignation.TypeDAssignation = Entites.InstallationAssignation.Type.livraison;
                else if (qTabControl1.SelectedTab == qtabCueillette)
                    assignation.TypeDAssignation = Entites.InstallationAssignation.Type.cueillette;
                else if (qTabControl1.SelectedTab == qTabRendezVous)
                    assignation.TypeDAssignation = Entites.InstallationAssignation.Type.rendezvous;
                else
                    assignation.TypeDAssignation = Entites.InstallationAssignation.Type.installation;

                if (rdnMaterielSurPlace.Checked)
                    assignation.DispositionDuMateriel = Entites.InstallationAssignation.DispositionMateriel.materielSurPlace;
                else if (rdnRammasseParFS.Checked)
                    assignation.DispositionDuMateriel = Entites.InstallationAssignation.DispositionMateriel.aRamasserParFS;

                // The assignment is saved first so its id exists. Each EnregistrerOccurence call
                // below receives the assignment with that id set.
                IdAssignation = assignation.EnregistrerAssignation();
                assignation.Id = IdAssignation;
                // In linked modes the list is recreated, so the caller receives only the ids made
                // by this save.
                if (modeOuverture == ModeOuverture.avecAppelService || modeOuverture == ModeOuverture.avecMesure || modeOuverture == ModeOuverture.avecCommandePoseur || modeOuverture == ModeOuverture.avecReferencePourLivraison)
                    LstIdOccurenceAjoute = new List<int>();
                // Single-date mode: one occurrence on the calendar's SelectionStart.
                if (rdnDateSimple.Checked)
                {
                    var idOccurenceAjoute = EnregistrerOccurence(monthCalendar1.SelectionStart, assignation);
                    // Delivery-reference mode returns right after its single occurrence and
                    // restores the counter user. Because of this, the shared linked-mode block at
                    // 196 never runs for this mode.
                    if (modeOuverture == ModeOuverture.avecReferencePourLivraison)
                    {
                        IdOccurenceAjoute = idOccurenceAjoute;
                        if (Auth.UsagerComptoir != null)
                            Auth.Usager = Auth.UsagerComptoir;
                        Close();
                        return;
                    }
                    if (modeOuverture == ModeOuverture.avecAppelService || modeOuverture == ModeOuverture.avecMesure || modeOuverture == ModeOuverture.avecCommandePoseur || modeOuverture == ModeOuverture.avecReferencePourLivraison)
                    {
                        LstIdOccurenceAjoute.Add(idOccurenceAjoute);
                        IdOccurenceAjoute = idOccurenceAjoute;
                    }
                }
                else if (rdnDateMultiple.Checked)
                {
                    // Range mode includes both ends. For example, du on a Monday and au on the
                    // following Sunday give nbrJours = 6. The loop runs for offsets 6 down to 0,
                    // which is 7 days, and leaves 5 occurrences when weekends are excluded.
                    if (cmbDateMultiple.SelectedIndex == 0)
                    {
                        int nbrJours = Convert.ToInt32((au.Date - du.Date).TotalDays);
                        DateTime dateActuelle = du.Date;
                        while (nbrJours >= 0)
                        {
                            // A skipped weekend day still decrements the counter, so the range
                            // still ends on au's date.
                            if (!chkInclureFinSemainePlageDate.Checked
                                && (dateActuelle.DayOfWeek == DayOfWeek.Saturday
                                || dateActuelle.DayOfWeek == DayOfWeek.Sunday))
                            {
                                dateActuelle = dateActuelle.AddDays(1);
                                nbrJours--;
                                continue;
                            }

                            var idOccurenceAjoute = EnregistrerOccurence(dateActuelle, assignation);
                            if (modeOuverture == ModeOuverture.avecAppelService || modeOuverture == ModeOuverture.avecMesure || modeOuverture == ModeOuverture.avecCommandePoseur || modeOuverture == ModeOuverture.avecReferencePourLivraison)
                            {
                                LstIdOccurenceAjoute.Add(idOccurenceAjoute);
                                IdOccurenceAjoute = idOccurenceAjoute;
                            }
                            dateActuelle = dateActuelle.AddDays(1);
                            nbrJours--;
                        }

                    }
                    else if (cmbDateMultiple.SelectedIndex == 1)
                    {
                        // Count mode counts saved occurrences, not calendar days. Skipped weekend
                        // days do not decrement nbrJours. For example, 5 days starting on a Friday
                        // with weekends excluded land on Friday, Monday, Tuesday, Wednesday and
                        // Thursday.
                        int nbrJours = Convert.ToInt32(nudNbrJours.Value);
                        DateTime dateActuelle = monthCalendar1.SelectionStart;
                        while (nbrJours > 0)
                        {
                            // This mode reads chkInclureFinSemaine, a different checkbox from
                            // chkInclureFinSemainePlageDate used by range mode.
                            if (!chkInclureFinSemaine.Checked
                                && (dateActuelle.DayOfWeek == DayOfWeek.Saturday
                                || dateActuelle.DayOfWeek == DayOfWeek.Sunday))
                            {
                                dateActuelle = dateActuelle.AddDays(1);
                                continue;
                            }
                            else
                            {
                                var idOccurenceAjoute = EnregistrerOccurence(dateActuelle, assignation);
                                if (modeOuverture == ModeOuverture.avecAppelService || modeOuverture == ModeOuverture.avecMesure || modeOuverture == ModeOuverture.avecCommandePoseur || modeOuverture == ModeOuverture.avecReferencePourLivraison)
                                {
                                    LstIdOccurenceAjoute.Add(idOccurenceAjoute);
                                    IdOccurenceAjoute = idOccurenceAjoute;
                                }
                                dateActuelle = dateActuelle.AddDays(1);
                                nbrJours--;
                            }
                        }
                    }
                    else if (cmbDateMultiple.SelectedIndex == 2)
                    {
                        // Weekly mode: walk day by day and create an occurrence only on weekdays
                        // whose checkbox is ticked.
                        DateTime dateActuelle = monthCalendar1.SelectionStart;
                        int nbrJourConvertionEnSemaine = 0;
                        // Offset of the start day from Sunday: Monday is 1 through Saturday is 6.
                        // Sunday has no case and keeps 0.
                        switch (dateActuelle.DayOfWeek)
                        {
                            case DayOfWeek.Monday:
                                nbrJourConvertionEnSemaine = 1;
                                break;
                            case DayOfWeek.Tuesday:
                                nbrJourConvertionEnSemaine = 2;
                                break;
                            case DayOfWeek.Wednesday:
                                nbrJourConvertionEnSemaine = 3;
                                break;
                            case DayOfWeek.Thursday:
                                nbrJourConvertionEnSemaine = 4;
                                break;
                            case DayOfWeek.Friday:
                                nbrJourConvertionEnSemaine = 5;
                                break;
                            case DayOfWeek.Saturday:
                                nbrJourConvertionEnSemaine = 6;
                                break;
                        }
                        // Weeks are counted from Sunday, so the walk stops after the Saturday that
                        // ends the last week. For example, starting on a Wednesday with 2 weeks
                        // gives 14 - 3 = 11 days: Wednesday to Saturday, then one full
                        // Sunday-to-Saturday week.
                        int nbrJours = Convert.ToInt32(nudNbrSemaines.Value * 7) - nbrJourConvertionEnSemaine;
                        while (nbrJours > 0)
                        {
                            // A 0 means no occurrence was saved that day. Only non-zero ids go
                            // into the returned list, unlike the other modes, which add every
                            // result.
                            int idLivraisonAjoute = 0;
                            switch (dateActuelle.DayOfWeek)
                            {
                                case DayOfWeek.Sunday:
                                    if (chkDimanche.Checked)
                                        idLivraisonAjoute = EnregistrerOccurence(dateActuelle, assignation);
                                    break;
                                case DayOfWeek.Monday:
                                    if (chkLundi.Checked)
                                        idLivraisonAjoute = EnregistrerOccurence(dateActuelle, assignation);
                                    break;
                                case DayOfWeek.Tuesday:
                                    if (chkMardi.Checked)
                                        idLivraisonAjoute = EnregistrerOccurence(dateActuelle, assignation);
                                    break;
                                case DayOfWeek.Wednesday:
                                    if (chkMercredi.Checked)
                                        idLivraisonAjoute = EnregistrerOccurence(dateActuelle, assignation);
                                    break;
                                case DayOfWeek.Thursday:
                                    if (chkJeudi.Checked)
                                        idLivraisonAjoute = EnregistrerOccurence(dateActuelle, assignation);
                                    break;
                                case DayOfWeek.Friday:
                                    if (chkVendredi.Checked)
                                        idLivraisonAjoute = EnregistrerOccurence(dateActuelle, assignation);
                                    break;
                                case DayOfWeek.Saturday:
                                    if (chkSamedi.Checked)
                                        idLivraisonAjoute = EnregistrerOccurence(dateActuelle, assignation);
                                    break;
                            }
                            if (idLivraisonAjoute != 0 && (modeOuverture == ModeOuverture.avecAppelService || modeOuverture == ModeOuverture.avecMesure || modeOuverture == ModeOuverture.avecCommandePoseur || modeOuverture == ModeOuverture.avecReferencePourLivraison))
                            {
                                LstIdOccurenceAjoute.Add(idLivraisonAjoute);
                                IdOccurenceAjoute = idLivraisonAjoute;
                            }
                            dateActuelle = dateActuelle.AddDays(1);
                            nbrJours--;
                        }
                    }
                }

                // Linked modes close once all occurrences are saved, after putting the counter
                // user back, so the caller can read the ids.
                if (modeOuverture == ModeOuverture.avecAppelService || modeOuverture == ModeOuverture.avecMesure || modeOuverture == ModeOuverture.avecCommandePoseur || modeOuverture == ModeOuverture.avecReferencePourLivraison)
                {
                    if (Auth.UsagerComptoir != null)
                        Auth.Usager = Auth.UsagerComptoir;
                    Close();
                    return;
                }

                // Otherwise the entry controls go back to their defaults: single date and not
                // applicable. Clearing IdFournEnCours also removes the supplier name from later
                // print headers.
                cmbTempsReserve.SelectedIndex = -1;
                cmbDateMultiple.SelectedIndex = -1;
                cmbCategorieHoraire.SelectedValue = 0;
                rdnDateMultiple.Checked = false;
                rdnDateSimple.Checked = true;
                rdnNonApplicable.Checked = true;
                IdFournEnCours = 0;
                Rafraichir();
                Cursor = Cursors.Default;
                // A PIN-identified save ends by restoring the counter user and closing the form.
                // Without a counter user, the quit handler is called directly with null arguments.
                if (Auth.UsagerComptoir != null)
                {
                    Auth.Usager = Auth.UsagerComptoir;
                    Close();
                }
                else
                    qbtnQuitter_MenuItemActivated(null, null);
            }
        }

        /// <summary>
        /// Prints the list cached for the selected tab. Activations where e.Expanded is set return
        /// before anything is built.
        /// </summary>
        private void qbtnImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (e.Expanded)
                return;

            Cursor = Cursors.AppStarting;
            List<frmImpressionHoraire.ImpHoraire> lstImp = new List<frmImpressionHoraire.ImpHoraire>();
            List <VirtualMode.VmHoraireDuJour> lstVm;
            Entites.InstallationAssignation.Type typeAssignation;

            // The tab picks both the cached list and the type passed to the report. The fallback
            // is installation, as in the save path.
            if (qTabControl1.SelectedTab == qTabInstallation)
            {
                lstVm = lstInstallations;
                typeAssignation = Entites.InstallationAssignation.Type.installation;
            }
            else if (qTabControl1.SelectedTab == qTabLivraison)
            {
                lstVm = lstLivraisons;
                typeAssignation = Entites.InstallationAssignation.Type.livraison;
            }
            else if (qTabControl1.SelectedTab == qtabCueillette)
            {
                lstVm = lstCueillettes;
                typeAssignation = Entites.InstallationAssignation.Type.cueillette;
            }
            else if (qTabControl1.SelectedTab == qTabRendezVous)
            {
                lstVm = lstRendezVous;
                typeAssignation = Entites.InstallationAssignation.Type.rendezvous;
            }
            else
            {
                lstVm = lstInstallations;
                typeAssignation = Entites.InstallationAssignation.Type.installation;
            }

            // One print row is made per cached entry. Every row's Date is DateEnCours rather than
            // a date taken from the entry.
            foreach (var item in lstVm)
            {
                frmImpressionHoraire.ImpHoraire impHor = new frmImpressionHoraire.ImpHoraire();
                impHor.Adresse = item.AdresseClient;
                impHor.Client = item.Client;
                impHor.Commentaire = item.Commentaire;

                impHor.Date = DateEnCours.ToShortDateString();
                impHor.FournisseurService = item.NomFS;
                // The disposition text is printed only when it is not na, and is empty otherwise.
                impHor.MaterielSurPlace = item.DispositionDuMateriel != Entites.InstallationAssignation.DispositionMateriel.na ? Entites.InstallationAssignation.DispositionDuMaterielToString(item.DispositionDuMateriel) : string.Empty;
                // A non-blank delivery string is preferred over the numeric reference. Likewise, a
                // non-blank StrTempsReserve is preferred over the formatted reserved time.
                impHor.ReferenceLivraison = !string.IsNullOrWhiteSpace(item.Livraison) ? item.Livraison : item.Reference.ToString();
                impHor.TempsReserve = !string.IsNullOrWhiteSpace(item.StrTempsReserve) ? item.StrTempsReserve : item.TempsReserveToString();
                impHor.Vehicule = item.Vehicule;
                impHor.Vendeur = item.Vendeur;
                // For appointments, the place (Lieu) replaces the client address in the address
                // column.
                if (typeAssignation == Entites.InstallationAssignation.Type.rendezvous)
                    impHor.Adresse = item.Lieu;
                lstImp.Add(impHor);
            }

            var entrepriseInfo = new Entites.Parametre.InfoCompagnie();
            Rapports.ReportHeader header = new Rapports.ReportHeader();
            header.Company = entrepriseInfo.Nom;
            header.FromDate = DateEnCours;
            //TRADUCTION CODE
            if (Langue.IsAnglais())
                header.Title = "DAILY SCHEDULE";
            else
                header.Title = "HORAIRE DU JOUR";
            //FIN TRADUCTION CODE 

            string nomVendeurComptoir = string.Empty;
            string nomClientAdresse = string.Empty;
            string nomFournService = string.Empty;
            // The subtitle lists the current filters: seller, client and supplier. Each is added
            // only when its id or number is set and the lookup finds a record.
            if (IdVendeurEnCours > 0)
            {
                var usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(IdVendeurEnCours);
                if (usager != null)
                    nomVendeurComptoir = string.Format("{0} {1}", usager.Prenom, usager.Nom);
            }
            if (!string.IsNullOrWhiteSpace(NumeroClientEnCours))
            {
                var client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(NumeroClientEnCours);
                if (client != null)
                    nomClientAdresse = client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom :
                        string.Format("{0} {1}", client.Prenom, client.Nom);
            }
            if (IdFournEnCours > 0)
            {
                var four = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(IdFournEnCours);
                if (four != null)
                    nomFournService = !string.IsNullOrWhiteSpace(four.NomAffichage) ? four.NomAffichage : four.Nom;
            }

            // Found names are joined with newlines in the order seller, client, supplier, and
            // blanks are skipped. For example, with only a client and a supplier found, the text
            // is the client name, a newline, then the supplier name, with no leading newline.
            string headerEnTeteRecherche = string.Empty;
            if (!string.IsNullOrWhiteSpace(nomVendeurComptoir))
                headerEnTeteRecherche = nomVendeurComptoir;
            if (!string.IsNullOrWhiteSpace(nomClientAdresse) && !string.IsNullOrWhiteSpace(headerEnTeteRecherche))
                headerEnTeteRecherche += Environment.NewLine + nomClientAdresse;
            else if (!string.IsNullOrWhiteSpace(nomClientAdresse))
                headerEnTeteRecherche = nomClientAdresse;
            if (!string.IsNullOrWhiteSpace(nomFournService) && !string.IsNullOrWhiteSpace(headerEnTeteRecherche))
                headerEnTeteRecherche += Environment.NewLine + nomFournService;
            else if (!string.IsNullOrWhiteSpace(nomFournService))
                headerEnTeteRecherche = nomFournService;

            // CreateDocument is called before the report is handed to the preview form, which
            // opens non-modally.
            Impression.XtraHoraire rapport = new Impression.XtraHoraire(header, headerEnTeteRecherche, typeAssignation, lstImp);

            rapport.CreateDocument();
            frmPrint frm = new frmPrint(rapport);
            frm.Show();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs once the form is displayed. An unset DateEnCours (the year-1 default) is filled by
        /// running the date-selected handler on the calendar's current selection.
        /// </summary>
        private void frmHoraire_Shown(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            Refresh();
            if (DateEnCours.Date == new DateTime(1, 1, 1).Date)
                monthCalendar1_DateSelected(null, null);
            // In modes opened with a reference, the reference is validated first. Then the first
            // press of the new button opens the entry panel, and the calendar pops up so the user
            // picks a date.
            if (modeOuverture == ModeOuverture.avecReference || modeOuverture == ModeOuverture.avecReferencePourLivraison || modeOuverture == ModeOuverture.avecCommandePoseur || modeOuverture == ModeOuverture.avecAppelService || modeOuverture == ModeOuverture.avecMesure)
            {
                txtRef_Validating(null, null);
                qbtnNouvelle_MenuItemActivated(null, null);
                lblDateDuJour_Click(null, null);
            }
        }

        private void qitmRafraichir_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Rafraichir();
        }

        /// <summary>
        /// Toggles the filter window. When shown, it is placed with its right edge at the mouse and
        /// its top just below the ribbon caption and toolbar.
        /// </summary>
        private void qitmFiltrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (!frmFiltrerHoraire.Visible)
            {
                frmFiltrerHoraire.Show();
                frmFiltrerHoraire.Location = new Point(Control.MousePosition.X - frmFiltrerHoraire.Size.Width,
                    RestoreBounds.Y + qRibbonCaption1.Size.Height + qToolBarHost.Size.Height);
            }
            else
                frmFiltrerHoraire.Hide();
        }

        /// <summary>
        /// The filter window is a separate form, so it is closed explicitly along with this one.
        /// </summary>
        private void frmHoraire_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmFiltrerHoraire.Close();
        }

        /// <summary>
        /// Also called directly with null arguments by the day buttons, the Shown handler and
        /// itself, so the arguments are never read.
        /// </summary>
        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // In range mode, while lblLibelleAu is bold, the selection must be later than du. A
            // date on or before du is replaced by du plus one day. The recursive call then passes
            // this check and applies the new date.
            if (rdnDateMultiple.Checked
                && cmbDateMultiple.SelectedIndex == 0
                && lblLibelleAu.Font.Bold
                && monthCalendar1.SelectionStart.Date <= du.Date)
            {
                //TRADUCTION CODE
                string strMsg;
                if (Langue.IsAnglais())
                    strMsg = "You must select a date later than the starting date";
                else
                    strMsg = "Vous devez sélectionner une date ultérieure à la date de début";

                MessageBox.Show(strMsg, "Attention");  
                //FIN TRADUCTION CODE 
                monthCalendar1.SelectionStart = du.AddDays(1);
                monthCalendar1_DateSelected(null, null);
                return;
            }

            // DateEnCours is set before ChangerDate and Rafraichir are called, and those two run
            // in that order.
            DateEnCours = monthCalendar1.SelectionStart;
            //TRADUCTION CODE
            if (Langue.IsAnglais())
                lblDateDuJour.Text = string.Format("Schedule of {0}, {1}", DateEnCours.ToLongDateString(),  
                    Methodes.JourDeLaSemaine(DateEnCours.DayOfWeek));
            else
                lblDateDuJour.Text = string.Format("Horaire du {0}, {1}", DateEnCours.ToLongDateString(),  
                    Methodes.JourDeLaSemaine(DateEnCours.DayOfWeek));  
            //FIN TRADUCTION CODE 
            monthCalendar1.Visible = false;
            ChangerDate();
            Rafraichir();
        }

        private void lblDateDuJour_Click(object sender, EventArgs e)
        {
            // Shows the calendar as a floating popup offset 40 px from the panel and the label. It
            // hides again when the mouse leaves or a date is chosen.
            monthCalendar1.Location = new Point(customPanel1.Location.X + 40, lblDateDuJour.Location.Y + 40);
            monthCalendar1.Visible = true;
            monthCalendar1.BringToFront();
        }

        private void monthCalendar1_MouseLeave(object sender, EventArgs e)
        {
            monthCalendar1.Visible = false;
        }

        /// <summary>
        /// The next-day and previous-day buttons move the selection and then reuse the
        /// date-selected handler, so the label, the range check and the reload all apply.
        /// </summary>
        private void btnDateSuivante_Click(object sender, EventArgs e)
        {
            monthCalendar1.SelectionStart = monthCalendar1.SelectionStart.AddDays(1);
            monthCalendar1_DateSelected(null, null);
        }

        private void btnDatePrecedente_Click(object sender, EventArgs e)
        {
            monthCalendar1.SelectionStart = monthCalendar1.SelectionStart.AddDays(-1);
            monthCalendar1_DateSelected(null, null);
        }

        private void chkAfficheAnnule_CheckedChanged(object sender, EventArgs e)
        {
            Rafraichir();
        }

        /// <summary>
        /// Acts only when exactly one grid cell is selected. The cell's row index is used directly
        /// in lstLivraisons, so grid rows and list entries must be in the same order.
        /// </summary>
        private void btnGoogleMap_Click(object sender, EventArgs e)
        {
            if (dgvLivraison.SelectedCells.Count != 1) return;
            try
            {
                // The ExpediaA address is preferred when present, otherwise the client address.
                // Any failure, including a bad index or a failed browser launch, is shown as a
                // message.
                VirtualMode.VmHoraireDuJour lh = lstLivraisons[dgvLivraison.SelectedCells[0].RowIndex];
                string strGoogleMap = string.Format("https://www.google.ca/maps/search/{0}",
                    !string.IsNullOrWhiteSpace(lh.ExpediaA) ? lh.ExpediaA : lh.AdresseClient);
                Process.Start(strGoogleMap);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Attention");
            }
        }

        /// <summary>
        /// Builds a new routing sheet from the deliveries checked in the Itineraire column that
        /// have no order yet (Ordre &lt;= 0).
        /// </summary>
        private void qitmCreerFeuilleRoute_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // A just-clicked checkbox stays uncommitted in the grid until EndEdit, so without this
            // the latest tick would not be counted.
            if (dgvLivraison.IsCurrentCellDirty)
                dgvLivraison.EndEdit();

            if (lstLivraisons.Count(l => l.Itineraire && l.Ordre <= 0) == 0)
            {
                //TRADUCTION CODE
                string strMsg;
                if (Langue.IsAnglais())
                    strMsg = "You must select at least one delivery. To do this, check the \"Routing sheet\" column with regard to the desired deliveries.";
                else
                    strMsg = "Vous devez sélectionner au moins une livraison. Pour se faire, cocher la colonne « Feuille de route » vis-à-vis les livraisons désirées.";  

                MessageBox.Show(strMsg, "Attention");  
                //FIN TRADUCTION CODE 
                return;
            }

            int ordre = 1;
            // Checked, unordered deliveries are numbered 1, 2, 3… in list order. For example,
            // three ticked rows become orders 1, 2 and 3.
            var routage = lstLivraisons.FindAll(l => l.Itineraire && l.Ordre <= 0);
            routage.ForEach(l =>
            {
                l.Ordre = ordre;
                ordre++;
            });

            // In import mode, the ordered selection is handed back through
            // LstImportationSelectionne and the form closes without opening the routing sheet.
            if (importationEnCours)
            {
                LstImportationSelectionne = routage;
                Close();
                return;
            }

            frmFeuilleDeRoute frmRoute = new frmFeuilleDeRoute(routage, DateEnCours);
            frmRoute.ShowDialog();
            Rafraichir();
        }

        private void qitmConsulterFeuilleRoute_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {

            // Opens the date's routing sheets as a non-modal child of the same MDI parent, and
            // only when estUnique returns true.
            if (estUnique<frmFeuilleDeRoute>())
            {
                frmFeuilleDeRoute frmRoute = new frmFeuilleDeRoute(DateEnCours);
                frmRoute.MdiParent = MdiParent;
                frmRoute.Show();
            }
        }

        /// <summary>
        /// Opens the maps home page. A launch failure is shown as a message.
        /// </summary>
        private void qitmGoogleMap_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            try
            {
                string strGoogleMap = "https://www.google.ca/maps";
                Process.Start(strGoogleMap);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Attention");
            }
        }

        /// <summary>
        /// Adds the checked, unordered deliveries to a routing sheet that already exists for
        /// DateEnCours.
        /// </summary>
        private void qitmAjouterDansFeuilleRoute_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (dgvLivraison.IsCurrentCellDirty)
                dgvLivraison.EndEdit();

            if (lstLivraisons.Count(l => l.Itineraire && l.Ordre <= 0) == 0)
            {
                //TRADUCTION CODE
                string strMsg;
                if (Langue.IsAnglais())
                    strMsg = "You must select at least one delivery. To do this, check the \"Routing sheet\" column with regard to the desired deliveries.";
                else
                    strMsg = "Vous devez sélectionner au moins une livraison. Pour se faire, cocher la colonne « Feuille de route » vis-à-vis les livraisons désirées.";  

                MessageBox.Show(strMsg, "Attention");  
                //FIN TRADUCTION CODE 
                return;
            }
            Cursor = Cursors.AppStarting;
            // The three null arguments leave every filter except the date unset. When no routing
            // sheet exists for the date, nothing is numbered.
            var routage = Entites.Singleton.GetInstance.GetDatabase.GetRoutage.GetLstRoutageParDatePourRecherche(DateEnCours, null, null, null);
            Cursor = Cursors.Default;
            if (routage.Count <= 0)
            {
                //TRADUCTION CODE
                string strMsg;
                if (Langue.IsAnglais())
                    strMsg = "There is no routing sheet for the current date.";
                else
                    strMsg = "Il n'existe aucune feuille de route à la date en cours.";

                MessageBox.Show(strMsg, "Attention");  
                //FIN TRADUCTION CODE 
                return;
            }

            // Numbering starts again at 1 here, whatever orders the existing sheet already holds.
            // The search form receives both the numbered deliveries and the existing sheets.
            int ordre = 1;
            var lstRoutage = lstLivraisons.FindAll(l => l.Itineraire && l.Ordre <= 0);
            lstRoutage.ForEach(l =>
            {
                l.Ordre = ordre;
                ordre++;
            });

            frmRechercheRoutage frmRoute = new frmRechercheRoutage(DateEnCours, lstRoutage);
            frmRoute.lstRoutage = routage;
            frmRoute.ShowDialog();
            Rafraichir();
        }

        /// <summary>
        /// Lets only digits and control keys, such as backspace, through to the order column. Any
        /// other key is marked handled, so it is dropped.
        /// </summary>
        private void ColOrdre_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
