/*
 * Part of the user-editing form. It copies the permission checkboxes and radio buttons into the
 * current usager's Permissions object and into a separate accounting-permission record, then saves
 * both. It fills the template and default-menu combo boxes and attaches change handlers. Those
 * handlers set isModify, and permission edits switch the template choice to the custom entry
 * unless a template is being built. The password and email checks show a French or English message
 * and return false at the first rule broken. Templates (chkCreerModele) and teams (radEquipe) skip
 * the mandatory-field rules. A random alphanumeric string generator for usernames is also here.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;


namespace RENSATIX
{
    public partial class frmUsager : QRibbonForm
    {
        /// <summary>
        /// Enregistre les permissions dans l'usager
        /// </summary>
        private Boolean enregistrerPermissions()
        {
            // All reads and writes below go through this local, taken from usagerEnCours, so that
            // field must be non-null when this method runs: the first access to usager.Permissions
            // would throw otherwise.
            Entites.Usager usager = usagerEnCours;

            #region ONGLET GESTION GENERALE

            // installation
            usager.Permissions.HoraireChangementStatut = chkInstallationChangementStatut.Checked;
            // Each assignment copies one control's Checked state into one boolean permission.
            // Unchecked controls store false, so every save overwrites the full set rather than
            // only the changed ones.
            usager.Permissions.Client = chkGeneralClient.Checked;
            usager.Permissions.Installation = chkGeneralInstallation.Checked;
            usager.Permissions.Parametres = chkGeneralParametres.Checked;
            usager.Permissions.Inventaire = chkGeneralInventaire.Checked;
            usager.Permissions.ChangementSuccursale = chkGeneralChangementSuccursale.Checked;
            // The property name and the control name do not match here (Facturation comes from
            // chkTransactions). When adding or renaming a permission, check the control on the
            // right-hand side rather than assuming the names line up.
            usager.Permissions.Facturation = chkTransactions.Checked;
            usager.Permissions.FactureDirecte = chkFactureDirecte.Checked;
            usager.Permissions.FactureBonDeCommande = chkClientBonDeCommande.Checked;
            usager.Permissions.FactureBonDeLivraison = chkClientBonDeLivraison.Checked;
            usager.Permissions.Profitabilite = chkClientProfitabilite.Checked;
            usager.Permissions.Paiement = chkClientPaiement.Checked;
            usager.Permissions.Echantillons = chkClientEchantillons.Checked;
            usager.Permissions.AppelDeService = chkClientAppelDeService.Checked;
            usager.Permissions.ListeDesTransactions = chkClientListeDesTransactions.Checked;
            usager.Permissions.AnnulerFacture = chkClientAnnnulerFacture.Checked;
            // A checked box sets this restriction flag to true, so it blocks invoicing instead of
            // granting access, unlike most neighbouring lines.
            usager.Permissions.NePeutPasFacturer = chkFacturationBloquerBV.Checked;
            usager.Permissions.AnnulerPaiement = chkClientAnnulerPaiement.Checked;
            usager.Permissions.ModifierQteFactureApresCommande = chkClientModifierFactureApresBonCommande.Checked;
            usager.Permissions.GestionEntrepot = chkGeneralEntrepot.Checked;
            
            // vendeur
            if (rdnVendeurLimite.Checked)
            {
                // Three mutually exclusive vendor modes are stored as an enum. Only the standard
                // mode keeps a typed maximum discount; the limited and unlimited modes force
                // EscMaximal to 0. If none of the three radios is checked, both properties keep
                // whatever values they already held.
                usager.Permissions.VendreProduitSousLaMarge = Permission.VendreProduitSousMarge.limite;
                usager.Permissions.EscMaximal = 0;
            }
            else if (rdnVendeurStandard.Checked)
            {
                usager.Permissions.VendreProduitSousLaMarge = Permission.VendreProduitSousMarge.standard;
                // The discount comes from the text box through Methodes.champFloat. For example,
                // standard mode with "15" typed stores the value champFloat returns for "15",
                // while switching to limited later resets it to 0 on the next save.
                usager.Permissions.EscMaximal = Methodes.champFloat(txtEscMaximal.Text);
            }
            else if (rdnClientVendreSousMarge.Checked)
            {
                usager.Permissions.VendreProduitSousLaMarge = Permission.VendreProduitSousMarge.illimite;
                usager.Permissions.EscMaximal = 0;
            }

            // installations
            usager.Permissions.HoraireModifier = radInstallationModificationsPermises.Checked;
            // The schedule options are radio buttons, but only two of them map to stored booleans
            // here. A radio that is not checked simply yields false for its flag.
            usager.Permissions.HoraireTousUsagers = radInstallationTousUsagers.Checked;

            // paramètres
            usager.Permissions.Systeme = chkParametresSysteme.Checked;
            // Settings-area permissions are plain checkbox copies with no dependencies between
            // them, so their order does not matter.
            usager.Permissions.Usagers = chkParametresUsagers.Checked;
            usager.Permissions.CategoriesProduits = chkParametresCategoriesProduits.Checked;
            usager.Permissions.RabaisClients = chkParametreRabaisClients.Checked;
            usager.Permissions.TablesDeDonnees = chkParametresTablesDeDonnees.Checked;
            usager.Permissions.Remboursement = chkRemboursement.Checked;

            // inventaire
            usager.Permissions.RoulementInventaire = chkInventaireRoulement.Checked;
            // Inventory permissions follow the same one-checkbox-to-one-flag rule. Nothing here
            // enforces that a sub-permission requires its parent flag to be set.
            usager.Permissions.Reception = chkInventaireReception.Checked;
            usager.Permissions.ProduitsEnCommande = chkInventaireProduitsCommande.Checked;
            usager.Permissions.TransfertsIntersuccursales = chkInventaireTransfert.Checked;
            usager.Permissions.ImportationInventaire = chkInventaireImportation.Checked;
            usager.Permissions.ListeAnnuelle = chkInventaireListeAnnuelle.Checked;
            usager.Permissions.AjustementAnnuel = chkInventaireAjustementAnnuel.Checked;
            usager.Permissions.CommandeDirecte = chkInventaireBonDeCommande.Checked;
            usager.Permissions.VoirCoutProduits = chkInventaireVoirCoutProduits.Checked;
            usager.Permissions.BonRequisition = chkInventaireBonRequisition.Checked;
            usager.Permissions.BonRetourClient = chkInventaireBonRetourClient.Checked;
            usager.Permissions.FournDeService = chkFournS.Checked;
            usager.Permissions.Fournisseur = chkFournisseur.Checked;
            usager.Permissions.DeduireQteRequisition = chkInventaireDeduireQteRequisition.Checked;
            usager.Permissions.ProvisionTransport = chkParametreCoutDeTransport.Checked;
            // Another name mismatch: RetrograderTransaction is driven by
            // chkClientFactureBonDeVente, and the next lines map chkGeneralCompta and
            // chkUpdateSolvaria to properties with different names.
            usager.Permissions.RetrograderTransaction = chkClientFactureBonDeVente.Checked;
            usager.Permissions.ComptabiliteGeneral = chkGeneralCompta.Checked;
            usager.Permissions.FicheClient = chkFicheClient.Checked;
            usager.Permissions.GestionEtiquettes = chkGestionEtiquette.Checked;
            usager.Permissions.Localisations = chkLocalisation.Checked;
            usager.Permissions.Consultation = chkConsultation.Checked;
            usager.Permissions.NotifUpdateRegroupement = chkUpdateSolvaria.Checked;
            usager.Permissions.Ajustement = chkAjustement.Checked;
            usager.Permissions.CreationCodes = chkCreationCodes.Checked;
            usager.Permissions.EntreeDesDonnees = chkEntreeDonnees.Checked;
            // The R-prefixed flags are read from checkboxes with shorter names (chkInventaire,
            // chkAchats, and so on). Keep the pairing exact when editing.
            usager.Permissions.RInventaire = chkInventaire.Checked;
            usager.Permissions.RAchats = chkAchats.Checked;
            usager.Permissions.RHistorique = chkHistorique.Checked;
            usager.Permissions.RStatistique = chkStatistique.Checked;
            usager.Permissions.RGestion = chkGestion.Checked;
            usager.Permissions.Ajouter = chkAjouter.Checked;
            usager.Permissions.Enlever = chkEnlever.Checked;
            usager.Permissions.ChangerVendeurApresFacture = chkChangerVendeurFact.Checked;
            usager.Permissions.ModifierCoutTransportBV = chkModifierCoutTransportBV.Checked;
            usager.Permissions.ModLivraisonImprimee = chkModLivImp.Checked;
            usager.Permissions.SoldeClient = chkSoldeClient.Checked;
            usager.Permissions.EnleverNotes = chkEnleverNotes.Checked;
            usager.Permissions.ImportationAcombaX = chkImporterDeAcombaX.Checked;
            usager.Permissions.ListePrix = chkListePrix.Checked;
            usager.Permissions.ModifUpdateListePrix = chkCreationModifListePrix.Checked;

            // problèmes
            usager.Permissions.ClientProvisionTransport = chkClientProvTrans.Checked;
            // These three flags sit under a separate heading but are stored the same way as the
            // rest of the general tab.
            usager.Permissions.SeulementSesTransactions = chkSeulementSesTransactions.Checked;
            usager.Permissions.ImportationDeProduit = chkImportationProduit.Checked;

            // gestion de projet
            usager.Permissions.ModifAssignations = chkModifAssignations.Checked;
            // Project-management and detail-editing flags. Each maps one checkbox, with chkMAJ
            // feeding Maj and chkModCout feeding ModifierCoutFactureTransfere.
            usager.Permissions.GestionProjet = chkGestionProjet.Checked;
            usager.Permissions.Maj = chkMAJ.Checked;
            usager.Permissions.DetruireLigneDetail = chkDetruireLigneDetail.Checked;
            usager.Permissions.ModifierCoutFactureTransfere = chkModCout.Checked;
            usager.Permissions.ModifierQteFactureDirecte = chkModQteFactureDirecte.Checked;
            usager.Permissions.IgnorerReserve = chkIgnorerReserve.Checked;
            usager.Permissions.PriseInventaire = chkPriseInv.Checked;


            // finance
            usager.Permissions.AuthoriserMargeCredit = chkAuthoriserMargeCredit.Checked;
            // Finance-related flags, including Administrator from chkAdmin. No other flag is
            // derived from Administrator here; each one is saved exactly as its box is checked.
            usager.Permissions.AuthoriserCrediterInstallationPaye = chkAuthoriserCrediterInsPaye.Checked;
            usager.Permissions.ForcerAssignationBloque = chkForcerAssBloque.Checked;
            usager.Permissions.FeuilleRoute = chkFeuilleRoute.Checked;
            usager.Permissions.PermissionSpecialeProfitabilite = chkPermissionSpecialeProfitabilite.Checked;
            usager.Permissions.RetourMarchandise = chkRetourMarchandise.Checked;
            usager.Permissions.CrediterFactureDirecte = chkCrediterFactDirecte.Checked;
            usager.Permissions.ModifierCoutantSoumission = chkModifierCoutSoum.Checked;
            usager.Permissions.Administrator = chkAdmin.Checked;



            #endregion

            #region ONGLET GESTION CLIENTS

            // suivi client
            usager.Permissions.CrmTableauBord = chkTableauBord.Checked;
            // Client-follow-up and CRM dashboard flags from the client-management tab.
            usager.Permissions.PeutModifierSuivis = chkPeutModifierSuivisClient.Checked;

            // employé
            usager.Permissions.FicheEmploye = chkParametresEmployes.Checked;

            // projet
            usager.Permissions.ProjetSeulementSesObservations = chkProjetObservationSiAssigne.Checked;
            // Project flags are independent booleans. Restrictive ones such as
            // ProjetSeulementSesObservations and ProjetSeulementSiParticipant narrow access when
            // true rather than granting it.
            usager.Permissions.ProjetCreerObservation = chkObservationCreerModifier.Checked;
            usager.Permissions.ProjetCreationModification = chkProjetCreerModifier.Checked;
            usager.Permissions.ProjetObservation = chkProjetObservation.Checked;
            usager.Permissions.ProjetSousTraitant = chkProjetSousTraitant.Checked;
            usager.Permissions.ProjetAvancementTravaux = chkProjetAvancementTravaux.Checked;
            usager.Permissions.ProjetNotesPieceJointe = chkProjetNotePJ.Checked;
            usager.Permissions.ProjetTransaction = chkProjetTransactions.Checked;
            usager.Permissions.ProjetDocumentContractuel = chkDocumentContractuels.Checked;
            usager.Permissions.ProjetSeulementSiParticipant = chkProjetAccessSiParticipants.Checked;
            usager.Permissions.ProjetInfoProjet = chkInfoProjet.Checked;

            // feuille de temps
            usager.Permissions.FeuilleDeTemps = chkFeuilleDeTemps.Checked;
            // Timesheet flags. The "Seulement" variants restrict the user to their own shifts or
            // schedule when checked.
            usager.Permissions.FeuilleDeTempsSeulementSesShifts = chkPeutVoirSesShifts.Checked;
            usager.Permissions.FeuilleDeTempsGererShifts = chkPeutGererShifts.Checked;
            usager.Permissions.FeuilleDeTempsApprouverShifts = chkPeutApprouverShifts.Checked;
            usager.Permissions.FeuilleDeTempsOctroyerShiftsTransactions = chkPeutOctroyerShiftsTransactions.Checked;
            usager.Permissions.Punch = chkPoincon.Checked; // poincon
            usager.Permissions.PunchSeulementHoraire = chkPoinconHoraire.Checked;

            // projet
            usager.Permissions.ProjetAnalyse = chkProjetAnalyse.Checked;
            // Second project block on the same tab, covering analysis and tasks plus the rule that
            // a punch must reference a project.
            usager.Permissions.ProjetTache = chkProjetTache.Checked;
            usager.Permissions.ProjetSeulementSesTaches = chkProjetSeulementSesTaches.Checked;
            usager.Permissions.PunchObligatoireRefProjet = chkPunchObligatoireRefProjet.Checked;

            #endregion

            #region ONGLET FABRICATION
            // Manufacturing-tab permissions, one checkbox each.
            usager.Permissions.PosteFabrication = chkPosteFabrication.Checked;
            usager.Permissions.CreationProcedesFabrication = chkCreationProcedeFabrication.Checked;
            usager.Permissions.TableauFabrication = chkTableauFabrication.Checked;
            #endregion

            #region ONGLET LOGICIELLESTIMATION
            // Single permission for editing sales orders imported from the estimating software
            // tab.
            usager.Permissions.ModifierBonVenteImporteLogicielEstimation = chkModifierBonventeImporteLogicielEstimation.Checked;
            #endregion

            #region USAGER

            // The follow-up supervisor is entered as free text and resolved to an id. A blank or
            // whitespace-only box means no supervisor, stored as 0.
            if (string.IsNullOrWhiteSpace(txtUsagerResponsable.Text))
            {
                usager.Permissions.IdUsagerResponsableSuivis = 0;
            }
            else
            {
                // The id is reset to 0 before the lookup, so a name that matches no usager also
                // ends as 0 rather than keeping a previous supervisor's id.
                usager.Permissions.IdUsagerResponsableSuivis = 0;

                // The lookup uses the trimmed text. For example, "  jdupont " is searched as
                // "jdupont", and the found usager's Id replaces the 0 set just above.
                Entites.Usager usagerResponsable = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerResponsable.Text.Trim());
                if (usagerResponsable != null)
                {
                    usager.Permissions.IdUsagerResponsableSuivis = usagerResponsable.Id;
                }
            }

            usager.Permissions.ConfirmerBudget = chkConfirmerBudget.Checked;


            // enregistrer les permissions
            usager.Permissions.IdUsager = usager.Id;
            // Saves the main permission set. It must run after every assignment above, including
            // the supervisor id and ConfirmerBudget, and after IdUsager is linked, or those values
            // would not be part of what is written.
            usager.Permissions.Enregistrer(usager.Id);

            #endregion

            #region PERMISSION COMPTABLE

            // Accounting permissions live in their own record keyed by the usager id. A null
            // result means none exists yet for this usager.
            Permission.Comptabilite permCompta = Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(usager.Id);

            // Remembers whether the record was created here, so the save at the end chooses insert
            // for a new record and update for an existing one.
            Boolean isInserer = false;
            if (permCompta == null)
            {
                // A new record is built for this usager's id; its fields are all set from the
                // checkboxes just below before anything is written.
                permCompta = new Permission.Comptabilite(usager.Id);
                isInserer = true;
            }

            permCompta.InscriptionsClient = chkInscriptionsClient.Checked;
            // Client payments depend on the counter mode. If chkUsagerComptoir is checked, the
            // value comes from chkPaiementComptoir; otherwise it comes from chkPaiementsClient.
            // For example, counter checked, counter-payment unchecked, and client-payments checked
            // gives false.
            permCompta.PaiementsClient = chkUsagerComptoir.Checked ? chkPaiementComptoir.Checked : chkPaiementsClient.Checked;
            // The remaining accounting fields are direct checkbox copies. ChkEcartsCaisse is
            // capitalised differently from the other controls.
            permCompta.EcartsCaisse = ChkEcartsCaisse.Checked;
            permCompta.RapportsClient = chkRapportsClient.Checked;
            permCompta.BalanceCaisse = chkBalanceDeCaisse.Checked;
            permCompta.TransfertGLClient = chkTransfertGLClient.Checked;
            permCompta.FicheFournisseur = chkFicheFournisseur.Checked;
            permCompta.InscriptionsFournisseur = chkInscriptionsFournisseur.Checked;
            permCompta.PaiementsFournisseur = chkPaiementsFournisseur.Checked;
            permCompta.AutoriserPmtAttente = chkAutoriserPaiementsFournisseur.Checked;
            permCompta.DepotsDirectChequesLot = chkDepotsDirectCheques.Checked;
            permCompta.GestionInstallation = chkGestionInstallations.Checked;
            permCompta.RapportsFournisseur = chkRapportsFournisseur.Checked;
            permCompta.TransfertGLFournisseur = chkTransfertGLFournisseur.Checked;
            permCompta.ComptabiliteGeneral = chkComptabiliteGeneral.Checked;
            permCompta.RapportsFinanciers = chkRapportsFinanciers.Checked;
            permCompta.RetenueContractuelle = chkRetenueContractuelle.Checked;
            permCompta.FacturationMultiTransaction = chkFacturationMultiTransaction.Checked;

            // Insert only when no record existed at load time. Calling Insert for an existing
            // record, or Update for a missing one, would mismatch what the database holds.
            if (isInserer) permCompta.Insert();
            else permCompta.Update();

            #endregion

            // Every path that reaches the end returns true. This method itself never reports a
            // failed save as false.
            return true;
        }

        /// <summary>
        /// Rafraichit la liste avec les usagers
        /// </summary>
        private void rafraichirListe()
        {
            // Rebuilds the template list from scratch, so repeated calls do not duplicate entries.
            cboGeneralModele.Items.Clear();

            // Index 0 is always the custom placeholder, in the current language.
            // EventChangedPermission selects it by this exact text, so the two strings must stay
            // identical.
            if (Langue.IsAnglais()) cboGeneralModele.Items.Add("CUSTOM");
            else cboGeneralModele.Items.Add("PERSONNALISÉ");

            // charger tous les modeles
            foreach (Entites.Usager u in listeModeles)
            {
                // Inactive templates are skipped. Only the NomUsager of active entries in
                // listeModeles appears, in list order, after the placeholder.
                if (u.Actif == false) continue;

                // ajouter les items
                cboGeneralModele.Items.Add(u.NomUsager);
            }
        }


        /// <summary>
        /// Fills the default-menu combo box with one row per DefaultMenu value: the numeric value
        /// is the stored key and DefaultMenuToString gives the visible text.
        /// </summary>
        private void RemplirListeMenu()
        {
            // The ID column is typed int, so the bound SelectedValue is the enum number as an int,
            // as the callers set it.
            DataTable tableau = new DataTable();
            tableau.Columns.Add("ID", typeof(int));
            tableau.Columns.Add("Description");

            // Enum.GetValues returns the values sorted by their underlying number, so the
            // drop-down follows that order.
            foreach (Usager.DefaultMenu E in Enum.GetValues(typeof(Usager.DefaultMenu)).Cast<Usager.DefaultMenu>())
            {
                tableau.Rows.Add((int)E, Usager.DefaultMenuToString(E));
            }

            // ValueMember and DisplayMember are set before DataSource, so when the table is
            // attached the binding already knows which columns to show and return.
            cboMenu.ValueMember = "ID";
            cboMenu.DisplayMember = "Description";
            cboMenu.DataSource = tableau;
        }

        /// <summary>
        /// Turns off TabStop on these language, profit, and version radio buttons so keyboard Tab
        /// navigation passes over them.
        /// </summary>
        private void MethodePourdealerAvecLaBullshitDeWindows()
        {
            radFrancais.TabStop = false;
            radAnglais.TabStop = false;
            radSurProf.TabStop = false;
            radSurVente.TabStop = false;
            rdxLite.TabStop = false;
            rdxComplete.TabStop = false;
            rdxNomade.TabStop = false;
            rdxSousTraitant.TabStop = false;
            rdxFabrication.TabStop = false;
        }

        #region Event

        /// <summary>
        /// Any edit to a usager detail field marks the form as having unsaved changes.
        /// </summary>
        private void EventChangedUsager(object sender, EventArgs e)
        {
            isModify = true;
        }

        /// <summary>
        /// Permission edits also mark the form modified. Outside template creation, they switch the
        /// template choice to the custom placeholder, since the permissions no longer match the
        /// selected template.
        /// </summary>
        private void EventChangedPermission(object sender, EventArgs e)
        {
            isModify = true;

            // While a template is being created, the current template selection is left as is.
            if (chkCreerModele.Checked == false)
            {
                // The text must equal the placeholder added in rafraichirListe for the current
                // language.
                if (Langue.IsAnglais()) cboGeneralModele.SelectedItem = "CUSTOM";
                else cboGeneralModele.SelectedItem = "PERSONNALISÉ";
            }
        }

        /// <summary>
        /// Attaches the change handlers. Values set on these controls before this runs do not raise
        /// isModify. Each call adds another subscription, so calling it twice would run every
        /// handler twice per change.
        /// </summary>
        private void AppliquerEvenement()
        {
            // Identity, contact, branch, language, version, and employee-type controls go to
            // EventChangedUsager, which only sets isModify.
            txtNomUtilisateur.TextChanged += EventChangedUsager;
            txtMotDePasse.TextChanged += EventChangedUsager;
            txtPrenom.TextChanged += EventChangedUsager;
            txtNom.TextChanged += EventChangedUsager;
            txtPrenomEquipe.TextChanged += EventChangedUsager;
            txtNomEquipe.TextChanged += EventChangedUsager;
            txtNumero.TextChanged += EventChangedUsager;
            txtCommentaire.TextChanged += EventChangedUsager;

            cboSuccursale.SelectedIndexChanged += EventChangedUsager;
            radFrancais.CheckedChanged += EventChangedUsager;
            radAnglais.TextChanged += EventChangedUsager;
            chkActif.CheckedChanged += EventChangedUsager;
            txtTauxCommissions.TextChanged += EventChangedUsager;
            txtMotDePasseCourriel.TextChanged += EventChangedUsager;
            radEquipe.CheckedChanged += EventChangedUsager;
            rdxLite.CheckedChanged += EventChangedUsager;
            rdxComplete.CheckedChanged += EventChangedUsager;
            rdxNomade.CheckedChanged += EventChangedUsager;
            rdxSousTraitant.CheckedChanged += EventChangedUsager;
            rdxFabrication.CheckedChanged += EventChangedUsager;
            cmbTypeEmploye.SelectedIndexChanged += EventChangedUsager;


            // Permission controls go to EventChangedPermission, which also resets the template
            // choice. cboMenu is wired here, so changing the default menu counts as a permission
            // edit.
            chkGeneralEntrepot.CheckedChanged += EventChangedPermission;
            chkInventaire.CheckedChanged += EventChangedPermission;
            chkAchats.CheckedChanged += EventChangedPermission;
            chkAjouter.CheckedChanged += EventChangedPermission;
            chkEnlever.CheckedChanged += EventChangedPermission;
            cboMenu.SelectedIndexChanged += EventChangedPermission;

            chkGeneralChangementSuccursale.CheckedChanged += EventChangedPermission;
            chkFicheClient.CheckedChanged += EventChangedPermission;
            chkClientAppelDeService.CheckedChanged += EventChangedPermission;
            chkClientPaiement.CheckedChanged += EventChangedPermission;
            chkClientEchantillons.CheckedChanged += EventChangedPermission;
            chkClientListeDesTransactions.CheckedChanged += EventChangedPermission;
            chkClientAnnnulerFacture.CheckedChanged += EventChangedPermission;
            chkFacturationBloquerBV.CheckedChanged += EventChangedPermission;
            chkClientAnnulerPaiement.CheckedChanged += EventChangedPermission;
            chkRemboursement.CheckedChanged += EventChangedPermission;
            chkModifierCoutTransportBV.CheckedChanged += EventChangedPermission;

            // Schedule radios are wired on CheckedChanged, which fires for both the radio being
            // cleared and the one being set.
            radInstallationConsultation.CheckedChanged += EventChangedPermission;
            radInstallationsUsagerSeul.CheckedChanged += EventChangedPermission;

            chkParametresSysteme.CheckedChanged += EventChangedPermission;
            chkFournisseur.CheckedChanged += EventChangedPermission;
            chkParametresCategoriesProduits.CheckedChanged += EventChangedPermission;
            chkParametreRabaisClients.CheckedChanged += EventChangedPermission;
            chkLocalisation.CheckedChanged += EventChangedPermission;
            chkConsultation.CheckedChanged += EventChangedPermission;
            chkUpdateSolvaria.CheckedChanged += EventChangedPermission;
            chkAjustement.CheckedChanged += EventChangedPermission;
            chkCreationCodes.CheckedChanged += EventChangedPermission;
            chkEntreeDonnees.CheckedChanged += EventChangedPermission;
            chkInventaireBonRequisition.CheckedChanged += EventChangedPermission;
            chkInventaireBonRetourClient.CheckedChanged += EventChangedPermission;
            chkStatistique.CheckedChanged += EventChangedPermission;
            chkGestion.CheckedChanged += EventChangedPermission;
            chkHistorique.CheckedChanged += EventChangedPermission;

            chkSoldeClient.CheckedChanged += EventChangedPermission;

            chkClientBonDeCommande.CheckedChanged += EventChangedPermission;
            chkClientBonDeLivraison.CheckedChanged += EventChangedPermission;
            chkClientFactureBonDeVente.CheckedChanged += EventChangedPermission;
            chkClientModifierFactureApresBonCommande.CheckedChanged += EventChangedPermission;

            chkModLivImp.CheckedChanged += EventChangedPermission;
            chkClientProfitabilite.CheckedChanged += EventChangedPermission;

            chkChangerVendeurFact.CheckedChanged += EventChangedPermission;
            rdnClientVendreSousMarge.CheckedChanged += EventChangedPermission;

            chkEnleverNotes.CheckedChanged += EventChangedPermission;

            // installation
            chkInstallationChangementStatut.CheckedChanged += EventChangedPermission;
            radInstallationTousUsagers.CheckedChanged += EventChangedPermission;

            // paramètres
            chkParametresUsagers.CheckedChanged += EventChangedPermission;
            chkFournS.CheckedChanged += EventChangedPermission;
            chkParametreCoutDeTransport.CheckedChanged += EventChangedPermission;
            chkParametresTablesDeDonnees.CheckedChanged += EventChangedPermission;
            chkGestionEtiquette.CheckedChanged += EventChangedPermission;

            // inventaire
            chkInventaireDeduireQteRequisition.CheckedChanged += EventChangedPermission;
            chkInventaireVoirCoutProduits.CheckedChanged += EventChangedPermission;
            chkInventaireRoulement.CheckedChanged += EventChangedPermission;
            chkInventaireAjustementAnnuel.CheckedChanged += EventChangedPermission;
            chkInventaireListeAnnuelle.CheckedChanged += EventChangedPermission;
            chkInventaireBonDeCommande.CheckedChanged += EventChangedPermission;
            chkInventaireReception.CheckedChanged += EventChangedPermission;
            chkInventaireProduitsCommande.CheckedChanged += EventChangedPermission;
            chkInventaireTransfert.CheckedChanged += EventChangedPermission;
            chkInventaireImportation.CheckedChanged += EventChangedPermission;

            chkImporterDeAcombaX.CheckedChanged += EventChangedPermission;
            chkListePrix.CheckedChanged += EventChangedPermission;
            chkCreationModifListePrix.CheckedChanged += EventChangedPermission;

            chkClientProvTrans.CheckedChanged += EventChangedPermission;
            chkSeulementSesTransactions.CheckedChanged += EventChangedPermission;
            chkImportationProduit.CheckedChanged += EventChangedPermission;

            chkModifAssignations.CheckedChanged += EventChangedPermission;
            chkGestionProjet.CheckedChanged += EventChangedPermission;
            chkMAJ.CheckedChanged += EventChangedPermission;
            chkDetruireLigneDetail.CheckedChanged += EventChangedPermission;
            chkModCout.CheckedChanged += EventChangedPermission;
            chkModQteFactureDirecte.CheckedChanged += EventChangedPermission;
            chkIgnorerReserve.CheckedChanged += EventChangedPermission;
            chkPriseInv.CheckedChanged += EventChangedPermission;

            chkAuthoriserMargeCredit.CheckedChanged += EventChangedPermission;
            chkAuthoriserCrediterInsPaye.CheckedChanged += EventChangedPermission;
            chkFeuilleRoute.CheckedChanged += EventChangedPermission;
            chkPermissionSpecialeProfitabilite.CheckedChanged += EventChangedPermission;
            chkRetourMarchandise.CheckedChanged += EventChangedPermission;
            chkCrediterFactDirecte.CheckedChanged += EventChangedPermission;
            chkModifierCoutSoum.CheckedChanged += EventChangedPermission;
            chkAdmin.CheckedChanged += EventChangedPermission;

            // comptabilité
            chkInscriptionsClient.CheckedChanged += EventChangedPermission;
            ChkEcartsCaisse.CheckedChanged += EventChangedPermission;
            chkPaiementsClient.CheckedChanged += EventChangedPermission;
            chkComptabiliteGeneral.CheckedChanged += EventChangedPermission;
            chkRapportsFinanciers.CheckedChanged += EventChangedPermission;
            chkRapportsFournisseur.CheckedChanged += EventChangedPermission;
            chkTransfertGLFournisseur.CheckedChanged += EventChangedPermission;
            chkDepotsDirectCheques.CheckedChanged += EventChangedPermission;
            chkGestionInstallations.CheckedChanged += EventChangedPermission;
            chkAutoriserPaiementsFournisseur.CheckedChanged += EventChangedPermission;
            chkPaiementsFournisseur.CheckedChanged += EventChangedPermission;
            chkInscriptionsFournisseur.CheckedChanged += EventChangedPermission;
            chkFicheFournisseur.CheckedChanged += EventChangedPermission;
            chkBalanceDeCaisse.CheckedChanged += EventChangedPermission;
            chkTransfertGLClient.CheckedChanged += EventChangedPermission;
            chkRapportsClient.CheckedChanged += EventChangedPermission;

            chkConfirmerBudget.CheckedChanged += EventChangedPermission;

            // Scope radio buttons also count as permission edits.
            rdxRegroupement.CheckedChanged += EventChangedPermission;
            rdxSiegeSocial.CheckedChanged += EventChangedPermission;
            rdxTous.CheckedChanged += EventChangedPermission;

            #region FABRICATION
            // Manufacturing-tab checkboxes, matching the three manufacturing flags saved in
            // enregistrerPermissions.
            chkPosteFabrication.CheckedChanged += EventChangedPermission;
            chkCreationProcedeFabrication.CheckedChanged += EventChangedPermission;
            chkTableauFabrication.CheckedChanged += EventChangedPermission;

            #endregion

        }

        #endregion

        /// <summary>
        /// GENERATER USERNAME
        /// </summary>
        /// <returns></returns>
        private string RandomStringForUsername()
        {
            // A new Random is created on each call and seeded from the system clock.
            var random = new Random();
            // Next's upper bound is exclusive, so the length ranges from 20 to 31 characters.
            var length = random.Next(20, 32);
            // Each character is drawn independently from the 36 uppercase letters and digits. With
            // length 20, for example, Repeat yields the alphabet 20 times and one random character
            // is taken from each copy.
            return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", length)
              .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        /// <summary>
        /// Vérification sécurité du mot de passe
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool ValidatePassword(string input)
        {
            // Check whitespace  
            if (input.Contains(' ')) return false;

            // Regex statement
            Regex containsNumber = new Regex(@"[0-9]+");

            // Contains uppercase letter pattern
            Regex containsUpperCase = new Regex(@"[A-Z]+");

            // Contains lowercase letter pattern
            Regex containsLowerCase = new Regex(@"[a-z]+");

            // Contains 1 special character
            Regex containsSpecialCharacter = new Regex(@"[!@#$%^&*()_+=\[{\]};:<>|./?,-]");

            // Minimum 8 char
            Regex minEight = new Regex(@".{8,}");

            // Five unanchored patterns are each tested anywhere in the input, and every one must
            // match. A space has already caused rejection above.
            bool hasSpecialCharacter = containsNumber.IsMatch(input);
            bool hasUpperChar = containsUpperCase.IsMatch(input);
            bool hasMinimum8Chars = minEight.IsMatch(input);
            bool hasLowerChar = containsLowerCase.IsMatch(input);
            bool hasNumber = containsSpecialCharacter.IsMatch(input);



            // Worked examples: "Abcdef1!" has 8 characters, an uppercase letter, lowercase
            // letters, a digit, and a symbol from the set, so it is valid. "abcdef1!" fails for
            // lack of an uppercase letter, and "Ab1!" fails the eight-character minimum.
            bool IsValid = hasSpecialCharacter && hasUpperChar && hasMinimum8Chars
                && hasLowerChar && hasNumber;

            return IsValid;
        }

        /// <summary>
        /// Validation de la sécurité du password
        /// </summary>
        /// <returns></returns>
        private bool ValiderMotDePasse()
        {
            // The mandatory-password rule applies only when creating a new usager (usagerEnCours
            // is null) that is neither a template nor a team. An existing usager with a blank box
            // passes this check.
            if (usagerEnCours == null && chkCreerModele.Checked == false && radEquipe.Checked == false && string.IsNullOrWhiteSpace(txtMotDePasse.Text.Trim()))
            {
                string message = "Le mot de passe est obligatoire";
                if (Langue.IsAnglais()) message = "The password is mandatory";
                // The box is enabled before Focus, because WinForms does not give focus to a
                // disabled control.
                txtMotDePasse.Enabled = true;
                txtMotDePasse.Focus();
                MessageBox.Show(message, "Attention");
                return false;
            }

            // Any non-blank password on a regular usager must pass ValidatePassword on its trimmed
            // text. Templates and teams skip the strength rule, and a blank password on an
            // existing usager skips it too.
            if (chkCreerModele.Checked == false && radEquipe.Checked == false && string.IsNullOrWhiteSpace(txtMotDePasse.Text.Trim()) == false && ValidatePassword(txtMotDePasse.Text.Trim()) == false)
            {
                string s = "Le mot de passe doit être au moins 8 caractères de long, contenir au moins un chiffre ,au moins un caractère spécial et avoir des caractères en majuscules et en miniscules";
                if (Langue.IsAnglais()) s = "The password must be atleast 8 characters long with atleast one number, atleast one special character, as well as uppercase and lowercase letters";
                txtMotDePasse.Enabled = true;
                txtMotDePasse.Focus();
                MessageBox.Show(s, "Attention");
                return false;
            }

            // This check applies to everyone, including templates and teams, and uses the
            // untrimmed text. A semicolon counts as a special character in ValidatePassword, so
            // "Abcdefg1;" passes strength but is rejected here.
            if (txtMotDePasse.Text.Contains(";"))
            {
                string m = "Le mot de passe ne peut pas contenir de point-virgule";
                if (Langue.IsAnglais()) m = "The password cannot contain a semicolon";
                txtMotDePasse.Enabled = true;
                txtMotDePasse.Focus();
                MessageBox.Show(m, "Attention");
                return false;
            }

            // Reaching here means none of the three rules blocked the password.
            return true;
        }

        /// <summary>
        /// Validation du format de l'adresse courriel
        /// </summary>
        /// <returns></returns>
        private bool ValiderCourriel()
        {
            // An email is mandatory only for regular usagers. Templates and teams may leave it
            // blank.
            if (chkCreerModele.Checked == false && radEquipe.Checked == false && string.IsNullOrWhiteSpace(txtCourriel.Text))
            {
                string s = "L'adresse courriel est obligatoire";
                if (Langue.IsAnglais()) s = "The email address is mandatory";
                // The field is coloured to mark the error. Unlike the format failure below, focus
                // is not moved here.
                txtCourriel.BackColor = Util.GetCouleurTextbox;
                MessageBox.Show(s, "Attention");
                return false;
            }

            // Any non-blank email is format-checked, even for templates and teams.
            if (string.IsNullOrWhiteSpace(txtCourriel.Text.Trim()) == false)
            {
                // The local part is one or more runs of word characters or listed symbols,
                // separated by single dots. After @ comes either dot-separated labels ending in a
                // 2-to-4-letter suffix, or four dot-separated groups of 1 to 3 digits. \z anchors
                // at the very end of the string.
                var emailRegex = @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*@((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))\z";

                if (Regex.IsMatch(txtCourriel.Text.Trim(), emailRegex) == false)
                {
                    // The rejected address is shown trimmed inside the message.
                    string s = "L'adresse courriel " + txtCourriel.Text.Trim() + " est invalide";
                    if (Langue.IsAnglais()) s = "The email address " + txtCourriel.Text.Trim() + " is invalid";
                    txtCourriel.Focus();
                    txtCourriel.BackColor = Util.GetCouleurTextbox;
                    MessageBox.Show(s, "Attention");
                    return false;
                }
            }

            // Reached when the email is blank on a template or team, or when it matches the
            // pattern.
            return true;
        }
    }
}
