/*
 * Sets up the main ribbon window when it loads and opens the category form from its ribbon button.
 * The load handler reads the company settings and the signed-in user's general and accounting
 * permissions, then shows or hides tabs and items and enables or disables them. It also fills the
 * title bar and branch label, attaches the pending-transactions child form and sets the
 * transaction filter defaults. The steps run in a fixed order, and later steps override Visible or
 * Enabled values set by earlier ones. The license, distributor and database-name checks therefore
 * come after the permission checks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using RENSATIX;
using System.Linq;
using Google.Cloud.Storage.V1;
using Google.Apis.Storage.v1;
using Microsoft.Web.WebView2.Core;
using System.ServiceProcess;
using Microsoft.VisualBasic;
using RENSATIX.Entites;
using System.Data.Common;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Parametre = RENSATIX.Entites.Parametre;

namespace RENSATIX
{
    public partial class menu : QRibbonForm
    {
        /// <summary>
        /// Permission checks here only change Enabled, while the accounting mode, license and
        /// module checks change Visible. A hidden item therefore stays hidden even when a
        /// permission enables it. When one item is touched twice, the later assignment wins.
        /// </summary>
        private void menu_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            splashControl1.ShowSplash(true);
            qabBouton.Visible = true;
            // objP is read three times in this handler: for the accounting mode now, for the
            // online sales mode, and for the default transaction filter near the end.
            Parametre objP = new Parametre();
            // Only the acomba and rensatix values hide anything. With any other value, both sets
            // of tabs stay as the designer left them.
            if (objP.GestionDeLaComptabilite == Parametre.GestionComptabilite.acomba)
            {
                qRibbonComptabilite.ButtonVisible = false;
                qRibbonClient.ButtonVisible = false;
                qRibbonFournisseur.ButtonVisible = false;
            }
            else if (objP.GestionDeLaComptabilite == Parametre.GestionComptabilite.rensatix)
            {
                qrComptabilite.ButtonVisible = false;
                qAcombaX.Visible = false;
            }

            // The immediat check runs for every accounting mode except acomba. Under acomba, the
            // two GL transfer items keep their designer visibility here.
            if (objP.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
            {
                Parametre.Comptabilite objC = new Parametre.Comptabilite();
                if (objC.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat)
                {
                    qitmTransfertClientAuGL.Visible = false;
                    qitmTransfertGrandLivreFournisseur.Visible = false;
                }
            }

            //cacher le panel des transactions abandonnées
            pnlTransaction.Visible = false;

            // The ventes case and any unlisted MenuParDefaut value both select qrClient. A user
            // with no saved preference therefore lands on the same tab as one who chose ventes.
            switch (Auth.Usager.MenuParDefaut)
            {
                case Usager.DefaultMenu.client:
                    qMenu.ActiveTabPage = qRibbonClient;
                    break;
                case Usager.DefaultMenu.comptabilite:
                    qMenu.ActiveTabPage = qRibbonComptabilite;
                    break;
                case Usager.DefaultMenu.entrepot:
                    qMenu.ActiveTabPage = qRibbonPage1;
                    break;
                case Usager.DefaultMenu.fournisseur:
                    qMenu.ActiveTabPage = qRibbonFournisseur;
                    break;
                case Usager.DefaultMenu.inventaire:
                    qMenu.ActiveTabPage = qrInventaire;
                    break;
                case Usager.DefaultMenu.parametres:
                    qMenu.ActiveTabPage = qrParametre;
                    break;
                case Usager.DefaultMenu.ventes:
                    qMenu.ActiveTabPage = qrClient;
                    break;
                case Usager.DefaultMenu.crm:
                    qMenu.ActiveTabPage = qRibbonCRM;

                    break;

                default:
                    qMenu.ActiveTabPage = qrClient;
                    break;
            }

            //CHANGEMENT DES PERMISSIONS
            //TAB MISE A JOUR
            if (!Auth.Usager.Permissions.Maj) qmiMiseAJour.Enabled = false;
            //CLIENT------------
            if (!Auth.Usager.Permissions.Client)
            {
                // Missing the Client permission disables these four client items together.
                qbtnCommandes.Enabled = false; qitmListeRetour.Enabled = false; qitmSoumissionMultiple.Enabled = false; qitmInstallation.Enabled = false;
            }

            //INVENTAIRE-------------
            if (!Auth.Usager.Permissions.Inventaire) qrInventaire.Enabled = false;
            //COMPTABILITE-------------
            if (!Auth.Usager.Permissions.ComptabiliteGeneral)
            {
                qrComptabilite.Enabled = false; qRibbonComptabilite.Enabled = false;
            }
            //LISTE DES TRANSACTIONS -------------
            if (!Auth.Usager.Permissions.ListeDesTransactions) qbtnListeTransaction.Enabled = false;

            //FACTURE DIRECT------------
            if (!Auth.Usager.Permissions.FactureDirecte && !Auth.Usager.Permissions.Facturation) qbtnFactureDirecte.Enabled = false;
            //ECHANTILLONS------------
            if (!Auth.Usager.Permissions.Echantillons) qbtnEchantillons.Enabled = false;
            //APPEL SERVICE------------
            if (!Auth.Usager.Permissions.AppelDeService) qbtnAppelDeService.Enabled = false;
            //FICHE CLIENT------------
            if (!Auth.Usager.Permissions.FicheClient) qbtnFicheDeClient.Enabled = false;
            //LISTE PRIX CLIENT------------
            if (!Auth.Usager.Permissions.ListePrix) qbtnListeDePrix.Enabled = false;
            //ENTENTE DE TRANSPORT CLIENT------------
            if (!Auth.Usager.Permissions.ClientProvisionTransport) qbtnEntentesDeTransport.Enabled = false;
            //SOLDE CLIENT------------
            if (!Auth.Usager.Permissions.SoldeClient) qbtnSolde.Enabled = false;
            //GESTION DE PROJET------------
            if (!Auth.Usager.Permissions.GestionProjet) qbtnGestionDeProjets.Enabled = false;
            //FEUILLE DE TEMPS
            if (!Auth.Usager.Permissions.FeuilleDeTemps) qitmFeuilleDeTemps.Enabled = false;
            //type facturation
            if (!Auth.Usager.Permissions.Facturation)
            {
                // Missing the Facturation permission disables every billing entry, including
                // qbtnFactureDirecte. The FactureDirecte check further down can enable that button
                // again.
                qbtnFacturation.Enabled = false;
                mnuNouevelleFacture.Enabled = false;
                mnuNouvelleSoum.Enabled = false;
                mnuNouveauBv.Enabled = false;
                qbtnFactureDirecte.Enabled = false;
                qitmTableauBordTransactions.Enabled = false;
                qitmPreparationCommandeClients.Enabled = false;
            }
            //PREPARATION COMMANDE
            else if (!GroupeUsager.IsExisteParId(11, Auth.Usager.Id) && !GroupeUsager.IsExisteParId(6, Auth.Usager.Id))
            {
                // This is reached only when the user has the Facturation permission. The
                // preparation item stays enabled only if IsExisteParId returns true for group 11
                // or group 6 with the user's Id.
                qitmPreparationCommandeClients.Enabled = false;
            }

            // This must stay after the Facturation block. A user with FactureDirecte but without
            // Facturation first has the button disabled there, then enabled again here, and ends
            // with it usable.
            if (Auth.Usager.Permissions.FactureDirecte)
                qbtnFactureDirecte.Enabled = true;
            //HORAIRE--------------------
            if (!Auth.Usager.Permissions.Installation)
            {
                // The Installation permission controls all three schedule buttons, including the
                // web schedule.
                qbtnHoraireDuJour.Enabled = false; qbtnHoraireHebdomadaire.Enabled = false; qbtnHoraireWeb.Enabled = false;
            }
            //USAGER --------------------
            if (!Auth.Usager.Permissions.Usagers)
            {
                qbtnUsager.Enabled = false;
            }
            //FOURNISSEUR DE SERVICE--------------------
            if (!Auth.Usager.Permissions.FournDeService) qbtnFournisseurService.Enabled = false;
            //CATEGORIE--------------------
            if (!Auth.Usager.Permissions.CategoriesProduits) qbtnCategorie.Enabled = false;
            //PROVISION TRANSPORT--------------------
            if (!Auth.Usager.Permissions.ProvisionTransport) qbtnTransport.Enabled = false;
            //RABAIS CLIENTS--------------------
            if (!Auth.Usager.Permissions.RabaisClients) qbtnRabaisClient.Enabled = false;
            //TABLES--------------------
            if (!Auth.Usager.Permissions.TablesDeDonnees) qbtnTable.Enabled = false;
            //GESTIONS ÉTIQUETTES --------------------
            if (!Auth.Usager.Permissions.GestionEtiquettes) qbtnImpressionInventaire.Enabled = false;
            //LOCALISATIONS --------------------
            if (!Auth.Usager.Permissions.Localisations) qBtnCreationLoc.Enabled = false;
            //IMPORATION ACOMBAX--------------------
            if (!Auth.Usager.Permissions.ImportationAcombaX) qAcombaX.Enabled = false;
            //IMPORATION DE PRODUIT VIA FICHIER--------------------
            if (!Auth.Usager.Permissions.ImportationDeProduit) qImporterProduit.Enabled = false;
            //POSTE FABRICATION--------------------
            if (!Auth.Usager.Permissions.PosteFabrication) qbtnPosteFabrication.Enabled = false;
            //CONSULTATIONS---------------
            if (!Auth.Usager.Permissions.Consultation)
            {
                // Missing the Consultation permission disables both the inventory lookup and the
                // search button.
                qbtnConsultationInventaire.Enabled = false; qbtnRecherche.Enabled = false;
            }
            //AJUSTEMENT---------------
            if (!Auth.Usager.Permissions.Ajustement) qbtnSynchroniserEnLigne.Enabled = false;
            //CODES---------------
            if (!Auth.Usager.Permissions.Ajustement && !Auth.Usager.Permissions.CreationCodes) qbtnCreationEnsemble.Enabled = false;
            //CREER CODE ----------------
            if (!Auth.Usager.Permissions.CreationCodes) qbtnCreationRapide.Enabled = false;
            //CREATION PRODUIT--------------------
            if (!Auth.Usager.Permissions.EntreeDesDonnees) qbtnCreationInventaire.Enabled = false;
            //Bon Requisition----------------------
            if (!Auth.Usager.Permissions.BonRequisition) qBtnRequisition.Enabled = false;
            //Bon REtour Client----------------------
            if (!Auth.Usager.Permissions.BonRetourClient) qBtnRequisitionClient.Enabled = false;
            //Commande directe----------------------
            if (!Auth.Usager.Permissions.CommandeDirecte) qbtnCommande.Enabled = false;
            //Reception--------------------------
            if (!Auth.Usager.Permissions.Reception) { qbtnReception.Enabled = false; qbtnReception2.Enabled = false; }
            //PRISE INVENTAIRE--------------------------
            if (!Auth.Usager.Permissions.PriseInventaire) qitmPriseInv.Enabled = false;
            //TRANSFERT-------------
            if (!Auth.Usager.Permissions.TransfertsIntersuccursales)
            {
                // Missing the TransfertsIntersuccursales permission disables the inter-branch
                // transfer item.
                qitmTransfert.Enabled = false;
            }
            //CREATION PROCESSUS DE FABRICATION-------------
            if (!Auth.Usager.Permissions.CreationProcedesFabrication) qbtnCreationProcedeFabrication.Enabled = false;
            //SUIVI FABRICATIONS--------------
            if (!Auth.Usager.Permissions.TableauFabrication) qitmTableauFabrication.Enabled = false;
            //HISTORIQUE---------------
            if (!Auth.Usager.Permissions.RHistorique) qbtnHistorique.Enabled = false;
            //STATISTIQUE--------------
            if (!Auth.Usager.Permissions.RStatistique) qitmRapportVente.Enabled = false;
            //EXPORT--------------
            if (!Auth.Usager.Permissions.RGestion)
            {
                // Missing the RGestion permission disables both the management report and the raw
                // data export.
                qitmRapportGestion.Enabled = false;
                qitmDonneesBrutes.Enabled = false;
            }
            //INVENTAIRE--------------
            if (!Auth.Usager.Permissions.RInventaire && !Auth.Usager.Permissions.RAchats)
                qbtnRapportInv.Enabled = false;


            //PERMISSION COMPTABILITE-------------------------
            Permission.Comptabilite objPermComptable = Entites.Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(Auth.Usager.Id);

            //EMPLOYE--------------------
            if (!Auth.Usager.Permissions.Usagers && !Auth.Usager.Permissions.FicheEmploye)
            {
                // The employee button is disabled only when both Usagers and FicheEmploye are
                // false. Either permission alone keeps it enabled.
                qbtnEmploye.Enabled = false;
            }
            //INSCRIPTION CLIENT--------------
            if (!objPermComptable.InscriptionsClient) qitmInscriptionsClients.Enabled = false;
            //PAIEMENT CLIENTS----------------
            if (!objPermComptable.PaiementsClient) qitmPaiementsClients.Enabled = false;
            //ECART DE CAISSE------------
            if (!objPermComptable.EcartsCaisse) qitmEcartDeCaisse.Enabled = false;
            //RAPPORTS CLIENTS-------------
            if (!objPermComptable.RapportsClient) qitmRapportsClients.Enabled = false;
            //BALANCE DE CAISSE---------
            if (!objPermComptable.BalanceCaisse) qitmBalanceCaisse.Enabled = false;
            //TRANSFERT CLIENT------------
            if (!objPermComptable.TransfertGLClient) qitmTransfertClientAuGL.Enabled = false;
            //FICHE FOURNISSEUR---------
            if (!objPermComptable.FicheFournisseur) qbtnFournisseur.Enabled = false;
            //INSCRIPTION FOURNISSEURS-------------
            if (!objPermComptable.InscriptionsFournisseur)
            {
                // This and the nearby checks read objPermComptable, the accounting permission set
                // loaded from the database for this user Id. They do not read
                // Auth.Usager.Permissions. The three supplier entry items share the one
                // InscriptionsFournisseur flag.
                qitmFacturesFournisseurs.Enabled = false; qitmCreditFournisseur.Enabled = false; qitmInscriptionsFournisseur.Enabled = false;
            }
            //PAIEMENT FOURNISSEURS---------------
            if (!objPermComptable.PaiementsFournisseur) qitmPaiementsFournisseurs.Enabled = false;
            //PAIEMENT NON AUTORISE--------------
            if (!objPermComptable.AutoriserPmtAttente) qitmPmtFournisseurNonAutorise.Enabled = false;
            //CHEQUE--------------
            if (!objPermComptable.DepotsDirectChequesLot) qitmDepotDirectEtChequeFournisseur.Enabled = false;
            //INSTALLATION---------------
            if (!objPermComptable.GestionInstallation) qitmGestionInstallations.Enabled = false;
            //RAPPORTS FOURNISSEURS-------------
            if (!objPermComptable.RapportsFournisseur) qitmRapportsFournisseurs.Enabled = false;
            //TRANSFERT FOURNISSEURS------------
            if (!objPermComptable.TransfertGLFournisseur) qitmTransfertGrandLivreFournisseur.Enabled = false;
            //RAPPORTS COMPTABLES-------------
            if (!objPermComptable.RapportsFinanciers) qitmRapportComptabilite.Enabled = false;
            //RETENUE-----------
            if (!objPermComptable.RetenueContractuelle) qitmFacturerRetenue.Enabled = false;
            //TRANSACTION GROUPE-----------
            if (!objPermComptable.FacturationMultiTransaction) qitmFacturationMultiTransaction.Enabled = false;
            //GRAND LIVRE
            if (!objPermComptable.ComptabiliteGeneral)
            {
                // Without the accounting ComptabiliteGeneral flag, every general ledger item is
                // disabled: accounts, entries, taxes, terms, trial balance, reconciliation, period
                // closing and tax declaration.
                qitmComptesGL.Enabled = false;
                qitmEcrituresComptables.Enabled = false;
                qitmTaxes.Enabled = false;
                qitmTermesPaiement.Enabled = false;
                qitmBalanceVerification.Enabled = false;
                qitmConciliationBancaire.Enabled = false;
                qitmFermerPeriode.Enabled = false;
                qitmDeclarationTaxes.Enabled = false;
            }

            //GESTION ENTREPOT
            if (!Auth.Usager.Permissions.GestionEntrepot)
            {
                // The GestionEntrepot permission controls all nine warehouse items as a group.
                qitmLivraisonNonSorti.Enabled = false;
                qitmInventaire.Enabled = false;
                qitmBlRegroupe.Enabled = false;
                qitmGestionAgenda.Enabled = false;
                qitmListeTransferts.Enabled = false;
                qitmHoraireJourEntrepot.Enabled = false;
                qitmConsultationEntrepot.Enabled = false;
                qitmRetourMarchandise.Enabled = false;
                qitmGestionLocalisation.Enabled = false;
            }


            // Gestion ventes en ligne
            if (objP.EnLigne != Parametre.VentesEnLigne.parLeMarchand)
            {
                // These items are hidden unless EnLigne is parLeMarchand. qbtnSynchroniserEnLigne
                // can also be disabled earlier by the Ajustement permission, so it needs both
                // conditions to be usable.
                qbtnSynchroniserEnLigne.Visible = false;
                qitmParametrerNouveauProduit.Visible = false;
                qitmProduitsMarchand.Visible = false;
            }

            // Modification de la barre de titre
            if (RENSATIX.Entites.Parametre.GetNomSociete().ToUpper() == "RENSATIX_DEMO")
            {
                // For the demo company, the branch name is appended to the label's existing text.
                // Each call to this handler adds to it again. The name comparison uses ToUpper, so
                // the match ignores letter case.
                if (Langue.IsAnglais()) lblVersionDemo.Text = lblVersionDemo.Text + " | BRANCH : "; else lblVersionDemo.Text = lblVersionDemo.Text + " | SUCCURSALE : ";
                lblVersionDemo.Text = lblVersionDemo.Text + Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Auth.IdSuccursale);
            }
            else
            {
                // For any other company, the label text is replaced with a language-specific
                // prefix followed by the name of the current branch, Auth.IdSuccursale.
                if (Langue.IsAnglais()) lblVersionDemo.Text = "BRANCH : " + Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Auth.IdSuccursale); else lblVersionDemo.Text = "SUCCURSALE : " + Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Auth.IdSuccursale);
            }

            // InfoCompagnie is created separately from objP. The title is set only when its Nom is
            // not null, and is upper-cased.
            Parametre.InfoCompagnie info = new Parametre.InfoCompagnie();
            // When Nom is null, the window keeps its designer title. An empty Nom still produces
            // the prefix followed by an empty name.
            if (info.Nom != null) Text = "RENSATIX - " + info.Nom.ToUpper();


            // This code only ever shows the button, never hides it. Membership in group 9 is
            // enough on its own. Groups 5 or 11 also work, but only when the distributor module or
            // the distributed catalog module is active.
            if (GroupeUsager.IsExisteParId(9, Auth.Usager.Id)) btnProduitACommander.Visible = true;
            else if ((Entites.Singleton.GetInstance.GetModuleDistributeurActif || Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif) && (GroupeUsager.IsExisteParId(5, Auth.Usager.Id) || GroupeUsager.IsExisteParId(11, Auth.Usager.Id))) btnProduitACommander.Visible = true;

            // Only active branches are counted. With two branches whose statut is true, the count
            // is 2, which is greater than 1, so a member of group 2 sees the button. With one
            // active branch, the button keeps its designer visibility.
            if (GroupeUsager.IsExisteParId(2, Auth.Usager.Id) && Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut == true) > 1) btnProduitATransferer.Visible = true;

            //Gestion des transaction en attente
            frmLstTransac = new frmLstTransacMenuPrin(pnlTransaction);
            // The pending-transactions form receives pnlTransaction, which was hidden earlier in
            // this handler. The form becomes an MDI child of this window.
            frmLstTransac.MdiParent = this;

            //Gestion des control du menu principal 
            EvenementControle objControl = new EvenementControle(this);
            // These eleven inputs are the transaction filter controls. They are registered
            // together through an EvenementControle bound to this form.
            objControl.ActiverEntree(new Control[] { txtNumeroClient, txtVendeur, nudDernierMois, txtNoRef, rbBonVente, rbFacture, rbSoumission, rbTous, radNonTransfere, txtLivreA, chkAfficherTous });

            // The default month count comes from the settings. Assigning it to nudDernierMois
            // throws ArgumentOutOfRangeException if the value falls outside the control's Minimum
            // and Maximum.
            dernierMois = Parametre.GetDernierMoisParDefault();
            // chargementInitial is true only while the month count and the show-all box are
            // assigned. It is false again before the radio buttons are set below, so any handler
            // reading it sees those radio changes as ordinary ones.
            chargementInitial = true;
            nudDernierMois.Value = dernierMois;
            chkAfficherTous.Checked = false;
            chargementInitial = false;

            // This switch has no default branch. A TypeDeTransactionDefautAffichage value not
            // listed here leaves the radio buttons as they were.
            switch (objP.TypeDeTransactionDefaultAffichage)
            {
                case Parametre.TypeTransactionDefautAffichage.bonDeVente:
                    rbBonVente.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.factNonTransfere:
                    radNonTransfere.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.facture:
                    rbFacture.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.soumission:
                    rbSoumission.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.touteTransactions:
                    rbTous.Checked = true;
                    break;
            }

            //Affichage de la dernière réference utilisé
            lblDerniereRef.Text += " : " + Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDerniereReference();

            // Gestion des modules
            GererLesModules();

            //Enlevé les fonctions pour un client lite
            if (Auth.Usager.Licence == Usager.License.lite)
            {
                // On a lite license, this fixed list of buttons, tabs and separators is hidden. It
                // runs after GererLesModules and the permission checks, so these items stay hidden
                // whatever those set.
                qbtnCreationRapide.Visible = false;
                qbtnCreationInventaire.Visible = false;
                qBtnRequisition.Visible = false;
                qBtnRequisitionClient.Visible = false;
                qbtnCommande.Visible = false;
                qbtnRapportInv.Visible = false;
                qitmGestionAgenda.Visible = false;
                qitmTransfert.Visible = false;
                qbtnCreationEnsemble.Visible = false;
                // All three accounting tabs are hidden for lite users regardless of the accounting
                // mode chosen earlier.
                qRibbonFournisseur.ButtonVisible = false;
                qRibbonComptabilite.ButtonVisible = false;
                qrComptabilite.ButtonVisible = false;
                qitmListeTransferts.Visible = false;
                qbtnSolde.Visible = false;
                qbtnAppelDeService.Visible = false;
                qitmInscriptionsClients.Visible = false;
                qitmEcartDeCaisse.Visible = false;
                qitmBalanceCaisse.Visible = false;
                qitmRapportsClients.Visible = false;
                qitmRapportVente.Visible = false;
                qitmTransfertClientAuGL.Visible = false;
                qRibbonSeparator28.Visible = false;
                qRibbonSeparator1.Visible = false;
                qRibbonSeparator2.Visible = false;
                qbtnUsager.Visible = false;
                qbtnEmploye.Visible = false;
                qRibbonSeparator12.Visible = false;
                qbtnCategorie.Visible = false;
                qRibbonSeparator13.Visible = false;
                qbtnTransport.Visible = false;
                qbtnRabaisClient.Visible = false;
                qRibbonSeparator14.Visible = false;
                qbtnTable.Visible = false;
                qbtnImpressionInventaire.Visible = false;
                qBtnCreationLoc.Visible = false;
                qRibbonSeparator15.Visible = false;
                qAcombaX.Visible = false;
                qImporterProduit.Visible = false;
                qbtnSynchroniserEnLigne.Visible = false;

            }
            // When the distributor module is active, EDI billing is shown and the client pricing,
            // transport, order, return and installation items are hidden. Otherwise the client
            // requisition button is hidden, whatever its BonRetourClient permission.
            if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                qitmFacturationEDI.Visible = true;
                qbtnListeDePrix.Visible = false;
                qbtnEntentesDeTransport.Visible = false;
                qbtnCommandes.Visible = false;
                qitmListeRetour.Visible = false;
                qRibbonSeparator20.Visible = false;
                qitmSoumissionMultiple.Visible = false;
                qitmInstallation.Visible = false;
                qitmGestionInstallations.Visible = false;
            }
            else
            {
                qBtnRequisitionClient.Visible = false;
            }
            // The multi-transaction billing item is made visible only for four specific database
            // names. Whether it is usable still depends on the FacturationMultiTransaction
            // accounting flag checked earlier.
            if (Util.DatabaseLoggedOn == "demo_melvabex" || (Util.DatabaseLoggedOn == "melvabex"
                || Util.DatabaseLoggedOn == "pelvidex") || Util.DatabaseLoggedOn == "web_transac")
            {
                qitmFacturationMultiTransaction.Visible = true;
            }

            // Both branches assign Enabled, so the designer state never survives. Either the
            // FicheFournisseur accounting flag or the Administrator permission is enough.
            if (objPermComptable.FicheFournisseur || Auth.Usager.Permissions.Administrator)
            {
                qitmConfigurationCatalogueProduit.Enabled = true;
            }
            else
            {
                qitmConfigurationCatalogueProduit.Enabled = false;
            }

            // DesactiverFonctionsPourClientLitePos runs after the license, module and permission
            // steps above. Those steps do not overwrite whatever this call sets.
            DesactiverFonctionsPourClientLitePos();

            //Gestion du controle client
            using (var connexion = new Connexion(true))
            {
                // A Connexion created with true is opened only to read its Database name. The two
                // control items appear only for one specific database. The using block disposes
                // the connection right after this check.
                if (connexion.Database == "rensatixinc") { qitmCtrlClient.Visible = true; qitmCtrlRensatixCRM.Visible = true; }
            }
        }

        /// <summary>
        /// The form opens only when estUnique&lt;frmCategorie&gt;() returns true. Otherwise the
        /// click does nothing.
        /// </summary>
        private void qbtnCategorie_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmCategorie>())
            {
                // The cursor is set on before the form is built and set off only after Show
                // returns.
                Util.SetCurseurOn();
                frmCategorie frm = new frmCategorie(false);
                frm.MdiParent = this;
                // Every open MDI child is checked by its Name. Any child named frmHoraire is
                // restored to Normal so it is not left maximized while the new category form is
                // shown.
                foreach (Form objForm in MdiChildren)
                {
                    if (objForm.Name == "frmHoraire") objForm.WindowState = FormWindowState.Normal;
                }
                frm.Show();
                Util.SetCurseurOff();
            }
        }
    }
}
