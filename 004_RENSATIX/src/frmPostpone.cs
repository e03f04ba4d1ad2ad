/*
 * Shows a single due reminder and lets the user postpone it to a chosen date and time or delete
 * it. Each constructor records which of five reminder kinds it holds and stores the object in the
 * matching field, and every later handler branches on that kind. Chargement fills the title, body
 * and window caption from that object and proposes a time 15 minutes ahead. The two buttons hand
 * the picked date, or a confirmed deletion, back to the reminder object's own methods and then
 * close the form. Clicking the title opens the linked transaction or client record.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    /// <summary>
    /// Dialog for one reminder; only the field that matches typeDeRappel is set, the other reminder
    /// fields stay null for the life of the form.
    /// </summary>
    public class frmPostpone : QRibbonForm
    {
        /// <summary>
        /// Type de rappel
        /// </summary>
        public enum TypeRappel
        {
            /// <summary>
            /// Both note_client and note_rendezvous keep their object in noteClient; the kind
            /// decides which postpone and delete methods are called on it.
            /// </summary>
            transaction,
            fournisseur,
            attestationFournisseur,
            note_client,
            note_rendezvous
        }

        /// <summary>
        /// Kept from the constructor's parent argument; nothing below reads it.
        /// </summary>
        private Form mdiParent;
        /// <summary>
        /// Type de rappel
        /// </summary>
        private TypeRappel typeDeRappel;
        private object token;
        /// <summary>
        /// Rappel de transaction
        /// </summary>
        private Entites.Transaction.Rappel rappel;
        /// <summary>
        /// Rappel pour une note de fournisseur
        /// </summary>
        private Comptabilite.Fournisseur.Note noteFournisseur;
        /// <summary>
        /// Rappel pour une attestation de fournisseur
        /// </summary>
        private Comptabilite.Fournisseur.Attestation attestationFournisseur;
        /// <summary>
        /// Rappel pour une note client
        /// </summary>
        private Comptabilite.Client.Note noteClient;

        /// <summary>
        /// Client associé à la note
        /// </summary>
        private Comptabilite.Client client;

        /// <summary>
        /// Constructeur de reporter-supprimer pour les rappels de transaction
        /// </summary>
        /// <param name="rappel">Rappel de transaction</param>
        /// <param name="parent">Formulaire parent</param>
        public frmPostpone(Entites.Transaction.Rappel rappel, Form parent)
        {
            // InitializeComponent has to run first, because ChargerTraduction and Chargement write
            // into the controls it creates.
            InitializeComponent();
            // The kind must be set before Chargement, which picks its branch from it.
            typeDeRappel = TypeRappel.transaction;
            ChargerTraduction();
            this.rappel = rappel;
            this.mdiParent = parent;
            Chargement();
        }

        /// <summary>
        /// Constructeur de reporter-supprimer pour les rappels de note de fournisseur
        /// </summary>
        /// <param name="noteFournisseur">Rappel de note de fournisseur</param>
        /// <param name="parent">Formulaire parent</param>
        public frmPostpone(Comptabilite.Fournisseur.Note noteFournisseur, Form parent)
        {
            // Same sequence as the transaction constructor, with the kind set to fournisseur.
            InitializeComponent();
            typeDeRappel = TypeRappel.fournisseur;
            ChargerTraduction();
            this.noteFournisseur = noteFournisseur;
            this.mdiParent = parent;
            Chargement();
        }

        /// <summary>
        /// Constructeur de reporter-supprimer pour les rappels d'attestation de fournisseur
        /// </summary>
        /// <param name="attestationFournisseur">Rappel d'attestation de fournisseur</param>
        /// <param name="parent">Formulaire parent</param>
        public frmPostpone(Comptabilite.Fournisseur.Attestation attestationFournisseur, Form parent)
        {
            // Same sequence, with the kind set to attestationFournisseur.
            InitializeComponent();
            typeDeRappel = TypeRappel.attestationFournisseur;
            ChargerTraduction();
            this.attestationFournisseur = attestationFournisseur;
            this.mdiParent = parent;
            Chargement();
        }

        /// <summary>
        /// Constructeur de reporter-supprimer pour les rappels de note client
        /// </summary>
        /// <param name="note_client">Rappel de note client</param>
        /// <param name="parent">Formulaire parent</param>
        public frmPostpone(Comptabilite.Client.Note note_client, Form parent)
        {
            // A call with only a note and a parent resolves to this overload, because C# prefers
            // the candidate that needs no default argument filled in.
            InitializeComponent();
            typeDeRappel = TypeRappel.note_client;
            ChargerTraduction();
            this.noteClient = note_client;
            this.mdiParent = parent;
            Chargement();
        }
        
        /// <summary>
        /// Constructeur de reporter-supprimer pour les rappels de note de RV clinique
        /// </summary>
        /// <param name="note_client">Rappel de note client</param>
        /// <param name="parent">Formulaire parent</param>
        public frmPostpone(Comptabilite.Client.Note note_client, Form parent, bool rv=true)
        {
            // To reach this rendez-vous kind, a caller has to pass the third argument explicitly;
            // with two arguments the previous constructor wins.
            InitializeComponent();
            typeDeRappel = TypeRappel.note_rendezvous;
            ChargerTraduction();
            this.noteClient = note_client;
            this.mdiParent = parent;
            Chargement();
        }

        /// <summary>
        /// traduction
        /// </summary>
        private void ChargerTraduction()
        {
            // Only the English case is handled here; the French texts come from the designer
            // defaults. The caption set here is replaced by a kind-specific one in Chargement.
            if (Langue.IsAnglais())
            {
                this.Text = "Reminder";
                label1.Text = "Postpone at the desired date and time";
                btnSupprimer.Text = "Delete";
                btnReporter.Text = "Postpone";               
            }
        }
        /// <summary>
        /// Chargement du formulaire
        /// </summary>
        private void Chargement()
        {
            // A transaction reminder with no linked transaction (IdTransaction of 0 or less) skips
            // the lookups, so the title stays empty and only the comment is shown.
            if (typeDeRappel == TypeRappel.transaction)
            {
                if (rappel.IdTransaction > 0)
                {
                    Entites.Transaction t = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(rappel.IdTransaction);

                    Comptabilite.Client clientFacture = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(t.IdClient);

                    // Title reads "Reference - Name - "; a company client shows its Nom alone, any
                    // other type shows "Prenom Nom".
                    this.lblTitre.Text = string.Format("{0} - {1} - ", t.Reference,
                    (clientFacture.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? clientFacture.Nom : clientFacture.Prenom + " " + clientFacture.Nom));
                    // The four shipping lines go on a second line, separated by tabs.
                    this.lblTitre.Text += string.Format("\n{0}", t.ExpedieA1);
                    this.lblTitre.Text += string.Format("\t{0}", t.ExpedieA2);
                    this.lblTitre.Text += string.Format("\t{0}", t.ExpedieA3);
                    this.lblTitre.Text += string.Format("\t{0}", t.ExpedieA4);
                }                
                
                
                this.lblRappel.Text = rappel.Commentaire;

                // The sender line appears only when someone other than the reminder's owner sent
                // it, and only if that user is found.
                if (rappel.IdEnvoyePar != rappel.IdUsager)
                {
                    Entites.Usager u = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(rappel.IdEnvoyePar);
                    if (u != null)
                    {
                        if (Langue.IsAnglais())
                            this.lblEnvoyePar.Text = string.Format("Sent by : {0} {1}", u.Prenom, u.Nom);
                        else
                            this.lblEnvoyePar.Text = string.Format("Envoyé par : {0} {1}", u.Prenom, u.Nom);
                    }
                }
                if (Langue.IsAnglais())
                    this.Text = "Reminder - Transaction";
                else
                    this.Text = "Rappel - Transaction";
            }
            else if (typeDeRappel == TypeRappel.fournisseur)
            {
                this.lblTitre.Text = string.Format("{0} - {1}", noteFournisseur.Fournisseur, noteFournisseur.Titre);
                this.lblRappel.Text = noteFournisseur.Corps;
                if (Langue.IsAnglais())
                    this.Text = "Reminder - Supplier note";
                else
                    this.Text = "Rappel - Note du fournisseur";
                // Supplier reminders have nothing to open, so the link-style hand cursor from the
                // designer is turned off.
                this.lblTitre.Cursor = Cursors.Default;
            }
            else if (typeDeRappel == TypeRappel.attestationFournisseur)
            {
                this.lblTitre.Text = attestationFournisseur.Fournisseur;
                // Body example in English: "Due date : <long date>", a blank line, then the
                // attestation note.
                this.lblRappel.Text = string.Format("{0} : {1}\n\n{2}", (Langue.IsAnglais()?"Due date":"Date d'échéance"), attestationFournisseur.DateEcheance.ToLongDateString(), attestationFournisseur.Note);
                if (Langue.IsAnglais())
                    this.Text = "Reminder - Supplier attestation";
                else
                    this.Text = "Rappel - Attestation du fournisseur";
                // As for supplier notes, clicking the title has no action for this kind.
                this.lblTitre.Cursor = Cursors.Default;
            }
            else if (typeDeRappel == TypeRappel.note_client)
            {
                // The client is found in two steps: activity id to client id, then client id to
                // client.
                this.client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(Entites.Singleton.GetInstance.GetDatabase.GetClient.getIdClientParIdActivite(this.noteClient.IdActivite));
                // Appends to the label, which starts empty from the designer, giving "Prenom Nom
                // (#Numero)" with the note title on the next line.
                this.lblTitre.Text += client.Prenom + " " + client.Nom + " (#" + client.Numero + ") \n" + noteClient.Titre;
                this.lblRappel.Text = noteClient.Corps;
                if (Langue.IsAnglais())
                    this.Text = "Reminder - Client note";
                else
                    this.Text = "Rappel - Note du client";
            }
            
            else if (typeDeRappel == TypeRappel.note_rendezvous)
            {
                // Same client lookup and display as a client note; only the postpone and delete
                // calls differ later.
                this.client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(Entites.Singleton.GetInstance.GetDatabase.GetClient.getIdClientParIdActivite(this.noteClient.IdActivite));
                this.lblTitre.Text += client.Prenom + " " + client.Nom + " (#" + client.Numero + ") \n" + noteClient.Titre;
                this.lblRappel.Text = noteClient.Corps;
                if (Langue.IsAnglais())
                    this.Text = "Reminder - Client note";
                else
                    this.Text = "Rappel - Note du client";
            }

            // Proposed time is 15 minutes from now with seconds dropped, e.g. 14:07:42 becomes
            // 14:22:00, matching the picker format that shows no seconds.
            var d = DateTime.Now.AddMinutes(15);
            this.dtpDate.Value = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0);

        }

        /// <summary>
        /// Vérification de la date sélectionnée pour le rappel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Any earlier moment is rejected, including a time earlier the same day.
            if (this.dtpDate.Value < DateTime.Now)
            {
                string sMsg;
                if (Langue.IsAnglais())
                    sMsg = "You can not select a reminder date that is less than the current date";
                else
                    sMsg = "Vous ne pouvez pas sélectionner une date de rappel inférieure à la date du jour";
                MessageBox.Show(sMsg, "Attention");
                // Resets to the same default as Chargement; the assignment raises ValueChanged
                // again, but the new value is in the future, so the check does not repeat.
                var d = DateTime.Now.AddMinutes(15);
                this.dtpDate.Value = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0);
            }
        }

        /// <summary>
        /// Envoi du report du rappel à la date choisie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReporter_Click(object sender, EventArgs e)
        {
            // Each kind delegates the postpone to its own object; a rendez-vous note uses
            // PostPoneRv instead of PostPone.
            if (typeDeRappel == TypeRappel.transaction)
                rappel.PostPone(dtpDate.Value);
            else if (typeDeRappel == TypeRappel.fournisseur)
                noteFournisseur.PostPone(dtpDate.Value);
            else if (typeDeRappel == TypeRappel.attestationFournisseur)
                attestationFournisseur.PostPone(dtpDate.Value);
            else if (typeDeRappel == TypeRappel.note_client)
                noteClient.PostPone(dtpDate.Value);
            else if (typeDeRappel == TypeRappel.note_rendezvous)
                noteClient.PostPoneRv(dtpDate.Value);

            // The form closes after any postpone, whichever branch ran.
            this.Close();
        }

        /// <summary>
        /// Suppression du rappel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            string sMsg;
            if (Langue.IsAnglais())
                sMsg = "Would you like to delete this reminder?";
            else
                sMsg = "Désirez-vous supprimer ce rappel?";
            // Only an explicit No cancels; Yes goes on to delete and close.
            if (MessageBox.Show(sMsg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            // Transaction reminders use Delete, the other kinds DeleteReminder, and a rendez-vous
            // note uses DeleteReminderRV.
            if (typeDeRappel == TypeRappel.transaction)
                rappel.Delete();
            else if (typeDeRappel == TypeRappel.fournisseur)
                noteFournisseur.DeleteReminder();
            else if (typeDeRappel == TypeRappel.attestationFournisseur)
                attestationFournisseur.DeleteReminder();
            else if (typeDeRappel == TypeRappel.note_client)
                noteClient.DeleteReminder();
            else if(typeDeRappel== TypeRappel.note_rendezvous)
                noteClient.DeleteReminderRV();

            this.Close();
        }
              
        /// <summary>
        /// Afficher la transaction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTitre_Click(object sender, EventArgs e)
        {
            // Only transactions and client notes react to the click; supplier kinds fall through
            // without doing anything.
            if (typeDeRappel == TypeRappel.transaction)
            {
                if (rappel.IdTransaction > 0)
                {
                    // Opened without a modal wait, so this dialog stays usable; a positive line id
                    // preselects that line in the transaction form.
                    var frmTransaction = new frmTransaction2(rappel.IdTransaction);
                    if (rappel.IdLigneTransaction !=null && rappel.IdLigneTransaction.Value > 0)
                        frmTransaction.IdLigneTransactionSelectionne = rappel.IdLigneTransaction.Value;
                    frmTransaction.Show();
                }
            }

            else if (typeDeRappel == TypeRappel.note_client || typeDeRappel == TypeRappel.note_rendezvous)
            {
                
                // The client form runs on its own thread and shows modally there, so its modal
                // loop does not block this dialog or the main UI thread.
                System.Threading.Thread form = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart((param) =>
                {
                    // The activity is looked up twice: once to get the client number from its
                    // IdClient, and once to pass it to the client form, which opens on the
                    // notes-and-follow-ups module and does nothing special after saving.
                    Comptabilite.frmClient frmClient = new Comptabilite.frmClient(Comptabilite.frmClient.Module.notesEtSuivis, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(noteClient.IdActivite).IdClient),Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(noteClient.IdActivite), Comptabilite.frmClient.ActionApresEnregistrement.aucun);
                    frmClient.ShowDialog();

                }));
                // Windows Forms needs a single-threaded apartment on any thread that creates
                // forms, so this has to be set before Start.
                form.SetApartmentState(System.Threading.ApartmentState.STA);
                form.Start();
            }


        }

        /// <summary>
        /// Disposes the designer container when present, then lets the base ribbon form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Designer layout. The title label is styled like a link (hand cursor, HotTrack colour)
        /// because clicking it opens the linked record.
        /// </summary>
        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new QRibbonCaption();
            this.lblTitre = new Label();
            this.lblRappel = new Label();
            this.btnSupprimer = new QButton();
            this.btnReporter = new QButton();
            this.label1 = new Label();
            this.dtpDate = new DateTimePicker();
            this.lblEnvoyePar = new Label();
            ((ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(594, 23);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.Text = "Rappel";
            // 
            // lblTitre
            // 
            this.lblTitre.Cursor = Cursors.Hand;
            this.lblTitre.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = SystemColors.HotTrack;
            this.lblTitre.Location = new Point(12, 36);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new Size(570, 30);
            this.lblTitre.TabIndex = 2;
            this.lblTitre.Click += new EventHandler(this.lblTitre_Click);
            // 
            // lblRappel
            // 
            this.lblRappel.Location = new Point(15, 75);
            this.lblRappel.Name = "lblRappel";
            this.lblRappel.Size = new Size(570, 130);
            this.lblRappel.TabIndex = 3;
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.ColorScheme.ButtonBorder.SetColor("Default", SystemColors.ControlDarkDark, false);
            this.btnSupprimer.Image = null;
            this.btnSupprimer.Location = new Point(507, 226);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new Size(75, 23);
            this.btnSupprimer.TabIndex = 4;
            this.btnSupprimer.TabStop = false;
            this.btnSupprimer.Text = "Supprimer";
            this.btnSupprimer.Click += new EventHandler(this.btnSupprimer_Click);
            // 
            // btnReporter
            // 
            this.btnReporter.ColorScheme.ButtonBorder.SetColor("Default", SystemColors.ControlDarkDark, false);
            this.btnReporter.Image = null;
            this.btnReporter.Location = new Point(507, 259);
            this.btnReporter.Name = "btnReporter";
            this.btnReporter.Size = new Size(75, 23);
            this.btnReporter.TabIndex = 5;
            this.btnReporter.TabStop = false;
            this.btnReporter.Text = "Reporter";
            this.btnReporter.Click += new EventHandler(this.btnReporter_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 263);
            this.label1.Name = "label1";
            this.label1.Size = new Size(209, 15);
            this.label1.TabIndex = 6;
            this.label1.Text = "Reporter à la date et l'heure désirées";
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd MMM yyyy - hh:mm tt";
            this.dtpDate.Format = DateTimePickerFormat.Custom;
            this.dtpDate.Location = new Point(227, 261);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new Size(190, 21);
            this.dtpDate.TabIndex = 7;
            this.dtpDate.ValueChanged += new EventHandler(this.dtpDate_ValueChanged);
            // 
            // lblEnvoyePar
            // 
            this.lblEnvoyePar.AutoSize = true;
            this.lblEnvoyePar.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblEnvoyePar.Location = new Point(12, 234);
            this.lblEnvoyePar.Name = "lblEnvoyePar";
            this.lblEnvoyePar.Size = new Size(0, 15);
            this.lblEnvoyePar.TabIndex = 8;
            // 
            // frmPostpone
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(594, 294);
            this.ControlBox = false;
            this.Controls.Add(this.lblEnvoyePar);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnReporter);
            this.Controls.Add(this.btnSupprimer);
            this.Controls.Add(this.lblRappel);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "frmPostpone";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Rappel";
            ((ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null unless the designer adds components that need a container; Dispose checks for
        /// that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private QRibbonCaption qRibbonCaption1;
        private Label lblTitre;
        private Label lblRappel;
        private QButton btnSupprimer;
        private QButton btnReporter;
        private Label label1;
        /// <summary>
        /// Custom format "dd MMM yyyy - hh:mm tt" shows a 12-hour clock with AM/PM; ValueChanged
        /// runs the past-date check on every change.
        /// </summary>
        private DateTimePicker dtpDate;
        /// <summary>
        /// Left empty unless Chargement fills in the sender of a transaction reminder.
        /// </summary>
        private Label lblEnvoyePar;

        #endregion
    }
}
