/*
 * Sends one email over SMTP with MailKit, and builds the French subjects and HTML bodies for
 * notices about payments taken online, taken in store or deleted. EnvoyerCourrielAutomatique takes
 * a ConfigSMTP and builds a System.Net.Mail.MailMessage. It converts that to a MimeKit message and
 * sends it after choosing OAuth2 client-credential, default network or user/password
 * authentication. The subject and body helpers use only their arguments and the current culture,
 * and return strings suited to be passed as subject and body with bodyIsHtml true. No state is
 * shared between calls, and each send opens and closes its own connection.
 */
using MailKit.Security;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;

namespace RENSATIX.Solvaria_Regroupement
{
    public class RegroupementBackend
    {

        /// <summary>
        /// SMTP settings read by EnvoyerCourrielAutomatique; ssl_required, default_credentials and
        /// authentification_moderne are ints read through Convert.ToBoolean, so 0 means false and
        /// any other value, such as 1 or 2, means true.
        /// </summary>
        public class ConfigSMTP
        {
            public string hote { get; set; }
            public int port { get; set; }
            public int ssl_required { get; set; }
            public int default_credentials { get; set; }
            /// <summary>
            /// When nonzero, client_id, tenant_id and client_secret_key are used to get an OAuth2
            /// token, and password_courriel_regroupement is ignored.
            /// </summary>
            public int authentification_moderne { get; set; }
            public string client_id { get; set; }
            public string tenant_id { get; set; }
            public string client_secret_key { get; set; }
            public string courriel_regroupement { get; set; }
            public string password_courriel_regroupement { get; set; }
            public ConfigSMTP() { }
        }

