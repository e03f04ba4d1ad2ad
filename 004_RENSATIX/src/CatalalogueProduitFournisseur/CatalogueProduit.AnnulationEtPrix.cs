/*
 * Cancels supplier orders and reads supplier product costs, with the steps chosen by
 * FournisseurType. For prosol it calls a REST client from BuildHttpClient; for grandeurflooring it
 * sends a signed DELETE through BuildHttpClientGrandeurFlooring; other lookups go through
 * BuildHttpClientRensatix or GetLstProduitsFournisseur. CancelOrderWeb returns a bool and puts a
 * bilingual message in an out parameter, and its overload that takes a database and address only
 * changes where the grandeurflooring configuration is read. CancelOrder does the same cancellation
 * work but shows its messages in MessageBox dialogs. The cost methods return a Product, or null
 * when nothing is found. Every HTTP call made here blocks on .Result until the response arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net;


using Newtonsoft.Json;
using System.Windows.Forms;
using System.Net.Http.Headers;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur;
using static RENSATIX.Entites.Transaction;
using System.Xml.Serialization;
using RENSATIX.Entites;
using System.CodeDom;
using static RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit;

using static RENSATIX.Entites.Transaction.Detail;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        /// <summary>
        /// Returns true when the supplier accepts the cancellation, or when prosol reports only
        /// already_cancelled. Otherwise it returns false and leaves a message in errorMessage, in
        /// English when isAnglais is true and in French otherwise. Any type other than
        /// grandeurflooring and prosol returns false with an empty message.
        /// </summary>
        public static bool CancelOrderWeb(FournisseurType type, int orderid, CatalogueFournisseur cf, bool isAnglais, out string errorMessage, string referenceNo = null)

        {
            // Starting empty means every success path, and every unsupported type, hands back an
            // empty message rather than an unassigned one.
            errorMessage = string.Empty;

            if (type == FournisseurType.grandeurflooring)
            {
                // The configuration is looked up from the company alone; the overload below looks
                // it up with an explicit database and address instead.
                var gfConfig = GetGrandeurFlooringConfiguration(cf.GetCompagnie);
                if (gfConfig == null)
                {
                    errorMessage = isAnglais
                        ? "Grandeur Flooring not configured."
                        : "Grandeur Flooring non configuré.";
                    return false;
                }

                // A configuration that exists but whose credentials cannot be parsed gets its own
                // message, so the caller can tell a missing setup from an incomplete one.
                if (!TryParseGrandeurCredentials(gfConfig,
                        out string consumerKey, out string consumerSecret,
                        out string tokenId, out string tokenSecret,
                        out string realm, out bool useSandbox,
                        out string restletUrl))
                {
                    errorMessage = isAnglais
                        ? "Grandeur Flooring credentials are not configured."
                        : "Identifiants Grandeur Flooring non configurés.";
                    return false;
                }

                // The order is addressed by the caller's reference when one is given, and
                // otherwise by the numeric id. For example, referenceNo "SO 12" wins over orderid
                // 40, while a null or blank referenceNo gives the ticket "40".
                string ticket = !string.IsNullOrWhiteSpace(referenceNo) ? referenceNo : orderid.ToString();

                // The using block disposes this client when the method returns from inside it.
                using (var client = BuildHttpClientGrandeurFlooring(consumerKey, useSandbox))
                {
                    // The ticket is escaped so spaces or slashes cannot break the path; "SO 12"
                    // becomes "salesOrder/SO%2012". A null BaseAddress gives null, which the
                    // concatenation treats as empty.
                    string url = client.BaseAddress?.ToString() + "salesOrder/" + Uri.EscapeDataString(ticket);
                    // The header is built from the same verb and the same url string that the
                    // request below uses, so changing one without the other would make them
                    // disagree.
                    string authHeader = GenerateNetSuiteOAuthHeader(
                        "DELETE", url, consumerKey, consumerSecret,
                        tokenId, tokenSecret, realm);

                    var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Delete, url);
                    // TryAddWithoutValidation is used so the prebuilt header value is added as it
                    // stands, without the typed header parser.
                    request.Headers.TryAddWithoutValidation("Authorization", authHeader);

                    try
                    {
                        // Blocking on .Result wraps any failure in an AggregateException, which
                        // the catch below unwraps.
                        HttpResponseMessage response = client.SendAsync(request).Result;
                        if (response.IsSuccessStatusCode)
                            return true;

                        // The raw response body, when it is not blank, is appended after the
                        // status line so the supplier's own explanation reaches the user.
                        string body = response.Content.ReadAsStringAsync().Result;
                        errorMessage = isAnglais
                            ? "Unable to cancel this Grandeur Flooring order (HTTP " + ((int)response.StatusCode) + "). Please contact the supplier directly."
                            : "Impossible d'annuler cette commande Grandeur Flooring (HTTP " + ((int)response.StatusCode) + "). Veuillez communiquer directement avec le fournisseur.";
                        if (!string.IsNullOrWhiteSpace(body))
                            errorMessage += Environment.NewLine + body;
                        return false;
                    }
                    catch (Exception ex)
                    {
                        // When the exception is an AggregateException with an inner exception, the
                        // inner message is shown, because the outer one carries no detail about
                        // the network failure itself.
                        errorMessage = (isAnglais ? "Network error: " : "Erreur réseau : ")
                            + ((ex is AggregateException && ((AggregateException)ex).InnerException != null)
                                ? ((AggregateException)ex).InnerException.Message
                                : ex.Message);
                        return false;
                    }
                }
            }


            if (type == FournisseurType.prosol)
            {
                HttpClient client = BuildHttpClient(cf.CleActivation);
                // The cancel URL is the client's base address followed by
                // customerPurchaseOrder/{orderid}/cancel; referenceNo is not used for this
                // supplier.
                string postUrl = client.BaseAddress + $"customerPurchaseOrder/{orderid}/cancel";

                HttpResponseMessage response;
                try
                {
                    // The cancellation is a PUT with no body; only the URL identifies the order.
                    response = client.PutAsync(postUrl, null).Result;
                }
                catch (Exception ex)
                {
                    errorMessage = (isAnglais ? "Network error: " : "Erreur réseau : ")
                        + ((ex is AggregateException && ((AggregateException)ex).InnerException != null)
                            ? ((AggregateException)ex).InnerException.Message
                            : ex.Message);
                    return false;
                }

                // Any 2xx status counts as a successful cancellation without reading the body.
                if (response.IsSuccessStatusCode)
                {
                    return true;
                }

                RootError? result = null;
                try
                {
                    // The body of a failed call is read as a RootError; if it cannot be read this
                    // way, the catch below leaves result null.
                    result = response.Content.ReadAsAsync<RootError?>().Result;
                }
                catch (Exception)
                {
                    // A body that cannot be read as an error object leaves result null, so only
                    // the HTTP status is reported.
                }
                // Only a parsed error object with at least one code goes down the code path;
                // anything else falls to the generic message with the HTTP status.
                if (result != null && result.errors != null && result.errors.code != null && result.errors.code.Length > 0)
                {
                    string error = string.Empty;
                    // already_cancelled codes are ignored and the last other code wins. For
                    // ["not_draft", "wrong_customer"] error ends as "wrong_customer"; for
                    // ["already_cancelled"] it stays empty. The check lowercases the code, but the
                    // switch below compares it as received.
                    result.errors.code.ToList().ForEach(s =>
                    {
                        if (s.ToLower() != "already_cancelled")
                        {
                            error = s;
                        }
                    });

                    // An empty error here means every code was already_cancelled, so the order is
                    // already in the state the caller wanted and the method returns true.
                    if (!string.IsNullOrEmpty(error))
                    {
                        switch (error)
                        {

                            case "already_assigned":
                                // already_assigned is reported with the same message as not_draft.
                                goto case "not_draft";
                            case "not_draft":
                                {
                                    errorMessage = isAnglais ? "It is not possible to update this order as it is being processed, please contact the supplier directly" : "Il est impossible de mettre à jour cette commande car elle est en traitement, veuillez communiquer directement avec le fournisseur";

                                    break;
                                }


                            case "wrong_customer":
                                {
                                    errorMessage = isAnglais ? "It is not possible to update this order because you do not appear to be the customer, please contact the supplier directly" : "Il est impossible de mettre à jour cette commande car vous ne semblez pas être le client, veuillez communiquer directement avec le fournisseur";

                                    break;
                                }
                            default:
                                // A code with no prepared message is passed through unchanged as
                                // the message.
                                errorMessage = error;
                                break;
                        }

                        return false;
                    }
                    else
                    {
                        return true;
                    }

                }
                else

                {
                    // This message is used when the body gave no usable error codes, and it
                    // includes the numeric HTTP status.
                    errorMessage = isAnglais ? $"It is not possible to re-synchronize this order as it is being processed by the supplier (HTTP {(int)response.StatusCode}). Please contact the supplier directly." : $"Il est impossible de resynchroniser cette commande car elle est en cours de traitement chez le fournisseur (HTTP {(int)response.StatusCode}). Veuillez communiquer directement avec le fournisseur.";

                    return false;

                }
            }

            return false;
        }



        /// <summary>
        /// Handles grandeurflooring with a configuration read from the given database and address,
        /// then sends the same signed DELETE as the first overload. Every other type is passed to
        /// the first overload, which sets errorMessage on those paths.
        /// </summary>
        public static bool CancelOrderWeb(FournisseurType type, int orderid, CatalogueFournisseur cf, bool isAnglais, out string errorMessage, string referenceNo, string database, string adresseIP)
        {
            if (type == FournisseurType.grandeurflooring)
            {
                // The message is only cleared in this branch because the delegating call at the
                // end assigns it for the other types.
                errorMessage = string.Empty;

                // Unlike the first overload, the configuration lookup receives the database and
                // address, so it can read a store chosen by the caller.
                var gfConfig = GetGrandeurFlooringConfiguration(cf.GetCompagnie, database, adresseIP);
                if (gfConfig == null)
                {
                    errorMessage = isAnglais
                        ? "Grandeur Flooring not configured."
                        : "Grandeur Flooring non configuré.";
                    return false;
                }

                if (!TryParseGrandeurCredentials(gfConfig,
                        out string consumerKey, out string consumerSecret,
                        out string tokenId, out string tokenSecret,
                        out string realm, out bool useSandbox,
                        out string restletUrl))
                {
                    errorMessage = isAnglais
                        ? "Grandeur Flooring credentials are not configured."
                        : "Identifiants Grandeur Flooring non configurés.";
                    return false;
                }

                // Same rule as in the first overload: a non-blank referenceNo is used as the
                // ticket, otherwise the numeric order id.
                string ticket = !string.IsNullOrWhiteSpace(referenceNo)
                    ? referenceNo
                    : orderid.ToString();

                using (var client = BuildHttpClientGrandeurFlooring(consumerKey, useSandbox))
                {
                    string url = client.BaseAddress?.ToString()
                                 + "salesOrder/"
                                 + Uri.EscapeDataString(ticket);

                    // Verb and URL passed here must match the HttpRequestMessage built just below.
                    string authHeader = GenerateNetSuiteOAuthHeader(
                        "DELETE", url,
                        consumerKey, consumerSecret,
                        tokenId, tokenSecret, realm);

                    var request = new System.Net.Http.HttpRequestMessage(
                        System.Net.Http.HttpMethod.Delete, url);
                    request.Headers.TryAddWithoutValidation("Authorization", authHeader);

                    try
                    {
                        HttpResponseMessage response = client.SendAsync(request).Result;

                        if (response.IsSuccessStatusCode)
                            return true;

                        string body = response.Content.ReadAsStringAsync().Result;
                        errorMessage = isAnglais
                            ? "Unable to cancel this Grandeur Flooring order (HTTP "
                              + ((int)response.StatusCode)
                              + "). Please contact the supplier directly."
                            : "Impossible d'annuler cette commande Grandeur Flooring (HTTP "
                              + ((int)response.StatusCode)
                              + "). Veuillez communiquer directement avec le fournisseur.";
                        if (!string.IsNullOrWhiteSpace(body))
                            errorMessage += Environment.NewLine + body;
                        return false;
                    }
                    catch (Exception ex)
                    {
                        // The inner exception of an AggregateException from .Result is reported
                        // when present, otherwise the exception's own message.
                        errorMessage = (isAnglais
                            ? "Network error: "
                            : "Erreur réseau : ")
                            + ((ex is AggregateException && ((AggregateException)ex).InnerException != null)
                                ? ((AggregateException)ex).InnerException.Message
                                : ex.Message);
                        return false;
                    }
                }
            }

            // For grandeurflooring this line is never reached, because that branch returns on
            // every path; for prosol it reuses the first overload unchanged.
            return CancelOrderWeb(type, orderid, cf, isAnglais, out errorMessage, referenceNo);
        }

        /// <summary>
        /// Works like CancelOrderWeb but shows its messages in MessageBox dialogs and reads the
        /// language from Langue.IsAnglais(). It returns true on success or when prosol reports only
        /// already_cancelled, and false otherwise.
        /// </summary>
        public static bool CancelOrder(FournisseurType type, int orderid, CatalogueFournisseur cf, string referenceNo = null)
        {
            // This local is never returned; messages go straight to dialogs in this method.
            string errorMessage = string.Empty;

            if (type == FournisseurType.prosol)
            {
                HttpClient client = BuildHttpClient(cf.CleActivation);
                string postUrl = client.BaseAddress + $"customerPurchaseOrder/{orderid}/cancel";

                HttpResponseMessage response;
                try
                {
                    response = client.PutAsync(postUrl, null).Result;
                }
                catch (Exception ex)
                {
                    string errDetail = (ex is AggregateException && ((AggregateException)ex).InnerException != null)
                        ? ((AggregateException)ex).InnerException.Message
                        : ex.Message;
                    // The dialog text unwraps an AggregateException the same way as
                    // CancelOrderWeb.
                    MessageBox.Show((Langue.IsAnglais() ? "Network error: " : "Erreur réseau : ") + errDetail, "Attention");
                    return false;
                }

                if (response.IsSuccessStatusCode)
                {
                    return true;
                }

                RootError? result = null;
                try
                {
                    // A body that cannot be read as RootError leaves result null and leads to
                    // false without any dialog.
                    result = response.Content.ReadAsAsync<RootError?>().Result;
                }
                catch (Exception)
                {
                    // A body that cannot be read as an error object leaves result null.
                }
                if (result != null && result.errors != null && result.errors.code != null && result.errors.code.Length > 0)
                {
                    string error = string.Empty;
                    result.errors.code.ToList().ForEach(s =>
                    {
                        // As in CancelOrderWeb, already_cancelled codes are skipped and the last
                        // remaining code decides which dialog appears.
                        if (s.ToLower() != "already_cancelled") error = s;
                    });

                    if (!string.IsNullOrEmpty(error))
                    {
                        switch (error)
                        {
                            case "already_assigned":
                                // goto case jumps to the not_draft block even though that block
                                // comes after wrong_customer in this switch.
                                goto case "not_draft";
                            case "wrong_customer":
                                {
                                    string msgError = Langue.IsAnglais() ? "It is not possible to update this order because you do not appear to be the customer, please contact the supplier directly" : "Il est impossible de mettre à jour cette commande car vous ne semblez pas être le client, veuillez communiquer directement avec le fournisseur";

                                    MessageBox.Show(msgError, "Attention");

                                    break;
                                }
                            case "not_draft":
                                {
                                    string msgError = Langue.IsAnglais() ? "It is not possible to update this order as it is being processed, please contact the supplier directly" : "Il est impossible de mettre à jour cette commande car elle est en traitement, veuillez communiquer directement avec le fournisseur";

                                    MessageBox.Show(msgError, "Attention");

                                    break;
                                }
                        }

                        return false;
                    }
                    else
                    {
                        return true;
                    }

                }

                // A failed status with no readable error codes returns false without showing a
                // dialog.
                return false;

            }
            else
            {
                if (type == FournisseurType.grandeurflooring)
                {
                    var gfConfig = GetGrandeurFlooringConfiguration(cf.GetCompagnie);
                    // A missing configuration or unparsable credentials return false silently
                    // here, unlike CancelOrderWeb, which reports them.
                    if (gfConfig == null)
                        return false;

                    if (!TryParseGrandeurCredentials(gfConfig,
                            out string consumerKey, out string consumerSecret,
                            out string tokenId, out string tokenSecret,
                            out string realm, out bool useSandbox,
                            out string restletUrl))
                    {
                        return false;
                    }

                    string ticket = !string.IsNullOrWhiteSpace(referenceNo)
                        ? referenceNo
                        : orderid.ToString();

                    using (var client = BuildHttpClientGrandeurFlooring(consumerKey, useSandbox))
                    {
                        string url = client.BaseAddress?.ToString()
                                     + "salesOrder/"
                                     + Uri.EscapeDataString(ticket);

                        string authHeader = GenerateNetSuiteOAuthHeader(
                            "DELETE", url,
                            consumerKey, consumerSecret,
                            tokenId, tokenSecret, realm);

                        var request = new System.Net.Http.HttpRequestMessage(
                            System.Net.Http.HttpMethod.Delete, url);
                        request.Headers.TryAddWithoutValidation("Authorization", authHeader);

                        try
                        {
                            HttpResponseMessage response = client.SendAsync(request).Result;
                            if (response.IsSuccessStatusCode)
                                return true;

                            string body = response.Content.ReadAsStringAsync().Result;
                            // The dialog text is the HTTP status line followed by the raw response
                            // body, even when the body is empty.
                            string msgErreur = Langue.IsAnglais()
                                ? "Unable to cancel this Grandeur Flooring order (HTTP "
                                  + ((int)response.StatusCode) + ").\r\n"
                                  + "Please contact the supplier directly.\r\n\r\n" + body
                                : "Impossible d'annuler cette commande Grandeur Flooring (HTTP "
                                  + ((int)response.StatusCode) + ").\r\n"
                                  + "Veuillez communiquer directement avec le fournisseur.\r\n\r\n" + body;
                            // Rejections are shown with a warning icon and network failures with
                            // an error icon, both under the same caption.
                            MessageBox.Show(msgErreur, "Grandeur Flooring",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        catch (Exception ex)
                        {
                            string errDetail = (ex is AggregateException && ((AggregateException)ex).InnerException != null)
                                ? ((AggregateException)ex).InnerException.Message
                                : ex.Message;
                            MessageBox.Show(
                                (Langue.IsAnglais() ? "Network error: " : "Erreur réseau : ") + errDetail,
                                "Grandeur Flooring",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }

                // Types other than prosol and grandeurflooring are not cancelled and return false
                // without a dialog.
                return false;
            }
        }



        #region Rensatix
        /// <summary>
        /// Fetches the detail lines of a transaction from the service behind
        /// BuildHttpClientRensatix, passing fournisseur and idtransaction as query parameters. A
        /// failed status returns an empty list rather than null.
        /// </summary>
        public static List<Detail> GetLstDetailTransactionParIdTransaction(string fournisseur, string cleactivation, int idtransaction)
        {
            HttpClient client = BuildHttpClientRensatix(cleactivation);
            // fournisseur is appended to the query as given, without URL encoding.
            string gUrl = client.BaseAddress + $"GetLstDetailTransactionParIdTransaction?fournisseur=" + fournisseur + "&idtransaction=" + idtransaction.ToString();
            HttpResponseMessage response = client.GetAsync(gUrl).Result;

            List<Detail> lstDetailsTransaction = new List<Detail>();

            if (response.IsSuccessStatusCode)
            {
                lstDetailsTransaction = response.Content.ReadAsAsync<List<Detail>?>().Result;
            }

            return lstDetailsTransaction;
        }


        /// <summary>
        /// Fetches the client orders recorded with the supplier for a transaction, with the same
        /// URL pattern and empty-list fallback as the method above.
        /// </summary>
        public static List<CommandeClient> GetLstCommandeClientChezLeFournisseur(string fournisseur, string cleactivation, int idtransaction)
        {
            HttpClient client = BuildHttpClientRensatix(cleactivation);
            string gUrl = client.BaseAddress + $"GetLstCommandeClientChezLeFournisseur?fournisseur=" + fournisseur + "&idtransaction=" + idtransaction.ToString();
            HttpResponseMessage response = client.GetAsync(gUrl).Result;

            List<CommandeClient> lstDetailsTransaction = new List<CommandeClient>();

            if (response.IsSuccessStatusCode)
            {
                lstDetailsTransaction = response.Content.ReadAsAsync<List<CommandeClient>?>().Result;
            }

            return lstDetailsTransaction;
        }


        /// <summary>
        /// Returns the cost of one product for the given supplier type, or null when the supplier
        /// returns nothing. prosol and the generic path look the product up by idproduit; Lumen
        /// suppliers need sku and are skipped when it is blank.
        /// </summary>
        public static Product GetCoutProduitFournisseur(FournisseurType type, int idproduit, string cleactivation, string compagnie, bool isEnglish, string sku = null,
            string usernameFournisseur = null, string passwordFournisseur = null, string numeroClientFournisseur = null)
        {
            Product coutProduit = null;

            if (type == FournisseurType.prosol)
            {
                // Only the first entry of the first row of the pricing array is read; a null array
                // or an empty first row leaves coutProduit null.
                Pricing[][] pricing = GetPricingProduitProsol(idproduit, cleactivation);
                if (pricing != null && pricing.Length > 0 && pricing[0].Length > 0)
                {
                    coutProduit = new Product();
                    // The price per measure is preferred when present; for example, a
                    // price_by_measure_decimal of 3.25 is used even if price_decimal is 65.
                    if (pricing[0][0].price_by_measure_decimal != null)
                        coutProduit.Cout = Convert.ToDecimal(pricing[0][0].price_by_measure_decimal);
                    else
                        coutProduit.Cout = Convert.ToDecimal(pricing[0][0].price_decimal);

                    // With a pricing unit, the four French and English unit codes and descriptions
                    // are derived from it through the Product helpers, so all five unit fields
                    // stay consistent.
                    if (pricing[0][0].pricing_measure_unit != null)
                    {
                        coutProduit.UniteMesure = Convert.ToString(pricing[0][0].pricing_measure_unit);
                        coutProduit.CodeUmFr = coutProduit.CodeUmFRProsol(coutProduit.UniteMesure);
                        coutProduit.CodeUmAn = coutProduit.CodeUmENProsol(coutProduit.UniteMesure);
                        coutProduit.UmDescriptionFr = coutProduit.DescriptionUmFRProsol(coutProduit.UniteMesure);
                        coutProduit.UmDescriptionAn = coutProduit.DescriptionUmENProsol(coutProduit.UniteMesure);
                    }

                    else
                    {
                        // Without a pricing unit, the product is priced per unit, with matching
                        // French and English codes and descriptions.
                        coutProduit.UniteMesure = "EA";
                        coutProduit.CodeUmFr = "CH";
                        coutProduit.CodeUmAn = "EACH";
                        coutProduit.UmDescriptionFr = "CHAQUE";
                        coutProduit.UmDescriptionAn = "EACH";
                    }

                }

            }
            else if (CatalogueFournisseur.FournisseurLumen(type))
            {
                if (!string.IsNullOrWhiteSpace(sku))
                {
                    // Lumen suppliers are priced from their product search by SKU with the
                    // supplier account credentials, not from idproduit.
                    coutProduit = GetPricingProduitLumen(sku, usernameFournisseur, passwordFournisseur, numeroClientFournisseur, isEnglish, type);
                }


            }
            else
            {
                if (type == FournisseurType.grandeurflooring)
                {
                    // grandeurflooring cannot be priced by product id here;
                    // GetCoutProduitFournisseurParSku prices it by SKU instead.
                    return null;
                }

                // The compagnie value is sent as the fournisseur query parameter, and an empty SKU
                // is sent so the lookup relies on idproduit.
                coutProduit = GetPricingProduitFournisseur(idproduit, cleactivation, compagnie, string.Empty);

                // For tapisbeaver the MSRP returned by the service is cleared to zero.
                if (type == FournisseurType.tapisbeaver && coutProduit != null)
                    coutProduit.MSRP = 0;
            }


            return coutProduit;
        }








        /// <summary>
        /// Returns the supplier product, with cost, for a SKU, or null when it is not found. Each
        /// branch finds the product its own way: prosol and Lumen through a product list, fenvevio
        /// through its own context, grandeurflooring through an inventory item, and all others
        /// through the generic product list.
        /// </summary>
        public static Product GetCoutProduitFournisseurParSku(FournisseurType type, string sku, string cleactivation, string compagnie, bool isEnglish
            , string usernameFournisseur = null, string passwordFournisseur = null
            , string numeroClientFournisseur = null
            , string database = null, string address = null)
        {
            // The context is created for every call but only the fenvevio branch uses it.
            DBContext ctx = new DBContext(database, address);
            Product coutProduit = null;

            if (type == FournisseurType.prosol)
            {
                // The SKU search comes first because the prosol pricing call needs the numeric
                // product id, which is taken from the first match.
                List<Product> lstProduit = GetLstProduitsFournisseur(type, sku, string.Empty, 0, cleactivation, 0, string.Empty, isEnglish, null, null, null, null, database, address);

                if (lstProduit.Count <= 0)
                    return coutProduit;

                coutProduit = lstProduit[0];

                // The price and units found here overwrite the fields of the product taken from
                // the list; when no pricing comes back, the product is returned with its listing
                // values.
                Pricing[][] pricing = GetPricingProduitProsol(coutProduit.IdProduit, cleactivation);
                if (pricing != null && pricing.Length > 0 && pricing[0].Length > 0)
                {

                    if (pricing[0][0].price_by_measure_decimal != null)
                        coutProduit.Cout = Convert.ToDecimal(pricing[0][0].price_by_measure_decimal);
                    else
                        coutProduit.Cout = Convert.ToDecimal(pricing[0][0].price_decimal);

                    if (pricing[0][0].pricing_measure_unit != null)
                    {
                        coutProduit.UniteMesure = Convert.ToString(pricing[0][0].pricing_measure_unit);
                        coutProduit.CodeUmFr = coutProduit.CodeUmFRProsol(coutProduit.UniteMesure);
                        coutProduit.CodeUmAn = coutProduit.CodeUmENProsol(coutProduit.UniteMesure);
                        coutProduit.UmDescriptionFr = coutProduit.DescriptionUmFRProsol(coutProduit.UniteMesure);
                        coutProduit.UmDescriptionAn = coutProduit.DescriptionUmENProsol(coutProduit.UniteMesure);
                    }

                    else
                    {
                        coutProduit.UniteMesure = "EA";
                        coutProduit.CodeUmFr = "CH";
                        coutProduit.CodeUmAn = "EACH";
                        coutProduit.UmDescriptionFr = "CHAQUE";
                        coutProduit.UmDescriptionAn = "EACH";
                    }

                }

            }
            else if (CatalogueFournisseur.FournisseurLumen(type))
            {
                // Lumen suppliers take their SKU as a one-element code list as well as the sku
                // argument, and the first product returned carries the cost.
                List<string> codeList = new List<string>() { sku };

                List<Product> lstProduit = CatalogueProduit.GetLstProduitsFournisseur(type, sku, string.Empty, 0, cleactivation, 0, compagnie, isEnglish, codeList, usernameFournisseur, passwordFournisseur, numeroClientFournisseur, database, address);

                if (lstProduit.Count <= 0)
                    return coutProduit;

                coutProduit = lstProduit[0];
            }
            else if (type == FournisseurType.fenvevio)
            {
                // The fenvevio context is built from the company and the database context so it
                // can read that company's supplier catalogue configuration.
                FenvevioContext ctxFenvevio = new(compagnie, ctx);
                if (ctxFenvevio.CatalogueFournisseur == null)
                {
                    // A company without a Fenvevio catalogue configuration gets no product.
                    return null;
                }


                // A SKU not found at fenvevio returns null rather than an empty Product.
                FenvevioProduct p = GetProduitFenvevioParSku(ctxFenvevio, isEnglish, sku);

                if (p == null) return null;


                // A new Product is filled from the supplier record; the same productCode serves as
                // both product codes and the same description fills both titles.
                coutProduit = new Product();
                
                coutProduit.CodeProduit = p.productCode;
                coutProduit.CodeProduitCompagnie = p.productCode;
                
                coutProduit.TitleFr = p.description;
                coutProduit.TitleAn = p.description;
                coutProduit.Discontinue = p.discontinued;

                if (p.price != null)
                {
                    coutProduit.Cout = p.price.purchasePrice;
                    coutProduit.MSRP = p.price.msrp;
                    // Unité du prix : si vide, utiliser l'unité physique du produit.
                    coutProduit.UniteMesure = string.IsNullOrWhiteSpace(p.price.priceUnit) ? (p.unitMeasure ?? "PCS") : p.price.priceUnit;
                }
                else
                {
                    // Without a price, cost and MSRP are left unset and only the unit is chosen,
                    // falling back to PCS when unitMeasure is blank.
                    coutProduit.UniteMesure = !string.IsNullOrWhiteSpace(p.unitMeasure) ? p.unitMeasure : "PCS";
                }

                // The French and English codes and descriptions are all derived from the one unit
                // chosen above.
                coutProduit.CodeUmFr = MapFenvevioUnitToFr(coutProduit.UniteMesure);
                coutProduit.CodeUmAn = MapFenvevioUnitToEn(coutProduit.UniteMesure);
                coutProduit.UmDescriptionFr = MapFenvevioUnitDescFr(coutProduit.UniteMesure);
                coutProduit.UmDescriptionAn = MapFenvevioUnitDescEn(coutProduit.UniteMesure);
                // CodeUM must be set after the language-specific codes because it copies one of
                // them, and TypeMesure is derived from CodeUM just after.
                coutProduit.CodeUM = isEnglish ? coutProduit.CodeUmAn : coutProduit.CodeUmFr;
                coutProduit.TypeMesure = Product.GetTypeParCodeUM(coutProduit.CodeUM);

                // Packaging → quantités et poids.
                // QteTotal : en SQFT → couverture par CART si l'unité de vente est CART, sinon par unité.
                // NbreUnite : qtyByCart.
                if (p.packaging != null)
                {
                    // Both spellings of square feet returned by Fenvevio count as square-foot
                    // units.
                    bool unitIsSqft = string.Equals(coutProduit.UniteMesure, "SQFT-PI2", StringComparison.OrdinalIgnoreCase)
                                   || string.Equals(coutProduit.UniteMesure, "SQFT", StringComparison.OrdinalIgnoreCase);
                    // The sales unit is CART only when the supplier sends a units block whose
                    // unitSales is CART, in any letter case.
                    bool uvIsCart   = p.units != null
                                      && string.Equals(p.units.unitSales, "CART", StringComparison.OrdinalIgnoreCase);

                    // Square-foot coverage is only filled when the priced unit is in square feet;
                    // other units leave QteTotal unchanged.
                    if (unitIsSqft)
                    {
                        // Coverage per cart is used when products sell by the cart, otherwise
                        // coverage per unit. For example, unitSales CART, sqftByCart 20 and
                        // sqftByUnit 2.5 give 20; with sqftByCart 0 they give 2.5.
                        if (uvIsCart && p.packaging.sqftByCart > 0)
                            coutProduit.QteTotal = p.packaging.sqftByCart;
                        else if (p.packaging.sqftByUnit > 0)
                            coutProduit.QteTotal = p.packaging.sqftByUnit;
                        // The display string is refreshed even when neither coverage value was
                        // positive.
                        coutProduit.QteTotalString = Methodes.DecimalToString(coutProduit.QteTotal);
                    }

                    if (p.packaging.qtyByCart > 0)
                    {
                        coutProduit.NbreUnite = p.packaging.qtyByCart;
                        coutProduit.NbreUniteString = Methodes.DecimalToString(coutProduit.NbreUnite);
                    }

                    // Boxes per pallet is pallet quantity divided by quantity per cart, and both
                    // must be positive; for example, 120 per pallet and 8 per cart give 15.
                    if (p.packaging.qtyByPallet > 0 && p.packaging.qtyByCart > 0)
                    {
                        coutProduit.NbreBoiteParPalette = p.packaging.qtyByPallet / p.packaging.qtyByCart;
                        coutProduit.NbreBoiteParPaletteString = Methodes.DecimalToString(coutProduit.NbreBoiteParPalette);
                    }

                    // A weight is only recorded when positive. Its text is the number from
                    // Methodes.DecimalToString followed by a space and the unit, or the number
                    // alone when weightUnit is blank.
                    if (p.packaging.weightPerUnitSales > 0)
                    {
                        coutProduit.Poids = p.packaging.weightPerUnitSales;
                        coutProduit.UniteMesurePoids = MapFenvevioWeightUnitToMesurePoid(p.packaging.weightUnit);
                        string weightUnitDisplay = !string.IsNullOrWhiteSpace(p.packaging.weightUnit) ? p.packaging.weightUnit : string.Empty;
                        coutProduit.PoidsToString = Methodes.DecimalToString(coutProduit.Poids) + (weightUnitDisplay.Length > 0 ? " " + weightUnitDisplay : string.Empty);
                    }
                }

                // Stock disponible
                if (p.quantities != null)
                {
                    // The available quantity is always copied, but its display string is only set
                    // when it is above zero.
                    coutProduit.QteDisponible = p.quantities.availableInventory;
                    if (coutProduit.QteDisponible > 0)
                        coutProduit.QteDisponibleToString = Methodes.DecimalToString(coutProduit.QteDisponible);
                }

                // Unité de vente (SQFT/CART)
                if (p.units != null && !string.IsNullOrWhiteSpace(p.units.unitSales))
                    coutProduit.UnitVentes = p.units.unitSales;

                // Unité physique (SQFT-PI2/PCS)
                if (!string.IsNullOrWhiteSpace(p.unitMeasure))
                    coutProduit.UniteMesurePhysique = p.unitMeasure;
            }
            else if (type == FournisseurType.grandeurflooring)
            {
                if (!string.IsNullOrWhiteSpace(sku))
                {
                    RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur gfCfPrice = GetGrandeurFlooringConfiguration(compagnie, database, address);
                    if (gfCfPrice != null && TryParseGrandeurCredentials(gfCfPrice,
                            out string gfKeyP, out string gfSecP, out string gfTidP,
                            out string gfTsP, out string gfRealmP, out bool gfSandboxP, out string gfUrlP))
                    {
                        // The inventory item is looked up with the parsed credentials and the SKU;
                        // a missing configuration, unparsable credentials or an unknown SKU all
                        // leave the result null.
                        NetSuiteInventoryItem? nsItem = GetNetSuiteInventoryItemBySku(gfKeyP, gfSecP, gfTidP, gfTsP, gfRealmP, gfSandboxP, sku);
                        if (nsItem != null)
                            coutProduit = MapNetSuiteItemToProduct(nsItem);
                    }
                }
            }
            else
            {
                // Other suppliers use the generic product search by SKU and keep its first match.
                List<Product> lstProduit = CatalogueProduit.GetLstProduitsFournisseur(type, sku, string.Empty, 0, cleactivation, 0, compagnie, isEnglish, database: database, address: address);

                if (lstProduit.Count <= 0)
                    return coutProduit;

                coutProduit = lstProduit[0];

                // As in GetCoutProduitFournisseur, tapisbeaver products are returned with MSRP set
                // to zero.
                if (type == FournisseurType.tapisbeaver)
                    coutProduit.MSRP = 0;
            }


            return coutProduit;
        }

        #endregion

        /// <summary>
        /// Reads the prosol pricing for one product id as a jagged array; a failed status returns
        /// null, and callers read only the entry at [0][0].
        /// </summary>
        public static Pricing[][] GetPricingProduitProsol(int idproduit, string cleactivation)
        {
            HttpClient client = BuildHttpClient(cleactivation);
            string gUrl = client.BaseAddress + $"productPricing?product_ids={idproduit}";
            HttpResponseMessage response = client.GetAsync(gUrl).Result;
            Pricing[][] data = null;
            if (response.IsSuccessStatusCode)
            {
                var responseTask = response.Content.ReadAsStringAsync();
                // The body is deserialized with Newtonsoft.Json into the jagged array rather than
                // through ReadAsAsync.
                data = Newtonsoft.Json.JsonConvert.DeserializeObject<Pricing[][]>(responseTask.Result);
            }
            return data;
        }


        /// <summary>
        /// Fetches one supplier product with its cost from the service behind
        /// BuildHttpClientRensatix; a failed status returns null.
        /// </summary>
        public static Product GetPricingProduitFournisseur(int idproduit, string cleactivation, string fournisseur, string sku)
        {
            HttpClient client = BuildHttpClientRensatix(cleactivation);
            // Only the SKU is URL-encoded here; fournisseur is appended as given.
            string gUrl = client.BaseAddress + $"GetProduitFournisseur?fournisseur=" + fournisseur + "&idproduit=" + idproduit.ToString() + "&sku=" + WebUtility.UrlEncode(sku);
            HttpResponseMessage response = client.GetAsync(gUrl).Result;

            Product coutProduit = null;
            if (response.IsSuccessStatusCode)
            {
                var responseTask = response.Content.ReadAsStringAsync();
                coutProduit = Newtonsoft.Json.JsonConvert.DeserializeObject<Product>(responseTask.Result);
            }
            return coutProduit;
        }

        /// <summary>
        /// Returns the first product found for a trimmed SKU from the Lumen product search, or null
        /// for a blank SKU or no match. No activation key, company, database or address is passed,
        /// only the supplier account credentials.
        /// </summary>
        public static Product GetPricingProduitLumen(string sku, string usernameFournisseur
            , string passwordFournisseur
            , string numeroClientFournisseur
            , bool isEnglish, FournisseurType type)
        {
            if (string.IsNullOrWhiteSpace(sku)) return null;

            List<Product> lstProduit = CatalogueProduit.GetLstProduitsFournisseur(type, sku.Trim(), string.Empty, 0, null, 0, null, isEnglish, null, usernameFournisseur, passwordFournisseur, numeroClientFournisseur, null, null);

            if (lstProduit == null || lstProduit.Count == 0) return null;

            return lstProduit[0];
        }

        /// <summary>
        /// Lists prosol products with at most 101 per request, optionally filtered by SKU, search
        /// words and category. page is zero-based on input and sent one-based to the supplier.
        /// </summary>
        public static Rootobject GetListingProduitProsol(string sku, string motscles, int page, string cleactivation, int categorie)
        {
            HttpClient client = BuildHttpClient(cleactivation);
            string gUrl = client.BaseAddress + $"products?limit=101";

            if (!string.IsNullOrWhiteSpace(sku))
                gUrl = gUrl + $"&filter[sku]={WebUtility.UrlEncode(sku)}";

            if (!string.IsNullOrWhiteSpace(motscles))
            {
                gUrl = gUrl + $"&search={WebUtility.UrlEncode(motscles)}";
                // With search words, page 0 sends no page parameter and page 2 sends page=3.
                if (page != 0) gUrl = gUrl + $"&page={page + 1}";
                if (categorie > 0)
                    gUrl = gUrl + $"&filter[product_category_id]={categorie}";
}
            else
            {
                if (categorie > 0)
                    gUrl = gUrl + $"&filter[product_category_id]={categorie}";

                // Without search words, the page is always sent, so page 0 becomes page=1.
                gUrl = gUrl + $"&page={(page + 1)}";
            }
            HttpResponseMessage response = client.GetAsync(gUrl).Result;
            Rootobject data = null;
            if (response.IsSuccessStatusCode)
            {
                // A failed status returns null instead of an empty listing.
                data = response.Content.ReadAsAsync<Rootobject?>().Result;
            }
            return data;
        }



    }

}
