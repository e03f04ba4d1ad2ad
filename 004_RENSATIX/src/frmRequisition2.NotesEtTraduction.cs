/*
 * Runs the requisition form's notes grid, its captions and the closing of activity notifications.
 * A shared change handler marks the form as modified and turns on saving and printing. The notes
 * loader refills the grid from the database and resets the note editor. The caption routine sets
 * the text of labels, groups and tabs. A notification routine marks the pending notifications of
 * one activity as handled.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Animation;
using Qios.DevSuite.Components.Drawing;
using Qios.DevSuite.Components.Ribbon;
using System.Timers;
using DevExpress.XtraReports.UI;
using System.Runtime.InteropServices;
using Syncfusion.Pdf;

namespace RENSATIX
{
    public partial class frmRequisition2 : QRibbonForm
    {
        #region Evenement
        /// <summary>
        /// Any checked-state change marks the requisition as modified and enables the save and
        /// print ribbon items; nothing here disables them again.
        /// </summary>
        private void CheckedChangedEvent(object sender, EventArgs e)
        {
            qitmEnregistrer.Enabled = true;
            qitmImprimer.Enabled = true;
            isModify = true;
        }
        #endregion

        #region Notes
        /// <summary>
        /// Rebuilds the notes grid for one requisition after clearing it, so rows never pile up
        /// across calls. Each row holds the title in column 0, the note id in column 1 and an icon
        /// in column 2.
        /// </summary>
        private void ListeNotes(int idRequisition)
        {
            List<Entites.Note_PJ> liste = Entites.Singleton.GetInstance.GetDatabase.GetNotePj.GetListeNotes(idRequisition, Entites.Note_PJ.TypeNote.Requisition);
            dgNotes.Rows.Clear();

            foreach (Entites.Note_PJ item in liste)
            {
                int index = dgNotes.Rows.Add(1);

                dgNotes.Rows[index].Cells[0].Value = item.titre;
                dgNotes.Rows[index].Cells[1].Value = item.idNote;
                // A note whose path equals the empty string gets the pencil icon; any other path
                // value, null included, gets the attachment icon.
                var image = item.path != "" ? Properties.Resources.page_attach : Properties.Resources.pencil;

                dgNotes.Rows[index].Cells[2].Value = image;

            }

            // Leaves no row selected or current, then empties the title, text and file labels so
            // the editor shows no earlier note.
            dgNotes.ClearSelection();
            dgNotes.CurrentCell = null;
            this.txtTitre.Text = "";
            this.rtbNotes.Rtf = "";
            lblNomFichier.Text = "";
            lblChemin.Text = "";
            // Shows the title box again and hides the file-name label before focus moves to the
            // note text.
            txtTitre.Visible = true;
            lblNomFichier.Visible = false;
            rtbNotes.Focus();
        }
        #endregion

        #region Methode

        /// <summary>
        /// Captions come from the en_CA resource strings on every call. Only when
        /// Langue.IsAnglais() is true do five more controls get hard-coded English text; otherwise
        /// they keep their current text.
        /// </summary>
        private void Traduction()
        {
            label1.Text = Strings.en_CA.BonDeRequisition.NoRequistion;
            label4.Text = Strings.en_CA.BonDeRequisition.Fournisseur;
            label6.Text = Strings.en_CA.BonDeRequisition.Reference;
            label3.Text = Strings.en_CA.BonDeRequisition.AppelService;
            label2.Text = Strings.en_CA.BonDeRequisition.NomAdresse;
            label5.Text = Strings.en_CA.BonDeRequisition.BonCommande;
            label9.Text = Strings.en_CA.BonDeRequisition.Client;
            label8.Text = Strings.en_CA.BonDeRequisition.Vendeur;
            label10.Text = Strings.en_CA.BonDeRequisition.NoCredit;
            qitmEtiquette.Title = Strings.en_CA.BonDeRequisition.Etiquette;
            this.Text = Strings.en_CA.BonDeRequisition.BonRequisition;
            groupBox3.Text = Strings.en_CA.BonDeRequisition.Statut;
            groupBox4.Text = Strings.en_CA.BonDeRequisition.ModeRetour;
            groupBox5.Text = Strings.en_CA.BonDeRequisition.FraisMontant;
            label7.Text = Strings.en_CA.BonDeRequisition.TotalItems;
            label18.Text = Strings.en_CA.BonDeRequisition.FraisRetour;//frais Retour
            label12.Text = Strings.en_CA.BonDeRequisition.FraisTransport;
            label19.Text = Strings.en_CA.BonDeRequisition.Exempt;
            label17.Text = Strings.en_CA.BonDeRequisition.Total;
            qTabNotes.Text = Strings.en_CA.BonDeRequisition.NotesPieceJointe;
            qTabProduit.Text = Strings.en_CA.BonDeRequisition.Produit;
            label15.Text = Strings.en_CA.BonDeRequisition.TransportPaye;

            if (Langue.IsAnglais())
            {
                label16.Text = "Carrier";
                radEnCours.Text = "In progress";
                qitmCourriel.Title = "Email";
                labSuivi.Text = "Next follow-up";
                btnTrouverFichier.Text = "Notes and attachments";
            }
        }

        /// <summary>
        /// Fetches the activity's notifications that are not yet handled. Each one is marked
        /// handled by the user in Auth.Usager at the local current time and saved with its own
        /// Update call. An empty list changes nothing.
        /// </summary>
        private void TraiterNotifActiviteComplete(int idactivite)
        {
            List<Entites.Notification> listenotif = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetLstNotificationNonTraiteParIdActivite(idactivite);
            foreach (Entites.Notification item in listenotif)
            {
                item.Traite = true;
                item.TraitePar = Auth.Usager.Id;
                item.DateTraite = DateTime.Now;
                item.Update();
            }
        }
        #endregion
    }
}
