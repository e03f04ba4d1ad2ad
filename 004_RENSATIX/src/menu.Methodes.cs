/*
 * Helper methods of the main ribbon form. They set English captions when the interface language is
 * English, open child forms as MDI children, and use Application.OpenForms to keep single-instance
 * forms from opening twice. They also hide or disable ribbon items according to the licensed
 * modules and the lite POS flag, and build the applications menu from the tools stored for the
 * user. GetRappelATraite and notif loop forever with Thread.Sleep, so running them on the UI
 * thread would freeze the form. They query the database and send UI changes back with BeginInvoke.
 * Every query takes its user and configuration from Auth.Usager.Id and Singleton.GetInstance.
 */
using WELMEVEX.Acomba.PocoContext;
using WELMEVEX.Core;
using Google.Cloud.Storage.V1;
using System.Xml;
using ControlesRensatix;
using DevExpress.Drawing;
using DevExpress.Pdf.Native;
using DevExpress.XtraBars.Docking2010.Views.Widget;
using DevExpress.XtraEditors;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraRichEdit;
using DevExpress.XtraScheduler;
using Microsoft.Identity.Client;
using Microsoft.Web.WebView2.WinForms;
using MimeKit;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using ShopifySync;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.CRM;
using RENSATIX.Entites;
using RENSATIX.Strings;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using XmlException = System.Xml.XmlException;
using Menu = RENSATIX.Strings.en_CA.Menu;
using WELMEVEX.Acomba.PocoContext;
using Activite = RENSATIX.Comptabilite.Client.Activite;

