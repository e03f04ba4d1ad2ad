/*
 * Sets up the client form's notes tab for the current activity, all in one method. It first
 * rebuilds the status choices and locks purchase-order notes for users without the needed rights,
 * then clears reminder, recipient and attachment state. When both a client and an activity are
 * selected, it copies the activity's category and type into the form's shared fields and picks one
 * of four column and ribbon layouts by category. It then labels the linked record and, for leads,
 * loads the lead, its last note, that note's attachments and its reminder users. Otherwise it
 * resets the editors and lays out the tab from the type and category the form already holds.
 */
#region

using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using WELMEVEX;
using ControlesRensatix;
using DevExpress.Pdf;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Google.Cloud.Storage.V1;
using MailKit.Net.Imap;
using MailKit.Net.Smtp;
using MailKit.Search;
using MailKit.Security;
using Microsoft.Identity.Client;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using MimeKit;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using File = System.IO.File;
using MailMessage = System.Net.Mail.MailMessage;
using Exception = System.Exception;
using DevExpress.XtraReports.UI;
using System.Resources;
using DevExpress.XtraRichEdit.Drawing;
using DevExpress.XtraBars.Localization;

#endregion

namespace RENSATIX.Comptabilite
{
    public partial class frmClient: QRibbonForm
    {

        /// <summary>
        /// Reads and writes many frmClient fields that other code shares: currentType,
        /// currentCategory, currentStatut, currentIdType, noteEnCours, lstUsagers, stringPJ,
        /// referenceTransaction and the changed flags. The purchase-order check and the status list
        /// run before the selected-activity test. They use the currentType and currentIdType held
        /// on entry, not values taken from ActiviteEnCours.
        /// </summary>
        void fill_note()
        {
            // On a purchase order, users without the order-manager right get read-only notes. That
            // applies unless they are the order's seller, are on that seller's team, or are the
            // seller of the transaction linked through ReferenceRensatix.
            if (currentType == (int)Client.Activite.TypeActivite.boncommande && !Singleton.GetInstance.GetDatabase.GetCrm.UsagerResponsableCommande())
            {
                // The order is fetched by currentIdType as held on entry. Its Vendeur and
                // ReferenceRensatix drive the three ownership tests below.
                CommandeFournisseur commande = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(currentIdType);

                Transaction transactionLiee = null;
                // A ReferenceRensatix of zero or less means no linked transaction. transactionLiee
                // then stays null and the seller-of-transaction test passes through its null
                // guard.
                if (commande.ReferenceRensatix > 0)
                {
                    // The linked transaction is fetched by its reference number, not by a row id.
                    transactionLiee = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(commande.ReferenceRensatix);
                }
                if (commande.Vendeur != Auth.Usager.Id && !Singleton.GetInstance.GetDatabase.GetUsager.UsagerEstDansEquipe(commande.Vendeur) && (transactionLiee == null || transactionLiee.IdUsagerVendeur != Auth.Usager.Id))
                {
                    // The method only locks these controls. Nothing in it restores the save item's
                    // visibility, re-enables btnAjouterRDV or clears ReadOnly on txtMessageNote,
                    // so those stay as set here for later calls unless other code resets them.
                    qitmEnregistrerSuivisNotes.Visibility = BarItemVisibility.Never;
                    btnAjouterRDV.Enabled = false;
                    txtMessageNote.ReadOnly = true;
                    txtMessageNote.BackColor = SystemColors.ButtonFace;
                }

                // In this restricted branch, lstCaptionStatut takes the update status set while
                // the bar entries come from the purchase-order status set. In the next branch both
                // come from the purchase-order set.
                lstCaptionStatut = Client.Activite.GetStatutUpdateToString().ToList();
                barStatut.Strings.Clear();
                // The statuses are sorted with the default string comparer, then the first two
                // entries swap places. For example, sorted ["A","B","C"] becomes ["B","A","C"].
                // The source must give at least two strings, or reading index 1 throws
                // IndexOutOfRangeException.
                string[] strArrayOrdered = Client.Activite.GetStatutAvecBonCommandeToString().OrderBy(i => i).ToArray();
                string strFacturable = strArrayOrdered[0];
                strArrayOrdered[0] = strArrayOrdered[1];
                strArrayOrdered[1] = strFacturable;
                barStatut.Strings.AddRange(strArrayOrdered);
            }
            else if (currentType == (int)Client.Activite.TypeActivite.boncommande)
            {
                // Users with the order-manager right get the purchase-order status set for both
                // the caption list and the bar, with no read-only restriction.
                lstCaptionStatut = Client.Activite.GetStatutAvecBonCommandeToString().ToList();
                barStatut.Strings.Clear();
                string[] strArrayOrdered = Client.Activite.GetStatutAvecBonCommandeToString().OrderBy(i => i).ToArray();
                string strFacturable = strArrayOrdered[0];
                strArrayOrdered[0] = strArrayOrdered[1];
                strArrayOrdered[1] = strFacturable;
                barStatut.Strings.AddRange(strArrayOrdered);
            }
            else
            {
                // Any type other than purchase order uses the update status set, with the same
                // sort-then-swap order.
                lstCaptionStatut = Client.Activite.GetStatutUpdateToString().ToList();
                barStatut.Strings.Clear();
                string[] strArrayOrdered = Client.Activite.GetStatutUpdateToString().OrderBy(i => i).ToArray();
                string strFacturable = strArrayOrdered[0];
                strArrayOrdered[0] = strArrayOrdered[1];
                strArrayOrdered[1] = strFacturable;
                barStatut.Strings.AddRange(strArrayOrdered);
            }

            // Reminder text, reminder users and destination user are cleared before any activity
            // data loads, so values from the activity shown before do not carry over.
            // completeClicked is reset for the same reason.
            barRappel.EditValue = "";
            barRappelUsagers.EditValue = "";
            barUsagerDestination.EditValue = string.Empty;
            completeClicked = false;

            ///************ Pièce jointe notes *************
            pgeGroupPiecesJointeNotes.ItemLinks.Clear();
            // Clearing the links and stringPJ and hiding the ribbon leaves the attachment strip
            // empty. Only the lead branch below adds files back.
            stringPJ = "";
            pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            //********************************************

            if (clientEnCours != null && ActiviteEnCours != null)
            {
                // The search filters for reference, email, modification date and reminder date are
                // emptied on every load.
                txtSearchRefTransac.ResetText();
                txtEmailFiltres.ResetText();
                txtDateModifSearch.ResetText();
                txtDateRappelSearch.ResetText();
                // This caption uses currentStatut as it stood on entry, before it is set to -1
                // below. For a loaded lead it is replaced later by the last note's status.
                barStatut.Caption = Client.Activite.TypeStatut((Client.Activite.Status)currentStatut);
                // These visibility choices read currentType and currentCategory before they are
                // refreshed from ActiviteEnCours just after, so they follow the values held on
                // entry. bonRetour, bonRetourClient, appelService and prDevis hide and disable the
                // message box and collapse the splitter to zero. Every other case shows the box
                // with a 79-pixel top pane.
                if (currentType == (int)Client.Activite.TypeActivite.bonRetour || currentType == (int)Client.Activite.TypeActivite.bonRetourClient || currentType == (int)Client.Activite.TypeActivite.appelService)
                {
                    txtMessageNote.Enabled = false;
                    txtMessageNote.Visible = false;
                    splitMessContainer.SplitterDistance = 0;
                }
                else
                {
                    if (currentCategory == (int)Client.Activite.Category.prDevis)
                    {
                        txtMessageNote.Enabled = false;
                        txtMessageNote.Visible = false;
                        splitMessContainer.SplitterDistance = 0;
                    }
                    else
                    {
                        txtMessageNote.Enabled = true;
                        txtMessageNote.Visible = true;
                        splitMessContainer.SplitterDistance = 79;
                    }
                }

                // Only now are the shared fields taken from ActiviteEnCours. currentStatut goes to
                // -1, which only the lead branch replaces with a real note status.
                currentCategory = (int)ActiviteEnCours.Categorie;
                currentStatut = -1;
                currentType = (int)ActiviteEnCours.TypeAct;

                // Every category at or above nouveauLead, except prDevis, is folded into
                // nouveauLead. For example, a value of nouveauLead + 2 that is not prDevis becomes
                // nouveauLead and gets the lead layout and panel. The category caption is
                // rewritten only when this folding runs.
                if (currentCategory >= (int)Client.Activite.Category.nouveauLead && currentCategory != (int)Client.Activite.Category.prDevis)
                {
                    currentCategory = (int)Client.Activite.Category.nouveauLead;
                    barCategorieSuivi.Caption = Client.Activite.TypeCategory((Client.Activite.Category)currentCategory);
                }
                // Four layouts follow, chosen by the folded category. prDevis shows the
                // appointment columns with headers, including modified, RV status, date-time,
                // place, participants and end date. It hides the status and category bar links,
                // ribbonPageGroup2, the reminder date and the reminder users, and turns the
                // follow-up filter off.
                if (currentCategory == (int)Client.Activite.Category.prDevis)
                {
                    if (!Langue.IsAnglais()) dtpDateRappelSuivisNotes.Caption = "Date de" + Environment.NewLine + "rendez-vous";
                    else dtpDateRappelSuivisNotes.Caption = "Appointment date";
                    ColDateFin.Visible = true;
                    dgvNotesShow.Columns["ColModifie"].Visible = true;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = true;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = true;
                    dgvNotesShow.Columns["ColLieu"].Visible = true;
                    dgvNotesShow.Columns["ColParticipants"].Visible = true;
                    dgvNotesShow.Columns["ColStatutNote"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = false;
                    dgvNotesShow.Columns["ColDateNote"].Visible = false;
                    dgvNotesShow.Columns["ColModif"].Visible = false;
                    dgvNotesShow.Columns["ColPieceJointe"].Visible = false;
                    ColFact.Visible = false;
                    ColDelete.Visible = false;
                    barStatut.Links[0].Visible = false;
                    barCategorieSuivi.Links[0].Visible = false;
                    ribbonPageGroup2.Visible = false;
                    AddCourrielsToRibbon4();
                    dgvNotesShow.ColumnHeadersVisible = true;
                    dtpDateRappelSuivisNotes.Links[0].Visible = false;
                    barRappelUsagers.Links[0].Visible = false;
                    ActiverFiltreSuivi(false);
                }
                else if (currentCategory == (int)Client.Activite.Category.nouveauLead)
                {
                    // The lead layout shows the note status, date and modification columns without
                    // attachments or headers. It shows the status bar link but hides the category
                    // link, adds the email items and turns the filter off.
                    if (!Langue.IsAnglais()) dtpDateRappelSuivisNotes.Caption = "Prochain suivi";
                    else dtpDateRappelSuivisNotes.Caption = "Next follow-up";
                    ColDateFin.Visible = false;
                    dgvNotesShow.Columns["ColModifie"].Visible = false;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                    dgvNotesShow.Columns["ColLieu"].Visible = false;
                    dgvNotesShow.Columns["ColParticipants"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNote"].Visible = true;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = true;
                    dgvNotesShow.Columns["ColDateNote"].Visible = true;
                    dgvNotesShow.Columns["ColModif"].Visible = true;
                    dgvNotesShow.Columns["ColPieceJointe"].Visible = false;
                    ColFact.Visible = false;
                    ColDelete.Visible = false;
                    dgvNotesShow.ColumnHeadersVisible = false;
                    barCategorieSuivi.Links[0].Visible = false;
                    barStatut.Links[0].Visible = true;
                    ribbonPageGroup2.Visible = true;
                    AddCourrielsToRibbon4();
                    dtpDateRappelSuivisNotes.Links[0].Visible = true;
                    barRappelUsagers.Links[0].Visible = true;
                    ActiverFiltreSuivi(false);
                }
                else if (currentCategory == (int)Client.Activite.Category.aucun)
                {
                    // The aucun layout shows only the attachment column and ColFact among these
                    // columns, offers ColDelete to administrators, hides status, category and
                    // ribbonPageGroup2, and turns the filter on.
                    if (!Langue.IsAnglais()) dtpDateRappelSuivisNotes.Caption = "Date activité";
                    else dtpDateRappelSuivisNotes.Caption = "Activity date";
                    ColDateFin.Visible = false;
                    dgvNotesShow.Columns["ColModifie"].Visible = false;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                    dgvNotesShow.Columns["ColLieu"].Visible = false;
                    dgvNotesShow.Columns["ColParticipants"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNote"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = false;
                    dgvNotesShow.Columns["ColDateNote"].Visible = false;
                    dgvNotesShow.Columns["ColModif"].Visible = false;
                    dgvNotesShow.Columns["ColPieceJointe"].Visible = true;
                    ColFact.Visible = true;
                    if (Auth.Usager.Permissions.Administrator)
                    {
                        ColDelete.Visible = true;
                    }
                    barCategorieSuivi.Links[0].Visible = false;
                    barStatut.Links[0].Visible = false;
                    ribbonPageGroup2.Visible = false;
                    AddCourrielsToRibbon4();
                    dgvNotesShow.ColumnHeadersVisible = false;
                    dtpDateRappelSuivisNotes.Links[0].Visible = true;
                    barRappelUsagers.Links[0].Visible = true;
                    ActiverFiltreSuivi(true);
                }
                else
                {
                    // Every remaining category shows the note columns with attachments and both
                    // the category and status bar links, and turns the filter on. This is the only
                    // layout here that removes the email items from ribbon 4 instead of adding
                    // them.
                    if (!Langue.IsAnglais()) dtpDateRappelSuivisNotes.Caption = "Prochain suivi";
                    else dtpDateRappelSuivisNotes.Caption = "Next follow-up";
                    ColDateFin.Visible = false;
                    dgvNotesShow.Columns["ColModifie"].Visible = false;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                    dgvNotesShow.Columns["ColLieu"].Visible = false;
                    dgvNotesShow.Columns["ColParticipants"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNote"].Visible = true;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = true;
                    dgvNotesShow.Columns["ColDateNote"].Visible = true;
                    dgvNotesShow.Columns["ColModif"].Visible = true;
                    dgvNotesShow.Columns["ColPieceJointe"].Visible = true;
                    ColFact.Visible = false;
                    ColDelete.Visible = false;
                    dgvNotesShow.ColumnHeadersVisible = false;
                    barCategorieSuivi.Links[0].Visible = true;
                    barStatut.Links[0].Visible = true;
                    ribbonPageGroup2.Visible = true;
                    RemoveCourrielsToRibbon4();
                    dtpDateRappelSuivisNotes.Links[0].Visible = true;
                    barRappelUsagers.Links[0].Visible = true;
                    ActiverFiltreSuivi(true);
                }
                // Leads show panelLead in place of the message split container. The
                // premiereSelection test at the end can still hide both.
                if (currentCategory == (int)Client.Activite.Category.nouveauLead)
                {
                    splitMessContainer.Visible = false;
                    panelLead.Visible = true;
                }
                else
                {
                    splitMessContainer.Visible = true;
                    panelLead.Visible = false;
                }


                // An IdTypeActivite above zero marks an activity tied to a record. The label reads
                // prefix, type text, then "#" and that record's number, in the colour from
                // Methodes.GetCouleurRensatix and the bfont font. For example, a transaction whose
                // reference is 1042 ends with "#1042". A type matching none of the six cases keeps
                // its old label text but still gets the colour and font.
                if (ActiviteEnCours.IdTypeActivite > 0)
                {
                    if (currentType == (int)Client.Activite.TypeActivite.transaction)
                    {
                        // For a transaction the number comes from GetReferenceParTransac rather
                        // than the id itself. The transaction toggle becomes checked and bold.
                        labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + Convert.ToString(Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(ActiviteEnCours.IdTypeActivite));
                        barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Bold);
                        barTransaction.Checked = true;
                        barActiviteGenerales.Checked = false;
                        // ColFact is hidden for transaction, echantillon and boncommande links,
                        // overriding the aucun layout that showed it.
                        ColFact.Visible = false;
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.bonRetour)
                    {
                        // The other linked types uncheck both toggles and make the transaction
                        // toggle regular weight. Their number comes from Numero, numero,
                        // IdEchantillon or NoCommande, depending on the record class cast to.
                        labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + ((Requisitions)Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite)).Numero.ToString();
                        barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                        barTransaction.Checked = false;
                        barActiviteGenerales.Checked = false;
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.bonRetourClient)
                    {
                        labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + ((RequisitionFournisseur)Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite)).Numero.ToString();
                        barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                        barTransaction.Checked = false;
                        barActiviteGenerales.Checked = false;
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.appelService)
                    {
                        labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + ((AppelService)Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ActiviteEnCours.IdTypeActivite)).numero.ToString();
                        barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                        barTransaction.Checked = false;
                        barActiviteGenerales.Checked = false;
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.echantillon)
                    {
                        labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + ((Echantillons)Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(ActiviteEnCours.IdTypeActivite)).IdEchantillon.ToString();
                        barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                        barTransaction.Checked = false;
                        barActiviteGenerales.Checked = false;
                        ColFact.Visible = false;
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.boncommande)
                    {
                        labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct) + " #" + ((CommandeFournisseur)Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite)).NoCommande;
                        barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                        barTransaction.Checked = false;
                        barActiviteGenerales.Checked = false;
                        ColFact.Visible = false;
                    }
                    labTextType.ForeColor = Methodes.GetCouleurRensatix();
                    labTextType.Font = bfont;
                    barActiviteGenerales.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                }
                else
                {
                    // With no linked record, the plain type text appears in black with
                    // notesGenerales, and the general-activity toggle is checked and bold.
                    labTextType.Text = Client.Activite.TypeActiviteString(ActiviteEnCours.TypeAct);
                    labTextType.Font = notesGenerales;
                    labTextType.ForeColor = Color.Black;
                    barActiviteGenerales.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Bold);
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = true;
                }
                // The note tab is brought forward whenever an activity is selected.
                customTabCtrl1.SelectedTab = tabNote;

