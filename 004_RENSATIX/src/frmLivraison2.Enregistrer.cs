/*
 * Saves the delivery form, in one of two modes chosen by appelePar: a delivery (livraison) or a
 * branch transfer (transfertBv, transfertDirect). It first resolves supplier numbers held as
 * semicolon-separated strings in two labels' Tag values. It then checks the inputs of the active
 * mode and returns at the first problem, either with a message box or by highlighting the field.
 * For a delivery it inserts or updates the Livraisons row, places it on the schedule through
 * LierALhoraire, rebuilds its supplier rows, writes per-line quantity records when the delivery is
 * new, and attaches routing details to its occurrences. For a transfer it inserts or updates a
 * Transfert header, and both modes end by switching the ribbon items from saving to printing.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using static RENSATIX.Entites.InstallationOccurence;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// Every check for the current mode runs before the cursor changes and before any write in
        /// this method, so a failed check returns with nothing saved. On creation, the idLivraison
        /// field is set from the new record, so pressing save again takes the update path instead
        /// of inserting a second record.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // lstFournisseur is built from lblLivreur.Tag and is saved as fournisseurAdditionnelle
            // rows. lstFsService is built from lblFournisseurService.Tag and is saved as defaut
            // rows. When lstFsService holds exactly one supplier, that supplier also becomes the
            // delivery's IdFournService.
            List<Fournisseur> lstFournisseur = new List<Fournisseur>();
            List<Fournisseur> lstFsService = new List<Fournisseur>();
            // The type test ignores a Tag that holds anything other than a string. Example:
            // "F12;;F40 " is trimmed to "F12;;F40" and split into three parts. The empty middle
            // part is skipped, and a number the lookup cannot find (null result) is dropped
            // without any message.
            if (lblLivreur.Tag != null && lblLivreur.Tag.GetType() == typeof(string))
            {
                string[] arrayNoTransporteur = ((string)lblLivreur.Tag).Trim().Split(';');
                foreach (string noFournisseur in arrayNoTransporteur)
                {
                    if (string.IsNullOrWhiteSpace(noFournisseur))
                        continue;

                    Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(noFournisseur);
                    if (fournisseur != null)
                        lstFournisseur.Add(fournisseur);
                }
            }
            // Service suppliers are parsed the same way. Duplicates are not removed, so a number
            // listed twice is looked up twice and added to lstFsService twice.
            if (lblFournisseurService.Tag != null && lblFournisseurService.Tag.GetType() == typeof(string))
            {
                string[] arrayNoFour = ((string)lblFournisseurService.Tag).Trim().Split(';');
                foreach (string noFournisseur in arrayNoFour)
                {
                    if (string.IsNullOrWhiteSpace(noFournisseur))
                        continue;

                    Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(noFournisseur);
                    if (fournisseur != null)
                        lstFsService.Add(fournisseur);


                }
            }

            if (appelePar == AppelePar.livraison)
            {
                // Both dates are parsed leniently: a FormatException is swallowed and leaves the
                // value null. Unreadable text therefore gets the same "must select a date" message
                // as an empty label.
                DateTime? dateTimeIns = null;
                DateTime? dateTimeLivraison = null;
                try
                {
                    if (!string.IsNullOrWhiteSpace(lblDateIns2.Text))
                        dateTimeIns = Convert.ToDateTime(lblDateIns2.Text);
                }
                catch (FormatException) { }
                try
                {
                    if (!string.IsNullOrWhiteSpace(lblDateLivraison2.Text))
                        dateTimeLivraison = Convert.ToDateTime(lblDateLivraison2.Text);
                }
                catch (FormatException) { };

                // The main date in lblDateIns2 is always required. Only the wording of the message
                // depends on typeLivraisonEnCours: "delivery" for livraison, "pickup" for
                // cueilletteUlterieur and rammasseChezFournisseur, and "installation" for every
                // other type.
                if (dateTimeIns == null)
                {
                    string strEntrerDateLivraison;
                    if (typeLivraisonEnCours == Livraisons.TypeLivraison.livraison)
                    {
                        if (Langue.IsAnglais())
                            strEntrerDateLivraison = "You must select a delivery date";
                        else
                            strEntrerDateLivraison = "Vous devez sélectionner une date de livraison";
                    }
                    else if (typeLivraisonEnCours == Livraisons.TypeLivraison.cueilletteUlterieur || typeLivraisonEnCours == Livraisons.TypeLivraison.rammasseChezFournisseur)
                    {
                        if (Langue.IsAnglais())
                            strEntrerDateLivraison = "You must select a pickup date";
                        else
                            strEntrerDateLivraison = "Vous devez sélectionner une date de cueillette";
                    }
                    else
                    {
                        if (Langue.IsAnglais())
                            strEntrerDateLivraison = "You must select an installation date";
                        else
                            strEntrerDateLivraison = "Vous devez sélectionner une date d'installation";
                    }
                    MessageBox.Show(strEntrerDateLivraison, "Attention");
                    return;
                }
                else if (lblDateLivraison2.Visible && dateTimeLivraison == null)
                {
                    string strEntrezDateLivraison;
                    if (Langue.IsAnglais())
                        strEntrezDateLivraison = "You must select a delivery date";
                    else
                        strEntrezDateLivraison = "Vous devez sélectionner une date de livraison";
                    MessageBox.Show(strEntrezDateLivraison, "Attention");
                    return;
                }

                // This check applies only to a new delivery for which the form has not already
                // chosen an occurrence (both occurrence ids 0 or less). It asks GetAgendaBloquer
                // whether the target date is blocked for the matching assignment type.
                if (action == Action.creation)
                {
                    if (idOccurenceInstallation <= 0 && idOccurenceLivraison <= 0)
                    {
                        // The switch decides which dates are checked. livraisonAvantInstallation
                        // checks two: livraison on lblDateLivraison2 and installation on
                        // lblDateIns2. cueilletteUlterieur, installation and livraison check only
                        // lblDateIns2. Any type not listed leaves both values null, so nothing is
                        // checked.
                        InstallationAssignation.Type? typeLivraison = null;
                        InstallationAssignation.Type? typeInstallation = null;
                        switch (typeLivraisonEnCours)
                        {
                            case Livraisons.TypeLivraison.cueilletteUlterieur:
                                typeInstallation = InstallationAssignation.Type.cueillette;
                                break;
                            case Livraisons.TypeLivraison.installation:
                                typeInstallation = InstallationAssignation.Type.installation;
                                break;
                            case Livraisons.TypeLivraison.livraison:
                                typeInstallation = InstallationAssignation.Type.livraison;
                                break;
                            case Livraisons.TypeLivraison.livraisonAvantInstallation:
                                typeLivraison = InstallationAssignation.Type.livraison;
                                typeInstallation = InstallationAssignation.Type.installation;
                                break;
                        }
                        // A user whose permissions include ForcerAssignationBloque skips the block
                        // test. For everyone else, a blocked date stops the save, and the message
                        // names the suspended type through GetTypeToString. The label text is
                        // converted again here rather than reusing the parsed value from above.
                        if (typeLivraison != null)
                        {
                            if (!Auth.Usager.Permissions.ForcerAssignationBloque &&
                                Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(Convert.ToDateTime(lblDateLivraison2.Text), typeLivraison.Value, null))
                            {
                                string strCannotScheduleCustumers;
                                if (Langue.IsAnglais())
                                    strCannotScheduleCustumers = "You can not add to the schedule since " + InstallationAssignation.GetTypeToString(typeLivraison.Value) + " are suspended";
                                else
                                    strCannotScheduleCustumers = "Vous ne pouvez pas ajouter à l'horaire puisque les " + InstallationAssignation.GetTypeToString(typeLivraison.Value) + " sont suspendu(es)";
                                MessageBox.Show(strCannotScheduleCustumers, "Attention");
                                return;
                            }
                        }
                        if (typeInstallation != null)
                        {
                            if (!Auth.Usager.Permissions.ForcerAssignationBloque &&
                                Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(Convert.ToDateTime(lblDateIns2.Text), typeInstallation.Value, null))
                            {
                                string strCannotScheduleCustumers;
                                if (Langue.IsAnglais())
                                    strCannotScheduleCustumers = "You can not add to the schedule since " + InstallationAssignation.GetTypeToString(typeInstallation.Value) + " are suspended";
                                else
                                    strCannotScheduleCustumers = "Vous ne pouvez pas ajouter à l'horaire puisque les " + InstallationAssignation.GetTypeToString(typeInstallation.Value) + " sont suspendu(es)";
                                MessageBox.Show(strCannotScheduleCustumers, "Attention");
                                return;
                            }
                        }
                    }
                }

                // Authorization for "FactureBonDeLivraison" is requested only after the date and
                // block checks pass. A refusal returns before the delivery is built.
                if (!frmAutorisation.Autoriser("FactureBonDeLivraison"))
                    return;


            }
            else if (appelePar == AppelePar.transfertBv || appelePar == AppelePar.transfertDirect)
            {
                if (cmbSuccDepart.SelectedValue == null)
                {
                    cmbSuccDepart.BackColor = Util.GetCouleurTextbox;
                    cmbSuccDepart.Focus();
                    cmbSuccDepart.DroppedDown = true;
                    return;
                }
                if (cmbSuccDestination.SelectedValue == null)
                {
                    cmbSuccDestination.BackColor = Util.GetCouleurTextbox;
                    cmbSuccDestination.Focus();
                    cmbSuccDestination.DroppedDown = true;
                    return;
                }
                // A picker date equal to the first day of year 1 (DateTime's minimum) is treated
                // like an empty date.
                if (string.IsNullOrWhiteSpace(dtpDateTransfert.txtDate.Text) || dtpDateTransfert.Date.Date == new DateTime(1, 1, 1).Date)
                {
                    dtpDateTransfert.txtDate.BackColor = Util.GetCouleurTextbox;
                    dtpDateTransfert.txtDate.Focus();
                    return;
                }
                // The transfer service supplier is optional. When text is typed, it must match an
                // existing supplier number after trimming.
                if (!string.IsNullOrWhiteSpace(txtFsTransfert.Text) &&
                    Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFsTransfert.Text.Trim()) == null)
                {
                    txtFsTransfert.BackColor = Util.GetCouleurTextbox;
                    txtFsTransfert.Focus();
                    return;
                }
            }


            // No validation remains past this point; from here on the code only writes records.
            this.Cursor = Cursors.AppStarting;
            if (appelePar == AppelePar.livraison)
            {
                // A new delivery takes the next delivery number for idTransac and a starting
                // status entity. remisParVous and desactiver start with the id from
                // GetIdInstallationComplete. Every other type starts with the id from
                // GetIdInstallationBLPrepare. An existing delivery is reloaded by idLivraison, so
                // edits made elsewhere are picked up before the form values are applied.
                Livraisons livraison = null;
                if (idLivraison == 0)
                {
                    if (typeLivraisonEnCours != Livraisons.TypeLivraison.remisParVous && typeLivraisonEnCours != Livraisons.TypeLivraison.desactiver)
                        livraison = new Livraisons(0, idTransac, Livraisons.GetProchainNumLivraison(idTransac), Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdInstallationBLPrepare(), typeLivraisonEnCours);
                    else
                        livraison = new Livraisons(0, idTransac, Livraisons.GetProchainNumLivraison(idTransac), Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdInstallationComplete(), typeLivraisonEnCours);
                }
                else
                    livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);


                // The stored service supplier, date and type are captured before the form values
                // overwrite them. In the update path they decide whether LierALhoraire runs again
                // and which routing cleanup applies.
                int saveidfourn = livraison.IdFournService;

                DateTime oldlivraison = livraison.Date;

                Livraisons.TypeLivraison oldTypeLivraison = livraison.TypeDeLivraison;

                // IdFournService holds only one supplier. With zero or several service suppliers
                // it is set to 0, and the full list exists only in the FournisseurService rows
                // written later.
                if (lstFsService.Count == 1)
                    livraison.IdFournService = lstFsService[0].IdFournisseur;
                else
                    livraison.IdFournService = 0;
                livraison.IdSuccursale = idSuccursale;
                // The record date always comes from lblDateIns2, which passed the check above,
                // whatever the delivery type.
                livraison.Date = Convert.ToDateTime(lblDateIns2.Text);
                livraison.ModeDeLivraison = 0; //Env pour ajout livreur
                livraison.Commentaire = txtCommentaire.Text.Trim();
                livraison.DocRemis = chkDocRemisPoseur.Checked;
                livraison.MaterielSurPlace = chkMaterielRemisSurPlace.Checked;
                livraison.TypeDeLivraison = typeLivraisonEnCours;



                // Only an already saved delivery can have a routing detail. Its comment is copied
                // from the form, and the detail is written back only when the text actually
                // differs.
                if (livraison.IdLivraison > 0)
                {
                    Routage.Detail routageDetail = Singleton.GetInstance.GetDatabase.GetRoutage.GetRoutageDetailParIdLivraison(livraison.IdLivraison, Singleton.GetInstance.LstStatutInstallation);
                    if (routageDetail != null && routageDetail.Commentaire != txtCommentaire.Text.Trim())
                    {
                        routageDetail.Commentaire = txtCommentaire.Text.Trim();
                        routageDetail.Update();
                    }
                }

                // transactionRef is the transaction this delivery belongs to. It is handed to
                // LierALhoraire, and its IdSuccursale is stored on each SuiviTransaction entry
                // logged below.
                Transaction transactionRef = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac, null, null, true);

                if (idLivraison == 0)
                {
                    // LierALhoraire runs before Insert and receives the delivery by ref, so the
                    // occurrence ids it sets are part of the inserted row. A true result
                    // suppresses the new-delivery notifications further down.
                    bool deOccurenceOfTransaction = LierALhoraire(transactionRef, ref livraison, lstFsService, lstFournisseur, typeLivraisonEnCours);


                    livraison.Insert();

                    // When EasyPost is active, an empty parcel record is created: blank
                    // dimensions, no double packing, no insurance, status 0 and no declared value.
                    // It is keyed by the IdLivraison that exists only after Insert.
                    if (Singleton.GetInstance.GetEasyPostActif)
                    {
                        int idLivraison = livraison.IdLivraison;
                        string longueur = string.Empty;
                        string hauteur = string.Empty;
                        string largeur = string.Empty;
                        bool doubleEmballage = false;
                        bool assurance = false;
                        int statutEasyPost = 0;
                        decimal? valeurDeclare = null;

                        Livraisons.EasyPost easyPost = new Livraisons.EasyPost(idLivraison, longueur, hauteur, largeur, doubleEmballage, assurance, statutEasyPost, null, valeurDeclare, null, null, null);
                        easyPost.Insert();
                    }


                    // Supplier rows are written after Insert because they need the new
                    // IdLivraison. Service suppliers become defaut rows and the suppliers from
                    // lblLivreur become fournisseurAdditionnelle rows.
                    foreach (Fournisseur fournLivreur in lstFsService)
                    {
                        Livraisons.FournisseurService oFournLivreur = new Livraisons.FournisseurService(livraison.IdLivraison, fournLivreur.IdFournisseur, Livraisons.FournisseurService.Type.defaut);
                        oFournLivreur.Insert();
                    }
                    foreach (Fournisseur fourn in lstFournisseur)
                    {
                        Livraisons.FournisseurService oFourntService = new Livraisons.FournisseurService(livraison.IdLivraison, fourn.IdFournisseur, Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                        oFourntService.Insert();
                    }

                    // Only a plain livraison or a livraisonAvantInstallation notifies the
                    // responsableSuiviLivraison group, and only when LierALhoraire returned false
                    // and an occurrence is linked. A plain delivery uses IdOccurence; the two-step
                    // type uses IdOccurenceLivraison. Each notification carries the occurrence
                    // date as datePrevue and the assignment's NoReference.
                    if (!deOccurenceOfTransaction && typeLivraisonEnCours == Livraisons.TypeLivraison.livraison)
                    {
                        if (livraison.IdOccurence > 0)
                        {
                            InstallationOccurence installationOccurence = InstallationOccurence.GetOccurenceParId(livraison.IdOccurence);
                            InstallationAssignation installationAssignation = null;
                            if (installationOccurence != null)
                                installationAssignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(installationOccurence.Id);

                            Notification nouvelleLivraison = new Notification();
                            nouvelleLivraison.AUsager = 0;
                            nouvelleLivraison.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                            if (Langue.IsAnglais())
                                nouvelleLivraison.Commentaire = "A new delivery, dated" + installationOccurence.Date.ToLongDateString() + " has been booked to the schedule";
                            else
                                nouvelleLivraison.Commentaire = "Une nouvelle livraison en date du " + installationOccurence.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                            nouvelleLivraison.commentaireGlobal = string.Empty;
                            nouvelleLivraison.Date = DateTime.Now;
                            nouvelleLivraison.DeUsager = Auth.Usager.Id;
                            nouvelleLivraison.numReference = installationAssignation.NoReference;
                            nouvelleLivraison.typeNotification = Notification.TypeNotification.nouvellelivraison;
                            nouvelleLivraison.IdSuccursale = Auth.IdSuccursale;
                            nouvelleLivraison.datePrevue = installationOccurence.Date;
                            nouvelleLivraison.Insert(true);
                        }
                    }
                    else if (!deOccurenceOfTransaction && typeLivraisonEnCours == Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        if (livraison.IdOccurenceLivraison > 0)
                        {
                            InstallationOccurence installationOccurence = InstallationOccurence.GetOccurenceParId(livraison.IdOccurenceLivraison);
                            InstallationAssignation installationAssignation = null;
                            if (installationOccurence != null)
                                installationAssignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(installationOccurence.Id);

                            Notification nouvelleLivraison = new Notification();
                            nouvelleLivraison.AUsager = 0;
                            nouvelleLivraison.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                            if (Langue.IsAnglais())
                                nouvelleLivraison.Commentaire = "A new delivery, dated" + installationOccurence.Date.ToLongDateString() + " has been booked to the schedule";
                            else
                                nouvelleLivraison.Commentaire = "Une nouvelle livraison en date du " + installationOccurence.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                            nouvelleLivraison.commentaireGlobal = string.Empty;
                            nouvelleLivraison.Date = DateTime.Now;
                            nouvelleLivraison.DeUsager = Auth.Usager.Id;
                            nouvelleLivraison.numReference = installationAssignation.NoReference;
                            nouvelleLivraison.typeNotification = Notification.TypeNotification.nouvellelivraison;
                            nouvelleLivraison.IdSuccursale = Auth.IdSuccursale;
                            nouvelleLivraison.datePrevue = installationOccurence.Date;
                            nouvelleLivraison.Insert(true);
                        }
                    }
                    // A pickup at the supplier sends its own notice through NotifRamasseChezFourn,
                    // whatever LierALhoraire returned.
                    if (typeLivraisonEnCours == Livraisons.TypeLivraison.rammasseChezFournisseur)
                        NotifRamasseChezFourn(livraison);
                    if (Langue.IsAnglais())
                        lblNumLivraison.Text = "Preparation : " + livraison.Numero;
                    else
                        lblNumLivraison.Text = "Préparation : " + livraison.Numero;
                    // Storing the new id in the form field is what sends later saves down the
                    // update path. The line records built below are also keyed by it.
                    idLivraison = livraison.IdLivraison;

                    List<VmLivraison> newDetailDefaut = new List<VmLivraison>();

                    btnLivrerTout.Enabled = true;
                    btnAnnulerTout.Enabled = true;
                    // Every grid line is handled in one of two ways. A ventilated line (any
                    // Detaille except aucuneVentilation) becomes a BonDeTravail row holding the
                    // quantity to deliver; header lines are skipped. Any other line is shipped
                    // according to the category of its product.
                    foreach (VmLivraison detailLivraison in lstDetails)
                    {
                        if (detailLivraison.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
                        {
                            if (detailLivraison.TypeDeLigne == VmLivraison.TypeLigne.entete)
                                continue;

                            // The third constructor argument is filled only for
                            // installationDetaille and the fourth only for controleInstallation,
                            // and the other stays 0. The IdDetailInstallation and IdDetailControle
                            // tests below rely on exactly one of them being set.
                            Transaction.BonDeTravail ventilation = new Transaction.BonDeTravail(0, idLivraison, detailLivraison.LivraisonVentile == VmLivraison.Detaille.installationDetaille ? detailLivraison.IdLigneTransaction : 0,
                                               detailLivraison.LivraisonVentile == VmLivraison.Detaille.controleInstallation ? detailLivraison.IdLigneTransaction : 0);
                            ventilation.QteALivrer = detailLivraison.QteExp ?? 0;
                            ventilation.IdLivraison = idLivraison;
                            ventilation.InsertQteALivrer();

                            // The remaining quantity is recomputed from what has already been
                            // delivered against that detail. Example: QteComm 10 with 4 delivered
                            // gives QteALiv 6. A null QteComm leaves QteALiv null.
                            if (ventilation.IdDetailInstallation > 0)
                            {
                                decimal QteLivree = Singleton.GetInstance.GetDatabase.GetLivraison.GetQteLivreParInsDetaille(ventilation.IdDetailInstallation);
                                detailLivraison.QteALiv = detailLivraison.QteComm == null ? (decimal?)null : detailLivraison.QteComm - QteLivree;
                            }
                            else if (ventilation.IdDetailControle > 0)
                            {
                                decimal QteLivree = Singleton.GetInstance.GetDatabase.GetLivraison.GetQteLivreParControleIns(ventilation.IdDetailControle);
                                detailLivraison.QteALiv = detailLivraison.QteComm == null ? (decimal?)null : detailLivraison.QteComm - QteLivree;
                            }

                            // After the insert, the grid line stores the BonDeTravail id in
                            // IdLigneTransaction, so it no longer holds the transaction line id.
                            detailLivraison.IdLigneTransaction = ventilation.IdBonDeTravail;


                        }
                        else
                        {
                            // A line is shipped in full at once when it has no product, when its
                            // category is not found in LstCategories2, or when its category has
                            // ModeReservation nonApplicable and is not serviceCommandee.
                            Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(detailLivraison.IdLigneTransaction);
                            Produit prod = null;
                            Categories cat = null;

                            if (dtlTransac.IdProduit != null)
                                prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                            if (prod != null)
                                cat = Singleton.GetInstance.LstCategories2.Find(delegate (Categories c) { return c.IdCategorie == prod.categorie; });
                            if (cat == null || (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee))
                            {
                                LivraisonsLocalisation livraisonsLocalisation = new LivraisonsLocalisation(idLivraison, dtlTransac.IdLigneTransaction, 0);
                                livraisonsLocalisation.DetailCoupe = dtlTransac.Note;
                                livraisonsLocalisation.Pieces = dtlTransac.Piece;
                                // The whole outstanding quantity is delivered, with null
                                // quantities read as 0. Example: QteVendue 5 and QteExpedie 2 give
                                // QteLivree 3, and QteExpedie is saved as 5.
                                livraisonsLocalisation.QteLivree = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);
                                livraisonsLocalisation.Insert();
                                if (dtlTransac.QteExpedie == null) dtlTransac.QteExpedie = 0;
                                dtlTransac.QteExpedie = dtlTransac.QteExpedie + livraisonsLocalisation.QteLivree;

                                dtlTransac.UpdateExpedie();

                                // Each automatic shipment is logged in SuiviTransaction as a
                                // livraison action, with the delivered quantity as the modified
                                // value.
                                SuiviTransaction.Detail suiviTransaction = new SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.livraison, transactionRef.IdSuccursale, dtlTransac.IdTransaction);
                                suiviTransaction.ValeurModifie = Convert.ToDecimal(livraisonsLocalisation.QteLivree);
                                suiviTransaction.Insert();

                                // The first grid line with the same transaction line id shows the
                                // new shipped total. The generated row is only queued in
                                // newDetailDefaut: adding it straight to lstDetails while the
                                // foreach enumerates that list would throw.
                                VmLivraison vml = lstDetails.Find(delegate (VmLivraison d) { return d.IdLigneTransaction == dtlTransac.IdLigneTransaction; });
                                vml.QteExp = dtlTransac.QteExpedie.Value;

                                newDetailDefaut.Add(new VmLivraison(
                                                                 dtlTransac.IdLigneTransaction, -1, dtlTransac.Ligne.ToString(), string.Empty, string.Empty, string.Empty,
                                                                                         0, livraisonsLocalisation.QteLivree, 0, string.Empty, string.Empty, dtlTransac.Note, new DateTime(), 0,
                                                                                                               VmLivraison.TypeLigne.detail, dtlTransac.Piece, dtlTransac.IdFournisseur == null ? 0 : dtlTransac.IdFournisseur.Value, detailLivraison.UM, VmLivraison.Detaille.aucuneVentilation));
                            }
                            else if (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                            {
                                // serviceCommandee categories are handed to
                                // GetDetailAutomatiqueServiceCommande, which adds its rows through
                                // the ref list. The grid line then shows sold minus shipped. Every
                                // remaining category is handled by GetDetailAutomatique in the
                                // same ref-list style.
                                GetDetailAutomatiqueServiceCommande(dtlTransac, detailLivraison, ref newDetailDefaut);

                                VmLivraison vml = lstDetails.Find(delegate (VmLivraison d) { return d.IdLigneTransaction == dtlTransac.IdLigneTransaction; });
                                vml.QteALiv = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);
                            }
                            else
                                GetDetailAutomatique(dtlTransac, detailLivraison, ref newDetailDefaut);

                        }
                    }

                    // The menu item qitmCommandeFS appears only when the saved delivery contains
                    // an installation detail.
                    if (Singleton.GetInstance.GetDatabase.GetLivraison.ComporteInstallationDetaille(livraison.IdLivraison))
                        qitmCommandeFS.Visible = true;
                    // The queued rows are merged in and the list is ordered by LigneTransaction,
                    // then IdLigneTransaction, then the numeric line type. If the ordering throws
                    // a FormatException, the unsorted list is kept.
                    lstDetails.AddRange(newDetailDefaut);
                    try
                    {
                        lstDetails = lstDetails.OrderBy(dtl => dtl.LigneTransaction).ThenBy(t => t.IdLigneTransaction).ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList();
                    }
                    catch (FormatException) { }

                    // When the form serves the design tool, the new delivery is also attached to
                    // project group idProjetGroupe.
                    if (outilConception)
                    {
                        Entites.Projet.LivraisonGroupe groupeLivraison = new Entites.Projet.LivraisonGroupe(0, idProjetGroupe, idLivraison);
                        groupeLivraison.Insert();
                    }
                    // RemplirTbl(false) is called only after every line record is written and
                    // lstDetails has been reordered.
                    RemplirTbl(false);


                }
                else
                {
                    // This is the update path. livraison.Date already holds the new form date
                    // here. oldocurenceIns and oldocurenceLiv keep the occurrence ids from before
                    // LierALhoraire, which may replace them.
                    DateTime? dateIniolule = oldlivraison;
                    int oldocurenceIns = livraison.IdOccurence;
                    int oldocurenceLiv = livraison.IdOccurenceLivraison;


                    if (livraison.IdOccurenceLivraison > 0)
                    {
                        // If the new date differs from the date of the linked delivery occurrence,
                        // that occurrence date replaces the old date. It then serves both as the
                        // reference date passed to LierALhoraire and in the change test below.
                        InstallationOccurence installationOccurence = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(livraison.IdOccurenceLivraison, null, null, true);

                        if (livraison.Date != installationOccurence.Date)
                        {
                            dateIniolule = installationOccurence.Date;
                            oldlivraison = installationOccurence.Date;
                        }
                    }


                    // Scheduling is redone when the type changed, or the service supplier or date
                    // changed, or an occurrence was picked on the form. Example: same supplier,
                    // same date, no picked occurrence and same type skips the call. LierALhoraire
                    // receives the old type and the reference date, not the new ones.
                    if (!(saveidfourn == livraison.IdFournService && oldlivraison == livraison.Date && idOccurenceInstallation <= 0 && idOccurenceLivraison <= 0) || oldTypeLivraison != typeLivraisonEnCours)
                        LierALhoraire(transactionRef, ref livraison, lstFsService, lstFournisseur, oldTypeLivraison, dateIniolule);

                    // Supplier rows are replaced wholesale after Update: every row of the delivery
                    // is deleted, then both lists are written again. Removing a number from a
                    // label therefore removes its row.
                    livraison.Update();
                    Singleton.GetInstance.GetDatabase.GetLivraison.DeleteFournisseurServiceParLivraison(livraison.IdLivraison);
                    foreach (Fournisseur fournLivreur in lstFsService)
                    {
                        Livraisons.FournisseurService oFournLivreur = new Livraisons.FournisseurService(livraison.IdLivraison, fournLivreur.IdFournisseur, Livraisons.FournisseurService.Type.defaut);
                        oFournLivreur.Insert();
                    }
                    foreach (Fournisseur fourn in lstFournisseur)
                    {
                        Livraisons.FournisseurService oFourntService = new Livraisons.FournisseurService(livraison.IdLivraison, fourn.IdFournisseur, Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                        oFourntService.Insert();
                    }


                    // When a delivery leaves the delivery types (livraison or
                    // livraisonAvantInstallation to any other), cleanup depends on the old
                    // installation occurrence. If it still has routing details, a type-change
                    // notice is sent and the delivery's routing details are deleted.
                    if ((oldTypeLivraison == Livraisons.TypeLivraison.livraison || oldTypeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation) && livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraisonAvantInstallation && livraison.TypeDeLivraison != Livraisons.TypeLivraison.livraison)
                    {
                        if (Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(oldocurenceIns).Count > 0)
                        {
                            EnvoieNotifTypeModifie(InstallationOccurence.GetOccurenceParId(oldocurenceIns),
                            Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(livraison.IdOccurence));
                            Singleton.GetInstance.GetDatabase.GetRoutage.DeleteRoutageDetailParIdLivraison(livraison.IdLivraison);
                        }
                    }
                    else if (oldTypeLivraison == Livraisons.TypeLivraison.livraison && livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        if (oldocurenceLiv > 0)
                        {
                            //veut dire qu'il était attaché à un occurence de livraison avant installation
                            InstallationOccurence occurenceRecu = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(oldocurenceLiv, null, null, true);

                            if (oldlivraison != occurenceRecu.Date)
                            {
                                if (Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(oldocurenceLiv).Count > 0)
                                {
                                    EnvoieNotifTypeModifie(InstallationOccurence.GetOccurenceParId(oldocurenceLiv),
                                    Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(livraison.IdOccurenceLivraison));
                                    Singleton.GetInstance.GetDatabase.GetRoutage.DeleteRoutageDetailParIdLivraison(livraison.IdLivraison);
                                }
                            }
                        }
                    }
                    else if (oldTypeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison)
                    {
                        if (oldocurenceLiv > 0)
                        {
                            //veut dire qu'il était attaché à un occurence de livraison avant installation
                            InstallationOccurence occurenceRecu = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(oldocurenceLiv, null, null, true);
                            if (livraison.Date != occurenceRecu.Date)
                            {
                                if (Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(oldocurenceLiv).Count > 0)
                                {
                                    EnvoieNotifTypeModifie(InstallationOccurence.GetOccurenceParId(oldocurenceLiv),
                                    Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParIdOccurence(livraison.IdOccurenceLivraison));
                                    Singleton.GetInstance.GetDatabase.GetRoutage.DeleteRoutageDetailParIdLivraison(livraison.IdLivraison);
                                }
                            }
                        }
                    }
                }
                // Links the installation occurrence's routing to this delivery when none of its
                // details points at it yet. A detail with IdLivraison 0 is claimed through
                // UpdateLivraison. If every detail belongs to another delivery, the first one is
                // given this id and written with Insert instead. No routing, or a detail already
                // pointing at this delivery, leaves routing unchanged.
                if (livraison.IdOccurence > 0)
                {
                    List<Routage.Detail> routes = Routage.Detail.GetLstDetailParOccurence(livraison.IdOccurence);
                    if (routes.Count > 0)
                    {
                        if (routes.Count(d => d.IdLivraison == idLivraison) == 0 && routes.Count(d => d.IdLivraison == 0) > 0)
                        {
                            Routage.Detail defDtl = routes.Find(delegate (Routage.Detail d) { return d.IdLivraison == 0; });
                            defDtl.IdLivraison = idLivraison;
                            defDtl.UpdateLivraison();
                        }
                        else if (routes.Count(d => d.IdLivraison == idLivraison) == 0 && routes.Count(d => d.IdLivraison == 0) == 0)
                        {
                            Routage.Detail defDtl = routes.First();
                            defDtl.IdLivraison = idLivraison;
                            defDtl.Insert();
                        }

                    }

                }

                // The same routing link is applied to the delivery occurrence used by the two-step
                // delivery type.
                if (livraison.IdOccurenceLivraison > 0)
                {
                    List<Routage.Detail> routes = Routage.Detail.GetLstDetailParOccurence(livraison.IdOccurenceLivraison);
                    if (routes.Count > 0)
                    {
                        if (routes.Count(d => d.IdLivraison == idLivraison) == 0 && routes.Count(d => d.IdLivraison == 0) > 0)
                        {
                            Routage.Detail defDtl = routes.Find(delegate (Routage.Detail d) { return d.IdLivraison == 0; });
                            defDtl.IdLivraison = idLivraison;
                            defDtl.UpdateLivraison();
                        }
                        else if (routes.Count(d => d.IdLivraison == idLivraison) == 0 && routes.Count(d => d.IdLivraison == 0) == 0)
                        {
                            Routage.Detail defDtl = routes.First();
                            defDtl.IdLivraison = idLivraison;
                            defDtl.Insert();
                        }

                    }
                }

            }
            else if (appelePar == AppelePar.transfertBv || appelePar == AppelePar.transfertDirect)
            {
                // A new transfer takes the next number within the transaction's reference when
                // idTransac is set, otherwise the next global number. Its status is the
                // StatutTransfert entity with Numero 1, used without a null test, so that entity
                // must be present in LstStatutTransfert.
                Transfert transfert = null;
                if (idLivraison == 0)
                {
                    if (idTransac > 0)
                        transfert = new Transfert(0, idTransac, Singleton.GetInstance.GetDatabase.GetTransfert.GetProchainNumeroPourTransaction(Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(idTransac).ToString()), Auth.Usager.Id,
                            Singleton.GetInstance.LstStatutTransfert.Find(delegate (TypeEntite s) { return s.Type == TypesEntite.StatutTransfert && s.Numero == 1; }).Id);
                    else
                        transfert = new Transfert(0, 0, Singleton.GetInstance.GetDatabase.GetTransfert.GetProchainNumero(), Auth.Usager.Id,
                               Singleton.GetInstance.LstStatutTransfert.Find(delegate (TypeEntite s) { return s.Type == TypesEntite.StatutTransfert && s.Numero == 1; }).Id);

                    // When a stock item is already selected, the detail entry controls are enabled
                    // and the header fields are locked by BloquerChampEntete during this first
                    // save.
                    if (stockEnCours != null)
                    {
                        cmbLocalisation.Enabled = true;
                        cmbA.Enabled = true;
                        txtQuantite.Enabled = true;
                        btnEnregistrerDetail.Enabled = true;
                        btnViderDetail.Enabled = true;
                        BloquerChampEntete();
                    }
                }
                else
                    transfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetTransfertParId(idLivraison);

                // The service supplier is looked up again by number. Empty text stores 0, and so
                // does an unselected delivery mode.
                Fournisseur fournisserService = null;
                if (!string.IsNullOrWhiteSpace(txtFsTransfert.Text))
                    fournisserService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFsTransfert.Text.Trim());

                transfert.Date = dtpDateTransfert.Date;
                transfert.Commentaire = txtCommentaire.Text.Trim();
                // The departure branch cannot be null here, because the check above returns when
                // SelectedValue is null.
                transfert.IdSuccursaleDepart = Convert.ToInt32(cmbSuccDepart.SelectedValue);
                if (fournisserService != null)
                    transfert.IdFournisseurService = fournisserService.IdFournisseur;
                else
                    transfert.IdFournisseurService = 0;

                if (cmbModeLivraison.SelectedValue != null)
                    transfert.IdModeLivraison = Convert.ToInt32(cmbModeLivraison.SelectedValue);
                else
                    transfert.IdModeLivraison = 0;

                // Insert assigns the transfer's id and number. Storing IdTransfert in idLivraison
                // makes the next save reload the transfer and call Update.
                if (idLivraison == 0)
                {

                    transfert.Insert();
                    if (Langue.IsAnglais())
                        lblNumLivraison.Text = "Transfer : " + transfert.Numero;
                    else
                        lblNumLivraison.Text = "Transfert : " + transfert.Numero;
                    idLivraison = transfert.IdTransfert;
                }
                else
                    transfert.Update();

                // Product entry is enabled and focused only after the header has been saved.
                if (appelePar == AppelePar.transfertDirect || appelePar == AppelePar.transfertLoc)
                {
                    txtProduit.Enabled = true;
                    btnRechercherProduit.Enabled = true;
                    txtProduit.Focus();
                }

            }

            // Any appelePar value other than the ones handled above skips both branches and still
            // reaches this state. Save stays disabled, print, email and label are enabled, and the
            // cursor returns to Default.
            qitmEnregistrer.Enabled = false;
            qitmImprimer.Enabled = true;
            qitmCourriel.Enabled = true;
            qitmEtiquette.Enabled = true;
            this.Cursor = Cursors.Default;
        }

    }
}
