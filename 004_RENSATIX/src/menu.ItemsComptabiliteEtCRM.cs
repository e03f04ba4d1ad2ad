/*
 * Ribbon and menu handlers of the main MDI window that open accounting, supplier, CRM, product and
 * support screens. Most handlers follow one sequence. They pass an estUnique<T>() check for the
 * screen type, build the form, make this window its MdiParent, set any MDI child named
 * "frmHoraire" back to Normal and show the form. Some handlers search Application.OpenForms for a
 * supplier-invoice or client window instead. They switch the window they find to the requested
 * mode and bring it forward, creating a new one only when none exists. Others start external
 * processes, open web pages through Methodes.OuvrirApplicationWeb, or save a user-chosen
 * executable to the database and add it to two menus. The handlers share fields of the menu form
 * such as pnlTransaction, frmLstTransac, openFileDialog1, qmiApplications, mnuApplication and the
 * chargementInitial flag.
 */
using Interfaces;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.CRM;
using RENSATIX.CRM.Dashboard;
using RENSATIX.Ensemble_produits;
using RENSATIX.Entites;
using RENSATIX.Solvaria_Regroupement;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class menu : QRibbonForm
    {
        /// <summary>
        /// Opens the bank reconciliation form as an MDI child when estUnique&lt;T&gt;() returns
        /// true. Unlike most handlers here, it shows the form before setting the "frmHoraire" child
        /// back to Normal.
        /// </summary>
        private void qitmConciliationBancaire_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<Comptabilite.frmConciliationBancaire>())
            {
                var ecran = new Comptabilite.frmConciliationBancaire();
                ecran.MdiParent = this;
                ecran.Show();

                // Any MDI child whose Name is "frmHoraire" goes back to FormWindowState.Normal,
                // whether it was minimized or maximized. Children with other names keep their
                // state. The same loop recurs in most handlers below.
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Opens frmBalance2. MdiParent is set first, then the schedule child is restored, and only
        /// then is the form shown.
        /// </summary>
        private void qitmBalanceCaisse_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmBalance2>())
            {
                var ecran = new frmBalance2();
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Opens frmRapportComptabilite in its rapportsFinancier mode.
        /// qitmDeclarationTaxes_ItemActivated builds the same type in declarationTaxes mode, so
        /// both entries go through the same estUnique&lt;frmRapportComptabilite&gt;() test.
        /// </summary>
        private void qRibbonItem1_ItemActivated_2(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmRapportComptabilite>())
            {
                var ecran = new frmRapportComptabilite(frmRapportComptabilite.AppelePar.rapportsFinancier);
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Starts AnyDesk.exe from Environment.CurrentDirectory. That is the process working
        /// directory, which is not necessarily the folder of the running executable. Any exception
        /// from Process.Start, such as one for a missing file, is caught and shown in a message box
        /// titled "Error" instead of propagating.
        /// </summary>
        private void qmiAnyDesk_ItemActivated(object sender, QCompositeEventArgs e)
        {
            try
            {
                Process.Start(Environment.CurrentDirectory + "\\AnyDesk.exe");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error");
            }
        }


        /// <summary>
        /// Opens frmFermerPeriode using the standard sequence: guard, MDI parent, schedule restore,
        /// then Show.
        /// </summary>
        private void qitmFermerPeriode_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<Comptabilite.frmFermerPeriode>())
            {
                var ecran = new Comptabilite.frmFermerPeriode();
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Opens the supplier reports form as an MDI child with the standard sequence.
        /// </summary>
        private void qitmRapportsFournisseurs_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmRapportFournisseur>())
            {
                var ecran = new Comptabilite.frmRapportFournisseur();
                ecran.MdiParent = this;

                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Opens frmEcartCaisse with the constructor argument 0, restores the schedule child and
        /// then shows the form.
        /// </summary>
        private void qitmEcartDeCaisse_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmEcartCaisse>())
            {
                var ecran = new Comptabilite.frmEcartCaisse(0);
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Reuses the first frmFactureFournisseur found in Application.OpenForms, which lists every
        /// open form of the process, not only this window's MDI children. The found form is
        /// switched to FactureFournisseur.Type.inscription through BasculerDeMode, focused, and
        /// restored if minimized. The break stops the scan after the first match, and a new
        /// instance in inscription mode is created only when the scan finds none.
        /// </summary>
        private void qitmInscriptionsFournisseur_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Stays true only when the scan finds no frmFactureFournisseur. It decides between
            // reusing a window and creating one.
            bool CreerNouveau = true;

            foreach (Form item in System.Windows.Forms.Application.OpenForms)
            {
                if (item is frmFactureFournisseur)
                {
                    CreerNouveau = false;
                    ((frmFactureFournisseur)item).BasculerDeMode(FactureFournisseur.Type.inscription);
                    item.Focus();

                    // A minimized window is put back to Normal, but a maximized one is left
                    // maximized.
                    if (item.WindowState == FormWindowState.Minimized)
                        item.WindowState = FormWindowState.Normal;

                    break;
                }
            }

            if (CreerNouveau)
            {
                var ecran = new frmFactureFournisseur(FactureFournisseur.Type.inscription);
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }


        /// <summary>
        /// Opens frmCommandePoseur2 with zero for the numeric arguments, null for the third and
        /// Importer.sansQte, under the usual estUnique&lt;T&gt;() guard.
        /// </summary>
        private void qitmGestionInstallations_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmCommandePoseur2>())
            {
                frmCommandePoseur2 frmCmd = new frmCommandePoseur2(0, 0
                            , null, 0, frmCommandePoseurInstallation.Importer.sansQte, 0);

                frmCmd.MdiParent = this;

                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }

                frmCmd.Show();

            }

        }


        /// <summary>
        /// Lets the user pick one executable, saves it as an Outil record for the current user,
        /// then adds it to two menus. The filter label depends on the language. In English the
        /// filter becomes "Executable file (*.exe)|*.exe", which shows that label and lists only
        /// .exe files. Cancelling the dialog returns before anything is saved.
        /// </summary>
        private void qbtnAjouterApplication_ItemActivated(object sender, QCompositeEventArgs e)
        {
            string txtFile = Langue.IsAnglais() ? "Executable file" : "Fichier exécutable";

            // Définir le filtre pour les fichiers exécutables
            openFileDialog1.Filter = $@"{txtFile} (*.exe)|*.exe";
            openFileDialog1.Multiselect = false;

            // Afficher la boîte de dialogue de sélection de fichier
            if (openFileDialog1.ShowDialog().Equals(DialogResult.Cancel))
                return;

            // Obtenez le nom du fichier de l'application à ajouter
            string appName = Path.GetFileName(openFileDialog1.FileName);
            // For a selection such as C:\Tools\Notes.exe, appName is "Notes.exe" and dir is
            // "C:\Tools".
            string dir = Path.GetDirectoryName(openFileDialog1.FileName);

            //enregistrer en bd
            Outil outil = new Outil();
            // Name and folder are stored in lower case, so the record for the example holds
            // "notes.exe" and "c:\tools". The icon is an empty string and the owner is the
            // signed-in user's Id.
            outil.nom = appName.ToLower();
            outil.chemin = dir.ToLower();
            outil.icone = "";
            outil.usager = Auth.Usager.Id;

            // The record is saved before either menu changes, so an exception from
            // EnregistrerOutil leaves both menus as they were.
            Outil.EnregistrerOutil(outil);

            // Ajoutez le nom du fichier à la liste dans le ContextMenuStrip
            appName = appName.Replace(".exe", "");
            // Only the exact spellings ".exe" and ".EXE" are removed, and Replace removes every
            // occurrence rather than only the ending. "Notes.exe" gives the title "Notes", but
            // "Notes.Exe" keeps its extension.
            appName = appName.Replace(".EXE", "");

            // Créez un nouvel élément de menu pour l'application ajoutée
            QCompositeMenuItem qitm = new QCompositeMenuItem();
            // The trimmed name serves as both ItemName and Title, and btnApp_ItemActivated handles
            // activation of the new item.
            qitm.ItemName = appName;
            qitm.Title = appName;
            // The item is then inserted at index 5 of qmiApplications.ChildItems, after the first
            // five existing entries of that menu.
            qitm.ItemActivated += btnApp_ItemActivated;
            // Ajoutez l'élément au menu des applications
            qmiApplications.ChildItems.Insert(5, qitm);

            // The same trimmed name goes into mnuApplication, the context menu that
            // qbtnRetirerApplication_ItemActivated displays.
            this.mnuApplication.Items.Add(appName);
        }

        /// <summary>
        /// Only displays mnuApplication, which holds the names added by
        /// qbtnAjouterApplication_ItemActivated, at the cursor's screen coordinates.
        /// </summary>
        private void qbtnRetirerApplication_ItemActivated(object sender, QCompositeEventArgs e)
        {
            this.mnuApplication.Show(Control.MousePosition.X, Control.MousePosition.Y);
        }

        /// <summary>
        /// Opens the same window type as qRibbonItem1_ItemActivated_2, but in declarationTaxes
        /// mode.
        /// </summary>
        private void qitmDeclarationTaxes_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmRapportComptabilite>())
            {
                var ecran = new frmRapportComptabilite(frmRapportComptabilite.AppelePar.declarationTaxes);
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }

        }

        /// <summary>
        /// Reuses an open CRM.frmTableauDeBord if one exists and restores it to Maximized rather
        /// than Normal when it is minimized. A new dashboard is shown without MdiParent, so it is a
        /// top-level window outside this MDI container, and no schedule restore runs.
        /// </summary>
        private void qitmTableauDeBordCRM_ItemActivated(object sender, QCompositeEventArgs e)
        {
            bool CreerNouveau = true;

            foreach (Form item in System.Windows.Forms.Application.OpenForms)
            {
                if (item is CRM.frmTableauDeBord)
                {
                    CreerNouveau = false;
                    item.Focus();

                    if (item.WindowState == FormWindowState.Minimized)
                        item.WindowState = FormWindowState.Maximized;

                    break;
                }
            }

            if (CreerNouveau)
            {
                var ecran = new CRM.frmTableauDeBord();
                ecran.Show();
            }
        }

        /// <summary>
        /// Opens or reuses frmClient in its notesEtSuivis module. An existing frmClient is switched
        /// with BasculerDeModule instead of getting a second one, so this handler and the two below
        /// share one client window and only change its module.
        /// </summary>
        private void qitmNotesEtSuivisCRM_ItemActivated(object sender, QCompositeEventArgs e)
        {
            bool CreerNouveau = true;
            foreach (Form item in System.Windows.Forms.Application.OpenForms)
            {
                if (item is frmClient)
                {
                    CreerNouveau = false;
                    ((frmClient)item).BasculerDeModule(frmClient.Module.notesEtSuivis);
                    item.Focus();

                    if (item.WindowState == FormWindowState.Minimized)
                        item.WindowState = FormWindowState.Normal;

                    break;
                }
            }

            if (CreerNouveau)
            {
                // SetCurseurOn and SetCurseurOff surround the construction and display of
                // frmClient. The schedule child is restored only after the cursor has been reset.
                Util.SetCurseurOn();
                var ecran = new frmClient(frmClient.Module.notesEtSuivis, string.Empty, frmClient.ActionApresEnregistrement.aucun);
                ecran.MdiParent = this;
                ecran.Show();
                Util.SetCurseurOff();

                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Opens CRM.frmRappel, passing true and this menu form to its constructor. Here the loop
        /// restores MDI children named "frmRappel", not "frmHoraire".
        /// </summary>
        private void qitmRappelsCRM_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<CRM.frmRappel>())
            {
                var ecran = new CRM.frmRappel(true, this);
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmRappel")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Same reuse-or-create flow as the notes entry, using Module.transactionsEnCours.
        /// </summary>
        private void qitmTransactionEnCoursCRM_ItemActivated(object sender, QCompositeEventArgs e)
        {
            bool CreerNouveau = true;
            foreach (Form item in System.Windows.Forms.Application.OpenForms)
            {
                if (item is frmClient)
                {
                    CreerNouveau = false;
                    ((frmClient)item).BasculerDeModule(frmClient.Module.transactionsEnCours);
                    item.Focus();

                    if (item.WindowState == FormWindowState.Minimized)
                        item.WindowState = FormWindowState.Normal;

                    break;
                }
            }

            if (CreerNouveau)
            {
                Util.SetCurseurOn();
                var ecran = new frmClient(frmClient.Module.transactionsEnCours, string.Empty, frmClient.ActionApresEnregistrement.aucun);
                ecran.MdiParent = this;
                ecran.Show();
                Util.SetCurseurOff();
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
            }
        }
        /// <summary>
        /// Same reuse-or-create flow, using Module.listeAppelsDeService.
        /// </summary>
        private void qitmAppelsDeService_ItemActivated(object sender, QCompositeEventArgs e)
        {
            bool CreerNouveau = true;
            foreach (Form item in System.Windows.Forms.Application.OpenForms)
            {
                if (item is frmClient)
                {
                    CreerNouveau = false;
                    ((frmClient)item).BasculerDeModule(frmClient.Module.listeAppelsDeService);
                    item.Focus();

                    if (item.WindowState == FormWindowState.Minimized)
                        item.WindowState = FormWindowState.Normal;

                    break;
                }
            }

            if (CreerNouveau)
            {
                Util.SetCurseurOn();
                var ecran = new frmClient(frmClient.Module.listeAppelsDeService, string.Empty, frmClient.ActionApresEnregistrement.aucun);
                ecran.MdiParent = this;
                ecran.Show();
                Util.SetCurseurOff();
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Hides pnlTransaction and the frmLstTransac window before opening frmParametresCrm. The
        /// hiding happens only when estUnique&lt;frmParametresCrm&gt;() passes; otherwise both keep
        /// their current visibility.
        /// </summary>
        private void qRibbonParamCrm_ItemActivated(object sender, QCompositeEventArgs e)
        {

            if (estUnique<frmParametresCrm>())
            {
                pnlTransaction.Visible = false;
                frmLstTransac.Hide();
                frmParametresCrm ecran = new frmParametresCrm();
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        private void qitmHoraire_ItemActivated(object sender, QCompositeEventArgs e)
        {

        }

        /// <summary>
        /// Uses the same hide-then-open sequence as the CRM settings handler, but for frmActivite.
        /// </summary>
        private void qitmSuivisCRM_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmActivite>())
            {
                pnlTransaction.Visible = false;
                frmLstTransac.Hide();
                frmActivite frmActi = new frmActivite();
                frmActi.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                frmActi.Show();
            }

        }

        /// <summary>
        /// Runs when the splash screen closes. When AfficherMsgNouveautes(false) returns true, a
        /// news pop-up opens with ShowDialog, which blocks. The user must close it before
        /// GetRappelATraite starts. Task.Run then runs GetRappelATraite on a thread-pool thread
        /// without awaiting it, so an exception thrown there does not reach this handler.
        /// </summary>
        private void splashControl1_SplashClosed(object sender, EventArgs e)
        {
            if (Singleton.GetInstance.GetDatabase.GetUsager.AfficherMsgNouveautes(false))
            {
                frmNouveautesPopUp frmWelcome = new frmNouveautesPopUp();
                frmWelcome.ShowDialog();
            }

            Task.Run(() => { GetRappelATraite(); });

        }

        /// <summary>
        /// Opens frmControleRensatix as an MDI child without the schedule restore.
        /// qitmCtrlRensatixCRM_ItemActivated runs the same code.
        /// </summary>
        private void qitmCtrlClient_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmControleRensatix>())
            {
                frmControleRensatix frmCtrl = new frmControleRensatix();
                frmCtrl.MdiParent = this;
                frmCtrl.Show();


            }
        }

        private void qitmCtrlRensatixCRM_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmControleRensatix>())
            {
                frmControleRensatix frmCtrl = new frmControleRensatix();
                frmCtrl.MdiParent = this;
                frmCtrl.Show();
            }
        }


        /// <summary>
        /// There is no uniqueness check and no MdiParent, so each activation opens another
        /// top-level frmInventaireUpdate built with the argument 0.
        /// </summary>
        private void qUpdateInventaire_ItemActivated(object sender, QCompositeEventArgs e)
        {
            frmInventaireUpdate frminventre = new frmInventaireUpdate(0);
            frminventre.Show();
        }


        /// <summary>
        /// Opens frmParametreSolvaria. The state loop targets children named "frmParametreSolvaria"
        /// rather than the schedule.
        /// </summary>
        private void qParamSolvaria_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmParametreSolvaria>())
            {
                var ecran = new frmParametreSolvaria();
                ecran.MdiParent = this;

                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmParametreSolvaria")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Application.Restart shuts this instance down and starts a new instance of the program.
        /// Environment.Exit(0) then ends the current process with exit code 0.
        /// </summary>
        private void qmiChangerUtilisateur_ItemActivated(object sender, QCompositeEventArgs e)
        {
            //Redémarre la fenêtre Rensatix
            Application.Restart();
            Environment.Exit(0);
        }

        /// <summary>
        /// Opens frmForcerUpdate. The state loop targets children named "frmForcerUpdate".
        /// </summary>
        private void qSynchronisationUpdates_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmForcerUpdate>())
            {
                var ecran = new frmForcerUpdate();
                ecran.MdiParent = this;

                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmForcerUpdate")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Hands the support page address to Process.Start. A failure shows the exception message
        /// in a box titled "Error" or "Erreur" depending on the language.
        /// </summary>
        private void qmiFAQ_ItemActivated(object sender, QCompositeEventArgs e)
        {
            try
            {
                Process.Start("http://www.rensatix.example/support");

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
            }
        }

        /// <summary>
        /// Calls qmiManuel_ItemActivated with a null sender and null arguments, so that handler
        /// cannot rely on either.
        /// </summary>
        private void btnSupport_Click(object sender, EventArgs e)
        {
            this.qmiManuel_ItemActivated(null, null);
        }

        /// <summary>
        /// Opens frmCreationEnsemble. The loop targets children named "frmCreationEnsemble".
        /// </summary>
        private void qbtnCreationEnsemble_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmCreationEnsemble>())
            {
                var ecran = new frmCreationEnsemble();
                ecran.MdiParent = this;

                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmCreationEnsemble")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Disables nudDernierMois while the show-all box is checked and enables it when the box is
        /// cleared. The reload runs only when chargementInitial is false. Changing the box during
        /// initial loading therefore only toggles the enabled state; it does not clear txtNoRef or
        /// call Afficher.
        /// </summary>
        private void chkAfficherTous_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAfficherTous.Checked)
            {
                nudDernierMois.Enabled = false;
            }
            else
            {
                nudDernierMois.Enabled = true;
            }

            if (!chargementInitial)
            {
                txtNoRef.ResetText();
                Afficher();
            }
        }

        /// <summary>
        /// Opens frmSynchronisationNouveauxProduits with false as its constructor argument. The
        /// loop targets children with that same Name.
        /// </summary>
        private void qitmParametrerNouveauProduit_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmSynchronisationNouveauxProduits>())
            {
                var ecran = new frmSynchronisationNouveauxProduits(false);
                ecran.MdiParent = this;

                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmSynchronisationNouveauxProduits")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// There is no guard and no MdiParent, so each activation opens another top-level
        /// frmVisualiserImagesProduit.
        /// </summary>
        private void qitmVisualiserImagesProduit_ItemActivated(object sender, QCompositeEventArgs e)
        {
            var frm = new frmVisualiserImagesProduit();
            frm.Show();
        }

        /// <summary>
        /// Opens frmLicences with the standard guard, MDI parent, schedule restore and Show.
        /// </summary>
        private void qmiLicenceActives_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmLicences>())
            {
                frmLicences frm = new frmLicences();
                frm.MdiParent = this;

                foreach (Form fr in this.MdiChildren)
                {
                    if (fr.Name == "frmHoraire")
                        fr.WindowState = FormWindowState.Normal;
                }

                frm.Show();
            }
        }

        /// <summary>
        /// Opens frmFacturationEDI with the standard sequence.
        /// </summary>
        private void qitmFacturationEDI_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmFacturationEDI>())
            {
                var ecran = new frmFacturationEDI();
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Does nothing unless Auth.Usager.Permissions.BonRetourClient is true. No message is shown
        /// when the permission is missing.
        /// </summary>
        private void qBtnRequisitionClient_ItemActivated(object sender, QCompositeEventArgs e)
        {
            //C'est la même fenetre appelée pour les retours de la part des usagers seulement.
            if (Auth.Usager.Permissions.BonRetourClient)
            {
                if (estUnique<frmRequisitionFournisseur>())
                {
                    frmRequisitionFournisseur ecran = new frmRequisitionFournisseur();
                    ecran.MdiParent = this;
                    foreach (Form frm in this.MdiChildren)
                    {
                        if (frm.Name == "frmHoraire")
                            frm.WindowState = FormWindowState.Normal;
                    }
                    ecran.Show();
                }
            }
        }

        /// <summary>
        /// Opens frmApprobationProduitMarchand. The loop targets children with that same Name.
        /// </summary>
        private void qitmProduitsMarchand_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmApprobationProduitMarchand>())
            {
                var ecran = new frmApprobationProduitMarchand();
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmApprobationProduitMarchand")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Opens the Solvaria_Regroupement frmPaiementsShopify form, with its namespace written
        /// out, using the standard sequence.
        /// </summary>
        private void qitmPmtsShopifyRegroupement_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<Solvaria_Regroupement.frmPaiementsShopify>())
            {
                Solvaria_Regroupement.frmPaiementsShopify frmPmt = new Solvaria_Regroupement.frmPaiementsShopify();
                frmPmt.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                frmPmt.Show();
            }
        }

        /// <summary>
        /// Same body as qmiAnyDesk_ItemActivated: activating qmiApplications itself starts
        /// AnyDesk.exe from the working directory.
        /// </summary>
        private void qmiApplications_ItemActivated(object sender, QCompositeEventArgs e)
        {
            try
            {
                Process.Start(Environment.CurrentDirectory + "\\AnyDesk.exe");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// This form gets no MdiParent and opens with ShowDialog, so the menu window is blocked
        /// until the agreement form closes. The schedule restore runs before the dialog appears.
        /// </summary>
        private void qmiEntenteServiceRensatix_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmAProposEntenteServiceRensatix>())
            {
                frmAProposEntenteServiceRensatix frm = new frmAProposEntenteServiceRensatix(Usager.EntenteService.Type.rensatix);

                foreach (Form fr in this.MdiChildren)
                {
                    if (fr.Name == "frmHoraire")
                        fr.WindowState = FormWindowState.Normal;
                }
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens frmConfigurationCleActivation from the CatalalogueProduitFournisseur namespace
        /// with the standard sequence.
        /// </summary>
        private void qitmConfigurationCatalogueProduit_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<RENSATIX.CatalalogueProduitFournisseur.frmConfigurationCleActivation>())
            {
                var ecran = new RENSATIX.CatalalogueProduitFournisseur.frmConfigurationCleActivation();
                ecran.MdiParent = this;
                foreach (Form fr in this.MdiChildren)
                {
                    if (fr.Name == "frmHoraire")
                        fr.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Opens frmReception with the standard sequence; its restore loop has no braces.
        /// </summary>
        private void qbtnReception2_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmReception>())
            {
                frmReception frcRec = new frmReception();
                frcRec.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                frcRec.Show();
            }
        }

        /// <summary>
        /// There is no estUnique guard, so each activation opens another frmFournisseur in
        /// FenetreAppeler.employe mode, with 0 as its first argument and false for its three flags.
        /// </summary>
        private void qbtnEmploye_ItemActivated(object sender, QCompositeEventArgs e)
        {
            var ecran = new frmFournisseur(0, frmFournisseur.FenetreAppeler.employe, false, false, false);
            ecran.MdiParent = this;
            foreach (Form frm in this.MdiChildren)
            {
                if (frm.Name == "frmHoraire")
                    frm.WindowState = FormWindowState.Normal;
            }
            ecran.Show();
        }

        /// <summary>
        /// Hides the transaction panel and list, then opens the web page keyed
        /// "FeuilleDeTempsBureau" with a title in the user's language. The two web entries below
        /// pass the same flags but leave the transaction panel visible.
        /// </summary>
        private void qitmFeuilleDeTemps_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;

            frmLstTransac.Hide();

            Methodes.OuvrirApplicationWeb("Menu", "FeuilleDeTempsBureau", Langue.IsAnglais() ? "Time sheet" : "Feuille de temps", this, false, true, "", true);
        }

        private void qitmFacturerRetenue_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<Comptabilite.frmFacturerRetenueContractuelle>())
            {
                var ecran = new Comptabilite.frmFacturerRetenueContractuelle();
                ecran.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                ecran.Show();
            }
        }

        /// <summary>
        /// Opens the "SchedulerBureau" web page with a localized title.
        /// </summary>
        private void qbtnHoraireWeb_ItemActivated(object sender, QCompositeEventArgs e)
        {
            Methodes.OuvrirApplicationWeb("Menu", "SchedulerBureau", Langue.IsAnglais() ? "Schedule" : "Horaire", this, false, true, "", true);
        }

        /// <summary>
        /// Opens the "DashboardTransactionsBureau" web page with a localized title.
        /// </summary>
        private void qitmTableauBordTransactions_ItemActivated(object sender, QCompositeEventArgs e)
        {
            Methodes.OuvrirApplicationWeb("Menu", "DashboardTransactionsBureau", Langue.IsAnglais() ? "Transactions dashboard" : "Tableau de bord des transactions", this, false, true, "", true);
        }

        /// <summary>
        /// Opens frmInventaireEntrepot with a null constructor argument under the usual guard and
        /// schedule restore.
        /// </summary>
        private void qitmGestionLocalisation_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmInventaireEntrepot>())
            {
                frmInventaireEntrepot fr = new frmInventaireEntrepot(null);
                fr.MdiParent = this;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm.Name == "frmHoraire")
                        frm.WindowState = FormWindowState.Normal;
                }
                fr.Show();
            }
        }
    }
}