                ///************ Pièce jointe notes *************
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                // Cleared a second time so that only the lead branch below can repopulate the
                // attachment strip.
                stringPJ = "";

                // This second pass over the same link stores the record number as text in
                // ActiviteEnCours.ReferenceTransaction. Only transaction links also set
                // referenceTransaction, barStaticTransaction and labTypeTransaction; the other
                // linked types leave those three as they were.
                if (ActiviteEnCours.IdTypeActivite > 0)
                {
                    if (currentType == (int)Client.Activite.TypeActivite.transaction)
                    {
                        ActiviteEnCours.ReferenceTransaction = (Convert.ToString(Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(ActiviteEnCours.IdTypeActivite)));
                        referenceTransaction = Convert.ToInt32(ActiviteEnCours.ReferenceTransaction);
                        barStaticTransaction.Caption = "Transaction #" + referenceTransaction.ToString();

                        // The transaction is fetched again, this time by id, only to read its type
                        // text for labTypeTransaction.
                        Transaction t = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(ActiviteEnCours.IdTypeActivite);
                        labTypeTransaction.Text = t.TypeTransactionToString();
                        labTypeTransaction.Visible = true;
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.bonRetour)
                    {
                        ActiviteEnCours.ReferenceTransaction = (((Requisitions)Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite)).Numero.ToString());
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.bonRetourClient)
                    {
                        ActiviteEnCours.ReferenceTransaction = (((RequisitionFournisseur)Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite)).Numero.ToString());
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.appelService)
                    {
                        ActiviteEnCours.ReferenceTransaction = ((AppelService)Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ActiviteEnCours.IdTypeActivite)).numero.ToString();
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.echantillon)
                    {
                        ActiviteEnCours.ReferenceTransaction = ((Echantillons)Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(ActiviteEnCours.IdTypeActivite)).IdEchantillon.ToString();
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.boncommande)
                    {
                        ActiviteEnCours.ReferenceTransaction = ((CommandeFournisseur)Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite)).NoCommande;
                    }
                }
                else
                {
                    // An unlinked activity clears the transaction type label, sets
                    // referenceTransaction to 0 and blanks the static caption.
                    labTypeTransaction.ResetText();
                    labTypeTransaction.Visible = false;
                    referenceTransaction = 0;
                    barStaticTransaction.Caption = "";
                }

                // The billing checkbox is unchecked on every selected-activity load.
                chkAfficherFacturation.Checked = false;
                // This test reads the enum on ActiviteEnCours, not the folded currentCategory.
                // Only a category exactly equal to nouveauLead loads lead data. A category folded
                // into nouveauLead above gets the lead layout, but noteEnCours is null and the
                // lead editors are not touched.
                if (ActiviteEnCours.Categorie == Client.Activite.Category.nouveauLead)
                {
                    // If no lead row exists, both lead combos go to their first entry, the lead
                    // message is blanked and noteEnCours becomes null.
                    Client.Activite.Lead l = Singleton.GetInstance.GetDatabase.GetClient.GetLeadParIdActivite(ActiviteEnCours.IdActivite);
                    if (l != null)
                    {
                        // noteEnCours becomes the activity's most recent note. Its attachments,
                        // status, date and reminders fill the editors below.
                        noteEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(ActiviteEnCours.IdActivite);
                        // When the note has attachments, Methodes.AjouterPieceJointe adds its file
                        // list to ribbonPiecesJointeNotes with icons from imageListPJExtension.
                        // Otherwise the strip is cleared and hidden.
                        if (noteEnCours.hasPieceJointe)
                        {
                            Methodes.AjouterPieceJointe(Singleton.GetInstance.GetDatabase.GetClient.GetLstPieceJointe(noteEnCours.IdNote), ribbonPiecesJointeNotes, pgeGroupPiecesJointeNotes, imageListPJExtension);

                        }
                        else
                        {
                            pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                            stringPJ = "";
                            pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
                        }

                        // currentStatut and the status caption now follow the last note, replacing
                        // the -1 set earlier.
                        currentStatut = (int)noteEnCours.StatutNote;
                        barStatut.Caption = Client.Activite.TypeStatut((Client.Activite.Status)currentStatut);

                        // lstUsagers is rebuilt from scratch on each load, so only this note's
                        // reminder users remain in it.
                        List<Client.Note.Rappel> rlstRappel = Singleton.GetInstance.GetDatabase.GetClient.GetLstUsagersRappel(noteEnCours.IdNote);
                        lstUsagers = new List<Usager>();
                        if(rlstRappel.Count > 0)
                            dtpDateRappelSuivisNotes.EditValue = rlstRappel.ElementAt(0).Date_Rappel;
                        // changerActivite is raised just around this assignment and lowered right
                        // after. The no-selection branch uses the same bracket when it clears the
                        // date.
                        changerActivite = true;
                        if (noteEnCours.DateNote != null)
                            dtpDateRappelSuivisNotes.EditValue = (noteEnCours.DateNote);
                        else
                            dtpDateRappelSuivisNotes.EditValue = "";
                        changerActivite = false;

                        // The loop skips the current user. Each other user goes into lstUsagers,
                        // is appended to rappel as NomUsager plus ";", and appears in the supertip
                        // as first and last name plus ", ". For example, two other users a and b
                        // give "a;b;". If every reminder belongs to the current user, rappel stays
                        // empty and the editor gets "".
                        string rappel = string.Empty;
                        barRappelUsagers.SuperTip.Items.Clear();
                        foreach (Client.Note.Rappel rappelUsager in rlstRappel)
                        {
                            if (rappelUsager.IdUsager_Rappel != Auth.Usager.Id)
                            {
                                Usager u = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(rappelUsager.IdUsager_Rappel);
                                lstUsagers.Add(u);
                                rappel += string.Format("{0};", u.NomUsager);
                                barRappelUsagers.SuperTip.Items.Add(u.Prenom + " " + u.Nom + ", ");
                            }
                        }
                        if (rlstRappel.Count > 0)
                            barRappelUsagers.EditValue = rappel;
                        else
                        {
                            barRappelUsagers.EditValue = "";
                        }

                        // The combos are selected by the integer value of the lead's typeLead and
                        // ProvenanceLead enums.
                        cmbLeadType.SelectedValue = (int)l.typeLead;
                        cmbProvenance.SelectedValue = (int)l.ProvenanceLead;

                        txtMessageLead.Text = l.message;
                        // The creator's name comes from GetUsagerNomParId, and the creation date
                        // is shown as a short date string.
                        if (Langue.IsAnglais()) labUsager.Text = "User: " + Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(l.IdUsager);
                        else labUsager.Text = "Usager: " + Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(l.IdUsager);
                        labDate.Text = l.DateCreation.ToShortDateString();
                        // Just after loading, the rappelChanged and rappelUsagersChanged flags are
                        // cleared, and statutNote mirrors the loaded note's status.
                        rappelChanged = false;
                        rappelUsagersChanged = false;
                        statutNote = (int) noteEnCours.StatutNote;
                    }
                    else
                    {
                        cmbLeadType.SelectedIndex = 0;
                        cmbProvenance.SelectedIndex = 0;
                        txtMessageLead.Text = "";
                        noteEnCours = null;
                    }
                }
                else
                {
                    // Any activity that is not a lead has no current note.
                    noteEnCours = null;
                }

                // premiereSelection hides both the message area and the lead panel, overriding the
                // category-based choice made above.
                if (premiereSelection)
                {
                    splitMessContainer.Visible = false;
                    panelLead.Visible = false;
                }
            }
            else
            {
                // With no client or no activity selected, the note, billing checkbox, transaction
                // type label and attachment strip are all reset.
                noteEnCours = null;
                chkAfficherFacturation.Checked = false;
                labTypeTransaction.ResetText();
                labTypeTransaction.Visible = false;

                ///************ Pièce jointe notes *************
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
                //********************************************

                changerActivite = true;
                // The date editor is cleared inside the changerActivite bracket, then the reminder
                // users and destination user are blanked.
                dtpDateRappelSuivisNotes.EditValue = "";
                changerActivite = false;
                barRappelUsagers.EditValue = "";
                barUsagerDestination.EditValue = string.Empty;

                // currentType and currentCategory are not refreshed in this branch. The label and
                // layout follow the values already on the form, and linked records are looked up
                // by currentIdType.
                currentStatut = -1;
                labTextType.Text = Client.Activite.TypeActiviteString((Client.Activite.TypeActivite)currentType);
                labTextType.Font = notesGenerales;
                labTextType.ForeColor = Color.Black;
                // Each linked type fetches its record by currentIdType and shows the same number
                // field as in the selected branch. Any other type, activiteGenerales included,
                // falls through to the plain general label in black.
                if (currentType == (int)Client.Activite.TypeActivite.transaction)
                {
                    labTextType.Text = "Activité liée à: " + Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.transaction) + " #" + Convert.ToString(Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(currentIdType));
                    labTextType.ForeColor = Methodes.GetCouleurRensatix();
                    labTextType.Font = bfont;
                }
                else if (currentType == (int)Client.Activite.TypeActivite.bonRetour)
                {
                    labTextType.Text = "Activité liée à: " + Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.bonRetour) + " #" + ((Requisitions)Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(currentIdType)).Numero.ToString();
                    labTextType.ForeColor = Methodes.GetCouleurRensatix();
                    labTextType.Font = bfont;
                }
                else if (currentType == (int)Client.Activite.TypeActivite.bonRetourClient)
                {
                    labTextType.Text = "Activité liée à: " + Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.bonRetourClient) + " #" + ((RequisitionFournisseur)Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(currentIdType)).Numero.ToString();
                    labTextType.ForeColor = Methodes.GetCouleurRensatix();
                    labTextType.Font = bfont;
                }
                else if (currentType == (int)Client.Activite.TypeActivite.appelService)
                {
                    labTextType.Text = "Activité liée à: " + Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.appelService) + " #" + ((AppelService)Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(currentIdType)).numero.ToString();
                    labTextType.ForeColor = Methodes.GetCouleurRensatix();
                    labTextType.Font = bfont;
                }
                else if (currentType == (int)Client.Activite.TypeActivite.echantillon)
                {
                    labTextType.Text = "Activité liée à: " + Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.echantillon) + " #" + ((Echantillons)Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(currentIdType)).IdEchantillon.ToString();
                    labTextType.ForeColor = Methodes.GetCouleurRensatix();
                    labTextType.Font = bfont;
                }
                else if (currentType == (int)Client.Activite.TypeActivite.boncommande)
                {
                    labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.boncommande) + " #" + ((CommandeFournisseur)Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(currentIdType)).NoCommande;
                    labTextType.ForeColor = Methodes.GetCouleurRensatix();
                    labTextType.Font = bfont;
                }
                else
                {
                    labTextType.Text = Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.activiteGenerales);
                    labTextType.Font = notesGenerales;
                    labTextType.ForeColor = Color.Black;
                }
                // The message box is emptied before the layout is chosen.
                txtMessageNote.ResetText();
                // These are the same four layouts as in the selected branch, but keyed on
                // currentCategory as stored, with no folding. A category above nouveauLead that is
                // neither prDevis nor aucun therefore reaches the last layout.
                if (currentCategory == (int)Client.Activite.Category.prDevis)
                {
                    if (!Langue.IsAnglais()) dtpDateRappelSuivisNotes.Caption = "Date de" + Environment.NewLine + "rendez-vous";
                    else dtpDateRappelSuivisNotes.Caption = "Appointment date";
                    ColDateFin.Visible = false;
                    dgvNotesShow.Columns["ColModifie"].Visible = true;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = true;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = true;
                    dgvNotesShow.Columns["ColLieu"].Visible = true;
                    dgvNotesShow.Columns["ColParticipants"].Visible = true;
                    dgvNotesShow.Columns["ColStatutNote"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = false;
                    dgvNotesShow.Columns["ColDateNote"].Visible = false;
                    dgvNotesShow.Columns["ColModif"].Visible = false;
                    dgvNotesShow.Columns["ColPieceJointe"].Visible = false;
                    ColFact.Visible = false;
                    ColDelete.Visible = false;
                    barStatut.Links[0].Visible = false;
                    barCategorieSuivi.Links[0].Visible = false;
                    ribbonPageGroup2.Visible = false;
                    AddCourrielsToRibbon4();
                    dgvNotesShow.ColumnHeadersVisible = true;
                    dtpDateRappelSuivisNotes.Links[0].Visible = false;
                    barRappelUsagers.Links[0].Visible = false;
                    ActiverFiltreSuivi(false);
                }
                else if (currentCategory == (int)Client.Activite.Category.nouveauLead)
                {
                    if (!Langue.IsAnglais()) dtpDateRappelSuivisNotes.Caption = "Prochain suivi";
                    else dtpDateRappelSuivisNotes.Caption = "Next follow-up";
                    ColDateFin.Visible = false;
                    dgvNotesShow.Columns["ColModifie"].Visible = false;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                    dgvNotesShow.Columns["ColLieu"].Visible = false;
                    dgvNotesShow.Columns["ColParticipants"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNote"].Visible = true;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = true;
                    dgvNotesShow.Columns["ColDateNote"].Visible = true;
                    dgvNotesShow.Columns["ColModif"].Visible = true;
                    dgvNotesShow.Columns["ColPieceJointe"].Visible = false;
                    ColFact.Visible = false;
                    ColDelete.Visible = false;
                    dgvNotesShow.ColumnHeadersVisible = false;
                    barCategorieSuivi.Links[0].Visible = false;
                    barStatut.Links[0].Visible = true;
                    ribbonPageGroup2.Visible = true;
                    AddCourrielsToRibbon4();
                    dtpDateRappelSuivisNotes.Links[0].Visible = true;
                    barRappelUsagers.Links[0].Visible = true;
                    ActiverFiltreSuivi(false);
                }
                else if (currentCategory == (int)Client.Activite.Category.aucun)
                {
                    if (!Langue.IsAnglais()) dtpDateRappelSuivisNotes.Caption = "Date activité";
                    else dtpDateRappelSuivisNotes.Caption = "Activity date";
                    ColDateFin.Visible = false;
                    dgvNotesShow.Columns["ColModifie"].Visible = false;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                    dgvNotesShow.Columns["ColLieu"].Visible = false;
                    dgvNotesShow.Columns["ColParticipants"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNote"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = false;
                    dgvNotesShow.Columns["ColDateNote"].Visible = false;
                    dgvNotesShow.Columns["ColModif"].Visible = false;
                    dgvNotesShow.Columns["ColPieceJointe"].Visible = true;
                    ColFact.Visible = true;
                    if (Auth.Usager.Permissions.Administrator)
                    {
                        ColDelete.Visible = true;
                    }
                    barCategorieSuivi.Links[0].Visible = false;
                    barStatut.Links[0].Visible = false;
                    ribbonPageGroup2.Visible = false;
                    AddCourrielsToRibbon4();
                    dgvNotesShow.ColumnHeadersVisible = false;
                    dtpDateRappelSuivisNotes.Links[0].Visible = true;
                    barRappelUsagers.Links[0].Visible = true;
                    ActiverFiltreSuivi(true);
                }
                else
                {
                    if (!Langue.IsAnglais()) dtpDateRappelSuivisNotes.Caption = "Prochain suivi";
                    else dtpDateRappelSuivisNotes.Caption = "Next follow-up";
                    dgvNotesShow.Columns["ColModifie"].Visible = false;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                    dgvNotesShow.Columns["ColLieu"].Visible = false;
                    dgvNotesShow.Columns["ColParticipants"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNote"].Visible = true;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = true;
                    dgvNotesShow.Columns["ColDateNote"].Visible = true;
                    dgvNotesShow.Columns["ColModif"].Visible = true;
                    dgvNotesShow.Columns["ColPieceJointe"].Visible = true;
                    ColFact.Visible = false;
                    ColDelete.Visible = false;
                    dgvNotesShow.ColumnHeadersVisible = false;
                    barCategorieSuivi.Links[0].Visible = true;
                    barStatut.Links[0].Visible = true;
                    ribbonPageGroup2.Visible = true;
                    RemoveCourrielsToRibbon4();
                    dtpDateRappelSuivisNotes.Links[0].Visible = true;
                    barRappelUsagers.Links[0].Visible = true;
                    ActiverFiltreSuivi(true);
                }
                // The caption is built from status -1, cast to the Status enum.
                barStatut.Caption = Client.Activite.TypeStatut((Client.Activite.Status)currentStatut);

                // The lead editors go back to their first entries, and the user and date labels
                // are blanked.
                cmbLeadType.SelectedIndex = 0;
                cmbProvenance.SelectedIndex = 0;
                txtMessageLead.Text = "";
                labUsager.Text = "";
                labDate.Text = "";

                // Transaction makes its toggle checked and bold and adds the email items.
                // activiteGenerales checks its own toggle in bold and leaves the email items
                // alone. Any other type sets both toggles to regular weight without changing
                // Checked, and adds the email items.
                if (currentType == (int)Client.Activite.TypeActivite.transaction)
                {
                    barTransaction.Checked = true;
                    barActiviteGenerales.Checked = false;
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Bold);
                    AddCourrielsToRibbon4();
                }
                else if (currentType == (int)Client.Activite.TypeActivite.activiteGenerales)
                {
                    barTransaction.Checked = false;
                    barActiviteGenerales.Checked = true;
                    barActiviteGenerales.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Bold);
                }
                else
                {
                    barActiviteGenerales.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    barTransaction.ItemAppearance.Normal.Font = new Font(itemCheck, FontStyle.Regular);
                    AddCourrielsToRibbon4();
                }
                if (premiereSelection)
                {
                    splitMessContainer.Visible = false;
                    panelLead.Visible = false;
                }
            }
        }
    }
}
