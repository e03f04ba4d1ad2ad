/*
 * Runs a dialog that edits one CRM follow-up note (Note) tied to an activity, and can also record
 * a new follow-up next to it. The constructor loads the activity and fills the choice lists and
 * controls from the note. It then sets button visibility and read-only state from permissions,
 * team membership and purchase-order responsibility. Most control events only set
 * qitmEnregistrer.Enabled, which serves as the form's unsaved-changes flag read by FormClosing.
 * Enregistrer checks the inputs, then either updates the note in place or closes it out and
 * inserts a new Note carrying the comment, followed by reminders for listed users and the activity
 * owner and any newly attached files. The field noteEnCours can be swapped for the inserted note,
 * so code that runs after a save sees the new follow-up.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Entites;
using Application = System.Windows.Forms.Application;
using Bitmap = System.Drawing.Bitmap;
using Clipboard = System.Windows.Forms.Clipboard;
using Control = System.Windows.Forms.Control;
using Font = System.Drawing.Font;
using Label = System.Windows.Forms.Label;
using ModifierKeys = System.Windows.Input.ModifierKeys;
using ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode;
using ToolTip = System.Windows.Forms.ToolTip;
using Key = System.Windows.Input.Key;
using static RENSATIX.Comptabilite.Client.Note;
using Rappel = RENSATIX.Comptabilite.Client.Note.Rappel;

#endregion

namespace RENSATIX.CRM
{
    /// <summary>
    ///     Page permettant la création d'un nouveau suivi relié à une activité quelconque
    /// </summary>
    public partial class frmCompletionSuivi : QRibbonForm
    {
        /// <summary>
        /// Reminder lead times in days; each member's numeric value is the number of days
        /// subtracted from the follow-up date. Enum.GetValues returns them in ascending value order
        /// (0, 1, 2, 3, 4, 7, 14), and the save code relies on that order matching the rows of
        /// cmbRappel after its blank first row.
        /// </summary>
        private enum RappelJours
        {
            memejour,
            un,
            deux,
            trois,
            quatre,
            /// <summary>
            /// The explicit values break the implicit count here: semaine is 7, not 5, so from this
            /// member on a member's position in the list and its day count differ.
            /// </summary>
            semaine = 7,
            deuxsemaine = 14
        }

        /// <summary>
        /// The follow-up being edited. After a save that creates a new follow-up, this field is
        /// reassigned to the inserted note, so FormClosing and any later code work on the new one.
        /// </summary>
        private Note noteEnCours;
        /// <summary>
        /// Activity that owns the note, read once in the constructor from note.IdActivite. Its
        /// TypeAct decides the status list, the caption of label9, the purchase-order access rules
        /// and whether the owner gets a reminder.
        /// </summary>
        private Comptabilite.Client.Activite ActiviteEnCours;
        /// <summary>
        /// Users who get a reminder for the follow-up date. Filled from stored reminders in
        /// fill_noteencours, rebuilt from the text box in txtRappelUsagers_Validating, replaced by
        /// the search dialog, and given the current user during a save.
        /// </summary>
        private List<Usager> lstUsagers;
        private bool dateChanged;
        /// <summary>
        /// False until fill_noteencours finishes. dtpDateDeSuivi_DateValide ignores date events
        /// while it is false, so writing the stored date into the picker does not mark the form as
        /// changed.
        /// </summary>
        private bool loadOver;
        /// <summary>
        /// Computed in the constructor. When true, the save, cancel and complete paths skip the
        /// check that demands a new comment or an edited body.
        /// </summary>
        private bool UsagerPeutModifier; // Permet d'identifier si l'usager peut modifier ce suivi
        #region

        /// <summary>
        /// Builds the form for an existing note; afficherContact false hides the contacts toolbar.
        /// ChargerTraduction and Chargement must run before fill_noteencours, because the combo
        /// boxes need their data sources before SelectedValue can be set on them.
        /// </summary>
        public frmCompletionSuivi(Note note, bool afficherContact = true)
        {
            InitializeComponent();
            noteEnCours = note;

            // Loaded before Chargement, which reads ActiviteEnCours.TypeAct to choose the status
            // list and to build label9.
            ActiviteEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(note.IdActivite);
            // Keeps dtpDateDeSuivi_DateValide from enabling save while fill_noteencours writes the
            // stored date.
            loadOver = false;

            ChargerTraduction();
            Chargement();

            if (!afficherContact)
                qToolContacts.Visible = false;

            // Assigning text and selections here fires the TextChanged and SelectedIndexChanged
            // handlers, and each of them enables the save button.
            fill_noteencours();

            // Turns the save button back off after loading. It then becomes enabled only through a
            // real user change, and FormClosing does not offer to save an untouched note.
            qitmEnregistrer.Enabled = false;

            // Without the edit permission the original body is read-only. txtCorpsNote_TextChanged
            // restores the white background only for users who hold the permission.
            if (!Auth.Usager.Permissions.PeutModifierSuivis)
            {
                txtCorpsNote.ReadOnly = true;
                txtCorpsNote.BackColor = SystemColors.ButtonFace;
            }

            // The condition reduces to: status is complete, annule or nonSpecifie. A note in one
            // of these states has its cancel and complete buttons hidden.
            if (!(noteEnCours.StatutNote != Comptabilite.Client.Activite.Status.complete && noteEnCours.StatutNote != Comptabilite.Client.Activite.Status.annule) || noteEnCours.StatutNote == Comptabilite.Client.Activite.Status.nonSpecifie)
            {
                qitmComplete.Visible = false;
                qitmAnnule.Visible = false;
            }

            // Exception: a nonSpecifie note addressed to a destination user keeps the complete
            // button, so that user can close it.
            if (noteEnCours.StatutNote == Comptabilite.Client.Activite.Status.nonSpecifie && noteEnCours.IdUsagerDestination > 0)
            {
                qitmComplete.Visible = true;
            }

            // Team membership is checked first against the note's author. Only if that fails, and
            // a destination user is set, is it checked against the destination user.
            UsagerPeutModifier = Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(noteEnCours.IdUsager);

            if (noteEnCours.IdUsagerDestination > 0 && !UsagerPeutModifier)
                UsagerPeutModifier = Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(noteEnCours.IdUsagerDestination);

            // Users outside both teams who are neither author nor destination only get a tooltip
            // here. The enforcement is the reason check in Enregistrer and in the cancel and
            // complete handlers.
            if (!UsagerPeutModifier && noteEnCours.IdUsager != Auth.Usager.Id && noteEnCours.IdUsagerDestination != Auth.Usager.Id)
            {
                if (Langue.IsAnglais())
                    qitmEnregistrer.ToolTip = "Only the user of this follow up can make changes";
                else
                    qitmEnregistrer.ToolTip = "Seul l'usager de ce suivi peut apporter des modifications";
            }

            //Gestion de l'accès au Boncommande
            if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande && !Singleton.GetInstance.GetDatabase.GetCrm.UsagerResponsableCommande())
            {
                // This block runs only for purchase-order activities when the current user is not
                // responsible for orders. The order is loaded through the activity's
                // IdTypeActivite, and its linked transaction is read only when ReferenceRensatix
                // is positive.
                var uneCommande = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite);
                Transaction uneTransac = null;
                if (uneCommande.ReferenceRensatix > 0)
                    uneTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(uneCommande.ReferenceRensatix);

                // Saving and writing a new comment are blocked unless the current user owns the
                // activity, is on the owner's team, or is the seller on the linked transaction.
                // With no linked transaction, the seller test cannot pass.
                if (ActiviteEnCours.IdUsager != Auth.Usager.Id && !Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(ActiviteEnCours.IdUsager) && (uneTransac == null || uneTransac.IdUsagerVendeur != Auth.Usager.Id))
                {
                    qitmEnregistrer.Visible = false;
                    txtCommentaire.ReadOnly = true;
                    txtCommentaire.BackColor = SystemColors.ButtonFace;
                }

                // Separately, only the user recorded on the order may edit the original body.
                // Everyone else also loses qToolBar2, which holds cancel, complete and
                // share-by-email.
                if (uneCommande == null || uneCommande.Usager != Auth.Usager.Id)
                {
                    txtCorpsNote.ReadOnly = true;
                    txtCorpsNote.BackColor = SystemColors.ButtonFace;
                    qToolBar2.Visible = false;
                }
            }
        }

        #endregion

        #region Fonctions

        /// <summary>
        ///     Mise en place des traductions
        /// </summary>
        public void ChargerTraduction()
        {
            // Only an English branch exists, because the French texts are the designer defaults.
            if (Langue.IsAnglais())
            {
                Text = "Edit";
                lblText.Text = "Add a new follow-up";
                qitmAnnule.Title = "Cancel the original follow-up";
                qitmComplete.Title = "Complete the original follow-up";
                labStatus.Text = "Status";
                labCategorie.Text = "Category";
                label10.Text = "Reminder";
                label7.Text = "Remind to users";
                qitmAjoutePJ.Title = "Attachment";
                qitmFermer.Title = "Close";
                lblDateProchainSuivi.Text = "Follow-up date";
                label6.Text = "User";
                label5.Text = "Creation date";
                label1.Text = "Follow-up date";
                label2.Text = "Status";
                label4.Text = "Completed by";
                label8.Text = "Completion date";
                label9.Text = "Original follow-up";
                qitmEnregistrer.Title = "Save changes";
                label11.Text = "Intended for";
                qitmPartagerCourriel.Title = "Share by mail";
            }
        }

        /// <summary>
        ///     Chargement des valeurs du suivi et des listes de choix
        /// </summary>
        public void Chargement()
        {
            // Registers the editable input controls with EvenementControle.ActiverEntree for this
            // form.
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(dtpDateDeSuivi, cmbRappel, cmbCategorie, cmbStatus, txtRappelUsagers,
                txtUsagerDestination);

            // The completion labels show who last changed the completion state and when. Statut
            // true gives the "completed by" wording and false the "ongoing by" or "décomplété par"
            // wording; both show IdUsagerModif and DateDeModification.
            if (noteEnCours.DateDeModification != null)
            {
                if (noteEnCours.Statut)
                {
                    if (Langue.IsAnglais())
                    {
                        label4.Text = "Completed by";
                        label8.Text = "Completion date";
                    }
                    else
                    {
                        label4.Text = "Complété par";
                        label8.Text = "Date de complétion";
                    }

                    lblCompletion.Text = Usager.GetNomUsagerParId(noteEnCours.IdUsagerModif);
                    lblDateCompletion.Text = noteEnCours.DateDeModification.Value.ToLongDateString();
                }
                else
                {
                    if (Langue.IsAnglais())
                    {
                        label4.Text = "Ongoing by";
                        label8.Text = "Ongoing date";
                    }
                    else
                    {
                        label4.Text = "Décomplété par";
                        label8.Text = "Date de décomplétion";
                    }

                    lblCompletion.Text = Usager.GetNomUsagerParId(noteEnCours.IdUsagerModif);
                    lblDateCompletion.Text = noteEnCours.DateDeModification.Value.ToLongDateString();
                }
            }

            // Both memo boxes force upper case as the user types. The save code also upper-cases
            // the new comment when it builds a Note.
            txtCommentaire.Properties.CharacterCasing = CharacterCasing.Upper;
            txtCorpsNote.Properties.CharacterCasing = CharacterCasing.Upper;


            lblUsager.Text = Usager.GetNomUsagerParId(noteEnCours.IdUsager);
            lblDateCreation.Text = noteEnCours.Date.ToShortDateString();

            // The grey labels show the note as stored, not as edited in the combos; they are not
            // refreshed after a save.
            lblStatut.Text = Comptabilite.Client.Activite.TypeStatut(noteEnCours.StatutNote);
            if (noteEnCours.DateNote != null) lblDateSuivi.Text = noteEnCours.DateNote.Value.ToShortDateString();

            qitmEnregistrer.ToolTip =
                Langue.IsAnglais()
                    ? "Save changes from the original follow-up"
                    : "Enregistrer les modifications du suivi original";
            dateChanged = false;
            
            #region remplire la liste des raccourcis de rappel des usagers.

            // Row -1 with an empty description is the "no reminder" choice and stays at index 0;
            // the enum rows follow at indexes 1 to 7. The save code turns SelectedIndex back into
            // days by position, so index 6 maps to semaine and 7 days.
            DataTable dtRappelJours = new DataTable();
            dtRappelJours.Columns.Add("ID", typeof(int));
            dtRappelJours.Columns.Add("Description");
            dtRappelJours.Rows.Add(-1, "");
            foreach (RappelJours itm in Enum.GetValues(typeof(RappelJours)).Cast<RappelJours>())
            {
                dtRappelJours.Rows.Add((int) itm, RappelToString(itm));
            }

            cmbRappel.DisplayMember = "Description";
            cmbRappel.ValueMember = "ID";
            cmbRappel.DataSource = dtRappelJours;
            // Selects the empty row, so the form opens with no reminder lead time chosen.
            cmbRappel.SelectedValue = -1;

            #endregion

            #region Liste des Status

            DataTable dtStatus = new DataTable();
            dtStatus.Columns.Add("ID", typeof(int));
            dtStatus.Columns.Add("Description");
            // Purchase-order activities offer a different set of statuses. Each display enum value
            // is cast to Status to get its text, so the numeric values of StatusAfficher and
            // StatusAfficherBonCommande are the Status values written back to the note.
            if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
            {
                foreach (var item in Enum.GetValues(typeof(Comptabilite.Client.Activite.StatusAfficherBonCommande)).Cast<Comptabilite.Client.Activite.StatusAfficherBonCommande>())
                {
                    dtStatus.Rows.Add((int)item, Comptabilite.Client.Activite.TypeStatut((Comptabilite.Client.Activite.Status)item));
                }
            }
            else
            {
                foreach (var item in Enum.GetValues(typeof(Comptabilite.Client.Activite.StatusAfficher)).Cast<Comptabilite.Client.Activite.StatusAfficher>())
                {
                    dtStatus.Rows.Add((int)item, Comptabilite.Client.Activite.TypeStatut((Comptabilite.Client.Activite.Status)item));
                }
            }


            // DisplayMember and ValueMember are set before DataSource, so the combo binds to the
            // right columns as soon as the table is assigned.
            cmbStatus.DisplayMember = "Description";
            cmbStatus.ValueMember = "ID";

            // The rows are sorted by description for display. ToTable(true) copies the sorted view
            // and drops any rows identical in both ID and Description.
            dtStatus.DefaultView.Sort = "Description";
            dtStatus = dtStatus.DefaultView.ToTable(true);
            cmbStatus.DataSource = dtStatus;

            #endregion

            #region Liste des catégories

            DataTable dtCategorie = new DataTable();
            dtCategorie.Columns.Add("ID", typeof(int));
            dtCategorie.Columns.Add("Description");
            // Categories come from CategorySuivi, cast to Category to get their text.
            // SelectedValue later holds the integer, and category 5 triggers the call-date prompt
            // on save.
            foreach (var item in Enum.GetValues(typeof(Comptabilite.Client.Activite.CategorySuivi)).Cast<Comptabilite.Client.Activite.CategorySuivi>())
            {
                dtCategorie.Rows.Add((int)item, Comptabilite.Client.Activite.TypeCategory((Comptabilite.Client.Activite.Category)item));
            }

            cmbCategorie.DisplayMember = "Description";
            cmbCategorie.ValueMember = "ID";
            cmbCategorie.DataSource = dtCategorie;

            #endregion

            // label9 names the activity's source document and its number, looked up in the table
            // that matches TypeAct. Any other type is shown as a general activity.
            if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction)
            {
                // For transactions, the number shown is the reference from GetReferenceParTransac,
                // not the transaction id.
                label9.Text = (Langue.IsAnglais() ? "Original follow-up: " : "Suivi original: ")+ Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(ActiviteEnCours.IdTypeActivite).TypeTransactionToString() +
                              " #" + Convert.ToString(Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(ActiviteEnCours.IdTypeActivite));
            }
            else if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
            {
                label9.Text = (Langue.IsAnglais() ? "Original follow-up: " : "Suivi original: ") + Comptabilite.Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" +
                              Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite).Numero;
            }
            else if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
            {
                label9.Text = (Langue.IsAnglais() ? "Original follow-up: " : "Suivi original: ") + Comptabilite.Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" +
                              Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite).Numero;
            }
            else if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
            {
                label9.Text = (Langue.IsAnglais() ? "Original follow-up: " : "Suivi original: ") + Comptabilite.Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" +
                              Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ActiviteEnCours.IdTypeActivite).numero;
            }
            else if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon)
            {
                label9.Text = (Langue.IsAnglais() ? "Original follow-up: " : "Suivi original: ") + Comptabilite.Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" +
                              Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(ActiviteEnCours.IdTypeActivite).IdEchantillon;
            }
            else if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
            {
                label9.Text = (Langue.IsAnglais() ? "Original follow-up: " : "Suivi original: ") + Comptabilite.Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" +
                              Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite).NoCommande;
            }
            else
            {
                label9.Text = Langue.IsAnglais() ? "Original follow-up: General activity" : "Suivi original: Activité générale";
            }
        }

        /// <summary>
        /// Copies the stored note into the editable controls, loads its attachments and existing
        /// reminder recipients, then sets loadOver.
        /// </summary>
        private void fill_noteencours()
        {
            if (noteEnCours == null)
                return;

            // A note with no date gets today in the control, but its text is cleared so the field
            // looks empty. Enregistrer reads the text, not Date, and so sees no date.
            if (noteEnCours.DateNote == null)
            {
                dtpDateDeSuivi.Date = DateTime.Now;
                dtpDateDeSuivi.txtDate.ResetText();
            }
            else
            {
                dtpDateDeSuivi.Date = noteEnCours.DateNote.Value.Date;
                // A date already in the past is replaced by today. Saving without touching the
                // picker therefore still moves the follow-up to the current day.
                if (noteEnCours.DateNote.Value.Date < DateTime.Now.Date)
                {
                    ///////////////////// on set la date courante du suivi
                    dtpDateDeSuivi.Date = DateTime.Now;
                }
            }


            // The caption reads "next follow-up date" only when the stored date lies after today.
            // An empty date or today's date keeps the plain caption.
            if (noteEnCours.DateNote == null || noteEnCours.DateNote.Value.Date <= DateTime.Now.Date)
            {
                lblDateProchainSuivi.Text = "Date du suivi";
                if (Langue.IsAnglais())
                    lblDateProchainSuivi.Text = "Follow-up date";
            }
            else
            {
                lblDateProchainSuivi.Text = "Date prochain suivi";
                if (Langue.IsAnglais())
                    lblDateProchainSuivi.Text = "Next follow-up date";
            }

            // These assignments look up rows through the ValueMember column, so they depend on the
            // data sources set in Chargement.
            cmbCategorie.SelectedValue = (int) noteEnCours.CategoryNote;
            cmbStatus.SelectedValue = (int) noteEnCours.StatutNote;

            txtCorpsNote.Text = noteEnCours.Corps;
            if (noteEnCours.IdUsagerDestination > 0)
            {
                txtUsagerDestination.Validating -= new CancelEventHandler(txtUsagerDestination_Validating);
                txtUsagerDestination.Text = Usager.GetNomUsagerParId(noteEnCours.IdUsagerDestination);
                txtUsagerDestination.Validating += new CancelEventHandler(txtUsagerDestination_Validating);
            }
            // Links left from any earlier load are cleared before the stored attachments are
            // added. The save code skips links whose Tag is a Note.PieceJointe and stores only the
            // others.
            List<Note.PieceJointe> lstPieceJointe = Singleton.GetInstance.GetDatabase.GetClient.GetLstPieceJointe(noteEnCours.IdNote);
            pgeGroupPiecesJointeNotes.ItemLinks.Clear();
            if (lstPieceJointe.Count > 0)
            {
                Methodes.AjouterPieceJointe(lstPieceJointe, ribbonPiecesJointeNotes, pgeGroupPiecesJointeNotes, imageListPJExtension);
            }
            else
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                // With no stored attachment the ribbon stays hidden; it is already invisible in
                // the designer.
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }


            // Stored reminders are read by note id; each one gives a user id, loaded here as a
            // full Usager.
            List<Rappel> lstRappel = Singleton.GetInstance.GetDatabase.GetClient.GetLstUsagersRappel(noteEnCours.IdNote);

            lstUsagers = new List<Usager>();

            // This local Text hides the form's Text property inside the method, so the form
            // caption is not touched while names are collected.
            string Text = string.Empty;

            // The current user is left out of both the list and the box; a save adds them back
            // when a reminder is set. Each kept user appears as "name;", so two users A and B give
            // "A;B;".
            foreach (Rappel itm in lstRappel)
            {
                if (itm.IdUsager_Rappel == Auth.Usager.Id)
                    continue;
                Usager usgTmp = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(itm.IdUsager_Rappel);
                lstUsagers.Add(usgTmp);

                Text += string.Format("{0};", usgTmp.NomUsager);
            }

            // If every stored reminder belonged to the current user, the count is positive but
            // Text is still empty, so the box ends up empty either way.
            if (lstRappel.Count > 0)
                txtRappelUsagers.Text = Text;
            else
            {
                txtRappelUsagers.Text = "";
            }

            // From here on, date changes count as user edits.
            loadOver = true;
        }

        /// <summary>
        /// Returns the French or English label for a lead time. A value outside the enum falls to
        /// default and gets an empty string.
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

            return string.Empty;
        }

        /// <summary>
        ///     Mise à jour du suivi client
        /// </summary>
        /// <returns></returns>
        private bool Enregistrer()
        {
            #region Vérification des paramètres

            // Saves the form and returns true on success, or false when a check fails or the user
            // chose to go back. The date counts as set only when the picker's text box holds text,
            // because fill_noteencours leaves a value in Date even for a note without one.
            DateTime? DdsValid;
            DdsValid = null;
            if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text))
            {
                DdsValid = dtpDateDeSuivi.Date;
            }

            int status;
            int category;

            // Users who are neither on a relevant team, nor the author, nor the destination must
            // give a reason: either a new comment or an edited body. The body is compared
            // upper-cased, so a change in letter case alone does not count as an edit.
            if (!UsagerPeutModifier && noteEnCours.IdUsager != Auth.Usager.Id && noteEnCours.IdUsagerDestination != Auth.Usager.Id && string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()) && txtCorpsNote.Text.ToUpper() == noteEnCours.Corps.ToUpper())
            {
                // As in fill_noteencours, this local Text hides the form's Text property within
                // the block.
                string Text;
                if (Langue.IsAnglais())
                    Text = "You must add a reason (new follow-up or original follow-up) for the changes in the current follow-up ";
                else
                    Text = "Vous devez ajouter une raison (nouveau suivi ou suivi original) pour les changements apportés dans le suivi en cours";

                MessageBox.Show(Text, "Attention");
                txtCommentaire.Focus();
                txtCommentaire.BackColor = Util.GetCouleurTextbox;
                return false;
            }

            // The original body can never be saved empty, whatever path follows.
            if (string.IsNullOrWhiteSpace(txtCorpsNote.Text))
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "The original follow-up cannot be empty";
                else
                    Text = "Le suivi original ne peut pas être vide";

                MessageBox.Show(Text, "Attention");
                txtCorpsNote.Focus();
                txtCorpsNote.BackColor = Util.GetCouleurTextbox;
                return false;
            }

            #endregion

            #region Si le status du nouveau suivi égal à complété

            // Status value 0 closes the original note in place. An optional comment becomes a
            // separate closed note, and this path uses neither the follow-up date nor the reminder
            // list.
            if (Convert.ToInt32(cmbStatus.SelectedValue) == 0)
            {
                Usager usgDest = null;

                // An empty destination box clears the note's destination further down. A non-empty
                // one must resolve through GetUsagerIndetermine, which takes a username or ID, as
                // the error message states.
                if (!string.IsNullOrWhiteSpace(txtUsagerDestination.Text.Trim()))
                {
                    usgDest = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerDestination.Text.Trim());

                    if (usgDest == null)
                    {
                        string _skieur;

                        if (Langue.IsAnglais())
                            _skieur = "The username or ID entered for the intended user is invalid";
                        else
                            _skieur = "Le nom d'usager  ou ID saisi pour l'usager destiné n'est pas valide";

                        MessageBox.Show(_skieur, @"Attention");
                        return false;
                    }
                }

                #region Si texte dans le suivi => On rajoute une note

                if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.ToString()))
                {
                    // The comment is inserted as its own note on the same activity, with no date,
                    // status nonSpecifie, the original's category and Statut true.
                    Note noteTmp = new Note(0, Auth.Usager.Id,"", txtCommentaire.Text.ToString().ToUpper(), DateTime.Now, Note.Type.note, false, noteEnCours.IdActivite, null, Comptabilite.Client.Activite.Status.nonSpecifie, noteEnCours.CategoryNote) {Statut = true};
                    noteTmp.Insert();
                }

                #endregion

                #region Suppression des rappels (avec usager) pour les suivi modifié

                // A reminder built from the original note and the current user's id is removed
                // through DeleteAvecUsager; reminders built for other user ids are not touched by
                // this call.
                Rappel currentRappel = new Rappel(noteEnCours.IdNote, Auth.Usager.Id);
                currentRappel.DeleteAvecUsager();

                #endregion

                // The original becomes nonSpecifie with Statut true and loses its date. The
                // modifier and modification time recorded here are what Chargement shows in the
                // completion labels on the next opening.
                noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.nonSpecifie;
                noteEnCours.Statut = true;
                noteEnCours.IdUsagerModif = Auth.Usager.Id;
                noteEnCours.DateDeModification = DateTime.Now;
                noteEnCours.DateNote = null;
                // On modifie le texte du suivi
                noteEnCours.Corps = txtCorpsNote.Text;
                if (usgDest != null)
                    noteEnCours.IdUsagerDestination = usgDest.Id;
                else
                    noteEnCours.IdUsagerDestination = 0;
                noteEnCours.Update();
                // Clearing the unsaved-changes flag before returning means the FormClosing raised
                // by the following Close does not offer to save again.
                qitmEnregistrer.Enabled = false; 
                return true;
            }

            #endregion

            #region Si la date du suivi a changée & comments

            // Second path: the date differs from the stored one and a comment was typed. DateTime?
            // equality is exact, so null against a date counts as a change, and so does a stored
            // past date that fill_noteencours replaced with today. The original is closed as
            // reporter, and the comment becomes a new follow-up carrying the chosen date, status
            // and category.
            if (noteEnCours.DateNote != DdsValid && !String.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()))
            {
                status = Convert.ToInt32(cmbStatus.SelectedValue);
                // Status and category are read once as integers for building the new note; the
                // checks below read the combo again.
                category = Convert.ToInt32(cmbCategorie.SelectedValue);

                #region Vérifications supplémentaires

                // On this path, statuses 1, 2, 3, 4, 12, 13 and 14 need a follow-up date.
                if ((Convert.ToInt32(cmbStatus.SelectedValue) == 1 || Convert.ToInt32(cmbStatus.SelectedValue) == 3 || Convert.ToInt32(cmbStatus.SelectedValue) == 4 ||
                     Convert.ToInt32(cmbStatus.SelectedValue) == 2 ||
                     Convert.ToInt32(cmbStatus.SelectedValue) == 12 || Convert.ToInt32(cmbStatus.SelectedValue) == 14 || Convert.ToInt32(cmbStatus.SelectedValue) == 13) &&
                    DdsValid == null)
                {
                    string _skieur;
                    if (Langue.IsAnglais())
                        _skieur = "You should specify a follow up date";
                    else
                        _skieur = "Vous devez spécifier une date de suivi";

                    MessageBox.Show(_skieur, @"Attention");
                    return false;
                }

                // Status 0 cannot be combined with a date here; the user must pick another status
                // or clear the date.
                if (DdsValid != null && status == 0)
                {
                    string _skieur;
                    if (Langue.IsAnglais())
                        _skieur = "You should specify another status or clear the follow up date field";
                    else
                        _skieur = "Vous devez spécifier un autre statut ou vider le champ de la date de suivi";

                    MessageBox.Show(_skieur, @"Attention");
                    return false;
                }

                #endregion

                #region "Vérification que saisie usager liste rappel"

                // Without a date there is nothing to remind about, so the recipient list is
                // emptied.
                if (DdsValid == null)
                {
                    lstUsagers.Clear();
                }

                // Each ";"-separated entry of the reminder box must resolve to a user; blank
                // pieces, such as the one after the trailing ";", are skipped. This only
                // validates: lstUsagers is not rebuilt here and keeps what
                // txtRappelUsagers_Validating or the search dialog put in it.
                if (!string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    foreach (string usgString in txtRappelUsagers.Text.ToString().Split(';'))
                    {
                        if (string.IsNullOrWhiteSpace(usgString))
                            continue;

                        Usager usgTmp = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(usgString);

                        if (usgTmp == null)
                        {
                            string _skieur;

                            if (Langue.IsAnglais())
                                _skieur = "You must enter a valid username or id for the reminder list";
                            else
                                _skieur = "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";
                            MessageBox.Show(_skieur, @"Attention");
                            return false;
                        }
                    }
                }

                #endregion

                #region Vérification nouvelle date de suivi est moin que la date actuelle

                // Dates before today are refused. Today itself is accepted, because the comparison
                // is against Now.Date.
                if (DdsValid != null && DdsValid < DateTime.Now.Date)
                {
                    string _skieur;
                    if (Langue.IsAnglais())
                        _skieur = "You cannot select a date that is less than the current date";
                    else
                        _skieur = "Vous ne pouvez pas sélectionner une date inférieure à la date du jour";

                    MessageBox.Show(_skieur, @"Attention");
                    return false;
                }

                #endregion

                #region Si un usager destination saisi

                // The destination user is optional; when given, it is copied onto the new
                // follow-up further down.
                Usager usagerDestination = null;
                if (!string.IsNullOrWhiteSpace(txtUsagerDestination.Text.Trim()))
                {
                    usagerDestination = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerDestination.Text.Trim());

                    if (usagerDestination == null)
                    {
                        string Text;
                        if (Langue.IsAnglais())
                            Text = "The username or ID entered for the intended user is invalid";
                        else
                            Text = "Le nom d'usager  ou ID saisi pour l'usager destiné n'est pas valide";
                        MessageBox.Show(Text, "Attention");
                        return false;
                    }
                }

                #endregion

                #region si c'est un suivi d'appel téléphonique

                // Category 5 without a date asks whether to pick a call date. Yes aborts the save
                // so the user can set one; No continues with no date.
                if (category == 5 && DdsValid == null)
                {
                    string Text;
                    if (Langue.IsAnglais())
                        Text = "Would you like to select a call date? ";
                    else
                        Text = "Voulez-vous spécifier une date d'appel?";

                    if (MessageBox.Show(Text, "Attention",
                            MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        return false;
                    }
                }

                #endregion

                #region Si nouvelle date de suivi et que l'usager est vide et que la liste rappel = vide

                // Recipient rules when a date is set: with an empty reminder box and a lead time
                // chosen, only the current user is reminded; with names in the box, the current
                // user is added to them. With an empty box and no lead time, lstUsagers is left as
                // it is.
                if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()) && cmbRappel.SelectedIndex != 0)
                {
                    lstUsagers = new List<Usager>();
                    lstUsagers.Add(Auth.Usager);
                }
                else if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && !string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    lstUsagers.Add(Auth.Usager);
                }

                #endregion

                // The original note is closed as reporter before the new one is inserted.
                // IdLigneCommande is read first so it can be copied onto the new note after
                // noteEnCours is replaced.
                noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.reporter;
                noteEnCours.Statut = true;
                noteEnCours.IdUsagerModif = Auth.Usager.Id;
                noteEnCours.DateDeModification = DateTime.Now;

                int IdLigneCmd = noteEnCours.IdLigneCommande;
                // On modifie le texte du suivi
                noteEnCours.Corps = txtCorpsNote.Text;
                noteEnCours.Update();


                ////////////////////// Là on crée la nouvelle note avec le nouveau statut
                noteEnCours = new Note(0, Auth.Usager.Id, String.Empty, txtCommentaire.Text.Trim().ToUpper(), DateTime.Now, Note.Type.note, false, ActiviteEnCours.IdActivite, DdsValid,
                (Comptabilite.Client.Activite.Status)status, (Comptabilite.Client.Activite.Category)category);
                // From here on noteEnCours is the new follow-up: the comment upper-cased, today as
                // creation date, DdsValid as date, and the status and category from the combos. It
                // keeps the order line of the original.
                noteEnCours.IdLigneCommande = IdLigneCmd;
                // A nonSpecifie follow-up is stored as closed with Statut true; other statuses
                // keep the Statut set by the Note constructor.
                if (noteEnCours.StatutNote == Comptabilite.Client.Activite.Status.nonSpecifie)
                {
                    noteEnCours.Statut = true;
                }

                if (usagerDestination != null)
                    noteEnCours.IdUsagerDestination = usagerDestination.Id;

                // The reminders and attachments below are tied to note.IdNote, which is read after
                // this insert.
                noteEnCours.Insert();

                #region Suppression des rappels (avec usager) pour les liste rappels

                // A Rappel with user 0 on the new note is deleted, but only when there are
                // recipients, before the per-user reminders are written.
                Note note = noteEnCours;
                var currentRappel = new Rappel(note.IdNote, 0);
                if (lstUsagers.Count > 0)
                    currentRappel.Delete();

                // Names in the reminder box with no lead time chosen fall back to index 1, the
                // same-day entry. This fires cmbRappel_SelectedIndexChanged and re-enables save,
                // which is why the flag is cleared again at the end.
                if (cmbRappel.SelectedIndex == 0 && !string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    cmbRappel.SelectedIndex = 1;
                }

                // Reminders are written only when a date exists and a lead time is chosen;
                // otherwise the loop writes nothing.
                foreach (Usager lstUsg in lstUsagers)
                {
                    if (DdsValid != null && cmbRappel.SelectedIndex != 0)
                    {
                        // SelectedIndex minus one is the position in the enum, walked in the same
                        // order used to fill the combo. Index 7 gives position 6, deuxsemaine, 14
                        // days, so a follow-up on the 20th reminds on the 6th; index 1 gives
                        // memejour, 0 days, so the reminder falls on the follow-up date itself.
                        var rappelJour = cmbRappel.SelectedIndex - 1;
                        int nbJourRappel = 0;
                        var i = 0;
                        foreach (RappelJours itm in Enum.GetValues(typeof(RappelJours)).Cast<RappelJours>())
                        {
                            if (i == rappelJour)
                            {
                                nbJourRappel = (int)itm;
                                break;
                            }

                            i++;
                        }

                        // The reminder date is the follow-up date minus the lead time. The
                        // reminder matching this note and user is deleted before the new one is
                        // inserted.
                        Rappel rap = new Rappel(note.IdNote, lstUsg.Id, DdsValid.Value.AddDays(nbJourRappel * -1));
                        rap.DeleteAvecUsager();

                        rap.Insert();
                    }
                }

                #endregion

                #region Rappel (avec Usager) sur le responsable de l'activité

                // The activity owner also gets a reminder when someone else saves, unless the
                // activity type is none. It falls on the follow-up date, or on today when the new
                // note has no date.
                if (Auth.Usager.Id != ActiviteEnCours.IdUsager && ActiviteEnCours.TypeAct != Comptabilite.Client.Activite.TypeActivite.none)
                {
                    if (noteEnCours.DateNote == null)
                    {
                        Rappel rappel = new Rappel(note.IdNote, ActiviteEnCours.IdUsager, DateTime.Now);
                        rappel.DeleteAvecUsager();
                        rappel.Insert();
                    }
                    else
                    {
                        Rappel rappel = new Rappel(note.IdNote, ActiviteEnCours.IdUsager, noteEnCours.DateNote);
                        rappel.DeleteAvecUsager();
                        rappel.Insert();
                    }
                }

                #endregion

                #region "Ajoute les nouvelles pièces jointes"

                // Only links added in this session are stored: stored attachments carry a
                // Note.PieceJointe in Tag, and new ones carry the file path as a string. Each file
                // is read whole into memory and attached to the new note with its caption and
                // extension.
                foreach (DevExpress.XtraBars.BarSubItemLink PieceJointe in pgeGroupPiecesJointeNotes.ItemLinks)
                {
                    try
                    {
                        if (((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag.GetType() == typeof(Note.PieceJointe)) continue;
                        FileInfo File = new FileInfo((string)((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag);
                        Byte[] DataLigne = System.IO.File.ReadAllBytes((string)((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag);
                        Note.PieceJointe pj = new Note.PieceJointe(0, noteEnCours.IdNote, ((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Caption, DataLigne, File.Extension);
                        pj.Insert();
                    }
                    catch (Exception ex)
                    {
                        // A failing file shows its error and the loop moves on, so the save still
                        // returns true without that attachment.
                        MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                        continue;
                    }
                }

                #endregion
                qitmEnregistrer.Enabled = false;
                return true;
            }

            #endregion
            else if (!string.IsNullOrWhiteSpace(txtCommentaire.Text))
            {
                #region Le suivi actuel est modifié et la date de suivi n'est pas changée

                // Third path: a comment was typed but the date equals the stored one. The original
                // is marked complete and the comment becomes a new follow-up. Only statuses 1 to 4
                // need a date here; 12, 13 and 14 do not.
                status = Convert.ToInt32(cmbStatus.SelectedValue);
                category = Convert.ToInt32(cmbCategorie.SelectedValue);

                #region Vérifications supplémentaires

                if ((Convert.ToInt32(cmbStatus.SelectedValue) == 1 || Convert.ToInt32(cmbStatus.SelectedValue) == 3 || Convert.ToInt32(cmbStatus.SelectedValue) == 4 ||
                     Convert.ToInt32(cmbStatus.SelectedValue) == 2) &&
                    DdsValid == null)
                {
                    string _skieur;
                    if (Langue.IsAnglais())
                        _skieur = "You should specify a follow up date";
                    else
                        _skieur = "Vous devez spécifier une date de suivi";

                    MessageBox.Show(_skieur, @"Attention");
                    return false;
                }

                if (DdsValid != null && status == 0)
                {
                    string _skieur;
                    if (Langue.IsAnglais())
                        _skieur = "You should specify another status or clear the follow up date field";
                    else
                        _skieur = "Vous devez spécifier un autre statut ou vider le champ de la date de suivi";

                    MessageBox.Show(_skieur, @"Attention");
                    return false;
                }

                #endregion

                #region Vérification que saisie usager liste rappel

                // As on the second path, clearing the date also clears the recipients.
                if (DdsValid == null)
                {
                    lstUsagers.Clear();
                }

                if (!string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    foreach (string usgString in txtRappelUsagers.Text.ToString().Split(';'))
                    {
                        if (string.IsNullOrWhiteSpace(usgString))
                            continue;

                        Usager usgTmp = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(usgString);

                        if (usgTmp == null)
                        {
                            string _skieur;

                            if (Langue.IsAnglais())
                                _skieur = "You must enter a valid username or id for the reminder list";
                            else
                                _skieur = "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";
                            MessageBox.Show(_skieur, @"Attention");
                            return false;
                        }
                    }
                }

                #endregion

                #region Vérification nouvelle date de suivi est moin que la date actuelle

                if (DdsValid != null && DdsValid < DateTime.Now.Date)
                {
                    string _skieur;
                    if (Langue.IsAnglais())
                        _skieur = "You cannot select a date that is less than the current date";
                    else
                        _skieur = "Vous ne pouvez pas sélectionner une date inférieure à la date du jour";

                    MessageBox.Show(_skieur, @"Attention");
                    return false;
                }

                #endregion

                #region Si un usager destination saisi

                // Same destination check as the second path; a valid user is copied onto the new
                // follow-up.
                Usager usagerDestination = null;
                if (!string.IsNullOrWhiteSpace(txtUsagerDestination.Text.Trim()))
                {
                    usagerDestination = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerDestination.Text.Trim());

                    if (usagerDestination == null)
                    {
                        string Text;
                        if (Langue.IsAnglais())
                            Text = "The username or ID entered for the intended user is invalid";
                        else
                            Text = "Le nom d'usager  ou ID saisi pour l'usager destiné n'est pas valide";
                        MessageBox.Show(Text, "Attention");
                        return false;
                    }
                }

                #endregion

                #region si c'est un suivi d'appel téléphonique

                if (category == 5 && DdsValid == null)
                {
                    string Text;
                    if (Langue.IsAnglais())
                        Text = "Would you like to select a call date? ";
                    else
                        Text = "Voulez-vous spécifier une date d'appel?";

                    if (MessageBox.Show(Text, "Attention",
                            MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        return false;
                    }
                }

                #endregion

                #region si le suivi prend une date différente et que la date était null => on crée une nouveau suivi

                // When the original had a date, the user confirms reusing it. No opens the
                // calendar popup under the date field and aborts the save, so the new date is
                // picked up on the next save, which then takes the second path.
                if (noteEnCours.DateNote != null)
                {
                    string Text;
                    if (Langue.IsAnglais())
                        Text = "Would you like to keep the same date as the original follow-up for the new one? ";
                    else
                        Text = "Désirez-vous garder la date du suivi original pour le nouveau suivi?";
                    if (MessageBox.Show(Text, @"Attention", MessageBoxButtons.YesNo)
                        .Equals(DialogResult.No))
                    {
                        // The popup is placed on screen by adding the form's Location to the
                        // control's, plus 85 pixels down. A popup already showing is hidden first,
                        // because ShowDialog cannot be called on a visible form.
                        dtpDateDeSuivi.CalendrierPop.Location = new Point(dtpDateDeSuivi.Location.X + Location.X,
                            dtpDateDeSuivi.Location.Y + Location.Y + 85);

                        if (!dtpDateDeSuivi.CalendrierPop.Visible)
                        {
                            dtpDateDeSuivi.CalendrierPop.ShowDialog();
                        }
                        else
                        {
                            dtpDateDeSuivi.CalendrierPop.Visible = false;
                            dtpDateDeSuivi.CalendrierPop.ShowDialog();
                        }

                        return false;
                    }
                }

                #endregion

                #region Si nouvelle date de suivi et que l'usager est vide et que la liste rappel = vide

                if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()) && cmbRappel.SelectedIndex != 0)
                {
                    lstUsagers = new List<Usager>();
                    lstUsagers.Add(Auth.Usager);
                }
                else if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && !string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    lstUsagers.Add(Auth.Usager);
                }

                #endregion

                // Unlike the second path, the original is closed as complete, not reporter.
                noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.complete;
                noteEnCours.Statut = true;
                noteEnCours.IdUsagerModif = Auth.Usager.Id;
                noteEnCours.DateDeModification = DateTime.Now;
                int IdLigneCmd = noteEnCours.IdLigneCommande;
                // On modifie le texte du suivi
                noteEnCours.Corps = txtCorpsNote.Text;
                noteEnCours.Update();

                noteEnCours = new Note(0, Auth.Usager.Id, String.Empty, txtCommentaire.Text.Trim().ToUpper(), DateTime.Now, Note.Type.note, false, ActiviteEnCours.IdActivite, DdsValid,
                (Comptabilite.Client.Activite.Status)status, (Comptabilite.Client.Activite.Category)category);

                noteEnCours.IdLigneCommande = IdLigneCmd;

                if (noteEnCours.StatutNote == Comptabilite.Client.Activite.Status.nonSpecifie)
                {
                    noteEnCours.Statut = true;
                }

                if (usagerDestination != null)
                    noteEnCours.IdUsagerDestination = usagerDestination.Id;

                #region Sauvegarde le nouveau suivi

                noteEnCours.Insert();

                #region Suppression des rappels (avec usager) pour les suivi modifié

                // The reminder steps match the second path and attach to the new follow-up's
                // IdNote.
                Note note = noteEnCours;
                var currentRappel = new Rappel(note.IdNote, 0);
                if (lstUsagers.Count > 0)
                    currentRappel.Delete();

                if (cmbRappel.SelectedIndex == 0 && !string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    cmbRappel.SelectedIndex = 1;
                }

                foreach (Usager lstUsg in lstUsagers)
                {
                    if (DdsValid != null && cmbRappel.SelectedIndex != 0)
                    {
                        var rappelJour = cmbRappel.SelectedIndex - 1;
                        int nbJourRappel = 0;
                        var i = 0;
                        foreach (RappelJours itm in Enum.GetValues(typeof(RappelJours)).Cast<RappelJours>())
                        {
                            if (i == rappelJour)
                            {
                                nbJourRappel = (int)itm;
                                break;
                            }

                            i++;
                        }

                        Rappel rap = new Rappel(note.IdNote, lstUsg.Id, DdsValid.Value.AddDays(nbJourRappel * -1));
                        rap.DeleteAvecUsager();

                        rap.Insert();
                    }
                }

                #endregion

                #region Rappel (avec Usager) sur le responsable de l'activité

                // Same owner reminder as the second path, purchase-order activities included.
                if (Auth.Usager.Id != ActiviteEnCours.IdUsager && ActiviteEnCours.TypeAct != Comptabilite.Client.Activite.TypeActivite.none)
                {
                    if (noteEnCours.DateNote == null)
                    {
                        Rappel rappel = new Rappel(note.IdNote, ActiviteEnCours.IdUsager, DateTime.Now);
                        rappel.DeleteAvecUsager();
                        rappel.Insert();
                    }
                    else
                    {
                        Rappel rappel = new Rappel(note.IdNote, ActiviteEnCours.IdUsager, noteEnCours.DateNote);
                        rappel.DeleteAvecUsager();
                        rappel.Insert();
                    }
                }

                #endregion

                #region "Ajoute les nouvelles pièces jointes"

                // Same attachment step as the second path; new files go to the new follow-up.
                foreach (DevExpress.XtraBars.BarSubItemLink PieceJointe in pgeGroupPiecesJointeNotes.ItemLinks)
                {
                    try
                    {
                        if (((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag.GetType() == typeof(Note.PieceJointe)) continue;
                        FileInfo File = new FileInfo((string)((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag);
                        Byte[] DataLigne = System.IO.File.ReadAllBytes((string)((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag);
                        Note.PieceJointe pj = new Note.PieceJointe(0, noteEnCours.IdNote, ((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Caption, DataLigne, File.Extension);
                        pj.Insert();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                        continue;
                    }
                }

                #endregion

                #endregion
                qitmEnregistrer.Enabled = false;
                return true;
                #endregion
            }
            else
            {
                #region Le suivi actuel est modifié et la date de suivi n'est pas changée mais n'a pas de commentaires
                // Last path: no comment was typed. The original note itself is updated with the
                // chosen status, date, category, destination and body, and no new note is created.
                status = Convert.ToInt32(cmbStatus.SelectedValue);
                category = Convert.ToInt32(cmbCategorie.SelectedValue);

                #region Vérifications supplémentaires

                // Same date requirement as the second path: statuses 1 to 4 and 12 to 14 need a
                // date.
                if ((Convert.ToInt32(cmbStatus.SelectedValue) == 1 || Convert.ToInt32(cmbStatus.SelectedValue) == 3 || Convert.ToInt32(cmbStatus.SelectedValue) == 4 ||
                     Convert.ToInt32(cmbStatus.SelectedValue) == 2 ||
                     Convert.ToInt32(cmbStatus.SelectedValue) == 12 || Convert.ToInt32(cmbStatus.SelectedValue) == 14 || Convert.ToInt32(cmbStatus.SelectedValue) == 13) &&
                    DdsValid == null)
                {
                    string _skieur;
                    if (Langue.IsAnglais())
                        _skieur = "You should specify a follow up date";
                    else
                        _skieur = "Vous devez spécifier une date de suivi";

                    MessageBox.Show(_skieur, @"Attention");
                    return false;
                }

                #endregion

                #region Si suivi assigné à une date de suivi mais pas encore complété

                // Here a date with status 0 is not refused. The status becomes 1 and the note is
                // reopened with Statut false.
                if (DdsValid != null && !string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && status == 0)
                {
                    status = 1;
                    noteEnCours.Statut = false;
                }

                #endregion
                #region Vérifie si le statut doit être modifié

                // A new date on a note with status 5, 6, 9 or 0, or one already closed (Statut
                // true), reopens it as status 1. With a stored date on the 3rd, status 5 and the
                // picker set to the 10th, the note is saved with status 1 and Statut false.
                // Without a date, any status other than 0 is refused.
                if (DdsValid != null && (status == 5 || status == 6 || status == 9 || status == 0 || noteEnCours.Statut) && noteEnCours.DateNote != DdsValid)
                {
                    status = 1;
                    noteEnCours.Statut = false;
                }
                else if (DdsValid == null && status != 0)
                {
                    string _skieur;
                    if (Langue.IsAnglais())
                        _skieur = "You must change this follow up status or select a follow up date";
                    else
                        _skieur = "Vous devez changer le statut de ce suivi ou spécifier une date de suivi";

                    MessageBox.Show(_skieur, @"Attention");
                    return false;
                }

                #endregion

                #region "Vérification que saisie usager liste rappel"

                // Clearing the date clears the recipients, as on the other paths.
                if (DdsValid == null)
                {
                    lstUsagers.Clear();
                }

                if (!string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    foreach (string usgString in txtRappelUsagers.Text.ToString().Split(';'))
                    {
                        if (string.IsNullOrWhiteSpace(usgString))
                            continue;

                        Usager usgTmp = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(usgString);

                        if (usgTmp == null)
                        {
                            string _skieur;

                            if (Langue.IsAnglais())
                                _skieur = "You must enter a valid username or id for the reminder list";
                            else
                                _skieur = "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";

                            MessageBox.Show(_skieur, @"Attention");
                            return false;
                        }
                    }
                }

                #endregion

                #region Vérification nouvelle date de suivi est moin que la date actuelle

                if (DdsValid != null && DdsValid < DateTime.Now.Date)
                {
                    string _skieur;
                    if (Langue.IsAnglais())
                        _skieur = "You cannot select a date that is less than the current date";
                    else
                        _skieur = "Vous ne pouvez pas sélectionner une date inférieure à la date du jour";

                    MessageBox.Show(_skieur, @"Attention");
                    return false;
                }

                #endregion

                #region Si un usager destination saisi

                Usager usagerDestination = null;
                if (!string.IsNullOrWhiteSpace(txtUsagerDestination.Text.Trim()))
                {
                    usagerDestination = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerDestination.Text.Trim());

                    if (usagerDestination == null)
                    {
                        string Text;
                        if (Langue.IsAnglais())
                            Text = "The username or ID entered for the intended user is invalid";
                        else
                            Text = "Le nom d'usager  ou ID saisi pour l'usager destiné n'est pas valide";
                        MessageBox.Show(Text, "Attention");
                        return false;
                    }
                }

                // Same recipient rules as the other paths.
                if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()) && cmbRappel.SelectedIndex != 0)
                {
                    lstUsagers = new List<Usager>();
                    lstUsagers.Add(Auth.Usager);
                }
                else if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && !string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    lstUsagers.Add(Auth.Usager);
                }

                #endregion

                #region si c'est un suivi d'appel téléphonique

                // Same call-date prompt for category 5 as the other paths; Yes returns to the
                // form.
                if (category == 5 && DdsValid == null)
                {
                    string Text;
                    if (Langue.IsAnglais())
                        Text = "Would you like to select a call date? ";
                    else
                        Text = "Voulez-vous spécifier une date d'appel?";

                    if (MessageBox.Show(Text, "Attention",
                            MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        return false;
                    }
                }

                #endregion

                // Statut follows the status: nonSpecifie closes the note and any status other than
                // complete or annule opens it. Complete and annule keep whatever Statut the note
                // already had.
                noteEnCours.StatutNote = (Comptabilite.Client.Activite.Status)status;
                if (noteEnCours.StatutNote == Comptabilite.Client.Activite.Status.nonSpecifie)
                {
                    noteEnCours.Statut = true;
                }
                else if (noteEnCours.StatutNote != Comptabilite.Client.Activite.Status.complete && noteEnCours.StatutNote != Comptabilite.Client.Activite.Status.annule)
                {
                    noteEnCours.Statut = false;
                }

                // A date moved to another day appends a "reported by" line with the new date to
                // the body. The added text is upper-cased, starts with two line breaks and ends
                // with a dashed separator line.
                if (DdsValid != null && noteEnCours.DateNote != null && noteEnCours.DateNote.Value.Date != DdsValid.Value.Date)
                {
                    noteEnCours.Corps = txtCorpsNote.Text;
                    string ins = string.Empty;
                    ins = ins + Environment.NewLine + Environment.NewLine;
                    if (Langue.IsAnglais())
                        ins = ins + "Follow-up reported by " + Auth.Usager.NomUsager + " to " +
                              dtpDateDeSuivi.Date.ToShortDateString();
                    else
                        ins = ins + "Suivi reporté par " + Auth.Usager.NomUsager + " au " +
                              dtpDateDeSuivi.Date.ToShortDateString();

                    noteEnCours.Corps = noteEnCours.Corps + " " + ins.ToUpper() + Environment.NewLine +
                                        "-------------------------------"; // On modifie le texte du suivi
                }
                else if(noteEnCours.Corps != txtCorpsNote.Text)
                {
                    noteEnCours.Corps = txtCorpsNote.Text;
                    string msg = string.Empty;
                    msg = msg + Environment.NewLine + Environment.NewLine; 
                    if (Langue.IsAnglais())
                        msg = msg + "Follow-up edited by " + Auth.Usager.NomUsager + " on " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString();
                    else
                        msg = msg + "Suivi modifié par " + Auth.Usager.NomUsager + " le " + DateTime.Now.ToShortDateString() + " à " + DateTime.Now.ToShortTimeString();


                    noteEnCours.Corps = noteEnCours.Corps + " " + msg.ToUpper() + Environment.NewLine + "-------------------------------"; // On modifie le texte du suivi
                }
                else
                {
                    noteEnCours.Corps = txtCorpsNote.Text;
                }
                

                // A null DdsValid clears the stored date.
                noteEnCours.DateNote = DdsValid;
                noteEnCours.CategoryNote = (Comptabilite.Client.Activite.Category)category;

                // An empty destination box removes the destination from the note.
                if (usagerDestination != null)
                    noteEnCours.IdUsagerDestination = usagerDestination.Id;
                else
                    noteEnCours.IdUsagerDestination = 0;

                // Since noteEnCours was not replaced on this path, the reminders and attachments
                // below attach to this same note.
                noteEnCours.Update();

                #region Suppression des rappels (avec usager) pour les suivi modifié

                Note note = noteEnCours;
                var currentRappel = new Rappel(note.IdNote, 0);
                if (lstUsagers.Count > 0)
                    currentRappel.Delete();

                if (cmbRappel.SelectedIndex == 0 && !string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    cmbRappel.SelectedIndex = 1;
                }

                // Same per-user reminder loop as the other paths: follow-up date minus the lead
                // time chosen in cmbRappel.
                foreach (Usager lstUsg in lstUsagers)
                {
                    if (DdsValid != null && cmbRappel.SelectedIndex != 0)
                    {
                        var rappelJour = cmbRappel.SelectedIndex - 1;
                        int nbJourRappel = 0;
                        var i = 0;
                        foreach (RappelJours itm in Enum.GetValues(typeof(RappelJours)).Cast<RappelJours>())
                        {
                            if (i == rappelJour)
                            {
                                nbJourRappel = (int)itm;
                                break;
                            }

                            i++;
                        }

                        Rappel rap = new Rappel(note.IdNote, lstUsg.Id, DdsValid.Value.AddDays(nbJourRappel * -1));
                        rap.DeleteAvecUsager();

                        rap.Insert();
                    }
                }

                #endregion

                #region Rappel (avec Usager) sur le responsable de l'activité

                // On this path, purchase-order activities are left out of the owner reminder.
                if (Auth.Usager.Id != ActiviteEnCours.IdUsager && ActiviteEnCours.TypeAct != Comptabilite.Client.Activite.TypeActivite.none && ActiviteEnCours.TypeAct != Comptabilite.Client.Activite.TypeActivite.boncommande)
                {
                    if (noteEnCours.DateNote == null)
                    {
                        Rappel rappel = new Rappel(note.IdNote, ActiviteEnCours.IdUsager, DateTime.Now);
                        rappel.DeleteAvecUsager();
                        rappel.Insert();
                    }
                    else
                    {
                        Rappel rappel = new Rappel(note.IdNote, ActiviteEnCours.IdUsager, noteEnCours.DateNote);
                        rappel.DeleteAvecUsager();
                        rappel.Insert();
                    }
                }

                #endregion

                #region "Ajoute les nouvelles pièces jointes"

                // Same attachment step as the other paths, attaching to the updated note.
                foreach (DevExpress.XtraBars.BarSubItemLink PieceJointe in pgeGroupPiecesJointeNotes.ItemLinks)
                {
                    try
                    {
                        if (((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag.GetType() == typeof(Note.PieceJointe)) continue;
                        FileInfo File = new FileInfo((string)((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag);
                        Byte[] DataLigne = System.IO.File.ReadAllBytes((string)((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag);
                        Note.PieceJointe pj = new Note.PieceJointe(0, noteEnCours.IdNote, ((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Caption, DataLigne, File.Extension);
                        pj.Insert();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                        continue;
                    }
                }

                #endregion
                qitmEnregistrer.Enabled = false; 
                return true;
                #endregion
            }
        }

        #endregion
        #region Événements

        #region Barre des Outils

        /// <summary>
        ///     Annule un suivi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmAnnule_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region vérifier si usager d'activite boncommande peut changer le suivi
            // Cancels the original note in place. Purchase-order follow-ups can only be cancelled
            // by someone responsible for orders; when no regular user is signed in, the counter
            // user's id is checked.
            if (noteEnCours != null)
            {
                var actTmp = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(noteEnCours.IdActivite);
                if (actTmp != null && actTmp.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande && !Singleton.GetInstance.GetDatabase.GetCrm.UsagerEstResponsableCommande(Auth.Usager == null ? Auth.UsagerComptoir.Id : Auth.Usager.Id))
                {
                    string Text;
                    if (Langue.IsAnglais())
                        Text = "You cannot cancel a purchase order follow up because you are not responsible for purchases";
                    else
                        Text = "Vous ne pouvez pas annuler un suivi de type bon de commande car vous n'êtes pas responsable des achats";
                    System.Windows.Forms.MessageBox.Show(Text, "Attention");
                    return;
                }
            }
            #endregion

            // Same reason check as Enregistrer, but here the body is compared exactly, so a change
            // in letter case counts as an edit.
            if (!UsagerPeutModifier && noteEnCours.IdUsager != Auth.Usager.Id && noteEnCours.IdUsagerDestination != Auth.Usager.Id && string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()) && txtCorpsNote.Text == noteEnCours.Corps)
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "You must add a reason (new follow-up or original follow-up) to cancel the current follow-up ";
                else
                    Text = "Vous devez ajouter une raison (nouveau suivi ou suivi original) pour annuler le suivi en cours";

                MessageBox.Show(Text, "Attention");
                txtCommentaire.Focus();
                txtCommentaire.BackColor = Util.GetCouleurTextbox;
            }
            else if (string.IsNullOrWhiteSpace(txtCorpsNote.Text))
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "The original follow-up cannot be empty";
                else
                    Text = "Le suivi original ne peut pas être vide";

                MessageBox.Show(Text, "Attention");
                txtCorpsNote.Focus();
                txtCorpsNote.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "Would you like to change the status of the current follow-up as cancelled? ";
                else
                    Text = "Désirez-vous changer le statut du suivi en cours à annulé? ";

                // No leaves everything untouched and the form open.
                if (
                    MessageBox.Show(Text, "Attention",
                        MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    return;
                }

                if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.ToString()))
                {
                    // The comment is recorded as a separate closed note with status complete and
                    // no date.
                    Note noteTmp = new Note(0, Auth.Usager.Id,"", txtCommentaire.Text.ToString().ToUpper(), DateTime.Now, Note.Type.note, false, noteEnCours.IdActivite, null, Comptabilite.Client.Activite.Status.complete, noteEnCours.CategoryNote) {Statut = true};
                    noteTmp.Insert();
                }

                var currentRappel = new Rappel(noteEnCours.IdNote, Auth.Usager.Id);
                currentRappel.DeleteAvecUsager();

                // The original is set to annule and closed. The unsaved-changes flag is cleared so
                // the FormClosing raised by Close does not offer to save again.
                noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.annule;
                noteEnCours.Statut = true;
                noteEnCours.IdUsagerModif = Auth.Usager.Id;
                noteEnCours.DateDeModification = DateTime.Now;
                noteEnCours.Corps = txtCorpsNote.Text;
                noteEnCours.Update();
                qitmEnregistrer.Enabled = false; 
                Close();
            }
        }

        /// <summary>
        ///     Sauvegarde des valeurs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The form closes only when Enregistrer reports success; on failure it stays open with
            // the inputs as they were.
            if (Enregistrer())
                Close();
        }

        /// <summary>
        ///     Complète un suivi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmComplete_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region vérifier si usager d'activite boncommande peut changer le suivi
            // Mirrors the cancel handler but sets complete instead of annule; the same
            // purchase-order, reason and empty-body checks come first.
            if (noteEnCours != null)
            {
                var actTmp = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(noteEnCours.IdActivite);
                if (actTmp != null && actTmp.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande && !Singleton.GetInstance.GetDatabase.GetCrm.UsagerEstResponsableCommande(Auth.Usager == null ? Auth.UsagerComptoir.Id : Auth.Usager.Id))
                {
                    string Text;
                    if (Langue.IsAnglais())
                        Text = "You cannot complete a purchase order follow up because you are not responsible for purchases";
                    else
                        Text = "Vous ne pouvez pas compléter un suivi de type bon de commande car vous n'êtes pas responsable des achats";
                    System.Windows.Forms.MessageBox.Show(Text, "Attention");
                    return;
                }
            }
            #endregion

            if (!UsagerPeutModifier && noteEnCours.IdUsager != Auth.Usager.Id && noteEnCours.IdUsagerDestination != Auth.Usager.Id && string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()) && txtCorpsNote.Text == noteEnCours.Corps)
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "You must add a reason (new follow-up or original follow-up) to complete the current follow-up ";
                else
                    Text = "Vous devez ajouter une raison (nouveau suivi ou suivi original) pour compléter le suivi en cours";

                MessageBox.Show(Text, "Attention");
                txtCommentaire.Focus();
                txtCommentaire.BackColor = Util.GetCouleurTextbox;
            }
            else if (string.IsNullOrWhiteSpace(txtCorpsNote.Text))
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "The original follow-up cannot be empty";
                else
                    Text = "Le suivi original ne peut pas être vide";

                MessageBox.Show(Text, "Attention");
                txtCorpsNote.Focus();
                txtCorpsNote.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "Would you like to change the status of the current follow-up as completed? ";
                else
                    Text = "Désirez-vous changer le statut du suivi en cours à Complété? ";

                if (
                    MessageBox.Show(Text, "Attention",
                        MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    return;
                }

                if (!string.IsNullOrWhiteSpace(txtCommentaire.Text.ToString()))
                {
                    // The comment becomes a separate closed note with status complete, the
                    // original's category and no date.
                    Note noteTmp = new Note(0, Auth.Usager.Id, "", txtCommentaire.Text.ToString().ToUpper(), DateTime.Now, Note.Type.note, false, noteEnCours.IdActivite, null, Comptabilite.Client.Activite.Status.complete, noteEnCours.CategoryNote) {Statut = true};
                    noteTmp.Insert();
                }

                var currentRappel = new Rappel(noteEnCours.IdNote, Auth.Usager.Id);
                currentRappel.DeleteAvecUsager();

                // The original is completed in place, and the flag is cleared before Close for the
                // same reason as in the cancel handler.
                noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.complete;
                noteEnCours.Statut = true;
                noteEnCours.IdUsagerModif = Auth.Usager.Id;
                noteEnCours.DateDeModification = DateTime.Now;
                noteEnCours.Corps = txtCorpsNote.Text;
                noteEnCours.Update();
                qitmEnregistrer.Enabled = false; 
                Close();
            }
        }

        /// <summary>
        ///     Ferme la fiche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Close raises FormClosing, which offers to save pending changes.
            Close();
        }

        #endregion

        private void dtpDateDeSuivi_DateValide(object sender, EventArgs e)
        {
            // Ignored until fill_noteencours has finished, so only user changes enable save.
            if (loadOver)
            {
                qitmEnregistrer.Enabled = true;

                DateTime? DdSValid;
                DdSValid = null;
                if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text))
                {
                    DdSValid = dtpDateDeSuivi.Date;
                }

                // Relabels the field as the user picks: a date after today shows "next follow-up
                // date", and an empty date or today shows the plain caption.
                if (DdSValid == null || DdSValid.Value.Date <= DateTime.Now.Date)
                {
                    lblDateProchainSuivi.Text = "Date du suivi";
                    if (Langue.IsAnglais())
                        lblDateProchainSuivi.Text = "Follow-up date";
                }
                else
                {
                    lblDateProchainSuivi.Text = "Date prochain suivi";
                    if (Langue.IsAnglais())
                        lblDateProchainSuivi.Text = "Next follow-up date";
                }
            }
        }

        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            // The search runs in multi-select mode. The chosen names are appended as "name;" to
            // whatever the box holds, while lstUsagers is replaced by the new selection alone.
            frmRechercheUsagers rechercheUsagers = new frmRechercheUsagers(0, true);
            rechercheUsagers.ShowDialog();

            if (rechercheUsagers.LstUsagersSelectionne != null && rechercheUsagers.LstUsagersSelectionne.Count > 0)
            {
                string Text = string.Empty;

                foreach (Usager itm in rechercheUsagers.LstUsagersSelectionne)
                {
                    Text += string.Format("{0};", itm.NomUsager);
                }

                lstUsagers = rechercheUsagers.LstUsagersSelectionne;

                // Appending fires txtRappelUsagers_TextChanged, which enables save.
                txtRappelUsagers.Text += Text;
            }
        }

        #region Pièces joint

        private void qitmAjoutePJ_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Adding is refused once Methodes.PeutAjouterPieceJointe reports that the storage
            // limit is reached.
            if (!Methodes.PeutAjouterPieceJointe())
            {
                string Text = "La limite de stockage des données est atteinte, vous ne pouvez pas ajouter de nouvelles pièces jointes";
                if (Langue.IsAnglais())
                    Text = "Data storage limit has been reached, you cannot add new attachments";
                MessageBox.Show(Text, "Attention");
                return;
            }
            OpenFileDialog ofdOuvrir = new OpenFileDialog();
            ofdOuvrir.Multiselect = true;
            if (ofdOuvrir.ShowDialog() == DialogResult.Cancel) return;

            // New files are only added to the ribbon here. Their contents are read from disk and
            // stored when the follow-up is saved.
            Methodes.AjouterPieceJointe(ofdOuvrir, ribbonPiecesJointeNotes, pgeGroupPiecesJointeNotes, imageListPJExtension);
            qitmEnregistrer.Enabled = true;
        }

        #endregion

        #region combobox

        /// <summary>
        /// Rebuilds lstUsagers from the box when focus leaves it. The first unknown entry shows a
        /// message and stops the loop, keeping the users found before it; e.Cancel is not set, so
        /// focus still moves on.
        /// </summary>
        private void txtRappelUsagers_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                return;

            lstUsagers = new List<Usager>();

            foreach (string usgString in txtRappelUsagers.Text.ToString().Split(';'))
            {
                if (string.IsNullOrWhiteSpace(usgString))
                    continue;

                Usager usgTmp = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(usgString);

                if (usgTmp != null)
                {
                    lstUsagers.Add(usgTmp);
                }
                else
                {
                    string Text;
                    if (Langue.IsAnglais())
                        Text = "You must enter a valid username or id for the reminder list";
                    else
                        Text = "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";
                    MessageBox.Show(Text, @"Attention");
                    break;
                }
            }
        }

        #endregion

        /// <summary>
        /// This handler and the three below only mark the form as changed. The constructor clears
        /// the flag after loading, so the selections made during load do not count.
        /// </summary>
        private void cmbRappel_SelectedIndexChanged(object sender, EventArgs e)
        {
           qitmEnregistrer.Enabled = true;
        }

        private void txtRappelUsagers_TextChanged(object sender, EventArgs e)
        {
            qitmEnregistrer.Enabled = true;
        }

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            qitmEnregistrer.Enabled = true;
        }

        private void cmbCategorie_SelectedIndexChanged(object sender, EventArgs e)
        {
            qitmEnregistrer.Enabled = true;
        }

        #endregion

        private void qitmReporte_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Postpones the follow-up. If the picker still shows the stored date, or both are
            // empty, the calendar popup opens first so a new date can be picked, and the date is
            // read again afterwards.
            DateTime? DdsValid;
            DdsValid = null;
            if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text))
            {
                DdsValid = dtpDateDeSuivi.Date;
            }

            if (noteEnCours.DateNote != null && noteEnCours.DateNote.Value.Date == DdsValid)
            {
                dtpDateDeSuivi.CalendrierPop.Location = new Point(dtpDateDeSuivi.Location.X + Location.X, dtpDateDeSuivi.Location.Y + Location.Y + 85);

                if (!dtpDateDeSuivi.CalendrierPop.Visible)
                {
                    dtpDateDeSuivi.CalendrierPop.ShowDialog();
                }
                else
                {
                    dtpDateDeSuivi.CalendrierPop.Visible = false;
                    dtpDateDeSuivi.CalendrierPop.ShowDialog();
                }

                if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text))
                {
                    DdsValid = dtpDateDeSuivi.Date;
                }
            }
            else if (noteEnCours.DateNote == null && DdsValid == null)
            {
                dtpDateDeSuivi.CalendrierPop.Location = new Point(dtpDateDeSuivi.Location.X + Location.X, dtpDateDeSuivi.Location.Y + Location.Y + 85);

                if (!dtpDateDeSuivi.CalendrierPop.Visible)
                {
                    dtpDateDeSuivi.CalendrierPop.ShowDialog();
                }
                else
                {
                    dtpDateDeSuivi.CalendrierPop.Visible = false;
                    dtpDateDeSuivi.CalendrierPop.ShowDialog();
                }

                if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text))
                {
                    DdsValid = dtpDateDeSuivi.Date;
                }
            }

            // After the popup, dates before today are refused.
            if (DdsValid != null && DdsValid < DateTime.Now.Date)
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "You cannot select a date that is less than the current date";
                else
                    Text = "Vous ne pouvez pas sélectionner une date inférieure à la date du jour";

                MessageBox.Show(Text, @"Attention");
                return;
            }

            // A postponement must move the date, so the stored date itself is refused.
            if (noteEnCours.DateNote == DdsValid)
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "You cannot select the same date as the current follow up one";
                else
                    Text = "Vous ne pouvez pas sélectionner la même date que celle du suivi en cours";

                MessageBox.Show(Text, @"Attention");
                return;
            }

            // Without a comment the note is moved in place. A new date on a note that is closed,
            // or that is complete, annule, reporter or nonSpecifie, makes it actionRequise and
            // reopens it; clearing the date makes it nonSpecifie and closed.
            if (string.IsNullOrWhiteSpace(txtCommentaire.Text.Trim()))
            {
                if (DdsValid != null && (!(noteEnCours.StatutNote != Comptabilite.Client.Activite.Status.complete && noteEnCours.StatutNote != Comptabilite.Client.Activite.Status.annule && noteEnCours.StatutNote != Comptabilite.Client.Activite.Status.reporter && noteEnCours.StatutNote != Comptabilite.Client.Activite.Status.nonSpecifie) || noteEnCours.Statut))
                {
                    noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.actionRequise;
                    noteEnCours.IdUsagerModif = Auth.Usager.Id;
                    noteEnCours.DateDeModification = DateTime.Now;
                    noteEnCours.Statut = false;
                }
                else if (DdsValid == null)
                {
                    noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.nonSpecifie;
                    noteEnCours.Statut = true;
                }

                noteEnCours.DateNote = DdsValid;
                noteEnCours.Corps = txtCorpsNote.Text;
                noteEnCours.Update();
            }
            else
            {
                #region Suivi modifié
                // With a comment, the flow follows the second path of Enregistrer: the original
                // becomes reporter and a new follow-up is inserted with the comment and the new
                // date.
                int status = Convert.ToInt32(cmbStatus.SelectedValue);
                int category = Convert.ToInt32(cmbCategorie.SelectedValue);

                #region Vérification que saisie usager liste rappel

                if (DdsValid == null)
                {
                    lstUsagers.Clear();
                }

                if (!string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    foreach (string usgString in txtRappelUsagers.Text.ToString().Split(';'))
                    {
                        if (string.IsNullOrWhiteSpace(usgString))
                            continue;

                        Usager usgTmp = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(usgString);

                        if (usgTmp == null)
                        {
                            string _skieur;
                            if (Langue.IsAnglais())
                                _skieur = "You must enter a valid username or id for the reminder list";
                            else
                                _skieur = "Vous devez saisir un nom d'usager ou un numero valide pour la liste de rappel";
                            MessageBox.Show(_skieur, @"Attention");
                            return;
                        }
                    }
                }

                #endregion

                #region Vérification nouvelle date de suivi est moin que la date actuelle

                if (DdsValid != null && DdsValid < DateTime.Now.Date)
                {
                    string _skieur;
                    if (Langue.IsAnglais())
                        _skieur = "You cannot select a date that is less than the current date";
                    else
                        _skieur = "Vous ne pouvez pas sélectionner une date inférieure à la date du jour";

                    MessageBox.Show(_skieur, @"Attention");
                    return;
                }

                #endregion

                #region Vérifie si le statut doit être modifié
                // Same status rule as the last path of Enregistrer; without a date, a postponement
                // is refused outright.
                if (DdsValid != null && (status == 5 || status == 6 || status == 9 || status == 0 || noteEnCours.Statut) && noteEnCours.DateNote != DdsValid)
                {
                    status = 1;
                    noteEnCours.Statut = false;
                }
                else if (DdsValid == null)
                {
                    string Text;
                    if (Langue.IsAnglais())
                        Text = "You should select a postpone date, otherwise please complete this follow up";
                    else
                        Text = "Vous devez spécifier une date pour le report, sinon veuillez compléter le suivi en cours";

                    MessageBox.Show(Text, @"Attention");
                    return;
                }

                #endregion

                #region si c'est un suivi d'appel téléphonique

                if (category == 5 && DdsValid == null)
                {
                    string Text;
                    if (Langue.IsAnglais())
                        Text = "Would you like to select a call date? ";
                    else
                        Text = "Voulez-vous spécifier une date d'appel?";

                    if (MessageBox.Show(Text, "Attention",
                            MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        return;
                    }
                }

                #endregion

                #region Si nouvelle date de suivi et que l'usager est vide et que la liste rappel = vide

                if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()) && cmbRappel.SelectedIndex != 0)
                {
                    lstUsagers = new List<Usager>();
                    lstUsagers.Add(Auth.Usager);
                }
                else if (!string.IsNullOrWhiteSpace(dtpDateDeSuivi.txtDate.Text) && !string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    lstUsagers.Add(Auth.Usager);
                }

                #endregion

                // The original is closed as reporter and its body saved before noteEnCours is
                // replaced by the new follow-up.
                noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.reporter;
                noteEnCours.Statut = true;
                noteEnCours.IdUsagerModif = Auth.Usager.Id;
                noteEnCours.DateDeModification = DateTime.Now;                
                noteEnCours.Corps = txtCorpsNote.Text;
                noteEnCours.Update();


                ////////////////////// Là on crée la nouvelle note avec le nouveau statut
                noteEnCours = new Note(0, Auth.Usager.Id, String.Empty, txtCommentaire.Text.Trim().ToUpper(), DateTime.Now, Note.Type.note, false, ActiviteEnCours.IdActivite, DdsValid,
                (Comptabilite.Client.Activite.Status)status, (Comptabilite.Client.Activite.Category)category);

                if (noteEnCours.StatutNote == Comptabilite.Client.Activite.Status.nonSpecifie)
                {
                    noteEnCours.Statut = true;
                }

                noteEnCours.Insert();

                #region Suppression des rappels (avec usager) pour les liste rappels

                // Reminders go to the new follow-up, computed from the lead time as in
                // Enregistrer.
                Note note = noteEnCours;
                var currentRappel = new Rappel(note.IdNote, 0);
                if (lstUsagers.Count > 0)
                    currentRappel.Delete();

                if (cmbRappel.SelectedIndex == 0 && !string.IsNullOrWhiteSpace(txtRappelUsagers.Text.ToString()))
                {
                    cmbRappel.SelectedIndex = 1;
                }

                foreach (Usager lstUsg in lstUsagers)
                {
                    if (DdsValid != null && cmbRappel.SelectedIndex != 0)
                    {
                        var rappelJour = cmbRappel.SelectedIndex - 1;
                        int nbJourRappel = 0;
                        var i = 0;
                        foreach (RappelJours itm in Enum.GetValues(typeof(RappelJours)).Cast<RappelJours>())
                        {
                            if (i == rappelJour)
                            {
                                nbJourRappel = (int)itm;
                                break;
                            }

                            i++;
                        }

                        Rappel rap = new Rappel(note.IdNote, lstUsg.Id, DdsValid.Value.AddDays(nbJourRappel * -1));
                        rap.DeleteAvecUsager();

                        rap.Insert();
                    }
                }

                #endregion

                #region Rappel (avec Usager) sur le responsable de l'activité

                // The activity owner gets a reminder on the new date when someone else postpones,
                // unless the activity type is none.
                if (Auth.Usager.Id != ActiviteEnCours.IdUsager && ActiviteEnCours.TypeAct != Comptabilite.Client.Activite.TypeActivite.none)
                {
                    if (noteEnCours.DateNote == null)
                    {
                        Rappel rappel = new Rappel(note.IdNote, ActiviteEnCours.IdUsager, DateTime.Now);
                        rappel.DeleteAvecUsager();
                        rappel.Insert();
                    }
                    else
                    {
                        Rappel rappel = new Rappel(note.IdNote, ActiviteEnCours.IdUsager, noteEnCours.DateNote);
                        rappel.DeleteAvecUsager();
                        rappel.Insert();
                    }
                }

                #endregion

                #region "Ajoute les nouvelles pièces jointes"

                // Newly added files are stored on the new follow-up; stored attachments are
                // skipped by their Note.PieceJointe tag.
                foreach (DevExpress.XtraBars.BarSubItemLink PieceJointe in pgeGroupPiecesJointeNotes.ItemLinks)
                {
                    try
                    {
                        if (((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag.GetType() == typeof(Note.PieceJointe)) continue;
                        FileInfo File = new FileInfo((string)((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag);
                        Byte[] DataLigne = System.IO.File.ReadAllBytes((string)((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Tag);
                        Note.PieceJointe pj = new Note.PieceJointe(0, noteEnCours.IdNote, ((DevExpress.XtraBars.BarCustomContainerItemLink)PieceJointe).Item.Caption, DataLigne, File.Extension);
                        pj.Insert();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                        continue;
                    }
                }

                #endregion
                #endregion
            }

            // Each path that reaches this point has saved, so the flag is cleared and the form
            // closes without a save prompt.
            qitmEnregistrer.Enabled = false;
            Close();
        }

        #region Commentaires

        private void txtCorpsNote_TextChanged(object sender, EventArgs e)
        {
            // Editing the original body and writing a new comment exclude each other. While the
            // body differs from the stored text the comment box is read-only, and restoring the
            // text unlocks it.
            qitmEnregistrer.Enabled = true;

            if (txtCorpsNote.Text != noteEnCours.Corps)
            {
                txtCommentaire.ReadOnly = true;
                txtCommentaire.BackColor = SystemColors.ButtonFace;
            }
            else
            {
                txtCommentaire.ReadOnly = false;
                txtCommentaire.BackColor = SystemColors.Window;
            }

            // Resets the warning colour that the empty-body check sets, but only for users allowed
            // to edit follow-ups.
            if (Auth.Usager.Permissions.PeutModifierSuivis)
                txtCorpsNote.BackColor = SystemColors.Window;
        }

        private void txtCommentaire_Validating(object sender, CancelEventArgs e)
        {
        }

        private void txtCommentaire_TextChanged(object sender, EventArgs e)
        {
            // Clears the warning colour that a failed reason check sets.
            txtCommentaire.BackColor = SystemColors.Window;

            // With a comment, the save button is retitled to say that it saves and adds a new
            // follow-up. Emptying the comment restores the original title and also empties the
            // destination box, whose TextChanged handler keeps save enabled.
            if (!string.IsNullOrWhiteSpace(txtCommentaire.Text))
            {
                qitmEnregistrer.Enabled = true;
                qitmEnregistrer.Title = Langue.IsAnglais() ? "Save the follow-up" : "Enregistrer le suivi";
                qitmEnregistrer.ToolTip = Langue.IsAnglais() ? "Save changes and add to the original follow-up" : "Enregistrer et ajouter au suivi original";
            }
            else
            {
                qitmEnregistrer.Title = Langue.IsAnglais() ? "Save changes" : "Enregistrer les modifications";
                qitmEnregistrer.ToolTip = Langue.IsAnglais()
                    ? "Save changes from the original follow-up"
                    : "Enregistrer les modifications du suivi original";
                txtUsagerDestination.ResetText();
            }
        }

        #endregion
        
        #region FormClosing

        /// <summary>
        ///     Sauvegarde à la fermeture du du formulaire
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmCompletionSuivi_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region on ne ferme pas le suivi si usager d'activite boncommande
            // For purchase-order activities the current user is not responsible for, no save is
            // offered at close, and pending changes are dropped.
            if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande && !Singleton.GetInstance.GetDatabase.GetCrm.UsagerResponsableCommande())
            {
            }
            else 
            #endregion
            {
                // qitmEnregistrer.Enabled is the unsaved-changes flag. Yes saves through
                // Enregistrer, and a failed save keeps the form open; No closes without saving.
                if (qitmEnregistrer.Enabled)
                {
                    string Text = string.Empty;
                    if (Langue.IsAnglais())
                        Text = "Some changes have been made in the current follow-up, would you like to save? ";
                    else
                        Text = "Certaines modifications ont été apportées dans le suivi en cours, désirez-vous enregistrer? ";

                    if (MessageBox.Show(Text, "Attention",
                            MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        if (!Enregistrer())
                            e.Cancel = true;
                    }
                }
            }
            

            // A nonSpecifie follow-up addressed to the current user offers to complete it on the
            // way out. This runs after the save prompt even when the close was cancelled; after a
            // save that inserted a new note, it checks that new note.
            if (noteEnCours.StatutNote == Comptabilite.Client.Activite.Status.nonSpecifie && noteEnCours.IdUsagerDestination > 0 && Auth.Usager.Id == noteEnCours.IdUsagerDestination)
            {
                string Text = string.Empty;
                    if (Langue.IsAnglais())
                        Text = "Would you like to complete the current follow-up? ";
                    else
                        Text = "Désirez-vous compléter le suivi en cours? ";
                if (
                    MessageBox.Show(Text,
                        "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // Completing here updates only the note itself; unlike qitmComplete, no
                    // separate comment note is written.
                    var currentRappel = new Rappel(noteEnCours.IdNote, Auth.Usager.Id);
                    currentRappel.DeleteAvecUsager();

                    noteEnCours.StatutNote = Comptabilite.Client.Activite.Status.complete;
                    noteEnCours.Statut = true;
                    noteEnCours.IdUsagerModif = Auth.Usager.Id;
                    noteEnCours.DateDeModification = DateTime.Now;
                    noteEnCours.Corps = txtCorpsNote.Text;
                    noteEnCours.Update();
                }
            }
        }

        #endregion

        #region Usager Destination

        /// <summary>
        /// Replaces whatever was typed with the canonical user name. An unknown entry colours the
        /// box and shows a message but does not cancel validation. The event arguments are not
        /// used, which lets the search button call this with nulls.
        /// </summary>
        private void txtUsagerDestination_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUsagerDestination.Text))
                return;

            Usager uTmp = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerDestination.Text.Trim());

            if (uTmp != null)
            {
                // Rewriting the text fires txtUsagerDestination_TextChanged, which restores the
                // normal colour and enables save.
                txtUsagerDestination.Text = uTmp.NomUsager;
            }
            else
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "The user or ID entered is invalid";
                else
                    Text = "Le nom d'usager ou ID saisi n'est pas valide";
                txtUsagerDestination.BackColor = Util.GetCouleurTextbox;
                MessageBox.Show(Text, "Attention");
            }
        }

        private void txtUsagerDestination_TextChanged(object sender, EventArgs e)
        {
            // Any edit clears the warning colour left by a failed lookup.
            txtUsagerDestination.BackColor = SystemColors.Window;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        ///     Ouvre une fenêtre de recherche d'usager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercheUsagerDestination_Click(object sender, EventArgs e)
        {
            // Single-user search; the pick is written into the box and validated right away.
            frmRechercheUsagers FRU = new frmRechercheUsagers();
            FRU.ShowDialog();

            if (FRU.usagerSelectionne != null)
            {
                txtUsagerDestination.Text = FRU.usagerSelectionne.NomUsager;
                txtUsagerDestination_Validating(null, null);
            }
        }

        #endregion

        #region Contacts

        private void qitmContacts_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Opens the activity's client in its own modal form; nothing on this form is refreshed
            // afterwards.
            Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(ActiviteEnCours.IdClient);

            frmClient frm = new frmClient(frmClient.Module.client, client.Numero, frmClient.ActionApresEnregistrement.aucun);
            frm.ShowDialog();
        }

        #endregion

        private void txtCorpsNote_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Asks before the first change to the original body while a comment is typed, keeping
            // the rule from txtCorpsNote_TextChanged that an edited body and a new comment are not
            // entered together. No cancels the edit; Yes clears the comment and lets the edit
            // through.
            if (!string.IsNullOrWhiteSpace(txtCommentaire.Text))
            {
                string Text;
                if (Langue.IsAnglais())
                    Text = "You will lose your new follow-up, would you like to continue?";
                else
                    Text = "Vous allez perdre votre nouveau suivi, désirez-vous continuer?";
                if (
                    MessageBox.Show(Text, @"Attention", MessageBoxButtons.YesNo).
                        Equals(DialogResult.No))
                {
                    e.Cancel = true;
                }

                else txtCommentaire.Text = string.Empty;
            }
        }

        private void qitmPartagerCourriel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Shares the follow-up by email. The user picks addresses in frmCourrielClient, the
            // mail client opens with a subject naming the client and the activity, and a dated
            // trace of the share is written into the form for the next save.
            Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(ActiviteEnCours.IdClient);

            frmCourrielClient Form = new frmCourrielClient(client);
            Form.ShowDialog();

            string ssActivite = "", sSujetCourriel;
            // Same activity description as label9, with the supplier reference added for purchase
            // orders when one is present.
            if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction)
            {
                ssActivite = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.transaction) + " #" + Convert.ToString(Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(ActiviteEnCours.IdTypeActivite));
            }
            else if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
            {
                ssActivite = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.bonRetour) + " #" +
                              Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite).Numero;
            }
            else if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
            {
                ssActivite = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.bonRetourClient) + " #" +
                              Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite).Numero;
            }
            else if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
            {
                ssActivite = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.appelService) + " #" +
                              Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ActiviteEnCours.IdTypeActivite).numero;
            }
            else if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon)
            {
                ssActivite = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.echantillon) + " #" +
                              Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(ActiviteEnCours.IdTypeActivite).IdEchantillon;
            }
            else if (ActiviteEnCours.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
            {
                Entites.CommandeFournisseur bonComm = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite);
                ssActivite = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.boncommande) + " #" + bonComm.NoCommande;
                if (!string.IsNullOrWhiteSpace(bonComm.ReferenceFournisseur))
                {
                    if (Langue.IsAnglais())
                        ssActivite += ", Supplier ref. #" + bonComm.ReferenceFournisseur;
                    else
                        ssActivite += ", Ref. fournisseur #" + bonComm.ReferenceFournisseur;
                }
            }
            else
            {
                ssActivite = Langue.IsAnglais() ? "General activities" : "Activités générales";
            }

            // Nothing is sent or logged when the dialog returns no address.
            if (Form.CourrielSelectionne != null && Form.CourrielSelectionne.Count > 0)
            {
                // Only the activity part is upper-cased; the client name keeps its case. A client
                // X and purchase order 12 give "SUIVI CLIENT: X, " followed by the upper-cased
                // order text.
                sSujetCourriel = "SUIVI CLIENT: " + client.NomToString + (string.IsNullOrWhiteSpace(ssActivite) ? string.Empty : ", " + ssActivite).ToUpper();
                if (Langue.IsAnglais())
                    sSujetCourriel = "CUSTOMER FOLLOW-UP: " + client.NomToString + (string.IsNullOrWhiteSpace(ssActivite) ? string.Empty : ", " + ssActivite).ToUpper();
                // An empty body opens a plain message. Otherwise the body and the attachment links
                // go to the CRM variant of the mail call.
                if (string.IsNullOrWhiteSpace(txtCorpsNote.Text))
                {
                    Methodes.OuvrirClientDeMessagerie(Form.CourrielSelectionne, sSujetCourriel);
                }
                else
                {
                    Methodes.OuvrirClientDeMessageriePourSuiviCRM(Form.CourrielSelectionne, sSujetCourriel, txtCorpsNote.Text, "", pgeGroupPiecesJointeNotes.ItemLinks);
                }
                string Tmp;
                // The trace goes into the comment box when the body is read-only, so the next save
                // creates a new follow-up, and into the body otherwise. Either change enables save
                // through the matching TextChanged handler.
                if (txtCorpsNote.ReadOnly)
                {
                    Tmp = string.Empty;
                    if (Langue.IsAnglais())
                    {
                        Tmp = Tmp + "Follow-up shared by email on " + DateTime.Now.ToShortDateString() + " to " + string.Join(", ", Form.CourrielSelectionne);
                    }
                    else
                    {
                        Tmp = Tmp + "Suivi partagé par courriel le " + DateTime.Now.ToShortDateString() + " à " + string.Join(", ", Form.CourrielSelectionne);
                    }

                    if (string.IsNullOrWhiteSpace(txtCommentaire.Text))
                    {
                        // An empty comment receives the trace alone. A comment that already has
                        // text gets it after a blank line, followed by the dashed separator.
                        txtCommentaire.Text = txtCommentaire.Text + Tmp;
                    }
                    else
                    {
                        txtCommentaire.Text = txtCommentaire.Text + Environment.NewLine + Environment.NewLine + Tmp + Environment.NewLine + "-------------------------------";
                    }
                }
                else
                {
                    if (Langue.IsAnglais())
                    {
                        // The body gets the trace after a blank line, closed by the same dashed
                        // separator used when a save records an edit.
                        txtCorpsNote.Text = txtCorpsNote.Text + Environment.NewLine + Environment.NewLine + "Follow-up shared by email on " + DateTime.Now.ToShortDateString() + " to " + string.Join(", ", Form.CourrielSelectionne) + Environment.NewLine + "-------------------------------";
                    }
                    else
                    {
                        txtCorpsNote.Text = txtCorpsNote.Text + Environment.NewLine + Environment.NewLine + "Suivi partagé par courriel le " + DateTime.Now.ToShortDateString() + " à " + string.Join(", ", Form.CourrielSelectionne) + Environment.NewLine + "-------------------------------";
                    }
                }
            }            
        }
    }
}