        /// <summary>
        /// Returns false when the recipient address does not parse or when connecting,
        /// authenticating or sending throws, and true otherwise. The method takes ownership of
        /// lstPjs and al_view and disposes them on every path that returns.
        /// </summary>
        public static bool EnvoyerCourrielAutomatique(ConfigSMTP config, string to, string subject, string body, bool bodyIsHtml = false, List<Attachment> lstPjs = null, AlternateView al_view = null)
        {
            // The sender is built outside any try, so a malformed courriel_regroupement throws to
            // the caller instead of returning false.
            MailAddress addressFrom = new MailAddress(config.courriel_regroupement, "Rensatix"), addressTo = null;
            //verif si le courriel est valide
            try { addressTo = new MailAddress(to); } catch (Exception)
            {
                // Disposing here keeps the ownership rule on the early exit, since the attachments
                // were never added to a message.
                if (al_view != null) al_view.Dispose();
                if (lstPjs != null) lstPjs.ForEach(p => p.Dispose());
                return false;
            }

            MailMessage mail = new MailMessage(addressFrom, addressTo);
            mail.Subject = subject;
            mail.Body = body;
            mail.IsBodyHtml = bodyIsHtml;
            mail.DeliveryNotificationOptions = DeliveryNotificationOptions.None;  //no response

            // From here the attachments belong to mail, and the cleanup below disposes them
            // through mail.Attachments.
            if (lstPjs != null) lstPjs.ForEach(pj => mail.Attachments.Add(pj));
            if (al_view != null) mail.AlternateViews.Add(al_view);


            using (var smtpClient = new MailKit.Net.Smtp.SmtpClient())
            { //utilisation de la nouvelle mailKits
                try
                {
                    // Both stay empty when authentification_moderne is 0 and either the address or
                    // the password is blank, so the later user/password login is skipped.
                    string mail_user = string.Empty;
                    string mail_pass = string.Empty;
                    if (Convert.ToBoolean(config.authentification_moderne))
                    {
                        mail_user = config.courriel_regroupement;
                    }
                    else if (!string.IsNullOrWhiteSpace(config.courriel_regroupement) && !string.IsNullOrWhiteSpace(config.password_courriel_regroupement))
                    {
                        mail_user = config.courriel_regroupement;
                        mail_pass = config.password_courriel_regroupement;
                    }

                    MimeKit.MimeMessage msg;
                    if (Convert.ToBoolean(config.authentification_moderne))
                    {
                        // Client-credential flow: the app registration's id, tenant and secret get
                        // a token for the application itself, with no signed-in user.
                        var authOpts = new ConfidentialClientApplicationOptions
                        {
                            ClientId = config.client_id,
                            TenantId = config.tenant_id,
                            ClientSecret = config.client_secret_key
                        };

                        var app = ConfidentialClientApplicationBuilder.CreateWithApplicationOptions(authOpts).Build();

                        var scopes = new[] { "https://outlook.office365.com/.default" };
                        AuthenticationResult result = null;
                        // Blocks on the async token call; a token failure raises an exception that
                        // lands in the catch and makes the method return false.
                        result = app.AcquireTokenForClient(scopes).ExecuteAsync().Result;

                        // OAuth2 SASL pairs the sender mailbox with the app token, so the mailbox
                        // named in courriel_regroupement is the one that logs in.
                        var oauth2 = new SaslMechanismOAuth2(mail_user, result.AccessToken);

                        // ssl_required 1 gives STARTTLS on the given port, and 0 gives no
                        // encryption at all; implicit SSL on connect is never chosen here.
                        smtpClient.Connect(config.hote, config.port, Convert.ToBoolean(config.ssl_required) ? SecureSocketOptions.StartTls : SecureSocketOptions.None);
                        smtpClient.Authenticate(oauth2);
                    }
                    else
                    {
                        smtpClient.Connect(config.hote, config.port, Convert.ToBoolean(config.ssl_required) ? SecureSocketOptions.StartTls : SecureSocketOptions.None);
                        // Precedence when modern auth is off: default_credentials nonzero uses the
                        // process's network credentials; otherwise user and password are used only
                        // if both are non-blank; otherwise the session stays unauthenticated.
                        if (Convert.ToBoolean(config.default_credentials))
                            smtpClient.Authenticate(CredentialCache.DefaultNetworkCredentials);
                        else if (!string.IsNullOrWhiteSpace(mail_user) && !string.IsNullOrWhiteSpace(mail_pass))
                            smtpClient.Authenticate(mail_user, mail_pass);
                    }

                    // The conversion runs after the connection is open, so an invalid message
                    // fails only after connect and login.
                    msg = MimeKit.MimeMessage.CreateFromMailMessage(mail);

                    // With an HTML body, the MIME tree is rebuilt as multipart/mixed holding a
                    // multipart/related part plus the attachments. Only these parts are carried
                    // over, so a plain-text alternative from the converted message is not kept.
                    if (!string.IsNullOrWhiteSpace(msg.HtmlBody))
                    {
                        var body2 = new MimeKit.TextPart("html") { Text = msg.HtmlBody };

                        // create the relative part of the message
                        var relative = new MimeKit.MultipartRelated();
                        relative.Add(body2);

                        // Et mainteanat on ajoute les attachments qui ne sont pas dans le html
                        msg.BodyParts.ToList().ForEach(m =>
                        {
                            // BodyParts walks every leaf of the converted tree, so each inline
                            // image not marked as an attachment joins the HTML in the related part
                            // where cid references can find it.
                            if (!m.IsAttachment && m.ContentType.MimeType.StartsWith("image/"))
                                relative.Add(m);
                        });

                        var mixed = new MimeKit.Multipart();
                        mixed.Add(relative);

                        // Second pass over the same leaves: parts flagged as attachments go beside
                        // the related part in the mixed container.
                        msg.BodyParts.ToList().ForEach(m =>
                        {
                            if (m.IsAttachment)
                                mixed.Add(m);
                        });

                        //set message
                        msg.Body = mixed;
                    }

                    // Disconnect(true) sends QUIT before closing so the server ends the session
                    // cleanly.
                    smtpClient.Send(msg); //on lance l'envoi du mail
                    smtpClient.Disconnect(true);  //fermeture de la connection

                    //On libère les ressources
                    if (mail.Attachments != null) foreach (var at in mail.Attachments) at.Dispose();
                    if (al_view != null) al_view.Dispose();
                    mail.Dispose();
                }
                catch (Exception)
                {
                    //on libère en cas d'erreurs
                    if (smtpClient.IsConnected)
                        smtpClient.Disconnect(true);  //fermeture de la connection
                    // Same cleanup as the success path, so the caller's attachments and view are
                    // released before false is returned.
                    smtpClient.Dispose();

                    if (mail.Attachments != null) foreach (var at in mail.Attachments) at.Dispose();
                    if (al_view != null) al_view.Dispose();
                    mail.Dispose();

                    return false;
                }
            }

            // Reached only after a send that threw no exception; true does not mean the message
            // was delivered.
            return true;
        }

        #region partage des mails nouveau pmt
        /// <summary>
        /// Subject line paired with BodyCourrielDePaiement and BodyCourrielDePaiement2.
        /// </summary>
        public static string ObjetCourrielNouveauPaiementEnLigne()
        {
            return "Nouveau paiement - Vente en ligne";
        }

        public static string ObjetCourrielPaiementEnLigneSupprimer()
        {
            return "Paiement supprimé - Vente en ligne";
        }

