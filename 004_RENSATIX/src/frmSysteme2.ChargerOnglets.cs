/*
 * Fills the tabs of the system settings form with stored values and wires up the two change
 * trackers that turn on the save and cancel commands. Each Charger method builds a fresh settings
 * or company object, copies its values into the tab's controls, and for lookup values (general
 * ledger accounts, products, users) fetches the full record through the Singleton database so that
 * the number and description can both be shown. Several methods reset the tab's editing area to a
 * blank "new" state and clear the form fields that hold the record being edited. Combo boxes have
 * to be filled, by a Remplir method or by binding a list, before their SelectedValue is set,
 * because a value with no matching item selects nothing. The general tab can also download a file
 * from Google Cloud Storage and call a web API for the list of companies, and any failure there is
 * swallowed or leaves the list empty.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.ExplorerBar;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.UserSql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Policy;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        //========================= événement lorsque un textbox est modifier ===============
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            // Raises the form-wide dirty flag that the rest of the form reads. Any change enables
            // both save and cancel, even if the user types the original value back.
            this.isModify = true;
            this.qitmAnnuler.Enabled = true;
            this.qitmEnregistrer.Enabled = true;
        }

        private void DivisionTextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            // Uses its own flag and enables the division save button, not the main save item.
            // Division edits are therefore tracked and saved apart from the other settings, while
            // sharing the same cancel command.
            this.isModifyDivision = true;
            this.btnEnregistrerDivision.Enabled = true;
            this.qitmAnnuler.Enabled = true; ;
        }


        //================== CHARGER ONGLETS =====================
        #region Charger les applications
        //------------------ Charger les information de la compagne -------------------
        private void ChargerInfoCompagnie()
        {
            // Every value from here down to the phone list comes from this one company object, so
            // the company fields reflect what it holds at the moment this method runs.
            InfoCompagnie info = new InfoCompagnie();

            txtNomCompagnie.Text = info.Nom;
            txtNomAbrege.Text = info.NomAbrege;
            txtAdresseCompagnie.Text = info.Adresse;
            txtVilleCompagnie.Text = info.Ville;
            cmbPaysCompagnie.SelectedValue = info.IdPays;
            cmbProvinceCompagnie.SelectedValue = info.IdProvince;
            txtCodePostalCompagnie.Text = info.CodePostal;
            cmbLangueCompagnie.SelectedValue = (int)info.Langue;
            txtCourrielCompagnie.Text = info.Courriel;
            txtSiteWebCompagnie.Text = info.SiteWeb;
            cmbLangueCompagnie.SelectedValue = (int)info.Langue;
            this.lblRepertoireSolvaRia.Text = info.RepertoireSolvaRia;
            this.lblRepertoireCTRL.Text = info.RepertoireFichierCTRL;
            // Shows the generated key only when a grouping merchant id is set. Otherwise the field
            // is cleared, so a key from an earlier load of the form does not linger.
            if (info.IdMarchandRegroupement > 0)
            {
                this.txtIdentifiantRensatix.Text = Methodes.GenerateRensatixActivationKeyBanner(info.IdMarchandRegroupement);
            }
            else
                this.txtIdentifiantRensatix.ResetText();

            // The company's phone list is kept in a field for later editing, and the phone grid is
            // only rebuilt when that list exists. With a null list the grid keeps whatever rows it
            // already had.
            this.lstTelephonesEnCours = info.LstTelephones;
            if (this.lstTelephonesEnCours != null)
                this.RemplirTblTelephones(info.IdParametre);


            // Mail settings come from a separate object that holds the default sender account,
            // covering both SMTP fields and the tenant/client fields used for modern
            // authentication.
            CourrielDefaut courrielDefaut = new CourrielDefaut();
            this.txtCourriel.Text = courrielDefaut.Courriel;
            this.txtNomAffichageCourriel.Text = courrielDefaut.NomAffichage;
            this.txtHost.Text = courrielDefaut.Host;
            this.numPort.Value = courrielDefaut.Port;
            this.txtUsernameCourriel.Text = courrielDefaut.Username;
            this.txtPasswordCourriel.Text = courrielDefaut.Password;
            this.chkSSL.Checked = courrielDefaut.SSL;
            this.chkDefaultCredentials.Checked = courrielDefaut.DefaultCredentials;
            this.chkAuthentificationModerne.Checked = courrielDefaut.AuthentificationModerne;
            this.txtClientIDCourriel.Text = courrielDefaut.ClientID;
            this.txtTenantIDCourriel.Text = courrielDefaut.TenantID;
            this.txtClientSecretKeyCourriel.Text = courrielDefaut.ClientSecretKey;
            // The checkbox is visible only when the stored value is true. When it is false the box
            // is hidden, so it cannot be turned on from this tab.
            this.chkDefaultCredentials.Visible = courrielDefaut.DefaultCredentials;

            // Tax numbers, licence numbers, the network endpoint and the document counters all
            // come from this single settings object.
            Entites.Parametre Iparam = new Entites.Parametre();
            this.txtRBQ.Text = Iparam.LicenceRBQ;
            this.txtTPS.Text = Iparam.NumeroTPS;
            this.txtTVP.Text = Iparam.NumeroTVQ;
            this.txtNEQ.Text = Iparam.NEQ;
            this.txtNoCompteARC.Text = Iparam.NoCompteARC;

            this.txtPort.Text = Iparam.Port.ToString();
            this.txtAdresseIP.Text = Iparam.IP;
            this.chkDrataRa.Checked = Iparam.MarchandDrataRa;
            this.txtOutlet.Text = Iparam.OutletDrataRa;

            this.txtNumeroOSR.Text = Iparam.NumeroOSR;
            // The user is looked up only for a positive id, and the labels are written only when a
            // record comes back. A missing user leaves both fields with their previous text.
            if (Iparam.IdUsagerOSR > 0)
            {
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(Iparam.IdUsagerOSR);
                if (usager != null)
                {
                    this.txtUsagerOSR.Text = usager.NomUsager;
                    this.lblNomRepresentantOSR.Text = usager.StrNomComplet;
                }
            }

            // The paramSupervisor panel stays visible only for the user whose Id is 1 and is
            // hidden for every other user.
            if (Auth.Usager.Id != 1)
            {
                paramSupervisor.Visible = false;
            }

            // NumericUpDown throws ArgumentOutOfRangeException when a stored counter falls outside
            // the control's Minimum and Maximum, so the designer ranges must cover every value
            // that can be saved.
            nupTransaction.Value = Iparam.NoTransaction;
            nupSocieteAppelDeService.Value = Iparam.NoAppelService;
            nupSocieteBonDeCommande.Value = Iparam.NoBonCommande;
            nupSocieteBonDeRequisition.Value = Iparam.NoBonRequisition;
            nupSocieteStock.Value = Iparam.NoStock;
            nupSocieteFacture.Value = Iparam.NoFacture;
            nupSocieteBonRetourClient.Value = Iparam.NoBonRetourClient;

            // A starting number becomes editable only while no record of that kind exists, that
            // is, when the count is zero or less. This method only ever sets Enabled to true, so
            // once records exist the control keeps whatever state it already had.
            if (Singleton.GetInstance.GetDatabase.GetFacturation.GetNbreTransaction() <= 0)
                this.nupTransaction.Enabled = true;
            if (Singleton.GetInstance.GetDatabase.GetFacturation.GetNbreFacture() <= 0)
                this.nupSocieteFacture.Enabled = true;
            if (Singleton.GetInstance.GetDatabase.GetAppelService.GetNbreAppelService() <= 0)
                this.nupSocieteAppelDeService.Enabled = true;
            if (Singleton.GetInstance.GetDatabase.GetCommande.GetNbreCommande() <= 0)
                this.nupSocieteBonDeCommande.Enabled = true;
            if (Singleton.GetInstance.GetDatabase.GetRequisition.GetNbreRequisition() <= 0)
                this.nupSocieteBonDeRequisition.Enabled = true;
            if (Singleton.GetInstance.GetDatabase.GetStock.GetNbreStock() <= 0)
                this.nupSocieteStock.Enabled = true;
            if (Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetNbreRequisitionFournisseur() <= 0)
                this.nupSocieteBonRetourClient.Enabled = true;

            // The return-slip panel is hidden when the distributor module is off. Its counter
            // above is still loaded either way.
            if (!Singleton.GetInstance.GetModuleDistributeurActif)
                this.pnlBonderetourClient.Visible = false;

            this.RemplirWindowsServices();

            //RemplirEventsEtHistoriqueUpdate
            this.RemplirEvents(true);
            Parametre.Configuration configuration = new Parametre.Configuration();
            if (Singleton.GetInstance.SynchronisationProduitRegroupement == true)
            {
                // Everything in this block runs only when product synchronisation for the grouping
                // is on. Without it the consent button and its icon are left untouched.
                this.RemplirHistoriqueUpdate(true);


                // The storage client built next reads its credentials from this variable, so it
                // must be set before it is built (STORAGE_EMULATOR_HOST aside); the key file is looked up in the params
                // folder beside the executable.
                System.Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + "\\params\\rensatix-storage.json");


                // The client is built only after the credentials variable is set.
                Google.Cloud.Storage.V1.StorageClient storage = new Google.Cloud.Storage.V1.StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();

                // The consent button is shown only when the download below completes. Any failure,
                // such as a missing key file, no network or a missing object, is caught and
                // ignored, and the button then keeps its previous visibility.
                try
                {
                    //Invisible tant qu'on ne génère pas le fichier

                    string textFile;
                    using (var memoryStream = new MemoryStream())
                    {
                        // The object is streamed into memory so that it can be read as UTF-8 text
                        // without touching the disk.
                        var fileMetadata = storage.DownloadObject("courriels-solvaria", "conditions generales donnees marchands.txt", memoryStream);
                        // DownloadObject leaves the stream positioned at its end. Without
                        // rewinding, ReadToEnd would return an empty string.
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        using (var reader = new StreamReader(memoryStream, Encoding.UTF8))
                            textFile = reader.ReadToEnd();
                    }

                    this.btnConsentementPartageSolvaria.Visible = true;
                }
                catch (Exception) { }

                //Vérifie si il y au une entente de partagé avec SolvaRia
                List<Entites.Usager.EntenteService> listeEntente = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagersQuiOntAccepterEntenteService(Entites.Usager.EntenteService.Type.solvaria);
                // One accepted agreement of this type is enough to put the accepted icon on the
                // button. With none, the button keeps its current image.
                if (listeEntente.Count > 0)
                    this.btnConsentementPartageSolvaria.Image = Properties.Resources.accept16x16;
            }


        }

        //------------------- Comptabilite ------------------
        private void ChargerComptabilite()
        {
            // Every accounting default below is read from this one object: default ids for
            // cheques, accounts, receivables, payables and currency.
            Parametre.Comptabilite parametreComptabilite = new Parametre.Comptabilite();

            //------------------------ Cheque --------------
            RemplirChequeEcriture();
            this.chkBloquerCompteControle.Checked = parametreComptabilite.BloquerCompteControle;
            this.chkBloquerTransfertMauvaisePeriode.Checked = parametreComptabilite.BloquerTransfertMauvaisePeriode;
            // RemplirChequeEcriture runs first so that this default id has items to match.
            // Otherwise the selection would stay empty.
            this.cmbChequeEcriture.SelectedValue = parametreComptabilite.IdChequeEcritureDefaut;

            
            // Boxes description compte GL
            CompteGL compteGLDef = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(parametreComptabilite.IdCompteGLDescriptionFacture);
            // Each of the four account lookups writes the number and description only when the id
            // resolves. A missing account does not clear the fields, so text from an earlier load
            // stays.
            if (compteGLDef != null)
            {
                this.txtComptePourDescrip.Text = compteGLDef.Numero;
                this.lblCompteDescription.Text = compteGLDef.Description;
            }
            // Compte GL Materiaux forfaitaire
            compteGLDef = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(parametreComptabilite.IdCompteGLMatForfaitaire);
            if (compteGLDef != null)
            {
                this.txtComptePourMateriauxForfaitaire.Text = compteGLDef.Numero;
                this.lblCompteMateriauxForfaitaire.Text = compteGLDef.Description;
            }
            // Compte GL Installation forfaitaire
            compteGLDef = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(parametreComptabilite.IdCompteGLInsForfaitaire);
            if (compteGLDef != null)
            {
                this.txtComptePourInstallationForfaitaire.Text = compteGLDef.Numero;
                this.lblCompteInstallationForfaitaire.Text = compteGLDef.Description;
            }
            // Compte Banque Non Reçue (BNR)
            compteGLDef = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(parametreComptabilite.IdCompteBNR);
            if (compteGLDef != null)
            {
                this.txtCompteBNR.Text = compteGLDef.Numero;
                this.lblCompteBNR.Text = compteGLDef.Description;
            }



            //----------------------- Receivable -----------
            //Options
            this.cmbRecevableComptabilite.DropDownStyle = ComboBoxStyle.DropDownList;
            // DisplayMember and ValueMember are set before DataSource, so the combo binds once
            // with the right columns instead of binding and then rebinding.
            this.cmbRecevableComptabilite.DisplayMember = "ComboBoxDisplayMember";
            this.cmbRecevableComptabilite.ValueMember = "IdRecevable";
            this.cmbRecevableComptabilite.DataSource = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(seulementActif: true);
            this.cmbRecevableDefaut.DisplayMember = "ComboBoxDisplayMember";
            this.cmbRecevableDefaut.ValueMember = "IdRecevable";
            // The default-receivable combo lists inactive receivables too, unlike the options
            // combo above. This lets a stored default that has since been deactivated still find
            // its item.
            this.cmbRecevableDefaut.DataSource = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(seulementActif: false);
            this.cmbRecevableDefaut.SelectedValue = parametreComptabilite.IdRecevableDefaut;

            //Edit receivable
            this.txtCompteMDRecevable.ResetText();
            this.lblCompteMDRecevable.ResetText();
            this.txtExemptionTaxeRecevable.ResetText();
            this.lblNouveauRecevable.Text = Langue.IsAnglais() ? "Edit receivable" : "Modifier recevable";
            this.lblNouveauRecevable.ForeColor = Color.DarkRed;
            this.ReceivableFieldsEnableState(false);

            //Methode de paiement
            this.txtModePaiement.ResetText();
            // The payment-method editor starts in "new" mode. With no current method set, a
            // following save has no existing record in hand, and the new method defaults to
            // active.
            chkActifModePaiement.Checked = true;
            this.modePaiementEnCours = null;
            this.lblNouveauModePaiement.Text = Langue.IsAnglais() ? "New Payment method" : "Nouveau mode de paiement";
            this.lblNouveauModePaiement.ForeColor = SystemColors.ControlText;

            this.txtValeurCertificatCadeau.ResetText(); 
            
            this.RemplirTblModePaiement();
            this.RemplirTblTerminaux();



            //----------------------- Devise --------------------------
            this.cmbDeviseComptabilite.SelectedValue = parametreComptabilite.IdDeviseDefaut;

            //Options
            this.txtDevise.ResetText();
            this.lblDescriptionDevise.ResetText();
            this.txtCompteVariation.ResetText();
            this.lblCompteVariation.ResetText();
            this.txtCompteGainsPerte.ResetText();
            this.lblCompteGainsPertes.ResetText();

            this.RemplirTblDeviseActive();


            //----------------------- Payable --------------
            //Chèque paiement 
            this.RemplirChequeFournisseur();

            //Options
            this.cmbPayableComptabilite.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPayableComptabilite.DisplayMember = "ComboBoxDisplayMember";
            this.cmbPayableComptabilite.ValueMember = "IdPayable";
            this.cmbPayableComptabilite.DataSource = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(seulementActif: true);
            this.cmbPayableDefaut.DisplayMember = "ComboBoxDisplayMember";
            this.cmbPayableDefaut.ValueMember = "IdPayable";
            // As with receivables, the default combo includes inactive payables so that a
            // deactivated default can still be displayed.
            this.cmbPayableDefaut.DataSource = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(seulementActif: false);
            this.cmbPayableDefaut.SelectedValue = parametreComptabilite.IdPayableDefaut;
            this.chkTermePmtCreditFourn.Checked = parametreComptabilite.PrendreTermePmtPourCreditFournisseur;

            // When the default payable has its own default cheque (id above zero), that cheque
            // overrides the supplier cheque selection. Otherwise whatever RemplirChequeFournisseur
            // selected is kept.
            Payable payableDefaut = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(parametreComptabilite.IdPayableDefaut);
            if (payableDefaut != null)
            {
                if (payableDefaut.IdChequeFournisseurDefaut > 0)
                    this.cmbChequeFournisseur.SelectedValue = payableDefaut.IdChequeFournisseurDefaut;
            }

            // Edit payable
            this.txtCompteMDPayable.ResetText();
            this.lblCompteMDPayable.ResetText();
            this.lblNouveauPayable.Text = Langue.IsAnglais() ? "Edit payable" : "Modifier payable";
            this.lblNouveauPayable.ForeColor = Color.DarkRed;
            // The payable edit area starts disabled, as the receivable one does, until a payable
            // is chosen.
            this.PayableFieldsEnableState(false);
        }

        //---------------- Charger succursale ----------------------
        private void ChargerSuccursale()
        {
            //-------------- Succursale ---------------------------
            this.txtNomSuccursale.ResetText();
            this.txtAdresseSuccursale.ResetText();
            this.txtVilleSuccursale.ResetText();
            this.txtCodePostalSuccursale.ResetText();
            this.txtFolio.ResetText();
            this.txtNoInstitution.ResetText();
            this.txtNomInstitution.ResetText();
            this.txtNomMembre.ResetText();
            this.chkActifSuccursale.Checked = true;
            this.dgvTelephonesSuccursale.Rows.Clear();

            // Setting SelectedIndex to 0 needs each of these combos to hold at least one item. An
            // empty combo throws ArgumentOutOfRangeException here.
            this.cmbImpCueilletteDefaut.SelectedIndex = 0;
            this.cmbImpEtiDefaut.SelectedIndex = 0;
            this.cmbImpLivraisonDefaut.SelectedIndex = 0;
            this.cmbImpRecuDefaut.SelectedIndex = 0;
            this.cmbModeleEtiDefaut.SelectedIndex = 0;

            this.picLogoSuccursale.Image = null;

            this.dgvResponsables.Rows.Clear();
            this.txtUsagerResponsable.ResetText();

            this.chkECueilletteNA.Checked = false;
            this.chkELivraisonNA.Checked = false;

            this.txtLatitudeSuccursale.ResetText();
            this.txtLongitudeSuccursale.ResetText();
            this.txtSiteWebSuccursale.ResetText();

            this.chkEstEntrepot.Checked = false;

            if (Langue.IsAnglais())
                this.btnSelectionerLogo.Text = "Select a logo";
            else
                this.btnSelectionerLogo.Text = "Sélectionner un logo";

            // A new branch takes its country, province and language from the company, so saving
            // without changes places it where the company is.
            InfoCompagnie info = new InfoCompagnie();
            this.cmbPaysSuccursale.SelectedValue = info.IdPays;
            this.cmbProvinceSuccursale.SelectedValue = info.IdProvince;
            this.cmbLangueSuccursale.SelectedValue = (int)info.Langue; 

            this.lblNouvelleSuccursale.Text = Langue.IsAnglais() ? "New branch" : "Nouvelle succursale";
            this.lblNouvelleSuccursale.ForeColor = SystemColors.ControlText;

            // Dropping the working lists and the current branch means nothing from the last edited
            // branch is carried into the next save.
            this.lstResponsables = null;
            this.lstEntrepotDesservis = null;
            this.lstTelephonesSuccursaleEnCours = null;
            this.succursaleEnCours = null;


            // lstSuccursales must be set by the time it is read just below, so this refresh must
            // stay ahead of the placeholder lists.
            this.RemplirTblSuccursale();
            this.RemplirInventaireSuccursale(0);


            //Remplir trois endroits (cueillette, installation et livraison)
            List<Succursale> lstSuccursalesCueillette = new List<Succursale>();
            // Builds the list used by the location combos: a copy of all branches without the
            // inactive ones, plus an N/A entry with number 0 inserted first. For example, A
            // active, B inactive and C active give N/A, A, C.
            lstSuccursalesCueillette.AddRange(this.lstSuccursales);
            lstSuccursalesCueillette.RemoveAll(s => s.statut == false);
            Succursale succursaleSC = new Succursale(0, "N/A");
            lstSuccursalesCueillette.Insert(0, succursaleSC);

            this.cmbEmplacementCueillette.ValueMember = "numero";
            this.cmbEmplacementCueillette.DisplayMember = "nom";
            this.cmbEmplacementCueillette.DataSource = lstSuccursalesCueillette;

            // Each combo gets its own list instance. Binding the same list object to several
            // combos in one form makes them share a CurrencyManager, so choosing an item in one
            // would move the others.
            List<Succursale> lstSuccursalesInstallation = new List<Succursale>();
            lstSuccursalesInstallation.InsertRange(0, lstSuccursalesCueillette);
            this.cmbEmplacementInstallation.ValueMember = "numero";
            this.cmbEmplacementInstallation.DisplayMember = "nom";
            this.cmbEmplacementInstallation.DataSource = lstSuccursalesInstallation;

            List<Succursale> lstSuccursalesLivraison = new List<Succursale>();
            lstSuccursalesLivraison.InsertRange(0, lstSuccursalesCueillette);
            this.cmbEmplacementLivraison.ValueMember = "numero";
            this.cmbEmplacementLivraison.DisplayMember = "nom";
            this.cmbEmplacementLivraison.DataSource = lstSuccursalesLivraison;

            // Selecting 0 picks the N/A placeholder in all three combos, because only that entry
            // has number 0.
            this.cmbEmplacementCueillette.SelectedValue = 0;
            this.cmbEmplacementLivraison.SelectedValue = 0;
            this.cmbEmplacementInstallation.SelectedValue = 0;

            //Si plus d'une succursale afficher onglet Parametre Défaut
            if (this.lstSuccursales.Count > 1)
            {
                this.tabParametreDefaut.TabVisible = true;
                this.RemplirTblEntrepotDesservi(0);
            }
            else
            {
                this.tabParametreDefaut.TabVisible = false;
            }



            // Always opens on the printers-and-labels subtab, whichever subtab was shown before.
            this.customTabCtrl3.SelectedTab = tabImpEtEtiDefaut;
        }

        //------------------ Charger facturation ---------------------
        private void ChargerFacturation()
        {
            // Copies the billing settings into the first billing tab's checkboxes, radio buttons
            // and numeric fields.
            RENSATIX.Entites.Parametre param = new RENSATIX.Entites.Parametre();

            //------------ ONGLET FACTURATION ---------------
            this.nupFactureNombreCopies.Value = param.CopieFacture;       // facturation
            this.txtFactureNumeroVenteDirecte.Text = param.NoClientAcomba;
            this.chkEffacerCodeProduit.Checked = param.EffacerCodeProduit;
            this.chkBloquerImpressionEnvoiFactureDirecte.Checked = param.BloquerImpressionEnvoiFactureDirecte;//facturation
            this.chkUmObli.Checked = param.UmObligatoire;
            this.chkFournObli.Checked = param.FournObligatoire;
            this.chkLocRetourBloque.Checked = param.LocRetourBloque;
            this.chkFactureDateRequise.Checked = param.DateRequiseObligatoire;
            this.chkFactureImprimerNumero.Checked = param.ImprimerNoFacture;
            this.chkDistributeur.Checked = param.Distributeur;
            this.chkImpNomSociete.Checked = param.ImpNomSociete;
            // DernierMoisParDefault is converted to decimal because NumericUpDown.Value is
            // decimal. A value outside the control's range throws.
            this.nbrDernierMois.Value = Convert.ToDecimal(param.DernierMoisParDefault);

            // The handler is detached while the stored value is applied, so loading does not run
            // the code that reacts to a user toggling the box. It is reattached right after.
            this.chkStatutExpLorsqueDossierFacture.CheckedChanged -= this.chkStatutExpLorsqueDossierFacture_CheckedChanged;

            this.chkStatutExpLorsqueDossierFacture.Checked = param.StatutExpedieLorsqueDossierFacture;
            this.chkStatutExpLorsqueDossierFacture.CheckedChanged += this.chkStatutExpLorsqueDossierFacture_CheckedChanged;
            this.chkDesactiverSuiviLivraison.Checked = param.DesactiverSuiviLivraison;
            this.chkTypeVenteObligatoire.Checked = param.TypeVenteObligatoire;
            this.chkImpTransProjet.Checked = param.ImpTransfererProjet;
            this.chkAffClientCommandeFS.Checked = param.AfficherClientCommandeFS;
            this.chkImpMarquePrivee.Checked = param.ImprimerMarquePrivee;
            this.chkImprimerTransacDoubleInterligne.Checked = param.ImpressionTransacDoubleInterligne;
            this.chkCommandeClientObligatoire.Checked = param.CommandeClientObligatoire;
            this.chkObligerValidationPrixDetail.Checked = param.UsagerDoitValiderPrixDetail;
            this.chkGrouperProduitsBL.Checked = param.GrouperProduitsBL;
            // A null percentage shows as empty text. Otherwise P2 formats it as a percentage with
            // two decimals, for example 0.25 becomes 25.00 with the culture's percent sign.
            this.txtPourcentageDepotMinimalFabricationExpedition.Text = param == null || param.PourcentageDepotMinimalFabricationExpedition == null ? "" : param.PourcentageDepotMinimalFabricationExpedition.Value.ToString("P2");
            // Setting Text from code resets Modified to false, so it is forced back to true to
            // make code that checks Modified treat the loaded value as entered.
            this.txtPourcentageDepotMinimalFabricationExpedition.Modified = true;
            // A stored value that matches no case leaves all three radio buttons as they were.
            switch (param.ImpressionFournisseurSurBL)
            {
                case RENSATIX.Entites.Parametre.ImpressionFournisseurBL.imprimerAbbreviation:
                    this.rdnImpAbbFournBL.Checked = true;
                    break;
                case RENSATIX.Entites.Parametre.ImpressionFournisseurBL.imprimerColonne:
                    this.rdnImpColFournBL.Checked = true;
                    break;
                case RENSATIX.Entites.Parametre.ImpressionFournisseurBL.nePasImprimerFourn:
                    this.rdnNePasImpFournBL.Checked = true;
                    break;
                default:
                    break;
            }

            // Same pattern: an unmatched default transaction type leaves the radio buttons
            // unchanged.
            switch (param.TypeDeTransactionDefaultAffichage)
            {
                case Parametre.TypeTransactionDefautAffichage.soumission:      
                    this.rdnSoumDefaut.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.bonDeVente:
                    this.rdnBvDefaut.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.facture:
                    this.rdnFactureDefaut.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.touteTransactions:
                    this.rdnTouteTransacDefaut.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.factNonTransfere:
                    this.rdnFactureTransDefaut.Checked = true;
                    break;
                default:
                    break;
            }
        }

        //------------------ Charger facturation 2 ---------------------
        private void ChargerFacturation2()
        {
            //------------ ONGLET FACTURATION ---------------
            RENSATIX.Entites.Parametre param = new RENSATIX.Entites.Parametre();
            // When the adjustment product resolves, its code is shown and both the field and the
            // search button are locked, so the product cannot be changed from this tab. An
            // unresolved id leaves the field editable.
            if (param.IdProduitAjustementEnsembleProduit > 0)
            {
                Entites.Produit ensemble = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(param.IdProduitAjustementEnsembleProduit);
                if (ensemble != null)
                {
                    this.txtCodeProduitEnsemble.Text = ensemble.numero;
                    this.txtCodeProduitEnsemble.Enabled = false;
                    this.btnRechercherProduit.Visible = false;
                }
            }

            if (param.IdProduitAjustementRetourMarchandise > 0)
            {
                Entites.Produit retour = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(param.IdProduitAjustementRetourMarchandise);
                if (retour != null)
                {
                    this.txtCodeProduitRetour.Text = retour.numero;
                    this.txtCodeProduitRetour.Enabled = false;
                    this.btnRecherherProduitRetour.Visible = false;
                }
            }

            // This lookup uses its own connection and command, and that same command is passed on
            // to AfficherProduitFraisTransport, so the connection has to stay open until that call
            // returns. Find returns null when no category matches the product's category id.
            if (param.IdProduitFraisTransport > 0)
            {
                Connexion dbCnx = new Connexion(true);
                dbCnx.MySqlCommande.Connection.Open();
                Produit ensemble = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(dbCnx.MySqlCommande, param.IdProduitFraisTransport);
                Entites.Categories categ = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == ensemble.categorie);
                this.AfficherProduitFraisTransport(dbCnx.MySqlCommande, ensemble, categ);
                this.txtProduitFraisTransport.Enabled = false;
                this.btnRechercherProduitFraisTransport.Visible = false;
                dbCnx.MySqlCommande.Connection.Close();
                dbCnx.Dispose();
            }
            
            // Only the radio button that matches the stored cost policy is checked. An unmatched
            // value leaves all three unchanged.
            if (param.GestionCout == RENSATIX.Entites.Parametre.GestionDuCout.prendreLeCoutMoyen)
                this.rdnImporterCoutMoyen.Checked = true;
            else if (param.GestionCout == RENSATIX.Entites.Parametre.GestionDuCout.prendreLeDernierCoutPayer)
                this.rdnImporterDernierCoutPayer.Checked = true;
            else if (param.GestionCout == RENSATIX.Entites.Parametre.GestionDuCout.demanderAChaqueFois)
                this.rdnLaisserLeChoixAUsager.Checked = true;

            //-------------------- Vérification du crédit

            if (param.VerificationDuCredit == VerificationCredit.nouveauBV)
                this.rdnVerifCreditNouveauBv.Checked = true;
            else if (param.VerificationDuCredit == VerificationCredit.nouveauBonDePreparation)
                this.rdnVerifCreditPreparation.Checked = true;
            else if (param.VerificationDuCredit == VerificationCredit.nouveauBVetBonDePreparation)
                this.rdnVerifCreditBVetPreparation.Checked = true;

            this.chkCalculCreditInclureBV.Checked = param.CalculCreditInclureBV;


            this.chkAfficherCodeRetourTransactions.Checked = param.AfficherCodeRetourTransaction;


            //-------------------------- POS
            Entites.Parametre.Pos posParam = new Entites.Parametre.Pos();
            // Each discount product is selected only when its id is positive. Otherwise the combo
            // keeps its current selection.
            if (posParam.IdProduitEscompte > 0) this.cmbCodeEscompteTaxable.SelectedValue = posParam.IdProduitEscompte;
            if (posParam.IdProduitEscompteNonTaxable > 0) this.cmbCodeEscompteNonTaxable.SelectedValue = posParam.IdProduitEscompteNonTaxable;


            //Cherche toutes les compagnies pour afficher les horaires
            List<RENSATIX.Entites.UserSql.CompanyUsager> comEU = new List<CompanyUsager>();
            // Companies are requested from the web API only for a positive client id. A null or
            // unsuccessful response leaves the list empty, and the grid then shows the "no
            // companies" label.
            if (Util.IdClientRensatix > 0)
            {
                HttpResponseMessage result = RENSATIX.Entites.UserSql.GetAllCompagnieParClientIncluantClePartage(Util.IdClientRensatix);
                // .Result blocks the UI thread until the response body has been read and
                // deserialized.
                if (result != null && result.IsSuccessStatusCode)
                    comEU = result.Content.ReadAsAsync<List<CompanyUsager>>().Result;
            }

            this.lstHoraireAutresCompagnies = new List<ConsulterHoraire>();
            foreach (CompanyUsager cu in comEU)
            {
                //Exclu la compagnie actuelle, Elle a déjà l'horaire modifier si il y a lieu
                if (cu.Compagnie != Util.DatabaseLoggedOn)
                    this.lstHoraireAutresCompagnies.Add(new Parametre.ConsulterHoraire(cu.Compagnie, cu.NomCompagnie));
            }

            //Recherche des horaires dans les autres compagnies pour chaque compagnie
            this.lstHoraireAutresCompagnies.ForEach(h => h.GetConsulter());
            this.lstHoraireAutresCompagnies = this.lstHoraireAutresCompagnies.OrderBy(h => h.CompanyName).ToList();

            this.dgvHoraireAutresCompagnies.Rows.Clear();
            if (this.lstHoraireAutresCompagnies.Count > 0)
            {
                this.lblAucunesCompagnies.Visible = false;
                // Adds one empty row per company in a single call. The cells are not filled here.
                this.dgvHoraireAutresCompagnies.Rows.Add(this.lstHoraireAutresCompagnies.Count);

                //Enlève la sélection des cellules
                this.dgvHoraireAutresCompagnies.ClearSelection();
            }
            else
                this.lblAucunesCompagnies.Visible = true;
        }

        //------------------ charger division
        private void ChargerDivision()
        {
            // Loads the division switch, refreshes the division grid and then empties the editor,
            // so the tab opens ready for a new division name.
            RENSATIX.Entites.Parametre param = new RENSATIX.Entites.Parametre();
            this.chkFacturationParDivisionActif.Checked = param.FacturationParDivision;

            this.RemplirTblDivision();

            this.ViderDivision();
            this.txtNomDivision.Focus();
        }

        //------------------ Charger inventaire ---------------------
        private void ChargerInventaire()
        {
            // Copies the inventory settings into their controls. The two branch combos are matched
            // by the branch name returned for each stored id, not by id.
            RENSATIX.Entites.Parametre param = new RENSATIX.Entites.Parametre();

            //-------------- ONGLET INVENTAIRE -------------------
            this.cmbSuccursaleCommande.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(param.IdSuccursaleCommande);
            this.cmbSuccAFactCommande.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(param.SuccursaleCommandeAFacturer);
            this.chkInventaireArrondir99cents.Checked = param.Arrondir99;
            this.chkNePasAffMinimunDsBO.Checked = param.NePasAffMinDansBO;
            this.chkIgnorerTR.Checked = param.IgnorerTempsReserve;
            this.chkGrouperProduitBC.Checked = param.GrouperProduitIdentiqueBC;
            this.chkCacherCoutBonCommande.Checked = param.NePasImprimerCoutEtTotauxBonCommande;
            this.chkAfficherStockInactif.Checked = param.AfficherStockInactifs;
            this.chkAfficherStockSansQte.Checked = param.AfficherStockSansQte;
            this.chkIdentificationLivraisons.Checked = param.IdentificationUsagerLivraison;
            this.chkExpedieSiPreparer.Checked = param.ObligerPreparationAvantExpedition;
            this.chkCouleurCategorieHoraire.Checked = param.AfficherCouleurCategorieHoraire;
            // The margin is shown as a percentage, for example 0.3 as 30.00 with the culture's
            // percent sign. The text is flagged as modified and the Validating handler is called
            // with null arguments to run its checks on the loaded value, so that handler must
            // accept a null sender and null event args.
            this.txtMargeProfit.Text = param.DefautProfit.ToString("P2");
            this.txtMargeProfit.Modified = true;
            this.txtMargeProfit_Validating(null, null);
            // An unmatched label-printing or availability setting leaves its radio buttons
            // unchanged.
            if (param.ImpressionEtiquetteReception == Parametre.ImpressionEtiquette.automatique)
                this.rdnImpEtiAuto.Checked = true;
            else if (param.ImpressionEtiquetteReception == Parametre.ImpressionEtiquette.manuelle)
                this.rdnImpEtiManu.Checked = true;

            if (param.CalculDeLaQuantiteDisponible == Parametre.CalculQuantiteDisponible.inclureEnCommande)
                this.rdnCalculDisponibleAvecEnCommande.Checked = true;
            else if (param.CalculDeLaQuantiteDisponible == Parametre.CalculQuantiteDisponible.exclureEnCommande)
                this.rdnCalculDisponibleSansEnCommande.Checked = true;

            // The delivery address combo is refreshed last, after the branch selections above.
            this.RemplirCmbAdresseLivraison();
        }

        //------------------ Charger notification ---------------------
        private void ChargerNotification()
        {
            // Copies the four notification switches, for billing and delivery groups and their
            // salesperson options, from the settings object.
            RENSATIX.Entites.Parametre param = new RENSATIX.Entites.Parametre();

            //-------------- ONGLET NOTIFICATION -------------------
            this.chkActiverGroupeNotifFacturation.Checked = param.NotificationFacturation;
            this.chkNotifierVendeurFacturation.Checked = param.NotifierVendeurFacturation;
            this.chkActiverGroupeNotifLivraison.Checked = param.NotificationLivraison;
            this.chkNotifierVendeurLivraison.Checked = param.NotifierVendeurLivraison;
        }

        #endregion
    }
}
