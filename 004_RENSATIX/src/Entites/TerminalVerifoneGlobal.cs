/*
 * Drives card payments on a network-connected payment terminal through a remote REST API and turns
 * each outcome into an English or French message for the user. A caller starts with
 * GetResponseTransactionPaiement, its desktop variant or GetResponseAnnulationPaiement. Each one
 * fetches a fresh access token and posts a device command. When the reply is a SUCCESS
 * acknowledgement, it hands the command id to a matching GetResult method, which polls the
 * transaction list every two seconds until the terminal reports a result. On COMPLETED, the
 * terminal's transaction id and card brand are written back to the caller's payment and an empty
 * string is returned; any other return value is text to show. The nested classes are the JSON
 * shapes of the token request and of the two kinds of replies.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Http;
using System.Globalization;
using MySqlConnector;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Net.Http.Headers;
using Newtonsoft.Json;

using static RENSATIX.Entites.TerminalVerifoneGlobal;

namespace RENSATIX.Entites
{
    public class TerminalVerifoneGlobal
    {
        /// <summary>
        /// Body posted to the accesstoken endpoint. GenerateAccessToken fills every property, and
        /// the object is serialized as JSON with these exact property names.
        /// </summary>
        public class AccessTokenData
        {
            public string app_id { get; set; }
            /// <summary>
            /// Hex SHA-512 of the nonce followed by the application key, so the key itself is never
            /// sent in the request.
            /// </summary>
            public string secret { get; set; }
            /// <summary>
            /// Must carry exactly the string that was hashed into secret, which is why
            /// GenerateAccessToken keeps it in one local and uses that local for both.
            /// </summary>
            public string nonce { get; set; }
            public string grant_type { get; set; }
            public string interval_to_expire { get; set; }
            public string restricted_token { get; set; }
        }

        /// <summary>
        /// Deserialized from a successful token reply. Of its members, the code here reads only
        /// token, which becomes the bearer header for every later call of the same operation.
        /// </summary>
        public class AccessTokenResponse
        {
            public string token { get; set; }
            public string type { get; set; }
            public Scope scope { get; set; }
            public string app_id { get; set; }
            public string app_name { get; set; }
            public DateTime time_created { get; set; }
            public int seconds_to_expire { get; set; }
            public string interval_to_expire { get; set; }
            public string email { get; set; }

            public class Scope
            {
                public string merchant_id { get; set; }
                public string merchant_name { get; set; }
                public Account[] accounts { get; set; }
            }

            public class Account
            {
                public string id { get; set; }
                public string name { get; set; }
                public string[] permissions { get; set; }
            }
        }

        /// <summary>
        /// Shape of the reply to a sale, refund or reverse command. Its id is sent as resource_id
        /// when polling, and only action.result_code equal to SUCCESS lets the flow go on to
        /// polling.
        /// </summary>
        public class AuthorizeResponse
        {
            public class Rootobject
            {
                public string id { get; set; }
                public string device_reference { get; set; }
                public string action_type { get; set; }
                public string resource_status { get; set; }
                public Action action { get; set; }
            }

            public class Action
            {
                public string id { get; set; }
                public string type { get; set; }
                public DateTime time_created { get; set; }
                public string result_code { get; set; }
                public string app_id { get; set; }
                public string app_name { get; set; }
            }
        }

        /// <summary>
        /// Shape of the reply to a TRANSACTION_LIST command. The polling loops stop once status is
        /// non-blank and transaction holds at least one entry; COMPLETED means success, and any
        /// other status is reported to the user.
        /// </summary>
        public class TRANSACTIONLIST
        {
            public class Rootobject
            {
                public string id { get; set; }
                public string device_reference { get; set; }
                public string action_type { get; set; }
                public string status { get; set; }
                public Transaction[] transaction { get; set; }
                public Action action { get; set; }
            }

            public class Action
            {
                public string id { get; set; }
                public string type { get; set; }
                public DateTime time_created { get; set; }
                public string result_code { get; set; }
                public string app_id { get; set; }
                public string app_name { get; set; }
            }

            public class Transaction
            {
                public string id { get; set; }
                public DateTime time_created { get; set; }
                public string authorization_mode { get; set; }
                public string parent_action_type { get; set; }
                public int amount { get; set; }
                public string merchant_name { get; set; }
                public string merchant_id { get; set; }
                /// <summary>
                /// Entries without a payment_method are skipped when the completed transaction is
                /// picked; its message is what the loops return for a status other than COMPLETED.
                /// </summary>
                public Payment_Method payment_method { get; set; }
            }

            public class Payment_Method
            {
                public string entry_mode { get; set; }
                public string message { get; set; }
                public Emv emv { get; set; }
                public Card card { get; set; }
            }

            public class Emv
            {
                public string cvm { get; set; }
                public string aid { get; set; }
                public string tvr { get; set; }
                public string tsi { get; set; }
            }

            public class Card
            {
                /// <summary>
                /// Copied into the payment's NomCarteTerminal on completion, but only when it is
                /// not blank.
                /// </summary>
                public string brand { get; set; }
                public string masked_number_last4 { get; set; }
                public string auth_code { get; set; }
                public string avs_postal_code_result { get; set; }
            }

        }

        /// <summary>
        /// Each value maps to one action_type string in TransactionTypeToString. Void also keeps
        /// the polling loops from writing terminal data into the payment object.
        /// </summary>
        public enum TransactionType { Sale, Return, Void, TransactionList };

        //Sandbox Account
        private const string ApplicationIDSandBox = "YOUR_SANDBOX_APP_ID";
        /// <summary>
        /// Sandbox credentials. GenerateAccessToken uses them only when the database name is
        /// web_transac, the same test that points BuildHttpClient at the sandbox host, so the token
        /// and the endpoint stay paired.
        /// </summary>
        private const string ApplicationKeySandBox = "YOUR_SANDBOX_APP_KEY";
        //Production Account
        private const string ApplicationID = "YOUR_APP_ID";
        /// <summary>
        /// Production credentials, used for every other database name, including null when
        /// GenerateAccessToken is called directly without one.
        /// </summary>
        private const string ApplicationKey = "YOUR_APP_KEY";

        /// <summary>
        /// Build the HTTP Client to send the request
        /// </summary>
        /// <returns>HTTP Client</returns>
		public static HttpClient BuildHttpClient(string token, string database = null)
        {
            // GZip and Deflate bodies are decompressed by the handler, so the JSON readers below
            // receive plain text.
            HttpClientHandler httpClientHandler = new HttpClientHandler() { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate };

            HttpClient httpClient = new HttpClient(httpClientHandler);
            // The trailing slash matters: callers build URLs by appending a relative name such as
            // accesstoken or device_commands to BaseAddress.ToString(), with no separator of their
            // own.
            httpClient.BaseAddress = new Uri("https://apis.globalpay.com/ucp/");

            // Only the exact database name web_transac switches to the sandbox host; null or any
            // other name stays on production.
            if(database != null && database == "web_transac")
                httpClient.BaseAddress = new Uri("https://apis.sandbox.globalpay.com/ucp/");

            // GenerateAccessToken calls this with an empty token, so no Authorization header is
            // sent while a token is being requested; every later call passes the bearer token.
            if (!String.IsNullOrWhiteSpace(token))
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // These are set as default headers, so every PostAsJsonAsync made through this client
            // asks for JSON and carries the version and test-harness headers.
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            httpClient.DefaultRequestHeaders.Add("X-GP-Version", "2021-03-22");
            httpClient.DefaultRequestHeaders.Add("X-GP-Test-Harness", "GP_API");

            return httpClient;
        }

        /// <summary>
        /// Requests a new bearer token on each call. Each entry point calls it once per operation
        /// and reuses the result for the command and for all polling requests. Returns the token,
        /// or an empty string when the request throws or the status is not a success; callers treat
        /// that as failure.
        /// </summary>
        public static string GenerateAccessToken(string database = null)
        {
            string accesstoken = string.Empty;
            HttpClient httpclientTemporaire = BuildHttpClient(string.Empty, database);

            // With the null-conditional, a missing base address would give just accesstoken, but
            // BuildHttpClient always sets one.
            string url = httpclientTemporaire.BaseAddress?.ToString() + "accesstoken";

            AccessTokenData accessTokenData = new AccessTokenData();

            // The nonce is the local time in the current culture's default format, so its text
            // depends on the machine's settings. It is sent as-is, so the server receives exactly
            // the string that was hashed.
            string nonce = DateTime.Now.ToString();

            //Paramètres de base
            accessTokenData.app_id = ApplicationID;
            // Production pair first; the block below replaces both app id and secret for the
            // sandbox, keeping them matched to the host BuildHttpClient chose.
            accessTokenData.secret = ComputeSha512(nonce + ApplicationKey);

            if (database != null && database == "web_transac")
            {
                accessTokenData.app_id = ApplicationIDSandBox;
                accessTokenData.secret = ComputeSha512(nonce + ApplicationKeySandBox);
            }

            accessTokenData.nonce = nonce;
            accessTokenData.grant_type = "client_credentials";
            // The token is requested to last a day and without restriction; each operation fetches
            // its own token and reuses it for all of its polling.
            accessTokenData.interval_to_expire = "DAY";
            accessTokenData.restricted_token = "NO";

            // Blocks on .Result; a network exception leaves the token empty.
            HttpResponseMessage httpResponseMessage = null;
            try
            {
                httpResponseMessage = httpclientTemporaire.PostAsJsonAsync(url, accessTokenData).Result;
            }
            catch (Exception)
            {
                return accesstoken;
            }

            // Any non-2xx status leaves accesstoken empty, and that becomes the return value.
            if(httpResponseMessage != null && httpResponseMessage.IsSuccessStatusCode)
			{
                // Reads the body with the formatter extensions. A body without a token field
                // yields null, which the callers' IsNullOrWhiteSpace check also treats as failure.
                AccessTokenResponse accessTokenResponse = httpResponseMessage.Content.ReadAsAsync<AccessTokenResponse>().Result;
                accesstoken = accessTokenResponse.token;
            }

            return accesstoken;
        }

        /// <summary>
        /// Returns the lowercase hex of the SHA-512 digest of the UTF-8 bytes: 64 digest bytes at
        /// two characters each, so always 128 characters.
        /// </summary>
        private static string ComputeSha512(string rawData)
        {
            using (var sha512 = SHA512.Create())
            {
                var bytes = Encoding.UTF8.GetBytes(rawData);
                var hash = sha512.ComputeHash(bytes);
                var builder = new StringBuilder();
                foreach (var t in hash)
                    builder.Append(t.ToString("x2"));
                return builder.ToString();
            }
        }

        /// <summary>
        /// Produces the action_type string that the device_commands requests carry. An enum value
        /// outside the four named ones yields an empty string, which would then be sent as is.
        /// </summary>
        private static string TransactionTypeToString(TransactionType typeTransac)
        {
			return typeTransac switch
			{
				TransactionType.Sale => "AUTHORIZE",
				TransactionType.Return => "REFUND",
				TransactionType.Void => "REVERSE",
				TransactionType.TransactionList => "TRANSACTION_LIST",
				_ => string.Empty,
			};
		}

        /// <summary>
        /// Desktop form of a sale or return. It follows the same steps as
        /// GetResponseTransactionPaiement but continues into the polling method that saves terminal
        /// data through the given MySqlCommand. Returns an empty string on a completed transaction,
        /// otherwise a message for the user.
        /// </summary>
        public static string GetResponseTransactionPaiementPourDesktopApp(MySqlCommand commande, string registerID, TransactionType typeTransac, decimal amount, ref Transaction.Paiement pmt, ref string transaction_id_globalpayment, bool askQuestionToBreakLook = false, bool? isAnglais = null, string database = null, string adresseip = null)
        {
            // Null means follow the application's language setting. From here on, only isAnglais
            // == true selects English; anything else selects French.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            if (database == null)
				database = Util.DatabaseLoggedOn;

            // One token per operation, reused for the command and for every polling request.
            string accesstoken = GenerateAccessToken(database);

            if (string.IsNullOrWhiteSpace(accesstoken))
            {
                // Token failure uses the contact-support message, while network and HTTP failures
                // below use the check-the-terminal message, so the user can tell the two cases
                // apart.
                return isAnglais == true ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." : "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
            }

            HttpClient httpclient = BuildHttpClient(accesstoken, database);

            string url = httpclient.BaseAddress?.ToString() + "device_commands";

            // The amount is sent in cents as a whole-number string in the invariant culture, e.g.
            // 12.34 becomes 1234.00 and is written 1234, whatever the machine's decimal separator.
            var _params = new { device_id = registerID, action_type = TransactionTypeToString(typeTransac), request = new { amount = (amount * 100).ToString("0", CultureInfo.InvariantCulture) } };
            HttpResponseMessage httpResponseMessage = null;
            try
			{
                httpResponseMessage = httpclient.PostAsJsonAsync(url, _params).Result;
            }
            catch (Exception)
			{
                return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }


            // Any non-2xx reply ends here, before the body is parsed.
            if (httpResponseMessage == null || !httpResponseMessage.IsSuccessStatusCode)
            {
                return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
			
            try
            {
                AuthorizeResponse.Rootobject authorizeResponse = httpResponseMessage.Content.ReadAsAsync<AuthorizeResponse.Rootobject>().Result;

                // Only an acknowledged command is polled. A reply without action, or with another
                // result_code, is reported as a general error rather than a terminal problem.
                if (authorizeResponse != null && authorizeResponse.action != null && authorizeResponse.action.result_code == "SUCCESS")
                {
                    // The command id from the acknowledgement becomes the resource_id that polling
                    // asks about. pmt and transaction_id_globalpayment are passed by ref, so the
                    // caller sees what polling fills in.
                    return GetResultTransactionPaiementPourDesktopApp(commande, authorizeResponse.id, registerID, typeTransac, ref pmt, accesstoken, ref transaction_id_globalpayment, askQuestionToBreakLook, isAnglais, database, adresseip);
                }
                else
                {
                    return isAnglais == true ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." : "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                }
            }
            catch (Exception)
            {
                // An exception while reading the body, or one escaping the polling call inside
                // this try, is reported as a terminal problem.
                return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
        }

        /// <summary>
        /// Same sale or return flow as the desktop method, but its polling step saves the payment
        /// using database and adresseip instead of an open MySqlCommand.
        /// </summary>
        public static string GetResponseTransactionPaiement(string registerID, TransactionType typeTransac, decimal amount, ref Transaction.Paiement pmt, ref string transaction_id_globalpayment, bool askQuestionToBreakLook = false, bool? isAnglais=null, string database = null, string adresseip = null)
        {
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            if (database == null)
                database = Util.DatabaseLoggedOn;

            string accesstoken = GenerateAccessToken(database);

            if (string.IsNullOrWhiteSpace(accesstoken))
            {
                return isAnglais == true ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." : "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
            }

            HttpClient httpclient = BuildHttpClient(accesstoken, database);

            string url = httpclient.BaseAddress?.ToString() + "device_commands";

            // Same cents conversion as the desktop path: 5 becomes 500 and 0.5 becomes 50.
            var _params = new { device_id = registerID, action_type = TransactionTypeToString(typeTransac), request = new { amount = (amount * 100).ToString("0", CultureInfo.InvariantCulture) } };
            HttpResponseMessage httpResponseMessage = null;
            try
            {
                httpResponseMessage = httpclient.PostAsJsonAsync(url, _params).Result;
            }
            catch (Exception)
			{
                return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }

            if (httpResponseMessage == null || !httpResponseMessage.IsSuccessStatusCode)
            {
                return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
			
            try
			{
                AuthorizeResponse.Rootobject authorizeResponse = httpResponseMessage.Content.ReadAsAsync<AuthorizeResponse.Rootobject>().Result;

                if (authorizeResponse != null && authorizeResponse.action != null && authorizeResponse.action.result_code == "SUCCESS")
                {
                    // Polling runs synchronously, so this does not return until the terminal
                    // reports a result, a request fails or the user cancels.
                    return GetResultTransactionPaiement(authorizeResponse.id, registerID, typeTransac, ref pmt, accesstoken, ref transaction_id_globalpayment, askQuestionToBreakLook, isAnglais, database, adresseip);
                }
                else
                {
                    return isAnglais == true ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." : "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                }

            }
            catch (Exception)
            {
                return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            
        }

        /// <summary>
        /// Sends a command that refers to an earlier terminal transaction by its id; typeTransac
        /// decides which action_type is used. No payment object is involved, so polling records no
        /// card data. Like the other entry points, it returns an empty string on completion and a
        /// user message otherwise.
        /// </summary>
        public static string GetResponseAnnulationPaiement(string registerID, string transaction_id_globalpayment, TransactionType typeTransac, bool askQuestionToBreakLook = false, bool? isAnglais = null, string database = null, string adresseip = null)
        {
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

			if (database == null)
				database = Util.DatabaseLoggedOn;

			string accesstoken = GenerateAccessToken(database);

            if (string.IsNullOrWhiteSpace(accesstoken))
            {
                return isAnglais == true ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." : "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
            }

            HttpClient httpclient = BuildHttpClient(accesstoken, database);

            string url = httpclient.BaseAddress?.ToString() + "device_commands";

            // Unlike the sale path, the request carries the earlier transaction id and no amount.
            var _params = new { device_id = registerID, action_type = TransactionTypeToString(typeTransac), request = new { transaction_id = transaction_id_globalpayment } };
            HttpResponseMessage httpResponseMessage = null;
            try
            {
                httpResponseMessage = httpclient.PostAsJsonAsync(url, _params).Result;
            }
            catch (Exception)
            {
                return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }

            if (httpResponseMessage == null || !httpResponseMessage.IsSuccessStatusCode)
            {
                return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }

            try
            {
                AuthorizeResponse.Rootobject authorizeResponse = httpResponseMessage.Content.ReadAsAsync<AuthorizeResponse.Rootobject>().Result;

                if (authorizeResponse != null && authorizeResponse.action != null && authorizeResponse.action.result_code == "SUCCESS")
                {
                    // pmt stays null, so the polling step skips its write-back block. The id it
                    // finds lands only in this method's own parameter, which the caller passed by
                    // value.
                    Transaction.Paiement pmt = null;
                    return GetResultTransactionPaiement(authorizeResponse.id, registerID, typeTransac, ref pmt, accesstoken, ref transaction_id_globalpayment, askQuestionToBreakLook, isAnglais, database, adresseip);
                }
                else
                {
                    return isAnglais == true ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." : "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                }

            }
            catch (Exception)
            {
                return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }

        }

        /// <summary>
        /// Get the request Result
        /// </summary>
        /// <param name="commande">Database command</param>
        /// <param name="dvc_id">Device ID</param>
        /// <param name="registerID">Register's Identifier</param>
        /// <param name="typeTransac">Type of transaction</param>
        /// <param name="pmt">Payment</param>
        /// <param name="accesstoken">Access Token</param>
        /// <returns>Result of the request to from the terminal</returns>
        public static string GetResultTransactionPaiementPourDesktopApp(MySqlCommand commande, string dvc_id, string registerID, TransactionType typeTransac, ref Transaction.Paiement pmt, string accesstoken, ref string transaction_id_globalpayment, bool askQuestionToBreakLook = false, bool? isAnglais = null, string database = null, string adresseip = null)
        {
            // Polls the terminal's transaction list for command dvc_id until a result arrives.
            // Each iteration waits two seconds and then posts a TRANSACTION_LIST command; an HTTP
            // or parsing failure returns the terminal message at once. Returns an empty string on
            // COMPLETED, otherwise the terminal's message or status, or a cancellation text if the
            // user stops waiting.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            if (database == null)
                database = Util.DatabaseLoggedOn;

            HttpClient httpclient = BuildHttpClient(accesstoken, database);

            string url = httpclient.BaseAddress?.ToString() + "device_commands";

            // resource_id is the id the API returned when the command was created by the caller.
            var _params = new { device_id = registerID, action_type = TransactionTypeToString(TransactionType.TransactionList), resource_id = dvc_id };
            HttpResponseMessage httpResponseMessage = null;
            // Start of the 45-second threshold. It is never reset, so once that time has passed,
            // the user is asked again on every later iteration after answering No.
            DateTime promptingTime = DateTime.Now;
            string result = string.Empty;
            do
            {
                // The wait comes before each request, so even a terminal that has already finished
                // is checked only after two seconds. The calling thread is blocked for the whole
                // wait.
                System.Threading.Thread.Sleep(2000);
                try
                {
                    httpResponseMessage = httpclient.PostAsJsonAsync(url, _params).Result;

                    if (httpResponseMessage == null || !httpResponseMessage.IsSuccessStatusCode)
                    {
                        return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                    }

                    try
                    {
                        TRANSACTIONLIST.Rootobject transactionList = httpResponseMessage.Content.ReadAsAsync<TRANSACTIONLIST.Rootobject>().Result;

                        // A reply with a blank status or an empty transaction list falls through,
                        // and the loop polls again. A missing transaction array throws here and is
                        // reported through the inner catch.
                        if(transactionList != null && !string.IsNullOrWhiteSpace(transactionList.status) && transactionList.transaction.Length > 0)
						{
                            // COMPLETED is the only status treated as success. result stays empty,
                            // and that is how callers detect success.
                            if(transactionList.status == "COMPLETED")
							{
                                TRANSACTIONLIST.Transaction transactionGP = null;
                                // Picks the first entry that has a payment_method and ignores
                                // later ones, so with two such entries the first id is the one
                                // returned through transaction_id_globalpayment.
                                foreach (TRANSACTIONLIST.Transaction PMT in transactionList.transaction)
								{
                                    if(PMT.payment_method != null && transactionGP == null)
									{
                                        transactionGP = PMT;
                                        transaction_id_globalpayment = PMT.id;
                                    }
                                }

                                // For Void, the payment's terminal id and card brand are left
                                // unchanged, although transaction_id_globalpayment was still
                                // updated above.
                                if (pmt != null && transactionGP != null && typeTransac != TransactionType.Void)
                                {
                                    pmt.TRN_ID_GlobalPayment = transactionGP.id;

                                    if (transactionGP.payment_method != null && transactionGP.payment_method.card != null && !string.IsNullOrWhiteSpace(transactionGP.payment_method.card.brand))
                                        pmt.NomCarteTerminal = transactionGP.payment_method.card.brand;

                                    // Only a payment already saved, with a positive IdPaiement, is
                                    // updated in the database; an unsaved one just keeps the new
                                    // values in memory for the caller.
                                    if (pmt.IdPaiement > 0)
                                        pmt.UpdateTransactionIdGlobalPaymentEtNomCarteTerminal(commande);
                                }
                                break;
                            }
                            else
							{
                                // Any other non-blank status ends the loop. The last entry with a
                                // non-blank message wins, e.g. entries with messages A then B
                                // return B; with none, the raw status text is returned.
                                foreach (TRANSACTIONLIST.Transaction PMT in transactionList.transaction)
                                {
                                    if (PMT.payment_method != null && !string.IsNullOrWhiteSpace(PMT.payment_method.message))
                                    {
                                        result = PMT.payment_method.message;
                                    }
                                }

                                if(string.IsNullOrWhiteSpace(result))
								{
                                    result = transactionList.status;
                                }

                                break;
                            }
                        }
                        

                    }
                    catch (Exception)
                    {
                        return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                    }
                }
                catch (Exception)
                {
                    return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }

                // Without askQuestionToBreakLook the loop has no time limit and runs until a reply
                // ends it. With it, once 45 seconds have passed, a Yes/No box asks whether to
                // stop; No keeps polling.
                if (askQuestionToBreakLook && (DateTime.Now - promptingTime) > TimeSpan.FromSeconds(45))
                {
                    string sMsgBox = "Rensatix n'a reçue aucune réponse du terminal, désirez-vous annuler l'action en cours?"; ;
                    if (isAnglais == true)
                        sMsgBox = "Rensatix has not received any response from the terminal. Do you want to cancel the current action?";
                    if (MessageBox.Show(sMsgBox, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        // Cancelling only stops waiting here; no request is sent to the terminal
                        // to abort the command.
                        result = isAnglais == true ? "The operation was canceled by the user during execution." : "L'opération a été annulée par l'usager en cours";
                        break;
                    }
                }

            } while (true);

            return result;
        }

        /// <summary>
        /// Same polling as the desktop method. The only difference is that a saved payment is
        /// updated through database and adresseip instead of a MySqlCommand.
        /// </summary>
        public static string GetResultTransactionPaiement(string dvc_id, string registerID, TransactionType typeTransac, ref Transaction.Paiement pmt, string accesstoken, ref string transaction_id_globalpayment, bool askQuestionToBreakLook = false, bool? isAnglais=null, string database = null, string adresseip = null)
        {
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            if (database == null)
                database = Util.DatabaseLoggedOn;

            HttpClient httpclient = BuildHttpClient(accesstoken, database);

            string url = httpclient.BaseAddress?.ToString() + "device_commands";

            var _params = new { device_id = registerID, action_type = TransactionTypeToString(TransactionType.TransactionList), resource_id = dvc_id };
            HttpResponseMessage httpResponseMessage = null;
            DateTime promptingTime = DateTime.Now;
            string result=string.Empty;
            do
            {
               System.Threading.Thread.Sleep(2000);
                try
                {
                    httpResponseMessage = httpclient.PostAsJsonAsync(url, _params).Result;

                    if (httpResponseMessage == null || !httpResponseMessage.IsSuccessStatusCode)
                    {
                        return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                    }

                    try
					{
                        TRANSACTIONLIST.Rootobject transactionList = httpResponseMessage.Content.ReadAsAsync<TRANSACTIONLIST.Rootobject>().Result;

                        // Same stop condition as the desktop loop: a non-blank status with at
                        // least one transaction ends polling, and anything else means another
                        // round.
                        if (transactionList != null && !string.IsNullOrWhiteSpace(transactionList.status) && transactionList.transaction.Length > 0)
                        {
                            if (transactionList.status == "COMPLETED")
                            {
                                TRANSACTIONLIST.Transaction transactionGP = null;
                                foreach (TRANSACTIONLIST.Transaction PMT in transactionList.transaction)
                                {
                                    if (PMT.payment_method != null && transactionGP == null)
                                    {
                                        transactionGP = PMT;
                                        // transaction_id_globalpayment gets the chosen id even for
                                        // Void, because this assignment comes before the Void
                                        // check.
                                        transaction_id_globalpayment = PMT.id;
                                    }
                                }

                                if (pmt != null && transactionGP != null && typeTransac != TransactionType.Void)
                                {
                                    pmt.TRN_ID_GlobalPayment = transactionGP.id;

                                    if(transactionGP.payment_method != null && transactionGP.payment_method.card != null && !string.IsNullOrWhiteSpace(transactionGP.payment_method.card.brand))
                                        pmt.NomCarteTerminal = transactionGP.payment_method.card.brand;

                                    // Saved only for a payment with a positive IdPaiement. The
                                    // call receives the database and adresseip passed down from
                                    // the entry point, and adresseip may still be null.
                                    if (pmt.IdPaiement > 0)
                                        pmt.UpdateTransactionIdGlobalPaymentEtNomCarteTerminal(database, adresseip);
                                }
                                break;
                            }
                            else
                            {
                                foreach (TRANSACTIONLIST.Transaction PMT in transactionList.transaction)
                                {
                                    if (PMT.payment_method != null && !string.IsNullOrWhiteSpace(PMT.payment_method.message))
                                    {
                                        result = PMT.payment_method.message;
                                    }
                                }

                                if (string.IsNullOrWhiteSpace(result))
                                {
                                    result = transactionList.status;
                                }

                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return isAnglais == true ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                    }
                    
                }
                catch (Exception)
                {
                    return isAnglais==true? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use.": "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }

                // Same 45-second prompt as the desktop loop. Answering Yes sets the cancellation
                // text and breaks out, making it the return value.
                if(askQuestionToBreakLook && (DateTime.Now - promptingTime) > TimeSpan.FromSeconds(45))
				{
                    string sMsgBox = "Rensatix n'a reçue aucune réponse du terminal, désirez-vous annuler l'action en cours?";; 
                    if (isAnglais == true)
                        sMsgBox = "Rensatix has not received any response from the terminal. Do you want to cancel the current action?";
                    if ( MessageBox.Show(sMsgBox, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
					{
                        result = isAnglais==true ? "The operation was canceled by the user during execution." : "L'opération a été annulée par l'usager en cours";
                        break;
                    }
                }
                
            } while(true);
            
            // Empty on COMPLETED; otherwise the terminal's message, its status or the cancellation
            // text.
            return result;
        }
    }
}
