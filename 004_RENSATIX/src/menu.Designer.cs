using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

// ReSharper disable LocalizableElement
namespace RENSATIX
{
    public partial class menu
    {
        /// <summary>
        /// Ouvre le rapport de l'inventaire.
        /// </summary>
        private void qbtnRapportInv_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmRapportInventaire>())
            {
                frmRapportInventaire newMDIChild = new frmRapportInventaire();
                newMDIChild.MdiParent = this;
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
                newMDIChild.Show();
            }
        }

        /// <summary>
        /// Ouvre la fenêtre du rapport des produits.
        /// </summary>
        private void qmiNouveautes_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmNouveautes>())
            {
                frmNouveautes newMDIChild = new frmNouveautes();
                newMDIChild.MdiParent = this;
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
                newMDIChild.Show();
            }
        }

        /// <summary>
        /// Importe des produits.
        /// </summary>
        private void qImporterProduit_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmImporterProduit>())
            {
                frmImporterProduit newMDIChild = new frmImporterProduit();
                newMDIChild.MdiParent = this;
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
                newMDIChild.Show();
            }
        }

        /// <summary>
        /// Ouvre le rapport de commande regroupée par entrepôt.
        /// </summary>
        private void qitmBlRegroupe_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmFeuilleDeRoute>())
            {
                frmFeuilleDeRoute newMDIChild = new frmFeuilleDeRoute();
                newMDIChild.MdiParent = this;
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
                newMDIChild.Show();
            }
        }

        /// <summary>
        /// Ouvre la gestion du livre d'horaire.
        /// </summary>
        private void qitmGestionAgenda_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmGestionAgenda>())
            {
                frmGestionAgenda newMDIChild = new frmGestionAgenda();
                newMDIChild.MdiParent = this;
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
                newMDIChild.Show();
            }
        }

        /// <summary>
        /// Ouvre la gestion des inventaires d'entrepôt.
        /// </summary>
        private void qitmInventaire_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmInventaireEntrepot>())
            {
                frmInventaireEntrepot newMDIChild = new frmInventaireEntrepot(null);
                newMDIChild.MdiParent = this;
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
                newMDIChild.Show();
            }
        }

        /// <summary>
        /// Ouvre la liste des statuts de transaction ajustement transfert.
        /// </summary>
        private void qitmListeTransferts_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmStatutsTransfert>())
            {
                frmStatutsTransfert newMDIChild = new frmStatutsTransfert();
                newMDIChild.MdiParent = this;
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
                newMDIChild.Show();
            }
        }

        /// <summary>
        /// Ouvre la fiche inventaire en mode consultation.
        /// </summary>
        private void qitmConsultationEntrepot_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            afficherInventaire(frmFicheInventaire.Mode.consultation);
        }

        private void qitmHoraireJourEntrepot_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            
        }

        /// <summary>
        /// Exécute le logiciel de mise à jour.
        /// </summary>
        private void qmiMiseAJour_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            try
            {
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + "Updater.exe");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Ouvre la gestion des livraisons non sortis.
        /// </summary>
        private void qitmLivraisonNonSorti_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmLivraisonNonSorti>())
            {
                frmLivraisonNonSorti newMDIChild = new frmLivraisonNonSorti();
                newMDIChild.MdiParent = this;
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
                newMDIChild.Show();
            }
        }

        /// <summary>
        /// Ouvre le rapport des commandes avec les produits et les quantités commandées pour chaque commandes.
        /// </summary>
        private void qbtnCommandes_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmRapportCommande2>())
            {
                frmRapportCommande2 newMDIChild = new frmRapportCommande2(true, 0);
                newMDIChild.MdiParent = this;
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
                newMDIChild.Show();
            }
        }

        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            if (pnlTransaction.Visible && !string.IsNullOrWhiteSpace(txtLivreA.Text))
            {
                txtNoRef.ResetText();
                Afficher();
            }
        }

        /// <summary>
        /// Ouvre la prise de l'inventaire.
        /// </summary>
        private void qitmPriseInv_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            Methodes.OuvrirApplicationWeb("PriseInventaire","PIApplicationBureau",Langue.IsAnglais() ? "Inventory audit" : "Prise de l'inventaire",this,false,true,"",true);
        }

        /// <summary>
        /// Ouvre la fenêtre du transfert.
        /// </summary>
        private void qitmTransfert_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmLivraison2>())
            {
                frmLivraison2 newMDIChild = new frmLivraison2(frmLivraison2.AppelePar.transfertDirect);
                newMDIChild.MdiParent = this;
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
                newMDIChild.Show();
            }
        }

        /// <summary>
        /// Ouvre la fenêtre des produits à commander.
        /// </summary>
        private void btnProduitACommander_Click(object sender, EventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();

            if (estUnique<frmProduitACommander>())
            {
                Cursor = Cursors.AppStarting;
                frmProduitACommander newMDIChild = new frmProduitACommander(false, frmProduitACommander.Mode.ACommander);
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                Cursor = Cursors.Default;
            }
        }

        private void nudDernierMois_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(nudDernierMois.Text))
                nudDernierMois.Value = 0;
        }

        /// <summary>
        /// Ouvre la gestion des données brutes des produits.
        /// </summary>
        private void qitmDonneesBrutes_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            frmDonneesBrutes newMDIChild = new frmDonneesBrutes();
            newMDIChild.MdiParent = this;
            newMDIChild.Show();
        }

        /// <summary>
        /// Affiche les produits à transférer.
        /// </summary>
        private void btnProduitATransferer_Click(object sender, EventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();

            if (estUnique<frmProduitACommander>())
            {
                frmProduitACommander newMDIChild = new frmProduitACommander(false, frmProduitACommander.Mode.ATransferer);
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
            }
        }

        /// <summary>
        /// Ouvre la liste de soumission avec la liste de prix en mode multiple.
        /// </summary>
        private void qitmSoumissionMultiple_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmProjetGestion>())
            {
                frmProjetGestion newMDIChild = new frmProjetGestion(frmProjetGestion.AppelePar.soumissionMultiple, 0, frmProjetGestion.ActionApresEnregistrement.aucun);
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// S'occupe des prises de rendez-vous pour l'installation.
        /// </summary>
        private void qitmInstallation_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmRechercheInstallation>())
            {
                frmRechercheInstallation newMDIChild = new frmRechercheInstallation { MdiParent = this };
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre le formulaire des retours de marchandises pour des factures annulées des clients.
        /// </summary>
        private void qitmRetourMarchandise_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            frmRetourStock newMDIChild = new frmRetourStock();
            newMDIChild.ShowDialog();
        }

        /// <summary>
        /// Ouvre le manuel d'utilisation.
        /// </summary>
        private void qmiManuel_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmFormation2>())
            {
                try
                {
                    frmFormation2 frmForm = new frmFormation2();
                    frmForm.Show();
                }
                catch (Exception)
                {
                    if (Langue.IsAnglais()) Process.Start(frmFormation2.GetLienAn);
                    else Process.Start(frmFormation2.GetLienFr);
                }
                foreach (Form frmHoraire in MdiChildren)
                {
                    if (frmHoraire.Name == "frmHoraire") frmHoraire.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre la gestion du réapprovisionnement.
        /// </summary>
        private void qitmRapportVente_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmStatistiqueVente2>())
            {
                frmStatistiqueVente2 newMDIChild = new frmStatistiqueVente2();
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre la gestion des produits retournés.
        /// </summary>
        private void qitmListeRetour_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmLstProduitsRetourne>())
            {
                frmLstProduitsRetourne newMDIChild = new frmLstProduitsRetourne();
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre la gestion des rapports de gestion des transactions. 
        /// </summary>
        private void qitmRapportGestion_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmRapportGestion2>())
            {
                frmRapportGestion2 newMDIChild = new frmRapportGestion2();
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre l'application de messagerie par défaut.
        /// </summary>
        private void qmiCourriel_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            string[] lignes = Methodes.LireFichierCourriel();
            if (string.IsNullOrWhiteSpace(lignes[0]))
            {
                string msg;
                if(Langue.IsAnglais())
                     msg = "Unable to open your email client without first setting it up in Rensatix. To do this, simply follow the instructions in the \"Select your email application used\" section of the window that will open after clicking the OK button.";
                else
                    msg = "Impossible d'ouvrir votre client de messagerie sans l'avoir au préalable configuré dans Rensatix. Pour ce faire, simplement suivre les instructions de la section \"Sélectionner votre application de messagerie utilisée\" de la fenêtre qui s'ouvrira après avoir cliqué sur le bouton OK.";
                MessageBox.Show(msg, "Attention");
                frmSysteme2 frm = new frmSysteme2(frmSysteme2.OngletOuverture.environnement);
                frm.ShowDialog();
                lignes = Methodes.LireFichierCourriel();
            }
            if (!string.IsNullOrWhiteSpace(lignes[0]))
            {
                try
                {
                    Process.Start(lignes[0]);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                }
            }
            else
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "The mail application was not specified. To use this feature you must specify an email application. To do this, head to the “Settings” menu, “System” button, “Environment” tab.";
                else
                    msg = "L'application de messagerie n'a pas été spécifiée. Pour utiliser cette fonction vous devez spécifier une application de messagerie. Pour ce faire, dirigez-vous vers le menu « Paramètre », bouton « Système », onglet « Environnement ».";
                MessageBox.Show(msg, "Attention");
            }
        }

        private void qmiWord_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            System.Diagnostics.ProcessStartInfo psInfo = new System.Diagnostics.ProcessStartInfo();
            Entites.Usager.Environnement e2 =
                Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(Auth.Usager.Id, true);
            string V =
                e2 == null || string.IsNullOrWhiteSpace(e2.RepertoireTraitementTexte)
                ? ""
                : e2?.RepertoireTraitementTexte ?? "";

            if (V.Trim() == "")
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Impossible to add this application, you must specify the directory path from the \"Settings\" menu, \"System\" button, \"Environment\" tab.";
                else
                    msg = "Impossible d'ouvrir l'application, vous devez spécifier le répertoire de votre application traitement de texte à partir du menu « Paramètre », bouton « Système », onglet « Environnement ».";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                psInfo.FileName = "WINWORD.EXE";
                psInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                try
                {
                    Process.Start(V);
                }
                catch { }
            }
        }

        private void qmiExcel_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            System.Diagnostics.ProcessStartInfo psInfo = new System.Diagnostics.ProcessStartInfo();
            Entites.Usager.Environnement e2 =
                Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(Auth.Usager.Id, true);
            string V =
                e2 == null || string.IsNullOrWhiteSpace(e2.RepertoireTableur) ? "" : e2?.RepertoireTableur ?? "";

            if (V.Trim() == "")
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Impossible to open Excel, you must specify the application path from the \"Settings\" menu, \"System\" button, \"Environment\" tab.";
                else
                    msg = "Impossible d'ouvrir Excel, vous devez spécifier le répertoire de l'application Excel à partir du menu « Paramètre », bouton « Système », onglet « Environnement ».";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                psInfo.FileName = "EXCEL.EXE";
                psInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                try
                {
                    Process.Start(V);
                }
                catch { }
            }
        }

        private void qmiCloud_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        { 
            System.Diagnostics.ProcessStartInfo psInfo = new System.Diagnostics.ProcessStartInfo();
            Entites.Usager.Environnement e2 =
                Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(Auth.Usager.Id, true);
            string V =
                e2 == null || string.IsNullOrWhiteSpace(e2.RepertoireNuage) ? "" : e2?.RepertoireNuage ?? "";
            
            psInfo.FileName = V;
            psInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                Process.Start(V);
            }
            catch { }

        }

        /// <summary>
        /// Ouvre le formulaire des comptes GL.
        /// </summary>
        private void qitmComptesGL_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmComptesGL>())
            {
                frmComptesGL newMDIChild = new frmComptesGL("");
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre le formulaire des taxes.
        /// </summary>
        private void qitmTaxes_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmTaxes>())
            {
                frmTaxes newMDIChild = new frmTaxes();
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre le formulaire des termes de paiement.
        /// </summary>
        private void qitmTermesPaiement_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmTermesPaiement>())
            {
                frmTermesPaiement newMDIChild = new frmTermesPaiement();
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre le formulaire des écritures comptables.
        /// </summary>
        private void qitmEcrituresComptables_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmEcritureComptable>())
            {
                frmEcritureComptable newMDIChild = new frmEcritureComptable("");
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre le formulaire des inscriptions clients.
        /// </summary>
        private void qitmInscriptionsClients_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmInscriptionClient>())
            {
                frmInscriptionClient newMDIChild = new frmInscriptionClient(0);
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre le formulaire des paiements clients.
        /// </summary>
        private void qitmPaiementsClients_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmPaiementClient>())
            {
                frmPaiementClient newMDIChild = new frmPaiementClient(0, "");
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre le formulaire des transferts des clients au grand livre.
        /// </summary>
        private void qitmTransfertClientAuGL_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmTransfertClient>())
            {
                frmTransfertClient newMDIChild = new frmTransfertClient();
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre l'application de synchronisation en ligne.
        /// </summary>
        private void qbtnSynchroniserEnLigne_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            string WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string Fichier = @"ShopifySync.exe";
            Process launcher = new Process();
            launcher.StartInfo.WorkingDirectory = WorkingDirectory;
            launcher.StartInfo.FileName = Fichier;
            launcher.StartInfo.Arguments = $"1 \"{Util.GetConnectionString()}\" {Convert.ToInt16(Langue.IsAnglais())} {Util.IdClientRensatix}";
            try
            {
                launcher.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Ouvre le formulaire de la balance de vérification.
        /// </summary>
        private void qitmBalanceVerification_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmBalanceVerification>())
            {
                frmBalanceVerification newMDIChild = new frmBalanceVerification(0);
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre les rapports des clients.
        /// </summary>
        private void qitmRapportsClients_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmRapportClient>())
            {
                frmRapportClient newMDIChild = new frmRapportClient(false);
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre la facture fournisseur.
        /// </summary>
        private void qitmFacturesFournisseurs_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            bool estSansEcran = true;
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is frmFactureFournisseur existingForm)
                {
                    estSansEcran = false;
                    existingForm.BasculerDeMode(FactureFournisseur.Type.facture);
                    existingForm.Focus();
                    if (existingForm.WindowState == FormWindowState.Minimized)
                        existingForm.WindowState = FormWindowState.Normal;
                    break;
                }
            }

            if (estSansEcran)
            {
                frmFactureFournisseur newMDIChild = new frmFactureFournisseur(FactureFournisseur.Type.facture);
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre la facture fournisseur de crédit.
        /// </summary>
        private void qitmCreditFournisseur_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            bool estSansEcran = true;
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is frmFactureFournisseur existingForm)
                {
                    estSansEcran = false;
                    existingForm.BasculerDeMode(FactureFournisseur.Type.credit);
                    existingForm.Focus();
                    if (existingForm.WindowState == FormWindowState.Minimized)
                        existingForm.WindowState = FormWindowState.Normal;
                    break;
                }
            }

            if (estSansEcran)
            {
                frmFactureFournisseur newMDIChild = new frmFactureFournisseur(FactureFournisseur.Type.credit);
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre les paiements des fournisseurs.
        /// </summary>
        private void qitmPaiementsFournisseurs_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmPaiementFournisseur>())
            {
                frmPaiementFournisseur newMDIChild = new frmPaiementFournisseur(0, "");
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre les paiements des fournisseurs non autorisés.
        /// </summary>
        private void qitmPmtFournisseurNonAutorise_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmPaiementFournisseurNonAutorise>())
            {
                frmPaiementFournisseurNonAutorise newMDIChild = new frmPaiementFournisseurNonAutorise();
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }

        }

        /// <summary>
        /// Ouvre les dépôts directs et chèques des fournisseurs.
        /// </summary>
        private void qitmDepotDirectEtChequeFournisseur_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmDepotsDirectsEtCheques>())
            {
                frmDepotsDirectsEtCheques newMDIChild = new frmDepotsDirectsEtCheques();
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Ouvre le transfert des fournisseurs au grand livre.
        /// </summary>
        private void qitmTransfertGrandLivreFournisseur_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            if (estUnique<frmTransfertFournisseur>())
            {
                frmTransfertFournisseur newMDIChild = new frmTransfertFournisseur();
                newMDIChild.MdiParent = this;
                newMDIChild.Show();
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Name == "frmHoraire") frm.WindowState = FormWindowState.Normal;
                }
            }
        }
    }
}
