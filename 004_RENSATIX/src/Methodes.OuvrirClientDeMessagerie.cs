/*
 * Opens the user's mail client with a new message already filled with recipients, a subject and,
 * optionally, an attachment. Three overloads differ mainly in the attachment source: a Syncfusion
 * PdfDocument, a DevExpress PdfDocumentProcessor, or an existing file path with a blind-copy flag.
 * Each overload first reads the client path and platform with LireFichierCourriel, then falls back
 * to the user's stored environment, and if both are blank opens the system settings dialog once
 * before giving up. It then joins the recipients with semicolons and acts on the platform:
 * command-line arguments for outlook365 and thunderbird, a mailto URI for outlookIntegrer, and a
 * generated .eml draft in the temp folder for eMClient. Exceptions raised after the configuration
 * step are shown in a message box and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Langue;
using Ionic.Zip;
using Syncfusion.Pdf;
using Google.Cloud.Storage.V1;
using System.Web;
using ClosedXML.Excel;
using ShopifySharp;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Menu;
using DevExpress.XtraBars;
using DevExpress.Pdf;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Attaches a Syncfusion PdfDocument by saving it to the temp folder, with the subject as
        /// the file name. pdf may be null for a message without an attachment. An empty
        /// courriels_to gives a message with no recipient. A null list throws inside the try block
        /// and ends in the catch block's message box.
        /// </summary>
        public static void OuvrirClientDeMessagerie(List<string> courriels_to, string sujet, PdfDocument pdf)
        {
            // A null subject becomes empty so that the later Replace, Format and EscapeUriString
            // calls, and the temp file name, all get a string.
            if(sujet == null)
            {
                sujet = string.Empty;
            }
            // usager is only the starting value and is replaced by the parsed or mapped platform
            // below. If it survives, none of the branches after the try matches, and nothing is
            // opened.
            Entites.Parametre.PlatformeCourriel plateforme_courriel = Entites.Parametre.PlatformeCourriel.usager;
            // Slot 0 is later passed to Process.Start as the client executable, and slot 1 is
            // parsed as the platform name. A non-blank slot 0 is what counts as configured.
            string[] info_courriel = LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(info_courriel[0]))
            {
                // The TryParse result is ignored. On a name it cannot parse, it sets
                // plateforme_courriel to the enum's default value, not to usager.
                Enum.TryParse(info_courriel[1], out plateforme_courriel);
            }
            else
            {
                // Fallback when nothing is configured: read the current user's stored environment.
                // It is used only when its RepertoireCourriel is non-blank and the user's platform
                // is something other than na.
                Usager.Environnement environnement = Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(Auth.Usager.Id, true);
                if(environnement != null && !string.IsNullOrWhiteSpace(environnement.RepertoireCourriel) && Auth.Usager.PlatformeCourrielUsager != Usager.PlatformeCourriel.na)
                {
                    // Maps the user entity's platform onto the Parametre member of the same name.
                    // A value outside these four cases leaves usager in place, and that value is
                    // still saved below.
                    switch(Auth.Usager.PlatformeCourrielUsager)
                    {
                        case Usager.PlatformeCourriel.eMClient:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.eMClient;
                            break;
                        case Usager.PlatformeCourriel.outlook365:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.outlook365;
                            break;
                        case Usager.PlatformeCourriel.thunderbird:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.thunderbird;
                            break;
                        case Usager.PlatformeCourriel.outlookIntegrer:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.outlookIntegrer;
                            break;
                    }
                    // Saves the pair and rebuilds info_courriel in the same two-slot layout, so
                    // the check below sees a configured client without reading it again.
                    Methodes.EnregistrerFichierCourriel(environnement.RepertoireCourriel, plateforme_courriel);
                    info_courriel = new string[] { environnement.RepertoireCourriel, plateforme_courriel.ToString() };
                }
            }

            // Still unconfigured: explain in the user's language, open the system settings dialog
            // on its environment tab, and then read the configuration once more. The
            // stored-environment fallback is not tried a second time.
            if (string.IsNullOrWhiteSpace(info_courriel[0]))
            {
                string text;
                if (IsAnglais())
                {
                    text = "Before you can send by e-mail you must first have configured your email application in Rensatix. To do this, simply follow the instructions in the \"Select your email application used\" section of the window that will open after clicking the OK button.";
                }
                else
                {
                    text = "Avant de pouvoir envoyer par courriel vous devez au préalable avoir configuré votre application de messagerie dans Rensatix. Pour ce faire, simplement suivre les instructions de la section \"Sélectionner votre application de messagerie utilisée\" de la fenêtre qui s'ouvrira après avoir cliqué sur le bouton OK.";
                }
                MessageBox.Show(text, "Attention");
                frmSysteme2 frmSysteme = new frmSysteme2(frmSysteme2.OngletOuverture.environnement);
                frmSysteme.ShowDialog();
                // ShowDialog is modal and has returned by now, so a setting saved in the dialog is
                // picked up by this read.
                info_courriel = LireFichierCourriel();
                if (!string.IsNullOrWhiteSpace(info_courriel[0]))
                {
                    Enum.TryParse(info_courriel[1], out plateforme_courriel);
                }
                else
                {
                    if (IsAnglais())
                    {
                        text = "The mail application was not specified and the email was not sent. To use this feature you must specify an email application. To do this, head to the “Settings” menu, “System” button, “Environment” tab.";
                    }
                    else
                    {
                        text = "L'application de messagerie n'a pas été spécifiée et le courriel n'a pas été envoyé. Pour utiliser cette fonction vous devez spécifier une application de messagerie. Pour ce faire, dirigez-vous vers le menu « Paramètre », bouton « Système », onglet « Environnement ».";
                    }
                    MessageBox.Show(text, "Attention");
                    // Nothing is launched and no temp file is written on this path.
                    return;
                }
            }

            // The attachment path is set only when a PDF is given. Its file name is the raw
            // subject plus .pdf in the temp folder: the subject 'Facture 12' gives 'Facture
            // 12.pdf', and an empty subject gives '.pdf'.
            string path_fichier = null;
            if(pdf != null)
            {
                path_fichier = Path.GetTempPath() + "\\" + sujet + ".pdf";
            }

            try
            {
                string courriel = string.Empty;
                // Joins the recipients with semicolons: a@x and b@y give 'a@x;b@y'. While the
                // result is still blank, the next entry replaces it instead of being appended, so
                // a leading ' ' followed by b@y gives just 'b@y'. An empty list leaves the result
                // empty.
                courriels_to.ForEach(c =>
                {
                    if (string.IsNullOrWhiteSpace(courriel))
                    {
                        courriel = c;
                    }
                    else
                    {
                        courriel += string.Format(";{0}", c);
                    }
                });
                // The PDF is written for every platform except outlookIntegrer, whose mailto
                // launch carries no attachment. FileMode.Create overwrites a file left by an
                // earlier call with the same subject. The using block closes the stream before any
                // client reads the file.
                if (plateforme_courriel != Entites.Parametre.PlatformeCourriel.outlookIntegrer && pdf != null && path_fichier != null)
                {
                    using (FileStream fileStream = new FileStream(path_fichier, FileMode.Create, FileAccess.Write))
                    {
                        pdf.Save(fileStream);
                    }
                }
                // Builds switches for the slot-0 executable: /c ipm.note, then /m with the
                // recipients followed by a ?subject= query, and /a with the quoted attachment path
                // when a PDF exists.
                if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.outlook365)
                {
                    string arguments;
                    if (pdf == null)
                    {
                        // Only spaces and commas in the subject are percent-encoded: 'Facture 12,
                        // mars' becomes 'Facture%2012%2C%20mars'. With no recipient, /m gets a
                        // bare ';' before the query.
                        arguments = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("/c ipm.note /m ;?subject={0} ", sujet.Replace(" ", "%20").Replace(",", "%2C")) :
                            string.Format("/c ipm.note /m {0};?subject={1} ", courriel, sujet.Replace(" ", "%20").Replace(",", "%2C"));
                    }
                    else
                    {
                        arguments = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("/c ipm.note /m ;?subject={0} /a \"{1}\"", sujet.Replace(" ", "%20").Replace(",", "%2C"), path_fichier) :
                            string.Format("/c ipm.note /m {0};?subject={1} /a \"{2}\"", courriel, sujet.Replace(" ", "%20").Replace(",", "%2C"), path_fichier);
                    }
                    // A missing or invalid executable path makes Process.Start throw, and the
                    // exception ends in the catch block below.
                    Process.Start(info_courriel[0], arguments);
                }
                else if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.outlookIntegrer)
                {
                    // Hands a mailto URI to the shell's default handler instead of the slot-0
                    // executable. Only the subject is escaped, with Uri.EscapeUriString, and the
                    // joined recipients go in as they are.
                    Process.Start("mailto:" + courriel + "?subject=" + Uri.EscapeUriString(sujet));
                }
                else if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.thunderbird)
                {
                    // Builds a single -compose argument of comma-separated key='value' pairs
                    // inside double quotes. to is left out when there is no recipient, and
                    // attachment names the temp PDF when one was saved.
                    string argument;
                    if (pdf == null)
                    {
                        argument = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("-compose \"subject='{0}'\"", sujet) :
                            string.Format("-compose \"to='{0}',subject='{1}'\"", courriel, sujet);
                    }
                    else
                    {
                        argument = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("-compose \"subject='{0}',attachment='{1}'\"", sujet, path_fichier) :
                            string.Format("-compose \"to='{0}',subject='{1}',attachment='{2}'\"", courriel, sujet, path_fichier);
                    }
                    Process.Start(info_courriel[0], argument);
                    
                }
                else if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.eMClient)
                {
                    // The file name is fixed, so each call overwrites the draft written by the
                    // previous one.
                    string newMailPath = Path.GetTempPath() + "newmail.eml";

                    MailMessage mail = new MailMessage();
                    // X-Unsent: 1 marks the .eml as an unsent draft, so a client that honours the
                    // header opens it for editing rather than as a received message.
                    mail.Headers.Add("X-Unsent", "1");
                    mail.From = new MailAddress("support@courriel.example");

                    // Recipients are added one by one here, and the joined string is not used. An
                    // entry that MailAddressCollection cannot parse throws, and the catch block
                    // shows the message.
                    courriels_to.ForEach(c => mail.To.Add(c));
                    mail.Subject = sujet;

                    if (pdf != null && path_fichier != null)
                    {
                        // Attachment opens the temp PDF at once, so the save above must already
                        // have happened.
                        mail.Attachments.Add(new Attachment(path_fichier));
                    }

                    // An empty HTML document is added as a text/html alternate view, so the draft
                    // carries an HTML part alongside the message.
                    string htmlBody = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">";
                    htmlBody += @"<HTML><HEAD><META http-equiv=Content-Type content=""text/html; charset=iso-8859-1"">";
                    htmlBody += "</HEAD><BODY></BODY></HTML>";

                    ContentType mimeType = new ContentType("text/html");
                    AlternateView alternate = AlternateView.CreateAlternateViewFromString(htmlBody, mimeType);
                    mail.AlternateViews.Add(alternate);

                    // ToEml turns the message into bytes. These are written to the fixed temp
                    // path, and the slot-0 executable is started with /open and that quoted path.
                    byte[] arr = ToEml(mail);
                    using (Stream writer = new FileStream(newMailPath, FileMode.Create, FileAccess.Write))
                    {
                        writer.Write(arr, 0, arr.Count());
                        writer.Flush();
                    }
                    Process.Start(info_courriel[0], " /open \"" + newMailPath + "\"");
                }
            }
            catch (Exception ex)
            {
                // Any failure after configuration, from a bad address to a missing executable, is
                // reported by its message only. The method then returns normally.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the PdfDocument overload, but the attachment comes from a DevExpress
        /// PdfDocumentProcessor, whose SaveDocument writes it to the temp folder.
        /// </summary>
        public static void OuvrirClientDeMessagerie(List<string> courriels_to, string sujet, PdfDocumentProcessor pdf_processor)
        {
            if (sujet == null)
            {
                sujet = string.Empty;
            }

            // Configuration is resolved as in the PdfDocument overload: the stored pair first,
            // then the user's environment, then the settings dialog.
            Entites.Parametre.PlatformeCourriel plateforme_courriel = Entites.Parametre.PlatformeCourriel.usager;
            string[] info_courriel = LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(info_courriel[0]))
            {
                Enum.TryParse(info_courriel[1], out plateforme_courriel);
            }
            else
            {
                Usager.Environnement environnement = Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(Auth.Usager.Id, true);
                if (environnement != null && !string.IsNullOrWhiteSpace(environnement.RepertoireCourriel) && Auth.Usager.PlatformeCourrielUsager != Usager.PlatformeCourriel.na)
                {
                    switch (Auth.Usager.PlatformeCourrielUsager)
                    {
                        case Usager.PlatformeCourriel.eMClient:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.eMClient;
                            break;
                        case Usager.PlatformeCourriel.outlook365:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.outlook365;
                            break;
                        case Usager.PlatformeCourriel.thunderbird:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.thunderbird;
                            break;
                        case Usager.PlatformeCourriel.outlookIntegrer:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.outlookIntegrer;
                            break;
                    }
                    Methodes.EnregistrerFichierCourriel(environnement.RepertoireCourriel, plateforme_courriel);
                    info_courriel = new string[] { environnement.RepertoireCourriel, plateforme_courriel.ToString() };
                }
            }

            // If the pair is still blank after the dialog, the user is told and the method returns
            // without writing a temp file.
            if (string.IsNullOrWhiteSpace(info_courriel[0]))
            {
                string text;
                if (IsAnglais())
                {
                    text = "Before you can send by e-mail you must first have configured your email application in Rensatix. To do this, simply follow the instructions in the \"Select your email application used\" section of the window that will open after clicking the OK button.";
                }
                else
                {
                    text = "Avant de pouvoir envoyer par courriel vous devez au préalable avoir configuré votre application de messagerie dans Rensatix. Pour ce faire, simplement suivre les instructions de la section \"Sélectionner votre application de messagerie utilisée\" de la fenêtre qui s'ouvrira après avoir cliqué sur le bouton OK.";
                }
                MessageBox.Show(text, "Attention");
                frmSysteme2 frmSysteme = new frmSysteme2(frmSysteme2.OngletOuverture.environnement);
                frmSysteme.ShowDialog();
                info_courriel = LireFichierCourriel();
                if (!string.IsNullOrWhiteSpace(info_courriel[0]))
                {
                    Enum.TryParse(info_courriel[1], out plateforme_courriel);
                }
                else
                {
                    if (IsAnglais())
                    {
                        text = "The mail application was not specified and the email was not sent. To use this feature you must specify an email application. To do this, head to the “Settings” menu, “System” button, “Environment” tab.";
                    }
                    else
                    {
                        text = "L'application de messagerie n'a pas été spécifiée et le courriel n'a pas été envoyé. Pour utiliser cette fonction vous devez spécifier une application de messagerie. Pour ce faire, dirigez-vous vers le menu « Paramètre », bouton « Système », onglet « Environnement ».";
                    }
                    MessageBox.Show(text, "Attention");
                    return;
                }
            }

            string path_fichier = null;
            if (pdf_processor != null)
            {
                // No separator is added between the temp path and the subject here. The file name
                // is still the raw subject plus .pdf.
                path_fichier = Path.GetTempPath() + sujet + ".pdf";
            }

            try
            {
                string courriel = string.Empty;
                // Recipients are joined the same way as in the first overload: blank leading
                // entries are overwritten, and the rest are separated by semicolons.
                courriels_to.ForEach(c =>
                {
                    if (string.IsNullOrWhiteSpace(courriel))
                    {
                        courriel = c;
                    }
                    else
                    {
                        courriel += string.Format(";{0}", c);
                    }
                });
                // Unlike the PdfDocument overload, the document is saved for every platform,
                // outlookIntegrer included, even though the mailto launch never uses the file.
                if (pdf_processor != null && path_fichier != null)
                {
                    // The stream is opened ReadWrite and closed before any client starts, so the
                    // file is complete when it is attached or named on a command line.
                    using (FileStream fileStream = new FileStream(path_fichier, FileMode.Create, FileAccess.ReadWrite))
                    {
                        pdf_processor.SaveDocument(fileStream);
                    }
                }
                if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.outlook365)
                {
                    string arguments;
                    if (pdf_processor == null)
                    {
                        // Same subject encoding as above: only spaces become %20 and commas %2C.
                        arguments = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("/c ipm.note /m ;?subject={0} ", sujet.Replace(" ", "%20").Replace(",", "%2C")) :
                            string.Format("/c ipm.note /m {0};?subject={1} ", courriel, sujet.Replace(" ", "%20").Replace(",", "%2C"));
                    }
                    else
                    {
                        arguments = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("/c ipm.note /m ;?subject={0} /a \"{1}\"", sujet.Replace(" ", "%20").Replace(",", "%2C"), path_fichier) :
                            string.Format("/c ipm.note /m {0};?subject={1} /a \"{2}\"", courriel, sujet.Replace(" ", "%20").Replace(",", "%2C"), path_fichier);
                    }
                    Process.Start(info_courriel[0], arguments);
                }
                else if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.outlookIntegrer)
                {
                    // As in the first overload, mailto goes to the default handler and carries
                    // neither the saved PDF nor any encoding of the recipients.
                    Process.Start("mailto:" + courriel + "?subject=" + Uri.EscapeUriString(sujet));
                }
                else if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.thunderbird)
                {
                    string argument;
                    if (pdf_processor == null)
                    {
                        argument = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("-compose \"subject='{0}'\"", sujet) :
                            string.Format("-compose \"to='{0}',subject='{1}'\"", courriel, sujet);
                    }
                    else
                    {
                        argument = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("-compose \"subject='{0}',attachment='{1}'\"", sujet, path_fichier) :
                            string.Format("-compose \"to='{0}',subject='{1}',attachment='{2}'\"", courriel, sujet, path_fichier);
                    }
                    Process.Start(info_courriel[0], argument);

                }
                else if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.eMClient)
                {
                    // This uses the same fixed newmail.eml path as the other overloads, so a call
                    // to any of them replaces the draft of another.
                    string newMailPath = Path.GetTempPath() + "newmail.eml";

                    MailMessage mail = new MailMessage();
                    mail.Headers.Add("X-Unsent", "1");
                    mail.From = new MailAddress("support@courriel.example");

                    courriels_to.ForEach(c => mail.To.Add(c));
                    mail.Subject = sujet;

                    if (pdf_processor != null && path_fichier != null)
                    {
                        mail.Attachments.Add(new Attachment(path_fichier));
                    }

                    string htmlBody = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">";
                    htmlBody += @"<HTML><HEAD><META http-equiv=Content-Type content=""text/html; charset=iso-8859-1"">";
                    htmlBody += "</HEAD><BODY></BODY></HTML>";

                    ContentType mimeType = new ContentType("text/html");
                    AlternateView alternate = AlternateView.CreateAlternateViewFromString(htmlBody, mimeType);
                    mail.AlternateViews.Add(alternate);

                    // The bytes from ToEml are written unchanged and then opened with /open, as in
                    // the first overload.
                    byte[] arr = ToEml(mail);
                    using (Stream writer = new FileStream(newMailPath, FileMode.Create, FileAccess.Write))
                    {
                        writer.Write(arr, 0, arr.Count());
                        writer.Flush();
                    }
                    Process.Start(info_courriel[0], " /open \"" + newMailPath + "\"");
                }
            }
            catch (Exception ex)
            {
                // Failures are shown by their message only, and the method returns normally.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Attaches an existing file by path instead of saving a PDF. The bcc flag puts the
        /// recipients in blind copy on the thunderbird and eMClient platforms; outlook365 and
        /// outlookIntegrer ignore it. The defaults allow a call with recipients only.
        /// </summary>
        public static void OuvrirClientDeMessagerie(List<string> courriels_to, string sujet = "", string cheminPieceJointe = "", bool bcc = false)
        {
            // sujet can still be null when a caller passes null explicitly, despite the empty
            // default.
            if (sujet == null)
            {
                sujet = string.Empty;
            }
            Entites.Parametre.PlatformeCourriel plateforme_courriel = Entites.Parametre.PlatformeCourriel.usager;
            string[] info_courriel = LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(info_courriel[0]))
            {
                Enum.TryParse(info_courriel[1], out plateforme_courriel);
            }
            else
            {
                Usager.Environnement environnement = Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(Auth.Usager.Id, true);
                if (environnement != null && !string.IsNullOrWhiteSpace(environnement.RepertoireCourriel) && Auth.Usager.PlatformeCourrielUsager != Usager.PlatformeCourriel.na)
                {
                    switch (Auth.Usager.PlatformeCourrielUsager)
                    {
                        case Usager.PlatformeCourriel.eMClient:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.eMClient;
                            break;
                        case Usager.PlatformeCourriel.outlook365:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.outlook365;
                            break;
                        case Usager.PlatformeCourriel.thunderbird:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.thunderbird;
                            break;
                        case Usager.PlatformeCourriel.outlookIntegrer:
                            plateforme_courriel = Entites.Parametre.PlatformeCourriel.outlookIntegrer;
                            break;
                    }
                    Methodes.EnregistrerFichierCourriel(environnement.RepertoireCourriel, plateforme_courriel);
                    info_courriel = new string[] { environnement.RepertoireCourriel, plateforme_courriel.ToString() };
                }
            }

            // Same unconfigured handling as the other overloads: one trip through the settings
            // dialog, then a message and a return.
            if (string.IsNullOrWhiteSpace(info_courriel[0]))
            {
                string text;
                if (IsAnglais())
                {
                    text = "Before you can send by e-mail you must first have configured your email application in Rensatix. To do this, simply follow the instructions in the \"Select your email application used\" section of the window that will open after clicking the OK button.";
                }
                else
                {
                    text = "Avant de pouvoir envoyer par courriel vous devez au préalable avoir configuré votre application de messagerie dans Rensatix. Pour ce faire, simplement suivre les instructions de la section \"Sélectionner votre application de messagerie utilisée\" de la fenêtre qui s'ouvrira après avoir cliqué sur le bouton OK.";
                }
                MessageBox.Show(text, "Attention");
                frmSysteme2 frmSysteme = new frmSysteme2(frmSysteme2.OngletOuverture.environnement);
                frmSysteme.ShowDialog();
                info_courriel = LireFichierCourriel();
                if (!string.IsNullOrWhiteSpace(info_courriel[0]))
                {
                    Enum.TryParse(info_courriel[1], out plateforme_courriel);
                }
                else
                {
                    if (IsAnglais())
                    {
                        text = "The mail application was not specified and the email was not sent. To use this feature you must specify an email application. To do this, head to the “Settings” menu, “System” button, “Environment” tab.";
                    }
                    else
                    {
                        text = "L'application de messagerie n'a pas été spécifiée et le courriel n'a pas été envoyé. Pour utiliser cette fonction vous devez spécifier une application de messagerie. Pour ce faire, dirigez-vous vers le menu « Paramètre », bouton « Système », onglet « Environnement ».";
                    }
                    MessageBox.Show(text, "Attention");
                    return;
                }
            }

            // No temp file is written in this overload. The caller's file is referenced in place,
            // and a blank cheminPieceJointe means no attachment.
            try
            {
                string courriel = string.Empty;
                courriels_to.ForEach(c =>
                {
                    if (string.IsNullOrWhiteSpace(courriel))
                    {
                        courriel = c;
                    }
                    else
                    {
                        courriel += string.Format(";{0}", c);
                    }
                });
                if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.outlook365)
                {
                    string arguments;
                    // A blank path, including the default empty string, selects the switches
                    // without /a.
                    if (string.IsNullOrWhiteSpace(cheminPieceJointe))
                    {
                        arguments = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("/c ipm.note /m ;?subject={0} ", sujet.Replace(" ", "%20").Replace(",", "%2C")) :
                            string.Format("/c ipm.note /m {0};?subject={1} ", courriel, sujet.Replace(" ", "%20").Replace(",", "%2C"));
                    }
                    else
                    {
                        arguments = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("/c ipm.note /m ;?subject={0} /a \"{1}\"", sujet.Replace(" ", "%20").Replace(",", "%2C"), cheminPieceJointe) :
                            string.Format("/c ipm.note /m {0};?subject={1} /a \"{2}\"", courriel, sujet.Replace(" ", "%20").Replace(",", "%2C"), cheminPieceJointe);
                    }
                    Process.Start(info_courriel[0], arguments);
                }
                else if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.outlookIntegrer)
                {
                    // The mailto launch ignores both the attachment and bcc.
                    Process.Start("mailto:" + courriel + "?subject=" + Uri.EscapeUriString(sujet));
                }
                else if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.thunderbird)
                {
                    string argument;
                    if (string.IsNullOrWhiteSpace(cheminPieceJointe))
                    {
                        // bcc only changes the key of the recipient pair. With recipients a@x and
                        // b@y and bcc set, the pair reads bcc='a@x;b@y' instead of to='a@x;b@y'.
                        // With no recipient there is no pair for bcc to change.
                        argument = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("-compose \"subject='{0}'\"", sujet) :
                            string.Format("-compose \"" + ((bcc) ? "bcc" : "to") + "='{0}',subject='{1}'\"", courriel, sujet);
                    }
                    else
                    {
                        // With an attachment, the caller's path is quoted as the attachment value,
                        // and the same bcc or to choice applies.
                        argument = string.IsNullOrWhiteSpace(courriel) ?
                            string.Format("-compose \"subject='{0}',attachment='{1}'\"", sujet, cheminPieceJointe) :
                            string.Format("-compose \"" + ((bcc) ? "bcc" : "to") + "='{0}',subject='{1}',attachment='{2}'\"", courriel, sujet, cheminPieceJointe);
                    }
                    Process.Start(info_courriel[0], argument);

                }
                else if (plateforme_courriel == Entites.Parametre.PlatformeCourriel.eMClient)
                {
                    string newMailPath = Path.GetTempPath() + "newmail.eml";

                    MailMessage mail = new MailMessage();
                    mail.Headers.Add("X-Unsent", "1");
                    mail.From = new MailAddress("support@courriel.example");
                    mail.Subject = sujet;

                    courriels_to.ForEach(c => mail.To.Add(c));
                    // Attachment opens the caller's file immediately, so a missing path throws
                    // here and the catch block reports it.
                    if (!string.IsNullOrWhiteSpace(cheminPieceJointe))
                    {
                        mail.Attachments.Add(new Attachment(cheminPieceJointe));
                    }

                    string htmlBody = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">";
                    htmlBody += @"<HTML><HEAD><META http-equiv=Content-Type content=""text/html; charset=iso-8859-1"">";
                    htmlBody += "</HEAD><BODY></BODY></HTML>";

                    var mimeType = new ContentType("text/html");
                    AlternateView alternate = AlternateView.CreateAlternateViewFromString(htmlBody, mimeType);
                    mail.AlternateViews.Add(alternate);

                    // For blind copy, the message is read back as text and every 'To:' in it
                    // becomes 'Bcc:' before writing. The replacement is a plain substitution over
                    // the whole text, not only the header line. new StreamWriter(path) overwrites
                    // the file, as FileMode.Create does in the other case.
                    if (bcc)
                    {
                        var sb = ToEml(mail);
                        string text;
                        using (var stream = new MemoryStream(sb))
                        using (var reader = new StreamReader(stream))
                        {
                            text = reader.ReadToEnd();
                        }
                        text = text.Replace("To:", "Bcc:");

                        using (StreamWriter streamWriter = new StreamWriter(newMailPath))
                        {
                            streamWriter.Write(text);
                            streamWriter.Flush();
                        }
                    }
                    else
                    {
                        // Without bcc, the bytes are written unchanged, as in the other overloads.
                        byte[] arr = ToEml(mail);
                        using (Stream writer = new FileStream(newMailPath, FileMode.Create, FileAccess.Write))
                        {
                            writer.Write(arr, 0, arr.Count());
                            writer.Flush();
                        }
                    }

                    // The slot-0 executable opens the draft from the fixed temp path, whichever of
                    // the two writes produced it.
                    Process.Start(info_courriel[0], " /open \"" + newMailPath + "\"");
                }
            }
            catch (Exception ex)
            {
                // As in the other overloads, a failure is reported by its message only, and
                // nothing is rethrown.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
