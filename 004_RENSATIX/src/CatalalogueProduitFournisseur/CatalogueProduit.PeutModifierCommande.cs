/*
 * Decides whether a supplier order can still be modified by asking that supplier's remote service.
 * A single static method branches on the supplier type, and each branch builds its own HttpClient,
 * calls its own endpoint and applies its own rule to turn the reply into true or false. Every
 * request blocks on the async result. Missing or non-positive identifiers return false before any
 * request is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        /// <summary>
        /// orderId is used by the prosol, grandeurflooring and default branches. referenceNo and
        /// externalId are used by fenvevio, and grandeurflooring prefers referenceNo when it is not
        /// blank. isEnglish only affects fenvevio.
        /// </summary>
        public static bool PeutModifierCommandeFournisseur(RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType type, 
                                                    int orderId, RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur cf, bool isEnglish,
                                                    string referenceNo = null, int? externalId = null)
        {
            bool result = false;
            if (type == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.prosol)
            {
                if (orderId <= 0) return result;
                HttpClient client = BuildHttpClient(cf.CleActivation);
                string uri = client.BaseAddress?.ToString() + "orderStatus?order_id=" + orderId;
                // Calling .Result blocks the calling thread until the response arrives.
                HttpResponseMessage response = client.GetAsync(uri).Result;
                if (response.IsSuccessStatusCode)
                {
                    CommandeResult jsonObject = response.Content.ReadAsAsync<CommandeResult>().Result;

                    if (jsonObject != null && jsonObject.data != null)
                    {
                        string status = jsonObject.data.status;
                        // A non-null cancelled_at overrides the reported status, so an order
                        // marked cancelled can never be edited, whatever its status field says.
                        if (jsonObject.data.cancelled_at != null) status = "cancelled";
                        // Only an unlisted status counts as editable. For example, "pending" gives
                        // true, while "open" gives false. If the response succeeds but data is
                        // null, control falls through to the final return false.
                        if (status == "open" || status == "cancelled" || status == "completed") result = false;
                        else result = true;
                        return result;
                    }
                }
            }
            else if (type == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
            {
                if (!externalId.HasValue || externalId.Value <= 0) return result;
                // Both values are required. For example, referenceNo "A12" or "0" returns false
                // even when externalId is valid.
                if (!int.TryParse(referenceNo, out int orderNoFenvevio) || orderNoFenvevio <= 0) return result;

                FenvevioContext fenvevio = new FenvevioContext(cf.GetCompagnie, null, cf);
                HttpClient client = BuildHttpClientFenvevio(fenvevio, isEnglish);
                FenvevioModifyCapabilitiesResponseDto response = GetFenvevioModifyCapabilities(client, isEnglish, orderNoFenvevio);
                if (response == null) return result;
                // externalId identifies one line item inside the order numbered by referenceNo. A
                // missing match leaves item null.
                FenvevioModifyCapabilityItemDto item = response.items.FirstOrDefault(i => i.web_order_item_id == externalId.Value);

                // The item must be flagged editable and have no locked quantity. For example,
                // can_be_edited true with quantity_non_editable 2 gives false.
                result = item != null && item.can_be_edited && item.quantity_non_editable == 0;

                return result;
            }
            else if (type == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.grandeurflooring)
            {
                if (orderId <= 0) return false;

                // Get NetSuite configuration for Grandeur Flooring
                RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur config = GetGrandeurFlooringConfiguration(cf.GetCompagnie);
                if (config == null)
                {
                    return false;
                }

                if (!TryParseGrandeurCredentials(config,
                    out string consumerKey,
                    out string consumerSecret,
                    out string tokenId,
                    out string tokenSecret,
                    out string accountId,
                    out bool hasSoftwareProxyVar,
                    out string customScriptExecuteVar))
                {
                    return false;
                }

                // With referenceNo null and orderId 42, the request goes to "salesOrder/42". A
                // non-blank referenceNo is URL-escaped instead.
                string lookupIdentifier = !string.IsNullOrWhiteSpace(referenceNo) ? referenceNo : orderId.ToString();

                using (HttpClient client = BuildHttpClientGrandeurFlooring(consumerKey, hasSoftwareProxyVar))
                {
                    string baseUrl = client.BaseAddress?.ToString();
                    string resource = baseUrl + "salesOrder/" + Uri.EscapeDataString(lookupIdentifier);
                    // The signer receives the query parameters separately from the resource URL.
                    // This dictionary and the query string in finalUrl must stay identical, or the
                    // signed request will differ from the one sent.
                    var queryParams = new Dictionary<string, string>
                    {
                        { "fields", "id,orderstatus" }
                    };

                    string finalUrl = resource + "?fields=id,orderstatus";
                    string oauthHeader = GenerateNetSuiteOAuthHeader(
                        "GET",
                        resource,
                        consumerKey,
                        consumerSecret,
                        tokenId,
                        tokenSecret,
                        accountId,
                        queryParams);

                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, finalUrl);
                    request.Headers.TryAddWithoutValidation("Authorization", oauthHeader);

                    try
                    {
                        HttpResponseMessage response = client.SendAsync(request).Result;
                        if (!response.IsSuccessStatusCode)
                        {
                            return false;
                        }

                        string body = response.Content.ReadAsStringAsync().Result;
                        // The body is parsed dynamically because orderStatus may come back either
                        // as an object or as a plain value.
                        dynamic json = JsonConvert.DeserializeObject<object>(body);

                        if (json != null)
                        {
                            string orderStatus = string.Empty;
                            // First try orderStatus.id for the object form, then the value itself.
                            // A shape that fits neither is swallowed and leaves orderStatus empty,
                            // which yields false.
                            if (json.orderStatus != null)
                            {
                                try
                                {
                                    orderStatus = (string)json.orderStatus.id;
                                }
                                catch
                                {
                                }
                                if (string.IsNullOrEmpty(orderStatus))
                                {
                                    try
                                    {
                                        orderStatus = (string)json.orderStatus;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                            // NetSuite: A = Pending Approval
                            result = string.Equals(orderStatus, "A", StringComparison.OrdinalIgnoreCase);
                        }
                    }
                    catch
                    {
                        // Any exception from sending, reading or parsing counts as not modifiable.
                        result = false;
                    }
                }
            }
            else
            {
                // Unlike the other branches, this one sends the request without checking orderId
                // first.
                HttpClient client = BuildHttpClientRensatix(cf.CleActivation);
                string uri = client.BaseAddress?.ToString() + "TransactionFournisseurNonFactureOuAnnule?fournisseur=" + cf.GetCompagnie + "&idtransaction=" + orderId;
                HttpResponseMessage response = client.GetAsync(uri).Result;
                if (response.IsSuccessStatusCode)
                {
                    // A 204 No Content reply means the transaction is not modifiable. Any other
                    // success code means it is. A non-success reply leaves result false.
                    if (response.StatusCode == System.Net.HttpStatusCode.NoContent)
                        result = false;
                    else
                        result = true;
                }
            }

            // Reached when a prosol request fails or returns no data, and after the
            // grandeurflooring and default branches.
            return result;
        }
    }
}
