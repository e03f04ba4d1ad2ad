/*
 * Holds helper methods for a schedule form. They format the appointment grid, keep a window from
 * opening twice, track a chosen date or date range, check blocked agendas and supplier
 * availability over the selected dates, and save one occurrence of an assignment with its schedule
 * records. VerifierSiBloquer and VerifierSiFSDispo read the same date-mode controls (single date,
 * a du-to-au range, a count of days, or whole weeks filtered by weekday) and walk the same dates;
 * each shows a bilingual message when a date fails. ReinitialiserDateMultiple and ChangerDate
 * share the du and au fields, and the bold state of two label fonts tells them which end of the
 * range the calendar is editing. EnregistrerOccurence reuses or creates the Horaire linked to the
 * assignment, then inserts the occurrence, its detail, its supplier links and its notifications.
 */
using Microsoft.Web.WebView2.WinForms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace RENSATIX
{
    public partial class frmHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
#region Methodes

        /// <summary>
        /// Walks the grid rows in step with lstRendezVous, so row i is styled from list item i; the
        /// grid's RowCount must not exceed the list's length. The method draws group separators,
        /// locks cells on rows from another company or on non-schedule rows, colours status and
        /// delivery mode, and sets the supplier tooltip.
        /// </summary>
        private void FormaterTblRendezVous()
        {
            // Holds the group key of the previous row: the row's TempsReserve for schedule rows,
            // or -5 for any other row type. -1 means no row has been read yet.
            int grp = -1;
            for (int i = 0; i < dgvRendezVous.RowCount; i++)
            {
                if (grp == -1)
                {
                    grp = lstRendezVous[i].TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire ? (int)lstRendezVous[i].TempsReserve : -5;
                }
                else
                {
                    int temp = lstRendezVous[i].TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire ? (int)lstRendezVous[i].TempsReserve : -5;
                    // When the key changes, the previous row gets a 10-pixel divider so each time
                    // group stands apart. For example, keys 1, 1, 2 put the divider under row
                    // index 1.
                    if (temp != grp)
                    {
                        dgvRendezVous.Rows[(i - 1)].DividerHeight = 10;
                        grp = (int)lstRendezVous[i].TempsReserve;
                    }
                }

                // Rows belonging to another company cannot be edited: the modify cell becomes a
                // plain text cell, directives and comment become read-only, and every cell is
                // greyed.
                if (lstRendezVous[i].AutreCompagnie)
                {
                    dgvRendezVous.Rows[i].Cells["ColModifierRV"] = new DataGridViewTextBoxCell();
                    dgvRendezVous.Rows[i].Cells["ColDirectivesRV"].ReadOnly = true;
                    dgvRendezVous.Rows[i].Cells["ColCommentaireRV"].ReadOnly = true;


                    foreach (DataGridViewCell dc in dgvRendezVous.Rows[i].Cells)
                    {
                        dc.Style.BackColor = System.Drawing.SystemColors.ButtonFace;
                        dc.Style.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
                    }
                }

                // Rows that are not schedule lines lose both the modify and the directives cells,
                // which are swapped for plain text cells. Their text columns are locked and the
                // whole row takes the textbox colour.
                if (lstRendezVous[i].TypeDeLigne != VmHoraireDuJour.TypeLigne.horaire)
                {
                    dgvRendezVous.Rows[i].Cells["ColModifierRV"] = new DataGridViewTextBoxCell();
                    dgvRendezVous.Rows[i].Cells["ColDirectivesRV"] = new DataGridViewTextBoxCell();
                    dgvRendezVous.Rows[i].Cells["ColDirectivesRV"].ReadOnly = true;
                    dgvRendezVous.Rows[i].Cells["ColCommentaireRV"].ReadOnly = true;

                    foreach (DataGridViewCell dc in dgvRendezVous.Rows[i].Cells)
                        dc.Style.BackColor = Util.GetCouleurTextbox;
                }
                else if (lstRendezVous[i].TypeDeLigne == VmHoraireDuJour.TypeLigne.horaire)
                {
                    // Only schedule rows carry a status and a delivery mode, so only they get the
                    // colour that each entry computes for these.
                    dgvRendezVous.Rows[i].Cells["ColStatutRV"].Style.BackColor = lstRendezVous[i].ToCouleurStatut();
                    dgvRendezVous.Rows[i].Cells["ColModeLivraisonRV"].Style.BackColor = lstRendezVous[i].ToCouleurModeLivraison();


                    // Directives can only be edited on schedule rows that have a delivery value;
                    // without one the cell is locked.
                    if (string.IsNullOrWhiteSpace(lstRendezVous[i].Livraison))
                    {
                        dgvRendezVous.Rows[i].Cells["ColDirectivesRV"].ReadOnly = true;
                    }
                }
                // Every row, whatever its type, shows the supplier's name as a tooltip on the
                // supplier column.
                dgvRendezVous.Rows[i].Cells["ColFSRV"].ToolTipText = lstRendezVous[i].NomFS;
            }
        }

        /// <summary>
        /// Returns true when no open form is of type T. Otherwise the first matching form gets
        /// focus, is restored if minimized, and the method returns false so the caller can skip
        /// opening a second one.
        /// </summary>
        private bool estUnique<T>()
        {
            bool estUnique = true;
            foreach (var item in Application.OpenForms)
            {
                if (item is T)
                {
                    estUnique = false;
                    ((Form)item).Focus();
                    if (((Form)item).WindowState == FormWindowState.Minimized)
                        ((Form)item).WindowState = FormWindowState.Normal;
                    break;
                }
            }
            return estUnique;
        }

        /// <summary>
        /// Resets the range pickers to the calendar's current date. "Au" shows the next day but
        /// stays hidden, and du and au go back to 1/1/0001, meaning not chosen. The "Du" label
        /// takes the actif font and "Au" the defaut font; ChangerDate later tests the Bold flag of
        /// these fonts to decide which end of the range the calendar sets.
        /// </summary>
        private void ReinitialiserDateMultiple()
        {
            lblSemAPartirDu.Text = monthCalendar1.SelectionStart.ToLongDateString();
            lblJourAPartirDu.Text = monthCalendar1.SelectionStart.ToLongDateString();
            lblDu.Text = monthCalendar1.SelectionStart.ToLongDateString();
            lblAu.Text = monthCalendar1.SelectionStart.AddDays(1).ToLongDateString();
            du = new DateTime(1, 1, 1);
            au = new DateTime(1, 1, 1);
            lblLibelleDu.Font = actif;
            lblLibelleAu.Font = defaut;
            btnAnnulerDateDu.Visible = false;
            lblAu.Visible = false;
            btnAccepterDateDu.Enabled = true;
        }

        /// <summary>
        /// Called when the calendar date changes. The "from" labels always follow the selection,
        /// while du or au is updated only for the range end whose label is currently bold. Picking
        /// the start also moves the shown end to the following day.
        /// </summary>
        private void ChangerDate()
        {
            lblSemAPartirDu.Text = monthCalendar1.SelectionStart.ToLongDateString();
            lblJourAPartirDu.Text = monthCalendar1.SelectionStart.ToLongDateString();
            if (lblLibelleDu.Font.Bold)
            {
                du = monthCalendar1.SelectionStart;
                lblDu.Text = monthCalendar1.SelectionStart.ToLongDateString();
                lblAu.Text = monthCalendar1.SelectionStart.AddDays(1).ToLongDateString();
            }
            else if (lblLibelleAu.Font.Bold)
            {
                lblAu.Text = monthCalendar1.SelectionStart.ToLongDateString();
                au = monthCalendar1.SelectionStart;
            }
        }


        /// <summary>
        /// Returns true, after warning the user, when the agenda for the current tab's assignment
        /// type is blocked on any selected date. The type follows the selected tab and falls back
        /// to installation. Users with the ForcerAssignationBloque permission are never blocked,
        /// because every database check is guarded by that flag.
        /// </summary>
        private bool VerifierSiBloquer()
        {
            InstallationAssignation.Type type = qTabControl1.SelectedTab == qTabInstallation ? InstallationAssignation.Type.installation :
                                                   qTabControl1.SelectedTab == qTabLivraison ? InstallationAssignation.Type.livraison :
                                                   qTabControl1.SelectedTab == qtabCueillette ? InstallationAssignation.Type.cueillette :
                                                   qTabControl1.SelectedTab == qTabRendezVous ? InstallationAssignation.Type.rendezvous :
                                                   InstallationAssignation.Type.installation;
            bool bloquer = false;

            // In single-date mode only the calendar's selected day is checked.
            if (rdnDateSimple.Checked && !Auth.Usager.Permissions.ForcerAssignationBloque && 
                Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(monthCalendar1.SelectionStart, type))
                bloquer = true;
            else if (rdnDateMultiple.Checked)
            {
                // Range mode: nbrJours is the day difference between du and au and the loop runs
                // while it is at least 0, so both ends are included. For example, du on the 1st
                // and au on the 5th gives 4 and checks 5 days. If au is before du, no day is
                // checked.
                if (cmbDateMultiple.SelectedIndex == 0)
                {
                    int nbrJours = Convert.ToInt32((au.Date - du.Date).TotalDays);
                    DateTime dtime = du.Date;
                    while (nbrJours >= 0)
                    {
                        // When weekends are excluded, Saturdays and Sundays are skipped but still
                        // count against the range, because the range is fixed by its two end
                        // dates.
                        if (!chkInclureFinSemainePlageDate.Checked
                            && (dtime.DayOfWeek == DayOfWeek.Saturday ||
                                dtime.DayOfWeek == DayOfWeek.Sunday))
                        {
                            dtime = dtime.AddDays(1);
                            nbrJours--;
                            continue;
                        }

                        // The first blocked day ends the loop, since one is enough to refuse.
                        if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtime, type))
                        {
                            bloquer = true;
                            break;
                        }
                        dtime = dtime.AddDays(1);
                        nbrJours--;
                    }
                }
                else if (cmbDateMultiple.SelectedIndex == 1)
                {
                    int nbrJours = Convert.ToInt32(nudNbrJours.Value);
                    DateTime dtime = monthCalendar1.SelectionStart;

                    while (nbrJours > 0)
                    {
                        if (!chkInclureFinSemaine.Checked
                            && (dtime.DayOfWeek == DayOfWeek.Saturday ||
                                dtime.DayOfWeek == DayOfWeek.Sunday))
                        {
                            dtime = dtime.AddDays(1);
                            continue;
                        }
                        if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtime, type))
                        {
                            bloquer = true;
                            break;
                        }
                        dtime = dtime.AddDays(1);
                        nbrJours--;
                    }
                }
                else if (cmbDateMultiple.SelectedIndex == 2)
                {
                    DateTime dtime = monthCalendar1.SelectionStart;
                    int jrCourant = 0;
                    switch (dtime.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            jrCourant = 0;
                            break;
                        case DayOfWeek.Monday:
                            jrCourant = 1;
                            break;
                        case DayOfWeek.Tuesday:
                            jrCourant = 2;
                            break;
                        case DayOfWeek.Wednesday:
                            jrCourant = 3;
                            break;
                        case DayOfWeek.Thursday:
                            jrCourant = 4;
                            break;
                        case DayOfWeek.Friday:
                            jrCourant = 5;
                            break;
                        case DayOfWeek.Saturday:
                            jrCourant = 6;
                            break;
                    }

                    int nbrJours = Convert.ToInt32(nudNbrSemaines.Value * 7) - jrCourant;
                    // Only weekdays whose checkbox is ticked are checked. This loop does not stop
                    // at the first blocked day; it keeps walking and bloquer stays true once set.
                    while (nbrJours > 0)
                    {
                        switch (dtime.DayOfWeek)
                        {
                            case DayOfWeek.Sunday:

                                if (chkDimanche.Checked)
                                    if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtime, type))
                                        bloquer = true;
                                break;

                            case DayOfWeek.Monday:
                                if (chkLundi.Checked)
                                    if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtime, type))
                                        bloquer = true;
                                break;

                            case DayOfWeek.Tuesday:
                                if (chkMardi.Checked)
                                    if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtime, type))
                                        bloquer = true;
                                break;

                            case DayOfWeek.Wednesday:
                                if (chkMercredi.Checked)
                                    if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtime, type))
                                        bloquer = true;
                                break;

                            case DayOfWeek.Thursday:
                                if (chkJeudi.Checked)
                                    if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtime, type))
                                        bloquer = true;
                                break;

                            case DayOfWeek.Friday:
                                if (chkVendredi.Checked)
                                    if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtime, type))
                                        bloquer = true;
                                break;

                            case DayOfWeek.Saturday:
                                if (chkSamedi.Checked)
                                    if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtime, type))
                                        bloquer = true;
                                break;
                            default:
                                break;
                        }

                        dtime = dtime.AddDays(1);
                        nbrJours--;
                    }
                }
            }

            // The message names the assignment type as text and comes in English or French
            // depending on the interface language.
            if (bloquer)
            {
                string msg = Langue.IsAnglais() ? "You can not add to the schedule since these " + InstallationAssignation.GetTypeToString(type) + " are suspended" :
                "Vous ne pouvez pas ajouter à l'horaire puisque les " + InstallationAssignation.GetTypeToString(type) + " sont suspendu(es)";
                MessageBox.Show(msg, "Attention");
            }
            return bloquer;
        }

        /// <summary>
        /// Returns false, after warning the user, when the given supplier or employee is
        /// unavailable with a blocked schedule on any selected date. It walks the dates exactly as
        /// VerifierSiBloquer does, with no permission bypass.
        /// </summary>
        private bool VerifierSiFSDispo(Comptabilite.Fournisseur fourn)
        {
            bool fsDispo = true;

            // In single-date mode only the calendar's selected day is checked.
            if (rdnDateSimple.Checked && Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, monthCalendar1.SelectionStart))
                fsDispo = false;
            else if (rdnDateMultiple.Checked)
            {
                // Range mode, inclusive of du and au; weekend days still use up the range when
                // they are excluded.
                if (cmbDateMultiple.SelectedIndex == 0)
                {
                    int nbrJours = Convert.ToInt32((au.Date - du.Date).TotalDays);
                    DateTime dtime = du.Date;
                    while (nbrJours >= 0)
                    {
                        if (!chkInclureFinSemainePlageDate.Checked
                            && (dtime.DayOfWeek == DayOfWeek.Saturday ||
                                dtime.DayOfWeek == DayOfWeek.Sunday))
                        {
                            dtime = dtime.AddDays(1);
                            nbrJours--;
                            continue;
                        }

                        if (Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, dtime))
                        {
                            fsDispo = false;
                            break;
                        }
                        dtime = dtime.AddDays(1);
                        nbrJours--;

                    }
                }
                else if (cmbDateMultiple.SelectedIndex == 1)
                {
                    int nbrJours = Convert.ToInt32(nudNbrJours.Value);
                    DateTime dtime = monthCalendar1.SelectionStart;

                    while (nbrJours > 0)
                    {
                        if (!chkInclureFinSemaine.Checked
                            && (dtime.DayOfWeek == DayOfWeek.Saturday ||
                                dtime.DayOfWeek == DayOfWeek.Sunday))
                        {
                            dtime = dtime.AddDays(1);
                            continue;
                        }
                        if (Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, dtime))
                        {
                            fsDispo = false;
                            break;
                        }
                        dtime = dtime.AddDays(1);
                        nbrJours--;
                    }
                }
                else if (cmbDateMultiple.SelectedIndex == 2)
                {
                    DateTime dtime = monthCalendar1.SelectionStart;
                    int jrCourant = 0;
                    switch (dtime.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            jrCourant = 0;
                            break;
                        case DayOfWeek.Monday:
                            jrCourant = 1;
                            break;
                        case DayOfWeek.Tuesday:
                            jrCourant = 2;
                            break;
                        case DayOfWeek.Wednesday:
                            jrCourant = 3;
                            break;
                        case DayOfWeek.Thursday:
                            jrCourant = 4;
                            break;
                        case DayOfWeek.Friday:
                            jrCourant = 5;
                            break;
                        case DayOfWeek.Saturday:
                            jrCourant = 6;
                            break;
                    }

                    int nbrJours = Convert.ToInt32(nudNbrSemaines.Value * 7) - jrCourant;
                    while (nbrJours > 0)
                    {
                        switch (dtime.DayOfWeek)
                        {
                            case DayOfWeek.Sunday:

                                if (chkDimanche.Checked)
                                    if (Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, dtime))
                                        fsDispo = false;
                                break;

                            case DayOfWeek.Monday:
                                if (chkLundi.Checked)
                                    if (Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, dtime))
                                        fsDispo = false;
                                break;

                            case DayOfWeek.Tuesday:
                                if (chkMardi.Checked)
                                    if (Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, dtime))
                                        fsDispo = false;
                                break;

                            case DayOfWeek.Wednesday:
                                if (chkMercredi.Checked)
                                    if (Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, dtime))
                                        fsDispo = false;
                                break;

                            case DayOfWeek.Thursday:
                                if (chkJeudi.Checked)
                                    if (Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, dtime))
                                        fsDispo = false;
                                break;

                            case DayOfWeek.Friday:
                                if (chkVendredi.Checked)
                                    if (Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, dtime))
                                        fsDispo = false;
                                break;

                            case DayOfWeek.Saturday:
                                if (chkSamedi.Checked)
                                    if (Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, dtime))
                                        fsDispo = false;
                                break;
                            default:
                                break;
                        }

                        dtime = dtime.AddDays(1);
                        nbrJours--;
                    }
                }
            }

            if (!fsDispo)
            {
                // The supplier's display name is used when it has text; otherwise the plain name
                // is used.
                string msg = Langue.IsAnglais() ? "Service provider / employee " + (string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.Nom : fourn.NomAffichage) + " is not available in the selected date range" :
                    "Le fournisseur / employé " + (string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.Nom : fourn.NomAffichage) + " est indisponible dans la plage de date sélectionnée";
                MessageBox.Show(msg, "Attention");
            }
            return fsDispo;
        }

        /// <summary>
        /// Saves one occurrence of the assignment on the given date and returns its id. The
        /// assignment's Horaire is reused when a link to it exists and is created otherwise. If an
        /// identical occurrence already exists, nothing is inserted and the id io had before the
        /// insert is returned. A new occurrence also gets a schedule detail, supplier rows,
        /// notifications for today's suppliers and, for deliveries, a notice to the delivery
        /// follow-up group.
        /// </summary>
        private int EnregistrerOccurence(DateTime date, InstallationAssignation ass)
        {
            bool posterALHoraire = true;
            Horaire horaire = null;
            List<Comptabilite.Fournisseur> fournisseurs = new List<Comptabilite.Fournisseur>();

            if (posterALHoraire)
            {
                // Looks up the Horaire through the assignation-to-horaire link; when there is no
                // link or no matching row, horaire stays null and a new one is built below.
                Horaire.HoraireAssignation ha = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireAssignationParIdAssignation(ass.Id);
                if (ha != null)
                {
                    horaire = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireParId(ha.IdHoraire);
                }
            }

            if (posterALHoraire && horaire == null)
            {
                Entites.Transaction ventes = null;
                // A reference number above zero is used to find the related sales transaction;
                // otherwise the new Horaire has no transaction id.
                if (!string.IsNullOrWhiteSpace(ass.NoReference) && Convert.ToInt32(ass.NoReference) > 0)
                    ventes = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(ass.NoReference));

                int? idTrans = null;
                if (ventes != null)
                    idTrans = ventes.IdTransaction;

                Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(ass.NoClient);

                // Maps the assignment type to the schedule type, with installation as the default
                // when no other type matches.
                Horaire.TypeHoraire typeH = Horaire.TypeHoraire.installation;
                if (ass.TypeDAssignation == InstallationAssignation.Type.cueillette)
                    typeH = Horaire.TypeHoraire.cueillette;
                else if(ass.TypeDAssignation == InstallationAssignation.Type.livraison)
                    typeH = Horaire.TypeHoraire.livraison;
                else if(ass.TypeDAssignation == InstallationAssignation.Type.rendezvous)
                    typeH = Horaire.TypeHoraire.rendezvous;

                // Maps the material disposition the same way, defaulting to na.
                Horaire.DispositionMateriel dispoMat = Horaire.DispositionMateriel.na;
                if(ass.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.materielSurPlace)
                    dispoMat = Horaire.DispositionMateriel.materielSurPlace;
                else if(ass.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.aRamasserParFS)
                    dispoMat = Horaire.DispositionMateriel.aRamasserParFS;

                // A category is stored only when the combo's value converts to a positive number;
                // otherwise it stays null.
                int? idCatHoraire = null;
                if (Convert.ToInt32(cmbCategorieHoraire.SelectedValue) > 0)
                    idCatHoraire = Convert.ToInt32(cmbCategorieHoraire.SelectedValue);

                // Insert is called before HoraireAssignation is built because the link needs
                // horaire.IdHoraire, which Insert is expected to fill in.
                horaire = new Horaire(0, client.IdClient, ass.IdUsagerVendeur, ass.IdSuccursale, idTrans, typeH, dispoMat, idCatHoraire, string.Empty, 0);
                horaire.Insert();
                Horaire.HoraireAssignation hra = new Horaire.HoraireAssignation(horaire.IdHoraire, ass.Id);
                hra.Insert();
            }

            InstallationOccurence io = new InstallationOccurence();
            io.Commentaire = txtCommentaire.Text.Trim();
            io.Date = date;
            io.IdAssignation = IdAssignation;
            io.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdInstallationEnAttente();
            // An empty supplier box means no supplier, so IdFournService is 0 and the fournisseurs
            // list stays empty.
            if (string.IsNullOrWhiteSpace(txtFourn.Text))
                io.IdFournService = 0;
            else
            {
                // The box holds supplier numbers separated by semicolons. Empty pieces and numbers
                // with no match are dropped. For example, "12;;34" leads to two lookups.
                string[] tabFourn = txtFourn.Text.Trim().Split(';');
                foreach (string fr in tabFourn)
                {
                    if (string.IsNullOrWhiteSpace(fr))
                        continue;
                    Comptabilite.Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(fr);
                    if (fourn != null)
                        fournisseurs.Add(fourn);
                }

                // A single supplier is stored directly on the occurrence. With several,
                // IdFournService is left untouched and each supplier is linked only through the
                // rows inserted below.
                if (fournisseurs.Count == 1)
                    io.IdFournService = fournisseurs[0].IdFournisseur;
            }

            if (cmbModeLivraison.SelectedValue != null) io.ModeLivraison = (int)cmbModeLivraison.SelectedValue;
            // Index -1 (nothing chosen) or 4 stores Aucun and keeps the combo's typed text as a
            // free-form reserved time. Indexes 0 to 3 map to the four fixed periods.
            switch (cmbTempsReserve.SelectedIndex)
            {
                case (-1):
                case 4:
                    io.TempsReserve = InstallationTemps.Aucun;
                    io.StrTempsReserve = cmbTempsReserve.Text;
                    break;
                case 0:
                    io.TempsReserve = InstallationTemps.AvantMidi;
                    break;
                case 1:
                    io.TempsReserve = InstallationTemps.ApresMidi;
                    break;
                case 2:
                    io.TempsReserve = InstallationTemps.DansLaJournee;
                    break;
                case 3:
                    io.TempsReserve = InstallationTemps.JourneeComplete;
                    break;
            }

            // The guard keeps the same occurrence from being inserted twice.
            if (!io.OccurenceExistante())
            {
                io.Id = io.Ajouter(IdAssignation);

                // Adding a delivery reorders that day's delivery occurrences.
                if (ass.TypeDAssignation == InstallationAssignation.Type.livraison)
                    Methodes.OrdonnerOccurenceLivraison(io.Date);

                Horaire.HoraireDetail hDetail = null;
                if (posterALHoraire)
                {
                    bool toutleJourne = false;

                    DateTime HD = new DateTime(io.Date.Year, io.Date.Month, io.Date.Day, 0, 0, 0);
                    DateTime hf = new DateTime(io.Date.Year, io.Date.Month, io.Date.Day, 0, 0, 0);

                    // Whole-day, during-the-day and no-time occurrences are stored as all-day
                    // details running from midnight to midnight. Morning covers 6:00 to 12:00 and
                    // afternoon 12:00 to 23:00.
                    if (io.TempsReserve == InstallationTemps.JourneeComplete ||
                        io.TempsReserve == Entites.InstallationTemps.DansLaJournee ||
                        io.TempsReserve == Entites.InstallationTemps.Aucun)
                        toutleJourne = true;
                    else if (io.TempsReserve == Entites.InstallationTemps.AvantMidi)
                    {
                        HD = new DateTime(io.Date.Year, io.Date.Month, io.Date.Day, 6, 0, 0);
                        hf = new DateTime(io.Date.Year, io.Date.Month, io.Date.Day, 12, 0, 0);
                    }
                    else if (io.TempsReserve == Entites.InstallationTemps.ApresMidi)
                    {
                        HD = new DateTime(io.Date.Year, io.Date.Month, io.Date.Day, 12, 0, 0);
                        hf = new DateTime(io.Date.Year, io.Date.Month, io.Date.Day, 23, 0, 0);
                    }
                    // The detail copies the occurrence's status and comment, and
                    // HoraireDetailOccurence then ties it back to the occurrence id returned by
                    // Ajouter.
                    hDetail = new Horaire.HoraireDetail(0, horaire.IdHoraire, HD, hf, toutleJourne, io.Statut, io.Commentaire);
                    hDetail.Insert();

                    Horaire.HoraireDetail.HoraireDetailOccurence hdo = new Horaire.HoraireDetail.HoraireDetailOccurence(hDetail.IdHoraireDetail, io.Id);
                    hdo.Insert();
                }


                // Each resolved supplier is linked to the occurrence and, when a detail was
                // created, to that detail as well.
                foreach (Comptabilite.Fournisseur fr in fournisseurs)
                {
                    Entites.InstallationOccurence.FournisseurService fs = new InstallationOccurence.FournisseurService(io.Id, fr.IdFournisseur);
                    fs.Insert();

                    if (posterALHoraire && hDetail != null)
                    {
                        Horaire.HoraireDetail.HoraireDetailFournisseur hdf = new Horaire.HoraireDetail.HoraireDetailFournisseur(hDetail.IdHoraireDetail, fr.IdFournisseur);
                        hdf.Insert();
                    }

                    // A notification is sent only for occurrences dated today. Each one opens its
                    // own connection and then closes and disposes it, once per supplier.
                    if (DateTime.Now.Date == io.Date.Date)
                    {
                        Connexion cn = new Connexion(true);
                        cn.MySqlCommande.Connection.Open();
                        Methodes.EnvoyerNotificationNouvelleDateHoraire(cn.MySqlCommande, fr.IdFournisseur, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(cn.MySqlCommande, ass.NoClient));
                        cn.MySqlCommande.Connection.Close();
                        cn.Dispose();
                    }
                }

                SuiviHoraire sh = new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, ass.NoReference,
                    Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(ass.NoClient), ass.IdUsagerVendeur,
                    io.IdFournService, io.Statut, io.Date, ass.TypeDAssignation, ass.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.horaire);


                // For deliveries on a date that already has routing, a notification goes to the
                // delivery follow-up group rather than to one user (AUsager is 0).
                if (ass.TypeDAssignation == InstallationAssignation.Type.livraison && Singleton.GetInstance.GetDatabase.GetRoutage.RoutageExisteParDate(io.Date))
                {
                    Notification n = new Notification();
                    n.AUsager = 0;
                    n.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                    n.Commentaire = Langue.IsAnglais() ? "A new delivery, dated " + io.Date.ToLongDateString() + " has been booked to the schedule" : "Une nouvelle livraison en date du " + io.Date.ToLongDateString() + " a été ajoutée à l'horaire";

                    n.commentaireGlobal = string.Empty;
                    n.Date = DateTime.Now;
                    n.DeUsager = Auth.Usager.Id;
                    n.numReference = ass.NoReference;
                    n.typeNotification = Notification.TypeNotification.nouvellelivraison;
                    n.IdSuccursale = Auth.IdSuccursale;
                    n.datePrevue = io.Date;
                    n.Insert(true);
                }
            }
            return io.Id;
        }

