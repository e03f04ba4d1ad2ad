/*
 * Attaches a delivery record (Entites.Livraisons) to InstallationOccurence rows, and builds the
 * matching Horaire data when no occurrence exists, passing one MySqlCommand to most database
 * calls. It works in three stages. First, for a delivery that already has an id, it detaches it
 * from its Horaire entry and calls SupprimerALHoraire for the given suppliers. Second, it looks up
 * occurrences matching the suppliers, date and assignment type, then either reuses one (asking the
 * user through frmLstOccurences when several match) or creates an InstallationAssignation,
 * Horaire, occurrence and HoraireDetail. Third, for livraisonAvantInstallation it repeats this for
 * the separate delivery occurrence dated from lblDateLivraison2. The form fields
 * typeLivraisonEnCours, idLivraison, idOccurenceInstallation and idOccurenceLivraison steer the
 * branches, and liv is a ref parameter because some paths reload it.
 */
using MySqlConnector;
using Newtonsoft.Json;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        /// <summary>
        /// Procedure qui SUPPRIME n'importe quelle livraison sur l'horaire si elle existe
        /// puis la lie à une occurrence. SI un ID Occurence est déjà sélectionné, on lui assigne
        /// directement cette occurrence.
        /// </summary>
        private bool LierALhoraire(MySqlCommand commande, Transaction transac,
            ref Entites.Livraisons liv, List<Fournisseur> lstInstallateurs, List<Fournisseur> lstLivreurs, Livraisons.TypeLivraison ancientype, DateTime? anciennedate = null)
        {
            #region variables
            // Assignment type used when SupprimerALHoraire removes installers below; it follows
            // the form's typeLivraisonEnCours, not the ancientype parameter, so it reflects the
            // type the delivery is moving to.
            InstallationAssignation.Type typeAssignation;
            // Return value. It is set to true only at the two points where an existing occurrence
            // is reused outside the date-change paths; every creation path and every date-change
            // path leaves it false.
            bool miseAJourHoraire = false;

            // livraisonAvantInstallation maps to installation because its installers belong to the
            // installation occurrence; its delivery side uses Type.livraison further down. Any
            // value outside the listed cases also falls back to installation, so typeAssignation
            // is always assigned before use.
            switch (typeLivraisonEnCours)
            {
                case Livraisons.TypeLivraison.cueilletteUlterieur:
                    typeAssignation = InstallationAssignation.Type.cueillette;
                    break;
                case Livraisons.TypeLivraison.installation:
                    typeAssignation = InstallationAssignation.Type.installation;
                    break;
                case Livraisons.TypeLivraison.livraison:
                    typeAssignation = InstallationAssignation.Type.livraison;
                    break;
                case Livraisons.TypeLivraison.livraisonAvantInstallation:
                    typeAssignation = InstallationAssignation.Type.installation;
                    break;
                default:
                    typeAssignation = InstallationAssignation.Type.installation;
                    break;
            }
            #endregion

            /******************
             * CI JE SUPPRIME L'OCCURRENCE
             *******************/

            if (idLivraison > 0)
            {
                // Only an existing delivery (idLivraison above zero) is detached. For
                // cueilletteUlterieur and installation the detach always runs, and each installer
                // and each livreur is passed to SupprimerALHoraire. Installers use
                // typeAssignation, while livreurs always use Type.livraison whatever the current
                // type.
                if (typeLivraisonEnCours != Livraisons.TypeLivraison.livraison && typeLivraisonEnCours != Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    // Detaches this delivery from its Horaire entry for the transaction reference,
                    // using the status list held by the singleton.
                    Singleton.GetInstance.GetDatabase2.GetLivraison.DetacherLivraisonDeHoraire(commande, idLivraison, transac.Reference, Singleton.GetInstance.LstStatutInstallation);

                    //SI C'ÉTAIT TOUT SEUL SUR LA LIVRAISON
                    if (lstInstallateurs != null) lstInstallateurs.ForEach(ins => SupprimerALHoraire(commande, transac, typeAssignation, ins.IdFournisseur));
                    // Either list may be null; a null list only skips its own removals and the
                    // other list is still processed.
                    if (lstLivreurs != null) lstLivreurs.ForEach(l => SupprimerALHoraire(commande, transac, InstallationAssignation.Type.livraison, l.IdFournisseur));

                    // Runs only when the type moves from a delivery type (livraison or
                    // livraisonAvantInstallation) to cueilletteUlterieur or installation.
                    if (ancientype == Livraisons.TypeLivraison.livraison || ancientype == Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        /**********************
                         * si la livraison fut modifiée et qu'il existait une quantité en retour qui a été saisie, il faut la retirer
                         * pour ne pas fausser les stats
                         * **********************/
                        Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonsTraites(commande, idLivraison).FindAll(t => t.QteRetourne > 0).ForEach(t =>
                        {
                            // FindAll keeps only treated lines with QteRetourne above zero, so
                            // lines already at zero are not rewritten; each kept line is zeroed
                            // and saved separately through UpdateRetourne.
                            t.QteRetourne = 0; t.UpdateRetourne(commande);
                        });
                    }
                }
                else
                {
                    // Current type is a delivery type, and three cases follow. Moving into a
                    // delivery type from a non-delivery type detaches, then removes suppliers only
                    // if the delivery no longer sits on any occurrence. Moving to
                    // livraisonAvantInstallation from a delivery type uses the occurrence-specific
                    // detach. A plain livraison that was already a delivery type is not detached
                    // at this stage.
                    if (ancientype != Livraisons.TypeLivraison.livraison &&
                        ancientype != Livraisons.TypeLivraison.livraisonAvantInstallation &&
                        (typeLivraisonEnCours == Livraisons.TypeLivraison.livraison || typeLivraisonEnCours == Livraisons.TypeLivraison.livraisonAvantInstallation))
                    {
                        // Runs before the existence check on the next line, so that check sees the
                        // state after this detach.
                        Singleton.GetInstance.GetDatabase2.GetLivraison.DetacherLivraisonDeHoraire(commande, idLivraison, transac.Reference, Singleton.GetInstance.LstStatutInstallation);

                        // Suppliers are removed only when the delivery appears on no occurrence
                        // for this reference; if it is still found, their Horaire entries stay.
                        if (!Singleton.GetInstance.GetDatabase2.GetLivraison.LivraisonExisteSurOccurence(commande, idLivraison, transac.Reference, Singleton.GetInstance.LstStatutInstallation))
                        {
                            //SI C'ÉTAIT TOUT SEUL SUR LA LIVRAISON
                            if (lstInstallateurs != null) lstInstallateurs.ForEach(ins => SupprimerALHoraire(commande, transac, typeAssignation, ins.IdFournisseur));
                            if (lstLivreurs != null) lstLivreurs.ForEach(l => SupprimerALHoraire(commande, transac, InstallationAssignation.Type.livraison, l.IdFournisseur));
                        }
                    }
                    else if (typeLivraisonEnCours == Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        // This detach variant also receives liv.IdOccurence, the installation
                        // occurrence. After it, installers and livreurs are removed without the
                        // existence check used in the previous branch.
                        Singleton.GetInstance.GetDatabase2.GetLivraison.DetacherLivraisonDeHorairePourLivraisonAvantOccurence(commande, idLivraison, transac.Reference, liv.IdOccurence, Singleton.GetInstance.LstStatutInstallation);
                        //SI C'ÉTAIT TOUT SEUL SUR LA LIVRAISON
                        if (lstInstallateurs != null) lstInstallateurs.ForEach(ins => SupprimerALHoraire(commande, transac, typeAssignation, ins.IdFournisseur));
                        if (lstLivreurs != null) lstLivreurs.ForEach(l => SupprimerALHoraire(commande, transac, InstallationAssignation.Type.livraison, l.IdFournisseur));

                    }
                }
            }



            #region OCCURRENCES ET HORAIRES

            // lstOccurence holds candidates for the main occurrence. lstOccurence2 is filled only
            // for livraisonAvantInstallation and holds candidates for its separate delivery
            // occurrence. For a type outside the switch both stay null, every branch below is
            // skipped and the method returns false.
            List<InstallationOccurence> lstOccurence = null;
            List<InstallationOccurence> lstOccurence2 = null;
            switch (typeLivraisonEnCours)
            {
                case Livraisons.TypeLivraison.cueilletteUlterieur:
                    // GetOccurence searches by transaction reference, supplier list, date and
                    // assignment type. The installer list and liv.Date are used for every type
                    // here, including plain livraison.
                    lstOccurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurence(commande, transac.Reference, lstInstallateurs, liv.Date, InstallationAssignation.Type.cueillette);
                    break;
                case Livraisons.TypeLivraison.installation:
                    lstOccurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurence(commande, transac.Reference, lstInstallateurs, liv.Date, InstallationAssignation.Type.installation);
                    break;
                case Livraisons.TypeLivraison.livraison:
                    lstOccurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurence(commande, transac.Reference, lstInstallateurs, liv.Date, InstallationAssignation.Type.livraison);
                    break;
                case Livraisons.TypeLivraison.livraisonAvantInstallation:
                    lstOccurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurence(commande, transac.Reference, lstInstallateurs, liv.Date, InstallationAssignation.Type.installation);
                    // The delivery-occurrence date is parsed from lblDateLivraison2.Text with
                    // Convert.ToDateTime, which throws FormatException when the label does not
                    // hold a date readable in the current culture. The same parse is repeated
                    // wherever that date is needed below.
                    lstOccurence2 = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurence(commande, transac.Reference, lstLivreurs, Convert.ToDateTime(lblDateLivraison2.Text), InstallationAssignation.Type.livraison);
                    break;
            }
             // At least one matching occurrence exists, so the delivery is attached to an existing
             // occurrence instead of getting a new one.
             if (lstOccurence != null && lstOccurence.Count > 0)
            {
                // Date-change case: an existing plain livraison, already on an occurrence, whose
                // liv.Date differs from the day of anciennedate. Example: anciennedate at 14:30 on
                // one day and liv.Date at midnight the next day makes this true. liv.Date at
                // midnight on the same day equals anciennedate.Value.Date, so control falls to the
                // general case.
                if (typeLivraisonEnCours == Livraisons.TypeLivraison.livraison && idLivraison > 0 && anciennedate.HasValue && liv.Date != anciennedate.Value.Date && liv.IdOccurence > 0)
                {
                    InstallationOccurence occurence = null;
                    // With several candidates, a preset idOccurenceInstallation wins. Otherwise
                    // the user chooses in frmLstOccurences.
                    if (lstOccurence.Count > 1)
                    {
                        if (idOccurenceInstallation <= 0)
                        {
                            //je prends l'id de l'occurrence qu'on vient de modifier pour assigner l'occurrence
                            Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transac.IdClient);
                            // For a particulier the shown name is Prenom, a space char and Nom;
                            // any other client type shows Nom alone.
                            string clientName = client.Nom;
                            if (client.TypeDeClient == Client.TypeClient.particulier)
                                clientName = client.Prenom + ' ' + client.Nom;
                            // The dialog is filtered by reference, client, date, the delivery's
                            // supplier and the first candidate's assignment type, in display mode
                            // seulementTransacFsDateEtType.
                            frmLstOccurences frm = new frmLstOccurences(transac.Reference, clientName,
                                frmLstOccurences.Provenance.livraison, transac.TypeTransaction,
                                client.Numero, frmLstOccurences.TypeAffiche.seulementTransacFsDateEtType
                                ,liv.Date,liv.IdFournService,lstOccurence[0].TypeAssignation, this.idSuccursale);
                            // ShowDialog blocks until the list closes. A selected id of zero or
                            // less, such as closing without choosing, falls back to the first
                            // candidate.
                            frm.ShowDialog();
                            if (frm.IdOccurrenceSelectionnee > 0)
                                occurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, frm.IdOccurrenceSelectionnee);
                            else
                                occurence = lstOccurence[0];
                        }
                        else
                            occurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, idOccurenceInstallation);

                    }
                    else if (lstOccurence.Count == 1)//j'ai eu une occurence donc je la prends
                    {
                        // Count is at least one because of the branch condition, so exactly one of
                        // the two tests runs and assigns occurence.
                        occurence = lstOccurence[0];
                    }

                    //STATUTS
                    int idAnciOccu = liv.IdOccurence;
                    // idAnciOccu, read just above, keeps the previous occurrence id for the
                    // history, connected-delivery and routing steps below. liv is repointed in
                    // memory to the chosen occurrence and takes its ModeLivraison; the caller sees
                    // this through the ref parameter.
                    liv.IdOccurence = occurence.Id;
                    liv.ModeDeLivraison = occurence.ModeLivraison;
                    bool miseAJourHoraireEncour = true;

                    // Status sync: an occurrence still at aFaire takes the delivery's status.
                    // Status ids come from LstStatutInstallation by Numero, and List.Find returns
                    // null when nothing matches, so a missing Numero throws NullReferenceException
                    // on .Id.
                    if (occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.aFaire).Id)
                    {
                        occurence.Statut = liv.Statut;
                        occurence.UpdateStatut2(commande);
                        // After the occurrence's own status update, UpdateStatutConnexe2 is called
                        // with the delivery. Then the HoraireDetail linked to the occurrence, when
                        // one exists, receives the same IdStatut so the Horaire data carries the
                        // same status.
                        occurence.UpdateStatutConnexe2(commande, liv);
                        if (miseAJourHoraireEncour)
                        {
                            Entites.Horaire.HoraireDetail detail2 = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);
                            if (detail2 != null)
                            {
                                detail2.IdStatut = occurence.Statut;
                                detail2.Update2(commande);
                            }
                        }
                    }
                    else if (occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.cancel).Id &&
                        liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.reportee).Id)
                    {
                        // A cancelled occurrence that receives a delivery with status reportee
                        // becomes aRappeler rather than copying reportee. Any other pair of
                        // statuses leaves the occurrence as it was.
                        occurence.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.aRappeler).Id;
                        occurence.UpdateStatut2(commande);
                        occurence.UpdateStatutConnexe2(commande, liv);
                        if (miseAJourHoraireEncour)
                        {
                            Entites.Horaire.HoraireDetail detail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);
                            if (detail != null)
                            {
                                detail.IdStatut = occurence.Statut;
                                detail.Update2(commande);
                            }
                        }
                    }
                    //FIN STATUTS


                    if (ancientype == Livraisons.TypeLivraison.livraison)
                    {
                        // Old type was livraison: the previous occurrence is marked reporte and,
                        // if other deliveries still use it, replaced by a new occurrence on the
                        // old date. idAnciOccu must name an existing occurrence whose assignment
                        // exists, because both are dereferenced directly.
                        InstallationOccurence anciOccu = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, idAnciOccu);

                        InstallationAssignation anciAssign = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, anciOccu.IdAssignation);

                        // Assignment of the newly chosen occurrence. Its type decides below
                        // whether a new-delivery notification can be sent.
                        InstallationAssignation assignation = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(commande, occurence.Id);

                        // SuiviHoraire entry for the old occurrence, built with the command, the
                        // reporte status id, the old date, and the old assignment's reference,
                        // client, seller, branch and type, with Action.reporte. The same variable
                        // is reassigned further down with Action.nouvelleOccurence.
                        SuiviHoraire suiviH = new SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id, anciAssign.NoReference, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, anciAssign.NoClient), anciAssign.IdUsagerVendeur, anciOccu.IdFournService, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.reporte).Id, anciOccu.Date, anciAssign.TypeDAssignation, anciAssign.IdSuccursale, SuiviHoraire.Action.reporte, SuiviHoraire.Provenance.livraison);

                        // The comment here and the supplier list on the next line are read before
                        // the old occurrence's status changes, so the replacement occurrence can
                        // copy them.
                        string description = anciOccu.Commentaire;

                        List<Fournisseur> lstInstalanciOccu = Singleton.GetInstance.GetDatabase2.GetOccurence.GetLstFournisseursParIdOccurence(commande, anciOccu.Id);

                        //J'UPDATE L'OCCURENCE POUR LUI METTRE REPORTÉ.
                        //DE CETTE FAÇON L'HISTORIQUE DE CHANGEMENT EXISTE ET ON SAIT QUAND LE CHANGEMENT S'EST FAIT
                        anciOccu.Statut = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, (int)InstallationType.reporte);
                        // UpdateStatutReporte receives the new occurrence's date alongside the
                        // reporte status. That reporte id comes from GetTypeEntite by number
                        // rather than from LstStatutInstallation.
                        anciOccu.UpdateStatutReporte(commande, occurence.Date);

                        // The old occurrence's status has just changed, so delivery occurrences on
                        // the old date are reordered; other assignment types skip this.
                        if (anciAssign.TypeDAssignation == InstallationAssignation.Type.livraison)
                            Methodes.OrdonnerOccurenceLivraison(commande, anciOccu.Date, Singleton.GetInstance.LstStatutInstallation);

                        if (miseAJourHoraireEncour)
                        {
                            // The old occurrence's HoraireDetail, if any, gets the reporte status
                            // through UpdateStatut, where the status sync above used Update2.
                            Horaire.HoraireDetail detail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, anciOccu.Id);
                            if (detail != null)
                            {
                                detail.IdStatut = anciOccu.Statut;
                                detail.UpdateStatut(commande);
                            }
                        }

                        // If the old occurrence had routing details, the follow-up group
                        // (responsableSuiviLivraison, AUsager 0) is told the delivery moved from
                        // the old date to the new one. Otherwise, when the new assignment is a
                        // delivery and a route already exists on the new date, the group is told a
                        // new delivery was added. With neither condition, no notification is
                        // written.
                        if (Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(commande, anciOccu.Id).Count > 0)
                        {
                            Notification notification = new Notification();
                            notification.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                            notification.AUsager = 0;
                            notification.commentaireGlobal = string.Empty;
                            notification.Date = DateTime.Now;
                            notification.DeUsager = Auth.Usager.Id;
                            notification.numReference = liv.Numero;
                            notification.typeNotification = Notification.TypeNotification.livraisonReporte;
                            notification.datePrevue = occurence.Date;
                            notification.IdSuccursale = Auth.IdSuccursale;

                            // The message language follows Langue.IsAnglais, and both dates go
                            // through ToLongDateString, so their wording depends on the current
                            // culture.
                            if (Langue.IsAnglais())

                            {
                                notification.Commentaire = "This delivery dated " + anciOccu.Date.ToLongDateString() +
                                 " has been postponed to " + occurence.Date.ToLongDateString();

                            }
                            else
                            {
                                notification.Commentaire = "Cette livraison datant du " + anciOccu.Date.ToLongDateString() +
                                    " a été reportée au " + occurence.Date.ToLongDateString();
                            }


                            // commentaireGlobal, cleared a few lines up, is set to the message
                            // just before Insert2 writes the notification.
                            notification.commentaireGlobal = notification.Commentaire;
                            notification.Insert2(commande);
                        }
                        else if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                        {
                            // RoutageExisteParDate gates the notice: when no route exists for the
                            // new date, nothing is written.
                            if (Singleton.GetInstance.GetDatabase2.GetRoutage.RoutageExisteParDate(commande, occurence.Date))
                            {
                                Notification notification = new Notification();
                                notification.AUsager = 0;
                                notification.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;

                                if (Langue.IsAnglais())

                                {
                                    notification.Commentaire = "A new delivery, dated" + occurence.Date.Date.ToLongDateString() + " has been booked to the schedule";

                                }
                                else
                                {
                                    notification.Commentaire = "Une nouvelle livraison en date du " + occurence.Date.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                                }



                                notification.commentaireGlobal = string.Empty;
                                notification.Date = DateTime.Now;
                                notification.DeUsager = Auth.Usager.Id;
                                // The reference here comes from the new assignment's NoReference,
                                // where the postponement notice above uses liv.Numero.
                                notification.numReference = assignation.NoReference;
                                notification.typeNotification = Notification.TypeNotification.nouvellelivraison;
                                notification.IdSuccursale = Auth.IdSuccursale;
                                notification.datePrevue = occurence.Date;
                                notification.Insert2(commande);
                            }
                        }

                        // Lists the other deliveries still linked to the old occurrence, excluding
                        // this one. The old occurrence is now reporte, so these deliveries are
                        // moved to a replacement.
                        List<Entites.Livraisons> lstLivraisonsConnexes = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(commande, anciOccu.Id, liv.IdLivraison);

                        if (lstLivraisonsConnexes.Count > 0)
                        {
                            // The replacement copies the old occurrence's comment, date,
                            // assignment, supplier, mode, reserved time and order, but takes the
                            // status of the newly chosen occurrence. Example: a chosen occurrence
                            // just synced from aFaire to the delivery's status passes that status
                            // on.
                            InstallationOccurence nouvOccurence = new InstallationOccurence();
                            nouvOccurence.Commentaire = description;
                            nouvOccurence.Date = anciOccu.Date;
                            nouvOccurence.IdAssignation = anciAssign.Id;
                            nouvOccurence.Statut = occurence.Statut;
                            nouvOccurence.IdFournService = anciOccu.IdFournService;
                            nouvOccurence.ModeLivraison = anciOccu.ModeLivraison;
                            nouvOccurence.TempsReserve = anciOccu.TempsReserve;
                            nouvOccurence.Ordre = anciOccu.Ordre;
                            // Insert receives the old assignment id. nouvOccurence.Id is read
                            // right after for the Horaire links, supplier rows and connected
                            // deliveries, so Insert must fill it.
                            nouvOccurence.Insert(commande, anciAssign.Id);

                            if (anciAssign.TypeDAssignation == InstallationAssignation.Type.livraison)
                                Methodes.OrdonnerOccurenceLivraison(commande, nouvOccurence.Date, Singleton.GetInstance.LstStatutInstallation);

                            #region HORAIRE
                            // A HoraireDetail for the replacement is built only when the old
                            // assignment has a linked Horaire. Without one, the replacement
                            // occurrence still gets its supplier rows but no Horaire entry.
                            Entites.Horaire.HoraireDetail nouveaudetail = null;
                            Entites.Horaire horaire = null;
                            if (miseAJourHoraireEncour)
                            {
                                Entites.Horaire.HoraireAssignation assignHoraire = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireAssignationParIdAssignation(commande, anciAssign.Id);
                                if (assignHoraire != null)
                                {
                                    horaire = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireParId(commande, assignHoraire.IdHoraire);
                                }
                            }

                            if (miseAJourHoraireEncour && horaire != null)
                            {
                                bool estEnTraitementRestant = false;
                                // The time window starts as midnight to midnight on the
                                // replacement's day; the tests below may narrow it.
                                DateTime debut = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 0, 0, 0);
                                DateTime finn = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 0, 0, 0);

                                Entites.Horaire.HoraireDetail detail3 = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, anciOccu.Id);


                                // Full-day, in-the-day and Aucun reservations keep the midnight
                                // window and set estEnTraitementRestant. Otherwise the old
                                // detail's hours are copied onto the new day with seconds dropped,
                                // so an old 08:30 to 10:15 slot stays 08:30 to 10:15. Only without
                                // an old detail do AvantMidi (06:00 to 12:00) and ApresMidi (12:00
                                // to 23:00) apply. Any other value keeps midnight to midnight with
                                // the flag false.
                                if (nouvOccurence.TempsReserve == InstallationTemps.JourneeComplete || nouvOccurence.TempsReserve == InstallationTemps.DansLaJournee ||
                                    nouvOccurence.TempsReserve == InstallationTemps.Aucun)
                                    estEnTraitementRestant = true;
                                else if (detail3 != null)
                                {
                                    debut = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, detail3.DateDebut.Hour, detail3.DateDebut.Minute, 0);
                                    finn = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, detail3.DateFin.Hour, detail3.DateFin.Minute, 0);
                                }
                                else if (nouvOccurence.TempsReserve == InstallationTemps.AvantMidi)
                                {
                                    debut = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 6, 0, 0);
                                    finn = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 12, 0, 0);
                                }
                                else if (nouvOccurence.TempsReserve == InstallationTemps.ApresMidi)
                                {
                                    debut = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 12, 0, 0);
                                    finn = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 23, 0, 0);
                                }

                                // The detail is inserted first so its IdHoraireDetail exists for
                                // the HoraireDetailOccurence link to the replacement occurrence.
                                nouveaudetail = new Horaire.HoraireDetail(0, horaire.IdHoraire, debut, finn, estEnTraitementRestant, nouvOccurence.Statut, nouvOccurence.Commentaire);
                                nouveaudetail.Insert(commande);

                                Horaire.HoraireDetail.HoraireDetailOccurence occhoraire = new Horaire.HoraireDetail.HoraireDetailOccurence(nouveaudetail.IdHoraireDetail,
                           nouvOccurence.Id);

                                occhoraire.Insert(commande);
                            }
                            #endregion

                            // Each supplier of the old occurrence is linked to the replacement
                            // occurrence, and also to the new detail when one was created. An
                            // empty list leaves the replacement without suppliers.
                            foreach (Fournisseur inst in lstInstalanciOccu)
                            {
                                Entites.InstallationOccurence.FournisseurService service = new InstallationOccurence.FournisseurService(nouvOccurence.Id, inst.IdFournisseur);
                                service.Insert(commande);

                                if (miseAJourHoraireEncour && nouveaudetail != null)
                                {
                                    Horaire.HoraireDetail.HoraireDetailFournisseur installateur = new Horaire.HoraireDetail.HoraireDetailFournisseur(nouveaudetail.IdHoraireDetail, inst.IdFournisseur);
                                    installateur.Insert(commande);
                                }
                            }

                            //SUIVIDEMODIFICATIONDEL'HORAIRE
                            suiviH = new SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id, anciAssign.NoReference, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, anciAssign.NoClient), anciAssign.IdUsagerVendeur, nouvOccurence.IdFournService, nouvOccurence.Statut, nouvOccurence.Date, anciAssign.TypeDAssignation, anciAssign.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.livraison);

                            // Connected deliveries move to the replacement. A
                            // livraisonAvantInstallation keeps its main occurrence, and only
                            // IdOccurenceLivraison is repointed. Any other type gets both
                            // IdOccurence and Date set to the replacement's, so its date goes back
                            // to the old occurrence's date.
                            foreach (Entites.Livraisons liv2 in lstLivraisonsConnexes)
                            {
                                if (liv2.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                                {
                                    liv2.IdOccurenceLivraison = nouvOccurence.Id;
                                    liv2.UpdateOccurenceLivraison(commande);
                                }
                                else
                                {
                                    liv2.IdOccurence = nouvOccurence.Id;
                                    liv2.Date = nouvOccurence.Date;
                                    liv2.UpdateDateEtOccurence(commande);
                                }

                                // Routing details of that delivery on the old occurrence are
                                // repointed to the replacement, so the route keeps them.
                                List<Routage.Detail> lstDetail = Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurenceEtLivraison(commande, anciOccu.Id, liv2.IdLivraison);
                                foreach (Routage.Detail detailTournee in lstDetail)
                                {
                                    detailTournee.IdOccurence = nouvOccurence.Id;
                                    detailTournee.UpdateOccurence(commande);
                                }
                            }
                        }
                    }
                    else if (Singleton.GetInstance.GetDatabase2.GetRoutage.RoutageExisteParDate(commande, occurence.Date))
                    {
                        // The old type was not livraison, so no occurrence is retired. When a
                        // route already exists on the chosen occurrence's date, the follow-up
                        // group is told about a new delivery, using the chosen occurrence's
                        // assignment reference. That assignment must exist, because NoReference is
                        // read from it.
                        InstallationAssignation nouvAssignation = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(commande, occurence.Id);

                        Notification notification = new Notification();
                        notification.AUsager = 0;
                        notification.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;

                        if (Langue.IsAnglais())

                        {
                            notification.Commentaire = "A new delivery, dated" + occurence.Date.Date.ToLongDateString() + " has been booked to the schedule";

                        }
                        else
                        {
                            notification.Commentaire = "Une nouvelle livraison en date du " + occurence.Date.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                        }



                        notification.commentaireGlobal = string.Empty;
                        notification.Date = DateTime.Now;
                        notification.DeUsager = Auth.Usager.Id;
                        notification.numReference = nouvAssignation.NoReference;
                        notification.typeNotification = Notification.TypeNotification.nouvellelivraison;
                        notification.IdSuccursale = Auth.IdSuccursale;
                        notification.datePrevue = occurence.Date;
                        notification.Insert2(commande);
                    }
                }
                else
                {
                    // General case: a new delivery, a different type or an unchanged date.
                    // Selection follows the same rules as the date-change path; a single candidate
                    // is taken as is.
                    InstallationOccurence occurence = null;
                    if (lstOccurence.Count > 1)
                    {
                        if (idOccurenceInstallation <= 0)
                        {
                            //je prends l'id de l'occurrence qu'on vient de modifier pour assigner l'occurrence
                            Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transac.IdClient);
                            string clientName = client.Nom;
                            if (client.TypeDeClient == Client.TypeClient.particulier)
                                clientName = client.Prenom + ' ' + client.Nom;
                            frmLstOccurences frm = new frmLstOccurences(transac.Reference, clientName,
                                frmLstOccurences.Provenance.livraison, transac.TypeTransaction,
                                client.Numero, frmLstOccurences.TypeAffiche.seulementTransacFsDateEtType
                                ,liv.Date,liv.IdFournService,lstOccurence[0].TypeAssignation, this.idSuccursale);
                            frm.ShowDialog();
                            if (frm.IdOccurrenceSelectionnee > 0)
                                occurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, frm.IdOccurrenceSelectionnee);
                            else
                                occurence = lstOccurence[0];
                        }
                        else
                            occurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, idOccurenceInstallation);
                    }
                    else
                        occurence = lstOccurence[0];



                    //STATUTS
                    int idAnciOccu = liv.IdOccurence;
                    // Same repointing and status sync as the date-change path. The cleanup test
                    // below treats an idAnciOccu of zero or less as no previous occurrence.
                    liv.IdOccurence = occurence.Id;
                    liv.ModeDeLivraison = occurence.ModeLivraison;
                    bool miseAJourHoraireEncour = true;
                    if (occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.aFaire).Id)
                    {
                        occurence.Statut = liv.Statut;
                        occurence.UpdateStatut2(commande);
                        occurence.UpdateStatutConnexe2(commande, liv);
                        if (miseAJourHoraireEncour)
                        {
                            Entites.Horaire.HoraireDetail detail2 = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);
                            if (detail2 != null)
                            {
                                detail2.IdStatut = occurence.Statut;
                                detail2.Update2(commande);
                            }
                        }
                    }
                    else if (occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.cancel).Id &&
                        liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.reportee).Id)
                    {
                        occurence.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.aRappeler).Id;
                        occurence.UpdateStatut2(commande);
                        occurence.UpdateStatutConnexe2(commande, liv);
                        if (miseAJourHoraireEncour)
                        {
                            Entites.Horaire.HoraireDetail detail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);
                            if (detail != null)
                            {
                                detail.IdStatut = occurence.Statut;
                                detail.Update2(commande);
                            }
                        }
                    }

                    // Sets the return value: an existing occurrence was reused in the general
                    // case.
                    miseAJourHoraire = true;

                    #region MAJ HORAIRE FIN LIV
                    /*************
                    * voici quand même le patch anti totale fuckage que j'ai commis lorsqu'on reporte une demande... on la remet sur le premier horaire vide après sa
                    *date de livraison. Il faut quand même que notre bouée vérifie qu'on ne va pas effacer des horaires existants si il n'y a plus de livraison sur la date
                    *qu'on laisse...
                    * 
                    * *************/
                    if (ancientype == Livraisons.TypeLivraison.livraison && idAnciOccu > 0 && idAnciOccu != liv.IdOccurence &&
                        Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(
                        commande, idAnciOccu, liv.IdLivraison).Count == 0)
                    {

                        // Runs only when the delivery was a livraison, had a previous occurrence
                        // other than the one now chosen, and no other delivery still uses that old
                        // one. The old occurrence takes the status whose Numero is 5, delivery
                        // occurrences on its date are reordered, its routing is deleted and its
                        // HoraireDetail gets the same status. An occurrence still shared by other
                        // deliveries is left untouched.
                        InstallationOccurence anciOccu = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, idAnciOccu);
                        anciOccu.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                        anciOccu.UpdateStatut2(commande);
                        InstallationAssignation anciAssign = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, anciOccu.IdAssignation);
                        // A missing assignment only skips the reordering; the routing deletion and
                        // the HoraireDetail update still run.
                        if (anciAssign != null && anciAssign.TypeDAssignation == InstallationAssignation.Type.livraison)
                            Methodes.OrdonnerOccurenceLivraison(commande, anciOccu.Date, Singleton.GetInstance.LstStatutInstallation);

                        //GESTION DE LA TOURNÉE
                        Singleton.GetInstance.GetDatabase2.GetRoutage.DeleteOccurence(commande, idAnciOccu);
                        //GESTION DE L'HORAIRE
                        if (miseAJourHoraireEncour)
                        {
                            // The HoraireDetail of the old occurrence, when present, takes the
                            // same status id so the Horaire data matches the occurrence.
                            Entites.Horaire.HoraireDetail detail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, anciOccu.Id);
                            if (detail != null)
                            {
                                detail.IdStatut = anciOccu.Statut;
                                detail.Update2(commande);
                            }
                        }
                    }
                    #endregion
                }
            }
            else if (typeLivraisonEnCours == Livraisons.TypeLivraison.cueilletteUlterieur ||
                typeLivraisonEnCours == Livraisons.TypeLivraison.installation ||
                typeLivraisonEnCours == Livraisons.TypeLivraison.livraison ||
                typeLivraisonEnCours == Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                // No candidate occurrence, so one must be created for this type. This is the same
                // date-change test as above for a plain livraison already on an occurrence; the
                // delivery keeps its current occurrence id for UpdateStatutEtDate.
                if (typeLivraisonEnCours == Livraisons.TypeLivraison.livraison && idLivraison > 0 && anciennedate.HasValue && liv.Date != anciennedate.Value.Date && liv.IdOccurence > 0)
                {
                    // The mode is derived from the delivery's supplier, and liv is saved before
                    // UpdateStatutEtDate runs.
                    liv.ModeDeLivraison = Singleton.GetInstance.GetDatabase2.GetLivraison.GetIdModeLivParFS(commande, liv.IdFournService);
                    liv.Update(commande);

                    int idAssignation = 0;
                    bool modifhoraire = true;
                    // A new InstallationAssignation and Horaire are created only when the type
                    // changed. Otherwise idAssignation stays 0 and is passed as 0 to
                    // UpdateStatutEtDate.
                    if (ancientype != typeLivraisonEnCours)
                    {
                        InstallationAssignation installationAssignation = new InstallationAssignation(
                                0, transac.IdSuccursale, (int)Transaction.TypeDeTransaction.soumission,
                                transac.Reference.ToString(), transac.IdUsagerVendeur, Singleton.GetInstance.GetDatabase2.GetClient.GetNumeroClient(commande, transac.IdClient),
                                                    typeAssignation, InstallationAssignation.DispositionMateriel.na);

                        // installationAssignation.Id is read right after, so Insert must fill it.
                        installationAssignation.Insert(commande, Auth.IdSuccursale);
                        idAssignation = installationAssignation.Id;

                        Entites.Horaire horaire = null;
                        if (modifhoraire)
                        {
                            int? idTransaction = null;
                            if (transac != null)
                                idTransaction = transac.IdTransaction;
                            // The Horaire type follows the assignment type: cueillette, livraison
                            // and rendezvous each map to their own TypeHoraire, and anything else
                            // maps to installation. On this path typeLivraisonEnCours is
                            // livraison, so typeAssignation and then typehoraire2 are livraison.
                            Entites.Horaire.TypeHoraire typehoraire2 = Entites.Horaire.TypeHoraire.installation;
                            if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.cueillette)
                                typehoraire2 = Entites.Horaire.TypeHoraire.cueillette;
                            else if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                                typehoraire2 = Entites.Horaire.TypeHoraire.livraison;
                            else if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.rendezvous)
                                typehoraire2 = Entites.Horaire.TypeHoraire.rendezvous;

                            // The assignment was constructed with DispositionMateriel.na, so this
                            // mapping resolves to Horaire.DispositionMateriel.na here.
                            Entites.Horaire.DispositionMateriel dipomateriel = Entites.Horaire.DispositionMateriel.na;
                            if (installationAssignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.materielSurPlace)
                                dipomateriel = Entites.Horaire.DispositionMateriel.materielSurPlace;
                            else if (installationAssignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.aRamasserParFS)
                                dipomateriel = Entites.Horaire.DispositionMateriel.aRamasserParFS;

                            // Horaire for the client, seller and branch of the assignment. It is
                            // linked to the assignment through HoraireAssignation once both have
                            // ids.
                            horaire = new Entites.Horaire(0, transac.IdClient, installationAssignation.IdUsagerVendeur, installationAssignation.IdSuccursale, idTransaction,
                                    typehoraire2, dipomateriel, null, string.Empty, 0);
                            horaire.Insert(commande);

                            Entites.Horaire.HoraireAssignation assignation = new Entites.Horaire.HoraireAssignation(horaire.IdHoraire, idAssignation);
                            assignation.Insert(commande);
                        }

                    }
                    //ON PASSE APRÈS LA CREATION DE L'ASSIGNATION QUI DOIT ACCOMPAGNER LA LIVRAISON
                    //OU ON APPELLE LA PROCEDURE NORMALE QUE LA LIVRAISON DOIT SUIVRE
                    Entites.Livraisons.UpdateStatutEtDate(
                        commande,
                        liv.IdLivraison,
                        liv.Statut,
                        liv.IdOccurence,
                        liv.Date.Date,
                        liv.IdOccurenceLivraison,
                        new DateTime(1, 1, 1),
                        SuiviHoraire.Provenance.livraison,
                        Auth.Usager.Id,
                        Langue.IsAnglais(),
                        Auth.IdSuccursale,
                        Singleton.GetInstance.LstStatutInstallation,
                        true,
                        idAssignation);



                    // UpdateStatutEtDate receives the new date cut to the day, and
                    // DateTime(1,1,1), which equals DateTime.MinValue, as the delivery-occurrence
                    // date. liv is then reloaded from the database so the steps below use the
                    // occurrence that call set. Because liv is a ref parameter, the caller also
                    // receives the reloaded object.
                    liv = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, idLivraison);
                    //CHANGEMENT D'OCCURENCE POUR DES LIVRAISONS SEULES
                    InstallationOccurence nouvoccu = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, liv.IdOccurence);

                    // The occurrence now on the delivery takes the delivery's supplier. Its
                    // supplier rows, and those of its HoraireDetail, are deleted and rebuilt from
                    // lstInstallateurs, which must not be null here because foreach over null
                    // throws.
                    nouvoccu.IdFournService = liv.IdFournService;
                    nouvoccu.UpdateFourn(commande);
                    Singleton.GetInstance.GetDatabase2.GetOccurence.DeleteFournisseurParOccurence(commande, nouvoccu.Id);
                    Horaire.HoraireDetail nouveaudetail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, nouvoccu.Id);
                    if (nouveaudetail != null && modifhoraire) nouveaudetail.DeleteFournisseurs(commande);
                    foreach (Fournisseur inst in lstInstallateurs)
                    {
                        InstallationOccurence.FournisseurService service = new InstallationOccurence.FournisseurService(nouvoccu.Id, inst.IdFournisseur);
                        service.Insert(commande);
                        if (modifhoraire && nouveaudetail != null)
                        {
                            Horaire.HoraireDetail.HoraireDetailFournisseur installateur = new Horaire.HoraireDetail.HoraireDetailFournisseur(nouveaudetail.IdHoraireDetail, inst.IdFournisseur);
                            installateur.Insert(commande);
                        }

                        // A supplier gets a new-date notice only when the occurrence falls on
                        // today's date. The client id is found through the NoClient of the
                        // occurrence's assignment.
                        if (DateTime.Now.Date == nouvoccu.Date.Date)
                            Methodes.EnvoyerNotificationNouvelleDateHoraire(commande, inst.IdFournisseur, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, nouvoccu.IdAssignation).NoClient));
                    }

                    //QD JE DOIS REPOUSSER UNE LIVRAISON. PAS BESOIN DE CHANGER L'OCCURRENCE.
                    Transaction trans = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, liv.IdTransaction);
                    // The postponement notice goes to the seller of the delivery's own
                    // transaction, not to the follow-up group. The text names the delivery type
                    // through TypeLivraisonToString and gives the old and new dates. anciennedate
                    // has a value here because the branch condition requires it.
                    Notification notification = new Notification();
                    notification.AUsager = trans.IdUsagerVendeur;
                    if (Langue.IsAnglais())
                    {
                        notification.Commentaire = string.Format("This {0} dated {1} has been postponed to {2}",
                            liv.TypeLivraisonToString(false), anciennedate.Value.Date.ToLongDateString(), liv.Date.ToLongDateString());
                    }
                    else
                    {
                        notification.Commentaire = string.Format("Cette {0} datant du {1} a été reportée au {2}",
                            liv.TypeLivraisonToString(false), anciennedate.Value.Date.ToLongDateString(), liv.Date.ToLongDateString());
                    }
                    notification.commentaireGlobal = string.Empty;
                    notification.Date = DateTime.Now;
                    notification.DeUsager = Auth.Usager.Id;
                    notification.numReference = liv.Numero;
                    notification.typeNotification = Notification.TypeNotification.livraisonReporte;
                    notification.IdSuccursale = Auth.IdSuccursale;
                    // datePrevue is the new delivery date with its time removed.
                    notification.datePrevue = liv.Date.Date;
                    notification.Insert2(commande);
                }
                else
                {
                    // Creation case: a new delivery, an unchanged date, or a pickup or
                    // installation with no candidate. idAnciOccu keeps any previous occurrence for
                    // the routing steps at the end.
                    int idAnciOccu = liv.IdOccurence;
                    bool modifhoraire = true;
                    //CREATION D'UNE ASSIGNATION
                    InstallationAssignation installationAssignation = new InstallationAssignation(
                        0, transac.IdSuccursale, (int)Transaction.TypeDeTransaction.soumission,
                        transac.Reference.ToString(), transac.IdUsagerVendeur, Singleton.GetInstance.GetDatabase2.GetClient.GetNumeroClient(commande, transac.IdClient),
                                            typeAssignation, InstallationAssignation.DispositionMateriel.na);
                    // Unlike the date-change path, an assignment and Horaire are created here
                    // whatever ancientype was.
                    installationAssignation.Insert(commande, Auth.IdSuccursale);


                    Entites.Horaire horaire = null;
                    if (modifhoraire)
                    {
                        int? idTransaction = null;
                        if (transac != null)
                            idTransaction = transac.IdTransaction;
                        Entites.Horaire.TypeHoraire typehoraire2 = Entites.Horaire.TypeHoraire.installation;
                        if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.cueillette)
                            typehoraire2 = Entites.Horaire.TypeHoraire.cueillette;
                        else if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                            typehoraire2 = Entites.Horaire.TypeHoraire.livraison;
                        else if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.rendezvous)
                            typehoraire2 = Entites.Horaire.TypeHoraire.rendezvous;

                        Entites.Horaire.DispositionMateriel dipomateriel = Entites.Horaire.DispositionMateriel.na;
                        if (installationAssignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.materielSurPlace)
                            dipomateriel = Entites.Horaire.DispositionMateriel.materielSurPlace;
                        else if (installationAssignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.aRamasserParFS)
                            dipomateriel = Entites.Horaire.DispositionMateriel.aRamasserParFS;

                        horaire = new Entites.Horaire(0, transac.IdClient, installationAssignation.IdUsagerVendeur, installationAssignation.IdSuccursale, idTransaction,
                                typehoraire2, dipomateriel, null, string.Empty, 0);
                        horaire.Insert(commande);

                        Entites.Horaire.HoraireAssignation assignation = new Entites.Horaire.HoraireAssignation(horaire.IdHoraire, installationAssignation.Id);
                        assignation.Insert(commande);
                    }




                    // The new occurrence is dated liv.Date with InstallationTemps.Aucun, the
                    // delivery's status, the mode derived from its supplier, the comment and
                    // reserved hours typed in the form, and DateTime(1,1,1) for the five dates
                    // left unset.
                    InstallationOccurence nouvOccu = new InstallationOccurence(0, installationAssignation.Id, liv.Date, InstallationTemps.Aucun, liv.Statut,
                        Singleton.GetInstance.GetDatabase2.GetLivraison.GetIdModeLivParFS(commande, liv.IdFournService),
                        txtCommentaire.Text.Trim(), new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1),
                        new DateTime(1, 1, 1), new DateTime(1, 1, 1), DateTime.Now, txtHeuresReserve.Text, 0);

                    nouvOccu.IdFournService = liv.IdFournService;

                    // Insert must fill nouvOccu.Id, because the Horaire links, supplier rows and
                    // liv all use it afterwards.
                    nouvOccu.Insert(commande, installationAssignation.Id);

                    // Only delivery assignments reorder the delivery occurrences on that date;
                    // installation and cueillette assignments skip it.
                    if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                        Methodes.OrdonnerOccurenceLivraison(commande, nouvOccu.Date, Singleton.GetInstance.LstStatutInstallation);


                    #region HORAIRE
                    Entites.Horaire.HoraireDetail nouveaudetail = null;
                    if (modifhoraire && horaire != null)
                    {
                        bool estEnTraitementRestant = false;
                        DateTime debut = new DateTime(nouvOccu.Date.Year, nouvOccu.Date.Month, nouvOccu.Date.Day, 0, 0, 0);
                        DateTime finn = new DateTime(nouvOccu.Date.Year, nouvOccu.Date.Month, nouvOccu.Date.Day, 0, 0, 0);
                        // The occurrence is constructed with Aucun, so while TempsReserve holds
                        // that value the first test passes: the detail spans midnight to midnight
                        // and estEnTraitementRestant is true. On this path there is no old detail
                        // to copy hours from.
                        if (nouvOccu.TempsReserve == InstallationTemps.JourneeComplete || nouvOccu.TempsReserve == InstallationTemps.DansLaJournee ||
                            nouvOccu.TempsReserve == InstallationTemps.Aucun)
                            estEnTraitementRestant = true;
                        else if (nouvOccu.TempsReserve == InstallationTemps.AvantMidi)
                        {
                            debut = new DateTime(nouvOccu.Date.Year, nouvOccu.Date.Month, nouvOccu.Date.Day, 6, 0, 0);
                            finn = new DateTime(nouvOccu.Date.Year, nouvOccu.Date.Month, nouvOccu.Date.Day, 12, 0, 0);
                        }
                        else if (nouvOccu.TempsReserve == InstallationTemps.ApresMidi)
                        {
                            debut = new DateTime(nouvOccu.Date.Year, nouvOccu.Date.Month, nouvOccu.Date.Day, 12, 0, 0);
                            finn = new DateTime(nouvOccu.Date.Year, nouvOccu.Date.Month, nouvOccu.Date.Day, 23, 0, 0);
                        }

                        // The detail is inserted before the HoraireDetailOccurence that needs its
                        // IdHoraireDetail.
                        nouveaudetail = new Horaire.HoraireDetail(0, horaire.IdHoraire, debut, finn, estEnTraitementRestant, nouvOccu.Statut, nouvOccu.Commentaire);
                        nouveaudetail.Insert(commande);

                        Horaire.HoraireDetail.HoraireDetailOccurence occhoraire = new Horaire.HoraireDetail.HoraireDetailOccurence(nouveaudetail.IdHoraireDetail,
                   nouvOccu.Id);

                        occhoraire.Insert(commande);
                    }
                    #endregion

                    // liv is repointed in memory to the new occurrence and its mode; the caller
                    // sees the change through the ref parameter.
                    liv.IdOccurence = nouvOccu.Id;
                    liv.ModeDeLivraison = nouvOccu.ModeLivraison;

                    // Each installer is linked to the new occurrence and to its detail, and
                    // lstInstallateurs must not be null here. For an occurrence dated today, each
                    // installer also gets a new-date notice.
                    foreach (Fournisseur inst in lstInstallateurs)
                    {
                        Entites.InstallationOccurence.FournisseurService service = new InstallationOccurence.FournisseurService(nouvOccu.Id, inst.IdFournisseur);
                        service.Insert(commande);

                        if (modifhoraire && nouveaudetail != null)
                        {
                            Horaire.HoraireDetail.HoraireDetailFournisseur installateur = new Horaire.HoraireDetail.HoraireDetailFournisseur(nouveaudetail.IdHoraireDetail, inst.IdFournisseur);
                            installateur.Insert(commande);
                        }

                        if (DateTime.Now.Date == nouvOccu.Date.Date)
                            Methodes.EnvoyerNotificationNouvelleDateHoraire(commande, inst.IdFournisseur, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, installationAssignation.NoClient));
                    }

                    // SuiviHoraire entry for the creation with Action.nouvelleOccurence, built
                    // from the new assignment and occurrence.
                    SuiviHoraire suiviH = new SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id, installationAssignation.NoReference, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, installationAssignation.NoClient), installationAssignation.IdUsagerVendeur, nouvOccu.IdFournService, nouvOccu.Statut, nouvOccu.Date, installationAssignation.TypeDAssignation, installationAssignation.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.livraison);


                    //GESTION DE LA TOURNEE
                    if (ancientype == Livraisons.TypeLivraison.livraison && idAnciOccu > 0)
                    {
                        // Only a former livraison with a previous occurrence has a route to carry
                        // over. This delivery's routing detail on the old occurrence, if found, is
                        // repointed to the new occurrence. Without one, the follow-up group is
                        // notified when a route already exists on the new date.
                        int idlivraison = liv.IdLivraison;
                        //JE PRENDS LA TOURNEE DE L'ANCIENNE LIVRAISON, S'IL Y A UNE TOURR#
                        Entites.Routage.Detail race = Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(commande, idAnciOccu).Find(d => d.IdLivraison == idlivraison);
                        if (race != null)
                        {
                            race.IdOccurence = nouvOccu.Id;
                            race.UpdateOccurence(commande);
                        }
                        else if (Singleton.GetInstance.GetDatabase2.GetRoutage.RoutageExisteParDate(commande, nouvOccu.Date))
                        {
                            Notification notification = new Notification();
                            notification.AUsager = 0;
                            notification.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                            if (Langue.IsAnglais())
                            {
                                notification.Commentaire = "A new delivery, dated" + nouvOccu.Date.ToLongDateString() + " has been booked to the schedule";
                            }
                            else
                            {
                                notification.Commentaire = "Une nouvelle livraison datant du " + nouvOccu.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                            }
                            notification.commentaireGlobal = string.Empty;
                            notification.Date = DateTime.Now;
                            notification.DeUsager = Auth.Usager.Id;
                            notification.numReference = liv.Numero;
                            notification.typeNotification = Notification.TypeNotification.nouvellelivraison;
                            notification.IdSuccursale = Auth.IdSuccursale;
                            notification.datePrevue = nouvOccu.Date;
                            notification.Insert2(commande);
                        }

                        /*************
                        * voici quand même le patch anti totale fuckage que j'ai commis lorsqu'on reporte une demande... on la remet sur le premier horaire vide après sa
                        *date de livraison. Il faut quand même que notre bouée vérifie qu'on ne va pas effacer des horaires existants si il n'y a plus de livraison sur la date
                        *qu'on laisse...
                        * 
                        * *************/
                        if (Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(
                            commande, idAnciOccu, liv.IdLivraison).Count == 0 && idAnciOccu != liv.IdOccurence)
                        {
                            // The old occurrence is retired only when no other delivery uses it
                            // and it differs from the new one: it gets the status whose Numero is
                            // 5, its date is reordered, its routing is deleted and its detail
                            // status is updated.
                            InstallationOccurence anciOccu = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, idAnciOccu);
                            anciOccu.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                            anciOccu.UpdateStatut2(commande);
                            InstallationAssignation anciAssign = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, anciOccu.IdAssignation);
                            if (anciAssign != null && anciAssign.TypeDAssignation == InstallationAssignation.Type.livraison)
                                Methodes.OrdonnerOccurenceLivraison(commande, anciOccu.Date, Singleton.GetInstance.LstStatutInstallation);

                            // This delivery's routing detail was repointed above before this
                            // deletion, so it is already attached to the new occurrence when
                            // routing for the old one is deleted.
                            Singleton.GetInstance.GetDatabase2.GetRoutage.DeleteOccurence(commande, idAnciOccu);
                            //GESTION DE L'HORAIRE

                            if (modifhoraire)
                            {
                                Entites.Horaire.HoraireDetail detail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, anciOccu.Id);
                                if (detail != null)
                                {
                                    detail.IdStatut = anciOccu.Statut;
                                    detail.Update2(commande);
                                }
                            }
                        }
                    }
                }
            }
            #endregion 

            #region ------------ LES MÊMES FONCTIONS POUR L'OCCURENCE DE LA LIVRAISON AVANT INSTALLATION

            if (lstOccurence2 != null && lstOccurence2.Count > 0)
            {
                // Delivery-occurrence stage. Only livraisonAvantInstallation fills lstOccurence2.
                // occurenceAvantModif is the delivery occurrence the delivery had before; it is
                // loaded before liv.IdOccurenceLivraison changes below, and the tests that follow
                // check it for null.
                InstallationOccurence occurenceAvantModif = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, liv.IdOccurenceLivraison);

                #region ------------------ SI J'AI DES OCCURRENCES ET HORAIRE PAR SUPPRIMÉE -------

                // Date-change case for the delivery occurrence: an existing delivery with a
                // previous delivery occurrence whose anciennedate day differs from the label date.
                // Here anciennedate is compared with lblDateLivraison2, not with liv.Date.
                if (typeLivraisonEnCours == Livraisons.TypeLivraison.livraisonAvantInstallation && idLivraison > 0 && anciennedate.HasValue && liv.IdOccurenceLivraison > 0 && occurenceAvantModif != null &&
                    anciennedate.Value.Date != Convert.ToDateTime(lblDateLivraison2.Text))
                {
                    InstallationOccurence occurence = null;
                    // Same selection rules as for the main occurrence, except that a preset
                    // idOccurenceLivraison wins and the dialog is filtered by the label date with
                    // supplier 0.
                    if (lstOccurence2.Count > 1)
                    {
                        if (idOccurenceLivraison <= 0)
                        {
                            //je prends l'id de l'occurrence qu'on vient de modifier pour assigner l'occurrence
                            Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transac.IdClient);
                            string clientName = client.Nom;
                            if (client.TypeDeClient == Client.TypeClient.particulier)
                                clientName = client.Prenom + ' ' + client.Nom;
                            frmLstOccurences frm = new frmLstOccurences(transac.Reference, clientName,
                                frmLstOccurences.Provenance.livraison, transac.TypeTransaction,
                                client.Numero, frmLstOccurences.TypeAffiche.seulementTransacFsDateEtType,
                                Convert.ToDateTime(lblDateLivraison2.Text),0,lstOccurence2[0].TypeAssignation, this.idSuccursale);
                            frm.ShowDialog();
                            if (frm.IdOccurrenceSelectionnee > 0)
                                occurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, frm.IdOccurrenceSelectionnee);
                            else
                                occurence = lstOccurence2[0];
                        }
                        else
                            occurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, idOccurenceLivraison);
                    }
                    else
                        occurence = lstOccurence2[0];

                    // idAnciOccu keeps the previous delivery occurrence. liv takes the chosen one
                    // and its mode, which overwrites the ModeDeLivraison set from the installation
                    // occurrence earlier.
                    int idAnciOccu = liv.IdOccurenceLivraison;
                    liv.IdOccurenceLivraison = occurence.Id;
                    liv.ModeDeLivraison = occurence.ModeLivraison;
                    bool miseAJourHoraireEncour = true;
                    // Status sync identical to the main occurrence: aFaire takes the delivery's
                    // status, and a cancelled occurrence with a reportee delivery becomes
                    // aRappeler.
                    if (occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.aFaire).Id)
                    {
                        occurence.Statut = liv.Statut;
                        occurence.UpdateStatut2(commande);
                        occurence.UpdateStatutConnexe2(commande, liv);
                        if (miseAJourHoraireEncour)
                        {
                            Entites.Horaire.HoraireDetail detail2 = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);
                            if (detail2 != null)
                            {
                                detail2.IdStatut = occurence.Statut;
                                detail2.Update2(commande);
                            }
                        }
                    }
                    else if (occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.cancel).Id &&
                        liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.reportee).Id)
                    {
                        occurence.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.aRappeler).Id;
                        occurence.UpdateStatut2(commande);
                        occurence.UpdateStatutConnexe2(commande, liv);
                        if (miseAJourHoraireEncour)
                        {
                            Entites.Horaire.HoraireDetail detail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);
                            if (detail != null)
                            {
                                detail.IdStatut = occurence.Statut;
                                detail.Update2(commande);
                            }
                        }
                    }
                    #region ------- SUITE
                    if (ancientype == Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        // Old type was livraisonAvantInstallation: the previous delivery
                        // occurrence is marked reporte and, if shared, replaced. Its assignment is
                        // looked up by occurrence id, and its data comes from occurenceAvantModif,
                        // which the branch condition guarantees is not null. anciAssign must
                        // exist, because it is dereferenced directly.
                        InstallationAssignation anciAssign = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(commande, idAnciOccu);

                        InstallationAssignation assignation = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(commande, occurence.Id);

                        // SuiviHoraire entry for the previous delivery occurrence with the reporte
                        // status, its date and supplier, and Action.reporte.
                        SuiviHoraire suiviH = new SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id, anciAssign.NoReference, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, anciAssign.NoClient), anciAssign.IdUsagerVendeur, occurenceAvantModif.IdFournService, Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.reporte).Id, occurenceAvantModif.Date, anciAssign.TypeDAssignation, anciAssign.IdSuccursale, SuiviHoraire.Action.reporte, SuiviHoraire.Provenance.livraison);

                        string description = occurenceAvantModif.Commentaire;

                        // The comment and suppliers are read before the status change so the
                        // replacement can copy them.
                        List<Fournisseur> lstInstalanciOccu = Singleton.GetInstance.GetDatabase2.GetOccurence.GetLstFournisseursParIdOccurence(commande, occurenceAvantModif.Id);

                        //J'UPDATE L'OCCURENCE POUR LUI METTRE REPORTÉ.
                        //DE CETTE FAÇON L'HISTORIQUE DE CHANGEMENT EXISTE ET ON SAIT QUAND LE CHANGEMENT S'EST FAIT
                        occurenceAvantModif.Statut = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdParNumeroInstallation(commande, (int)InstallationType.reporte);
                        // The new date recorded in the history is the new delivery occurrence's date.
                        occurenceAvantModif.UpdateStatutReporte(commande, occurence.Date);

                        // The previous delivery occurrence's status has changed, so delivery
                        // occurrences on its date are reordered.
                        if (anciAssign.TypeDAssignation == InstallationAssignation.Type.livraison)
                            Methodes.OrdonnerOccurenceLivraison(commande, occurenceAvantModif.Date, Singleton.GetInstance.LstStatutInstallation);

                        if (miseAJourHoraireEncour)
                        {
                            // The previous occurrence's HoraireDetail, if any, gets the reporte
                            // status through UpdateStatut.
                            Horaire.HoraireDetail detail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occurenceAvantModif.Id);
                            if (detail != null)
                            {
                                detail.IdStatut = occurenceAvantModif.Statut;
                                detail.UpdateStatut(commande);
                            }
                        }

                        // Same notification choice as for the main occurrence: a postponement
                        // notice when the old delivery occurrence had routing details, otherwise a
                        // new-delivery notice when the new assignment is a delivery and its date
                        // already has a route.
                        if (Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(commande, occurenceAvantModif.Id).Count > 0)
                        {
                            Notification notification = new Notification();
                            notification.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                            notification.AUsager = 0;
                            notification.commentaireGlobal = string.Empty;
                            notification.Date = DateTime.Now;
                            notification.DeUsager = Auth.Usager.Id;
                            notification.numReference = liv.Numero;
                            notification.typeNotification = Notification.TypeNotification.livraisonReporte;
                            notification.datePrevue = occurence.Date;
                            notification.IdSuccursale = Auth.IdSuccursale;

                            if (Langue.IsAnglais())

                            {
                                notification.Commentaire = "This delivery dated " + occurenceAvantModif.Date.ToLongDateString() +
                                 " has been postponed to " + occurence.Date.ToLongDateString();
                            }
                            else
                            {
                                notification.Commentaire = "Cette livraison datant du " + occurenceAvantModif.Date.ToLongDateString() +
                                    " a été reportée au " + occurence.Date.ToLongDateString();
                            }

                            notification.commentaireGlobal = notification.Commentaire;
                            notification.Insert2(commande);
                        }
                        else if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                        {
                            if (Singleton.GetInstance.GetDatabase2.GetRoutage.RoutageExisteParDate(commande, occurence.Date))
                            {
                                Notification notification = new Notification();
                                notification.AUsager = 0;
                                notification.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;

                                if (Langue.IsAnglais())

                                {
                                    notification.Commentaire = "A new delivery, dated" + occurence.Date.Date.ToLongDateString() + " has been booked to the schedule";

                                }
                                else
                                {
                                    notification.Commentaire = "Une nouvelle livraison en date du " + occurence.Date.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                                }

                                notification.commentaireGlobal = string.Empty;
                                notification.Date = DateTime.Now;
                                notification.DeUsager = Auth.Usager.Id;
                                notification.numReference = assignation.NoReference;
                                notification.typeNotification = Notification.TypeNotification.nouvellelivraison;
                                notification.IdSuccursale = Auth.IdSuccursale;
                                notification.datePrevue = occurence.Date;
                                notification.Insert2(commande);
                            }
                        }

                        // Other deliveries still on the previous delivery occurrence, excluding
                        // this one. They move to a replacement because the old occurrence is now
                        // reporte.
                        List<Entites.Livraisons> lstLivraisonsConnexes = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(commande, occurenceAvantModif.Id, liv.IdLivraison);

                        if (lstLivraisonsConnexes.Count > 0)
                        {
                            // The replacement copies the previous occurrence's comment, date,
                            // assignment, supplier, mode, reserved time and order, and takes the
                            // chosen occurrence's status.
                            InstallationOccurence nouvOccurence = new InstallationOccurence();
                            nouvOccurence.Commentaire = description;
                            nouvOccurence.Date = occurenceAvantModif.Date;
                            nouvOccurence.IdAssignation = anciAssign.Id;
                            nouvOccurence.Statut = occurence.Statut;
                            nouvOccurence.IdFournService = occurenceAvantModif.IdFournService;
                            nouvOccurence.ModeLivraison = occurenceAvantModif.ModeLivraison;
                            nouvOccurence.TempsReserve = occurenceAvantModif.TempsReserve;
                            nouvOccurence.Ordre = occurenceAvantModif.Ordre;
                            // Insert must fill nouvOccurence.Id, because the Horaire links,
                            // suppliers and connected deliveries below rely on it.
                            nouvOccurence.Insert(commande, anciAssign.Id);

                            if (anciAssign.TypeDAssignation == InstallationAssignation.Type.livraison)
                                Methodes.OrdonnerOccurenceLivraison(commande, nouvOccurence.Date, Singleton.GetInstance.LstStatutInstallation);

                            #region HORAIRE

                            // A HoraireDetail is built only when the old assignment has a linked
                            // Horaire. Otherwise the replacement gets supplier rows but no Horaire
                            // entry.
                            Entites.Horaire.HoraireDetail nouveaudetail = null;
                            Entites.Horaire horaire = null;
                            if (miseAJourHoraireEncour)
                            {
                                Entites.Horaire.HoraireAssignation assignHoraire = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireAssignationParIdAssignation(commande, anciAssign.Id);
                                if (assignHoraire != null)
                                {
                                    horaire = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireParId(commande, assignHoraire.IdHoraire);
                                }
                            }

                            if (miseAJourHoraireEncour && horaire != null)
                            {
                                bool estEnTraitementRestant = false;
                                // The window defaults to midnight to midnight on the replacement's
                                // day.
                                DateTime debut = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 0, 0, 0);
                                DateTime finn = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 0, 0, 0);
                                Entites.Horaire.HoraireDetail detail3 = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occurenceAvantModif.Id);
                                // Same window rules as for the main replacement. Full-day,
                                // in-the-day and Aucun keep midnight and set the flag; then the
                                // old detail's hours are copied, for example 13:00 to 15:30 stays
                                // 13:00 to 15:30. Without an old detail, AvantMidi gives 06:00 to
                                // 12:00 and ApresMidi gives 12:00 to 23:00.
                                if (nouvOccurence.TempsReserve == InstallationTemps.JourneeComplete || nouvOccurence.TempsReserve == InstallationTemps.DansLaJournee ||
                                    nouvOccurence.TempsReserve == InstallationTemps.Aucun)
                                    estEnTraitementRestant = true;
                                else if (detail3 != null)
                                {
                                    debut = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, detail3.DateDebut.Hour, detail3.DateDebut.Minute, 0);
                                    finn = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, detail3.DateFin.Hour, detail3.DateFin.Minute, 0);
                                }
                                else if (nouvOccurence.TempsReserve == InstallationTemps.AvantMidi)
                                {
                                    debut = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 6, 0, 0);
                                    finn = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 12, 0, 0);
                                }
                                else if (nouvOccurence.TempsReserve == InstallationTemps.ApresMidi)
                                {
                                    debut = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 12, 0, 0);
                                    finn = new DateTime(nouvOccurence.Date.Year, nouvOccurence.Date.Month, nouvOccurence.Date.Day, 23, 0, 0);
                                }

                                // The detail is inserted first so the HoraireDetailOccurence link
                                // can use its id.
                                nouveaudetail = new Horaire.HoraireDetail(0, horaire.IdHoraire, debut, finn, estEnTraitementRestant, nouvOccurence.Statut, nouvOccurence.Commentaire);
                                nouveaudetail.Insert(commande);

                                Horaire.HoraireDetail.HoraireDetailOccurence occhoraire = new Horaire.HoraireDetail.HoraireDetailOccurence(nouveaudetail.IdHoraireDetail,
                           nouvOccurence.Id);

                                occhoraire.Insert(commande);
                            }
                            #endregion

                            // The previous occurrence's suppliers are copied to the replacement
                            // and, when a detail exists, to that detail.
                            foreach (Fournisseur inst in lstInstalanciOccu)
                            {
                                Entites.InstallationOccurence.FournisseurService service = new InstallationOccurence.FournisseurService(nouvOccurence.Id, inst.IdFournisseur);
                                service.Insert(commande);

                                if (miseAJourHoraireEncour && nouveaudetail != null)
                                {
                                    Horaire.HoraireDetail.HoraireDetailFournisseur installateur = new Horaire.HoraireDetail.HoraireDetailFournisseur(nouveaudetail.IdHoraireDetail, inst.IdFournisseur);
                                    installateur.Insert(commande);
                                }
                            }

                            // SuiviHoraire entry for the replacement with
                            // Action.nouvelleOccurence.
                            suiviH = new SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id, anciAssign.NoReference, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, anciAssign.NoClient), anciAssign.IdUsagerVendeur, nouvOccurence.IdFournService, nouvOccurence.Statut, nouvOccurence.Date, anciAssign.TypeDAssignation, anciAssign.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.livraison);
                            // A connected livraisonAvantInstallation only has its delivery
                            // occurrence repointed. Any other type gets its main occurrence and
                            // date replaced by the replacement's.
                            foreach (Entites.Livraisons liv2 in lstLivraisonsConnexes)
                            {
                                if (liv2.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                                {
                                    liv2.IdOccurenceLivraison = nouvOccurence.Id;
                                    liv2.UpdateOccurenceLivraison(commande);
                                }
                                else
                                {
                                    liv2.IdOccurence = nouvOccurence.Id;
                                    liv2.Date = nouvOccurence.Date;
                                    liv2.UpdateDateEtOccurence(commande);
                                }

                                // Routing details of each connected delivery on the previous
                                // occurrence move to the replacement.
                                List<Routage.Detail> lstDetail = Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurenceEtLivraison(commande, occurenceAvantModif.Id, liv2.IdLivraison);
                                foreach (Routage.Detail detailTournee in lstDetail)
                                {
                                    detailTournee.IdOccurence = nouvOccurence.Id;
                                    detailTournee.UpdateOccurence(commande);
                                }
                            }
                        }
                    }
                    else if (Singleton.GetInstance.GetDatabase2.GetRoutage.RoutageExisteParDate(commande, occurence.Date))
                    {
                        // The old type was not livraisonAvantInstallation, so nothing is retired.
                        // A new-delivery notice goes to the follow-up group when a route exists on
                        // the chosen occurrence's date; the chosen occurrence's assignment must
                        // exist because its NoReference is read.
                        InstallationAssignation nouvAssignation = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(commande, occurence.Id);

                        Notification notification = new Notification();
                        notification.AUsager = 0;
                        notification.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;

                        if (Langue.IsAnglais())

                        {
                            notification.Commentaire = "A new delivery, dated" + occurence.Date.Date.ToLongDateString() + " has been booked to the schedule";

                        }
                        else
                        {
                            notification.Commentaire = "Une nouvelle livraison en date du " + occurence.Date.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                        }



                        notification.commentaireGlobal = string.Empty;
                        notification.Date = DateTime.Now;
                        notification.DeUsager = Auth.Usager.Id;
                        notification.numReference = nouvAssignation.NoReference;
                        notification.typeNotification = Notification.TypeNotification.nouvellelivraison;
                        notification.IdSuccursale = Auth.IdSuccursale;
                        notification.datePrevue = occurence.Date;
                        notification.Insert2(commande);
                    }
                    #endregion
                }

                #endregion

                #region ------------ SI JE N'AI PAS D'OCCURRENCE ------
                else
                {
                    // No date change on the delivery occurrence: a candidate is reused under the
                    // same selection rules.
                    InstallationOccurence occurence = null;
                    if (lstOccurence2.Count > 1)
                    {
                        if (idOccurenceLivraison <= 0)
                        {
                            //je prends l'id de l'occurrence qu'on vient de modifier pour assigner l'occurrence
                            Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transac.IdClient);
                            string clientName = client.Nom;
                            if (client.TypeDeClient == Client.TypeClient.particulier)
                                clientName = client.Prenom + ' ' + client.Nom;
                            frmLstOccurences frm = new frmLstOccurences(transac.Reference, clientName,
                                frmLstOccurences.Provenance.livraison, transac.TypeTransaction,
                                client.Numero, frmLstOccurences.TypeAffiche.seulementTransacFsDateEtType,
                                Convert.ToDateTime(lblDateLivraison2.Text),0,lstOccurence2[0].TypeAssignation, this.idSuccursale);
                            frm.ShowDialog();
                            if (frm.IdOccurrenceSelectionnee > 0)
                                occurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, frm.IdOccurrenceSelectionnee);
                            else
                                occurence = lstOccurence2[0];
                        }
                        else
                            occurence = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, idOccurenceLivraison);
                    }
                    else
                        occurence = lstOccurence2[0];

                    // liv takes the chosen delivery occurrence and its mode. No old id is kept
                    // here, because the cleanup below works from occurenceAvantModif.
                    liv.IdOccurenceLivraison = occurence.Id;
                    liv.ModeDeLivraison = occurence.ModeLivraison;
                    bool miseAJourHoraireEncour = true;
                    if (occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.aFaire).Id)
                    {
                        occurence.Statut = liv.Statut;
                        occurence.UpdateStatut2(commande);
                        occurence.UpdateStatutConnexe2(commande, liv);
                        if (miseAJourHoraireEncour)
                        {
                            Entites.Horaire.HoraireDetail detail2 = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);
                            if (detail2 != null)
                            {
                                detail2.IdStatut = occurence.Statut;
                                detail2.Update2(commande);
                            }
                        }
                    }
                    else if (occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.cancel).Id &&
                        liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.reportee).Id)
                    {
                        occurence.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationType.aRappeler).Id;
                        occurence.UpdateStatut2(commande);
                        occurence.UpdateStatutConnexe2(commande, liv);
                        if (miseAJourHoraireEncour)
                        {
                            Entites.Horaire.HoraireDetail detail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);
                            if (detail != null)
                            {
                                detail.IdStatut = occurence.Statut;
                                detail.Update2(commande);
                            }
                        }
                    }

                    // Sets the return value: an existing delivery occurrence was reused.
                    miseAJourHoraire = true;


                    #region ---- SUITE
                    // The previous delivery occurrence is retired only when the old type was
                    // livraisonAvantInstallation, the occurrence exists, it differs from the one
                    // now chosen, and no other delivery still uses it.
                    if (ancientype == Livraisons.TypeLivraison.livraisonAvantInstallation && occurenceAvantModif != null && occurenceAvantModif.Id != liv.IdOccurenceLivraison &&
                        Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(commande, occurenceAvantModif.Id, liv.IdLivraison).Count == 0)
                    {

                        /*************
                        * voici quand même le patch anti totale fuckage que j'ai commis lorsqu'on reporte une demande... on la remet sur le premier horaire vide après sa
                        *date de livraison. Il faut quand même que notre bouée vérifie qu'on ne va pas effacer des horaires existants si il n'y a plus de livraison sur la date
                        *qu'on laisse...
                        * 
                        * *************/
                        InstallationOccurence anciOccu = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, occurenceAvantModif.Id);
                        // The retired occurrence takes the status whose Numero is 5, written
                        // through UpdateStatut2.
                        anciOccu.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                        anciOccu.UpdateStatut2(commande);
                        InstallationAssignation anciAssign = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, anciOccu.IdAssignation);
                        // A missing assignment only skips the reordering; the routing deletion and
                        // detail update still run.
                        if (anciAssign != null && anciAssign.TypeDAssignation == InstallationAssignation.Type.livraison)
                            Methodes.OrdonnerOccurenceLivraison(anciOccu.Date);

                        //GESTION DE LA TOURNÉE
                        Singleton.GetInstance.GetDatabase2.GetRoutage.DeleteOccurence(commande, occurenceAvantModif.Id);

                        //GESTION DE L'HORAIRE
                        if (miseAJourHoraireEncour)
                        {
                            // The retired occurrence's HoraireDetail, if present, takes the same
                            // status id.
                            Entites.Horaire.HoraireDetail detail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, anciOccu.Id);
                            if (detail != null)
                            {
                                detail.IdStatut = anciOccu.Statut;
                                detail.Update2(commande);
                            }
                        }
                    }
                    #endregion
                }
                #endregion
            }
            else if (typeLivraisonEnCours == Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                //SI J'AI DEJA UNE OCCURENCE ANTÉRIEURE ET QUE JE LA CHANGE
                //D'OCCURENCE SINON FAIT LA MÊME CHOSE QUE LIVRAISON NORMALE
                #region si j'ai deja une ocurrence anterieure
                InstallationOccurence occurenceAvantModif = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, liv.IdOccurenceLivraison);
                // No delivery-occurrence candidate, so one must be created. This is the
                // date-change case first, with the same test as the earlier delivery-occurrence
                // stage, against the occurrence loaded on the line above.
                if (idLivraison > 0 && anciennedate.HasValue && liv.IdOccurenceLivraison > 0 && occurenceAvantModif != null && anciennedate.Value.Date != Convert.ToDateTime(lblDateLivraison2.Text))
                {
                    // Keeps the previous delivery-occurrence id for the routing check after the
                    // notifications.
                    int oldID = liv.IdOccurenceLivraison;

                    // The mode is reset to 0 and liv is saved before UpdateStatutEtDate; unlike
                    // the livraison path, no mode is derived from a supplier.
                    liv.ModeDeLivraison = 0;
                    liv.Update(commande);

                    int idAssignation = 0;
                    bool modifhoraire = true;
                    // An assignment and Horaire are created only when the type changed. The
                    // assignment is constructed with Type.livraison, so the mapping below resolves
                    // typehoraire2 to TypeHoraire.livraison.
                    if (ancientype != typeLivraisonEnCours)
                    {
                        InstallationAssignation installationAssignation = new InstallationAssignation(
                                0, transac.IdSuccursale, (int)Transaction.TypeDeTransaction.soumission,
                                transac.Reference.ToString(), transac.IdUsagerVendeur, Singleton.GetInstance.GetDatabase2.GetClient.GetNumeroClient(commande, transac.IdClient),
                                                    InstallationAssignation.Type.livraison, InstallationAssignation.DispositionMateriel.na);

                        installationAssignation.Insert(commande, Auth.IdSuccursale);
                        idAssignation = installationAssignation.Id;

                        Entites.Horaire horaire = null;
                        if (modifhoraire)
                        {
                            int? idTransaction = null;
                            if (transac != null)
                                idTransaction = transac.IdTransaction;
                            Entites.Horaire.TypeHoraire typehoraire2 = Entites.Horaire.TypeHoraire.installation;
                            if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.cueillette)
                                typehoraire2 = Entites.Horaire.TypeHoraire.cueillette;
                            else if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                                typehoraire2 = Entites.Horaire.TypeHoraire.livraison;
                            else if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.rendezvous)
                                typehoraire2 = Entites.Horaire.TypeHoraire.rendezvous;

                            Entites.Horaire.DispositionMateriel dipomateriel = Entites.Horaire.DispositionMateriel.na;
                            if (installationAssignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.materielSurPlace)
                                dipomateriel = Entites.Horaire.DispositionMateriel.materielSurPlace;
                            else if (installationAssignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.aRamasserParFS)
                                dipomateriel = Entites.Horaire.DispositionMateriel.aRamasserParFS;

                            horaire = new Entites.Horaire(0, transac.IdClient, installationAssignation.IdUsagerVendeur, installationAssignation.IdSuccursale, idTransaction,
                                    typehoraire2, dipomateriel, null, string.Empty, 0);
                            horaire.Insert(commande);

                            Entites.Horaire.HoraireAssignation assignation = new Entites.Horaire.HoraireAssignation(horaire.IdHoraire, idAssignation);
                            assignation.Insert(commande);
                        }

                    }
                    //ON PASSE APRÈS LA CREATION DE L'ASSIGNATION QUI DOIT ACCOMPAGNER LA LIVRAISON
                    //OU ON APPELLE LA PROCEDURE NORMALE QUE LA LIVRAISON DOIT SUIVRE
                    Entites.Livraisons.UpdateStatutEtDate(
                        commande,
                        liv.IdLivraison,
                        liv.Statut,
                        liv.IdOccurence,
                        new DateTime(),
                        liv.IdOccurenceLivraison,
                        Convert.ToDateTime(lblDateLivraison2.Text).Date,
                        SuiviHoraire.Provenance.livraison,
                        Auth.Usager.Id,
                        Langue.IsAnglais(),
                        Auth.IdSuccursale,
                        Singleton.GetInstance.LstStatutInstallation,
                        true,
                        idAssignation);



                    // UpdateStatutEtDate received new DateTime(), which is DateTime.MinValue, for
                    // the main date and the label date for the delivery-occurrence date, the
                    // reverse of the livraison path. liv is then reloaded so IdOccurenceLivraison
                    // reflects what that call set.
                    liv = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, idLivraison);
                    //CHANGEMENT D'OCCURENCE POUR DES LIVRAISONS SEULES
                    InstallationOccurence nouvoccu = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, liv.IdOccurenceLivraison);

                    // The delivery occurrence's own supplier is set to 0. Its supplier rows and
                    // detail suppliers are deleted, then rebuilt from lstLivreurs.
                    nouvoccu.IdFournService = 0;
                    nouvoccu.UpdateFourn(commande);
                    Singleton.GetInstance.GetDatabase2.GetOccurence.DeleteFournisseurParOccurence(commande, nouvoccu.Id);
                    Horaire.HoraireDetail nouveaudetail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, nouvoccu.Id);
                    if (nouveaudetail != null && modifhoraire) nouveaudetail.DeleteFournisseurs(commande);
                    // lstLivreurs must not be null here, because foreach over null throws.
                    foreach (Fournisseur inst in lstLivreurs)
                    {
                        InstallationOccurence.FournisseurService service = new InstallationOccurence.FournisseurService(nouvoccu.Id, inst.IdFournisseur);
                        service.Insert(commande);
                        if (modifhoraire && nouveaudetail != null)
                        {
                            Horaire.HoraireDetail.HoraireDetailFournisseur installateur = new Horaire.HoraireDetail.HoraireDetailFournisseur(nouveaudetail.IdHoraireDetail, inst.IdFournisseur);
                            installateur.Insert(commande);
                        }

                        // A same-day delivery occurrence sends each livreur a new-date notice,
                        // with the client found through the occurrence's assignment.
                        if (DateTime.Now.Date == nouvoccu.Date.Date)
                            Methodes.EnvoyerNotificationNouvelleDateHoraire(commande, inst.IdFournisseur, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, nouvoccu.IdAssignation).NoClient));
                    }

                    //QD JE DOIS REPOUSSER UNE LIVRAISON. PAS BESOIN DE CHANGER L'OCCURRENCE.
                    Transaction trans = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, liv.IdTransaction);
                    // Postponement notice to the transaction's seller, moving the delivery from
                    // the previous delivery occurrence's date to the label date.
                    Notification notification = new Notification();
                    notification.AUsager = trans.IdUsagerVendeur;
                    if (Langue.IsAnglais())
                    {
                        notification.Commentaire = "This delivery dated " + occurenceAvantModif.Date.ToLongDateString() +
                            " has been postponed to " + Convert.ToDateTime(lblDateLivraison2.Text).ToLongDateString();
                    }
                    else
                    {
                        notification.Commentaire = "Cette livraison datant du " + occurenceAvantModif.Date.ToLongDateString() +
                            " a été reportée au " + Convert.ToDateTime(lblDateLivraison2.Text).ToLongDateString();
                    }
                    notification.commentaireGlobal = string.Empty;
                    notification.Date = DateTime.Now;
                    notification.DeUsager = Auth.Usager.Id;
                    notification.numReference = liv.Numero;
                    notification.typeNotification = Notification.TypeNotification.livraisonReporte;
                    notification.IdSuccursale = Auth.IdSuccursale;
                    notification.datePrevue = Convert.ToDateTime(lblDateLivraison2.Text);
                    notification.Insert2(commande);


                    // When the NotificationLivraison parameter is off and the previous delivery
                    // occurrence had routing details, the same Notification object is redirected
                    // to the follow-up group with AUsager 0 and Insert2 is called on it again.
                    if (!Singleton.GetInstance.Parametre.NotificationLivraison && Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(commande, oldID).Count > 0)
                    {
                        notification.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                        notification.AUsager = 0;
                        notification.Insert2(commande);
                    }


                }
                #endregion


                else
                {


                    // Creation case for the delivery occurrence: an assignment of Type.livraison
                    // and its Horaire are created whatever ancientype was.
                    int idAssignation = 0;
                    bool modifhoraire = true;
                    //CREATION D'UNE ASSIGNATION POUR LA LIVRAISON
                    InstallationAssignation installationAssignation = new InstallationAssignation(
                        0, transac.IdSuccursale, (int)Transaction.TypeDeTransaction.soumission,
                        transac.Reference.ToString(), transac.IdUsagerVendeur, Singleton.GetInstance.GetDatabase2.GetClient.GetNumeroClient(commande, transac.IdClient),
                                            InstallationAssignation.Type.livraison, InstallationAssignation.DispositionMateriel.na);
                    // installationAssignation.Id is read right after, so Insert must fill it.
                    installationAssignation.Insert(commande, Auth.IdSuccursale);
                    idAssignation = installationAssignation.Id;


                    Entites.Horaire horaire = null;
                    if (modifhoraire)
                    {
                        int? idTransaction = null;
                        if (transac != null)
                            idTransaction = transac.IdTransaction;
                        Entites.Horaire.TypeHoraire typehoraire2 = Entites.Horaire.TypeHoraire.installation;
                        if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.cueillette)
                            typehoraire2 = Entites.Horaire.TypeHoraire.cueillette;
                        else if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                            typehoraire2 = Entites.Horaire.TypeHoraire.livraison;
                        else if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.rendezvous)
                            typehoraire2 = Entites.Horaire.TypeHoraire.rendezvous;

                        Entites.Horaire.DispositionMateriel dipomateriel = Entites.Horaire.DispositionMateriel.na;
                        if (installationAssignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.materielSurPlace)
                            dipomateriel = Entites.Horaire.DispositionMateriel.materielSurPlace;
                        else if (installationAssignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.aRamasserParFS)
                            dipomateriel = Entites.Horaire.DispositionMateriel.aRamasserParFS;

                        horaire = new Entites.Horaire(0, transac.IdClient, installationAssignation.IdUsagerVendeur, installationAssignation.IdSuccursale, idTransaction,
                                typehoraire2, dipomateriel, null, string.Empty, 0);
                        horaire.Insert(commande);

                        Entites.Horaire.HoraireAssignation assignation = new Entites.Horaire.HoraireAssignation(horaire.IdHoraire, idAssignation);
                        assignation.Insert(commande);
                    }




                    // Delivery occurrence dated from lblDateLivraison2, with mode 0, Aucun
                    // reserved time, the delivery's status, the form's comment and reserved hours,
                    // and DateTime(1,1,1) for the unset dates.
                    InstallationOccurence livOccu = new InstallationOccurence(0, installationAssignation.Id, Convert.ToDateTime(lblDateLivraison2.Text), InstallationTemps.Aucun, liv.Statut,
                        0,
                        txtCommentaire.Text.Trim(), new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1),
                        new DateTime(1, 1, 1), new DateTime(1, 1, 1), DateTime.Now, txtHeuresReserve.Text, 0);

                    livOccu.IdFournService = 0;

                    // Insert must fill livOccu.Id for the Horaire link, the supplier rows and liv.
                    livOccu.Insert(commande, installationAssignation.Id);




                    // The assignment was constructed with Type.livraison just above, so this test
                    // checks the value just given to it before reordering that date's delivery
                    // occurrences.
                    if (installationAssignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                        Methodes.OrdonnerOccurenceLivraison(livOccu.Date);


                    #region HORAIRE
                    Entites.Horaire.HoraireDetail nouveaudetail = null;
                    if (modifhoraire && horaire != null)
                    {
                        bool estEnTraitementRestant = false;
                        DateTime debut = new DateTime(livOccu.Date.Year, livOccu.Date.Month, livOccu.Date.Day, 0, 0, 0);
                        DateTime finn = new DateTime(livOccu.Date.Year, livOccu.Date.Month, livOccu.Date.Day, 0, 0, 0);
                        // Same window rules as the other creations: with Aucun the detail spans
                        // midnight to midnight with estEnTraitementRestant set; AvantMidi would
                        // give 06:00 to 12:00 and ApresMidi 12:00 to 23:00.
                        if (livOccu.TempsReserve == InstallationTemps.JourneeComplete || livOccu.TempsReserve == InstallationTemps.DansLaJournee ||
                            livOccu.TempsReserve == InstallationTemps.Aucun)
                            estEnTraitementRestant = true;
                        else if (livOccu.TempsReserve == InstallationTemps.AvantMidi)
                        {
                            debut = new DateTime(livOccu.Date.Year, livOccu.Date.Month, livOccu.Date.Day, 6, 0, 0);
                            finn = new DateTime(livOccu.Date.Year, livOccu.Date.Month, livOccu.Date.Day, 12, 0, 0);
                        }
                        else if (livOccu.TempsReserve == InstallationTemps.ApresMidi)
                        {
                            debut = new DateTime(livOccu.Date.Year, livOccu.Date.Month, livOccu.Date.Day, 12, 0, 0);
                            finn = new DateTime(livOccu.Date.Year, livOccu.Date.Month, livOccu.Date.Day, 23, 0, 0);
                        }

                        // The detail is inserted before the HoraireDetailOccurence that needs its
                        // id.
                        nouveaudetail = new Horaire.HoraireDetail(0, horaire.IdHoraire, debut, finn, estEnTraitementRestant, livOccu.Statut, livOccu.Commentaire);
                        nouveaudetail.Insert(commande);

                        Horaire.HoraireDetail.HoraireDetailOccurence occhoraire = new Horaire.HoraireDetail.HoraireDetailOccurence(nouveaudetail.IdHoraireDetail,
                   livOccu.Id);

                        occhoraire.Insert(commande);
                    }
                    #endregion

                    // liv takes the new delivery occurrence, and its mode comes from that
                    // occurrence, which was constructed with 0.
                    liv.IdOccurenceLivraison = livOccu.Id;
                    liv.ModeDeLivraison = livOccu.ModeLivraison;

                    // Each livreur is linked to the new delivery occurrence and its detail.
                    // Same-day occurrences also notify each livreur.
                    foreach (Fournisseur inst in lstLivreurs)
                    {
                        Entites.InstallationOccurence.FournisseurService service = new InstallationOccurence.FournisseurService(livOccu.Id, inst.IdFournisseur);
                        service.Insert(commande);

                        if (modifhoraire && nouveaudetail != null)
                        {
                            Horaire.HoraireDetail.HoraireDetailFournisseur installateur = new Horaire.HoraireDetail.HoraireDetailFournisseur(nouveaudetail.IdHoraireDetail, inst.IdFournisseur);
                            installateur.Insert(commande);
                        }

                        if (DateTime.Now.Date == livOccu.Date.Date)
                            Methodes.EnvoyerNotificationNouvelleDateHoraire(commande, inst.IdFournisseur, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, installationAssignation.NoClient));
                    }

                    // SuiviHoraire entry for the new delivery occurrence with
                    // Action.nouvelleOccurence.
                    SuiviHoraire suiviH = new SuiviHoraire(commande, 0, DateTime.Now, Auth.Usager.Id, installationAssignation.NoReference, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, installationAssignation.NoClient), installationAssignation.IdUsagerVendeur, livOccu.IdFournService, livOccu.Statut, livOccu.Date, installationAssignation.TypeDAssignation, installationAssignation.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.livraison);


                    //GESTION DE LA TOURNEE
                    if (ancientype == Livraisons.TypeLivraison.livraisonAvantInstallation && occurenceAvantModif != null)
                    {
                        // occurenceAvantModif was loaded from liv.IdOccurenceLivraison before the
                        // reassignment above, so it is still the previous delivery occurrence, and
                        // this delivery's routing detail on it moves to livOccu.
                        int idlivraison = liv.IdLivraison;
                        //JE PRENDS LA TOURNEE DE L'ANCIENNE LIVRAISON, S'IL Y A UNE TOURR#
                        Entites.Routage.Detail race = Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(commande, occurenceAvantModif.Id).Find(d => d.IdLivraison == idlivraison);
                        // Without a routing detail to move, the follow-up group is told about a
                        // new delivery when the new date already has a route.
                        if (race != null)
                        {
                            race.IdOccurence = livOccu.Id;
                            race.UpdateOccurence(commande);
                        }
                        else if (Singleton.GetInstance.GetDatabase2.GetRoutage.RoutageExisteParDate(commande, livOccu.Date))
                        {
                            Notification notification = new Notification();
                            notification.AUsager = 0;
                            notification.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                            if (Langue.IsAnglais())
                            {
                                notification.Commentaire = "A new delivery, dated" + livOccu.Date.ToLongDateString() + " has been booked to the schedule";
                            }
                            else
                            {
                                notification.Commentaire = "Une nouvelle livraison datant du " + livOccu.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                            }
                            notification.commentaireGlobal = string.Empty;
                            notification.Date = DateTime.Now;
                            notification.DeUsager = Auth.Usager.Id;
                            notification.numReference = liv.Numero;
                            notification.typeNotification = Notification.TypeNotification.nouvellelivraison;
                            notification.IdSuccursale = Auth.IdSuccursale;
                            notification.datePrevue = livOccu.Date;
                            notification.Insert2(commande);
                        }

                        /*************
                        * voici quand même le patch anti totale fuckage que j'ai commis lorsqu'on reporte une demande... on la remet sur le premier horaire vide après sa
                        *date de livraison. Il faut quand même que notre bouée vérifie qu'on ne va pas effacer des horaires existants si il n'y a plus de livraison sur la date
                        *qu'on laisse...
                        * 
                        * *************/
                        if (Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(
                            commande, occurenceAvantModif.Id, liv.IdLivraison).Count == 0 && occurenceAvantModif.Id != liv.IdOccurenceLivraison)
                        {
                            // The previous delivery occurrence is retired only when no other
                            // delivery uses it and it differs from the new one: it gets the status
                            // whose Numero is 5, is reordered when its assignment is a delivery,
                            // and has its detail status updated.
                            InstallationOccurence anciOccu = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, occurenceAvantModif.Id);
                            anciOccu.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                            anciOccu.UpdateStatut2(commande);
                            InstallationAssignation anciAssign = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, anciOccu.IdAssignation);
                            if (anciAssign != null && anciAssign.TypeDAssignation == InstallationAssignation.Type.livraison)
                                Methodes.OrdonnerOccurenceLivraison(anciOccu.Date);

                            // The moved routing detail was repointed above before the old
                            // occurrence's routing is deleted here.
                            Singleton.GetInstance.GetDatabase2.GetRoutage.DeleteOccurence(commande, occurenceAvantModif.Id);
                            //GESTION DE L'HORAIRE

                            if (modifhoraire)
                            {
                                Entites.Horaire.HoraireDetail detail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, anciOccu.Id);
                                if (detail != null)
                                {
                                    detail.IdStatut = anciOccu.Statut;
                                    detail.Update2(commande);
                                }
                            }
                        }
                    }
                }
            }
            #endregion


            // True only when one of the two reuse branches ran, at the main or the delivery
            // occurrence; every creation and date-change path leaves it false.
            return miseAJourHoraire;
        }

    }
}