        /// <summary>
        /// Builds the notice for a payment taken in store by the merchant. The four text fields are
        /// HTML-encoded first, so a name like "A &amp; B" is shown as text and not read as markup.
        /// </summary>
        public static string BodyCourrielDePaiement(string marchand, string reference, string commandeShopify, DateTime datePmt, decimal mtnPmt, string modePmt, bool payerDansShopify)
        {
            marchand = WebUtility.HtmlEncode(marchand);
            reference = WebUtility.HtmlEncode(reference);
            commandeShopify = WebUtility.HtmlEncode(commandeShopify);
            modePmt = WebUtility.HtmlEncode(modePmt);
            // The date uses the current culture's short format and the amount its currency format,
            // for example 12.5 becomes "12,50 $" under fr-CA. The reference is prefixed with "#",
            // and the final flag prints "Oui" or "Non".
            string bodyHtml = @"<p>Un paiement a été pris en magasin par le marchand</p>
                            <table>
	                            <tr>
		                            <td><b>Marchand</b></td>
		                            <td>" + marchand + @"</td>
	                            </tr>
	                            <tr>
		                            <td style='width:200px;'><b>Référence du marchand</b></td>
		                            <td>#" + reference + @"</td>
	                            </tr>
	                            <tr>
		                            <td><b>Commande Shopify</b></td>
		                            <td>" + commandeShopify + @"</td>
	                            </tr>
                                <tr><td style='height:10px;'></td></tr>
                                <tr>
                                    <td><b>Date</b></td>
                                    <td>" + datePmt.ToShortDateString() + @"</td>
	                            </tr>
	                            <tr>
		                            <td><b>Montant</b></td>
		                            <td>" + mtnPmt.ToString("C") + @"</td>
	                            </tr>
	                            <tr>
		                            <td><b>Mode de paiement</b></td>
		                            <td>" + modePmt + @"</td>
	                            </tr>
                            </table>
                            <p>Marquer comme payé dans Shopify : " + (payerDansShopify ? "Oui" : "Non") + "</p>";
            return bodyHtml;
        }

        /// <summary>
        /// Same table as BodyCourrielDePaiement, but for a payment taken online by head office. The
        /// first row shows the client instead of the merchant, and the last line uses different
        /// wording for the "Oui"/"Non" flag.
        /// </summary>
        public static string BodyCourrielDePaiement2(string client, string reference, string commandeShopify, DateTime datePmt, decimal mtnPmt, string modePmt, bool payerDansShopify)
        {
            client = WebUtility.HtmlEncode(client);
            reference = WebUtility.HtmlEncode(reference);
            commandeShopify = WebUtility.HtmlEncode(commandeShopify);
            modePmt = WebUtility.HtmlEncode(modePmt);
            string bodyHtml = @"<p>Un paiement a été pris en ligne par le siège social et celui-ci a été automatiquement enregistré dans votre transaction Rensatix</p>
                            <table>
	                            <tr>
		                            <td><b>Client</b></td>
		                            <td>" + client + @"</td>
	                            </tr>
	                            <tr>
		                            <td style='width:200px;'><b>Référence de votre transaction</b></td>
		                            <td>#" + reference + @"</td>
	                            </tr>
	                            <tr>
		                            <td><b>Commande Shopify</b></td>
		                            <td>" + commandeShopify + @"</td>
	                            </tr>
                                <tr><td style='height:10px;'></td></tr>
                                <tr>
                                    <td><b>Date</b></td>
                                    <td>" + datePmt.ToShortDateString() + @"</td>
	                            </tr>
	                            <tr>
		                            <td><b>Montant</b></td>
		                            <td>" + mtnPmt.ToString("C") + @"</td>
	                            </tr>
	                            <tr>
		                            <td><b>Mode de paiement</b></td>
		                            <td>" + modePmt + @"</td>
	                            </tr>
                            </table>
                            <p>Payé à travers Shopify : " + (payerDansShopify ? "Oui" : "Non") + "</p>";
            return bodyHtml;
        }

        /// <summary>
        /// Deletion notice with the same encoded fields and culture-based date and amount
        /// formatting, and no closing paid flag line; paired with
        /// ObjetCourrielPaiementEnLigneSupprimer.
        /// </summary>
        public static string BodyCourrielDePaiementSupprimer(string marchand, string reference, string commandeShopify, DateTime datePmt, decimal mtnPmt, string modePmt)
        {
            marchand = WebUtility.HtmlEncode(marchand);
            reference = WebUtility.HtmlEncode(reference);
            commandeShopify = WebUtility.HtmlEncode(commandeShopify);
            modePmt = WebUtility.HtmlEncode(modePmt);
            string bodyHtml = @"<p>Un paiement a été supprimé par le marchand</p>
                            <table>
	                            <tr>
		                            <td><b>Marchand</b></td>
		                            <td>" + marchand + @"</td>
	                            </tr>
	                            <tr>
		                            <td style='width:200px;'><b>Référence du marchand</b></td>
		                            <td>#" + reference + @"</td>
	                            </tr>
	                            <tr>
		                            <td><b>Commande Shopify</b></td>
		                            <td>" + commandeShopify + @"</td>
	                            </tr>
                                <tr><td style='height:10px;'></td></tr>
                                <tr>
                                    <td><b>Date</b></td>
                                    <td>" + datePmt.ToShortDateString() + @"</td>
	                            </tr>
	                            <tr>
		                            <td><b>Montant</b></td>
		                            <td>" + mtnPmt.ToString("C") + @"</td>
	                            </tr>
	                            <tr>
		                            <td><b>Mode de paiement</b></td>
		                            <td>" + modePmt + @"</td>
	                            </tr>
                            </table>";
            return bodyHtml;
        }
        #endregion

    }
}
