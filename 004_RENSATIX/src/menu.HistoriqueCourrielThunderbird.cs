/*
 * Imports a user's mail history into the CRM database from two sources: Outlook folder items read
 * through a Redemption SafeMailItem, and Thunderbird mbox files parsed with MimeKit. Both paths
 * follow the same steps. They drop mail older than a cutoff and skip any mail whose sender and
 * second-precision date already appear in the in-memory list of VmHistoriqueCourriel.Compare
 * pairs. They then insert a VmHistoriqueCourriel, insert its attachments under that mail's
 * MessageID, and add the new pair to the list so later copies in the same run are skipped.
 * Failures are appended to params\ERREURS_COURRIELS_<company>.txt and processing moves on. Two
 * ribbon handlers open MDI child forms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Net.Mail;
using System.IO;
using RENSATIX.Entites;
using System.Diagnostics;
using System.Threading;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using Outook = Microsoft.Office.Interop.Outlook;
using Redemption;
using CsvHelper;
using MimeKit;
using RENSATIX.CRM;
using static RENSATIX.CRM.ParametreCrm;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    public partial class menu : QRibbonForm
    {
        /// <summary>
        /// Walks every item of folder and returns the same lstMessageIDs list, extended with each
        /// mail it inserts. compteur counts mails with no usable sender address. compteur2 counts
        /// mails excluded because the sender or a To recipient is in the permission list.
        /// pathDossier is joined to file names by plain concatenation, so it must end with a path
        /// separator.
        /// </summary>
        private List<VmHistoriqueCourriel.Compare> LectureEmailDossier(List<VmHistoriqueCourriel.Compare> lstMessageIDs, Redemption.SafeMailItem value, Outook.Folder folder, DateTime sendDate, string compagnie, ref int compteur, ref int compteur2,string pathDossier)
        {
            // Loaded once per call and reused for every item; a match is any non-blank Courriel
            // equal to the address after ToUpper on both sides.
            List<PermissionCourriel> lstFailles = Singleton.GetInstance.GetDatabase.GetCrm.GetLstPermissions();
            foreach (var email in folder.Items)
            {
                // Adds 10 ms per item, so a folder of 1,000 items takes at least about 10 seconds.
                Thread.Sleep(10);
                try
                {
                    if (email is Outook.MailItem)
                    {
                        Outook.MailItem item = (Outook.MailItem)email;
                        // From here on, every value.* read (Sender, HTMLBody, Recipients,
                        // Attachments) refers to this mail, so the assignment must come before
                        // them.
                        value.Item = email;

                        // Only the calendar dates are compared. A mail received late on the
                        // sendDate day is kept, while anything from the day before is skipped
                        // whatever its time.
                        if (item.ReceivedTime.Date < sendDate.Date)
                        {
                            // Each early exit releases the COM item before continuing, so the loop
                            // does not keep one runtime wrapper alive per skipped item.
                            Marshal.ReleaseComObject(item);
                            continue;
                        }

                        DateTime dateRecu = item.ReceivedTime;

                        // When both sender sources are empty, the mail counts in compteur and is
                        // not imported.
                        if(value.Sender == null && string.IsNullOrWhiteSpace(value.SenderEmailAddress))
                        {
                            Marshal.ReleaseComObject(item);
                            compteur++;
                            continue;
                        }
                        string senderAddress = string.Empty;
                        try
                        {
                            // If Sender is null or the SMTP lookup throws, the catch falls back to
                            // SenderEmailAddress. A null Sender with a filled SenderEmailAddress
                            // ends up here through the exception.
                            senderAddress = value.Sender.SMTPAddress;
                        }
                        catch
                        {
                            senderAddress = value.SenderEmailAddress;
                        }
                        // If both sources yield a blank address, the mail is counted in compteur
                        // just like the case above.
                        if (string.IsNullOrWhiteSpace(senderAddress))
                        {
                            Marshal.ReleaseComObject(item);
                            compteur++;
                            continue;
                        }
                        // A sender found in the permission list keeps the mail out of the history
                        // and counts it in compteur2.
                        if (lstFailles.Where(p => !string.IsNullOrWhiteSpace(p.Courriel) && p.Courriel.ToUpper() == senderAddress.ToUpper()).Any())
                        {
                            Marshal.ReleaseComObject(item);
                            compteur2++;
                            continue;
                        }

                        // The duplicate key is the sender compared case-insensitively plus the
                        // received time formatted to the second. For example, 10:15:30.400 and
                        // 10:15:30.900 from the same sender are treated as the same mail.
                        if (lstMessageIDs.Find(c => c.emailenvoyeur.ToUpper() == senderAddress.ToUpper() && c.DateSoumis.ToString("yyyy-MM-dd HH:mm:ss") == dateRecu.ToString("yyyy-MM-dd HH:mm:ss")) != null)
                        {
                            Marshal.ReleaseComObject(item);
                            continue;
                        }

                        // estHTML is taken from whether HTMLBody is blank, before the emoji
                        // cleanup below runs.
                        bool estHTML = false;
                        String emailHtml = value.HTMLBody;
                        if (string.IsNullOrWhiteSpace(emailHtml)) estHTML = true;
                        // The HTML pattern removes surrogate code units (\p{Cs}), other symbols
                        // (\p{So}) and U+20E3. Unlike the \p{C} pattern used for the body and
                        // subject, it keeps control characters such as line breaks.
                        emailHtml = string.IsNullOrWhiteSpace(emailHtml) ? emailHtml : Regex.Replace(emailHtml, @"[\p{Cs}]|[\p{So}]|[\u20E3]", string.Empty);

                        string destianatairesTo = string.Empty;
                        string destianatairesCC = string.Empty;
                        string destianatairesBCC = string.Empty;
                        bool isPermission = false;

                        // Recipient Type 1 is To, 2 is Cc and 3 is Bcc. Each address is followed
                        // by a space, giving "a@x b@y ". Only To recipients are checked against
                        // the permission list.
                        foreach (var recipient in value.Recipients)
                        {
                            string recipientAddress = string.Empty;
                            switch ((int)((Redemption.SafeRecipient)recipient).Type)
                            {
                                case 1://To
                                    try
                                    {
                                        // Tries the resolved SMTP address first. If that throws,
                                        // the raw Address is used, or an empty string when it is
                                        // blank.
                                        recipientAddress = ((Redemption.SafeRecipient)recipient).AddressEntry.SMTPAddress;
                                        ((Redemption.SafeRecipient)recipient).AddressEntry.Cleanup();
                                    }
                                    catch
                                    {
                                        recipientAddress = ((Redemption.SafeRecipient)recipient).Address;
                                        recipientAddress = string.IsNullOrWhiteSpace(recipientAddress) ? "" : recipientAddress;
                                    }
                                    if (recipientAddress == null) continue;
                                    destianatairesTo += recipientAddress + " ";
                                    if (lstFailles.Where(p => !string.IsNullOrWhiteSpace(p.Courriel) && p.Courriel.ToUpper() == recipientAddress.ToUpper()).Any())
                                        isPermission = true;
                                    break;
                                // Cc and Bcc addresses are collected but never checked against the
                                // permission list. A failed lookup adds its raw address, or just a
                                // space when it is blank.
                                case 2://Cc
                                    try
                                    {
                                        destianatairesCC += ((Redemption.SafeRecipient)recipient).AddressEntry.SMTPAddress + " ";
                                        ((Redemption.SafeRecipient)recipient).AddressEntry.Cleanup();
                                    }
                                    catch
                                    {
                                        recipientAddress = ((Redemption.SafeRecipient)recipient).Address;
                                        destianatairesCC += (string.IsNullOrWhiteSpace(recipientAddress) ? "" : recipientAddress) + " ";
                                    }
                                    break;
                                case 3://Bcc
                                    try
                                    {
                                        destianatairesBCC += ((Redemption.SafeRecipient)recipient).AddressEntry.SMTPAddress + " ";
                                        ((Redemption.SafeRecipient)recipient).AddressEntry.Cleanup();
                                    }
                                    catch
                                    {
                                        recipientAddress = ((Redemption.SafeRecipient)recipient).Address;
                                        destianatairesBCC += (string.IsNullOrWhiteSpace(recipientAddress) ? "" : recipientAddress) + " ";

                                    }
                                    break;
                                default:
                                    break;
                            }
                            // On the first permitted To address the loop stops, because the mail
                            // is discarded anyway and the remaining recipients do not need to be
                            // read.
                            if(isPermission)
                            {
                                break;
                            }
                        }

                        // Excluded mails count in compteur2, the same counter the sender check
                        // uses.
                        if(isPermission)
                        {
                            Marshal.ReleaseComObject(item);
                            compteur2++;
                            continue;
                        }

                        // Rebuilds the received time without milliseconds, so 10:15:30.400 becomes
                        // 10:15:30 and the Kind becomes Unspecified. The full dateRecu is still
                        // passed as the other date.
                        DateTime nouvelleDateRecu = new DateTime(dateRecu.Year, dateRecu.Month, dateRecu.Day, dateRecu.Hour, dateRecu.Minute, dateRecu.Second);

                        String emailSujet = item.Subject;
                        String emailCorps = value.Body;
                        // \p{C} also matches control characters, so tabs and line breaks are
                        // removed from the plain-text body and the subject together with the
                        // symbols.
                        emailCorps = string.IsNullOrWhiteSpace(emailCorps) ? emailCorps : Regex.Replace(emailCorps, @"[\p{C}]|[\p{So}]|[\u20E3]", string.Empty);
                        emailSujet = string.IsNullOrWhiteSpace(emailSujet) ? emailSujet : Regex.Replace(emailSujet, @"[\p{C}]|[\p{So}]|[\u20E3]", string.Empty);
                        // The has-attachment flag is true whenever Attachments.Count is non-zero.
                        // Blank subject, HTML and body are stored as empty strings, and the
                        // platform is recorded as outlook365.
                        VmHistoriqueCourriel email2 = new VmHistoriqueCourriel(0, value.SenderName, string.IsNullOrWhiteSpace(emailSujet) ? "" : emailSujet, string.IsNullOrWhiteSpace(emailHtml) ? "" : emailHtml, value.Attachments.Count == 0 ? false : true, dateRecu, senderAddress, false, estHTML, string.IsNullOrWhiteSpace(emailCorps) ? "" : emailCorps, destianatairesTo, Parametre.PlatformeCourriel.outlook365, nouvelleDateRecu, destianatairesCC, destianatairesBCC);
                        email2.PJ_enregistre = false;
                        // The mail is inserted before its attachments, because each attachment row
                        // is built from email2.MessageID, which is read after this call.
                        email2.Insert();
                        // Registering the pair right away makes a copy of the same mail later in
                        // this folder, or in later folders of the same run, a duplicate.
                        lstMessageIDs.Add(new VmHistoriqueCourriel.Compare(email2.EmailEnvoyeur, email2.DateSoumission));

                        //boucler les pj de chaque courriel
                        foreach (Redemption.Attachment piecejointe in value.Attachments)
                        {
                            //Get the attachment
                            byte[] file = (byte[])piecejointe.AsArray;
                            // When AsArray gives no bytes, the attachment is written to
                            // pathDossier, read back and the temporary file deleted.
                            string nomDocJoint = piecejointe.FileName;

                            if (file == null)
                            {
                                piecejointe.SaveAsFile(pathDossier + nomDocJoint);
                                file = System.IO.File.ReadAllBytes(pathDossier + nomDocJoint);
                                if(System.IO.File.Exists(pathDossier + nomDocJoint))
                                {
                                    System.IO.File.Delete(pathDossier + nomDocJoint);
                                }
                            }

                            // The stored name gets the \p{C} cleanup, but the extension comes from
                            // the uncleaned name. The content-id argument is always empty on this
                            // path.
                            VmHistoriqueCourriel.PieceJointe pj = new VmHistoriqueCourriel.PieceJointe(0, email2.MessageID, Regex.Replace(nomDocJoint, @"[\p{C}]|[\p{So}]|[\u20E3]", string.Empty), file, Path.GetExtension(pathDossier + nomDocJoint), "");
                            pj.Insert();
                        }
                        // The item is released only after all Redemption reads through value are
                        // done.
                        Marshal.ReleaseComObject(item);
                    }
                    else
                    {
                        // Items that are not MailItem are released without any other processing.
                        Marshal.ReleaseComObject(email);
                    }
                }
                catch (Exception ex)
                {
                    //traite toutes les exceptions et on continue avec le prochain element, on log.
                    File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"params\ERREURS_COURRIELS_" + compagnie + ".txt", "Plante le dossier en cours d'exécution: " + (ex.Message == null ? "" : ex.Message) + " Stack: " + (string.IsNullOrWhiteSpace(ex.StackTrace) ? "" : ex.StackTrace) + ", Usager: " + Auth.Usager.Nom + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                    // Any exception during an item is logged with its message, stack trace, user
                    // name and time, and the loop moves to the next item.
                    continue;
                }
            }
            // Returns the caller's own list, now extended, so the caller can pass it to the next
            // folder.
            return lstMessageIDs;
        }

        /// <summary>
        /// Runs only for users whose mail platform is Thunderbird. Each pass reloads the known
        /// mails and the user's file roots, imports every mbox file found under those roots, then
        /// sleeps an hour. Thread.CurrentThread.IsAlive is always true for the running thread, so
        /// the loop stops only if the thread is ended from outside or an exception escapes.
        /// </summary>
        private void HistoriqueCourrielThunderbird()
        {
            //déclaration des objets généraux
            Parametre parametre = new Parametre();
            if (Auth.Usager.PlatformeCourrielUsager != Usager.PlatformeCourriel.thunderbird) return;
            // DateCourriel is a number of years to go back. With 2, the cutoff is now minus two
            // years, and the checks below compare against the midnight of that day.
            DateTime dateCourrielMax = DateTime.Now.AddYears((Singleton.GetInstance.GetDatabase.GetCrm.GetParametre().DateCourriel) * -1);
            Parametre.InfoCompagnie compagnie = new Parametre.InfoCompagnie();
            // The company name picks the error log file, which is the same one used by
            // LectureEmailDossier for that company.
            string compName = compagnie.Nom;
            // The log is created with a separator line only when it does not exist yet; after
            // that, all writes append.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"params\ERREURS_COURRIELS_" + compName + ".txt"))
            {
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"params\ERREURS_COURRIELS_" + compName + ".txt", "--------------------------------------------------------------------------------------------" + Environment.NewLine);
            }
            
            //boucle de lecture async
            while (Thread.CurrentThread.IsAlive)
            {
                // Every pass writes a start marker with the user and time, which separates the
                // errors of each hourly run.
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"params\ERREURS_COURRIELS_" + compName + ".txt", "********** Début de prise de courriels, Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + "**********" + Environment.NewLine);
                // The known mails are reloaded from the database every pass, so mails inserted by
                // other paths are also treated as duplicates.
                List<VmHistoriqueCourriel.Compare> lstMessageIDs = Singleton.GetInstance.GetDatabase.GetCrm.GetLstMessageID();
                List<FichierPST> lstFichiersCourriels = Singleton.GetInstance.GetDatabase.GetCrm.GetLstFichiersPSTparIdUsager(Auth.Usager.Id);
                // Called once per pass, before any attachment is inserted.
                VmHistoriqueCourriel.PieceJointe.SetMaxPacket();
                List<String> pathFichiers = new List<string>();
                // Each root path stored for the user is expanded recursively into the
                // extensionless files found under it.
                lstFichiersCourriels.ForEach(f => pathFichiers.AddRange(DirSearchThunderBirdFiles(f.CheminFichier)));
                Stream stream = null;
                MimeParser parser = null;
                foreach (String filePath in pathFichiers)
                {
                    try
                    {
                        // A file that cannot be opened or parsed is skipped, and the previous
                        // file's stream has already been closed and cleared by then.
                        stream = File.OpenRead(filePath);
                        parser = new MimeParser(stream, MimeFormat.Mbox);
                        var liste = parser.OrderByDescending(p => p.Date);
                    }
                    catch
                    {
                        continue;
                    }
                    // Reads messages one by one until the parser reaches the end of the stream.
                    while (!parser.IsEndOfStream)
                    {
                        //boucler tous les courriels du dossier
                        try
                        {
                            MimeMessage message = null;
                            try
                            {
                                // For a damaged message, the stream is moved to the parser's
                                // current position and the parser is restarted there. This lets
                                // reading continue with the following messages instead of dropping
                                // the rest of the file.
                                message = parser.ParseMessage();
                            }
                            catch(Exception)
                            {
                                //Une erreur à la lecture du message quand le message est endommagé
                                if(!parser.IsEndOfStream)
                                {
                                    //pour ne pas perdre le reste des messages
                                    stream.Position = parser.Position;
                                    parser.SetStream(stream, MimeFormat.Mbox);
                                }
                                continue;
                            }
                            
                            //pour ne pas importer dans la db tous les courriels, on rentre seulement ceux qui sont dans l'interval déterminé par le paramètre
                            if (message.Date.DateTime < dateCourrielMax.Date)
                            {
                                continue;
                            }
                            // Second-precision text of the date, the same format used by the
                            // duplicate check.
                            string temps = message.Date.DateTime.ToString("yyyy-MM-dd HH:mm:ss");
                            //boucle des personnes présentes dans le avec
                            string destianatairesTo = string.Empty;
                            // Each address is written with InternetAddress.ToString, which can
                            // include the display name, and is followed by a space.
                            foreach (var carbonCopy in message.To.ToList())
                            {
                                destianatairesTo += carbonCopy.ToString() + " ";
                            }
                            string destianatairesCC = string.Empty;
                            foreach (var carbonCopy in message.Cc.ToList())
                            {
                                destianatairesCC += carbonCopy.ToString() + " ";
                            }
                            string destianatairesBCC = string.Empty;
                            foreach (var carbonCopy in message.Bcc.ToList())
                            {
                                destianatairesBCC += carbonCopy.ToString() + " ";
                            }
                            //if the mail is already in the database - continue
                            if (lstMessageIDs.Find(c => c.emailenvoyeur.Trim() == message.From.ToString() && c.DateSoumis.ToString("yyyy-MM-dd HH:mm:ss") == temps) != null)
                            {
                                continue;
                            }

                            // Here estHTML is true when an HTML body exists.
                            bool estHTML = false;
                            if (!string.IsNullOrWhiteSpace(message.HtmlBody))
                            {
                                estHTML = true;
                            }
                            // From.ToString serves as both the sender name and the sender address.
                            // The has-attachment flag is also true when any top-level body part
                            // has media type image, compared case-insensitively.
                            VmHistoriqueCourriel email2 = new VmHistoriqueCourriel(0, message.From.ToString(), message.Subject != null ? message.Subject.ToString() : "",
                                    string.IsNullOrWhiteSpace(message.HtmlBody) ? "" : message.HtmlBody,
                                    message.Attachments.ToList().Count > 0 || message.BodyParts.ToList().FindAll(b => b.ContentType.MediaType.ToUpper() == "image".ToUpper()).Count > 0, message.Date.DateTime,
                                    message.From.ToString(), false, estHTML, string.IsNullOrWhiteSpace(message.TextBody) ? "" : message.TextBody.ToString(), destianatairesTo, Parametre.PlatformeCourriel.thunderbird, message.Date.DateTime
                                    , destianatairesCC, destianatairesBCC
                                    );
                            // Inserted before any image or attachment, because both use
                            // email2.MessageID.
                            email2.Insert();
                            lstMessageIDs.Add(new VmHistoriqueCourriel.Compare(message.From.ToString(), message.Date.DateTime));

                            //enregistrement des images cid affichées dans le html
                            foreach (MimeEntity part in message.BodyParts)
                            {
                                MimePart part_ = null;
                                try
                                {
                                    // Multipart and message parts fail this cast and are skipped.
                                    part_ = (MimePart)part;
                                }
                                catch
                                {
                                    continue;
                                }
                                if (part_.IsAttachment == false && part_.Content != null)
                                {
                                    if (string.IsNullOrWhiteSpace(part_.ContentId))
                                    {
                                        continue;
                                    }
                                    if (part_.ContentType.MediaType.ToUpper() == "image".ToUpper())
                                    {
                                        //si elle est liée à l'html
                                        if (message.HtmlBody.IndexOf("cid:" + part_.ContentId) > -1)
                                        {
                                            using (MemoryStream memStream = new MemoryStream())
                                            {
                                                part_.Content.DecodeTo(memStream);
                                                string nomDocument = string.Empty;
                                                // The name comes from Content-Disposition when that
                                                // header exists, otherwise from FileName. A
                                                // disposition without a file name therefore leaves
                                                // the image nameless, and it is skipped.
                                                if (part_.ContentDisposition != null)
                                                    nomDocument = part_.ContentDisposition.FileName;
                                                else
                                                    nomDocument = part_.FileName;

                                                if (string.IsNullOrWhiteSpace(nomDocument))
                                                {
                                                    //IsPart
                                                    continue;
                                                }

                                                // The decoded bytes of the part, not the
                                                // transfer-encoded text.
                                                byte[] file = memStream.ToArray();
                                                // The Content-Id is stored so the saved image can be
                                                // matched to its cid: reference in the stored HTML.
                                                VmHistoriqueCourriel.PieceJointe pj = new VmHistoriqueCourriel.PieceJointe(0, email2.MessageID, nomDocument, file, Path.GetExtension(nomDocument), string.IsNullOrWhiteSpace(part_.ContentId) ? string.Empty : part_.ContentId.ToString());
                                                try
                                                {
                                                    // A failed image insert is logged, and the other
                                                    // images and attachments of the mail are still
                                                    // processed.
                                                    pj.Insert();
                                                }
                                                catch (Exception ex58)
                                                {
                                                    //traite toutes les exceptions et on continue avec le prochain element, on log.
                                                    File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"params\ERREURS_COURRIELS_" + compName + ".txt", "Plante le dossier en cours d'exécution: " + (ex58.Message == null ? "" : ex58.Message) + " Stack: " + (string.IsNullOrWhiteSpace(ex58.StackTrace) ? "" : ex58.StackTrace) + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            //boucler les pj de chaque courriel
                            foreach (MimeEntity piecejointe in message.Attachments.ToList())
                            {
                                using (MemoryStream memStream = new MemoryStream())
                                {
                                    string nomDocJoint = string.Empty;
                                    if (piecejointe is MimePart)
                                    {
                                        ((MimePart)piecejointe).Content.DecodeTo(memStream);
                                        nomDocJoint = ((MimePart)piecejointe).FileName;
                                    }
                                    else
                                    {
                                        ((MessagePart)piecejointe).Message.WriteTo(memStream);
                                        nomDocJoint = piecejointe.ContentDisposition.FileName;
                                    }

                                    // Attachments without a file name are not stored.
                                    if (string.IsNullOrWhiteSpace(nomDocJoint))
                                    {
                                        //IsPart
                                        continue;
                                    }
                                    byte[] file = memStream.ToArray();
                                    // The extension is taken from the attachment's own name, and
                                    // the Content-Id is stored when present.
                                    VmHistoriqueCourriel.PieceJointe pj = new VmHistoriqueCourriel.PieceJointe(0, email2.MessageID, nomDocJoint, file, Path.GetExtension(nomDocJoint), string.IsNullOrWhiteSpace(piecejointe.ContentId) ? string.Empty : piecejointe.ContentId.ToString());
                                    try
                                    {
                                        // A failed attachment insert is logged and the next
                                        // attachment is tried.
                                        pj.Insert();
                                    }
                                    catch (Exception ex5)
                                    {
                                        //traite toutes les exceptions et on continue avec le prochain element, on log.
                                        File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"params\ERREURS_COURRIELS_" + compName + ".txt", "Plante le dossier en cours d'exécution: " + (ex5.Message == null ? "" : ex5.Message) + " Stack: " + (string.IsNullOrWhiteSpace(ex5.StackTrace) ? "" : ex5.StackTrace) + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                                        continue;
                                    }
                                } //END OF USING MEMORY
                            }
                        }
                        catch (Exception ex)
                        {
                            //traite toutes les exceptions et on continue avec le prochain element, on log.
                            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"params\ERREURS_COURRIELS_" + compName + ".txt", "Plante le dossier en cours d'exécution: " + (ex.Message == null ? "" : ex.Message) + " Stack: " + (string.IsNullOrWhiteSpace(ex.StackTrace) ? "" : ex.StackTrace) + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                            continue;
                        }
                    }

                    // The stream is closed after each file whether or not its messages parsed, so
                    // only one file is open at a time.
                    if (stream != null)
                    {
                        stream.Close();
                        stream = null;
                    }
                }
                // 3,600,000 ms is one hour between passes.
                Thread.Sleep(3600000);//1HRE
            }
        }

        /// <summary>
        /// Recursively collects every extensionless file under sDir, which matches how Thunderbird
        /// stores each folder: an extensionless mbox file next to a .msf index. An error in a
        /// directory, such as denied access or a missing path, is swallowed. Only the files and
        /// subfolders not yet gathered for that directory are lost, and the recursion still returns
        /// the rest.
        /// </summary>
        private List<string> DirSearchThunderBirdFiles(string sDir)
        {
            List<string> lstFile = new List<string>();
            try
            {
                foreach (string file in Directory.GetFiles(sDir))
                {
                    // "Inbox" is kept and "Inbox.msf" is dropped. A name ending in a dot also has
                    // an empty extension and is kept.
                    if (string.IsNullOrWhiteSpace(Path.GetExtension(file))) lstFile.Add(file);
                }
                foreach (string directory in Directory.GetDirectories(sDir))
                {
                    lstFile.AddRange(DirSearchThunderBirdFiles(directory));
                }
            }
            catch (System.Exception ) { }
            return lstFile;
        }

        /// <summary>
        /// Opens frmSysteme2 as an MDI child only when estUnique&lt;frmSysteme2&gt;() is true. With
        /// acomba accounting it uses the default constructor; otherwise it opens on
        /// OngletOuverture.defaut.
        /// </summary>
        private void qbtnSysteme_ItemActivated(object sender, QCompositeEventArgs e)
        {
            Parametre parametre = new Parametre();
            // A new Parametre is built on each click, so the accounting mode is read at the time
            // of the click.
            if (parametre.GestionDeLaComptabilite == Parametre.GestionComptabilite.acomba)
            {
                if (estUnique<frmSysteme2>())
                {
                    frmSysteme2 frm = new frmSysteme2();
                    frm.MdiParent = this;
                    foreach (Form child in this.MdiChildren)
                    {
                        // Any child named frmHoraire is set back to Normal before the new form is
                        // shown, whether it was minimized or maximized.
                        if (child.Name == "frmHoraire") child.WindowState = FormWindowState.Normal;
                    }
                    frm.Show();
                };
            }
            else
            {
                // Same steps as the acomba branch, apart from the constructor argument.
                if (estUnique<frmSysteme2>())
                {
                    frmSysteme2 frm = new frmSysteme2(frmSysteme2.OngletOuverture.defaut);
                    frm.MdiParent = this;
                    foreach (Form child in this.MdiChildren)
                    {
                        if (child.Name == "frmHoraire") child.WindowState = FormWindowState.Normal;
                    }
                    frm.Show();
                };
            }
        }

        /// <summary>
        /// Opens frmUsager as an MDI child only when estUnique&lt;frmUsager&gt;() is true, with the
        /// busy cursor switched on around its creation and display.
        /// </summary>
        private void qbtnUsager_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (estUnique<frmUsager>())
            {
                Util.SetCurseurOn();
                frmUsager frm = new frmUsager();
                frm.MdiParent = this;
                foreach (Form child in this.MdiChildren)
                {
                    // Same frmHoraire handling as the System button, so the new form is not shown
                    // beside a minimized or maximized schedule form.
                    if (child.Name == "frmHoraire") child.WindowState = FormWindowState.Normal;
                }
                frm.Show();
                // If the constructor or Show throws, this line is skipped and the cursor is not
                // switched back.
                Util.SetCurseurOff();
            }
        }
    }
}
