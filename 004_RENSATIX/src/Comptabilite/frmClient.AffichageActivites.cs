/*
 * Event handlers for the client form's activity, follow-up, email-history and transaction tabs.
 * They keep filter controls aligned over grid columns and reload or refilter the transaction, note
 * and email lists through the form's Remplir* methods. They also open dialogs for email
 * recipients, follow-up completion and transactions, and keep each parent activity's status in
 * step with its notes. The handlers share form state (clientEnCours, currentCategory,
 * currentStatut, currentType, currentIdType, ActiviteEnCours and the lists behind the grids), and
 * the grid handlers rely on each grid row index matching the position in its backing list. Most
 * DevExpress handlers do nothing until devExpressComponentsInitialized is true.
 */
using DevExpress.Spreadsheet;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using Microsoft.VisualBasic;
using RENSATIX.Entites;
using RENSATIX.Properties;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Windows.Forms;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Comptabilite.Client.Activite;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void frmClient_SizeChanged(object sender, EventArgs e)
        {
            // Each filter box is two pixels narrower than its column. GetCellDisplayRectangle with
            // row index -1 returns a header cell rectangle, so X is the left edge of header column
            // 0 plus the width of ColDetailsTransac.
            cmbCategorieSearch.Width = dgvLstTransactions.Columns["ColCategorieTransac"].Width - 2;
            cmbCategorieSearch.Location = new Point(dgvLstTransactions.GetCellDisplayRectangle(0, -1, false).Location.X + dgvLstTransactions.Columns["ColDetailsTransac"].Width, 22);

            cmbStatutSearch.Width = dgvLstTransactions.Columns["ColStatutTransac"].Width - 2;
            // Same pattern as above: the header X of column 1 plus the width of
            // ColCategorieTransac gives the left edge for the status filter.
            cmbStatutSearch.Location = new Point(dgvLstTransactions.GetCellDisplayRectangle(1, -1, false).Location.X + dgvLstTransactions.Columns["ColCategorieTransac"].Width, 22);

            txtDateModifSearch.Width = dgvLstTransactions.Columns["ColDateModifTransac"].Width - 2;
            // The date filters sit at Y 24 rather than 22, two pixels lower than the combo boxes.
            txtDateModifSearch.Location = new Point(dgvLstTransactions.GetCellDisplayRectangle(2, -1, false).Location.X + dgvLstTransactions.Columns["ColStatutTransac"].Width, 24);

            txtDateRappelSearch.Width = dgvLstTransactions.Columns["ColDateRappelTransac"].Width - 2;
            txtDateRappelSearch.Location = new Point(dgvLstTransactions.GetCellDisplayRectangle(3, -1, false).Location.X + dgvLstTransactions.Columns["ColDateModifTransac"].Width, 24);

            txtNumeroASE.Width = ColNumeroAS.Width - 2;
            // The service-call filters form a chain. Only the first is anchored to the grid
            // header; each later box starts two pixels right of the previous box's right edge.
            txtNumeroASE.Location = new Point(dgvAppelService.GetCellDisplayRectangle(0, -1, false).Location.X, 7);

            txtDescriptionASE.Width = ColDescriptionAS.Width - 2;
            // Example: if txtNumeroASE is at X 40 with width 98, this box starts at 40 + 98 + 2 =
            // 140.
            txtDescriptionASE.Location = new Point((txtNumeroASE.Location.X + txtNumeroASE.Width) + 2, 7);

            cmbStatutASE.Width = ColStatutAS.Width - 2;
            cmbStatutASE.Location = new Point((txtDescriptionASE.Location.X + txtDescriptionASE.Width) + 2, 7);

            txtRefASE.Width = ColReferenceASE.Width - 2;
            txtRefASE.Location = new Point((cmbStatutASE.Location.X + cmbStatutASE.Width) + 2, 7);

            txtTypeASE.Width = ColTypeAS.Width - 2;
            txtTypeASE.Location = new Point((txtRefASE.Location.X + txtRefASE.Width) + 2, 7);

            txtFournisseurASE.Width = ColFournisseur.Width - 2;
            txtFournisseurASE.Location = new Point((txtTypeASE.Location.X + txtTypeASE.Width) + 2, 7);

            txtRepresentantASE.Width = ColRepresentant.Width - 2;
            txtRepresentantASE.Location = new Point((txtFournisseurASE.Location.X + txtFournisseurASE.Width) + 2, 7);

            txtDateSuiviASE.Width = ColDateSuivi.Width - 2;
            txtDateSuiviASE.Location = new Point((txtRepresentantASE.Location.X + txtRepresentantASE.Width) + 2, 7);

            txtDateOuvertureASE.Width = ColDateAS.Width - 2;
            txtDateOuvertureASE.Location = new Point((txtDateSuiviASE.Location.X + txtDateSuiviASE.Width) + 2, 7);

            txtReferenceTransac.Width = ColReferenceTransac.Width - 2;
            // The transaction filters use the same chain at Y 50, starting two pixels right of
            // header column 0 of dgvTransactions.
            txtReferenceTransac.Location = new Point(dgvTransactions.GetCellDisplayRectangle(0, -1, false).Location.X + 2, 50);

            txtDateTransac.Width = ColDateTransac.Width - 2;
            txtDateTransac.Location = new Point((txtReferenceTransac.Location.X + txtReferenceTransac.Width) + 2, 50);

            txtFactureTransac.Width = ColFacture.Width - 2;
            txtFactureTransac.Location = new Point((txtDateTransac.Location.X + txtDateTransac.Width) + 2, 50);

            txtDateFactureTransac.Width = ColDateFacture.Width - 2;
            txtDateFactureTransac.Location = new Point((txtFactureTransac.Location.X + txtFactureTransac.Width) + 2, 50);

            txtVendeurTransac.Width = ColVendeur.Width - 2;
            txtVendeurTransac.Location = new Point((txtDateFactureTransac.Location.X + txtDateFactureTransac.Width) + 2, 50);

            txtLivreATransac.Width = ColLivreA.Width - 2;
            // This box is not chained. It is anchored to header column 6 plus the width of
            // ColTypeTransac, which leaves room for the type column between the invoice filters
            // and this one.
            txtLivreATransac.Location = new Point(dgvTransactions.GetCellDisplayRectangle(6, -1, false).Location.X + ColTypeTransac.Width + 2, 50);
        }

        private void dtpDateAffichage_DateValide(object sender, EventArgs e)
        {
            // Reloads transactions from the database only when a client is loaded and the
            // transactions tab is showing; otherwise the date change does nothing here.
            if (Equals(clientEnCours, null) == false && Equals(customTabCtrl1.SelectedTab, tabTransactionsAct) == true)
            {
                RemplirTblTransac(loadFromDB: true);
            }
        }

        private void barCategorieSuivi_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            if (devExpressComponentsInitialized == false) return;

            // The bar caption takes the clicked string. Only the stored category number is
            // remapped.
            barCategorieSuivi.Caption = barCategorieSuivi.Strings[e.Index];
            if (e.Index == 0)
            {
                // Item 0 maps to category 2, and every other item maps to its index plus 3. For
                // example, item 1 gives 4 and item 2 gives 5, so values 1 and 3 are never produced
                // here.
                currentCategory = 2;
            }
            else
            {
                currentCategory = e.Index + 3;
            }
        }

        private void qtimEnvoyerCourriel_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (devExpressComponentsInitialized == false) return;

            //validation si nouveau client
            if (clientEnCours == null) { return; }
            // str becomes the label of the record the activity is attached to. It is used only in
            // the subject built for a non-note category with a typed note.
            string str = string.Empty;

            //déterminer sur quel objet l'activité est basée
            if (currentIdType > 0)
            {
                // activite sur transaction
                if (currentType == (int)Client.Activite.TypeActivite.transaction)
                {
                    // Each branch looks up the attached record by currentIdType and appends " #"
                    // plus its number or reference to the type label.
                    str = Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.transaction, null) + " #" + Convert.ToString(Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(currentIdType));
                }
                // activite sur bon de retour client
                else if (currentType == (int)Client.Activite.TypeActivite.bonRetour)
                {
                    str = Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.bonRetour, null) + " #" + Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(currentIdType).Numero.ToString();
                }
                // activite sur bon de retour tournée de fournisseur
                else if (currentType == (int)Client.Activite.TypeActivite.bonRetourClient)
                {
                    str = Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.bonRetourClient, null) + " #" + Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(currentIdType).Numero.ToString();
                }
                // activite sur appel service
                else if (currentType == (int)Client.Activite.TypeActivite.appelService)
                {
                    str = Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.appelService, null) + " #" + Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(currentIdType).numero.ToString();
                }
                // activite sur échantillon
                else if (currentType == (int)Client.Activite.TypeActivite.echantillon)
                {
                    str = Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.echantillon, null) + " #" + Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(currentIdType).IdEchantillon.ToString();
                }
                // activite sur commande fournisseur
                else if (currentType == (int)Client.Activite.TypeActivite.boncommande)
                {
                    // For a supplier order, the label is the order number, plus the supplier
                    // reference when one is present.
                    CommandeFournisseur comF = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(currentIdType);
                    str = Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.boncommande, null) + " #" + comF.NoCommande;

                    if (!string.IsNullOrWhiteSpace(comF.ReferenceFournisseur))
                    {
                        if (Langue.IsAnglais())
                            str += ", Supplier ref. #" + comF.ReferenceFournisseur;

                        else
                            str += ", Ref. fournisseur #" + comF.ReferenceFournisseur;
                    }
                }
                // activite non basée sur un objet main principal
                else
                {
                    // A positive id with a type not listed above falls back to the general
                    // activities label, the same as when there is no id.
                    str = Langue.IsAnglais() ? "General activities" : "Activités générales";
                }
            }
            else
            {
                // activite non basée sur un objet main principal
                str = Langue.IsAnglais() ? "General activities" : "Activités générales";
            }

            // The recipient picker is modal. Nothing below runs unless it returns at least one
            // selected address.
            frmCourrielClient frmCrl = new frmCourrielClient(clientEnCours);
            frmCrl.ShowDialog();

            if (frmCrl.CourrielSelectionne != null && frmCrl.CourrielSelectionne.Count > 0)
            {
                // Categories 0 and 3 go to the else-if below; any other category goes through this
                // block.
                if (currentCategory != 0 && currentCategory != 3)
                {
                    // categorie note
                    if (currentCategory == (int)Client.Activite.Category.note)
                    {
                        //lorsque texte de note est spécifié
                        if (Equals(txtMessageNote.EditValue, null) == false && string.IsNullOrWhiteSpace(Convert.ToString(txtMessageNote.EditValue)) == false)
                        {
                            // A typed note is sent as the body with no subject, and the note-page
                            // attachments go with it.
                            Methodes.OuvrirClientDeMessageriePourSuiviCRM(frmCrl.CourrielSelectionne, string.Empty, txtMessageNote.Text, string.Empty, pgeGroupPiecesJointeNotes.ItemLinks);
                        }
                        // Sinon utiliser la note sélectionnée
                        else if (dgvNotesShow.SelectedRows.Count == 1)
                        {
                            // With no typed text, the single selected row's note supplies the
                            // subject and body. The row index is used directly into
                            // lstNoteCategories, so the grid order must match that list.
                            Client.Note not = lstNoteCategories[dgvNotesShow.SelectedRows[0].Index];
                            if (not != null)
                            {
                                Methodes.OuvrirClientDeMessageriePourSuiviCRM(frmCrl.CourrielSelectionne, not.Titre, not.Corps, string.Empty, pgeGroupPiecesJointeNotes.ItemLinks);
                            }
                        }
                    }
                    // lorsque new note n'est pas spécifiée
                    else if (Equals(txtMessageNote.EditValue, null) || string.IsNullOrWhiteSpace(Convert.ToString(txtMessageNote.EditValue)))
                    {
                        //ouvrir Outlook à l'aide de courriels de ce client
                        Methodes.OuvrirClientDeMessagerie(frmCrl.CourrielSelectionne, null, "", false);
                    }
                    // Sinon générer un courriel de suivi client avec la note
                    else
                    {
                        // Only the text after the client name is upper-cased. For example, if str
                        // is "Transaction #12", the suffix becomes ", TRANSACTION #12".
                        string sujet = "SUIVI CLIENT: " + clientEnCours.NomToString + ((string.IsNullOrWhiteSpace(str) ? string.Empty : ", " + str).ToUpper());
                        if (Langue.IsAnglais())
                            sujet = "CUSTOMER FOLLOW-UP: " + clientEnCours.NomToString + ((string.IsNullOrWhiteSpace(str) ? string.Empty : ", " + str).ToUpper());

                        Methodes.OuvrirClientDeMessageriePourSuiviCRM(frmCrl.CourrielSelectionne, sujet, txtMessageNote.Text, string.Empty, pgeGroupPiecesJointeNotes.ItemLinks);
                    }
                }
                // lorsque new note n'est pas spécifiée
                else if (Equals(txtMessageNote.EditValue, null) || string.IsNullOrWhiteSpace(Convert.ToString(txtMessageNote.EditValue)))
                {
                    //ouvrir Outlook à l'aide de courriels de ce client
                    Methodes.OuvrirClientDeMessagerie(frmCrl.CourrielSelectionne, null, "", false);
                    // For categories 0 and 3 with no typed note, the category is set to 2 and the
                    // note grid is reloaded. The check below then sees category 2, not the
                    // original value.
                    currentCategory = 2;
                    RemplirTblNoteMessage(true);
                }

                // si nouvelle note n'est pas spécifiée et catégorie n'est pas note
                if ((Equals(txtMessageNote.EditValue, null) || string.IsNullOrWhiteSpace(Convert.ToString(txtMessageNote.EditValue))) && !(currentCategory == (int)Client.Activite.Category.note))
                {
                    // With no typed note, the pending note is reset to record the send:
                    // unspecified category, complete status, no reminder date and no attachments.
                    currentCategory = (int)Client.Activite.Category.non_specifiee;
                    barCategorieSuivi.Caption = Client.Activite.TypeCategory((Client.Activite.Category)currentCategory);

                    currentStatut = (int)Client.Activite.Status.complete;
                    barStatut.Caption = Client.Activite.TypeStatut((Client.Activite.Status)currentStatut);

                    dtpDateRappelSuivisNotes.EditValue = "";

                    pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                    stringPJ = "";
                    pgeGroupPiecesJointeNotes.Ribbon.Visible = false;

                    if (Langue.IsAnglais())
                    {
                        // Pre-fills the note with the date sent and the comma-joined list of
                        // chosen addresses, ready to be saved as the activity record.
                        txtMessageNote.Text = "Email sent on " + DateTime.Now.ToShortDateString() + " to " + string.Join(", ", frmCrl.CourrielSelectionne);
                    }
                    else
                    {
                        txtMessageNote.Text = "Courriel envoyé le " + DateTime.Now.ToShortDateString() + " à " + string.Join(", ", frmCrl.CourrielSelectionne);
                    }

                }
                // Sinon si nouvelle note est spécifiée et catégorie n'est pas note
                else if (!(currentCategory == (int)Client.Activite.Category.note))
                {
                    if (Langue.IsAnglais())
                    {
                        // When a note was typed, a trailer is appended after a blank line: the
                        // send date, the recipients and a dashed separator. Note-category
                        // activities get neither text.
                        txtMessageNote.Text +=
                            Environment.NewLine + Environment.NewLine +
                            "Follow-up shared by email on " + DateTime.Now.ToShortDateString() + " to " + string.Join(", ", frmCrl.CourrielSelectionne) +
                            Environment.NewLine + "-------------------------------";
                    }
                    else
                    {
                        txtMessageNote.Text +=
                            Environment.NewLine + Environment.NewLine +
                            "Suivi partagé par courriel le " + DateTime.Now.ToShortDateString() + " à " + string.Join(", ", frmCrl.CourrielSelectionne) +
                            Environment.NewLine + "-------------------------------";
                    }
                }
            }
        }

        private void barStatut_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (devExpressComponentsInitialized == false) return;

            // Changing status, category or billing display while note attachments are in use
            // discards them: the links, the stringPJ path text and the attachment ribbon all go
            // together.
            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
        }

        private void barCategorieSuivi_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (devExpressComponentsInitialized == false) return;

            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
        }

        private void chkAfficherFacturation_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (devExpressComponentsInitialized == false) return;

            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
        }

        private void dgvNotesShow_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Rows outside lstNoteCategories, including the header row at -1, are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstNoteCategories.Count)
            {
                Client.Note suiviNEnCours = lstNoteCategories[e.RowIndex];
                //si les notes sont des suivis, sauf des notes brutes
                if (suiviNEnCours.CategoryNote != Client.Activite.Category.note && suiviNEnCours.CategoryNote != default(Client.Activite.Category) && suiviNEnCours.CategoryNote != Client.Activite.Category.rencontre && dgvNotesShow.Columns[e.ColumnIndex].Name != "ColStatutNote")
                {
                    // The dialog is modal, so the parent activity is resynchronised only after it
                    // closes, whatever the user did in it.
                    CRM.frmCompletionSuivi frmCS = new CRM.frmCompletionSuivi(suiviNEnCours, true);
                    frmCS.ShowDialog();

                    //On met l'activité principale à jour
                    Client.Note leProchainSuivi = Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(ActiviteEnCours.IdActivite);
                    if (leProchainSuivi != null)
                    {
                        ActiviteEnCours.Statut = leProchainSuivi.StatutNote;
                        ActiviteEnCours.DateDu = leProchainSuivi.DateNote;
                        ActiviteEnCours.Details_note = leProchainSuivi.Corps;
                        ActiviteEnCours.IdNote = leProchainSuivi.IdNote;
                        ActiviteEnCours.Categorie = leProchainSuivi.CategoryNote;

                        if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                        {
                            // For general activities, the assigned user is the note's destination
                            // user if one is set (id above 0), otherwise the note's author.
                            ActiviteEnCours.IdUsager = leProchainSuivi.IdUsagerDestination > 0 ? leProchainSuivi.IdUsagerDestination : leProchainSuivi.IdUsager;
                        }
                    }
                    else
                    {
                        // With no pending follow-up, the activity is complete with no due date,
                        // and its text comes from the last note.
                        ActiviteEnCours.Statut = Client.Activite.Status.complete;
                        ActiviteEnCours.DateDu = null;

                        Client.Note lastS = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(ActiviteEnCours.IdActivite);
                        ActiviteEnCours.Details_note = lastS.Corps;
                        ActiviteEnCours.IdNote = lastS.IdNote;
                        ActiviteEnCours.Categorie = lastS.CategoryNote;

                        if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                        {
                            ActiviteEnCours.IdUsager = lastS.IdUsagerDestination > 0 ? lastS.IdUsagerDestination : lastS.IdUsager;
                        }
                    }
                    // DateModification is stamped before Update persists the activity, and then
                    // the note grid reloads from the database.
                    ActiviteEnCours.DateModification = DateTime.Now;
                    ActiviteEnCours.Update();

                    //Refresh
                    RemplirTblNoteMessage(true);
                }
            }
        }

        private void chkDesactiverSuivis_CheckedChanged(object sender, EventArgs e)
        {
            // Only the transition to checked asks for confirmation and closes activities.
            // Unchecking, or checking with no client loaded, only flags the form as modified.
            if (chkDesactiverSuivis.Checked)
            {
                if (clientEnCours != null)
                {
                    string msg = string.Empty;
                    if (Langue.IsAnglais())
                        msg = "*** Attention, the existing activities, generated by Rensatix, will be completed and will disappear from the list of activities of this customer. This action is irreversible. Do you want to continue?";
                    else
                        msg = "*** Attention, les activités existantes, générées par Rensatix, seront complétées et disparaîteront de la liste des activités de ce client. Cette action est irréversible. Désirez-vous continuer ?";

                    // The warning says the action is irreversible. Choosing Yes closes every open
                    // system note at once.
                    DialogResult dlr = MessageBox.Show(msg, "*** Attention", MessageBoxButtons.YesNo);
                    if (dlr.Equals(DialogResult.Yes))
                    {
                        Cursor = Cursors.AppStarting;
                        // Each activity returned for this client is processed in turn. First its
                        // notes are closed, then the activity is resynchronised from whatever
                        // notes remain.
                        List<Client.Activite> lstActivite = Singleton.GetInstance.GetDatabase.GetClient.GetLstActiviteParIdClientTransacEtEchan(clientEnCours.IdClient);
                        foreach (Client.Activite actcurr in lstActivite)
                        {
                            List<Client.Note> lstNoteAct = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdActivite(actcurr.IdActivite);
                            foreach (Client.Note notecurr in lstNoteAct)
                            {
                                // Notes written by a user are never touched. System notes are
                                // closed only when they are neither in complete status nor flagged
                                // in Statut, and their date is cleared.
                                if (notecurr.NoteDuSysteme != Client.Note.NoteSysteme.usager)
                                {
                                    if (notecurr.StatutNote != Client.Activite.Status.complete && !notecurr.Statut)
                                    {
                                        notecurr.StatutNote = Client.Activite.Status.complete;
                                        notecurr.Statut = true;
                                        notecurr.DateNote = null;
                                        notecurr.Update();
                                    }
                                }
                            }

                            // This is the same resynchronisation as in the note double-click
                            // handler. Here the fallback checks for a missing last note, and the
                            // activity is not saved when there is none.
                            Client.Note leProchainSuivi = Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(actcurr.IdActivite);
                            if (leProchainSuivi != null)
                            {
                                actcurr.Statut = leProchainSuivi.StatutNote;
                                actcurr.DateDu = leProchainSuivi.DateNote;
                                actcurr.Details_note = leProchainSuivi.Corps;
                                actcurr.IdNote = leProchainSuivi.IdNote;
                                actcurr.Categorie = leProchainSuivi.CategoryNote;

                                if (actcurr.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                                {
                                    actcurr.IdUsager = leProchainSuivi.IdUsagerDestination > 0 ? leProchainSuivi.IdUsagerDestination : leProchainSuivi.IdUsager;
                                }
                                actcurr.Update();

                            }
                            else
                            {
                                actcurr.Statut = Client.Activite.Status.complete;
                                actcurr.DateDu = null;

                                Client.Note lastS = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(actcurr.IdActivite);
                                if (lastS != null)
                                {
                                    actcurr.Details_note = lastS.Corps;
                                    actcurr.IdNote = lastS.IdNote;
                                    actcurr.Categorie = lastS.CategoryNote;

                                    if (actcurr.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                                    {
                                        actcurr.IdUsager = lastS.IdUsagerDestination > 0 ? lastS.IdUsagerDestination : lastS.IdUsager;
                                    }
                                    actcurr.Update();
                                }

                            }
                        }

                        //Mise à jour pour enlever les alertes
                        clientEnCours.DesactiverSuivis = chkDesactiverSuivis.Checked;
                        // The client flag is saved at once. The method then returns before the
                        // save button is enabled and isModify is set.
                        clientEnCours.Update();

                        string txt = string.Empty;
                        if (Langue.IsAnglais())
                            txt = "The current customer and its system activities have been completed. ";

                        else
                            txt = "Le client en cours et ses activités systèmes ont été complétées. ";

                        MessageBox.Show(txt, "Attention");
                        Cursor = Cursors.Default;
                        return;
                    }
                    else
                    {
                        // Answering No unchecks the box. In WinForms this raises CheckedChanged
                        // again, and that call takes the unchecked path.
                        chkDesactiverSuivis.Checked = false;
                    }
                }
            }

            qitmEnregistrer.Enabled = true;
            isModify = true;
        }

        private void advBandedGridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (devExpressComponentsInitialized == false) return;

            // The view info gives the height of each row's preview area, which decides where a
            // separator is drawn: under the cell when there is no preview, otherwise in the
            // preview handler below.
            DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.AdvBandedGridViewInfo vi = (DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.AdvBandedGridViewInfo)advBandedGridView1.GetViewInfo();

            if (e.Column == bandedGridColumn1)
            {

                // For bandedGridColumn1, the cell rectangle is inset 7 pixels on each side and
                // moved down 3. Example: bounds 0,0,200,40 become 7,3,186,40, and the height drops
                // to 34 only when the row has no preview.
                Rectangle r = e.Bounds;
                int offsetH = 7;
                int offsetV = 3;
                r.X += offsetH;
                r.Y += offsetV;
                r.Width -= 2 * offsetH;
                if (vi.CalcRowPreviewHeight(e.RowHandle) == 0)
                {
                    r.Height -= 2 * offsetV;
                    DrawLine(e.Graphics, e.Bounds);
                }
                // fill the background:
                e.Cache.FillRectangle(Color.Transparent, r);
            }

            // The subject and date cells call DrawLine on their bounds only for rows without a
            // preview, so each row gets one call either here or in the preview handler.
            if ((e.Column == colSubject || e.Column == colDate) && vi.CalcRowPreviewHeight(e.RowHandle) == 0)
            {
                DrawLine(e.Graphics, e.Bounds);
            }
        }

        private void advBandedGridView1_CustomDrawRowPreview(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            if (devExpressComponentsInitialized == false) return;

            // The preview is drawn by the grid's own painter using the event's cache. The cache is
            // detached afterwards so that Info does not keep it.
            e.Info.Cache = e.Cache;
            e.Painter.DrawObject(e.Info);
            Rectangle r = e.Bounds;
            int offsetH = 8;
            int offsetV = 3;
            r.X += offsetH;
            r.Height -= offsetV;
            // The filled area is 8 pixels in from the left, 3 pixels shorter, and limited to
            // bandedGridColumn1's width minus 16, whatever the preview width.
            r.Width = bandedGridColumn1.Width - 2 * offsetH;
            e.Cache.FillRectangle(Color.Transparent, r);
            e.Info.Cache = null;
            DrawLine(e.Graphics, e.Bounds);
            // Handled stops the grid from drawing the preview a second time over this custom
            // drawing.
            e.Handled = true;
        }

        private void advBandedGridView1_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            if (devExpressComponentsInitialized == false) return;

            // Negative row handles are not data rows and have no entry in the email list.
            if (e.RowHandle < 0) return;

            this.Cursor = Cursors.AppStarting;
            // The row handle is used directly as the list index, so lstHistoriqueCourriels must be
            // in the order the grid shows.
            htr = lstHistoriqueCourriels[e.RowHandle];

            //Selectionne le corps de html
            htr.CorpsHtml = Singleton.GetInstance.GetDatabase.GetCrm.GetHtmlCorpsParIdCourriel(htr.MessageID);

            List<CRM.VmHistoriqueCourriel.PieceJointe> listPj = new List<CRM.VmHistoriqueCourriel.PieceJointe>();
            lstPjsGlobal = new List<CRM.VmHistoriqueCourriel.PieceJointe>();
            // objets courriel
            labelSubject.Text = htr.Sujet;
            // The sender's address is added in brackets only for Outlook 365 messages.
            if (htr.PlatForme == Parametre.PlatformeCourriel.outlook365)
                labelFrom.Text = htr.NomEnvoyeur + " (" + htr.EmailEnvoyeur + ")";

            else
                labelFrom.Text = htr.NomEnvoyeur;

            labelDate.Text = htr.DateRecu.ToLongDateString() + ", " + htr.DateRecu.ToLongTimeString();

            if (htr.HasPJ)
            {
                this.Cursor = Cursors.AppStarting;
                pgePieceJointeEmail.Visible = true;
                pgeGroupePieceJointeEmail.ItemLinks.Clear();

                // Attachments are queried only when HasPJ is set. lstPjsGlobal keeps the same list
                // for later use, and it stays empty when there are none.
                listPj = Singleton.GetInstance.GetDatabase.GetCrm.GetLstPjsCourriels(htr.MessageID);

                lstPjsGlobal = listPj;

                Methodes.AjouterPieceJointe(listPj, pgePieceJointeEmail, pgeGroupePieceJointeEmail, imageListPJExtension);

                this.Cursor = Cursors.Default;
            }
            else
            {
                pgePieceJointeEmail.Visible = false;
                pgeGroupePieceJointeEmail.ItemLinks.Clear();
            }

            // The labels are reset before the lists are appended, so the previous message's
            // recipients do not carry over.
            lblDestinataires.ResetText();
            lblBlankCopy.ResetText();
            lblCopyConforme.ResetText();
            lblDestinataires.Text += htr.Recipients;
            lblBlankCopy.Text += htr.Bccs;
            lblCopyConforme.Text += htr.CCs;
            if (htr.PlatForme == Parametre.PlatformeCourriel.outlook365)
            {
                if (listPj.Count > 0)
                {
                    // When there are attachments, a provider built from them is registered with
                    // the editor's URI stream service before the HTML is loaded. This lets URIs in
                    // the body be resolved through that provider.
                    var mailStools = richEditHtml.GetService<DevExpress.Office.Services.IUriStreamService>();

                    mailStools.RegisterProvider(new CustomUriStreamProvider(listPj));

                    richEditHtml.HtmlText = htr.CorpsHtml;
                }
                else
                {
                    richEditHtml.HtmlText = htr.CorpsHtml;
                }
            }
            else
            {
                if (listPj.Count > 0)
                {
                    var mailStools = richEditHtml.GetService<DevExpress.Office.Services.IUriStreamService>();

                    mailStools.RegisterProvider(new CustomUriStreamProvider(listPj));

                    // Other platforms fall back to the plain-text body when the HTML body is empty
                    // or blank. Outlook 365 messages always use the HTML.
                    richEditHtml.HtmlText = string.IsNullOrWhiteSpace(htr.CorpsHtml) ? htr.CorpsPlainText : htr.CorpsHtml;
                }
                else
                    richEditHtml.HtmlText = string.IsNullOrWhiteSpace(htr.CorpsHtml) ? htr.CorpsPlainText : htr.CorpsHtml;
            }

            this.Cursor = Cursors.Default;
        }

        private void richEdit_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtEmailFiltres_TextChanged(object sender, EventArgs e)
        {
            txtEmailFiltres.Modified = true;
        }

        private void cmbEnvoyerRecu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the sent or received filter refilters the email list without reloading it
            // from the database.
            RemplirTblCourriels(reload: false);
        }

        private void pBArrow_Click(object sender, EventArgs e)
        {
            // The arrow shows the new direction: down when the order becomes descending, up when
            // it becomes ascending. The list is then re-sorted without a reload.
            if (ordreCroissant)
            {
                pBArrow.Image = Resources.arrow_down;
                ordreCroissant = false;
            }
            else
            {
                pBArrow.Image = Resources.arrow_up;
                ordreCroissant = true;
            }

            RemplirTblCourriels(reload: false);
        }

        private void cmbFiltre_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTblCourriels(reload: false);
        }

        private void dgvTransactions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row or on rows beyond lstTransactionsEnCours are ignored. Row
            // indexes must follow that list's order.
            if ((e.RowIndex > -1 && e.RowIndex < lstTransactionsEnCours.Count))
            {
                Entites.Transaction trans = lstTransactionsEnCours[e.RowIndex];

                // Only a click in the reference column opens the transaction, and it opens in a
                // modal form for that row's transaction id.
                if (Equals(dgvTransactions.Columns[e.ColumnIndex].Name, "ColReferenceTransac"))
                {
                    frmTransaction2 fc = new frmTransaction2(trans.IdTransaction);
                    fc.ShowDialog();
                }
            }
        }
    }
}
