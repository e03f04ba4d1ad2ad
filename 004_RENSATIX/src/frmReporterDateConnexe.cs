/*
 * Lets the user shift the dates of the occurrences related to one assignment, either every checked
 * one by a day count or each one through a calendar, and then writes the changes. The constructor
 * loads the assignment and fills the mode list, but the grid is filled only when the form is
 * shown. The virtual-mode grid reads every cell back from lstOccurences by row index, so the list
 * and the rows must stay in the same order. Each edit sets NewDate on the list items and refreshes
 * the grid. Enregistrer runs a chain of checks on the changed dates, stops at the first one that
 * fails with a message, and otherwise postpones each changed occurrence and sets saved, which the
 * closing handler reads before deciding whether to prompt.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmReporterDateConnexe : QRibbonForm
    {
        /// <summary>
        /// The two ways of choosing new dates. Their int values become the ValueMember of cmbMode,
        /// so jours is 0 and is the default selection made in Chargement.
        /// </summary>
        private enum ModeReport
        {
            /// <summary>
            /// One shared day offset from nudNbrJours is applied to every checked occurrence.
            /// </summary>
            jours,
            /// <summary>
            /// Each occurrence's new date is picked with monthCalendar1 from the "New date" column.
            /// </summary>
            individuel
        }
        /// <summary>
        /// Rows shown in the grid, mixing occurrence rows and delivery rows (TypeDeLigne); index i
        /// of the list is row i of the grid. Stays null until the form is shown and RemplirTbl
        /// runs.
        /// </summary>
        private List<InstallationOccurence> lstOccurences;

        /// <summary>
        /// Loaded from the id passed to the constructor. Its Id selects the related occurrences,
        /// and its TypeDAssignation is used by the suspended-schedule checks.
        /// </summary>
        private InstallationAssignation assignation;
        /// <summary>
        /// Set true only after Enregistrer has applied the changes; when it is true, the closing
        /// handler skips its save prompt.
        /// </summary>
        private bool saved = false;
        /// <summary>
        /// The occurrence whose new date the calendar is editing; it is set when a "New date" cell
        /// is clicked in individual mode.
        /// </summary>
        private InstallationOccurence occurenceencours;
        /// <summary>
        /// Translation runs after InitializeComponent so it can overwrite the designer texts.
        /// Loading the grid is deferred to the Shown event.
        /// </summary>
        public frmReporterDateConnexe(int idassignation)
        {
            InitializeComponent();
            // RemplirTbl and Enregistrer read this object's members, so the lookup has to find the
            // assignment.
            assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(idassignation, null, null);
            ChargerTraduction();
            Chargement();
        }

        #region Chargement / Traduction

        /// <summary>
        /// Only the English case is handled; in every other case the texts set by the designer stay
        /// in place.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Postpone related dates";
                qitmSelectionner.Title = "Postpone selected dates";
                qbtnQuitter.Title = "Close";
                ColFourn.HeaderText = "Service provider";
                ColStatut.HeaderText = "Status";
                ColDate.HeaderText = "Date of booking";
                ColCommentaire.HeaderText = "Comment";
                ColNouvelleDate.HeaderText = "New date";
                ColLivraison.HeaderText = "Delivery";
                lblJours.Text = "Day(s)";
                lblReport.Text = "Postponed the selected dates by ";
                chkInclureFinSemaine.Text = "Include weekends";
                label1.Text = "* Dates with shipped or completed delivery slips cannot be postponed";
                label2.Text = "Report";
            }
        }
        #endregion

        #region Chargement
        /// <summary>
        /// Builds an ID/Description table from the enum, so the combo shows localized labels while
        /// SelectedValue yields the enum's int value.
        /// </summary>
        private void Chargement()
        {
            saved = false;
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");

            // Adds one row per enum value in declaration order, so the list reads jours, then
            // individuel.
            foreach (ModeReport mode in Enum.GetValues(typeof(ModeReport)).Cast<ModeReport>())
            {
                dt.Rows.Add((int)mode, ModeReportToString(mode));
            }
            cmbMode.DisplayMember = "Description";
            cmbMode.ValueMember = "ID";
            // Binding the data source raises cmbMode_SelectedIndexChanged, which shows or hides
            // the day panel and the selection column for the current mode.
            cmbMode.DataSource = dt;
            // Selects the row whose ID is 0, which is ModeReport.jours.
            cmbMode.SelectedValue = 0;
            
        }

        /// <summary>
        /// Reloads lstOccurences and sizes the virtual grid to it, then styles each row. Delivery
        /// rows are grayed and lose their checkbox, and occurrences tied to a shipped or completed
        /// delivery are locked.
        /// </summary>
        private void RemplirTbl()
        {
            Cursor = Cursors.AppStarting;
            // Cleared first so that the row count added below matches the new list exactly.
            dgvOccurences.Rows.Clear();
            lstOccurences = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstOccurenceConnexeParIdAssignation(assignation.Id);

            // Database ids of statuses, looked up by their Numero values. The lock test below
            // compares delivery statuses with comp and exp.
            int comp = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id;
            int ava = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id;
            int exp = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id;
            int comp_livr = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id;
            
            if (lstOccurences.Count > 0)
            {
                // Adds blank rows only; in virtual mode their values come from
                // dgvOccurences_CellValueNeeded.
                this.dgvOccurences.Rows.Add(lstOccurences.Count);
                for (int i = 0; i < dgvOccurences.RowCount; i++)
                {
                    if (lstOccurences[i].TypeDeLigne == InstallationOccurence.TypeLigne.livraison)
                    {
                        // Replacing the checkbox cell with a text cell leaves no checkbox on
                        // delivery rows, so they cannot be selected.
                        dgvOccurences.Rows[i].Cells["ColSelectionne"] = new DataGridViewTextBoxCell();
                        foreach (DataGridViewCell cellule in dgvOccurences.Rows[i].Cells)
                            cellule.Style.BackColor = SystemColors.ButtonFace;
                    }

                    // An occurrence followed directly by a delivery row gets neither status text
                    // nor status color, and the delivery row below it carries the colored status.
                    // Example: for rows [occurrence, delivery, occurrence], row 0 is blanked while
                    // rows 1 and 2 are colored.
                    if (i < dgvOccurences.RowCount && (i + 1) != dgvOccurences.RowCount && lstOccurences[i].TypeDeLigne == InstallationOccurence.TypeLigne.occurence && lstOccurences[i + 1].TypeDeLigne == InstallationOccurence.TypeLigne.livraison)
                    {
                        // The description is cleared on the list item itself, so CellValueNeeded
                        // returns an empty status for this row.
                        lstOccurences[i].StatutDescription = string.Empty;
                    }
                    else
                    {
                        //Couleur du statut
                        dgvOccurences.Rows[i].Cells["ColStatut"].Style.BackColor = InstallationOccurence.ToCouleurStatut(lstOccurences[i].Statut);
                    }
                    //Double ligne pour occurence
                    if (i < dgvOccurences.RowCount && (i + 1) != dgvOccurences.RowCount 
                        && lstOccurences[i + 1].TypeDeLigne == InstallationOccurence.TypeLigne.occurence)
                        dgvOccurences.Rows[i].DividerHeight = 5;

                    // Kept in a local variable so the Find lambda below compares against this
                    // row's item.
                    InstallationOccurence occ = lstOccurences[i];
                    // An occurrence is locked when a delivery row with the same Id exists and that
                    // delivery row's status is comp or exp. The lock unchecks it, marks it
                    // CanSelect false and removes its checkbox.
                    if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.occurence && lstOccurences.Find(
                        o => o.TypeDeLigne == InstallationOccurence.TypeLigne.livraison 
                        && o.Id == occ.Id 
                        && (o.Statut == comp || o.Statut == exp)) != null)
                    {
                        lstOccurences[i].Selectionne = false;
                        lstOccurences[i].CanSelect = false;
                        dgvOccurences.Rows[i].Cells["ColSelectionne"] = new DataGridViewTextBoxCell();
                    }
                }
            }
            // Leaves no cell highlighted after the reload.
            dgvOccurences.ClearSelection();
            Cursor = Cursors.Default;
        }
        #endregion

        #region Methodes

        /// <summary>
        /// Validates the changed dates in four stages and applies them only when all stages pass.
        /// Each stage gathers the Compteur of every offending occurrence, shows them in one message
        /// and returns false. A date counts as changed when NewDate's day differs from Date's day,
        /// so every occurrence row checked needs a NewDate value.
        /// </summary>
        private bool Enregistrer()
        {
            string txtErreur = string.Empty;
            List<int> compteurs = new List<int>();
            // Stage one: a date may not move past the delivery that precedes it. For each changed
            // occurrence that has a before-installation delivery row of the delivery type, the
            // delivery is reloaded by number and its date is compared with the new date.
            foreach (InstallationOccurence occ in lstOccurences.FindAll(
                m => m.TypeDeLigne == InstallationOccurence.TypeLigne.occurence 
                && m.CanSelect 
                && m.Date.Date != m.NewDate.Value.Date))
            {
                InstallationOccurence liv = lstOccurences.Find(o => o.TypeDeLigne == InstallationOccurence.TypeLigne.livraison
                && o.Id == occ.Id
                && o.TypeLiv == Livraisons.TypeLivraison.livraisonAvantInstallation
                && o.TypeAssignation == InstallationAssignation.Type.livraison);
                if (liv != null)
                {
                    Livraisons l = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(liv.NumLivraison, null, null);
                    // Only a strictly later date is refused. Example: with a delivery on the 10th,
                    // a new date on the 10th passes and one on the 11th is refused.
                    if (occ.NewDate.Value.Date > l.Date.Date)
                    {
                        compteurs.Add(occ.Compteur);
                    }
                }
            }
            if (compteurs.Count > 0)
            {
                txtErreur = "Vous ne pouvez pas reporter les livraisons associées aux dates ";
                if (Langue.IsAnglais())
                    txtErreur = "You cannot postpone deliveries linked to bookings ";
                for (int i = 0; i < compteurs.Count; i++)
                {
                    // Each counter is appended to the message as "#n".
                    txtErreur += "#" + compteurs[i].ToString();
                }
                txtErreur += " après l'installation";
                if (Langue.IsAnglais())
                    txtErreur += " after an installation";
                MessageBox.Show(txtErreur, "Attention");
                return false;

            }
            else
            {
                compteurs = new List<int>();
                // Stage two: an installation may not move before its delivery. This filter takes
                // checked occurrences, and the delivery row must be of the installation type with
                // a linked occurrence id.
                foreach (InstallationOccurence occ in lstOccurences.FindAll(
                    m => m.TypeDeLigne == InstallationOccurence.TypeLigne.occurence 
                    && m.Selectionne 
                    && m.Date.Date != m.NewDate.Value.Date))
                {
                    InstallationOccurence inst = lstOccurences.Find(o => o.TypeDeLigne == InstallationOccurence.TypeLigne.livraison
                        && o.Id == occ.Id
                        && o.TypeLiv == Livraisons.TypeLivraison.livraisonAvantInstallation 
                        && o.TypeAssignation == InstallationAssignation.Type.installation);

                    if (inst != null && inst.IdOccLiv > 0)
                    {
                        // Loads the linked occurrence by IdOccLiv; its date is the earliest day
                        // the new date may take.
                        InstallationOccurence has = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(inst.IdOccLiv, null, null, true);
                        // Only a strictly earlier date is refused; the same day passes.
                        if (occ.NewDate.Value.Date < has.Date.Date) compteurs.Add(occ.Compteur);
                    }
                }
                if (compteurs.Count > 0)
                {
                    txtErreur = "Vous ne pouvez pas reporter les installations associées aux dates ";
                    if (Langue.IsAnglais())
                        txtErreur = "You cannot postpone installations linked to bookings ";
                    for (int i = 0; i < compteurs.Count; i++)
                    {
                        txtErreur += "#" + compteurs[i].ToString();
                    }
                    txtErreur += " avant la livraison";
                    if (Langue.IsAnglais())
                        txtErreur += " before the delivery";
                    MessageBox.Show(txtErreur, "Attention");
                    return false;
                }
                else
                {
                    compteurs = new List<int>();
                    // Stage three is skipped entirely for users holding the
                    // ForcerAssignationBloque permission.
                    if (!Auth.Usager.Permissions.ForcerAssignationBloque)
                    {
                        foreach (InstallationOccurence occ in lstOccurences.FindAll(m => m.TypeDeLigne == InstallationOccurence.TypeLigne.occurence && m.CanSelect && m.Date.Date != m.NewDate.Value.Date))
                        {
                            // Asks whether the schedule for this assignment's type is blocked on
                            // the new day.
                            if (Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(occ.NewDate.Value.Date, assignation.TypeDAssignation, null, null))
                            {
                                compteurs.Add(occ.Compteur);
                            }
                        }
                        if (compteurs.Count > 0)
                        {
                            txtErreur = "Vous ne pouvez pas ajouter les dates ";
                            if (Langue.IsAnglais())
                                txtErreur = "You cannot add bookings ";
                            for (int i = 0; i < compteurs.Count; i++)
                            {
                                txtErreur += "#" + compteurs[i].ToString();
                            }
                            txtErreur += " à l'horaire puisque les " + InstallationAssignation.GetTypeToString(assignation.TypeDAssignation) + " sont suspendu(es)";
                            if (Langue.IsAnglais())
                                txtErreur += " to the schedule since these " + InstallationAssignation.GetTypeToString(assignation.TypeDAssignation) + " are suspended";
                            MessageBox.Show(txtErreur, "Attention");
                            return false;
                        }
                    }
                    
                    compteurs = new List<int>();
                    // Stage four looks only at occurrences that have a service provider
                    // (IdFournService above zero).
                    foreach (InstallationOccurence occ in lstOccurences.FindAll(m => m.TypeDeLigne == InstallationOccurence.TypeLigne.occurence && m.CanSelect && m.Date.Date != m.NewDate.Value.Date && m.IdFournService > 0))
                    {
                        // An occurrence is refused when its provider is unavailable with a blocked
                        // schedule on the new day.
                        if (Disponibilite.EstNonDisponibleEtHoraireBloque(occ.IdFournService, occ.NewDate.Value.Date))
                        {
                            compteurs.Add(occ.Compteur);
                        }
                    }
                    if (compteurs.Count > 0)
                    {
                        txtErreur = "Vous ne pouvez pas ajouter les fournisseurs de service des dates ";
                        if (Langue.IsAnglais())
                            txtErreur = "You cannot add the service providers of bookings  ";
                        for (int i = 0; i < compteurs.Count; i++)
                        {
                            txtErreur += "#" + compteurs[i].ToString();
                        }
                        txtErreur += " à l'horaire puisqu'ils sont indisponibles à la date reportée";
                        if (Langue.IsAnglais())
                            txtErreur += " to the schedule because they are not available at the postponed date";
                        MessageBox.Show(txtErreur, "Attention");
                        return false;
                    }
                    else
                    {
                        // All checks passed, so every changed occurrence that can be selected is
                        // postponed to the day part of its new date.
                        Cursor = Cursors.AppStarting;
                        foreach (InstallationOccurence occ in lstOccurences.FindAll(m => m.TypeDeLigne == InstallationOccurence.TypeLigne.occurence && m.CanSelect && m.Date.Date != m.NewDate.Value.Date))
                        {
                            Methodes.ReporterOccurenceLivraison(occ, assignation, occ.NewDate.Value.Date, true, 0, 0, SuiviHoraire.Provenance.horaire);
                        }
                        Cursor = Cursors.Default;

                        // Marks the form saved so the closing handler does not prompt again.
                        saved = true;
                        return true;
                    }

                }
            }
            
        }

        /// <summary>
        /// Moves dateactuel by the number of days in nudNbrJours, backwards when the value is
        /// negative. When weekends are excluded, Saturdays and Sundays are stepped over without
        /// being counted. Only the days stepped onto are tested, so a start date that falls on a
        /// weekend is allowed. A value of 0 returns the date unchanged.
        /// </summary>
        private DateTime GetNewDate(DateTime dateactuel)
        {
            // The control's decimal value is converted to a whole day count.
            int nb_jours = Convert.ToInt32(nudNbrJours.Value);
            DateTime nvelle_date = dateactuel;
            if (nb_jours < 0)
            {
                while (nb_jours < 0)
                {
                    // A weekend day is passed over with continue, which leaves nb_jours unchanged.
                    // Example: from a Monday with -1 and weekends excluded, Sunday and Saturday
                    // are skipped and Friday counts, giving Friday.
                    if (!chkInclureFinSemaine.Checked && (nvelle_date.AddDays(-1).DayOfWeek == DayOfWeek.Saturday || nvelle_date.AddDays(-1).DayOfWeek == DayOfWeek.Sunday))
                    {
                        nvelle_date = nvelle_date.AddDays(-1);
                        continue;
                    }
                    else
                    {
                        nvelle_date = nvelle_date.AddDays(-1);
                        nb_jours++;
                    }
                }
            }
            else if (nb_jours > 0)
            {
                while (nb_jours > 0)
                {
                    // Example: from a Friday with 2 and weekends excluded, Saturday and Sunday are
                    // skipped, Monday counts 1 and Tuesday counts 2, giving Tuesday. With weekends
                    // included, the result is Sunday.
                    if (!chkInclureFinSemaine.Checked && (nvelle_date.AddDays(1).DayOfWeek == DayOfWeek.Saturday || nvelle_date.AddDays(1).DayOfWeek == DayOfWeek.Sunday))
                    {
                        nvelle_date = nvelle_date.AddDays(1);
                        continue;
                    }
                    else
                    {
                        nvelle_date = nvelle_date.AddDays(1);
                        nb_jours--;
                    }
                }
            }
            return nvelle_date;
        }
        /// <summary>
        /// Recomputes NewDate for every selectable occurrence after the day count or the weekend
        /// option changes. Checked occurrences get the shifted date and unchecked ones their
        /// original date. Occurrences that cannot be selected keep their NewDate.
        /// </summary>
        private void RafraichirListe()
        {
            foreach (InstallationOccurence occ in lstOccurences.FindAll(m => m.TypeDeLigne == InstallationOccurence.TypeLigne.occurence && m.CanSelect))
            {
                if (occ.Selectionne)
                {
                    occ.NewDate = GetNewDate(occ.Date);
                }
                else
                {
                    occ.NewDate = occ.Date;
                }
            }
        }

        /// <summary>
        /// Returns the localized label for a mode, used as the combo's Description column. An
        /// unknown value gives an empty string.
        /// </summary>
        private string ModeReportToString(ModeReport report)
        {
            switch (report)
            {
                case ModeReport.jours:
                    return Langue.IsAnglais() ? "by number of days" : "par nombre de jours";
                case ModeReport.individuel:
                    return Langue.IsAnglais() ? "individually" : "individuellement";
            }
            return string.Empty;
        }


        #endregion
        #region Boutons
        /// <summary>
        /// Closing goes through frmReporterDateConnexe_FormClosing, which may still prompt to save.
        /// </summary>
        private void qbtnQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        #endregion
        /// <summary>
        /// Prompts only when nothing was saved and at least one occurrence row's new day differs
        /// from its date. Answering Yes saves, and the close is cancelled if Enregistrer fails so
        /// the user can correct the dates. Answering No closes the form and discards the changes.
        /// </summary>
        private void frmReporterDateConnexe_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!saved)
            {
                bool aSelectionner = false;
                foreach (InstallationOccurence occ in lstOccurences.FindAll(o => o.TypeDeLigne == InstallationOccurence.TypeLigne.occurence))
                {
                    if (occ.Date.Date != occ.NewDate.Value.Date)
                    {
                        aSelectionner = true;
                        break;
                    }
                }
                if (aSelectionner)
                {
                    string txterreur = string.Empty;
                    if (Langue.IsAnglais())
                        txterreur = "Some changes have been made to the current form, would you like to save?";
                    else
                        txterreur = "Certains changements ont été apportés à la fenêtre en cours, désirez-vous enregistrer?";
                    if (MessageBox.Show(txterreur, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!Enregistrer())
                            e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then saves. On success, Close runs the closing handler, which
        /// sees saved set and does not ask again. Answering No leaves the form open with the edits
        /// in place.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string texterreur = "Désirez-vous enregistrer les modifications en cours?";
            if (Langue.IsAnglais())
                texterreur = "Would you like to save the current changes?";
            if (MessageBox.Show(texterreur, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {

            }
            else
            {
                if (Enregistrer())
                    this.Close();
            }
        }

        /// <summary>
        /// Virtual-mode value source: each cell is read from lstOccurences at the row index.
        /// Delivery rows supply only status, comment and delivery number. Occurrence rows supply
        /// every other column, with the checkbox value only when the row can be selected.
        /// </summary>
        private void dgvOccurences_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows outside the list are left empty.
            if (e.RowIndex > -1 && e.RowIndex < lstOccurences.Count)
            {
                InstallationOccurence occ = lstOccurences[e.RowIndex];
                switch (dgvOccurences.Columns[e.ColumnIndex].Name)
                {
                    case "ColCompteur":
                        if (occ.TypeDeLigne != InstallationOccurence.TypeLigne.livraison)
                            e.Value = occ.Compteur;
                        break;
                    case "ColFourn":
                        if (occ.TypeDeLigne != InstallationOccurence.TypeLigne.livraison)
                            e.Value = occ.Fournisseur;
                        break;
                    case "ColStatut":
                        // Shown for both row types; RemplirTbl may have cleared it for an
                        // occurrence followed by a delivery.
                        e.Value = occ.StatutDescription;
                        break;
                    case "ColDate":
                        if (occ.TypeDeLigne != InstallationOccurence.TypeLigne.livraison)
                            e.Value = occ.Date.ToLongDateString();
                        break;
                    case "ColCommentaire":
                        e.Value = occ.Commentaire;
                        break;
                    case "ColNouvelleDate":
                        // A null NewDate leaves the cell empty.
                        if (occ.NewDate.HasValue 
                            && occ.TypeDeLigne != InstallationOccurence.TypeLigne.livraison)
                            e.Value = occ.NewDate.Value.ToLongDateString();
                        break;
                    case "ColLivraison":
                        if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.livraison)
                            e.Value = occ.NumLivraison;
                        break;
                    // Locked rows carry a text cell in this column, so they are given no value.
                    case "ColSelectionne":
                        if (occ.TypeDeLigne != InstallationOccurence.TypeLigne.livraison
                            && occ.CanSelect)
                            e.Value = occ.Selectionne;
                        break;
                        
                }

            }
        }

        /// <summary>
        /// Draws the first image of imgColumnHeader into the empty header of the selection column,
        /// centered horizontally. Example: with the 30-pixel column and an image 16 pixels wide,
        /// xPadding is (30 - 16) / 2 = 7.
        /// </summary>
        private void dgvOccurences_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvOccurences.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
            {
                // The background is painted first because setting Handled to true below stops the
                // default header painting.
                e.PaintBackground(e.ClipBounds, false);
                
                Point pt = e.CellBounds.Location;

                int xPadding = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += xPadding;
                // Places the image at half the header's height minus 4 pixels.
                pt.Y += (dgvOccurences.Columns["ColSelectionne"].HeaderCell.Size.Height / 2) - 4;

                imgColumnHeader.Draw(e.Graphics, pt, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// In individual mode, clicking the "New date" cell of an occurrence opens the calendar on
        /// that occurrence's new date. A locked occurrence instead shows the same notice as the
        /// form's footnote.
        /// </summary>
        private void dgvOccurences_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstOccurences.Count
                && dgvOccurences.Columns[e.ColumnIndex].Name == ColNouvelleDate.Name 
                && Convert.ToInt32(cmbMode.SelectedValue) != (int)ModeReport.jours)
            {
                InstallationOccurence occ = lstOccurences[e.RowIndex];
                if (occ.TypeDeLigne != InstallationOccurence.TypeLigne.livraison)
                {
                    if (!occ.CanSelect)
                    {
                        string txterreur = "Les dates ayant des bons de livraisons expédiés ou complétés ne peuvent pas être reportées";
                        if (Langue.IsAnglais())
                            txterreur = "Dates with shipped or completed delivery slips cannot be postponed";
                        MessageBox.Show(txterreur, "Attention");
                    }
                    else
                    {
                        // Remembered for monthCalendar1_DateSelected, which applies the picked
                        // date to this occurrence.
                        occurenceencours = lstOccurences[e.RowIndex];
                        monthCalendar1.Visible = true;
                        if (occurenceencours.NewDate.HasValue)
                            monthCalendar1.SelectionStart = occurenceencours.NewDate.Value.Date;
                        // Brought to the front so the calendar is drawn over the grid it overlaps.
                        monthCalendar1.BringToFront();
                    }
                }
            }
        }

       
        /// <summary>
        /// Toggles the checkbox of a selectable occurrence and recomputes its new date from the
        /// current day count. The column is read-only and its values come from the list, so the
        /// toggle is made on the item and the grid is refreshed to show it.
        /// </summary>
        private void dgvOccurences_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstOccurences.Count && dgvOccurences.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
            {
                InstallationOccurence occ = lstOccurences[e.RowIndex];
                if (occ.TypeDeLigne != InstallationOccurence.TypeLigne.livraison)
                {
                    if (occ.CanSelect)
                    {
                        if (occ.Selectionne)
                            occ.Selectionne = false;
                        else
                            occ.Selectionne = true;
                        if (occ.Selectionne)
                        {
                            occ.NewDate = GetNewDate(occ.Date);
                        }
                        else
                        {
                            occ.NewDate = occ.Date;
                        }
                        // EndEdit followed by Refresh makes the virtual grid request the cell
                        // values from the list again.
                        dgvOccurences.EndEdit();
                        dgvOccurences.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Handling the event, even with an empty body, stops the grid from showing its default
        /// error dialog for data errors.
        /// </summary>
        private void dgvOccurences_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// The grid is filled here, after the form is displayed, and lstOccurences stays null until
        /// this runs.
        /// </summary>
        private void frmReporterDateConnexe_Shown(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        /// <summary>
        /// Double-clicking the selection column header checks or unchecks all selectable
        /// occurrences at once, then recomputes every occurrence's new date.
        /// </summary>
        private void dgvOccurences_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvOccurences.Columns[e.ColumnIndex].Name == ColSelectionne.Name 
                    && lstOccurences != null && lstOccurences.FindAll(m => m.TypeDeLigne == InstallationOccurence.TypeLigne.occurence).Count > 0)
                {
                    // The target state is the opposite of the first selectable occurrence's state.
                    // Example: if the first selectable row is unchecked, the target is true and
                    // every selectable row becomes checked. If no occurrence can be selected, it
                    // stays false and the next loop changes nothing.
                    bool switchvalue = false;
                    foreach (InstallationOccurence occ in lstOccurences.FindAll(m => m.TypeDeLigne == InstallationOccurence.TypeLigne.occurence && m.CanSelect))
                    {
                        switchvalue = !occ.Selectionne;
                        break;
                    }
                    foreach (InstallationOccurence occ in lstOccurences.FindAll(m => m.TypeDeLigne == InstallationOccurence.TypeLigne.occurence && m.CanSelect))
                    {
                        occ.Selectionne = switchvalue;
                    }
                    //Recalculer date modifiées
                    foreach (InstallationOccurence occ in lstOccurences.FindAll(m => m.TypeDeLigne == InstallationOccurence.TypeLigne.occurence))
                    {
                        if (occ.Selectionne)
                        {
                            occ.NewDate = GetNewDate(occ.Date);
                        }
                        else
                        {
                            occ.NewDate = occ.Date;
                        }
                    }
                    dgvOccurences.EndEdit();
                    dgvOccurences.Refresh();
                }
            }
        }

        /// <summary>
        /// Recomputes all selectable dates with the new day count and redraws the grid.
        /// </summary>
        private void nudNbrJours_ValueChanged(object sender, EventArgs e)
        {
            RafraichirListe();
            dgvOccurences.EndEdit();
            dgvOccurences.Refresh();
        }

        /// <summary>
        /// Runs the same recompute as the day count, since the weekend option changes how
        /// GetNewDate counts.
        /// </summary>
        private void chkInclureFinSemaine_CheckedChanged(object sender, EventArgs e)
        {
            RafraichirListe();
            dgvOccurences.EndEdit();
            dgvOccurences.Refresh();
        }

        /// <summary>
        /// Switches the form between the two modes. Jours shows the day panel and the selection
        /// column; individuel hides them and shows the info button that explains calendar editing.
        /// The toolbar title follows the mode, and NewDate values already set are kept across the
        /// switch.
        /// </summary>
        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt32(cmbMode.SelectedValue) == (int)ModeReport.jours)
            {
                qitmSelectionner.Title = Langue.IsAnglais() ? "Postpone selected dates" : "Reporter les dates sélectionnées";
                ColSelectionne.Visible = true;
                pnlJours.Visible = true;
                btnInfoMode.Visible = false;
            }
            else
            {
                qitmSelectionner.Title = Langue.IsAnglais() ? "Postpone edited dates" : "Reporter les dates modifiées";
                ColSelectionne.Visible = false;
                pnlJours.Visible = false;
                btnInfoMode.Visible = true;
            }
        }

        /// <summary>
        /// Explains how individual mode is used.
        /// </summary>
        private void btnInfoMode_Click(object sender, EventArgs e)
        {
            string txterreur = "Report each date individually by assigning the new date in the \"New date\" column";
            if (!Langue.IsAnglais())
                txterreur = "Reporter individuellement chaque date en assignant la nouvelle date dans la colonne « Nouvelle date » ";
            MessageBox.Show(txterreur, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The calendar hides as soon as the pointer leaves it, which drops the edit without
        /// changing NewDate.
        /// </summary>
        private void monthCalendar1_MouseLeave(object sender, EventArgs e)
        {
            monthCalendar1.Visible = false;
        }

        /// <summary>
        /// Validates the picked day for the occurrence being edited through a chain of checks and
        /// stores it in NewDate only when all of them pass. A refused date shows a message and
        /// moves the calendar selection back: to the original date for the delivery checks, and to
        /// the current new date for the schedule and provider checks. NewDate stays unchanged and
        /// the calendar stays open.
        /// </summary>
        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Looked up by Id among occurrence rows only, so the delivery rows that share the same
            // Id are not matched.
            InstallationOccurence occ = lstOccurences.Find(o => o.TypeDeLigne == InstallationOccurence.TypeLigne.occurence && o.Id == occurenceencours.Id);
            DateTime dateProposee = monthCalendar1.SelectionStart.Date;

            // Choosing the day already stored just closes the calendar.
            if (dateProposee == occ.NewDate.Value)
            {
                monthCalendar1.Visible = false;
            }
            else
            {
                string txterreur = string.Empty;
                bool erreur = false;
                //Vérifier si au moins une livraison a été expédiée
                List<Livraisons> livraisons = Livraisons.GetLstLivraisonParIdOccEtIdOccLiv(occ.Id);

                // Any delivery whose status has Numero 4, 7, 9 or 10, the same Numero values
                // RemplirTbl looks up, refuses the change.
                foreach (Livraisons liv in livraisons)
                {
                    TypeEntite stat = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut);
                    if (stat != null && (stat.Numero == 4 || stat.Numero == 7 || stat.Numero == 9 || stat.Numero == 10))
                    {
                        erreur = true;
                        break;
                    }
                }
                if (erreur)
                {
                    if (Langue.IsAnglais())
                        txterreur = "You can not postpone this date as one or more deliveries are shipped";
                    else
                        txterreur = "Vous ne pouvez pas reporter cette date puisqu'une ou plusieurs livraisons sont expédiées";
                    MessageBox.Show(txterreur, "Attention");
                    monthCalendar1.SelectionStart = occ.Date;
                }
                else
                {
                    //Vérifier si au moins une livraison est reportée après l'installation
                    livraisons = Livraisons.GetLstLivraisonParIdOccurenceLivraison(occ.Id);
                    // The picked day may not fall after any delivery returned by this lookup on
                    // the occurrence; the same day passes.
                    foreach (Livraisons liv in livraisons)
                    {
                        if (monthCalendar1.SelectionStart.Date > liv.Date.Date)
                        {
                            erreur = true;
                            break;
                        }
                    }
                    if (erreur)
                    {
                        if (Langue.IsAnglais())
                            txterreur = "You can not postpone a delivery after an installation";
                        else
                            txterreur = "Vous ne pouvez pas reporter une livraison après l'installation";
                        MessageBox.Show(txterreur, "Attention");
                        monthCalendar1.SelectionStart = occ.Date;
                    }
                    else
                    {
                        // Vérifier si au moins une installation est reportée avant la livraison
                        livraisons = Livraisons.GetLstLivraisonParIdOccurence(occ.Id);

                        // A delivery that points to a linked occurrence refuses any day before
                        // that occurrence's date.
                        foreach (Livraisons l in livraisons.FindAll(o => o.IdOccurenceLivraison > 0))
                        {
                            InstallationOccurence oInst = InstallationOccurence.GetOccurenceParId(l.IdOccurenceLivraison);
                            if (oInst != null && monthCalendar1.SelectionStart.Date < oInst.Date.Date)
                            {
                                erreur = true;
                                break;
                            }
                        }
                        if (erreur)
                        {
                            if (Langue.IsAnglais())
                                txterreur = "You can not postpone an installation before a delivery";
                            else
                                txterreur = "Vous ne pouvez pas reporter une installation avant la livraison";
                            MessageBox.Show(txterreur, "Attention");
                            monthCalendar1.SelectionStart = occ.Date;
                        }
                        else
                        {
                            // Maps the assignment's type to the type checked for a blocked
                            // schedule; any other value falls back to installation.
                            InstallationAssignation.Type type = InstallationAssignation.Type.installation;
                            switch (assignation.TypeDAssignation)
                            {
                                case InstallationAssignation.Type.installation:
                                    type = InstallationAssignation.Type.installation;
                                    break;
                                case InstallationAssignation.Type.livraison:
                                    type = InstallationAssignation.Type.livraison;
                                    break;
                                case InstallationAssignation.Type.cueillette:
                                    type = InstallationAssignation.Type.cueillette;
                                    break;
                                case InstallationAssignation.Type.rendezvous:
                                    type = InstallationAssignation.Type.rendezvous;
                                    break;
                            }

                            // Users with ForcerAssignationBloque skip the blocked-schedule test.
                            if (!Auth.Usager.Permissions.ForcerAssignationBloque && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(monthCalendar1.SelectionStart, type, null, null))
                            {
                                if (Langue.IsAnglais())
                                    txterreur = "You cannot postpone to the selected date since these " + InstallationAssignation.GetTypeToString(type) + " are suspended";
                                else
                                    txterreur = "Vous ne pouvez pas reporter à la date sélectionnée puisque les " + InstallationAssignation.GetTypeToString(type) + " sont suspendu(es)";
                                MessageBox.Show(txterreur, "Attention");
                                monthCalendar1.SelectionStart = occ.NewDate.Value;
                            }
                            else
                            {
                                Fournisseur f = null;
                                // The provider is loaded only when the occurrence has one; without
                                // a provider, the availability test is skipped.
                                if (occ.IdFournService > 0)
                                    f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(occ.IdFournService, false, null, null);
                                if (f != null && Disponibilite.EstNonDisponibleEtHoraireBloque(f.IdFournisseur, monthCalendar1.SelectionStart))
                                {
                                    if (Langue.IsAnglais())
                                        txterreur = "You can not add this service provider to the schedule because he is not available at the selected date";
                                    else
                                        txterreur = "Vous ne pouvez pas ajouter ce fournisseur de service à l'horaire puisqu'il est indisponible à la date sélectionnée";
                                    MessageBox.Show(txterreur, "Attention");
                                    monthCalendar1.SelectionStart = occ.NewDate.Value;
                                }
                                else
                                {
                                    //align the date to the selected date
                                    occ.NewDate = monthCalendar1.SelectionStart.Date;
                                    //Rafraichir datagrid
                                    dgvOccurences.Refresh();
                                    // The calendar is hidden only after the date has been
                                    // accepted.
                                    monthCalendar1.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
