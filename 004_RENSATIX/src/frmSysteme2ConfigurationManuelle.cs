/*
 * Shows a fixed-size dialog where the user picks one of three mail clients; the form locates that
 * client's executable, stores its path through Methodes.EnregistrerFichierCourriel and reports the
 * chosen platform in PlateformeCourrielSelectionner. Each button handler checks a fixed list of
 * install paths under the two Program Files folders and stops at the first file that exists.
 * AfficherCheminTrouver then asks the user to accept that path, saves it and launches it as a
 * test. If nothing is found or the user declines, the handler falls back to an OpenFileDialog and
 * saves the picked file without launching it, and every click closes the form. Texts come in
 * French from the designer and are replaced with English when Langue.IsAnglais() is true.
 */
namespace RENSATIX
{
    using static RENSATIX.Entites.Parametre;
    using Qios.DevSuite.Components;
    using Qios.DevSuite.Components.Ribbon;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class frmSysteme2ConfigurationManuelle : QRibbonForm
    {
        /// <summary>
        /// Designer container, disposed in Dispose only when it is non-null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Result read by the caller after the dialog closes: it stays null if the window is closed
        /// without a click or the file dialog is cancelled, and otherwise holds the platform whose
        /// path was just saved.
        /// </summary>
        public PlatformeCourriel? PlateformeCourrielSelectionner;
        private QRibbonCaption qRibbonCaption1;
        private Label label87;
        private QButton btnEmClient;
        private QButton btnThunderbird;
        private QButton btnOutlook;

        /// <summary>
        /// InitializeComponent must run before the language switch because it is what creates
        /// label87; setting its Text first would throw a NullReferenceException.
        /// </summary>
        public frmSysteme2ConfigurationManuelle()
        {
            this.InitializeComponent();
            if (Langue.IsAnglais())
            {
                this.Text = "Manual Configuration";
                this.label87.Text = "Select the email application to configure manually";
            }
        }

        /// <summary>
        /// Builds a bilingual prompt of intro, blank line, path, blank line and a note that the
        /// test passes if the client starts. It returns false only when the user answers No, with
        /// nothing saved. Otherwise it saves the path, tries to start it, and returns true even if
        /// the start throws, because the path is already stored and the error has been shown.
        /// </summary>
        private bool AfficherCheminTrouver(string chemin, PlatformeCourriel platforme)
        {
            string message = null;
            if (Langue.IsAnglais())
            {
                message = "Rensatix found the path below for the selected platform. Would you like to use and test with this path?";
            }
            else
            {
                message = "Rensatix a trouvé le chemin ci-dessous pour la platforme sélectionnée. Désirez-vous utiliser et effectuer un test avec ce chemin?";
            }
            // Two line breaks put the path on its own line, separated from the question above and
            // the note below.
            message = message + Environment.NewLine + Environment.NewLine;
            message = message + chemin;
            message = message + Environment.NewLine + Environment.NewLine;
            if (Langue.IsAnglais())
            {
                message = message + "The functional test is conclusive if the messaging application starts.";
            }
            else
            {
                message = message + "Le test de fonctionnement est concluant si l'application de messagerie démarre.";
            }
            // Only an explicit No ends the method here, and at that point nothing has been
            // written.
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return false;
            }
            // Saving comes before the launch, so a client that fails to start still leaves its
            // path stored and the caller still treats the path as accepted.
            Methodes.EnregistrerFichierCourriel(chemin, platforme);
            // A blank path would still be saved above, but no launch is attempted for it.
            if (!string.IsNullOrWhiteSpace(chemin))
            {
                try
                {
                    // Any exception from starting the executable is caught and its message shown
                    // in a localized box, so it never reaches the click handler.
                    System.Diagnostics.Process.Start(chemin);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the x86 Program Files folder before the native one and offers only the first
        /// match. For example, if both files exist, only the x86 path is shown, and answering No
        /// skips straight to the manual file picker without offering the native path.
        /// </summary>
        private void btnEmClient_Click(object sender, EventArgs e)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            string dossierProgramFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            string cheminX86 = folderPath + @"\eM Client\MailClient.exe";
            string cheminNatif = dossierProgramFiles + @"\eM Client\MailClient.exe";
            // Stays false when neither file exists or the user declines, which sends control to
            // the manual branch.
            bool cheminAccepte = false;
            if (File.Exists(cheminX86))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminX86, PlatformeCourriel.eMClient);
            }
            else if (File.Exists(cheminNatif))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminNatif, PlatformeCourriel.eMClient);
            }
            if (cheminAccepte)
            {
                this.PlateformeCourrielSelectionner = new PlatformeCourriel?(PlatformeCourriel.eMClient);
                // The accepted path was already saved inside AfficherCheminTrouver, so the form
                // only records the choice and closes.
                base.Close();
            }
            else
            {
                // Before the picker opens, a message gives two sample locations so the user knows
                // which file to look for.
                string message = Langue.IsAnglais() ? "Select the path where the eM Client executable is located on your computer" : "Sélectionner le chemin où se situe l'exécutable eM Client sur votre ordinateur";
                message = message + Environment.NewLine + Environment.NewLine;
                message = message + (Langue.IsAnglais() ? "Example" : "Exemple") + Environment.NewLine;
                message = message + "C:\\Program Files (x86)\\eM Client\\MailClient.exe" + Environment.NewLine;
                message = message + "C:\\Program Files\\eM Client\\MailClient.exe";
                MessageBox.Show(message, "Attention");
                // The filter accepts only .exe files, and browsing starts at the root of C: rather
                // than at either probed folder.
                OpenFileDialog dialog = new OpenFileDialog
                {
                    Filter = "EXE format|*.exe",
                    InitialDirectory = @"C:\",
                    Title = Langue.IsAnglais() ? "Select the path where the eM Client executable is located on your computer " : "Sélectionner le chemin où se situe l'exécutable eM Client sur votre ordinateur "
                };
                // Only Cancel counts as failure; the result is reset to null so the caller sees no
                // selection.
                if (dialog.ShowDialog().Equals(DialogResult.Cancel))
                {
                    message = Langue.IsAnglais() ? "Manual configuration failed. Please try again." : "La configuration manuelle a échouée. Veuillez recommencer.";
                    MessageBox.Show(message, "Attention");
                    this.PlateformeCourrielSelectionner = null;
                }
                else
                {
                    // A manually picked file is saved without being launched; the message that
                    // follows asks the user to run the test separately.
                    Methodes.EnregistrerFichierCourriel(dialog.FileName, PlatformeCourriel.eMClient);
                    message = Langue.IsAnglais() ? (("Rensatix has saved the following path : " + dialog.FileName + Environment.NewLine + Environment.NewLine + "Please perform a test by clicking the \"Function test\" button")) : (("Rensatix a enregistré le chemin suivant : " + dialog.FileName + Environment.NewLine + Environment.NewLine + "Veuillez effectuer un test en cliquant sur le bouton \"Test de fonctionnement\""));
                    MessageBox.Show(message, "Attention");
                    this.PlateformeCourrielSelectionner = new PlatformeCourriel?(PlatformeCourriel.eMClient);
                }
                // Closes after both the cancel and the save outcome, so this branch never leaves
                // the form open.
                base.Close();
            }
        }

        /// <summary>
        /// Checks twelve candidates in a fixed order: every root subfolder path before every plain
        /// Office folder path; within each group, versions 15, 16 and then 19; and for each
        /// version, x86 before native. For example, with both x86 root\Office16 and native Office16
        /// present, the root path wins. Whichever folder matches, the saved platform is always
        /// outlook365.
        /// </summary>
        private void btnOutlook_Click(object sender, EventArgs e)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            string dossierProgramFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            string cheminRootOffice15X86 = folderPath + @"\Microsoft Office\root\Office15\OUTLOOK.EXE";
            string cheminRootOffice15 = dossierProgramFiles + @"\Microsoft Office\root\Office15\OUTLOOK.EXE";
            string cheminRootOffice16X86 = folderPath + @"\Microsoft Office\root\Office16\OUTLOOK.EXE";
            string cheminRootOffice16 = dossierProgramFiles + @"\Microsoft Office\root\Office16\OUTLOOK.EXE";
            string cheminRootOffice19X86 = folderPath + @"\Microsoft Office\root\Office19\OUTLOOK.EXE";
            string cheminRootOffice19 = dossierProgramFiles + @"\Microsoft Office\root\Office19\OUTLOOK.EXE";
            string cheminOffice15X86 = folderPath + @"\Microsoft Office\Office15\OUTLOOK.EXE";
            string cheminOffice15 = dossierProgramFiles + @"\Microsoft Office\Office15\OUTLOOK.EXE";
            string cheminOffice16X86 = folderPath + @"\Microsoft Office\Office16\OUTLOOK.EXE";
            string cheminOffice16 = dossierProgramFiles + @"\Microsoft Office\Office16\OUTLOOK.EXE";
            string cheminOffice19X86 = folderPath + @"\Microsoft Office\Office19\OUTLOOK.EXE";
            string cheminOffice19 = dossierProgramFiles + @"\Microsoft Office\Office19\OUTLOOK.EXE";
            // Remains false if none of the twelve files exists, and no second candidate is offered
            // after a No.
            bool cheminAccepte = false;
            if (File.Exists(cheminRootOffice15X86))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminRootOffice15X86, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminRootOffice15))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminRootOffice15, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminRootOffice16X86))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminRootOffice16X86, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminRootOffice16))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminRootOffice16, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminRootOffice19X86))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminRootOffice19X86, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminRootOffice19))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminRootOffice19, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminOffice15X86))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminOffice15X86, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminOffice15))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminOffice15, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminOffice16X86))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminOffice16X86, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminOffice16))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminOffice16, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminOffice19X86))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminOffice19X86, PlatformeCourriel.outlook365);
            }
            else if (File.Exists(cheminOffice19))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminOffice19, PlatformeCourriel.outlook365);
            }
            if (cheminAccepte)
            {
                // The path was saved inside AfficherCheminTrouver; only the selection is recorded
                // here before closing.
                this.PlateformeCourrielSelectionner = new PlatformeCourriel?(PlatformeCourriel.outlook365);
                base.Close();
            }
            else
            {
                // Same guidance-then-picker sequence as the other handlers, with two sample
                // install paths for this client.
                string format = Langue.IsAnglais() ? "Select the path where the Outlook executable is located on your computer" : "Sélectionner le chemin où se situe l'exécutable Outlook sur votre ordinateur";
                format = format + Environment.NewLine + Environment.NewLine;
                format = format + (Langue.IsAnglais() ? "Example" : "Exemple") + Environment.NewLine;
                format = format + @"C:\Program Files(x86)\Microsoft Office\root\Office16\OUTLOOK.EXE" + Environment.NewLine;
                format = format + @"C:\Program Files\Microsoft Office\Office16\OUTLOOK.EXE";
                MessageBox.Show(format, "Attention");
                OpenFileDialog dialog = new OpenFileDialog
                {
                    Filter = "EXE format|*.exe",
                    InitialDirectory = @"C:\",
                    Title = Langue.IsAnglais() ? "Select the path where the Outlook executable is located on your computer " : "Sélectionner le chemin où se situe l'exécutable Outlook sur votre ordinateur "
                };
                // A cancelled picker clears the result so the caller can tell that no client was
                // configured.
                if (dialog.ShowDialog().Equals(DialogResult.Cancel))
                {
                    format = Langue.IsAnglais() ? "Manual configuration failed. Please try again." : "La configuration manuelle a échouée. Veuillez recommencer.";
                    MessageBox.Show(format, "Attention");
                    this.PlateformeCourrielSelectionner = null;
                }
                else
                {
                    // The picked file is stored as the outlook365 platform without checking which
                    // version folder it came from.
                    Methodes.EnregistrerFichierCourriel(dialog.FileName, PlatformeCourriel.outlook365);
                    format = Langue.IsAnglais() ? (("Rensatix has saved the following path : " + dialog.FileName + Environment.NewLine + Environment.NewLine + "Please perform a test by clicking the \"Function test\" button")) : (("Rensatix a enregistré le chemin suivant : " + dialog.FileName + Environment.NewLine + Environment.NewLine + "Veuillez effectuer un test en cliquant sur le bouton \"Test de fonctionnement\""));
                    MessageBox.Show(format, "Attention");
                    this.PlateformeCourrielSelectionner = new PlatformeCourriel?(PlatformeCourriel.outlook365);
                }
                base.Close();
            }
        }

        /// <summary>
        /// Follows the same two-path probe as the eM Client handler: x86 folder first, then native,
        /// and the manual picker if neither is accepted.
        /// </summary>
        private void btnThunderbird_Click(object sender, EventArgs e)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            string dossierProgramFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            string cheminX86 = folderPath + @"\Mozilla Thunderbird\thunderbird.exe";
            string cheminNatif = dossierProgramFiles + @"\Mozilla Thunderbird\thunderbird.exe";
            // False unless a found path is accepted, which routes control to the manual picker
            // below.
            bool cheminAccepte = false;
            if (File.Exists(cheminX86))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminX86, PlatformeCourriel.thunderbird);
            }
            else if (File.Exists(cheminNatif))
            {
                cheminAccepte = this.AfficherCheminTrouver(cheminNatif, PlatformeCourriel.thunderbird);
            }
            if (cheminAccepte)
            {
                this.PlateformeCourrielSelectionner = new PlatformeCourriel?(PlatformeCourriel.thunderbird);
                base.Close();
            }
            else
            {
                string format = Langue.IsAnglais() ? "Select the path where the Thunderbird executable is located on your computer" : "Sélectionner le chemin où se situe l'exécutable Thunderbird sur votre ordinateur";
                format = format + Environment.NewLine + Environment.NewLine;
                format = format + (Langue.IsAnglais() ? "Example" : "Exemple") + Environment.NewLine;
                format = format + "C:\\Program Files(x86)\\Mozilla Thunderbird\\thunderbird.exe" + Environment.NewLine;
                format = format + "C:\\Program Files\\Mozilla Thunderbird\\thunderbird.exe";
                MessageBox.Show(format, "Attention");
                OpenFileDialog dialog = new OpenFileDialog
                {
                    Filter = "EXE format|*.exe",
                    InitialDirectory = @"C:\",
                    Title = Langue.IsAnglais() ? "Select the path where the Thunderbird executable is located on your computer " : "Sélectionner le chemin où se situe l'exécutable Thunderbird sur votre ordinateur "
                };
                // Only Cancel is treated as failure; any other result saves dialog.FileName.
                if (dialog.ShowDialog().Equals(DialogResult.Cancel))
                {
                    format = Langue.IsAnglais() ? "Manual configuration failed. Please try again." : "La configuration manuelle a échouée. Veuillez recommencer.";
                    MessageBox.Show(format, "Attention");
                    this.PlateformeCourrielSelectionner = null;
                }
                else
                {
                    // Saved without a launch test, unlike the automatic branch.
                    Methodes.EnregistrerFichierCourriel(dialog.FileName, PlatformeCourriel.thunderbird);
                    format = Langue.IsAnglais() ? (("Rensatix has saved the following path : " + dialog.FileName + Environment.NewLine + Environment.NewLine + "Please perform a test by clicking the \"Function test\" button")) : (("Rensatix a enregistré le chemin suivant : " + dialog.FileName + Environment.NewLine + Environment.NewLine + "Veuillez effectuer un test en cliquant sur le bouton \"Test de fonctionnement\""));
                    MessageBox.Show(format, "Attention");
                    this.PlateformeCourrielSelectionner = new PlatformeCourriel?(PlatformeCourriel.thunderbird);
                }
                // Closes whatever the picker returned.
                base.Close();
            }
        }

        /// <summary>
        /// Standard Windows Forms disposal: designer components are released only on an explicit
        /// dispose, then the base form cleans up its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The three buttons are 93 px wide at x = 159, 258 and 357, so
        /// each starts 99 px after the previous one and leaves a 6 px gap. The form is 636 by 148
        /// with a fixed border, no maximize box, and opens centered on screen. The Click events are
        /// wired here, so no handler can run before this method has finished.
        /// </summary>
        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.label87 = new System.Windows.Forms.Label();
            this.btnEmClient = new Qios.DevSuite.Components.QButton();
            this.btnThunderbird = new Qios.DevSuite.Components.QButton();
            this.btnOutlook = new Qios.DevSuite.Components.QButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(636, 28);
            this.qRibbonCaption1.TabIndex = 42;
            this.qRibbonCaption1.Text = "Configuration manuelle";
            // 
            // label87
            // 
            this.label87.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label87.Location = new System.Drawing.Point(12, 52);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(610, 15);
            this.label87.TabIndex = 43;
            this.label87.Text = "Sélectionner l\'application de messagerie à configurer manuellement";
            this.label87.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnEmClient
            // 
            this.btnEmClient.Image = null;
            this.btnEmClient.Location = new System.Drawing.Point(357, 92);
            this.btnEmClient.Name = "btnEmClient";
            this.btnEmClient.Size = new System.Drawing.Size(93, 23);
            this.btnEmClient.TabIndex = 344;
            this.btnEmClient.TabStop = false;
            this.btnEmClient.Text = "eM Client";
            this.btnEmClient.Click += new System.EventHandler(this.btnEmClient_Click);
            // 
            // btnThunderbird
            // 
            this.btnThunderbird.Image = null;
            this.btnThunderbird.Location = new System.Drawing.Point(258, 92);
            this.btnThunderbird.Name = "btnThunderbird";
            this.btnThunderbird.Size = new System.Drawing.Size(93, 23);
            this.btnThunderbird.TabIndex = 343;
            this.btnThunderbird.TabStop = false;
            this.btnThunderbird.Text = "Thunderbird";
            this.btnThunderbird.Click += new System.EventHandler(this.btnThunderbird_Click);
            // 
            // btnOutlook
            // 
            this.btnOutlook.Image = null;
            this.btnOutlook.Location = new System.Drawing.Point(159, 92);
            this.btnOutlook.Name = "btnOutlook";
            this.btnOutlook.Size = new System.Drawing.Size(93, 23);
            this.btnOutlook.TabIndex = 342;
            this.btnOutlook.TabStop = false;
            this.btnOutlook.Text = "Outlook";
            this.btnOutlook.Click += new System.EventHandler(this.btnOutlook_Click);
            // 
            // frmSysteme2ConfigurationManuelle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 148);
            this.Controls.Add(this.btnEmClient);
            this.Controls.Add(this.btnThunderbird);
            this.Controls.Add(this.btnOutlook);
            this.Controls.Add(this.label87);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmSysteme2ConfigurationManuelle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration manuelle";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
