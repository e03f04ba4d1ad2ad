using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {

#if false // déjà déclaré dans frmTransaction2.cs
        Transaction transactionEnCours;
        List<Transaction.Detail> lstDetail;
        Dictionary<int, decimal> QteReserveParSucc = null;
        private Dictionary<int, List<frmSelectionnerLocalisation.Selection>> lstLocalisationSelectionne;
        QMenuItem qitmRetrograder;
        private TabPageAdv tabAppelService;
        private QToolItem qitmCommandePoseur;
        private ComboBox cmbModePaiement;
        private QMenuItem qitmCopierSoumission;
        private ComboBox cmbRecevable;
        private QMenuItem qitmPreparer;
        private QMenuItem qitmLivraisonAuto;
        private QToolItem qitmCueilletteEntrepotAuto;
        private ComboBox cmbTerminalPaiement;
        private QMenuItem qitmSupprimerPriorite;
        private QMenuItem qitmSupprimerLignesDetail;
        private CheckBox chkPaiementMoto;
#endif

        /// <summary>
        /// Builds a preparation slip from the given lines inside the caller's command. For the
        /// delivery type it also creates the assignment, schedule entry, occurrence, schedule
        /// detail and follow-up first, so the slip can carry the occurrence id and delivery mode.
        /// It ends by showing a summary message.
        /// </summary>
        private void CreerBonDePreparationAutomatiquement(MySqlCommand commande, List<VmLivraison> lstALivrer, Livraisons.TypeLivraison typeLivraison)
        {
            // The slip number is the next one for this transaction, and its status is the
            // installation status whose Numero is 2. Find returns null if that status is missing,
            // and .Id would then throw.
            Livraisons livr = new Livraisons(0, transactionEnCours.IdTransaction,
                Livraisons.GetProchainNumLivraison(commande, transactionEnCours.IdTransaction),
                Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2).Id,
                typeLivraison);

            livr.IdFournService = 0;
            livr.Date = System.DateTime.Now;
            livr.Commentaire = "";
            livr.MaterielSurPlace = false;
            livr.TypeDeLivraison = typeLivraison;
            livr.IdSuccursale = transactionEnCours.IdSuccursale;


            // Création de l'occurrence et installation si c'est une livraison
            InstallationAssignation instAss = null;
            // Creation de l'occurrence (reprise depuis le boutton Occurrence)

            if (typeLivraison == Livraisons.TypeLivraison.livraison)
            {
                // nouvelle installation de type == livraison qui vient de la transaction
                instAss = new InstallationAssignation(0, transactionEnCours.IdSuccursale, 1, transactionEnCours.Reference.ToString(), transactionEnCours.IdUsagerVendeur, Singleton.GetInstance.GetDatabase2.GetClient.GetNumeroClient(commande, transactionEnCours.IdClient), InstallationAssignation.Type.livraison, InstallationAssignation.DispositionMateriel.na);
                // The assignment must be inserted before the schedule link and occurrence because
                // both use instAss.Id.
                instAss.Insert(commande, Auth.IdSuccursale);

                var HoraireLivr = default(Horaire);
                var horaireAInserer = true;

                if (horaireAInserer)
                {
                    int? idTrans = null;
                    if (transactionEnCours != null)
                        idTrans = transactionEnCours.IdTransaction;

                    // The assignment type is mapped onto the matching schedule type. Any other
                    // type stays on installation.
                    Horaire.TypeHoraire typeH = Horaire.TypeHoraire.installation;
                    if (instAss.TypeDAssignation == InstallationAssignation.Type.cueillette)
                        typeH = Horaire.TypeHoraire.cueillette;
                    else if (instAss.TypeDAssignation == InstallationAssignation.Type.livraison)
                        typeH = Horaire.TypeHoraire.livraison;
                    else if (instAss.TypeDAssignation == InstallationAssignation.Type.rendezvous)
                        typeH = Horaire.TypeHoraire.rendezvous;

                    Horaire.DispositionMateriel dispoMat = Horaire.DispositionMateriel.na;
                    if (instAss.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.materielSurPlace)
                        dispoMat = Horaire.DispositionMateriel.materielSurPlace;
                    else if (instAss.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.aRamasserParFS)
                        dispoMat = Horaire.DispositionMateriel.aRamasserParFS;

                    HoraireLivr = new Horaire(0,          // ID
                    transactionEnCours.IdClient,
                    instAss.IdUsagerVendeur,
                    instAss.IdSuccursale,
                    idTrans,
                    typeH,   // installation, livraison, cueillette, rendezvous, ...
                    dispoMat,
                    default, string.Empty, 0);

                    HoraireLivr.Insert(commande);

                    // Links the schedule entry to the assignment, so both ids must already exist.
                    var horAssLink = new Horaire.HoraireAssignation(HoraireLivr.IdHoraire, instAss.Id);
                    horAssLink.Insert(commande);
                }

                // Insert occurrence
                InstallationOccurence instOccVendeur = new InstallationOccurence(0, instAss.Id, livr.Date, InstallationTemps.Aucun, livr.Statut, Singleton.GetInstance.GetDatabase2.GetLivraison.GetIdModeLivParFS(commande, livr.IdFournService), "", new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1), new DateTime(1, 1, 1), DateTime.Now, "", 0);

                instOccVendeur.IdFournService = livr.IdFournService;
                instOccVendeur.Insert(commande, instAss.Id);

                if (instAss.TypeDAssignation == InstallationAssignation.Type.livraison)
                    Methodes.OrdonnerOccurenceLivraison(commande, instOccVendeur.Date, Singleton.GetInstance.LstStatutInstallation);

                Horaire.HoraireDetail horDetai = default;
                if (horaireAInserer == true & HoraireLivr != null)
                {
                    var derniereChargeNoMinuit = false;
                    var horaireDebut = new DateTime(instOccVendeur.Date.Year, instOccVendeur.Date.Month, instOccVendeur.Date.Day, 0, 0, 0);
                    var horaireFin = new DateTime(instOccVendeur.Date.Year, instOccVendeur.Date.Month, instOccVendeur.Date.Day, 0, 0, 0);

                    // Whole-day, in-the-day and no-time reservations keep a midnight-to-midnight
                    // window and are flagged with derniereChargeNoMinuit. Morning maps to 6:00 to
                    // 12:00 and afternoon to 12:00 to 23:00.
                    if (instOccVendeur.TempsReserve == InstallationTemps.JourneeComplete || instOccVendeur.TempsReserve == InstallationTemps.DansLaJournee || instOccVendeur.TempsReserve == InstallationTemps.Aucun)
                        derniereChargeNoMinuit = true;
                    else if (instOccVendeur.TempsReserve == InstallationTemps.AvantMidi)
                    {
                        horaireDebut = new DateTime(instOccVendeur.Date.Year, instOccVendeur.Date.Month, instOccVendeur.Date.Day, 6, 0, 0);
                        horaireFin = new DateTime(instOccVendeur.Date.Year, instOccVendeur.Date.Month, instOccVendeur.Date.Day, 12, 0, 0);
                    }
                    else if (instOccVendeur.TempsReserve == InstallationTemps.ApresMidi)
                    {
                        horaireDebut = new DateTime(instOccVendeur.Date.Year, instOccVendeur.Date.Month, instOccVendeur.Date.Day, 12, 0, 0);
                        horaireFin = new DateTime(instOccVendeur.Date.Year, instOccVendeur.Date.Month, instOccVendeur.Date.Day, 23, 0, 0);
                    }

                    horDetai = new Horaire.HoraireDetail(0, HoraireLivr.IdHoraire, horaireDebut, horaireFin, derniereChargeNoMinuit, instOccVendeur.Statut, instOccVendeur.Commentaire);
                    horDetai.Insert(commande);

                    var horDetOcc = new Horaire.HoraireDetail.HoraireDetailOccurence(horDetai.IdHoraireDetail, instOccVendeur.Id);
                    horDetOcc.Insert(commande);
                }

                // The slip takes the occurrence id before its own insert. A nonzero IdOccurence is
                // what triggers the notification below.
                livr.IdOccurence = instOccVendeur.Id;
                livr.ModeDeLivraison = instOccVendeur.ModeLivraison;

                // suivi
                var suiviLivraison = new SuiviHoraire(commande, 0, System.DateTime.Now, Auth.Usager.Id, instAss.NoReference, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, instAss.NoClient), instAss.IdUsagerVendeur, instOccVendeur.IdFournService, instOccVendeur.Statut, instOccVendeur.Date, instAss.TypeDAssignation, instAss.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.transaction);
            }

            // Everything below uses livr.IdLivraison, which depends on this insert.
            livr.Insert(commande);

            if (Singleton.GetInstance.GetEasyPostActif)
            {
                // An empty tracking record is created for each slip when that feature is active.
                var ep = new Livraisons.EasyPost(livr.IdLivraison, "", "", "", default, default, 0, default, default, default, default, default);
                ep.Insert(commande);
            }

            // Envoi notification si c'est une occurrence
            if (livr.IdOccurence > 0)
            {
                // The assignment is read back through the occurrence so the notification uses the
                // stored reference number.
                var occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande, livr.IdOccurence);
                if (occ != null)
                    instAss = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(commande, occ.Id);

                var notif = new Notification();
                notif.AUsager = 0;
                notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                // The message reads the occurrence's date. The same date becomes the planned date.
                notif.Commentaire = Langue.IsAnglais() ? "A new delivery, dated " + occ.Date.ToLongDateString() + " has been booked to the schedule" : "Une nouvelle livraison en date du " + occ.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                notif.commentaireGlobal = "";
                notif.Date = System.DateTime.Now;
                notif.DeUsager = Auth.Usager.Id;
                notif.numReference = instAss.NoReference;
                notif.typeNotification = Notification.TypeNotification.nouvellelivraison;
                notif.IdSuccursale = Auth.IdSuccursale;
                notif.datePrevue = occ.Date;

                notif.Insert2(commande);
            }


            // 5 . ajout des details a la livraison
            foreach (VmLivraison det in lstALivrer)
            {
                // Si c'est une livraison venant de l'installation détaillée, de l'appel de service ou de la commande du poseur
                if (det.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
                {
                    // Header lines are not written to the work order.
                    if (det.TypeDeLigne == VmLivraison.TypeLigne.entete)
                    {
                        continue;
                        // ssi l'entête est avant un spécifique, inutile de l'insérer dans le bon de travail car elle n'y est pas comme telle comme dans le bon de livraison
                    }

                    // The line id goes into the detailed-installation column or the
                    // installation-control column depending on the source. The other column gets
                    // 0.
                    var ligneTrans = new Transaction.BonDeTravail(0, livr.IdLivraison, det.LivraisonVentile == VmLivraison.Detaille.installationDetaille ? det.IdLigneTransaction : 0, det.LivraisonVentile == VmLivraison.Detaille.controleInstallation ? det.IdLigneTransaction : 0);
                    // The quantity to deliver is the shipped quantity entered on the line, or 0
                    // when none was entered.
                    ligneTrans.QteALivrer = det.QteExp.HasValue ? det.QteExp.Value : decimal.Zero;
                    ligneTrans.IdLivraison = livr.IdLivraison;
                    ligneTrans.InsertQteALivrer2(commande);

                    if (ligneTrans.IdDetailInstallation > 0)
                    {
                        // [e] On met à jour la qté a livrer dans la liste des VmLivraison
                        det.QteALiv = det.QteComm - Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParInsDetaille(commande, ligneTrans.IdDetailInstallation);
                    }
                    else if (ligneTrans.IdDetailControle > 0)
                    {

                        // [e] On met à jour la qté a livrer dans la liste des VmLivraison
                        det.QteALiv = det.QteComm - Singleton.GetInstance.GetDatabase2.GetLivraison.GetQteLivreParControleIns(commande, ligneTrans.IdDetailControle);
                    }

                    // [e] On met a fonction la propriété IdLigneTransaction de la fonction VmLivraison pour pouvoir créer une nouvelle livraison automatiquement, faut mettre la propriété BonDeTravail.IdBonDeTravail
                    det.IdLigneTransaction = ligneTrans.IdBonDeTravail;
                }
                else
                {

                    Transaction.Detail detTrans = Singleton.GetInstance.GetDatabase2.GetFacturation .GetDetailParId(commande, det.IdLigneTransaction);
                    Produit produit = null;
                    Categories cat = null;
                    if (detTrans.IdProduit.HasValue)
                        produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, detTrans.IdProduit.Value);
                    if (produit != null)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                    // A line with no category, or with a category that has no reservation mode and
                    // is neither a service nor outside inventory management, is shipped in full on
                    // a detail with no location (-1).
                    if (cat == null || cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                    {
                        // ' le produit n'est pas gérer en stock, on va créer une détail livraison sur le n° 0

                        var detLiv = new LivraisonsLocalisation(livr.IdLivraison, detTrans.IdLigneTransaction, -1);
                        detLiv.DetailCoupe = detTrans.Note;
                        detLiv.Pieces = detTrans.Piece;
                        // Shipped now = sold minus already shipped. Example: sold 5 and shipped 2
                        // ships 3.
                        detLiv.QteLivree = (detTrans.QteVendue.HasValue ? detTrans.QteVendue.Value : decimal.Zero) - (detTrans.QteExpedie.HasValue ? detTrans.QteExpedie.Value : decimal.Zero);
                        detLiv.Insert2(commande);

                        if (!detTrans.QteExpedie.HasValue)
                            detTrans.QteExpedie = decimal.Zero;
                        // The stored shipped quantity is updated so this line does not show as
                        // outstanding in the check below.
                        detTrans.QteExpedie = detTrans.QteExpedie + detLiv.QteLivree;
                        detTrans.UpdateExpedie2(commande);

                        // Suivi
                        var suiv = new SuiviTransaction.Detail(DateTime.Now, detTrans.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.livraison, transactionEnCours.IdSuccursale, detTrans.IdTransaction, commande);
                        suiv.ValeurModifie = Convert.ToDecimal(detLiv.QteLivree);
                        suiv.Insert2(commande);
                    }
                    // ssi la catégorie est un service
                    else if (cat != null)
                    {
                        if (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                        {
                            var frm = new frmBonPreparation();
                            var serviceCommandee = new List<VmLivraison>();
                            // Fills serviceCommandee with the service lines to ship. Each one is
                            // recorded at its own stock location.
                            frm.GetDetailAutomatiqueServiceCommande(commande, detTrans, det, ref serviceCommandee);
                            // Ajout automatique de la livraison pour chaque détail de service commandé
                            foreach (VmLivraison p in serviceCommandee)
                            {
                                LocalisationStock locStock = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(commande, p.IdLocStock);
                                EnregistrerDtlLivraisonServiceCommande(commande, livr, p.QteALiv.GetValueOrDefault(), detTrans, locStock, produit, locStock.idLocalisation);
                            }

                            // Services are handled in full here and skip the location selection
                            // below.
                            continue;
                        }
                    }

                    // ' ssi le produit est prépocessé par les localisations via le prog. Soci
                    if (lstLocalisationSelectionne.ContainsKey(detTrans.IdLigneTransaction))
                    {
                        foreach (frmSelectionnerLocalisation.Selection itm in lstLocalisationSelectionne[detTrans.IdLigneTransaction])
                        {
                            LocalisationStock locStock = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, itm.IdLocalisation, itm.IdStock);
                            if (cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee)
                                // ' ajout du détail de l'info de la livraison, le proc va # puis faire une mise a jour
                                EnregistrerDtlLivraison(commande, livr, itm.Quantite, detTrans, locStock, produit, itm.IdLocalisation);
                            else
                                // Ajout automatique de la livraison pour chaque détail de service commandé
                                EnregistrerDtlLivraisonServiceCommande(commande, livr, itm.Quantite, detTrans, locStock, produit, itm.IdLocalisation);
                        }
                    }
                }
            }

            // verification des articles non livréS dans leurs totalitées
            string strMsgVerif = string.Empty;
            // The second pass re-reads each line after the inserts, so the shipped quantities
            // already include this slip.
            foreach (VmLivraison det in lstALivrer)
            {
                // Si c'est une livraison venant de l'installation détaillée, de l'appel de service ou de la commande du poseur
                if (det.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
                {
                    if (det.TypeDeLigne == VmLivraison.TypeLigne.entete)
                    {
                        continue;
                    }
                }
                else 
                {
                    Transaction.Detail detTrans = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, det.IdLigneTransaction);
                    Produit produit = null;
                    Categories cat = null;
                    if (detTrans.IdProduit.HasValue)
                        produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, detTrans.IdProduit.Value);
                    if (produit != null)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                    if (cat == null || cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                    {
                        continue;
                    }
                    else if (cat != null)
                    {
                        if (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                        {
                            continue;
                        }
                    }
                    // Any stocked line still sold above shipped is listed by line number, product
                    // number and description.
                    if( detTrans.QteVendue.GetValueOrDefault() > detTrans.QteExpedie.GetValueOrDefault())
                    {
                        strMsgVerif += "L" + detTrans.Ligne.ToString() + " : " + produit.numero + " - " + detTrans.Description + Environment.NewLine;
                    }
                }
            }

            // Warehouse pickup slips also send the pickup notification.
            if (typeLivraison == Livraisons.TypeLivraison.remisParEntrepot) Methodes.EnvoyerNotificationNouvelleCueilletteEntrepot(commande, livr.Numero);
            string msg = "Le bon de préparation #" + livr.Numero + " a été généré";
            if (Langue.IsAnglais()) msg = "The preparation slip #" + livr.Numero + " has been generated";
            if (!String.IsNullOrWhiteSpace(strMsgVerif))
            {
                msg += (Langue.IsAnglais() ? ", but the following items are not fully prepared" : ", mais les produits suivants ne sont pas préparés au complet") + Environment.NewLine + Environment.NewLine + strMsgVerif;
            }
            MessageBox.Show(msg, "Attention");
        }

        private void ChangerTitreSurSelectionLivraison()
        {
            // The labels switch to "selected" wording when at least one line is marked for
            // delivery.
            if (lstDetail != null && lstDetail.Count(d => d.Livrer == true) > 0)
            {
                if (Langue.IsAnglais())
                {
                    qitmPreparer.Title = "Prepare selected items";
                    qitmCueilletteEntrepotAuto.Title = "Pick up selected items";
                    qitmLivraisonAuto.Title = "Ship selected items";
                }
                else
                {
                    qitmPreparer.Title = "Préparer les lignes sélectionnées";
                    qitmCueilletteEntrepotAuto.Title = "Ramasser les lignes sélectionnées";
                    qitmLivraisonAuto.Title = "Livrer les lignes sélectionnées";
                }
            }

            else
            {
                if (Langue.IsAnglais())
                {
                    qitmPreparer.Title = "Prepare all";
                    qitmCueilletteEntrepotAuto.Title = "Immediate pick up";
                    qitmLivraisonAuto.Title = "Ship all";
                }
                else
                {
                    qitmPreparer.Title = "Préparer tout";
                    qitmCueilletteEntrepotAuto.Title = "Cueillette immédiate";
                    qitmLivraisonAuto.Title = "Livrer tout";
                }
            }
        }

        private void MsgErreurSynchroVersShopify()
        {
            string msg;
            if (Langue.IsAnglais())
                msg = "Unable to sync to Shopify. If the problem persists, please contact Rensatix technical support.";
            else
                msg = "Impossible de synchroniser vers Shopify. Si le problème persiste, svp communiquer avec le support technique Rensatix.";

            MessageBox.Show(msg, "Attention");
        }

        /// <summary>
        /// Sets only the text for the caller to show or combine.
        /// </summary>
        private void MsgErreurSynchroVersShopify(ref string msg)
        {
            if (Langue.IsAnglais())
                msg = "Unable to sync to Shopify. If the problem persists, please contact Rensatix technical support.";
            else
                msg = "Impossible de synchroniser vers Shopify. Si le problème persiste, svp communiquer avec le support technique Rensatix.";
        }

        /// <summary>
        /// Loads the payment methods for the selected receivable. When nothing is selected the list
        /// is emptied.
        /// </summary>
        private void ChargerModePaiement(MySqlCommand commande)
        {
            if (cmbRecevable.SelectedIndex > -1 && cmbRecevable.SelectedValue != null)
            {
                var idRecevable = System.Convert.ToInt32(cmbRecevable.SelectedValue);
                cmbModePaiement.DataSource = null;
                var lstMode = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstModePaiementParIdRec(idRecevable, true);
                chkPaiementMoto.Visible = false;
                var ajouterModePaiementLibre = false;

                // The MOTO checkbox is shown only when a terminal is selected.
                int idTerminal = System.Convert.ToInt32(cmbTerminalPaiement.SelectedValue);
                if (idTerminal > 0)
                {
                    var terminal = Singleton.GetInstance.GetDatabase.GetPOS.GetTerminalParIdTerminal(idTerminal);
                    // For this terminal type, when no card or debit method is free of a card type,
                    // those methods are replaced by a single "credit / debit" entry with id 0.
                    if (lstMode.Count(p => (p.TypeModePaiement == RENSATIX.Comptabilite.ModePaiement.Type.carteCredit | p.TypeModePaiement == RENSATIX.Comptabilite.ModePaiement.Type.debitPreAutorise | p.TypeModePaiement == RENSATIX.Comptabilite.ModePaiement.Type.paiementDirect) && p.TypeDeCarte == RENSATIX.Comptabilite.ModePaiement.TypeDeCarte.na) == 0 && terminal != null && terminal.TypeTerminal == RENSATIX.Entites.TerminalPaiement.Type.pandapay)
                    {
                        // ' retirer les cartes de crédit et les debits car elle ne sont pas en lien avec des types de carte avec la vraie terminal de PP
                        lstMode.RemoveAll(p => p.TypeModePaiement == RENSATIX.Comptabilite.ModePaiement.Type.carteCredit || p.TypeModePaiement == RENSATIX.Comptabilite.ModePaiement.Type.debitPreAutorise || p.TypeModePaiement == RENSATIX.Comptabilite.ModePaiement.Type.paiementDirect);

                        // ' ajout d'un mode de paiement libre "CARTE DE CRÉDIT"
                        var modePaiementLibre = new RENSATIX.Comptabilite.Recevable.ModePaiement(0, idRecevable, 0, Langue.IsAnglais() ? "CREDIT / DEBIT" : "CRÉDIT / DÉBIT", "", "", true,
                        RENSATIX.Comptabilite.ModePaiement.Type.carteCredit, RENSATIX.Comptabilite.ModePaiement.TypeDeCarte.visa, null);
                        lstMode.Insert(0, modePaiementLibre);
                        // Sorted by name, so the free entry is not necessarily first. It is found
                        // by value below, not by position.
                        lstMode = lstMode.OrderBy(m => m.NomModePaiement).ToList();
                        ajouterModePaiementLibre = true;
                    }
                    chkPaiementMoto.Visible = true;
                }

                cmbModePaiement.DisplayMember = "ComboBoxDisplayMember";
                cmbModePaiement.ValueMember = "IdModePaiement";
                cmbModePaiement.DataSource = lstMode;
                if (ajouterModePaiementLibre)
                    cmbModePaiement.SelectedValue = 0;
                // le mode libre a ID 0, il est ajouté dans le lstMode dans la proc ci-dessus 
                else
                    cmbModePaiement.SelectedIndex = -1;
            }
            else
            {
                cmbModePaiement.DataSource = null;
            }
        }

        private void DesactiverFonctionsPourClientLitePos()
        {
            // Only turns features off. Nothing here turns them back on.
            if(Singleton.GetInstance.GetClientLitePOS)
            {
                qitmCommandePoseur.Enabled = false;
                tabAppelService.TabVisible = false;
                qitmRetrograder.Enabled = false;
                qitmCopierSoumission.Enabled = false;
                qitmSupprimerPriorite.Visible = false;
                qitmSupprimerLignesDetail.Enabled = false; 
            }
        }

        /// <summary>
        /// Releases, or adjusts, the stock priority held for one line in the current transaction's
        /// branch. Lines with no sold quantity are left unchanged.
        /// </summary>
        private void SupprimerPrioriteLigne(MySqlCommand commande, Transaction.Detail dtl)
        {
            if(!dtl.QteVendue.HasValue) return;

            // The target reservation for the line is zero, so the guard below returns early when
            // nothing is reserved, and otherwise the newQte == 0 branch drops the whole priority.
            decimal newQte = 0;

            // On ne fait rien si la quantité à compléter atteint déjà le maximum ou si la qté n'a pas changé ou si la qté a mis à 0 et qu'il n'y a pas de priorité
            if (newQte < 0 || newQte > (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0)) || newQte == (dtl.QteReserve.HasValue ? dtl.QteReserve.Value : 0) || (!dtl.IdStock.HasValue))
                return;
            var prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande,(int)dtl.IdProduit);
            var cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            if (newQte == 0)
            {
                dtl.DeletePriorite2(commande, (int)dtl.IdStock,transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                // Stock is detached from the line only for categories that reserve on available
                // quantity and only while nothing has shipped, so shipped lines keep their stock
                // link.
                if (cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible & dtl.QteExpedie.GetValueOrDefault() <= 0)
                    dtl.RemoveStock2(commande);
            }
            else
            {
                var infoInv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande,(int)dtl.IdStock, transactionEnCours.IdSuccursale, true);
                var stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, (int)dtl.IdStock);
                // On diminue
                if (newQte < (dtl.QteReserve.HasValue ? dtl.QteReserve.Value : 0))
                {
                    // Only the surplus is released. Example: reserved 5 and target 2 deletes a
                    // priority of 3.
                    decimal qtePriDelete = (dtl.QteReserve.HasValue ? dtl.QteReserve.Value : 0) - newQte;
                    if (qtePriDelete > 0)
                        dtl.DeletePriorite2(commande, stock.id, qtePriDelete, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                }
                // On augmente
                else if (newQte > (dtl.QteReserve.HasValue ? dtl.QteReserve.Value : 0))
                {
                    decimal diff = newQte - (dtl.QteReserve.HasValue ? dtl.QteReserve.Value : 0);
                    if (diff > 0 && infoInv.disponible > 0)
                    {
                        // Il faut savoir combien on peut enregistrer dans la disponible de l'inventaire
                        decimal qteAPriorite = 0;
                        // The new priority is capped by what inventory has available. Example:
                        // diff 4 with 10 available records 4; diff 4 with 1 available records 1
                        // and leaves 3 unreserved.
                        if (infoInv.disponible > diff)
                        {
                            qteAPriorite = diff;
                            diff = 0;
                        }
                        else
                        {
                            qteAPriorite = infoInv.disponible;
                            diff -= infoInv.disponible;
                        }
                        Methodes.EnregistrerPriorite2(commande,dtl.IdLigneTransaction, qteAPriorite, (int)dtl.IdStock, transactionEnCours.IdSuccursale, transactionEnCours.Reference);
                    }
                    // Clears the cached per-branch reserved quantities after a reservation change
                    // so they are not reused.
                    QteReserveParSucc = null;
                }
            }
            // The line's reservation is set to the target even when less could be reserved because
            // availability was short.
            dtl.QteReserve = newQte;
        }

    }
}
