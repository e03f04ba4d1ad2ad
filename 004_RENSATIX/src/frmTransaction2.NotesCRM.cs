/*
 * Rebuilds the CRM notes grid and the per-category status flags for the transaction open in the
 * form, then colours the activity tab to signal pending work. Both methods follow one path: reset
 * the grid and the four flag arrays, optionally reload notes and activities for
 * transactionEnCours, work out which category slots are filled and whether their open items fall
 * today, in the past or in the future, refresh the dependent views, then size the grid from
 * lstNoteCategories. The flag arrays, lstNoteCategories and currentCategory are form fields, so
 * dgvCategories_CellFormatting, fill_note and the suivi check are called only after they are
 * rebuilt. The second method repeats the first through a caller-supplied MySqlCommand and
 * GetDatabase2, and sorts its note lists in the opposite direction.
 */
using Google.Cloud.Storage.V1;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.CRM;
using static RENSATIX.CRM.ParametreCrm;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using Activite = RENSATIX.Comptabilite.Client.Activite;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        #region Fonctions CRM

        /// <summary>
        /// Repopulates the notes grid for the current transaction. When loadFromDB is false every
        /// query that feeds the flags and lstNoteCategories is skipped, so the rows come from the
        /// list left by the previous call while the freshly reset flags all stay false.
        /// </summary>
        private void remplirTblNoteMessage(bool loadFromDB)
        {
            // With CRM disabled the method returns before touching the grid, so the rows, flags
            // and tab colour from the last run are left as they were.
            if (!Singleton.GetInstance.GetCrmActif)
                return;
            // The busy cursor is set back to Default only at the very end, after every query below
            // has run.
            Cursor = Cursors.AppStarting;

            // Rows are cleared first so that the later Rows.Add gives exactly one row per note
            // instead of adding to the previous set.
            dgvNotesShow.Rows.Clear();

            // The four arrays are reallocated on every call with one slot per category plus one,
            // so no flag from an earlier transaction or category survives; below, slot 2 gathers
            // the suivi-type categories and slot 4 the general-activity notes.
            isFilled = new bool[Activite.GetCategoriesString().Length + 1];
            activiteAvenir = new bool[Activite.GetCategoriesString().Length + 1];
            activitePasser = new bool[Activite.GetCategoriesString().Length + 1];
            activitePresent = new bool[Activite.GetCategoriesString().Length + 1];

            if (loadFromDB)
            {
                // User preferences are read only on the loading path; SortList decides whether
                // each note list is reversed after it is built.
                ParamUsager paramUsager = new ParamUsager(RENSATIX.Auth.Usager.Id);

                // The value 9 builds the displayed list from the client's general-activity notes;
                // any other value shows the notes of one activity chosen by category.
                if (currentCategory == 9)
                {
                    // These activities only drive the flags and are never shown in the grid.
                    List<Activite> lstActivitesPopup = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(transactionEnCours.IdClient, transactionEnCours.IdTransaction, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                    // In this branch the transaction's signature notes only mark slot 1 as filled
                    // and are not added to the displayed list.
                    List<Note> lstTransactionNote = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteSignatureParIdTransaction(transactionEnCours.IdTransaction);
                    lstNoteCategories = Singleton.GetInstance.GetDatabase.GetClient.GetLstNotePourActiviteGenerales(transactionEnCours.IdClient);

                    // Newest first by Date, turned into oldest first by the Reverse when SortList
                    // is set: notes dated yesterday, today and tomorrow become tomorrow, today,
                    // yesterday, then yesterday, today, tomorrow.
                    lstNoteCategories = lstNoteCategories.OrderByDescending(n => n.Date).ToList();
                    if (paramUsager.SortList)
                    {
                        lstNoteCategories.Reverse();
                    }

                    if (lstTransactionNote.Count > 0)
                        isFilled[1] = true;

                    // Only activities whose IdTypeActivite equals this transaction id count toward
                    // the flags; others fail every test in the loop.
                    int tempId = transactionEnCours.IdTransaction;
                    foreach (Activite currAct in lstActivitesPopup)
                    {
                        // The category's integer value is the array index, so category 0 goes to
                        // slot 0 and category 1 to slot 1; a non-rencontre category with value 5
                        // would be moved to slot 2 by the next test.
                        int currentCase = (int)currAct.Categorie;
                        if((int)currAct.Categorie >= 2 && currAct.Categorie != Activite.Category.rencontre)
                            currentCase = 2; // Les categories de suivi, sauf rencontre, utilisent la case suivi
                        if (currAct.IdTypeActivite == tempId)
                            isFilled[currentCase] = true;
                        // DateDu is nullable, and when it is null all three lifted comparisons are
                        // false, so an undated activity can mark its slot filled but never sets a
                        // timing flag. Each activity sets at most one of present, future or past,
                        // but several activities in one slot can set more than one.
                        if (currAct.DateDu?.Date == DateTime.Now.Date && currAct.IdTypeActivite == tempId && currAct.TypeAct == Activite.TypeActivite.transaction)
                            activitePresent[currentCase] = true;
                        else if (currAct.DateDu?.Date > DateTime.Now.Date && currAct.IdTypeActivite == tempId && currAct.TypeAct == Activite.TypeActivite.transaction)
                            activiteAvenir[currentCase] = true;
                        else if (currAct.DateDu?.Date < DateTime.Now.Date && currAct.IdTypeActivite == tempId && currAct.TypeAct == Activite.TypeActivite.transaction)                        
                            activitePasser[currentCase] = true;
                    }

                    // Slot 4 is marked filled whenever any general-activity note exists, even if
                    // every one is complete, cancelled or postponed.
                    if (lstNoteCategories.Count > 0)
                    {
                        isFilled[4] = true;
                        // The three searches pick one open note, skipping complete, annule and
                        // reporter statuses, in the priority today, then overdue, then upcoming;
                        // Find takes the first match in the list's current order.
                        Note noteToGoTo = lstNoteCategories.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date == DateTime.Now.Date && n.StatutNote != Activite.Status.complete
                                                                    && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter
                                                        );
                        // Overdue notes outrank future ones: with one open note from yesterday and
                        // one for tomorrow, the yesterday note is chosen and only
                        // activitePasser[4] is set.
                        if (noteToGoTo == null)
                            noteToGoTo = lstNoteCategories.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date < DateTime.Now.Date && n.StatutNote != Activite.Status.complete
                                                                    && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter
                                                        );
                        if (noteToGoTo == null)
                            noteToGoTo = lstNoteCategories.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date > DateTime.Now.Date && n.StatutNote != Activite.Status.complete
                                                                    && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter
                                                        );

                        // If no open dated note was found, noteToGoTo is null, every comparison
                        // yields false and slot 4 stays filled with no timing flag; DateNote.Value
                        // is reached only for notes whose search required HasValue.
                        if (noteToGoTo?.DateNote.Value.Date == DateTime.Now.Date)
                            activitePresent[4] = true;
                        else if (noteToGoTo?.DateNote.Value.Date > DateTime.Now.Date)
                            activiteAvenir[4] = true;
                        else if (noteToGoTo?.DateNote.Value.Date < DateTime.Now.Date)
                            activitePasser[4] = true;
                    }
                    
                }
                else
                {

                    // Same flag sources as the value 9 branch, but here the grid shows the notes
                    // of the single activity picked by currentCategory.
                    List<Activite> lstActivitesPopup = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(transactionEnCours.IdClient, transactionEnCours.IdTransaction, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                    Activite currAct = null;
                    List<Note> lstTransactionNote = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteSignatureParIdTransaction(transactionEnCours.IdTransaction);

                    if(currentCategory >= 2 && currentCategory != 3) // si la categorie est plus grande ou egal a suivi c'est que c'est un suivi, 3 est la categorie rencontre, donc non visible pour En suivi
                    {
                         // Either lookup may yield no activity; that case is turned into an empty
                         // note list below.
                         currAct = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtcPourSuivi(transactionEnCours.IdClient, transactionEnCours.IdTransaction, currentCategory, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                    }
                    else
                    {
                        currAct = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(transactionEnCours.IdClient, transactionEnCours.IdTransaction, currentCategory, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                    }

                    // General-activity notes are kept apart from the displayed list and only feed
                    // slot 4 in this branch.
                    List<Note> lstNoteInformation = Singleton.GetInstance.GetDatabase.GetClient.GetLstNotePourActiviteGenerales(transactionEnCours.IdClient);

                    if (currAct != null)
                    {
                        // The activity's notes are reversed in the order the query returned them,
                        // with no prior sort, so their final order depends on that query and on
                        // SortList.
                        lstNoteCategories = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdActivite(currAct.IdActivite);

                        if (paramUsager.SortList)
                        {
                            lstNoteCategories.Reverse();
                        }
                    }
                    else
                        lstNoteCategories = new List<Note>();

                    // Category 1 merges the signature notes into the shown list and sorts the
                    // whole list newest first, or oldest first with SortList; the stable sort
                    // overrides the earlier Reverse except among notes with equal Date.
                    if (currentCategory == 1)
                    {
                        lstNoteCategories.AddRange(lstTransactionNote);
                        lstNoteCategories = lstNoteCategories.OrderByDescending(n => n.Date).ToList();

                        if (paramUsager.SortList)
                        {
                            lstNoteCategories.Reverse();
                        }
                    }
                    // Slot 1 is marked from the signature notes whatever category is on screen.
                    if (lstTransactionNote.Count > 0)
                        isFilled[1] = true;


                    int tempId = transactionEnCours.IdTransaction;
                    // Same slot and timing rules as the loop in the value 9 branch; a separate
                    // loop variable keeps currAct, which chose the displayed notes, unchanged.
                    foreach (Activite currActOnlyCheck in lstActivitesPopup)
                    {
                        int currentCase = (int)currActOnlyCheck.Categorie;
                        if ((int)currActOnlyCheck.Categorie >= 2 && currActOnlyCheck.Categorie != Activite.Category.rencontre)
                            currentCase = 2; // Les categories de suivi, sauf rencontre, utilisent la case suivi
                        if (currActOnlyCheck.IdTypeActivite == tempId)
                            isFilled[currentCase] = true;
                        if (currActOnlyCheck.DateDu?.Date == DateTime.Now.Date && currActOnlyCheck.IdTypeActivite == tempId && currActOnlyCheck.TypeAct == Activite.TypeActivite.transaction)
                            activitePresent[currentCase] = true;
                        else if (currActOnlyCheck.DateDu?.Date > DateTime.Now.Date && currActOnlyCheck.IdTypeActivite == tempId && currActOnlyCheck.TypeAct == Activite.TypeActivite.transaction)
                            activiteAvenir[currentCase] = true;
                        else if (currActOnlyCheck.DateDu?.Date < DateTime.Now.Date && currActOnlyCheck.IdTypeActivite == tempId && currActOnlyCheck.TypeAct == Activite.TypeActivite.transaction)
                            activitePasser[currentCase] = true;
                    }

                    // Unlike the value 9 branch, slot 4 is judged from lstNoteInformation, so it
                    // tracks general notes even while a single activity's notes are shown.
                    if (lstNoteInformation.Count > 0)
                    {
                        isFilled[4] = true;
                        Note noteToGoTo = lstNoteInformation.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date == DateTime.Now.Date && n.StatutNote != Activite.Status.complete && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter);
                                                        if (noteToGoTo == null)
                                                            noteToGoTo = lstNoteInformation.Find(n => n.DateNote.HasValue &&
                                                                                                    n.DateNote.Value.Date < DateTime.Now.Date && n.StatutNote != Activite.Status.complete && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter);
                        if (noteToGoTo == null)
                            noteToGoTo = lstNoteInformation.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date > DateTime.Now.Date && n.StatutNote != Activite.Status.complete && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter);

                        if (noteToGoTo?.DateNote.Value.Date == DateTime.Now.Date)
                            activitePresent[4] = true;
                        else if (noteToGoTo?.DateNote.Value.Date > DateTime.Now.Date)
                            activiteAvenir[4] = true;
                        else if (noteToGoTo?.DateNote.Value.Date < DateTime.Now.Date)
                            activitePasser[4] = true;
                    }                    
                }

                // These three calls run only on the loading path, after the flags and
                // lstNoteCategories are complete; the formatting handler is invoked directly with
                // null sender and arguments.
                dgvCategories_CellFormatting(null, null);
                fill_note();
                prochainSuiviExiste();
            }

            // Runs on both paths, so without a reload the rows are rebuilt from the notes of the
            // previous load; the null check covers a form where no load has assigned the list yet.
            if (lstNoteCategories != null && lstNoteCategories.Count > 0)
            {
                // One blank row per note is added, so three notes give rows 0 to 2, and only the
                // first row gets 15 pixels of top padding; no cell values are written here.
                dgvNotesShow.Rows.Add(lstNoteCategories.Count);
                dgvNotesShow.Rows[0].Cells[0].Style.Padding = new System.Windows.Forms.Padding(3, 15, 3, 3);
            }

            // The suivi activity is queried on every call, even when loadFromDB is false, so the
            // tab colour can change without a reload.
            Activite activiteSuivi = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(transactionEnCours.IdClient, transactionEnCours.IdTransaction, (int)Activite.Category.suivi, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
            List<Note> lstNote = new List<Note>();
            // Keeps notes written by a user or whose Statut is false, dropping system notes with
            // Statut true; without a suivi activity the list stays empty.
            if (activiteSuivi != null)
                lstNote = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdActivite(activiteSuivi.IdActivite).FindAll(n => n.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.usager || (n.Statut == false));

            // The tab turns dark red if slot 0, 1 or 3 is filled, otherwise if any suivi note was
            // kept; slots 2 and 4 never affect the colour. Without a reload every isFilled slot is
            // false, so only the suivi notes decide.
            if ((isFilled[1] || isFilled[3]) || isFilled[0])
            {
                tabActivite.TabForeColor = Color.DarkRed;
            }
            else if (lstNote.Count > 0)
                tabActivite.TabForeColor = Color.DarkRed;
            else
                tabActivite.TabForeColor = SystemColors.ControlText;
            // Clearing the selection leaves no row highlighted after the rebuild.
            dgvNotesShow.ClearSelection();
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Same procedure as remplirTblNoteMessage, but every query, the ParamUsager load and the
        /// final suivi check go through GetDatabase2 with the command the caller passes in.
        /// </summary>
        private void remplirTblNoteMessage2(MySqlCommand commande, bool loadFromDB)
        {
            // Returns before any work when CRM is off, leaving grid, flags and tab colour
            // unchanged.
            if (!Singleton.GetInstance.GetCrmActif)
                return;
            Cursor = Cursors.AppStarting;

            dgvNotesShow.Rows.Clear();

            // Reset on every call, as in the first method, so flags never carry over between
            // transactions.
            isFilled = new bool[Activite.GetCategoriesString().Length + 1];
            activiteAvenir = new bool[Activite.GetCategoriesString().Length + 1];
            activitePasser = new bool[Activite.GetCategoriesString().Length + 1];
            activitePresent = new bool[Activite.GetCategoriesString().Length + 1];

            if (loadFromDB)
            {
                // Preferences are loaded through the same command; SortList controls each Reverse
                // below.
                ParamUsager paramUsager = new ParamUsager(commande, RENSATIX.Auth.Usager.Id);

                if (currentCategory == 9)
                {
                    // Activities for the transaction, used only for slot and timing flags.
                    List<Activite> lstActivitesPopup = Singleton.GetInstance.GetDatabase2.GetClient.GetLstActivitesToUpdatePourTransac(commande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                    List<Note> lstTransactionNote = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteSignatureParIdTransaction(commande, transactionEnCours.IdTransaction);
                    lstNoteCategories = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNotePourActiviteGenerales(commande, transactionEnCours.IdClient);

                    // Oldest first by Date here, the reverse of the first method, so with SortList
                    // the list ends newest first: yesterday, today, tomorrow becomes tomorrow,
                    // today, yesterday.
                    lstNoteCategories = lstNoteCategories.OrderBy(n => n.Date).ToList();

                    if (paramUsager.SortList)
                    {
                        lstNoteCategories.Reverse();
                    }

                    // Signature notes only mark slot 1 in this branch and are not shown.
                    if (lstTransactionNote.Count > 0)
                        isFilled[1] = true;

                    int tempId = transactionEnCours.IdTransaction;
                    foreach (Activite currAct in lstActivitesPopup)
                    {
                        int currentCase = (int)currAct.Categorie;
                        // A non-rencontre category at or above 2 is counted in slot 2; lower
                        // values and rencontre keep their own integer as the index.
                        if ((int)currAct.Categorie >= 2 && currAct.Categorie != Activite.Category.rencontre)
                            currentCase = 2; // Les categories de suivi, sauf rencontre, utilisent la case suivi
                        if (currAct.IdTypeActivite == tempId)
                            isFilled[currentCase] = true;
                        // A null DateDu fails all three comparisons, so the activity can fill its
                        // slot without setting any timing flag.
                        if (currAct.DateDu?.Date == DateTime.Now.Date && currAct.IdTypeActivite == tempId && currAct.TypeAct == Activite.TypeActivite.transaction)
                            activitePresent[currentCase] = true;
                        else if (currAct.DateDu?.Date > DateTime.Now.Date && currAct.IdTypeActivite == tempId && currAct.TypeAct == Activite.TypeActivite.transaction)
                            activiteAvenir[currentCase] = true;
                        else if (currAct.DateDu?.Date < DateTime.Now.Date && currAct.IdTypeActivite == tempId && currAct.TypeAct == Activite.TypeActivite.transaction)
                            activitePasser[currentCase] = true;
                    }

                    // Slot 4 is filled by any general note, whatever its status.
                    if (lstNoteCategories.Count > 0)
                    {
                        isFilled[4] = true;
                        // Picks one open note in the order today, overdue, upcoming; complete,
                        // annule and reporter notes are never chosen.
                        Note noteToGoTo = lstNoteCategories.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date == DateTime.Now.Date && n.StatutNote != Activite.Status.complete
                                                                    && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter
                                                        );
                        if (noteToGoTo == null)
                            noteToGoTo = lstNoteCategories.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date < DateTime.Now.Date && n.StatutNote != Activite.Status.complete
                                                                    && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter
                                                        );
                        if (noteToGoTo == null)
                            noteToGoTo = lstNoteCategories.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date > DateTime.Now.Date && n.StatutNote != Activite.Status.complete
                                                                    && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter
                                                        );

                        // Sets at most one timing flag for slot 4; with no open dated note none is
                        // set.
                        if (noteToGoTo?.DateNote.Value.Date == DateTime.Now.Date)
                            activitePresent[4] = true;
                        else if (noteToGoTo?.DateNote.Value.Date > DateTime.Now.Date)
                            activiteAvenir[4] = true;
                        else if (noteToGoTo?.DateNote.Value.Date < DateTime.Now.Date)
                            activitePasser[4] = true;
                    }

                }
                else
                {

                    // Same flag sources as above; the grid here shows one activity's notes.
                    List<Activite> lstActivitesPopup = Singleton.GetInstance.GetDatabase2.GetClient.GetLstActivitesToUpdatePourTransac(commande ,transactionEnCours.IdClient, transactionEnCours.IdTransaction, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                    Activite currAct = null;
                    List<Note> lstTransactionNote = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteSignatureParIdTransaction(commande, transactionEnCours.IdTransaction);

                    // Suivi-type categories use the suivi-specific lookup; other categories,
                    // including the value 3 named in that comment, use the general one.
                    if (currentCategory >= 2 && currentCategory != 3) // si la categorie est plus grande ou egal a suivi c'est que c'est un suivi, 3 est la categorie rencontre, donc non visible pour En suivi
                    {
                        currAct = Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtcPourSuivi(commande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, currentCategory, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                    }
                    else
                    {
                        currAct = Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtc(commande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, currentCategory, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                    }

                    // Held apart from the displayed list; it only drives slot 4 below.
                    List<Note> lstNoteInformation = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNotePourActiviteGenerales(commande, transactionEnCours.IdClient);

                    if (currAct != null)
                    {
                        // Reversed as returned by the query, with no sort before it.
                        lstNoteCategories = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(commande, currAct.IdActivite);

                        if (paramUsager.SortList)
                        {
                            lstNoteCategories.Reverse();
                        }
                    }
                    else
                        lstNoteCategories = new List<Note>();

                    // Category 1 adds the signature notes and sorts oldest first, or newest first
                    // with SortList, overriding the earlier Reverse except between notes with
                    // equal Date.
                    if (currentCategory == 1)
                    {
                        lstNoteCategories.AddRange(lstTransactionNote);
                        lstNoteCategories = lstNoteCategories.OrderBy(n => n.Date).ToList();

                        if (paramUsager.SortList)
                        {
                            lstNoteCategories.Reverse();
                        }
                    }
                    // Slot 1 is filled by signature notes regardless of the displayed category.
                    if (lstTransactionNote.Count > 0)
                        isFilled[1] = true;


                    int tempId = transactionEnCours.IdTransaction;
                    // Same mapping and timing rules as the loop in the value 9 branch.
                    foreach (Activite currActOnlyCheck in lstActivitesPopup)
                    {
                        int currentCase = (int)currActOnlyCheck.Categorie;
                        if ((int)currActOnlyCheck.Categorie >= 2 && currActOnlyCheck.Categorie != Activite.Category.rencontre)
                            currentCase = 2; // Les categories de suivi, sauf rencontre, utilisent la case suivi
                        if (currActOnlyCheck.IdTypeActivite == tempId)
                            isFilled[currentCase] = true;
                        if (currActOnlyCheck.DateDu?.Date == DateTime.Now.Date && currActOnlyCheck.IdTypeActivite == tempId && currActOnlyCheck.TypeAct == Activite.TypeActivite.transaction)
                            activitePresent[currentCase] = true;
                        else if (currActOnlyCheck.DateDu?.Date > DateTime.Now.Date && currActOnlyCheck.IdTypeActivite == tempId && currActOnlyCheck.TypeAct == Activite.TypeActivite.transaction)
                            activiteAvenir[currentCase] = true;
                        else if (currActOnlyCheck.DateDu?.Date < DateTime.Now.Date && currActOnlyCheck.IdTypeActivite == tempId && currActOnlyCheck.TypeAct == Activite.TypeActivite.transaction)
                            activitePasser[currentCase] = true;
                    }

                    // Slot 4 comes from the general notes, not from the displayed activity notes.
                    if (lstNoteInformation.Count > 0)
                    {
                        isFilled[4] = true;
                        Note noteToGoTo = lstNoteInformation.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date == DateTime.Now.Date && n.StatutNote != Activite.Status.complete && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter);
                        if (noteToGoTo == null)
                            noteToGoTo = lstNoteInformation.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date < DateTime.Now.Date && n.StatutNote != Activite.Status.complete && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter);
                        if (noteToGoTo == null)
                            noteToGoTo = lstNoteInformation.Find(n => n.DateNote.HasValue &&
                                                                    n.DateNote.Value.Date > DateTime.Now.Date && n.StatutNote != Activite.Status.complete && n.StatutNote != Activite.Status.annule && n.StatutNote != Activite.Status.reporter);

                        if (noteToGoTo?.DateNote.Value.Date == DateTime.Now.Date)
                            activitePresent[4] = true;
                        else if (noteToGoTo?.DateNote.Value.Date > DateTime.Now.Date)
                            activiteAvenir[4] = true;
                        else if (noteToGoTo?.DateNote.Value.Date < DateTime.Now.Date)
                            activitePasser[4] = true;
                    }
                }

                // Runs only after a reload; the suivi check reuses the caller's command.
                dgvCategories_CellFormatting(null, null);
                fill_note();
                prochainSuiviExiste2(commande);
            }

            // Without a reload the rows are rebuilt from the previously loaded list; the null
            // check covers a form where nothing has been loaded.
            if (lstNoteCategories != null && lstNoteCategories.Count > 0)
            {
                dgvNotesShow.Rows.Add(lstNoteCategories.Count);
                dgvNotesShow.Rows[0].Cells[0].Style.Padding = new System.Windows.Forms.Padding(3, 15, 3, 3);
            }

            // Queried on every call, so the tab colour is refreshed even without a reload.
            Activite activiteSuivi = Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtc(commande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, (int)Activite.Category.suivi, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
            List<Note> lstNote = new List<Note>();
            // Keeps user-written notes and any note whose Statut is false.
            if (activiteSuivi != null)
                lstNote = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(commande, activiteSuivi.IdActivite).FindAll(n => n.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.usager || (n.Statut == false));


            // Dark red when slot 0, 1 or 3 is filled or, failing that, when any kept suivi note
            // exists; otherwise the default text colour.
            if ((isFilled[1] || isFilled[3]) || isFilled[0])
            {
                tabActivite.TabForeColor = Color.DarkRed;
            }
            else if (lstNote.Count > 0)
                tabActivite.TabForeColor = Color.DarkRed;
            else
                tabActivite.TabForeColor = SystemColors.ControlText;
            // Selection is cleared before the default cursor is restored, leaving no highlighted
            // row.
            dgvNotesShow.ClearSelection();
            Cursor = Cursors.Default;
        }

        #endregion
    }
}
