/*
 * A dialog that confirms or changes the service provider, vehicle and reserved time slot for a
 * delivery. The constructor picks one of two modes: an existing routing-sheet detail, or a
 * delivery that is not yet on any sheet. Chargement fills both combos and preselects values from
 * the routing sheet or from the delivery's occurrence. txtFs_Validating turns a typed provider
 * number into its display name, and the loader and the search button reuse it. On confirmation the
 * handler checks the input, then moves or inserts the detail onto the sheet that matches provider,
 * vehicle and date, and renumbers that sheet's stops. When the provider changed, it also passes
 * the new provider to the delivery, its occurrence and the driver schedule, and deletes the old
 * sheet if it is left empty.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using RENSATIX.Properties;
using ControlesRensatix;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public class frmConfirmerLivreurRoutage : QRibbonForm
    {
        /// <summary>
        /// In routing mode this is the detail passed to the constructor. In delivery mode it stays
        /// null until the confirm handler creates and inserts a new detail, which the
        /// provider-update step then reads.
        /// </summary>
        private Entites.Routage.Detail detailEnCours = null;
        /// <summary>
        /// Loaded from the detail's IdRoutage in routing mode and left null in delivery mode. The
        /// search button and the final empty-sheet check both rely on that null.
        /// </summary>
        private Entites.Routage routage = null;
        /// <summary>
        /// Non-null only in delivery mode; Chargement and the confirm handler choose their branch
        /// by testing this field for null.
        /// </summary>
        private Entites.Livraisons livraison = null;

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmConfirmer;
        private System.Windows.Forms.Label lblInfoLivraison;
        private System.Windows.Forms.Label lblFs;
        private System.Windows.Forms.Button btnRechercherFs;
        private System.Windows.Forms.TextBox txtFs;
        private System.Windows.Forms.ComboBox cmbVehicule;
        private System.Windows.Forms.Label lblVehiculeUtilise;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbTempsReserve;
        private CustomPanel customPanel1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Routing mode. InitializeComponent must run first because the translation and loading
        /// steps write to the controls. The sheet must be loaded before Chargement, which reads its
        /// id, date, vehicle and provider.
        /// </summary>
        public frmConfirmerLivreurRoutage(RENSATIX.Entites.Routage.Detail detail)
        {
            InitializeComponent();

            this.detailEnCours = detail;
            this.routage = Singleton.GetInstance.GetDatabase.GetRoutage.GetRoutageParId(this.detailEnCours.IdRoutage);

            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Delivery mode: routage and detailEnCours stay null, so every later step takes its
        /// delivery branch.
        /// </summary>
        public frmConfirmerLivreurRoutage(RENSATIX.Entites.Livraisons liv)
        {
            InitializeComponent();
            this.livraison = liv;

            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Replaces the French designer texts with English ones when Langue.IsAnglais is true;
        /// otherwise the designer texts remain.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Confirmation";
                qitmConfirmer.Title = "Confirm";
                
                label5.Text = "Service provider / Employee";
                lblVehiculeUtilise.Text = "Vehicle";
                label1.Text = "Reserved time";
            }
        }

        private void Chargement()
        {
            EvenementControle evt = new EvenementControle(this);
            evt.ActiverEntree(new Control[] { txtFs, cmbVehicule, cmbTempsReserve });
   
            // The vehicle combo is bound with IdVehicule as the value, so SelectedValue is the
            // vehicle id that the confirm handler compares and stores.
            cmbVehicule.DisplayMember = "Nom";
            cmbVehicule.ValueMember = "IdVehicule";
            cmbVehicule.DataSource = Vehicule.GetLstVehiculesPourCmb();

            // Builds the reserved-time choices from the InstallationTemps values, skipping
            // DansLaJournee and JourneeComplete. ID holds the enum's integer, so the confirm
            // handler can convert SelectedValue back into the enum.
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            foreach (InstallationTemps action in Enum.GetValues(typeof(InstallationTemps)).Cast<InstallationTemps>())
            {
                if (action == InstallationTemps.DansLaJournee || action == InstallationTemps.JourneeComplete) continue;
                dt.Rows.Add((int)action, InstallationOccurence.GetTempsReserveToString(action));
            }
            cmbTempsReserve.DisplayMember = "Description";
            cmbTempsReserve.ValueMember = "ID";
            cmbTempsReserve.DataSource = dt;            

            // Routing mode: the message, vehicle and provider are taken from the current routing
            // sheet.
            if (this.livraison == null)
            {
                if (Langue.IsAnglais())
                {
                    lblInfoLivraison.Text = "The current delivery is part of the routing sheet #" + this.routage.IdRoutage.ToString() + " on " + this.routage.Date.ToLongDateString() + ". Please confirm the car and the service provider.";
                }
                else
                {                   
                    lblInfoLivraison.Text = "La livraison en cours fait parti de la feuille de route #" + this.routage.IdRoutage.ToString() + " du " + this.routage.Date.ToLongDateString() + ". Veuillez confirmer le camion de livraison ainsi que le fournisseur de service de cette feuille de route.";
                }

                cmbVehicule.SelectedValue = this.routage.IdVehicule;

                // Prefills the sheet's provider number and calls the validating handler directly
                // with null arguments so lblFs shows the name. The handler never reads sender or
                // e.
                Fournisseur fournService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(this.routage.IdFournisseurService);
                if (fournService != null)
                {
                    txtFs.Text = fournService.Numero;
                    txtFs_Validating(null, null);
                }

                // Only AvantMidi or ApresMidi is preselected. Any other reserved time sets
                // SelectedValue to 0, a value the confirm handler refuses, so the user must pick
                // another entry.
                if (this.detailEnCours.TempsReserve == InstallationTemps.ApresMidi || this.detailEnCours.TempsReserve == InstallationTemps.AvantMidi)
                {
                    cmbTempsReserve.SelectedValue = (int)this.detailEnCours.TempsReserve;
                }
                else
                {
                    cmbTempsReserve.SelectedValue = 0;
                }

                cmbTempsReserve.Enabled = true;
            }
            else
            {
                if (Langue.IsAnglais())
                {
                    lblInfoLivraison.Text = "Please confirm the car and the service provider of this delivery.";
                }
                else
                {
                    lblInfoLivraison.Text = "Veuillez confirmer le camion de livraison ainsi que le fournisseur de service de cette livraison.";
                }

                // A provider id of zero or less is treated as none, and the provider box is left
                // empty.
                if (this.livraison.IdFournService > 0)
                {
                    Fournisseur fournService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(this.livraison.IdFournService);
                    if (fournService != null)
                    {
                        txtFs.Text = fournService.Numero;
                        txtFs_Validating(null, null);
                    }
                }

                // Delivery mode moves the input panel from the designer's y of 133 up to 120.
                customPanel1.Location = new System.Drawing.Point(customPanel1.Location.X, 120);

                // Plain deliveries find their occurrence through IdOccurence, and deliveries made
                // before installation through IdOccurenceLivraison. The occurrence's reserved time
                // is then preselected by the same half-day rule as the routing branch.
                InstallationOccurence occurence = null;
                if (this.livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison)   
                {
                    occurence = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(this.livraison.IdOccurence);
                }
                else if (this.livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    occurence = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(this.livraison.IdOccurenceLivraison);
                }
          
                if (occurence.TempsReserve == InstallationTemps.ApresMidi || occurence.TempsReserve == InstallationTemps.AvantMidi)
                {
                    cmbTempsReserve.SelectedValue = (int)occurence.TempsReserve;
                }
                else
                {
                    cmbTempsReserve.SelectedValue = 0;
                }

                cmbTempsReserve.Enabled = true;
            }
        }

        /// <summary>
        /// Validates the input, writes the sheet and detail changes, passes any provider change on,
        /// and closes. Each failed check returns with the dialog still open.
        /// </summary>
        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // An empty provider gets a message and a highlighted box, and nothing is written.
            if (string.IsNullOrWhiteSpace(txtFs.Text))
            {
                string msg = Langue.IsAnglais() ? "The service provider is mandatory" : "Le fournisseur de service est obligatoire";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                txtFs.BackColor = Util.GetCouleurTextbox;
                return;
            }

            // The provider is looked up again by the trimmed text, so the number is checked at
            // confirmation time whatever lblFs currently shows.
            Fournisseur fournisseurService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFs.Text.Trim());

            if (fournisseurService == null)
            {
                lblFs.ResetText();
                txtFs.BackColor = Util.GetCouleurTextbox;
                txtFs.Focus();
                txtFs.SelectAll();

                string msg = Langue.IsAnglais() ? "The service provider entered is invalid" : "Le numéro du fournisseur de service saisi est incorrect";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
                return;
            }
                       
            // The vehicle is checked before the reserved time. Either failure highlights the
            // combo, focuses it and opens its list. A reserved-time value of 0 counts as no
            // choice.
            if (cmbVehicule.SelectedIndex == -1)
            {
                cmbVehicule.BackColor = Util.GetCouleurTextbox;
                cmbVehicule.Focus();
                cmbVehicule.DroppedDown = true;
                return;
            }
            else if (Convert.ToInt32(cmbTempsReserve.SelectedValue) == 0)
            {
                cmbTempsReserve.BackColor = Util.GetCouleurTextbox;
                cmbTempsReserve.Focus();
                cmbTempsReserve.DroppedDown = true;
                return;
            }

            // Routing mode: the existing detail may move to another sheet for the same date.
            if (this.livraison == null)
            {
                // If the provider and vehicle both match the current sheet, the dialog closes
                // without writing anything.
                if (fournisseurService.IdFournisseur == routage.IdFournisseurService && Convert.ToInt32(cmbVehicule.SelectedValue) == this.routage.IdVehicule) { Close(); return; }

                // Looks for a sheet on the same date with the chosen provider and vehicle. If none
                // exists, one is created with id 0 and inserted, and its IdRoutage is then used
                // for the detail.
                Entites.Routage nouveauRoutage = Singleton.GetInstance.GetDatabase.GetRoutage.GetRoutageParFournisseurEtVehiculeEtDate(fournisseurService.IdFournisseur, Convert.ToInt32(cmbVehicule.SelectedValue), routage.Date);
                if (nouveauRoutage == null)
                {
                    nouveauRoutage = new Entites.Routage(0, this.routage.Date);
                    nouveauRoutage.IdFournisseurService = fournisseurService.IdFournisseur;
                    nouveauRoutage.IdVehicule = (int)cmbVehicule.SelectedValue;
                    nouveauRoutage.Insert();
                }

                // The detail is repointed and saved before renumbering, so the reloaded detail
                // list of the target sheet already contains it.
                this.detailEnCours.IdRoutage = nouveauRoutage.IdRoutage;
                this.detailEnCours.UpdateIdRoutage();

                // Renumbering happens only when the detail changed sheets. Details are sorted by
                // reserved time as an integer, then by their previous order, and numbered from 1.
                // For example, details with (time 2, order 5), (1, 3) and (2, 1) become orders
                // 2→3, 1→1 and 2→2.
                if (nouveauRoutage.IdRoutage != this.routage.IdRoutage)
                {
                    List<Entites.Routage.Detail> lstDetail = Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParRoutageMixte(nouveauRoutage.IdRoutage);
                    lstDetail = lstDetail.OrderBy(l => (int)l.TempsReserve).ThenBy(l => l.Ordre).ToList();

                    int ordre = 1;
                    // The lambda captures ordre, so each detail gets the next number in sorted
                    // sequence.
                    lstDetail.ForEach(l => { l.Ordre = ordre; ordre++; });

                    // Each detail's new order is written separately.
                    foreach (var item in lstDetail)
                    {
                        item.UpdateOrdre();
                    }
                }
                                   
            }
            else
            {
                // Delivery mode: the occurrence is resolved the same way as in Chargement, and its
                // date selects or creates the target sheet.
                InstallationOccurence occurence = null;
                if (this.livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison)
                {
                    occurence = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(this.livraison.IdOccurence);
                }
                else if (this.livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    occurence = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(this.livraison.IdOccurenceLivraison);
                }

                Entites.Routage nouveauRoutage = Singleton.GetInstance.GetDatabase.GetRoutage.GetRoutageParFournisseurEtVehiculeEtDate(fournisseurService.IdFournisseur, Convert.ToInt32(cmbVehicule.SelectedValue), occurence.Date);
                if (nouveauRoutage == null)
                {
                    nouveauRoutage = new Entites.Routage(0, occurence.Date);
                    nouveauRoutage.IdFournisseurService = fournisseurService.IdFournisseur;
                    nouveauRoutage.IdVehicule = (int)cmbVehicule.SelectedValue;
                    nouveauRoutage.Insert();                    
                }
                
                // The assignment supplies the client number and reference. The reference is
                // converted to an integer to find the billing transaction that is used for the
                // address.
                Entites.InstallationAssignation assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occurence.IdAssignation);
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(assignation.NoClient);
                Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(assignation.NoReference));

                // A new detail with id 0 is placed on the target sheet and linked to this
                // delivery, its client and its occurrence.
                this.detailEnCours = new Entites.Routage.Detail(0, nouveauRoutage.IdRoutage, this.livraison.IdLivraison, client.IdClient, occurence.Id);

                // With no transaction, the client's address, city and postal code are used;
                // otherwise the two ship-to lines. If both ship-to lines are empty, the joined
                // text is a single space, which is whitespace, so it falls back to the client
                // address.
                string adresse = transaction == null ? client.Adresse + ", " + client.Ville + " " + client.CodePostal : transaction.ExpedieA1 + " " + transaction.ExpedieA2;
                if (string.IsNullOrWhiteSpace(adresse)) { adresse = client.Adresse + ", " + client.Ville + " " + client.CodePostal; }

                this.detailEnCours.Adresse = adresse;
                this.detailEnCours.Commentaire = occurence.Commentaire;
                this.detailEnCours.Heure = "";
                // The reserved time comes from the combo. Ordre 0 sorts the new detail before
                // existing details with the same reserved time, since those already carry positive
                // orders. For example, existing orders 1 and 2 at the same time become 2 and 3,
                // and the new detail becomes 1.
                this.detailEnCours.TempsReserve = (InstallationTemps)Convert.ToInt32(cmbTempsReserve.SelectedValue);
                this.detailEnCours.Ordre = 0;
                this.detailEnCours.Insert();

                // In delivery mode the target sheet is always renumbered, using the same rule as
                // the routing branch.
                List<Entites.Routage.Detail> lstDetail = Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParRoutageMixte(nouveauRoutage.IdRoutage);
                lstDetail = lstDetail.OrderBy(l => (int)l.TempsReserve).ThenBy(l => l.Ordre).ToList();

                int ordre = 1;
                lstDetail.ForEach(l => { l.Ordre = ordre; ordre++; });

                foreach (var item in lstDetail)
                {
                    item.UpdateOrdre();
                }

            }

            // && binds tighter than ||. The provider is passed on either in routing mode, when it
            // differs from the original sheet's provider, or in delivery mode, when it differs
            // from the delivery's provider. Both cases require the detail to be linked to a
            // delivery.
            if (this.routage != null && fournisseurService.IdFournisseur != this.routage.IdFournisseurService && this.detailEnCours.IdLivraison > 0 ||
                (this.livraison != null && this.detailEnCours.IdLivraison > 0 && this.livraison.IdFournService != fournisseurService.IdFournisseur))
            {
                InstallationOccurence occurence = null;

                // The delivery is reloaded by the detail's IdLivraison, so both modes work from
                // the stored record.
                Entites.Livraisons livraisonEnCours = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(this.detailEnCours.IdLivraison);
                Entites.Livraisons.FournisseurService fournService = null;
                // For deliveries before installation, only the additional-type provider links are
                // deleted and one additional link is inserted. Other deliveries call the delete
                // without a type and get a default-type link.
                if (livraisonEnCours.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    Singleton.GetInstance.GetDatabase.GetLivraison.DeleteFournisseurServiceParLivraison(this.detailEnCours.IdLivraison, Entites.Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                    fournService = new Entites.Livraisons.FournisseurService(livraisonEnCours.IdLivraison, fournisseurService.IdFournisseur, Entites.Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                    fournService.Insert();
                }
                else
                {
                    Singleton.GetInstance.GetDatabase.GetLivraison.DeleteFournisseurServiceParLivraison(this.detailEnCours.IdLivraison);
                    fournService = new Entites.Livraisons.FournisseurService(livraisonEnCours.IdLivraison, fournisseurService.IdFournisseur, Entites.Livraisons.FournisseurService.Type.defaut);
                    fournService.Insert();
                }

                // The delivery's own provider id is also updated, so it matches the new link.
                livraisonEnCours.IdFournService = fournisseurService.IdFournisseur;
                livraisonEnCours.UpdateFournService();

                // The occurrence is reloaded through the detail. The related-delivery list
                // excludes the current delivery and decides whether the occurrence is shared.
                occurence = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(this.detailEnCours.IdOccurence);
                bool reassigner = true;
                List<Entites.Livraisons> lstLivConnexes = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(occurence.Id, livraisonEnCours.IdLivraison);

                // When other deliveries share the occurrence, a copy is made for the new provider
                // and only this delivery and detail are repointed to it. The others stay on the
                // original occurrence.
                if (lstLivConnexes.Count > 0)
                {
                    InstallationAssignation assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occurence.IdAssignation);

                    // The copy keeps the original's comment, date, status, delivery mode, reserved
                    // time and order, but carries the new provider.
                    InstallationOccurence nouvelleOccurence = new InstallationOccurence();
                    nouvelleOccurence.Commentaire = occurence.Commentaire;
                    nouvelleOccurence.Date = occurence.Date;
                    nouvelleOccurence.IdAssignation = assignation.Id;
                    nouvelleOccurence.Statut = occurence.Statut;
                    nouvelleOccurence.IdFournService = fournisseurService.IdFournisseur;
                    nouvelleOccurence.ModeLivraison = occurence.ModeLivraison;
                    nouvelleOccurence.TempsReserve = occurence.TempsReserve;
                    nouvelleOccurence.Ordre = occurence.Ordre;

                    // Ajouter returns the new occurrence id, which the following links and
                    // repointing steps all need.
                    nouvelleOccurence.Id = nouvelleOccurence.Ajouter(assignation.Id);

                    // Delivery occurrences for that date are reordered only when the assignment is
                    // of delivery type.
                    if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison) Methodes.OrdonnerOccurenceLivraison(nouvelleOccurence.Date);

                    // The delivery field that is repointed matches the one used to find the
                    // occurrence: IdOccurenceLivraison for deliveries before installation,
                    // IdOccurence otherwise.
                    if (livraisonEnCours.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        livraisonEnCours.IdOccurenceLivraison = nouvelleOccurence.Id;
                        livraisonEnCours.UpdateOccurenceLivraison();
                    }
                    else
                    {
                        livraisonEnCours.IdOccurence = nouvelleOccurence.Id;
                        livraisonEnCours.UpdateOccurence();
                    }

                    this.detailEnCours.IdOccurence = nouvelleOccurence.Id;
                    this.detailEnCours.UpdateOccurence();

                    Entites.Horaire.HoraireDetail horaireDetailEncours = null;
                    Entites.Horaire horaireChauffeur = null;
                    // The driver schedule is found through the assignment's schedule link. Without
                    // that link, no schedule detail is created for the new occurrence.
                    if (reassigner)
                    {
                        Entites.Horaire.HoraireAssignation horaireAssignation = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireAssignationParIdAssignation(assignation.Id);
                        if (horaireAssignation != null)
                        {

                            horaireChauffeur = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireParId(horaireAssignation.IdHoraire);
                        }
                    }

                    if (reassigner && horaireChauffeur != null)
                    {
                        bool panneVar = false;
                        // Full-day, within-day and none reserved times set the panneVar flag and
                        // keep midnight for both bounds. Otherwise the original schedule detail's
                        // hours and minutes move to the new date, for example 8:30 to 10:15. If
                        // there is no original detail, AvantMidi gives 6 to 12 and ApresMidi gives
                        // 12 to 23.
                        DateTime dateDebut = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 0, 0, 0);
                        DateTime dateFin = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 0, 0, 0);

                        Entites.Horaire.HoraireDetail horaireDetailOriginal = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occurence.Id);
                        if (nouvelleOccurence.TempsReserve == InstallationTemps.JourneeComplete || nouvelleOccurence.TempsReserve == InstallationTemps.DansLaJournee || nouvelleOccurence.TempsReserve == InstallationTemps.Aucun) panneVar = true;
                        else if (horaireDetailOriginal != null)
                        {
                            dateDebut = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, horaireDetailOriginal.DateDebut.Hour, horaireDetailOriginal.DateDebut.Minute, 0);
                            dateFin = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, horaireDetailOriginal.DateFin.Hour, horaireDetailOriginal.DateFin.Minute, 0);
                        }
                        else if (nouvelleOccurence.TempsReserve == InstallationTemps.AvantMidi)
                        {
                            dateDebut = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 6, 0, 0);
                            dateFin = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 12, 0, 0);
                        }
                        else if (nouvelleOccurence.TempsReserve == InstallationTemps.ApresMidi)
                        {
                            dateDebut = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 12, 0, 0);
                            dateFin = new DateTime(nouvelleOccurence.Date.Year, nouvelleOccurence.Date.Month, nouvelleOccurence.Date.Day, 23, 0, 0);
                        }

                        // The schedule detail is inserted first, because its IdHoraireDetail is
                        // needed for the link to the new occurrence.
                        horaireDetailEncours = new Entites.Horaire.HoraireDetail(0, horaireChauffeur.IdHoraire, dateDebut, dateFin, panneVar, nouvelleOccurence.Statut, nouvelleOccurence.Commentaire);
                        horaireDetailEncours.Insert();

                        Entites.Horaire.HoraireDetail.HoraireDetailOccurence horaireOccurence = new Entites.Horaire.HoraireDetail.HoraireDetailOccurence(horaireDetailEncours.IdHoraireDetail, nouvelleOccurence.Id);
                        horaireOccurence.Insert();
                    }

                    // The new occurrence always gets a provider link. The schedule detail gets one
                    // only when a schedule detail was created above.
                    Entites.InstallationOccurence.FournisseurService occFourn = new Entites.InstallationOccurence.FournisseurService(nouvelleOccurence.Id, fournisseurService.IdFournisseur);
                    occFourn.Insert();

                    if (reassigner && horaireDetailEncours != null)
                    {
                        Entites.Horaire.HoraireDetail.HoraireDetailFournisseur horaireFourn = new Entites.Horaire.HoraireDetail.HoraireDetailFournisseur(horaireDetailEncours.IdHoraireDetail, fournisseurService.IdFournisseur);
                        horaireFourn.Insert();
                    }

                    // Builds a schedule tracking entry for the new occurrence: current time and
                    // user, reference, client id, seller, provider, status, date, assignment type
                    // and branch.
                    Entites.SuiviHoraire suivi = new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignation.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient),
                        assignation.IdUsagerVendeur, nouvelleOccurence.IdFournService, nouvelleOccurence.Statut, nouvelleOccurence.Date, assignation.TypeDAssignation, assignation.IdSuccursale, Entites.SuiviHoraire.Action.nouvelleOccurence, Entites.SuiviHoraire.Provenance.horaire);
                }
                else
                {
                    // Unshared occurrence: its provider field is updated in place, and its
                    // provider links are deleted and replaced by one link to the new provider.
                    occurence.IdFournService = fournisseurService.IdFournisseur;
                    occurence.UpdateFourn();

                    Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(occurence.Id);
                    Entites.InstallationOccurence.FournisseurService occFourn = new Entites.InstallationOccurence.FournisseurService(occurence.Id, fournisseurService.IdFournisseur);
                    occFourn.Insert();

                    if (reassigner)
                    {

                        // The occurrence's schedule detail, if any, has its provider links
                        // replaced the same way.
                        Entites.Horaire.HoraireDetail horaireDetail = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occurence.Id);
                        {
                            if (horaireDetail != null)
                            {
                                horaireDetail.DeleteFournisseurs();
                                Entites.Horaire.HoraireDetail.HoraireDetailFournisseur horaireDetailFourn = new Entites.Horaire.HoraireDetail.HoraireDetailFournisseur(horaireDetail.IdHoraireDetail, fournisseurService.IdFournisseur);
                                horaireDetailFourn.Insert();
                            }
                        }
                    }
                }



            }

            // After a detail has moved, the original sheet is deleted once no details remain on
            // it. In delivery mode routage is null, so this is skipped.
            if (this.routage != null && Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParRoutageMixte(this.routage.IdRoutage).Count <= 0) this.routage.Delete();

            Close();
        }

        /// <summary>
        /// Blank text clears the name label. An unknown number highlights the box and selects its
        /// text for retyping. A known number rewrites the text to the stored number and shows the
        /// display name. e is never used, which lets other methods call this with null arguments.
        /// </summary>
        private void txtFs_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFs.Text)) { lblFs.ResetText(); return; }

            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFs.Text.Trim());

            if (fournisseur == null)
            {
                lblFs.ResetText();
                txtFs.BackColor = Util.GetCouleurTextbox;
                txtFs.Focus();
                txtFs.SelectAll();
            }
            else
            {
                txtFs.Text = fournisseur.Numero;
                lblFs.Text = fournisseur.NomAffichage;
            }
        }

        /// <summary>
        /// The search uses the sheet's date in routing mode and the delivery's date otherwise. Only
        /// the first selected provider is kept, and it is validated like typed input.
        /// </summary>
        private void btnRechercherFs_Click(object sender, EventArgs e)
        {
            DateTime date = this.routage != null ? this.routage.Date : livraison.Date;
            frmRechercheFournService2 frm = new frmRechercheFournService2(false, date, false, frmRechercheFournService2.AppelerPar.autre, true, true);
            frm.ShowDialog();
            if (frm.LstFournSelectionne != null && frm.LstFournSelectionne.Count > 0)
            {
                Fournisseur fournisseur = frm.LstFournSelectionne[0];
                if (fournisseur != null)
                {
                    txtFs.Text = fournisseur.Numero;
                    txtFs_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Any edit, including the rewrite done by the validating handler, removes the error
        /// highlight.
        /// </summary>
        private void txtFs_TextChanged(object sender, EventArgs e)
        {
            txtFs.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Disposes the designer container, which owns components created with it, such as the
        /// confirm tool item.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also connects the confirm item, the search button, and the provider
        /// box's TextChanged and Validating events to their handlers. The provider box converts
        /// typed text to upper case.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfirmerLivreurRoutage));
            this.qRibbonCaption1 = new QRibbonCaption();
            this.qToolBar1 = new QToolBar();
            this.qitmConfirmer = new QToolItem(this.components);
            this.lblInfoLivraison = new System.Windows.Forms.Label();
            this.lblFs = new System.Windows.Forms.Label();
            this.btnRechercherFs = new System.Windows.Forms.Button();
            this.txtFs = new System.Windows.Forms.TextBox();
            this.cmbVehicule = new System.Windows.Forms.ComboBox();
            this.lblVehiculeUtilise = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTempsReserve = new System.Windows.Forms.ComboBox();
            this.customPanel1 = new CustomPanel();
            ((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).BeginInit();
            this.customPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(382, 23);
            this.qRibbonCaption1.TabIndex = 277;
            this.qRibbonCaption1.Text = "Confirmation routage";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 22);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(105, 30);
            this.qToolBar1.TabIndex = 278;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new QMenuItem[] { this.qitmConfirmer });
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = (System.Drawing.Icon)resources.GetObject("qitmConfirmer.Icon");
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // lblInfoLivraison
            // 
            this.lblInfoLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblInfoLivraison.Location = new System.Drawing.Point(12, 55);
            this.lblInfoLivraison.Name = "lblInfoLivraison";
            this.lblInfoLivraison.Size = new System.Drawing.Size(353, 72);
            this.lblInfoLivraison.TabIndex = 279;
            // 
            // lblFs
            // 
            this.lblFs.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblFs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFs.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFs.Location = new System.Drawing.Point(13, 32);
            this.lblFs.Name = "lblFs";
            this.lblFs.Size = new System.Drawing.Size(351, 21);
            this.lblFs.TabIndex = 310;
            // 
            // btnRechercherFs
            // 
            this.btnRechercherFs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFs.FlatAppearance.BorderSize = 0;
            this.btnRechercherFs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFs.Image = Resources.magnifier;
            this.btnRechercherFs.Location = new System.Drawing.Point(336, 6);
            this.btnRechercherFs.Name = "btnRechercherFs";
            this.btnRechercherFs.Size = new System.Drawing.Size(28, 23);
            this.btnRechercherFs.TabIndex = 309;
            this.btnRechercherFs.TabStop = false;
            this.btnRechercherFs.UseVisualStyleBackColor = true;
            this.btnRechercherFs.Click += new System.EventHandler(this.btnRechercherFs_Click);
            // 
            // txtFs
            // 
            this.txtFs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFs.Location = new System.Drawing.Point(121, 7);
            this.txtFs.Name = "txtFs";
            this.txtFs.Size = new System.Drawing.Size(209, 21);
            this.txtFs.TabIndex = 1;
            this.txtFs.TextChanged += new System.EventHandler(this.txtFs_TextChanged);
            this.txtFs.Validating += new System.ComponentModel.CancelEventHandler(this.txtFs_Validating);
            // 
            // cmbVehicule
            // 
            this.cmbVehicule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVehicule.FormattingEnabled = true;
            this.cmbVehicule.Location = new System.Drawing.Point(121, 59);
            this.cmbVehicule.Name = "cmbVehicule";
            this.cmbVehicule.Size = new System.Drawing.Size(243, 23);
            this.cmbVehicule.TabIndex = 2;
            // 
            // lblVehiculeUtilise
            // 
            this.lblVehiculeUtilise.AutoSize = true;
            this.lblVehiculeUtilise.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblVehiculeUtilise.Location = new System.Drawing.Point(10, 59);
            this.lblVehiculeUtilise.Name = "lblVehiculeUtilise";
            this.lblVehiculeUtilise.Size = new System.Drawing.Size(89, 15);
            this.lblVehiculeUtilise.TabIndex = 308;
            this.lblVehiculeUtilise.Text = "Véhicule utilisé";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(11, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 32);
            this.label5.TabIndex = 307;
            this.label5.Text = "Fourn de service / Employé";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 15);
            this.label1.TabIndex = 312;
            this.label1.Text = "Temps réservé";
            // 
            // cmbTempsReserve
            // 
            this.cmbTempsReserve.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTempsReserve.FormattingEnabled = true;
            this.cmbTempsReserve.Location = new System.Drawing.Point(120, 90);
            this.cmbTempsReserve.Name = "cmbTempsReserve";
            this.cmbTempsReserve.Size = new System.Drawing.Size(243, 23);
            this.cmbTempsReserve.TabIndex = 313;
            // 
            // customPanel1
            // 
            this.customPanel1.Controls.Add(this.txtFs);
            this.customPanel1.Controls.Add(this.cmbTempsReserve);
            this.customPanel1.Controls.Add(this.label1);
            this.customPanel1.Controls.Add(this.lblVehiculeUtilise);
            this.customPanel1.Controls.Add(this.lblFs);
            this.customPanel1.Controls.Add(this.cmbVehicule);
            this.customPanel1.Controls.Add(this.btnRechercherFs);
            this.customPanel1.Controls.Add(this.label5);
            this.customPanel1.Location = new System.Drawing.Point(6, 133);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(370, 120);
            this.customPanel1.TabIndex = 314;
            // 
            // frmConfirmerLivreurRoutage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 258);
            this.ControlBox = false;
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.lblInfoLivraison);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.MaximizeBox = false;
            this.Name = "frmConfirmerLivreurRoutage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Confirmation routage";
            ((System.ComponentModel.ISupportInitialize)this.qRibbonCaption1).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
