/*
 * Loads one user's permission flags into the user form and validates and saves that form.
 * afficherPermissions copies each flag from usager.Permissions into a checkbox or radio button. It
 * also reads the follow-up manager and the accounting permissions from the database singleton,
 * then fills the punch-location table. enregistrer runs a chain of checks that stop at the first
 * failure and return false. After that it saves the user through enregistrerUsager, saves the
 * permissions, pushes a template's permissions to the users built from it, and reloads the shared
 * user and template lists.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using DevExpress.XtraEditors.Repository;
using Microsoft.VisualBasic;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using RENSATIX.Comptabilite;
using DevExpress.XtraReports.Native;
using DevExpress.Utils.Serialization;
using DevExpress.Utils.DirectXPaint;
using DevExpress.Spreadsheet;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmUsager : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Expects a usager with a populated Permissions object, because every control value is
        /// read from it. The method sets controls but never clears them, so any control whose
        /// branch below is skipped keeps the previous user's value. It returns true on every path
        /// that reaches the end.
        /// </summary>
        bool afficherPermissions(Usager usager)
        {
            chkInstallationChangementStatut.Checked = usager.Permissions.HoraireChangementStatut;
            chkGeneralClient.Checked = usager.Permissions.Client;
            chkGeneralInstallation.Checked = usager.Permissions.Installation;
            chkGeneralParametres.Checked = usager.Permissions.Parametres;
            chkGeneralInventaire.Checked = usager.Permissions.Inventaire;
            chkGeneralChangementSuccursale.Checked = usager.Permissions.ChangementSuccursale;
            // The CRM box is checked when any of three CRM settings is on. For example, with no
            // dashboard access and no right to edit follow-ups but a responsible-user id of 7, the
            // box is still checked because 7 > 0.
            chkCRM.Checked = usager.Permissions.CrmTableauBord
                             || usager.Permissions.PeutModifierSuivis
                             || usager.Permissions.IdUsagerResponsableSuivis > 0;
            chkTransactions.Checked = usager.Permissions.Facturation;
            chkFactureDirecte.Checked = usager.Permissions.FactureDirecte;
            chkClientBonDeCommande.Checked = usager.Permissions.FactureBonDeCommande;
            chkClientBonDeLivraison.Checked = usager.Permissions.FactureBonDeLivraison;
            chkClientProfitabilite.Checked = usager.Permissions.Profitabilite;
            chkClientPaiement.Checked = usager.Permissions.Paiement;
            chkClientEchantillons.Checked = usager.Permissions.Echantillons;
            chkClientAppelDeService.Checked = usager.Permissions.AppelDeService;
            chkClientListeDesTransactions.Checked = usager.Permissions.ListeDesTransactions;
            chkClientAnnnulerFacture.Checked = usager.Permissions.AnnulerFacture;
            // The stored flag is a prohibition: a checked box means the user cannot bill.
            chkFacturationBloquerBV.Checked = usager.Permissions.NePeutPasFacturer;
            chkClientAnnulerPaiement.Checked = usager.Permissions.AnnulerPaiement;
            chkClientModifierFactureApresBonCommande.Checked = usager.Permissions.ModifierQteFactureApresCommande;
            chkGeneralEntrepot.Checked = usager.Permissions.GestionEntrepot;

            // Only one of the three radio buttons is set, chosen by the margin mode. A value
            // matching none of the three leaves all of them as they were.
            if (usager.Permissions.VendreProduitSousLaMarge == Permission.VendreProduitSousMarge.limite)
                rdnVendeurLimite.Checked = true;
            else if (usager.Permissions.VendreProduitSousLaMarge == Permission.VendreProduitSousMarge.standard)
            {
                rdnVendeurStandard.Checked = true;
                // The maximum discount is shown only in standard mode. The "F" format uses the
                // current culture's default decimal count, so 12.5 typically shows as "12.50%", or
                // "12,50%" under a French culture.
                txtEscMaximal.Text = usager.Permissions.EscMaximal.ToString("F") + "%";
            }
            else if (usager.Permissions.VendreProduitSousLaMarge == Permission.VendreProduitSousMarge.illimite)
                rdnClientVendreSousMarge.Checked = true;

            // Declared here but only assigned further down, when the separate accounting
            // permissions are read.
            Permission.Comptabilite perm;
            // The responsible user is stored as an id, and 0 or less means there is none.
            if (usager.Permissions.IdUsagerResponsableSuivis > 0)
            {
                // If no user matches the id, both the textbox and the label keep whatever they
                // showed before.
                Usager? responsableSuivis = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(usager.Permissions.IdUsagerResponsableSuivis);
                if (responsableSuivis != null)
                {
                    txtUsagerResponsable.Text = responsableSuivis.NomUsager;
                    // Runs the textbox's own validation handler so that anything it derives from
                    // the name is refreshed as if the name had been typed. It is called with a
                    // null sender and null event args.
                    txtUsagerResponsable_Validating(null, null);
                }
            }
            else
            {
                // With no responsible user, the name and its companion label are both cleared so
                // nothing from a previously displayed user remains.
                txtUsagerResponsable.ResetText();
                labNomUsagerActivite.ResetText();
            }

            chkRemboursement.Checked = usager.Permissions.Remboursement;
            // A false HoraireModifier means read-only schedule access; true allows changes.
            if (!usager.Permissions.HoraireModifier)
                radInstallationConsultation.Checked = true;
            else
                radInstallationModificationsPermises.Checked = true;
            // A false HoraireTousUsagers restricts installations to the user alone. enregistrer
            // later requires a service provider for that case.
            if (!usager.Permissions.HoraireTousUsagers)
                radInstallationsUsagerSeul.Checked = true;
            else
                radInstallationTousUsagers.Checked = true;
            chkParametresSysteme.Checked = usager.Permissions.Systeme;
            chkParametresUsagers.Checked = usager.Permissions.Usagers;
            chkParametresCategoriesProduits.Checked = usager.Permissions.CategoriesProduits;
            chkParametreRabaisClients.Checked = usager.Permissions.RabaisClients;
            chkParametresTablesDeDonnees.Checked = usager.Permissions.TablesDeDonnees;
            chkInventaireRoulement.Checked = usager.Permissions.RoulementInventaire;
            chkInventaireReception.Checked = usager.Permissions.Reception;
            chkInventaireProduitsCommande.Checked = usager.Permissions.ProduitsEnCommande;
            chkInventaireTransfert.Checked = usager.Permissions.TransfertsIntersuccursales;
            chkInventaireImportation.Checked = usager.Permissions.ImportationInventaire;
            chkInventaireListeAnnuelle.Checked = usager.Permissions.ListeAnnuelle;
            chkInventaireAjustementAnnuel.Checked = usager.Permissions.AjustementAnnuel;
            chkInventaireBonDeCommande.Checked = usager.Permissions.CommandeDirecte;
            chkInventaireVoirCoutProduits.Checked = usager.Permissions.VoirCoutProduits;
            chkInventaireBonRequisition.Checked = usager.Permissions.BonRequisition;
            chkInventaireBonRetourClient.Checked = usager.Permissions.BonRetourClient;
            chkFournS.Checked = usager.Permissions.FournDeService;
            chkFournisseur.Checked = usager.Permissions.Fournisseur;
            chkInventaireDeduireQteRequisition.Checked = usager.Permissions.DeduireQteRequisition;
            chkParametreCoutDeTransport.Checked = usager.Permissions.ProvisionTransport;
            chkClientFactureBonDeVente.Checked = usager.Permissions.RetrograderTransaction;
            chkGeneralCompta.Checked = usager.Permissions.ComptabiliteGeneral;
            chkFicheClient.Checked = usager.Permissions.FicheClient;
            chkGestionEtiquette.Checked = usager.Permissions.GestionEtiquettes;
            chkLocalisation.Checked = usager.Permissions.Localisations;
            chkConsultation.Checked = usager.Permissions.Consultation;
            chkUpdateSolvaria.Checked = usager.Permissions.NotifUpdateRegroupement;
            chkAjustement.Checked = usager.Permissions.Ajustement;
            chkCreationCodes.Checked = usager.Permissions.CreationCodes;
            chkEntreeDonnees.Checked = usager.Permissions.EntreeDesDonnees;
            chkInventaire.Checked = usager.Permissions.RInventaire;
            chkAchats.Checked = usager.Permissions.RAchats;
            chkHistorique.Checked = usager.Permissions.RHistorique;
            chkStatistique.Checked = usager.Permissions.RStatistique;
            chkGestion.Checked = usager.Permissions.RGestion;
            chkAjouter.Checked = usager.Permissions.Ajouter;
            chkEnlever.Checked = usager.Permissions.Enlever;
            chkChangerVendeurFact.Checked = usager.Permissions.ChangerVendeurApresFacture;
            chkModifierCoutTransportBV.Checked = usager.Permissions.ModifierCoutTransportBV;
            chkModLivImp.Checked = usager.Permissions.ModLivraisonImprimee;
            chkSoldeClient.Checked = usager.Permissions.SoldeClient;
            chkEnleverNotes.Checked = usager.Permissions.EnleverNotes;
            chkImporterDeAcombaX.Checked = usager.Permissions.ImportationAcombaX;
            chkListePrix.Checked = usager.Permissions.ListePrix;
            chkCreationModifListePrix.Checked = usager.Permissions.ModifUpdateListePrix;
            chkClientProvTrans.Checked = usager.Permissions.ClientProvisionTransport;
            chkSeulementSesTransactions.Checked = usager.Permissions.SeulementSesTransactions;
            chkImportationProduit.Checked = usager.Permissions.ImportationDeProduit;
            chkModifAssignations.Checked = usager.Permissions.ModifAssignations;
            chkGestionProjet.Checked = usager.Permissions.GestionProjet;
            chkMAJ.Checked = usager.Permissions.Maj;
            chkDetruireLigneDetail.Checked = usager.Permissions.DetruireLigneDetail;
            chkModCout.Checked = usager.Permissions.ModifierCoutFactureTransfere;
            chkModQteFactureDirecte.Checked = usager.Permissions.ModifierQteFactureDirecte;
            chkIgnorerReserve.Checked = usager.Permissions.IgnorerReserve;
            chkPriseInv.Checked = usager.Permissions.PriseInventaire;
            chkAuthoriserMargeCredit.Checked = usager.Permissions.AuthoriserMargeCredit;
            chkAuthoriserCrediterInsPaye.Checked = usager.Permissions.AuthoriserCrediterInstallationPaye;
            chkForcerAssBloque.Checked = usager.Permissions.ForcerAssignationBloque;
            chkFeuilleRoute.Checked = usager.Permissions.FeuilleRoute;
            chkPermissionSpecialeProfitabilite.Checked = usager.Permissions.PermissionSpecialeProfitabilite;
            chkRetourMarchandise.Checked = usager.Permissions.RetourMarchandise;
            chkCrediterFactDirecte.Checked = usager.Permissions.CrediterFactureDirecte;
            chkModifierCoutSoum.Checked = usager.Permissions.ModifierCoutantSoumission;
            chkAdmin.Checked = usager.Permissions.Administrator;
            chkTableauBord.Checked = usager.Permissions.CrmTableauBord;
            chkPeutModifierSuivisClient.Checked = usager.Permissions.PeutModifierSuivis;
            chkConfirmerBudget.Checked = usager.Permissions.ConfirmerBudget;
            chkParametresEmployes.Checked = usager.Permissions.FicheEmploye;
            chkProjetObservationSiAssigne.Checked = usager.Permissions.ProjetSeulementSesObservations;
            chkObservationCreerModifier.Checked = usager.Permissions.ProjetCreerObservation;
            chkProjetCreerModifier.Checked = usager.Permissions.ProjetCreationModification;
            chkProjetObservation.Checked = usager.Permissions.ProjetObservation;
            chkProjetSousTraitant.Checked = usager.Permissions.ProjetSousTraitant;
            chkProjetAvancementTravaux.Checked = usager.Permissions.ProjetAvancementTravaux;
            chkProjetNotePJ.Checked = usager.Permissions.ProjetNotesPieceJointe;
            chkProjetTransactions.Checked = usager.Permissions.ProjetTransaction;
            chkDocumentContractuels.Checked = usager.Permissions.ProjetDocumentContractuel;
            chkProjetAccessSiParticipants.Checked = usager.Permissions.ProjetSeulementSiParticipant;
            chkInfoProjet.Checked = usager.Permissions.ProjetInfoProjet;
            chkFeuilleDeTemps.Checked = usager.Permissions.FeuilleDeTemps;
            chkPeutVoirSesShifts.Checked = usager.Permissions.FeuilleDeTempsSeulementSesShifts;
            chkPeutApprouverShifts.Checked = usager.Permissions.FeuilleDeTempsApprouverShifts;
            chkPeutGererShifts.Checked = usager.Permissions.FeuilleDeTempsGererShifts;
            chkPeutOctroyerShiftsTransactions.Checked = usager.Permissions.FeuilleDeTempsOctroyerShiftsTransactions;
            chkPoincon.Checked = usager.Permissions.Punch;
            chkPoinconHoraire.Checked = usager.Permissions.PunchSeulementHoraire;
            chkProjetAnalyse.Checked = usager.Permissions.ProjetAnalyse;
            chkProjetTache.Checked = usager.Permissions.ProjetTache;
            chkProjetSeulementSesTaches.Checked = usager.Permissions.ProjetSeulementSesTaches;
            chkPunchObligatoireRefProjet.Checked = usager.Permissions.PunchObligatoireRefProjet;
            chkCreationProcedeFabrication.Checked = usager.Permissions.CreationProcedesFabrication;
            chkPosteFabrication.Checked = usager.Permissions.PosteFabrication;
            chkTableauFabrication.Checked = usager.Permissions.TableauFabrication;
            chkModifierBonventeImporteLogicielEstimation.Checked = usager.Permissions.ModifierBonVenteImporteLogicielEstimation;
            // Accounting permissions are stored apart from usager.Permissions and fetched by user
            // id. When none exist (null), the accounting checkboxes are left untouched.
            perm = Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(usager.Id);
            if (perm != null)
            {
                chkInscriptionsClient.Checked = perm.InscriptionsClient;
                ChkEcartsCaisse.Checked = perm.EcartsCaisse;
                chkComptabiliteGeneral.Checked = perm.ComptabiliteGeneral;
                chkRapportsFinanciers.Checked = perm.RapportsFinanciers;
                chkRapportsFournisseur.Checked = perm.RapportsFournisseur;
                chkTransfertGLFournisseur.Checked = perm.TransfertGLFournisseur;
                chkDepotsDirectCheques.Checked = perm.DepotsDirectChequesLot;
                chkGestionInstallations.Checked = perm.GestionInstallation;
                chkAutoriserPaiementsFournisseur.Checked = perm.AutoriserPmtAttente;
                chkPaiementsFournisseur.Checked = perm.PaiementsFournisseur;
                chkInscriptionsFournisseur.Checked = perm.InscriptionsFournisseur;
                chkFicheFournisseur.Checked = perm.FicheFournisseur;
                chkBalanceDeCaisse.Checked = perm.BalanceCaisse;
                chkTransfertGLClient.Checked = perm.TransfertGLClient;
                chkRapportsClient.Checked = perm.RapportsClient;
                chkRetenueContractuelle.Checked = perm.RetenueContractuelle;
                chkFacturationMultiTransaction.Checked = perm.FacturationMultiTransaction;
                // The client-payment flag goes to one of two checkboxes, depending on the
                // counter-user box as it is currently set on the form, not on the usager. That box
                // must therefore be set before this method runs.
                if (chkUsagerComptoir.Checked)
                    chkPaiementComptoir.Checked = perm.PaiementsClient;
                else
                    chkPaiementsClient.Checked = perm.PaiementsClient;
            }
            // Fills the punch-location table for this user's id after all the checkboxes are set.
            RemplirTblEmplacementPunch(usager.Id);
            return true;
        }

        /// <summary>
        /// Validations run in a fixed order and return false at the first failure. Most of them
        /// show a French or English message, depending on Langue.IsAnglais, and point the user at
        /// the faulty field. Nothing is written before every check passes. Returns true only after
        /// the user and its permissions are saved and the lists are reloaded.
        /// </summary>
        bool enregistrer()
        {
            Util.SetCurseurOn();

            // Supplies the division-billing setting used by the division check and the accounting
            // mode used when deciding whether to register a salesperson.
            Parametre parametre = new Parametre();
            #region Validations

            // Vous devez saisir le nom de l'usager
            if (string.IsNullOrWhiteSpace(txtNomUtilisateur.Text))
            {
                string msg = "Le nom d'affichage est obligatoire";
                if (Langue.IsAnglais())
                    msg = "The display name is mandatory";
                // Highlights the empty name field with the shared validation colour.
                txtNomUtilisateur.BackColor = Util.GetCouleurTextbox;
                MessageBox.Show(msg, "Attention");
                return false;
            }

            else if (cmbTypeEmploye.SelectedIndex == 0 && cmbTypeEmploye.Enabled)
            {
                // Index 0 is taken as no employee type chosen. The check is skipped entirely when
                // the combo is disabled.
                string msg = "Veuillez sélectionner le type d'employé";
                if (Langue.IsAnglais())
                    msg = "Please select employee type";
                MessageBox.Show(msg, "Attention");
                // Opens the list so a type can be picked right away.
                cmbTypeEmploye.DroppedDown = true;
                return false;
            }

            // Vous devez respecter le format du courriel
            else if (txtNomUtilisateur.Text != "supervisor" && !ValiderCourriel())
                return false;

            // Un numéro de vendeur est obligatoire pour un équipe
            else if (string.IsNullOrWhiteSpace(txtNumero.Text) && radEquipe.Checked)
            {
                // A team record must carry a salesperson number. The rule only applies when the
                // team option is selected.
                string msg = "Un numéro de vendeur doit être associé à cette équipe";
                if (Langue.IsAnglais())
                    msg = "A salesperson number must be associated with this team";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            // Le total des participations doivent être de 100 %
            else if (dgvEquipe.Rows.Count > 0 && radEquipe.Checked && Methodes.champDouble(txtParticipation.Text) != 100)
            {
                // Applies only to a team with at least one member row. The participation total is
                // parsed and compared exactly to 100, so members at 60 % and 30 % give 90 and the
                // save is refused.
                string msg = "Le total de la participation des membres de l'équipe doit être de 100%";
                if (Langue.IsAnglais())
                    msg = "The total of the team members participation must be 100%";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            // Stays null when the field is blank or when no provider has that trimmed number.
            Fournisseur? fourniSurAssignation = null;
            if (!string.IsNullOrWhiteSpace(txtFournService.Text))
            {
                fourniSurAssignation = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournService.Text.Trim());
            }

            // Vous devez obligatoirement entrer un fournisseur si c Fournisseur de service
            if (radInstallationsUsagerSeul.Checked && fourniSurAssignation == null && chkGeneralInstallation.Checked)
            {
                // A user whose installation access is limited to themselves, and who has
                // installation rights, must be tied to an existing service provider. The form then
                // switches to the installation tab and focuses the provider field.
                string msg = "Vous devez associer un fournisseur de service à cet usager puisqu'il est indiqué que la consultation des installation est pour ce fournisseur de service seulement";
                if (Langue.IsAnglais())
                    msg = "You must associate a service provider to this user as it says that the consultation of the installation is for this service provider only";
                MessageBox.Show(msg, "Attention");
                qtacPermissions.SelectedTab = qtabInstallation;
                txtFournService.Focus();
                return false;
            }

            // Stays 0 for a new user. When editing, the current id is passed so the uniqueness
            // checks below don't count the user's own record as a duplicate.
            int idUsagerEncours = 0;
            if (usagerEnCours != null)
                idUsagerEncours = usagerEnCours.Id;

            // Vous devez entrer un nom d'usager unique
            if (Usager.NomUsagerExist(txtNomUtilisateur.Text.Trim(), idUsagerEncours))
            {
                // Display names must be unique among users, compared on the trimmed text.
                string msg = "Ce nom d'affichage existe déjà. Vous devez attribuer un nom d'affichage distinct pour chaque usager.";
                if (Langue.IsAnglais())
                    msg = "This display name already exists. You must assign a distinct display name for each user.";
                MessageBox.Show(msg, "Attention");
                qtacPermissions.SelectedTab = qtabInstallation;
                txtFournService.Focus();
                return false;
            }

            // Vous devez entrer un numéro d'usager unique
            else if (!string.IsNullOrWhiteSpace(txtNumero.Text) && RENSATIX.Entites.Usager.NoVendeurExist(txtNumero.Text.Trim(), idUsagerEncours))
            {
                // A salesperson number is optional, but when one is given it must not belong to
                // another user.
                string msg = "Ce numéro de vendeur existe déjà. Vous devez attribuer un numéro de vendeur distinct pour chaque usager.";
                if (Langue.IsAnglais())
                    msg = "This salesperson number already exists. You must assign a distinct salesperson number for each user.";
                MessageBox.Show(msg, "Attention");
                qtacPermissions.SelectedTab = qtabInstallation;
                txtFournService.Focus();
                return false;
            }

            // Il faut associer une ou des divisions à un usager ou un modèle  
            if (parametre.FacturationParDivision && string.IsNullOrWhiteSpace((string)cmbDivisions.Properties.GetCheckedItems()))
            {
                // When billing is by division, at least one division must be checked. The checked
                // items read as a blank string when none are selected.
                string msg = "Cet usager doit être associé à une division";
                if (Langue.IsAnglais())
                    msg = "This user must be associated with a division";
                MessageBox.Show(msg, "Attention");
                cmbDivisions.BackColor = Util.GetCouleurTextbox;
                cmbDivisions.Focus();
                cmbDivisions.ShowPopup();
                return false;
            }

            // L'usager responsable des suivis doit exister (s'il est spécifié)
            if (!string.IsNullOrWhiteSpace(txtUsagerResponsable.Text.Trim()))
            {
                // Only checks that the trimmed text matches an existing user. The follow-up
                // manager field is optional, so blank text skips the lookup.
                Usager? usagerResponsable = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerResponsable.Text.Trim());
                if (usagerResponsable == null)
                {
                    string msg = "Le responsable des suivis saisi est incorrect";
                    if (Langue.IsAnglais())
                        msg = "The follow ups manager entered is not valid";
                    MessageBox.Show(msg, "Attention");
                    return false;
                }
            }

            // NIP doit être unique si spécifié
            string nip = txtNIP.Text.Trim();

            // The PIN is optional. When present, its trimmed form is checked for length and
            // uniqueness.
            if (!string.IsNullOrWhiteSpace(txtNIP.Text))
            {
                // Only lengths under 4 are refused: "12" fails, while "12345" passes this check.
                if(nip.Length <4 )
                {
                    string msg = "Le NIP doit être 4 chiffres de long";
                    if (Langue.IsAnglais())
                        msg = "The PIN should be 4 numbers long";
                    txtNIP.Focus();
                    txtNIP.BackColor = Util.GetCouleurTextbox;
                    MessageBox.Show(msg, "Attention");
                    return false;
                }

                // Uniqueness excludes the user being edited, with id 0 for a new user, so
                // re-saving an unchanged PIN is accepted.
                if (Singleton.GetInstance.GetDatabase.GetUsager.NipExiste(nip, usagerEnCours == null? 0 : usagerEnCours.Id))
                {
                    string msg = "Le NIP saisi existe déjà pour un autre usager";
                    if (Langue.IsAnglais())
                        msg = "The PIN entered already exist for another user";
                    txtNIP.Focus();
                    txtNIP.BackColor = Util.GetCouleurTextbox;
                    MessageBox.Show(msg, "Attention");
                    return false; 
                }
            }



            #endregion

            // enregistrerUsager returns the saved user, or null when it could not be saved. A null
            // result leads to the generic failure message at the end.
            Usager? usager = enregistrerUsager();
            if (!Methodes.IsEmpty(txtNomUtilisateur) && usager != null)
            {
                // A salesperson is registered with the accounting side only when the user has a
                // salesperson number and accounting management is not set to none.
                if (usager != null && !string.IsNullOrWhiteSpace(usager.NoVendeur) && parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.aucune)
                {
                    Processe process = new Processe(usager.NoVendeur, usager.Prenom, usager.Nom);
                    // Runs in the background and is not awaited, so enregistrer carries on and
                    // returns without waiting for the registration to finish.
                    Task.Run(() =>
                    {
                        process.EnregistrerVendeur();
                    });
                }

                // Permissions are saved only after the user record itself has been saved.
                bool permission_OK = enregistrerPermissions();

                // Saving a template pushes its permissions to every user linked to it.
                if (usager.Modele)
                {
                    foreach (Usager u in Usager.GetLstUsagerParModele(usager.Id))
                    {
                        // Each linked user gets the template's permissions. IdUsager is reset to
                        // that user's id before Enregistrer, so the saved permission record
                        // belongs to that user and not to the template.
                        u.Permissions = usager.Permissions;
                        u.Permissions.IdUsager = u.Id;
                        u.Permissions.Enregistrer(u.Id);
                    }
                }

                // Both cached lists are reloaded before the list control is refreshed, so new or
                // renamed users and templates appear in it.
                listeUsagers = Usager.GetListeUsagers(true);
                listeModeles = Usager.GetListeModeles();
                rafraichirListe();
                // The password field is disabled again once the record is saved.
                txtMotDePasse.Enabled = false;
                Util.SetCurseurOff();
                // Marks the form as having no unsaved changes.
                isModify = false;
                return true;
            }
            // Reached when the name is empty or enregistrerUsager returned null.
            string msg2 = "Impossible d'enregistrer cet usager";
            if (Langue.IsAnglais())
                msg2 = "Unable to save this user";
            MessageBox.Show(msg2, "Attention");
            return false;
        }
    }
}
