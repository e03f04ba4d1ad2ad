/*
 * Shows one lead note in a window where its follow-up date, status, reminder offset, reminder
 * users, origin, lead type and message can be read and, for permitted users, edited and saved. The
 * constructor loads the note's activity and lead, fills the combos and copies the stored values
 * into the controls, and only then wires the change handlers, so loading does not mark the form as
 * changed. An edit in any wired control enables the Save item, which then serves as the
 * unsaved-changes flag checked on closing. Enregistrer validates the entries, writes the note,
 * activity and lead back, and rebuilds the note's reminder rows from lstUsagers and the chosen
 * offset. The Complete item closes both note and activity directly, without going through
 * Enregistrer.
 */
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.CRM
{
    public class frmCompletionLead : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// The note being edited; every save and completion writes back to this same object.
        /// </summary>
        Note noteEnCours;
        /// <summary>
        /// Activity tied to the note through its IdActivite; its owner decides edit rights and
        /// receives an extra reminder when someone else saves.
        /// </summary>
        Comptabilite.Client.Activite ActiviteEnCours;
        /// <summary>
        /// Lead fetched with the same activity id; only Enregistrer writes its message, type and
        /// origin back.
        /// </summary>
        Comptabilite.Client.Activite.Lead LeadEnCours;
        /// <summary>
        /// Users who get a reminder row on save. It is filled by fillLead, replaced by the search
        /// button, rebuilt in the Validating handler and adjusted inside Enregistrer.
        /// </summary>
        List<Usager> lstUsagers;
        /// <summary>
        /// True when the activity owner is in the current user's team or the note was written by
        /// the current user; false locks the editing controls.
        /// </summary>
        bool UsagerPeutModifier;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private CustomPanel panelEdit;
        private ComboBox cmbStatus;
        private Label labStatus;
        private Label label3;
        private Label label10;
        private TextBox txtRappelUsagers;
        private ControlesRensatix.ChoixDate dtpDateDeSuivi;
        private Label label7;
        private ComboBox cmbRappel;
        private Button btnRechercherUsager;
        private Qios.DevSuite.Components.QToolItem qitmComplete;
        private ComboBox cmbProvenance;
        private Label labelProvenance;
        private Label label35;
        private ComboBox cmbLeadType;
        private Label lblUsager;
        private Label label1;
        private Label label8;
        private Label lblDateCreation;
        private DevExpress.XtraEditors.MemoEdit txtMessageLead;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmContacts;
        private System.ComponentModel.IContainer components = null;

        public frmCompletionLead(Note note)
        {
            InitializeComponent();
            this.noteEnCours = note;
            // Both lookups use the note's activity id, so the activity and the lead describe the
            // same record.
            ActiviteEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(note.IdActivite);
            LeadEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetLeadParIdActivite(note.IdActivite);
            ChargerTraduction();
            Chargement();
            fillLead();
            // The team check runs against the activity owner, and the note author is then granted
            // rights as well, so either condition alone is enough.
            UsagerPeutModifier = Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(ActiviteEnCours.IdUsager);
            if (noteEnCours.IdUsager == Auth.Usager.Id)
                UsagerPeutModifier = true;
            // Other users can read the lead but not change, save or complete it.
            if (!UsagerPeutModifier)
            {
                // The memo is not inside panelEdit, so disabling the panel does not reach it; it
                // is made read-only separately and greyed to match.
                panelEdit.Enabled = false;
                txtMessageLead.ReadOnly = true;
                txtMessageLead.BackColor = SystemColors.ButtonFace;
            }

            // The Complete button stays disabled when the user cannot edit, or when the note is
            // already closed (Statut true) with status complete or annule. Otherwise it is enabled.
            if (UsagerPeutModifier && !(noteEnCours.Statut == true && (noteEnCours.StatutNote == Comptabilite.Client.Activite.Status.complete || noteEnCours.StatutNote == Comptabilite.Client.Activite.Status.annule)))
                qitmComplete.Enabled = true;

            // These handlers are attached after fillLead has set every value; attached earlier,
            // loading would fire them and enable Save before any edit.
            this.dtpDateDeSuivi.txtDate.TextChanged += new EventHandler(TextChangedEvent);
            txtRappelUsagers.TextChanged += TextChangedEvent;
            cmbRappel.SelectedIndexChanged += TextChangedEvent;
            cmbStatus.SelectedIndexChanged += TextChangedEvent;
            cmbProvenance.SelectedIndexChanged += TextChangedEvent;
            cmbLeadType.SelectedIndexChanged += TextChangedEvent;
            txtMessageLead.TextChanged += TextChangedEvent;
        }
        /// <summary>
        /// Number of days before the follow-up date when the reminder falls. Declaration order
        /// matters: the reminder combo lists these values in this order after one blank row, and
        /// Enregistrer maps the combo index back by position.
        /// </summary>
        enum RappelJours { memejour = 0, un = 1, deux = 2, trois = 3, quatre = 4, semaine = 7, deuxsemaine = 14 };

        /// <summary>
        /// Only replaces captions when the interface language is English; the French texts set in
        /// InitializeComponent stay otherwise.
        /// </summary>
        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Completion";
                qitmFermer.Title = "Close";
                qitmEnregistrer.Title = "Save changes";
                qitmComplete.Title = "Complete the lead";
                label3.Text = "Follow-up date";
                labStatus.Text = "Status";
                labelProvenance.Text = "Origin";
                label1.Text = "Creation date";
                label10.Text = "Reminder";
                label7.Text = "Remind to users";
                label35.Text = "Lead status";
                label8.Text = "Created by";
            }
        }
        public void Chargement()
        {
            EvenementControle ec = new EvenementControle(this);
            // Registers the editable controls with EvenementControle for this form.
            ec.ActiverEntree(new Control[] { dtpDateDeSuivi, cmbRappel, cmbStatus, txtRappelUsagers, cmbProvenance, cmbLeadType });

            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");

            // Blank row with ID -1 sits at index 0; Enregistrer treats SelectedIndex 0 as no
            // reminder offset.
            dt.Rows.Add(-1, "");
            // Rows 1 to 7 follow enum order, so row 6 is the one-week entry with ID 7.
            foreach (RappelJours foo in Enum.GetValues(typeof(RappelJours)).Cast<RappelJours>())
            {
                dt.Rows.Add((int)foo, RappelToString(foo));
            }

            cmbRappel.DisplayMember = "Description";
            cmbRappel.ValueMember = "ID";

            cmbRappel.DataSource = dt;
            // Starts with the blank row selected, meaning no reminder offset; fillLead does not
            // change it.
            cmbRappel.SelectedValue = -1;

            dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            foreach (Comptabilite.Client.Activite.StatusAfficher foo in Enum.GetValues(typeof(Comptabilite.Client.Activite.StatusAfficher)).Cast<Comptabilite.Client.Activite.StatusAfficher>())
            {
                // Each display value is cast to the Status type so the label text comes from
                // TypeStatut.
                dt.Rows.Add((int)foo, Comptabilite.Client.Activite.TypeStatut((Comptabilite.Client.Activite.Status)foo));
            }
            cmbStatus.DisplayMember = "Description";
            cmbStatus.ValueMember = "ID";
            // Sorting by label then ToTable(true) keeps only rows that differ in ID or label, so
            // the list order no longer matches numeric values and the code reads SelectedValue
            // rather than the index.
            dt.DefaultView.Sort = "Description";
            dt = dt.DefaultView.ToTable(true);
            cmbStatus.DataSource = dt;

            dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            foreach (Comptabilite.Client.Activite.Lead.Provenance foo in Enum.GetValues(typeof(Comptabilite.Client.Activite.Lead.Provenance)).Cast<Comptabilite.Client.Activite.Lead.Provenance>())
            {
                dt.Rows.Add((int)foo, Comptabilite.Client.Activite.Lead.ProvenanceToString(foo));
            }
            cmbProvenance.DisplayMember = "Description";
            cmbProvenance.ValueMember = "ID";
            cmbProvenance.DataSource = dt;

            dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            foreach (Comptabilite.Client.Activite.Lead.TypeLead foo in Enum.GetValues(typeof(Comptabilite.Client.Activite.Lead.TypeLead)).Cast<Comptabilite.Client.Activite.Lead.TypeLead>())
            {
                dt.Rows.Add((int)foo, Comptabilite.Client.Activite.Lead.TypeLeadTostring(foo));
            }
            cmbLeadType.DisplayMember = "Description";
            cmbLeadType.ValueMember = "ID";
            cmbLeadType.DataSource = dt;
        }

        /// <summary>
        /// Shared by every wired control: restores the standard window background of whichever
        /// control fired and enables Save, which later acts as the unsaved-changes flag.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            qitmEnregistrer.Enabled = true;
        }
        private void fillLead()
        {
            List<RENSATIX.Comptabilite.Client.Note.Rappel> LstRappel;
            if (noteEnCours == null)
                return;

            // Creator and creation date come from the lead, not from the note.
            lblUsager.Text = Usager.GetNomUsagerParId(LeadEnCours.IdUsager);
            lblDateCreation.Text = LeadEnCours.DateCreation.ToShortDateString();

            // With no stored date, the picker still gets a date but its text box is emptied;
            // Enregistrer reads an empty text box as no follow-up date.
            if (!noteEnCours.DateNote.HasValue)
            {
                dtpDateDeSuivi.Date = DateTime.Now;
                dtpDateDeSuivi.txtDate.ResetText();
            }
            else
                dtpDateDeSuivi.Date = noteEnCours.DateNote.Value.Date;

            // Parses as (StatutNote == complete) == false, so the status combo is set only for
            // notes that are not complete; a complete note leaves the combo as bound.
            if (noteEnCours.StatutNote == Comptabilite.Client.Activite.Status.complete == false)
                cmbStatus.SelectedValue = (int)noteEnCours.StatutNote;

            // Existing reminders for the note are turned back into lstUsagers and the text box.
            LstRappel = Singleton.GetInstance.GetDatabase.GetClient.GetLstUsagersRappel(noteEnCours.IdNote);
            lstUsagers = new List<Usager>();
            string strUsagers = String.Empty;
            foreach (RENSATIX.Comptabilite.Client.Note.Rappel r in LstRappel)
            {
                // The current user is skipped here because Enregistrer adds them back whenever a
                // follow-up date is set.
                if (r.IdUsager_Rappel == Auth.Usager.Id)
                    continue;
                else
                {
                    Usager usg = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(r.IdUsager_Rappel);
                    lstUsagers.Add(usg);
                    // Each name is followed by a semicolon; Enregistrer and the Validating handler
                    // split on that character.
                    strUsagers += String.Format("{0};", usg.NomUsager);
                }
            }
            // If the only stored reminder belongs to the current user, the count is above zero but
            // strUsagers is empty, so the box still ends up blank.
            if (LstRappel.Count > 0)
                txtRappelUsagers.Text = strUsagers;
            else
                txtRappelUsagers.Text = "";

            // Both combos hold int IDs, so the enum values are cast to int to match ValueMember.
            cmbLeadType.SelectedValue = (int)LeadEnCours.typeLead;
            cmbProvenance.SelectedValue = (int)LeadEnCours.ProvenanceLead;
            txtMessageLead.Text = LeadEnCours.message;
        }
        /// <summary>
        /// Returns the English or French label for a reminder offset, or an empty string for a
        /// value outside the listed cases.
        /// </summary>
        private string RappelToString(RappelJours rap)
        {
            switch (rap)
            {
                case RappelJours.memejour:
                    if (Langue.IsAnglais())
                        return "Same day";

                    return "Même jour";
                case RappelJours.un:
                    if (Langue.IsAnglais())
                        return "1 day before";
                    return "1 jour avant";
                case RappelJours.deux:
                    if (Langue.IsAnglais())
                        return "2 days before";
                    return "2 jours avant";
                case RappelJours.trois:
                    if (Langue.IsAnglais())
                        return "3 days before";
                    return "3 jours avant";
                case RappelJours.quatre:
                    if (Langue.IsAnglais())
                        return "4 days before";
                    return "4 jours avant";
                case RappelJours.semaine:
                    if (Langue.IsAnglais())
                        return "1 week before";
                    return "1 semaine avant";
                case RappelJours.deuxsemaine:
                    if (Langue.IsAnglais())
                        return "2 weeks before";
                    return "2 semaines avant";
                default:
                    break;
            }
            return String.Empty;
        }
        
        /// <summary>
        /// Validates the form, then saves note, activity, lead and reminders in that order; returns
        /// false with a message when a check fails, and every such return comes before any write,
        /// so nothing is half saved.
        /// </summary>
        private bool Enregistrer()
        {
            DateTime? dtDateSuivi = null;
            // An empty date text box means no follow-up date, even though the picker's Date
            // property always holds a value.
            if (!String.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text))
            {
                dtDateSuivi = dtpDateDeSuivi.Date;
            }

            // Status value 0 takes a short path: the current user's reminder for the note is
            // removed, the note gets status nonSpecifie with Statut true and no date, and the
            // activity becomes complete with no due date. None of the later checks run, and lead
            // message, type and origin are not saved on this path.
            if (Convert.ToInt32(cmbStatus.SelectedValue) == 0)
            {
                RENSATIX.Comptabilite.Client.Note.Rappel rappCourant = new RENSATIX.Comptabilite.Client.Note.Rappel(noteEnCours.IdNote, Auth.Usager.Id);
                rappCourant.DeleteAvecUsager();

                noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.nonSpecifie;
                noteEnCours.Statut = true;
                noteEnCours.IdUsagerModif = Auth.Usager.Id;
                noteEnCours.DateDeModification = DateTime.Now;
                noteEnCours.DateNote = null;
                noteEnCours.Update(null, null, true);

                ActiviteEnCours.Statut = Comptabilite.Client.Activite.Status.complete;
                ActiviteEnCours.DateDu = null;
                ActiviteEnCours.Update(null, null, true);
                this.qitmEnregistrer.Enabled = false;

                return true;
            }
            int intStatus = Convert.ToInt32(cmbStatus.SelectedValue);
            
            // These four statuses need a follow-up date; choosing one with an empty date box stops
            // the save.
            if ((Convert.ToInt32(cmbStatus.SelectedValue) == (int)Comptabilite.Client.Activite.Status.au_dossier
                || Convert.ToInt32(cmbStatus.SelectedValue) == (int)Comptabilite.Client.Activite.Status.proposition_envoyee
                || Convert.ToInt32(cmbStatus.SelectedValue) == (int)Comptabilite.Client.Activite.Status.nouveau_contact
                || Convert.ToInt32(cmbStatus.SelectedValue) == (int)Comptabilite.Client.Activite.Status.propriete_dassurance
                ) && dtDateSuivi == null)
            {
                string Message;
                if (Langue.IsAnglais())
                    Message = "You should specify a follow up date";
                else
                    Message = "Vous devez spécifier une date de suivi";

                MessageBox.Show(Message, "Attention");
                return false;
            }

            // The opposite rule: a date with status nonSpecifie is refused, so the user must pick
            // another status or clear the date.
            if (dtDateSuivi != null && intStatus == (int)Comptabilite.Client.Activite.Status.nonSpecifie)
            {
                string Message;
                if (Langue.IsAnglais())
                    Message = "You should specify another status or clear the follow up date field";
                else
                    Message = "Vous devez spécifier un autre statut ou vider le champ de la date de suivi";

                MessageBox.Show(Message, "Attention");
                return false;
            }

            {
                // Without a date no reminder is written, so the list is emptied; with an empty
                // list the Delete below is skipped too.
                if (dtDateSuivi == null)
                {
                    lstUsagers.Clear();
                }
                // Only checks that each semicolon-separated entry resolves to a user; the list
                // itself is not rebuilt here.
                if (!String.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    string[] strUsagers = txtRappelUsagers.Text.ToString().Split(';');
                    foreach (string numUsager in strUsagers)
                    {
                        if (String.IsNullOrWhiteSpace(numUsager))
                            continue;
                        Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(numUsager);
                        if (usager == null)
                        {
                            string Message;
                            if (Langue.IsAnglais())
                                Message = "You must enter a valid username or id for the reminder list";
                            else
                                Message = "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";

                            MessageBox.Show(Message, "Attention");
                            return false;
                        }
                    }
                }
                // The past-date check applies only when the date differs from the activity's
                // stored due date. Example: a due date already two days past and left unchanged
                // saves fine, but changing it to yesterday is refused.
                DateTime? DateOrigine = ActiviteEnCours.DateDu;

                if (DateOrigine != dtDateSuivi && dtDateSuivi != null && dtDateSuivi < DateTime.Now.Date)
                {
                    string Message;
                    if (Langue.IsAnglais())
                        Message = "You cannot select a date that is less than the current date";
                    else
                        Message = "Vous ne pouvez pas sélectionner une date inférieure à la date du jour";

                    MessageBox.Show(Message, "Attention");
                    return false;
                }

                // With a date, no typed users and a reminder offset chosen, only the current user
                // is reminded.
                if (!String.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && String.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()) && cmbRappel.SelectedIndex != 0)
                {
                    lstUsagers = new List<Usager>();
                    lstUsagers.Add(Auth.Usager);
                }
                else if (!String.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && !String.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    // With a date and typed users, the current user is added to the list as well.
                    lstUsagers.Add(Auth.Usager);
                }

                // Note and activity receive the same date and status, keeping the two records in
                // step.
                noteEnCours.DateNote = dtDateSuivi;
                noteEnCours.StatutNote = (Comptabilite.Client.Activite.Status)intStatus;
                noteEnCours.Update(null, null, true);

                ActiviteEnCours.DateDu = dtDateSuivi;
                ActiviteEnCours.Statut = (Comptabilite.Client.Activite.Status)intStatus;
                ActiviteEnCours.Update(null, null, true);

                LeadEnCours.message = txtMessageLead.Text.ToString();
                // The combo IDs are converted to Int16 and cast to the lead's enum types.
                LeadEnCours.typeLead = (Comptabilite.Client.Activite.Lead.TypeLead)Convert.ToInt16(cmbLeadType.SelectedValue);
                LeadEnCours.ProvenanceLead = (Comptabilite.Client.Activite.Lead.Provenance)Convert.ToInt16(cmbProvenance.SelectedValue);
                LeadEnCours.Update((string)null, (string)null);

                // Built with user id 0 for its note id and for Delete; IdNote_Rappel is reused to
                // build each new reminder below.
                RENSATIX.Comptabilite.Client.Note.Rappel rappNote = new RENSATIX.Comptabilite.Client.Note.Rappel(noteEnCours.IdNote, 0);
                if (lstUsagers.Count > 0) //Cela signifie que dtDateSuivi n est pas nulle sinon lstusagers est vide et lstr rappel est par null
                    rappNote.Delete();

                // Users were typed but no offset was chosen, so index 1 (same day, offset 0) is
                // forced. Setting the index fires the change handler and re-enables Save, which
                // the end of this method disables again.
                if (cmbRappel.SelectedIndex == 0 && !String.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    cmbRappel.SelectedIndex = 1;
                }
                foreach (var usg in lstUsagers)
                {
                    if (dtDateSuivi != null && cmbRappel.SelectedIndex != 0)
                    {
                        // Index maps back to the enum by position. Example: index 6 gives decalage
                        // 5, the loop stops at the sixth value, semaine (7), and the reminder
                        // lands 7 days before the follow-up date.
                        int decalage = cmbRappel.SelectedIndex - 1;
                        int valeurRappel = 0;
                        int i = 0;
                        foreach (RappelJours foo in Enum.GetValues(typeof(RappelJours)).Cast<RappelJours>())
                        {
                            if (i == decalage)
                            {
                                valeurRappel = (int)foo;
                                break;
                            }
                            i++;
                        }

                        // Reminder date is the follow-up date moved back by valeurRappel days; 0
                        // keeps the same day.
                        RENSATIX.Comptabilite.Client.Note.Rappel rap = new RENSATIX.Comptabilite.Client.Note.Rappel(rappNote.IdNote_Rappel, usg.Id, dtDateSuivi.Value.AddDays(valeurRappel * -1));
                        rap.DeleteAvecUsager(); // On l efface d abord parce qu 'il est possible que c'est un ancien qui sera soft deleter mais qui s ajouterait de nouveau
                        rap.Insert();

                    }
                }

                // On enregistre en plus le rappel pour la personne qui a fait la modif si c est par un autre usager que le proprio de l'activité. Le cas ou le Proprio n 'est pas dans la liste de rappel
                if (Auth.Usager.Id != ActiviteEnCours.IdUsager && ActiviteEnCours.TypeAct != Comptabilite.Client.Activite.TypeActivite.none)
                {
                    // When someone other than the activity owner saves, the owner also gets a
                    // reminder: at the current time if the note has no date, otherwise on the
                    // follow-up date just stored at DateNote.
                    if (noteEnCours.DateNote == null)
                    {
                        RENSATIX.Comptabilite.Client.Note.Rappel rap = new RENSATIX.Comptabilite.Client.Note.Rappel(rappNote.IdNote_Rappel, ActiviteEnCours.IdUsager, DateTime.Now);
                        rap.DeleteAvecUsager(); // On l efface d abord parce qu 'il est possible que c'est un ancien qui sera soft deleter mais qui s ajouterait de nouveau
                        rap.Insert();
                    }
                    else
                    {
                        RENSATIX.Comptabilite.Client.Note.Rappel rap = new RENSATIX.Comptabilite.Client.Note.Rappel(rappNote.IdNote_Rappel, ActiviteEnCours.IdUsager, noteEnCours.DateNote);
                        rap.DeleteAvecUsager(); // On l efface d abord parce qu 'il est possible que c'est un ancien qui sera soft deleter mais qui s ajouterait de nouveau
                        rap.Insert();
                    }
                }
                // Runs after every write, including the combo change above, so the form no longer
                // counts as changed.
                this.qitmEnregistrer.Enabled = false;
                return true;
            }
        }

        private void qitmFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Save is disabled only on success; a failed check leaves it on so closing still warns.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (Enregistrer())
            {
                qitmEnregistrer.Enabled = false;
            }
        }
        /// <summary>
        /// After a Yes, note and activity are set complete with their dates cleared. Reminders and
        /// pending edits are untouched, so Save keeps its state.
        /// </summary>
        private void qitmComplete_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string Message = String.Empty;
            if (Langue.IsAnglais())
                Message = "Would you like to change the status of the current lead as completed? ";
            else
                Message = "Désirez-vous changer le statut du lead en cours à Complété? ";

            if (MessageBox.Show(Message, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
            {
                return;
            }
            else
            {
                noteEnCours.Statut = true;
                noteEnCours.StatutNote = RENSATIX.Comptabilite.Client.Activite.Status.complete;
                noteEnCours.DateNote = null;
                noteEnCours.Update(null, null, true);

                ActiviteEnCours.Statut = RENSATIX.Comptabilite.Client.Activite.Status.complete;
                ActiviteEnCours.DateDu = null;
                ActiviteEnCours.Update(null, null, true);
                qitmComplete.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the user search modally; no list or an empty one changes nothing.
        /// </summary>
        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers f = new frmRechercheUsagers(0, true);
            f.ShowDialog();
            if (f.LstUsagersSelectionne == null)
            {
                return;
            }
            if (f.LstUsagersSelectionne.Count > 0)
            {
                string strUsagers = String.Empty;
                foreach (RENSATIX.Entites.Usager usg in f.LstUsagersSelectionne)
                {
                    // Uses the same semicolon format as fillLead so Enregistrer can split it.
                    strUsagers += String.Format("{0};", usg.NomUsager);
                }
                // The selection replaces lstUsagers while the names are appended to the text, so
                // the box can list more users than the list holds until Validating rebuilds it.
                lstUsagers = f.LstUsagersSelectionne;
                txtRappelUsagers.Text += strUsagers;
            }
        }
        /// <summary>
        /// Rebuilds lstUsagers from the box each time it loses focus. At the first unknown entry it
        /// shows a message and stops, leaving only the entries before it in the list; e.Cancel is
        /// not set, so focus still moves on.
        /// </summary>
        private void txtRappelUsagers_Validating(object sender, CancelEventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
            {
                lstUsagers = new List<Usager>();
                string[] strUsagers = txtRappelUsagers.Text.ToString().Split(';');
                foreach (string numUsager in strUsagers)
                {
                    if (String.IsNullOrWhiteSpace(numUsager))
                        continue;
                    Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(numUsager);
                    if (usager != null)
                    {
                        lstUsagers.Add(usager);
                    }
                    else
                    {
                        string Message;
                        if (Langue.IsAnglais())
                            Message = "You must enter a valid username or id for the reminder list";
                        else
                            Message = "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";

                        MessageBox.Show(Message, "Attention");
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Save being enabled means unsaved edits. Yes runs Enregistrer and cancels the close if it
        /// fails; No closes without saving.
        /// </summary>
        private void frmCompletionLead_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (qitmEnregistrer.Enabled)
            {
                string Message = String.Empty;
                if (Langue.IsAnglais())
                    Message = "Some changes have been made in the current lead, would you like to save? ";
                else
                    Message = "Certaines modifications ont été apportées dans la fenêtre en cours, désirez-vous enregistrer? ";

                if (MessageBox.Show(Message, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    if (Enregistrer() == false)
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Opens the client form for the activity's client, found by id and passed by its Numero,
        /// and waits for it to close.
        /// </summary>
        private void qitmContacts_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Comptabilite.frmClient formClient = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client, Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(ActiviteEnCours.IdClient).Numero);
            formClient.ShowDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Save and Complete both start disabled here; the constructor may enable Complete, and the
        /// change handlers enable Save.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompletionLead));
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmFermer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmComplete = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.txtMessageLead = new DevExpress.XtraEditors.MemoEdit();
            this.panelEdit = new Flickering.CustomPanel();
            this.lblUsager = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblDateCreation = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.cmbLeadType = new System.Windows.Forms.ComboBox();
            this.cmbProvenance = new System.Windows.Forms.ComboBox();
            this.labelProvenance = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.labStatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtRappelUsagers = new System.Windows.Forms.TextBox();
            this.dtpDateDeSuivi = new ControlesRensatix.ChoixDate();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbRappel = new System.Windows.Forms.ComboBox();
            this.btnRechercherUsager = new System.Windows.Forms.Button();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmContacts = new Qios.DevSuite.Components.QToolItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageLead.Properties)).BeginInit();
            this.panelEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(394, 30);
            this.qToolBar1.TabIndex = 349;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmFermer,
            this.qitmEnregistrer,
            this.qitmComplete});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer les modifications";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmComplete
            // 
            this.qitmComplete.Enabled = false;
            this.qitmComplete.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmComplete.Icon")));
            this.qitmComplete.Title = "Compléter le lead";
            this.qitmComplete.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmComplete_MenuItemActivated);
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(597, 28);
            this.qRibbonCaption1.TabIndex = 350;
            this.qRibbonCaption1.Text = "Complétion";
            // 
            // txtMessageLead
            // 
            this.txtMessageLead.Location = new System.Drawing.Point(6, 198);
            this.txtMessageLead.Name = "txtMessageLead";
            this.txtMessageLead.Size = new System.Drawing.Size(581, 138);
            this.txtMessageLead.TabIndex = 7;
            // 
            // panelEdit
            // 
            this.panelEdit.Controls.Add(this.lblUsager);
            this.panelEdit.Controls.Add(this.label1);
            this.panelEdit.Controls.Add(this.label8);
            this.panelEdit.Controls.Add(this.lblDateCreation);
            this.panelEdit.Controls.Add(this.label35);
            this.panelEdit.Controls.Add(this.cmbLeadType);
            this.panelEdit.Controls.Add(this.cmbProvenance);
            this.panelEdit.Controls.Add(this.labelProvenance);
            this.panelEdit.Controls.Add(this.cmbStatus);
            this.panelEdit.Controls.Add(this.labStatus);
            this.panelEdit.Controls.Add(this.label3);
            this.panelEdit.Controls.Add(this.label10);
            this.panelEdit.Controls.Add(this.txtRappelUsagers);
            this.panelEdit.Controls.Add(this.dtpDateDeSuivi);
            this.panelEdit.Controls.Add(this.label7);
            this.panelEdit.Controls.Add(this.cmbRappel);
            this.panelEdit.Controls.Add(this.btnRechercherUsager);
            this.panelEdit.Location = new System.Drawing.Point(0, 62);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Size = new System.Drawing.Size(596, 130);
            this.panelEdit.TabIndex = 357;
            // 
            // lblUsager
            // 
            this.lblUsager.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblUsager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUsager.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblUsager.Location = new System.Drawing.Point(417, 99);
            this.lblUsager.Name = "lblUsager";
            this.lblUsager.Size = new System.Drawing.Size(137, 20);
            this.lblUsager.TabIndex = 377;
            this.lblUsager.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 374;
            this.label1.Text = "Date de création";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(293, 102);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 13);
            this.label8.TabIndex = 376;
            this.label8.Text = "Créé par";
            // 
            // lblDateCreation
            // 
            this.lblDateCreation.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblDateCreation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDateCreation.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDateCreation.Location = new System.Drawing.Point(127, 99);
            this.lblDateCreation.Name = "lblDateCreation";
            this.lblDateCreation.Size = new System.Drawing.Size(138, 20);
            this.lblDateCreation.TabIndex = 375;
            this.lblDateCreation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(294, 74);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(73, 13);
            this.label35.TabIndex = 360;
            this.label35.Text = "Statut du lead";
            // 
            // cmbLeadType
            // 
            this.cmbLeadType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLeadType.FormattingEnabled = true;
            this.cmbLeadType.Location = new System.Drawing.Point(417, 71);
            this.cmbLeadType.Name = "cmbLeadType";
            this.cmbLeadType.Size = new System.Drawing.Size(137, 21);
            this.cmbLeadType.TabIndex = 6;
            // 
            // cmbProvenance
            // 
            this.cmbProvenance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProvenance.FormattingEnabled = true;
            this.cmbProvenance.Location = new System.Drawing.Point(127, 71);
            this.cmbProvenance.Name = "cmbProvenance";
            this.cmbProvenance.Size = new System.Drawing.Size(138, 21);
            this.cmbProvenance.TabIndex = 3;
            // 
            // labelProvenance
            // 
            this.labelProvenance.AutoSize = true;
            this.labelProvenance.Location = new System.Drawing.Point(3, 74);
            this.labelProvenance.Name = "labelProvenance";
            this.labelProvenance.Size = new System.Drawing.Size(65, 13);
            this.labelProvenance.TabIndex = 357;
            this.labelProvenance.Text = "Provenance";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.DropDownWidth = 155;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(127, 43);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(138, 21);
            this.cmbStatus.TabIndex = 2;
            // 
            // labStatus
            // 
            this.labStatus.AutoSize = true;
            this.labStatus.Location = new System.Drawing.Point(3, 46);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(35, 13);
            this.labStatus.TabIndex = 356;
            this.labStatus.Text = "Statut";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 354;
            this.label3.Text = "Date de suivi";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(293, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 13);
            this.label10.TabIndex = 352;
            this.label10.Text = "Rappel";
            // 
            // txtRappelUsagers
            // 
            this.txtRappelUsagers.Location = new System.Drawing.Point(417, 43);
            this.txtRappelUsagers.Name = "txtRappelUsagers";
            this.txtRappelUsagers.Size = new System.Drawing.Size(137, 20);
            this.txtRappelUsagers.TabIndex = 5;
            this.txtRappelUsagers.Validating += new System.ComponentModel.CancelEventHandler(this.txtRappelUsagers_Validating);
            // 
            // dtpDateDeSuivi
            // 
            this.dtpDateDeSuivi.CalendrierOuvert = false;
            this.dtpDateDeSuivi.Date = new System.DateTime(2017, 5, 15, 0, 0, 0, 0);
            this.dtpDateDeSuivi.DateSaisie = null;
            this.dtpDateDeSuivi.DateTexte = null;
            this.dtpDateDeSuivi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDateDeSuivi.FormatAfficheDate = null;
            this.dtpDateDeSuivi.Location = new System.Drawing.Point(127, 15);
            this.dtpDateDeSuivi.MinimumSize = new System.Drawing.Size(27, 27);
            this.dtpDateDeSuivi.Name = "dtpDateDeSuivi";
            this.dtpDateDeSuivi.Size = new System.Drawing.Size(160, 27);
            this.dtpDateDeSuivi.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(293, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 13);
            this.label7.TabIndex = 349;
            this.label7.Text = "Rappel aux usagers";
            // 
            // cmbRappel
            // 
            this.cmbRappel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRappel.FormattingEnabled = true;
            this.cmbRappel.Location = new System.Drawing.Point(417, 14);
            this.cmbRappel.Name = "cmbRappel";
            this.cmbRappel.Size = new System.Drawing.Size(137, 21);
            this.cmbRappel.TabIndex = 4;
            // 
            // btnRechercherUsager
            // 
            this.btnRechercherUsager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRechercherUsager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherUsager.FlatAppearance.BorderSize = 0;
            this.btnRechercherUsager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherUsager.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherUsager.Location = new System.Drawing.Point(560, 41);
            this.btnRechercherUsager.Name = "btnRechercherUsager";
            this.btnRechercherUsager.Size = new System.Drawing.Size(27, 23);
            this.btnRechercherUsager.TabIndex = 351;
            this.btnRechercherUsager.TabStop = false;
            this.btnRechercherUsager.UseVisualStyleBackColor = true;
            this.btnRechercherUsager.Click += new System.EventHandler(this.btnRechercherUsager_Click);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(503, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(93, 30);
            this.qToolBar2.TabIndex = 400;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmContacts});
            // 
            // qitmContacts
            // 
            this.qitmContacts.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmContacts.Icon")));
            this.qitmContacts.Title = "Contacts";
            this.qitmContacts.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmContacts_MenuItemActivated);
            // 
            // frmCompletionLead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 348);
            this.Controls.Add(this.txtMessageLead);
            this.Controls.Add(this.panelEdit);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCompletionLead";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Complétion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCompletionLead_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageLead.Properties)).EndInit();
            this.panelEdit.ResumeLayout(false);
            this.panelEdit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