namespace RENSATIX
{
    public partial class menu : QRibbonForm
    {
        #region "Méthodes"
        /// <summary>
        /// Charge les traductions des écrans du menu
        /// </summary>
        private void ChargerTraductions()
        {
            // The captions set before the language test are assigned on every call, whatever the
            // language. Only the Cancel item chooses its text inline from Langue.IsAnglais().
            annulerToolStripMenuItem.Text = Langue.IsAnglais() ? "Cancel" : "Annuler";
            lblAppelService.Text = RENSATIX.Strings.en_CA.Menu.AppelService;
            lblFactureTransfere.Text = RENSATIX.Strings.en_CA.Menu.FactureTransfere;
            lblEntierementPayee.Text = RENSATIX.Strings.en_CA.Menu.EntierementPaye;
            lblReferenceTransactions.Text = RENSATIX.Strings.en_CA.Menu.ReferenceNo;
            lblVendeurTransactions.Text = RENSATIX.Strings.en_CA.Menu.Vendeur;
            lblCompteAchat.Text = RENSATIX.Strings.en_CA.Menu.Client;
            lblDerniersMois.Text = RENSATIX.Strings.en_CA.Menu.DerniersMois;
            lblAfficherLes.Text = RENSATIX.Strings.en_CA.Menu.AfficherLes;
            qrInventaire.Text = RENSATIX.Strings.en_CA.Menu.Inventaire;
            qrParametre.Text = RENSATIX.Strings.en_CA.Menu.Parametre;
            qRibbonPage1.Text = RENSATIX.Strings.en_CA.Menu.GestionEntrepot;
            qitmGestionAgenda.Title = RENSATIX.Strings.en_CA.Menu.GestionAgenda;
            qitmInventaire.Title = RENSATIX.Strings.en_CA.Menu.GestionLocalisations;
            qitmBlRegroupe.Title = RENSATIX.Strings.en_CA.Menu.BLSommaire;
            qImporterProduit.Title = RENSATIX.Strings.en_CA.Menu.ImportationProduit;
            qitmLivraisonNonSorti.Title = RENSATIX.Strings.en_CA.LivraisonNonSorti.Titre;

            // In English, the captions below are replaced with English text. In French, only
            // qbtnCommandes is set, so every other item keeps the text it already has.
            if (Langue.IsAnglais())
            {
                qbtnCommandes.Title = "Products on order";
                label1.Text = "Del. to / Cust. Order";
                rbBonVente.Text = "Purch. agreement";
                // Il faut refaire la position, car le title à changé,modifié X de 10
                rbFacture.Location = new System.Drawing.Point(249, 5);
                qitmPriseInv.Title = "Inventory audit";
                qitmDonneesBrutes.Title = "Raw data";
                qitmTransfert.Title = "Transfer";
                qitmSoumissionMultiple.Title = "Multiple quotation";
                qitmListeTransferts.Title = "Transfer dashboard";
                qitmRetourMarchandise.Title = "Return of merchandise to warehouse";
                qitmListeRetour.Title = "Return of merchandise to warehouse";
                qitmRapportVente.Title = "Sales report";
                qbtnPayableFournisseur.Title = "Payable | Supplier";
                qbtnPayableFS.Title = "Payable | Service provider";
                qitmRapportGestion.Title = "Management report";
                qrComptabilite.Text = "Accounting";
                qrClient.Text = "Sales";
                qRibbonClient.Text = "Customers";
                qRibbonFournisseur.Text = "Suppliers";
                qRibbonComptabilite.Text = "Accounting";
                qbtnFicheDeClient.Title = "Customers";
                qbtnSolde.Title = "Balance";
                qitmInscriptionsClients.Title = "Entries";
                qitmPaiementsClients.Title = "Payments";
                qitmEcartDeCaisse.Title = "Balance discrepancy";
                qitmRapportsClients.Title = "Reports";
                qitmTransfertClientAuGL.Title = "General ledger transfer";
                qbtnFournisseur.Title = "Suppliers";
                qitmFacturesFournisseurs.Title = "Invoices";
                qitmCreditFournisseur.Title = "Credits";
                qitmInscriptionsFournisseur.Title = "Entries";
                qitmPaiementsFournisseurs.Title = "Payments";
                qitmPmtFournisseurNonAutorise.Title = "Payments - Pending authorization";
                qitmDepotDirectEtChequeFournisseur.Title = "Direct Deposits && Checks";
                qitmRapportsFournisseurs.Title = "Reports";
                qitmTransfertGrandLivreFournisseur.Title = "General ledger transfer";
                qitmComptesGL.Title = "General ledger";
                qitmEcrituresComptables.Title = "Accounting entries";
                qitmTermesPaiement.Title = "Payment terms";
                qitmBalanceVerification.Title = "Trial balance";
                qitmConciliationBancaire.Title = "Bank reconciliation";
                qitmRapportComptabilite.Title = "Financial reports";
                qitmGestionInstallations.Title = "Allocate hours / S.C. Work order";
                qitmFermerPeriode.Title = "Fiscal year && Period";
                qitmDeclarationTaxes.Title = "Declaration of taxes";
                qbtnSynchroniserEnLigne.Title = "Synchronize your online store";
                qmiNouveautes.Title = "New Features";
                qmiManuel.Title = "Support && Training";
                qBtnCreationLoc.Title = "Locations Creation";
                qbtnRapportInv.Title = "Reports";
                qitmInstallation.Title = "Installations price";
                qbtnHistorique.Title = "Sales history";
                qbtnEntentesDeTransport.Title = "Transports cost";
                qitmNotesEtSuivisCRM.Title = "Customer activities";
                qitmSuivisCRM.Title = "Activities dashboard";
                qitmTableauDeBordCRM.Title = "Dashboard";
                qitmRappelsCRM.Title = "Reminders";
                qitmHoraire.Title = "Schedule";
                qitmTransactionEnCoursCRM.Title = "Transactions in progress";
                qitmAppelsDeServiceCRM.Title = "List of service calls";
                qitmParamCrm.Title = "Settings";
                qbtnConsultationInventaire.Title = "Product record";
                qUpdateInventaire.Title = "Synchronization of merchant products";
                qmiChangerUtilisateur.Title = "Switch user";
                qSynchronisationUpdates.Title = "Updates sychronization";
                // In English, the FAQ item and the support button are hidden rather than
                // translated.
                qmiFAQ.Visible = false;
                btnSupport.Visible = false;
                qbtnCreationEnsemble.Title = "Set of products creation";
                chkAfficherTous.Text = "Display all";
                qmiLicenceActives.Title = "Active licenses";
                qbtnRabaisClient.Title = "Customer Price Agreement";
                qitmParametrerNouveauProduit.Title = "Sync Shopify's \"New arrivals\" page";
                qitmVisualiserImagesProduit.Title = "View product images";
                qBtnRequisitionClient.Title = "Customer merchandise return";
                qBtnRequisition.Title = "Supplier merchandise return";
                qitmProduitsMarchand.Title = "Online Merchant Products";
                qmiEntenteServiceRensatix.Title = "Service Agreement";
                qitmPmtsShopifyRegroupement.Title = "Shopify Payments";
                qitmConfigurationCatalogueProduit.Title = "Product catalog configuration";
                qbtnListeTransaction.Title = "List of transactions";
                qbtnEmploye.Title = "Employees";
                qbtnGestionDeProjets.Title = "Project management";
                qitmFeuilleDeTemps.Title  = "Time sheet";
                qitmFacturerRetenue.Title = "Contractual Holdback";
                qbtnHoraireWeb.Title = "Web schedule";
                qitmTableauBordTransactions.Title = "Transactions dashboard";
                // This caption comes from the resource class, like the labels above, instead of an
                // English literal.
                qitmGestionLocalisation.Title = RENSATIX.Strings.en_CA.Menu.GestionLocalisations;
                qbtnPosteFabrication.Title = "Production work station";
                qbtnCreationProcedeFabrication.Title = "Production process creation";
                qitmTableauFabrication.Title = "Production table";
                qitmPreparationCommandeClients.Title = "Customer orders preparation";
                qitmFacturationMultiTransaction.Title = "Multi-transaction billing";
            }
            else
                qbtnCommandes.Title = "Produits en commande";
        }
        /// <summary>
        /// Vérifie si le formulaire est unique et l'affiche s'il l'est
        /// </summary>
        /// <typeparam name="T">Nom du formulaire</typeparam>
        /// <returns>True si unique ou False sinon</returns>
        /// 
        private bool estUnique<T>()
        {
            // Starts at true and turns false only when an open form of type T is found. Because of
            // the is test, a subclass of T also counts.
            bool resultat = true;
            foreach (Form f in Application.OpenForms)
            {
                if (f is T)
                {
                    resultat = false;
                    // The first matching form is brought forward so the user sees the existing
                    // window, and the loop stops there. A second instance, if one exists, is left
                    // untouched.
                    f.Focus();
                    // A minimized match is restored, or the focus call would leave it invisible in
                    // the taskbar.
                    if (f.WindowState == FormWindowState.Minimized)
                        f.WindowState = FormWindowState.Normal;
                    break;
                }
            }
            return resultat;
        }
        /// <summary>
        /// Vérifie si le formulaire est unique et l'affiche s'il l'est
        /// </summary>
        /// <typeparam name="T">Nom du formulaire</typeparam>
        /// <returns>True si unique ou False sinon</returns>
        /// 
        private bool estUniqueRappel<T>()
        {
            // Same search as estUnique, except a minimized match is focused but not restored.
            bool resultat = true;
            foreach (Form f in Application.OpenForms)
            {
                if (f is T)
                {
                    resultat = false;
                    f.Focus();
                    break;
                }
            }
            return resultat;
        }



