/*
 * Keeps CRM follow-up activities in step with the current transaction's delivery state, and
 * collects the transaction's lines that are ready to deliver. CompleterFermetureBonPreparation
 * reads and writes activities and their system notes through the shared MySqlCommand. When the
 * transaction is entirely delivered it completes open system notes. Otherwise it reopens the
 * latest completed one. It then reloads the note table and the form. GetLstALivrerEnCours reads
 * lstDetail, lstLignesEnsembleDetail and lstIdTransactionEnsembleOuvert and appends to the
 * caller's list, returning text for lines it could not pick.
 */
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Linq;



namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Every query and Update2 call goes through the given commande, so they share its
        /// connection and any transaction set on it. If CRM is inactive, only the final form
        /// refresh runs.
        /// </summary>
        private void CompleterFermetureBonPreparation(MySqlCommand commande)
        {
            if (Singleton.GetInstance.GetDatabase2.GetFacturation.IsEntirelyDelivered(commande, transactionEnCours.IdTransaction) && Singleton.GetInstance.GetCrmActif)
            {
                // Only activities of type transaction linked to this client and transaction are
                // loaded. Activities in the note or rencontre categories are left unchanged in
                // both branches.
                List<Comptabilite.Client.Activite> lstActif = Singleton.GetInstance.GetDatabase2.GetClient.GetLstActivitesToUpdatePourTransac(commande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, (Int32)Comptabilite.Client.Activite.TypeActivite.transaction);
                foreach (Comptabilite.Client.Activite act in lstActif)
                {
                    if (act.Categorie != Comptabilite.Client.Activite.Category.note && act.Categorie != Comptabilite.Client.Activite.Category.rencontre)
                    {
                        var lstAllNote = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(commande, act.IdActivite);
                        foreach (Comptabilite.Client.Note not in lstAllNote)
                        {
                            // Only system-generated notes (nonusager) that are still open and are
                            // not plain notes get closed.
                            if (not.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.nonusager)
                            {
                                if (!not.Statut && not.CategoryNote != Comptabilite.Client.Activite.Category.note)
                                {
                                    not.Statut = true;
                                    not.StatutNote = Comptabilite.Client.Activite.Status.complete;
                                    not.Update2(commande, null, null, true);

                                    // After the note is closed, the activity is pointed at
                                    // whatever note GetProchaineNoteParIdActivite returns. The
                                    // check against the same IdNote keeps the activity from
                                    // re-pointing at the note just completed.
                                    Comptabilite.Client.Note nextNote = Singleton.GetInstance.GetDatabase2.GetClient.GetProchaineNoteParIdActivite(commande, not.IdActivite);

                                    act.DateModification = DateTime.Now;
                                    if (nextNote != null && nextNote.IdNote != not.IdNote)
                                    {
                                        act.Statut = nextNote.StatutNote;
                                        act.DateDu = nextNote.DateNote;
                                        act.Details_note = nextNote.Corps;
                                        act.IdNote = nextNote.IdNote;
                                        act.Categorie = nextNote.CategoryNote;
                                        // The activity's user follows the note's user only for
                                        // general activities.
                                        if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                        {
                                           act.IdUsager = nextNote.IdUsager;
                                        }
                                        act.Update2(commande, null, null, true);
                                    }
                                    else
                                    {
                                        // With no further note, the activity itself is completed
                                        // and loses its due date. It keeps the details of its last
                                        // note, if one exists.
                                        act.Statut = Comptabilite.Client.Activite.Status.complete;
                                        act.DateDu = null;
                                        Comptabilite.Client.Note derNote = Singleton.GetInstance.GetDatabase2.GetClient.GetLastNoteParIdActivite(commande, act.IdActivite);
                                        if (derNote != null)
                                        {
                                            act.Details_note = derNote.Corps;
                                            act.IdNote = derNote.IdNote;
                                            act.Categorie = derNote.CategoryNote;
                                            if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                            {
                                                act.IdUsager = derNote.IdUsager;
                                            }
                                            act.Update2(commande, null, null, true);
                                        }
                                        else
                                        {
                                            // With no last note, the activity's fields are changed
                                            // in memory but Update2 is not called, and the loop
                                            // moves to the next note.
                                            continue;
                                        }
                                    }                                    
                                }
                            }
                        }
                    }
                }
                // Reloads the note and message table once, after all activities are processed, in
                // both CRM branches.
                remplirTblNoteMessage2(commande, true);
            }
            else if (Singleton.GetInstance.GetCrmActif)
            {
                List<Comptabilite.Client.Activite> lstActif = Singleton.GetInstance.GetDatabase2.GetClient.GetLstActivitesToUpdatePourTransac(commande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, (Int32)Comptabilite.Client.Activite.TypeActivite.transaction);
                foreach (Comptabilite.Client.Activite act in lstActif)
                {
                    if (act.Categorie != Comptabilite.Client.Activite.Category.note && act.Categorie != Comptabilite.Client.Activite.Category.rencontre)
                    {
                        var lstAllNote = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(commande, act.IdActivite);
                        // An activity for which lstHasNoteNonComplete returns true is left as is.
                        // Only activities with no such note have a note reopened.
                        if (lstHasNoteNonComplete(lstAllNote))
                        {
                            continue;
                        }
                        // System notes are walked newest first. The first completed one is set
                        // back to actionRequise, and the break limits this to one reopened note
                        // per activity.
                        foreach (var note in lstAllNote.FindAll(n => n.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.nonusager).OrderByDescending(n => n.Date))
                        {
                            if (note.Statut)
                            {
                                note.Statut = false;
                                note.StatutNote = Comptabilite.Client.Activite.Status.actionRequise;
                                note.Update2(commande, null, null, true);                                

                                break;
                            }
                        }
                    }                    
                }
                remplirTblNoteMessage2(commande, true);
            }
            // Refreshes the form unconditionally, whether or not CRM is active, passing null
            // sender and event arguments.
            qitmRafraichir_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Appends to the caller's list rather than replacing it. If lstALivrer already holds
        /// items, the fallback pass below is skipped and an empty string is returned.
        /// </summary>
        private String GetLstALivrerEnCours(ref List<VmLivraison> lstALivrer)
        {            
            // First pass: plain lines already flagged Livrer are taken as they are. Kits are not
            // added themselves, only their child detail lines.
            foreach (var det in lstDetail.FindAll(d => d.Livrer && d.TypeLigne != Transaction.Detail.TypeDeLigne.ensemble))
            {               
                lstALivrer.Add(det.ToVmLivraison());
            }
            foreach (var dtl in lstDetail.FindAll(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble && d.Livrer && d.IdTransactionEnsemble.HasValue))
            {
                // Kits whose IdTransactionEnsemble is in lstIdTransactionEnsembleOuvert are
                // skipped, so none of their children are delivered here.
                if (lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value))
                {
                    continue;
                }
                foreach (var det in lstLignesEnsembleDetail.FindAll(dt => dt.IdTransactionEnsemble == dtl.IdTransactionEnsemble && dt.TypeLigne == Transaction.Detail.TypeDeLigne.detail))
                {                    
                    // A child line is added only if PeutSelectionne allows it for the Livrer
                    // column. Its Livrer flag is then set so the grid state matches the list.
                    if (PeutSelectionne(det, ColLivrer.Name))
                    {
                        det.Livrer = true;
                        lstALivrer.Add(det.ToVmLivraison());
                    }
                }
            }

            String result = String.Empty;
            // Fallback when nothing was flagged: every selectable kit child and detail line is
            // picked automatically. Lines that cannot be picked are reported in the returned text.
            if (lstALivrer.Count == 0)
            {
                foreach (var dtl in lstDetail.FindAll(d => d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble || d.TypeLigne == Transaction.Detail.TypeDeLigne.detail))
                {
                    if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
                    {
                        // As in the loop above, kits without an IdTransactionEnsemble are skipped.
                        if (!dtl.IdTransactionEnsemble.HasValue || lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value))
                        {
                            continue;
                        }
                        foreach (var det in lstLignesEnsembleDetail.FindAll(dt => dt.IdTransactionEnsemble == dtl.IdTransactionEnsemble && dt.TypeLigne == Transaction.Detail.TypeDeLigne.detail))
                        {
                            // Lines whose category has reservation mode nonApplicable are skipped,
                            // unless the category is serviceCommandee or nonGestionInventaire. A
                            // null category is not skipped.
                            if(det.Categorie != null && det.Categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable && det.Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && det.Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                            {
                                continue;
                            }                            
                            if (PeutSelectionne(det, ColLivrer.Name))
                            {
                                det.Livrer = true;
                                lstALivrer.Add(det.ToVmLivraison());
                            }
                            else if ((det.IdProduit.HasValue && det.IdProduit.Value > 0 || !String.IsNullOrWhiteSpace(det.Description)) && dtl.QteVendue.GetValueOrDefault() > dtl.QteExpedie.GetValueOrDefault())
                            {
                                // Each unpickable line adds one text line. For example, Ligne 7
                                // becomes "L7 : " followed by ProduitStock, " - ", the description
                                // and a newline.
                                result += "L" + det.Ligne.ToString() + " : " + det.ProduitStock + " - " + det.Description + Environment.NewLine;
                            }
                        }
                    }
                    else if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                    {
                        // Same category filter as for kit children, applied to the plain line
                        // itself.
                        if (dtl.Categorie != null && dtl.Categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable && dtl.Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && dtl.Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            continue;
                        }                        
                        if (PeutSelectionne(dtl, ColLivrer.Name))
                        {
                            dtl.Livrer = true;
                            lstALivrer.Add(dtl.ToVmLivraison());
                        }
                        else if ((dtl.IdProduit.HasValue && dtl.IdProduit.Value > 0 || !String.IsNullOrWhiteSpace(dtl.Description)) && dtl.QteVendue.GetValueOrDefault() > dtl.QteExpedie.GetValueOrDefault())
                        {
                            result += "L" + dtl.Ligne.ToString() + " : " + dtl.ProduitStock + " - " + dtl.Description + Environment.NewLine;                            
                        }                        
                    }
                }
            }
            // Empty when the first pass found lines, or when every remaining line could be picked
            // or was filtered out.
            return result;
        }
    }
}
