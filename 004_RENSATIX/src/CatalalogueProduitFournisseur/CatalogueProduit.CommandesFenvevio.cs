/*
 * Sends supplier orders to the Fenvevio web API in three ways: creating an order, updating an
 * existing one, and cancelling a single line. Create and update build an HttpClient with
 * BuildHttpClientFenvevio, serialize a DTO with null values omitted, and POST it synchronously by
 * blocking on .Result. HTTP errors from those two calls become a RensatixException built by
 * GetFenvevioApiErrorDetails. Update first fetches the current order by reference number, builds a
 * minimal change set with BuildFenvevioUpdateOrder, validates it, and then posts it. When lines
 * are created, UpdateFenvevioWebOrderItemIds runs with the order's reference number, and every
 * message is chosen in English or French by isEnglish.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using RENSATIX;
using RENSATIX.Entites;
using static RENSATIX.Entites.CommandeFournisseur;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        #region FENVEVIO
        /*
         * 
         * FENVEVIO CODE 
         * 
         * 
         */
        private static FenvevioUpdateOrderDto BuildFenvevioUpdateOrder(FenvevioOrderDto desiredOrder, FenvevioOrderResponseDto currentOrder, FenvevioModifyCapabilitiesResponseDto modifyCapabilities, bool isEnglish)
        {
            // Builds a partial update by setting a field only when the desired value differs from
            // what Fenvevio currently holds. Fields left null are dropped by the caller's
            // null-ignoring serializer, so unchanged data is not sent. Throws RensatixException
            // when a desired line refers to an item id that is absent from the current order.
            FenvevioUpdateOrderDto updateOrderDto = new FenvevioUpdateOrderDto();

            // The comparison is null-safe and trims both sides, so "Note " against "Note" is not a
            // change. A null comment against an empty one still counts as a change.
            if (desiredOrder.comment?.Trim() != currentOrder.comment?.Trim())
            {
                updateOrderDto.comment = desiredOrder.comment;
            }

            // A different shipping address is not sent as address fields. When the desired details
            // differ from the current address according to ShippingAddressesEqual, their ToString
            // text is appended to the comment instead. This can set the comment even when the
            // comment itself did not change.
            if (desiredOrder.shipping.different_shipping_address.GetValueOrDefault() && desiredOrder.shipping.different_shipping_address_details != null && !ShippingAddressesEqual(desiredOrder.shipping.different_shipping_address_details, currentOrder.shipping.address))
            {
                string clientNote = desiredOrder.shipping.different_shipping_address_details?.ToString();
                // Starts from the changed comment, or else from the desired comment even if it is
                // unchanged, so the note travels with the full text. For example, comment "Call
                // first" and note text "X" give "Call first\n\nX". An empty comment gives just
                // "X".
                string mergedComment = (updateOrderDto.comment ?? desiredOrder.comment ?? string.Empty).Trim();
                updateOrderDto.comment = string.IsNullOrEmpty(mergedComment) ? clientNote : mergedComment + "\n\n" + clientNote;
            }

            // The shipping sub-object is attached only if the option or the transport note
            // changed. Otherwise updateOrderDto.shipping stays null and is left out of the JSON.
            FenvevioOrderShippingDto shippingDto = new FenvevioOrderShippingDto();
            bool shippingHasUpdate = false;

            if (desiredOrder.shipping.option != currentOrder.shipping.option)
            {
                shippingDto.option = desiredOrder.shipping.option;
                shippingHasUpdate = true;
            }

            if (desiredOrder.shipping.other_transport_note != currentOrder.shipping.other_transport_note)
            {
                shippingDto.other_transport_note = desiredOrder.shipping.other_transport_note;
                shippingHasUpdate = true;
            }

            if (shippingHasUpdate)
            {
                updateOrderDto.shipping = shippingDto;
            }

            // Dates are compared as trimmed strings and are not parsed. A date written in a
            // different format from the one the API returns therefore counts as a change.
            string desiredRequiredDate = desiredOrder.required_date?.Trim();
            string desiredApproxInstallationDate = desiredOrder.approx_installation_date?.Trim();
            string currentRequiredDate = currentOrder.schedule?.required_date?.Trim();
            string currentApproxInstallationDate = currentOrder.schedule?.approx_installation_date?.Trim();


            // At most one date is sent per update, and the required date wins. The approximate
            // installation date is checked only when the desired required date is blank or
            // unchanged. If both dates changed, only required_date is sent.
            if (!string.IsNullOrWhiteSpace(desiredRequiredDate) && desiredRequiredDate != currentRequiredDate)
            {
                updateOrderDto.required_date = desiredRequiredDate;
            }
            else if (!string.IsNullOrWhiteSpace(desiredApproxInstallationDate) && desiredApproxInstallationDate != currentApproxInstallationDate)
            {
                updateOrderDto.approx_installation_date = desiredApproxInstallationDate;
            }

            // items holds quantity changes to existing lines, keyed by web_order_item_id. newItems
            // holds lines that have no Fenvevio id yet.
            List<FenvevioUpdateOrderItemDto> items = new List<FenvevioUpdateOrderItemDto>();
            List<FenvevioUpdateOrderItemDto> newItems = new List<FenvevioUpdateOrderItemDto>();

            foreach (FenvevioOrderItemDto desiredItem in (desiredOrder.items ?? new List<FenvevioOrderItemDto>()))
            {
                // A missing or non-positive external_id marks a line that was never synced. Such a
                // line goes to newItems without a web_order_item_id, whatever its quantity.
                if (!desiredItem.external_id.HasValue || desiredItem.external_id.GetValueOrDefault() <= 0)
                {
                    newItems.Add(new FenvevioUpdateOrderItemDto
                    {
                        sku = desiredItem.sku,
                        quantity = desiredItem.quantity,
                        unit_sales = desiredItem.unit_sales,
                        note = desiredItem.note,
                        qty_by_cart_ordered = desiredItem.qty_by_cart_ordered
                    });
                }
                else
                {
                    // external_id holds the Fenvevio web_order_item_id, and the first current line
                    // with that id is used.
                    FenvevioOrderResponseItemDto currentItem = currentOrder.items?.FirstOrDefault(item => item.web_order_item_id == desiredItem.external_id.Value);
                    if (currentItem == null)
                    {
                        throw new RensatixException(isEnglish ? $"The order item with web_order_item_id = {desiredItem.external_id.Value} was not found in the order returned by FENVEVIO." : $"La ligne de commande avec web_order_item_id = {desiredItem.external_id.Value} n'a pas été trouvée dans la commande retournée par FENVEVIO.", isEnglish ? "FENVEVIO Order Item Not Found" : "Ligne de commande FENVEVIO introuvable", "");
                    }
                    
                    // An unchanged quantity is skipped. A quantity of zero is also skipped, so
                    // this update never cancels a line; cancelling goes through DeleteFenvevioItem.
                    if (desiredItem.quantity == currentItem.quantity || desiredItem.quantity == 0)
                    {
                        continue;
                    }

                    // The line's sku, price, note and cart quantity are sent again together with
                    // the new quantity. This happens only when the quantity differs, so a change
                    // to just the note or the price is never sent.
                    FenvevioUpdateOrderItemDto item = new FenvevioUpdateOrderItemDto
                    {
                        sku = desiredItem.sku,
                        web_order_item_id = desiredItem.external_id.Value,
                        quantity = desiredItem.quantity,
                        unit_sales = desiredItem.unit_sales,
                        note = desiredItem.note,
                        qty_by_cart_ordered = desiredItem.qty_by_cart_ordered
                    };

                    items.Add(item);
                }
            }

            // Empty lists are not attached, so they stay null and are omitted from the request.
            if (items.Count > 0)
            {
                updateOrderDto.items = items;
            }

            if (newItems.Count > 0)
            {
                updateOrderDto.newItems = newItems;
            }

            return updateOrderDto;
        }

        /// <summary>
        /// Creates the order at Fenvevio and then records the link locally. It inserts a
        /// CommandeDistributeur row tying the supplier order Id to the returned web_order_id, fills
        /// ReferenceFournisseur if it is empty, and refreshes the item ids. It returns
        /// integration_status mapped by GetTransformedFenvevioStatus. The supplier order must
        /// already be saved (Id &gt; 0), and dbContext is not checked for null.
        /// </summary>
        private static string CreateFenvevioOrder(FenvevioOrderDto requestDto, FenvevioContext context, DBContext dbContext, bool isEnglish, CommandeFournisseur commandeFournisseur)
        {
            if (requestDto == null)
            {
                throw new ArgumentNullException(nameof(requestDto), isEnglish ? "FENVEVIO: The create order request cannot be null." : "Fenvevio: La requête de création de commande ne peut pas être null.");
            }
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context), isEnglish ? "FENVEVIO: The context cannot be null." : "FENVEVIO: Le contexte ne peut pas être null.");
            }
            if (commandeFournisseur == null)
            {
                throw new ArgumentNullException(nameof(commandeFournisseur), isEnglish ? "FENVEVIO: The supplier order cannot be null." : "FENVEVIO: La commande fournisseur ne peut pas être null.");
            }
            if (commandeFournisseur.Id <= 0)
            {
                throw new ArgumentException(isEnglish ? "FENVEVIO: The supplier order ID must be greater than zero." : "FENVEVIO: L'identifiant de la commande fournisseur doit être supérieur à zéro.", nameof(commandeFournisseur));
            }

            using (HttpClient httpClient = BuildHttpClientFenvevio(context, isEnglish))
            {
                // Null properties are left out of the JSON, and the same string is handed to the
                // error helper on failure.
                string json = JsonConvert.SerializeObject(requestDto, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                });

                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");
                string url = FenvevioEndPoints.CreateOrder(isEnglish);

                // Blocks on .Result, so the whole call runs synchronously on the caller's thread.
                HttpResponseMessage response = httpClient.PostAsync(url, content).Result;
                string responseString = response.Content.ReadAsStringAsync().Result;

                if (!response.IsSuccessStatusCode)
                {
                    (string subject, string statusMessage, string body) = GetFenvevioApiErrorDetails(responseString, isEnglish, response, context, json);

                    throw new RensatixException(subject, statusMessage, body);
                }

                // The response is read as dynamic, so only the four fields below are taken from
                // it. A missing web_order_id becomes 0 through ?? and is rejected below.
                dynamic responseData = JsonConvert.DeserializeObject<dynamic>(responseString);
                if (responseData == null)
                {
                    throw new RensatixException(isEnglish ? "FENVEVIO: No result was returned. Please check the JSON response." : "FENVEVIO: Aucun résultat n'a été retourné. Veuillez vérifier la réponse JSON.", isEnglish ? $"FENVEVIO API error - HTTP {(int)response.StatusCode}" : $"Erreur de l’API FENVEVIO - HTTP {(int)response.StatusCode}", responseString);
                }

                int orderId = (int)(responseData.web_order_id ?? 0);
                string lastError = (string)responseData.last_error;
                string referenceNo = (string)responseData.reference_no;
                string status = (string)responseData.integration_status;

                // Both the id and reference_no are checked before anything is written to the local
                // database.
                if (orderId <= 0)
                {
                    throw new RensatixException(isEnglish ? $"FENVEVIO: No valid web_order_id was returned. Please check the JSON response:\n\n" : $"FENVEVIO: Aucun web_order_id valide n'a été retourné. Veuillez vérifier la réponse JSON :\n\n", isEnglish ? $"FENVEVIO API error - HTTP {(int)response.StatusCode}" : $"Erreur de l’API FENVEVIO - HTTP {(int)response.StatusCode}", responseString);
                }
                if (string.IsNullOrWhiteSpace(referenceNo))
                {
                    throw new RensatixException(isEnglish ? $"FENVEVIO: No reference_no was returned. Please check the JSON response:\n\n" : $"FENVEVIO: Aucun reference_no n'a été retourné. Veuillez vérifier la réponse JSON :\n\n", isEnglish ? $"FENVEVIO API error - HTTP {(int)response.StatusCode}" : $"Erreur de l’API FENVEVIO - HTTP {(int)response.StatusCode}", responseString);
                }
                // The Fenvevio web_order_id is stored as a string in the link row.
                CommandeDistributeur cd = new CommandeDistributeur(commandeFournisseur.Id, orderId.ToString());
                cd.Insert(dbContext.Database, dbContext.IpAddress);
                // An existing supplier reference is kept, and only an empty one is filled with the
                // web_order_id. For example, reference "" and id 5120 give "5120".
                if (string.IsNullOrWhiteSpace(commandeFournisseur.ReferenceFournisseur))
                {
                    commandeFournisseur.ReferenceFournisseur = orderId.ToString();
                    commandeFournisseur.UpdateReferenceFournisseur(dbContext.Database, dbContext.IpAddress);
                }
                // Uses the reference_no returned by Fenvevio rather than the one in requestDto.
                UpdateFenvevioWebOrderItemIds(context, dbContext, isEnglish, referenceNo);
                // The order already exists at the supplier at this point, so the error is reported
                // only after the local link row is written. A retry then updates that order instead
                // of sending a second one.
                if (!string.IsNullOrWhiteSpace(lastError))
                {
                    throw new RensatixException(isEnglish ? $"The order was created but an error was reported by Fenvevio:\n\n" : $"La commande a été créée mais une erreur a été signalée par Fenvevio :\n\n", isEnglish ? $"FENVEVIO API error - HTTP {(int)response.StatusCode}" : $"Erreur de l’API FENVEVIO - HTTP {(int)response.StatusCode}", lastError);
                }

                return GetTransformedFenvevioStatus(status, isEnglish);
            }
        }

        /// <summary>
        /// Updates the order identified by desiredOrder.reference_no in a fixed order. It fetches
        /// the current order, checks its id and reference, fetches the modify capabilities for that
        /// id, builds the diff, validates it, and then posts to the modify endpoint. Validation has
        /// to follow the build because it inspects the built request. dbContext is used only when
        /// new lines are sent.
        /// </summary>
        private static string UpdateFenvevioOrder(FenvevioOrderDto desiredOrder, FenvevioContext context, DBContext dbContext, bool isEnglish)
        {
            if (desiredOrder == null)
            {
                throw new ArgumentNullException(nameof(desiredOrder), isEnglish ? "FENVEVIO: The desired order cannot be null." : "FENVEVIO: La commande désirée ne peut pas être null.");
            }
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context), isEnglish ? "FENVEVIO: The context cannot be null." : "FENVEVIO: Le contexte ne peut pas être null.");
            }
            if (string.IsNullOrWhiteSpace(desiredOrder.reference_no))
            {
                throw new ArgumentException(isEnglish ? "FENVEVIO: The 'reference_no' field is missing, invalid, or empty." : "FENVEVIO: Le champ 'reference_no' est absent, invalide ou vide.", nameof(desiredOrder));
            }

            using (HttpClient httpClient = BuildHttpClientFenvevio(context, isEnglish))
            {
                // The current order is fetched by reference number on the same client that later
                // posts the update.
                FenvevioOrderResponseDto currentOrder = GetFenvevioOrderByReference(httpClient, isEnglish, desiredOrder.reference_no);

                if (currentOrder == null)
                {
                    // These checks throw a plain Exception, not RensatixException, so they carry no
                    // separate subject or body.
                    throw new Exception(isEnglish ? "FENVEVIO: No order was returned for the specified reference number." : "FENVEVIO: Aucune commande n'a été retournée pour le numéro de référence spécifié.");
                }
                if (!currentOrder.web_order_id.HasValue || currentOrder.web_order_id.Value <= 0)
                {
                    throw new Exception(isEnglish ? "FENVEVIO: The order response does not contain a valid web_order_id." : "FENVEVIO: La réponse de FENVEVIO ne contient pas de web_order_id valide.");
                }
                if (string.IsNullOrWhiteSpace(currentOrder.reference_no))
                {
                    throw new Exception(isEnglish ? "FENVEVIO: The order response does not contain a valid reference number." : "FENVEVIO: La réponse de FENVEVIO ne contient pas de numéro de référence valide.");
                }

                // The capabilities are fetched with the web_order_id checked above and are passed
                // to both the build and the validation.
                FenvevioModifyCapabilitiesResponseDto modifyCapabilities = GetFenvevioModifyCapabilities(httpClient, isEnglish, currentOrder.web_order_id.Value);
                FenvevioUpdateOrderDto updateRequestDto = BuildFenvevioUpdateOrder(desiredOrder, currentOrder, modifyCapabilities, isEnglish);
                // Checks the built request against the current order and the capabilities before
                // it is serialized and posted.
                ValidateFenvevioUpdateRequest(updateRequestDto, currentOrder, modifyCapabilities, isEnglish);

                // Omitting nulls is what makes the diff a partial update, because every field the
                // build left unset is absent from the JSON.
                string json = JsonConvert.SerializeObject(updateRequestDto, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                });

                // This is the same ModifyOrder endpoint that DeleteFenvevioItem uses for
                // cancelling lines.
                string url = FenvevioEndPoints.ModifyOrder(isEnglish, currentOrder.web_order_id.Value);
                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");

                HttpResponseMessage response = httpClient.PostAsync(url, content).Result;
                string responseString = response.Content.ReadAsStringAsync().Result;

                if (!response.IsSuccessStatusCode)
                {
                    (string subject, string statusMessage, string body) = GetFenvevioApiErrorDetails(responseString, isEnglish, response, context, json);

                    throw new RensatixException(subject, statusMessage, body);
                }

                // The response is deserialized as a full order, and its integration_status is what
                // the method returns.
                FenvevioOrderResponseDto updatedOrder = JsonConvert.DeserializeObject<FenvevioOrderResponseDto>(responseString);
                if (updatedOrder == null)
                {
                    throw new RensatixException(isEnglish ? "FENVEVIO: No result was returned after updating the order." : "FENVEVIO: Aucun résultat n'a été retourné après la mise à jour de la commande.", isEnglish ? "FENVEVIO Order Update Error" : "Erreur de mise à jour de la commande FENVEVIO", "");
                }

                // Item ids are refreshed only when new lines were sent, because existing lines
                // already carry their web_order_item_id in the desired items.
                if (updateRequestDto.newItems?.Any() == true)
                {
                    UpdateFenvevioWebOrderItemIds(context, dbContext, isEnglish, currentOrder.reference_no);
                }

                return GetTransformedFenvevioStatus(updatedOrder.integration_status, isEnglish);
            }
        }

        /// <summary>
        /// Cancels one order line and returns only whether the HTTP call succeeded, without reading
        /// the response body. It builds its own DBContext and FenvevioContext from the database and
        /// address arguments. It finds the order by number, looks up the line by web_order_item_id,
        /// and posts that line with quantity 0 and a cancel reason.
        /// </summary>
        public static bool DeleteFenvevioItem(Comptabilite.Fournisseur.CatalogueFournisseur cf, int orderId, int? externalId, bool isEnglish, string database = null, string addresse = null, string orderNumber = null)
        {
            // Rejects a null, zero or negative id before any context is built or any request is
            // sent.
            if (!externalId.HasValue || externalId.Value <= 0)
            {
                throw new RensatixException(isEnglish ? $"FENVEVIO: The external ID is invalid for order '{orderId}'." : $"FENVEVIO : L'ID externe est invalide pour la commande '{orderId}'.", isEnglish ? "FENVEVIO API Error" : "Erreur API FENVEVIO", "");
            }

            DBContext dbContext = new DBContext(database, addresse);
            FenvevioContext context = new FenvevioContext(cf.GetCompagnie, dbContext, cf);            
            HttpClient httpClient = BuildHttpClientFenvevio(context, isEnglish);

            // orderNumber is optional, and when it is blank it is looked up from the local
            // orderId.
            if (string.IsNullOrWhiteSpace(orderNumber))
            {
                orderNumber = RENSATIX.Entites.CommandeFournisseur.GetCommandeNoParId(orderId);
            }
            FenvevioOrderResponseDto currentOrder = GetFenvevioOrderByReference(httpClient, isEnglish, orderNumber);
            if (currentOrder == null)
            {
                throw new RensatixException(isEnglish ? $"FENVEVIO: The order with order number '{orderNumber}' was not found." : $"FENVEVIO : La commande avec le numéro de commande '{orderNumber}' n'a pas été trouvée.", isEnglish ? "FENVEVIO API Error" : "Erreur API FENVEVIO", "");
            }

            // The nullable externalId is compared directly with web_order_item_id; it is known to
            // have a value after the check above.
            FenvevioOrderResponseItemDto currentItem = currentOrder.items?.FirstOrDefault(item => item.web_order_item_id == externalId);
            if (currentItem == null)
            {
                throw new RensatixException(isEnglish ? $"FENVEVIO: The item with external ID '{externalId.Value}' was not found in the order with order number '{orderNumber}'." : $"FENVEVIO : La ligne avec l'ID externe '{externalId.Value}' n'a pas été trouvée dans la commande avec le numéro de commande '{orderNumber}'.", isEnglish ? "FENVEVIO API Error" : "Erreur API FENVEVIO", "");
            }

            // Copies the current unit price, cart quantity and note, so that only the quantity and
            // the cancel reason change.
            var desiredItem = new FenvevioCancelOrderItemDto
            {
                web_order_item_id = externalId.Value,
                quantity = 0,
                unit_sales = currentItem.unit_sales,
                qty_by_cart_ordered = currentItem.qty_by_cart_ordered,
                note = currentItem.note,
                order_reason_cancelled_id = 2,
            };
            //Request a faire pour supprimer une ligne de commande dans Fenvevio, on doit mettre la quantité à 0 et la raison d'annulation à 2
            var requestDto = new List<FenvevioCancelOrderItemDto>
            {
                desiredItem
            };
            // Wraps the list in an anonymous object so the body has the shape {"items":[...]} that
            // the modify endpoint receives.
            string json = JsonConvert.SerializeObject(new { items = requestDto }, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
            var url = FenvevioEndPoints.ModifyOrder(isEnglish, currentOrder.web_order_id.Value);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            // Posts synchronously by blocking on .Result, like the create and update calls.
            var response = httpClient.PostAsync(url, content).Result;
            return response.IsSuccessStatusCode;
        }
#endregion
    }
}