        /// <summary>
        /// Captation des évènements clavier
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Three hidden Ctrl+F12, Ctrl+F11 and Ctrl+F10 shortcuts open maintenance forms, each
            // behind an input box prompt.
            if (keyData == (Keys.F12 | Keys.Control))
            {
                string mot = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir le mot de passe", "", "");
                // Any text other than the expected one, including the empty string InputBox
                // returns on Cancel, ends handling with false.
                if (!mot.Equals("MOT_DE_PASSE")) return false;

                // Ctrl+F12 opens frmImportation only if none is open yet; otherwise estUnique has
                // already focused the existing one.
                if (estUnique<frmImportation>())
                {
                    frmImportation f = new frmImportation();
                    f.MdiParent = this;
                    f.Show();
                }
            }
            else if (keyData == (Keys.F11 | Keys.Control))
            {
                string mot = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir le mot de passe", "", "");
                if (!mot.Equals("MOT_DE_PASSE")) return false;

                // Ctrl+F11 skips the uniqueness check, so each accepted prompt opens another
                // frmImportation2.
                frmImportation2 f1 = new frmImportation2();
                f1.MdiParent = this;
                f1.Show();
            }
            else if (keyData == (Keys.F10 | Keys.Control))
            {
                string mot = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir le mot de passe", "", "");
                if (!mot.Equals("MOT_DE_PASSE")) return false;

                // Ctrl+F10 opens the client balance check form under the same single-instance rule
                // as Ctrl+F12.
                if (estUnique<RENSATIX.Comptabilite.frmVerifierDebalancementClient>())
                {
                    RENSATIX.Comptabilite.frmVerifierDebalancementClient f2 = new RENSATIX.Comptabilite.frmVerifierDebalancementClient();
                    f2.MdiParent = this;
                    f2.Show();
                }
            }
            // Every path returns false, so the key is never reported as handled. The base
            // implementation is not called.
            return false;
        }