#endregion Methodes

#region Event Methodes et Evenements
        /// <summary>
        /// Shows or hides the three material-disposition radio buttons together with their label.
        /// </summary>
        private void ChangeVisibleRadioButton(bool visible)
        {
            rdnNonApplicable.Visible = visible;
            rdnMaterielSurPlace.Visible = visible;
            rdnRammasseParFS.Visible = visible;
            label7.Visible = visible;
        }

        /// <summary>
        /// The quit button first works as a cancel. When the add-to-schedule panel is open, it
        /// closes the panel and puts back the tab layout, the "add" button's title and icon, the
        /// print button and the tabs. Only when the panel is already closed does it close the form.
        /// </summary>
        private void qbtnQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (pnlInscrireAHoraire.Visible)
            {
                pnlInscrireAHoraire.Visible = false;
                // The tab control returns to its full position and stretches over the form, minus
                // 5 pixels of width and 90 of height.
                qTabControl1.Location = new Point(0, 67);
                qTabControl1.Size = new Size(Size.Width - 5, Size.Height - 90);
                qbtnNouvelle.Title = Langue.IsAnglais() ? "Add to schedule" : "Inscrire à l'horaire";
                qbtnNouvelle.Icon = RENSATIX.Properties.Resources.date1;
                qbtnImprimer.Visible = true;
                qTabControl1.Enabled = true;
            }
            else Close();
        }
#endregion Event Methodes et Evenements
    }
}
