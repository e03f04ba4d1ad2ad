/*
 * These are the ribbon and menu handlers of the main MDI form `menu`. Most handlers open a child
 * form, often only when `estUnique<T>()` returns true, wrap its construction between
 * `Util.SetCurseurOn` and `Util.SetCurseurOff`, and set any MDI child named "frmHoraire" back to
 * Normal before showing the new one. Several handlers hide the shared `pnlTransaction` panel and
 * the `frmLstTransac` form, which `qbtnFacturation` shows and page changes hide again. The file
 * also stores external executables per user as `Outil` records, launches or removes them through
 * `mnuApplication`, and checks divisions before a direct invoice. It also sets the notification
 * badge from the current notification count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Etiquettes;
using RENSATIX.Properties;

namespace RENSATIX
{
    public partial class menu : QRibbonForm
    {
        /// <summary>
        /// Ouvre le formulaire des clients
        /// </summary>
        private void qbtnFicheClient_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // `cree` stays true until an open `frmClient` is found, and it decides whether a new
            // client form has to be built.
            bool cree = true;

            // `Application.OpenForms` is searched, not only `MdiChildren`, so an existing
            // `frmClient` is reused wherever it is open. The first match ends the loop.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is frmClient)
                {
                    cree = false;
                    ((frmClient)frm).BasculerDeModule(frmClient.Module.client);
                    frm.Focus();
                    // Focus does not restore a minimized window, so a minimized form is also set
                    // back to Normal.
                    if (frm.WindowState == FormWindowState.Minimized)
                        frm.WindowState = FormWindowState.Normal;
                    break;
                }
            }

            if (cree)
            {
                Util.SetCurseurOn();
                // A new form starts in the client module with an empty string argument and no
                // action after saving.
                var frm = new frmClient(frmClient.Module.client, string.Empty, frmClient.ActionApresEnregistrement.aucun);
                frm.MdiParent = this;
                frm.Show();
                Util.SetCurseurOff();

                // Each MDI child named "frmHoraire" is put back to Normal state, undoing a
                // maximized or minimized state before the new child appears. The same loop follows
                // almost every form opened in this file.
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// All other forms are closed through `qmiFermerTout_ItemActivated` before exiting. It
        /// receives null for both arguments because that handler reads neither.
        /// </summary>
        private void qCompositeMenuItem2_ItemActivated(object sender, QCompositeEventArgs e)
        {
            qmiFermerTout_ItemActivated(null, null);
            Application.Exit();
        }

        private void qmiAPropos_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The about box has no MDI parent and is created only when `estUnique<frmAPropos>()`
            // returns true.
            if (estUnique<frmAPropos>())
            {
                var frmAPropos = new frmAPropos();
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }
                // `ShowDialog` blocks this handler until the about box is closed.
                frmAPropos.ShowDialog();
            }
        }

        private void qbtnEchantillon_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Without the `Echantillons` permission, activating the button does nothing and shows
            // no message.
            if (Auth.Usager.Permissions.Echantillons)
            {
                // The transaction panel and the transaction list are hidden before the samples
                // form opens, so they do not stay over it.
                this.pnlTransaction.Visible = false;
                this.frmLstTransac.Hide();

                if (estUnique<frmEchantillons>())
                {
                    Util.SetCurseurOn();
                    var frmEchantillons = new frmEchantillons(string.Empty);
                    frmEchantillons.MdiParent = this;
                    foreach (Form form in MdiChildren)
                    {
                        if (form.Name == "frmHoraire")
                            form.WindowState = FormWindowState.Normal;
                    }
                    frmEchantillons.Show();
                    Util.SetCurseurOff();
                }
            }
        }

        /// <summary>
        /// Événement devant ouvrir le formulaire des fournisseurs.
        /// </summary>
        private void qbtnFournisseur_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // There is no uniqueness check here, so each activation opens another supplier form.
            // It is called with 0, the fournisseur caller value and three false flags.
            var frm = new frmFournisseur(0, frmFournisseur.FenetreAppeler.fournisseur, false, false, false);
            frm.MdiParent = this;
            foreach (Form form in MdiChildren)
            {
                if (form.Name == "frmHoraire")
                    form.WindowState = FormWindowState.Normal;
            }
            frm.Show();
        }

        /// <summary>
        /// Gère l'affichage des tables du programme.
        /// </summary>
        private void qbtnTable_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The tables form opens with the `na` tab value and a false flag, once at most through
            // `estUnique`.
            if (estUnique<frmTablesDonnees>())
            {
                Util.SetCurseurOn();
                var frm = new frmTablesDonnees(frmTablesDonnees.Onglet.na, false);
                frm.MdiParent = this;
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }
                frm.Show();
                Util.SetCurseurOff();
            }
        }

        private void qbtnFournisseurService_ItemActivated(object sender, QCompositeEventArgs e)
        {
        }

        /// <summary>
        /// Affiche le panneau des transactions.
        /// </summary>
        private void qbtnFacturation_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // This only shows the panel. Other handlers here hide it again, as does
            // `qMenu_ActivePageChanged` whenever the active page is not `qrClient`.
            this.pnlTransaction.Visible = true;
        }

        private void qRibbonItem1_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The history form is opened at most once through `estUnique<frmHistorique>()`, with
            // the wait cursor around its construction.
            if (estUnique<frmHistorique>())
            {
                Util.SetCurseurOn();
                var frm = new frmHistorique();
                frm.MdiParent = this;
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }
                frm.Show();
                Util.SetCurseurOff();
            }
        }
        
        private void qbtnConsultationInventaire_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Both inventory buttons go through `afficherInventaire`, and they differ only by the
            // mode passed: consultation here, ajustement below.
            afficherInventaire(frmFicheInventaire.Mode.consultation);
        }

        private void qbtnAjustementInventaire_ItemActivated(object sender, QCompositeEventArgs e)
        {
            afficherInventaire(frmFicheInventaire.Mode.ajustement);
        }

        private void qbtnAjouter_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The dialog is limited to executables, and `FileName` is cleared so a previous choice
            // is not proposed again.
            openFileDialog1.Filter = "Fichiers exécutables (*.exe)|*.exe";
            openFileDialog1.FileName = "";
            openFileDialog1.Multiselect = false;
            var result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The selected path is split into name and directory, and both are stored
                // lowercase. For example, "C:\Tools\Calc.EXE" gives nom "calc.exe" and chemin
                // "c:\tools".
                string fichier = Path.GetFileName(openFileDialog1.FileName);
                string cheminApp = Path.GetDirectoryName(openFileDialog1.FileName);

                Outil outil = new Outil();
                outil.nom = fichier.ToLower();
                outil.chemin = cheminApp.ToLower();
                outil.icone = "";
                // The tool belongs to the signed-in user, and `btnApp_ItemActivated` later looks
                // it up by this id and the lowercase name.
                outil.usager = Auth.Usager.Id;

                // The record is saved with an empty icon before any menu entry is built.
                Outil.EnregistrerOutil(outil);


                // The icon is taken from the full path of the executable. A null result falls back
                // to `Resources.application` below.
                System.Drawing.Icon myIcon = ExtraireIcone(openFileDialog1.FileName);

                // `fichier` keeps the original casing for display, and only the ".exe" or ".EXE"
                // suffix is removed. For example, "Calc.EXE" becomes "Calc".
                fichier = fichier.Replace(".exe", "");
                fichier = fichier.Replace(".EXE", "");

                // A ribbon item is configured with the icon at 24 by 24, near alignment, vertical
                // direction and `btnApp_ItemActivated` as its handler.
                var rb = new QRibbonItem();
                if (myIcon != null)
                {
                    rb.Icon = myIcon;
                }
                else
                {
                    rb.Icon = Resources.application;
                }
                rb.ItemName = fichier;
                rb.Title = fichier;
                rb.Configuration.AlignmentHorizontal = QPartAlignment.Near;
                rb.Configuration.AlignmentVertical = QPartAlignment.Near;
                rb.Configuration.Direction = QPartDirection.Vertical;
                rb.Configuration.IconConfiguration.IconSize = new Size(24, 24);
                rb.ItemActivated += btnApp_ItemActivated;
                // The display name is added to `mnuApplication`, the menu that `qbtnEnlever` shows
                // to pick an application to remove.
                mnuApplication.Items.Add(fichier);
            }
        }

        private void btnApp_ItemActivated(object sender, QCompositeEventArgs e)
        {
            try
            {
                // The sender's `ItemName` plus ".exe", lowercased, matches the name stored by
                // `qbtnAjouter`. For example, "Calc" becomes "calc.exe".
                string fichier = ((QCompositeMenuItem)sender).ItemName + ".exe";
                fichier = fichier.ToLower();

                // The stored tool is fetched by the current user's id and that name, to get its
                // directory.
                Outil outil = Outil.GetApplication(Auth.Usager.Id, fichier);

                var info = new ProcessStartInfo();
                // The launch path is rebuilt from the stored directory and name joined by a
                // backslash, for example "c:\tools\calc.exe".
                fichier = outil.chemin + "\\" + outil.nom;
                info.FileName = fichier;
                info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                Process.Start(fichier);
            }
            catch (Exception ex)
            {
                // Any exception from the cast, the lookup or the launch is shown only as its
                // message.
                MessageBox.Show(ex.Message);
            }
        }

        private void qbtnFactureDirecte_ItemActivated(object sender, QCompositeEventArgs e)
        {
            this.pnlTransaction.Visible = false;
            this.frmLstTransac.Hide();

            // A user with no sales rep number cannot create a direct invoice. The warning is in
            // English or French depending on `Langue.IsAnglais()`.
            if (String.IsNullOrWhiteSpace(Auth.Usager.NoVendeur))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "you are not a sales rep.";
                else
                    message = "Vous n'êtes pas un vendeur";

                MessageBox.Show(message, "Attention");
            }
            else
            {
                // The client is confirmed in a modal dialog, given `NoClientAcomba` from the
                // shared parameters.
                frmConfirmerClient frmConfirmer = new frmConfirmerClient(Entites.Singleton.GetInstance.Parametre.NoClientAcomba);
                frmConfirmer.ShowDialog();

                // A null `ClientSelectionne` means no client was chosen, and nothing more happens.
                if (frmConfirmer.ClientSelectionne != null)
                {
                    List<Usager.Division> lstDivUser = null;
                    // Parameters are read again here, and the division check runs only when
                    // `FacturationParDivision` is set.
                    Parametre parametre = new Parametre(null, null, true);
                    if (parametre.FacturationParDivision)
                    {
                        // These are the divisions assigned to the signed-in user. They are
                        // compared by `IdDivision` with the client's divisions.
                        lstDivUser = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id, null, null, true);

                        // Vérifier si toutes les divisions du client qui font partie de la liste des 
                        // divisions de l'utilisateur
                        bool autorisation = false;
                        List<Comptabilite.Client.Division> lstDivClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstDivisionsParClient(frmConfirmer.ClientSelectionne.IdClient, null, null);
                        // One shared division is enough to authorize. For example, user divisions
                        // {1, 3} and client divisions {2, 3} pass at 3, while client {2} is
                        // refused.
                        foreach (Comptabilite.Client.Division div_client in lstDivClient)
                        {                            
                            if (lstDivUser.Exists(d=>d.IdDivision==div_client.IdDivision))
                            {
                                autorisation = true;
                                break;
                            }
                        }

                        // A client with no division at all is authorized, so the check only
                        // restricts clients that have divisions.
                        if (lstDivClient.Count == 0)
                            autorisation = true;

                        if (!autorisation)
                        {
                            // Division names come from the display list. A client division missing
                            // from that list is skipped and does not appear in the message.
                            List<RENSATIX.Entites.Division> lstDivisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);

                            string str_div = String.Empty;
                            // The names are joined with ", " after the first, for example "Nord,
                            // Sud". The result is empty if none are found.
                            lstDivClient.ForEach(d =>
                            {
                                RENSATIX.Entites.Division div = lstDivisions.Find(dd => dd.IdDivision == d.IdDivision);
                                if (div == null)
                                    return;
                                if (String.IsNullOrWhiteSpace(str_div))
                                    str_div = div.Nom;
                                else
                                    str_div = $"{str_div}, {div.Nom}";
                            });

                            string message;
                            if (Langue.IsAnglais())
                                message = $"You are not allowed to generate new transactions for this customer because it is not part of your division. Customer Division : {str_div}";
                            else
                                message = $"Vous n'êtes pas autorisé à générer de nouvelles transactions pour ce client car il ne fait pas partie de votre division. Division du client : {str_div}";

                            MessageBox.Show(message, "Attention");

                            // Returning here leaves without opening any transaction form.
                            return;
                        }
                    }

                    // The direct-invoice form opens for the selected client id with 0 as its last
                    // argument. There is no uniqueness check, so several can be open.
                    frmTransaction2 frmTransaction = new frmTransaction2(Transaction.TypeDeTransaction.factureDirecte, frmConfirmer.ClientSelectionne.IdClient, 0);
                    frmTransaction.MdiParent = this;
                    foreach (Form form in MdiChildren)
                    {
                        if (form.Name == "frmHoraire")
                            form.WindowState = FormWindowState.Normal;
                    }
                    frmTransaction.Show();
                }
            }            
        }

        private void qbtnRabaisClient_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmRabais2>())
            {
                Util.SetCurseurOn();
                var frm = new frmRabais2();
                frm.MdiParent = this;
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }
                frm.Show();
                Util.SetCurseurOff();
            }
        }

        private void qmiFermerTout_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Forms are first copied to a list, because closing a form removes it from
            // `Application.OpenForms` while that collection is being enumerated.
            List<Form> lstFrm = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                // Only the main `menu` form itself is kept open, and every other open form, modal
                // or MDI, is closed.
                if (!(form is menu))
                {
                    lstFrm.Add(form);
                }
            }

            foreach (Form form in lstFrm)
            {
                form.Close();
            }
        }

        private void qbtnTransport_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The transport form follows the usual pattern but without changing the cursor.
            if (estUnique<frmProvisionTransport>())
            {
                var frm = new frmProvisionTransport();
                frm.MdiParent = this;
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }
                frm.Show();
            }
        }

        private void qbtnEnlever_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The application menu pops up at the current mouse position, so the user can pick an
            // entry to remove.
            mnuApplication.Show(Control.MousePosition.X, Control.MousePosition.Y);
        }

        private void mnuApplication_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // The clicked item is formatted to text, and `AppendLine` adds a line break that the
            // later `Trim` calls remove before comparing.
            sb.AppendFormat("{0}", e.ClickedItem);
            sb.AppendLine();
            mnuApplication.Hide();
            // The "Annuler" and "Cancel" entries only close the menu. Any other entry text is
            // passed to `enlever`.
            if (sb.ToString().Trim() != "Annuler" && sb.ToString().Trim() != "Cancel")
            {
                enlever(sb.ToString().Trim());
            }
        }

        private void qbtnAppelService_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Without the `AppelDeService` permission, nothing opens and no message is shown.
            if (Auth.Usager.Permissions.AppelDeService)
            {
                if (estUnique<frmAppelService>())
                {
                    Util.SetCurseurOn();
                    
                    // Only the transaction panel is hidden here, inside the uniqueness check, so
                    // it stays visible if the form is not created.
                    this.pnlTransaction.Visible = false;

                    var frm = new frmAppelService();
                    frm.MdiParent = this;
                    foreach (Form form in MdiChildren)
                    {
                        if (form.Name == "frmHoraire")
                            form.WindowState = FormWindowState.Normal;
                    }
                    frm.Show();
                    Util.SetCurseurOff();
                }
            }
        }

        private void qBtnRequisition_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Requisitions need the `BonRequisition` permission, and then open at most once
            // through `estUnique`.
            if (Auth.Usager.Permissions.BonRequisition)
            {
                if (estUnique<frmRequisition2>())
                {
                    frmRequisition2 frm = new frmRequisition2();
                    frm.MdiParent = this;
                    foreach (Form form in MdiChildren)
                    {
                        if (form.Name == "frmHoraire")
                            form.WindowState = FormWindowState.Normal;
                    }
                    frm.Show();
                }
            }
        }

        private void qCommande_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The purchase order form has no uniqueness check, so each activation opens another
            // instance.
            var frmCommande = new frmBonDeCommande();
            frmCommande.MdiParent = this;
            foreach (Form form in MdiChildren)
            {
                if (form.Name == "frmHoraire")
                    form.WindowState = FormWindowState.Normal;
            }
            frmCommande.Show();
        }
        
        private void btnNotification_Click(object sender, EventArgs e)
        {
            // Rafraichit automatiquement les notifications, peu importe où on est dans e logiciel.
            List<Notification> lstNotification = Entites.Singleton.GetInstance.GetDatabase.GetNotification.RafraichirNotification(string.Empty, 0, true);

            // When the list is null, the badge image is left as it was, but the notification form
            // below still receives the null list.
            if (lstNotification != null)
            {
                // Ten or more notifications all show the same `Notif10` image, used here through a
                // new `Bitmap` copy. For example, 12 and 10 both show `Notif10`.
                if (lstNotification.Count >= 10)
                {
                    Bitmap b10 = new Bitmap(Resources.Notif10);
                    btnNotification.Image = b10;
                }
                else
                {
                    Bitmap bmp;
                    // Counts 1 to 9 pick the matching image. Zero falls to the default `Notif0`,
                    // since a negative count cannot come from `List.Count`.
                    switch (lstNotification.Count)
                    {
                        case 1:
                            bmp = Resources.Notif1;
                            break;
                        case 2:
                            bmp = Resources.Notif2;
                            break;
                        case 3:
                            bmp = Resources.Notif3;
                            break;
                        case 4:
                            bmp = Resources.Notif4;
                            break;
                        case 5:
                            bmp = Resources.Notif5;
                            break;
                        case 6:
                            bmp = Resources.Notif6;
                            break;
                        case 7:
                            bmp = Resources.Notif7;
                            break;
                        case 8:
                            bmp = Resources.Notif8;
                            break;
                        case 9:
                            bmp = Resources.Notif9;
                            break;
                        default:
                            bmp = Resources.Notif0;
                            break;
                    }
                    btnNotification.Image = bmp;
                }
            }

            // The transaction panel is hidden whether or not the notification form ends up being
            // shown.
            this.pnlTransaction.Visible = false;

            // The form is built and given the list, this menu and the badge button before the
            // uniqueness check runs.
            var frmNotif = new frmNotification(lstNotification, this, btnNotification);
            frmNotif.MdiParent = this;

            foreach (Form form in MdiChildren)
            {
                if (form.Name == "frmHoraire")
                    form.WindowState = FormWindowState.Normal;
            }

            // The new instance is shown only when `estUnique<frmNotification>()` returns true.
            // Otherwise it is not shown.
            if (estUnique<frmNotification>())
                frmNotif.Show();
        }

        private void qbtnImpressionInventaire_ItemActivated_1(object sender, QCompositeEventArgs e)
        {
            // The wait cursor is set before the check and cleared after it, so it is reset whether
            // or not a label form opens.
            Util.SetCurseurOn();
            DateTime date = DateTime.Now;

            if (estUnique<frmModeleEtiquette>())
            {
                var frm = new frmModeleEtiquette();

                frm.MdiParent = this;
                // Fermer le form d'heures pour mettre les nouveaux au premier plan.
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }

                frm.Show();
            }

            Util.SetCurseurOff();
        }

        private void qbtnCreationRapide_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmCreationRapide>())
            {
                // The quick creation form is opened at most once and shown as an MDI child.
                var frm = new frmCreationRapide();

                frm.MdiParent = this;
                // Fermer le form d'heures pour mettre les nouveaux au premier plan.
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }

                frm.Show();
            }
        }

        private void qbtnCreationInventaire_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmEntreeDesDonnees>())
            {
                // The data entry form for inventory creation is opened at most once through
                // `estUnique<frmEntreeDesDonnees>()`.
                var frm = new frmEntreeDesDonnees();

                frm.MdiParent = this;
                // Fermer le form d'heures pour mettre les nouveaux au premier plan.
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }

                frm.Show();
            }
        }

        private void qBtnCreationLoc_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmLocalisation>())
            {
                // The location form follows the same uniqueness and MDI pattern as the other
                // creation buttons.
                var frmLoc = new frmLocalisation();

                frmLoc.MdiParent = this;
                // Fermer le form d'heures pour mettre les nouveaux au premier plan.
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }

                frmLoc.Show();
            }
        }

        private void qReception_ItemActivated(object sender, QCompositeEventArgs e)
        {

            if (estUnique<frmReception>())
            {
                // The reception form is created only when no other one is reported by
                // `estUnique<frmReception>()`.
                var frm = new frmReception();

                frm.MdiParent = this;
                // Fermer le form d'heures pour mettre les nouveaux au premier plan.
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }

                frm.Show();
            }

        }

        private void qMenu_ActivePageChanged(object sender, QTabPageChangeEventArgs e)
        {
            // The inventory launch bar host is made visible on every page change, whatever page
            // becomes active.
            this.qRibbonLaunchBarHostInv.Configuration.Visible = QTristateBool.True;
            // Leaving the `qrClient` page hides the transaction panel and list. `frmLstTransac` is
            // checked for null first.
            if (this.qMenu.ActiveTabPage != this.qrClient)
            {
                this.pnlTransaction.Visible = false;
                if (this.frmLstTransac != null)
                    this.frmLstTransac.Hide();
            }
        }

        private void qbtnPayableFS_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmPayableFournService2>())
            {
                // The service supplier payables form is opened once at most as an MDI child.
                var frmPaieFS = new frmPayableFournService2();

                frmPaieFS.MdiParent = this;
                // Fermer le form d'heures pour mettre les nouveaux au premier plan.
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }

                frmPaieFS.Show();
            }
        }

        private void qbtnListeFacture_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The invoice list report opens as a modal dialog with no MDI parent.
            // La liste et le journal prennent les factures non transférées jusqu'à leur date : le jour de l'impression.
            var frm = new frmImpressionDialog(frmImpressionDialog.quelRapport.ListeFactures, "Liste des factures", null, DateTime.Today);
            frm.ShowDialog();
        }

        private void qbtnPayableFournisseur_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmPayableFourn>())
            {
                // The supplier payables form uses the same uniqueness check and MDI pattern as the
                // service version above.
                var frmPaie = new frmPayableFourn();
                    
                frmPaie.MdiParent = this;
                // Fermer le form d'heures pour mettre les nouveaux au premier plan.
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }
                
                frmPaie.Show();
            }
        }

        private void qbtnJournalVente_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The sales journal uses the same modal print dialog as the invoice list, with today's
            // date and no MDI parent.
            var frm = new frmImpressionDialog(frmImpressionDialog.quelRapport.JournalVentes, "Journal des ventes", null, DateTime.Today);
            frm.ShowDialog();
        }

        private void btnListePrix_ItemActivated(object sender, QCompositeEventArgs e)
        {
            this.pnlTransaction.Visible = false;
            this.frmLstTransac.Hide();
            // The parameters choose between opening a file from a directory and showing the
            // internal price list form.
            Parametre parametre = new Parametre(null, null, true);
            if (parametre.ListePrixModeRepertoire)
            {
                 OpenFileDialog OFD = new OpenFileDialog();
                OFD.Title = "Liste de prix";
                // An empty filter allows any file type, and browsing starts in
                // `RepertoireListeDePrix`.
                OFD.Filter = "";
                OFD.InitialDirectory = parametre.RepertoireListeDePrix;
                if (OFD.ShowDialog() == DialogResult.OK)
                {
                    // Get the path of specified file
                    string filePath = OFD.FileName;
                    // The chosen file path is handed to a new `Process` as the file name to start.
                    Process processus = new Process();
                    processus.StartInfo = new ProcessStartInfo(filePath);
                    processus.Start();
                }
            }
            else
            {
                // Without directory mode, the internal price list form opens at most once, with
                // the wait cursor around its construction.
                if (estUnique<frmListeDePrix>())
                {
                    Util.SetCurseurOn();
                    var frm = new frmListeDePrix();
                    frm.MdiParent = this;
                    foreach (Form form in MdiChildren)
                    {
                        if (form.Name == "frmHoraire")
                            form.WindowState = FormWindowState.Normal;
                    }
                    frm.Show();
                    Util.SetCurseurOff();
                }
            }
        }


        private void btnListeEntente_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The transaction panel and list are hidden before the agreements list opens, even
            // when `estUnique` prevents a new one.
            this.pnlTransaction.Visible = false;
            this.frmLstTransac.Hide();
            if (estUnique<frmListeEntentes>())
            {
                frmListeEntentes frm = new frmListeEntentes();

                frm.MdiParent = this;
                // Fermer le form d'heures pour mettre les nouveaux au premier plan.
                foreach (Form form in MdiChildren)
                {
                    if (form.Name == "frmHoraire")
                        form.WindowState = FormWindowState.Normal;
                }

                frm.Show();
            }

        }
    }
}
