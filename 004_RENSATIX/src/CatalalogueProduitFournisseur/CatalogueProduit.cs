/*
 * Builds preconfigured HttpClient instances for several remote APIs and signs NetSuite REST calls
 * with OAuth 1.0. Each builder creates a new client and starts from a production base address.
 * That address is replaced by a test or beta one when a database name or a configuration flag
 * matches. Each builder then sets the Accept header and, for most, an authentication header from
 * the token passed in. BuildHttpClientGrandeurFlooring sets only the host and the Accept header,
 * so GenerateNetSuiteOAuthHeader must be called for each request to produce its Authorization
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Data.OleDb;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        /// <summary>
        /// Construit le HttpClient avec les bons paramètres pour l'api de la boutique.
        /// </summary>
        /// <returns></returns>
        public static HttpClient BuildHttpClient(string token, string database = null)
        {
            var httpClientHandler = new HttpClientHandler { Proxy = null, UseProxy = false };

            HttpClient clientApiSite = new HttpClient();

            // A null database falls back to the logged-on one; any other value is used as given
            // and only matches the listed names exactly, case included.
            string dbToUse = database ?? Util.DatabaseLoggedOn;

            clientApiSite.BaseAddress = new Uri("https://apishop.boutique-api.example/api/apps/rensatix/");

            // The four names are compared with the non-short-circuit |, so every comparison runs;
            // a match replaces the production address set just above, which is why that assignment
            // comes first.
            if (dbToUse == "demo_welnozo" | dbToUse == "web_transac" | dbToUse == "pos" | dbToUse == "rensatix_beta")
            {
                //API de beta.
                clientApiSite.BaseAddress = new Uri("https://api.beta-boutique.example/api/apps/rensatix/");
            }

            clientApiSite.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // This client authenticates with a standard Bearer token, unlike the Rensatix
            // builders, which send the token in a custom Token header.
            clientApiSite.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            return clientApiSite;
        }

        public static HttpClient BuildHttpClientRensatix(string token, string database = null)
        {
            var httpClientHandler = new HttpClientHandler { Proxy = null, UseProxy = false };

            HttpClient clientApiSite = new HttpClient();

            string dbToUse = database ?? Util.DatabaseLoggedOn;

            // A missing AdresseApiRensatix setting yields null, so the hard-coded production
            // address is used; a configured value is still overridden below for the test
            // databases.
            clientApiSite.BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["AdresseApiRensatix"] ?? "https://webapi.gestion-app.example/api/Rensatix/");

            // These databases use the test web API. rensatix_beta is not in this list, so it uses
            // the production address here.
            if (dbToUse == "demo_welnozo" | dbToUse == "pos" | dbToUse == "web_transac" | dbToUse == "desktoplite")
            {
                //API de test.
                clientApiSite.BaseAddress = new Uri("https://webtest.gestion-app.example/api/Rensatix/");
            }

            clientApiSite.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // The token goes into a custom header named Token, not into Authorization.
            clientApiSite.DefaultRequestHeaders.Add("Token", token);

            return clientApiSite;
        }

        //Api desktop connexionweb aspx
        public static HttpClient BuildHttpClientRensatixForDesktopWeb(string token)
        {
            var httpClientHandler = new HttpClientHandler { Proxy = null, UseProxy = false };

            HttpClient clientApiSite = new HttpClient();

            // The whole base address comes from Util.GetUriApiWebAppAddress, with no
            // database-based switching in this builder.
            clientApiSite.BaseAddress = new Uri(Util.GetUriApiWebAppAddress());

            clientApiSite.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            clientApiSite.DefaultRequestHeaders.Add("Token", token);

            return clientApiSite;
        }

        //Api Notification
        public static HttpClient BuildHttpClientNotification(string token)
        {
            var httpClientHandler = new HttpClientHandler { Proxy = null, UseProxy = false };

            HttpClient clientApiSite = new HttpClient();

            clientApiSite.BaseAddress = new Uri("https://webapi.gestion-app.example/api/Notification/");

            // The address is chosen in three steps: production by default, then VersionBeta or
            // VersionDev from configuration, then the test address for the listed databases, which
            // wins over both flags.
            Configuration currentConfig = Util.GetConfiguration(null);

            if (currentConfig != null)
            {
                // VersionBeta is checked first, so when both flags are true the beta address is
                // used; Convert.ToBoolean throws FormatException if the setting is not a boolean
                // text.
                if (currentConfig.AppSettings.Settings["VersionBeta"] != null && Convert.ToBoolean(currentConfig.AppSettings.Settings["VersionBeta"].Value))
                {
                    //API de Beta.
                    clientApiSite.BaseAddress = new Uri("https://webbeta.gestion-app.example/api/Notification/");
                }
                else if (currentConfig.AppSettings.Settings["VersionDev"] != null && Convert.ToBoolean(currentConfig.AppSettings.Settings["VersionDev"].Value))
                {
                    //API de dev.
                    clientApiSite.BaseAddress = new Uri("https://webdemo.gestion-app.example/api/Notification/");
                }
            }

            // Unlike the other builders, this one takes no database argument and always reads
            // Util.DatabaseLoggedOn.
            if (Util.DatabaseLoggedOn == "demo_welnozo" | Util.DatabaseLoggedOn == "pos" | Util.DatabaseLoggedOn == "web_transac" | Util.DatabaseLoggedOn == "desktoplite")
            {
                //API de test.
                clientApiSite.BaseAddress = new Uri("https://webtest.gestion-app.example/api/Notification/");
            }

            clientApiSite.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            clientApiSite.DefaultRequestHeaders.Add("Token", token);

            return clientApiSite;
        }


        public static HttpClient BuildHttpClientLumen(string usernameFournisseur, string passwordFournisseur, string numeroClientFournisseur, string database = null)
        {
            var httpClientHandler = new HttpClientHandler { Proxy = null, UseProxy = false };

            // The handler with the proxy disabled is passed to this client, so its requests bypass
            // any system proxy.
            HttpClient clientApiSite = new HttpClient(httpClientHandler);
            clientApiSite.BaseAddress = new Uri("https://integration.soneparcanada.io/services/XmlOrder/");

            // The test host is used when either the logged-on database or the database argument is
            // one of the two listed names; a null argument matches neither.
            if (Util.DatabaseLoggedOn == "web_transac" | Util.DatabaseLoggedOn == "demo_melvabex" | database == "web_transac" | database == "demo_melvabex")
            {
                //API de test.
                clientApiSite.BaseAddress = new Uri("https://int.integration.soneparcanada.io/services/XmlOrder/");
            }

            // This client asks for XML via Accept application/xml, and no authentication header is
            // added at client level.
            clientApiSite.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/xml"));

            return clientApiSite;
        }

        public static HttpClient BuildHttpClientGrandeurFlooring(string accountId, bool isSandbox = true)
        {
            // Force des protocoles sécurisés
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls |
                                                             System.Net.SecurityProtocolType.Tls11 |
                                                             System.Net.SecurityProtocolType.Tls12;
            var handler = new HttpClientHandler();

            // Extraire la première partie de l’Account ID et convertir en minuscules
            var accountPrefix = accountId.Split('_')[0].ToLower();

            // Construire l’URL dynamique
            string baseUrl = $"https://{accountPrefix}.suitetalk.api.netsuite.com/services/rest/record/v1/";

            HttpClient clientApiSite = new HttpClient(handler)
            {
                BaseAddress = new Uri(baseUrl)
            };

            clientApiSite.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // NetSuite Authorization will be added per request with OAuth parameters
            return clientApiSite;
        }



private const string WebhookApiPublicKey = "<RSAKeyValue><Modulus>96+TJQBPrZm91NjTL8FW8OwnKTD2wJatU/44uOV/vbTmuCOZJQhWzkqcHs3Ig+UEhMadpefr1yKptcNUQyBxGmah/hbboNbhP9cQiIhvlwp7smPss0mGwsCZUxxlcFeborIwy32pyyLzUGm96162D8j3JsJncTzKmFA5qWkqzw6t7JZxH4SaJxCyEXkTPq1MCGZiy9lDbX9+AdOWdv9pIbjugD+xYToEHD4r5xL8X5MC41PLBP9nOq/L02ypWuyHRI2uULUiqJTXAMnCd1IJAhcK0gYAvfpzASd2Nt+FSlra+RKez9sfByZvF3vX5ViWlZynu6MqVa0Q5RtCbXyPLxyF6tq9uj/4b39BPXyAssTAnfhSKi7H2y+SzAIY4KQUBZ0gnzQ7UOg71Jg/tM3yGoQHuWVh5Zh3ixFznACZesBjh2ckaf7Mq9P9biBOWwfxvmP4ewiZ8rCWvxMm0z9JDvmH7wnaHDB2t14fiBVPKxmUTJASwA7Vv13w2SdursXp</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";



        /// <summary>
        /// Génère l'en-tête OAuth 1.0 pour les appels à l'API NetSuite.
        /// </summary>
        /// <param name="httpMethod">Méthode HTTP (GET, POST, etc.)</param>
        /// <param name="requestUrl">URL de la requête (sans les paramètres de requête)</param>
        /// <param name="accountId">ID du compte NetSuite</param>
        /// <param name="consumerKey">Clé consommateur</param>
        /// <param name="consumerSecret">Secret du consommateur</param>
        /// <param name="tokenId">ID du token OAuth</param>
        /// <param name="tokenSecret">Secret du token OAuth</param>
        /// <param name="extraQueryParams">Paramètres supplémentaires inclus dans la signature</param>
        /// <returns>Chaîne de l'en-tête OAuth formatée</returns>
        public static string GenerateNetSuiteOAuthHeader(
    string httpMethod,
    string requestUrl,
    string accountId,
    string consumerKey,
    string consumerSecret,
    string tokenId,
    string tokenSecret,
    Dictionary<string, string> extraQueryParams = null)
        {
            // The nonce is a GUID written as 32 hex digits without dashes, and the timestamp is in
            // Unix seconds UTC, so each call produces a new header with fresh values.
            string nonce = Guid.NewGuid().ToString("N");
            string timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            string signatureMethod = "HMAC-SHA256";
            string version = "1.0";
            // The realm is the account ID in upper case, while the host built in
            // BuildHttpClientGrandeurFlooring uses the lower-cased prefix. For example, "1234567_SB1"
            // gives realm "1234567_SB1" and host "1234567.suitetalk.api.netsuite.com".
            string realm = accountId.ToUpper();

            // SortedDictionary keeps the parameters ordered by key with the default string
            // comparer, which fixes their order in the parameter string that gets signed.
            var oauthParams = new SortedDictionary<string, string>
    {
        { "oauth_consumer_key", consumerKey },
        { "oauth_nonce", nonce },
        { "oauth_signature_method", signatureMethod },
        { "oauth_timestamp", timestamp },
        { "oauth_token", tokenId },
        { "oauth_version", version }
    };

            // Ajoute les paramètres de requête supplémentaires
            if (extraQueryParams != null)
            {
                // Extra parameters take part in the signature only and are not written into the
                // header; a key equal to one of the oauth_ names replaces that value in the signed
                // string.
                foreach (var kv in extraQueryParams)
                    oauthParams[kv.Key] = kv.Value;
            }

            // Encode les paramètres OAuth pour la signature
            string paramStr = string.Join("&", oauthParams.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value)));

            // Construit la signature base string pour HMAC-SHA256
            string signatureBase = httpMethod.ToUpper() + "&" + Uri.EscapeDataString(requestUrl) + "&" + Uri.EscapeDataString(paramStr);
            // The signing key is made of both secrets, each percent-encoded, joined by &.
            string key = Uri.EscapeDataString(consumerSecret) + "&" + Uri.EscapeDataString(tokenSecret);

            string signature;
            using (var hasher = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                byte[] hash = hasher.ComputeHash(Encoding.UTF8.GetBytes(signatureBase));
                // The 32-byte HMAC-SHA256 digest is Base64-encoded; characters such as +, / and =
                // are percent-encoded again when placed in the header below.
                signature = Convert.ToBase64String(hash);
            }

            // Construit l’en-tête Authorization OAuth 1.0
            string authHeader = $"OAuth realm=\"{realm}\"," +
                                 $"oauth_consumer_key=\"{consumerKey}\"," +
                                 $"oauth_token=\"{tokenId}\"," +
                                 $"oauth_signature_method=\"{signatureMethod}\"," +
                                 $"oauth_timestamp=\"{timestamp}\"," +
                                 $"oauth_nonce=\"{nonce}\"," +
                                 $"oauth_version=\"{version}\"," +
                                 $"oauth_signature=\"{Uri.EscapeDataString(signature)}\"";

            return authHeader;
        }



    }
}
