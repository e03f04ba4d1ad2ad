/*
 * Looks up the current status of one supplier order over HTTP and returns it as display text,
 * picking the protocol from the supplier type. GetStatutCommande branches on that type: one
 * supplier is queried by numeric order id, one by order reference, one by a sales-order record
 * signed with an OAuth header, and every other type goes to a central service that returns the
 * status text itself. The first three branches turn the remote value into a label through a
 * per-supplier mapping helper that takes the language flag. All HTTP calls block on .Result, and
 * unsuccessful responses mostly leave the result empty instead of throwing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace RENSATIX.CatalalogueProduitFournisseur

{
    public partial class CatalogueProduit
    {
        /// <summary>
        /// The type picks the branch. orderid is used by every branch except the reference-based
        /// one, which uses referenceNo instead and hands dbContext to its context object. isAnglais
        /// picks the label language.
        /// </summary>
        public static string GetStatutCommande(RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType type, int orderid, RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur cf, bool isAnglais, string referenceNo = null, DBContext dbContext = null)
        {
            // Any branch that never assigns this returns an empty string, which callers see as
            // status unknown.
            string statut = string.Empty;

            if (type == global::RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.prosol)
            {
                HttpClient httpClient = BuildHttpClient(cf.CleActivation);

                // The base address is joined as plain text, so it must end with its separator; for
                // order 42 the suffix is orderStatus?order_id=42.
                string url = httpClient.BaseAddress?.ToString() + "orderStatus?order_id=" + orderid.ToString();
                var response = httpClient.GetAsync(url).Result;

                if (response.IsSuccessStatusCode == true)
                {
                    CommandeResult commandeResult = null;
                    // A body that cannot be read as CommandeResult counts as no data, so the
                    // result stays empty instead of throwing.
                    try
                    {
                        commandeResult = response.Content.ReadAsAsync<CommandeResult>().Result;
                    }
                    catch
                    {
                        commandeResult = null;
                    }

                    if (commandeResult != null && commandeResult.data != null)
                    {
                        var prosolStatus = commandeResult.data.status;
                        // A non-null cancellation time overrides the status field, so an order
                        // still marked as pending but with cancelled_at set is reported as
                        // cancelled.
                        if (commandeResult.data.cancelled_at != null)
                            prosolStatus = "cancelled";

                        statut = StatutCommandeProsol(prosolStatus, isAnglais);
                    }
                }
            }
            else if(type == global::RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
            {

                // Fenvevio orders are looked up by reference, not by the numeric order id, so
                // without a reference there is nothing to query.
                if (string.IsNullOrWhiteSpace(referenceNo))
                {
                    return string.Empty;
                }
                // The context carries the company, database context and catalogue entry that
                // BuildHttpClientFenvevio needs to set up the client; the using block disposes
                // that client.
                FenvevioContext cearatechContext = new FenvevioContext(cf.GetCompagnie, dbContext, cf);
                using (var httpClient = BuildHttpClientFenvevio(cearatechContext, isAnglais))
                {
                    // The endpoint path depends on both the language and the reference, so the
                    // same reference can be looked up in either language.
                    string commandOrderEP = FenvevioEndPoints.GetOrderByReference(isAnglais, referenceNo);

                    HttpResponseMessage response = httpClient.GetAsync(commandOrderEP).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        return string.Empty;
                    }

                    string jsonString = response.Content.ReadAsStringAsync().Result;
                    // The body is parsed without a fixed type, and integration_status is read from
                    // its root object.
                    dynamic json = JsonConvert.DeserializeObject(jsonString);

                    dynamic order = json;

                    // A missing integration_status gives an empty result rather than a default
                    // label.
                    statut = (order != null && order.integration_status != null) ? GetTransformedFenvevioStatus((string)order.integration_status, isAnglais) : string.Empty;
                }
            }
            else if (type == global::RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.grandeurflooring)
            {
                // A configuration found for the company takes precedence over the passed catalogue
                // entry, which is only the fallback.
                var versionGrandeurflooring = GetGrandeurFlooringConfiguration(cf.GetCompagnie);
                var grandeurflooring = versionGrandeurflooring ?? cf;

                // If the credentials cannot be parsed, the method returns empty without sending a
                // request; the seventh output is discarded.
                if (!TryParseGrandeurCredentials(grandeurflooring, out string accountId, out string consumerKey, out string consumerSecret, out string tokenId, out string tokenSecret, out bool isSandbox, out _))
                {
                    return string.Empty;
                }

                string recordId = orderid.ToString();

                using (var httpClient = BuildHttpClientGrandeurFlooring(accountId, isSandbox))
                {
                    // The order id is escaped and used as the record id in the path, for example
                    // salesOrder/42.
                    string url = httpClient.BaseAddress?.ToString() + "salesOrder/" + Uri.EscapeDataString(recordId);
                    string methodUrl = url;

                    Dictionary<string, string> urlParams = null;
                    // The signature is computed over the exact URL and method of the request
                    // below, with no extra query parameters, so the two must stay identical for
                    // the header to be accepted.
                    string passAuth = GenerateNetSuiteOAuthHeader("GET", url, accountId, consumerKey, consumerSecret, tokenId, tokenSecret, urlParams);

                    var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, methodUrl);
                    request.Headers.TryAddWithoutValidation("Authorization", passAuth);

                    // Any failure while sending or parsing is swallowed, so the method returns
                    // whatever statut held at that point, usually empty.
                    try
                    {

                            var response2 = httpClient.SendAsync(request).Result;
                            if (!response2.IsSuccessStatusCode)
                                return string.Empty;
                            string jsonString2 = response2.Content.ReadAsStringAsync().Result;
                            dynamic json2 = JsonConvert.DeserializeObject(jsonString2);

                            if (json2 != null)
                            {
                                string statutGrandeur = string.Empty;

                                // The status is searched in order: orderStatus.id, orderStatus as
                                // a plain value, the same two with a lowercase orderstatus key,
                                // then status. Each cast is wrapped so that a value of the wrong
                                // shape just falls through to the next attempt.
                                if (json2.orderStatus != null)
                                {
                                    try
                                    {
                                        statutGrandeur = (string)json2.orderStatus.id;
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    if (string.IsNullOrEmpty(statutGrandeur))
                                    {
                                        try
                                        {
                                            statutGrandeur = (string)json2.orderStatus;
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                                else
                                {
                                    if (json2.orderstatus != null)
                                    {
                                        try
                                        {
                                            statutGrandeur = (string)json2.orderstatus.id;
                                        }
                                        catch (Exception)
                                        {
                                        }

                                        if (string.IsNullOrEmpty(statutGrandeur))
                                        {
                                            try
                                            {
                                                statutGrandeur = (string)json2.orderstatus;
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (json2.status != null)
                                        {
                                            try
                                            {
                                                statutGrandeur = (string)json2.status;
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }

                                }

                                // When the record parsed but none of those keys gave a value, the
                                // order is reported as pending approval instead of empty.
                                if (!string.IsNullOrEmpty(statutGrandeur))
                                    statut = StatutCommandeGrandeur(statutGrandeur, isAnglais);
                                else
                                    statut = isAnglais ? "PENDING APPROVAL" : "EN ATTENTE D'APPROBATION";


                            }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                // Every other supplier type goes through the central service, which maps the
                // status on its side.
                HttpClient httpClient = BuildHttpClientRensatix(cf.CleActivation);

                // The supplier name is URL-escaped before it is appended, and the flag is lowercased
                // to send true or false.
                string url = httpClient.BaseAddress?.ToString() + "GetStatutCommandeClient?fournisseur=" + Uri.EscapeDataString(cf.GetCompagnie ?? string.Empty) + "&idcommandeclient=" + orderid.ToString() + "&isanglais=" + isAnglais.ToString().ToLower();
                var response = httpClient.GetAsync(url).Result;

                if (response.IsSuccessStatusCode == true)
                {
                    // The body is a JSON string literal, so stripping the quotes turns it into the
                    // bare label.
                    statut = response.Content.ReadAsStringAsync().Result;

                    if (string.IsNullOrWhiteSpace(statut) == false)
                        statut = statut.Replace("\"", "");      // exemple: "REJECTED" --> REJECTED
                }
            }
            // The returned text is whatever the chosen branch set, or empty if nothing matched.
            return statut;

        } //end GetStatutCommande


    }  // end CatalogueProduit
}  // end namespace
