/*
 * Groups static helpers for several unrelated jobs. They check the storage quota before a file is
 * attached, test promotion dates and costs, and move an installation or delivery occurrence to a
 * new date along with its schedule, supplier, notification and delivery records. Others print
 * labels, renumber the deliveries of a day, carry quantity changes into set products, compress
 * bytes with a length header, and approve customer change or cancellation requests. The
 * rescheduling path writes through the caller's MySqlCommand and renumbers both the new date and
 * the old date through OrdonnerOccurenceLivraison, so each day keeps an order of 1..n. The helpers
 * keep no fields; each one reads what it needs through GetDatabase2 or the Singleton accessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using MySqlConnector;
using System.Data;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Comptabilite;
using System.IO.Compression;
using RENSATIX.Etiquettes;
using System.IO;
using System.Text;
using Svg;
using System.Drawing.Imaging;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public static partial class Methodes
    {

        #region Licences

        /// <summary>
        /// Reads the current client's storage figures. When usage has reached or passed the
        /// maximum, it shows msgerreur in a message box titled "Attention" and returns false. When
        /// no client record is found, the attachment is allowed. Example: 500 used of 500 allowed
        /// gives the message and false.
        /// </summary>
        public static bool PeutAjouterPieceJointe(string msgerreur)
        {
            UserSql.Client monclient = UserSql.GetInformationClient(Util.IdClientRensatix);
            if (monclient != null)
            {
                decimal totalfichiers = monclient.SizeStorageActuel;
                if (totalfichiers >= monclient.SizeStorageMaximum)
                {
                    MessageBox.Show(msgerreur, "Attention");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the same quota rule as the overload above, but shows nothing, for callers that
        /// report the refusal themselves.
        /// </summary>
        public static bool PeutAjouterPieceJointe()
        {
            UserSql.Client monclient = UserSql.GetInformationClient(Util.IdClientRensatix);
            if (monclient != null)
            {
                decimal totalfichiers = monclient.SizeStorageActuel;
                if (totalfichiers >= monclient.SizeStorageMaximum)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region évènement

        /// <summary>
        /// Returns true only when all of these hold: the category reserves by invoice; the product
        /// has a start date that today has reached, where DateTime(1,1,1) marks an unset date; the
        /// promotion cost is positive and equals coutAchat exactly; and the promotion is still
        /// open. It is open when there is no end date, when today is on or before AuPromotion, or
        /// when today is on or before FinPromoCoutant. Example: start 1 March, end 10 March,
        /// FinPromoCoutant 15 March, today 12 March, cost 5.00 matching CoutPromotion → true
        /// through FinPromoCoutant.
        /// </summary>
        public static bool StockEnPromotion(Produit produit, decimal coutAchat, Categories cat)
        {
            bool bpromo = false;
            // Under any other reservation mode, stock never counts as promotional.
            if (cat.ModeDeReservation != Categories.ModeReservation.facture)
            {
                return bpromo;
            }

            if (produit != null && produit.DuPromotion.Date != new DateTime(1, 1, 1).Date &&
                DateTime.Now.Date >= produit.DuPromotion.Date)
            {
                if (produit.AuPromotion.Date == new DateTime(1, 1, 1).Date)
                {
                    if (produit.CoutPromotion > 0 && coutAchat == Convert.ToDecimal(produit.CoutPromotion))
                        return true;
                }
                else if (DateTime.Now.Date <= produit.AuPromotion.Date || (produit.FinPromoCoutant.HasValue && DateTime.Now.Date <= produit.FinPromoCoutant.Value.Date))
                {
                    if (produit.CoutPromotion > 0 && coutAchat == Convert.ToDecimal(produit.CoutPromotion))
                        return true;
                }
            }
            return bpromo;
        }

        /// <summary>
        /// Runs an inclusive date test that ignores the time of day; null and DateTime.MinValue
        /// both mean a missing bound. With both bounds, today must lie between them; with only a
        /// start, from that day on; with only an end, up to that day; with neither, false. Example:
        /// debut 5 June, fin 10 June, today 11 June → the first branch is taken and fails, the
        /// open-ended branches are skipped, and the result is false.
        /// </summary>
        public static bool ProduitEnPromotion(DateTime? debut, DateTime? fin)
        {
            bool promo = false;
            if (debut != null && debut.Value != DateTime.MinValue && fin != null && fin.Value != DateTime.MinValue)
            {
                if (DateTime.Now.Date >= debut.Value.Date && DateTime.Now.Date <= fin.Value.Date)
                    promo = true;
            }
            else if (debut != null && debut.Value != DateTime.MinValue && DateTime.Now.Date >= debut.Value.Date)
                promo = true;
            else if (fin != null && fin.Value != DateTime.MinValue && DateTime.Now.Date <= fin.Value.Date)
                promo = true;
            else
                promo = false;
            return promo;
        }

        #endregion

        #region Horaire

        /// <summary>
        /// Moves an occurrence to datereport without deleting it. It inserts a copy on the new date
        /// and attaches the schedule slot, suppliers and appointment to that copy. It then marks
        /// the old occurrence reported, sends notifications, and repoints deliveries, installer
        /// orders and measures to the copy, which it returns. All writes go through the caller's
        /// command. idnouvelleassignation moves the copy to another assignation and uses that
        /// assignation's schedule. idlivraison adds the linked-delivery handling and puts the
        /// delivery number in notifications.
        /// </summary>
        public static InstallationOccurence ReporterOccurenceLivraison(MySqlCommand commande, InstallationOccurence occurence, InstallationAssignation assignation, DateTime datereport,
            bool envoienotificationreporte, int idusager, bool isAnglais, int idSuccursaleEnCours, List<TypeEntite> lstStatuts, int idlivraison = 0, int idnouvelleassignation = 0,
            SuiviHoraire.Provenance prov = SuiviHoraire.Provenance.horaire)
        {
            GetDatabase2 get = new GetDatabase2();

            // lstStatuts must contain an entry whose Numero is 6; otherwise Find returns null and
            // reading Id throws. This trace records the old occurrence's date with the reported
            // status.
            SuiviHoraire suivihoraire = new SuiviHoraire(commande, 0, DateTime.Now, idusager, assignation.NoReference, get.GetClient.GetIdClientParNumero(commande, assignation.NoClient), assignation.IdUsagerVendeur, occurence.IdFournService,
                lstStatuts.Find(s => s.Numero == 6).Id, occurence.Date, assignation.TypeDAssignation, assignation.IdSuccursale, SuiviHoraire.Action.reporte, prov);
            // Suppliers are read from the old occurrence before anything changes. The same list is
            // then attached to the new occurrence and to any copy left on the old date.
            List<Fournisseur> lstfourn = get.GetOccurence.GetLstFournisseursParIdOccurence(commande, occurence.Id);
            bool userhoraire = true;
            Horaire horaire = null;
            // userhoraire is fixed to true, so schedule handling depends only on whether a
            // schedule is found. When the occurrence moves to another assignation, that
            // assignation's schedule is used.
            if (userhoraire)
            {
                if (idnouvelleassignation > 0)
                {
                    var horaireAssignation = get.GetHoraire.GetHoraireAssignationParIdAssignation(commande, idnouvelleassignation);
                    if (horaireAssignation != null)
                        horaire = get.GetHoraire.GetHoraireParId(commande, horaireAssignation.IdHoraire);
                }
                else
                {
                    var horaireAssignation = get.GetHoraire.GetHoraireAssignationParIdAssignation(commande, assignation.Id);
                    if (horaireAssignation != null)
                        horaire = get.GetHoraire.GetHoraireParId(commande, horaireAssignation.IdHoraire);
                }
            }

            // The copy takes the comment, status, supplier service, delivery mode and reserved
            // time of the old occurrence. Only the date differs, plus the assignation when
            // idnouvelleassignation is given. Statut is copied here, before the old occurrence is
            // switched to reported further down, so the copy keeps the original status.
            InstallationOccurence _occInserted = new InstallationOccurence();

            _occInserted.Commentaire = occurence.Commentaire;
            _occInserted.Date = datereport;
            _occInserted.IdAssignation = assignation.Id;
            if (idnouvelleassignation > 0)
                _occInserted.IdAssignation = idnouvelleassignation;
            _occInserted.Statut = occurence.Statut;
            _occInserted.IdFournService = occurence.IdFournService;
            _occInserted.ModeLivraison = occurence.ModeLivraison;
            _occInserted.TempsReserve = occurence.TempsReserve;
            _occInserted.Insert(commande, assignation.Id);

            // Renumbers the deliveries of the new date so the inserted occurrence gets a place in
            // that day's order.
            if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                OrdonnerOccurenceLivraison(commande, _occInserted.Date, lstStatuts);

            Horaire.HoraireDetail horairedetail = null;
            // Builds the schedule slot on the new date. Full-day, in-the-day and no-time
            // reservations span midnight to midnight and carry the full-day flag. Otherwise an
            // existing slot of the old occurrence lends its hours and minutes: 9:30–11:00 moved to
            // 20 May gives 20 May 9:30–11:00. Failing that, morning is 6:00–12:00 and afternoon is
            // 12:00–23:00. Any other value leaves a midnight-to-midnight slot not marked full day.
            if (userhoraire && horaire != null)
            {
                bool jourcomplet = false;
                //Verifier si occurence est le jour complet
                DateTime debut = new DateTime(_occInserted.Date.Year, _occInserted.Date.Month, _occInserted.Date.Day, 0, 0, 0);
                DateTime fin = new DateTime(_occInserted.Date.Year, _occInserted.Date.Month, _occInserted.Date.Day, 0, 0, 0);

                //Verifier si une date d'assignation est déjà prévue à l'horaire pour l'occurence de l'installation
                Horaire.HoraireDetail horairedtl = get.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);

                if (_occInserted.TempsReserve == InstallationTemps.JourneeComplete || _occInserted.TempsReserve == InstallationTemps.DansLaJournee || _occInserted.TempsReserve == InstallationTemps.Aucun)
                    jourcomplet = true;
                else if (horairedtl != null)
                {
                    debut = new DateTime(_occInserted.Date.Year, _occInserted.Date.Month, _occInserted.Date.Day, horairedtl.DateDebut.Hour, horairedtl.DateDebut.Minute, 0);
                    fin = new DateTime(_occInserted.Date.Year, _occInserted.Date.Month, _occInserted.Date.Day, horairedtl.DateFin.Hour, horairedtl.DateFin.Minute, 0);
                }
                else if (_occInserted.TempsReserve == InstallationTemps.AvantMidi) // avant-midi
                {
                    debut = new DateTime(_occInserted.Date.Year, _occInserted.Date.Month, _occInserted.Date.Day, 6, 0, 0);
                    fin = new DateTime(_occInserted.Date.Year, _occInserted.Date.Month, _occInserted.Date.Day, 12, 0, 0);
                }
                else if (_occInserted.TempsReserve == InstallationTemps.ApresMidi) // apres-midi
                {
                    debut = new DateTime(_occInserted.Date.Year, _occInserted.Date.Month, _occInserted.Date.Day, 12, 0, 0);
                    fin = new DateTime(_occInserted.Date.Year, _occInserted.Date.Month, _occInserted.Date.Day, 23, 0, 0);
                }
                horairedetail = new Horaire.HoraireDetail(0, horaire.IdHoraire, debut, fin, jourcomplet, _occInserted.Statut, _occInserted.Commentaire);

                // The detail is inserted first so IdHoraireDetail is set before the link to the
                // new occurrence is written.
                horairedetail.Insert(commande);
                Horaire.HoraireDetail.HoraireDetailOccurence horairedtlocc = new Horaire.HoraireDetail.HoraireDetailOccurence(horairedetail.IdHoraireDetail, _occInserted.Id);
                horairedtlocc.Insert(commande);
            }

            // Each supplier is linked to the new occurrence and, when a slot was created, to that
            // slot. horairedetail is never null here, because it is built under the same
            // condition.
            foreach (Fournisseur fourn in lstfourn)
            {
                InstallationOccurence.FournisseurService occfourn = new InstallationOccurence.FournisseurService(_occInserted.Id, fourn.IdFournisseur);
                occfourn.Insert(commande);

                if (userhoraire && horaire != null)
                {
                    Horaire.HoraireDetail.HoraireDetailFournisseur horaireDfourn = new Horaire.HoraireDetail.HoraireDetailFournisseur(horairedetail.IdHoraireDetail, fourn.IdFournisseur);
                    horaireDfourn.Insert(commande);
                }

                // A supplier is notified right away only when the new date is today.
                if (DateTime.Now.Date == _occInserted.Date.Date)
                {
                    EnvoyerNotificationNouvelleDateHoraire(commande, fourn.IdFournisseur, Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, assignation.NoClient));
                }
            }

            suivihoraire = new SuiviHoraire(commande, 0, DateTime.Now, idusager, assignation.NoReference, get.GetClient.GetIdClientParNumero(commande, assignation.NoClient),
                assignation.IdUsagerVendeur,
                _occInserted.IdFournService, _occInserted.Statut, _occInserted.Date, assignation.TypeDAssignation, assignation.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, prov);


            // The old occurrence stays in place with the reported status instead of being deleted.
            // The new date is passed along to the mobile update.
            occurence.Statut = get.GetTypeEntite.GetIdParNumeroInstallation(commande, 6); //reporté
            occurence.UpdateStatutReporteMobile(commande, datereport, idusager, isAnglais);

            // Renumbers the old date as well, since its set of active deliveries has changed.
            if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                OrdonnerOccurenceLivraison(commande, occurence.Date, lstStatuts);

            if (envoienotificationreporte)
            {
                Transaction transact = null;
                // NoReference must hold an integer here; Convert.ToInt32 throws on any other text.
                if (!string.IsNullOrWhiteSpace(assignation.NoReference))
                    transact = get.GetFacturation.GetTransactionParRef(commande, Convert.ToInt32(assignation.NoReference));

                if (transact != null)
                {
                    // One Notification object is inserted up to three times with different
                    // recipients. It goes first to the transaction's seller, then to the delivery
                    // follow-up group when the parameter enables it, and always to the warehouse
                    // group. AUsager is reset to 0 for the group sends. The status text uses index
                    // 1 of the description in English and index 0 in French.
                    Notification notif = new Notification();
                    notif.AGroupeUsager = 0;
                    notif.AUsager = transact.IdUsagerVendeur;
                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = idusager;
                    notif.numReference = transact.Reference.ToString();
                    notif.typeNotification = Notification.TypeNotification.horaireModifier;
                    notif.IdSuccursale = transact.IdSuccursale;
                    if (isAnglais)
                        notif.Commentaire = "A booking to the schedule, dated " + _occInserted.Date.ToShortDateString()
                            + ", was modify. New status : " + get.GetTypeEntite.GetDescriptionParId(commande, _occInserted.Statut)[1] + " " + _occInserted.Commentaire;
                    else
                        notif.Commentaire = "Une assignation à l'horaire, prévue le : " + _occInserted.Date.ToShortDateString()
                        + ", a été modifiée. Nouveau statut : " + get.GetTypeEntite.GetDescriptionParId(commande, _occInserted.Statut)[0] + " " + _occInserted.Commentaire;
                    notif.commentaireGlobal = notif.Commentaire;
                    notif.InsertDuMobile2(commande, idusager);

                    Parametre parametre = new Parametre(commande);
                    if (parametre.NotificationLivraison)
                    {
                        notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                        notif.AUsager = 0;
                        notif.InsertDuMobile2(commande, idusager);
                    }

                    notif.AGroupeUsager = Notification.GroupNotification.responsableEntrepot;
                    notif.AUsager = 0;
                    notif.InsertDuMobile2(commande, idusager);
                }
            }

            // When routing already exists for the new date, the delivery follow-up group is told
            // about a new delivery. This is skipped when a report notification was just sent and
            // the old occurrence already appears in a routing detail. numReference is the delivery
            // number when idlivraison is given, otherwise the assignation reference.
            if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison && get.GetRoutage.RoutageExisteParDate(commande, _occInserted.Date))
            {
                if (!envoienotificationreporte || get.GetRoutage.GetLstDetailParOccurence(commande, occurence.Id).Count == 0)
                {
                    Notification notif = new Notification();
                    notif.AUsager = 0;
                    notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                    if (isAnglais)
                        notif.Commentaire = "A new delivery, dated" + _occInserted.Date.ToLongDateString() + " has been booked to the schedule";
                    else
                        notif.Commentaire = "Une nouvelle livraison datant du " + _occInserted.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = idusager;
                    notif.numReference = idlivraison == 0 ? assignation.NoReference : get.GetLivraison.GetLivraisonParId(commande, idlivraison).Numero;
                    notif.typeNotification = Notification.TypeNotification.nouvellelivraison;
                    notif.IdSuccursale = idSuccursaleEnCours;
                    notif.datePrevue = _occInserted.Date;
                    notif.InsertDuMobile2(commande, idusager);
                }
            }

            if (userhoraire)
            {
                // The old occurrence's schedule slot takes the reported status, so the schedule
                // shows that slot as moved.
                Horaire.HoraireDetail horairedtl = get.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);
                if (horairedtl != null)
                {
                    horairedtl.IdStatut = occurence.Statut;
                    horairedtl.UpdateStatut(commande);
                }
            }

            // An appointment tied to the old occurrence is duplicated onto the new one for the
            // same service call. The old appointment is left as it is.
            RendezVous rdv = RendezVous.GetRendezVousParIdOcc(commande, occurence.Id);
            if (rdv != null)
            {
                RendezVous rdvNew = new RendezVous(0, rdv.IdAppelService, _occInserted.Id);
                rdvNew.Ajouter(commande);
            }

            // When a delivery is given and other deliveries are linked to the old occurrence,
            // another occurrence is created on the old date with the original status and order.
            // The linked deliveries stay scheduled there instead of moving with the report. This
            // copy gets its own schedule slot and supplier links by the same rules as above.
            if (idlivraison > 0)
            {
                List<Livraisons> lstlies = get.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(commande, occurence.Id, idlivraison);

                if (lstlies.Count > 0)
                {
                    InstallationOccurence _occ = new InstallationOccurence();
                    _occ.Commentaire = _occInserted.Commentaire;
                    _occ.Date = occurence.Date;
                    _occ.IdAssignation = assignation.Id;
                    _occ.Statut = _occInserted.Statut;
                    _occ.IdFournService = occurence.IdFournService;
                    _occ.ModeLivraison = occurence.ModeLivraison;
                    _occ.TempsReserve = occurence.TempsReserve;
                    _occ.Ordre = occurence.Ordre;
                    _occ.Insert(commande, assignation.Id);

                    if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                        OrdonnerOccurenceLivraison(commande, _occ.Date, lstStatuts);

                    horairedetail = null;
                    if (userhoraire && horaire != null)
                    {
                        bool jourcomplet = false;
                        //Verifier si occurence est le jour complet
                        DateTime debut = new DateTime(_occ.Date.Year, _occ.Date.Month, _occ.Date.Day, 0, 0, 0);
                        DateTime fin = new DateTime(_occ.Date.Year, _occ.Date.Month, _occ.Date.Day, 0, 0, 0);

                        //Verifier si une date d'assignation est déjà prévue à l'horaire pour l'occurence de l'installation
                        Horaire.HoraireDetail horairedtl = get.GetHoraire.GetHoraireDetailParIdOcc(commande, occurence.Id);

                        if (_occ.TempsReserve == InstallationTemps.JourneeComplete || _occ.TempsReserve == InstallationTemps.DansLaJournee || _occ.TempsReserve == InstallationTemps.Aucun)
                            jourcomplet = true;
                        else if (horairedtl != null)
                        {
                            debut = new DateTime(_occ.Date.Year, _occ.Date.Month, _occ.Date.Day, horairedtl.DateDebut.Hour, horairedtl.DateDebut.Minute, 0);
                            fin = new DateTime(_occ.Date.Year, _occ.Date.Month, _occ.Date.Day, horairedtl.DateFin.Hour, horairedtl.DateFin.Minute, 0);
                        }
                        else if (_occ.TempsReserve == InstallationTemps.AvantMidi) // avant-midi
                        {
                            debut = new DateTime(_occ.Date.Year, _occ.Date.Month, _occ.Date.Day, 6, 0, 0);
                            fin = new DateTime(_occ.Date.Year, _occ.Date.Month, _occ.Date.Day, 12, 0, 0);
                        }
                        else if (_occ.TempsReserve == InstallationTemps.ApresMidi) // apres-midi
                        {
                            debut = new DateTime(_occ.Date.Year, _occ.Date.Month, _occ.Date.Day, 12, 0, 0);
                            fin = new DateTime(_occ.Date.Year, _occ.Date.Month, _occ.Date.Day, 23, 0, 0);
                        }
                        horairedetail = new Horaire.HoraireDetail(0, horaire.IdHoraire, debut, fin, jourcomplet, _occ.Statut, _occ.Commentaire);

                        horairedetail.Insert(commande);
                        Horaire.HoraireDetail.HoraireDetailOccurence horairedtlocc = new Horaire.HoraireDetail.HoraireDetailOccurence(horairedetail.IdHoraireDetail, _occ.Id);
                        horairedtlocc.Insert(commande);
                    }

                    foreach (Fournisseur fourn in lstfourn)
                    {
                        InstallationOccurence.FournisseurService occfourn = new InstallationOccurence.FournisseurService(_occ.Id, fourn.IdFournisseur);
                        occfourn.Insert(commande);

                        if (userhoraire && horaire != null)
                        {
                            Horaire.HoraireDetail.HoraireDetailFournisseur horaireDfourn = new Horaire.HoraireDetail.HoraireDetailFournisseur(horairedetail.IdHoraireDetail, fourn.IdFournisseur);
                            horaireDfourn.Insert(commande);
                        }
                    }

                    suivihoraire = new SuiviHoraire(commande, 0, DateTime.Now, idusager, assignation.NoReference, get.GetClient.GetIdClientParNumero(commande, assignation.NoClient),
                        assignation.IdUsagerVendeur,
                        _occ.IdFournService, _occ.Statut, _occ.Date, assignation.TypeDAssignation, assignation.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, prov);

                    // If a linked delivery comes before an installation and the assignation is a
                    // delivery, only its delivery occurrence is pointed at the copy. Otherwise
                    // both its occurrence and its date move to the copy. Its routing details for
                    // the old occurrence follow.
                    foreach (Livraisons liv in lstlies)
                    {
                        if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                        {
                            liv.IdOccurenceLivraison = _occ.Id;
                            liv.UpdateOccurenceLivraison(commande);
                        }
                        else
                        {
                            liv.IdOccurence = _occ.Id;
                            liv.Date = _occ.Date;
                            liv.UpdateDateEtOccurence(commande);
                        }
                        foreach (Routage.Detail routagedetail in get.GetRoutage.GetLstDetailParOccurenceEtLivraison(commande, occurence.Id, liv.IdLivraison))
                        {
                            routagedetail.IdOccurence = _occ.Id;
                            routagedetail.UpdateOccurence(commande);
                        }
                    }
                }
            }


            // Finally, deliveries, installer orders and surface measures still tied to the old
            // occurrence are moved to the new one, the first two also to the new date. This runs
            // after the linked deliveries above were pointed at the copy.
            Livraisons.UpdateDate(commande, occurence.Id, datereport, _occInserted.Id);
            CommandePoseur.UpdateDate(commande, occurence.Id, datereport, _occInserted.Id);
            MesuresSurface.UpdateDate(commande, occurence.Id, _occInserted.Id);

            return _occInserted;
        }

        /// <summary>
        /// Prints one label for a stock item on the named printer; a null model prints nothing. The
        /// model's language picks the English or French report class. A saved model (IdModele above
        /// 0) replaces the default layout with its stored bytes and its name.
        /// </summary>
        public static void ImprimerEtiquette(Stock stockAImprimer, LocalisationStock locStock, ModeleEtiquette modele, string nomimprimante, Transaction.Detail dtlTransac = null, int idlignetransaction = 0)
        {
            if (modele == null)
            {
                return;
            }
            var param = ReportEtiquette.Parameter.GenerateParameter(stockAImprimer, locStock, idlignetransaction);
            DevExpress.XtraReports.UI.XtraReport report;
            if (modele.EstAnglais)
                report = new ReportEtiquetteAn(modele.HeightUnit, modele.WidthUnit, modele.DimensionMesure, param);
            else
                report = new ReportEtiquette(modele.HeightUnit, modele.WidthUnit, modele.DimensionMesure, param);
            if (modele.IdModele > 0)
            {
                // The stored layout is tried as XML first. If that throws, the stream is rewound,
                // because the failed read may have moved its position, and the general loader is
                // used.
                using (MemoryStream apercu = new MemoryStream(modele.Fichier))
                {
                    try
                    {
                        report.LoadLayoutFromXml(apercu, false);
                    }
                    catch
                    {
                        apercu.Position = 0;
                        report.LoadLayout(apercu);
                    }
                }
                report.DisplayName = modele.NomModele;
            }
            // setModele runs after any saved layout has been loaded, so it works on the final
            // layout.
            if (modele.EstAnglais)
                ((ReportEtiquetteAn)report).setModele();
            else
                ((ReportEtiquette)report).setModele();
            report.PrinterName = nomimprimante;
            // Printing is asynchronous, so the method returns before the job has finished.
            report.PrintAsync(nomimprimante);
        }

        /// <summary>
        /// Renumbers all deliveries of a date from 1, sorted by reserved time and then by their
        /// current order. It writes every new order in one batch of UPDATE statements through the
        /// shared database instance. Example: two occurrences with the same reserved time and
        /// orders 5 and 2, plus one with a later reserved time and order 1, become 2, 1 and 3. An
        /// empty day builds no statement and sends nothing.
        /// </summary>
        public static void OrdonnerOccurenceLivraison(DateTime date)
        {
            List<InstallationOccurence> lstOccurences = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstOccurenceLivraisonsParDate(date);
            lstOccurences = lstOccurences.OrderBy(o => o.TempsReserve).ThenBy(o => o.Ordre).ToList();
            int ordre = 1;
            lstOccurences.ForEach(o =>
            {
                o.Ordre = ordre;
                ordre++;
            });
            string requete = string.Empty;
            foreach (InstallationOccurence occ in lstOccurences)
            {
                // Ordre and Id are integers, formatted directly into the SQL text.
                requete = requete + "update installationoccurence set ordre = " + occ.Ordre.ToString() + " where Id = " + occ.Id.ToString() + ";";
            }
            if (!string.IsNullOrEmpty(requete))
                Singleton.GetInstance.GetDatabase.GetOccurence.OrdonnerOccurenceLivraison(requete, null, null);
        }

        /// <summary>
        /// Does the same renumbering as the overload above, but through the caller's command. It
        /// passes the installation status list to the day's query, so the work runs alongside the
        /// caller's other writes.
        /// </summary>
        public static void OrdonnerOccurenceLivraison(MySqlCommand commande, DateTime date, List<TypeEntite> lstStatutInstallation)
        {
            GetDatabase2 get = new GetDatabase2();
            List<InstallationOccurence> lstOccurences = get.GetOccurence.GetLstOccurenceLivraisonsParDate(commande, date, lstStatutInstallation);
            lstOccurences = lstOccurences.OrderBy(o => o.TempsReserve).ThenBy(o => o.Ordre).ToList();
            int ordre = 1;
            lstOccurences.ForEach(o =>
            {
                o.Ordre = ordre;
                ordre++;
            });
            string requete = string.Empty;
            foreach (InstallationOccurence occ in lstOccurences)
            {
                requete = requete + "update installationoccurence set ordre = " + occ.Ordre.ToString() + " where Id = " + occ.Id.ToString() + ";";
            }
            if (!string.IsNullOrEmpty(requete))
                get.GetOccurence.OrdonnerOccurenceLivraison(commande, requete);
        }
        #endregion

        #region Ensemble Produit

        /// <summary>
        /// Permet de mettre à jour un ensemble produit, si le calcul est faite par quantité
        /// </summary>
        public static void UpdateQteEnsembleProduit(Stock stck, decimal vieuxContenantTotal, decimal nouveauContenantTotal, decimal vieuxNbreUnites)
        {
            // Non-positive totals leave the set details untouched. So does an unchanged total
            // together with an unchanged unit count.
            if (vieuxContenantTotal <= 0 || nouveauContenantTotal <= 0) return;
            if (vieuxContenantTotal == nouveauContenantTotal && vieuxNbreUnites == Convert.ToDecimal(stck.NbreUnite)) return;

            var produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stck.id, null, null);
            if (produit == null) return;

            // For generated-stock categories, only the product's latest stock row drives the set
            // quantity; older rows return early.
            var categ = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produit.id, null, null);
            if (categ != null && categ.ModeDeReservation == Categories.ModeReservation.genereStock)
            {
                var dernierStock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produit.id, null, null);
                if (stck.id != dernierStock.id) return;
            }

            // Only products used in a set detail go on. Quantity-controlled products pass the
            // container totals as they are. Others pass per-unit quantities rounded to six places,
            // unless the category uses inverse calculation. Positive unit counts are required,
            // which avoids dividing by zero. Example: old 12 over 4 units gives 3; new 10 over 4
            // units gives 2.5.
            if (!Singleton.GetInstance.GetDatabase.GetEnsembleProduit.EnsembleProduitDetailExisteParIdProduit(produit.id, null, null)) return;
            if (produit.ControleQuantite != Produit.ControleDeLaQuantite.aucun)
                Singleton.GetInstance.GetDatabase.GetEnsembleProduit.UpdateQteEnsembleProduitDetailParIdProduit(produit.id, nouveauContenantTotal, vieuxContenantTotal, null, null);
            else if (categ != null && categ.CalculQuantite != Categories.CalculDeLaQuantite.inverse && stck.NbreUnite > 0 && vieuxNbreUnites > 0)// pas de déduction inverse
            {
                decimal vieuxQteUnitaireProduit;
                decimal nouveauQteUnitaireProduit;
                vieuxQteUnitaireProduit = Math.Round(vieuxContenantTotal / vieuxNbreUnites, 6, MidpointRounding.AwayFromZero);
                nouveauQteUnitaireProduit = Math.Round(nouveauContenantTotal / Convert.ToDecimal(stck.NbreUnite), 6, MidpointRounding.AwayFromZero);
                Singleton.GetInstance.GetDatabase.GetEnsembleProduit.UpdateQteEnsembleProduitDetailParIdProduitAjusterMorceau(produit.id, nouveauQteUnitaireProduit,
                        vieuxQteUnitaireProduit, null, null);
            }

        }


        #endregion


        #region Compress

        /// <summary>
        /// Returns the original length as 4 bytes in BitConverter's machine byte order, followed by
        /// the zlib stream at best compression. Null passes through as null. Example: a 1000-byte
        /// input starts with the four bytes of the integer 1000.
        /// </summary>
        public static byte[] CompressByteArray(byte[] array)
        {
            if (array == null) return null;

            using (var outStream = new MemoryStream())
            {
                outStream.Write(BitConverter.GetBytes(array.Length), 0, 4);
                using (var zlibStream = new Ionic.Zlib.ZlibStream(outStream, Ionic.Zlib.CompressionMode.Compress, Ionic.Zlib.CompressionLevel.BestCompression))
                {
                    // The zlib stream is disposed before ToArray, so its last compressed block
                    // reaches the buffer.
                    zlibStream.Write(array, 0, array.Length);
                }
                return outStream.ToArray();
            }

        }

        /// <summary>
        /// Reverses CompressByteArray: it skips the 4-byte length header and writes the rest
        /// through a decompressing zlib stream into memory. Any exception returns the input
        /// unchanged, including one from input that is not zlib data or is shorter than 4 bytes.
        /// Raw bytes therefore pass through as they are.
        /// </summary>
        public static byte[] DeCompressByteArray(byte[] array)
        {
            if (array == null) return null;

            using (var outStream = new MemoryStream())
            {
                try
                {
                    using (var zlibStream = new Ionic.Zlib.ZlibStream(outStream, Ionic.Zlib.CompressionMode.Decompress))
                    {
                        zlibStream.Write(array, 4, array.Length - 4);
                    }
                }
                catch
                {
                    return array;
                }

                return outStream.ToArray();
            }
        }

        #endregion

        #region Transaction

        /// <summary>
        /// Approves a customer's pending request on one transaction line; with no approver given,
        /// the logged-in user is used. A pending adjustment, with modification true, is approved
        /// only once the sold quantity (null counts as 0) equals the quantity ordered. The line is
        /// then stamped and the catalogue status set as approved but not cancelled. A pending
        /// cancellation, with annulation true, sets the status as approved and cancelled. While an
        /// adjustment is pending and modification is true, the cancellation branch is never
        /// reached, even when the quantities differ.
        /// </summary>
        public static void TraiterDemandeModificationAnnulation(MySqlCommand commande, bool modification, bool annulation, int idlignetransaction, int? idusagerapprouve = null)
        {
            GetDatabase2 get = new GetDatabase2();
            if (idusagerapprouve == null)
                idusagerapprouve = Auth.Usager.Id;

            Transaction.Detail.CommandeClient clientcmd = get.GetFacturation.GetDetailCommandeClientParIdLigneTransaction(commande,idlignetransaction);
            if (clientcmd != null && clientcmd.DemandeAjustement && modification)
            {
                Transaction.Detail detailT = get.GetFacturation.GetDetailParId(commande, idlignetransaction);
                if (detailT.QteVendue.GetValueOrDefault() == clientcmd.QteACommander)
                {
                    clientcmd.DemandeAjustement = false;
                    clientcmd.AjustementApprouve = true;
                    clientcmd.DateApprouve = DateTime.Now;
                    clientcmd.IdUsagerApprouve = idusagerapprouve.Value;
                    clientcmd.Update(commande);

                    // Passes the transaction of the sold line, and the customer user or 0 when
                    // there is none.
                    CatalogueProduit.UpdateStatutDemandeApprobationClient(commande, detailT.IdTransaction, true, false, string.Empty, clientcmd.IdDetailCommandeClient, clientcmd.IdUsagerClient.GetValueOrDefault());

                }
            }
            else if (clientcmd !=null&& clientcmd.DemandeAnnulation && annulation)
            {
                CatalogueProduit.UpdateStatutDemandeApprobationClient(commande, clientcmd.IdTransaction, true, true, string.Empty
                    , clientcmd.IdDetailCommandeClient, clientcmd.IdUsagerClient.GetValueOrDefault());
            }
        }
        #endregion
    }
}
