/*
 * Saves the delivery or preparation slip shown on the form, in one database pass. It first
 * resolves the supplier numbers kept as semicolon-separated text in two label tags. When the form
 * was opened for a delivery, it checks the dates, the service provider, blocked schedule slots,
 * supplier availability, an authorization prompt and items reserved on order, and any failed check
 * returns false before anything is written. Inside a single transaction it then either creates a
 * Livraisons record or updates the existing one, rebuilds its supplier links and attaches it to
 * the routing details of its occurrences. The form field idLivraison carries the saved id, so the
 * routing step and any later save see the new record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;

using System.Net.Http;
using MySqlConnector;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using System.Reflection;               // Les infos sur les DLL

using RENSATIX.Entites;
using static RENSATIX.Entites.Projet;
using RENSATIX.VirtualMode;
using RENSATIX.Impression;

                // ControlesRensatix.dll
using ControlesRensatix;       // ControlesRensatix.dll
                 // Impression
using Interfaces;               // Interfaces.dll
using RENSATIX.Comptabilite;
using ShopifySync;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

// ********************************************************************************
// Bon de préparation
// ********************************************************************************

namespace RENSATIX
{
    public partial class frmBonPreparation : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Returns true only after the transaction has committed and the menus have been updated.
        /// It returns false when a validation fails, when authorization is refused or when the user
        /// chooses to change priorities; in those cases nothing has been written.
        /// </summary>
        private bool Enregistrer()
        {
            // The connection wrapper is disposed when this using block ends. Most early returns
            // below also close and dispose it themselves before showing a modal message, so the
            // connection is not held open while the user reads it.
            using (Connexion opencnn = new Connexion(true))
            {
                // Ouverture 
                opencnn.MySqlCommande.Connection.Open();

                // One command object serves every lookup and write. Once the transaction is
                // assigned to it further down, every insert and update made through it joins that
                // transaction.
                var command = opencnn.MySqlCommande;

                // Delivery suppliers (livreurs) are linked to the delivery as FournisseurService
                // rows of type fournisseurAdditionnelle, while service providers are linked with
                // type defaut.
                List<Comptabilite.Fournisseur> lstFourLivreur = new List<Fournisseur>();
                List<Comptabilite.Fournisseur> lstFourService = new List<Fournisseur>();

                // Récupération des fournisseurs livreur
                if (lblLivreur.Tag != null && lblLivreur.Tag.GetType() == typeof(string))
                {
                    // The tag holds supplier numbers separated by ';'. For example "12;34;" splits
                    // into "12", "34" and "". The empty piece is skipped below, and a number with
                    // no matching supplier is dropped. A tag that is not a string is ignored,
                    // which leaves the list empty.
                    foreach (string numcourant in ((string)lblLivreur.Tag).Trim().Split(';'))
                    {
                        if (string.IsNullOrWhiteSpace(numcourant)) continue;
                        // This lookup runs before the transaction starts, so it reads committed
                        // data only.
                        Comptabilite.Fournisseur fourn = Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(command, numcourant);
                        if (fourn != null) lstFourLivreur.Add(fourn);
                    }
                }

                // Récupération des fournisseurs service
                if (lblFournisseurService.Tag != null && lblFournisseurService.Tag.GetType() == typeof(string))
                {
                    // The service-provider tag is parsed the same way as the delivery-supplier
                    // tag. With a single resolved provider, its id is also stored directly on the
                    // delivery further down.
                    foreach (string numcourant in ((string)lblFournisseurService.Tag).Trim().Split(';'))
                    {
                        if (string.IsNullOrWhiteSpace(numcourant)) continue;
                        Comptabilite.Fournisseur fourn = Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(command, numcourant);
                        if (fourn != null) lstFourService.Add(fourn);
                    }
                }

                // Every validation before the transaction runs only when the form was opened for a
                // delivery. Other callers go straight to saving.
                if (appelePar == AppelePar.livraison)
                {

                    DateTime? dateInstallation = null;
                    DateTime? dateLivraison = null;

                    // Text that cannot be parsed is caught and left as null, so a malformed date
                    // gets the same message as an empty one. lblDateIns2 holds the main date for
                    // every delivery type.
                    try { if (!string.IsNullOrWhiteSpace(lblDateIns2.Text)) dateInstallation = Convert.ToDateTime(lblDateIns2.Text); } catch (FormatException) { }
                    try { if (!string.IsNullOrWhiteSpace(lblDateLivraison2.Text)) dateLivraison = Convert.ToDateTime(lblDateLivraison2.Text); } catch (FormatException) { }

                    // The wording depends on the type. A plain delivery asks for a delivery date,
                    // the two pickup types ask for a pickup date, and every other type asks for an
                    // installation date.
                    if (dateInstallation == null)
                    {
                        string errorText = "";

                        if (typeLivraisonEnCours == Livraisons.TypeLivraison.livraison)
                            errorText = (Langue.IsAnglais() ? "You must select a delivery date" : "Vous devez sélectionner une date de livraison");
                        else if (typeLivraisonEnCours == Livraisons.TypeLivraison.cueilletteUlterieur ||
                                 typeLivraisonEnCours == Livraisons.TypeLivraison.rammasseChezFournisseur)
                            errorText = (Langue.IsAnglais() ? "You must select a pickup date" : "Vous devez sélectionner une date de cueillette");
                        else
                            errorText = (Langue.IsAnglais() ? "You must select an installation date" : "Vous devez sélectionner une date d'installation");

                        opencnn.MySqlCommande.Connection.Close();
                        opencnn.Dispose();

                        MessageBox.Show(errorText, "Attention");
                        return false;
                    }

                    // The separate delivery date is only required when its label is visible. That
                    // is the case for types that show a delivery leg apart from the installation.
                    if (lblDateLivraison2.Visible && dateLivraison == null)
                    {
                        string errorText = (Langue.IsAnglais() ? "You must select a delivery date" : "Vous devez sélectionner une date de livraison");

                        opencnn.MySqlCommande.Connection.Close();
                        opencnn.Dispose();

                        MessageBox.Show(errorText, "Attention");
                        return false;
                    }

                    // Installation and delivery-before-installation need at least one resolved
                    // service provider, because the installation leg is booked against it.
                    if (appelePar == AppelePar.livraison &&
                        (typeLivraisonEnCours == Livraisons.TypeLivraison.installation || typeLivraisonEnCours == Livraisons.TypeLivraison.livraisonAvantInstallation))
                    {
                        if (lstFourService.Count <= 0)
                        {
                            string errorText = (Langue.IsAnglais() ? "You must select a service provider" : "Vous devez sélectionner un fournisseur de service");
                            MessageBox.Show(errorText, "Attention");
                            return false;
                        }
                    }

                    // Validation de si on peut inscrire l'heure ou non
                    if (action == Action.creation && (idOccurenceInstallation <= 0 || idOccurenceLivraison <= 0))
                    {
                        // Ceci veut dire que c'est une création et pas une modification
                        // On regarde si on peut rendre cette date en cours
                        InstallationAssignation.Type? typeAssignationLivraison = null;
                        // These checks run only on creation when at least one occurrence is not
                        // yet linked. Each later check skips a leg whose occurrence id is already
                        // above zero.
                        InstallationAssignation.Type? typeAssignationInstallation = null;

                        // The switch maps the delivery type to the assignment kind checked against
                        // blocked schedule slots. Only livraisonAvantInstallation sets both legs.
                        // remisParVous, remisParEntrepot and rammasseChezFournisseur have no case,
                        // so both stay null and no blocked-slot check runs for them.
                        switch (typeLivraisonEnCours)
                        {
                            case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                                typeAssignationInstallation = InstallationAssignation.Type.cueillette;
                                break;

                            case Entites.Livraisons.TypeLivraison.installation:
                                typeAssignationInstallation = InstallationAssignation.Type.installation;
                                break;

                            case Entites.Livraisons.TypeLivraison.livraison:
                                typeAssignationInstallation = InstallationAssignation.Type.livraison;
                                break;

                            case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                                typeAssignationLivraison = InstallationAssignation.Type.livraison;
                                typeAssignationInstallation = InstallationAssignation.Type.installation;
                                break;
                        }

                        // Users holding the ForcerAssignationBloque permission skip both the
                        // blocked-slot checks and the supplier-availability checks.
                        if (!Auth.Usager.Permissions.ForcerAssignationBloque)
                        {
                            // Permissions de forcer assignation bloqué
                            if (idOccurenceLivraison <= 0 && typeAssignationLivraison != null)
                            {
                                // Check l'assignation si heure bloqué
                                if (Entites.Singleton.GetInstance.GetDatabase2.GetAgendaBloquer.Bloquer(command, Convert.ToDateTime(lblDateLivraison2.Text), (InstallationAssignation.Type)typeAssignationLivraison))
                                {
                                    // The message names the suspended assignment kind through
                                    // GetTypeToString. The delivery leg is tested against
                                    // lblDateLivraison2.
                                    string errorText = (Langue.IsAnglais() ? "You can not add to the schedule since " + Entites.InstallationAssignation.GetTypeToString((InstallationAssignation.Type)typeAssignationLivraison) + " are suspended" : "Vous ne pouvez pas ajouter à l'horaire puisque les " + Entites.InstallationAssignation.GetTypeToString((InstallationAssignation.Type)typeAssignationLivraison) + " sont suspendu(es)");

                                    opencnn.MySqlCommande.Connection.Close();
                                    opencnn.Dispose();

                                    MessageBox.Show(errorText, "Attention");
                                    return false;
                                }
                            }

                            // The installation leg, or the only leg for single-leg types, is
                            // tested against the main date in lblDateIns2.
                            if (idOccurenceInstallation <= 0 && typeAssignationInstallation != null)
                            {
                                // Check l'assignation si heure bloqué
                                if (Entites.Singleton.GetInstance.GetDatabase2.GetAgendaBloquer.Bloquer(command, Convert.ToDateTime(lblDateIns2.Text), (InstallationAssignation.Type)typeAssignationInstallation))
                                {
                                    string errorText = (Langue.IsAnglais() ? "You can not add to the schedule since " + Entites.InstallationAssignation.GetTypeToString((InstallationAssignation.Type)typeAssignationInstallation) + " are suspended" : "Vous ne pouvez pas ajouter à l'horaire puisque les " + Entites.InstallationAssignation.GetTypeToString((InstallationAssignation.Type)typeAssignationInstallation) + " sont suspendu(es)");

                                    opencnn.MySqlCommande.Connection.Close();
                                    opencnn.Dispose();

                                    MessageBox.Show(errorText, "Attention");
                                    return false;
                                }
                            }
                        }

                        // Gestion des disponibilités des fournisseurs
                        if (!Auth.Usager.Permissions.ForcerAssignationBloque)
                        {
                            // Permissions de forcer assignation bloqué
                            if (idOccurenceLivraison <= 0)
                            {
                                if (lstFourLivreur != null)
                                {
                                    // Check l'assignation si heure bloqué
                                    foreach (Fournisseur frnLivreur in lstFourLivreur)
                                    {
                                        // Each delivery supplier is checked against the delivery
                                        // date. The first one found unavailable stops the save,
                                        // and its name appears in the message.
                                        if (Disponibilite.EstNonDisponibleEtHoraireBloque(frnLivreur.IdFournisseur, Convert.ToDateTime(lblDateLivraison2.Text)))
                                        {
                                            string errorText = (Langue.IsAnglais() ? "You can not add to the schedule because " + Methodes.ToLowerFirstLetterCapitalize(frnLivreur.Nom) + " is unavailable" : "Vous ne pouvez pas ajouter à l'horaire car " + Methodes.ToLowerFirstLetterCapitalize(frnLivreur.Nom) + " est non disponible");

                                            opencnn.MySqlCommande.Connection.Close();
                                            opencnn.Dispose();

                                            MessageBox.Show(errorText, "Attention");
                                            return false;
                                        }
                                    }
                                }
                            }

                            if (idOccurenceInstallation <= 0)
                            {
                                if (lstFourService != null)
                                {
                                    // Check l'assignation si heure bloqué
                                    foreach (Fournisseur frnService in lstFourService)
                                    {
                                        // Service providers are checked against the main
                                        // (installation) date rather than the delivery date.
                                        if (Disponibilite.EstNonDisponibleEtHoraireBloque(frnService.IdFournisseur, Convert.ToDateTime(lblDateIns2.Text)))
                                        {
                                            string errorText = (Langue.IsAnglais() ? "You can not add to the schedule because " + Methodes.ToLowerFirstLetterCapitalize(frnService.Nom) + " is unavailable" : "Vous ne pouvez pas ajouter à l'horaire car " + Methodes.ToLowerFirstLetterCapitalize(frnService.Nom) + " est non disponible");

                                            opencnn.MySqlCommande.Connection.Close();
                                            opencnn.Dispose();

                                            MessageBox.Show(errorText, "Attention");
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //Autoriser la modification
                    if (frmAutorisation.Autoriser("FactureBonDeLivraison", "") == false)
                    {
                        // If authorization is refused, the save is cancelled. This prompt is
                        // reached for both creation and modification.
                        opencnn.MySqlCommande.Connection.Close();
                        opencnn.Dispose();
                        return false;
                    }

                    // Validation produit en commande
                    if (action == Action.creation && idLivraison <= 0)
                    {
                        // The rows counted are detail rows that are reserved on order while stock
                        // is on hand. This is tested only for a first creation, since idLivraison
                        // is still zero or less.
                        if (lstDetails.Count(d => d.TypeDeLigne == VmLivraison.TypeLigne.detail &&
                                                    d.ReserveEnCommande == true &&
                                                    d.InventaireEnMain == true) > 0)
                        {
                            string strMessage1 = "Certains produits sont résevés en commande. Désirez-vous modifier votre priorité?";
                            if (Langue.IsAnglais())
                                strMessage1 = "Some items are reserved on order. Would you like to change your priority?";

                            // Answering Yes cancels the save and opens the priority editor on the
                            // first matching row, so the user saves again afterwards. Answering No
                            // continues the save unchanged.
                            if (MessageBox.Show(strMessage1, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                            {

                                opencnn.MySqlCommande.Connection.Close();
                                opencnn.Dispose();

                                VmLivraison drLiv = (VmLivraison)lstDetails
                                                        .First(d => d.TypeDeLigne == VmLivraison.TypeLigne.detail &&
                                                                    d.ReserveEnCommande == true &&
                                                                    d.InventaireEnMain == true);

                                // The grid row is found from the item's position in lstDetails, so
                                // this relies on the list and the dgvDetail rows being in the same
                                // order.
                                dgvDetail.Rows[lstDetails.IndexOf(drLiv)].Cells[ColDescription.Index].Selected = true;

                                mnuModifierPriorite_Click(null, null);

                                return false;
                            }
                        }
                    }
                }

                // Changemnt de curseur
                this.Cursor = Cursors.AppStarting;

                // Début de la transaction
                using (var transaction = command.Connection.BeginTransaction())
                {
                    // After this assignment every call made through command runs inside the
                    // transaction. If an exception leaves the using block before Commit, disposing
                    // the transaction rolls the writes back.
                    command.Transaction = transaction;

                    Entites.Livraisons o = null;

                    // A new delivery gets the next number for this transaction and a starting
                    // status id. The two hand-over types (remisParVous, remisParEntrepot) use
                    // GetIdInstallationComplete; every other type uses GetIdInstallationBLPrepare.
                    if (idLivraison == 0)
                    {
                        if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous || typeLivraisonEnCours == Livraisons.TypeLivraison.remisParEntrepot)
                            o = new Entites.Livraisons(0, idTransac, Livraisons.GetProchainNumLivraison(command, idTransac), Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdInstallationComplete(command), typeLivraisonEnCours);
                        else
                            o = new Entites.Livraisons(0, idTransac, Livraisons.GetProchainNumLivraison(command, idTransac), Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetIdInstallationBLPrepare(command), typeLivraisonEnCours);
                    }
                    else
                        o = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(command, idLivraison);

                    // These snapshots are taken before the form values overwrite the record. The
                    // modification branch compares them to decide whether the schedule links must
                    // be rebuilt.
                    int idFourInitial = o.IdFournService;
                    DateTime dateInitial = o.Date;
                    Livraisons.TypeLivraison typeLivraisonInitial = o.TypeDeLivraison;

                    // Only a single provider is stored on the delivery itself. With zero or with
                    // several, for example two, IdFournService becomes 0, and the full list lives
                    // only in the FournisseurService rows.
                    if (lstFourService.Count == 1)
                        o.IdFournService = lstFourService[0].IdFournisseur;
                    else
                        o.IdFournService = 0;

                    o.IdSuccursale = idSuccursale;
                    // The main date always comes from lblDateIns2. The separate delivery date
                    // stays on the form and is used below only to compare ship dates.
                    o.Date = Convert.ToDateTime(lblDateIns2.Text);
                    // ModeDeLivraison is reset to 0 on every save.
                    o.ModeDeLivraison = 0;
                    o.Commentaire = txtCommentaire.Text.Trim();
                    o.DocRemis = chkDocRemisPoseur.Checked;
                    o.MaterielSurPlace = chkMaterielRemisSurPlace.Checked;
                    o.TypeDeLivraison = typeLivraisonEnCours;
                    o.NbreUnites = txtNbreUnites.Text;
                    o.Etages = txtEtages.Text;
                    o.HeuresReserveAscenceur = txtHeuresReserve.Text;

                    // Ajout du commentaire dans le détail routage
                    if (o.IdLivraison > 0)
                    {
                        // Ajout du commentaire dans le routage
                        Routage.Detail drt = Singleton.GetInstance.GetDatabase2.GetRoutage.GetRoutageDetailParIdLivraison(command, o.IdLivraison, Singleton.GetInstance.LstStatutInstallation);
                        // For an existing delivery, the routing detail's comment is rewritten only
                        // when it differs from the form. This keeps both comments in step without
                        // an unnecessary update.
                        if (drt != null && drt.Commentaire != txtCommentaire.Text.Trim())
                        {
                            drt.Commentaire = txtCommentaire.Text.Trim();
                            drt.Update(command);
                        }
                    }

                    // The transaction record loaded here is handed to LierALhoraire, which links
                    // the delivery to the schedule.
                    Transaction ta = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(command, idTransac);

                    // On creation, LierALhoraire runs before Insert. It receives the delivery by
                    // ref and can set its occurrence ids, which Insert then saves. Its boolean
                    // result decides below whether a new-delivery notification is posted.
                    if (idLivraison == 0)
                    {
                        // Liens sur les horaires
                        bool livraisonAjouter = LierALhoraire(command, ta, ref o, lstFourService, lstFourLivreur, typeLivraisonEnCours);

                        // Insertion de la livraison
                        o.Insert(command);


                        // Ajout de l'easy post
                        if (Entites.Singleton.GetInstance.GetEasyPostActif)
                        {
                            // When the feature is active, an empty shipping row is added with
                            // default values. It is keyed by the new IdLivraison, so it must
                            // follow Insert.
                            Entites.Livraisons.EasyPost ep = new Entites.Livraisons.EasyPost(o.IdLivraison, "", "", "", false, false, 0, null, null, null, null, null);
                            ep.Insert(command);
                        }

                        // Insertion des fournisseurs service dans la livraison
                        foreach (Fournisseur f in lstFourService)
                        {
                            // Every resolved service provider gets its own link row of type
                            // defaut, even when a single provider was also stored in
                            // IdFournService.
                            Entites.Livraisons.FournisseurService itemLivraisonFS = new Entites.Livraisons.FournisseurService(o.IdLivraison, f.IdFournisseur, Entites.Livraisons.FournisseurService.Type.defaut);
                            itemLivraisonFS.Insert(command);
                        }

                        // Insertion des fournisseurs livreurs dans la livraison
                        foreach (Fournisseur f in lstFourLivreur)
                        {
                            // Delivery suppliers go into the same link table with type
                            // fournisseurAdditionnelle, which keeps them apart from the service
                            // providers.
                            Entites.Livraisons.FournisseurService itemLivraisonFS = new Entites.Livraisons.FournisseurService(o.IdLivraison, f.IdFournisseur, Entites.Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                            itemLivraisonFS.Insert(command);
                        }

                        // Ajout une notification seulement s'il s'agit d'une livraison
                        if (livraisonAjouter == false &&
                                 typeLivraisonEnCours == Livraisons.TypeLivraison.livraison)
                        {
                            // A notification is posted only when LierALhoraire returned false and
                            // the delivery has an occurrence. A plain delivery uses IdOccurence.
                            if (o.IdOccurence > 0)
                            {
                                // La livraison à été ajouté à l'horaire
                                InstallationOccurence occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(command, o.IdOccurence);
                                InstallationAssignation ass = null;
                                if (occ != null)
                                    ass = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(command, occ.Id);

                                // The notification goes to the responsableSuiviLivraison group
                                // rather than to one user, since AUsager is 0. Its reference
                                // number comes from the occurrence's assignment.
                                Notification notif = new Notification();
                                notif.AUsager = 0;
                                notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                                if (Langue.IsAnglais())
                                    notif.Commentaire = "A new delivery, dated" + occ.Date.ToLongDateString() + " has been booked to the schedule";
                                else
                                    notif.Commentaire = "Une nouvelle livraison en date du " + occ.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                                notif.commentaireGlobal = "";
                                notif.Date = DateTime.Now;
                                notif.DeUsager = Auth.Usager.Id;
                                notif.numReference = ass.NoReference;
                                notif.typeNotification = Notification.TypeNotification.nouvellelivraison;
                                notif.IdSuccursale = Auth.IdSuccursale;
                                notif.datePrevue = occ.Date;
                                // Insert2 runs through the shared command, so the notification is
                                // rolled back together with the delivery if the save fails.
                                notif.Insert2(command);
                            }
                        }
                        else
                        {
                            if (livraisonAjouter == false &&
                                typeLivraisonEnCours == Livraisons.TypeLivraison.livraisonAvantInstallation)
                            {
                                // For delivery-before-installation, the notification follows the
                                // delivery leg, IdOccurenceLivraison, instead of the installation
                                // occurrence.
                                if (o.IdOccurenceLivraison > 0)
                                {
                                    // La livraison à été ajouté à l'horaire
                                    InstallationOccurence occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(command, o.IdOccurenceLivraison);
                                    InstallationAssignation ass = null;
                                    if (occ != null)
                                        ass = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(command, occ.Id);

                                    Notification notif = new Notification();
                                    notif.AUsager = 0;
                                    notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                                    if (Langue.IsAnglais())
                                        notif.Commentaire = "A new delivery, dated" + occ.Date.ToLongDateString() + " has been booked to the schedule";
                                    else
                                        notif.Commentaire = "Une nouvelle livraison en date du " + occ.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                                    notif.commentaireGlobal = "";
                                    notif.Date = DateTime.Now;
                                    notif.DeUsager = Auth.Usager.Id;
                                    notif.numReference = ass.NoReference;
                                    notif.typeNotification = Notification.TypeNotification.nouvellelivraison;
                                    notif.IdSuccursale = Auth.IdSuccursale;
                                    notif.datePrevue = occ.Date;
                                    notif.Insert2(command);
                                }
                            }
                        }

                        // Envoie Notification si rammasse chez fournisseur 
                        if (typeLivraisonEnCours == Livraisons.TypeLivraison.rammasseChezFournisseur)
                            NotifRamasseChezFourn(command, o);

                        // SetText
                        txtNumero.Text = o.Numero;
                        // Storing the new id on the form makes the routing step below use it. It
                        // also sends any later save of this form into the modification branch.
                        idLivraison = o.IdLivraison;

                        // Menu Annuler
                        qitmAnnulerTout.Enabled = true;

                        // Gestion de l'automatique
                        GetLstDetailsAutomatique(command);

                        // Gestion de la commande
                        if (Singleton.GetInstance.GetDatabase2.GetLivraison.ComporteInstallationDetaille(command, o.IdLivraison))
                            qitmCommandeFS.Visible = true;

                        // Livraison à 100 %
                        LivrerTout(command);

                        // Ajout ou Insertion de la livraison dans le conteneur
                        if (outilConception)
                        {
                            // In design-tool mode the new delivery is also linked to the project
                            // group idProjetGroupe.
                            LivraisonGroupe lgNew = new LivraisonGroupe(0, idProjetGroupe, idLivraison);
                            lgNew.Insert(command);
                        }

                        // Si cueillette entrepot
                        if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParEntrepot)
                        {
                            // A warehouse pickup sends a notification that carries the new
                            // delivery number.
                            Methodes.EnvoyerNotificationNouvelleCueilletteEntrepot(command, o.Numero);
                        }

                        // Si Cueillette
                        if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous)
                        {
                            // For a customer pickup, the user is reminded to check the stock
                            // locations the items were taken from.
                            string errorText = "Veuillez valider les localisations où le(s) produit(s) ont été pris et les changer au besoin";
                            if (Langue.IsAnglais()) errorText = "Please validate the locations where the items were taken and change them if necessary";
                            MessageBox.Show(errorText, "Attention");
                        }
                        // Si veut pas ramasser la marchandise
                        if ((typeLivraisonEnCours == Livraisons.TypeLivraison.livraison ||
                            typeLivraisonEnCours == Livraisons.TypeLivraison.livraisonAvantInstallation ||
                            typeLivraisonEnCours == Livraisons.TypeLivraison.installation) ||
                            typeLivraisonEnCours == Livraisons.TypeLivraison.cueilletteUlterieur)
                        {


                            // The code takes the latest expected receipt date among the ordered
                            // items on detail lines. Only lines whose stock location is of type
                            // enCommande are used, and only their order priorities at that
                            // location's branch. For example, order lines due on day 12 and day 15
                            // give day 15.
                            DateTime? dateClientAttendRecevoir = null;
                            foreach (VmLivraison pp in lstDetails.FindAll(d => d.TypeDeLigne == VmLivraison.TypeLigne.detail))
                            {
                                // Location
                                if (pp.IdLocStock <= 0) continue;


                                // Obtention du type de localisation
                                LocalisationStock lst = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(command, pp.IdLocStock);
                                if (lst == null) continue;

                                Localisation l = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(command, lst.idLocalisation);
                                if (l == null || l.TypeDeLocalisation != Localisation.Type.enCommande) continue;


                                // Date client attend recevoir
                                List<Transaction.PrioriteOriginal> lstPriorites = Singleton.GetInstance.GetDatabase2.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(command, pp.IdLigneTransaction, Transaction.Priorite.ReserveSur.commande, l.IdSuccursale);
                                foreach (Transaction.PrioriteOriginal prior in lstPriorites)
                                {
                                    // A priority without a positive order-line id points at no
                                    // order detail, so it is skipped.
                                    if (prior.IdLigneCommande == null || prior.IdLigneCommande <= 0) continue;
                                    DetailCommande dtc = Singleton.GetInstance.GetDatabase2.GetCommande.GetDetailCommandeParId(command, (int)prior.IdLigneCommande);
                                    if (dtc == null) continue;

                                    if (dateClientAttendRecevoir == null || dateClientAttendRecevoir < dtc.dateLivraisonPrevue)
                                        dateClientAttendRecevoir = dtc.dateLivraisonPrevue;
                                }

                                if (dateClientAttendRecevoir != null)
                                {
                                    // The ship date is the main date, unless a visible, filled
                                    // delivery date overrides it. For example, with a delivery
                                    // date of day 14 and an expected receipt of day 15, the
                                    // warning below is shown.
                                    DateTime dateEnvoieReel = o.Date;

                                    if (lblDateLivraison2.Visible && !string.IsNullOrWhiteSpace(lblDateLivraison2.Text))
                                        dateEnvoieReel = Convert.ToDateTime(lblDateLivraison2.Text);

                                    if (dateClientAttendRecevoir > dateEnvoieReel)
                                    {
                                        // La date prévu de la commande est supérieure à la date réél de la livraison...
                                        string errorText = string.Format("Veuillez prendre note que vous avez certains produits en commande où la date de réception prévue «{0}» est supérieure à la date d'expédition «{1}»", ((DateTime)dateClientAttendRecevoir).ToShortDateString(), dateEnvoieReel.ToShortDateString());
                                        if (Langue.IsAnglais())
                                            errorText = string.Format("Please note that you have some items on order where the expected arrival date “{0}” is greater than the shipping date “{1}”", ((DateTime)dateClientAttendRecevoir).ToShortDateString(), dateEnvoieReel.ToShortDateString());
                                        MessageBox.Show(errorText, "Attention");
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // Modification
                        DateTime? dateInstallationAvant = dateInitial;

                        // Voir si l'occurence de la livraison à changer
                        // Livraison
                        int oldidOccurence = o.IdOccurence;
                        // The occurrence ids are captured before LierALhoraire can replace them.
                        // The routing clean-up below needs the old ones.
                        int idoccurenceliv = o.IdOccurenceLivraison;

                        // When the existing delivery-leg occurrence is on a different date than
                        // the new main date, its date becomes the reference. dateInitial then
                        // differs from the main date, so the relink below runs and receives that
                        // date as the previous date.
                        if (o.IdOccurenceLivraison > 0)
                        {
                            InstallationOccurence occInitialiLivraison = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(command, o.IdOccurenceLivraison);
                            if (o.Date != occInitialiLivraison.Date)
                            {
                                // La date de livraison a changée
                                dateInstallationAvant = occInitialiLivraison.Date;
                                dateInitial = occInitialiLivraison.Date;
                            }
                        }

                        // Les informations ont changés, il faut refaire les liens..
                        if (idFourInitial != o.IdFournService ||
                            dateInitial != o.Date ||
                            idOccurenceInstallation > 0 ||
                            idOccurenceLivraison > 0 ||
                            typeLivraisonInitial != typeLivraisonEnCours)
                        {
                            LierALhoraire(command, ta, ref o, lstFourService, lstFourLivreur, typeLivraisonInitial, dateInstallationAvant);
                        }

                        // Update runs after the relink, so any occurrence ids changed by
                        // LierALhoraire are saved.
                        o.Update(command);

                        // Delete Item Fournisseur
                        Singleton.GetInstance.GetDatabase2.GetLivraison.DeleteFournisseurServiceParLivraison(command, o.IdLivraison);

                        // Insertion fournisseur service
                        foreach (Fournisseur f in lstFourService)
                        {
                            // All supplier links were deleted just above and are re-inserted from
                            // the current lists. Suppliers removed on the form therefore lose
                            // their link.
                            Entites.Livraisons.FournisseurService itemLivraisonFS = new Entites.Livraisons.FournisseurService(o.IdLivraison, f.IdFournisseur, Entites.Livraisons.FournisseurService.Type.defaut);
                            itemLivraisonFS.Insert(command);
                        }

                        // Insertion fournisseur livreur
                        foreach (Fournisseur f in lstFourLivreur)
                        {
                            Entites.Livraisons.FournisseurService itemLivraisonFS = new Entites.Livraisons.FournisseurService(o.IdLivraison, f.IdFournisseur, Entites.Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                            itemLivraisonFS.Insert(command);
                        }

                        // When a delivery or delivery-before-installation becomes a type with no
                        // delivery leg, and the old occurrence was routed, a notification is sent
                        // and this delivery's routing details are deleted.
                        if (((typeLivraisonInitial == Livraisons.TypeLivraison.livraison ||
                             typeLivraisonInitial == Livraisons.TypeLivraison.livraisonAvantInstallation) &&
                             (o.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation && o.TypeDeLivraison != Livraisons.TypeLivraison.livraison)))
                        {
                            // Le type de livraison a changé
                            // Si livraison changée pour autre, envoyer notif pour refaire les routages

                            // Vérifier si l'occurence est routée
                            if (Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(command, oldidOccurence).Count > 0)
                            {
                                EnvoieNotifTypeModifie(command, Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(command, oldidOccurence), Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(command, o.IdOccurence));

                                // Suppresision du Routage associé à la livraison
                                Singleton.GetInstance.GetDatabase2.GetRoutage.DeleteRoutageDetailParIdLivraison(command, o.IdLivraison);
                            }
                        }
                        else if (typeLivraisonInitial == Livraisons.TypeLivraison.livraison &&
                                 o.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                        {
                            // Envoyer notification routage annulé si la date est différente.
                            if (idoccurenceliv > 0)
                            {
                                // In a change from delivery to delivery-before-installation,
                                // routing is only cleared when dateInitial no longer matches the
                                // original delivery occurrence's date and that occurrence has
                                // routing details.
                                InstallationOccurence occInitialiLivraison = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(command, idoccurenceliv);
                                if (dateInitial != occInitialiLivraison.Date)
                                {
                                    // Notification d'effacage du routage et suppression pu routage
                                    if (Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(command, idoccurenceliv).Count > 0)
                                    {
                                        EnvoieNotifTypeModifie(command, occInitialiLivraison, Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(command, o.IdOccurenceLivraison));

                                        // Suppresision du Routage associé à la livraison
                                        Singleton.GetInstance.GetDatabase2.GetRoutage.DeleteRoutageDetailParIdLivraison(command, o.IdLivraison);
                                    }
                                }
                            }
                        }
                        else if (typeLivraisonInitial == Livraisons.TypeLivraison.livraisonAvantInstallation &&
                                 o.TypeDeLivraison == Livraisons.TypeLivraison.livraison)
                        {
                            // Envoyer notification routage annulé si la date est différente.
                            if (idoccurenceliv > 0)
                            {
                                // In the reverse change, the new main date is compared with the
                                // original delivery-leg occurrence's date before the routing is
                                // cleared.
                                InstallationOccurence occInitialiLivraison = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(command, idoccurenceliv);
                                if (o.Date != occInitialiLivraison.Date)
                                {
                                    if (Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(command, idoccurenceliv).Count > 0)
                                    {
                                        EnvoieNotifTypeModifie(command, Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(command, idoccurenceliv), Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(command, o.IdOccurenceLivraison));

                                        // Suppresision du Routage associé à la livraison
                                        Singleton.GetInstance.GetDatabase2.GetRoutage.DeleteRoutageDetailParIdLivraison(command, o.IdLivraison);
                                    }
                                }
                            }
                        }

                        // Gestion de l'importation
                        if (importationEnCours)
                        {
                            importationEnCours = true;
                            // While an import is running, the automatic details and the full
                            // delivery are applied again on modification, as they are on creation.
                            GetLstDetailsAutomatique(command);
                            LivrerTout(command);
                        }
                    }

                    // Livraison dans le routage
                    if (o.IdOccurence > 0)
                    {

                        // If the occurrence is routed and no detail holds this delivery yet, the
                        // code first claims an empty pre-routing slot (IdLivraison 0). Otherwise
                        // the first detail is given this id and inserted. Example: for delivery
                        // 60, details {0, 57} claim the 0 slot, while {57} leads to an insert
                        // carrying 60.
                        List<Routage.Detail> lstRoutage = Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(command, o.IdOccurence);
                        if (lstRoutage.Count > 0)
                        {
                            if (lstRoutage.Count(d => d.IdLivraison == idLivraison) == 0 &&
                                lstRoutage.Count(d => d.IdLivraison == 0) > 0)
                            {
                                // Lier la livraison dans un pré-routage
                                Routage.Detail dtRouter = lstRoutage.Find(d => d.IdLivraison == 0);
                                dtRouter.IdLivraison = idLivraison;
                                dtRouter.UpdateLivraison(command);
                            }
                            else if (lstRoutage.Count(d => d.IdLivraison == idLivraison) == 0 &&
                                lstRoutage.Count(d => d.IdLivraison == 0) == 0)
                            {
                                // Ajout d'un détail de routage pour la livraison
                                Routage.Detail dtRouter = lstRoutage.First();
                                dtRouter.IdLivraison = idLivraison;
                                dtRouter.Insert(command);
                            }
                        }
                    }

                    // Vérification si livraison avec installation, lui ajouter le routage
                    if (o.IdOccurenceLivraison > 0)
                    {
                        // The delivery leg of a delivery-before-installation is attached to its
                        // own occurrence's routing by the same rule.
                        List<Routage.Detail> lstRoutage = Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(command, o.IdOccurenceLivraison);
                        if (lstRoutage.Count > 0)
                        {
                            if (lstRoutage.Count(d => d.IdLivraison == idLivraison) == 0 &&
                                lstRoutage.Count(d => d.IdLivraison == 0) > 0)
                            {
                                // Lier la livraison dans un pré-routage
                                Routage.Detail dtRouter = lstRoutage.Find(d => d.IdLivraison == 0);
                                dtRouter.IdLivraison = idLivraison;
                                dtRouter.UpdateLivraison(command);
                            }
                            else if (lstRoutage.Count(d => d.IdLivraison == idLivraison) == 0 &&
                                lstRoutage.Count(d => d.IdLivraison == 0) == 0)
                            {
                                // Ajout d'un détail de routage pour la livraison
                                Routage.Detail dtRouter = lstRoutage.First();
                                dtRouter.IdLivraison = idLivraison;
                                dtRouter.Insert(command);
                            }
                        }
                    }

                    // Fin transaction
                    transaction.Commit();
                }

                // Ensuite
                // Fermeture de la connextion
                opencnn.MySqlCommande.Connection.Close();
            }

            // Gestion du btn Enregistrer
            qitmEnregistrer.Enabled = false;

            // Gestion du Menu Imprimer
            qitmImprimer.Enabled = true;
            // These menus are enabled only on the success path, after commit, together with
            // disabling Save.
            qitmCourriel.Enabled = true;
            qitmEtiquette.Enabled = true;


            // Redonner le curseur de base
            this.Cursor = Cursors.Default;

            // Returning true tells the caller that the delivery and all its links were committed.
            return true;
        }
    }
}
