/*
 * Asks a supplier whether an order may still be modified, whether an order line exists there,
 * sends line cancellation requests and pushes client approval decisions, all as blocking HTTP GET
 * calls. For the grandeurflooring supplier type, the modification check loads that supplier's
 * configuration, signs a request with an OAuth header and reads the order status; every other type
 * goes to another overload. The other methods build a client for the Rensatix service and send
 * their arguments in a query string. The approval update overload taking a MySqlCommand either
 * sends at once or queues the send in the current deferred effects context.
 */
using ControlesRensatix;
using DevExpress.XtraEditors;
using Dapper;
using MySqlConnector;
using Newtonsoft.Json;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        /// <summary>
        /// For grandeurflooring this returns true only when the remote order status is "A"; a
        /// missing config, unparsable credentials, a failed HTTP status or any exception all give
        /// false.
        /// </summary>
        public static bool PeutModifierCommandeFournisseur(CatalogueFournisseur.FournisseurType type, int orderid, CatalogueFournisseur cf, string referenceNo, string database, string adresseIP, bool isEnglish)
        {
            if (type == CatalogueFournisseur.FournisseurType.grandeurflooring)
            {
                CatalogueFournisseur config = GetGrandeurFlooringConfiguration(cf.GetCompagnie, database, adresseIP);
                if (config == null)
                    return false;

                if (!TryParseGrandeurCredentials(config, out var baseUrl, out var consumerKey, out var consumerSecret, out var tokenKey, out var tokenSecret, out var allowSelfSignedCertificates, out _))
                    return false;

                // The supplier reference wins over the internal id: with referenceNo blank and
                // orderid 1234 the request targets salesOrder/1234.
                var transactionRef = !string.IsNullOrWhiteSpace(referenceNo)
                    ? referenceNo
                    : orderid.ToString();

                using (var client = BuildHttpClientGrandeurFlooring(baseUrl, allowSelfSignedCertificates))
                {
                    var requestUrl = client.BaseAddress + $"salesOrder/{Uri.EscapeDataString(transactionRef)}";
                    var query = new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "fields", "id,orderstatus" }
                    };
                    // The fields value appended here and the one in the dictionary above are
                    // identical; the header is computed from the bare URL plus the dictionary,
                    // while the request sends the literal query string, so a change to one needs
                    // the same change to the other.
                    var requestUrlWithQuery = requestUrl + "?fields=id,orderstatus";
                    var authorizationHeader = GenerateNetSuiteOAuthHeader("GET", requestUrl, baseUrl, consumerKey, consumerSecret, tokenKey, tokenSecret, query);

                    var request = new HttpRequestMessage(HttpMethod.Get, requestUrlWithQuery);
                    request.Headers.TryAddWithoutValidation("Authorization", authorizationHeader);

                    try
                    {
                        // Result blocks the calling thread until the response arrives.
                        var response = client.SendAsync(request).Result;
                        if (!response.IsSuccessStatusCode)
                            return false;

                        var content = response.Content.ReadAsStringAsync().Result;
                        dynamic result = JsonConvert.DeserializeObject(content);

                        // Both orderStatus and orderstatus spellings are checked, and each may be
                        // an object carrying an id or a plain string; failed casts are swallowed
                        // and fall through to the next form.
                        if (result != null && result.orderStatus != null)
                        {
                            string orderStatus = string.Empty;
                            try { orderStatus = (string)result.orderStatus.id; } catch { }
                            if (string.IsNullOrEmpty(orderStatus))
                            {
                                try { orderStatus = (string)result.orderStatus; } catch { }
                            }
                            return orderStatus == "A";
                        }

                        if (result != null && result.orderstatus != null)
                        {
                            string orderStatus = string.Empty;
                            try { orderStatus = (string)result.orderstatus.id; } catch { }
                            if (string.IsNullOrEmpty(orderStatus))
                            {
                                try { orderStatus = (string)result.orderstatus; } catch { }
                            }
                            return orderStatus == "A";
                        }

                        return false;
                    }
                    catch
                    {
                        // Network, timeout or JSON errors are reported as not modifiable rather
                        // than raised.
                        return false;
                    }
                }
            }

            // Every other supplier type is delegated to the overload that takes isEnglish before
            // referenceNo.
            return PeutModifierCommandeFournisseur(type, orderid, cf, isEnglish, referenceNo);
        }

        public static bool LigneDetailExisteChezFournisseur(CatalogueFournisseur.FournisseurType type, int orderid, CatalogueFournisseur cf, int idlignecommande)
        {
            // Lines of suppliers not served through the Rensatix service are assumed to exist, so
            // callers proceed as if present.
            if (CatalogueFournisseur.FournisseurRensatix(type) == false)
                return true;

            bool result = false;

            // Unlike the grandeurflooring path, nothing here catches exceptions, so a network
            // failure propagates to the caller.
            HttpClient client = BuildHttpClientRensatix(cf.CleActivation);
            string url = client.BaseAddress + "LigneCommandeExisteChezFournisseur?fournisseur=" + cf.GetCompagnie + "&idtransaction=" + orderid.ToString() + "&idlignecommande=" + idlignecommande.ToString();

            HttpResponseMessage response = client.GetAsync(url).Result;
            if(response.IsSuccessStatusCode)
            {
                // A 204 means the supplier has no such line; any other success code means it
                // exists. A non-success code also yields false.
                if (response.StatusCode == HttpStatusCode.NoContent)
                    result = false;
                else
                    result = true;
            }       
            return result;

        }

        public static bool DemandeAnnulationLigneDetailFournisseur(CatalogueFournisseur.FournisseurType type, CatalogueFournisseur cf, int orderid, int idlignecommande, string commentaire, bool annulerdemande) 
        {
            HttpClient client = BuildHttpClientRensatix(cf.CleActivation);
            // The supplier name and ids are inserted raw, while the user name, comment and email
            // are URL-encoded; annulerdemande is sent as lowercase true or false.
            string url = client.BaseAddress + "DemandeAnnulationLigneDetail?fournisseur=" + cf.GetCompagnie + "&idtransaction=" + orderid.ToString() + "&idlignecommande=" + idlignecommande.ToString() + "&idusager=" + Auth.Usager.Id.ToString() + "&nomusager=" + WebUtility.UrlEncode(Auth.Usager.NomComplet()) + "&commentaire=" + WebUtility.UrlEncode(commentaire)+"&courriel="+WebUtility.UrlEncode(Auth.Usager.Courriel)+"&annulerdemande="+ annulerdemande.ToString().ToLower();

            HttpResponseMessage response = client.GetAsync(url).Result;

            // Failure shows a message box in French or English, so this must run where a UI thread
            // can display it.
            if (response == null || response.IsSuccessStatusCode == false)
            {
                string message = "Impossible d'envoyer une demande d'annulation au fournisseur, veuillez communiquer avec le support de Rensatix";
                if (Langue.IsAnglais())
                    message = "Unable to send a cancellation request to the supplier, please contact Rensatix support";
                MessageBox.Show(message, "Attention");
                return false;
            }
               
            
            if (response != null && response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }

        public static bool UpdateStatutDemandeApprobationClient(int idtransaction, bool demandeapprouve, bool demandeannulation, string commentaire, int idlignecommande, int idusagerclient)
        {
            // The Rensatix client is built from the client order's company rather than an
            // activation key, so an unknown transaction returns false before any call.
            CommandeClientRecu commandeclient = RENSATIX .Entites .Singleton .GetInstance .GetDatabase .GetFacturation .GetCommandeClientParIdTransaction(idtransaction);
            if (commandeclient == null)
                return false;

            HttpClient client = BuildHttpClientRensatix(commandeclient.Compagnie);
            string url = client.BaseAddress + "UpdateStatutApprobation?demandeapprouve=" + demandeapprouve.ToString().ToLower() + "&demandeannulation=" + demandeannulation.ToString().ToLower() + "&commentaire=" + WebUtility.UrlEncode(commentaire) + "&idlignecommande=" + idlignecommande.ToString() + "&idusagerclient=" + idusagerclient.ToString();

            HttpResponseMessage response = client.GetAsync(url).Result;
            if (response != null && response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the client order through the given command, so the lookup sees the caller's
        /// uncommitted data.
        /// </summary>
        public static bool UpdateStatutDemandeApprobationClient(MySqlCommand commande, int idtransaction, bool demandeapprouve, bool demandeannulation, string commentaire, int idlignecommande, int idusagerclient)
        {
            GetDatabase2 database2 = new GetDatabase2();
            CommandeClientRecu commandeclient = database2.GetFacturation.GetCommandeClientParIdTransaction(commande, idtransaction);
            if (commandeclient == null)
                return false;

            // The database name is captured now, so a send deferred until later still targets the
            // database current at call time.
            string databaseName = RENSATIX.Entites.CommandeContext.EffetsDifferes.Current?.Database;

            Func<bool> envoyer = () =>
            {
                using (HttpClient client = BuildHttpClientRensatix(commandeclient.Compagnie, databaseName))
                {
                    // This URL is relative and is resolved against the client's BaseAddress,
                    // unlike the first overload, which concatenates it by hand.
                    string url = "UpdateStatutApprobation?demandeapprouve=" + demandeapprouve.ToString().ToLower()
                        + "&demandeannulation=" + demandeannulation.ToString().ToLower()
                        + "&commentaire=" + WebUtility.UrlEncode(commentaire)
                        + "&idlignecommande=" + idlignecommande.ToString()
                        + "&idusagerclient=" + idusagerclient.ToString();

                    // The response is disposed after reading its status; GetAwaiter().GetResult()
                    // blocks like Result but rethrows the original exception unwrapped.
                    using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
                    {
                        return response != null && response.IsSuccessStatusCode;
                    }
                }
            };

            // Without an active deferred context the request goes out immediately and its real
            // outcome is returned.
            if (RENSATIX.Entites.CommandeContext.EffetsDifferes.Current == null)
                return envoyer();

            RENSATIX.Entites.CommandeContext.EffetsDifferes.Current.Ajouter(() =>
            {
                if (!envoyer())
                    throw new InvalidOperationException("Supplier approval synchronization failed.");
            }, "approval|" + idtransaction.ToString() + "|" + idlignecommande.ToString() + "|" + demandeapprouve.ToString() + "|" + demandeannulation.ToString());

            // Returns true once queued, before any request is sent, so a later failure surfaces
            // only through the exception above.
            return true;
        }
    }
}
