/*
 * Opens the configured mail application with a pre-filled draft. One entry point takes ribbon
 * attachment links, the other takes generated PDFs and Note_PJ attachments. Both first read the
 * program path and platform name from LireFichierCourriel. If nothing is saved, they fall back to
 * the current user's environment settings and save them with EnregistrerFichierCourriel; if the
 * path is still unset, they show a warning and the system settings dialog, then read the file once
 * more. The platform value decides how the draft is handed over: an Outlook COM mail item, a
 * mailto link, a -compose command line, or a .eml file opened with the configured program.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Syncfusion.Pdf;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Client.Note;
using PlatformeCourriel = RENSATIX.Entites.Parametre.PlatformeCourriel;
using Type = System.Type;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Opens a draft addressed to courriels_to with the given subject and body; the message
        /// itself is never sent from here. Each attachment link's Item.Tag is either a PieceJointe,
        /// whose blob is written to a temp file, or a string taken as a file path.
        /// cheminPieceJointe is read only by the thunderbird branch, as the start of its
        /// comma-separated attachment list.
        /// </summary>
        public static void OuvrirClientDeMessageriePourSuiviCRM(List<string> courriels_to, string sujet, string body_text, string cheminPieceJointe, RibbonPageGroupItemLinkCollection attachments)
        {
            // A null subject becomes empty, so the Outlook Subject, the mailto escaping and the
            // quote escaping below all receive a string.
            if (sujet is null)
                sujet = string.Empty;
            // Starting value; it stays usager only when neither a saved setting nor the user's
            // preference replaces it.
            PlatformeCourriel platformeCourriel = PlatformeCourriel.usager;

            // The first element is the program path later passed to Process.Start; the second is
            // the platform name. A blank first element means no setting has been saved yet.
            string[] courriel = LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(courriel[0]))
            {
                // The return value of TryParse is ignored, so courriel[1] must hold an enum member
                // name for one of the branches below to be taken.
                Enum.TryParse<PlatformeCourriel>(courriel[1], out platformeCourriel);
            }
            else
            {
                // With no saved file, the current user's environment settings are looked up;
                // without a logged-in Auth.Usager there is nothing to fall back on.
                var param_envi = Auth.Usager != null ? Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(Auth.Usager.Id, true) : null;
                // The fallback applies only when the environment names a mail program path and the
                // user's preference is not na.
                if (param_envi != null && !string.IsNullOrWhiteSpace(param_envi.RepertoireCourriel) && Auth.Usager.PlatformeCourrielUsager != Entites.Usager.PlatformeCourriel.na)
                {
                    // Maps the user entity's enum onto the parameter enum one member at a time; a
                    // preference outside these four cases leaves platformeCourriel at usager,
                    // which is still saved below.
                    switch (Auth.Usager.PlatformeCourrielUsager)
                    {
                        case Entites.Usager.PlatformeCourriel.eMClient:
                            platformeCourriel = PlatformeCourriel.eMClient;
                            break;
                        case Entites.Usager.PlatformeCourriel.outlook365:
                            platformeCourriel = PlatformeCourriel.outlook365;
                            break;
                        case Entites.Usager.PlatformeCourriel.thunderbird:
                            platformeCourriel = PlatformeCourriel.thunderbird;
                            break;
                        case Entites.Usager.PlatformeCourriel.outlookIntegrer:
                            platformeCourriel = PlatformeCourriel.outlookIntegrer;
                            break;
                    }
                    // Saves the fallback so later calls read it straight from the file, then
                    // copies the saved pair into courriel so the check below sees it without
                    // re-reading.
                    EnregistrerFichierCourriel(param_envi.RepertoireCourriel, platformeCourriel);
                    courriel = new string[2] { param_envi.RepertoireCourriel, platformeCourriel.ToString() };
                }
            }
            // Still no program path: the user is sent to the environment tab of the system window,
            // and the file is read again once after that window closes.
            if (string.IsNullOrWhiteSpace(courriel[0]))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Before you can send by e-mail you must first have configured your email application in Rensatix. To do this, simply follow the instructions in the \"Select your email application used\" section of the window that will open after clicking the OK button.";
                else
                    message = "Avant de pouvoir envoyer par courriel vous devez au préalable avoir configuré votre application de messagerie dans Rensatix. Pour ce faire, simplement suivre les instructions de la section \"Sélectionner votre application de messagerie utilisée\" de la fenêtre qui s'ouvrira après avoir cliqué sur le bouton OK.";

                MessageBox.Show(message, "Attention");
                frmSysteme2 frmSysteme = new frmSysteme2(frmSysteme2.OngletOuverture.environnement);
                // ShowDialog blocks until the settings window closes, so the re-read below sees
                // whatever the user saved there.
                frmSysteme.ShowDialog();
                courriel = LireFichierCourriel();
                if (!string.IsNullOrWhiteSpace(courriel[0]))
                {
                    Enum.TryParse<PlatformeCourriel>(courriel[1], out platformeCourriel);
                }
                else
                {
                    if (Langue.IsAnglais())
                        message = "The mail application was not specified and the email was not sent. To use this feature you must specify an email application. To do this, head to the “Settings” menu, “System” button, “Environment” tab.";
                    else
                        message = "L'application de messagerie n'a pas été spécifiée et le courriel n'a pas été envoyé. Pour utiliser cette fonction vous devez spécifier une application de messagerie. Pour ce faire, dirigez-vous vers le menu « Paramètre », bouton « Système », onglet « Environnement ».";

                    MessageBox.Show(message, "Attention");
                    // The user left the setting empty, so the second warning is shown and no draft
                    // is opened.
                    return;
                }
            }
            try
            {
                var client_courriel = string.Empty;
                // Joins recipients with semicolons, e.g. ["A", "B", "C"] gives "A;B;C". While the
                // accumulated text is still blank, each entry replaces it, so leading blank
                // entries are dropped. A null list throws here and ends in the catch below.
                courriels_to.ForEach(c => { if (string.IsNullOrWhiteSpace(client_courriel)) client_courriel = c; else client_courriel += $";{c}"; }); // Ajoute les courriels du client séparés par ;

                if (platformeCourriel == PlatformeCourriel.outlook365)
                {
                    // Creates the COM object registered under this CLSID and casts it to the
                    // Outlook Application interface; if that fails, the outer catch shows the
                    // error.
                    Microsoft.Office.Interop.Outlook.Application objApp = (Microsoft.Office.Interop.Outlook.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046")));

                    Microsoft.Office.Interop.Outlook._MailItem mailItem = (Microsoft.Office.Interop.Outlook._MailItem)objApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                    mailItem.To = client_courriel; // Ajouter les courriels du client
                    mailItem.Subject = sujet;
                    // Only a plain-text body is set in this method; HTML bodies are handled by the
                    // method further down.
                    mailItem.Body = body_text;
                    if (attachments != null)
                    {
                        // Each link is handled in its own try, so an attachment that fails
                        // (missing file, null Tag, bad cast) is skipped silently while the rest
                        // are still added.
                        foreach (BarSubItemLink link in attachments)
                        {
                            try
                            {
                                // The type comparison is exact: a Tag whose type derives from
                                // PieceJointe falls through to the string cast in the else branch.
                                if (link.Item.Tag.GetType() == typeof(PieceJointe))
                                {
                                    PieceJointe pj = (PieceJointe)link.Item.Tag;
                                    var path = CheminFichierTemporaire(pj.Nom);
                                    // The blob is written only when no file of that name exists in
                                    // the temp folder; an existing file is attached as it is,
                                    // whatever it contains.
                                    if (!File.Exists(path))
                                    {
                                        System.IO.File.WriteAllBytes(path, pj.PieceJointe_Blob);
                                        mailItem.Attachments.Add(path, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
                                    }
                                    else
                                    {
                                        mailItem.Attachments.Add(path, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
                                    }
                                }
                                else
                                {
                                    // Any other Tag is taken as the full path of an existing file.
                                    mailItem.Attachments.Add((string)link.Item.Tag, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // Shows the draft in Outlook for the user to finish and send.
                    mailItem.Display(Type.Missing);
                }
                else if (platformeCourriel == PlatformeCourriel.outlookIntegrer)
                {
                    // Recipients go in as joined above, and only the subject is percent-escaped;
                    // the body and attachments are not passed in this branch.
                    Process.Start("mailto:" + client_courriel + "?subject=" + Uri.EscapeDataString(sujet));
                }
                else if (platformeCourriel == PlatformeCourriel.thunderbird)
                {
                    string argument;

                    // Thunderbird takes attachments as one comma-separated list of paths appended
                    // to cheminPieceJointe, one path for each link in the collection.
                    if (attachments != null)
                    {
                        foreach (BarSubItemLink link in attachments)
                        {
                            // Temp files are handled as in the Outlook branch, but there is no
                            // per-link try here, so one failing link aborts the whole draft
                            // through the outer catch.
                            if (link.Item.Tag.GetType() == typeof(PieceJointe))
                            {
                                PieceJointe pj = (PieceJointe)link.Item.Tag;
                                var path = CheminFichierTemporaire(pj.Nom);
                                if (!File.Exists(path))
                                {
                                    System.IO.File.WriteAllBytes(path, pj.PieceJointe_Blob);
                                    // Appends with a comma separator: starting from null, links p1
                                    // then p2 give "p1" and then "p1,p2". Using += on a null
                                    // string yields just the path.
                                    if (!string.IsNullOrWhiteSpace(cheminPieceJointe))
                                        cheminPieceJointe = cheminPieceJointe + "," + path;
                                    else
                                        cheminPieceJointe += path;
                                }
                                else
                                {
                                    if (!string.IsNullOrWhiteSpace(cheminPieceJointe))
                                        cheminPieceJointe = cheminPieceJointe + "," + path;
                                    else
                                        cheminPieceJointe += path;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(cheminPieceJointe))
                                    cheminPieceJointe = cheminPieceJointe + "," + (string)link.Item.Tag;
                                else
                                    cheminPieceJointe += (string)link.Item.Tag;
                            }
                        }
                    }
                    // Turns every double quote into a backslash-quote so a value cannot end the
                    // quoted -compose argument early, e.g. Devis "A" becomes Devis \"A\".
                    string sujet_arg = EchapperGuillemets(sujet);
                    string body_arg = EchapperGuillemets(body_text);
                    string courriel_arg = EchapperGuillemets(client_courriel);
                    string piece_arg = EchapperGuillemets(cheminPieceJointe);
                    // Four argument shapes are possible: to= is left out when there are no
                    // recipients, and attachment= when the path list is blank. With recipients
                    // "A;B", subject S, body T and no attachments, the result is -compose
                    // "to='A;B',subject='S'","body='T'".
                    if (string.IsNullOrWhiteSpace(cheminPieceJointe))
                    {
                        if (string.IsNullOrWhiteSpace(client_courriel))
                            // Sans piece jointe
                            argument = $"-compose \"subject='{sujet_arg}'\",\"body='{body_arg}'\"";
                        else
                            // Sans piece jointe
                            argument = $"-compose \"to='{courriel_arg}',subject='{sujet_arg}'\",\"body='{body_arg}'\"";
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(client_courriel))
                            // Avec piece jointe
                            argument = $"-compose \"subject='{sujet_arg}',attachment='{piece_arg}'\",\"body='{body_arg}'\"";
                        else
                            // Avec piece jointe
                            argument = $"-compose \"to='{courriel_arg}',subject='{sujet_arg}',attachment='{piece_arg}'\",\"body='{body_arg}'\"";
                    }
                    // Runs the configured program with the built argument string, so courriel[0]
                    // must be its executable path.
                    Process.Start(courriel[0], argument);
                }
                else if (platformeCourriel == PlatformeCourriel.eMClient)
                {
                    // The draft is written as a .eml file with a fixed temp name, replaced on each
                    // call, and opened with the configured program.
                    var appPath = Path.GetTempPath() + "newmail.eml";
                    MailMessage mail = new MailMessage();
                    // Setting the X-Unsent header to 1 marks the .eml as an unsent draft, so a
                    // client that honours it opens the message for editing rather than as received
                    // mail.
                    mail.Headers.Add("X-Unsent", "1");
                    mail.From = new MailAddress("support@courrielleur.example");
                    // MailAddressCollection.Add parses each entry; an entry it cannot parse
                    // throws, the outer catch shows the error, and no draft is opened.
                    courriels_to.ForEach(c => mail.To.Add(c));
                    mail.Subject = sujet;
                    mail.SubjectEncoding = System.Text.Encoding.UTF8;
                    if (attachments != null)
                    {
                        foreach (BarSubItemLink link in attachments)
                        {
                            // There is no per-link try here either: a null Tag or a failed file
                            // write stops the whole draft.
                            if (link.Item.Tag.GetType() == typeof(PieceJointe))
                            {
                                PieceJointe pj = (PieceJointe)link.Item.Tag;
                                var path = CheminFichierTemporaire(pj.Nom);
                                if (!File.Exists(path))
                                {
                                    System.IO.File.WriteAllBytes(path, pj.PieceJointe_Blob);
                                    mail.Attachments.Add(new System.Net.Mail.Attachment(path));
                                    // A newly written temp file is scheduled for deletion on a
                                    // background task; files that already existed stay in the temp
                                    // folder.
                                    Task.Run(() => { System.IO.File.Delete(path); });
                                }
                                else
                                {
                                    mail.Attachments.Add(new System.Net.Mail.Attachment(path));
                                }
                            }
                            else
                            {
                                mail.Attachments.Add(new System.Net.Mail.Attachment((string)link.Item.Tag));
                            }
                        }
                    }

                    mail.Body = body_text;
                    mail.BodyEncoding = System.Text.Encoding.UTF8;
                    // ToEml turns the message into bytes, which are written with FileMode.Create
                    // so any older newmail.eml is replaced.
                    byte[] eml = ToEml(mail);
                    using (FileStream fs = new FileStream(appPath, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(eml, 0, eml.Count());
                        fs.Flush();
                    }

                    // Disposing the collection disposes each Attachment and releases its hold on
                    // the temp files, after the .eml bytes are already on disk.
                    mail.Attachments.Dispose();
                    // Passes the /open switch and the quoted path to the configured program; the
                    // quotes keep a temp path with spaces together as one argument.
                    Process.Start(courriel[0], " /open \"" + appPath + "\"");
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or handing over the draft is shown to the user as its
                // message and not rethrown.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Escapes each double quote with a backslash for the -compose command line; because of the
        /// ?. operator, a null input gives null back.
        /// </summary>
        private static string EchapperGuillemets(string valeur)
        {
            return valeur?.Replace("\"", "\\\"");
        }

        /// <summary>
        /// Path.GetFileName drops any folder part of nom, so "docs\a.pdf" becomes a.pdf in the temp
        /// folder, and two attachments with the same file name share one temp path.
        /// </summary>
        private static string CheminFichierTemporaire(string nom)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetFileName(nom));
        }

        /// <summary>
        /// Permet d'ouvrir la messagerie configurée pour y envoyer des pdf et des pièces jointes
        /// </summary>
        public static void OuvrirClientDeMessagerieAvecPJs(List<string> courriels_to, string sujet, string body_text, PdfDocument pdf = null, DevExpress.Pdf.PdfDocumentProcessor pdf_processor = null, List<Note_PJ> lstPieceJointe = null, bool isBodyHtml = false, AlternateView al_view = null)
        {
            if (sujet is null)
                sujet = string.Empty;
            PlatformeCourriel platformeCourriel = PlatformeCourriel.usager;

            // The platform is resolved as in the method above: first from the saved file, then
            // from the user's environment settings.
            string[] courriel = LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(courriel[0]))
            {
                Enum.TryParse<PlatformeCourriel>(courriel[1], out platformeCourriel);
            }
            else
            {
                var param_envi = Auth.Usager != null ? Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(Auth.Usager.Id, true) : null;
                if (param_envi != null && !string.IsNullOrWhiteSpace(param_envi.RepertoireCourriel) && Auth.Usager.PlatformeCourrielUsager != Entites.Usager.PlatformeCourriel.na)
                {
                    switch (Auth.Usager.PlatformeCourrielUsager)
                    {
                        case Entites.Usager.PlatformeCourriel.eMClient:
                            platformeCourriel = PlatformeCourriel.eMClient;
                            break;
                        case Entites.Usager.PlatformeCourriel.outlook365:
                            platformeCourriel = PlatformeCourriel.outlook365;
                            break;
                        case Entites.Usager.PlatformeCourriel.thunderbird:
                            platformeCourriel = PlatformeCourriel.thunderbird;
                            break;
                        case Entites.Usager.PlatformeCourriel.outlookIntegrer:
                            platformeCourriel = PlatformeCourriel.outlookIntegrer;
                            break;
                    }
                    EnregistrerFichierCourriel(param_envi.RepertoireCourriel, platformeCourriel);
                    courriel = new string[2] { param_envi.RepertoireCourriel, platformeCourriel.ToString() };
                }
            }
            // Here a saved path that no longer points to an existing file is also treated as
            // unset, which sends the user to the settings window as well.
            if (string.IsNullOrWhiteSpace(courriel[0]) || !File.Exists(courriel[0]))
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Before you can send by e-mail you must first have configured your email application in Rensatix. To do this, simply follow the instructions in the \"Select your email application used\" section of the window that will open after clicking the OK button.";
                else
                    message = "Avant de pouvoir envoyer par courriel vous devez au préalable avoir configuré votre application de messagerie dans Rensatix. Pour ce faire, simplement suivre les instructions de la section \"Sélectionner votre application de messagerie utilisée\" de la fenêtre qui s'ouvrira après avoir cliqué sur le bouton OK.";

                MessageBox.Show(message, "Attention");
                frmSysteme2 frmSysteme = new frmSysteme2(frmSysteme2.OngletOuverture.environnement);
                frmSysteme.ShowDialog();
                courriel = LireFichierCourriel();
                // After the dialog, both conditions apply again; failing either one ends the call
                // with the warning.
                if (!string.IsNullOrWhiteSpace(courriel[0]) && File.Exists(courriel[0]))
                {
                    Enum.TryParse<PlatformeCourriel>(courriel[1], out platformeCourriel);
                }
                else
                {
                    if (Langue.IsAnglais())
                        message = "The mail application was not specified and the email was not sent. To use this feature you must specify an email application. To do this, head to the “Settings” menu, “System” button, “Environment” tab.";
                    else
                        message = "L'application de messagerie n'a pas été spécifiée et le courriel n'a pas été envoyé. Pour utiliser cette fonction vous devez spécifier une application de messagerie. Pour ce faire, dirigez-vous vers le menu « Paramètre », bouton « Système », onglet « Environnement ».";

                    MessageBox.Show(message, "Attention");
                    return;
                }
            }
            // The subject becomes the PDF file name, e.g. subject Facture 12 gives Facture 12.pdf
            // in the temp folder. A subject with characters not allowed in file names makes the
            // FileStream below throw into the outer catch.
            string appPath = null;
            if (pdf != null)
                appPath = Path.GetTempPath() + "\\" + sujet + ".pdf";
            string appPath_PDFI = null;
            if (pdf_processor != null)
                appPath_PDFI = Path.GetTempPath() + sujet + ".pdf";
            try
            {
                var client_courriel = string.Empty;
                courriels_to.ForEach(c => { if (string.IsNullOrWhiteSpace(client_courriel)) client_courriel = c; else client_courriel += $";{c}"; }); // Ajoute les courriels du client séparés par ;

                // Both PDFs are saved before the platform branch so the files exist when attached;
                // FileMode.Create overwrites an earlier file with the same subject.
                if (pdf != null && appPath != null)
                {
                    using (FileStream outputFileStream = new FileStream(appPath, FileMode.Create, System.IO.FileAccess.Write))
                    {
                        pdf.Save(outputFileStream);
                    }
                }
                if (pdf_processor != null && appPath_PDFI != null)
                {
                    using (var fs = new FileStream(appPath_PDFI, FileMode.Create, FileAccess.ReadWrite))
                    {
                        pdf_processor.SaveDocument(fs);
                    }
                }
                if (platformeCourriel == PlatformeCourriel.outlook365)
                {
                    Microsoft.Office.Interop.Outlook.Application objApp = (Microsoft.Office.Interop.Outlook.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046")));

                    Microsoft.Office.Interop.Outlook._MailItem mailItem = (Microsoft.Office.Interop.Outlook._MailItem)objApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                    mailItem.To = client_courriel;
                    mailItem.Subject = sujet;
                    // isBodyHtml chooses between HTMLBody and Body; al_view is not used in this
                    // branch.
                    if (isBodyHtml)
                    {
                        mailItem.HTMLBody = body_text;
                    }
                    else
                    {
                        mailItem.Body = body_text;
                    }
                     
                    if (pdf != null && appPath != null)
                        mailItem.Attachments.Add(appPath, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
                    if (pdf_processor != null && appPath_PDFI != null)
                        mailItem.Attachments.Add(appPath_PDFI, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
                    if (lstPieceJointe != null)
                    {
                        // Each Note_PJ item gets its own try, so a failing one is skipped silently
                        // while the others are still attached.
                        foreach (var item in lstPieceJointe)
                        {
                            try
                            {
                                var path = CheminFichierTemporaire(item.titre);
                                // An existing temp file is deleted and rewritten from
                                // item.PieceJointe, so the attachment always carries the item's
                                // current bytes.
                                if (!File.Exists(path))
                                {
                                    System.IO.File.WriteAllBytes(path, item.PieceJointe);
                                    mailItem.Attachments.Add(path, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
                                }
                                else
                                {
                                    System.IO.File.Delete(path);
                                    System.IO.File.WriteAllBytes(path, item.PieceJointe);
                                    mailItem.Attachments.Add(path, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    mailItem.Display(Type.Missing);

                }
                else if (platformeCourriel == PlatformeCourriel.thunderbird)
                {
                    // In this method, thunderbird receives a .eml draft, as eMClient does, instead
                    // of a -compose command line.
                    var appPath_eml = Path.GetTempPath() + "newmail.eml";
                    MailMessage mail = new MailMessage();
                    mail.Headers.Add("X-Unsent", "1");
                    mail.IsBodyHtml = isBodyHtml;
                    // The sender is Auth.Usager's address, or Auth.UsagerComptoir's when
                    // Auth.Usager is null; a null user or a null or empty address throws into the
                    // outer catch.
                    var from_mail = Auth.Usager != null ? Auth.Usager.Courriel : Auth.UsagerComptoir.Courriel;
                    mail.From = new MailAddress(from_mail);
                    courriels_to.ForEach(c => mail.To.Add(c));
                    mail.Subject = sujet;
                    mail.SubjectEncoding = System.Text.Encoding.UTF8;
                    // A caller-supplied alternate view is added as is; Body is still set from
                    // body_text further down.
                    if (al_view != null)
                        mail.AlternateViews.Add(al_view);
                    if (pdf != null && appPath != null)
                        mail.Attachments.Add(new System.Net.Mail.Attachment(appPath));
                    if (pdf_processor != null && appPath_PDFI != null)
                        mail.Attachments.Add(new System.Net.Mail.Attachment(appPath_PDFI));
                    if (lstPieceJointe != null)
                    {
                        foreach (var item in lstPieceJointe)
                        {
                            var path = CheminFichierTemporaire(item.titre);
                            // A newly written file is deleted in the background after being
                            // attached; an existing one is replaced with the item's bytes and
                            // kept.
                            if (!File.Exists(path))
                            {
                                System.IO.File.WriteAllBytes(path, item.PieceJointe);
                                mail.Attachments.Add(new System.Net.Mail.Attachment(path));
                                Task.Run(() => { System.IO.File.Delete(path); });
                            }
                            else
                            {
                                System.IO.File.Delete(path);
                                System.IO.File.WriteAllBytes(path, item.PieceJointe);
                                mail.Attachments.Add(new System.Net.Mail.Attachment(path));
                            }
                        }
                    }

                    mail.Body = body_text;
                    mail.BodyEncoding = System.Text.Encoding.UTF8;
                    // The message bytes are written over the fixed newmail.eml in the temp folder,
                    // as in the eMClient branch.
                    byte[] eml = ToEml(mail);
                    using (FileStream fs = new FileStream(appPath_eml, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(eml, 0, eml.Count());
                        fs.Flush();
                    }

                    mail.Attachments.Dispose();
                    // The quoted .eml path is the only argument; no /open switch is added here.
                    Process.Start(courriel[0], "\"" + appPath_eml + "\"");
                }
                else if (platformeCourriel == PlatformeCourriel.eMClient)
                {
                    // Same steps as the thunderbird branch above; only the launch argument
                    // differs.
                    var appPath_eml = Path.GetTempPath() + "newmail.eml";
                    MailMessage mail = new MailMessage();
                    mail.Headers.Add("X-Unsent", "1");
                    mail.IsBodyHtml = isBodyHtml;
                    var from_mail = Auth.Usager != null ? Auth.Usager.Courriel : Auth.UsagerComptoir.Courriel;
                    mail.From = new MailAddress(from_mail);
                    courriels_to.ForEach(c => mail.To.Add(c));
                    mail.Subject = sujet;
                    mail.SubjectEncoding = System.Text.Encoding.UTF8;
                    if (al_view != null)
                        mail.AlternateViews.Add(al_view);
                    if (pdf != null && appPath != null)
                        mail.Attachments.Add(new System.Net.Mail.Attachment(appPath));
                    if (pdf_processor != null && appPath_PDFI != null)
                        mail.Attachments.Add(new System.Net.Mail.Attachment(appPath_PDFI));
                    if (lstPieceJointe != null)
                    {
                        foreach (var item in lstPieceJointe)
                        {
                            var path = CheminFichierTemporaire(item.titre);
                            if (!File.Exists(path))
                            {
                                System.IO.File.WriteAllBytes(path, item.PieceJointe);
                                mail.Attachments.Add(new System.Net.Mail.Attachment(path));
                                Task.Run(() => { System.IO.File.Delete(path); });
                            }
                            else
                            {
                                System.IO.File.Delete(path);
                                System.IO.File.WriteAllBytes(path, item.PieceJointe);
                                mail.Attachments.Add(new System.Net.Mail.Attachment(path));
                            }
                        }
                    }

                    mail.Body = body_text;
                    mail.BodyEncoding = System.Text.Encoding.UTF8;
                    byte[] eml = ToEml(mail);
                    using (FileStream fs = new FileStream(appPath_eml, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(eml, 0, eml.Count());
                        fs.Flush();
                    }

                    mail.Attachments.Dispose();
                    // Opens the draft with the /open switch, as the first method's eMClient branch
                    // does.
                    Process.Start(courriel[0], " /open \"" + appPath_eml + "\"");
                }
            }
            catch (Exception ex)
            {
                // Errors from saving the PDFs, writing attachments or launching the program all
                // end up here as a message box.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
