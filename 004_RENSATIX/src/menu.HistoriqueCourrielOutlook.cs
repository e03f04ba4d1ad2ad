using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Redemption;
using RENSATIX.CRM;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class menu : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Runs on its own thread and never returns while the thread lives: each pass imports the
        /// Inbox and Sent Items (with their direct subfolders), writes the skip counts, then sleeps
        /// an hour. Only an exception that escapes the inner catches reaches the outer catch and
        /// ends the loop for good.
        /// </summary>
        private void HistoriqueCourrielOutlookRedemptionUpdate()
        {
            RedemptionLoader.DllLocation32Bit = AppDomain.CurrentDomain.BaseDirectory + "params\\Redemption.dll";
            RedemptionLoader.DllLocation64Bit = AppDomain.CurrentDomain.BaseDirectory + "params\\Redemption64.dll";
            var nomCompagnieDB = string.Empty;

            try
            {
                Parametre parametre = new Parametre(null, null, true);
                // Only users whose mail platform is outlook365 are imported. Everyone else returns
                // at once and no log file is touched.
                if (Auth.Usager.PlatformeCourrielUsager != Entites.Usager.PlatformeCourriel.outlook365)
                    return;

                List<ParametreCrm.PermissionCourriel> lstPermissionsCourriel = Singleton.GetInstance.GetDatabase.GetCrm.GetLstPermissions();

                // A user who appears in the permission list is not imported at all.
                if (lstPermissionsCourriel.Find(x => x.IdUsager == Auth.Usager.Id) != null)
                    return;

                Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie(null, null, true);
                nomCompagnieDB = infoCompagnie.Nom;

                // Starts the error log with a separator line the first time. Later runs only
                // append.
                if (!File.Exists("params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt"))
                {
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt", "--------------------------------------------------------------------------------------------" + Environment.NewLine);
                }

                var dateATraiteMin = DateTime.Now;

                // DateCourriel is a number of years. With 2, only mail received on or after the
                // same calendar day two years back is kept. The comparison below uses whole days,
                // so time of day never matters.
                dateATraiteMin = dateATraiteMin.AddYears(-1 * Singleton.GetInstance.GetDatabase.GetCrm.GetParametre(null, null, true).DateCourriel);

                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt", "********** Début de prise de courriels, " + "Usager: " + Auth.Usager.NomUsager + ", " + "Heure: " + DateTime.Now.ToString() + "**********" + Environment.NewLine);

                // Each pass reloads the stored sender/date pairs and opens a fresh Outlook
                // session, so mail stored by an earlier pass is seen as a duplicate.
                do
                {
                    List<VmHistoriqueCourriel.Compare> lstCourrielsBase = Singleton.GetInstance.GetDatabase.GetCrm.GetLstMessageID();

                    // A new Outlook Application object is created each pass (as the client card creates it). All the
                    // items, recipients and folders reached from it are released by hand below.
                    Microsoft.Office.Interop.Outlook.Application outlookApp = new Microsoft.Office.Interop.Outlook.Application();

                    Microsoft.Office.Interop.Outlook.NameSpace mapi = outlookApp.GetNamespace("MAPI");

                    // Called once per pass before any attachment is inserted.
                    VmHistoriqueCourriel.PieceJointe.SetMaxPacket();

                    // One Redemption SafeMailItem is reused for every message. Setting Item points
                    // it at the current message, so its Sender, body and recipients always belong
                    // to the one being read.
                    var redeMail = RedemptionLoader.new_SafeMailItem();

                    var nomDossier = "DOSSIER_" + Auth.Usager.NomUsager;

                    // A folder named after the user holds attachments that have to go through a
                    // temporary file. It is created each pass and deleted at the end of the pass.
                    var cheminAcces = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "\\Dossier obligatoire", nomDossier);

                    Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "\\Dossier obligatoire", nomDossier));

                    var elementsNonLus = 0;

                    var nbIgnorePerm = 0;

                    try
                    {
                        Microsoft.Office.Interop.Outlook.MAPIFolder inbox = mapi.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderInbox);

                        foreach (object elem in inbox.Items)
                        {
                            // A short pause between items, to pace the calls to Outlook over a
                            // large folder.
                            Thread.Sleep(10);

                            try
                            {
                                // Meeting requests, reports and other non-mail items are only
                                // released, never stored.
                                if (elem is Microsoft.Office.Interop.Outlook.MailItem)
                                {
                                    Microsoft.Office.Interop.Outlook.MailItem mail = (Microsoft.Office.Interop.Outlook.MailItem)elem;

                                    redeMail.Item = elem;

                                    //Vérifier la date
                                    if (mail.ReceivedTime.Date < dateATraiteMin.Date)
                                    {
                                        // Every skip path releases the COM item before continue.
                                        // Without this, Outlook holds one reference per skipped
                                        // message until the finalizer runs.
                                        Marshal.ReleaseComObject(mail);

                                        continue;
                                    }

                                    var date = mail.ReceivedTime;

                                    // A mail with neither a Sender object nor a sender address
                                    // counts as incomplete and goes into the count of mails
                                    // skipped for missing information.
                                    if (redeMail.Sender == null && string.IsNullOrWhiteSpace(redeMail.SenderEmailAddress))
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        elementsNonLus++;

                                        continue;
                                    }

                                    string senderAddress = string.Empty;

                                    try
                                    {
                                        // SMTPAddress can throw, for example on an Exchange-only
                                        // sender. The raw SenderEmailAddress is then used, and it
                                        // may be in a non-SMTP form.
                                        senderAddress = redeMail.Sender.SMTPAddress;
                                    }
                                    catch
                                    {
                                        senderAddress = redeMail.SenderEmailAddress;
                                    }

                                    if (string.IsNullOrWhiteSpace(senderAddress))
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        elementsNonLus++;

                                        continue;
                                    }

                                    // A mail whose sender matches a restricted address, ignoring
                                    // case, is skipped and counted as skipped by permissions.
                                    // Entries with a blank address never match.
                                    if (lstPermissionsCourriel.Where(x => !string.IsNullOrWhiteSpace(x.Courriel) && x.Courriel.ToUpper() == senderAddress.ToUpper()).Any())
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        nbIgnorePerm++;

                                        continue;
                                    }

                                    // Duplicate rule: same sender, ignoring case, and same submit
                                    // time compared to the second. Two different mails from one
                                    // sender in the same second count as one, and only the first
                                    // is kept.
                                    if (lstCourrielsBase.Find(x => x.emailenvoyeur.ToUpper() == senderAddress.ToUpper() && x.DateSoumis.ToString("yyyy-MM-dd HH:mm:ss") == date.ToString("yyyy-MM-dd HH:mm:ss")) != null)
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        continue;
                                    }

                                    bool hasNoneTxt = false;

                                    // A blank HTML body marks the mail as having no text. It is
                                    // still stored, with an empty HTML field.
                                    string texteCourriel = redeMail.HTMLBody;

                                    if (string.IsNullOrWhiteSpace(texteCourriel))
                                        hasNoneTxt = true;

                                    // The HTML body only loses surrogate halves, other symbols
                                    // (So) and the keycap mark U+20E3. Line breaks and tabs stay,
                                    // unlike in the plain body and the subject below.
                                    texteCourriel = string.IsNullOrWhiteSpace(texteCourriel) ? texteCourriel : System.Text.RegularExpressions.Regex.Replace(texteCourriel, @"[\p{Cs}]|[\p{So}]|[\u20E3]", string.Empty);

                                    string destinataires = string.Empty;
                                    string destinataireSecondaire = string.Empty;
                                    string contactsCC = string.Empty;
                                    bool permExiste = false;

                                    foreach (SafeRecipient recipient in redeMail.Recipients)
                                    {
                                        string addr;
                                        switch (recipient.Type)
                                        {
                                            case (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olTo:
                                                addr = string.Empty;

                                                try
                                                {
                                                    addr = recipient.AddressEntry.SMTPAddress;

                                                    // Cleanup releases the address entry that Redemption
                                                    // opened for this recipient before the next one is
                                                    // read.
                                                    recipient.AddressEntry.Cleanup();
                                                }
                                                catch
                                                {
                                                    var adresse = recipient.Address;

                                                    addr = string.IsNullOrWhiteSpace(adresse) ? "" : adresse;
                                                }

                                                destinataires += addr + " ";

                                                if (addr == null)
                                                {
                                                    continue;
                                                }

                                                // Only To recipients are checked against the
                                                // restricted addresses. A match on a CC or BCC
                                                // recipient does not skip the mail.
                                                if (lstPermissionsCourriel.Where(x => !string.IsNullOrWhiteSpace(x.Courriel) && x.Courriel.ToUpper() == addr.ToUpper()).Any())
                                                    permExiste = true;

                                                break;
                                            case (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olCC:
                                                try
                                                {
                                                    destinataireSecondaire += recipient.AddressEntry.SMTPAddress + " ";

                                                    recipient.AddressEntry.Cleanup();
                                                }
                                                catch
                                                {
                                                    var adresse = recipient.Address;

                                                    destinataireSecondaire += (string.IsNullOrWhiteSpace(adresse) ? "" : adresse) + " ";
                                                }

                                                break;
                                            case (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olBCC:
                                                try
                                                {
                                                    contactsCC += recipient.AddressEntry.SMTPAddress + " ";

                                                    recipient.AddressEntry.Cleanup();
                                                }
                                                catch
                                                {
                                                    var adresse = recipient.Address;

                                                    contactsCC += (string.IsNullOrWhiteSpace(adresse) ? "" : adresse) + " ";
                                                }

                                                break;
                                        }

                                        // Reading stops at the first restricted To address,
                                        // because the whole mail is then skipped.
                                        if (permExiste)
                                            break;
                                    }

                                    // Skipped before any insert, so nothing of a restricted mail
                                    // is written to the database.
                                    if (permExiste)
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        nbIgnorePerm++;

                                        continue;
                                    }

                                    // Drops the milliseconds: a time of 10:15:30.742 is stored as
                                    // 10:15:30, the same precision the duplicate check uses.
                                    DateTime dateSoumission = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);

                                    var sujets = mail.Subject;

                                    var body = redeMail.Body;

                                    // Plain body and subject lose every control/format character
                                    // (\p{C}, which includes the surrogates), symbols and U+20E3.
                                    // A blank value is left as it is and becomes "" in the record.
                                    body = string.IsNullOrWhiteSpace(body) ? body : System.Text.RegularExpressions.Regex.Replace(body, @"[\p{C}]|[\p{So}]|[\u20E3]", string.Empty);
                                    sujets = string.IsNullOrWhiteSpace(sujets) ? sujets : System.Text.RegularExpressions.Regex.Replace(sujets, @"[\p{C}]|[\p{So}]|[\u20E3]", string.Empty);

                                    var courriel = new VmHistoriqueCourriel(0, redeMail.SenderName, !string.IsNullOrWhiteSpace(sujets) ? sujets : "", string.IsNullOrWhiteSpace(texteCourriel) ? "" : texteCourriel, redeMail.Attachments.Count == 0 ? false : true, date, senderAddress, false, hasNoneTxt, !string.IsNullOrWhiteSpace(body) ? body : "", destinataires, Parametre.PlatformeCourriel.outlook365, dateSoumission, destinataireSecondaire, contactsCC);

                                    // The attachments are inserted one by one after the mail row.
                                    // This flag is left false here and is not changed in this
                                    // method.
                                    courriel.PJ_enregistre = false;

                                    // Must come before the attachments, since each attachment row
                                    // is keyed on courriel.MessageID.
                                    courriel.Insert();

                                    // Adding the new pair right after the insert keeps a copy of
                                    // this mail in a subfolder or in Sent Items from being stored
                                    // a second time in this pass.
                                    lstCourrielsBase.Add(new VmHistoriqueCourriel.Compare(courriel.EmailEnvoyeur, courriel.DateSoumission));

                                    foreach (Redemption.Attachment attachment in redeMail.Attachments)
                                    {
                                        // AsArray can return null. The attachment is then written
                                        // to a temporary file in the user's folder, read back and
                                        // deleted, so no copy stays on disk.
                                        byte[] filesBytes = attachment.AsArray;

                                        var nomFichier = attachment.FileName;

                                        if (filesBytes == null)
                                        {
                                            var cheminFichier = cheminAcces + Path.GetFileName(nomFichier);
                                            attachment.SaveAsFile(cheminFichier);
                                            filesBytes = File.ReadAllBytes(cheminFichier);

                                            if (File.Exists(cheminFichier))
                                            {
                                                File.Delete(cheminFichier);
                                            }
                                        }
                                        // The extension comes from the file name as given, and the
                                        // stored name has the same characters removed as the
                                        // subject.
                                        VmHistoriqueCourriel.PieceJointe pieceJointe = new VmHistoriqueCourriel.PieceJointe(0, courriel.MessageID, System.Text.RegularExpressions.Regex.Replace(nomFichier, @"[\p{C}]|[\p{So}]|[\u20E3]", string.Empty), filesBytes, Path.GetExtension(cheminAcces + nomFichier), string.Empty);

                                        pieceJointe.Insert();
                                    }

                                    Marshal.ReleaseComObject(mail);
                                }
                                else
                                    Marshal.ReleaseComObject(elem);
                            }
                            catch (Exception ex)
                            {
                                // A failure on one message is logged with its stack and the loop
                                // goes on with the next item. Whatever was already inserted for
                                // that message stays in the database.
                                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt", "Plante le dossier en cours d'exécution: " + (ex.Message == null ? "" : ex.Message) + " Stack: " + (string.IsNullOrWhiteSpace(ex.StackTrace) ? "" : ex.StackTrace) + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                            }
                        }

                        foreach (Microsoft.Office.Interop.Outlook.Folder dossier in inbox.Folders)
                        {
                            var plusIgnoreNonLus = 0;
                            var plusIgnrePerm = 0;

                            // The subfolder reader takes and returns the duplicate list so its
                            // inserts carry into the next folders. Its skip counts come back
                            // through the ref counters and are added to this pass's totals.
                            lstCourrielsBase = LectureEmailDossier(lstCourrielsBase, redeMail, dossier, dateATraiteMin, nomCompagnieDB, ref plusIgnoreNonLus, ref plusIgnrePerm, cheminAcces);

                            elementsNonLus += plusIgnoreNonLus;
                            nbIgnorePerm += plusIgnrePerm;

                            try
                            {
                                // Failing to release a subfolder must not stop the pass, so the
                                // error is ignored.
                                Marshal.ReleaseComObject(dossier);
                            }
                            catch
                            {
                                ;
                            }
                        }

                        // The same variable is reused for Sent Items. The Inbox reference is not
                        // released on its own here.
                        inbox = mapi.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderSentMail);

                        // Same rules as the Inbox loop: date, sender, restricted address,
                        // duplicate, then insert with attachments.
                        foreach (object elem in inbox.Items)
                        {
                            Thread.Sleep(10);

                            try
                            {
                                if (elem is Microsoft.Office.Interop.Outlook.MailItem)
                                {
                                    Microsoft.Office.Interop.Outlook.MailItem mail = (Microsoft.Office.Interop.Outlook.MailItem)elem;

                                    redeMail.Item = elem;

                                    //Vérifier la date
                                    if (mail.ReceivedTime.Date < dateATraiteMin.Date)
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        continue;
                                    }

                                    var date = mail.ReceivedTime;

                                    if (redeMail.Sender == null && string.IsNullOrWhiteSpace(redeMail.SenderEmailAddress))
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        elementsNonLus++;

                                        continue;
                                    }

                                    string senderAddress = string.Empty;

                                    try
                                    {
                                        senderAddress = redeMail.Sender.SMTPAddress;
                                    }
                                    catch
                                    {
                                        senderAddress = redeMail.SenderEmailAddress;
                                    }

                                    if (string.IsNullOrWhiteSpace(senderAddress))
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        elementsNonLus++;

                                        continue;
                                    }

                                    if (lstPermissionsCourriel.Where(x => !string.IsNullOrWhiteSpace(x.Courriel) && x.Courriel.ToUpper() == senderAddress.ToUpper()).Any())
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        nbIgnorePerm++;

                                        continue;
                                    }

                                    if (lstCourrielsBase.Find(x => x.emailenvoyeur.ToUpper() == senderAddress.ToUpper() && x.DateSoumis.ToString("yyyy-MM-dd HH:mm:ss") == date.ToString("yyyy-MM-dd HH:mm:ss")) != null)
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        continue;
                                    }

                                    bool hasNoneTxt = false;

                                    string texteCourriel = redeMail.HTMLBody;

                                    if (string.IsNullOrWhiteSpace(texteCourriel))
                                        hasNoneTxt = true;

                                    texteCourriel = string.IsNullOrWhiteSpace(texteCourriel) ? texteCourriel : System.Text.RegularExpressions.Regex.Replace(texteCourriel, @"[\p{Cs}]|[\p{So}]|[\u20E3]", string.Empty);

                                    string destinataires = string.Empty;
                                    string destinataireSecondaire = string.Empty;
                                    string contactsCC = string.Empty;
                                    bool permExiste = false;

                                    foreach (SafeRecipient recipient in redeMail.Recipients)
                                    {
                                        string addr;
                                        switch (recipient.Type)
                                        {
                                            case (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olTo:
                                                addr = string.Empty;

                                                try
                                                {
                                                    addr = recipient.AddressEntry.SMTPAddress;

                                                    recipient.AddressEntry.Cleanup();
                                                }
                                                catch
                                                {
                                                    var adresse = recipient.Address;

                                                    addr = string.IsNullOrWhiteSpace(adresse) ? "" : adresse;
                                                }

                                                // Here the null check runs before the address is
                                                // appended. The fallback above only ever gives a
                                                // string, so a null can only come from SMTPAddress.
                                                if (addr == null)
                                                {
                                                    continue;
                                                }

                                                destinataires += addr + " ";

                                                if (lstPermissionsCourriel.Where(x => !string.IsNullOrWhiteSpace(x.Courriel) && x.Courriel.ToUpper() == addr.ToUpper()).Any())
                                                    permExiste = true;

                                                break;
                                            case (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olCC:
                                                try
                                                {
                                                    destinataireSecondaire += recipient.AddressEntry.SMTPAddress + " ";

                                                    recipient.AddressEntry.Cleanup();
                                                }
                                                catch
                                                {
                                                    var adresse = recipient.Address;

                                                    destinataireSecondaire += (string.IsNullOrWhiteSpace(adresse) ? "" : adresse) + " ";
                                                }
                                                break;
                                            case (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olBCC:
                                                try
                                                {
                                                    contactsCC += recipient.AddressEntry.SMTPAddress + " ";

                                                    recipient.AddressEntry.Cleanup();
                                                }
                                                catch
                                                {
                                                    var adresse = recipient.Address;

                                                    contactsCC += (string.IsNullOrWhiteSpace(adresse) ? "" : adresse) + " ";
                                                }
                                                break;
                                        }

                                        if (permExiste)
                                            break;
                                    }

                                    if (permExiste)
                                    {
                                        Marshal.ReleaseComObject(mail);

                                        nbIgnorePerm++;

                                        continue;
                                    }

                                    DateTime dateSoumission = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);

                                    var sujets = mail.Subject;

                                    var body = redeMail.Body;

                                    body = string.IsNullOrWhiteSpace(body) ? body : System.Text.RegularExpressions.Regex.Replace(body, @"[\p{C}]|[\p{So}]|[\u20E3]", string.Empty);
                                    sujets = string.IsNullOrWhiteSpace(sujets) ? sujets : System.Text.RegularExpressions.Regex.Replace(sujets, @"[\p{C}]|[\p{So}]|[\u20E3]", string.Empty);

                                    var courriel = new VmHistoriqueCourriel(0, redeMail.SenderName, !string.IsNullOrWhiteSpace(sujets) ? sujets : "", string.IsNullOrWhiteSpace(texteCourriel) ? "" : texteCourriel, redeMail.Attachments.Count == 0 ? false : true, date, senderAddress, false, hasNoneTxt, !string.IsNullOrWhiteSpace(body) ? body : "", destinataires, Parametre.PlatformeCourriel.outlook365, dateSoumission, destinataireSecondaire, contactsCC);

                                    courriel.PJ_enregistre = false;

                                    courriel.Insert();

                                    lstCourrielsBase.Add(new VmHistoriqueCourriel.Compare(courriel.EmailEnvoyeur, courriel.DateSoumission));

                                    foreach (Redemption.Attachment attachment in redeMail.Attachments)
                                    {
                                        byte[] filesBytes = attachment.AsArray;

                                        var nomFichier = attachment.FileName;

                                        if (filesBytes == null)
                                        {
                                            var cheminFichier = cheminAcces + Path.GetFileName(nomFichier);
                                            attachment.SaveAsFile(cheminFichier);
                                            filesBytes = File.ReadAllBytes(cheminFichier);

                                            if (File.Exists(cheminFichier))
                                            {
                                                File.Delete(cheminFichier);
                                            }
                                        }
                                        VmHistoriqueCourriel.PieceJointe pieceJointe = new VmHistoriqueCourriel.PieceJointe(0, courriel.MessageID, System.Text.RegularExpressions.Regex.Replace(nomFichier, @"[\p{C}]|[\p{So}]|[\u20E3]", string.Empty), filesBytes, Path.GetExtension(cheminAcces + nomFichier), string.Empty);

                                        pieceJointe.Insert();
                                    }

                                    Marshal.ReleaseComObject(mail);
                                }
                                else
                                    Marshal.ReleaseComObject(elem);
                            }
                            catch (Exception ex)
                            {
                                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt", "Plante le dossier en cours d'exécution: " + (ex.Message == null ? "" : ex.Message) + " Stack: " + (string.IsNullOrWhiteSpace(ex.StackTrace) ? "" : ex.StackTrace) + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                            }
                        }

                        foreach (Microsoft.Office.Interop.Outlook.Folder dossier in inbox.Folders)
                        {
                            var plusIgnoreNonLus = 0;
                            var plusIgnrePerm = 0;

                            lstCourrielsBase = LectureEmailDossier(lstCourrielsBase, redeMail, dossier, dateATraiteMin, nomCompagnieDB, ref plusIgnoreNonLus, ref plusIgnrePerm, cheminAcces);

                            elementsNonLus += plusIgnoreNonLus;
                            nbIgnorePerm += plusIgnrePerm;

                            try
                            {
                                Marshal.ReleaseComObject(dossier);
                            }
                            catch
                            {
                                ;
                            }
                        }

                        // The counts are for the whole pass over both folders and their
                        // subfolders. Both lines are written whether or not the file already
                        // exists.
                        if (!File.Exists("params\\COURRIELS_IGNORES" + nomCompagnieDB + ".txt"))
                        {
                            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\COURRIELS_IGNORES" + nomCompagnieDB + ".txt", "*-*-*-*-*-*-*-*-*-*-*-*-*-*-Nombre de courriels ayant été ignorés par manque d'information: " + elementsNonLus.ToString() + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);

                            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\COURRIELS_IGNORES" + nomCompagnieDB + ".txt", "*-*-*-*-*-*-*-*-*-*-*-*-*-*-Nombre de courriels ayant été ignorés par les permissions: " + nbIgnorePerm.ToString() + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                        }
                        else
                        {
                            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\COURRIELS_IGNORES" + nomCompagnieDB + ".txt", "*-*-*-*-*-*-*-*-*-*-*-*-*-*-Nombre de courriels ayant été ignorés par manque d'information: " + elementsNonLus.ToString() + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);

                            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\COURRIELS_IGNORES" + nomCompagnieDB + ".txt", "*-*-*-*-*-*-*-*-*-*-*-*-*-*-Nombre de courriels ayant été ignorés par les permissions: " + nbIgnorePerm.ToString() + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                        }

                        // Directory.Delete without the recursive flag only removes an empty
                        // folder. It stays empty because every temporary attachment file is
                        // deleted after it is read. A leftover file would throw an IOException
                        // that only the outermost catch handles.
                        Directory.Delete(cheminAcces);

                        try
                        {
                            Marshal.ReleaseComObject(inbox);
                            // After the folders are released, Redemption's MAPIUtils Cleanup frees
                            // the MAPI objects it keeps. A failure here is ignored so the pass can
                            // still end normally.
                            Redemption.MAPIUtils util = (Redemption.MAPIUtils)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("4A5E947E-C407-4DCC-A0B5-5658E457153B")));
                            util.Cleanup();
                        }
                        catch
                        {
                            ;
                        }
                    }
                    catch (System.Runtime.InteropServices.ExternalException ex)
                    {
                        if (!File.Exists("params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt"))
                        {
                            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt", "******* Plante la prise des courriels avec un COMEXception ********: " + (ex.Message == null ? "" : ex.Message + ex.StackTrace) + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                        }
                        else
                        {
                            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt", "******* Plante la prise des courriels avec un COMEXception ********: " + (ex.Message == null ? "" : ex.Message + ex.StackTrace) + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                        }
                    }

                    //Attendre 60 min
                    Thread.Sleep(3600000);


                }

                while (Thread.CurrentThread.IsAlive);
            }
            catch (Exception ex)
            {
                if (!File.Exists("params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt"))
                {
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt", "******* Plante l'historique des courriels ********: " + (ex.Message == null ? "" : ex.Message + ex.StackTrace) + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                }
                else
                {
                    File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "params\\ERREURS_COURRIELS_" + nomCompagnieDB + ".txt", "******* Plante l'historique des courriels ********: " + (ex.Message == null ? "" : ex.Message + ex.StackTrace) + ", Usager: " + Auth.Usager.NomUsager + ", Heure: " + DateTime.Now.ToString() + Environment.NewLine);
                }
            }
        }
    }
}
