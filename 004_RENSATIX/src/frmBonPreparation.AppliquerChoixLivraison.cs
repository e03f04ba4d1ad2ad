/*
 * Sets up the delivery part of a preparation slip for the chosen delivery type, picks a scheduled
 * occurrence, checks shipped quantities and refills the detail grid. AppliquerChoixLivraison reads
 * typeLivraisonEnCours, idTransac, idLivraison, action and idSuccursale, resets the provider
 * fields and chooses the shipping location. For each type it then sets the captions and either
 * opens HoraireTransaction, when the transaction reference already has occurrences, or calls the
 * date button handler. HoraireTransaction writes the chosen occurrence back into
 * idOccurenceInstallation or idOccurenceLivraison, idSuccursale and the provider labels' Text and
 * Tag. RemplirTbl reorders lstDetails and matches grid rows to that list by index, and
 * LigneTousLivre checks that same list before the slip is left or printed.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        #region appliquerchoixlivraison        
        /// <summary>
        /// Adjusts captions, visibility and enabled states to typeLivraisonEnCours, and may open
        /// the occurrence dialog or the date handler. idTransac must point to an existing
        /// transaction, because its branch and reference are read without a null check. Each branch
        /// writes the type it tested back into typeLivraisonEnCours, so the value is unchanged on
        /// exit except when tracking is disabled.
        /// </summary>
        private void AppliquerChoixLivraison()
        {
            // With delivery tracking turned off in the global parameters, only the combined
            // captions are set, the linked-schedule panel is hidden and the type is forced to
            // desactiver. No transaction is loaded and no location or schedule is chosen.
            if (Entites.Singleton.GetInstance.Parametre.DesactiverSuiviLivraison)
            {
                if (Langue.IsAnglais()) lblDateIns.Text = "Date Del / Ins";
                else lblDateIns.Text = "Date Liv / Ins";

                if (Langue.IsAnglais()) libeleInstallation.Text = "Del / Ins";
                else libeleInstallation.Text = "Liv / Ins";

                pnlLivraisonLieHoraire.Visible = false;
                typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.desactiver;

                return;
            }

            // Loaded once here because both the location choice below (IdSuccursale) and every
            // occurrence lookup (Reference) need it.
            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);
            // For every type except delivery-before-installation, the provider fields, delivery
            // fields, their tags and tooltips are wiped and the installer button is disabled, so
            // nothing from the previous type stays on screen. The livraisonAvantInstallation case
            // skips this and keeps both halves as they are.
            if (typeLivraisonEnCours != Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                pnlLivraisonLieHoraire.Visible = false;
                lblAxterixInstallation.Visible = false;
                lblDateIns2.Enabled = true;
                lblFournisseurService.Visible = true;
                lblDateIns.Visible = true;
                lblDateIns2.Visible = true;
                libeleInstallation.Visible = true;
                // Tag holds the supplier numbers and Text the matching names, so both are cleared
                // together to keep them paired.
                lblLivreur.Tag = null;
                lblFournisseurService.Tag = null;
                lblDateIns2.ResetText();
                lblDateLivraison2.ResetText();
                libeleInstallation.ResetText();
                lblFournisseurService.ResetText();
                lblLivreur.ResetText();
                toolTip1.SetToolTip(lblFournisseurService, string.Empty);
                toolTip1.SetToolTip(lblLivreur, string.Empty);
                if (Langue.IsAnglais())
                {
                    libeleInstallation.Text = "Service provider";
                }
                else
                {
                    libeleInstallation.Text = "Fournisseur de service";
                }
                btnSelectionInstalleur.Enabled = false;
            }
            // Disabled here and turned back on only by the branches that schedule a date:
            // livraison, installation, livraisonAvantInstallation, rammasseChezFournisseur and
            // cueilletteUlterieur. remisParVous and remisParEntrepot leave it disabled.
            btnDateInstallation.Enabled = false;
            // New slip: the location starts as the transaction's branch, and in creation mode a
            // positive default shipping location replaces it. Example: branch 3 with default 7
            // gives 7, and branch 3 with default 0 gives 3.
            if (idLivraison <= 0)
            {
                idSuccursale = transaction.IdSuccursale;
                if (action == Action.creation)
                {
                    int idSuccursaleDefaut = GetEmplacementExpeditionDefaut(false);
                    if (idSuccursaleDefaut > 0)
                    {
                        idSuccursale = idSuccursaleDefaut;
                    }
                }
                cmbSuccursale.SelectedValue = idSuccursale;
            }
            else if (idLivraison > 0 && action == Action.modification)
            {
                int idEmplacementExpeditionDefaut = GetEmplacementExpeditionDefaut(true);
                if (idEmplacementExpeditionDefaut > 0 && idSuccursale != idEmplacementExpeditionDefaut)
                {
                    idSuccursale = idEmplacementExpeditionDefaut;
                    cmbSuccursale.SelectedValue = idSuccursale;
                }
            }
            if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraison)
            {
                if (Langue.IsAnglais())
                {
                    lblDateIns.Text = "Delivery date";
                    libeleInstallation.Text = "Delivery / Carrier";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Select your delivery man / carrier (optional)");
                }
                else
                {
                    lblDateIns.Text = "Date livraison";
                    libeleInstallation.Text = "Livraison / Transporteur";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Sélectionner votre livreur / transporteur (optionnel)");
                }
                btnSelectionInstalleur.Image = Properties.Resources.lorry_16x16;
                btnDateInstallation.Enabled = true;
                typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.livraison;
                // If delivery occurrences already exist for the transaction reference, the dialog
                // opens so one can be picked. Otherwise btnDateInstallation_Click is called
                // directly with null sender and event args, so that handler must not depend on
                // them.
                if (InstallationOccurence.GetLstOccurencesParReference(transaction.Reference, frmLstOccurences.TypeAffiche.seulementLivraison, false).Count > 0)
                {
                    HoraireTransaction();
                }
                else
                {
                    btnDateInstallation_Click(null, null);
                }
                // Runs only for a brand-new slip, with the distributor module active and no
                // provider set yet. HoraireTransaction just above may already have set
                // lblFournisseurService.Tag, in which case the transport agreement is not applied.
                if (lblFournisseurService.Tag == null && action == Action.creation && idLivraison <= 0 && Entites.Singleton.GetInstance.GetModuleDistributeurActif)
                {
                    Transaction.Transport objTransport = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransportPourAffichage(idTransac);

                    if (objTransport != null)
                    {
                        // The comment is replaced, not appended to. English uses FrequenceAn when
                        // it is filled; otherwise FrequenceFr is used if filled. Example: in
                        // English with an empty FrequenceAn and a filled FrequenceFr, the French
                        // line is written.
                        if (Langue.IsAnglais() && !string.IsNullOrWhiteSpace(objTransport.FrequenceAn))
                            txtCommentaire.Text = "Transport Agreement : " + objTransport.FrequenceAn;
                        else if (!string.IsNullOrWhiteSpace(objTransport.FrequenceFr))
                            txtCommentaire.Text = "Entente de transport : " + objTransport.FrequenceFr;

                        // The payment method goes on a new line. If neither frequency was written,
                        // this line is added after whatever comment text was already there.
                        if (objTransport.ModePaiement.HasValue)
                        {
                            txtCommentaire.Text += Environment.NewLine;
                            if (Langue.IsAnglais())
                                txtCommentaire.Text += "Payment Method : ";
                            else
                                txtCommentaire.Text += "Mode de paiement : ";
                            txtCommentaire.Text += Comptabilite.Client.EntenteTransport.ModeDePaiementToString(objTransport.ModePaiement);
                        }

                        // The agreement's supplier is stored in the same "number;" and "name;"
                        // form that HoraireTransaction builds, so the later code reads both the
                        // same way. Example: supplier 42 with display name "Nord" gives Tag "42;"
                        // and Text "Nord;".
                        if (objTransport.IdFournisseur.HasValue && objTransport.IdFournisseur.Value > 0)
                        {
                            Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(objTransport.IdFournisseur.Value);
                            string tag = fournisseur.Numero + ";";
                            string text = (string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.Nom : fournisseur.NomAffichage) + ";";
                            lblFournisseurService.Tag = tag;
                            lblFournisseurService.Text = text;
                            toolTip1.SetToolTip(lblFournisseurService, text);
                        }
                    }
                }
                btnSelectionInstalleur.Enabled = true;
            }
            else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.installation)
            {
                if (Langue.IsAnglais())
                {
                    lblDateIns.Text = "Installation date";
                    libeleInstallation.Text = "Service provider";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Select your S. P. and your date");
                }
                else
                {
                    lblDateIns.Text = "Date installation";
                    libeleInstallation.Text = "Fournisseur de service";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Sélectionner votre F. S. et votre date");
                }
                btnSelectionInstalleur.Image = Properties.Resources.role_16x16;
                btnDateInstallation.Enabled = true;
                typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.installation;
                if (InstallationOccurence.GetLstOccurencesParReference(transaction.Reference, frmLstOccurences.TypeAffiche.seulementInstallation, false).Count > 0)
                {
                    HoraireTransaction();
                }
                btnSelectionInstalleur.Enabled = true;
                lblAxterixInstallation.Visible = true;
            }
            else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
            {
                if (Langue.IsAnglais())
                {
                    lblDateIns.Text = "Installation date";
                    libeleInstallation.Text = "Service provider";
                    libeleLivreur.Text = "Delivery / Carrier";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Select your S. P. and your date");
                    toolTip1.SetToolTip(btnSelectionLivreur, "Select your delivery man / carrier (optional)");
                }
                else
                {
                    lblDateIns.Text = "Date installation";
                    libeleInstallation.Text = "Fournisseur de service";
                    libeleLivreur.Text = "Livraison / Transporteur";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Sélectionner votre F. S. et votre date");
                    toolTip1.SetToolTip(btnSelectionLivreur, "Sélectionner votre livreur / transporteur (optionnel)");
                }
                btnSelectionInstalleur.Image = Properties.Resources.role_16x16;
                btnSelectionLivreur.Image = Properties.Resources.lorry_16x16;
                btnDateInstallation.Enabled = true;
                typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.livraisonAvantInstallation;
                if (InstallationOccurence.GetLstOccurencesParReference(transaction.Reference, frmLstOccurences.TypeAffiche.seulementLivraison, false).Count > 0)
                {
                    HoraireTransaction(frmLstOccurences.TypeAffiche.seulementLivraison);
                }
                if (InstallationOccurence.GetLstOccurencesParReference(transaction.Reference, frmLstOccurences.TypeAffiche.seulementInstallation, false).Count > 0)
                {
                    HoraireTransaction(frmLstOccurences.TypeAffiche.seulementInstallation);
                }
                lblLivreur.Visible = true;
                lblDateLivraison.Visible = true;
                lblDateLivraison2.Visible = true;
                libeleLivreur.Visible = true;
                btnSelectionInstalleur.Enabled = true;
                pnlLivraisonLieHoraire.Visible = true;
                lblAxterixInstallation.Visible = true;
            }
            else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.rammasseChezFournisseur)
            {
                if (Langue.IsAnglais())
                {
                    lblDateIns.Text = "Pickup date";
                    libeleInstallation.Text = "Service provider";
                    lblFournisseurService.Text = "Select your S. P. and your date";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Select your S. P. and your date");
                }
                else
                {
                    lblDateIns.Text = "Date ramassage";
                    libeleInstallation.Text = "Fournisseur de service";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Sélectionner votre F. S. et votre date");
                }
                typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.rammasseChezFournisseur;
                if (InstallationOccurence.GetLstOccurencesParReference(transaction.Reference, frmLstOccurences.TypeAffiche.seulementCueillette, false).Count > 0)
                {
                    HoraireTransaction();
                }
                else
                    btnDateInstallation_Click(null, null);
                btnSelectionInstalleur.Enabled = true;
                btnDateInstallation.Enabled = true;
            }
            else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.remisParVous)
            {
                if (Langue.IsAnglais()) lblDateIns.Text = "Pickup date";
                else lblDateIns.Text = "Date cueillette";

                if (Langue.IsAnglais()) libeleInstallation.Text = "Pickup";
                else libeleInstallation.Text = "Cueillette";

                typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.remisParVous;
                lblDateIns2.Text = DateTime.Now.ToLongDateString();
                lblDateIns2.Enabled = false;
                btnSelectionInstalleur.Enabled = false;
            }
            else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.remisParEntrepot)
            {
                if (Langue.IsAnglais()) lblDateIns.Text = "Pickup date";
                else lblDateIns.Text = "Date cueillette";

                if (Langue.IsAnglais()) libeleInstallation.Text = "Pickup";
                else libeleInstallation.Text = "Cueillette";

                typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.remisParEntrepot;
                lblDateIns2.Text = DateTime.Now.ToLongDateString();
                lblDateIns2.Enabled = false;
                btnSelectionInstalleur.Enabled = false;
            }
            else if (typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.cueilletteUlterieur)
            {
                typeLivraisonEnCours = Entites.Livraisons.TypeLivraison.cueilletteUlterieur;
                if (Langue.IsAnglais()) libeleInstallation.Text = "Pickup";
                else libeleInstallation.Text = "Cueillette";
                if (Langue.IsAnglais())
                {
                    lblDateIns.Text = "Pickup date";
                }
                else
                {
                    lblDateIns.Text = "Date cueillette";
                }
                btnSelectionInstalleur.Enabled = false;
                btnDateInstallation.Enabled = true;
                if (InstallationOccurence.GetLstOccurencesParReference(transaction.Reference, frmLstOccurences.TypeAffiche.seulementCueillette, false).Count > 0)
                {
                    HoraireTransaction();
                }
                else btnDateInstallation_Click(null, null);
            }
            // Only the four listed types change the location caption. For any other type
            // lblSuccursale keeps the text it already had.
            switch (typeLivraisonEnCours)
            {
                case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                case Entites.Livraisons.TypeLivraison.livraison:
                    if (Langue.IsAnglais()) lblSuccursale.Text = "From what location will the stock leave";
                    else lblSuccursale.Text = "De quel emplacement le stock partira-t-il";
                    break;
                case Entites.Livraisons.TypeLivraison.installation:
                case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                    if (Langue.IsAnglais()) lblSuccursale.Text = "Where will the stock be picked up";
                    else lblSuccursale.Text = "À quel emplacement le stock sera-t-il ramassé";
                    break;
            }
            // Builds "Type : name", adding the location name in parentheses when idSuccursale is
            // positive and found by numero in LstSuccursales. Example: with idSuccursale 0 no
            // lookup is done and only the type is shown.
            Succursale succursale = null;
            if (idSuccursale > 0)
                succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSuccursale);
            lblTypeLivraison.Text = "Type : " + Entites.Livraisons.TypeLivraisonToString(typeLivraisonEnCours);
            if (succursale != null)
            {
                lblTypeLivraison.Text += " (" + Methodes.ToLowerFirstLetterCapitalize(succursale.nom) + ")";
            }
        }
        #endregion

        #region horaire        
        /// <summary>
        /// Opens frmLstOccurences modally for the transaction's reference, then copies the chosen
        /// occurrence's date, providers, comment, reserved hours and location into the form. The
        /// optional type matters only for livraisonAvantInstallation, where it selects which half
        /// the dialog lists. livraison is null when idLivraison does not match a saved delivery, as
        /// for a new slip.
        /// </summary>
        private void HoraireTransaction(frmLstOccurences.TypeAffiche? type = null)
        {
            Entites.Livraisons livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);
            Comptabilite.Client objClient = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
            // Companies show only Nom; particulier clients show "Prenom Nom".
            string clientnomTemp = objClient.Nom;
            if (objClient.TypeDeClient == Comptabilite.Client.TypeClient.particulier)
                clientnomTemp = objClient.Prenom + ' ' + objClient.Nom;

            //Gestion du TypeAffiche
            frmLstOccurences.TypeAffiche tpAff = frmLstOccurences.TypeAffiche.tous;
            // Status ids are looked up by Numero in the cached status list, and .Id is read
            // directly from each Find result, so all five statuses must exist in
            // LstStatutInstallation.
            int statutNonPlanfier = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (short)Statut.NonPlanifié).Id;
            int idStatutTentativeDappel = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (short)Statut.TentativeDappel).Id;
            int idStatutATentAcceptE = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (short)Statut.AttAccRefus).Id;
            int idStatutAnnule = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (short)Statut.Annule).Id;
            int statutAttenteAppel = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (short)Statut.AttenteAppel).Id;

            // The list is narrowed to the current type only when creating, or when the saved
            // delivery is in one of the five not-yet-scheduled statuses. Otherwise tpAff stays
            // tous. Types missing from the switch, such as rammasseChezFournisseur, also get tous.
            // Example: livraisonAvantInstallation with no type gives livraisonEtInstallation, and
            // with seulementInstallation gives that value.
            if (action == Action.creation || (livraison != null &&
                (livraison.Statut == statutNonPlanfier || livraison.Statut == idStatutTentativeDappel || livraison.Statut == idStatutATentAcceptE || livraison.Statut == idStatutAnnule || livraison.Statut == statutAttenteAppel)))
            {
                switch (typeLivraisonEnCours)
                {
                    case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                        tpAff = frmLstOccurences.TypeAffiche.seulementCueillette;
                        break;
                    case Entites.Livraisons.TypeLivraison.installation:
                        tpAff = frmLstOccurences.TypeAffiche.seulementInstallation;
                        break;
                    case Entites.Livraisons.TypeLivraison.livraison:
                        tpAff = frmLstOccurences.TypeAffiche.seulementLivraison;
                        break;
                    case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                        if (!type.HasValue) tpAff = frmLstOccurences.TypeAffiche.livraisonEtInstallation;
                        else tpAff = type.Value;
                        break;
                }
            }
            int idSuccursaleDefaut = GetEmplacementExpeditionDefaut(false);
            frmLstOccurences frmAffi = new frmLstOccurences(transaction.Reference,
                                                            clientnomTemp, frmLstOccurences.Provenance.livraison,
                                                            transaction.TypeTransaction, objClient.Numero, tpAff, true, idSuccursaleDefaut);
            // ShowDialog blocks until the dialog closes. A selected id of 0 or less means nothing
            // was chosen, and the form is left unchanged.
            frmAffi.ShowDialog();
            if (frmAffi.IdOccurrenceSelectionnee > 0)
            {
                InstallationOccurence occurence = InstallationOccurence.GetOccurenceParId(frmAffi.IdOccurrenceSelectionnee);
                if (occurence != null)
                {
                    InstallationAssignation assignation =
                        Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occurence.IdAssignation);
                    if (assignation != null)
                    {
                        // A positive location chosen in the dialog replaces idSuccursale and is
                        // pushed to the combo.
                        if (frmAffi.IdSuccursaleSelectionner.HasValue && frmAffi.IdSuccursaleSelectionner.Value > 0)
                        {
                            idSuccursale = frmAffi.IdSuccursaleSelectionner.Value;
                            cmbSuccursale.SelectedValue = idSuccursale;
                        }
                        // Comment and reserved hours are copied only into empty fields, so text
                        // the user already typed is kept.
                        if (string.IsNullOrWhiteSpace(txtCommentaire.Text)
                            && !string.IsNullOrWhiteSpace(occurence.Commentaire))
                        {
                            txtCommentaire.Text = occurence.Commentaire;
                        }
                        if(string.IsNullOrWhiteSpace(txtHeuresReserve.Text)
                            && !string.IsNullOrWhiteSpace(occurence.StrTempsReserve))
                        {
                            txtHeuresReserve.Text = occurence.StrTempsReserve;
                        }
                        // The installation-side fields are used for every type other than
                        // livraisonAvantInstallation, and for that type when the assignation is an
                        // installation. Example: livraisonAvantInstallation with a delivery
                        // assignation goes to the else branch, which fills lblDateLivraison2,
                        // lblLivreur and idOccurenceLivraison.
                        if (typeLivraisonEnCours != Entites.Livraisons.TypeLivraison.livraisonAvantInstallation ||
                            typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation && assignation.TypeDAssignation == InstallationAssignation.Type.installation)
                        {
                            // For single-type slips the chosen occurrence is stored in
                            // idOccurenceInstallation even when it is a delivery or a pickup.
                            idOccurenceInstallation = occurence.Id;
                            lblDateIns2.Text = occurence.Date.ToLongDateString();

                            // Later pickups carry no provider, so the provider label is only
                            // cleared.
                            if (typeLivraisonEnCours != Entites.Livraisons.TypeLivraison.cueilletteUlterieur)
                            {
                                // Each supplier adds its number to textFils and its display name,
                                // or Nom when that is blank, to texteSol, each followed by ';'.
                                // Example: suppliers 12 "A" and 15 "B" give Tag "12;15;" and Text
                                // "A;B;".
                                List<Comptabilite.Fournisseur> lstFourni = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(occurence.Id);
                                string textFils = string.Empty;
                                string texteSol = string.Empty;
                                foreach (Comptabilite.Fournisseur fourni in lstFourni)
                                {
                                    textFils += string.Format("{0};", fourni.Numero);
                                    texteSol += string.Format("{0};", string.IsNullOrWhiteSpace(fourni.NomAffichage) ? fourni.Nom : fourni.NomAffichage);
                                }

                                // With no supplier on a plain delivery, the provider label is
                                // reset and its Tag set to null. For other types an empty list
                                // takes the else branch, leaving Text and Tag as empty strings.
                                if (string.IsNullOrWhiteSpace(texteSol) && typeLivraisonEnCours == Entites.Livraisons.TypeLivraison.livraison)
                                {
                                    if (Langue.IsAnglais())
                                    {
                                        toolTip1.SetToolTip(btnSelectionLivreur, "Select your delivery man (optional)");
                                    }
                                    else
                                    {
                                        toolTip1.SetToolTip(btnSelectionLivreur, "Sélectionner votre livreur (optionnel)");
                                    }
                                    lblFournisseurService.ResetText();
                                    lblFournisseurService.Tag = null;
                                }
                                else
                                {
                                    lblFournisseurService.Text = texteSol;
                                    toolTip1.SetToolTip(lblFournisseurService, texteSol);
                                    lblFournisseurService.Tag = textFils;
                                }
                            }
                            else
                            {
                                lblFournisseurService.ResetText();
                            }
                        }
                        else
                        {
                            // Delivery half of a delivery-before-installation slip: the same
                            // number and name lists are built, but they go into lblLivreur instead
                            // of the provider label.
                            List<Comptabilite.Fournisseur> lstFourni = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(occurence.Id);
                            string textFils = string.Empty;
                            string texteSol = string.Empty;
                            foreach (Comptabilite.Fournisseur fourni in lstFourni)
                            {
                                textFils += string.Format("{0};", fourni.Numero);
                                texteSol += string.Format("{0};", string.IsNullOrWhiteSpace(fourni.NomAffichage) ? fourni.Nom : fourni.NomAffichage);
                            }
                            if (string.IsNullOrWhiteSpace(texteSol))
                            {
                                if (Langue.IsAnglais())
                                {
                                    toolTip1.SetToolTip(btnSelectionLivreur, "Select your delivery man (optional)");
                                }
                                else
                                {
                                    toolTip1.SetToolTip(btnSelectionLivreur, "Sélectionner votre livreur (optionnel)");
                                }
                                lblLivreur.ResetText();
                                lblLivreur.Tag = null;
                                lblDateLivraison2.Text = occurence.Date.ToLongDateString();
                            }
                            else
                            {
                                // The delivery date is written whether or not suppliers were
                                // found.
                                lblDateLivraison2.Text = occurence.Date.ToLongDateString();
                                lblLivreur.Text = texteSol;
                                toolTip1.SetToolTip(lblLivreur, texteSol);
                                lblLivreur.Tag = textFils;
                            }
                            // Kept apart from idOccurenceInstallation, so a
                            // delivery-before-installation slip can hold both occurrences.
                            idOccurenceLivraison = occurence.Id;
                        }
                        // Saving is enabled after a pick only in creation mode or when the slip
                        // already has an id.
                        if (action == Action.creation || idLivraison > 0)
                            qitmEnregistrer.Enabled = true;
                    }
                }
            }
        }
        #endregion

        #region lignetous        
        /// <summary>
        /// Checks every header line of lstDetails whose product category is inventory-relevant:
        /// each must have at least one detail row with a non-zero shipped quantity. Reads go
        /// through the supplied MySqlCommand. Returns false when a line fails, unless the type is
        /// annule or the transaction is an invoice. aff_msg only controls whether the list of
        /// failing lines is shown.
        /// </summary>
        private bool LigneTousLivre(MySqlConnector.MySqlCommand commande, bool impression, Entites.Livraisons.TypeLivraison type, bool aff_msg = true)
        {
            bool blnLigneTousLivre = false;
            string strMsgLigneTous;
            // The message prefix depends on whether the check guards leaving the slip or printing
            // it.
            if (!impression)
            {
                if (Langue.IsAnglais()) strMsgLigneTous = "You can not leave this preparatin slip because some items were not prepared : \n";
                else strMsgLigneTous = "Vous ne pouvez pas quitter ce bon de préparation puisque certaines lignes n'ont pas été préparées : \n";
            }
            else
            {
                if (Langue.IsAnglais()) strMsgLigneTous = "You can not print this delivery because some items were not delivered : \n";
                else strMsgLigneTous = "Vous ne pouvez pas imprimer ce bon de livraison puisque certaines lignes n'ont pas été préparées : \n";
            }

            foreach (var vmLiv in lstDetails.FindAll(dtl => dtl.TypeDeLigne == VmLivraison.TypeLigne.entete))
            {
                // dtlTemp.IdProduit.Value is read without a check, so each header line must
                // reference a transaction detail that has a product.
                Entites.Transaction.Detail dtlTemp = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, vmLiv.IdLigneTransaction);

                Entites.Produit produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtlTemp.IdProduit.Value);

                Entites.Categories categ = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                // Skipped lines are those with no cached category, or whose category has a
                // non-applicable reservation mode and an inventory incidence other than
                // nonGestionInventaire. Lines whose category reserves stock, or is flagged
                // nonGestionInventaire, are checked.
                if (categ == null || (categ.ModeDeReservation == Categories.ModeReservation.nonApplicable && categ.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire))
                    continue;

                List<VmLivraison> lstDtlTemp = lstDetails.FindAll(dtl => dtl.IdLigneTransaction == vmLiv.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.detail);

                // A header fails when it has no detail rows or when every detail row has QteExp 0.
                // Example: details with 0 and 2 pass, details with 0 and 0 fail. A negative
                // quantity counts as non-zero.
                if (lstDtlTemp.Count <= 0 || lstDtlTemp.Count(dtl => dtl.QteExp != 0) == 0)
                {
                    if (Langue.IsAnglais()) strMsgLigneTous += "\nLine : " + vmLiv.Ligne + " | " + vmLiv.Description;
                    else strMsgLigneTous += "\nLigne : " + vmLiv.Ligne + " | " + vmLiv.Description;

                    blnLigneTousLivre = true;
                }
            }

            // blnLigneTousLivre is true when at least one line failed. Even then, cancelled
            // deliveries and invoice transactions return true.
            if (blnLigneTousLivre && type != Entites.Livraisons.TypeLivraison.annule && typeTransac != Transaction.TypeDeTransaction.facture)
            {
                if(aff_msg) MessageBox.Show(strMsgLigneTous, "Attention");
                return false;
            }

            return true;
        }
        #endregion

        #region remplirTbl
        /// <summary>
        /// Rebuilds dgvDetail from lstDetails and recolours it. chargement stays true for the whole
        /// rebuild and is reset at the end. columnVisible switches between the delivery-info
        /// columns and the selection and delete columns.
        /// </summary>
        private void RemplirTbl(bool columnVisible = false)
        {
            chargement = true;
            //Temporairement détacher event cellvaluepushed:
            dgvDetail.CellValuePushed -= new DataGridViewCellValueEventHandler(dgvDetail_CellValuePushed);
            // The pending edit is committed while dgvDetail_CellValuePushed is detached, so the
            // commit does not run that handler. It is reattached before the rows are cleared.
            dgvDetail.EndEdit();
            dgvDetail.CellValuePushed += new DataGridViewCellValueEventHandler(dgvDetail_CellValuePushed);
            dgvDetail.Rows.Clear();

            ColumnVisible(columnVisible);

            // Rows of the same transaction line are grouped by line id and ordered by
            // TypeDeLigne's numeric value. lstDetails is replaced by a new sorted list, so only
            // this field sees the new order.
            lstDetails = lstDetails.OrderBy(t => t.LigneTransaction).ThenBy(t => t.IdLigneTransaction).ThenBy(t => Convert.ToInt16(t.TypeDeLigne)).ToList();

            if (lstDetails.Count > 0)
            {
                // Rows are added by count only, and row i stands for lstDetails[i]; the loop below
                // and the grid's values rely on that one-to-one index.
                dgvDetail.Rows.Add(lstDetails.Count);

                //Mise en valeur des lignes déjà livré et les numéro de ligne s'il y a des ensembles
                int idEnsGen = 0;
                for (int i = 0, nGroupEns = 0; i < dgvDetail.RowCount; i++)
                {
                    // Header rows get the header colour. Detail rows turn green once QteExp is
                    // positive and stay plain at 0. A detail row with a negative quantity keeps
                    // its default colour.
                    if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.entete)
                        dgvDetail.Rows[i].DefaultCellStyle.BackColor = SystemColors.GradientInactiveCaption;
                    else if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.detail && lstDetails[i].QteExp > 0)
                        dgvDetail.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    else if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.detail && lstDetails[i].QteExp == 0)
                        dgvDetail.Rows[i].DefaultCellStyle.BackColor = SystemColors.Window;

                    // A thicker divider is set on the row just before each header after the first,
                    // which separates the line groups.
                    if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.entete && i > 0)
                        dgvDetail.Rows[i - 1].DividerHeight = 3;
                    // Detail rows get a plain text box cell in ColSelectionne in place of the
                    // column's own cell type.
                    if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.detail)
                        dgvDetail.Rows[i].Cells[ColSelectionne.Index] = new DataGridViewTextBoxCell();
                    if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.entete)
                    {
                        // The set counter restarts whenever a header with a non-zero set id
                        // differs from the last set id seen. Headers with set id 0 do not reset
                        // it, so a set split by such a header keeps counting.
                        if (lstDetails[i].IdTransactionEnsemble != 0 && lstDetails[i].IdTransactionEnsemble != idEnsGen)
                        {
                            idEnsGen = lstDetails[i].IdTransactionEnsemble;
                            nGroupEns = 0;
                        }

                        // Each header in a set gets suffix ".n", replacing anything after the
                        // first dot. Example: three headers "3", "3.1", "3" in set 9 become "3.1",
                        // "3.2", "3.3". A dot at position 0 is not stripped.
                        if (lstDetails[i].IdTransactionEnsemble > 0)
                        {
                            nGroupEns = nGroupEns + 1;
                            int dot = lstDetails[i].Ligne.IndexOf(".");
                            if (dot > 0)
                            {
                                lstDetails[i].Ligne = lstDetails[i].Ligne.Substring(0, dot);
                                lstDetails[i].Ligne = lstDetails[i].Ligne + "." + nGroupEns;
                            }
                            else
                            {
                                lstDetails[i].Ligne = lstDetails[i].Ligne + "." + nGroupEns;
                            }
                        }
                    }
                }

                // Delivery flags are refreshed only in the normal view, when the delivery-info
                // columns are hidden.
                if (!columnVisible)
                    UpdateFlagsLivraison();
            }

            dgvDetail.ClearSelection();
            chargement = false;
        }
        #endregion

        #region columnvisible        
        /// <summary>
        /// Shows the delivery, provider and date columns when visible is true. The selection and
        /// delete columns always take the opposite state, so only one set is visible at a time.
        /// </summary>
        private void ColumnVisible(bool visible)
        {
            dgvDetail.Columns["ColLivraison"].Visible = visible;
            dgvDetail.Columns["ColFs"].Visible = visible;
            dgvDetail.Columns["ColDate"].Visible = visible;

            ColSelectionne.Visible = !visible;
            ColSupprimer.Visible = !visible;
        }
        #endregion
    }
}
