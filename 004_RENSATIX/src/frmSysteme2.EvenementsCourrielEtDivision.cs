/*
 * Handles the e-mail and division settings of a settings ribbon form. The receivable-account box
 * is checked against the general-ledger accounts, and an SMTP test message can be sent. Another
 * set of handlers locates a desktop mail client's executable from its running process, or from a
 * manual setup dialog, and saves it as this computer's mail application. The division section
 * fills its phone grid and division list in virtual mode. The cells read `lstTelephonesDivision`
 * and `lstDivisions` by row index, so every edit of a grid row must be matched by the same edit of
 * its list. Double-clicking a division loads it into `DivisionEnCours` and the edit fields.
 */
using Google.Apis.Storage.v1;
using MimeKit;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Windows.Forms;
using WK.Libraries.BetterFolderBrowserNS;
using QDate = Qios.DevSuite.Components.Calendar.QDate;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraCharts;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using Microsoft.Web.WebView2.WinForms;
using ClosedXML.Excel;
using FuzzySharp;
using KGySoft.Drawing;
using System.Data.Common;
using System.Web.SessionState;
using RENSATIX;
using OfficeOpenXml.Drawing;
using Google.Api.Gax.ResourceNames;
using DevExpress.XtraPdfViewer.Commands;
using MailKit.Net.Smtp;
using MailKit.Security;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        /// <summary>
        /// Checks the typed receivable account and shows its description in the label beside it.
        /// The event args are never read, so the search button can call this directly with nulls. A
        /// bad entry refocuses and selects the box and colours it, but the event is never
        /// cancelled.
        /// </summary>
        private void txtCompteARecevoirEComm_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs the lookup only after the text has been edited, so leaving an untouched box
            // does not repeat the database query or the warning.
            if(txtCompteARecevoirEComm.Modified == false)
            {
                return;
            }
            // The flag is cleared at once, so a second validation pass without new typing returns
            // early even if the account was rejected.
            txtCompteARecevoirEComm.Modified = false;
            // A blank box is a valid "no account" value and only clears the description.
            if (string.IsNullOrWhiteSpace(txtCompteARecevoirEComm.Text))
            {
                lblCompteARecevoirEComm.ResetText();
            }
            else
            {
                // The lookup uses the trimmed text, so " 1200 " and "1200" find the same account.
                var compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteARecevoirEComm.Text.Trim());
                if (compte != null)
                {
                    // The category is tested before the active flag. An inactive account that is
                    // not an asset therefore gets only the asset-type message.
                    if(compte.CategorieDuCompte != Comptabilite.CompteGL.Categorie.actif)
                    {
                        string _message;
                        if (Langue.IsAnglais())
                            _message = "The account must be of type \"Asset\"";
                        else
                            _message = "Le compte doit être de type « Actif »";
                        MessageBox.Show(_message, "Attention");
                        lblCompteARecevoirEComm.ResetText();
                        txtCompteARecevoirEComm.Focus();
                        txtCompteARecevoirEComm.SelectAll();
                        // The highlight colour marks the field as needing attention. The
                        // description is cleared first so a stale name never sits beside a
                        // rejected number.
                        txtCompteARecevoirEComm.BackColor = Util.GetCouleurTextbox;
                    }
                    else if(compte.Actif == false)
                    {
                        string _message;
                        if (Langue.IsAnglais())
                            _message = "This account is inactive and cannot be used";
                        else
                            _message = "Ce compte est inactif et ne peut pas être utilisé";
                        MessageBox.Show(_message, "Attention");
                        lblCompteARecevoirEComm.ResetText();
                        txtCompteARecevoirEComm.Focus();
                        txtCompteARecevoirEComm.SelectAll();
                        txtCompteARecevoirEComm.BackColor = Util.GetCouleurTextbox;
                    }
                    else
                        lblCompteARecevoirEComm.Text = compte.Description;
                }
                else
                {
                    // An unknown number gets no message box, only the cleared label, refocus and
                    // highlight.
                    lblCompteARecevoirEComm.ResetText();
                    txtCompteARecevoirEComm.Focus();
                    txtCompteARecevoirEComm.SelectAll();
                    txtCompteARecevoirEComm.BackColor = Util.GetCouleurTextbox;
                }
            }
        }
        /// <summary>
        /// Opens the account search limited to asset accounts, then sends the chosen account
        /// through the same validation as typed input.
        /// </summary>
        private void btnRechercheCompteARecevoirEComm_Click(object sender, EventArgs e)
        {
            var frm = new Comptabilite.frmRechercheCompteGL(Comptabilite.CompteGL.Categorie.actif, true);
            frm.ShowDialog();
            if (frm.CompteSelectionne != null)
            {
                // A cancelled search leaves `CompteSelectionne` null and the box untouched.
                txtCompteARecevoirEComm.Text = frm.CompteSelectionne.Numero;
                // Forcing `Modified` to true gets past the early return in the Validating handler,
                // so the description label is filled for the picked account.
                txtCompteARecevoirEComm.Modified = true;
                txtCompteARecevoirEComm_Validating(null, null);
            }
        }
        /// <summary>
        /// Opens an external help page in the default browser. A failure to start the browser is
        /// shown as a message instead of reaching the form.
        /// </summary>
        private void btnInfoTagSizes_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("https://support.easypost.com/hc/en-us/articles/360044915671-Label-Sizes");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Sends a test e-mail from the grouping sender address to the typed test recipient. The
        /// checks run in order, and the first blank field is highlighted and focused, so only one
        /// problem is shown per click.
        /// </summary>
        private void btnEnvoyerCourrielTest02_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCourrielECommRegroupement.Text))
            {
                txtCourrielECommRegroupement.BackColor = Util.GetCouleurTextbox;
                txtCourrielECommRegroupement.Focus();
            }
            else if (string.IsNullOrWhiteSpace(txtCourrielTest02.Text))
            {
                txtCourrielTest02.BackColor = Util.GetCouleurTextbox;
                txtCourrielTest02.Focus();
            }
            else
            {
                // Both objects are built inside the try because the `MailAddress` constructor
                // throws on a malformed address; that error is shown and the send is skipped.
                MailAddress _courriel;
                NetworkCredential _identifiant = null;
                try
                {
                    _courriel = new MailAddress(txtCourrielECommRegroupement.Text);
                    // With a blank password the credential stays null, and the send helper
                    // receives no login at all rather than an empty one.
                    if (string.IsNullOrWhiteSpace(txtPasswordCourrielECommRegroupement.Text) == false)
                        _identifiant = new NetworkCredential(txtCourrielECommRegroupement.Text.Trim(), txtPasswordCourrielECommRegroupement.Text.Trim());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                    return;
                }

                // The subject and body are fixed strings. When the helper returns false nothing is
                // shown here.
                if (Methodes.EnvoyerCourrielTestRegroupement(_courriel, _identifiant, txtCourrielTest02.Text.Trim(), "Test", "Voici un test"))
                {
                    if (Langue.IsAnglais())
                        lblCourrielEnvoye02.Text = "Email sent successfully!";
                    else
                        lblCourrielEnvoye02.Text = "Courriel envoyé avec succès!";
                    lblCourrielEnvoye02.Visible = true;
                    lblCourrielEnvoye.Refresh();
                    // Hides the success label after about three seconds. The wait runs on a pool
                    // thread so the form stays responsive.
                    Task.Run(() =>
                    {
                        System.Threading.Thread.Sleep(3000);
                        // `BeginInvoke` needs a window handle, so the label is only touched when
                        // its handle exists. The lambda runs on the UI thread, where the control
                        // may be changed.
                        if (lblCourrielEnvoye02.IsHandleCreated)
                        {
                            lblCourrielEnvoye02.BeginInvoke(new System.Action(() =>
                            {
                                lblCourrielEnvoye02.Visible = false;
                                lblCourrielEnvoye02.Refresh();
                            }));
                        }
                    });
                }
            }
        }
        /// <summary>
        /// Starts the saved mail application so the user can see whether the saved configuration
        /// works. The explanation box is shown first because success is judged only by the
        /// application appearing.
        /// </summary>
        private void btnTesterApplicationCourriel_Click(object sender, EventArgs e)
        {
            string _message;
            if (Langue.IsAnglais())
                _message = "The functional test is conclusive if the messaging application starts after clicking the OK button.";
            else
                _message = "Le test de fonctionnement est concluant si l'application de messagerie démarre après avoir cliqué sur le bouton OK.";
            MessageBox.Show(_message, "Attention");

            // The first element of the returned array is used as the executable path. A blank path
            // skips the launch without any message.
            string[] _information = Methodes.LireFichierCourriel();
            if (string.IsNullOrWhiteSpace(_information[0]) == false)
            {
                try
                {
                    // A start failure, such as a missing file, is shown with a localized caption
                    // instead of propagating.
                    Process.Start(_information[0]);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                }
            }
        }
        /// <summary>
        /// Saves the path of a running mail client as this computer's mail application. The client
        /// must already be running, because its executable path is read from its live process.
        /// </summary>
        private void btnOutlook_Click(object sender, EventArgs e)
        {
            string _message;
            if (Langue.IsAnglais())
                _message = "Make sure Outlook is running on your computer to allow Rensatix to identify the executable. Click OK after starting Outlook.";
            else
                _message = "Assurez-vous qu'Outlook soit démarré sur votre ordinateur afin de permettre à Rensatix d'identifier l'exécutable. Cliquez sur OK après avoir démarré Outlook.";
            // The access-denied note is added because reading another process's module can fail
            // without elevated rights, and the manual setup path avoids that.
            _message += Environment.NewLine + Environment.NewLine + "* " + (Langue.IsAnglais() ? "If you receive the \"Access Denied\" message, you must restart the Rensatix application in administrator mode or use the \"Manual configuration\" function." : "Si vous recevez le message \"Accès refusé\", vous devez redémarrer l'application Rensatix en mode administrateur ou utiliser la fonction \"Configuration manuelle\".");
            // Cancel stops before any process lookup or saved state.
            if (MessageBox.Show(_message, "Attention", MessageBoxButtons.OKCancel).Equals(DialogResult.Cancel))
                return;

            Process[] _processActifs;
            try
            {
                // Looks up processes by executable name without extension. Several instances may
                // match, and only the first is used.
                _processActifs = Process.GetProcessesByName("OUTLOOK");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            // An empty result means the client is not running, so nothing is saved and the user is
            // asked to start it.
            if (_processActifs.Length == 0)
            {
                if (Langue.IsAnglais())
                    _message = "Unable to detect Outlook on the computer. Make sure Outlook is running on your computer to allow Rensatix to identify the executable.";
                else
                    _message = "Impossible de détecter Outlook sur l'ordinateur. Assurez-vous qu'Outlook soit démarré sur votre ordinateur afin de permettre à Rensatix d'identifier l'exécutable.";
                MessageBox.Show(_message, "Attention");
            }
            else
            {
                string _chemin = string.Empty;
                try
                {
                    // `MainModule.FileName` gives the full path of the running executable. It
                    // throws `Win32Exception` when the process is elevated beyond this one or has
                    // a different bitness.
                    _chemin = _processActifs[0].MainModule.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                    // The exact type is compared, so only a plain `Win32Exception` adds the
                    // bitness hint and opens the download page. Any other failure only shows its
                    // message. In both cases the method returns before anything is saved.
                    if (ex.GetType() == typeof(System.ComponentModel.Win32Exception))
                    {
                        if (Langue.IsAnglais())
                            _message = "If you received the error \"A 32-bit process cannot access modules of a 64-bit process\", you need to install the 64-bit version of the Rensatix application (main version). Head to www.portail-logiciel.example/login to download the 64-bit version.";
                        else
                            _message = "Si vous avez reçu l'erreur \"Un processus 32 bits ne peut pas accéder aux modules d'un processus 64 bits\", vous devez installer la version 64 bits de l'application Rensatix (version principal). Dirigez-vous vers le www.portail-logiciel.example/login pour télécharger la version 64 bits.";
                        MessageBox.Show(_message, "Attention");
                        try
                        {
                            Process.Start("https://www.portail-logiciel.example/login");
                        }
                        catch(Exception) { }
                    }
                    return;
                }
                // The path and platform are written to the local mail file before the user object
                // is updated, and both only after the path was read successfully.
                Methodes.EnregistrerFichierCourriel(_chemin, Entites.Parametre.PlatformeCourriel.outlook365);

                // The current user's platform is set in memory as well, so later e-mail sending in
                // this session uses the new client without reloading.
                Auth.Usager.PlatformeCourrielUsager = Entites.Usager.PlatformeCourriel.outlook365;

                if (Langue.IsAnglais())
                    _message = "Rensatix has identified the following path : " + _chemin + Environment.NewLine + Environment.NewLine + "Please perform a test by clicking the test button";
                else
                    _message = "Rensatix a identifié le chemin suivant : " + _chemin + Environment.NewLine + Environment.NewLine + "Veuillez effectuer un test en cliquant sur le bouton \"Test de fonctionnement\"";
                MessageBox.Show(_message, "Attention");

                // The label, test button and hidden panel below show the form as configured. The
                // same three steps follow manual setup and each client handler.
                lblEmailSurCePoste.Text = (Langue.IsAnglais() ? "Messaging application configured on this computer : " : "Application de messagerie configurée sur ce poste : ") + Entites.Parametre.PlateformeCourrielToString(Entites.Parametre.PlatformeCourriel.outlook365);
                lblEmailSurCePoste.Visible = true;

                btnTesterApplicationCourriel.Text = Langue.IsAnglais() ? "Test with Outlook" : "Test de fonctionnement avec Outlook";
                btnTesterApplicationCourriel.Visible = true;

                // Hiding the integration panel shows the setup is complete and leaves only the
                // test button to try.
                pnlOutlookIntegrer.Visible = false;
            }
        }
        /// <summary>
        /// Same flow as the handler above, for another mail client found by its own process name
        /// and saved with its own platform value. Only the texts and the platform differ, so a
        /// change to one handler usually belongs in all three.
        /// </summary>
        private void btnThunderbird_Click(object sender, EventArgs e)
        {
            string _message;
            if (Langue.IsAnglais())
                _message = "Make sure Thunderbird is running on your computer to allow Rensatix to identify the executable. Click OK after starting Thunderbird.";
            else
                _message = "Assurez-vous que Thunderbird soit démarré sur votre ordinateur afin de permettre à Rensatix d'identifier l'exécutable. Cliquez sur OK après avoir démarré Thunderbird.";
            _message += Environment.NewLine + Environment.NewLine + "* " + (Langue.IsAnglais() ? "If you receive the \"Access Denied\" message, you must restart the Rensatix application in administrator mode or use the \"Manual configuration\" function." : "Si vous recevez le message \"Accès refusé\", vous devez redémarrer l'application Rensatix en mode administrateur ou utiliser la fonction \"Configuration manuelle\".");
            if (MessageBox.Show(_message, "Attention", MessageBoxButtons.OKCancel).Equals(DialogResult.Cancel))
                return;

            Process[] _processActifs;
            try
            {
                // The name is matched without the ".exe" extension; no running process with this
                // name gives an empty array.
                _processActifs = Process.GetProcessesByName("Thunderbird");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            if (_processActifs.Length == 0)
            {
                if (Langue.IsAnglais())
                    _message = "Unable to detect Thunderbird on the computer. Make sure Thunderbird is running on your computer to allow Rensatix to identify the executable.";
                else
                    _message = "Impossible de détecter Thunderbird sur l'ordinateur. Assurez-vous que Thunderbird soit démarré sur votre ordinateur afin de permettre à Rensatix d'identifier l'exécutable.";
                MessageBox.Show(_message, "Attention");
            }
            else
            {
                string _chemin = string.Empty;
                try
                {
                    // Same module-path read as above, with the same elevation and bitness
                    // failures.
                    _chemin = _processActifs[0].MainModule.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                    if (ex.GetType() == typeof(System.ComponentModel.Win32Exception))
                    {
                        if (Langue.IsAnglais())
                            _message = "If you received the error \"A 32-bit process cannot access modules of a 64-bit process\", you need to install the 64-bit version of the Rensatix application (main version). Head to www.portail-logiciel.example/login to download the 64-bit version.";
                        else
                            _message = "Si vous avez reçu l'erreur \"Un processus 32 bits ne peut pas accéder aux modules d'un processus 64 bits\", vous devez installer la version 64 bits de l'application Rensatix (version principal). Dirigez-vous vers le www.portail-logiciel.example/login pour télécharger la version 64 bits.";
                        MessageBox.Show(_message, "Attention");
                        try
                        {
                            Process.Start("https://www.portail-logiciel.example/login");
                        }
                        catch (Exception) { }
                    }
                    return;
                }
                // Saved only once the path is known, so a failed read keeps the previous
                // configuration.
                Methodes.EnregistrerFichierCourriel(_chemin, Entites.Parametre.PlatformeCourriel.thunderbird);

                Auth.Usager.PlatformeCourrielUsager = Entites.Usager.PlatformeCourriel.thunderbird;

                if (Langue.IsAnglais())
                    _message = "Rensatix has identified the following path : " + _chemin + Environment.NewLine + Environment.NewLine + "Please perform a test by clicking the test button";
                else
                    _message = "Rensatix a identifié le chemin suivant : " + _chemin + Environment.NewLine + Environment.NewLine + "Veuillez effectuer un test en cliquant sur le bouton \"Test de fonctionnement\"";
                MessageBox.Show(_message, "Attention");

                lblEmailSurCePoste.Text = (Langue.IsAnglais() ? "Messaging application configured on this computer : " : "Application de messagerie configurée sur ce poste : ") + Entites.Parametre.PlateformeCourrielToString(Entites.Parametre.PlatformeCourriel.thunderbird);
                lblEmailSurCePoste.Visible = true;

                btnTesterApplicationCourriel.Text = Langue.IsAnglais() ? "Test with Thunderbird" : "Test de fonctionnement avec Thunderbird";
                btnTesterApplicationCourriel.Visible = true;

                pnlOutlookIntegrer.Visible = false;
            }
        }
        /// <summary>
        /// Third copy of the client-detection flow, for a client whose executable has a process
        /// name unlike its display name.
        /// </summary>
        private void btnEmClient_Click(object sender, EventArgs e)
        {
            string _message;
            if (Langue.IsAnglais())
                _message = "Make sure eM Client is running on your computer to allow Rensatix to identify the executable. Click OK after starting eM Client.";
            else
                _message = "Assurez-vous que eM Client soit démarré sur votre ordinateur afin de permettre à Rensatix d'identifier l'exécutable. Cliquez sur OK après avoir démarré eM Client.";
            _message += Environment.NewLine + Environment.NewLine + "* " + (Langue.IsAnglais() ? "If you receive the \"Access Denied\" message, you must restart the Rensatix application in administrator mode or use the \"Manual configuration\" function." : "Si vous recevez le message \"Accès refusé\", vous devez redémarrer l'application Rensatix en mode administrateur ou utiliser la fonction \"Configuration manuelle\".");
            if (MessageBox.Show(_message, "Attention", MessageBoxButtons.OKCancel).Equals(DialogResult.Cancel))
                return;

            Process[] _processActifs;
            try
            {
                // This process name differs from the product name shown in the messages. Renaming
                // either one will not keep them in step.
                _processActifs = Process.GetProcessesByName("MailClient");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            if (_processActifs.Length == 0)
            {
                if (Langue.IsAnglais())
                    _message = "Unable to detect eM Client on the computer. Make sure eM Client is running on your computer to allow Rensatix to identify the executable.";
                else
                    _message = "Impossible de détecter eM Client sur l'ordinateur. Assurez-vous que eM Client soit démarré sur votre ordinateur afin de permettre à Rensatix d'identifier l'exécutable.";
                MessageBox.Show(_message, "Attention");
            }
            else
            {
                string _chemin = string.Empty;
                try
                {
                    // Reads the executable path of the first matching instance; any failure
                    // returns from the catch block.
                    _chemin = _processActifs[0].MainModule.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                    if (ex.GetType() == typeof(System.ComponentModel.Win32Exception))
                    {
                        if (Langue.IsAnglais())
                            _message = "If you received the error \"A 32-bit process cannot access modules of a 64-bit process\", you need to install the 64-bit version of the Rensatix application (main version). Head to www.portail-logiciel.example/login to download the 64-bit version.";
                        else
                            _message = "Si vous avez reçu l'erreur \"Un processus 32 bits ne peut pas accéder aux modules d'un processus 64 bits\", vous devez installer la version 64 bits de l'application Rensatix (version principal). Dirigez-vous vers le www.portail-logiciel.example/login pour télécharger la version 64 bits.";
                        MessageBox.Show(_message, "Attention");
                        try
                        {
                            Process.Start("https://www.portail-logiciel.example/login");
                        }
                        catch (Exception) { }
                    }
                    return;
                }
                // Saves the detected path with this client's platform, then updates the user and
                // the form as in the other handlers.
                Methodes.EnregistrerFichierCourriel(_chemin, Entites.Parametre.PlatformeCourriel.eMClient);

                Auth.Usager.PlatformeCourrielUsager = Entites.Usager.PlatformeCourriel.eMClient;

                if (Langue.IsAnglais())
                    _message = "Rensatix has identified the following path : " + _chemin + Environment.NewLine + Environment.NewLine + "Please perform a test by clicking the test button";
                else
                    _message = "Rensatix a identifié le chemin suivant : " + _chemin + Environment.NewLine + Environment.NewLine + "Veuillez effectuer un test en cliquant sur le bouton \"Test de fonctionnement\"";
                MessageBox.Show(_message, "Attention");

                lblEmailSurCePoste.Text = (Langue.IsAnglais() ? "Messaging application configured on this computer : " : "Application de messagerie configurée sur ce poste : ") + Entites.Parametre.PlateformeCourrielToString(Entites.Parametre.PlatformeCourriel.eMClient);
                lblEmailSurCePoste.Visible = true;

                btnTesterApplicationCourriel.Text = Langue.IsAnglais() ? "Test with eM Client" : "Test de fonctionnement avec eM Client";
                btnTesterApplicationCourriel.Visible = true;

                pnlOutlookIntegrer.Visible = false;
            }
        }
        /// <summary>
        /// Opens the manual setup dialog. A null `PlateformeCourrielSelectionner` means no platform
        /// was chosen, and the form is then left unchanged.
        /// </summary>
        private void lblConfigurationCourrielManuelle_Click(object sender, EventArgs e)
        {
            var frm = new frmSysteme2ConfigurationManuelle();
            frm.ShowDialog();
            if (frm.PlateformeCourrielSelectionner != null)
            {
                // The nullable result is cast to the enum only inside the null check, where a
                // value is guaranteed.
                lblEmailSurCePoste.Text = (Langue.IsAnglais() ? "Messaging application configured on this computer : " : "Application de messagerie configurée sur ce poste : ") + Entites.Parametre.PlateformeCourrielToString((Entites.Parametre.PlatformeCourriel)frm.PlateformeCourrielSelectionner);
                lblEmailSurCePoste.Visible = true;

                // The test-button text is built from the platform's display string here, unlike
                // the fixed texts set by the detection handlers.
                btnTesterApplicationCourriel.Text = (Langue.IsAnglais() ? "Function test with " : "Test de fonctionnement avec ") + Entites.Parametre.PlateformeCourrielToString((Entites.Parametre.PlatformeCourriel)frm.PlateformeCourrielSelectionner);
                btnTesterApplicationCourriel.Visible = true;

                pnlOutlookIntegrer.Visible = false;
            }
        }
        /// <summary>
        /// Shows the division editor only while billing by division is checked.
        /// </summary>
        private void chkFacturationParDivisionActif_CheckedChanged(object sender, EventArgs e)
        {
            pnlDivision.Visible = chkFacturationParDivisionActif.Checked;
        }
        /// <summary>
        /// Copies the company's address, e-mail, website and phones into the division fields. The
        /// division name, country and province are not copied.
        /// </summary>
        private void lblAppliquerInfoSocietePourDivision_Click(object sender, EventArgs e)
        {
            // The arguments ask for the company information to be loaded from storage; the meaning
            // of each argument lives in `InfoCompagnie`.
            var _infoCompagnie = new Entites.Parametre.InfoCompagnie(null, null, true);
            txtAdresseDivision.Text = _infoCompagnie.Adresse;
            txtVilleDivision.Text = _infoCompagnie.Ville;
            txtCodePostalDivision.Text = _infoCompagnie.CodePostal;
            txtCourrielDivision.Text = _infoCompagnie.Courriel;
            txtSiteWebDivision.Text = _infoCompagnie.SiteWeb;
            // Phones are replaced only when the company has at least one. With none, the division
            // keeps its current phone list and grid.
            if (_infoCompagnie.LstTelephones.Count > 0)
            {
                lstTelephonesDivision = new List<Division.Telephone>();
                foreach (Entites.Parametre.InfoCompagnie.Telephone _itelephone in _infoCompagnie.LstTelephones)
                {
                    // The zero ids build new, unsaved phone records, so saving the division
                    // creates copies instead of reusing the company's phone rows.
                    var _tel = new Division.Telephone(0, 0, _itelephone.Numero, _itelephone.Poste, _itelephone.TypeTelephone);
                    lstTelephonesDivision.Add(_tel);
                }

                // In virtual mode the grid holds no values, only a row count; clearing and then
                // adding `Count` rows makes `CellValueNeeded` read each row from the new list.
                dgvTelephoneDivision.Rows.Clear();
                if (lstTelephonesDivision.Count > 0)
                    dgvTelephoneDivision.Rows.Add(lstTelephonesDivision.Count);
                dgvTelephoneDivision.ClearSelection();
            }
        }
        /// <summary>
        /// Reloads the province choices for the chosen country and rebuilds their autocomplete list
        /// in the current language.
        /// </summary>
        private void cmbPaysDivision_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the combo to the form's shared change handler before the province list is
            // replaced.
            TextChangedEvent(cmbPaysDivision, null);
            if (cmbPaysDivision.SelectedIndex > -1)
            {
                // `SelectedValue` is converted to int as a country id; a deselected combo with
                // index -1 skips the reload.
                var _lstprovince = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(cmbPaysDivision.SelectedValue));
                cmbProvinceDivision.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
                cmbProvinceDivision.ValueMember = "IdProvince";
                // The display and value members are set before `DataSource`, so the binding uses
                // the language-specific name column and the province id from the start.
                cmbProvinceDivision.DataSource = _lstprovince;
                var ac = new AutoCompleteStringCollection();
                // The autocomplete entries use the same language choice as `DisplayMember`, so
                // typed text matches the shown names.
                ac.AddRange(Langue.IsAnglais() ? _lstprovince.Select(p => p.NomAn).ToArray() : _lstprovince.Select(p => p.NomFr).ToArray());
                cmbProvinceDivision.AutoCompleteCustomSource = ac;
            }
        }
        /// <summary>
        /// Supplies phone grid values from `lstTelephonesDivision` by row index. Rows beyond the
        /// list, such as the grid's empty new row, get no value.
        /// </summary>
        private void dgvTelephoneDivision_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if ((e.RowIndex > -1) && (lstTelephonesDivision != null) && (e.RowIndex < lstTelephonesDivision.Count))
            {
                var _telephone = lstTelephonesDivision[e.RowIndex];
                switch (dgvTelephoneDivision.Columns[e.ColumnIndex].Name)
                {
                    case "colTypeTelephoneDivision":
                        // Each combo item is a `DataRowView` whose first column holds the phone
                        // type id. The cell value is that id, taken from the matching item.
                        var _cbo = (DataGridViewComboBoxCell)dgvTelephoneDivision.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        foreach (var item in _cbo.Items)
                        {
                            // Example: a phone of type id 2 matches the item whose first column
                            // converts to 2. With no matching item `e.Value` stays unset and the
                            // cell is blank.
                            if (Convert.ToInt32(((DataRowView)item).Row.ItemArray[0]) == (int)_telephone.TypeTelephone)
                            {
                                e.Value = ((DataRowView)item).Row.ItemArray[0];
                                break;
                            }
                        }
                        break;
                    case "colNumeroTelephoneDivision":
                        e.Value = _telephone.Numero;
                        break;
                    case "colPosteTelephoneDivision":
                        e.Value = _telephone.Poste;
                        break;
                }
            }
        }
        /// <summary>
        /// Keeps the list aligned with the grid. When the user starts a new row, a blank phone of
        /// the default telephone type is appended at the same index.
        /// </summary>
        private void dgvTelephoneDivision_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // The list may still be null for a division with no phones loaded, so it is created on
            // the first added row.
            if (lstTelephonesDivision == null)
                lstTelephonesDivision = new List<Division.Telephone>();
            lstTelephonesDivision.Add(new Division.Telephone(0, 0, string.Empty, null, Entites.Parametre.TypeTelephone.telephone));
        }
        /// <summary>
        /// Saving is delegated to `EnregistrerDivision`, shared with any other save path.
        /// </summary>
        private void btnEnregistrerDivision_Click(object sender, EventArgs e)
        {
            EnregistrerDivision();
        }
        /// <summary>
        /// Lets the user pick a logo image for the division and marks the division as changed.
        /// </summary>
        private void btnSelectionnerLogoDivision_Click(object sender, EventArgs e)
        {
            var _ouvrir = new OpenFileDialog();
            // Only one file can be picked; the filter lists the accepted image extensions,
            // separated by semicolons.
            _ouvrir.Filter = "Image files (jpg, jpeg, jpe, jfif, png, Bitmap) | *.jpg; *.jpeg; *.jpe; *.jfif; *.png; *.Bitmap";
            _ouvrir.Multiselect = false;
            // Cancel leaves the current logo and the modified flag unchanged.
            if (_ouvrir.ShowDialog().Equals(DialogResult.Cancel))
                return;

            picDivision.ImageLocation = _ouvrir.FileName;
            // The image is also loaded into `Image`, so the picture is available at once rather
            // than through the asynchronous `ImageLocation` load.
            picDivision.Image = Image.FromFile(_ouvrir.FileName);

            // Setting the flag and enabling Save together lets `EnregistrerDivision` know the logo
            // must be stored.
            isModifyDivision = true;
            btnEnregistrerDivision.Enabled = true;
        }
        /// <summary>
        /// Supplies the division list grid. The action column shows a delete icon for active
        /// divisions and a reactivate icon for inactive ones, matching the action that
        /// `dgvDivisions_CellClick` takes.
        /// </summary>
        private void dgvDivisions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDivisions.Count)
            {
                var _division = lstDivisions[e.RowIndex];
                switch (dgvDivisions.Columns[e.ColumnIndex].Name)
                {
                    case "ColNomDivision":
                        e.Value = _division.Nom;
                        break;
                    case "ColSupprimerDivision":
                        if(_division.Actif)
                            e.Value = Properties.Resources.supprimer;
                        else
                            e.Value = Properties.Resources.tick_shield;
                        break;
                }
            }
        }
        /// <summary>
        /// Loads the clicked division from the database by id into `DivisionEnCours` and fills the
        /// editor. The form is then set back to unmodified.
        /// </summary>
        private void dgvDivisions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstDivisions.Count)
            {
                DivisionEnCours = Entites.Singleton.GetInstance.GetDatabase.GetDivision.GetDivisionParID(lstDivisions[e.RowIndex].IdDivision, null, null);
                txtNomDivision.Text = DivisionEnCours.Nom;
                txtAdresseDivision.Text = DivisionEnCours.Adresse;
                txtVilleDivision.Text = DivisionEnCours.Ville;
                // The country is set before the province. Its change handler reloads the province
                // list, and a province set first would be lost when that list is replaced.
                if (DivisionEnCours.IdPays != null)
                    cmbPaysDivision.SelectedValue = Convert.ToInt32(DivisionEnCours.IdPays);
                if (DivisionEnCours.IdProvince != null)
                    cmbProvinceDivision.SelectedValue = Convert.ToInt32(DivisionEnCours.IdProvince);
                txtCodePostalDivision.Text = DivisionEnCours.CodePostal;
                txtCourrielDivision.Text = DivisionEnCours.Courriel;
                txtSiteWebDivision.Text = DivisionEnCours.SiteWeb;
                chkImprimerDivisionSurDocument.Checked = DivisionEnCours.ImprimerNomSurDocument;
                if (DivisionEnCours.Logo != null)
                {
                    try
                    {
                        // The stored logo is decompressed, then converted from bytes to a Bitmap.
                        // Any failure is ignored and the picture box keeps its previous image.
                        picDivision.Image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(DivisionEnCours.Logo));
                    }
                    catch
                    {
                    }
                }
                else
                    picDivision.Image = null;

                // Rebuilds the phone list and grid for the loaded division, replacing any phones
                // from the previous one.
                RemplirTblTelephonesDivision();

                // The header text and dark red colour show that the editor now edits an existing
                // division instead of creating one.
                lblCreerNouvelleDivision.Text = Langue.IsAnglais() ? "Edit division" : "Modifier division";
                lblCreerNouvelleDivision.ForeColor = Color.DarkRed;

                // The flags are cleared after every field is filled. The assignments above may
                // raise change events, and clearing last leaves both the form and the division
                // unmodified.
                isModify = false;
                qitmEnregistrer.Enabled = false;
                isModifyDivision = false;
                btnEnregistrerDivision.Enabled = false;
            }
        }
        /// <summary>
        /// Deletes a phone when its delete cell is clicked, after a Yes/No confirmation. Rows
        /// outside the list, such as the new row, are ignored.
        /// </summary>
        private void dgvTelephoneDivision_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex > -1) && (lstTelephonesDivision != null) && (e.RowIndex < lstTelephonesDivision.Count))
            {
                if (dgvTelephoneDivision.Columns[e.ColumnIndex].Name == "colSupprimerTelephoneDivision")
                {
                    string _message;
                    if (Langue.IsAnglais())
                        _message = "Do you want to delete this phone number?";
                    else
                        _message = "Désirez-vous supprimer ce numéro de téléphone?";
                    if (MessageBox.Show(_message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    // The phone is deleted first, then removed from the list and from the grid, so
                    // grid rows stay matched to list entries.
                    lstTelephonesDivision[e.RowIndex].Delete();
                    lstTelephonesDivision.RemoveAt(e.RowIndex);
                    dgvTelephoneDivision.Rows.RemoveAt(e.RowIndex);
                    dgvTelephoneDivision.Refresh();
                }
            }
        }
        /// <summary>
        /// Explains the option that prints the division name in place of the company name on
        /// printed documents.
        /// </summary>
        private void btnAfficherNomDivisionHelp_Click(object sender, EventArgs e)
        {
            string _message;
            if (Langue.IsAnglais())
                _message = "Display the name of the division instead of the name of the company when printing the various Rensatix documents (quotation, purchase agreement, invoice, measurement slip, purchase order, preparation slip)";
            else
                _message = "Afficher le nom de la division au lieu du nom de la société à l'impression des différents documents Rensatix (soumission, bon de vente, facture, bon de mesure, bon de commande, bon de préparation)";
            MessageBox.Show(_message, Langue.IsAnglais() ? "Help" : "Aide", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Handles the action column of the division list. The choice depends on the division's
        /// state: an inactive one can be reactivated. An active one in use can only be deactivated,
        /// and an active unused one can be deleted.
        /// </summary>
        private void dgvDivisions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if((e.RowIndex > -1) && (e.RowIndex < lstDivisions.Count))
            {
                if(dgvDivisions.Columns[e.ColumnIndex].Name == "ColSupprimerDivision")
                {
                    string _message;
                    // Inactive divisions are checked first, so the in-use check runs only for
                    // active ones.
                    if (lstDivisions[e.RowIndex].Actif == false)
                    {
                        if (Langue.IsAnglais())
                            _message = "This division is inactive. Do you want to reactivate it?";
                        else
                            _message = "Cette division est inactive. Désirez-vous la réactiver?";
                        if (MessageBox.Show(_message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            lstDivisions[e.RowIndex].Reactiver();
                            // Each change reloads the division grid, so the icon and list order
                            // shown come from fresh data rather than from the entry just changed.
                            RemplirTblDivision();
                        }
                    }
                    else
                    {
                        // A division in use is never deleted here; the user is offered
                        // deactivation instead, which keeps the references to it valid.
                        if (lstDivisions[e.RowIndex].EstUtilise())
                        {
                            if (Langue.IsAnglais())
                                _message = "You can not delete this division because it is used. Do you want to make it inactive?";
                            else
                                _message = "Vous ne pouvez pas supprimer cette division puisqu'elle est utilisée. Désirez-vous la désactiver?";
                            if (MessageBox.Show(_message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                            {
                                lstDivisions[e.RowIndex].Desactiver();
                                RemplirTblDivision();
                            }
                        }
                        else
                        {
                            if (Langue.IsAnglais())
                                _message = "Would you like to delete this division ?";
                            else
                                _message = "Désirez-vous supprimer cette division ?";
                            if (MessageBox.Show(_message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return;

                            // Only active divisions that `EstUtilise` reports as unused reach this
                            // delete; the grid is then refilled from the updated data.
                            lstDivisions[e.RowIndex].Delete();
                            RemplirTblDivision();
                        }
                    }
                }
            }
        }
    }
}
