/*
 * Builds and fills the user and permissions window, shows it in English when the language is
 * English, and loads one chosen user into it. The constructor must call InitializeComponent before
 * anything else, because every later step reads or writes designer controls. It then fills the
 * branch combo, the employee-type combo and the product-category list. It loads the user and
 * template lists, wires change tracking on the editable controls, and hides or disables options by
 * module and licence. ChargerTraductions replaces label and tab texts with English resources and
 * hard-coded English strings. afficher loads one user and his permissions, then selects the
 * template name that matches the user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;


namespace RENSATIX
{
    public partial class frmUsager : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region CODE
        private Entites.Usager usagerEnCours = null;
        private Boolean rappelPoinconHasValue = false, depunchHeureJourneeHasValue = false, depunchApresDebutTravailHasValue = false;
        /// <summary>
        /// Set once per instance, when the form is created. "HH:mm" shows 14:30 as 14:30, while
        /// "HH'h'mm" puts a literal h between hours and minutes and shows 14h30; the constructor
        /// applies the same two strings to the time pickers.
        /// </summary>
        private String timeFormat = Langue.IsAnglais() ? "HH:mm" : "HH'h'mm";
        private System.ComponentModel.IContainer components = null;
        #region INITIALIZATION
        /// <summary>
        /// Every step below touches designer controls, so InitializeComponent has to run first;
        /// moving any line above it would act on controls that are still null.
        /// </summary>
        public frmUsager()
        {
            InitializeComponent();

            // The sorter is created before rafraichirListe runs further down.
            lstViewColumnSorter = new ListViewColumnSorter();
            // Branch names go into the combo in list order, so combo index i matches
            // listeSuccursales[i]; any code that maps the selection back to a branch depends on
            // that order.
            listeSuccursales = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true, null, null);
            listeSuccursales.ForEach(s => cboSuccursale.Items.Add(s.nom));

            // Selecting index 0 needs at least one branch; with an empty list WinForms throws
            // ArgumentOutOfRangeException here.
            cboSuccursale.SelectedIndex = 0;

            // The ID column is typed short so that it matches the Int16 SelectedValue described
            // below; the blank row with ID -1 lets the combo show no employee type.
            DataTable listSource = new DataTable();
            listSource.Columns.Add("ID", typeof(short));
            listSource.Columns.Add("Description");
            listSource.Rows.Add(-1, String.Empty);

            // The ID column holds Int16 values, as frmUsager.AfficherUsager sets SelectedValue with an Int16:
            // the enum's numeric value, or -1 for the blank row.
            foreach (Usager.TypeEmploye type in Enum.GetValues(typeof(Usager.TypeEmploye)).Cast<Usager.TypeEmploye>())
            {
                // responsableCommandeClient is offered only when the distributor module is active,
                // and every other enum value is always added. Each (int) value is converted to the
                // short column when the row is added, so enum values must stay within Int16 range.
                if (!Singleton.GetInstance.GetModuleDistributeurActif && type == Usager.TypeEmploye.responsableCommandeClient)
                {
                    // do nothing on skip this role if the module is not active
                }
                else
                    listSource.Rows.Add((int)type, Usager.TypeEmployeToString(type, Langue.IsAnglais()).ToUpper());
            }
            // Setting Sort only orders the view. ToTable copies the rows in that order into a new
            // table, and binding the original table would show them in insertion order. An empty
            // Description sorts before any text, so the blank row stays at index 0.
            listSource.DefaultView.Sort = "Description";
            listSource = listSource.DefaultView.ToTable();
            // DisplayMember and ValueMember are set before DataSource, so the combo binds with the
            // right columns from the start.
            cmbTypeEmploye.DisplayMember = "Description";
            cmbTypeEmploye.ValueMember = "ID";
            cmbTypeEmploye.DataSource = listSource;
            // Index 0 is the blank row after the sort, so a new form starts with no employee type
            // chosen.
            cmbTypeEmploye.SelectedIndex = 0;

            // Users and templates are loaded before the three calls that follow and before the
            // change tracking below is set up, so whatever these calls put in the controls is
            // already in place when ActiverEntree is called.
            listeUsagers = Usager.GetListeUsagers(true);
            listeModeles = Usager.GetListeModeles();
            RemplirListeMenu();
            rafraichirListe();
            // Called with an empty string before any user is chosen.
            viderUsager("");

            //---Contrôle des événements:
            EvenementControle evenementModifications = new EvenementControle(this as Form);
            // Only the controls in this array are passed to ActiverEntree. A new editable control
            // has to be added here to be covered. The date pickers contribute their inner txtDate
            // text box, not the picker itself.
            evenementModifications.ActiverEntree(new Control[] { txtNomUtilisateur, txtCourriel, txtPrenom, txtNom, cboSuccursale, txtParticipation, txtUsagerRedirection, dtpRedirectionAu.txtDate, dtpRedirectionDu.txtDate,
                                                                txtEscMaximal, txtFournService, cmbDivisions, txtMotDePasseCourriel, txtUsagerResponsable, txtNIP, txtNumero,
                                                                txtPrenomEquipe, txtNomEquipe, rdxComplete, rdxLite, rdxNomade, rdxSousTraitant, txtUsagerRedirectionEquipe, dtpRedirectionDuEquipe.txtDate, dtpRedirectionAuEquipe.txtDate, cmbTypeEmploye, rdxFabrication});

            // Each of the four redirection date boxes, two on the user tab and two on the team
            // tab, also gets its own DateValide handler on TextChanged, added on top of the
            // ActiverEntree call above.
            dtpRedirectionDu.txtDate.TextChanged += dtpRedirectionDu_DateValide;
            dtpRedirectionDuEquipe.txtDate.TextChanged += dtpRedirectionDuEquipe_DateValide;
            dtpRedirectionAu.txtDate.TextChanged += dtpRedirectionAu_DateValide;
            dtpRedirectionAuEquipe.txtDate.TextChanged += dtpRedirectionAuEquipe_DateValide;
            // Called after all the handlers above are attached.
            AppliquerEvenement();

            Parametre poParamUtil = new Parametre(null, null, true);

            pnlApplicationMessagerie.Visible = false;

            // The Solvaria checkbox is only ever shown here, never hidden, so when the setting is
            // off it keeps its designer visibility.
            if (Singleton.GetInstance.SynchronisationProduitRegroupement) chkUpdateSolvaria.Visible = true;

            // With the manufacturing module inactive, the three manufacturing checkboxes are
            // hidden and the manufacturing licence choice is disabled. With the module active,
            // nothing is changed and the designer state stands.
            if (!Singleton.GetInstance.GetModuleFabricationActif)
            {
                chkPosteFabrication.Visible = false;
                chkCreationProcedeFabrication.Visible = false;
                chkTableauFabrication.Visible = false;
                rdxFabrication.Enabled = false;
            }

            // Only categories that can be ordered are kept. A category stays when its reservation
            // mode is anything but nonApplicable, or when its inventory setting is
            // serviceCommandee or nonGestionInventaire. For example, a category with nonApplicable
            // reservation and serviceCommandee stays in.
            List<Categories> listeCategories = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(null, null, true);
            listeCategories = listeCategories.FindAll(c => c.ModeDeReservation != Categories.ModeReservation.nonApplicable || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire);
            // The columns are added without a type, so they default to string and IdCategorie is
            // stored as text; values read back through ValueMember are strings.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            // Rows are added in Description order, so the list shows alphabetically without a
            // sorted view.
            foreach (var data in listeCategories.OrderBy(c => c.Description))
            {
                dt.Rows.Add(data.IdCategorie, data.Description);
            }
            // Here the members are set after DataSource, the reverse of the employee-type combo,
            // so the list first binds with default members and then rebinds.
            lstCategories.DataSource = dt;
            lstCategories.ValueMember = "ID";
            lstCategories.DisplayMember = "Description";

            // On valide les permissions par rapport à la licence du client
            if (Util.IdClientRensatix > 0)
            {
                UserSql.Client client = UserSql.GetInformationClient(Util.IdClientRensatix);
                if (client != null)
                {
                    // A count of zero disables the matching choice, and any other count leaves it
                    // as it is. Only Lite and Nomade are checked here, while Complete and
                    // Sous-traitant are left alone.
                    if (client.NbreLicenceLite == 0) rdxLite.Enabled = false;
                    if (client.NbreLicenceNomade == 0) rdxNomade.Enabled = false;
                }
            }

            // All three pickers get the same custom format as the timeFormat field, chosen by the
            // same language test, so the form's time texts and the pickers read alike.
            if (Langue.IsAnglais())
            {
                dateTimePickerRappelNotification.Format = DateTimePickerFormat.Custom;
                dateTimePickerRappelNotification.CustomFormat = "HH:mm";
                dateTimePickerDepunchApresDebutTravail.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchApresDebutTravail.CustomFormat = "HH:mm";
                dateTimePickerDepunchHeureJournee.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchHeureJournee.CustomFormat = "HH:mm";
            } else
            {
                dateTimePickerRappelNotification.Format = DateTimePickerFormat.Custom;
                dateTimePickerRappelNotification.CustomFormat = "HH'h'mm";
                dateTimePickerDepunchApresDebutTravail.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchApresDebutTravail.CustomFormat = "HH'h'mm";
                dateTimePickerDepunchHeureJournee.Format = DateTimePickerFormat.Custom;
                dateTimePickerDepunchHeureJournee.CustomFormat = "HH'h'mm";
            }
        }

        /// <summary>
        /// The first block assigns en_CA resource strings whatever the language is; the hard-coded
        /// strings further down are assigned only when Langue.IsAnglais() is true.
        /// </summary>
        private void ChargerTraductions()
        {
            //label
            lblPrenom.Text = Strings.en_CA.ParametreUsagers.Prenom;
            lblCourriel.Text = Strings.en_CA.ParametreUsagers.Courriel;
            lblCommentaire.Text = Strings.en_CA.ParametreUsagers.Commentaire;
            lblMotDePasse.Text = Strings.en_CA.ParametreUsagers.MotPasse;
            lblNom.Text = Strings.en_CA.ParametreUsagers.Nom;
            lblNumVendeurAcomba.Text = Strings.en_CA.ParametreUsagers.NumeroVendeurAcombaX;
            lblSuccursale.Text = Strings.en_CA.ParametreUsagers.Succursale;
            lblLangue.Text = Strings.en_CA.ParametreUsagers.Langue;

            //form
            qtabVendeur.Text = Strings.en_CA.ParametreUsagers.Vendeur;
            qtabEquipe.Text = Strings.en_CA.ParametreUsagers.Equipe;
            qtabGeneral.Text = Strings.en_CA.ParametreUsagers.General;
            qtabParametres.Text = Strings.en_CA.ParametreUsagers.Parametres;
            qtabInventaire.Text = Strings.en_CA.ParametreUsagers.Inventaire;
            qtabRapports.Text = Strings.en_CA.ParametreUsagers.Rapports;
            qtabOutils.Text = Strings.en_CA.ParametreUsagers.Outils;
            qTabComptabilité.Text = Strings.en_CA.ParametreUsagers.Comptabilite;
            
            grpAccesGeneraux.Text = Strings.en_CA.ParametreUsagers.AccesGeneraux;

            lblModeleApplique.Text = Strings.en_CA.ParametreUsagers.ModeleApplique;
            lblMenuDefaut.Text = Strings.en_CA.ParametreUsagers.MenuParDefaut;
            lblMsgVendeurs.Text = Strings.en_CA.ParametreUsagers.MsgGroupeNotif;
            chkGeneralEntrepot.Text = Strings.en_CA.ParametreUsagers.GestionEntrepot;

            //Redirection notifications
            grpRedirectionNotif.Text = Strings.en_CA.ParametreUsagers.RedirectionNotif;
            rdnRedirectionAucune.Text = Strings.en_CA.ParametreUsagers.Aucune;
            rdnRedirectionPeriode.Text = Strings.en_CA.ParametreUsagers.PourPeriode;
            lblDu.Text = Strings.en_CA.ParametreUsagers.Du;
            lblAu.Text = Strings.en_CA.ParametreUsagers.Au;
            rdnRedirectionToujours.Text = Strings.en_CA.ParametreUsagers.Toujours;
            lblRedirectionUsager.Text = Strings.en_CA.ParametreUsagers.UsagerRedirections;

            //parametres
            chkCouponCaisse.Text = Strings.en_CA.ParametreUsagers.CouponCaisseDefaut;

            grpControlePrixVente.Text = Strings.en_CA.ParametreUsagers.ControlePrixVente;
            rdnVendeurLimite.Text = Strings.en_CA.ParametreUsagers.VendeurLimite;
            rdnVendeurStandard.Text = Strings.en_CA.ParametreUsagers.VendeurStandard;
            lblEscompteMaximal.Text = Strings.en_CA.ParametreUsagers.EscompteMaximal;

            chkSeulementSesTransactions.Text = Strings.en_CA.ParametreUsagers.SeulementTransactions;
            chkImportationProduit.Text = Strings.en_CA.ParametreUsagers.ImportationProduit;
            lblTauxCommission.Text = Strings.en_CA.ParametreUsagers.TauxCommission;
            lblExceptionCategorie.Text = Strings.en_CA.ParametreUsagers.ExceptionCat;

            //equipe
            lblMsgEquipe.Text = Strings.en_CA.ParametreUsagers.NumeroVendeurAcombaX;
            lblMembresEquipe.Text = Strings.en_CA.ParametreUsagers.MembreEquipe;
            lblTotalParticipation.Text = Strings.en_CA.ParametreUsagers.TotalParticipation;

            //Redirection notifications
            grpRedirectionNotifEquipe.Text = Strings.en_CA.ParametreUsagers.RedirectionNotif;
            rdnRedirectionAucuneEquipe.Text = Strings.en_CA.ParametreUsagers.Aucune;
            rdnRedirectionPeriodeEquipe.Text = Strings.en_CA.ParametreUsagers.PourPeriode;
            lblDuEquipe.Text = Strings.en_CA.ParametreUsagers.Du;
            lblAuEquipe.Text = Strings.en_CA.ParametreUsagers.Au;
            rdnRedirectionToujoursEquipe.Text = Strings.en_CA.ParametreUsagers.Toujours;
            lblRedirectionUsagerEquipe.Text = Strings.en_CA.ParametreUsagers.UsagerRedirections;

            // From here on the English texts are literals. Each $ string has no placeholder, so it
            // is a plain constant.
            if (Langue.IsAnglais())
            {
                Text = "Users && Authorizations";

                //qtabTransaction
                chkTransactions.Text = $"Quotation, Purchase agreement, Invoice";
                chkClientBonDeCommande.Text = $"Can order its products from the supplier";
                chkClientBonDeLivraison.Text = $"Can create and modify installation/delivery slips";
                chkMAJ.Text = $"Can update the Rensatix application";
                chkGestionProjet.Text = $"Project management";
                chkDetruireLigneDetail.Text = $"Delete a retail line without touching inventory";
                chkModCout.Text = $"Modify the cost of a retail line that has been invoiced, transferred or returned";
                chkModifAssignations.Text = $"Can change all dates on schedule (Otherwise only his)";
                chkModQteFactureDirecte.Text = $"Change the quantity of a product sold in a cash sale";
                chkIgnorerReserve.Text = $"Inventory reserve control";
                radInstallationTousUsagers.Text = $"All service providers";
                radInstallationsUsagerSeul.Text = $"This service provider";
                chkAuthoriserMargeCredit.Text = $"Authorize the credit line and reverse invoice";

                groupBox2.Text = $"Restricted permissions (Administrator)";
                chkModifierCoutTransportBV.Text = $"Edit the cost and transportation provision of an unbilled retail line.";
                chkAuthoriserCrediterInsPaye.Text = $"Authorize to credit an already paid installation to the service provider and be able to save an installation price lower than the price paid to the service provider";

                chkForcerAssBloque.Text = $"Can save a scheduled date even if the delivery mode is blocked";

                chkFeuilleRoute.Text = $"Creating / Editing routing sheet";

                // The \n makes the checkbox text wrap onto a second line at that point.
                chkPermissionSpecialeProfitabilite.Text = $"Authorized to manage provisioning in profitability\nAllow not to take the profit on the transport";
                rdnClientVendreSousMarge.Text = $"Authorize to sell a product under the minimum rate of its category";

                label2.Text = $"Default printer for receipt";

                qTabPage1.Text = $"Sales ...";
                chkRetourMarchandise.Text = $"Authorize to return or credit merchandise in a purchase agreement or invoice";
                chkCrediterFactDirecte.Text = $"Authorize to credit in a cash sale";
                chkModifierCoutSoum.Text = $"Change the cost of a product in a quotation. It is not possible to change the cost of a product in a purchase agreement or invoice with this permission.";
                chkAdmin.Text = $"Administrator";


                //qtabClientFournisseurs
                label3.Text = $"Customer";
                label4.Text = $"Supplier";

                //qTabComptabilité
                Comptabilité.Text = $"Accounting";
                chkInscriptionsClient.Text = $"Entries";
                chkPaiementsClient.Text = $"Payments";
                ChkEcartsCaisse.Text = $"Balance discrepancy";
                chkRapportsClient.Text = $"Reports";
                chkBalanceDeCaisse.Text = $"Cash balance";
                chkTransfertGLClient.Text = $"General ledger transfer";
                chkFicheFournisseur.Text = $"Supplier / employee record";
                chkInscriptionsFournisseur.Text = $"Invoices, credits and entries";
                chkPaiementsFournisseur.Text = $"Payments";
                chkAutoriserPaiementsFournisseur.Text = $"Authorize pending payments";
                chkDepotsDirectCheques.Text = $"Sends direct deposits and checks in batch";
                chkGestionInstallations.Text = $"Installations management";
                chkRapportsFournisseur.Text = $"Reports";
                chkTransfertGLFournisseur.Text = $"General ledger transfer";
                chkRapportsFinanciers.Text = $"Financial reports";
                // Each \n starts a new line and the five spaces indent the sub-items. With the
                // usual mnemonic handling of checkbox text, && shows a single ampersand rather
                // than marking an access key.
                chkComptabiliteGeneral.Text = $"General accounting\n     - General ledger\n     - Accounting entries\n     - Taxes && Payment terms\n     - Trial balance\n     - Bank reconciliation\n     - Fiscal year && Period\n     - Declaration of taxes";


                //qtabGeneral
                chkGeneralClient.Text = $"Sales";
                // The checkbox and the tab page both read Sales.
                qtabClient.Text = "Sales";

                //qtabTransaction / general
                chkChangerVendeurFact.Text = $"Change the salesperson of a transaction";

                //qtabRapport
                chkStatistique.Text = $"Sales report";
                chkGestion.Text = $"Management report\n     - Access to daily transactions (web)";
                chkHistorique.Text = $"Sales and schedule history";
                chkInventaire.Text = $"Inventory report";
                chkAchats.Text = $"Orders report";
                chkTableauBord.Text = $"Dashboard";
                chkPeutModifierSuivisClient.Text = $"Authorized to edit customer follow-ups";

                //qtabCommissions
                colTaux.HeaderText = $"Commission rate";
                // The escaped quotes show the tab name in quotation marks, and && shows one
                // ampersand in the label.
                label9.Text = $"*** The salesperson's commission for a team is applied according to the configuration found in the \"Salesperson\" tab of each of the users concerned (commission rate && commission calculated on the sale or profit)";
                label8.Text = $"Calculated commission";

                //qTabOutils/general
                label10.Text = $"Password (email)";
                label11.Text = $"Mail Client";

                #region messagerie
                label12.Text = $"Overdue follow ups manager (will receive notifications)";
                chkConfirmerBudget.Text = $"Confirm budget";
                chkUpdateSolvaria.Text = $"Send a notification for banner updates";
                btnEquipesUsagers.Text = $"Display the teams of this user";
                #endregion

                //qtabGeneral
                label13.Text = $"PIN";

                //tabvisibilite

                tabVisibilite.Text = $"Visibility";
                rdxSiegeSocial.Text = $"Headquarters";
                rdxTous.Text = $"All";
                rdxRegroupement.Text = $"Banner";


                //tabGeneral

                chkUsagerComptoir.Text = $"Is a counter cash/sale station/warehouse";
                label1.Text = $"Maximum number of Rensatix instances simultaneously";
                lblImprimanteDefautCoupon.Text = $"Default printer for the cashier ticket";

                //qtabInventaire
                chkInventaireBonRequisition.Text = $"Merchandise return (supplier)";
                chkInventaireBonRetourClient.Text = $"Merchandise return (customer)";

                //qtabCommande
                label14.Text = $"Products to order dashboard";
                label15.Text = $"What categories of product is this user entitled to order?";
                label16.Text = $"* Do not select product categories if the user has no restrictions";
                tabCommande.Text = $"Purchase Order";

                //qtabTransactions
                label18.Text = $"Authorizations";
                chkModLivImp.Text = $"Can modify an installation / delivery order after it has been printed";
                chkClientFactureBonDeVente.Text = $"Can downgrade an invoice to a purchase agreement";
                chkClientAnnnulerFacture.Text = $"Cancel a quotation or purchase agreement";
                chkFacturationBloquerBV.Text = $"Cannot bill on a purchase agreement";
                chkClientModifierFactureApresBonCommande.Text = $"Change the quantity sold of a product after it has been ordered from the supplier or shipped";
                chkEnleverNotes.Text = $"Modify / destroy the notes of an invoice";

                //qtabPermissions
                qtabPermissions.Text = $"Authorizations";

                //qtabInventaire/etablissements
                chkConsultation.Text = $"Inventory consultation";
                chkAjustement.Text = $"Inventory adjustment";
                chkPriseInv.Text = $"Inventory audit";
                chkInventaireImportation.Text = $"Product importation";

                //qtabParametres
                label19.Text = $"Authorizations";

                //qtabEquipe
                label21.Text = $"Authorizations";

                //qtabOutils
                label23.Text = $"Authorizations";

                //qtabOutils / verification des produits
                label25.Text = $"Authorizations";

                //qtabEscompte
                label28.Text = $"Authorizations";

                //qtabConsultation prix
                label30.Text = $"Authorizations";

                //qtabUsager
                label32.Text = $"Visibility";
                // Ribbon items are given a Title, not a Text.
                qitmChangerNomUtilisateur.Title = $"Change the display name";

                chkCreationModifListePrix.Text = $"Add / update price list";

                lblPrenomEquipe.Text = $"Team first Name";
                lblNomEquipe.Text = $"Team last name";
                lblLicence.Text = $"License";
                rdxComplete.Text = $"Complete";
                rdxNomade.Text = $"Nomad web";
                rdxSousTraitant.Text = $"Subcontractor";
                rdxFabrication.Text = $"Manufacturing";

                groupLogin.Text = $"Login credentials";
                lblNomUtilisateur.Text = $"Display name";
                qitmRechercheUsager.Title = $"User search";
                radEquipe.Text = $"This user is a team";
                chkParametreRabaisClients.Text = $"Customer Price Agreement";

                //qtabTransaction / general
                chkClientPaiement.Text = $"Make a payment in the transaction";
                chkRemboursement.Text = $"Make a refund in the transaction";
                chkPaiementComptoir.Text = $"Payment";

                label35.Text = $"Gives access to the window";
                label37.Text = $"Employee type";
                label39.Text = $"Control by division must be activated from the system settings, \"Division\" tab";

                grpGroupesNotif.Text = $"Groups of notifications by department";

                chkParametresEmployes.Text = $"Employees";

                // The \r\n splits the tab caption over two lines, and the Scheduler / Punch tab
                // further down does the same.
                qtabGestionProjets.Text = $"Project\r\nmanagement";
                lblAutorisation.Text = $"Authorizations";
                lblAccessOnglet.Text = $"Gives access to the tab";
                chkInfoProjet.Text = $"Project info";
                chkProjetAccessSiParticipants.Text = $"Can only see projects in which the user is a member";
                chkDocumentContractuels.Text = $"Contract documents";
                chkProjetTransactions.Text = $"Transactions";
                chkProjetNotePJ.Text = $"Notes / Attachments / Pictures";
                chkProjetSousTraitant.Text = $"Subcontractors";
                chkProjetAvancementTravaux.Text = $"Work progress";
                chkProjetObservation.Text = $"Observation";
                chkProjetCreerModifier.Text = $"Can create or edit project information";
                chkObservationCreerModifier.Text = $"Can create, edit or cancel observations";
                chkProjetObservationSiAssigne.Text = $"Can only see observation where the user is listed as an assignee or among the members to be notified";
                chkFeuilleDeTemps.Text = $"Access to the time sheet (web only)";
                chkPeutVoirSesShifts.Text = $"Can only view their own shifts";
                chkPeutGererShifts.Text = $"Can add, edit, or delete shifts";
                chkPeutApprouverShifts.Text = $"Can approve shifts";
                chkPeutOctroyerShiftsTransactions.Text = $"Can allocate / transfer shifts to transactions";
                groupBoxFeuilleDeTemps.Text = $"Time sheet";
                chkPoincon.Text = $"Access to the punch (web only)";
                groupBox3.Text = $"Check the locations where the user can punch";
                groupBoxPoincon.Text = $"Punch";
                btnAjouterEmplacement.Text = $"Add / edit locations";
                btnRafraichirEmplacement.Text = $"Refresh";
                chkPoinconHoraire.Text = $"Can only clock on references in its schedule";
                chkPunchObligatoireRefProjet.Text = $"Can only clock on a reference or a project";

                chkProjetAnalyse.Text = $"Analysis";

                ColEmplacement.HeaderText = "Location";

                chkProjetTache.Text = $"Tasks";
                chkProjetSeulementSesTaches.Text = $"Can only see tasks where the user is listed as an assignee or among the users to be notified";

                chkRetenueContractuelle.Text = $"Contractual holdback";

                qitmSousTraitant.Title = $"Subcontractors search";

                // These six labels form three pairs of phrases, one pair each for the reminder,
                // the clock-out after the shift start and the clock-out at a time of day.
                label40.Text = $"Send a reminder notification to clock out";
                label41.Text = $"after the start of the work shift";
                label42.Text = $"Clock out the user";
                label43.Text = $"after the start of the work shift";
                label44.Text = $"Clock out the user at";
                label45.Text = $"of the day";

                chkPosteFabrication.Text = $"Manufacturing station";
                chkCreationProcedeFabrication.Text = $"Manufacturing process creation";
                chkTableauFabrication.Text = $"Production table";

                qtabInstallation.Text = $"Scheduler /\r\nPunch";
                chkFacturationMultiTransaction.Text = $"Multi-transaction billing";
                chkModifierBonventeImporteLogicielEstimation.Text = $"Authorized to make changes to a sales order imported from your estimation software. May also make purchases that exceed the budgeted cost for the transaction.";

            }
        }
        #endregion

        #region USAGER
        /// <summary>
        /// Returns false, and changes nothing on the form, when usager is null. Permissions are
        /// loaded only when afficherUsager returns true. The template selection and the reset of
        /// isModify run for any non-null user, even when afficherUsager returns false.
        /// </summary>
        private Boolean afficher(Usager usager)
        {
            Boolean blnAfficher = false;

            if (usager != null)
            {
                blnAfficher = afficherUsager(usager);
                if (blnAfficher)
                {
                    afficherPermissions(usager);
                }

                // Looks up the template's user name from IdModele and tries to select it; the null
                // test below catches the case where no combo item gets selected.
                cboGeneralModele.SelectedItem = Usager.GetUsagerNomUsagerParId(usager.IdModele);
                // The CUSTOM fallback applies only to a user who is not himself a template; for a
                // template with no match, the combo is left with no selection.
                if (cboGeneralModele.SelectedItem == null && !usager.Modele)
                {
                    // This string must exactly match an entry already in the combo for the
                    // selection to take. English gets CUSTOM and French gets PERSONNALISÉ.
                    if (Langue.IsAnglais())
                        cboGeneralModele.SelectedItem = "CUSTOM";
                    else
                        cboGeneralModele.SelectedItem = "PERSONNALISÉ";
                }

                // Cleared after all the controls are filled, so that values that were only loaded
                // do not leave the form marked as modified; changing the display name is allowed
                // once a user is shown.
                isModify = false;
                qitmChangerNomUtilisateur.Enabled = true;

            }

            return blnAfficher;
        }
        #endregion
        #endregion
    }
}
