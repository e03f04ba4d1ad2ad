/*
 * Attaches one delivery from this form to the installation schedule and keeps the linked records
 * in step: assignments, schedule headers and detail rows, occurrences, staff links, routing
 * entries and notifications. Control runs through four stages in a fixed order. It picks the
 * assignment type, removes old links of an already saved delivery, matches or creates the main
 * occurrence and then, for a delivery before installation only, matches or creates the separate
 * delivery-leg occurrence. Besides its parameters it reads form state, and a modal list can pause
 * it between writes.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;

namespace RENSATIX
{

    public partial class frmLivraison2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Ties the delivery being saved to the work schedule. It matches existing occurrences or
        /// creates new ones, moves postponed occurrences and keeps staff, routing and statuses in
        /// step. The type comes from the typeLivraisonEnCours field, not from liv. It returns true
        /// only when an existing occurrence was matched (see the two "succes = true" lines). Paths
        /// that create a new occurrence leave it false. liv is passed by ref because some paths
        /// reload it from the database, and the caller must see that reloaded instance.
        /// </summary>
        private bool LierALhoraire(RENSATIX.Entites.Transaction transac, ref RENSATIX.Entites.Livraisons liv, List<Comptabilite.Fournisseur> lstInstallateurs, List<Comptabilite.Fournisseur> lstLivreurs, Entites.Livraisons.TypeLivraison ancientype, DateTime? anciennedate = null)
        {
            // Holds the assignment type used to remove staff in the detach step and to build a new
            // assignment for the main occurrence. For example, cueilletteUlterieur gives
            // cueillette, while both installation and livraisonAvantInstallation give
            // installation. The delivery leg never uses this value, since it is always cleaned and
            // created with Type.livraison.
            RENSATIX.Entites.InstallationAssignation.Type typeAssignation;
            // It is set true in only two places: the main matching branch without a postponement,
            // and the leg matching branch without a postponement. The matching branches that also
            // handle a postponement never set it, so a postponed delivery attached to an existing
            // occurrence still returns false.
            bool succes = false;
            // The current delivery type picks the assignment type for the main occurrence. A
            // delivery before installation counts as an installation here. Its delivery leg is
            // handled further down with the delivery staff and the livraison type.
            switch (typeLivraisonEnCours)
            {
                case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                    typeAssignation = Entites.InstallationAssignation.Type.cueillette;
                    break;
                case Entites.Livraisons.TypeLivraison.installation:
                    typeAssignation = Entites.InstallationAssignation.Type.installation;
                    break;
                case Entites.Livraisons.TypeLivraison.livraison:
                    typeAssignation = Entites.InstallationAssignation.Type.livraison;
                    break;
                case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                    typeAssignation = Entites.InstallationAssignation.Type.installation;
                    break;
                // Any type outside the four named ones also falls back to installation here.
                // However, the lookup switch below leaves occurences null for such a type, and the
                // later branches only test the four named types, so only the detach step can act
                // on it.
                default:
                    typeAssignation = Entites.InstallationAssignation.Type.installation;
                    break;
            }
            // Detaching only applies to a delivery that is already saved. A new delivery has
            // nothing on the schedule yet.
            if (idLivraison > 0)
            {
                // The new type is not a delivery, so the old schedule link is always dropped and
                // the listed staff are taken off it. If the previous type was a delivery, returned
                // quantities on the processed lines are reset to zero, because returns only count
                // for deliveries.
                if (typeLivraisonEnCours != Entites.Livraisons.TypeLivraison.livraison && typeLivraisonEnCours != Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    // Uses the form field idLivraison rather than liv.IdLivraison, along with the
                    // transaction reference. This removal happens before any occurrence is looked
                    // up or created further down.
                    Entites.Singleton.GetInstance.GetDatabase.GetLivraison.DetacherLivraisonDeHoraire(idLivraison, transac.Reference);
                    // Installers are removed with typeAssignation, and delivery people always with
                    // the livraison type. A null list is skipped, so either list may be null at
                    // this step, unlike in the loops further down.
                    if (lstInstallateurs != null) lstInstallateurs.ForEach(ins => SupprimerALHoraire(transac, typeAssignation, ins.IdFournisseur));
                    if (lstLivreurs != null) lstLivreurs.ForEach(l => SupprimerALHoraire(transac, Entites.InstallationAssignation.Type.livraison, l.IdFournisseur));
                    if (ancientype == Entites.Livraisons.TypeLivraison.livraison || ancientype == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        // Loads the processed lines of the delivery, keeps those with a returned
                        // quantity above zero and writes each one back at zero through
                        // UpdateRetourne. For example, lines with returned quantities 2, 0 and 5
                        // lead to two updates, and the line already at 0 is not touched.
                        Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonsTraites(idLivraison).FindAll(t => t.QteRetourne > 0m).ForEach(t => { t.QteRetourne = 0; t.UpdateRetourne(); });
                    }
                }
                else
                {
                    // The type is switching from a non-delivery to a delivery. Staff are removed
                    // only when the delivery no longer sits on any occurrence, so people still
                    // booked through another link stay assigned.
                    if (ancientype != Entites.Livraisons.TypeLivraison.livraison && ancientype != Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        // This detach runs before LivraisonExisteSurOccurence, so the test on the
                        // next line only sees the links left after it.
                        Entites.Singleton.GetInstance.GetDatabase.GetLivraison.DetacherLivraisonDeHoraire(idLivraison, transac.Reference);
                        if (!Entites.Singleton.GetInstance.GetDatabase.GetLivraison.LivraisonExisteSurOccurence(idLivraison, transac.Reference))
                        {
                            if (lstInstallateurs != null) lstInstallateurs.ForEach(ins => SupprimerALHoraire(transac, typeAssignation, ins.IdFournisseur));
                            if (lstLivreurs != null) lstLivreurs.ForEach(l => SupprimerALHoraire(transac, Entites.InstallationAssignation.Type.livraison, l.IdFournisseur));
                        }
                    }
                    else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        // For a delivery before installation that stays of a delivery type, only
                        // the link tied to the current IdOccurence is detached. This keeps the
                        // installation side in place.
                        Entites.Singleton.GetInstance.GetDatabase.GetLivraison.DetacherLivraisonDeHorairePourLivraisonAvantOccurence(idLivraison, transac.Reference, liv.IdOccurence);
                        // Staff removal here does not depend on any remaining link, unlike the
                        // branch above. When both the old and the current type are livraison, none
                        // of these branches runs, and the existing links stay as they are for the
                        // matching below.
                        if (lstInstallateurs != null) lstInstallateurs.ForEach(ins => SupprimerALHoraire(transac, typeAssignation, ins.IdFournisseur));
                        if (lstLivreurs != null) lstLivreurs.ForEach(l => SupprimerALHoraire(transac, Entites.InstallationAssignation.Type.livraison, l.IdFournisseur));
                    }
                }
            }

            // Both lists stay null unless the switch fills them. occurencesLivraison is only
            // filled for livraisonAvantInstallation, which is why the leg pass at the end is
            // skipped for every other type.
            List<Entites.InstallationOccurence> occurences = null;
            List<Entites.InstallationOccurence> occurencesLivraison = null;
            switch (typeLivraisonEnCours)
            {
                case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                    // GetOccurence takes the reference, a staff list, liv.Date and an assignment
                    // type, and returns the matches the branches below work on. For a pickup, the
                    // installers list is the staff filter.
                    occurences = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurence(transac.Reference, lstInstallateurs, liv.Date, Entites.InstallationAssignation.Type.cueillette);
                    break;
                case Entites.Livraisons.TypeLivraison.installation:
                    occurences = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurence(transac.Reference, lstInstallateurs, liv.Date, Entites.InstallationAssignation.Type.installation);
                    break;
                case Entites.Livraisons.TypeLivraison.livraison:
                    // Even for a plain delivery the staff filter is lstInstallateurs. lstLivreurs
                    // only filters the delivery leg of a delivery before installation.
                    occurences = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurence(transac.Reference, lstInstallateurs, liv.Date, Entites.InstallationAssignation.Type.livraison);
                    break;
                case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                    // The main occurrence of a delivery before installation is searched as an
                    // installation on liv.Date. It can therefore join an installation already
                    // booked for those staff on that day.
                    occurences = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurence(transac.Reference, lstInstallateurs, liv.Date, Entites.InstallationAssignation.Type.installation);
                    // The delivery leg's date is read from the label text. Convert.ToDateTime
                    // parses it with the current culture and throws a FormatException on text it
                    // cannot parse. The same parse is repeated further down, so the label must not
                    // change during this call.
                    occurencesLivraison = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurence(transac.Reference, lstLivreurs, Convert.ToDateTime(lblDateLivraison2.Text), Entites.InstallationAssignation.Type.livraison);
                    break;
                default:
                    break;
            }            

            // An occurrence already exists for this reference, staff, date and type, so the
            // delivery is attached to it instead of creating a new one.
            if (occurences != null && occurences.Count > 0)
            {
                // This is a postponement: an existing delivery of type livraison that already had
                // an occurrence and whose date changed. Only the day part is compared, so a time
                // change alone is not a postponement.
                if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraison && idLivraison > 0 && anciennedate != null && anciennedate.Value.Date != liv.Date && liv.IdOccurence > 0)
                {                 
                    // Filled by the branches below. With a single match it is that match, and with
                    // several it comes from the preset id or from the user's pick.
                    Entites.InstallationOccurence occ = null;                    
                    // When several occurrences match, the preset idOccurenceInstallation wins.
                    // Otherwise the user picks one in a modal list. Closing it without a choice
                    // (id of 0 or less) falls back to the first match.
                    if (occurences.Count > 1)
                    {
                        // idOccurenceInstallation is a form field. A positive value skips the
                        // dialog and loads that occurrence by id, whether or not it is among the
                        // matches.
                        if (idOccurenceInstallation <= 0)
                        {
                            // The client is read only to label the dialog. For a client of type
                            // particulier, the first and last names are joined by one space. Any
                            // other type shows the last name alone.
                            Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);
                            string nomclient = client.Nom;
                            if (client.TypeDeClient == Comptabilite.Client.TypeClient.particulier) nomclient = client.Prenom + ' ' + client.Nom;
                            // The list is narrowed by seulementTransacFsDateEtType to this
                            // transaction, service provider, date and type. It uses liv.Date,
                            // liv.IdFournService, the type of the first match and the form's
                            // idSuccursale.
                            frmLstOccurences f = new frmLstOccurences(transac.Reference, nomclient, frmLstOccurences.Provenance.livraison, transac.TypeTransaction, client.Numero, frmLstOccurences.TypeAffiche.seulementTransacFsDateEtType, liv.Date, liv.IdFournService, occurences[0].TypeAssignation, idSuccursale);
                            // ShowDialog blocks until the list is closed, so the detach writes
                            // made above are already done while the user is choosing.
                            f.ShowDialog();
                            if (f.IdOccurrenceSelectionnee <= 0) occ = occurences[0];
                            else occ = Entites.InstallationOccurence.GetOccurenceParId(f.IdOccurrenceSelectionnee);
                        }
                        else occ = Entites.InstallationOccurence.GetOccurenceParId(idOccurenceInstallation);
                    }
                    else if (occurences.Count == 1)
                    {
                        // occ cannot stay null here because the outer test guarantees at least one
                        // match.
                        occ = occurences[0];
                    }
                    // The previous occurrence id is kept before it is overwritten. The
                    // postponement steps below need the old occurrence.
                    int ancienidccuir = liv.IdOccurence;
                    // Only the in-memory liv changes on this path, because nothing here calls
                    // liv.Update. The ref parameter carries the new occurrence id and mode back to
                    // the caller.
                    liv.IdOccurence = occ.Id;
                    liv.ModeDeLivraison = occ.ModeLivraison;
                    Entites.Horaire.HoraireDetail horaired;
                    // detail is set to true and never changed afterwards, so each block guarded by
                    // it runs and the schedule detail rows follow the occurrence statuses.
                    bool detail = true;
                    // Status sync rule, applied the same way in every matching branch. An
                    // occurrence in status number 1 takes the delivery's status. An occurrence in
                    // status number 3 whose delivery is in status number 2 moves to status number
                    // 8. Any other status is left as is. The schedule detail row, if any, is given
                    // the same status.
                    if (occ.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id)
                    {
                        // The occurrence takes the delivery's status id as it stands. UpdateStatut
                        // saves it before UpdateStatutConnexe is called with liv.
                        occ.Statut = liv.Statut;
                        occ.UpdateStatut();
                        occ.UpdateStatutConnexe(liv);
                        if (detail)
                        {
                            // The detail row is looked up by occurrence id and can be null when
                            // the occurrence has no schedule row. In that case only the occurrence
                            // status changes.
                            horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                            if (horaired != null)
                            {
                                horaired.IdStatut = occ.Statut;
                                horaired.Update();
                            }
                        }
                    }
                    else if (occ.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3).Id && liv.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2).Id)
                    {
                        // LstStatutInstallation must hold entries with Numero 1, 2, 3 and 8 for
                        // these tests. List.Find returns null for a missing entry, and reading Id
                        // from null throws.
                        occ.Statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8).Id;
                        occ.UpdateStatut();
                        occ.UpdateStatutConnexe(liv);                        
                        if (detail)
                        {
                            horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                            if (horaired != null)
                            {
                                horaired.IdStatut = occ.Statut;
                                horaired.Update();
                            }
                        }
                    }
                    // The old occurrence is marked with status number 6 and re-dated to the new
                    // occurrence's date through UpdateStatutReporte. For delivery assignments,
                    // that day's order is recomputed.
                    if (ancientype == Entites.Livraisons.TypeLivraison.livraison)
                    {
                        // Despite its name, newoccurencereport is the occurrence liv pointed to
                        // before this save, loaded from the id kept in ancienidccuir. It is the
                        // one marked as postponed below.
                        Entites.InstallationOccurence newoccurencereport = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(ancienidccuir);
                        // assignationReporte belongs to that previous occurrence, and
                        // assignationcourante belongs to the occurrence just matched. The notices
                        // below take their reference and type from one or the other.
                        Entites.InstallationAssignation assignationReporte = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(newoccurencereport.IdAssignation);
                        Entites.InstallationAssignation assignationcourante = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(occ.Id);
                        // The reporte follow-up record is built from the previous occurrence's
                        // provider and date, with status number 6, before that occurrence is
                        // changed below.
                        Entites.SuiviHoraire suihoraire = new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignationReporte.NoReference, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignationReporte.NoClient), assignationReporte.IdUsagerVendeur, newoccurencereport.IdFournService, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id, newoccurencereport.Date, assignationReporte.TypeDAssignation, assignationReporte.IdSuccursale, SuiviHoraire.Action.reporte, SuiviHoraire.Provenance.livraison);
                        // The comment and staff are captured before the status change, because
                        // they are copied onto a replacement occurrence below.
                        string commentaireReport = newoccurencereport.Commentaire;
                        List<Comptabilite.Fournisseur> lstFourn = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(newoccurencereport.Id);
                        // The status id for 6 is taken here from
                        // GetTypeEntite.GetIdParNumeroInstallation. The follow-up record above
                        // took it from LstStatutInstallation instead.
                        newoccurencereport.Statut = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(6);
                        newoccurencereport.UpdateStatutReporte(occ.Date);
                        // Only a previous assignment of type livraison causes a reorder. For an
                        // installation or pickup assignment, that day is left in its current
                        // order.
                        if (assignationReporte.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(newoccurencereport.Date);
                        if (detail)
                        {
                            horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(newoccurencereport.Id);
                            if (horaired != null)
                            {
                                horaired.IdStatut = newoccurencereport.Statut;
                                // The postponed row is saved with UpdateStatut, while the
                                // status-sync blocks above save their detail rows with Update.
                                horaired.UpdateStatut();
                            }
                        }
                        // The old occurrence had routing entries, so the delivery follow-up group
                        // gets a postponement notice from the old date to the new one. Otherwise a
                        // "new delivery" notice goes out only when routing already exists on the
                        // new date for a delivery assignment.
                        if (Entites.Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(newoccurencereport.Id).Count > 0)
                        {
                            // A group notice sets AUsager to 0 and names the group in
                            // AGroupeUsager. The postponement notices sent to the salesperson on
                            // the re-dating paths do the opposite.
                            Entites.Notification notif = new Entites.Notification();
                            notif.AGroupeUsager = Entites.Notification.GroupNotification.responsableSuiviLivraison;
                            notif.AUsager = 0;
                            notif.commentaireGlobal = string.Empty;
                            notif.Date = DateTime.Now;
                            notif.DeUsager = Auth.Usager.Id;
                            // The postponement notice is keyed on the delivery number, while the
                            // new-delivery notice below uses the assignment's NoReference.
                            notif.numReference = liv.Numero;
                            notif.typeNotification = Entites.Notification.TypeNotification.livraisonReporte;
                            // datePrevue is the date of the matched occurrence, which is the
                            // delivery's new date.
                            notif.datePrevue = occ.Date;
                            notif.IdSuccursale = Auth.IdSuccursale;
                            if (Langue.IsAnglais())
                            {
                                // ToLongDateString formats with the current culture's long date
                                // pattern. The date words therefore follow the machine's culture,
                                // not the language chosen through Langue.
                                notif.Commentaire = "This delivery dated " + newoccurencereport.Date.ToLongDateString() + " has been postponed to " + occ.Date.ToLongDateString();
                            }
                            else
                            {
                                notif.Commentaire = "Cette livraison datant du " + newoccurencereport.Date.ToLongDateString() + " a été reportée au " + occ.Date.ToLongDateString();
                            }
                            // The postponement notice carries its text in both fields. The
                            // new-delivery notices leave commentaireGlobal empty.
                            notif.commentaireGlobal = notif.Commentaire;
                            notif.Insert();
                        }
                        else if (assignationcourante.TypeDAssignation == Entites.InstallationAssignation.Type.livraison && Entites.Singleton.GetInstance.GetDatabase.GetRoutage.RoutageExisteParDate(occ.Date))
                        {
                            // This notice needs the matched occurrence to belong to a delivery
                            // assignment and some routing to already exist on that date. The first
                            // branch tells the group of a postponement, and this one tells it of
                            // an addition.
                            Entites.Notification notif = new Entites.Notification();
                            notif.AUsager = 0;
                            notif.AGroupeUsager = Entites.Notification.GroupNotification.responsableSuiviLivraison;
                            if (Langue.IsAnglais())
                            {
                                notif.Commentaire = "A new delivery, dated " + occ.Date.Date.ToLongDateString() + " has been booked to the schedule";
                            }
                            else
                            {
                                notif.Commentaire = "Une nouvelle livraison en date du " + occ.Date.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                            }
                            notif.commentaireGlobal = string.Empty;
                            notif.Date = DateTime.Now;
                            notif.DeUsager = Auth.Usager.Id;
                            notif.numReference = assignationcourante.NoReference;
                            notif.typeNotification = Entites.Notification.TypeNotification.nouvellelivraison;
                            notif.IdSuccursale = Auth.IdSuccursale;
                            notif.datePrevue = occ.Date;
                            notif.Insert();
                        }
                        // Other deliveries still on the old occurrence must not move with this
                        // one. They get a fresh copy of the old occurrence on its original date,
                        // with the same assignment, order, time slot, service provider and staff.
                        List<RENSATIX.Entites.Livraisons> lstlivraisonConnexesAncienne = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(newoccurencereport.Id, liv.IdLivraison);
                        if (lstlivraisonConnexesAncienne.Count > 0)
                        {
                            // The copy is built field by field from the previous occurrence. Its
                            // Id is only known once Ajouter returns.
                            Entites.InstallationOccurence nouvelleOccurence = new Entites.InstallationOccurence();
                            nouvelleOccurence.Commentaire = commentaireReport;
                            nouvelleOccurence.Date = newoccurencereport.Date;
                            nouvelleOccurence.IdAssignation = assignationReporte.Id;
                            // The copy takes the matched occurrence's status after the sync above,
                            // not the previous occurrence's status, which is now number 6.
                            nouvelleOccurence.Statut = occ.Statut;
                            nouvelleOccurence.IdFournService = newoccurencereport.IdFournService;
                            nouvelleOccurence.ModeLivraison = newoccurencereport.ModeLivraison;
                            nouvelleOccurence.TempsReserve = newoccurencereport.TempsReserve;
                            // Ordre is copied as is. The reorder a few lines down then recomputes
                            // the day that holds the copy.
                            nouvelleOccurence.Ordre = newoccurencereport.Ordre;
                            // Ajouter returns the new id, which is needed for the schedule and
                            // staff links created next.
                            nouvelleOccurence.Id = nouvelleOccurence.Ajouter(assignationReporte.Id);
                            // The reorder uses the copy's date, which is the previous occurrence's
                            // original date.
                            if (assignationReporte.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(nouvelleOccurence.Date);
                            Entites.Horaire.HoraireDetail horaireD = null;
                            Entites.Horaire horaire = null;
                            if (detail)
                            {
                                // The schedule detail is only rebuilt when the old assignment has
                                // a schedule. With no schedule, only the occurrence and its staff
                                // are created.
                                Entites.Horaire.HoraireAssignation ah = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireAssignationParIdAssignation(assignationReporte.Id);
                                // GetHoraireAssignationParIdAssignation can return null. horaire
                                // then stays null, and the detail-row block below is skipped, so
                                // the copy gets no schedule row.
                                if (ah != null)
                                {
                                    horaire = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireParId(ah.IdHoraire);
                                }
                            }
                            if (detail && horaire != null)
                            {
                                bool journeecomplete = false;
                                // Time window from the reserved time. Full day, within the day and
                                // none all give a whole-day entry whose start and end both stay at
                                // midnight. Morning gives 06:00 to 12:00 and afternoon gives 12:00
                                // to 23:00. For example, an afternoon booking on a given day spans
                                // 12:00 to 23:00 of that same day.
                                DateTime debut = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 0, 0, 0);
                                DateTime fin = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 0, 0, 0);
                                if (nouvelleOccurence.TempsReserve == Entites.InstallationTemps.JourneeComplete || nouvelleOccurence.TempsReserve == Entites.InstallationTemps.DansLaJournee || nouvelleOccurence.TempsReserve == Entites.InstallationTemps.Aucun)
                                {
                                    journeecomplete = true;
                                }
                                else if (nouvelleOccurence.TempsReserve == Entites.InstallationTemps.AvantMidi)
                                {
                                    // With AvantMidi on the 14th, debut becomes 06:00 and fin
                                    // 12:00 of the 14th, and journeecomplete stays false. A
                                    // TempsReserve outside the five tested values keeps midnight
                                    // to midnight with journeecomplete false.
                                    debut = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 6, 0, 0);
                                    fin = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 12, 0, 0);
                                }
                                else if (nouvelleOccurence.TempsReserve == Entites.InstallationTemps.ApresMidi)
                                {
                                    debut = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 12, 0, 0);
                                    fin = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 23, 0, 0);
                                }
                                // The detail row gets the schedule id, the window computed above,
                                // the whole-day flag, the copy's status and its comment.
                                horaireD = new Entites.Horaire.HoraireDetail(0, horaire.IdHoraire, debut, fin, journeecomplete, nouvelleOccurence.Statut, nouvelleOccurence.Commentaire);
                                // The occurrence link on the next line reads
                                // horaireD.IdHoraireDetail after Insert, so it depends on Insert
                                // filling that id.
                                horaireD.Insert();
                                Entites.Horaire.HoraireDetail.HoraireDetailOccurence horairedetail = new Entites.Horaire.HoraireDetail.HoraireDetailOccurence(horaireD.IdHoraireDetail, nouvelleOccurence.Id);
                                horairedetail.Insert();
                            }
                            // Each staff member of the old occurrence is linked to the copy, and
                            // also to its schedule detail when one was created.
                            foreach (Comptabilite.Fournisseur fourn in lstFourn)
                            {
                                // Each FournisseurService row ties one staff member to the copy
                                // through its new Id. An empty lstFourn leaves the copy with no
                                // staff.
                                Entites.InstallationOccurence.FournisseurService fs = new Entites.InstallationOccurence.FournisseurService(nouvelleOccurence.Id, fourn.IdFournisseur);
                                fs.Insert();
                                if (detail && horaireD != null)
                                {
                                    Entites.Horaire.HoraireDetail.HoraireDetailFournisseur horairedetailfournisseur = new Entites.Horaire.HoraireDetail.HoraireDetailFournisseur(horaireD.IdHoraireDetail, fourn.IdFournisseur);
                                    horairedetailfournisseur.Insert();
                                }
                            }
                            // A second follow-up record is built for the copy with action
                            // nouvelleOccurence, its own status and the original date. It replaces
                            // the reporte record in the same variable.
                            suihoraire = new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignationReporte.NoReference, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignationReporte.NoClient), assignationReporte.IdUsagerVendeur, nouvelleOccurence.IdFournService, nouvelleOccurence.Statut, nouvelleOccurence.Date, assignationReporte.TypeDAssignation, assignationReporte.IdSuccursale, Entites.SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.livraison);

                            // The list was read by the previous occurrence id and liv.IdLivraison,
                            // so the delivery being saved is not among these.
                            foreach (RENSATIX.Entites.Livraisons livconnexe in lstlivraisonConnexesAncienne)
                            {
                                // A delivery before installation holds its delivery leg in
                                // IdOccurenceLivraison, so only that field moves. Other deliveries
                                // move both their occurrence and date.
                                if (livconnexe.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                                {
                                    livconnexe.IdOccurenceLivraison = nouvelleOccurence.Id;
                                    livconnexe.UpdateOccurenceLivraison();
                                }
                                else
                                {
                                    livconnexe.IdOccurence = nouvelleOccurence.Id;
                                    // Date is reset to the copy's date, which equals the previous
                                    // date, so these deliveries stay on their original day while
                                    // only liv moves.
                                    livconnexe.Date = nouvelleOccurence.Date;
                                    livconnexe.UpdateDateEtOccurence();
                                }
                                // Routing entries of each remaining delivery are re-pointed from
                                // the old occurrence to the copy, so routes keep their stops.
                                List<Entites.Routage.Detail> routages = Entites.Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurenceEtLivraison(newoccurencereport.Id, livconnexe.IdLivraison);
                                // Only this delivery's routing entries on the previous occurrence
                                // are moved. An empty list leaves nothing to update.
                                foreach (RENSATIX.Entites.Routage.Detail rd in routages)
                                {
                                    rd.IdOccurence = nouvelleOccurence.Id;
                                    rd.UpdateOccurence();
                                }

                            }
                        }
                    }
                    else
                    {
                        // The previous type was not a delivery, so nothing is postponed. The group
                        // is only told of a new delivery when routing already exists for that
                        // date.
                        if (Entites.Singleton.GetInstance.GetDatabase.GetRoutage.RoutageExisteParDate(occ.Date))
                        {
                            // The matched occurrence's assignment is loaded only when a notice is
                            // sent, to supply its NoReference.
                            Entites.InstallationAssignation assignationcourante = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(occ.Id);
                            Entites.Notification notif = new Entites.Notification();
                            notif.AUsager = 0;
                            notif.AGroupeUsager = Entites.Notification.GroupNotification.responsableSuiviLivraison;
                            if (Langue.IsAnglais())
                            {
                                notif.Commentaire = "A new delivery, dated " + occ.Date.Date.ToLongDateString() + " has been booked to the schedule";
                            }
                            else
                            {
                                notif.Commentaire = "Une nouvelle livraison en date du " + occ.Date.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                            }
                            notif.commentaireGlobal = string.Empty;
                            notif.Date = DateTime.Now;
                            notif.DeUsager = Auth.Usager.Id;
                            notif.numReference = assignationcourante.NoReference;
                            notif.typeNotification = Entites.Notification.TypeNotification.nouvellelivraison;
                            notif.IdSuccursale = Auth.IdSuccursale;
                            notif.datePrevue = occ.Date;
                            notif.Insert();
                        }
                    }
                }
                else
                {
                    // Same choice rule as above: the preset id wins, otherwise the user picks, and
                    // no choice falls back to the first match.
                    Entites.InstallationOccurence occ = null;
                    // Reached whenever any postponement test fails. That covers a new delivery
                    // with idLivraison 0, a type other than livraison, a null anciennedate, an
                    // unchanged day, and a delivery with no occurrence yet.
                    if (occurences.Count > 1)
                    {
                        if (idOccurenceInstallation <= 0)
                        {
                            Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);
                            string nomclient = client.Nom;
                            if (client.TypeDeClient == Comptabilite.Client.TypeClient.particulier) nomclient = client.Prenom + ' ' + client.Nom;
                            frmLstOccurences f = new frmLstOccurences(transac.Reference, nomclient, frmLstOccurences.Provenance.livraison, transac.TypeTransaction, client.Numero, frmLstOccurences.TypeAffiche.seulementTransacFsDateEtType, liv.Date, liv.IdFournService, occurences[0].TypeAssignation, idSuccursale);
                            f.ShowDialog();
                            if (f.IdOccurrenceSelectionnee <= 0) occ = occurences[0];
                            else occ = Entites.InstallationOccurence.GetOccurenceParId(f.IdOccurrenceSelectionnee);
                        }
                        else occ = Entites.InstallationOccurence.GetOccurenceParId(idOccurenceInstallation);
                    }
                    else occ = occurences[0];
                    // ancienid keeps the occurrence the delivery pointed to before this save. A
                    // value of 0 means it had none, which blocks the release further down.
                    int ancienid = liv.IdOccurence;
                    liv.IdOccurence = occ.Id;
                    liv.ModeDeLivraison = occ.ModeLivraison;
                    Entites.Horaire.HoraireDetail horaired;
                    bool detail = true;
                    if (occ.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id)
                    {
                        occ.Statut = liv.Statut;
                        occ.UpdateStatut();
                        occ.UpdateStatutConnexe(liv);
                        if (detail)
                        {
                            horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                            if (horaired != null)
                            {
                                horaired.IdStatut = occ.Statut;
                                horaired.Update();
                            }
                        }
                    }
                    else if (occ.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3).Id && liv.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2).Id)
                    {
                        occ.Statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8).Id;
                        occ.UpdateStatut();
                        occ.UpdateStatutConnexe(liv);                            
                        if (detail)
                        {
                            horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                            if (horaired != null)
                            {
                                horaired.IdStatut = occ.Statut;
                                horaired.Update();
                            }
                        }
                    }

                    // The delivery is now attached to an existing occurrence, which is the only
                    // outcome reported as success.
                    succes = true;
                    // Only a delivery whose previous type was livraison can release a previous
                    // occurrence here. For other previous types, any previous occurrence is left
                    // as it was.
                    if (ancientype == Entites.Livraisons.TypeLivraison.livraison)
                    {
                        // The old occurrence is released only when the delivery actually changed
                        // occurrence and no other delivery still uses it. Releasing it sets status
                        // number 5, reorders its delivery day and removes its routing.
                        if (ancientype == Entites.Livraisons.TypeLivraison.livraison && ancienid > 0)
                        {
                            // For example, with ancienid 40 and a match whose Id is 40, the
                            // delivery stayed in place and nothing is released. With a match of
                            // 41, occurrence 40 is then checked for other deliveries.
                            if (ancienid != liv.IdOccurence)
                            {
                                // The connexe list is read for the previous occurrence and
                                // liv.IdLivraison, so a count of 0 means no delivery other than
                                // this one is left on it.
                                if (Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(ancienid, liv.IdLivraison).Count == 0)
                                {
                                    // Passing true as the last argument is kept from the shown
                                    // calls that load occurrences for status changes. The null
                                    // middle arguments leave its other filters unset.
                                    Entites.InstallationOccurence occs = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(ancienid, null, null, true);
                                    // Status number 5 is looked up by Numero in
                                    // LstStatutInstallation and then saved with UpdateStatut.
                                    occs.Statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                                    occs.UpdateStatut();
                                    Entites.InstallationAssignation ass = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occs.IdAssignation);
                                    // The assignment can be null. In that case the reorder is
                                    // skipped, but the routing removal and the detail update still
                                    // run.
                                    if (ass != null && ass.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(occs.Date);
                                    // Routing for the previous occurrence is removed after its day
                                    // is reordered and before its detail row takes the new status.
                                    Entites.Singleton.GetInstance.GetDatabase.GetRoutage.DeleteOccurence(ancienid);
                                    if (detail)
                                    {
                                        horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occs.Id);
                                        if (horaired != null)
                                        {
                                            horaired.IdStatut = occs.Statut;
                                            horaired.Update();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.cueilletteUlterieur || typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.installation || typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraison || typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                // Postponement with no occurrence on the new date. The current occurrence is
                // re-dated in place through UpdateStatutEtDate rather than replaced. A new
                // assignment and schedule are created only when the type changed, and its id is
                // passed along (0 otherwise).
                if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraison && idLivraison > 0 && anciennedate != null && anciennedate.Value.Date != liv.Date && liv.IdOccurence > 0)
                {
                    int ancien = liv.IdOccurence;
                    // No matched occurrence exists to copy a mode from, so the mode is read from
                    // the service provider. liv.Update saves it before the status and date update
                    // below.
                    liv.ModeDeLivraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetIdModeLivParFS(liv.IdFournService);
                    liv.Update();
                    // id stays 0 unless a new assignment is made below, and it is passed as the
                    // last argument of UpdateStatutEtDate.
                    int id = 0;
                    bool detail = true;                    
                    // The current type is livraison on this path, so a new assignment is made only
                    // when the previous type was something else. For example, a change from
                    // installation to livraison creates a livraison assignment through
                    // typeAssignation.
                    if (ancientype != typeLivraisonEnCours)
                    {
                        // The assignment takes the transaction's branch, its reference as text,
                        // the salesperson and the client number, with the constant 1 and
                        // disposition na.
                        Entites.InstallationAssignation assignation = new Entites.InstallationAssignation(0, transac.IdSuccursale, 1, transac.Reference.ToString(), transac.IdUsagerVendeur, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(transac.IdClient), typeAssignation, Entites.InstallationAssignation.DispositionMateriel.na);
                        // The saved id is kept in the local id rather than in assignation.Id. The
                        // schedule link below and UpdateStatutEtDate read that local.
                        id = assignation.EnregistrerAssignation();
                        Entites.Horaire horaire = null;
                        if (detail)
                        {
                            // The schedule gets the transaction id as a nullable value, which
                            // stays null only when transac is null.
                            int? transaction = null;
                            if (transac != null) transaction = transac.IdTransaction;
                            // The assignment type picks the schedule type. cueillette, livraison
                            // and rendezvous map to their own values, and anything else gives
                            // installation.
                            Entites.Horaire.TypeHoraire type = Entites.Horaire.TypeHoraire.installation;
                            if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.cueillette) type = Entites.Horaire.TypeHoraire.cueillette;
                            else if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) type = Entites.Horaire.TypeHoraire.livraison;
                            else if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.rendezvous) type = Entites.Horaire.TypeHoraire.rendezvous;
                            // Disposition maps materielSurPlace and aRamasserParFS one to one onto
                            // the schedule enum. Every other value gives na.
                            Entites.Horaire.DispositionMateriel disposition = Entites.Horaire.DispositionMateriel.na;
                            if (assignation.DispositionDuMateriel == Entites.InstallationAssignation.DispositionMateriel.materielSurPlace) disposition = Entites.Horaire.DispositionMateriel.materielSurPlace;
                            else if (assignation.DispositionDuMateriel == Entites.InstallationAssignation.DispositionMateriel.aRamasserParFS) disposition = Entites.Horaire.DispositionMateriel.aRamasserParFS;
                            horaire = new Entites.Horaire(0, transac.IdClient, assignation.IdUsagerVendeur, assignation.IdSuccursale, transaction, type, disposition, null, string.Empty, 0);
                            // horaire.IdHoraire is read right after Insert to build the link, so
                            // the link depends on Insert filling it.
                            horaire.Insert();
                            Entites.Horaire.HoraireAssignation horaireass = new Entites.Horaire.HoraireAssignation(horaire.IdHoraire, id);
                            horaireass.Insert();
                        }
                    }
                    // new DateTime(1,1,1) is DateTime.MinValue. It is passed for the delivery-leg
                    // date, which this path does not change.
                    Entites.Livraisons.UpdateStatutEtDate(liv.IdLivraison, liv.Statut, liv.IdOccurence, liv.Date.Date, liv.IdOccurenceLivraison, new DateTime(1,1,1), SuiviHoraire.Provenance.livraison, true, id);
                    // liv is reloaded so the ids written by UpdateStatutEtDate are used below.
                    // Since liv is a ref parameter, the caller also sees the reloaded instance.
                    liv = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                    // The occurrence is read through the reloaded liv, so it is the occurrence id
                    // stored by UpdateStatutEtDate.
                    Entites.InstallationOccurence occ = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(liv.IdOccurence);
                    // The occurrence takes the delivery's service provider and saves it with
                    // UpdateFourn before its staff are rebuilt.
                    occ.IdFournService = liv.IdFournService;
                    occ.UpdateFourn();
                    // Staff are replaced rather than merged. The old links on both the occurrence
                    // and its schedule detail are deleted before the current installers are
                    // inserted.
                    Entites.Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(occ.Id);
                    // The detail row can be null. Then only the occurrence's own staff links are
                    // rebuilt.
                    Entites.Horaire.HoraireDetail hd = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                    if (hd != null && detail) hd.DeleteFournisseurs();
                    // lstInstallateurs must not be null on this path. Unlike the detach steps, the
                    // foreach has no null check.
                    foreach (Comptabilite.Fournisseur ins in lstInstallateurs)
                    {
                        // Each installer is linked to the occurrence and, when a detail row
                        // exists, to that row as well. An empty list leaves the occurrence with no
                        // staff after the deletes above.
                        Entites.InstallationOccurence.FournisseurService fournisseurService = new Entites.InstallationOccurence.FournisseurService(occ.Id, ins.IdFournisseur);
                        fournisseurService.Insert();
                        if (detail && hd != null)
                        {
                            Entites.Horaire.HoraireDetail.HoraireDetailFournisseur horairedetailfournisseur = new Entites.Horaire.HoraireDetail.HoraireDetailFournisseur(hd.IdHoraireDetail, ins.IdFournisseur);
                            horairedetailfournisseur.Insert();
                        }
                    }

                    // The transaction is reloaded by liv.IdTransaction to find the salesperson,
                    // rather than taken from the transac parameter.
                    Entites.Transaction trans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(liv.IdTransaction);
                    Entites.Notification notif = new Entites.Notification();
                    // The postponement notice goes to the salesperson of the delivery's
                    // transaction, not to a group.
                    notif.AUsager = trans.IdUsagerVendeur;
                    if (Langue.IsAnglais())
                    {
                        // TypeLivraisonToString gets true for English and false for French, so the
                        // type word matches the language of the sentence. Both dates are cut to
                        // the day before they are formatted.
                        notif.Commentaire = string.Format("This {0} dated {1} has been postponed to {2}", Livraisons.TypeLivraisonToString(liv.TypeDeLivraison, true), anciennedate.Value.Date.ToLongDateString(), liv.Date.Date.ToLongDateString());
                    }
                    else
                    {
                        notif.Commentaire = string.Format("Cette {0} datant du {1} a été reportée au {2}", Livraisons.TypeLivraisonToString(liv.TypeDeLivraison, false), anciennedate.Value.Date.ToLongDateString(), liv.Date.Date.ToLongDateString());

                    }
                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = Auth.Usager.Id;
                    notif.numReference = liv.Numero;
                    notif.typeNotification = Entites.Notification.TypeNotification.livraisonReporte;
                    notif.IdSuccursale = Auth.IdSuccursale;
                    // datePrevue is the new day without its time part. The leg postponement notice
                    // further down passes the parsed label value as it is.
                    notif.datePrevue = liv.Date.Date;
                    notif.Insert();
                } 
                else
                {
                    // No match and no postponement, so a brand new assignment, schedule,
                    // occurrence and schedule detail are created for this delivery.
                    int ancien = liv.IdOccurence;
                    // The assignment uses typeAssignation, so a plain delivery gets a livraison
                    // assignment and a pickup gets a cueillette one.
                    Entites.InstallationAssignation assignation = new Entites.InstallationAssignation(0, transac.IdSuccursale, 1, transac.Reference.ToString(), transac.IdUsagerVendeur, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(transac.IdClient), typeAssignation, Entites.InstallationAssignation.DispositionMateriel.na);
                    // Here the saved id is written back to assignation.Id. The schedule link, the
                    // occurrence and the follow-up record below all read it from there.
                    assignation.Id = assignation.EnregistrerAssignation();
                    bool detail = true;
                    Entites.Horaire horaire = null;
                    if (detail)
                    {
                        int? transaction = null;
                        if (transac != null) transaction = transac.IdTransaction;
                        Entites.Horaire.TypeHoraire type = Entites.Horaire.TypeHoraire.installation;
                        if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.cueillette) type = Entites.Horaire.TypeHoraire.cueillette;
                        else if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) type = Entites.Horaire.TypeHoraire.livraison;
                        else if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.rendezvous) type = Entites.Horaire.TypeHoraire.rendezvous;
                        Entites.Horaire.DispositionMateriel disposition = Entites.Horaire.DispositionMateriel.na;
                        if (assignation.DispositionDuMateriel == Entites.InstallationAssignation.DispositionMateriel.materielSurPlace) disposition = Entites.Horaire.DispositionMateriel.materielSurPlace;
                        else if (assignation.DispositionDuMateriel == Entites.InstallationAssignation.DispositionMateriel.aRamasserParFS) disposition = Entites.Horaire.DispositionMateriel.aRamasserParFS;
                        horaire = new Entites.Horaire(0, transac.IdClient, assignation.IdUsagerVendeur, assignation.IdSuccursale, transaction, type, disposition, null, string.Empty, 0);
                        horaire.Insert();
                        Entites.Horaire.HoraireAssignation horaireass = new Entites.Horaire.HoraireAssignation(horaire.IdHoraire, assignation.Id);
                        horaireass.Insert();
                    }
                    // The new occurrence has no reserved time (Aucun), so its schedule detail is a
                    // whole-day entry. Its delivery mode comes from the service provider.
                    Entites.InstallationOccurence occ = new Entites.InstallationOccurence(0, assignation.Id, liv.Date, Entites.InstallationTemps.Aucun, liv.Statut, Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetIdModeLivParFS(liv.IdFournService), txtCommentaire.Text.Trim(), new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1), DateTime.Now, "", 0);
                    // IdFournService is set after the constructor and before Ajouter, so the saved
                    // occurrence carries the delivery's provider.
                    occ.IdFournService = liv.IdFournService;
                    // Ajouter takes the assignment id and returns the new occurrence id. The
                    // detail row, the staff links and liv all use that id afterwards.
                    occ.Id = occ.Ajouter(assignation.Id);
                    // Delivery occurrences are kept ordered per day, so each insert, move or
                    // release on a day is followed by a reorder.
                    if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(occ.Date);
                    Entites.Horaire.HoraireDetail horaireD = null;
                    if (detail && horaire != null)
                    {
                        bool journeecomplete = false;
                        DateTime debut = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 0, 0, 0);
                        DateTime fin = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 0, 0, 0);
                        if (occ.TempsReserve == Entites.InstallationTemps.JourneeComplete || occ.TempsReserve == Entites.InstallationTemps.DansLaJournee || occ.TempsReserve == Entites.InstallationTemps.Aucun)
                        {
                            journeecomplete = true;
                        }
                        else if (occ.TempsReserve == Entites.InstallationTemps.AvantMidi)
                        {
                            debut = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 6, 0, 0);
                            fin = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 12, 0, 0);
                        }
                        else if (occ.TempsReserve == Entites.InstallationTemps.ApresMidi)
                        {
                            debut = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 12, 0, 0);
                            fin = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 23, 0, 0);
                        }
                        // The row's comment is the occurrence comment, which came from the trimmed
                        // text of txtCommentaire.
                        horaireD = new Entites.Horaire.HoraireDetail(0, horaire.IdHoraire, debut, fin, journeecomplete, occ.Statut, occ.Commentaire);
                        horaireD.Insert();
                        Entites.Horaire.HoraireDetail.HoraireDetailOccurence horairedetail = new Entites.Horaire.HoraireDetail.HoraireDetailOccurence(horaireD.IdHoraireDetail, occ.Id);
                        horairedetail.Insert();
                    }
                    // liv now points to the new occurrence in memory. As on the matching paths, it
                    // is not saved here and reaches the caller through the ref parameter.
                    liv.IdOccurence = occ.Id;
                    liv.ModeDeLivraison = occ.ModeLivraison;
                    // An empty installer list still creates the occurrence and its detail row,
                    // only without staff links.
                    foreach (Comptabilite.Fournisseur ins in lstInstallateurs)
                    {
                        Entites.InstallationOccurence.FournisseurService fournisseurService = new Entites.InstallationOccurence.FournisseurService(occ.Id, ins.IdFournisseur);
                        fournisseurService.Insert();
                        if (detail && horaireD != null)
                        {
                            Entites.Horaire.HoraireDetail.HoraireDetailFournisseur horairedetailfournisseur = new Entites.Horaire.HoraireDetail.HoraireDetailFournisseur(horaireD.IdHoraireDetail, ins.IdFournisseur);
                            horairedetailfournisseur.Insert();
                        }
                    }
                    // The follow-up record for the new occurrence uses action nouvelleOccurence
                    // with the assignment's reference, client, salesperson and branch.
                    Entites.SuiviHoraire suiviHoraire = new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignation.NoReference, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient), assignation.IdUsagerVendeur, occ.IdFournService, occ.Statut, occ.Date, assignation.TypeDAssignation, assignation.IdSuccursale, Entites.SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.livraison);
                    // When the delivery was already a delivery on another occurrence, its routing
                    // entry follows it to the new occurrence. If it had none, the group is told of
                    // a new delivery only when routing exists on that date.
                    if (ancientype == Entites.Livraisons.TypeLivraison.livraison && ancien > 0)
                    {
                        // C# does not allow a ref parameter such as liv inside a lambda, so its id
                        // is copied to a local before the Find below.
                        int reference = liv.IdLivraison;
                        // Find returns the first routing entry of the previous occurrence for this
                        // delivery, or null when there is none.
                        Entites.Routage.Detail routage = Entites.Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(ancien).Find(d => d.IdLivraison == reference);
                        if (routage != null)
                        {
                            // The entry is re-pointed to the new occurrence, so the route keeps
                            // the stop and no notice is sent in this case.
                            routage.IdOccurence = occ.Id;
                            routage.UpdateOccurence();
                        }
                        else
                        {
                            // With no routing entry to move, the group is told of the new delivery
                            // only when some routing already exists on its date.
                            if (Entites.Singleton.GetInstance.GetDatabase.GetRoutage.RoutageExisteParDate(occ.Date))
                            {
                                Entites.Notification notif = new Entites.Notification();
                                notif.AUsager = 0;
                                notif.AGroupeUsager = Entites.Notification.GroupNotification.responsableSuiviLivraison;
                                if (Langue.IsAnglais())
                                {
                                    notif.Commentaire = "A new delivery, dated " + occ.Date.Date.ToLongDateString() + " has been booked to the schedule";
                                }
                                else
                                {
                                    notif.Commentaire = "Une nouvelle livraison datant du " + occ.Date.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                                }
                                notif.commentaireGlobal = string.Empty;
                                notif.Date = DateTime.Now;
                                notif.DeUsager = Auth.Usager.Id;
                                // This notice is keyed on the delivery number, while the matching
                                // branches key the same kind of notice on the assignment's
                                // NoReference.
                                notif.numReference = liv.Numero;
                                notif.typeNotification = Entites.Notification.TypeNotification.nouvellelivraison;
                                notif.IdSuccursale = Auth.IdSuccursale;
                                notif.datePrevue = occ.Date;
                                notif.Insert();
                            }
                        }

                        // The old occurrence is released, as above, only when no other delivery
                        // uses it and it differs from the new one.
                        if (Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(ancien, liv.IdLivraison).Count == 0 && ancien != liv.IdOccurence)
                        {
                            Entites.InstallationOccurence occs = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(ancien, null, null, true);
                            occs.Statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                            occs.UpdateStatut();
                            Entites.InstallationAssignation ass = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occs.IdAssignation);
                            if (ass != null && ass.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(occs.Date);
                            Entites.Singleton.GetInstance.GetDatabase.GetRoutage.DeleteOccurence(ancien);
                            if (detail)
                            {
                                // horaireD is reused here for the previous occurrence's detail
                                // row. The new row's links were all written before this point, so
                                // overwriting the variable does not affect them.
                                horaireD = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occs.Id);
                                if (horaireD != null)
                                {
                                    horaireD.IdStatut = occs.Statut;
                                    horaireD.Update();
                                }
                            }
                        }
                    }
                }
            }
            // Second pass, for the delivery leg of a delivery before installation. It matches on
            // the delivery staff and the label date, and stores the result in
            // IdOccurenceLivraison.
            if (occurencesLivraison != null && occurencesLivraison.Count > 0 && typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                // detail is true for the whole leg pass, so every detail-row update below runs.
                bool detail = true;
                // The current delivery-leg occurrence may be null when IdOccurenceLivraison is not
                // set. Every use below is guarded by that null check.
                Entites.InstallationOccurence anciennecOcc = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(liv.IdOccurenceLivraison, null, null, true);
                // Delivery-leg postponement: an existing leg whose saved date differs from the
                // label date.
                if (idLivraison > 0 && anciennedate != null && liv.IdOccurenceLivraison > 0 && anciennecOcc != null && anciennedate.Value.Date != Convert.ToDateTime(lblDateLivraison2.Text))
                {
                    Entites.InstallationOccurence occ = null;
                    if (occurencesLivraison.Count > 1)
                    {
                        // idOccurenceLivraison is the form's preset leg id. It plays the same role
                        // here as idOccurenceInstallation does for the main occurrence.
                        if (idOccurenceLivraison <= 0)
                        {
                            Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);
                            string nomclient = client.Nom;
                            if (client.TypeDeClient == Comptabilite.Client.TypeClient.particulier) nomclient = client.Prenom + ' ' + client.Nom;
                            // The dialog is narrowed with liv.Date and liv.IdFournService, the
                            // main occurrence's date and provider. The leg matches themselves were
                            // found on the label date.
                            frmLstOccurences f = new frmLstOccurences(transac.Reference, nomclient, frmLstOccurences.Provenance.livraison, transac.TypeTransaction, client.Numero, frmLstOccurences.TypeAffiche.seulementTransacFsDateEtType, liv.Date, liv.IdFournService, occurencesLivraison[0].TypeAssignation, idSuccursale);
                            f.ShowDialog();
                            if (f.IdOccurrenceSelectionnee <= 0) occ = occurencesLivraison[0];
                            else occ = Entites.InstallationOccurence.GetOccurenceParId(f.IdOccurrenceSelectionnee);
                        }
                        else occ = Entites.InstallationOccurence.GetOccurenceParId(idOccurenceLivraison);
                    }
                    else if (occurencesLivraison.Count == 1)
                    {
                        occ = occurencesLivraison[0];
                    }
                    // ancienidccuir keeps the previous leg id before IdOccurenceLivraison is
                    // overwritten, and it is used next to find that leg's assignment.
                    int ancienidccuir = liv.IdOccurenceLivraison;
                    liv.IdOccurenceLivraison = occ.Id;
                    // The matched leg's mode overwrites the mode the main pass set from the
                    // installation occurrence.
                    liv.ModeDeLivraison = occ.ModeLivraison;
                    Entites.Horaire.HoraireDetail horaired;
                    if (occ.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id)
                    {
                        occ.Statut = liv.Statut;
                        occ.UpdateStatut();
                        occ.UpdateStatutConnexe(liv);
                        if (detail)
                        {
                            horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                            if (horaired != null)
                            {
                                horaired.IdStatut = occ.Statut;
                                horaired.Update();
                            }
                        }
                    }
                    else if (occ.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3).Id && liv.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2).Id)
                    {
                        occ.Statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8).Id;
                        occ.UpdateStatut();
                        occ.UpdateStatutConnexe(liv);
                        if (detail)
                        {                            
                            horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                            if (horaired != null)
                            {
                                horaired.IdStatut = occ.Statut;
                                horaired.Update();
                            }
                        }
                    }
                    // This mirrors the main postponement above. Here the old leg is marked as
                    // status number 6, and other deliveries still on it get a copy on the original
                    // date.
                    if (ancientype == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        // The previous leg's assignment is found here by occurrence id. The main
                        // postponement found it through the occurrence's IdAssignation instead.
                        Entites.InstallationAssignation assignationReporte = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(ancienidccuir);
                        Entites.InstallationAssignation assignationcourante = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(occ.Id);
                        
                        // The reporte follow-up record uses anciennecOcc's provider and date with
                        // status number 6, before that leg is changed below.
                        Entites.SuiviHoraire suihoraire = new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignationReporte.NoReference, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignationReporte.NoClient), assignationReporte.IdUsagerVendeur, anciennecOcc.IdFournService, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id, anciennecOcc.Date, assignationReporte.TypeDAssignation, assignationReporte.IdSuccursale, SuiviHoraire.Action.reporte, SuiviHoraire.Provenance.livraison);
                        string commentaireReport = anciennecOcc.Commentaire;
                        List<Comptabilite.Fournisseur> lstFourn = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(anciennecOcc.Id);
                        anciennecOcc.Statut = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(6);
                        anciennecOcc.UpdateStatutReporte(occ.Date);
                        if (assignationReporte.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(anciennecOcc.Date);
                        if (detail)
                        {
                            horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(anciennecOcc.Id);
                            if (horaired != null)
                            {
                                horaired.IdStatut = anciennecOcc.Statut;
                                horaired.UpdateStatut();
                            }
                        }
                        // The group postponement notice is sent when the previous leg had routing
                        // entries. It names the delivery by liv.Numero and sets datePrevue to the
                        // matched leg's date.
                        if (Entites.Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(anciennecOcc.Id).Count > 0)
                        {
                            Entites.Notification notif = new Entites.Notification();
                            notif.AGroupeUsager = Entites.Notification.GroupNotification.responsableSuiviLivraison;
                            notif.AUsager = 0;
                            notif.commentaireGlobal = string.Empty;
                            notif.Date = DateTime.Now;
                            notif.DeUsager = Auth.Usager.Id;
                            notif.numReference = liv.Numero;
                            notif.typeNotification = Entites.Notification.TypeNotification.livraisonReporte;
                            notif.datePrevue = occ.Date;
                            notif.IdSuccursale = Auth.IdSuccursale;
                            if (Langue.IsAnglais())
                            {
                                notif.Commentaire = "This delivery dated " + anciennecOcc.Date.ToLongDateString() + " has been postponed to " + occ.Date.ToLongDateString();
                            }
                            else
                            {
                                notif.Commentaire = "Cette livraison datant du " + anciennecOcc.Date.ToLongDateString() + " a été reportée au " + occ.Date.ToLongDateString();
                            }
                            notif.commentaireGlobal = notif.Commentaire;
                            notif.Insert();
                        }
                        else if (assignationcourante.TypeDAssignation == Entites.InstallationAssignation.Type.livraison && Entites.Singleton.GetInstance.GetDatabase.GetRoutage.RoutageExisteParDate(occ.Date))
                        {
                            Entites.Notification notif = new Entites.Notification();
                            notif.AUsager = 0;
                            notif.AGroupeUsager = Entites.Notification.GroupNotification.responsableSuiviLivraison;
                            if (Langue.IsAnglais())
                            {
                                notif.Commentaire = "A new delivery, dated " + occ.Date.Date.ToLongDateString() + " has been booked to the schedule";
                            }
                            else
                            {
                                notif.Commentaire = "Une nouvelle livraison en date du " + occ.Date.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                            }
                            notif.commentaireGlobal = string.Empty;
                            notif.Date = DateTime.Now;
                            notif.DeUsager = Auth.Usager.Id;
                            notif.numReference = assignationcourante.NoReference;
                            notif.typeNotification = Entites.Notification.TypeNotification.nouvellelivraison;
                            notif.IdSuccursale = Auth.IdSuccursale;
                            notif.datePrevue = occ.Date;
                            notif.Insert();
                        }
                        // Other deliveries still on the previous leg get a copy of it on its
                        // original date, built the same way as in the main postponement.
                        List<RENSATIX.Entites.Livraisons> lstlivraisonConnexesAncienne = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(anciennecOcc.Id, liv.IdLivraison);
                        if (lstlivraisonConnexesAncienne.Count > 0)
                        {
                            Entites.InstallationOccurence nouvelleOccurence = new Entites.InstallationOccurence();
                            nouvelleOccurence.Commentaire = commentaireReport;
                            nouvelleOccurence.Date = anciennecOcc.Date;
                            nouvelleOccurence.IdAssignation = assignationReporte.Id;
                            nouvelleOccurence.Statut = occ.Statut;
                            nouvelleOccurence.IdFournService = anciennecOcc.IdFournService;
                            nouvelleOccurence.ModeLivraison = anciennecOcc.ModeLivraison;
                            nouvelleOccurence.TempsReserve = anciennecOcc.TempsReserve;
                            nouvelleOccurence.Ordre = anciennecOcc.Ordre;
                            // The id returned by Ajouter is then used for the detail row, the
                            // staff links and the moved deliveries.
                            nouvelleOccurence.Id = nouvelleOccurence.Ajouter(assignationReporte.Id);
                            if (assignationReporte.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(nouvelleOccurence.Date);
                            Entites.Horaire.HoraireDetail horaireD = null;
                            Entites.Horaire horaire = null;                           
                            if (detail)
                            {
                                Entites.Horaire.HoraireAssignation ah = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireAssignationParIdAssignation(assignationReporte.Id);
                                if (ah != null)
                                {
                                    horaire = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireParId(ah.IdHoraire);
                                }
                            }
                            if (detail && horaire != null)
                            {
                                bool journeecomplete = false;
                                DateTime debut = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 0, 0, 0);
                                DateTime fin = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 0, 0, 0);
                                if (nouvelleOccurence.TempsReserve == Entites.InstallationTemps.JourneeComplete || nouvelleOccurence.TempsReserve == Entites.InstallationTemps.DansLaJournee || nouvelleOccurence.TempsReserve == Entites.InstallationTemps.Aucun)
                                {
                                    journeecomplete = true;
                                }
                                else if (nouvelleOccurence.TempsReserve == Entites.InstallationTemps.AvantMidi)
                                {
                                    debut = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 6, 0, 0);
                                    fin = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 12, 0, 0);
                                }
                                else if (nouvelleOccurence.TempsReserve == Entites.InstallationTemps.ApresMidi)
                                {
                                    debut = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 12, 0, 0);
                                    fin = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 23, 0, 0);
                                }
                                horaireD = new Entites.Horaire.HoraireDetail(0, horaire.IdHoraire, debut, fin, journeecomplete, nouvelleOccurence.Statut, nouvelleOccurence.Commentaire);
                                horaireD.Insert();
                                Entites.Horaire.HoraireDetail.HoraireDetailOccurence horairedetail = new Entites.Horaire.HoraireDetail.HoraireDetailOccurence(horaireD.IdHoraireDetail, nouvelleOccurence.Id);
                                horairedetail.Insert();
                            }
                            foreach (Comptabilite.Fournisseur fourn in lstFourn)
                            {
                                Entites.InstallationOccurence.FournisseurService fs = new Entites.InstallationOccurence.FournisseurService(nouvelleOccurence.Id, fourn.IdFournisseur);
                                fs.Insert();
                                if (detail && horaireD != null)
                                {
                                    Entites.Horaire.HoraireDetail.HoraireDetailFournisseur horairedetailfournisseur = new Entites.Horaire.HoraireDetail.HoraireDetailFournisseur(horaireD.IdHoraireDetail, fourn.IdFournisseur);
                                    horairedetailfournisseur.Insert();
                                }
                            }
                            suihoraire = new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignationReporte.NoReference, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignationReporte.NoClient), assignationReporte.IdUsagerVendeur, nouvelleOccurence.IdFournService, nouvelleOccurence.Statut, nouvelleOccurence.Date, assignationReporte.TypeDAssignation, assignationReporte.IdSuccursale, Entites.SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.livraison);

                            foreach (RENSATIX.Entites.Livraisons livconnexe in lstlivraisonConnexesAncienne)
                            {
                                // Here too, a delivery before installation moves only its leg,
                                // while other types move their occurrence and date together.
                                if (livconnexe.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                                {
                                    livconnexe.IdOccurenceLivraison = nouvelleOccurence.Id;
                                    livconnexe.UpdateOccurenceLivraison();
                                }
                                else
                                {
                                    livconnexe.IdOccurence = nouvelleOccurence.Id;
                                    livconnexe.Date = nouvelleOccurence.Date;
                                    livconnexe.UpdateDateEtOccurence();
                                }
                                List<Entites.Routage.Detail> routages = Entites.Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurenceEtLivraison(anciennecOcc.Id, livconnexe.IdLivraison);
                                foreach (RENSATIX.Entites.Routage.Detail rd in routages)
                                {
                                    rd.IdOccurence = nouvelleOccurence.Id;
                                    rd.UpdateOccurence();
                                }

                            }
                        }
                    }
                    else
                    {
                        // The previous type had no leg, so nothing is postponed. A group notice
                        // goes out only when routing already exists on the matched leg's date.
                        if (Entites.Singleton.GetInstance.GetDatabase.GetRoutage.RoutageExisteParDate(occ.Date))
                        {
                            Entites.InstallationAssignation assignationcourante = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(occ.Id);
                            Entites.Notification notif = new Entites.Notification();
                            notif.AUsager = 0;
                            notif.AGroupeUsager = Entites.Notification.GroupNotification.responsableSuiviLivraison;
                            if (Langue.IsAnglais())
                            {
                                notif.Commentaire = "A new delivery, dated " + occ.Date.Date.ToLongDateString() + " has been booked to the schedule";
                            }
                            else
                            {
                                notif.Commentaire = "Une nouvelle livraison en date du " + occ.Date.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                            }
                            notif.commentaireGlobal = string.Empty;
                            notif.Date = DateTime.Now;
                            notif.DeUsager = Auth.Usager.Id;
                            notif.numReference = assignationcourante.NoReference;
                            notif.typeNotification = Entites.Notification.TypeNotification.nouvellelivraison;
                            notif.IdSuccursale = Auth.IdSuccursale;
                            notif.datePrevue = occ.Date;
                            notif.Insert();
                        }
                    }
                }
                else
                {
                    // Reached when the leg matches and any leg postponement test fails, for
                    // example a new delivery, no previous leg, or a label date equal to the old
                    // day.
                    Entites.InstallationOccurence occ = null;
                    if (occurencesLivraison.Count > 1)
                    {
                        if (idOccurenceLivraison <= 0)
                        {
                            Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);
                            string nomclient = client.Nom;
                            if (client.TypeDeClient == Comptabilite.Client.TypeClient.particulier) nomclient = client.Prenom + ' ' + client.Nom;
                            frmLstOccurences f = new frmLstOccurences(transac.Reference, nomclient, frmLstOccurences.Provenance.livraison, transac.TypeTransaction, client.Numero, frmLstOccurences.TypeAffiche.seulementTransacFsDateEtType, liv.Date, liv.IdFournService, occurencesLivraison[0].TypeAssignation, idSuccursale);
                            f.ShowDialog();
                            if (f.IdOccurrenceSelectionnee <= 0) occ = occurencesLivraison[0];
                            else occ = Entites.InstallationOccurence.GetOccurenceParId(f.IdOccurrenceSelectionnee);
                        }
                        else occ = Entites.InstallationOccurence.GetOccurenceParId(idOccurenceLivraison);
                    }
                    else
                    {
                        occ = occurencesLivraison[0];
                    }
                    // Only the leg id changes here. liv.IdOccurence still holds the main
                    // occurrence set by the first pass.
                    liv.IdOccurenceLivraison = occ.Id;
                    liv.ModeDeLivraison = occ.ModeLivraison;
                    Entites.Horaire.HoraireDetail horaired;
                    if (occ.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id)
                    {
                        occ.Statut = liv.Statut;
                        occ.UpdateStatut();
                        occ.UpdateStatutConnexe(liv);
                        if (detail)
                        {
                            horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                            if (horaired != null)
                            {
                                horaired.IdStatut = occ.Statut;
                                horaired.Update();
                            }
                        }
                    }
                    else if (occ.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3).Id && liv.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2).Id)
                    {
                        occ.Statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8).Id;
                        occ.UpdateStatut();
                        occ.UpdateStatutConnexe(liv);
                        if (detail)
                        {
                            horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                            if (horaired != null)
                            {
                                horaired.IdStatut = occ.Statut;
                                horaired.Update();
                            }
                        }
                    }
                    // succes is never reset, so this returns true even when the main pass created
                    // a new occurrence.
                    succes = true;                    
                    // The old leg is released only when the previous type also had a delivery leg,
                    // the leg changed and no other delivery uses it.
                    if (ancientype == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        // The previous leg is compared with the matched one by id. When they are
                        // the same occurrence, it is left alone.
                        if (anciennecOcc != null && anciennecOcc.Id != occ.Id)
                        {
                            if (Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(anciennecOcc.Id, liv.IdLivraison).Count == 0)
                            {
                                // The previous leg is reloaded by id instead of reusing
                                // anciennecOcc, then given status number 5 and saved.
                                Entites.InstallationOccurence occs = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(anciennecOcc.Id, null, null, true);
                                occs.Statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                                occs.UpdateStatut();
                                Entites.InstallationAssignation ass = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occs.IdAssignation);
                                if (ass != null && ass.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(occs.Date);
                                Entites.Singleton.GetInstance.GetDatabase.GetRoutage.DeleteOccurence(anciennecOcc.Id);
                                if (detail)
                                {
                                    horaired = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occs.Id);
                                    if (horaired != null)
                                    {
                                        horaired.IdStatut = occs.Statut;
                                        horaired.Update();
                                    }
                                }
                            }
                        }
                    }

                }
            }
            else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                // Reached for a delivery before installation when the leg lookup found nothing on
                // the label date. anciennecOcc is the leg liv pointed to on entry and can be null.
                Entites.InstallationOccurence anciennecOcc = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(liv.IdOccurenceLivraison, null, null, true);
                // Leg postponement with no occurrence on the new date. The existing leg occurrence
                // is re-dated rather than replaced.
                if (idLivraison > 0 && anciennedate != null && liv.IdOccurenceLivraison > 0 && anciennecOcc != null && anciennedate.Value.Date != Convert.ToDateTime(lblDateLivraison2.Text))
                {
                    // The previous leg id is kept because liv is reloaded below, and the second
                    // notice at the end checks routing on this id.
                    int ancienidLivraison = liv.IdOccurenceLivraison;
                    // The delivery leg has no delivery mode and no service provider. Both are set
                    // to 0 on this path and when the leg is created.
                    liv.ModeDeLivraison = 0;
                    // liv.Update writes the cleared mode before UpdateStatutEtDate and the reload.
                    liv.Update();
                    // It stays 0 unless a new assignment is created, and it is passed as the last
                    // argument of UpdateStatutEtDate.
                    int assignationAncienne = 0;
                    bool detail = true;
                    // The current type is livraisonAvantInstallation on this path, so a new
                    // assignment and schedule are made only when the previous type differed.
                    if (ancientype != typeLivraisonEnCours)
                    {
                        // The assignment is always of type livraison here, whatever
                        // typeAssignation holds, because this is the delivery leg.
                        Entites.InstallationAssignation assignation = new Entites.InstallationAssignation(0, transac.IdSuccursale, 1, transac.Reference.ToString(), transac.IdUsagerVendeur, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(transac.IdClient), Entites.InstallationAssignation.Type.livraison , Entites.InstallationAssignation.DispositionMateriel.na);
                        // assignationAncienne receives the id of the assignment just saved. The
                        // schedule link and UpdateStatutEtDate both use it.
                        assignationAncienne = assignation.EnregistrerAssignation();
                        Entites.Horaire horaire = null;
                        if (detail)
                        {
                            int? transaction = null;
                            if (transac != null) transaction = transac.IdTransaction;
                            // Same mapping from assignment type and disposition to schedule values
                            // as on the main re-dating path.
                            Entites.Horaire.TypeHoraire type = Entites.Horaire.TypeHoraire.installation;
                            if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.cueillette) type = Entites.Horaire.TypeHoraire.cueillette;
                            else if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) type = Entites.Horaire.TypeHoraire.livraison;
                            else if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.rendezvous) type = Entites.Horaire.TypeHoraire.rendezvous;
                            Entites.Horaire.DispositionMateriel disposition = Entites.Horaire.DispositionMateriel.na;
                            if (assignation.DispositionDuMateriel == Entites.InstallationAssignation.DispositionMateriel.materielSurPlace) disposition = Entites.Horaire.DispositionMateriel.materielSurPlace;
                            else if (assignation.DispositionDuMateriel == Entites.InstallationAssignation.DispositionMateriel.aRamasserParFS) disposition = Entites.Horaire.DispositionMateriel.aRamasserParFS;
                            horaire = new Entites.Horaire(0, transac.IdClient, assignation.IdUsagerVendeur, assignation.IdSuccursale, transaction, type, disposition, null, string.Empty, 0);
                            horaire.Insert();
                            Entites.Horaire.HoraireAssignation horaireass = new Entites.Horaire.HoraireAssignation(horaire.IdHoraire, assignationAncienne);
                            horaireass.Insert();
                        }
                    }
                    // DateTime.MinValue is passed for the main date so only the leg date changes.
                    // The leg date comes from the label, truncated to the day.
                    Entites.Livraisons.UpdateStatutEtDate(liv.IdLivraison, liv.Statut, liv.IdOccurence, new DateTime(1, 1, 1), liv.IdOccurenceLivraison, Convert.ToDateTime(lblDateLivraison2.Text).Date, SuiviHoraire.Provenance.livraison, true, assignationAncienne);
                    // liv is reloaded by the form's idLivraison. The caller's ref argument now
                    // refers to this fresh instance, which holds the leg id written by
                    // UpdateStatutEtDate.
                    liv = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                    // The leg is read through the reloaded liv with the same extra arguments used
                    // for anciennecOcc, and then it is given no service provider.
                    Entites.InstallationOccurence occ = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(liv.IdOccurenceLivraison, null, null, true);
                    occ.IdFournService = 0;
                    occ.UpdateFourn();
                    // Leg staff are replaced the same way as on the main re-dating path. Old links
                    // on the occurrence and the detail row go first, then each delivery person is
                    // added.
                    Entites.Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(occ.Id);
                    Entites.Horaire.HoraireDetail hd = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                    if (hd != null && detail) hd.DeleteFournisseurs();
                    // lstLivreurs must not be null on this path, since the foreach has no null
                    // check.
                    foreach (Comptabilite.Fournisseur liv2 in lstLivreurs)
                    {
                        Entites.InstallationOccurence.FournisseurService fournisseurService = new Entites.InstallationOccurence.FournisseurService(occ.Id, liv2.IdFournisseur);
                        fournisseurService.Insert();
                        if (detail && hd != null)
                        {
                            Entites.Horaire.HoraireDetail.HoraireDetailFournisseur horairedetailfournisseur = new Entites.Horaire.HoraireDetail.HoraireDetailFournisseur(hd.IdHoraireDetail, liv2.IdFournisseur);
                            horairedetailfournisseur.Insert();
                        }
                    }

                    // The salesperson comes from the transaction loaded through the reloaded liv's
                    // IdTransaction.
                    Entites.Transaction trans = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(liv.IdTransaction);
                    Entites.Notification notif = new Entites.Notification();
                    notif.AUsager = trans.IdUsagerVendeur;
                    if (Langue.IsAnglais())
                    {
                        // The old date is anciennecOcc.Date, and the new date is the label parsed
                        // again. This fixed wording does not name the delivery type, unlike the
                        // main re-dating notice.
                        notif.Commentaire = "This delivery dated " + anciennecOcc.Date.ToLongDateString() + " has been postponed to " + Convert.ToDateTime(lblDateLivraison2.Text).ToLongDateString();
                    }
                    else
                    {
                        notif.Commentaire = "Cette livraison datant du " + anciennecOcc.Date.ToLongDateString() + " a été reportée au " + Convert.ToDateTime(lblDateLivraison2.Text).ToLongDateString();

                    }
                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = Auth.Usager.Id;
                    notif.numReference = liv.Numero;
                    notif.typeNotification = Entites.Notification.TypeNotification.livraisonReporte;
                    notif.IdSuccursale = Auth.IdSuccursale;
                    // datePrevue keeps the parsed label value as it is, without cutting it to the
                    // day.
                    notif.datePrevue = Convert.ToDateTime(lblDateLivraison2.Text);
                    // The object is kept after Insert, so its addressee can be changed and the
                    // same notice inserted a second time just below.
                    notif.Insert();

                    // The same notification object is inserted a second time, addressed to the
                    // delivery follow-up group instead of the salesperson. This happens only when
                    // the NotificationLivraison parameter is off and the old leg had routing
                    // entries.
                    if (!Singleton.GetInstance.Parametre.NotificationLivraison && Entites.Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(ancienidLivraison).Count > 0)
                    {
                        notif.AGroupeUsager = Entites.Notification.GroupNotification.responsableSuiviLivraison;
                        notif.AUsager = 0;
                        notif.Insert();
                    }
                }
                else
                {
                    // A brand new delivery leg is created on the label date, with a livraison-type
                    // assignment and its own schedule.
                    Entites.InstallationAssignation assignation = new Entites.InstallationAssignation(0, transac.IdSuccursale, 1, transac.Reference.ToString(), transac.IdUsagerVendeur, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(transac.IdClient), Entites.InstallationAssignation.Type.livraison, Entites.InstallationAssignation.DispositionMateriel.na);
                    assignation.Id = assignation.EnregistrerAssignation();
                    bool detail = true;
                    Entites.Horaire horaire = null;
                    if (detail)
                    {
                        int? transaction = null;
                        if (transac != null) transaction = transac.IdTransaction;
                        Entites.Horaire.TypeHoraire type = Entites.Horaire.TypeHoraire.installation;
                        if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.cueillette) type = Entites.Horaire.TypeHoraire.cueillette;
                        else if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) type = Entites.Horaire.TypeHoraire.livraison;
                        else if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.rendezvous) type = Entites.Horaire.TypeHoraire.rendezvous;
                        Entites.Horaire.DispositionMateriel disposition = Entites.Horaire.DispositionMateriel.na;
                        if (assignation.DispositionDuMateriel == Entites.InstallationAssignation.DispositionMateriel.materielSurPlace) disposition = Entites.Horaire.DispositionMateriel.materielSurPlace;
                        else if (assignation.DispositionDuMateriel == Entites.InstallationAssignation.DispositionMateriel.aRamasserParFS) disposition = Entites.Horaire.DispositionMateriel.aRamasserParFS;
                        horaire = new Entites.Horaire(0, transac.IdClient, assignation.IdUsagerVendeur, assignation.IdSuccursale, transaction, type, disposition, null, string.Empty, 0);
                        horaire.Insert();
                        Entites.Horaire.HoraireAssignation horaireass = new Entites.Horaire.HoraireAssignation(horaire.IdHoraire, assignation.Id);
                        horaireass.Insert();
                    }
                    // The leg occurrence is dated from the label, has no reserved time and takes
                    // the delivery's status. It gets mode 0 and the trimmed comment box text.
                    Entites.InstallationOccurence occ = new Entites.InstallationOccurence(0, assignation.Id, Convert.ToDateTime(lblDateLivraison2.Text), Entites.InstallationTemps.Aucun, liv.Statut, 0, txtCommentaire.Text.Trim(), new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1), DateTime.Now, "", 0);
                    // IdFournService is set to 0 before Ajouter, so the saved leg has no service
                    // provider.
                    occ.IdFournService = 0;
                    occ.Id = occ.Ajouter(assignation.Id);
                    if (assignation.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(occ.Date);
                    Entites.Horaire.HoraireDetail horaireD = null;
                    if (detail && horaire != null)
                    {
                        bool journeecomplete = false;
                        DateTime debut = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 0, 0, 0);
                        DateTime fin = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 0, 0, 0);
                        if (occ.TempsReserve == Entites.InstallationTemps.JourneeComplete || occ.TempsReserve == Entites.InstallationTemps.DansLaJournee || occ.TempsReserve == Entites.InstallationTemps.Aucun)
                        {
                            journeecomplete = true;
                        }
                        else if (occ.TempsReserve == Entites.InstallationTemps.AvantMidi)
                        {
                            debut = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 6, 0, 0);
                            fin = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 12, 0, 0);
                        }
                        else if (occ.TempsReserve == Entites.InstallationTemps.ApresMidi)
                        {
                            debut = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 12, 0, 0);
                            fin = new DateTime(occ.Date.Year, occ.Date.Month, occ.Date.Day, 23, 0, 0);
                        }
                        horaireD = new Entites.Horaire.HoraireDetail(0, horaire.IdHoraire, debut, fin, journeecomplete, occ.Statut, occ.Commentaire);
                        horaireD.Insert();
                        Entites.Horaire.HoraireDetail.HoraireDetailOccurence horairedetail = new Entites.Horaire.HoraireDetail.HoraireDetailOccurence(horaireD.IdHoraireDetail, occ.Id);
                        horairedetail.Insert();
                    }
                    // The leg id is set in memory only. liv.IdOccurence from the main pass is left
                    // as it is.
                    liv.IdOccurenceLivraison = occ.Id;
                    // ModeDeLivraison takes occ.ModeLivraison. The constructor above was given 0
                    // in the spot where the main path passes the provider's mode.
                    liv.ModeDeLivraison = occ.ModeLivraison;
                    // Only delivery staff are linked to the leg, while installers stay on the main
                    // occurrence. lstLivreurs must not be null on this path.
                    foreach (Comptabilite.Fournisseur liv2 in lstLivreurs)
                    {
                        Entites.InstallationOccurence.FournisseurService fournisseurService = new Entites.InstallationOccurence.FournisseurService(occ.Id, liv2.IdFournisseur);
                        fournisseurService.Insert();
                        if (detail && horaireD != null)
                        {
                            Entites.Horaire.HoraireDetail.HoraireDetailFournisseur horairedetailfournisseur = new Entites.Horaire.HoraireDetail.HoraireDetailFournisseur(horaireD.IdHoraireDetail, liv2.IdFournisseur);
                            horairedetailfournisseur.Insert();
                        }
                    }
                    // The follow-up record for the new leg uses action nouvelleOccurence with
                    // provider 0 and the leg's status and date.
                    Entites.SuiviHoraire suiviHoraire = new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignation.NoReference, Entites.Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient), assignation.IdUsagerVendeur, occ.IdFournService, occ.Statut, occ.Date, assignation.TypeDAssignation, assignation.IdSuccursale, Entites.SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.livraison);
                    // Routing and release of the old leg follow the same rules as the main
                    // occurrence, keyed on the old leg's id.
                    if (ancientype == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation && anciennecOcc != null)
                    {
                        // Copied to a local for the same reason as in the main pass, because liv
                        // is a ref parameter.
                        int reference = liv.IdLivraison;
                        // When this delivery has a routing entry on the previous leg, that entry
                        // is moved to the new leg. Otherwise the group may get a new-delivery
                        // notice.
                        Entites.Routage.Detail routage = Entites.Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(anciennecOcc.Id).Find(d => d.IdLivraison == reference);
                        if (routage != null)
                        {
                            routage.IdOccurence = occ.Id;
                            routage.UpdateOccurence();
                        }
                        else
                        {
                            if (Entites.Singleton.GetInstance.GetDatabase.GetRoutage.RoutageExisteParDate(occ.Date))
                            {
                                Entites.Notification notif = new Entites.Notification();
                                notif.AUsager = 0;
                                notif.AGroupeUsager = Entites.Notification.GroupNotification.responsableSuiviLivraison;
                                if (Langue.IsAnglais())
                                {
                                    notif.Commentaire = "A new delivery, dated " + occ.Date.Date.ToLongDateString() + " has been booked to the schedule";
                                }
                                else
                                {
                                    notif.Commentaire = "Une nouvelle livraison datant du " + occ.Date.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                                }
                                notif.commentaireGlobal = string.Empty;
                                notif.Date = DateTime.Now;
                                notif.DeUsager = Auth.Usager.Id;
                                notif.numReference = liv.Numero;
                                notif.typeNotification = Entites.Notification.TypeNotification.nouvellelivraison;
                                notif.IdSuccursale = Auth.IdSuccursale;
                                notif.datePrevue = occ.Date;
                                notif.Insert();
                            }
                        }

                        // The previous leg is released only when no other delivery uses it and the
                        // new leg is a different occurrence.
                        if (Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(anciennecOcc.Id, liv.IdLivraison).Count == 0 && liv.IdOccurenceLivraison != anciennecOcc.Id)
                        {
                            Entites.InstallationOccurence occs = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(anciennecOcc.Id, null, null, true);
                            occs.Statut = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                            occs.UpdateStatut();
                            Entites.InstallationAssignation ass = Entites.Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occs.IdAssignation);
                            if (ass != null && ass.TypeDAssignation == Entites.InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(occs.Date);
                            // Routing of the previous leg is deleted after its day is reordered
                            // and before its detail row takes status number 5.
                            Entites.Singleton.GetInstance.GetDatabase.GetRoutage.DeleteOccurence(anciennecOcc.Id);
                            if (detail)
                            {
                                horaireD = Entites.Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occs.Id);
                                if (horaireD != null)
                                {
                                    horaireD.IdStatut = occs.Statut;
                                    horaireD.Update();
                                }
                            }
                        }
                    }
                }
            }
            // This is false whenever a new occurrence was created or no schedule work applied,
            // even if records were written.
            return succes;
        }
    }
}
