/*
 * Loads a saved transaction into the transaction form and fills the customer and seller panels,
 * with AfficherTransaction as the entry point that drives the other methods. AfficherTransaction
 * checks the user's division rights, then calls AfficherClient and AfficherVendeur, sets the
 * header fields, and loads the tables, invoices and payments through the shared MySqlCommand.
 * CmbFactureSelectedIndexChanged switches the date field and invoice buttons between a selected
 * invoice and the plain transaction. GetLstLocalisation builds the stock locations a transaction
 * line can be picked from, using form-level flags so the question about other branches is asked at
 * most once. Several steps detach an event handler while setting a control so that the handler
 * does not run for that change.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Livraisons;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Expects transactionEnCours to be set already. It reads every value from it, and the same
        /// open command is passed to each database call so they all share one connection.
        /// </summary>
        private void AfficherTransaction(MySqlCommand commande, RENSATIX.Entites.Parametre param)
        {
            //Valider que le département de la transaction fait parti des départements que l'usager peut voir (s'il y a de gestion des départements)
            if (param.FacturationParDivision && transactionEnCours.IdDivision.HasValue)
            {
                // The division check runs only when billing by division is enabled and the
                // transaction has a division. A transaction with no division is shown to everyone.
                List<Entites.Usager.Division> lstDivParUsager = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id, null, null, true);
                // Exists compares only IdDivision, so the user may open the transaction if any one
                // of their divisions matches.
                if (!lstDivParUsager.Exists(d => d.IdDivision == transactionEnCours.IdDivision.Value))
                {
                    // Looks up the division's description only so it can be named in the refusal
                    // message, in English or French depending on the interface language.
                    TypeEntite typeent = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParId(transactionEnCours.IdDivision.Value, null, null);
                    string division = Langue.IsAnglais() ? typeent.DescriptionAn : typeent.DescriptionFr;
                    string msg = Langue.IsAnglais() ? ($"You are not authorized to view this transaction because it is not part of your division. Transaction Division : {division}") : ($"Vous n'êtes pas autorisé à consulter cette transaction car elle ne fait pas partie de votre division. Division de la transaction : {division}");
                    MessageBox.Show(msg, "Attention");
                    // On refusal, the current transaction is dropped and the reference box is
                    // cleared. The method returns before anything is loaded, so the form keeps
                    // whatever it showed before.
                    transactionEnCours = null;
                    txtReference.ResetText();
                    return;
                }
            }

            // The flag stays true while the fields are filled and goes back to false near the end
            // of the method.
            AfficherTransactionEnCours = true;
            this.Cursor = Cursors.AppStarting;
            // typeEnCours is set before the type-specific display methods run.
            // CmbFactureSelectedIndexChanged reads it later to decide whether Retrograder is
            // enabled.
            typeEnCours = transactionEnCours.TypeTransaction;

            //1. Client
            RENSATIX.Comptabilite.Client cl = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transactionEnCours.IdClient);
            txtClient.Text = cl.Numero;
            AfficherClient(commande, cl);
            //2. Vendeur
            RENSATIX.Entites.Usager vendeur = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, transactionEnCours.IdUsagerVendeur);
            AfficherVendeur(vendeur);
            //Usager de redirection de notifications
            if(transactionEnCours.IdUsagerNotifRedirection.GetValueOrDefault() > 0)
            {
                // The user name goes in the text box and "Prenom Nom" in the label.
                Usager usagerRedirection = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, transactionEnCours.IdUsagerNotifRedirection.Value);
                if(usagerRedirection != null)
                {
                    txtUsagerRedirection.Text = usagerRedirection.NomUsager;
                    lblNomUsagerRedirection.Text = $"{usagerRedirection.Prenom} {usagerRedirection.Nom}";
                }
            }
            else
            {
                txtUsagerRedirection.ResetText();
                lblNomUsagerRedirection.ResetText();
            }
            //Compte client référence (Réferencement)
            if(transactionEnCours.IdReferenceClient.GetValueOrDefault() > 0)
            {
                // The referral field shows the referring customer's number, not their name.
                RENSATIX.Comptabilite.Client clientReference = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transactionEnCours.IdReferenceClient.Value);
                if(clientReference != null)
                {
                    txtReferencement.Text = clientReference.Numero;
                }
            }
            else
            {
                txtReferencement.ResetText();
            }

            //3. Date
            dtpDateTransac.DateValide -= new EventHandler(dtpDateTransac_DateValide);
            // DateValide is detached around this assignment so that setting the stored date does
            // not run dtpDateTransac_DateValide.
            dtpDateTransac.Date = transactionEnCours.DateTransaction;
            dtpDateTransac.DateValide += new EventHandler(dtpDateTransac_DateValide);
            if (transactionEnCours.DateRequise.HasValue)
                dtpDateRequise.Date = transactionEnCours.DateRequise.Value;
            //4. Succursale d'exécution
            cmbSuccursale.SelectedValue = transactionEnCours.IdSuccursale;

            // The sale type is applied only when the transaction has one. Otherwise the combo
            // keeps what AfficherClient chose from the customer's default.
            if (transactionEnCours.IdTypeVente.HasValue)
                cmbTypeVente.SelectedValue = transactionEnCours.IdTypeVente;

            // A project id of 0 counts as no project. Tag holds the project id, or null when none
            // is found.
            if (transactionEnCours.IdProjetContracteur.HasValue && transactionEnCours.IdProjetContracteur.Value > 0)
            {
                ProjetContracteur pj = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProjet.GetProjet(transactionEnCours.IdProjetContracteur.Value, null, null);
                if (pj != null)
                {
                    txtProjet.Text = pj.Nom;
                    txtProjet.Tag = pj.Id;
                }
                else
                    txtProjet.Tag = null;
            }
            else
                txtProjet.Tag = null;

            // Facture, factureDirecte and complete share one display. Any type not listed here
            // gets no type-specific display.
            switch (transactionEnCours.TypeTransaction)
            {
                case RENSATIX.Entites.Transaction.TypeDeTransaction.soumission:
                    AfficherSoumission();
                    break;
                case RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente:
                    AfficherBonDeVente();
                    break;
                case RENSATIX.Entites.Transaction.TypeDeTransaction.facture:
                case RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte:
                case RENSATIX.Entites.Transaction.TypeDeTransaction.complete:
                    AfficherFacture();
                    break;
                case RENSATIX.Entites.Transaction.TypeDeTransaction.annule:
                    AfficherAnnuler();
                    break;
            }

            // Each shipping field is overwritten only when the stored value is non-null. A null
            // leaves whatever AfficherClient or an earlier load put there.
            if (transactionEnCours.ExpedieA1 != null)
                txtExpedieA1.Text = transactionEnCours.ExpedieA1;
            if (transactionEnCours.ExpedieA2 != null)
                txtExpedieA2.Text = transactionEnCours.ExpedieA2;
            if (transactionEnCours.ExpedieA3 != null)
                txtExpedieA3.Text = transactionEnCours.ExpedieA3;
            if (transactionEnCours.ExpedieA4 != null)
                txtExpedieA4.Text = transactionEnCours.ExpedieA4;
            if (transactionEnCours.ExpediePar != null)
                txtExpediePar.Text = transactionEnCours.ExpediePar;
            if (transactionEnCours.CommandeClient != null)
                txtCommandeClient.Text = transactionEnCours.CommandeClient;
            // "N0" formats with group separators and no decimals, using the current culture. For
            // example, 1234 becomes "1,234" under en-US.
            if (transactionEnCours.NbrePorte.HasValue)
                txtNbrePorte.Text = transactionEnCours.NbrePorte.Value.ToString("N0");
            if (transactionEnCours.NumeroAutorisationTelnoTor != null)
                txtAutorisationTelnoTor.Text = transactionEnCours.NumeroAutorisationTelnoTor;

            // Any value other than true, including null if the property is nullable, leaves the
            // item unchecked.
            if (transactionEnCours.Avisera == true)
                qitmAvisera.Checked = true;
            else
                qitmAvisera.Checked = false;

            // This replaces the receivable that AfficherClient picked from the customer, so the
            // transaction's own receivable wins.
            cmbRecevable.SelectedValue = transactionEnCours.IdRecevable;

            //GroupeTaxe
            lblGroupeTaxe.SelectedValue = transactionEnCours.IdTaxeGroupe;
            //ModalitePaiement
            if (transactionEnCours.IdTermePaiement.HasValue)
                lblModalitePaiement.SelectedValue = transactionEnCours.IdTermePaiement;
            else
                lblModalitePaiement.SelectedValue = 0;

            //Division
            if (transactionEnCours.IdDivision.HasValue)
                cmbDivisions.SetEditValue(transactionEnCours.IdDivision.Value.ToString());
            else
                cmbDivisions.SetEditValue(string.Empty);

            //Savoir si on peut entrer des facture "direct" ou pas. Si le client a une facture en attente == true, sinon == false
            DebloquerChamps2(commande, param);
            //Transaction extra
            RemplirTblTransactionExtra2(commande);
            //Appel de service
            RemplirTblAppelService2(commande);
            //Devise étrangère
            ChargerDeviseEtrangere(commande, new Entites.Parametre.Comptabilite(commande), (Recevable)cmbRecevable.SelectedItem);
            //Notes CRM
            if (Singleton.GetInstance.GetCrmActif)
                remplirTblNoteMessage2(commande, true);
            else
                //Pièces jointes
                RemplirTblPieceJointe2(commande);

            //Facture
            if (transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission)
            {
                //Facture
                ChargerCmbFacture2(commande);
                //Remplir le détail de facturation par rapport à la première facture
                CmbFactureSelectedIndexChanged(commande, param);
                //Afficher aussi les paiements
                RemplirTblDetail2(commande, param, true);
                RemplirTblPaiement2(commande);
            }
            else
                RemplirTblDetail2(commande, param, true);

            // The French title is set first and replaced when the interface is English. The
            // wording depends on whether the design tool already exists for this transaction.
            if (Singleton.GetInstance.GetDatabase2.GetFacturation.OutilConceptionEstGenere(commande, transactionEnCours.IdTransaction))
            {
                qitmGenererSoum.Title = "Ouvrir la grille de soumission";
                if (Langue.IsAnglais())
                    qitmGenererSoum.Title = "Open the quotation grid design tool";
            }
            else
            {
                qitmGenererSoum.Title = "Concevoir la grille de soumission";
                if (Langue.IsAnglais())
                    qitmGenererSoum.Title = "Quotation grid design tool";
            }

            // The confirmed-order check is refreshed only when the distributed catalogue module is
            // active. Otherwise it keeps its previous state.
            if(Singleton.GetInstance.GetModuleCatalogueDistribueActif)
            {
                qitmConfirmerCommande.Checked = transactionEnCours.CommandeConfirme;
            }

            // The map icon and status label show whether any geolocation zone is stored for the
            // transaction. The mandatory-punch wording is used only when the transaction requires
            // punching in the zone.
            List<Transaction.GeolocalisationTransaction> lstGeolocTransaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstGeolocalisationParIdTransaction(transactionEnCours.IdTransaction);
            if (lstGeolocTransaction != null && lstGeolocTransaction.Count > 0)
            {
                qitmOuvrirGeoLocTransaction.Image = Properties.Resources.map_edit;
                lblZoneTravailStatut.Visible = true;

                if (transactionEnCours.DoitSePoinconnerDansLaZoneGPS)
                {
                    lblZoneTravailStatut.Text = Langue.IsAnglais() ? "Mandatory punch zone enabled" : "Zone de poinçon obligatoire activée";
                }
                else
                {
                    lblZoneTravailStatut.Text = Langue.IsAnglais() ? "Work zone defined" : "Zone de travail définie";
                }
            }
            else
            {
                qitmOuvrirGeoLocTransaction.Image = Properties.Resources.map_add;
                // With no zone stored, the in-memory transaction is forced to not require punching
                // in the GPS zone.
                transactionEnCours.DoitSePoinconnerDansLaZoneGPS = false;
                lblZoneTravailStatut.Visible = false;
                lblZoneTravailStatut.Text = "";
            }


            AfficherTransactionEnCours = false;

            // Save is disabled and isModify cleared after every field has been filled. The freshly
            // loaded transaction therefore starts out unmodified.
            qitmEnregistrer.Enabled = false;
            isModify = false;
        }

        /// <summary>
        /// Fills the customer panel from a Client. When no transaction is loaded
        /// (transactionEnCours is null), it also presets the seller, shipping address and carrier
        /// for a new transaction. Called from AfficherTransaction, which later overrides the
        /// receivable, tax group and payment term with the transaction's own values.
        /// </summary>
        private void AfficherClient(MySqlCommand commande, RENSATIX.Comptabilite.Client client)
        {
            // For a company, the name goes in both name labels and Prenom goes in lblPersRess. For
            // an individual, both labels get "Prenom Nom". Any other client type leaves these
            // labels unchanged.
            if (client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie)
            {
                lblNomClient.Text = client.Nom;
                lblNomClient2.Text = client.Nom;
                lblPersRess.Text = client.Prenom;
            }
            else if (client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.particulier)
            {
                lblNomClient.Text = string.Format("{0} {1}", client.Prenom, client.Nom);
                lblNomClient2.Text = string.Format("{0} {1}", client.Prenom, client.Nom);
            }
            // The province name follows the interface language.
            RENSATIX.Comptabilite.Province province = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetProvinceParId(commande, client.IdProvince);
            lblAdresse.Text = client.Adresse;
            lblVille.Text = client.Ville;
            lblProvince.Text = Langue.IsAnglais() ? province.NomAn : province.NomFr;
            lblCodePostal.Text = client.CodePostal;
            lblCourriel.Text = client.Courriel;
            // A missing retention counts as 0. "P3" multiplies by 100 and keeps three decimals, so
            // 0.05 becomes "5.000%" under en-US.
            lblRetenueClient.Text = (client.RetenueContractuelle.HasValue  ? client.RetenueContractuelle.Value : 0).ToString("P3");

            //Récupérer la bannière
            if(client.IdBanniere.HasValue && client.IdBanniere.Value > 0)
            {
                // The banner label always uses the French description, whatever the interface
                // language.
                Entites.TypeEntite banniere = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetEntiteParId(commande, client.IdBanniere.Value);
                if(banniere != null)
                {
                    lblBanniere.Text = banniere.DescriptionFr;

                    //Validation DecoSurfaces
                    Entites.Parametre.Banniere bannierePersonnalise = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturationEDI.GetParametreBanniere(commande, client.IdBanniere.Value);
                    // The authorization number field and its label are shown only for a banner
                    // that uses the personalised format with the telnotor variant. Every other
                    // case, including no banner, hides them.
                    if(bannierePersonnalise != null && bannierePersonnalise.FormatUtiliser == RENSATIX.Entites.Parametre.Banniere.Format.personnalise && bannierePersonnalise.FormatPersonnaliserUtiliser == RENSATIX.Entites.Parametre.Banniere.FormatPersonnaliser.telnotor)
                    {
                        label22.Visible = true;
                        txtAutorisationTelnoTor.Visible = true;
                    }
                    else
                    {
                        label22.Visible = false;
                        txtAutorisationTelnoTor.Visible = false;
                    }
                        

                }
                else
                {
                    lblBanniere.ResetText();
                    label22.Visible = false;
                    txtAutorisationTelnoTor.Visible = false;
                }
            }
            else
            {
                lblBanniere.ResetText();
                label22.Visible = false;
                txtAutorisationTelnoTor.Visible = false;
            }

            //FacturerA
            if(client.IdFacturerA.HasValue && client.IdFacturerA.Value > 0)
            {
                // The bill-to name follows the same company or individual rule as the customer
                // name. If the lookup returns null, lblFactureA is not changed.
                Comptabilite.Client cltFacA = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, client.IdFacturerA.Value);
                if (cltFacA != null && cltFacA.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie)
                    lblFactureA.Text = cltFacA.Nom;
                else if (cltFacA != null && cltFacA.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.particulier)
                    lblFactureA.Text = cltFacA.Prenom + " " + cltFacA.Nom;
            }

            Comptabilite.TermePaiement termePaie = null;
            if (client.IdTermePaiement.HasValue)
                termePaie = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetTermePaiementParId(commande, client.IdTermePaiement.Value);
            if (termePaie != null)
            {
                // The handler is detached so that setting the customer's payment term does not run
                // lblModalitePaiement_SelectedIndexChanged.
                lblModalitePaiement.SelectedIndexChanged -= new System.EventHandler(lblModalitePaiement_SelectedIndexChanged);
                lblModalitePaiement.SelectedValue = termePaie.IdTermePaiement;
                lblModalitePaiement.SelectedIndexChanged += new System.EventHandler(lblModalitePaiement_SelectedIndexChanged);
            }
            // Credit descriptions come from the list cached on the singleton, not from the
            // database.
            RENSATIX.Comptabilite.Credit credit = RENSATIX.Entites.Singleton.GetInstance.LstCredits.Find(c => c.IdCredit == client.IdCredit);
            if (credit != null)
            {
                if (Langue.IsAnglais())
                    lblCredit.Text = credit.DescriptionAn;
                else
                    lblCredit.Text = credit.DescriptionFr;
            }
            //Téléphone
            string sNumero = string.Empty;
            // Phone numbers are formatted and joined with " | ". For example, two numbers A and B
            // give "A | B". A blank formatted first number lets the next one start the string.
            foreach (RENSATIX.Comptabilite.Client.Telephone tel in Singleton.GetInstance.GetDatabase2.GetClient.GetLstTelephonesParClient(commande, client.IdClient))
            {
                if (string.IsNullOrWhiteSpace(sNumero))
                    sNumero = Methodes.formatTelephone(tel.Numero);
                else
                    sNumero += string.Format(" | {0}", Methodes.formatTelephone(tel.Numero));
            }
            lblTelephone.Text = sNumero;

            //Exemption
            foreach (Comptabilite.Client.Exemption ex in Singleton.GetInstance.GetDatabase2.GetClient.GetLstExemptionParClient(commande, client.IdClient))
            {
                Comptabilite.Taxe taxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, ex.IdTaxe);
                // Each tax exemption adds one row: the tax number, with the tax description as a
                // sub-item.
                ListViewItem lst = new ListViewItem(taxe.Numero);
                lst.SubItems.Add(taxe.Description);
                lstExemptionTaxes.Items.Add(lst);
            }

            //Compte du client pour la facturation
            if (client.CompteCharge)
                lblCompteOuvert.Visible = true;
            else
                lblCompteOuvert.Visible = false;

            //Vendeur
            if (client.IdVendeur.HasValue)
            {
                // The customer's default seller is applied only for a new transaction. A loaded
                // transaction keeps the seller stored with it.
                Usager vendeur = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, client.IdVendeur.Value);
                if (transactionEnCours == null && vendeur != null)  //Si la tansaction est en cours, le compte courant à été saisie par l'usager
                {
                    // The seller number is written first and marked as modified. AfficherVendeur
                    // then replaces the text with the user name.
                    // IgnorerPermissionChangementVendeur is true only for the duration of that
                    // call.
                    txtVendeur.Text = vendeur.NoVendeur;
                    txtVendeur.Modified = true;
                    IgnorerPermissionChangementVendeur = true;
                    AfficherVendeur(vendeur);
                    IgnorerPermissionChangementVendeur = false;
                }
            }

            //Note de la facture
            lblNoteClient.Text = Singleton.GetInstance.GetDatabase2.GetFacturation.GetNoteALaFacturation(commande, client.IdClient);
            // A non-empty invoice note is also shown in a message box titled in the interface
            // language.
            if (!string.IsNullOrWhiteSpace(lblNoteClient.Text))
            {
                string titreMsg = "Note client";
                if (Langue.IsAnglais())
                    titreMsg = "Customer note";
                MessageBox.Show(lblNoteClient.Text, titreMsg);
            }

            //Type de vente
            RENSATIX.Entites.TypeEntite typeVente = null;
            // The sale type is looked up in the cached LstBatiments list. It is applied only when
            // the combo has no selection, so a type already chosen is not overwritten.
            if (client.IdTypeVente.HasValue)
                typeVente = RENSATIX.Entites.Singleton.GetInstance.LstBatiments.Find(b => b.Id == client.IdTypeVente);
            if (typeVente != null && cmbTypeVente.SelectedIndex == -1)
                cmbTypeVente.SelectedValue = typeVente.Id;

            //Recevable(département)
            cmbRecevable.SelectedIndexChanged -= new EventHandler(cmbRecevable_SelectedIndexChanged);
            // The handler is detached while the customer's receivable is set. The foreign currency
            // is then loaded from that receivable, followed by the payment modes.
            cmbRecevable.SelectedValue = client.IdRecevable;
            cmbRecevable.SelectedIndexChanged += new EventHandler(cmbRecevable_SelectedIndexChanged);
            //Devise et taux de la devise étrangère
            ChargerDeviseEtrangere(commande, new Entites.Parametre.Comptabilite(commande), (Recevable)cmbRecevable.SelectedItem);
            //Modalité de paiement
            ChargerModePaiement(commande);
            //Groupe taxe
            Taxe.Groupe grpTaxe = null;
            if (client.IdTaxeGroupe.HasValue)
                grpTaxe = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, client.IdTaxeGroupe.Value);
            if (grpTaxe != null)
            {
                // The tax group is set with its change handler detached, so the handler does not
                // run for this assignment.
                lblGroupeTaxe.SelectedIndexChanged -= new EventHandler(lblGroupeTaxe_SelectedIndexChanged);
                lblGroupeTaxe.SelectedValue = grpTaxe.IdGroupe;
                lblGroupeTaxe.SelectedIndexChanged += new EventHandler(lblGroupeTaxe_SelectedIndexChanged);
            }

            // New transaction only: the customer's default shipping address fills the first two
            // lines. Line two is city, province in parentheses, then postal code. With no default
            // address, both lines are cleared.
            if (transactionEnCours == null)
            {
                //Adresse d'expédition - Facturation
                Client.AdresseExpedition adrExped = Singleton.GetInstance.GetDatabase2.GetClient.GetAdresseExpeditionParDefaut(commande, client.IdClient);
                if (adrExped != null)
                {
                    txtExpedieA1.Text = adrExped.Adresse;
                    txtExpedieA2.Text = $"{adrExped.Ville} ({adrExped.Province}) {adrExped.CodePostal}";
                }
                else
                {
                    txtExpedieA1.ResetText();
                    txtExpedieA2.ResetText();
                }

                // The carrier is preset only when the distributor module is active.
                if (Singleton.GetInstance.GetModuleDistributeurActif)
                {
                    //Entente de transport
                    List<Client.EntenteTransport> lstEtentes = Singleton.GetInstance.GetDatabase2.GetClient.GetEntentesTransport(commande, client.IdClient);
                    // The default transport agreement is used, or else the first one listed. With
                    // no agreement, the ship-by field is cleared.
                    Client.EntenteTransport entente = lstEtentes.Find(ent => ent.Defaut == true);
                    if (entente == null && lstEtentes.Count > 0)
                        entente = lstEtentes.First();
                    if (entente != null)
                    {
                        // A pickup agreement writes a fixed word in the interface language.
                        // Otherwise the carrier name is written, trimmed, with the payment mode
                        // text appended after a space.
                        if (entente.Cueillette)
                        {
                            if (Langue.IsAnglais())
                                txtExpediePar.Text = "PICKUP";
                            else
                                txtExpediePar.Text = "CUEILLETTE";
                        }
                        else
                        {
                            Fournisseur fournTransp = null;
                            // A carrier id of 0 or null means no carrier lookup is done.
                            if (entente.IdFournisseur.HasValue && entente.IdFournisseur.Value > 0)
                                fournTransp = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(commande, entente.IdFournisseur.Value, false);
                            if (fournTransp != null)
                                txtExpediePar.Text = fournTransp.Nom.Trim();

                            if (entente.ModePaiement.HasValue)
                                txtExpediePar.Text += " " + RENSATIX.Comptabilite.Client.EntenteTransport.ModeDePaiementToString(entente.ModePaiement.Value);
                        }
                    }
                    else
                        txtExpediePar.ResetText();
                }
            }
        }

        /// <summary>
        /// With no seller, the method only moves focus to the seller box and changes its background
        /// colour, leaving its text as it was. Otherwise it shows the user name and "Prenom Nom".
        /// </summary>
        private void AfficherVendeur(Usager vendeur)
        {
            if (vendeur == null)
            {
                txtVendeur.Focus();
                txtVendeur.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                txtVendeur.Text = vendeur.NomUsager;
                lblNomVendeur.Text = string.Format("{0} {1}", vendeur.Prenom, vendeur.Nom);
            }
        }

        /// <summary>
        /// Switches the date label, date field and invoice buttons between the selected invoice and
        /// the plain transaction. AfficherTransaction calls it after ChargerCmbFacture2.
        /// </summary>
        private void CmbFactureSelectedIndexChanged(MySqlCommand commande, RENSATIX.Entites.Parametre param)
        {
            RENSATIX.Entites.Transaction.Facture facture = null;
          
            // SelectedValue is unboxed as int, so the combo's value member must hold int ids. No
            // selection means no invoice.
            if (cmbFacture.SelectedValue != null)
                facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, (int)cmbFacture.SelectedValue);

            if (facture != null)
            {
                if (Langue.IsAnglais())
                    lblDate.Text = "Invoice date";
                else
                    lblDate.Text = "Date de facture";
                dtpDateTransac.Date = facture.Date;
                Client.InscriptionClient inscription = null;
                // The customer ledger entry is looked up only when accounting is not handled by
                // acomba. The date rule below uses it only in that case.
                if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba)
                    inscription = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);

                // The invoice date stays editable while the entry is not posted to the GL (when
                // not using acomba), or while no acomba number exists (when using acomba).
                // Otherwise it is locked.
                if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba && inscription != null && inscription.InscritAuGL == false)
                    dtpDateTransac.Enabled = true;
                else if (param.GestionDeLaComptabilite == Entites.Parametre.GestionComptabilite.acomba && string.IsNullOrWhiteSpace(facture.NumeroAcomba))
                    dtpDateTransac.Enabled = true;
                else
                    dtpDateTransac.Enabled = false;

                // With an invoice selected, Facturer is disabled while Retrograder and the invoice
                // note are enabled, and the invoice tab is shown.
                qitmFacturer.Enabled = false;
                txtNoteFacture.Enabled = true;
                txtNoteFacture.Text = facture.Note;
                // A missing invoice retention is shown as 0.
                txtRetenueFacture.Text = Methodes.PourcentageToString(facture.RetenueContractuelle.HasValue ? facture.RetenueContractuelle.Value : 0);
                qitmRetrograder.Enabled = true;
                tabFacture.TabVisible = true;

                // A reversed invoice (Renverse true) cannot be reversed again. Null or false
                // leaves the button enabled.
                if (facture.Renverse.HasValue && facture.Renverse.Value == true)
                    qitmRenverserFacture.Enabled = false;
                else
                    qitmRenverserFacture.Enabled = true;
            }
            else
            {
                if (Langue.IsAnglais())
                    lblDate.Text = "Transaction date";
                else
                    lblDate.Text = "Date de transaction";

                // Without an invoice, the date goes back to the transaction date and stays
                // editable, and the note and retention fields are cleared.
                dtpDateTransac.Enabled = true;
                dtpDateTransac.Date = transactionEnCours.DateTransaction;
                txtNoteFacture.Enabled = false;
                txtNoteFacture.ResetText();
                txtRetenueFacture.ResetText();
                qitmRenverserFacture.Enabled = false;
                qitmFacturer.Enabled = true;
                // Demoting is disabled for facture and factureDirecte types and allowed for every
                // other type.
                if (typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.facture ||
                    typeEnCours == RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte)
                    qitmRetrograder.Enabled = false;
                else
                    qitmRetrograder.Enabled = true;
                //TabFacturation
                tabFacture.TabVisible = false;

                // This check comes after Facturer was enabled, so the user's no-invoicing
                // permission always has the last word.
                if (Auth.Usager.Permissions.NePeutPasFacturer)
                    this.qitmFacturer.Enabled = false;
            }
        }

        /// <summary>
        /// The supplier id is kept in the text box Tag next to the displayed name.
        /// </summary>
        private void AfficherFournisseur(Comptabilite.Fournisseur fourn)
        {
            txtFournisseur.Text = fourn.Nom;
            txtFournisseur.Tag = fourn.IdFournisseur;
        }

        /// <summary>
        /// Returns the locations a transaction line can be taken from, based on where its quantity
        /// is reserved and on the delivery type. It reads and sets the form flags
        /// QuestionAutreSuccursalePosee and PeutPrendreDansAutreSuccursale, so the question about
        /// other branches is asked at most once while they stay set.
        /// </summary>
        private List<RENSATIX.Entites.Localisation> GetLstLocalisation(MySqlCommand commande, RENSATIX.Entites.Transaction.Detail dtlTransac, RENSATIX.Entites.Livraisons.TypeLivraison typeLivraison)
        {
            //Extraire la quantité réservé par succursale
            List<Transaction.Priorite> lstRes = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneTransac(commande, dtlTransac.IdLigneTransaction, null);
            // Grouping by reservation kind and branch means each (kind, branch) pair is handled
            // once, however many reservation rows it has.
            var lstResSurSucc = lstRes.GroupBy(g => new { g.QteReserveSur, g.IdSuccursale });

            List<Localisation> lstLocalisation = new List<Localisation>();
            foreach (var resSurSucc in lstResSurSucc)
            {
                switch (resSurSucc.Key.QteReserveSur)
                {
                    case Transaction.Priorite.ReserveSur.inventaire:
                        // Inventory reserved in another branch needs the user's consent only for
                        // warehouse delivery (remisParEntrepot). Any other delivery type, or the
                        // transaction's own branch, goes straight to the stock locations.
                        if (resSurSucc.Key.IdSuccursale != transactionEnCours.IdSuccursale && typeLivraison == TypeLivraison.remisParEntrepot)
                        {
                            if (QuestionAutreSuccursalePosee == false)
                            {
                                // The flag is set before asking, so the question is asked at most
                                // once. Answering No leaves PeutPrendreDansAutreSuccursale false,
                                // and later groups from other branches are then skipped without
                                // asking again.
                                QuestionAutreSuccursalePosee = true;

                                //Poser la question s'il peut prendre des matériaux sur inventaire dans une autre succursale
                                string msg = string.Empty;
                                if (Langue.IsAnglais())
                                    msg = $"Some items are reserved in other locations. Would you like to pick up these products at these locations?";
                                else
                                    msg = $"Certains produits sont réservés dans d'autres emplacements. Désirez-vous prendre ces produits dans ces emplacements?";
                                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                {
                                    // This break leaves the switch case, so the group adds no
                                    // locations.
                                    break;
                                }
                                PeutPrendreDansAutreSuccursale = true;
                            }

                            if (!PeutPrendreDansAutreSuccursale)
                            {
                                break;
                            }
                        }
                        // IdStock.Value is read here, so a line with inventory reservations must
                        // have a stock id. The last two arguments are true and the singleton's
                        // LocRetourBloque parameter.
                        List<RENSATIX.Entites.LocalisationStock> lstLocStocks = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommandeEtTransfert(commande, dtlTransac.IdStock.Value, resSurSucc.Key.IdSuccursale, true, Singleton.GetInstance.Parametre.LocRetourBloque);
                        foreach (RENSATIX.Entites.LocalisationStock locStock in lstLocStocks)
                        {
                            lstLocalisation.Add(RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, locStock.idLocalisation));
                        }
                        break;
                    // Quantities on order or in transfer are never offered for warehouse delivery.
                    // For other delivery types, the branch's single "on order" or "in transfer"
                    // location is added.
                    case Transaction.Priorite.ReserveSur.commande:
                        if (typeLivraison == TypeLivraison.remisParEntrepot)
                            break;
                        lstLocalisation.Add(RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.enCommande, resSurSucc.Key.IdSuccursale));
                        break;
                    case Transaction.Priorite.ReserveSur.transfert:
                        if (typeLivraison == TypeLivraison.remisParEntrepot)
                            break;
                        lstLocalisation.Add(RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.enTransfert, resSurSucc.Key.IdSuccursale));
                        break;
                }
            }
            // Example: reservations on inventory in the current branch and in branch 2, plus an
            // order in branch 2, with warehouse delivery. The result is the current branch's stock
            // locations, plus branch 2's stock locations only if the user answers Yes. The order
            // group adds nothing.
            return lstLocalisation;
        }

    }
}
