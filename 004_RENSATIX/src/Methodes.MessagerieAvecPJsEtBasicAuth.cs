/*
 * Builds and hands off e-mails either interactively through a desktop mail application or directly
 * over SMTP. The interactive path resolves which mail application to use, from a stored
 * [executable path, platform name] pair or from the signed-in user's environment. If neither gives
 * an existing executable, it prompts the user to configure one. It then fills an Outlook interop
 * compose window, or writes a newmail.eml draft to the temp folder and starts the executable on
 * it. The two SMTP overloads share one flow: validate addresses, build the message, read server
 * settings from CourrielDefaut, send, dispose everything, and return true or false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Opens a prefilled draft in the user's mail application rather than sending it; it
        /// returns nothing and reports failures only through message boxes. cheminPieceJointe is
        /// attached first in every branch, and lstPieceJointe entries are written to the temp
        /// folder under their titre and attached after it.
        /// </summary>
        public static void OuvrirClientDeMessagerieAvecPJs(List<string> courriels_to, string sujet, string body_text, string cheminPieceJointe, List<Entites.Note_PJ> lstPieceJointe = null, bool isBodyHtml = false, AlternateView al_view = null)
        {
            // A null subject becomes empty so the Outlook and MailMessage assignments below always
            // receive a string.
            if (sujet == null)
            {
                sujet = string.Empty;
            }

            // Starts at the usager value; it is replaced only by the stored platform name or by
            // the user's own platform setting below.
            var appMessagerie = Entites.Parametre.PlatformeCourriel.usager;
            // The result is used as a two-element array: [0] is the mail executable path, tested
            // with File.Exists and passed to Process.Start, and [1] is a platform name parsed into
            // appMessagerie.
            var infoMessagerieExe = LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(infoMessagerieExe[0]))
            {
                // A stored path wins over the user profile, so the profile branch runs only when
                // nothing has been saved yet.
                Enum.TryParse(infoMessagerieExe[1], out appMessagerie);
            }
            else
            {
                // Without a signed-in Usager there is no environment to look up, and the stored
                // pair stays blank, which leads to the configuration prompt below.
                var environnement = Auth.Usager != null ? Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(Auth.Usager.Id, true) : null;
                // Falls back to the profile only when the environment has a non-blank
                // RepertoireCourriel and the user picked a platform other than the enum default.
                // Otherwise infoMessagerieExe keeps its blank path.
                if (environnement != null && !string.IsNullOrWhiteSpace(environnement.RepertoireCourriel) && Auth.Usager.PlatformeCourrielUsager != default(Entites.Usager.PlatformeCourriel))
                {
                    // Maps the user-side enum onto the Parametre-side enum value by value; any
                    // other value leaves appMessagerie at usager.
                    switch (Auth.Usager.PlatformeCourrielUsager)
                    {
                        case Entites.Usager.PlatformeCourriel.eMClient:
                            appMessagerie = Entites.Parametre.PlatformeCourriel.eMClient;
                            break;
                        case Entites.Usager.PlatformeCourriel.outlook365:
                            appMessagerie = Entites.Parametre.PlatformeCourriel.outlook365;
                            break;
                        case Entites.Usager.PlatformeCourriel.thunderbird:
                            appMessagerie = Entites.Parametre.PlatformeCourriel.thunderbird;
                            break;
                        case Entites.Usager.PlatformeCourriel.outlookIntegrer:
                            appMessagerie = Entites.Parametre.PlatformeCourriel.outlookIntegrer;
                            break;
                    }
                    // Persists the discovered pair, then rebuilds the local array in the same
                    // [path, name] shape so the existence check below treats it like a stored
                    // value.
                    EnregistrerFichierCourriel(environnement.RepertoireCourriel, appMessagerie);
                    infoMessagerieExe = new[] { environnement.RepertoireCourriel, appMessagerie.ToString() };
                }
            }
            // A blank path or one that names no existing file both count as "not configured".
            if (string.IsNullOrWhiteSpace(infoMessagerieExe[0]) || !File.Exists(infoMessagerieExe[0]))
            {
                var strAlert = "";
                if (Langue.IsAnglais())
                    strAlert = "Before you can send by e-mail you must first have configured your email application in Rensatix. To do this, simply follow the instructions in the \"Select your email application used\" section of the window that will open after clicking the OK button.";
                else
                    strAlert = "Avant de pouvoir envoyer par courriel vous devez au préalable avoir configuré votre application de messagerie dans Rensatix. Pour ce faire, simplement suivre les instructions de la section \"Sélectionner votre application de messagerie utilisée\" de la fenêtre qui s'ouvrira après avoir cliqué sur le bouton OK.";

                MessageBox.Show(strAlert, "Attention");
                // Opens the system settings on the environnement tab; ShowDialog blocks until it
                // closes, so the re-read below sees whatever the user saved there.
                var frmSystem = new frmSysteme2(frmSysteme2.OngletOuverture.environnement);
                frmSystem.ShowDialog();
                // Re-reads the stored pair after the dialog, and only an existing executable lets
                // the method continue.
                infoMessagerieExe = LireFichierCourriel();
                if (!string.IsNullOrWhiteSpace(infoMessagerieExe[0]) && File.Exists(infoMessagerieExe[0]))
                {
                    Enum.TryParse(infoMessagerieExe[1], out appMessagerie);
                }
                else
                {
                    strAlert = "";
                    if (Langue.IsAnglais())
                        strAlert = "The mail application was not specified and the email was not sent. To use this feature you must specify an email application. To do this, head to the “Settings” menu, “System” button, “Environment” tab.";
                    else
                        strAlert = "L'application de messagerie n'a pas été spécifiée et le courriel n'a pas été envoyé. Pour utiliser cette fonction vous devez spécifier une application de messagerie. Pour ce faire, dirigez-vous vers le menu « Paramètre », bouton « Système », onglet « Environnement ».";

                    MessageBox.Show(strAlert, "Attention");
                    // Second failure: the user is told the e-mail was not sent and nothing else
                    // happens.
                    return;
                }
            }
            try
            {
                var courriel = string.Empty;
                courriels_to.ForEach(c => { if (string.IsNullOrWhiteSpace(courriel)) courriel = c; else courriel += string.Format(";{0}", c); });
                // Only outlook365, thunderbird and eMClient have a branch; for any other resolved
                // value the try block does nothing and no window opens.
                if (appMessagerie == Entites.Parametre.PlatformeCourriel.outlook365)
                {
                    // Starts or attaches to Outlook through COM interop and creates a blank mail
                    // item to fill.
                    var oApp = new Microsoft.Office.Interop.Outlook.Application();
                    var oMailItem = (Microsoft.Office.Interop.Outlook._MailItem)oApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);

                    oMailItem.To = courriel;
                    oMailItem.Subject = sujet;
                    // isBodyHtml picks HTMLBody or Body, so body_text must already be HTML markup
                    // when the flag is true.
                    if (isBodyHtml)
                    {
                        oMailItem.HTMLBody = body_text;
                    }
                    else
                    {
                        oMailItem.Body = body_text;
                    }
                    // olByValue embeds a copy of the file in the item instead of linking to its
                    // path.
                    oMailItem.Attachments.Add(cheminPieceJointe, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue);
                    if (lstPieceJointe != null)
                    {

                        foreach (var pj in lstPieceJointe)
                        {
                            // Each extra attachment has its own try so one failing write or attach
                            // is skipped without losing the others or the draft.
                            try
                            {
                                // Path.GetTempPath ends with a separator, so a titre of
                                // "devis.pdf" yields a file named devis.pdf directly in the temp
                                // folder.
                                var destination_pj = Path.GetTempPath() + pj.titre;
                                // An existing temp file with the same name is attached as-is and
                                // not overwritten with pj.PieceJointe.
                                if (!File.Exists(destination_pj))
                                {
                                    File.WriteAllBytes(destination_pj, pj.PieceJointe);
                                    oMailItem.Attachments.Add(destination_pj, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue);
                                }
                                else
                                {
                                    oMailItem.Attachments.Add(destination_pj, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue);
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                    // Display shows the compose window for the user to review and send; nothing is
                    // sent from code.
                    oMailItem.Display();
                }
                else if (appMessagerie == Entites.Parametre.PlatformeCourriel.thunderbird)
                {
                    // A fixed file name means every call overwrites the previous draft, since the
                    // FileStream below uses FileMode.Create.
                    var filename = Path.GetTempPath() + "newmail.eml";

                    var mail = new MailMessage();

                    // X-Unsent: 1 is the header mail clients read to open an .eml file as an
                    // editable unsent draft rather than as a received message.
                    mail.Headers.Add("X-Unsent", "1");

                    mail.IsBodyHtml = isBodyHtml;
                    // The sender is the signed-in Usager's address, or the counter user's address
                    // when no Usager is set; a malformed address throws and is shown by the outer
                    // catch.
                    var adrFrom = Auth.Usager != null ? Auth.Usager.Courriel : Auth.UsagerComptoir.Courriel;
                    mail.From = new MailAddress(adrFrom);

                    // Each recipient is added separately; a malformed one throws FormatException,
                    // which aborts the draft through the outer catch.
                    courriels_to.ForEach(c => mail.To.Add(c));

                    mail.Subject = sujet;
                    // UTF-8 subject encoding keeps accented French subjects intact in the saved
                    // .eml headers.
                    mail.SubjectEncoding = System.Text.Encoding.UTF8;
                    if (al_view != null)
                        mail.AlternateViews.Add(al_view);
                    mail.Attachments.Add(new Attachment(cheminPieceJointe));
                    if (lstPieceJointe != null)
                    {
                        foreach (var item in lstPieceJointe)
                        {
                            // Same temp-folder naming as the Outlook branch: an existing file of
                            // that name is reused instead of rewritten.
                            if (!File.Exists(Path.GetTempPath() + item.titre))
                            {
                                File.WriteAllBytes(Path.GetTempPath() + item.titre, item.PieceJointe);
                                mail.Attachments.Add(new Attachment(Path.GetTempPath() + item.titre));
                                // Deletion is queued on a background task right after the file is
                                // attached, and only for files this loop just wrote.
                                Task.Run(() =>
                                {
                                    File.Delete(Path.GetTempPath() + item.titre);
                                });
                            }
                            else
                            {
                                mail.Attachments.Add(new Attachment(Path.GetTempPath() + item.titre));
                            }
                        }
                    }
                    string htmlBody;
                    htmlBody = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">";
                    htmlBody += "<HTML><HEAD><META http-equiv=Content-Type content=\"text/html; charset=iso-8859-1\">";
                    htmlBody += "</HEAD><BODY><DIV>" + body_text + "</DIV></BODY></HTML>";
                    System.Net.Mime.ContentType mimeType = new System.Net.Mime.ContentType("text/html");

                    // The body is body_text itself; IsBodyHtml set above decides whether clients
                    // render it as HTML or plain text.
                    mail.Body = body_text;
                    mail.BodyEncoding = System.Text.Encoding.UTF8;



                    // ToEml serializes the whole MailMessage, headers and attachments included,
                    // into the bytes that make up the .eml file.
                    byte[] bytes = ToEml(mail);

                    // FileMode.Create truncates any earlier newmail.eml, and the using block
                    // closes the file before the mail program is started on it.
                    using (var writer = new FileStream(filename, FileMode.Create, FileAccess.Write))
                    {
                        writer.Write(bytes, 0, bytes.Count());
                        writer.Flush();
                    }

                    // The .eml path is the whole command line, so the program opens it as its
                    // argument.
                    Process.Start(infoMessagerieExe[0], filename);
                }
                else if (appMessagerie == Entites.Parametre.PlatformeCourriel.eMClient)
                {
                    // Same draft construction as the thunderbird branch, with two differences: the
                    // sender is a fixed address, and temp attachment files are kept, not deleted.
                    var filename = Path.GetTempPath() + "newmail.eml";

                    var mail = new MailMessage();

                    mail.Headers.Add("X-Unsent", "1");

                    mail.IsBodyHtml = isBodyHtml;
                    var adrFrom = Auth.Usager != null ? Auth.Usager.Courriel : Auth.UsagerComptoir.Courriel;
                    mail.From = new MailAddress("support@logiciel.example");
                    courriels_to.ForEach(c => mail.To.Add(c));

                    mail.Subject = sujet;
                    mail.SubjectEncoding = System.Text.Encoding.UTF8;
                    if (al_view != null)
                        mail.AlternateViews.Add(al_view);
                    mail.Attachments.Add(new Attachment(cheminPieceJointe));
                    if (lstPieceJointe != null)
                    {
                        foreach (var item in lstPieceJointe)
                        {
                            if (!File.Exists(Path.GetTempPath() + item.titre))
                            {
                                File.WriteAllBytes(Path.GetTempPath() + item.titre, item.PieceJointe);
                                mail.Attachments.Add(new Attachment(Path.GetTempPath() + item.titre));
                            }
                            else
                            {
                                mail.Attachments.Add(new Attachment(Path.GetTempPath() + item.titre));
                            }
                        }
                    }
                    string htmlBody;
                    htmlBody = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">";
                    htmlBody += "<HTML><HEAD><META http-equiv=Content-Type content=\"text/html; charset=iso-8859-1\">";
                    htmlBody += "</HEAD><BODY><DIV>" + body_text + "</DIV></BODY></HTML>";
                    System.Net.Mime.ContentType mimeType = new System.Net.Mime.ContentType("text/html");

                    mail.Body = body_text;
                    mail.BodyEncoding = System.Text.Encoding.UTF8;



                    byte[] bytes = ToEml(mail);

                    using (var writer = new FileStream(filename, FileMode.Create, FileAccess.Write))
                    {
                        writer.Write(bytes, 0, bytes.Count());
                        writer.Flush();
                    }

                    // Here the draft path is passed after a /open switch and wrapped in quotes, so
                    // temp paths containing spaces stay one argument.
                    Process.Start(infoMessagerieExe[0], " /open \"" + filename + "\"");
                }
            }
            catch (System.Exception ex)
            {
                // Any failure in the three branches, including COM, file, address or process-start
                // errors, ends with its message shown and no draft.
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Sends one message straight through SMTP with the server settings read by CourrielDefaut.
        /// It returns true on success, and false after showing a message box on a bad address or a
        /// failed send. Passed attachments and alternate view are disposed before returning on
        /// every path shown, so callers must not reuse them.
        /// </summary>
        public static bool EnvoyerCourrielAutomatiqueBasicAuth(string to, string subject, string body, bool accuseReception, bool AccuserLecture, bool prendreCourrielUsager, MailAddress adrFrom = null, List<Attachment> lstPjs = null, bool bodyIsHtml = false, AlternateView al_view = null)
        {
            // CourrielDefaut supplies Host, Port, SSL, DefaultCredentials, Username, Password,
            // Courriel and NomAffichage for the rest of the method.
            var config = new Entites.Parametre.CourrielDefaut(null, null);
            MailAddress adrTo = null;
            try
            {
                // Constructing MailAddress validates the recipient, so a malformed or empty
                // address fails here before any SMTP work.
                adrTo = new MailAddress(to);
                // Sender priority: explicit adrFrom, then the signed-in user's address when
                // prendreCourrielUsager is set and the address is not blank, then the configured
                // default address with its display name.
                if (adrFrom == null)
                {
                    // & binds tighter than &&, so this reads Usager != null && (non-blank address
                    // & prendreCourrielUsager); the null check still runs first.
                    if (Auth.Usager != null && !string.IsNullOrWhiteSpace(Auth.Usager.Courriel) & prendreCourrielUsager)
                        adrFrom = new MailAddress(Auth.Usager.Courriel);
                    else
                    {
                        adrFrom = new MailAddress(config.Courriel, config.NomAffichage);
                    }
                }
            }
            catch (System.FormatException formatEx)
            {
                // The message shows "To :" or "À :" with the recipient and the error, e.g. "To :
                // abc - The specified string is not in the form required for an e-mail address."
                if (formatEx.InnerException != null)
                    MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, formatEx.Message, formatEx.InnerException.Message));
                else
                    MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, formatEx.Message));
                // The caller handed over the view and attachments, so they are released even
                // though no message is built.
                if (al_view != null) al_view.Dispose();
                if (lstPjs != null) lstPjs.ForEach(p => p.Dispose());
                return false;
            }
            catch (System.ArgumentNullException argEx)
            {
                if (argEx.InnerException != null)
                    MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, argEx.Message, argEx.InnerException.Message));
                else
                    MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, argEx.Message));
                if (al_view != null) al_view.Dispose();
                if (lstPjs != null) lstPjs.ForEach(p => p.Dispose());
                return false;
            }
            catch (System.ArgumentException argEx)
            {
                if (argEx.InnerException != null)
                    MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, argEx.Message, argEx.InnerException.Message));
                else
                    MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, argEx.Message));
                if (al_view != null) al_view.Dispose();
                if (lstPjs != null) lstPjs.ForEach(p => p.Dispose());
                return false;
            }

            MailMessage mail = new MailMessage(adrFrom, adrTo);
            mail.Subject = subject;
            mail.Body = body;
            mail.IsBodyHtml = bodyIsHtml;
            // Requesting success, failure and delay notices asks the server for delivery status
            // reports in every case; without it only failures are reported.
            if (accuseReception)
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess | DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;
            else
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
            // Disposition-Notification-To asks the recipient's mail program to send a read receipt
            // to the sender's address.
            if (AccuserLecture)
            {
                mail.Headers.Add("Disposition-Notification-To", adrFrom.Address);
            }
            // The passed Attachment objects join the message as-is; they are disposed through
            // mail.Attachments after the send.
            if (lstPjs != null)
                lstPjs.ForEach(pj => mail.Attachments.Add(pj));
            if (al_view != null)
                mail.AlternateViews.Add(al_view);

            // Port, SSL and default-credential use all come from the configuration, and delivery
            // is always direct over the network.
            SmtpClient client = new SmtpClient();
            client.Port = config.Port;
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.UseDefaultCredentials = config.DefaultCredentials;
            client.EnableSsl = config.SSL;

            // SmtpClient.Host rejects an empty or null value with an ArgumentException; the host
            // then stays unset and Send below fails, which is reported like any other send error.
            try
            {
                client.Host = config.Host;
            }
            catch (System.ArgumentException)
            {

            }
            // Explicit credentials are set only when the configuration has both a username and a
            // password; otherwise the client keeps the UseDefaultCredentials setting above.
            if (!string.IsNullOrWhiteSpace(config.Username) && !string.IsNullOrWhiteSpace(config.Password))
            {
                // Looks up the user owning the sender address to see whether they have their own
                // mail password.
                var usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParCourriel(adrFrom.Address, null, null);
                // The user's own login (sender address plus MotDePasseCourriel) is used only when
                // that user exists, has a non-blank mail password and prendreCourrielUsager is
                // true; all other cases use the configured account.
                if ((usager != null && !string.IsNullOrWhiteSpace(usager.MotDePasseCourriel)) & prendreCourrielUsager)
                    client.Credentials = new System.Net.NetworkCredential(adrFrom.Address, usager.MotDePasseCourriel);
                else
                    client.Credentials = new System.Net.NetworkCredential(config.Username, config.Password);
            }

            try
            {
                // Send is synchronous and blocks the calling thread until the server accepts the
                // message or an error is raised.
                client.Send(mail);
                // Releases attachment streams, the view, the message and the client right after a
                // successful send, so open file handles are freed.
                if (mail.Attachments != null)
                {
                    foreach (var attach in mail.Attachments)
                        attach.Dispose();
                }
                if (al_view != null) al_view.Dispose();
                mail.Dispose();
                client.Dispose();
            }
            catch (System.Exception ex)
            {
                // The failure path releases the same objects before showing the error, so the
                // result is false with nothing left open.
                if (mail.Attachments != null)
                {
                    foreach (var attach in mail.Attachments)
                        attach.Dispose();
                }
                if (al_view != null) al_view.Dispose();
                mail.Dispose();
                client.Dispose();
                // Inner exception text is appended when present, since SMTP errors often carry the
                // useful detail there.
                if (ex.InnerException != null)
                    MessageBox.Show(string.Format("{0} {1} - {2} {3}",Langue.IsAnglais() ? "To :" : "À :", to, ex.Message, ex.InnerException.Message));
                else
                    MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same flow as the overload above, except that settings and the user lookup run through
        /// the given MySqlCommand, via CourrielDefaut(commande) and GetDatabase2. On an invalid
        /// address it returns false without disposing the passed attachments or view.
        /// </summary>
        public static bool EnvoyerCourrielAutomatiqueBasicAuth(MySqlConnector.MySqlCommand commande, string to, string subject, string body, bool accuseReception, bool AccuserLecture, bool prendreCourrielUsager, MailAddress adrFrom = null, List<Attachment> lstPjs = null, bool bodyIsHtml = false, AlternateView al_view = null)
        {
            // Configuration is read through the caller's command instead of the default database
            // access.
            var config = new Entites.Parametre.CourrielDefaut(commande);
            MailAddress adrTo = null;
            try
            {
                adrTo = new MailAddress(to);
                // Sender choice follows the same priority as the other overload: explicit address,
                // then user address when allowed, then configured default.
                if (adrFrom == null)
                {
                    if (Auth.Usager != null && !string.IsNullOrWhiteSpace(Auth.Usager.Courriel) & prendreCourrielUsager)
                        adrFrom = new MailAddress(Auth.Usager.Courriel);
                    else
                        adrFrom = new MailAddress(config.Courriel, config.NomAffichage);
                }
            }
            catch (System.FormatException formatEx)
            {
                if (formatEx.InnerException != null)
                    MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, formatEx.Message, formatEx.InnerException.Message));
                else
                    MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, formatEx.Message));
                return false;
            }
            catch (System.ArgumentNullException argEx)
            {
                if (argEx.InnerException != null)
                    MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, argEx.Message, argEx.InnerException.Message));
                else
                    MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, argEx.Message));
                return false;
            }
            catch (System.ArgumentException argEx)
            {
                if (argEx.InnerException != null)
                    MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, argEx.Message, argEx.InnerException.Message));
                else
                    MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, argEx.Message));
                return false;
            }

            // From here the message, notification, attachment and SMTP setup match the first
            // overload step for step.
            MailMessage mail = new MailMessage(adrFrom, adrTo);
            mail.Subject = subject;
            mail.Body = body;
            mail.IsBodyHtml = bodyIsHtml;
            if (accuseReception)
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess | DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;
            else
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
            if (AccuserLecture)
            {
                mail.Headers.Add("Disposition-Notification-To", adrFrom.Address);
            }
            if (lstPjs != null)
                lstPjs.ForEach(pj => mail.Attachments.Add(pj));
            if (al_view != null)
                mail.AlternateViews.Add(al_view);

            SmtpClient client = new SmtpClient();
            client.Port = config.Port;
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.UseDefaultCredentials = config.DefaultCredentials;
            client.EnableSsl = config.SSL;
            try
            {
                client.Host = config.Host;
            }
            catch (System.ArgumentException)
            {

            }
            // Credential choice is the same as above, but the user-by-address lookup reuses the
            // caller's command.
            if (!string.IsNullOrWhiteSpace(config.Username) && !string.IsNullOrWhiteSpace(config.Password))
            {
                var usager = Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParCourriel(commande, adrFrom.Address);
                if ((usager != null && !string.IsNullOrWhiteSpace(usager.MotDePasseCourriel)) & prendreCourrielUsager)
                    client.Credentials = new System.Net.NetworkCredential(adrFrom.Address, usager.MotDePasseCourriel);
                else
                    client.Credentials = new System.Net.NetworkCredential(config.Username, config.Password);
            }

            try
            {
                // Success and failure both release every disposable; only the failure path shows a
                // message and returns false.
                client.Send(mail);
                if (mail.Attachments != null)
                {
                    foreach (var attach in mail.Attachments)
                        attach.Dispose();
                }
                if (al_view != null) al_view.Dispose();
                mail.Dispose();
                client.Dispose();
            }
            catch (System.Exception ex)
            {
                if (mail.Attachments != null)
                {
                    foreach (var attach in mail.Attachments)
                        attach.Dispose();
                }
                if (al_view != null) al_view.Dispose();
                mail.Dispose();
                client.Dispose();
                if (ex.InnerException != null)
                    MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, ex.Message, ex.InnerException.Message));
                else
                    MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, ex.Message));
                return false;
            }

            return true;
        }
    }
}
