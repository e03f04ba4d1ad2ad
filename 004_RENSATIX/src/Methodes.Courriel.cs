/*
 * Sends an email built from System.Net.Mail pieces over a MailKit SMTP connection, picking the
 * sender, the server and the login either from a user's email configuration or from the system
 * default email settings. The web variant gets its context from parameters, reports failure as
 * returned text and shows no dialog. The online-sales variant reads the logged-in Auth.Usager and
 * the online parameters, shows errors in a Windows Forms message box and returns a bool. Both run
 * in the same order: validate addresses, build a MailMessage, pick the login, connect and
 * authenticate (OAuth2 through MSAL client credentials, or a password), convert to MimeMessage,
 * send, disconnect, then dispose the attachments, alternate view and message that the caller
 * handed over.
 */
using MimeKit;
using RENSATIX;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Web app: aucune boîte de dialogue, aucun Auth. Envoi via MailKit selon la configuration courriel de l'usager ou le courriel par défaut.
        /// Retourne le message d'erreur, ou une chaîne vide si l'envoi a réussi.
        /// </summary>
        /// <param name="lstPjs">Attachments joints au courriel.</param>
        /// <param name="bodyIsHtml">Body formaté en html.</param>
        /// <param name="al_view">Vue alternative ajoutée au courriel.</param>
        public static string EnvoyerCourrielAutomatiqueWebApp(
            List<string> to,
            string subject,
            string body,
            bool accuseReception,
            bool AccuserLecture,
            bool prendreCourrielUsager,
            string database,
            string address,
            string courrielusagerencours,
            bool isAnglais,
            MailAddress adrFrom,
            List<Attachment> lstPjs,
            bool bodyIsHtml,
            AlternateView al_view,
            Usager.ConfigurationCourriel userConfig,
            string motDePasseCourrielUsager,
            bool preserveInlineHtml)
        {
            // One database accessor serves both the lookup of the current user's configuration and
            // nothing else here, so the user lookup below hits the database given by database and
            // address.
            GetDatabase gd = new GetDatabase();
            string destinataireInitial = to == null ? string.Empty : string.Join(", ", to);

            // A missing configuration is filled from the user whose email is
            // courrielusagerencours; this lookup sits outside the try block, so its exceptions
            // reach the caller instead of becoming a returned message. The user's stored email
            // password replaces the motDePasseCourrielUsager argument only when the user is found.
            if (userConfig == null && !string.IsNullOrWhiteSpace(courrielusagerencours))
            {
                Usager usagerConnecte = gd.GetUsager.GetUsagerParCourriel(courrielusagerencours, database, address);
                if (usagerConnecte != null)
                {
                    userConfig = Usager.ConfigurationCourriel.GetParUsager(usagerConnecte.Id, database, address);
                    motDePasseCourrielUsager = usagerConnecte.MotDePasseCourriel;
                }
            }

            // True only when a configuration exists and does not ask for the system settings;
            // every later read of CourrielDefaut sits in a branch where this is false, which is
            // why CourrielDefaut can be left null below.
            bool utiliserConfigUsager = userConfig != null
                && !userConfig.UtiliseParametreSysteme;

            // Évite de créer la configuration système par défaut lorsqu'un courriel usager suffit.
            Parametre.CourrielDefaut CourrielDefaut = utiliserConfigUsager ? null : new Parametre.CourrielDefaut(database, address);

            // Parsed recipients are collected first and copied into the message only after every
            // address has parsed, so one bad address stops the send before anything is built.
            List<MailAddress> adrTo = new List<MailAddress>();
            try
            {
                // A null or empty list is turned into an ArgumentException so it comes back
                // through the same formatted-error path as a malformed address.
                if ((to == null) || (to.Count == 0))
                    throw new ArgumentException("La liste des destinataires ne peut pas être vide.", nameof(to));

                // MailAddress throws ArgumentNullException for null, ArgumentException for an
                // empty string and FormatException for malformed text, which are the three cases
                // caught below.
                to.ForEach(destinataire =>
                    adrTo.Add(new MailAddress(destinataire)));

                // A sender given by the caller is used as is; otherwise the order is the user
                // configuration, then the current user's email when prendreCourrielUsager is set,
                // then the system default.
                if (adrFrom == null)
                {
                    if (utiliserConfigUsager)
                    {
                        // The configured email is trimmed and treated as absent when blank, so a
                        // whitespace-only value falls back to courrielusagerencours.
                        string courrielUsagerConfig = string.IsNullOrWhiteSpace(userConfig.Courriel)
                            ? null
                            : userConfig.Courriel.Trim();

                        // The display name falls back to an empty string so a missing name never
                        // reaches the MailAddress constructor as null.
                        adrFrom = new MailAddress(
                            !string.IsNullOrWhiteSpace(courrielUsagerConfig)
                                ? courrielUsagerConfig
                                : courrielusagerencours,
                            userConfig.NomAffichage ?? string.Empty);
                    }
                    else
                    {
                        // The single & evaluates both sides, but the result is the same as &&: the
                        // current user's address is used only when it is non-blank and
                        // prendreCourrielUsager is true.
                        if (!string.IsNullOrWhiteSpace(courrielusagerencours) & prendreCourrielUsager)
                            adrFrom = new MailAddress(courrielusagerencours);
                        else
                            adrFrom = new MailAddress(CourrielDefaut.Courriel, CourrielDefaut.NomAffichage);
                    }
                }
            }
            catch (FormatException fe)
            {
                // The attachments and alternate view belong to this method once passed in, so they
                // are disposed before returning the error even though no message was built.
                if (al_view != null)
                    al_view.Dispose();

                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                return fe.InnerException != null
                    ? string.Format("{0} {1} - {2} {3}", isAnglais ? "To :" : "À :", destinataireInitial, fe.Message, fe.InnerException.Message)
                    : string.Format("{0} {1} - {2}", isAnglais ? "To :" : "À :", destinataireInitial, fe.Message);
            }
            catch (ArgumentNullException ane)
            {
                if (al_view != null)
                    al_view.Dispose();

                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                return ane.InnerException != null
                    ? string.Format("{0} {1} - {2} {3}", isAnglais ? "To :" : "À :", destinataireInitial, ane.Message, ane.InnerException.Message)
                    : string.Format("{0} {1} - {2}", isAnglais ? "To :" : "À :", destinataireInitial, ane.Message);
            }
            catch (ArgumentException ae)
            {
                if (al_view != null)
                    al_view.Dispose();

                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                return ae.InnerException != null
                    ? string.Format("{0} {1} - {2} {3}", isAnglais ? "To :" : "À :", destinataireInitial, ae.Message, ae.InnerException.Message)
                    : string.Format("{0} {1} - {2}", isAnglais ? "To :" : "À :", destinataireInitial, ae.Message);
            }

            // The message is only built after all addresses are valid, so from here on adrFrom is
            // never null.
            MailMessage mail = new MailMessage();
            mail.From = adrFrom;
            adrTo.ForEach(destinataire => mail.To.Add(destinataire));

            mail.Subject = subject;
            mail.Body = body;
            mail.IsBodyHtml = bodyIsHtml;
            // Delivery status requests are the System.Net.Mail flags; they are carried on the
            // message, while the matching MailKit setting on the client is set separately below.
            if (accuseReception)
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess | DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;
            else
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
            // The read-receipt header points back at the sender's own address.
            if (AccuserLecture)
                mail.Headers.Add("Disposition-Notification-To", adrFrom.Address);

            // Attachments and the alternate view are attached, not copied, so disposing the
            // message later also releases the caller's objects.
            if (lstPjs != null)
                lstPjs.ForEach(pj => mail.Attachments.Add(pj));
            if (al_view != null)
                mail.AlternateViews.Add(al_view);

            // The client's Notify value is left at its default unless a delivery receipt is
            // requested, in which case success, failure and delay notices are all asked for.
            using (SmtpClientAvecAccuse smtp = new SmtpClientAvecAccuse())
            {
                if (accuseReception)
                    smtp.Notify = MailKit.DeliveryStatusNotification.Success | MailKit.DeliveryStatusNotification.Failure | MailKit.DeliveryStatusNotification.Delay;
                try
                {
                    // Both values start empty; if no rule below fills them, password
                    // authentication is skipped and the connection stays unauthenticated.
                    string courrielIdentifiant = string.Empty;
                    string motDePasseIdentifiant = string.Empty;

                    if (utiliserConfigUsager)
                    {
                        string courrielUsagerConfig = string.IsNullOrWhiteSpace(userConfig.Courriel)
                            ? null
                            : userConfig.Courriel.Trim();
                        string usernameConfig = string.IsNullOrWhiteSpace(userConfig.Username)
                            ? null
                            : userConfig.Username.Trim();
                        string passwordConfig = string.IsNullOrWhiteSpace(userConfig.Password)
                            ? null
                            : userConfig.Password.Trim();
                        string motDePasseUsager = string.IsNullOrWhiteSpace(motDePasseCourrielUsager)
                            ? null
                            : motDePasseCourrielUsager.Trim();
                        // The address preferred for password login is the configured email, or the
                        // current user's address when none is configured.
                        string courrielAuthPreference = string.IsNullOrWhiteSpace(courrielUsagerConfig)
                            ? courrielusagerencours
                            : courrielUsagerConfig;

                        // With modern authentication only the mailbox name is needed, since the
                        // OAuth2 token replaces the password.
                        if (userConfig.AuthentificationModerne)
                        {
                            courrielIdentifiant = !string.IsNullOrWhiteSpace(courrielUsagerConfig)
                                ? courrielUsagerConfig
                                : courrielusagerencours;
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(usernameConfig) && !string.IsNullOrWhiteSpace(passwordConfig))
                            {
                                courrielIdentifiant = usernameConfig;
                                motDePasseIdentifiant = passwordConfig;
                            }
                            else if (!string.IsNullOrWhiteSpace(usernameConfig)
                                     && !string.IsNullOrWhiteSpace(motDePasseUsager)
                                     && !string.IsNullOrWhiteSpace(courrielAuthPreference)
                                     && string.Equals(usernameConfig, courrielAuthPreference, StringComparison.OrdinalIgnoreCase))
                            {
                                courrielIdentifiant = usernameConfig;
                                motDePasseIdentifiant = motDePasseUsager;
                            }
                            else if (string.IsNullOrWhiteSpace(usernameConfig)
                                     && !string.IsNullOrWhiteSpace(courrielAuthPreference)
                                     && !string.IsNullOrWhiteSpace(motDePasseUsager))
                            {
                                courrielIdentifiant = courrielAuthPreference;
                                motDePasseIdentifiant = motDePasseUsager;
                            }
                        }

                        if (userConfig.AuthentificationModerne)
                        {
                            // The client credentials flow authenticates the application itself
                            // with the configured client id, tenant and secret, not the mailbox
                            // owner.
                            var options = new Microsoft.Identity.Client.ConfidentialClientApplicationOptions
                            {
                                ClientId = userConfig.ClientID,
                                TenantId = userConfig.TenantID,
                                ClientSecret = userConfig.ClientSecretKey
                            };
                            Microsoft.Identity.Client.IConfidentialClientApplication app = Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.CreateWithApplicationOptions(options).Build();
                            // The .default scope asks for the permissions already granted to the
                            // application for Exchange Online.
                            string[] scopes = new string[] { "https://outlook.office365.com/.default" };

                            Microsoft.Identity.Client.AuthenticationResult authResult = null;
                            // Blocking on Result wraps MSAL failures in an AggregateException,
                            // which the catch below reports through its inner message.
                            authResult = app.AcquireTokenForClient(scopes).ExecuteAsync().Result;

                            // XOAUTH2 pairs the mailbox chosen above with the token, so a blank
                            // courrielIdentifiant reaches the server as an empty user name.
                            MailKit.Security.SaslMechanismOAuth2 oauth2 = new MailKit.Security.SaslMechanismOAuth2(courrielIdentifiant, authResult.AccessToken);
                            // SslRequired chooses TLS from the first byte; otherwise MailKit's
                            // None option is used, which makes no TLS upgrade on the connection.
                            smtp.Connect(userConfig.Hote, userConfig.Port, userConfig.SslRequired ? MailKit.Security.SecureSocketOptions.SslOnConnect : MailKit.Security.SecureSocketOptions.None);
                            smtp.Authenticate(oauth2);
                        }
                        else
                        {
                            smtp.Connect(userConfig.Hote, userConfig.Port, userConfig.SslRequired ? MailKit.Security.SecureSocketOptions.SslOnConnect : MailKit.Security.SecureSocketOptions.None);

                            // Default credentials use the identity the process runs under and take
                            // priority over any username and password chosen above.
                            if (userConfig.DefaultCredentials)
                            {
                                smtp.Authenticate(System.Net.CredentialCache.DefaultNetworkCredentials);
                            }
                            else if (!string.IsNullOrWhiteSpace(courrielIdentifiant) && !string.IsNullOrWhiteSpace(motDePasseIdentifiant))
                            {
                                smtp.Authenticate(courrielIdentifiant, motDePasseIdentifiant);
                            }
                        }
                    }
                    else
                    {
                        // Same token login as the user branch but with the system settings; the
                        // current user's address replaces the default username when
                        // prendreCourrielUsager is set and that address is non-blank.
                        if (CourrielDefaut.AuthentificationModerne)
                        {
                            courrielIdentifiant = CourrielDefaut.Username;

                            if (!string.IsNullOrWhiteSpace(courrielusagerencours) & prendreCourrielUsager)
                                courrielIdentifiant = courrielusagerencours;
                        }
                        else if (!string.IsNullOrWhiteSpace(CourrielDefaut.Username) && !string.IsNullOrWhiteSpace(CourrielDefaut.Password))
                        {
                            // The sender's own stored password is used when a user with that email
                            // exists and has one, and prendreCourrielUsager is set; the
                            // parentheses make the & apply to the whole user test.
                            Usager usager = gd.GetUsager.GetUsagerParCourriel(adrFrom.Address, database, address);
                            if ((usager != null && !string.IsNullOrWhiteSpace(usager.MotDePasseCourriel)) & prendreCourrielUsager)
                            {
                                courrielIdentifiant = adrFrom.Address;
                                motDePasseIdentifiant = usager.MotDePasseCourriel;
                            }
                            else
                            {
                                courrielIdentifiant = CourrielDefaut.Username;
                                motDePasseIdentifiant = CourrielDefaut.Password;
                            }
                        }

                        if (CourrielDefaut.AuthentificationModerne)
                        {
                            var options = new Microsoft.Identity.Client.ConfidentialClientApplicationOptions
                            {
                                ClientId = CourrielDefaut.ClientID,
                                TenantId = CourrielDefaut.TenantID,
                                ClientSecret = CourrielDefaut.ClientSecretKey
                            };
                            Microsoft.Identity.Client.IConfidentialClientApplication app = Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.CreateWithApplicationOptions(options).Build();
                            string[] scopes = new string[] { "https://outlook.office365.com/.default" };

                            Microsoft.Identity.Client.AuthenticationResult authResult = null;
                            authResult = app.AcquireTokenForClient(scopes).ExecuteAsync().Result;

                            MailKit.Security.SaslMechanismOAuth2 oauth2 = new MailKit.Security.SaslMechanismOAuth2(courrielIdentifiant, authResult.AccessToken);
                            smtp.Connect(CourrielDefaut.Host, CourrielDefaut.Port, CourrielDefaut.SSL ? MailKit.Security.SecureSocketOptions.SslOnConnect : MailKit.Security.SecureSocketOptions.None);
                            smtp.Authenticate(oauth2);
                        }
                        else
                        {
                            //On se connecte via mailkit
                            smtp.Connect(CourrielDefaut.Host, CourrielDefaut.Port, CourrielDefaut.SSL ? MailKit.Security.SecureSocketOptions.SslOnConnect : MailKit.Security.SecureSocketOptions.None);

                            //On verifie le type d'authentification
                            if (CourrielDefaut.DefaultCredentials)
                            {
                                smtp.Authenticate(System.Net.CredentialCache.DefaultNetworkCredentials);
                            }
                            else if (!string.IsNullOrWhiteSpace(courrielIdentifiant) && !string.IsNullOrWhiteSpace(motDePasseIdentifiant))
                            {
                                smtp.Authenticate(courrielIdentifiant, motDePasseIdentifiant);
                            }
                        }
                    }

                    // The conversion to MimeKit takes the message and preserveInlineHtml, and the
                    // using block disposes the converted copy right after sending.
                    using (MimeMessage om = CreerMessageMimeWebApp(mail, preserveInlineHtml))
                    {
                        smtp.Send(om);
                    }
                    // Disconnect(true) sends QUIT so the server closes the session cleanly before
                    // resources are released.
                    smtp.Disconnect(true);

                    // Success and failure both release the attachments, the alternate view and the
                    // message, so the caller must not reuse them after the call.
                    if (mail.Attachments != null)
                    {
                        foreach (var attachment in mail.Attachments)
                        {
                            attachment.Dispose();
                        }
                    }

                    if (al_view != null) al_view.Dispose();

                    mail.Dispose();

                }
                catch (Exception ex)
                {
                    // Any failure in login, conversion or sending lands here; the connection is
                    // closed only if it was opened, so a failed connect does not throw again.
                    if (smtp.IsConnected)
                        smtp.Disconnect(true);

                    smtp.Dispose();

                    if (mail.Attachments != null)
                    {
                        foreach (var attachment in mail.Attachments)
                        {
                            attachment.Dispose();
                        }
                    }

                    if (al_view != null) al_view.Dispose();

                    mail.Dispose();

                    // The error uses the same format as the address errors above, and an empty
                    // string returned below is the only success signal.
                    return ex.InnerException != null
                        ? string.Format("{0} {1} - {2} {3}", isAnglais ? "To :" : "À :", destinataireInitial, ex.Message, ex.InnerException.Message)
                        : string.Format("{0} {1} - {2}", isAnglais ? "To :" : "À :", destinataireInitial, ex.Message);
                }
            }

            // Reached only after a send with no exception.
            return string.Empty;
        }

        /// <summary>
        /// Returns true on success and false after showing the error to the user; the system
        /// default settings and the online parameters are loaded with null database arguments, and
        /// the logged-in user comes from Auth.Usager.
        /// </summary>
        public static bool EnvoyerCourrielAutomatiqueVenteEnLigne(string to, string subject, string body, bool accuseReception, bool AccuserLecture, bool prendreCourrielUsager, MailAddress adrFrom = null, List<Attachment> lstPjs = null, bool bodyIsHtml = false, AlternateView al_view = null)
        {
            //On recupere le courriel par defaut
            Parametre.CourrielDefaut CourrielDefaut = new Parametre.CourrielDefaut(null, null);


            //On recupere le parametre enLigne
            Entites.Parametre.ParametreEnLigne paramEnLigne = new Entites.Parametre.ParametreEnLigne(null, null, true);

            //On tente de créer le courriel d'envoie et ds destinataire
            MailAddress adrDest = null;
            // A single recipient is parsed here, so a malformed or empty to ends in one of the
            // three catch clauses below.
            try
            {
                adrDest = new MailAddress(to);

                //On ajoute le courriel d'expedition selon la valeur de prendreCourrielUsager
                if (adrFrom == null)
                {
                    // Sender order: the grouping address from the online parameters, then the
                    // logged-in user's email when prendreCourrielUsager is set, then the system
                    // default. Because & binds tighter than &&, the user's email is checked only
                    // when Auth.Usager is not null.
                    if (!string.IsNullOrWhiteSpace(paramEnLigne.CourrielRegroupement))
                        adrFrom = new MailAddress(paramEnLigne.CourrielRegroupement);
                    else if (Auth.Usager != null && !string.IsNullOrWhiteSpace(Auth.Usager.Courriel) & prendreCourrielUsager)
                        adrFrom = new MailAddress(Auth.Usager.Courriel);
                    else
                        adrFrom = new MailAddress(CourrielDefaut.Courriel, CourrielDefaut.NomAffichage);
                }
            }
            catch (FormatException fe)
            {
                //On affiche le message qu'il y a une erreur dans le courriel
                if (fe.InnerException != null)
                    System.Windows.Forms.MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, fe.Message, fe.InnerException.Message));
                else
                    System.Windows.Forms.MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, fe.Message));

                // Same ownership rule as the web method: attachments and view are released even
                // though no message was built.
                if (al_view != null)
                    al_view.Dispose();

                //On detruit les attachments
                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                //On retourne faux
                return false;
            }
            catch (ArgumentNullException ane)
            {
                //On affiche le message que le courriel est null
                if (ane.InnerException != null)
                    System.Windows.Forms.MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, ane.Message, ane.InnerException.Message));
                else
                    System.Windows.Forms.MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, ane.Message));

                // Caught before ArgumentException because it derives from it.
                if (al_view != null)
                    al_view.Dispose();

                //On detruit les attachments
                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                //On retourne faux
                return false;
            }
            catch (ArgumentException ae)
            {
                //On affiche le message d'erreur
                if (ae.InnerException != null)
                    System.Windows.Forms.MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, ae.Message, ae.InnerException.Message));
                else
                    System.Windows.Forms.MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, ae.Message));

                // Any other ArgumentException from MailAddress, such as an empty string, ends
                // here.
                if (al_view != null)
                    al_view.Dispose();

                //On detruit les attachments
                if (lstPjs != null)
                    lstPjs.ForEach(p => p.Dispose());

                //On retourne faux
                return false;
            }

            //On cree le courriel
            MailMessage mail = new MailMessage(adrFrom, adrDest);

            // Same message setup as the web method, with the single parsed recipient passed to the
            // constructor.
            mail.Subject = subject;
            mail.Body = body;
            mail.IsBodyHtml = bodyIsHtml;
            if (accuseReception)
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess | DeliveryNotificationOptions.OnFailure | DeliveryNotificationOptions.Delay;
            else
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
            if (AccuserLecture)
                mail.Headers.Add("Disposition-Notification-To", adrFrom.Address);

            //Si on a des attachments on les ajoute
            if (lstPjs != null)
                lstPjs.ForEach(pj => mail.Attachments.Add(pj));
            //Si il y a une vue alternative on l'ajoute
            if (al_view != null)
                mail.AlternateViews.Add(al_view);

            // A plain MailKit client is used here, so the delivery notice flags on the message are
            // the only receipt setting applied.
            using (MailKit.Net.Smtp.SmtpClient smtpClient = new MailKit.Net.Smtp.SmtpClient())
            {
                try
                {
                    //On cree le courriel qui sera envoye
                    string courrielEnvoi = string.Empty;
                    //On cree le mdp qui sera utilise
                    string mdpEnvoi = string.Empty;

                    //On determine le courriel et le mdp d'envoi
                    if (CourrielDefaut.AuthentificationModerne)
                    {
                        // Token login starts from the default username, then the grouping address
                        // replaces it, or, failing that, the logged-in user's email when
                        // prendreCourrielUsager is set.
                        courrielEnvoi = CourrielDefaut.Username;

                        if (!string.IsNullOrWhiteSpace(paramEnLigne.CourrielRegroupement))
                            courrielEnvoi = paramEnLigne.CourrielRegroupement;
                        else if (Auth.Usager != null && !string.IsNullOrWhiteSpace(Auth.Usager.Courriel) & prendreCourrielUsager)
                            courrielEnvoi = Auth.Usager.Courriel;
                    }
                    else if (!string.IsNullOrWhiteSpace(paramEnLigne.CourrielRegroupement) && !string.IsNullOrWhiteSpace(paramEnLigne.PasswordCourrielRegroupement))
                    {
                        courrielEnvoi = paramEnLigne.CourrielRegroupement;
                        mdpEnvoi = paramEnLigne.PasswordCourrielRegroupement;
                    }
                    else if (!string.IsNullOrWhiteSpace(CourrielDefaut.Username) && !string.IsNullOrWhiteSpace(CourrielDefaut.Password))
                    {
                        // With the system credentials available, the sender's own password is
                        // preferred when that user exists, has a password and
                        // prendreCourrielUsager is set; otherwise the system username and password
                        // are used.
                        Usager usager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParCourriel(adrFrom.Address, null, null);
                        if ((usager != null && !string.IsNullOrWhiteSpace(usager.MotDePasseCourriel)) & prendreCourrielUsager)
                        {
                            courrielEnvoi = adrFrom.Address;
                            mdpEnvoi = usager.MotDePasseCourriel;
                        }
                        else
                        {
                            courrielEnvoi = CourrielDefaut.Username;
                            mdpEnvoi = CourrielDefaut.Password;
                        }
                    }

                    // Same client credentials flow as the web method, always with the system
                    // default settings.
                    if (CourrielDefaut.AuthentificationModerne)
                    {
                        var options = new Microsoft.Identity.Client.ConfidentialClientApplicationOptions
                        {
                            ClientId = CourrielDefaut.ClientID,
                            TenantId = CourrielDefaut.TenantID,
                            ClientSecret = CourrielDefaut.ClientSecretKey
                        };
                        Microsoft.Identity.Client.IConfidentialClientApplication app = Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.CreateWithApplicationOptions(options).Build();
                        string[] scopes = new string[] { "https://outlook.office365.com/.default" };

                        Microsoft.Identity.Client.AuthenticationResult authResult = null;
                        // A failure here arrives as an AggregateException and is shown with its
                        // inner message.
                        authResult = app.AcquireTokenForClient(scopes).ExecuteAsync().Result;

                        MailKit.Security.SaslMechanismOAuth2 oauth2 = new MailKit.Security.SaslMechanismOAuth2(courrielEnvoi, authResult.AccessToken);
                        smtpClient.Connect(CourrielDefaut.Host, CourrielDefaut.Port, CourrielDefaut.SSL ? MailKit.Security.SecureSocketOptions.SslOnConnect : MailKit.Security.SecureSocketOptions.None);
                        smtpClient.Authenticate(oauth2);
                    }
                    else
                    {
                        //On se connecte via mailkit
                        smtpClient.Connect(CourrielDefaut.Host, CourrielDefaut.Port, CourrielDefaut.SSL ? MailKit.Security.SecureSocketOptions.SslOnConnect : MailKit.Security.SecureSocketOptions.None);

                        //On verifie le type d'authentification
                        if (CourrielDefaut.DefaultCredentials)
                        {
                            // Default credentials win over any address and password chosen above;
                            // when neither applies the client stays unauthenticated.
                            smtpClient.Authenticate(System.Net.CredentialCache.DefaultNetworkCredentials);
                        }
                        else if (!string.IsNullOrWhiteSpace(courrielEnvoi) && !string.IsNullOrWhiteSpace(mdpEnvoi))
                        {
                            smtpClient.Authenticate(courrielEnvoi, mdpEnvoi);
                        }
                    }

                    // MimeKit converts the MailMessage, keeping its body, alternate views and
                    // attachments as MIME parts.
                    MimeMessage mimeMail = MimeMessage.CreateFromMailMessage(mail);

                    // An HTML body is rebuilt as multipart/mixed holding a multipart/related with
                    // the HTML and its non-attachment images, followed by the attachments. Parts
                    // that are neither such images nor attachments, a plain-text alternative for
                    // example, are not carried over.
                    if (!string.IsNullOrWhiteSpace(mimeMail.HtmlBody))
                    {
                        // Construire le corps MIME contenant le contenu HTML
                        TextPart htmlBody = new TextPart("html")
                        {
                            Text = mimeMail.HtmlBody
                        };
                        var multipartRelated = new MultipartRelated();
                        multipartRelated.Add(htmlBody);

                        // BodyParts walks every part in the tree; ToList takes a fixed list before
                        // the body is replaced below.
                        mimeMail.BodyParts.ToList().ForEach(m =>
                        {
                            // Images not marked as attachments go into the related part next to
                            // the HTML, where the HTML can refer to them.
                            if(!m.IsAttachment && m.ContentType.MimeType.StartsWith("image/"))
                                multipartRelated.Add(m);
                        });

                        var multipartMixed = new Multipart();
                        multipartMixed.Add(multipartRelated);

                        // A second pass over the same parts keeps the attachments after the
                        // related part in the mixed container.
                        mimeMail.BodyParts.ToList().ForEach(m =>
                        {
                            if (m.IsAttachment)
                                multipartMixed.Add(m);
                        });

                        // Replacing the body before sending is what puts the restructured tree on
                        // the wire.
                        mimeMail.Body = multipartMixed;
                    }

                    //On envoie le courriel
                    smtpClient.Send(mimeMail);
                    // The connection is closed only after a successful send; a failure instead
                    // takes the catch path below.
                    smtpClient.Disconnect(true);

                    // Resources are released on success exactly as on failure.
                    if (mail.Attachments != null)
                    {
                        foreach (var attachment in mail.Attachments)
                        {
                            attachment.Dispose();
                        }
                    }

                    if (al_view != null)
                        al_view.Dispose();

                    mail.Dispose();
                }
                catch (Exception ex)
                {
                    //On tente de fermer la connection smtp
                    if (smtpClient.IsConnected)
                        smtpClient.Disconnect(true);

                    smtpClient.Dispose();

                    // The caller's attachments and view are released before the error is shown.
                    if (mail.Attachments != null)
                    {
                        foreach (var attachment in mail.Attachments)
                        {
                            attachment.Dispose();
                        }
                    }

                    if (al_view != null)
                        al_view.Dispose();

                    // After this the message and everything attached to it are disposed and must
                    // not be reused by the caller.
                    mail.Dispose();

                    //On affiche le message d'erreur
                    if (ex.InnerException != null)
                        System.Windows.Forms.MessageBox.Show(string.Format("{0} {1} - {2} {3}", Langue.IsAnglais() ? "To :" : "À :", to, ex.Message, ex.InnerException.Message));
                    else
                        System.Windows.Forms.MessageBox.Show(string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "To :" : "À :", to, ex.Message));

                    //On retourne faux
                    return false;
                }
            }

            //On retourne vrai
            return true;
        }
    }
}
