/*
 * Ribbon and button handlers of the counter's main form, each opening one secondary window or
 * external target. Most handlers first hide the transaction panel and list, then ask for a PIN
 * through frmSaisirNip and check a permission or group membership of the selected user. When
 * access is granted, Auth.Usager is set to that user just before a modal dialog opens and reset to
 * null once it closes. Handlers that skip the PIN set Auth.Usager to the counter user instead.
 * Windows opened as MDI children first pass an estUnique check, and any child named frmHoraire is
 * restored to its normal window state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Http;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using Ionic.Zip;
using MySqlConnector;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CRM;
using RENSATIX.Entites;
using static RENSATIX.Entites.Usager.EntenteService;
using MailKit;
using MimeKit;
using CsvHelper.Configuration;
using CsvHelper;
using System.Diagnostics;
using System.Net.Mail;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using DevExpress.PivotGrid.PivotTable;
using DevExpress.XtraPivotGrid;

namespace RENSATIX
{
    public partial class menucomptoir : QRibbonForm
    {
        /// <summary>
        /// Opens warehouse inventory only for a PIN user holding GestionEntrepot. A cancelled PIN
        /// prompt leaves UsagerSelectionne null, and the handler returns without any message.
        /// </summary>
        private void qitmGestionLocalisation_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // The panel and list are hidden before the prompt, so they stay hidden even when
            // access is refused or the prompt is cancelled.
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            frmSaisirNip frmNip = new frmSaisirNip();
            frmNip.ShowDialog();
            if (frmNip.UsagerSelectionne == null) return;

            if (!frmNip.UsagerSelectionne.Permissions.GestionEntrepot)
            {
                string msg = "Access denied";
                // The message starts in English and switches to French whenever the interface
                // language is not English.
                if (!Langue.IsAnglais()) msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                // ShowDialog blocks, so Auth.Usager holds the PIN user only while the inventory
                // window is open. The reset to null runs after the window closes.
                Auth.Usager = frmNip.UsagerSelectionne;
                frmInventaireEntrepot frm = new frmInventaireEntrepot();
                frm.ShowDialog();
                Auth.Usager = null;
            }
        }

        /// Ouvrir la réception des produits
        private void qitmReception_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            frmSaisirNip frmNip = new frmSaisirNip();
            frmNip.ShowDialog();
            if (frmNip.UsagerSelectionne == null) return;

            // This follows the same PIN-and-permission pattern as the inventory handler, but
            // checks the Reception permission.
            if (!frmNip.UsagerSelectionne.Permissions.Reception)
            {
                string msg = "Access denied";
                if (!Langue.IsAnglais()) msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                Auth.Usager = frmNip.UsagerSelectionne;
                frmReception frm = new frmReception();
                frm.ShowDialog();
                Auth.Usager = null;
            }
        }

        /// <summary>
        /// No PIN is asked here. The counter's own user is placed in Auth.Usager for the settings
        /// dialog, which opens on its default tab.
        /// </summary>
        private void qitmParametre_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            Auth.Usager = Auth.UsagerComptoir;
            frmSysteme2 frmPar = new frmSysteme2(frmSysteme2.OngletOuverture.defaut);
            frmPar.ShowDialog();
            Auth.Usager = null;
        }

        /// <summary>
        /// Refreshes the notification list, picks a badge image from its count, then shows the
        /// notification window as an MDI child.
        /// </summary>
        private void btnNotification_Click(object sender, EventArgs e)
        {
            List<Notification> notifications = Singleton.GetInstance.GetDatabase.GetNotification.RafraichirNotificationMenuComptoir(string.Empty, 0, true);
            // If the refresh returns null, the button keeps its current image, and the null list
            // is still passed to the notification form.
            if (notifications != null)
            {
                // Every count above nine shares one image, so 14 notifications show the same badge
                // as 10. Counts 0 through 9 each map to their own resource.
                if (notifications.Count > 9)
                {
                    // This image is wrapped in a new Bitmap, while the switch cases below assign
                    // the resource directly.
                    Bitmap notif = new Bitmap(Properties.Resources.Notif10);
                    btnNotification.Image = notif;
                }
                else
                {
                    switch (notifications.Count)
                    {
                        case 0:
                            btnNotification.Image = Properties.Resources.Notif0;
                            break;

                        case 1:
                            btnNotification.Image = Properties.Resources.Notif1;
                            break;

                        case 2:
                            btnNotification.Image = Properties.Resources.Notif2;
                            break;

                        case 3:
                            btnNotification.Image = Properties.Resources.Notif3;
                            break;

                        case 4:
                            btnNotification.Image = Properties.Resources.Notif4;
                            break;

                        case 5:
                            btnNotification.Image = Properties.Resources.Notif5;
                            break;

                        case 6:
                            btnNotification.Image = Properties.Resources.Notif6;
                            break;

                        case 7:
                            btnNotification.Image = Properties.Resources.Notif7;
                            break;

                        case 8:
                            btnNotification.Image = Properties.Resources.Notif8;
                            break;

                        case 9:
                            btnNotification.Image = Properties.Resources.Notif9;
                            break;
                    }
                }
            }

            pnlTransaction.Visible = false;
            // The form is always constructed, but it is only shown when estUnique reports that no
            // notification window is already open.
            var frm = new frmNotification(notifications, this, btnNotification);
            frm.MdiParent = this;
            // Any MDI child named frmHoraire is returned to normal window state before the new
            // child appears. The same loop precedes several windows below.
            foreach (var item in MdiChildren)
            {
                if (item.Name == "frmHoraire")
                    item.WindowState = FormWindowState.Normal;
            }
            if (this.estUnique<frmNotification>())
                frm.Show();
        }

        private void qmiLicenceActives_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // When a licence window is already open, estUnique returns false and the handler does
            // nothing.
            if (this.estUnique<frmLicences>())
            {
                var frm = new frmLicences();
                frm.MdiParent = this;
                foreach (var item in MdiChildren)
                {
                    if (item.Name == "frmHoraire")
                        item.WindowState = FormWindowState.Normal;
                }
                frm.Show();
            }
        }

        private void qmiManuel_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (this.estUnique<frmFormation>())
            {
                // If creating or showing the training window throws, the handler instead launches
                // a link chosen by interface language through the shell.
                try
                {
                    var frm = new frmFormation2();
                    frm.Show();
                }
                catch (Exception)
                {
                    if (Langue.IsAnglais())
                        Process.Start(frmFormation2.GetLienAn);
                    else
                        Process.Start(frmFormation2.GetLienFr);
                }

                // This restore loop runs after either the window or the fallback link has opened.
                // If the fallback itself throws, the loop is skipped.
                foreach (var item in MdiChildren)
                {
                    if (item.Name == "frmHoraire")
                        item.WindowState = FormWindowState.Normal;
                }

            }
        }

        private void qmiApplications_ItemActivated(object sender, QCompositeEventArgs e)
        {
            try
            {
                // The path is built from the current working directory, which need not be the
                // application's folder. Any launch failure is shown with its exception message.
                Process.Start(Environment.CurrentDirectory + "\\AnyDesk.exe");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }
        private void qmiEntenteServiceRensatix_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (this.estUnique<frmAProposEntenteServiceRensatix>())
            {
                // The agreement window receives the service agreement type and is shown modally
                // rather than as an MDI child.
                var frm = new frmAProposEntenteServiceRensatix(Entites.Usager.EntenteService.Type.rensatix);
                foreach (var item in MdiChildren)
                {
                    if (item.Name == "frmHoraire")
                        item.WindowState = FormWindowState.Normal;
                }
                frm.ShowDialog();
            }
        }

        private void qmiFAQ_ItemActivated(object sender, QCompositeEventArgs e)
        {
            try
            {
                // The page is opened through the shell's default handler, and a failure is
                // reported in a message box.
                Process.Start("http://www.rensatix.example/support");
            }
            catch (Exception ex)
            {
                MessageBox.Show(Langue.IsAnglais() ? "Error" : "Erreur", ex.Message);
            }
        }

        /// <summary>
        /// Once the splash screen closes, the new-features popup is shown when
        /// AfficherMsgNouveautes(false) returns true. The counter user is set only for the popup's
        /// lifetime.
        /// </summary>
        private void splashControl1_SplashClosed(object sender, EventArgs e)
        {
            if (Singleton.GetInstance.GetDatabase.GetUsager.AfficherMsgNouveautes(false))
            {
                Auth.Usager = Auth.UsagerComptoir;
                var frmnouveaute = new frmNouveautesPopUp();
                frmnouveaute.ShowDialog();
                Auth.Usager = null;
            }
            // GetRappelATraite runs on a thread-pool thread after the popup, if any, has closed,
            // so the UI thread does not wait for it.
            Task.Run(new Action(() =>
            {
                this.GetRappelATraite();
            }));
        }

        private void qitmPaiementsClients_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            frmSaisirNip frmNip = new frmSaisirNip();
            frmNip.ShowDialog();
            if (frmNip.UsagerSelectionne == null) return;
            // Unlike the other PIN handlers, this one reads a separate accounting permission
            // record by user Id. A null record is treated the same as a refused PaiementsClient
            // flag.
            Entites.Permission.Comptabilite perm = Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(frmNip.UsagerSelectionne.Id);
            if (perm == null || !perm.PaiementsClient)
            {
                string msg = "Access denied";
                if (!Langue.IsAnglais()) msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                Auth.Usager = frmNip.UsagerSelectionne;
                frmPaiementClient frm = new frmPaiementClient(0, "");
                frm.ShowDialog();
                Auth.Usager = null;
            }
        }

        private void qitmListeTransferts_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            // Transfer statuses need no PIN. The counter user is set for the dialog, and
            // frmHoraire is restored first.
            Auth.Usager = Auth.UsagerComptoir;
            frmStatutsTransfert frm = new frmStatutsTransfert();
            foreach (var item in MdiChildren)
            {
                if (item.Name == "frmHoraire")
                    item.WindowState = FormWindowState.Normal;
            }
            frm.ShowDialog();
            Auth.Usager = null;
        }

        private void qitmTableauActivites_ItemActivated(object sender, QCompositeEventArgs e)
        {
            pnlTransaction.Visible = false;
            frmLstTransac.Hide();
            frmSaisirNip frmNip = new frmSaisirNip();
            frmNip.ShowDialog();
            // Any user who enters a PIN gets the activity board, because no permission or group is
            // checked.
            if (frmNip.UsagerSelectionne == null) return;
            Auth.Usager = frmNip.UsagerSelectionne;
            frmActivite frm = new frmActivite();
            frm.ShowDialog();
            Auth.Usager = null;
        }

        private void btnProduitACommander_Click(object sender, EventArgs e)
        {
            frmSaisirNip frmNip = new frmSaisirNip();
            frmNip.ShowDialog();
            if (frmNip.UsagerSelectionne == null) return;
            // Access is granted when the PIN user belongs to group 1 or group 9. When the
            // distributor module is active, group 5 or group 11 is also accepted.
            bool isAdmin = GroupeUsager.IsExisteParId(1, frmNip.UsagerSelectionne.Id);
            bool isResponsableInventaire = GroupeUsager.IsExisteParId(9, frmNip.UsagerSelectionne.Id);
            bool isDistributeur = false;
            // With the distributor module off, isDistributeur stays false and groups 5 and 11 are
            // never queried.
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                isDistributeur = GroupeUsager.IsExisteParId(5, frmNip.UsagerSelectionne.Id);
                // Group 11 is queried only when group 5 did not match.
                if( !isDistributeur) isDistributeur = GroupeUsager.IsExisteParId(11, frmNip.UsagerSelectionne.Id);
            }
            
            if (!isAdmin && !isResponsableInventaire && !isDistributeur)
            {
                String msg = "Vous ne disposez pas des autorisations requises pour accéder cette fenêtre";
                if (Langue.IsAnglais()) msg = "You do not have the required permissions to access this feature";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                Auth.Usager = frmNip.UsagerSelectionne;
                // The AppStarting cursor stays on this form while the modal window is open and
                // returns to default after it closes.
                this.Cursor = Cursors.AppStarting;
                frmProduitACommander frm = new frmProduitACommander(false, frmProduitACommander.Mode.ACommander, true);
                frm.ShowDialog();
                this.Cursor = Cursors.Default;
                Auth.Usager = null;
            }
        }

        private void qitmHoraireWeb_ItemActivated(object sender, QCompositeEventArgs e)
        {
            frmSaisirNip frmNip = new frmSaisirNip();
            frmNip.ShowDialog();
            if (frmNip.UsagerSelectionne == null) return;

            // This handler is gated on the Installation permission rather than on a scheduling
            // permission.
            if (!frmNip.UsagerSelectionne.Permissions.Installation)
            {
                string msg = "Access denied";
                if (!Langue.IsAnglais()) msg = "Accès refusé";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                Auth.Usager = frmNip.UsagerSelectionne;
                // The web application opens on the SchedulerBureau view, with its title in the
                // interface language. Auth.Usager is set only around this call.
                Methodes.OuvrirApplicationWeb("Menu", "SchedulerBureau", Langue.IsAnglais() ? "Schedule" : "Horaire", this, true, true, "", true);
                Auth.Usager = null;
            }
        }

        /// <summary>
        /// Designer components are released only when disposing is true, meaning the call came from
        /// Dispose rather than a finalizer. The base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
