/*
 * Partial-class members of the transaction form that do four jobs: set the notes grid's columns
 * for the current activity category, show or hide the next follow-up tool, total project lines
 * that match a product signature, and mark open system notes complete while updating their parent
 * activities. The project-line helpers read lstProjetsMateriaux and lstProjetsInstallation and use
 * the same matching filter as one another. The follow-up and note-completion routines each come in
 * two forms. One calls GetDatabase and passes null arguments. The other calls GetDatabase2 and
 * sends every query and update through the MySqlCommand the caller passes in.
 */
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.ComponentModel;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        #region "Fonctions"
        /// <summary>
        /// Does nothing while transactionEnCours is null. Otherwise it picks a column layout for
        /// dgvNotesShow from currentCategory, and each branch sets most columns explicitly.
        /// ColDateFin, ColFact and ColDelete are field references, but the other columns are looked
        /// up by name. The name indexer returns null for an unknown name, so renaming a column in
        /// the designer makes these lines throw.
        /// </summary>
        private void fill_note()
        {

            if (transactionEnCours != null)
            {
                // Meeting layout: the date, place, participant and RV status columns are shown,
                // and every note-specific column is hidden.
                if (currentCategory == (int)Comptabilite.Client.Activite.Category.rencontre)
                {
                    ColDateFin.Visible = true;
                    //Rencontres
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


                }
                else if (currentCategory == (int)Comptabilite.Client.Activite.Category.note)
                {
                    //PAS de CTC
                    ColDateFin.Visible = false;
                    // Note layout: the meeting columns are hidden and the note status, text, date
                    // and ColModif columns are shown, but ColPieceJointe stays hidden.
                    dgvNotesShow.Columns["ColModifie"].Visible = false;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                    dgvNotesShow.Columns["ColLieu"].Visible = false;
                    dgvNotesShow.Columns["ColParticipants"].Visible = false;
                    //Note
                    dgvNotesShow.Columns["ColStatutNote"].Visible = true;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = true;
                    dgvNotesShow.Columns["ColDateNote"].Visible = true;
                    dgvNotesShow.Columns["ColModif"].Visible = true;
                    dgvNotesShow.Columns["ColPieceJointe"].Visible = false;

                    ColFact.Visible = false;
                    ColDelete.Visible = false;


                }
                else if (currentCategory == (int)Comptabilite.Client.Activite.Category.piceJointe)
                {
                    // This layout shows only ColPieceJointe among the toggled grid columns.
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

                    ColFact.Visible = false;
                    // ColDelete is only ever set to true in this branch, and only for
                    // administrators. For any other user it keeps whatever visibility it already
                    // had.
                    if (Auth.Usager.Permissions.Administrator)
                    {
                        ColDelete.Visible = true;
                    }


                }
                else if (currentCategory == (int)Comptabilite.Client.Activite.Category.email)
                {
                    // Email layout: shows the status text, the date and ColPieceJointe, but
                    // neither ColStatutNote nor ColModif.
                    ColDateFin.Visible = false;
                    dgvNotesShow.Columns["ColModifie"].Visible = false;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                    dgvNotesShow.Columns["ColLieu"].Visible = false;
                    dgvNotesShow.Columns["ColParticipants"].Visible = false;

                    dgvNotesShow.Columns["ColStatutNote"].Visible = false;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = true;
                    dgvNotesShow.Columns["ColDateNote"].Visible = true;
                    dgvNotesShow.Columns["ColModif"].Visible = false;
                    dgvNotesShow.Columns["ColPieceJointe"].Visible = true;

                    ColFact.Visible = false;
                    ColDelete.Visible = false;


                }
                else
                {
                    // Fallback for any category not matched above: every note column is shown,
                    // ColPieceJointe included, and the meeting columns are hidden.
                    ColDateFin.Visible = false;
                    dgvNotesShow.Columns["ColModifie"].Visible = false;
                    dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                    dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                    dgvNotesShow.Columns["ColLieu"].Visible = false;
                    dgvNotesShow.Columns["ColParticipants"].Visible = false;
                    //Note
                    dgvNotesShow.Columns["ColStatutNote"].Visible = true;
                    dgvNotesShow.Columns["ColStatutNoteText"].Visible = true;
                    dgvNotesShow.Columns["ColDateNote"].Visible = true;
                    dgvNotesShow.Columns["ColModif"].Visible = true;

                    dgvNotesShow.Columns["ColPieceJointe"].Visible = true;

                    ColFact.Visible = false;
                    ColDelete.Visible = false;
                }
            }
        }
        /// <summary>
        /// Returns true at the first note whose Statut is false, and false when every note is
        /// complete or the list is empty.
        /// </summary>
        private bool lstHasNoteNonComplete(List<Comptabilite.Client.Note> lst)
        {
            foreach (Comptabilite.Client.Note item in lst)
            {
                if (!item.Statut)
                    return true;
            }
            return false;
        }
        private void prochainSuiviExiste()
        {
            // The activity is fetched by client and transaction with the fixed arguments 2 and 1;
            // the tool's visibility depends on both lookups below.
            Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(transactionEnCours.IdClient, transactionEnCours.IdTransaction, 2, 1);
            if (act != null)
            {
                Comptabilite.Client.Note note = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(act.IdActivite, null, null, true);
                // The tool is shown only when a next note exists, is still open and has a date.
                // Any other case, including a missing activity, hides the tool.
                if (note != null && note.Statut == false && note.DateNote != null)
                {
                    // The title uses the current culture's long date format, so in English it
                    // reads "Follow-up on " followed by the date.
                    qToolProchainSuivi.Title = (Langue.IsAnglais() ? "Follow-up on " : "Suivi le ") + note.DateNote.Value.ToLongDateString();
                    qToolProchainSuivi.Visible = true;
                }
                else
                {
                    qToolProchainSuivi.Visible = false;
                }
            }
            else
            {
                qToolProchainSuivi.Visible = false;
            }
        }
        /// <summary>
        /// Same logic as prochainSuiviExiste, but both lookups go through GetDatabase2 on the
        /// caller's command. The next-note call here takes only the command and the activity id.
        /// </summary>
        private void prochainSuiviExiste2(MySqlConnector.MySqlCommand commande)
        {
            Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtc(commande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, 2, 1);
            if (act != null)
            {
                Comptabilite.Client.Note note = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetProchaineNoteParIdActivite(commande, act.IdActivite);
                if (note != null && note.Statut == false && note.DateNote != null)
                {
                    qToolProchainSuivi.Title = (Langue.IsAnglais() ? "Follow-up on " : "Suivi le ") + note.DateNote.Value.ToLongDateString();
                    qToolProchainSuivi.Visible = true;
                }
                else
                {
                    qToolProchainSuivi.Visible = false;
                }
            }
            else
            {
                qToolProchainSuivi.Visible = false;
            }
        }
        /// <summary>
        /// Sums Quantite over the lines that match the given signature. For materials, only
        /// produits lines in lstProjetsMateriaux are searched, whatever ligne is. For installation,
        /// the line type must equal ligne. For produits lines the filter also needs IdSousGroupe ==
        /// 0 and equal Cout and Prix. Other line types ignore cost and price. Example: two matching
        /// lines with Quantite 3 and 2 return 5.
        /// </summary>
        private decimal getQuantiteTotal(string description, int idproduit, bool materiaux, Projet.TypeLigne ligne, decimal cout, decimal prix, bool unique)
        {
            decimal total = 0;
            if (materiaux)
            {
                foreach (Projet item in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.Description == description && p.IdProduit == idproduit && p.Cout == cout && p.Prix == prix && p.EstUnique == unique))
                {
                    total += item.Quantite;
                }

            }
            else
            {
                foreach (Projet item in lstProjetsInstallation.FindAll(p => p.TypeDeLigne == ligne && p.Description == description && p.IdProduit == idproduit && ((ligne == Projet.TypeLigne.produits) ? p.IdSousGroupe == 0 && p.Cout == cout && p.Prix == prix : true) && p.EstUnique == unique))
                {
                    total += item.Quantite;
                }
            }
            return total;
        }
        /// <summary>
        /// Uses the same filter as getQuantiteTotal but sums NbrLogement instead of Quantite, so
        /// lines with NbrLogement 4 and 1 give 5.
        /// </summary>
        private int getNbrLogementTotal(string description, int idproduit, bool materiaux, Projet.TypeLigne ligne, decimal cout, decimal prix, bool unique)
        {
            int total = 0;
            if (materiaux)
            {
                foreach (Projet item in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.Description == description && p.IdProduit == idproduit && p.Cout == cout && p.Prix == prix && p.EstUnique == unique))
                {
                    total += item.NbrLogement;
                }

            }
            else
            {
                foreach (Projet item in lstProjetsInstallation.FindAll(p => p.TypeDeLigne == ligne && p.Description == description && p.IdProduit == idproduit && ((ligne == Projet.TypeLigne.produits) ? p.IdSousGroupe == 0 && p.Cout == cout && p.Prix == prix : true) && p.EstUnique == unique))
                {
                    total += item.NbrLogement;
                }
            }
            return total;
        }
        /// <summary>
        /// Uses the same filter again and totals each product line as Quantite × NbrLogement.
        /// Example: lines (3, 4) and (2, 1) give 12 + 2 = 14.
        /// </summary>
        private decimal getTotalByDescription(string description, int idproduit, bool materiaux, Projet.TypeLigne ligne, decimal cout, decimal prix, bool unique)
        {
            decimal total = 0;
            if (materiaux)
            {
                foreach (Projet item in lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.Description == description && p.IdProduit == idproduit && p.Cout == cout && p.Prix == prix && p.EstUnique == unique))
                {
                    total += (item.Quantite * item.NbrLogement);
                }

            }
            else
            {

                foreach (Projet item in lstProjetsInstallation.FindAll(p => p.TypeDeLigne == ligne && p.Description == description && p.IdProduit == idproduit && ((ligne == Projet.TypeLigne.produits) ? p.IdSousGroupe == 0 && p.Cout == cout && p.Prix == prix : true) && p.EstUnique == unique))
                {
                    // Only installation produits lines use the quantity product. Other line types
                    // add their stored Total, which was already computed elsewhere.
                    if (ligne == Projet.TypeLigne.produits)
                        total += (item.Quantite * item.NbrLogement);
                    else
                        total += item.Total;
                }

            }
            return total;

        }
        /// <summary>
        /// Totals only the produits installation lines with IdSousGroupe &gt; 0, which are the
        /// lines the helpers above leave out. Description and DescriptionPose are compared
        /// case-insensitively through ToUpper, while Cout, Prix, EstUnique and IdProduitPoseForf
        /// must match exactly. Each line adds Quantite × NbrLogement.
        /// </summary>
        private decimal getTotalProduitDetaille(int idproduit, string description, decimal cout, decimal prix, bool unique, string pose, int produitpose)
        {
            decimal total = 0;
            //foreach item dans lstProduitInstallee idproduit=idproduit and sousgroup>0
            foreach (Projet item in lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.produits && p.IdSousGroupe > 0 && p.IdProduit == idproduit && p.Description.ToUpper() == description.ToUpper() && p.Cout == cout && p.Prix == prix && p.EstUnique == unique && p.DescriptionPose.ToUpper() == pose.ToUpper() && p.IdProduitPoseForf == produitpose))
            {
                total += (item.Quantite * item.NbrLogement);
            }
            return total;
        }
        private void CompleteNoteSysteme()
        {
            // The whole routine runs only when the CRM is active; otherwise nothing is read or
            // written.
            if (Entites.Singleton.GetInstance.GetCrmActif)
            {
                List<Comptabilite.Client.Activite> lstActivites = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(transactionEnCours.IdClient, transactionEnCours.IdTransaction, 1, null, null);
                foreach (Comptabilite.Client.Activite act in lstActivites)
                {
                    // Activities in the note or rencontre categories are skipped. The check is
                    // made once, before the inner loop, even though Categorie can be reassigned
                    // inside that loop.
                    if (act.Categorie != Comptabilite.Client.Activite.Category.note && act.Categorie != Comptabilite.Client.Activite.Category.rencontre)
                    {
                        List<Comptabilite.Client.Note> lstNotes = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdActivite(act.IdActivite, null, null);
                        foreach (Comptabilite.Client.Note note in lstNotes)
                        {
                            // Only open system notes are completed (NoteDuSysteme > 0, Statut
                            // false, category other than note). User notes are never touched here.
                            if (note.NoteDuSysteme > 0 && note.Statut == false && note.CategoryNote != Comptabilite.Client.Activite.Category.note)
                            {
                                // Statut and StatutNote are set together so both completion fields
                                // stay consistent before the note is saved.
                                note.Statut = true;
                                note.StatutNote = Comptabilite.Client.Activite.Status.complete;
                                //update note
                                note.Update(null, null);
                                // The next note is read after the save. Comparing its IdNote with
                                // the completed note's treats a lookup that returns that same note
                                // as meaning there is no next note.
                                Comptabilite.Client.Note prochaineNote = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(note.IdActivite, null, null, true);
                                // When several notes of one activity are completed in this loop,
                                // each pass rewrites act, so the last note processed decides its
                                // final fields.
                                act.DateModification = DateTime.Now;
                                if (prochaineNote != null && prochaineNote.IdNote != note.IdNote)
                                {
                                    // The activity takes on the next note's status, due date,
                                    // body, id and category, so it reflects the next pending step.
                                    act.Statut = prochaineNote.StatutNote;
                                    act.DateDu = prochaineNote.DateNote;
                                    act.Details_note = prochaineNote.Corps;
                                    act.IdNote = prochaineNote.IdNote;
                                    act.Categorie = prochaineNote.CategoryNote;
                                    // The user is carried over from the note only for
                                    // activiteGenerales activities; other types keep their own
                                    // IdUsager.
                                    if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                        act.IdUsager = prochaineNote.IdUsager;
                                    act.Update(null, null);
                                }
                                else if (prochaineNote == null || prochaineNote.IdNote == note.IdNote)
                                {
                                    // With no later note, the activity becomes complete with no
                                    // due date. Its text and note id come from the last note.
                                    act.Statut = Comptabilite.Client.Activite.Status.complete;//S'assurer que l'activiter est complete
                                    act.DateDu = null;
                                    Comptabilite.Client.Note lastNote = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(act.IdActivite, null, null, true);

                                    // act.Update runs only inside this check. When no last note is
                                    // found, the completed status and cleared date stay in memory
                                    // only.
                                    if (lastNote != null)
                                    {
                                        act.Details_note = lastNote.Corps;//get last note, update activite details, 
                                        act.IdNote = lastNote.IdNote;
                                        act.Categorie = lastNote.CategoryNote;
                                        if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                            act.IdUsager = lastNote.IdUsager;
                                        act.Update(null, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Command-based counterpart of CompleteNoteSysteme with the same rules. Every read and
        /// every Update2 goes through the caller's command, so all the work shares that connection
        /// and any transaction attached to it.
        /// </summary>
        private void CompleteNoteSysteme(MySqlConnector.MySqlCommand commande)
        {
            // A new GetDatabase2 instance is created here rather than using the singleton's, and
            // it is built before the CRM check, so it is created even when the CRM is inactive.
            GetDatabase2 db = new GetDatabase2();
            if (Entites.Singleton.GetInstance.GetCrmActif)
            {
                // Unlike the other overload, this call passes only the command, the ids and the
                // fixed argument 1.
                List<Comptabilite.Client.Activite> lstActivites = db.GetClient.GetLstActivitesToUpdatePourTransac(commande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, 1);
                foreach (Comptabilite.Client.Activite act in lstActivites)
                {
                    if (act.Categorie != Comptabilite.Client.Activite.Category.note && act.Categorie != Comptabilite.Client.Activite.Category.rencontre)
                    {
                        List<Comptabilite.Client.Note> lstNotes = db.GetClient.GetLstNoteParIdActivite(commande, act.IdActivite);
                        foreach (Comptabilite.Client.Note note in lstNotes)
                        {
                            // Uses the same filter as the other overload: open system notes whose
                            // category is not note.
                            if (note.NoteDuSysteme > 0 && note.Statut == false && note.CategoryNote != Comptabilite.Client.Activite.Category.note)
                            {
                                note.Statut = true;
                                note.StatutNote = Comptabilite.Client.Activite.Status.complete;
                                //update note
                                note.Update2(commande, null, null);
                                // This next-note lookup passes only the command and the activity
                                // id, without the extra arguments the other overload supplies.
                                Comptabilite.Client.Note prochaineNote = db.GetClient.GetProchaineNoteParIdActivite(commande, note.IdActivite);
                                act.DateModification = DateTime.Now;
                                // Same test as the other overload: a result with the completed
                                // note's own id counts as no next note.
                                if (prochaineNote != null && prochaineNote.IdNote != note.IdNote)
                                {
                                    act.Statut = prochaineNote.StatutNote;
                                    act.DateDu = prochaineNote.DateNote;
                                    act.Details_note = prochaineNote.Corps;
                                    act.IdNote = prochaineNote.IdNote;
                                    act.Categorie = prochaineNote.CategoryNote;
                                    if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                        act.IdUsager = prochaineNote.IdUsager;
                                    act.Update2(commande, null, null);
                                }
                                else if (prochaineNote == null || prochaineNote.IdNote == note.IdNote)
                                {
                                    // Marks the activity complete and clears its due date. These
                                    // changes are saved, through Update2, only when a last note is
                                    // found below.
                                    act.Statut = Comptabilite.Client.Activite.Status.complete;//S'assurer que l'activiter est complete
                                    act.DateDu = null;
                                    Comptabilite.Client.Note lastNote = db.GetClient.GetLastNoteParIdActivite(commande, act.IdActivite);

                                    if (lastNote != null)
                                    {
                                        act.Details_note = lastNote.Corps;//get last note, update activite details, 
                                        act.IdNote = lastNote.IdNote;
                                        act.Categorie = lastNote.CategoryNote;
                                        if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                            act.IdUsager = lastNote.IdUsager;
                                        act.Update2(commande, null, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        #endregion

    }
}
