/*
 * Sends outbound e-mail for online-sales features and handles what follows an online payment.
 * EnvoyerCourrielAutomatiqueVenteEnLigne picks a sender and SMTP login from the default mail
 * settings, the online settings and the signed-in user. It then sends through MailKit, logging in
 * with either a password or an OAuth2 client-credential token. Small helpers save per-machine
 * choices (mail program path and platform, payment terminal id) as text files under the local
 * application-data folder. The two Traiter methods run after an online payment is recorded or
 * deleted. Recording can mark the Shopify order paid; for a member store of the grouping, both
 * methods push the change to the head office and mail each contact returned by the API client that
 * BuildHttpClientPourAPIShopifySolvaria builds.
 */
using iText.Forms.Form.Element;
using iText.Layout.Element;
using Microsoft.VisualBasic.Logging;
using Microsoft.VisualBasic.PowerPacks;
using MySqlConnector;
using Org.BouncyCastle.Asn1.X509;
using ShopifySync;
using RENSATIX;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Solvaria_Regroupement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using static iText.Svg.SvgConstants;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using System.Net.WebSockets;
using System.Data.Common;
using MimeKit;
using System.Linq;
using static ShopifySync.Poco.GraphQL;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ComboBox;
using System.Linq.Expressions;
using Org.BouncyCastle.Security.Certificates;
using DocumentFormat.OpenXml.Spreadsheet;
using ClosedXML.Excel;
using static Dapper.SqlMapper;
using IdentityModel.Client;
using Google.Cloud.Storage.V1;
using Google.Apis.Storage.v1.Data;
using Microsoft.Identity.Client;
using MailKit.Security;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Security.Policy;
using ControlesRensatix;


namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Sends one message and returns true or false; each failure is shown to the user in a
        /// MessageBox and yields false instead of escaping as an exception. The method takes
        /// ownership of lstPjs and al_view: they are disposed on each path that returns, so callers
        /// must not reuse them afterwards.
        /// </summary>
        public static bool EnvoyerCourrielAutomatiqueVenteEnLigne(MySqlCommand commande, string to, string subject, string body, bool accuseReception, bool AccuserLecture, bool prendreCourrielUsager, MailAddress adrFrom = null, List<Attachment> lstPjs = null, bool bodyIsHtml = false, AlternateView al_view = null)
        {           
            // Both settings objects are read up front because they drive the sender choice here
            // and the SMTP login choice further down.
            Entites.Parametre.CourrielDefaut cd = new Entites.Parametre.CourrielDefaut(commande);
            ParametreEnLigne paraEnLigne = new ParametreEnLigne(commande);
            MailAddress adrTo = null;

            try
            {
                adrTo = new MailAddress(to);
                // Sender precedence when the caller passes none: the grouping address from the
                // online settings, then the signed-in user's address if prendreCourrielUsager is
                // true, then the default address with its display name. Example: no grouping
                // address, a user with an address and prendreCourrielUsager false gives the
                // default address.
                if (adrFrom is null)
                {
                    if (!string.IsNullOrWhiteSpace(paraEnLigne.CourrielRegroupement))
                        adrFrom = new MailAddress(paraEnLigne.CourrielRegroupement);
                    else if (Auth.Usager != null && !string.IsNullOrWhiteSpace(Auth.Usager.Courriel) & prendreCourrielUsager)
                        adrFrom = new MailAddress(Auth.Usager.Courriel);
                    else
                        adrFrom = new MailAddress(cd.Courriel, cd.NomAffichage);
                }
            }
            catch (FormatException fex)
            {
                // MailAddress throws FormatException for a malformed address,
                // ArgumentNullException for null and ArgumentException for an empty string; each
                // handler covers the recipient and whichever sender address was being built.
                if (fex.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {fex.Message} {fex.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {fex.Message}");

                // Nothing is attached to a message yet, so the caller's view and attachments are
                // disposed directly before returning false.
                if (al_view != null) al_view.Dispose();
                if (lstPjs != null) lstPjs.ForEach(p => p.Dispose());
                return false;
            }
            catch (ArgumentNullException anex)
            {
                // ArgumentNullException derives from ArgumentException, so it has to be caught
                // first; C# rejects a derived catch placed after its base class.
                if (anex.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {anex.Message} {anex.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {anex.Message}");

                if (al_view != null) al_view.Dispose();
                if (lstPjs != null) lstPjs.ForEach(p => p.Dispose());
                return false;
            }
            catch (ArgumentException argex)
            {
                if (argex.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {argex.Message} {argex.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {argex.Message}");

                if (al_view != null) al_view.Dispose();
                if (lstPjs != null) lstPjs.ForEach(p => p.Dispose());
                return false;
            }

            // From here on the message holds the attachments and view, and cleanup reaches the
            // attachments through mail.Attachments.
            MailMessage mail = new MailMessage(adrFrom, adrTo);

            mail.Subject = subject;
            mail.Body = body;
            mail.IsBodyHtml = bodyIsHtml;

            if (accuseReception)
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess | DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;
            else // Notification en cas d'erreur seulement
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;

            // Disposition-Notification-To asks the recipient's mail program to send a read receipt
            // to the sender address chosen above.
            if (AccuserLecture)
                mail.Headers.Add("Disposition-Notification-To", adrFrom.Address);

            if (lstPjs != null)
                lstPjs.ForEach(pj => mail.Attachments.Add(pj));

            if (al_view != null)
                mail.AlternateViews.Add(al_view);


            using (MailKit.Net.Smtp.SmtpClient client = new MailKit.Net.Smtp.SmtpClient())
            {
                try
                {
                    // Login name and password start empty; if no branch below fills them, password
                    // authentication is skipped later.
                    string username = string.Empty;
                    string password = string.Empty;
                    // With modern authentication only the login name is needed, because the OAuth2
                    // token replaces the password. It follows the sender precedence: the
                    // configured user name, replaced by the grouping address or, failing that, the
                    // signed-in user's address.
                    if (cd.AuthentificationModerne)
                    {
                        username = cd.Username;

                        if (!string.IsNullOrWhiteSpace(paraEnLigne.CourrielRegroupement))
                            username = paraEnLigne.CourrielRegroupement;
                        else if (Auth.Usager != null && !string.IsNullOrWhiteSpace(Auth.Usager.Courriel) & prendreCourrielUsager)
                            username = Auth.Usager.Courriel;
                    }
                    else if (!string.IsNullOrWhiteSpace(paraEnLigne.CourrielRegroupement) && !string.IsNullOrWhiteSpace(paraEnLigne.PasswordCourrielRegroupement))
                    {
                        // Password login with the grouping account applies whenever both its
                        // address and its password are set.
                        username = paraEnLigne.CourrielRegroupement;
                        password = paraEnLigne.PasswordCourrielRegroupement;
                    }
                    else if (!string.IsNullOrWhiteSpace(cd.Username) && !string.IsNullOrWhiteSpace(cd.Password))
                    {
                        // Otherwise the sender address is looked up as a user. That user's own
                        // mail password is used only when it is stored and prendreCourrielUsager
                        // is true; else the default account is used. Example: the sender is the
                        // default address with no matching user, giving cd.Username and
                        // cd.Password.
                        Usager usAvecCourriel = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParCourriel(commande, adrFrom.Address);
                        if (usAvecCourriel is not null && !string.IsNullOrWhiteSpace(usAvecCourriel.MotDePasseCourriel) & prendreCourrielUsager)
                        {
                            username = adrFrom.Address;
                            password = usAvecCourriel.MotDePasseCourriel;
                        }
                        else
                        {
                            username = cd.Username;
                            password = cd.Password;
                        }
                    }


                    if (cd.AuthentificationModerne)
                    {
                        // Client-credentials flow: the app registration given by client id, tenant
                        // and secret obtains an app-only token, and the .default scope asks for
                        // the permissions already granted to that registration.
                        var confidentialAppOptions = new ConfidentialClientApplicationOptions()
                        {
                            ClientId = cd.ClientID,
                            TenantId = cd.TenantID,
                            ClientSecret = cd.ClientSecretKey
                        };

                        var iConfidentialApp = ConfidentialClientApplicationBuilder
                            .CreateWithApplicationOptions(confidentialAppOptions)
                            .Build();

                        string[] scope = new[] { $"https://outlook.office365.com/.default" };

                        AuthenticationResult result = null;
                        // .Result blocks until the token request finishes; a failure arrives
                        // wrapped in an AggregateException and lands in the catch below, whose
                        // message then adds the inner exception text.
                        result = iConfidentialApp.AcquireTokenForClient(scopes: scope).ExecuteAsync().Result;
                        // XOAUTH2 login pairs the mailbox name chosen above with the access token.
                        SaslMechanismOAuth2 auth = new SaslMechanismOAuth2(username, result.AccessToken);

                        // SSL in the settings maps to STARTTLS on the configured port, not to an
                        // implicit TLS connection; when SSL is false the session stays
                        // unencrypted.
                        client.Connect(cd.Host, cd.Port, cd.SSL ? SecureSocketOptions.StartTls : SecureSocketOptions.None);

                        client.Authenticate(auth);
                    }
                    else
                    {
                        client.Connect(cd.Host, cd.Port, cd.SSL ? SecureSocketOptions.StartTls : SecureSocketOptions.None);

                        // DefaultCredentials takes priority over any name and password; with
                        // neither available, the message is sent without authenticating.
                        if (cd.DefaultCredentials)
                            client.Authenticate(CredentialCache.DefaultNetworkCredentials);
                        else if (!string.IsNullOrWhiteSpace(username) && !string.IsNullOrWhiteSpace(password))
                            client.Authenticate(username, password);
                    }

                    // Converts the assembled System.Net.Mail message, with its attachments and
                    // alternate views, into the MimeKit form that MailKit sends.
                    var message = MimeMessage.CreateFromMailMessage(mail);

                    // For HTML messages the body is rebuilt as multipart/mixed holding a
                    // multipart/related part (the HTML plus inline images, so cid: references
                    // resolve), followed by the attachments. Example: an HTML view with one
                    // embedded PNG and a PDF attachment becomes mixed[related[html, png], pdf].
                    // Inline parts that are not images, such as a plain-text alternative, are not
                    // carried over.
                    if (!string.IsNullOrWhiteSpace(message.HtmlBody))
                    {
                        TextPart bodyText = new TextPart("html") { Text = message.HtmlBody };

                        MultipartRelated multipartRelated = new MultipartRelated();
                        multipartRelated.Add(bodyText);

                        // ToList takes a snapshot of the current leaf parts before message.Body is
                        // replaced below.
                        message.BodyParts.ToList().ForEach(m =>
                        {
                            if (!m.IsAttachment && m.ContentType.MimeType.StartsWith("image/"))
                                multipartRelated.Add(m);
                        });

                        Multipart multipartMixed = new Multipart();
                        multipartMixed.Add(multipartRelated);

                        message.BodyParts.ToList().ForEach(m =>
                        {
                            if (m.IsAttachment)
                                multipartMixed.Add(m);
                        });

                        message.Body = multipartMixed;
                    }

                    // After a successful send the attachments, view and message are released here;
                    // the using block disposes the client.
                    client.Send(message);
                    client.Disconnect(true);

                    if (mail.Attachments != null)
                    {
                        foreach (Attachment piece_jointe in mail.Attachments)
                            piece_jointe.Dispose();
                    }

                    if (al_view != null)
                        al_view.Dispose();

                    mail.Dispose();
                }
                catch (Exception ex)
                {
                    // On failure the connection is closed only if it was opened. The same
                    // resources as on success are then released before the error is shown.
                    if (client.IsConnected)
                        client.Disconnect(true);

                    client.Dispose();

                    if (mail.Attachments != null)
                    {
                        foreach (Attachment piece_jointe in mail.Attachments)
                            piece_jointe.Dispose();
                    }

                    if (al_view != null)
                        al_view.Dispose();

                    mail.Dispose();

                    if (ex.InnerException != null)
                        MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {ex.Message} {ex.InnerException.Message}");
                    else
                        MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {ex.Message}");

                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// The caller keeps the message; it is neither sent nor disposed here.
        /// </summary>
        public static byte[] ToEml(this MailMessage message)
        {
            // Le message écrit tel qu'il serait envoyé (MimeKit), pièces jointes comprises
            using (var _fileStream = new MemoryStream())
            {
                MimeMessage.CreateFromMailMessage(message).WriteTo(_fileStream);
                // ToArray copies everything written, whatever the stream position, so no rewind is
                // needed.
                return _fileStream.ToArray();
            }
        }

        /// <summary>
        /// Saves the mail program path and platform for the current Windows user as two lines of
        /// courriel.surf, replacing any earlier file; LireFichierCourriel reads them back in the
        /// same order. The platform is written as its enum name.
        /// </summary>
        public static void EnregistrerFichierCourriel(string exe_path, Entites.Parametre.PlatformeCourriel plateforme_courriel)
        {
            // The folder LocalApplicationData\Rensatix is shared with the payment-terminal file
            // and is created on first save.
            string folder_path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Rensatix";
            try
            {
                if (!Directory.Exists(folder_path))
                    Directory.CreateDirectory(folder_path);

                using (StreamWriter sw = new StreamWriter(folder_path + "\\courriel.surf", false))
                {
                    sw.WriteLine(exe_path);
                    sw.WriteLine(plateforme_courriel);
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                // Errors are only shown, never rethrown, so callers cannot tell whether the save
                // worked.
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Attention");
            }
        }

        /// <summary>
        /// Returns {path, platform} as raw strings, leaving the caller to parse the platform back
        /// into PlatformeCourriel.
        /// </summary>
        public static string[] LireFichierCourriel()
        {

            string folder_path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Rensatix";

            try
            {
                using (StreamReader sr = new StreamReader(folder_path + "\\courriel.surf"))
                {
                    // ReadLine yields null for a missing line, so a one-line file gives {path,
                    // null}.
                    return new string[] { sr.ReadLine(), sr.ReadLine() };
                }
            }
            catch (Exception ex)
            {
                // Any read failure, including a file never saved, returns an array of two nulls
                // instead of throwing.
                return new string[2];
            }
        }

        /// <summary>
        /// Stores the chosen payment terminal id as one decimal line in terminal_paiement.surf,
        /// replacing the previous value. Example: 12 is written as "12".
        /// </summary>
        public static void EnregistrerTerminalPaiement(int idterminal)
        {
            string folder_path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Rensatix";
            try
            {
                if (!Directory.Exists(folder_path))
                    Directory.CreateDirectory(folder_path);

                using (StreamWriter sw = new StreamWriter(folder_path + "\\terminal_paiement.surf", false))
                {
                    sw.WriteLine(idterminal.ToString());
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Attention");
            }
        }

        /// <summary>
        /// Returns the stored id as text for the caller to parse: an empty string when the file is
        /// missing or unreadable, and null when the file is empty.
        /// </summary>
        public static string LireTerminalPaiement()
        {

            string folder_path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Rensatix";

            try
            {
                using (StreamReader sr = new StreamReader(folder_path + "\\terminal_paiement.surf"))
                {
                    return sr.ReadLine();
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the grouping API client used by the two Traiter methods. It bypasses any system
        /// proxy, asks for JSON and sends an access-token header on every request. Request paths
        /// that begin with / resolve against the base address.
        /// </summary>
        public static HttpClient BuildHttpClientPourAPIShopifySolvaria()
        {
            HttpClientHandler handler = new HttpClientHandler();
            handler.UseProxy = false;
            handler.Proxy = null;
            HttpClient client = new HttpClient(handler);
            client.BaseAddress = new Uri("https://shopify-sync.example/");
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("x-access-token", "YOUR_ACCESS_TOKEN");
            return client;
        }

        /// <summary>
        /// Produces the HTML for an online-purchase notice from a template stored in Google Cloud
        /// Storage and fills its {~...~} placeholders.
        /// </summary>
        public static string BuildNotificationSolvaria()
        {
            // The storage client builder reads application default credentials from
            // GOOGLE_APPLICATION_CREDENTIALS, so the variable must point at the JSON key file
            // beside the executable before Build. The setting applies to the whole process and
            // stays in place afterwards.
            Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + "rensatix-storage.json");

            // EmulatorOrProduction uses a storage emulator when the environment configures one,
            // and the real service otherwise.
            StorageClient storageClient = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
            string emailBody;
            using (var stream = new MemoryStream())
            {
                Google.Apis.Storage.v1.Data.Object obj = storageClient.DownloadObject("courriels-solvaria", "Rensatix - Achat en ligne.html", stream);
                // DownloadObject leaves the stream at its end; rewinding lets the reader take the
                // whole template, decoded as UTF-8.
                stream.Seek(0, SeekOrigin.Begin);

                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    emailBody = reader.ReadToEnd();
                }
            }

            string articles = string.Empty;

            // Two identical article rows are joined into the block that later replaces
            // {~articles~}.
            for (int i = 0; i < 2; i++)
            {
                articles += @"<div style=""display:flex;padding-bottom:10px;""><p style=""margin-left:15px;"">Cementine Nebbia x 3</p></div>";
            }


            // Replace swaps every occurrence of a token; a token missing from the template leaves
            // the body unchanged.
            emailBody = emailBody.Replace("{~afficher-commande~}", "www.boutique.example");
            emailBody = emailBody.Replace("{~articles~}", articles);
            emailBody = emailBody.Replace("{~commande-shopify~}", "1050");
            return emailBody;
        }

        /// <summary>
        /// Sends the online-purchase template to one address over System.Net.Mail, with the
        /// caller's sender and credentials and with port, SSL and host from the default mail
        /// settings. The subject is fixed here and the body is built by BuildNotificationSolvaria.
        /// </summary>
        public static bool EnvoyerCourrielTestRegroupement(MailAddress adrFrom, NetworkCredential networkCreds, string to, string subject, string body)
        {
            Entites.Parametre.CourrielDefaut cd = new Entites.Parametre.CourrielDefaut();
            MailAddress adrTo = null;

            try
            {
                adrTo = new MailAddress(to);               
            }
            catch (FormatException fex)
            {
                if (fex.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {fex.Message} {fex.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {fex.Message}");

                return false;
            }
            catch (ArgumentNullException anex)
            {
                if (anex.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {anex.Message} {anex.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {anex.Message}");

                return false;
            }

            MailMessage mail = new MailMessage(adrFrom, adrTo);

            mail.Subject = "Achat en ligne";
            mail.Body = BuildNotificationSolvaria();
            mail.IsBodyHtml = true;
            mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess | DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;

            System.Net.Mail.SmtpClient cl = new System.Net.Mail.SmtpClient();
            cl.Port = cd.Port;
            cl.DeliveryMethod = SmtpDeliveryMethod.Network;
            cl.UseDefaultCredentials = cd.DefaultCredentials;
            cl.EnableSsl = cd.SSL;
            cl.Credentials = networkCreds;

            try
            {
                cl.Host = cd.Host;
            }
            catch (ArgumentException argex)
            {

            }

            try
            {

                // Send blocks until the server accepts or rejects the message; in both cases the
                // message and client are disposed before returning.
                cl.Send(mail);

                if (mail.Attachments != null)
                {
                    foreach (Attachment piece_jointe in mail.Attachments)
                        piece_jointe.Dispose();
                }

                mail.Dispose();
                cl.Dispose();

            }
            catch (Exception ex)
            {
                if (mail.Attachments != null)
                {
                    foreach (Attachment piece_jointe in mail.Attachments)
                        piece_jointe.Dispose();
                }

                mail.Dispose();
                cl.Dispose();

                if (ex.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {ex.Message} {ex.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {ex.Message}");               

                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs after an online payment is saved. It marks the Shopify order paid once the invoice
        /// is covered, then, for a member store of the grouping, records the payment at the head
        /// office and mails each online-sales contact. transaction.IdCommandeEnLigne must have a
        /// value whenever either branch runs, because .Value throws InvalidOperationException
        /// otherwise.
        /// </summary>
        public static void TraiterEnregistrementPaiementEnLigne(MySqlCommand commande, Entites.Transaction transaction, Entites.Transaction.Paiement pmt, string modePaiement)
        {
            // Example: a total of 100.00 with 60.00 already paid and 40.00 just recorded gives
            // 100.00 >= 100.00, so the order is marked paid. An overpayment also qualifies, while
            // 99.99 paid does not.
            GetDatabase.StructTotaux totaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotaux(commande, transaction.IdTransaction);
            decimal totalPaye = Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParTransac(commande, transaction.IdTransaction);


            bool paiementSynchroniseSurShopify = false;
            if (totalPaye >= totaux.GetTotal) // si facture est payé complètement
            {
                // Synchronisation is built from the application's connection string and client id,
                // not from the caller's command.
                Synchronisation sync = new Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);

                ShopifySync.Poco.Parametre p = sync.GetParametreEnLigne();

                HttpClient clientWeb = sync.BuildHttpClientGraphQL(p, transaction.BoutiqueDeLaCommandeEnLigne);

                string query = @"mutation { orderMarkAsPaid(input: { id:""gid://shopify/Order/" + transaction.IdCommandeEnLigne.Value.ToString() + @""" }) { userErrors { field message } } }";
                HttpResponseMessage response = sync.GraphClientSendAsync(clientWeb, query);
                if (!response.IsSuccessStatusCode)
                {
                    // A failed sync is only reported; the flag stays false and is passed into the
                    // payment notification body.
                    MessageBox.Show(Langue.IsAnglais() ? "Unable to sync to Shopify. If the problem persists, please contact Rensatix technical support." : "Impossible de synchroniser vers Shopify. Si le problème persiste, svp communiquer avec le support technique Rensatix.", "Attention");                    
                }
                else
                    paiementSynchroniseSurShopify = true; // succès
            }

            // The grouping branch runs only when the configured merchant grouping is solvaria and
            // the singleton's head-office flag is off.
            Entites.Parametre.Configuration para = new Entites.Parametre.Configuration(commande);

            // regroupement marchand Solvaria actif?
            if (para.RegroupementMarchand == Entites.Parametre.Configuration.Regroupement.solvaria
                && !Singleton.GetInstance.GetSiegeSolvariaActif)
            {
                // The head-office insert runs before any mail, so an exception there stops the
                // method before contacts are notified.
                pmt.InsertAuSiegeSocialSolvaria(commande, modePaiement, transaction.IdCommandeEnLigne.Value);

                //  ENVOIE COURRIEL NOTIFICATION DE PAIEMENT  
                HttpClient client = BuildHttpClientPourAPIShopifySolvaria();

                Entites.Parametre.InfoCompagnie info = new Entites.Parametre.InfoCompagnie(commande);
                // The online order is fetched so its display name can go into the mail body.
                Order commandeEnLigne = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetShopifyGraphQLOrder(transaction.IdCommandeEnLigne.Value, transaction.BoutiqueDeLaCommandeEnLigne, Util.IdClientRensatix, null, null);

                // Two blocking calls to the grouping API return the SMTP settings to send with
                // and, as raw JSON, the list of online-sales contacts.
                HttpResponseMessage responseMessage = client.GetAsync($"/transaction/getDefautCourrielVenteEnLigne").Result;
                RegroupementBackend.ConfigSMTP cs = responseMessage.Content.ReadAsAsync<RegroupementBackend.ConfigSMTP>().Result;

                responseMessage = client.GetAsync($"/transaction/getResponsableVenteEnLigne").Result;
                string resp_par_magasin = responseMessage.Content.ReadAsStringAsync().Result;

                // The contact list is parsed dynamically and each element must expose a courriel
                // property. One mail goes to each element with the same subject, body and SMTP
                // settings. Example: two contacts give two separate mails, and an empty list sends
                // none.
                dynamic l = Newtonsoft.Json.JsonConvert.DeserializeObject(resp_par_magasin);
                string sujetCourriel = RegroupementBackend.ObjetCourrielNouveauPaiementEnLigne();
                string bodyCourriel = RegroupementBackend.BodyCourrielDePaiement(info.Nom, transaction.Reference.ToString(), commandeEnLigne.name, pmt.Date, pmt.Montant, modePaiement, paiementSynchroniseSurShopify);

                foreach (var m in l)
                {
                    RegroupementBackend.ConfigSMTP configSMTP = cs;
                    RegroupementBackend.EnvoyerCourrielAutomatique(
                        configSMTP,
                        (string)m.courriel,
                        sujetCourriel,
                        bodyCourriel,
                        true
                        );
                }

            }
        }

        
        /// <summary>
        /// Counterpart of the recording flow for a deleted payment: there is no Shopify status
        /// change, only the head-office delete and a notice to the contacts. The head-office flag
        /// and client id come from the caller instead of the singleton, and new GetDatabase
        /// instances are used.
        /// </summary>
        public static void TraiterSuppressionPaiementEnLigne(MySqlCommand commande, Entites.Transaction.Paiement paiement, Entites.Transaction transaction, bool siegeSocialSolvariaActif, int idclientRensatix)
        {
            GetDatabase2 getDB2 = new GetDatabase2();
            GetDatabase getDB = new GetDatabase();
            Entites.Parametre.Configuration para = new Entites.Parametre.Configuration(commande);

            // regroupement marchand Solvaria actif?
            if (para.RegroupementMarchand == Entites.Parametre.Configuration.Regroupement.solvaria
                && !siegeSocialSolvariaActif)
            {
                // The head-office delete happens first and is keyed by the online order id, which
                // must have a value.
                paiement.DeleteAuSiegeSocialSolvaria(commande, transaction.IdCommandeEnLigne.Value); 

                //  ENVOIE COURRIEL NOTIFICATION SUPPRESSION PAIEMENT 
                HttpClient client = BuildHttpClientPourAPIShopifySolvaria();

                Entites.Parametre.InfoCompagnie info = new Entites.Parametre.InfoCompagnie(commande);
                // The payment carries only a mode id, so the mode's name is looked up for the mail
                // body.
                RENSATIX.Comptabilite.ModePaiement modePaiement = getDB2.GetModePaiement.GetModePaiementParId(commande, paiement.IdModePaiement);
                // This lookup passes the command's database name and server, so the order is read
                // for that same database.
                Order commandeEnLigne = getDB.GetShopifyAPI.GetShopifyGraphQLOrder(transaction.IdCommandeEnLigne.Value, transaction.BoutiqueDeLaCommandeEnLigne, idclientRensatix, commande.Connection.Database, commande.Connection.DataSource);

                HttpResponseMessage responseMessage = client.GetAsync($"/transaction/getDefautCourrielVenteEnLigne").Result;
                RegroupementBackend.ConfigSMTP cs = responseMessage.Content.ReadAsAsync<RegroupementBackend.ConfigSMTP>().Result;

                responseMessage = client.GetAsync($"/transaction/getResponsableVenteEnLigne").Result;
                string resp_par_magasin = responseMessage.Content.ReadAsStringAsync().Result;

                // As when recording, one mail is sent per contact element using its courriel
                // property.
                dynamic l = Newtonsoft.Json.JsonConvert.DeserializeObject(resp_par_magasin);
                string sujetCourriel = RegroupementBackend.ObjetCourrielPaiementEnLigneSupprimer();
                string bodyCourriel = RegroupementBackend.BodyCourrielDePaiementSupprimer(info.Nom, transaction.Reference.ToString(), commandeEnLigne.name, paiement.Date, paiement.Montant, modePaiement.Nom);

                foreach (var m in l)
                {
                    RegroupementBackend.ConfigSMTP configSMTP = cs;
                    RegroupementBackend.EnvoyerCourrielAutomatique(
                        configSMTP,
                        (string)m.courriel,
                        sujetCourriel,
                        bodyCourriel,
                        true
                        );
                }
            }
        }
    }
}
