/*
 * Lets the user move one client to a new buying group / territory from a chosen effective date, or
 * remove the client from its current one. The constructor builds the controls, applies English
 * labels when needed, then fills two lists from the same sorted set of group types: the new group,
 * which also accepts typed text, and the previous group, which starts on the client's current one.
 * Text changes on the group box and the date field enable Save. Save and Remove both confirm a
 * summary, change the client, record a history row that ends the previous group the day before the
 * effective date, and call UpdateTransaction with the end date of the latest earlier history row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public class frmClientChangementBanniere : QRibbonForm
    {
        /// <summary>
        /// Client being edited: read for its id, current group, name and type, and changed through
        /// UpdateBanniere or DeleteBanniere.
        /// </summary>
        private Client client;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmEnregistrer;
        private Label label1;
        private ComboBox cmbBanniere;
        private Label label2;
        /// <summary>
        /// Date picker whose Date and typed text (txtDate) are both checked: empty text or a date
        /// on day 1/1/1 counts as no date.
        /// </summary>
        private ControlesRensatix.ChoixDate dtpDate;
        private ComboBox cmbBannierePrecedente;
        private Label label3;
        private Label lblBannierePrecedente;
        private QToolBar qToolBar2;
        /// <summary>
        /// Disabled at load when the client has no current group, since there is nothing to remove.
        /// </summary>
        private QToolItem qitmRetirerBanniereEnCours;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the next calls use the controls, and client
        /// must be set before Chargement, which reads its current group.
        /// </summary>
        public frmClientChangementBanniere(Client client)
        {
            InitializeComponent();

            this.client = client;

            ChargerTraduction();

            Chargement();
        }

        /// <summary>
        /// Only overwrites texts for English; the French texts come from InitializeComponent.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Buying group / territory change";
                qitmQuitter.Title = "Cancel";
                qitmEnregistrer.Title = "Save";
                label1.Text = "New buying group / territory";
                label2.Text = "Effective date";
                label3.Text = "Previous buying group / territory";
                qitmRetirerBanniereEnCours.Title = "Remove from current buying group / territory";
            }
        }

        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(new Control[] { cmbBanniere, dtpDate.txtDate });

            // Format des dates
            dtpDate.Date = DateTime.Now;
            // Clearing the text after setting Date leaves the field empty, so Save stays disabled
            // until a date is entered.
            dtpDate.txtDate.ResetText();

            // Sélection des bannières existantes
            List<TypeEntite> liste = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.banniere);
            // Sorted by Description, while the lists display DescriptionFr or DescriptionAn
            // depending on the language.
            liste = liste.OrderBy(b => b.Description).ToList();

            cmbBanniere.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            cmbBanniere.ValueMember = "Id";
            cmbBanniere.DataSource = liste;
            // No group is preselected, so the group text starts empty and Save stays disabled.
            cmbBanniere.SelectedIndex = -1;
            // Suggestions use the same language-dependent description as DisplayMember, which is
            // also the text Save matches when it looks up the typed group.
            cmbBanniere.AutoCompleteCustomSource.AddRange(liste.Select(b => Langue.IsAnglais() ? b.DescriptionAn : b.DescriptionFr).ToArray());

            // Sélection des bannières précédentes
            List<TypeEntite> bannieresPrecedentes = liste.GetRange(0, liste.Count);
            // A blank entry at index 0 serves as "no previous group"; the code treats Id 0 as this
            // entry in SelectedValue and in the messages.
            bannieresPrecedentes.Insert(0, new TypeEntite());

            cmbBannierePrecedente.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            cmbBannierePrecedente.ValueMember = "Id";
            cmbBannierePrecedente.DataSource = bannieresPrecedentes;
            // A client without a group (null) selects the blank entry through value 0.
            cmbBannierePrecedente.SelectedValue = client.IdBanniere ?? 0;

            // Retirer de la bannière en cours
            if (client.IdBanniere == null) qitmRetirerBanniereEnCours.Enabled = false;

            // Events
            dtpDate.txtDate.TextChanged += TextChangedDateEvent;
        }

        /// <summary>
        /// Same Save rule as cmbBanniere_TextChanged, then refreshes the previous-group note
        /// because it depends on the date.
        /// </summary>
        private void TextChangedDateEvent(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(cmbBanniere.Text) && !string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) && dtpDate.Date.Date != new DateTime(1, 1, 1).Date) qitmEnregistrer.Enabled = true;
            else qitmEnregistrer.Enabled = false;
            
            ValiderBannierePrecedente();
        }

        /// <summary>
        /// Shows that membership in the previous group ends the day before the effective date, e.g.
        /// effective on day D gives "until" day D-1.
        /// </summary>
        private void ValiderBannierePrecedente()
        {
            lblBannierePrecedente.ResetText();

            // SelectedIndex <= 0 covers both no selection (-1) and the blank entry (0); the note
            // then stays empty.
            if (cmbBannierePrecedente.SelectedIndex <= 0 || string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date) return;

            TypeEntite banniere = (TypeEntite)cmbBannierePrecedente.SelectedItem;
            if (Langue.IsAnglais()) lblBannierePrecedente.Text = "* " + banniere.DescriptionAn + " membre until " + dtpDate.Date.AddDays(-1).ToLongDateString();
            else lblBannierePrecedente.Text = "* Membre " + banniere.DescriptionFr + " jusqu'au " + dtpDate.Date.AddDays(-1).ToLongDateString();
        }

        #region Évenéments Winform

        // Événement click item de menu pour quitter
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        // Événement pour savoir si on peut enregistrer
        private void cmbBanniere_TextChanged(object sender, EventArgs e)
        {
            // Save needs a non-blank group text and a date that is entered and not 1/1/1.
            if (!string.IsNullOrWhiteSpace(cmbBanniere.Text) && !string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) && dtpDate.Date.Date != new DateTime(1, 1, 1).Date) qitmEnregistrer.Enabled = true;
            else qitmEnregistrer.Enabled = false;
        }

        // Événement click item de menu pour enregistrer
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Checks the same three conditions again before any change; on failure only a warning
            // is shown.
            if (string.IsNullOrWhiteSpace(cmbBanniere.Text) || string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
            {
                string message;

                if (Langue.IsAnglais()) message = "Make sure to select the buying group / territory and effective date";
                else message = "Assurez-vous de sélectionner la nouvelle bannière / territoire et la date d'entrée en vigueur";

                MessageBox.Show(message, "Attention");
            }
            else
            {
                // Last day of the previous membership, one day before the effective date.
                DateTime date_fin = dtpDate.Date.AddDays(-1);
                TypeEntite banniere_precedente = (TypeEntite)cmbBannierePrecedente.SelectedItem;
                // Sorted by end date, newest first, so Find returns the latest row ending strictly
                // before date_fin. Example: rows ending on days 5 and 20 with date_fin day 15 give
                // day 5, and the message covers day 6 to day 15.
                List<Client.HistoriqueBanniere> liste = Singleton.GetInstance.GetDatabase.GetClient.GetHistoriqueBanniere(client.IdClient).OrderByDescending(b => b.DateFin).ToList();
                Client.HistoriqueBanniere e_historique = liste.Find(b => b.DateFin.Date < date_fin.Date);
                string banniere_actuelle = cmbBanniere.Text.Trim();
                DateTime? date_fin_precedente = null;
                // Null when no such row exists; the message then reads "until date_fin" with no
                // start.
                if (e_historique != null) date_fin_precedente = e_historique.DateFin;

                string message;

                // Companies are named by Nom only; other clients by Prenom and Nom.
                if (Langue.IsAnglais()) message = "You are about to save the " + banniere_actuelle + " buying group / territory to " + (client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom) + " customer. Effective date " + dtpDate.Date.ToLongDateString() + ".";
                else message = "Vous êtes sur le point d'enregistrer la bannière / territoire " + banniere_actuelle + " au client " + (client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom) + ". Date d'entrée en vigueur le " + dtpDate.Date.ToLongDateString() + ".";

                message = message + Environment.NewLine + Environment.NewLine;
                if (date_fin_precedente != null)
                {
                    if (Langue.IsAnglais()) message = message + "This customer's sales history from " + ((DateTime)date_fin_precedente).AddDays(1).ToLongDateString() + " to " + date_fin.ToLongDateString() + " will remain associated with " + (banniere_precedente.Id == 0 ? "no buying group / territory." : "the " + banniere_precedente.DescriptionAn + " buying group / territory.");
                    else message = message + "L'historique des ventes du " + ((DateTime)date_fin_precedente).AddDays(1).ToLongDateString() + " au " + date_fin.ToLongDateString() + " de ce client restera associé à " + (banniere_precedente.Id == 0 ? "aucune bannière / territoire" : "la bannière / territoire " + banniere_precedente.DescriptionFr) + ".";
                }
                else
                {
                    if (Langue.IsAnglais()) message = message + "This customer's sales history until " + date_fin.ToLongDateString() + " will remain associated with " + (banniere_precedente.Id == 0 ? "no buying group." : "the " + banniere_precedente.DescriptionAn + " buying group.");
                    else message = message + "L'historique des ventes jusqu'au " + date_fin.ToLongDateString() + " de ce client restera associé à " + (banniere_precedente.Id == 0 ? "aucune bannière / territoire" : "la bannière / territoire " + banniere_precedente.DescriptionFr) +  ".";
                }
                message = message + Environment.NewLine + Environment.NewLine + (Langue.IsAnglais() ? "Do you wish to continue ?" : "Désirez-vous continuer ?");

                // Answering No returns before anything is written.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                // Set only after confirmation, for the writes that follow.
                this.Cursor = Cursors.AppStarting;

                // On recherche la bannière
                TypeEntite banniere = ((List<TypeEntite>)cmbBanniere.DataSource).Find(b => string.Equals(Langue.IsAnglais() ? b.DescriptionAn : b.DescriptionFr, banniere_actuelle, StringComparison.CurrentCultureIgnoreCase));

                // banniere is null when the typed text matches no list entry. In that case a
                // new group type is created from the typed text before it is assigned.
                if (banniere != null) client.UpdateBanniere(banniere.Id, dtpDate.Date);
                else if (!string.IsNullOrWhiteSpace(cmbBanniere.Text))
                {
                    // Creates the group from the trimmed typed text, used as both descriptions,
                    // and its Id is read after Insert to assign it.
                    banniere = new TypeEntite(0, cmbBanniere.Text.Trim(), cmbBanniere.Text.Trim(), TypesEntite.banniere);
                    banniere.Insert();
                    client.UpdateBanniere(banniere.Id, dtpDate.Date);
                }

                // Records the previous group (Id 0 for the blank entry) ending on date_fin,
                // inserting it only when Exist returns false.
                Client.HistoriqueBanniere historique = new Client.HistoriqueBanniere(client.IdClient, banniere_precedente.Id, date_fin);
                if (!historique.Exist()) historique.Insert();

                // Gets the same earlier end date, possibly null, that set the date range shown in
                // the confirmation.
                historique.UpdateTransaction(date_fin_precedente);

                this.Cursor = Cursors.Default;

                Close();
            }
        }

        /// <summary>
        /// Changing the previous group updates the note at once.
        /// </summary>
        private void cmbBannierePrecedente_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValiderBannierePrecedente();
        }

        // Événement click item de menu pour retirer du client actuel
        private void qitmRetirerBanniereEnCours_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Removing needs only a valid date, not a new group.
            if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
            {
                string message;

                if (Langue.IsAnglais()) message = "Make sure to select the effective date";
                else message = "Assurez-vous de sélectionner la date d'entrée en vigueur";

                MessageBox.Show(message, "Attention");
            }
            else
            {
                // Same end date, previous group and earlier history lookup as in Save.
                DateTime date_fin = dtpDate.Date.AddDays(-1);
                TypeEntite banniere_precedente = (TypeEntite)cmbBannierePrecedente.SelectedItem;
                List<Client.HistoriqueBanniere> liste = Singleton.GetInstance.GetDatabase.GetClient.GetHistoriqueBanniere(client.IdClient).OrderByDescending(b => b.DateFin).ToList();
                Client.HistoriqueBanniere e_historique = liste.Find(b => b.DateFin.Date < date_fin.Date);
                DateTime? date_fin_precedente = null;
                if (e_historique != null) date_fin_precedente = e_historique.DateFin;

                string message;

                if (date_fin_precedente != null)
                {
                    if (Langue.IsAnglais()) message = "This customer's sales history from " + ((DateTime)date_fin_precedente).AddDays(1).ToLongDateString() + " to " + date_fin.ToLongDateString() + " will remain associated with " + (banniere_precedente.Id == 0 ? "no buying group / territory." : "the " + banniere_precedente.DescriptionAn + " buying group / territory.");
                    else message = "L'historique des ventes du " + ((DateTime)date_fin_precedente).AddDays(1).ToLongDateString() + " au " + date_fin.ToLongDateString() + " de ce client restera associé à " + (banniere_precedente.Id == 0 ? "aucune bannière  / territoire" : "la bannière / territoire " + banniere_precedente.DescriptionFr) +  ".";
                }
                else
                {
                    if (Langue.IsAnglais()) message = "This customer's sales history until " + date_fin.ToLongDateString() + " will remain associated with " + (banniere_precedente.Id == 0 ? "no buying group / territoire." : "the " + banniere_precedente.DescriptionAn + " buying group / territory.");
                    else message = "L'historique des ventes jusqu'au " + date_fin.ToLongDateString() + " de ce client restera associé à " + (banniere_precedente.Id == 0 ? "aucune bannière / territoire" : "la bannière / territoire " + banniere_precedente.DescriptionFr) + ".";
                }
                // Appended with a space in the same paragraph, unlike Save's blank-line layout.
                if (Langue.IsAnglais()) message = message + " Do you want to remove this customer from their current buying group ?";
                else message = message + " Désirez-vous retirer ce client de sa bannière actuelle ?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                this.Cursor = Cursors.AppStarting;

                // Removes the client's group as of the effective date, then records history
                // exactly as Save does.
                client.DeleteBanniere(dtpDate.Date);
                Client.HistoriqueBanniere historique = new Client.HistoriqueBanniere(client.IdClient, banniere_precedente.Id, date_fin);
                if (!historique.Exist()) historique.Insert();

                historique.UpdateTransaction(date_fin_precedente);

                this.Cursor = Cursors.Default;

                Close();
            }
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container owns the tool items created with it, so disposing it disposes them
            // too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///  Méthode requise pour la prise en charge du concepteur - ne pas modifier
        ///  le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClientChangementBanniere));
            qRibbonCaption1 = new QRibbonCaption();
            qToolBar1 = new QToolBar();
            qitmQuitter = new QToolItem(components);
            qitmEnregistrer = new QToolItem(components);
            label1 = new Label();
            cmbBanniere = new ComboBox();
            label2 = new Label();
            dtpDate = new ControlesRensatix.ChoixDate();
            cmbBannierePrecedente = new ComboBox();
            label3 = new Label();
            lblBannierePrecedente = new Label();
            qToolBar2 = new QToolBar();
            qitmRetirerBanniereEnCours = new QToolItem(components);
            ((ISupportInitialize)qRibbonCaption1).BeginInit();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(443, 28);
            qRibbonCaption1.TabIndex = 41;
            qRibbonCaption1.Text = "Changement de bannière / territoire";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new System.Drawing.Point(-1, 27);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new System.Drawing.Size(172, 30);
            qToolBar1.TabIndex = 42;
            qToolBar1.TabStop = false;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new QMenuItem[] { qitmQuitter, qitmEnregistrer });
            // 
            // qitmQuitter
            // 
            qitmQuitter.Icon = (System.Drawing.Icon)resources.GetObject("qitmQuitter.Icon");
            qitmQuitter.Title = "Annuler";
            qitmQuitter.MenuItemActivated += qitmQuitter_MenuItemActivated;
            // 
            // qitmEnregistrer
            // 
            qitmEnregistrer.Enabled = false;
            qitmEnregistrer.Icon = (System.Drawing.Icon)resources.GetObject("qitmEnregistrer.Icon");
            qitmEnregistrer.Title = "Enregistrer";
            qitmEnregistrer.MenuItemActivated += qitmEnregistrer_MenuItemActivated;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(19, 80);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(161, 15);
            label1.TabIndex = 43;
            label1.Text = "Nouvelle bannière / territoire";
            // 
            // cmbBanniere
            // 
            cmbBanniere.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbBanniere.AutoCompleteSource = AutoCompleteSource.CustomSource;
            cmbBanniere.DropDownWidth = 300;
            cmbBanniere.FormattingEnabled = true;
            cmbBanniere.Location = new System.Drawing.Point(22, 98);
            cmbBanniere.Name = "cmbBanniere";
            cmbBanniere.Size = new System.Drawing.Size(180, 23);
            cmbBanniere.TabIndex = 44;
            cmbBanniere.TextChanged += cmbBanniere_TextChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(235, 80);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(141, 15);
            label2.TabIndex = 45;
            label2.Text = "Date d'entrée en vigueur";
            // 
            // dtpDate
            // 
            dtpDate.CalendrierOuvert = false;
            dtpDate.Date = new DateTime(2025, 2, 11, 0, 0, 0, 0);
            dtpDate.DateSaisie = null;
            dtpDate.DateTexte = null;
            dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpDate.FormatAfficheDate = null;
            dtpDate.Location = new System.Drawing.Point(238, 98);
            dtpDate.MinimumSize = new System.Drawing.Size(23, 23);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new System.Drawing.Size(163, 23);
            dtpDate.TabIndex = 46;
            // 
            // cmbBannierePrecedente
            // 
            cmbBannierePrecedente.AutoCompleteSource = AutoCompleteSource.CustomSource;
            cmbBannierePrecedente.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBannierePrecedente.DropDownWidth = 300;
            cmbBannierePrecedente.FormattingEnabled = true;
            cmbBannierePrecedente.Location = new System.Drawing.Point(22, 158);
            cmbBannierePrecedente.Name = "cmbBannierePrecedente";
            cmbBannierePrecedente.Size = new System.Drawing.Size(180, 23);
            cmbBannierePrecedente.TabIndex = 48;
            cmbBannierePrecedente.SelectedIndexChanged += cmbBannierePrecedente_SelectedIndexChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(19, 140);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(184, 15);
            label3.TabIndex = 47;
            label3.Text = "Précédent(e) bannière / territoire";
            // 
            // lblBannierePrecedente
            // 
            lblBannierePrecedente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            lblBannierePrecedente.Location = new System.Drawing.Point(19, 184);
            lblBannierePrecedente.Name = "lblBannierePrecedente";
            lblBannierePrecedente.Size = new System.Drawing.Size(360, 30);
            lblBannierePrecedente.TabIndex = 49;
            // 
            // qToolBar2
            // 
            qToolBar2.Configuration.CanClose = false;
            qToolBar2.Configuration.CanCustomize = false;
            qToolBar2.Configuration.CanMove = false;
            qToolBar2.Location = new System.Drawing.Point(177, 27);
            qToolBar2.Name = "qToolBar2";
            qToolBar2.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar2.RequestedPosition = 2;
            qToolBar2.RowIndex = 0;
            qToolBar2.Size = new System.Drawing.Size(256, 30);
            qToolBar2.TabIndex = 50;
            qToolBar2.TabStop = false;
            qToolBar2.Text = "Outils";
            qToolBar2.ToolBarIndex = 0;
            qToolBar2.ToolItems.AddRange(new QMenuItem[] { qitmRetirerBanniereEnCours });
            // 
            // qitmRetirerBanniereEnCours
            // 
            qitmRetirerBanniereEnCours.Icon = (System.Drawing.Icon)resources.GetObject("qitmRetirerBanniereEnCours.Icon");
            qitmRetirerBanniereEnCours.Title = "Retirer de la bannière / territoire actuel";
            qitmRetirerBanniereEnCours.MenuItemActivated += qitmRetirerBanniereEnCours_MenuItemActivated;
            // 
            // frmClientChangementBanniere
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(443, 220);
            Controls.Add(lblBannierePrecedente);
            Controls.Add(cmbBannierePrecedente);
            Controls.Add(label3);
            Controls.Add(dtpDate);
            Controls.Add(label2);
            Controls.Add(cmbBanniere);
            Controls.Add(label1);
            Controls.Add(qRibbonCaption1);
            Controls.Add(qToolBar1);
            Controls.Add(qToolBar2);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            Name = "frmClientChangementBanniere";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Changement de bannière / territoire";
            ((ISupportInitialize)qRibbonCaption1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
