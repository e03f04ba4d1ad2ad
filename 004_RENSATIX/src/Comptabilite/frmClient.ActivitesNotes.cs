/*
 * Handles the client form's notes and activities panel. It reacts to clicks in the notes grid:
 * editing an appointment, opening or reopening a note, showing attachments, deleting a note, or
 * previewing a signed delivery or pickup document. It also handles switching between general
 * activities and transaction-linked activities, adding appointments, and the reminder date and
 * reminder fields. The handlers share form state: ActiviteEnCours, currentType, currentCategory,
 * currentIdType, referenceTransaction, referenceCommande, PJnoteEnCours, stringPJ and
 * lstNoteCategories. After most changes the activity's summary (due date, note text, note id,
 * status) is rebuilt from its notes and saved, and then RemplirTblNoteMessage(true) reloads the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraEditors.Controls;
using System.Web;
using Formatting = Newtonsoft.Json.Formatting;
using DevExpress.XtraPrinting;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using RENSATIX.Entites;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.Spreadsheet;
using System.Windows.Controls;
using System.Xml;
using System.Xml.XPath;
using System.Media;
using System.Runtime.Remoting.Channels;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        /// <summary>
        /// Dispatches a notes-grid click by the clicked column's name. Grid rows map by position
        /// onto lstNoteCategories, so the index is bounded by that list's count. Header clicks,
        /// which report RowIndex -1, fall through and do nothing.
        /// </summary>
        private void dgvNotesShow_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex > -1 && e.RowIndex < lstNoteCategories.Count)
            {
                // The note is found by row position, so the list order must match the displayed
                // row order. The header sort keeps them matched by reordering the list itself.
                Client.Note n = lstNoteCategories[e.RowIndex];
               
                if (dgvNotesShow.Columns[e.ColumnIndex].Name == "ColModifie") //Si le client appuie sur icone modifier                
                {
                    // The appointment editor opens only when an appointment record exists for this
                    // note id. For notes without one, the edit icon does nothing.
                    Client.Note.RendezVousNote r = Singleton.GetInstance.GetDatabase.GetClient.GetRendezVousParIdnote(n.IdNote);
                    if (r != null)
                    {
                        CRM.frmModifierRendezvous frm = new CRM.frmModifierRendezvous(n);
                        frm.ShowDialog();
                        // After the editor closes, the activity summary is recomputed from the
                        // next appointment date. DateTime.MinValue is the value that means no
                        // upcoming appointment was found.
                        DateTime prochainDate = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(ActiviteEnCours.IdActivite);
                        if (prochainDate == DateTime.MinValue)
                        {
                            // With no upcoming appointment, the activity loses its due date,
                            // summary text and linked note, and is saved as complete.
                            ActiviteEnCours.DateDu = null;
                            ActiviteEnCours.Details_note = "";
                            ActiviteEnCours.IdNote = 0;
                            ActiviteEnCours.Statut = Client.Activite.Status.complete;
                            ActiviteEnCours.Update();
                        }
                        else
                        {
                            ActiviteEnCours.DateDu = prochainDate;
                            // The next appointment's note supplies the upper-cased summary text
                            // and the note id. The code expects such a note to exist whenever a
                            // next date was found.
                            Client.Note noteProchain = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(ActiviteEnCours.IdActivite);
                            ActiviteEnCours.Details_note = noteProchain.Corps.ToUpper();
                            ActiviteEnCours.IdNote = noteProchain.IdNote;
                            ActiviteEnCours.Statut = Client.Activite.Status.avenir;
                            // Only general activities take the note author as their user.
                            // Activities of other types keep their current user.
                            if(ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                            {
                                ActiviteEnCours.IdUsager = noteProchain.IdUsager;
                            }
                            ActiviteEnCours.Update();
                        }
                        
                        // Reloads the notes grid so the edited appointment and the updated
                        // activity summary are shown.
                        RemplirTblNoteMessage(true);
                    }
                }
                else if (dgvNotesShow.Columns[e.ColumnIndex].Name == "ColStatutNote") //Si le client appuie sur icone Check pour marquer un note comme terminée
                {
                    // Statut false marks a still-open note. Completing it goes through the
                    // follow-up completion dialog rather than a direct update here.
                    if (!n.Statut) //Si la note est active on la passe comme inactive (faite) on ouvre le formuulaire de suivi                    
                    {
                        CRM.frmCompletionSuivi frm = new CRM.frmCompletionSuivi(n,true);
                        frm.ShowDialog();
                    }
                    else//Sinon si la note est inactive on la repasse comme active et la date actuel est defini comme derniere date de modification
                    {
                        //Si c'est une commande et que l'utilisateur n'a pas les droits, on quitte.
                        if (currentType == 5 && !Singleton.GetInstance.GetDatabase.GetCrm.UsagerResponsableCommande())
                        {
                            // Leaving here skips both the note update and the activity recompute
                            // below, so nothing is saved and the grid is not reloaded.
                            return;
                        }
                        // Reopening a finished note sets its status back to actionRequise and
                        // Statut back to false. It also upper-cases the body, records the
                        // logged-in user and the current time as the last modification, and saves.
                        n.StatutNote = Client.Activite.Status.actionRequise;
                        n.Statut = false;
                        n.Corps =n.Corps.ToUpper();
                        n.IdUsagerModif = Auth.Usager.Id;
                        n.DateDeModification = DateTime.Now;
                        n.Update();
                        
                    }
                    // Whichever branch ran, the activity summary is rebuilt from the activity's
                    // next pending note. Its status, date, body, id and category are copied onto
                    // the activity.
                    Client.Note noteStatut = Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(ActiviteEnCours.IdActivite);
                    if(noteStatut != null)
                    {
                        ActiviteEnCours.Statut = noteStatut.StatutNote;
                        ActiviteEnCours.DateDu = noteStatut.DateNote;
                        ActiviteEnCours.Details_note = noteStatut.Corps;
                        ActiviteEnCours.IdNote = noteStatut.IdNote;
                        ActiviteEnCours.Categorie = noteStatut.CategoryNote;
                        if(ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                        {
                        // The destination user is used when set (greater than 0), otherwise the
                        // author. Example: IdUsagerDestination 0 and IdUsager 12 give IdUsager 12;
                        // IdUsagerDestination 7 gives 7.
                        ActiviteEnCours.IdUsager = noteStatut.IdUsagerDestination > 0 ? noteStatut.IdUsagerDestination : noteStatut.IdUsager;
                        }
                    }
                    else
                    {
                        // With no pending note left, the activity is complete with no due date,
                        // and its summary points to the activity's last note. The code assumes the
                        // activity still has at least one note here.
                        ActiviteEnCours.Statut = Client.Activite.Status.complete;
                        ActiviteEnCours.DateDu = null;
                        Client.Note lastNoteStatut = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(ActiviteEnCours.IdActivite);
                        ActiviteEnCours.Details_note = lastNoteStatut.Corps;
                        ActiviteEnCours.IdNote = lastNoteStatut.IdNote;
                        ActiviteEnCours.Categorie = lastNoteStatut.CategoryNote;
                        if(ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                        {
                        ActiviteEnCours.IdUsager = lastNoteStatut.IdUsagerDestination > 0 ? lastNoteStatut.IdUsagerDestination : lastNoteStatut.IdUsager;
                        }
                    }
                    // The activity's modification time is stamped just before the save so it
                    // reflects this status change.
                    ActiviteEnCours.DateModification = DateTime.Now;
                    ActiviteEnCours.Update();
                    RemplirTblNoteMessage(true);
                }
                else if(dgvNotesShow.Columns[e.ColumnIndex].Name != ColFact.Name && dgvNotesShow.Columns[e.ColumnIndex].Name != ColDelete.Name && !n.EstSignature)
                {
                    // Any column other than the invoice and delete columns, on a non-signature
                    // note, shows that note's attachments in the attachment ribbon.
                    if (!devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                        return;
                    // The attachment group and stringPJ are cleared before refilling, so
                    // attachments from the previously clicked note are not left in the ribbon.
                    pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                    stringPJ = "";
                    if (n.hasPieceJointe && !n.EstSignature)
                    {
                        // Methodes.AjouterPieceJointe fills the ribbon group from the note's
                        // attachment list using the extension image list. PJnoteEnCours set to
                        // true tells the other handlers to clear and hide this ribbon before they
                        // act.
                        Methodes.AjouterPieceJointe(Singleton.GetInstance.GetDatabase.GetClient.GetLstPieceJointe(n.IdNote), ribbonPiecesJointeNotes, pgeGroupPiecesJointeNotes, imageListPJExtension);
                        PJnoteEnCours = true;
                    }
                    else
                    {
                        // A note without attachments clears the group and hides the attachment
                        // ribbon entirely.
                        PJnoteEnCours = false;
                        pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                        stringPJ = "";
                        pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
                    }
                }
                else if(dgvNotesShow.Columns[e.ColumnIndex].Name == ColDelete.Name)
                {
                    // Signature notes cannot be deleted. The user only gets a bilingual message
                    // and nothing changes.
                    if (n.EstSignature)
                    {
                        string msgSig = "";
                        msgSig = Langue.IsAnglais() ? "You cannot delete this note": "Vous ne pouvez pas supprimer cette note.";
                        MessageBox.Show(msgSig, "Attention");
                    }
                    else
                    {


                    // Deletion needs a Yes answer. The note is deleted first, then its activity is
                    // reloaded by id and passed to Methodes.updateActivite, and finally the grid
                    // is refilled.
                    string msg = Langue.IsAnglais() ? "Would you like to delete this note?" : "Désirez-vous vraiment supprimer cette note?";
                      
                      if(MessageBox.Show(msg, "Attention", System.Windows.Forms.MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                      {
                          //Delete Note
                          n.Delete();
                          //Update Activite
                          Methodes.updateActivite(Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(n.IdActivite));
                          //Remplir la note actuel en csd
                          RemplirTblNoteMessage(true);
                    }
                    }
                }
                else if(dgvNotesShow.Columns[e.ColumnIndex].Name == ColMessage.Name && n.EstSignature)
                {
                    // A signature note's message column opens a print preview of the signed
                    // document instead of showing attachments, so the attachment ribbon is hidden
                    // first.
                    if (!devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                        return;
                    PJnoteEnCours = false;
                    pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                    stringPJ = "";
                    pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
                    // The transaction comes from referenceTransaction, the transaction currently
                    // selected on the form, not from the note.
                    Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction);
                    if (n.TypeDeSignature == Client.Note.TypeSignature.livraison)
                    {
                        // For a delivery signature, the note's ReferenceSignature is used as the
                        // delivery id.
                        Livraisons liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(n.ReferenceSignature);
                        Impression.Client.XtraLivraison x = new Impression.Client.XtraLivraison(trans, liv, Impression.Client.XtraLivraison.AppelePar.livraison);
                        // DevExpress watermark transparency runs from 0 to 255, and 255 is fully
                        // transparent. A delivery not yet marked as printed therefore shows no
                        // watermark text.
                        if (!liv.Imprime)
                            x.Watermark.TextTransparency = 255;
                        // CreateDocument builds the report pages before the print form receives
                        // them. The preview opens non-modally, so this handler returns
                        // immediately.
                        x.CreateDocument();
                        frmPrint frm = new frmPrint(x);
                        frm.Show();
                    }
                    else if (n.TypeDeSignature == Client.Note.TypeSignature.cueillette)
                    {
                        // For a pickup signature, the first delivery number of the transaction is
                        // used. If the transaction has no delivery, no preview opens.
                        Livraisons liv = null;
                        List<string> lstNumLivraison = Livraisons.GetLstNumLivraisonPourTransaction(trans.IdTransaction);
                        if (lstNumLivraison.Count > 0)
                            liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(lstNumLivraison[0]);
                        else
                            return;
                        Impression.Client.XtraLivraison x = new Impression.Client.XtraLivraison(trans, liv, Impression.Client.XtraLivraison.AppelePar.cueillette);
                        // The watermark is hidden unless CueilletteImprime is true. Example: null
                        // or false makes it transparent; true leaves it visible.
                        if (!trans.CueilletteImprime.HasValue || (trans.CueilletteImprime.HasValue && !trans.CueilletteImprime.Value))
                            x.Watermark.TextTransparency = 255;
                        x.CreateDocument();
                        frmPrint frm = new frmPrint(x);
                        frm.Show();
                    }
                }
            }
        }

        /// <summary>
        /// A change of the type filter reloads the activity table with RemplirTblTransac(true).
        /// </summary>
        private void cmbTypeAct_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTblTransac(true);
        }

        /// <summary>
        /// Adds an appointment in the current context: general activities, a transaction or an
        /// order. It then recomputes the activity summary the same way the grid's edit icon does.
        /// </summary>
        private void btnAjouterRDV_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                return;
            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
            // This combination is refused here; the message says appointments for service calls
            // cannot be created from this screen.
            if (currentCategory == 3 && currentType == 2)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You cannot create a appointment for service calls here";
                else
                    msg = "Vous ne pouvez pas créer un rendez-vous pour les appels de service  ici";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                // An existing activity that is not of the rencontre category is replaced by the
                // activity found with category 3 for the same client, type id and type.
                // Appointments then attach to that activity.
                if (ActiviteEnCours != null && ActiviteEnCours.Categorie !=
                    Client.Activite.Category.rencontre)
                {
                    ActiviteEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(clientEnCours.IdClient,
                        ActiviteEnCours.IdTypeActivite, 3, (int)ActiviteEnCours.TypeAct);
                }

                // When no activity is found, currentIdType is resolved from the context and the
                // lookup is retried. Type 1 resolves it from referenceTransaction, and type 5 from
                // referenceCommande.
                if (ActiviteEnCours == null)
                {
                    if (currentType == 1)
                    {
                        if (referenceTransaction != 0)
                        {
                            if (currentType == 1)
                            {
                                if (Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction) != null)
                                {
                                    currentIdType = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction).IdTransaction;
                                }
                                else
                                {
                                    string msg;
                                    if (Langue.IsAnglais())
                                        msg = "You must enter a valid reference";
                                    else
                                        msg = "Vous devez saisir une référence de transaction valide";
                                    MessageBox.Show(msg, "Attention");
                                    // An invalid reference is reset to 0 and its caption cleared.
                                    // The activity lookup below still runs with whatever
                                    // currentIdType already holds.
                                    referenceTransaction = 0;
                                    if (devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                                        barStaticTransaction.Caption = "";
                                }
                            }
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(referenceCommande) && currentType == 5)
                    {
                        // The order number must match an existing order, since the lookup result's
                        // Id is read directly.
                        currentIdType = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParNumero(referenceCommande).Id;
                    }
                    ActiviteEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(clientEnCours.IdClient, currentIdType,
                    3, currentType);
                }
                // Text in the message box other than the placeholder "MESSAGE" is unsaved work.
                // The appointment is refused until it is saved, and category 1 gets the note
                // wording while other categories get the follow-up wording.
                if (!string.IsNullOrWhiteSpace(txtMessageNote.Text) && txtMessageNote.Text.ToUpper() != "MESSAGE")
                {
                    string msg = string.Empty;
                    if (currentCategory == 1)
                    {
                        msg = "Vous devez enregistrer la note en cours avant d'ajouter un rendez-vous";
                        if (Langue.IsAnglais())
                            msg = "You must save the note before adding an appointment.";
                    }
                    else
                    {
                        msg = "Vous devez terminer le suivi en cours avant d'ajouter un rendez-vous";

                        if (Langue.IsAnglais())
                            msg = "You must complete the current follow-up before adding an appointment.";
                    }
                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    if (ActiviteEnCours != null)
                    {

                        // The editor is opened on the existing activity. The IsDisposed check
                        // stops the handler if the form closed itself while it was being
                        // constructed.
                        CRM.frmModifierRendezvous frm = new CRM.frmModifierRendezvous(ActiviteEnCours);
                        if (frm.IsDisposed) return;
                        frm.ShowDialog();
                        // Same summary recompute as in the grid's edit branch: MinValue means no
                        // upcoming appointment, so the activity is completed; otherwise it takes
                        // the next appointment's date, note and status avenir.
                        DateTime prochainDate = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(ActiviteEnCours.IdActivite);
                        if (prochainDate == DateTime.MinValue)
                        {
                            ActiviteEnCours.DateDu = null;
                            ActiviteEnCours.Details_note = "";
                            ActiviteEnCours.IdNote = 0;
                            ActiviteEnCours.Statut = Client.Activite.Status.complete;
                            ActiviteEnCours.Update();
                        }
                        else
                        {
                            ActiviteEnCours.DateDu = prochainDate;
                               Client.Note noteProchain = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(ActiviteEnCours.IdActivite);

                            ActiviteEnCours.Details_note = noteProchain.Corps.ToUpper();
                            ActiviteEnCours.IdNote = noteProchain.IdNote;
                            ActiviteEnCours.Statut = Client.Activite.Status.avenir;
                            if(ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                            {
                                ActiviteEnCours.IdUsager = noteProchain.IdUsager;
                            }
                            ActiviteEnCours.Update();
                        }
                    }
                    else
                    {
                        if (currentType == 1)
                        {
                            if (referenceTransaction != 0)
                            {
                                if (currentType == 1)
                                {
                                    if (Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction) != null)
                                    {
                                        currentIdType = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction).IdTransaction;
                                    }
                                    else
                                    {
                                        string msg;
                                        if (Langue.IsAnglais())
                                            msg = "You must enter a valid reference";
                                        else
                                            msg = "Vous devez saisir une référence de transaction valide";
                                        MessageBox.Show(msg, "Attention");
                                        referenceTransaction = 0;
                                        if (devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                                            barStaticTransaction.Caption = "";
                                    }
                                }

                            }
                        }
                        else if (!string.IsNullOrWhiteSpace(referenceCommande) && currentType == 5)
                        {
                            currentIdType = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParNumero(referenceCommande).Id;
                        }
                        // Without an activity, the editor opens in creation mode with the client
                        // id, type and type id. It exposes the activity it created through
                        // frm.ActiviteEnCours, which stays null if nothing was created.
                        CRM.frmModifierRendezvous frm = new CRM.frmModifierRendezvous(0, clientEnCours.IdClient, currentType, currentIdType);
                        if (frm.IsDisposed) return;
                        frm.ShowDialog();
                        if (frm.ActiviteEnCours != null)
                        {
                            // The newly created activity becomes the current one, so later
                            // appointments in this session reuse it instead of creating another.
                            ActiviteEnCours = frm.ActiviteEnCours;
                           DateTime prochainDate = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(ActiviteEnCours.IdActivite);
                            if (prochainDate == DateTime.MinValue)
                            {
                                ActiviteEnCours.DateDu = null;
                                ActiviteEnCours.Details_note = "";
                                ActiviteEnCours.IdNote = 0;
                                ActiviteEnCours.Statut = Client.Activite.Status.complete;
                                ActiviteEnCours.Update();
                            }
                            else
                            {
                                ActiviteEnCours.DateDu = prochainDate;
                                ActiviteEnCours.Statut = Client.Activite.Status.avenir;
                                Client.Note noteProchain = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(ActiviteEnCours.IdActivite);
                                ActiviteEnCours.Details_note = noteProchain.Corps.ToUpper();
                                ActiviteEnCours.IdNote = noteProchain.IdNote;
                                if(ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.activiteGenerales)
                                {
                                    ActiviteEnCours.IdUsager = noteProchain.IdUsager;
                                }
                                ActiviteEnCours.Update();
                            }
                        }
                    }

                    // After an appointment is added, the panel moves to category 3, collapses the
                    // message area to zero height, hides the message box and reloads the grid.
                    currentCategory = 3;
                    splitMessContainer.SplitterDistance = 0;
                    if (devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                        txtMessageNote.Visible = false;
                    RemplirTblNoteMessage(true);
                }
            }
        }

        /// <summary>
        /// Switches to general activities (type 0). When type 0 is already active, the click only
        /// keeps the button checked so the mode cannot be toggled off.
        /// </summary>
        private void barActiviteGenerales_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                return;
            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
            if (currentType == 0)
            {
                barActiviteGenerales.Checked = true;
            }
            else
            {
                // The per-category flag arrays are reallocated to the number of categories, which
                // resets every flag to false for the new context.
                isFilled = new bool[Client.Activite.GetCategoriesString().Length];
                activiteAvenir = new bool[Client.Activite.GetCategoriesString().Length];
                activitePasser = new bool[Client.Activite.GetCategoriesString().Length];
                activitePresent = new bool[Client.Activite.GetCategoriesString().Length];
                btnAjouterRDV.Enabled = true;
                // This test reads currentType before it is set to 0 below, so it is evaluated
                // against the mode being left.
                if (currentType == 5 && !Singleton.GetInstance.GetDatabase.GetCrm.UsagerResponsableCommande())
                    btnAjouterRDV.Enabled = false;

                barActiviteGenerales.Checked = true;
                barTransaction.Checked = false;

                var bfont = new System.Drawing.Font(itemCheck, System.Drawing.FontStyle.Bold);
                labTextType.Text = Langue.IsAnglais() ? "General activities " : "Activités générales ";
                barActiviteGenerales.ItemAppearance.Normal.Font = bfont;
                barTransaction.ItemAppearance.Normal.Font = new System.Drawing.Font(itemCheck, System.Drawing.FontStyle.Regular);
                // Context reset for general activities: type 0, category 2, no transaction or
                // order reference and no type id. ActiviteEnCours is set to null so the next
                // action looks the activity up again.
                currentType = 0;
                currentCategory = 2;
                premiereSelection = false;
                activerContenuActivite();
                referenceTransaction = 0;
                referenceCommande = "";
                currentIdType = 0;
                ActiviteEnCours = null;
                barStaticTransaction.Caption = "";
                dgvCategories.Enabled = true;
                dgvCategories.Visible = true;
                RemplirTblNoteMessage(true);
            }
        }

        /// <summary>
        /// Switches to transaction-linked activities (type 1) through the transaction search
        /// dialog, filtered on the client's number.
        /// </summary>
        private void barTransaction_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                return;
            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
            frmRechercheTransaction frm = new frmRechercheTransaction(clientEnCours.Numero, false, true, true, false);
            frm.ShowDialog();
            // If no transaction was chosen (id 0 or less), the previous mode stays. The check
            // state is set back to match it: checked only if type 1 was already active.
            if (frm.IdTransactionSelectionne <= 0)
            { //si le user ne choisi pas de transaction il ne perd pas la selection precedente
                if (currentType == 1)
                {
                    barTransaction.Checked = true;
                }
                else
                {
                    barTransaction.Checked = false;
                }
            }
            else
            {
                premiereSelection = false;
                desactiverContenuActivite();
                dgvCategories.Enabled = true;
                dgvCategories.Visible = true;
                btnAjouterRDV.Enabled = true;
                if (currentType == 5 && !Singleton.GetInstance.GetDatabase.GetCrm.UsagerResponsableCommande())
                    btnAjouterRDV.Enabled = false;

                // The transaction is stored two ways: currentIdType keeps its id for activity
                // lookups, and referenceTransaction keeps its reference for display and later
                // GetTransactionParRef calls.
                referenceTransaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(frm.IdTransactionSelectionne);
                currentIdType = frm.IdTransactionSelectionne;
                barStaticTransaction.Caption = "Transaction #" + referenceTransaction.ToString();
                labTextType.Text = (Langue.IsAnglais() ? "Activity linked to: " : "Activité liée à: ") + Client.Activite.TypeActiviteString(Client.Activite.TypeActivite.transaction) + " #" + referenceTransaction.ToString();
                labTextType.ForeColor = Methodes.GetCouleurRensatix();
                labTextType.Font = bfont;
                referenceCommande = "";

                // As for general activities, the per-category flags are reset before the panel is
                // re-enabled and refilled for the chosen transaction.
                isFilled = new bool[Client.Activite.GetCategoriesString().Length];
                activiteAvenir = new bool[Client.Activite.GetCategoriesString().Length];
                activitePasser = new bool[Client.Activite.GetCategoriesString().Length];
                activitePresent = new bool[Client.Activite.GetCategoriesString().Length];
                currentType = 1;
                currentCategory = 2;
                activerContenuActivite();
                var fontGras = new System.Drawing.Font(itemCheck, System.Drawing.FontStyle.Bold);
                barActiviteGenerales.ItemAppearance.Normal.Font = new System.Drawing.Font(itemCheck, System.Drawing.FontStyle.Regular);
                barTransaction.ItemAppearance.Normal.Font = fontGras;
                barActiviteGenerales.Checked = false;
                barTransaction.Checked = true;

                RemplirTblNoteMessage(true);
            }
        }

        /// <summary>
        /// Clicking the transaction caption opens the selected transaction. After that dialog
        /// closes, the notes grid is reloaded to show anything changed there.
        /// </summary>
        private void barStaticTransaction_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (referenceTransaction != 0)
            {
                frmTransaction2 frm2 = new frmTransaction2(Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction).IdTransaction);
                frm2.ShowDialog();
                RemplirTblNoteMessage(true);
            }
        }

        /// <summary>
        /// Reacts to the reminder date. It refuses to clear the date while reminder users are still
        /// set, and enables or disables the reminder fields to match whether a date is present.
        /// </summary>
        private void dtpDateRappelSuivisNotes_EditValueChanged(object sender, EventArgs e)
        {
            if (!devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                return;
            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
            if ((dateActivite != null && barRappelUsagers.EditValue != null && !string.IsNullOrWhiteSpace(barRappelUsagers.EditValue.ToString()) && (dtpDateRappelSuivisNotes.EditValue == null || string.IsNullOrEmpty((dtpDateRappelSuivisNotes.EditValue.ToString())))))
            {
                // changerActivite is set by txtMessageNote_Click while it resets the fields. That
                // lets the date be cleared without restoring it or showing the message.
                if (!changerActivite)
                {
                    // The cleared date is put back from dateActivite before warning, so the date
                    // and the reminder users stay consistent.
                    dtpDateRappelSuivisNotes.EditValue = dateActivite;
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You must clear the remind to users field before clearing the date";
                    else
                        msg = "Vous devez vider le champ rappel aux usagers avant d'enlever la date";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            if (dtpDateRappelSuivisNotes.EditValue == null || string.IsNullOrEmpty((dtpDateRappelSuivisNotes.EditValue.ToString())))
            {
                // Without a date, both reminder fields are disabled and dateActivite is cleared,
                // so a later clear attempt is not blocked.
                barRappel.Enabled = false;
                barRappelUsagers.Enabled = false;
                dateActivite = null;
            }
            else
            {
                dateActivite = ((DateTime?)dtpDateRappelSuivisNotes.EditValue);
                barRappel.Enabled = true;
                barRappelUsagers.Enabled = true;

                // True when currentStatut is 0, 5 or 6. Setting a date then moves the status to
                // avenir and refreshes the status caption. Example: 5 becomes avenir; 2 stays as
                // it is.
                if ((!(currentStatut != 0 && currentStatut != 5)) || currentStatut == 6)
                {
                    currentStatut = (int)Client.Activite.Status.avenir;
                    barStatut.Caption = Client.Activite.TypeStatut((Client.Activite.Status)currentStatut);
                }
            }
        }

        /// <summary>
        /// A change of the status filter reloads the activity table.
        /// </summary>
        private void cmbStatutSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTblTransac(true);
        }

        /// <summary>
        /// A change of the category filter reloads the activity table.
        /// </summary>
        private void cmbCategorieSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTblTransac(true);
        }

        /// <summary>
        /// Sorts the notes grid by reordering lstNoteCategories itself, because rows are read from
        /// that list by index. Only the start-date and end-date columns reorder data; other
        /// sortable columns only change their arrow.
        /// </summary>
        private void dgvNotesShow_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvNotesShow.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // A click sorts ascending unless the column is already ascending, in which case it
                // sorts descending. The other columns' arrows are cleared so only one arrow shows.
                bool ascending = false;
                if (dgvNotesShow.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvNotesShow.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvNotesShow.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                foreach (DataGridViewColumn col in dgvNotesShow.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvNotesShow.Columns[e.ColumnIndex].Name)
                {
                    case "ColDateHeure":
                        // Notes with an appointment take its date with the time dropped. Two notes
                        // on the same day therefore tie and keep their previous relative order,
                        // because OrderBy is a stable sort.
                        foreach (var note in lstNoteCategories.Where(n => n.rv != null))
                            note.DateDebut = note.rv.DateHeure.Date;
                        lstNoteCategories =
                            lstNoteCategories.OrderBy(r => r.DateDebut).ToList();
                        if (!ascending)
                        {
                            // Descending order is produced by reversing the ascending list, so
                            // ties also come out in reversed order.
                            lstNoteCategories.Reverse();
                        }
                        break;
                    case "ColDateFin":
                        // The end-date sort uses the appointment's full end date and time, so
                        // same-day notes are ordered by their end time.
                        foreach (var note in lstNoteCategories.Where(n => n.rv != null))
                            note.DateFin = note.rv.DateHeureFin;
                        lstNoteCategories =
                            lstNoteCategories.OrderBy(r => r.DateFin).ToList();
                        if (!ascending)
                        {
                            lstNoteCategories.Reverse();
                        }
                        break;
                }
                // The grid is in virtual mode, so a repaint shows each row from the sorted list.
                dgvNotesShow.Refresh();
            }
        }

        /// <summary>
        /// Clicking the message box leaves the selected note. It first offers to save pending
        /// changes, then resets the reminder fields and status so no note is selected.
        /// </summary>
        private void txtMessageNote_Click(object sender, EventArgs e)
        {
            if (!devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                return;
            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
            if (noteEnCours != null)
            {
                if (checkChangements())
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "Some changes were made on the current note, would you like to save it?";
                    else
                        msg = "Certains changements ont été apportés à la note en cours, voulez-vous l'enregistrer?";
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        // Clearing ActiveControl moves focus off the editor being typed in, so its
                        // pending value is committed before EnregistrerModification reads it.
                        this.ActiveControl = null;
                        //enregistrer les modifications (appeler la méthode d'enregistrement)
                        if (!EnregistrerModification())
                        {
                            // A failed save keeps the current note selected and its fields
                            // untouched, so the user's changes are not lost.
                            return;
                        }
                    }
                }
                rappelChanged = false;
                rappelUsagersChanged = false;
                dgvNotesShow.ClearSelection();
                // The reminder users are emptied before the date, so the date handler's check
                // finds no users. The changerActivite flag around the date reset also skips that
                // check.
                barRappelUsagers.EditValue = "";
                changerActivite = true;
                dtpDateRappelSuivisNotes.EditValue = "";
                changerActivite = false;

                barRappel.EditValue = "";
                // A status of -1 means no status; its caption text comes from
                // Client.Activite.TypeStatut.
                currentStatut = -1;
                barStatut.Caption = Client.Activite.TypeStatut((Client.Activite.Status)currentStatut);
                noteEnCours = null;
            }
        }

        /// <summary>
        /// Records that the reminder field was edited. txtMessageNote_Click resets this flag when
        /// it leaves the current note, and any open attachment ribbon is hidden first as in the
        /// other handlers.
        /// </summary>
        private void barRappel_EditValueChanged(object sender, EventArgs e)
        {
            if (!devExpressComponentsInitialized) // Modif 5/16/2024 : Vérifiez la disponibilité du composant
                return;
            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }
            rappelChanged = true;
        }
    }
}
