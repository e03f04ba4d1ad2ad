/*
 * Drives the pickers and side actions of the delivery form. The sender control's name picks which
 * label pair is read and written: the delivery person with its delivery date, or the service
 * supplier with its installation date. Each picker opens a modal dialog and copies its choices
 * back into the labels and into the fields idSuccursale, idOccurenceInstallation and
 * idOccurenceLivraison. Supplier labels keep semicolon-separated supplier numbers in Tag and the
 * matching names in Text. Other helpers build the work order PDF in the temp folder, email it with
 * the delivery slip to each supplier, insert schedule notifications, reset or show who handled the
 * delivery, and swap the recipient block between client and branch addresses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Impression.Client;
using RENSATIX.VirtualMode;
using static RENSATIX.frmLstOccurences;
using static RENSATIX.frmLstOccurences.TypeAffiche;
using static RENSATIX.Impression.Client.XtraLivraison;
using static RENSATIX.Methodes;
using System.IO;
using static RENSATIX.Entites.Livraisons;

namespace RENSATIX
{
    /// <summary>
    /// Formulaire de livraison
    /// </summary>
    public partial class frmLivraison2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Sélectionner date et fournisseur de service
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RechercherFS(object sender, EventArgs e)
        {
            // dt stays null when the sender matches none of the four names or when the label text
            // is not a date, since FormatException is swallowed; the dialog then gets
            // DateTime(1,1,1) in its place.
            DateTime? dt = null;
            var isLivreur = false;

            try
            {
                // Only FormatException is caught, so sender must be a non-null Control for its
                // Name to be read here and again further down.
                if (((Control)sender).Name == "lblLivreur" || ((Control)sender).Name == "lblDateLivraison2")
                {
                    isLivreur = true;
                    dt = Convert.ToDateTime(lblDateLivraison2.Text);
                }
                else if (((Control)sender).Name == "lblFournisseurService" || ((Control)sender).Name == "lblDateIns2")
                {
                    dt = Convert.ToDateTime(lblDateIns2.Text);
                }
            }
            catch (FormatException) { }


            var isDefautFournisseur = false;
            // && binds tighter than ||, so the flag is always true for a plain livraison. For
            // livraisonAvantInstallation it is true only when the sender is lblLivreur or
            // lblDateLivraison2; for example, clicking lblDateIns2 in that mode leaves it false.
            if (typeLivraisonEnCours == TypeLivraison.livraison || typeLivraisonEnCours == TypeLivraison.livraisonAvantInstallation && sender != null && (((Control)sender).Name == "lblLivreur" || ((Control)sender).Name == "lblDateLivraison2"))
                isDefautFournisseur = true;
            var idSuccDefaut = GetEmplacementExpeditionDefaut();
            // The default shipping location is passed so the dialog can preselect a branch; the
            // form's own idSuccursale is only replaced if the dialog returns one.
            var frm = new frmRechercheFournService2(true, dt ?? new DateTime(1, 1, 1), true, typeLivraisonEnCours, frmRechercheFournService2.AppelerPar.livraison, isLivreur, isDefautFournisseur, idSuccDefaut, true);
            frm.ShowDialog();


            // Closing the dialog without choosing any supplier leaves every label, date and branch
            // unchanged.
            if (frm.LstFournSelectionne != null && frm.LstFournSelectionne.Count > 0)
            {
                // From here on the date chosen in the dialog replaces the one read from the label,
                // and it is written back with ToLongDateString.
                dt = frm.DateSelectionne;
                if (frm.IdSuccursaleSelectionner.HasValue)
                    idSuccursale = frm.IdSuccursaleSelectionner.Value;

                // Two parallel strings are built with a trailing semicolon after each entry;
                // suppliers 12 "A" and 40 "B" give Tag "12;40;" and Text "A;B;". NomAffichage wins
                // over Nom unless it is blank.
                var noFournisseurs = string.Empty;
                var nomFournisseurs = string.Empty;
                foreach (var f in frm.LstFournSelectionne)
                {
                    noFournisseurs += string.Format("{0};", f.Numero);
                    nomFournisseurs += string.Format("{0};", !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom);
                }

                // The same sender test as at the top decides which pair gets the result, so the
                // delivery-person side and the installation side never overwrite each other.
                if (((Control)sender).Name == "lblLivreur" || ((Control)sender).Name == "lblDateLivraison2")
                {
                    lblLivreur.Tag = noFournisseurs;
                    lblLivreur.Text = nomFournisseurs;
                    toolTip1.SetToolTip(lblLivreur, nomFournisseurs);
                    lblDateLivraison2.Text = dt.Value.ToLongDateString();
                }
                else if (((Control)sender).Name == "lblFournisseurService" || ((Control)sender).Name == "lblDateIns2")
                {
                    lblFournisseurService.Tag = noFournisseurs;
                    lblFournisseurService.Text = nomFournisseurs;
                    toolTip1.SetToolTip(lblFournisseurService, nomFournisseurs);
                    lblDateIns2.Text = dt.Value.ToLongDateString();
                }

                // The type caption gets the branch name only when idSuccursale is positive and
                // found in the cached branch list; otherwise it keeps its previous text.
                Succursale s = null;
                if (idSuccursale > 0)
                    s = Singleton.GetInstance.LstSuccursales.Find(new Predicate<Succursale>(x => x.numero == idSuccursale));
                if (s != null)
                    lblTypeLivraison.Text = "Type : " + TypeLivraisonToString(typeLivraisonEnCours) + " (" + Methodes.ToLowerFirstLetterCapitalize(s.nom) + ")";
            }
        }

        /// <summary>
        /// Sélectionner juste la date
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectionnerDateUniquement(object sender, EventArgs e)
        {
            // With a null sender the method falls back to the installation date label, and on that
            // path it also rewrites the supplier label further down.
            DateTime? dt = null;

            if (sender != null)
            {
                try
                {
                    if (((Control)sender).Name == "lblLivreur" || ((Control)sender).Name == "lblDateLivraison2")
                    {
                        dt = Convert.ToDateTime(lblDateLivraison2.Text);
                    }
                    else if (((Control)sender).Name == "lblFournisseurService" || ((Control)sender).Name == "lblDateIns2")
                    {
                        dt = Convert.ToDateTime(lblDateIns2.Text);
                    }
                }
                catch (FormatException) { }
            }
            else
            {
                try
                {
                    dt = Convert.ToDateTime(lblDateIns2.Text);
                }
                catch (FormatException) { }
            }

            // The question shown in the dialog depends on the delivery type; the types not listed
            // here get an empty description.
            var description = string.Empty;
            switch (typeLivraisonEnCours)
            {
                case TypeLivraison.livraisonAvantInstallation:
                case TypeLivraison.livraison:
                    if (Langue.IsAnglais())
                        description = "From what location will the stock leave";
                    else
                        description = "De quel emplacement le stock partira-t-il";
                    break;
                case TypeLivraison.installation:
                case TypeLivraison.cueilletteUlterieur:
                    if (Langue.IsAnglais())
                        description = "Where will the stock be picked up";
                    else
                        description = "À quel emplacement le stock sera-t-il ramassé";
                    break;
            }


            var idSuccDefaut = GetEmplacementExpeditionDefaut();
            var frm = new frmSelectionnerDate(dt, idSuccDefaut, description);
            frm.ShowDialog();

            // Both a date and a location are required; if either is missing nothing changes, not
            // even idSuccursale.
            if (!frm.DateSelectionner.HasValue || !frm.IdSuccursaleSelectionner.HasValue) return;
            idSuccursale = frm.IdSuccursaleSelectionner.Value;

            // The branch just chosen is looked up in the cached branch list to put its name in the
            // type caption.
            var s = Singleton.GetInstance.LstSuccursales.Find(new Predicate<Succursale>(x => x.numero == idSuccursale));
            lblTypeLivraison.Text = "Type : " + TypeLivraisonToString(typeLivraisonEnCours) + " (" + Methodes.ToLowerFirstLetterCapitalize(s.nom) + ")";

            if (sender != null)
            {
                if (((Control)sender).Name == "lblLivreur" || ((Control)sender).Name == "lblDateLivraison2")
                {
                    lblDateLivraison2.Text = frm.DateSelectionner.Value.ToLongDateString();
                }
                else if (((Control)sender).Name == "lblFournisseurService" || ((Control)sender).Name == "lblDateIns2")
                {
                    lblDateIns2.Text = frm.DateSelectionner.Value.ToLongDateString();
                }
            }
            else
            {
                // Without a sender only the installation side is updated, and the supplier label
                // becomes an "Edit date of ..." prompt, the same text HoraireTransaction shows for
                // a later pickup.
                lblDateIns2.Text = frm.DateSelectionner.Value.ToLongDateString();
                lblFournisseurService.Text = (Langue.IsAnglais() ? "Edit date of " : "Modifier la date du ") + frm.DateSelectionner.Value.ToLongDateString();
            }
        }

        /// <summary>
        /// Any edit in a control wired to this handler turns the save button back on.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            qitmEnregistrer.Enabled = true;
        }

        private void HoraireTransaction(TypeAffiche? type = null)
        {
            // The current delivery and transaction are loaded from idLivraison and idTransac; the
            // transaction and its client are used unconditionally below.
            var l = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
            var t = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);

            var c = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(t.IdClient);
            // Individual clients are shown as first name plus last name; other client types keep
            // only Nom.
            var nom = c.Nom;
            if (c.TypeDeClient == Comptabilite.Client.TypeClient.particulier)
                nom = c.Prenom + ' ' + c.Nom;

            // The occurrence list shows everything unless the filter below applies.
            var typeAffiche = TypeAffiche.tous;

            // The five status ids are resolved by their Numero in the cached status list so they
            // can be compared with the delivery's Statut.
            var iStatutNonComplet = Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 1; }).Id;
            var iStatutNonAssigne = Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 2; }).Id;
            var iStatutAssigne = Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 3; }).Id;
            var iStatutAssigneAlInst = Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 8; }).Id;
            var iStatutReportee = Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 5; }).Id;

            // The type filter applies on creation or when the existing delivery is in one of the
            // five statuses above; in any other status, or when a non-created delivery has no
            // record, all occurrences are listed.
            if (action == Action.creation || l != null && (l.Statut == iStatutNonComplet || l.Statut == iStatutNonAssigne || l.Statut == iStatutAssigne || l.Statut == iStatutAssigneAlInst || l.Statut == iStatutReportee))
            {
                switch (typeLivraisonEnCours)
                {
                    case TypeLivraison.cueilletteUlterieur:
                        typeAffiche = seulementCueillette;
                        break;
                    case TypeLivraison.installation:
                        typeAffiche = seulementInstallation;
                        break;
                    case TypeLivraison.livraison:
                        typeAffiche = seulementLivraison;
                        break;
                    case TypeLivraison.livraisonAvantInstallation:
                        // Only livraisonAvantInstallation honours the optional parameter, falling
                        // back to showing both deliveries and installations.
                        typeAffiche = type ?? TypeAffiche.livraisonEtInstallation;
                        break;
                }
            }

            var idSuccDefaut = GetEmplacementExpeditionDefaut();
            var frm = new frmLstOccurences(t.Reference, nom, Provenance.livraison, t.TypeTransaction, c.Numero, typeAffiche, true, idSuccDefaut);
            frm.ShowDialog();

            // An id of zero or less means the dialog was closed without choosing an occurrence.
            if (frm.IdOccurrenceSelectionnee <= 0) return;

            //On recherche l'occurence sélectionné
            var ins = InstallationOccurence.GetOccurenceParId(frm.IdOccurrenceSelectionnee);
            // The occurrence must exist and have an assignation, otherwise the form is left as it
            // was.
            if (ins == null)
                return;

            //On recherche l'assignation de l'occurence
            var insA = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(ins.IdAssignation);
            if (insA == null)
            {
                return;
            }

            // The branch is replaced only by a positive id from the dialog.
            if (frm.IdSuccursaleSelectionner.HasValue && frm.IdSuccursaleSelectionner.Value > 0)
                idSuccursale = frm.IdSuccursaleSelectionner.Value;

            // The occurrence comment is copied only into an empty comment box, so text typed by
            // the user is kept.
            if (string.IsNullOrWhiteSpace(txtCommentaire.Text) && !string.IsNullOrWhiteSpace(ins.Commentaire))
            {
                txtCommentaire.Text = ins.Commentaire;
            }

            // True for every type except livraisonAvantInstallation, and for that type only when
            // the assignation is an installation; a delivery-type assignation in that mode falls
            // through to the delivery-person branch.
            if (typeLivraisonEnCours != TypeLivraison.livraisonAvantInstallation || typeLivraisonEnCours == TypeLivraison.livraisonAvantInstallation && insA.TypeDAssignation == InstallationAssignation.Type.installation)
            {//Changer la date prévu d'installation et son fournisseur assigné            
                idOccurenceInstallation = ins.Id;
                lblDateIns2.Text = ins.Date.ToLongDateString();
                // A later pickup has no supplier to show, so the label becomes an edit-date prompt
                // instead of a name list.
                if (typeLivraisonEnCours != TypeLivraison.cueilletteUlterieur)
                {
                    var lstFourns = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(ins.Id);
                    var noFournisseurs = string.Empty;
                    var nomFournisseurs = string.Empty;
                    foreach (var f in lstFourns)
                    {
                        noFournisseurs += string.Format("{0};", f.Numero);
                        nomFournisseurs += string.Format("{0};", !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom);
                    }

                    var isNomFournisseursNull = string.IsNullOrWhiteSpace(nomFournisseurs);
                    var isTypeLivraison = typeLivraisonEnCours == TypeLivraison.livraison;
                    // The "optional" placeholder and a null Tag are used only for a plain
                    // livraison; for other types with no supplier the label gets an empty text and
                    // an empty Tag.
                    if (isNomFournisseursNull && isTypeLivraison)
                    {
                        if (Langue.IsAnglais())
                        {
                            lblFournisseurService.Text = "Select your delivery man (optional)";
                        }
                        else
                        {
                            lblFournisseurService.Text = "Sélectionner votre livreur (optionnel)";
                        }

                        lblFournisseurService.Tag = null;
                    }
                    else
                    {
                        lblFournisseurService.Text = nomFournisseurs;
                        toolTip1.SetToolTip(lblFournisseurService, nomFournisseurs);
                        lblFournisseurService.Tag = noFournisseurs;
                    }
                }
                else
                    lblFournisseurService.Text = (Langue.IsAnglais() ? "Edit date of " : "Modifier la date du ") + ins.Date.ToLongDateString();
            }
            else
            {//Changer la date prévu de livraison et son livreur assigné               
                var lstFourns = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(ins.Id);
                var noFournisseurs = string.Empty;
                var nomFournisseurs = string.Empty;
                foreach (var f in lstFourns)
                {
                    noFournisseurs += string.Format("{0};", f.Numero);
                    nomFournisseurs += string.Format("{0};", !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom);
                }

                // When the occurrence has no supplier, the delivery date label keeps its old text,
                // while idOccurenceLivraison is still set below.
                if (string.IsNullOrWhiteSpace(nomFournisseurs))
                {
                    if (Langue.IsAnglais())
                    {
                        lblLivreur.Text = "Select your delivery man (optional)";
                    }
                    else
                    {
                        lblLivreur.Text = "Sélectionner votre livreur (optionnel)";
                    }

                    lblLivreur.Tag = null;
                }
                else
                {
                    lblDateLivraison2.Text = ins.Date.ToLongDateString();
                    lblLivreur.Text = nomFournisseurs;
                    toolTip1.SetToolTip(lblLivreur, nomFournisseurs);
                    lblLivreur.Tag = noFournisseurs;
                }
                idOccurenceLivraison = ins.Id;
            }

            // Choosing an occurrence counts as a change, so saving is enabled.
            qitmEnregistrer.Enabled = true;
        }

        private void GenererBonTravail(Transaction transac, Entites.Livraisons liv, ref string chemin, List<VmLivraison> lstVmLiv)
        {
            // The report is built in work order mode from the transaction, the delivery and the
            // given rows.
            var imp_livraison = new XtraLivraison(transac, liv, XtraLivraison.AppelePar.bonDeTravail, lstVmLiv);
            // In XtraReports a TextTransparency of 255 is fully transparent, so the watermark text
            // is hidden for a delivery whose Imprime flag is false.
            if (!liv.Imprime)
                imp_livraison.Watermark.TextTransparency = 255;

            imp_livraison.CreateDocument();

            // The file name is fixed per language, so each call overwrites the previous work order
            // in the temp folder.
            if (Langue.IsAnglais())
                chemin = Path.GetTempPath() + "\\Work Order";
            else
                chemin = Path.GetTempPath() + "\\Bon de travail";

            chemin = chemin + ".pdf";
            try
            {
                imp_livraison.ExportToPdf(chemin);
            }
            catch (Exception x)
            {
                // An export failure is only shown; the caller still gets the path through the ref
                // parameter.
                MessageBox.Show(x.Message);
            }
        }

        private void EnvoyerCourriel(Entites.Livraisons livraison, List<Comptabilite.Fournisseur> lstFourns, List<VmLivraison> lstVmLiv, string cheminBonTravail, XtraLivraison imp_livraison)
        {
            // Failures are counted so the final message can tell full success, partial success and
            // full failure apart.
            var nbCourrielNonEnvoye = 0;

            foreach (var fourn in lstFourns)
            {
                var subject = Langue.IsAnglais() ? $"Work order - # {livraison.Numero}" : $"Bon de travail - # {livraison.Numero}";
                string msgBody;
                var nomFourn = !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom;
                if (Langue.IsAnglais())
                    msgBody = $"Hi {nomFourn},\n\nHere's your work order reference # {livraison.Numero}\n\nPlease see the attachment for details of your installation.";
                else
                    msgBody = $"Bonjour {nomFourn},\n\nVoici votre bon de travail référence # {livraison.Numero}\n\nVeuillez consulter la pièce jointe pour les détails de votre installation.";

                // The four recipient lines are taken from the labels as they stand, so for a
                // pickup they hold the branch address set by ModifierLibelleLivrerA.
                msgBody += string.Format("\n\n{0}\n{1}\n{2}\n{3}", lblClient1.Text.Trim(), lblClient2.Text.Trim(), lblClient3.Text.Trim(), lblClient4.Text.Trim());

                var lstAttach = new List<Attachment>();

                // The work order file is attached only when there are rows; cheminBonTravail must
                // point to an existing file in that case.
                if (lstVmLiv.Count > 0)
                {
                    var att = new Attachment(cheminBonTravail);
                    lstAttach.Add(att);
                }

                //Pièce jointe
                var lstlPJ = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstLivraisonPieceJointe(idLivraison);
                foreach (var lpj in lstlPJ)
                {
                    var pj = Singleton.GetInstance.GetDatabase.GetClient.GetPieceJointeParIdPJ(lpj.IdPieceJointe);
                    if (pj == null)
                        continue;

                    try
                    {
                        var cheminTemp = Path.GetTempPath();
                        // Each attachment is written to the temp folder under its stored name, so
                        // two attachments with the same name overwrite each other.
                        File.WriteAllBytes($"{cheminTemp}\\{pj.Nom}", pj.PieceJointe_Blob);
                        lstAttach.Add(new Attachment($"{cheminTemp}\\{pj.Nom}"));
                    }
                    catch (Exception ex)
                    {
                        // A failing attachment is reported and skipped; the email is still sent
                        // with the rest.
                        MessageBox.Show(ex.Message);
                    }
                }

                // The delivery slip is exported into a fresh memory stream per supplier and
                // rewound before being attached; the stream is disposed right after the send call
                // returns.
                using (var ms = new MemoryStream())
                {
                    imp_livraison.ExportToPdf(ms);
                    ms.Position = 0;
                    var attach = new Attachment(ms, Langue.IsAnglais() ? "Delivery slip.pdf" : "Bon de livraison.pdf", "application/pdf");
                    lstAttach.Add(attach);
                    // A false result from the send helper counts as one unsent email.
                    var resultat = EnvoyerCourrielAutomatique(fourn.Courriel, subject, msgBody, false, false, true, null, lstAttach);
                    if (!resultat)
                        nbCourrielNonEnvoye++;
                }
            }

            string msg;
            // With 3 suppliers, 0 failures gives the success text, 1 or 2 the partial text, and 3
            // the failure text; an empty supplier list also gives success.
            if (nbCourrielNonEnvoye <= 0)
            {
                if (Langue.IsAnglais())
                    msg = "The work order has been sent successfully";
                else
                    msg = "Le bon de travail a été envoyé avec succès";
            }
            else if (nbCourrielNonEnvoye > 0 && nbCourrielNonEnvoye < lstFourns.Count)
            {
                if (Langue.IsAnglais())
                    msg = "The work order has been sent but with errors. If the situation persists, please contact Rensatix technical support.";
                else
                    msg = "Le bon de travail a été envoyé mais avec des erreurs. Si la situation persiste, svp communiquer avec le support technique de Rensatix.";
            }
            else
            {
                if (Langue.IsAnglais())
                    msg = "The work order could not be sent due to an error. If the situation persists, please contact Rensatix technical support.";
                else
                    msg = "Le bon de travail n'a pû être envoyé dû à une erreur. Si la situation persiste, svp communiquer avec le support technique de Rensatix.";
            }

            MessageBox.Show(msg, "Attention");
        }

        private void EnvoieNotifTypeModifie(InstallationOccurence occurence, InstallationAssignation ins)
        {
            // With no assignation there is nothing to report.
            if (ins == null)
                return;

            //Si l'occurence est rattachée à un routage
            if (Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(occurence.Id).Count > 0)
            {
                Transaction t = null;

                // NoReference is parsed with Convert.ToInt32, so when it is not blank it must hold
                // a number or a FormatException is thrown.
                if (!string.IsNullOrWhiteSpace(ins.NoReference))
                    t = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(ins.NoReference));

                if (t != null)
                {
                    var notif = new Notification();
                    notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                    // No single user is targeted; the notice goes to the group set above, and its
                    // branch is the transaction's branch.
                    notif.AUsager = 0;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = Auth.Usager.Id;
                    notif.numReference = t.Reference.ToString();
                    notif.typeNotification = Notification.TypeNotification.horaireModifier;
                    notif.IdSuccursale = t.IdSuccursale;
                    if (Langue.IsAnglais())
                        notif.Commentaire = "A booking to the schedule, dated " + occurence.Date.ToShortDateString() + ", was modify. New schedule type : " + InstallationAssignation.GetTypeToString(ins.TypeDAssignation);
                    else
                        notif.Commentaire = "Une assignation à l'horaire, prévue le : " + occurence.Date.ToShortDateString() + ", a changé de type d'horaire. Nouveau type : " + InstallationAssignation.GetTypeToString(ins.TypeDAssignation);
                    notif.commentaireGlobal = notif.Commentaire;
                    notif.Insert(true);
                }
            }//Si l'occurence ne fait pas partie d'un routage, mais qu'elle est devenue une livraison
            else if (ins.TypeDAssignation == InstallationAssignation.Type.livraison && Singleton.GetInstance.GetDatabase.GetRoutage.RoutageExisteParDate(occurence.Date))
            {
                var notif = new Notification();
                notif.AUsager = 0;
                notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                if (Langue.IsAnglais())
                    notif.Commentaire = "A new delivery, dated" + occurence.Date.ToLongDateString() + " has been booked to the schedule";
                else
                    notif.Commentaire = "Une nouvelle livraison datant du " + occurence.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                notif.commentaireGlobal = string.Empty;
                notif.Date = DateTime.Now;
                notif.DeUsager = Auth.Usager.Id;
                notif.numReference = ins.NoReference;
                notif.typeNotification = Notification.TypeNotification.nouvellelivraison;
                // This notice uses the signed-in user's branch and keeps the planned date, unlike
                // the routed case above.
                notif.IdSuccursale = Auth.IdSuccursale;
                notif.datePrevue = occurence.Date;
                notif.Insert(true);
            }
        }

        /// <summary>
        /// Réinitialisation des informations de livraison
        /// </summary>
        private void ReinitialiserInformationLivraison()
        {
            // If no delivery information record exists, nothing is reset.
            var infoLiv = Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(idLivraison);
            if (infoLiv == null) return;
            
            // The completed, prepared and shipped users go back to 0 and their dates to null, then
            // the record is saved with Update.
            infoLiv.IdUsagerComplete = infoLiv.IdUsagerPreparation = infoLiv.IdUsagerExpedie = 0;
            infoLiv.DateComplete = infoLiv.DateExpedie = infoLiv.DatePreparation = null;
            infoLiv.Update();
        }

        /// <summary>
        /// Rafraichir l'information sur les usagers de la livraison
        /// </summary>
        private void RefreshInformationUsager()
        {
            // The connector word is chosen once and starts the appended text.
            var le = Langue.IsAnglais() ? " on " : " le ";


            var infoLiv = Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(idLivraison);
            var liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);


            if (infoLiv != null)
            {
                var info = string.Empty;

                var nomTransporteur = string.Empty;
                // The carrier name comes from EasyPost only when that integration is active and a
                // carrier is recorded; it then replaces the user name for the completed and
                // shipped cases, never for preparation.
                if (Singleton.GetInstance.GetEasyPostActif)
                {
                    var easyPost = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonEasypost(infoLiv.IdLivraisons);
                    if (easyPost != null && !string.IsNullOrWhiteSpace(easyPost.Carrier))
                        nomTransporteur = easyPost.Carrier;
                }

                // The first matching case wins: completion (status numbers 9 or 10), then shipping
                // (4 or 7), then preparation (3 or 8), each also needing a user id above 0. The
                // result reads like " on <date> at <time> by <name>".
                if (infoLiv.IdUsagerComplete > 0 && (Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 9; }).Id == liv.Statut || Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 10; }).Id == liv.Statut))
                {
                    info = le + infoLiv.DateComplete.Value.ToLongDateString() + (Langue.IsAnglais() ? " at " : " à ") + infoLiv.DateComplete.Value.ToLongTimeString() + (Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(nomTransporteur) ? Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(infoLiv.IdUsagerComplete).NomUsager : nomTransporteur);
                }
                else if (infoLiv.IdUsagerExpedie > 0 && (Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 4; }).Id == liv.Statut || Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 7; }).Id == liv.Statut))
                {
                    info = le + infoLiv.DateExpedie.Value.ToLongDateString() + (Langue.IsAnglais() ? " at " : " à ") + infoLiv.DateExpedie.Value.ToLongTimeString() + (Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(nomTransporteur) ? Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(infoLiv.IdUsagerExpedie).NomUsager : nomTransporteur);
                }
                else if (infoLiv.IdUsagerPreparation > 0 && (Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 3; }).Id == liv.Statut || Singleton.GetInstance.LstStatutInstallation.Find(delegate (TypeEntite e) { return e.Numero == 8; }).Id == liv.Statut))
                {
                    info = le + infoLiv.DatePreparation.Value.ToLongDateString() + (Langue.IsAnglais() ? " at " : " à ") + infoLiv.DatePreparation.Value.ToLongTimeString() + (Langue.IsAnglais() ? " by " : " par ") + Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(infoLiv.IdUsagerPreparation).NomUsager;
                }

                // The text is appended to the label's current content; when no case matched, only
                // a space is added.
                lblStatutLivraison.Text += " " + info;
            }
        }

        /// <summary>
        /// Rafraichir le label Qte 
        /// </summary>
        private void ActivateLblQteClick()
        {
            // The quantity label is styled like a link: hot-track colour, hand cursor and the
            // fclickable font.
            lblQte.ForeColor = SystemColors.HotTrack;
            lblQte.Cursor = Cursors.Hand;
            lblQte.Font = fclickable;
        }


        /// <summary>
        /// Changer le label Livré à lors d'une cueillette
        /// </summary>
        private void ModifierLibelleLivrerA()
        {
            // For a later pickup or a hand-over from the warehouse or by the user, with a branch
            // chosen, the recipient block shows the branch; otherwise the client lines kept in
            // adresse2 to adresse4 come back.
            if (idSuccursale > 0 && (typeLivraisonEnCours == TypeLivraison.cueilletteUlterieur || typeLivraisonEnCours == TypeLivraison.remisParEntrepot || typeLivraisonEnCours == TypeLivraison.remisParVous))
            {
                lblLivreA.Text = Langue.IsAnglais() ? "Pickup" : "Cueillette";
                var s = Singleton.GetInstance.LstSuccursales.Find(new Predicate<Succursale>(x => x.numero == idSuccursale));
                if (s != null)
                {
                    lblClient2.Text = s.nom;
                    // The address line has the form "street, city (province) postal code", with
                    // the province name looked up from its id.
                    lblClient3.Text = $"{s.adresse}, {s.Ville} ({Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(s.IdProvince)}) {s.CodePostal}";
                    lblClient4.Text = s.GetTelephonePrincipal();
                }
            }
            else
            {
                // Restoring the saved client lines undoes the branch address shown for a pickup
                // when the type or branch changes.
                lblLivreA.Text = Langue.IsAnglais() ? "Delivered to" : "Livré à";
                lblClient2.Text = adresse2;
                lblClient3.Text = adresse3;
                lblClient4.Text = adresse4;
            }
        }

    }
}