        /// <summary>
        /// Afficher la fiche inventaire en mode vide ou en mode actif
        /// </summary>
        private void afficherInventaire(frmFicheInventaire.Mode mode)
        {
            // The wait cursor stays on while the inventory form is built and shown, and is turned
            // off once Show returns.
            Util.SetCurseurOn();
            frmFicheInventaire fiche = new frmFicheInventaire(mode, true);
            fiche.MdiParent = this;
            fiche.Show();
            Util.SetCurseurOff();
        }

        /// <summary>
        /// Exctraire l'icone associé à l'exécutable spécifié
        /// </summary>
        /// <param name="fichier">nom de l'exécutable complet (incluant le chemin d'accès</param>
        /// <returns></returns>
        private Icon ExtraireIcone(string fichier)
        {
            try
            {
                // ExtractAssociatedIcon throws for a bad path or a missing file. The catch turns
                // any failure into null, so callers must test the result.
                return Icon.ExtractAssociatedIcon(fichier);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Charger les applications dans le menu d'applications
        /// </summary>
        private void Charger_applications()
        {
            // Only the tools saved for the current user are loaded.
            SortableBindingList<RENSATIX.Entites.Outil> outils = Entites.Outil.GetOutils(Auth.Usager.Id);
            // The new entries are inserted from index 5 of qmiApplications.ChildItems onward, in
            // list order. With three tools, they land at 5, 6 and 7.
            int position = 5;
            foreach (RENSATIX.Entites.Outil outil in outils)
            {
                string app = outil.nom;
                // Only the exact forms ".exe" and ".EXE" are removed, and anywhere in the name,
                // not just at the end. A name ending in ".Exe" keeps its extension.
                app = app.Replace(".exe", "");
                app = app.Replace(".EXE", "");
                QCompositeMenuItem btnApp = new QCompositeMenuItem();
                btnApp.ItemName = app;
                btnApp.Title = app;
                // All entries share one handler, so btnApp_ItemActivated must tell them apart from
                // the item that raised the event.
                btnApp.ItemActivated += btnApp_ItemActivated;
                qmiApplications.ChildItems.Insert(position, btnApp);
                // The same name is also added as plain text to mnuApplication, so both menus list
                // the tools in the same order.
                mnuApplication.Items.Add(app);
                position++;
            }
        }
        /// <summary>
        /// Enlever le lien vers l'application spécifiée dans les favoris
        /// </summary>
        /// <param name="cetteApplication">le nom du fichier sans l'extension</param>
        private void enlever(string cetteApplication)
        {
            // The menus show names without the extension, so ".exe" is appended before the name is
            // shown and passed to the removal call.
            cetteApplication += ".exe";
            DialogResult dr = MessageBox.Show(Langue.GetChaine("msgEnleverApplication") + cetteApplication, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
                Entites.Outil outil = new Entites.Outil();
                // The removal is stored for the user only. Neither menu is rebuilt here, which is
                // why the message says the change takes effect at the next start.
                Entites.Outil.EnleverOutil(Auth.Usager.Id, cetteApplication);
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "This change will be effective the next time Rensatix starts";
                else
                    msg = "Ce changement sera effectif au prochain démarrage de Rensatix";
                MessageBox.Show(msg, "CONFIRMATION");
            }
        }

        /// <summary>
        /// Loads the activity transactions of the current user with fixed filter arguments. It
        /// opens frmActivite only when at least one activity has Couleur 1 or 2.
        /// </summary>
        private void OuvrirListeActivite()
        {
            List<object> donnees;
            donnees = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstActiviteTransactionUpdate(
                                                    Auth.Usager.Id, "", DateTime.MinValue, DateTime.MinValue,
                                                    RENSATIX.VirtualMode.VmListeTransactions.Selection.tous, -1, -1, 0, -1, true, 0, Auth.Usager.Id);
            // Every element is cast to Activite. Find returns null when nothing matches, including
            // on an empty list, and then no form opens.
            if (donnees.Find(a => ((Activite)a).Couleur == 1 || ((Activite)a).Couleur == 2) != null)
            {
                frmActivite form = new frmActivite();
                form.MdiParent = this;
                form.Show();
                // BringToFront keeps the new activity form above any other MDI child that is
                // already open.
                form.BringToFront();
            }

        }
        /// <summary>
        /// Activer ou désactiver certains onglets en fonction des droits du produits
        /// </summary>
        private void GererLesModules()
        {
            // Each test below only hides or disables, except for qitmImportationAvancer. Calling
            // this again after a flag changes will not restore items hidden earlier.
            if (!Singleton.GetInstance.GetCrmActif)
            {
                qRibbonCRM.Enabled = false;
            }
            // Without that flag, the Shopify and product image items are hidden. With it, the
            // advanced import item is made visible.
            if (!Singleton.GetInstance.GetSiegeSolvariaActif)
            {
                qitmVisualiserImagesProduit.Visible = false;
                qitmProduitsMarchand.Visible = false;
                qitmPmtsShopifyRegroupement.Visible = false;
                qitmParametrerNouveauProduit.Visible = false;
                qitmDashboardSolvaria.Visible = false;
            }
            else
            {
                qitmImportationAvancer.Visible=true;
            }
            // Outside a head office grouping, the qSolvaria tab button is hidden. Otherwise its
            // caption is the client's grouping converted to text.
            if (!Singleton.GetInstance.EstSiegeSocialRegroupement)
            {
                qSolvaria.ButtonVisible = false;
            }
            else
            {
                qSolvaria.Text = RENSATIX.Comptabilite.Client.ControleRensatix.RegroupementToString(Singleton.GetInstance.RegroupementDuClient);
            }
            // Product synchronization items stay visible but disabled when the grouping does not
            // synchronize products.
            if (!Singleton.GetInstance.SynchronisationProduitRegroupement)
            {
                qSynchronisationUpdates.Enabled = false;
                qUpdateInventaire.Enabled = false;
            }

            // The production items are hidden when the manufacturing module is not active.
            if (!Singleton.GetInstance.GetModuleFabricationActif)
            {
                qbtnCreationProcedeFabrication.Visible = false;
                qbtnPosteFabrication.Visible = false;
                qitmTableauFabrication.Visible = false;
            }
        }

        private void DesactiverFonctionsPourClientLitePos()
        {
            // Applies only to the lite POS client. When the flag is off, nothing changes.
            if (Singleton.GetInstance.GetClientLitePOS)
            {
                qbtnEchantillons.Visible = false;
                qRibbonSeparator18.Visible = false;
                qRibbonSeparator19.Visible = false;
                qitmTableauBordTransactions.Visible = false;
                qbtnListeDePrix.Visible = false;
                qbtnEntentesDeTransport.Visible = false;
                qitmListeRetour.Visible = false;
                qbtnGestionDeProjets.Visible = false;
                qitmSoumissionMultiple.Visible = false;
                qitmListeRetour.Visible = false;
                qRibbonSeparator22.Visible = false;
                qitmInstallation.Visible = false;
                qRibbonCRM.ButtonVisible = false;
                qbtnCreationEnsemble.Visible = false;
                qBtnRequisitionClient.Visible = false;
                // Location management and the billing button are the only items this method turns
                // on. Everything else is hidden or disabled.
                qitmGestionLocalisation.Visible = true;
                qRibbonPage1.ButtonVisible = false;
                qbtnAppelDeService.Visible = false;
                qitmFacturerRetenue.Visible = false;
                qitmGestionInstallations.Visible = false;
                qitmConfigurationCatalogueProduit.Visible = false;
                qbtnTransport.Visible = false;
                qRibbonSeparator14.Visible = false;
                // Quotes and purchase agreements are disabled both as radio buttons and as menu
                // entries.
                rbSoumission.Enabled = false;
                rbBonVente.Enabled = false;
                mnuNouvelleSoum.Enabled = false;
                mnuNouveauBv.Enabled = false;
                // If a now-disabled option was selected, the selection moves to invoice, so the
                // choice never stays on an option that cannot be used.
                if (rbSoumission.Checked || rbBonVente.Checked)
                    rbFacture.Checked = true;
                qbtnFacturation.Enabled = true;
            }
        }

        /// <summary>
        /// Permet de frire une boucle du minitoeur pour afficher toutes les rappels à traiter avec la date dépassé mais non traité
        /// </summary>
        private void GetRappelATraite()
        {
            // IsAlive is always true for the running thread, so this loop runs until the thread is
            // stopped or an exception escapes it.
            while (Thread.CurrentThread.IsAlive)
            {
                // Four kinds of reminders for the current user are gathered: transaction
                // reminders, supplier notes, supplier certificates and schedule reminders.
                List<Transaction.Rappel> lstRappels = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelATraiterParUsager(Auth.Usager.Id, false, false, null, null);
                List<Comptabilite.Fournisseur.Note> lstRappelsFourn = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelFournisseur(Auth.Usager.Id, false, false, null, null);
                List<Comptabilite.Fournisseur.Attestation> lstRappelsAttestationFourn = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelAttestationFournisseur(Auth.Usager.Id, false, false, null, null);
                List<Entites.Horaire.HoraireRappel> lstRappelsHoraire = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelHoraire(Auth.Usager.Id, false, false, null, null);
                // The reminders are merged into one list of objects, so frmRappel receives mixed
                // types and must tell them apart itself.
                List<object> lstObjects = new List<object>();
                lstObjects.AddRange(lstRappels);
                lstObjects.AddRange(lstRappelsFourn);
                lstObjects.AddRange(lstRappelsAttestationFourn);
                lstObjects.AddRange(lstRappelsHoraire);

                // Client note reminders are added only when the CRM module is active.
                if (Singleton.GetInstance.GetCrmActif)
                {
                    List<Comptabilite.Client.Note> lstRappelSoum = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstNoteRV(Auth.Usager.Id, false, false, null, null);
                    lstObjects.AddRange(lstRappelSoum);
                }

                // An empty list opens nothing; the next check happens after the sleep.
                if (lstObjects.Count > 0)
                {
                    // The form is created on the UI thread through BeginInvoke. Each pass builds a
                    // new list, so the lambda never shares its list with a later pass.
                    this.BeginInvoke(new Action(() =>
                    {
                        // If a reminder form is already open, it is only focused and this pass's
                        // list is dropped.
                        if (estUniqueRappel<CRM.frmRappel>())
                        {
                            CRM.frmRappel f = new CRM.frmRappel(lstObjects, this);
                            f.Show();
                        }
                    }));
                }

                // The first check runs at once, then every 900000 ms, which is 15 minutes.
                Thread.Sleep(900000); // 15 minutes
            }
        }

        /// <summary>
        /// Permet de recuper le nb de notification non lu pour afficher l'image sur la jauge
        /// </summary>
        private void notif(bool responsableDesCommandesEnLigne, bool responsableDesCommandes, bool responsableDesCommandesClients)
        {
            // Same never-ending loop as GetRappelATraite. The three flags decide which order
            // checks run.
            while (Thread.CurrentThread.IsAlive)
            {              
                // A null result skips the gauge update for this pass and leaves the current image
                // in place.
                List<RENSATIX.Entites.Notification> result = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetNotification.RafraichirNotification(string.Empty, 0, true);
                if (result != null)
                {
                    // Ten or more notifications all show the same image. With 14, for example,
                    // Notif10 is shown.
                    if (result.Count >= 10)
                    {
                        Bitmap img = new Bitmap(Properties.Resources.Notif10);

                        // The image is set only once the button's handle exists, through
                        // BeginInvoke on the UI thread.
                        if (btnNotification.IsHandleCreated)
                        {
                            btnNotification.BeginInvoke((Action)(() =>
                            {
                                btnNotification.Image = img;
                            }));
                        }
                    }
                    else
                    {
                        Bitmap image;
                        // Counts 0 to 9 map to the image with the matching number. With 3 unread
                        // notifications, Notif3 is shown.
                        switch (result.Count)
                        {
                            case 0: image = Properties.Resources.Notif0; break;
                            case 1: image = Properties.Resources.Notif1; break;
                            case 2: image = Properties.Resources.Notif2; break;
                            case 3: image = Properties.Resources.Notif3; break;
                            case 4: image = Properties.Resources.Notif4; break;
                            case 5: image = Properties.Resources.Notif5; break;
                            case 6: image = Properties.Resources.Notif6; break;
                            case 7: image = Properties.Resources.Notif7; break;
                            case 8: image = Properties.Resources.Notif8; break;
                            case 9: image = Properties.Resources.Notif9; break;
                            default: image = Properties.Resources.Notif0; break;
                        }

                        btnNotification.BeginInvoke((Action)(() => {
                            btnNotification.Image = image;
                        }));
                    }
                }

                //Vérifier s'il y a des commandes d'Ordinateur à recevoir du site WEB
                bool hasCommandeWeb = false;
                // Pending web orders are checked only when online sales are not set to na and this
                // user handles online orders.
                if (Singleton.GetInstance.Parametre.EnLigne != Entites.Parametre.VentesEnLigne.na && responsableDesCommandesEnLigne)
                {
                    hasCommandeWeb = Singleton.GetInstance.GetDatabase.GetShopifyAPI.IsPendingOrder(false);
                }

                // Vérifier s'il y a des produits à commander du fournisseur
                bool hasCommande = false;
                if (responsableDesCommandes)
                {
                    // Supplier products to order are checked only for a user responsible for
                    // orders.
                    hasCommande = Singleton.GetInstance.GetDatabase.GetProduitACommander.IsProduitACommander(null, null, false);
                }


                // Vérifier s'il y a des produit en commande ou des demandes de modification ou annulation de commadde en cours
                bool hasCommandeClient = false;
                if (responsableDesCommandesClients)
                {
                    List<Transaction> commandes = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstTransactionPourCommandeRecus(null, string.Empty, Auth.Usager.Id, null, null, true);
                    // Each transaction's status is set first, using the current language flag,
                    // before the filter reads StatutDeLaCommande.
                    commandes.ForEach(t => t.SetStatut(Langue.IsAnglais()));
                    // The condition reduces to: new order, or a cancellation request, or a
                    // modification request. A confirmed order with no request does not count; the
                    // same order with a cancellation request does.
                    if (commandes.Count(c => !(c.StatutDeLaCommande != Transaction.StatutCommande.nouvellecommande && !c.DemandeAnnulation) || c.DemandeModification) > 0)
                        hasCommandeClient = true;
                }

                //Mettre le logo de notification des commandes en ligne s'il Y a au minimum une commande en attente ou correspondant 

                if (hasCommande || hasCommandeWeb || hasCommandeClient)
                {
                    // Any one of the three flags shows the exclamation image. Otherwise the plain
                    // wishlist image is restored, so the alert clears once nothing is pending.
                    btnProduitACommander.BeginInvoke((Action)(() => btnProduitACommander.Image = Properties.Resources.commandes___exclamation));
                }
                else
                {
                    btnProduitACommander.BeginInvoke((Action)(() => btnProduitACommander.Image = Properties.Resources.wishlist));
                }


                // The next pass runs after 600000 ms, which is 10 minutes.
                Thread.Sleep(600000);
            }
        }
        #endregion
    }
}
