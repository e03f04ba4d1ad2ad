/*
 * Looks up an order's status. For the grandeurflooring supplier type, it fetches the sales order
 * with a signed HTTP GET and maps the status field it gets back. Every other type is passed to the
 * GetStatutCommande overload that takes a DBContext. Credentials come from the company's
 * configuration when one is returned, otherwise from the catalogue passed in. Unusable
 * credentials, a failed request or a non-success status code all yield an empty string.
 */
namespace RENSATIX.CatalalogueProduitFournisseur
{
	using System;
	using System.Net;
	using System.Net.Http;
	using System.Net.Http.Headers;
	using System.Xml.Serialization;
	using System.Windows.Forms;
	using System.Security.Cryptography;
	using Newtonsoft.Json;
	using System.Linq.Expressions;
	using System.Runtime.Versioning;
	using System.ServiceModel;
	using ClosedXML.Excel;
	using System.Runtime.CompilerServices;
	using Microsoft.Identity.Client;

	public partial class CatalogueProduit
	{

        public static string GetStatutCommande(RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType type, int orderid, RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur cf, bool isAnglais, string referenceNo, string database, string adresseIP)
		{
			// The context is built on every call, but only the non-grandeurflooring branch uses
			// it.
			CatalogueProduit.DBContext dbContext = new CatalogueProduit.DBContext(database, adresseIP);

            if (type == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.grandeurflooring)
            {
				RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur configCf = GetGrandeurFlooringConfiguration(cf.GetCompagnie, database, adresseIP);
				// Falls back to the caller's catalogue entry when no company-level configuration
				// is found.
				if (configCf == null)
					configCf = cf;
				string urlService,consumerKey,consumerSecret, tokenId, tokenSecret, scriptId;
				bool useSandbox;

				if (!TryParseGrandeurCredentials(configCf, out urlService, out consumerKey, out consumerSecret, out tokenId, out tokenSecret, out useSandbox, out scriptId))
				{
					// No request is made when the credentials cannot be read.
					return string.Empty;
				}
				string orderNumber = orderid.ToString();

				using (HttpClient httpClient = BuildHttpClientGrandeurFlooring(urlService, useSandbox))
				{
					// The escaped order id is appended to the client's base address, so order 1234
					// gives "<base>salesOrder/1234".
					string restletUrl = httpClient.BaseAddress?.ToString() 
						+ $"salesOrder/{Uri.EscapeDataString(orderNumber)}";

					string GETSalesOrder = restletUrl;
					// The same URL string is signed here and sent below, so the two must stay
					// identical for the signature to match.
					string authorizationValue = GenerateNetSuiteOAuthHeader(
					  "GET",
					  restletUrl,
					  urlService,
					  consumerKey,
					  consumerSecret,
					  tokenId,
					  tokenSecret,
					  null);

					HttpRequestMessage requestMessageGrandeurFlooring = new HttpRequestMessage(HttpMethod.Get, GETSalesOrder);
					requestMessageGrandeurFlooring.Headers.TryAddWithoutValidation("Authorization", authorizationValue);

					try
					{
						// Blocks synchronously on both the send and the body read.
						HttpResponseMessage httpResponseMessage = httpClient.SendAsync(requestMessageGrandeurFlooring).Result;
						if (!httpResponseMessage.IsSuccessStatusCode)
							return string.Empty;

						dynamic response = JsonConvert.DeserializeObject<dynamic>(httpResponseMessage.Content.ReadAsStringAsync().Result);
						string status = string.Empty;
						if (response != null)
						{
							// Tries orderStatus, then orderstatus, then status. For the first two,
							// the nested id is tried before the value itself, and failed casts are
							// ignored.
							if (response.orderStatus != null)
							{
								try
								{
									status = (string)response.orderStatus.id;
								}
								catch
								{

								}
								if (string.IsNullOrEmpty(status))
								{
									try
									{
										status = (string)response.orderStatus;
									}
									catch
									{

									}
								}
							}
							else if (response.orderstatus != null)
							{							
								try
								{
									status = (string)response.orderstatus.id;
								}
								catch
								{

								}
								if (string.IsNullOrEmpty(status))
								{
									try
									{
										status = (string)response.orderstatus;
									}
									catch
									{

									}
								}								
							}
							else if (response.status != null)
							{
								try
								{
									status = (string)response.status;
								}
								catch
								{

								}
							}
							// A found status is translated by StatutCommandeGrandeur. A body with
							// no usable status defaults to pending approval in the chosen
							// language.
							if (!string.IsNullOrEmpty(status))
								return StatutCommandeGrandeur(status, isAnglais);

							if (isAnglais)
								return "PENDING APPROVAL";
							else
								return "EN ATTENTE D'APPROBATION";
						}

					}
					catch (Exception)
					{

					}
				}
				// Reached after an exception or when the body deserialises to null.
				return string.Empty;
			}

            else
            {
				return GetStatutCommande(type, orderid, cf, isAnglais,referenceNo, dbContext);
			}			
					
		}		
    }
}
