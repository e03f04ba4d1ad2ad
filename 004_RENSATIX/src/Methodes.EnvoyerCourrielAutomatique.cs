/*
 * Sends automatic emails over SMTP with MailKit and shows any error in a message box rather than
 * throwing. Each sending method first builds a System.Net.Mail MailMessage with the recipient, the
 * sender, receipt options, attachments and an alternate view. It then picks credentials, connects,
 * and authenticates either with an OAuth2 client-credentials token or with a user name and
 * password, Windows default credentials, or none. Next it converts the message to MIME, regroups
 * any HTML body with its inline images, and sends it. The second overload does the same through a
 * supplied MySqlCommand, and the Web App region adds a MIME conversion helper and a forwarding
 * overload.
 */
using Ionic.Zip;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using MySqlConnector;
using MySqlConnector.Logging;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace RENSATIX
{
    public static partial class Methodes
    {
        #region Courriel

        /// <summary>
        /// MailKit client that asks the server for delivery status notifications using whatever
        /// flags are set on it, so the receipt choice can be made per send.
        /// </summary>
        private sealed class SmtpClientAvecAccuse : MailKit.Net.Smtp.SmtpClient
        {
            /// <summary>
            /// Null unless the caller sets it; the sending methods set it only when a delivery
            /// receipt is requested.
            /// </summary>
            public MailKit.DeliveryStatusNotification? Notify { get; set; }

            /// <summary>
            /// MailKit calls this for each recipient when it sends; returning the same Notify value
            /// applies identical NOTIFY flags to every recipient, and a null value adds no NOTIFY
            /// parameter.
            /// </summary>
            protected override MailKit.DeliveryStatusNotification? GetDeliveryStatusNotifications(MimeMessage message, MailboxAddress mailbox)
            {
                return Notify;
            }
        }

        /// <summary>
        /// Returns true only after the message has been sent and the connection closed; every
        /// failure shows a message box and returns false. Ownership of lstPjs and al_view passes to
        /// this method, which disposes them on every path, so the caller must not reuse them
        /// afterwards.
        /// </summary>
        public static bool EnvoyerCourrielAutomatique(string to, string subject, string body, bool accuseReception, bool AccuserLecture, bool prendreCourrielUsager, MailAddress adrFrom = null, List<Attachment> lstPjs = null, bool bodyIsHtml = false, AlternateView al_view = null)
        {
            // SMTP settings (host, port, SSL, credentials, OAuth identifiers and default sender)
            // come from this parameter object and are read throughout the method.
            var config = new Entites.Parametre.CourrielDefaut();
            MailAddress adrTo = null;
            try
            {
                // MailAddress throws ArgumentNullException for null, ArgumentException for an
                // empty string and FormatException for a malformed address, and each case is
                // caught below.
                adrTo = new MailAddress(to);
                // A caller-supplied sender wins; otherwise the signed-in user's address is used
                // only when a user exists, the address is not blank and prendreCourrielUsager is
                // true, and the configured default address with its display name is used in every
                // other case.
                if (adrFrom == null)
                {
                    //Si le courriel est dans l'entité alors on prend
                    if (Auth.Usager != null && !string.IsNullOrWhiteSpace(Auth.Usager.Courriel) & prendreCourrielUsager)
                        adrFrom = new MailAddress(Auth.Usager.Courriel);
                    else
                    {
                        //Sinon on prends le courriel par défaut des paramètres                      
                        adrFrom = new MailAddress(config.Courriel, config.NomAffichage);
                    }
                }
            }
            catch (FormatException e)
            {

                // The message names the recipient, but the same handler also catches a bad
                // configured or user sender address, since both are parsed inside the try.
                if (e.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message} {e.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message}");

                // The MailMessage does not exist yet, so the alternate view and attachments are
                // disposed here directly to release their streams before leaving.
                if (al_view != null) al_view.Dispose();

                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                return false;
            }
            catch (ArgumentNullException e)
            {

                if (e.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message} {e.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message}");

                if (al_view != null) al_view.Dispose();

                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                return false;
            }
            catch (ArgumentException e)
            {
                // Catches an empty address or other argument errors; ArgumentNullException has its
                // own handler above because it derives from ArgumentException, and a more general
                // catch placed first would not compile.
                if (e.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message} {e.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message}");

                if (al_view != null) al_view.Dispose();

                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                return false;
            }
            // From here on adrFrom and adrTo are both non-null, because every failure above
            // returned false.
            var mail = new MailMessage(adrFrom, adrTo)
            {
                Subject = subject,
                Body = body,
                IsBodyHtml = bodyIsHtml
            };


            // Sets the System.Net.Mail delivery options on the MailMessage; the NOTIFY flags
            // MailKit actually sends come from smtpClient.Notify, set further down.
            if (accuseReception)
            {
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess |
                                                   DeliveryNotificationOptions.OnFailure |
                                                   DeliveryNotificationOptions.Delay;
            }
            else
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;

            // Adds a read-receipt request so that the recipient's mail program can send a
            // notification back to the sender address.
            if (AccuserLecture)
                mail.Headers.Add("Disposition-Notification-To", adrFrom.Address);

            //Ajout des pièce jointe
            if (lstPjs != null)
            {
                // The attachments now belong to the MailMessage and are disposed through
                // mail.Attachments once sending ends.
                lstPjs.ForEach(pj => mail.Attachments.Add(pj));
            }



            // An alternate view, for example HTML carrying linked images, becomes a separate body
            // version when the message is converted to MIME.
            if (al_view != null)
                mail.AlternateViews.Add(al_view);



            // The using block frees the client if something outside the try throws.
            using (var smtpClient = new SmtpClientAvecAccuse())
            {
                // With receipts requested, the server is asked to report success, failure and
                // delay; otherwise Notify stays null and no NOTIFY parameter is sent.
                if (accuseReception)
                    smtpClient.Notify = MailKit.DeliveryStatusNotification.Success |
                                        MailKit.DeliveryStatusNotification.Failure |
                                        MailKit.DeliveryStatusNotification.Delay;
                try
                {
                    // The user name and password start empty so that a path that sets neither one
                    // leads to a connection with no login.
                    string username = string.Empty;
                    string password = string.Empty;
                    // With modern authentication only a user name is needed, because the token
                    // stands in for the password. With standard authentication and a configured
                    // pair, the sender's stored mail password is used if the sender is found in
                    // the database by address, the password is not blank and prendreCourrielUsager
                    // is true; otherwise the configured pair is used. If the configured pair is
                    // blank, both values stay empty.
                    if (config.AuthentificationModerne)
                    {
                        username = config.Username;

                        //Si un courriel est dans les info du user alors il est prioritaire sur les information par défaut  
                        if (Auth.Usager != null && !string.IsNullOrWhiteSpace(Auth.Usager.Courriel) & prendreCourrielUsager)
                            username = Auth.Usager.Courriel;
                    }
                    //Si l'authentification modernne est false
                    else if (!string.IsNullOrWhiteSpace(config.Username) && !string.IsNullOrWhiteSpace(config.Password))
                    {

                        //Obtenir le courriel de l'expéditeur
                        Usager expe = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParCourriel(adrFrom.Address);


                        //S'il à un adresse courriel dans son profils
                        if (expe != null && !string.IsNullOrWhiteSpace(expe.MotDePasseCourriel) && prendreCourrielUsager)
                        {
                            // The lookup uses adrFrom, which may be an address supplied by the
                            // caller, so its stored password is used only if that exact address
                            // matches a user.
                            username = adrFrom.Address;
                            password = expe.MotDePasseCourriel;
                        }
                        else //On prends le courriel par défaut
                        {
                            // Default pair, for example when the sender has no stored mail
                            // password or prendreCourrielUsager is false.
                            username = config.Username;
                            password = config.Password;
                        }

                    }


                    //Authentification moderne
                    if (config.AuthentificationModerne)
                    {
                        // The client secret authenticates the application itself, so sending fails
                        // while the secret is expired or invalid.
                        var confidentialClientOptions = new Microsoft.Identity.Client.ConfidentialClientApplicationOptions()
                        {
                            ClientId = config.ClientID,
                            TenantId = config.TenantID,
                            ClientSecret = config.ClientSecretKey, //NoteImportant : Il faut que cette clé n'expir pas!
                        };

                        var confidentialClientApplication = Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.
                            CreateWithApplicationOptions(confidentialClientOptions).Build();

                        // The ".default" scope requests the permissions already granted to the
                        // application on the Outlook service, which is what client-credentials
                        // flows require.
                        var scopes = new[] { "https://outlook.office365.com/.default" };

                        // .Result blocks until the token arrives; a failure surfaces as an
                        // AggregateException, whose InnerException message the catch below adds to
                        // the message box.
                        var authResult = confidentialClientApplication.AcquireTokenForClient(scopes).ExecuteAsync().Result;



                        // SSL true means STARTTLS, which upgrades a plain connection to TLS on the
                        // given port; false means no TLS at all.
                        smtpClient.Connect(config.Host, config.Port, ((config.SSL) ? SecureSocketOptions.StartTls : SecureSocketOptions.None));
                        // Uses XOAUTH2 with the mailbox chosen above, either the configured user
                        // name or the signed-in user's address.
                        smtpClient.Authenticate(new SaslMechanismOAuth2(username, authResult.AccessToken));
                    }
                    //Authentification standard
                    else
                    {
                        //Connexion avec les paramétère
                        smtpClient.Connect(config.Host, config.Port, ((config.SSL) ? SecureSocketOptions.StartTls : SecureSocketOptions.None));


                        //authentification désactivé
                        if (config.DefaultCredentials)
                            smtpClient.Authenticate(CredentialCache.DefaultNetworkCredentials);
                        //authentification activé
                        else if (!string.IsNullOrWhiteSpace(username) && !string.IsNullOrWhiteSpace(password))
                            smtpClient.Authenticate(username, password);

                    }


                    // The message is converted to MIME after login, so a conversion error is also
                    // handled by the catch below, which has already connected by then.
                    var message = MimeMessage.CreateFromMailMessage(mail);

                    // Runs only when the converted message has an HTML body, and rebuilds the MIME
                    // tree so that inline images sit next to the HTML that refers to them.
                    if (!string.IsNullOrWhiteSpace(message.HtmlBody))
                    {
                        TextPart html = new TextPart("html")
                        {
                            Text = message.HtmlBody
                        };

                        // multipart/related groups a fresh HTML part with every image part that is
                        // not an attachment, so references in the HTML can find those images.
                        var multipartRelated = new MultipartRelated();

                        multipartRelated.Add(html);
                        // BodyParts lists the leaf parts of the converted tree; the original HTML
                        // part is not an image and is left out, replaced by the new copy above.
                        // Other non-attachment parts, such as a plain-text version, are not
                        // carried over.
                        message.BodyParts.ToList().ForEach(
                            m =>
                            {
                                if (!m.IsAttachment && m.ContentType.MimeType.StartsWith("image/"))
                                    multipartRelated.Add(m);
                            });

                        // multipart/mixed puts the related group first and then every attachment.
                        var multipartMixed = new Multipart();

                        multipartMixed.Add(multipartRelated);
                        // For example, HTML with one inline PNG and one PDF attachment gives
                        // mixed[related[html, png], pdf].
                        message.BodyParts.ToList().ForEach(m =>
                        {
                            if (m.IsAttachment)
                                multipartMixed.Add(m);
                        });

                        // Replacing Body drops the tree produced by the conversion, and only the
                        // parts gathered above remain.
                        message.Body = multipartMixed;
                    }

                    // Disconnect(true) sends QUIT so the server closes the session cleanly.
                    smtpClient.Send(message);
                    smtpClient.Disconnect(true);

                    // Releases the caller's attachment streams and the alternate view on success,
                    // as promised to the caller.
                    if (mail.Attachments != null)
                    {
                        foreach (var pj in mail.Attachments)
                            pj.Dispose();
                    }

                    if (al_view != null) al_view.Dispose();

                    mail.Dispose();


                }
                catch (Exception e)
                {
                    //si une connexion est active
                    if (smtpClient.IsConnected)
                        smtpClient.Disconnect(true);

                    smtpClient.Dispose();


                    // Same release as on success, so that resources are freed however the send
                    // ends.
                    if (mail.Attachments != null)
                    {
                        foreach (var pj in mail.Attachments)
                            pj.Dispose();
                    }

                    if (al_view != null) al_view.Dispose();

                    mail.Dispose();


                    // The inner message usually carries the real cause, for example the token or
                    // socket error wrapped by the outer exception.
                    if (e.InnerException != null)
                        MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message} {e.InnerException.Message}");
                    else
                        MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message}");


                    // Returning false from inside the using still disposes the client.
                    return false;

                }

            }
            // Reached only after Send and Disconnect both succeeded.
            return true;
        }


        /// <summary>
        /// Same steps as the overload above, except that the settings and the sender lookup go
        /// through the supplied MySqlCommand instead of the default database access.
        /// </summary>
        public static bool EnvoyerCourrielAutomatique(MySqlCommand commande, string to, string subject, string body, bool accuseReception,
            bool AccuserLecture, bool prendreCourrielUsager, MailAddress adrFrom = null, List<Attachment> lstPjs = null,
            bool bodyIsHtml = false, AlternateView al_view = null)
        {
            // Settings are loaded with the caller's command, so the caller controls the connection
            // and any transaction around it.
            var config = new Entites.Parametre.CourrielDefaut(commande);
            MailAddress adrTo = null;
            try
            {
                // Address validation, error handling and disposal follow the same rules as in the
                // first overload.
                adrTo = new MailAddress(to);
                if (adrFrom == null)
                {
                    //Si le courriel est dans l'entité alors on prend
                    if (Auth.Usager != null && !string.IsNullOrWhiteSpace(Auth.Usager.Courriel) & prendreCourrielUsager)
                        adrFrom = new MailAddress(Auth.Usager.Courriel);
                    else
                    {
                        //Sinon on prends le courriel par défaut des paramètres                      
                        adrFrom = new MailAddress(config.Courriel, config.NomAffichage);
                    }
                }
            }
            catch (FormatException e)
            {

                if (e.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message} {e.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message}");

                if (al_view != null) al_view.Dispose();

                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                return false;
            }
            catch (ArgumentNullException e)
            {

                if (e.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message} {e.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message}");

                if (al_view != null) al_view.Dispose();

                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                return false;
            }
            catch (ArgumentException e)
            {
                if (e.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message} {e.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message}");

                if (al_view != null) al_view.Dispose();

                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                return false;
            }
            var mail = new MailMessage(adrFrom, adrTo)
            {
                Subject = subject,
                Body = body,
                IsBodyHtml = bodyIsHtml
            };


            if (accuseReception)
            {
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess |
                                                   DeliveryNotificationOptions.OnFailure |
                                                   DeliveryNotificationOptions.Delay;
            }
            else
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;

            if (AccuserLecture)
                mail.Headers.Add("Disposition-Notification-To", adrFrom.Address);

            //Ajout des pièce jointe
            if (lstPjs != null)
            {
                lstPjs.ForEach(pj => mail.Attachments.Add(pj));
            }



            if (al_view != null)
                mail.AlternateViews.Add(al_view);



            using (var smtpClient = new SmtpClientAvecAccuse())
            {
                if (accuseReception)
                    smtpClient.Notify = MailKit.DeliveryStatusNotification.Success |
                                        MailKit.DeliveryStatusNotification.Failure |
                                        MailKit.DeliveryStatusNotification.Delay;
                try
                {
                    string username = string.Empty;
                    string password = string.Empty;
                    if (config.AuthentificationModerne)
                    {
                        username = config.Username;

                        //Si un courriel est dans les info du user alors il est prioritaire sur les information par défaut  
                        if (Auth.Usager != null && !string.IsNullOrWhiteSpace(Auth.Usager.Courriel) & prendreCourrielUsager)
                            username = Auth.Usager.Courriel;
                    }
                    //Si l'authentification modernne est false
                    else if (!string.IsNullOrWhiteSpace(config.Username) && !string.IsNullOrWhiteSpace(config.Password))
                    {

                        //Obtenir le courriel de l'expéditeur
                        Usager expe = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParCourriel(commande, adrFrom.Address);


                        //S'il à un adresse courriel dans son profils
                        if (expe != null && !string.IsNullOrWhiteSpace(expe.MotDePasseCourriel) && prendreCourrielUsager)
                        {
                            // Sender credentials are found through GetDatabase2 with the same
                            // command.
                            username = adrFrom.Address;
                            password = expe.MotDePasseCourriel;
                        }
                        else //On prends le courriel par défaut
                        {
                            username = config.Username;
                            password = config.Password;
                        }

                    }


                    //Authentification moderne
                    if (config.AuthentificationModerne)
                    {
                        var confidentialClientOptions = new Microsoft.Identity.Client.ConfidentialClientApplicationOptions()
                        {
                            ClientId = config.ClientID,
                            TenantId = config.TenantID,
                            ClientSecret = config.ClientSecretKey, //NoteImportant : Il faut que cette clé n'expir pas!
                        };

                        var confidentialClientApplication = Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.
                            CreateWithApplicationOptions(confidentialClientOptions).Build();

                        var scopes = new[] { "https://outlook.office365.com/.default" };

                        // Blocks for the token exactly as in the first overload.
                        var authResult = confidentialClientApplication.AcquireTokenForClient(scopes).ExecuteAsync().Result;



                        smtpClient.Connect(config.Host, config.Port, ((config.SSL) ? SecureSocketOptions.StartTls : SecureSocketOptions.None));
                        smtpClient.Authenticate(new SaslMechanismOAuth2(username, authResult.AccessToken));
                    }
                    //Authentification standard
                    else
                    {
                        //Connexion avec les paramétère
                        smtpClient.Connect(config.Host, config.Port, ((config.SSL) ? SecureSocketOptions.StartTls : SecureSocketOptions.None));


                        //authentification désactivé
                        if (config.DefaultCredentials)
                            smtpClient.Authenticate(CredentialCache.DefaultNetworkCredentials);
                        //authentification activé
                        else if (!string.IsNullOrWhiteSpace(username) && !string.IsNullOrWhiteSpace(password))
                            smtpClient.Authenticate(username, password);

                    }


                    // The same HTML regrouping as the first overload, giving mixed[related[html,
                    // images], attachments].
                    var message = MimeMessage.CreateFromMailMessage(mail);

                    if (!string.IsNullOrWhiteSpace(message.HtmlBody))
                    {


                        TextPart html = new TextPart("html")
                        {
                            Text = message.HtmlBody
                        };

                        var multipartRelated = new MultipartRelated();

                        multipartRelated.Add(html);
                        message.BodyParts.ToList().ForEach(
                            m =>
                            {
                                if (!m.IsAttachment && m.ContentType.MimeType.StartsWith("image/"))
                                    multipartRelated.Add(m);
                            });

                        var multipartMixed = new Multipart();

                        multipartMixed.Add(multipartRelated);
                        message.BodyParts.ToList().ForEach(m =>
                        {
                            if (m.IsAttachment)
                                multipartMixed.Add(m);
                        });

                        message.Body = multipartMixed;
                    }

                    smtpClient.Send(message);
                    smtpClient.Disconnect(true);

                    if (mail.Attachments != null)
                    {
                        foreach (var pj in mail.Attachments)
                            pj.Dispose();
                    }

                    if (al_view != null) al_view.Dispose();

                    mail.Dispose();


                }
                catch (Exception e)
                {
                    //si une connexion est active
                    if (smtpClient.IsConnected)
                        smtpClient.Disconnect(true);

                    smtpClient.Dispose();


                    if (mail.Attachments != null)
                    {
                        foreach (var pj in mail.Attachments)
                            pj.Dispose();
                    }

                    if (al_view != null) al_view.Dispose();

                    mail.Dispose();


                    if (e.InnerException != null)
                        MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message} {e.InnerException.Message}");
                    else
                        MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} {to} - {e.Message}");


                    return false;

                }

            }
            // True only after a successful send and disconnect.
            return true;
        }

        #region Web App

        /// <summary>
        /// Crée un MimeMessage à partir d'un MailMessage avec un support amélioré pour les images embarquées SANS PJ
        /// </summary>
        /// <param name="mail">MailMessage source</param>
        /// <param name="preserveInlineHtml">Préserve les images inline dans le HTML</param>
        /// <returns>MimeMessage configuré</returns>
        public static MimeKit.MimeMessage CreerMessageMimeWebApp(MailMessage mail, bool preserveInlineHtml = false)
        {
            // True when at least one alternate view is text/html (case-insensitive) and has at
            // least one linked resource, meaning images embedded in the HTML by reference.
            bool hasInlineImages = mail.AlternateViews.Cast<AlternateView>()
                .Any(view => view.ContentType.MediaType.Equals("text/html", StringComparison.OrdinalIgnoreCase) &&
                             view.LinkedResources.Count > 0);

            MimeKit.MimeMessage message;
            // The alternate-view path is used only when the caller asks for it and such a view
            // exists; otherwise the standard conversion with regrouping runs.
            if (preserveInlineHtml && hasInlineImages)
            {
                // Méthode 2 : Utiliser les AlternateViews pour préserver les images inline
                var originalBody = mail.Body;
                try
                {
                    // Temporairement retirer le corps principal pour éviter le doublon
                    if (mail.IsBodyHtml)
                    {
                        // Blanking an HTML Body makes the conversion build the HTML only from the
                        // alternate view that carries its images, so the HTML does not appear
                        // twice; a plain-text Body is kept.
                        mail.Body = string.Empty;
                    }

                    // The finally block restores Body even if this throws, so the caller's
                    // MailMessage is never left changed.
                    message = MimeKit.MimeMessage.CreateFromMailMessage(mail);

                }
                finally
                {
                    // Restaurer le corps original
                    mail.Body = originalBody;
                }
            }
            else
            {
                // Méthode 1 : Conversion standard avec post-traitement
                message = MimeMessage.CreateFromMailMessage(mail);

                // Same regrouping as in the sending methods: one HTML part plus non-attachment
                // images under multipart/related, then attachments under multipart/mixed.
                if (!string.IsNullOrWhiteSpace(message.HtmlBody))
                {
                    TextPart html = new TextPart("html")
                    {
                        Text = message.HtmlBody
                    };

                    var multipartRelated = new MultipartRelated();

                    multipartRelated.Add(html);
                    message.BodyParts.ToList().ForEach(
                        m =>
                        {
                            if (!m.IsAttachment && m.ContentType.MimeType.StartsWith("image/"))
                                multipartRelated.Add(m);
                        });

                    var multipartMixed = new Multipart();

                    multipartMixed.Add(multipartRelated);
                    message.BodyParts.ToList().ForEach(m =>
                    {
                        if (m.IsAttachment)
                            multipartMixed.Add(m);
                    });

                    message.Body = multipartMixed;
                }
            }

            // The returned message is not sent, and the MailMessage and its attachments are
            // neither disposed nor changed.
            return message;
        }

        /// <summary>
        /// Takes several recipients and passes context (database, address, current user email,
        /// language) in as arguments instead of reading it from the desktop session.
        /// </summary>
        public static string EnvoyerCourrielAutomatiqueWebApp(List<string> to, string subject, string body, bool accuseReception,
    bool AccuserLecture, bool prendreCourrielUsager,
    string database, string address, string courrielusagerencours, bool isAnglais,
    MailAddress adrFrom = null, List<Attachment> lstPjs = null,
    bool bodyIsHtml = false, AlternateView al_view = null,
    Usager.ConfigurationCourriel userConfig = null,
    string motDePasseCourrielUsager = null)
        {
            // Passes every argument through unchanged to the overload that takes a trailing
            // boolean, with false as that value.
            return EnvoyerCourrielAutomatiqueWebApp(to, subject, body, accuseReception, AccuserLecture, prendreCourrielUsager,
                        database, address, courrielusagerencours, isAnglais, adrFrom, lstPjs, bodyIsHtml, al_view,
                        userConfig, motDePasseCourrielUsager, false);
        }

        #endregion
        #endregion

    }
}
