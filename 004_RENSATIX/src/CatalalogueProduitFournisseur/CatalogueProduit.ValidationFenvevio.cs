using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using static RENSATIX.Entites.Mesure;
using static RENSATIX.Entites.Produit;


namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        #region Constante

#if false // déjà déclaré dans CatalogueProduit.Fenvevio.cs
        private static readonly HashSet<string> _fenvevioExcludedSubCats =
            new(StringComparer.OrdinalIgnoreCase)
            {
                "Promotions",
                "Promotion"
            };
#endif

        private static readonly Dictionary<int, (string Token, DateTime ExpiresAt)> _tokenCache = new();
        private static readonly Dictionary<bool, (List<FenvevioUnit> Units, DateTime ExpiresAt)> _unitsCache = new();

        #endregion Constante

        #region Fenvevio

        #region Patch Classement

        private static void UpdateFenvevioWebOrderItemIds(FenvevioContext context, DBContext dbContext, bool isEnglish,
            string referenceNo)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context),
                    isEnglish ? "FENVEVIO: The context cannot be null." : "FENVEVIO: Le contexte ne peut pas être null.");
            }

            if (string.IsNullOrEmpty(referenceNo))
            {
                throw new ArgumentNullException(nameof(referenceNo),
                    isEnglish
                        ? "FENVEVIO: The reference number cannot be null or empty."
                        : "FENVEVIO: Le numéro de référence ne peut pas être null ou vide.");
            }

            var client = BuildHttpClientFenvevio(context, isEnglish);
            var order = GetFenvevioOrderByReference(client, isEnglish, referenceNo);

            // An order with no items leaves nothing to match against local lines. It is treated as
            // an API error rather than an empty success, so the caller knows the ids were not
            // recorded.
            if (order.items == null || order.items.Count == 0)
            {
                throw new RensatixException(
                    isEnglish
                        ? "FENVEVIO: The order does not contain any items. Unable to update the WebOrderItemIds."
                        : "FENVEVIO: La commande ne contient aucun item. Impossible de mettre à jour les WebOrderItemId.",
                    isEnglish ? "FENVEVIO API error" : "Erreur de l’API FENVEVIO");
            }

            // The key is the local line number taken from each item's note and the value is the
            // supplier's web_order_item_id. The map is filled first and written in a single call
            // at the end.
            var orderItemIds = new Dictionary<int, int?>();

            foreach (var item in order.items)
            {
                var sku = item.sku;
                var note = item.note;
                var webOrderItemId = item.web_order_item_id;

                if (string.IsNullOrEmpty(note))
                {
                    throw new RensatixException(
                        isEnglish
                            ? $"The item with SKU '{sku}' does not contain a note. Unable to update the external ID with the WebOrderItemId."
                            : $"L'article avec le SKU '{sku}' ne contient pas de note. Impossible de mettre à jour l'identifiant externe avec le WebOrderItemId.",
                        isEnglish
                            ? "FENVEVIO: Unable to update external item ID"
                            : "FENVEVIO : Impossible de mettre à jour l'identifiant externe de l'article");
                }

                if (!webOrderItemId.HasValue)
                {
                    throw new RensatixException(
                        isEnglish
                            ? $"The item with SKU '{sku}' does not contain a web_order_item_id. Unable to update the external ID with the WebOrderItemId."
                            : $"L'article avec le SKU '{sku}' ne contient pas de web_order_item_id. Impossible de mettre à jour l'identifiant externe avec le WebOrderItemId.",
                        isEnglish
                            ? "FENVEVIO: Unable to update external item ID"
                            : "FENVEVIO : Impossible de mettre à jour l'identifiant externe de l'article");
                }

                // The note must start with the local line number in brackets, e.g. "[3] Tile
                // 12x24" maps to line 3. A note without that prefix stops the whole update, so no
                // line is written unless every item can be matched.
                var match = Regex.Match(note, @"^\[(\d+)\]");

                if (!match.Success)
                {
                    throw new RensatixException(
                        isEnglish
                            ? $"The note for the item with SKU '{sku}' does not contain a valid line number. Unable to update the external ID with the WebOrderItemId."
                            : $"La note de l'article avec le SKU '{sku}' ne contient pas de numéro de ligne valide. Impossible de mettre à jour l'identifiant externe avec le WebOrderItemId.",
                        isEnglish
                            ? "FENVEVIO: Unable to update external item ID"
                            : "FENVEVIO : Impossible de mettre à jour l'identifiant externe de l'article");
                }

                // The group holds only digits, so int.Parse fails here only when the number is too
                // large for an int, e.g. "[99999999999]", which throws OverflowException rather
                // than RensatixException.
                var lineNumber = int.Parse(match.Groups[1].Value);

                // Two items carrying the same line number would make it ambiguous which
                // web_order_item_id belongs to the local line, so a duplicate rejects the whole
                // order instead of keeping the first or last one.
                if (orderItemIds.ContainsKey(lineNumber))
                {
                    throw new RensatixException(
                        isEnglish
                            ? $"The line number '{lineNumber}' appears multiple times in the order items. Unable to update the external IDs with the WebOrderItemId."
                            : $"Le numéro de ligne '{lineNumber}' est présent plusieurs fois dans les articles de la commande. Impossible de mettre à jour les identifiants externes avec le WebOrderItemId.",
                        isEnglish
                            ? "FENVEVIO: Unable to update external item IDs"
                            : "FENVEVIO : Impossible de mettre à jour les identifiants externes des articles");
                }

                orderItemIds.Add(lineNumber, webOrderItemId.Value);
            }

            // This runs only after every item has passed the checks above. Any failure throws
            // before the database is touched, so partial updates cannot happen from this method.
            Entites.DetailCommande.UpdateIdExterneFournisseur(orderItemIds, dbContext.Database, dbContext.IpAddress);
        }

        /// <summary>
        /// Retrieves an order by its reference number.
        /// </summary>
        public static FenvevioOrderResponseDto GetFenvevioOrderByReference(
            HttpClient client,
            bool isEnglish,
            string referenceNumber)
        {
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client),
                    isEnglish ? "FENVEVIO: The HTTP client cannot be null." : "FENVEVIO : Le client HTTP ne peut pas être null.");
            }

            if (string.IsNullOrWhiteSpace(referenceNumber))
            {
                throw new ArgumentException(
                    isEnglish
                        ? "FENVEVIO: The reference number cannot be null, empty, or whitespace."
                        : "FENVEVIO: Le numéro de référence ne peut pas être null, vide ou composé uniquement d'espaces.",
                    nameof(referenceNumber));
            }

            var url = FenvevioEndPoints.GetOrderByReference(isEnglish, referenceNumber);

            // The calls block on .Result, so this method ties up the calling thread until the
            // response arrives. Failures surface as AggregateException, not as the inner
            // HttpRequestException.
            var response = client.GetAsync(url).Result;
            // The body is read before the status check so that a failed call still consumes the
            // response. Only the status code and reason phrase go into the error message.
            var responseContent = response.Content.ReadAsStringAsync().Result;

            if (!response.IsSuccessStatusCode)
            {
                throw new RensatixException(
                    isEnglish
                        ? $"FENVEVIO: Unable to retrieve the order with reference number {referenceNumber}. HTTP {(int)response.StatusCode} ({response.ReasonPhrase})"
                        : $"FENVEVIO: Impossible de récupérer la commande avec le numéro de référence {referenceNumber}. HTTP {(int)response.StatusCode} ({response.ReasonPhrase})",
                    isEnglish ? "FENVEVIO Order Retrieval Error" : "Erreur de récupération de la commande FENVEVIO");
            }

            // A success status with a body of "null" or an empty body deserializes to null and is
            // reported as a deserialization failure. JSON that does not match the type still
            // throws from Newtonsoft.
            var result = JsonConvert.DeserializeObject<FenvevioOrderResponseDto>(responseContent);

            if (result == null)
            {
                throw new RensatixException(
                    isEnglish
                        ? "FENVEVIO: The order response could not be deserialized."
                        : "FENVEVIO: La réponse de la commande n'a pas pu être désérialisée.",
                    isEnglish ? "FENVEVIO Order Response Error" : "Erreur de réponse de commande FENVEVIO");
            }

            return result;
        }

        /// <summary>
        /// Retrieves the modification capabilities for a Fenvevio order.
        /// Returns the portions of the order that can currently be modified.
        /// </summary>
        public static FenvevioModifyCapabilitiesResponseDto GetFenvevioModifyCapabilities(
            HttpClient client,
            bool isEnglish,
            int webOrderId)
        {
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client),
                    isEnglish ? "FENVEVIO: The HTTP client cannot be null." : "FENVEVIO : Le client HTTP ne peut pas être null.");
            }

            if (webOrderId <= 0)
            {
                throw new ArgumentException(
                    isEnglish
                        ? "FENVEVIO: The web order ID must be greater than zero."
                        : "FENVEVIO: L'identifiant de la commande web doit être supérieur à zéro.",
                    nameof(webOrderId));
            }

            var url = FenvevioEndPoints.GetModifyCapabilities(isEnglish, webOrderId);

            var response = client.GetAsync(url).Result;
            var responseContent = response.Content.ReadAsStringAsync().Result;

            if (!response.IsSuccessStatusCode)
            {
                throw new RensatixException(
                    isEnglish
                        ? $"FENVEVIO: Unable to retrieve the modify capabilities for web order ID {webOrderId}. HTTP {(int)response.StatusCode} ({response.ReasonPhrase})"
                        : $"FENVEVIO: Impossible de récupérer les modify capabilities pour l'ID de commande web {webOrderId}. HTTP {(int)response.StatusCode} ({response.ReasonPhrase})",
                    isEnglish
                        ? "FENVEVIO Modify Capabilities Error"
                        : "Erreur des capacités de modification FENVEVIO");
            }

            var result = JsonConvert.DeserializeObject<FenvevioModifyCapabilitiesResponseDto>(responseContent);

            if (result == null)
            {
                throw new RensatixException(
                    isEnglish
                        ? "FENVEVIO: The modify capabilities response could not be deserialized."
                        : "FENVEVIO: La réponse des capacités de modification de FENVEVIO n'a pas pu être désérialisée.",
                    isEnglish
                        ? "FENVEVIO Modify Capabilities Error"
                        : "Erreur des capacités de modification FENVEVIO");
            }

            return result;
        }

        /// <summary>
        /// Validates whether the requested changes are allowed before sending the update to FENVEVIO.
        /// </summary>
        private static void ValidateFenvevioUpdateRequest(
            FenvevioUpdateOrderDto desiredUpdate,
            FenvevioOrderResponseDto currentOrder,
            FenvevioModifyCapabilitiesResponseDto modifyCapabilities,
            bool isEnglish)
        {
            if (desiredUpdate == null)
            {
                throw new ArgumentNullException(nameof(desiredUpdate),
                    isEnglish ? "FENVEVIO: The update request cannot be null." : "FENVEVIO : La requête de modification ne peut pas être null.");
            }

            if (currentOrder == null)
            {
                throw new ArgumentNullException(nameof(currentOrder),
                    isEnglish ? "FENVEVIO: The current order cannot be null." : "FENVEVIO : La commande actuelle ne peut pas être null.");
            }

            if (modifyCapabilities == null)
            {
                throw new ArgumentNullException(
                    nameof(modifyCapabilities),
                    isEnglish
                        ? "FENVEVIO: The order modification capabilities cannot be null."
                        : "FENVEVIO : Les capacités de modification de la commande ne peuvent pas être null.");
            }

            var isValide = true;

            // A request with no changes is accepted without checking capabilities. This check
            // comes after the null checks, so null arguments are still rejected even when nothing
            // would change.
            if (!desiredUpdate.HasChanges())
            {
                return;
            }

            var errorMessage = "";

            if (desiredUpdate.shipping != null && !modifyCapabilities.can_edit_shipping_option)
            {
                errorMessage += isEnglish
                    ? "You are not allowed to edit the shipping option for this order.\n\n"
                    : "Vous n'êtes pas autorisé à modifier l'option de livraison pour cette commande.\n\n";
                isValide = false;
            }

            // Either date field triggers the shipping-date permission check. Only when that
            // permission is granted are the individual date_options checked.
            if (!string.IsNullOrWhiteSpace(desiredUpdate.required_date) ||
                !string.IsNullOrWhiteSpace(desiredUpdate.approx_installation_date))
            {
                if (!modifyCapabilities.can_edit_shipping_date)
                {
                    errorMessage += isEnglish
                        ? "You are not allowed to edit the shipping date for this order.\n\n"
                        : "Vous n'êtes pas autorisé à modifier la date d'expédition pour cette commande.\n\n";
                    isValide = false;
                }
                else
                {
                    // These checks are else-if, so when both dates are requested and both are
                    // disabled only the required-date message is added. A null date_options counts
                    // as disabled because the check uses != true.
                    if (!string.IsNullOrWhiteSpace(desiredUpdate.required_date) &&
                        modifyCapabilities.date_options?.required_date?.enabled != true)
                    {
                        errorMessage += isEnglish
                            ? "You are not allowed to edit the required shipping date for this order.\n\n"
                            : "Vous n'êtes pas autorisé à modifier la date d'expédition requise pour cette commande.\n\n";
                        isValide = false;
                    }
                    else if (!string.IsNullOrWhiteSpace(desiredUpdate.approx_installation_date) &&
                        modifyCapabilities.date_options?.approx_installation_date?.enabled != true)
                    {
                        errorMessage += isEnglish
                            ? "You are not allowed to edit the approximate installation date for this order.\n\n"
                            : "Vous n'êtes pas autorisé à modifier la date approximative d'installation pour cette commande.\n\n";
                        isValide = false;
                    }
                }
            }

            var desiredItems = desiredUpdate.items ?? new List<FenvevioUpdateOrderItemDto>();
            var currentItems = currentOrder.items ?? new List<FenvevioOrderResponseItemDto>();

            // Adding items is detected only by count, e.g. 4 desired items against 3 current
            // items. An item with an unknown id is still reported separately in the loop below.
            if (desiredItems.Count > currentItems.Count)
            {
                errorMessage += isEnglish
                    ? "It is not possible to add an item to an existing order.\n\n"
                    : "Il n'est pas possible d'ajouter un article à une commande existante.\n\n";

                isValide = false;
            }

            foreach (var desiredItem in desiredItems)
            {
                // Items without a positive id cannot be matched to a current item, so the
                // remaining checks for that item are skipped with continue.
                if (desiredItem.web_order_item_id <= 0)
                {
                    errorMessage += isEnglish
                        ? $"The web_order_item_id is required to modify the order item {desiredItem.sku}.\n\n"
                        : $"Le web_order_item_id est requis pour modifier l'article de commande {desiredItem.sku}.\n\n";
                    isValide = false;
                    continue;
                }

                var currentItem = currentItems.FirstOrDefault(i =>
                    i.web_order_item_id == desiredItem.web_order_item_id);

                if (currentItem == null)
                {
                    errorMessage += isEnglish
                        ? $"Unable to find the order item with web_order_item_id = {desiredItem.web_order_item_id} in the current Fenvevio order.\n\n"
                        : $"Impossible de trouver la ligne de commande avec web_order_item_id = {desiredItem.web_order_item_id} dans la commande Fenvevio actuelle.\n\n";
                    isValide = false;
                    continue;
                }

                // SKUs are compared without regard to case, so "abc-1" and "ABC-1" count as the
                // same SKU and raise no error.
                if (!string.Equals(desiredItem.sku, currentItem.sku, StringComparison.OrdinalIgnoreCase))
                {
                    errorMessage += isEnglish
                        ? $"The SKU of order item {desiredItem.sku} cannot be changed.\n\n"
                        : $"Le SKU de l'article {desiredItem.sku} ne peut pas être modifié.\n\n";
                    isValide = false;
                }

                // A capabilities response with a null items list gives a null here, so every
                // desired item is reported as having no capabilities.
                var modifyCapability = modifyCapabilities.items?.FirstOrDefault(i =>
                    i.web_order_item_id == desiredItem.web_order_item_id);

                if (modifyCapability == null)
                {
                    errorMessage += isEnglish
                        ? $"No modify capabilities were returned for order item {desiredItem.sku}.\n\n"
                        : $"Aucune capacité de modification n'a été retournée pour l'article {desiredItem.sku}.\n\n";
                    isValide = false;
                    continue;
                }

                // A quantity_editable of 0 blocks editing even when can_be_edited is true.
                if (!modifyCapability.can_be_edited || modifyCapability.quantity_editable == 0)
                {
                    errorMessage += isEnglish
                        ? $"Order item ({desiredItem.sku}) cannot be edited.\n\n"
                        : $"Le produit de commande ({desiredItem.sku}) ne peut pas être modifiée.\n\n";
                    isValide = false;
                    continue;
                }
            }

            // Errors are collected across all checks so the user sees every reason in one
            // exception rather than only the first. The detailed text goes into the third
            // argument, and the first two arguments hold the short summary and the title.
            if (!isValide)
            {
                errorMessage += isEnglish
                    ? "For any questions or further assistance, please contact Fenvevio.\n\n"
                    : "Pour toute question ou pour obtenir de l’aide supplémentaire, veuillez communiquer avec FENVEVIO.\n\n";

                errorMessage += isEnglish
                    ? $"Fenvevio Order Number: {currentOrder.web_order_id}"
                    : $"Numéro de commande Fenvevio: {currentOrder.web_order_id}";

                const string title = "Erreur de mise à jour Fenvevio";
                const string errors = "Une ou plusieurs erreurs sont survenues lors de la modification de la commande.";

                const string titleEn = "Fenvevio Update Error";
                const string errorsEn = "One or more errors occurred during the order update.";

                throw new RensatixException(
                    isEnglish ? errorsEn : errors,
                    isEnglish ? titleEn : title,
                    errorMessage);
            }
        }

        private static bool ShippingAddressesEqual(
            FenvevioOrderShippingAddressDto desiredAddress,
            FenvevioOrderResponseShippingAddressDto currentAddress)
        {
            // Two null addresses count as equal. When only one address is null they do not match.
            if (desiredAddress == null || currentAddress == null)
                return desiredAddress == null && currentAddress == null;

            return AddressFieldEquals(desiredAddress.company, currentAddress.company) &&
                   AddressFieldEquals(desiredAddress.address1, currentAddress.address1) &&
                   AddressFieldEquals(desiredAddress.address2, currentAddress.address2) &&
                   AddressFieldEquals(desiredAddress.city, currentAddress.city) &&
                   AddressFieldEquals(desiredAddress.state_province_code, currentAddress.state_province_code) &&
                   PostalCodeEquals(desiredAddress.zip_postal_code, currentAddress.zip_postal_code) &&
                   PhoneNumberEquals(desiredAddress.phone_number, currentAddress.phone_number) &&
                   AddressFieldEquals(desiredAddress.email, currentAddress.email);
        }

        private static bool AddressFieldEquals(string a, string b)
        {
            // Null and whitespace-only values both become empty strings, so a null field equals ""
            // or "  ".
            return string.Equals(
                a?.Trim() ?? string.Empty,
                b?.Trim() ?? string.Empty,
                StringComparison.OrdinalIgnoreCase);
        }

        private static bool PostalCodeEquals(string a, string b)
        {
            // All spaces are removed, not just the outer ones, so "H2X 1Y4" equals "h2x1y4".
            return string.Equals(
                (a ?? string.Empty).Replace(" ", "").Trim(),
                (b ?? string.Empty).Replace(" ", "").Trim(),
                StringComparison.OrdinalIgnoreCase);
        }

        private static bool PhoneNumberEquals(string a, string b)
        {
            string left = NormalizePhoneNumber(a);
            string right = NormalizePhoneNumber(b);

            // A number that does not normalize to 10 digits never matches, not even itself, so
            // such addresses always compare as different. Two blank numbers both become empty
            // strings and do match.
            if (left == null || right == null)
                return false;

            return string.Equals(left, right, StringComparison.Ordinal);
        }

        #region Convertion Units

        /// <summary>
        /// Blank input returns lowercase "pcs", while every other fallback returns "PCS". Callers
        /// that compare the result case-sensitively will see two different values for the same
        /// unit.
        /// </summary>
        private static string MapToFenvevioUnitSales(string unit)
        {
            if (string.IsNullOrWhiteSpace(unit))
                return "pcs";

            // ToUpper uses the current culture, so accented cases such as "BOÎTE" and "PIÈCE"
            // match input in any casing. Unknown units fall back to PCS instead of throwing.
            switch (unit.Trim().ToUpper())
            {
                case "CART":
                case "CTN":
                case "CARTON":
                    return "CART";

                case "BOX":
                case "BTE":
                case "BOÎTE":
                case "BOITE":
                    return "BOX";

                case "PALLET":
                case "PAL":
                case "PALETTE":
                    return "PALLET";

                case "SQFT":
                case "SQFT-PI2":
                case "PI²":
                    return "SQFT";

                case "SHT-FEUI":
                case "FEUI":
                case "SHT":
                case "FEUILLE":
                case "SHEET":
                    return "SHT-FEUI";

                case "PCS":
                case "PIÈCE":
                case "PIECE":
                case "CH":
                case "EA":
                    return "PCS";

                default:
                    return "PCS";
            }
        }

        /// <summary>
        /// This maps supplier unit codes to local French codes. Blank input becomes "CH", and any
        /// code not listed is returned unchanged, so new supplier codes pass straight through.
        /// </summary>
        private static string MapFenvevioUnitToFr(string unit)
        {
            if (string.IsNullOrEmpty(unit)) return "CH";
            // Unlike MapToFenvevioUnitSales, the input is not trimmed, so a code with padding such
            // as " BOX" falls to the default and is returned with its spaces.
            switch (unit.ToUpper())
            {
                case "SQFT-PI2": return "PI²";
                case "CART": return "CTN";
                case "PAIL": return "CH";
                case "ROLL-ROU": return "RL";
                case "PCS": return "CH";
                case "PANE": return "CH";
                case "BOX-BTE": return "BTE";
                case "BOX": return "BTE";
                case "BAG-SAC": return "CH";
                case "BUND-PQT": return "CH";
                case "EA-CH": return "CH";
                case "KIT": return "KIT";
                case "SHT-FEUI": return "FEUI";
                case "SY-V2": return "VC";
                case "DRUM-BRL": return "CH";
                case "JUG-BDN": return "CH";
                case "BOTTL": return "CH";
                case "PALLET": return "PAL";
                case "SQFT": return "PI²";
                default: return unit;
            }
        }

        /// <summary>
        /// This is the English counterpart of MapFenvevioUnitToFr and covers the same cases. Blank
        /// input becomes "EA" and unknown codes are returned unchanged.
        /// </summary>
        private static string MapFenvevioUnitToEn(string unit)
        {
            if (string.IsNullOrEmpty(unit)) return "EA";
            switch (unit.ToUpper())
            {
                case "SQFT-PI2": return "SQFT";
                case "CART": return "CTN";
                case "PAIL": return "EA";
                case "ROLL-ROU": return "ROLL";
                case "PCS": return "EA";
                case "PANE": return "EA";
                case "BOX-BTE": return "BOX";
                case "BOX": return "BOX";
                case "BAG-SAC": return "EA";
                case "BUND-PQT": return "EA";
                case "EA-CH": return "EA";
                case "KIT": return "KIT";
                case "SHT-FEUI": return "SHT";
                case "SY-V2": return "SQYD";
                case "DRUM-BRL": return "EA";
                case "JUG-BDN": return "EA";
                case "BOTTL": return "EA";
                case "PALLET": return "PAL";
                case "SQFT": return "SQFT";
                default: return unit;
            }
        }

        /// <summary>
        /// This gives the French description for each supplier code. Unknown codes return the raw
        /// code instead of a description, and blank input returns "PIÈCE".
        /// </summary>
        private static string MapFenvevioUnitDescFr(string unit)
        {
            if (string.IsNullOrEmpty(unit)) return "PIÈCE";
            switch (unit.ToUpper())
            {
                case "SQFT-PI2": return "PIEDS CARRÉS";
                case "CART": return "CARTON";
                case "PAIL": return "SEAU";
                case "ROLL-ROU": return "ROULEAU";
                case "PCS": return "PIÈCE";
                case "PANE": return "PANNEAU";
                case "BOX-BTE": return "BOÎTE";
                case "BOX": return "BOÎTE";
                case "BAG-SAC": return "SAC";
                case "BUND-PQT": return "PAQUET";
                case "EA-CH": return "CHACUN";
                case "KIT": return "KIT";
                case "SHT-FEUI": return "FEUILLE";
                case "SY-V2": return "VERGES CARRÉES";
                case "DRUM-BRL": return "BARIL";
                case "JUG-BDN": return "BIDON";
                case "BOTTL": return "BOUTEILLE";
                case "PALLET": return "PALETTE";
                case "SQFT": return "PIEDS CARRÉS";
                default: return unit;
            }
        }

        /// <summary>
        /// This gives the English description and uses the same set of cases as the French one, so
        /// the two should be kept in step when a code is added.
        /// </summary>
        private static string MapFenvevioUnitDescEn(string unit)
        {
            if (string.IsNullOrEmpty(unit)) return "PIECE";
            switch (unit.ToUpper())
            {
                case "SQFT-PI2": return "SQUARE FEET";
                case "CART": return "CARTON";
                case "PAIL": return "PAIL";
                case "ROLL-ROU": return "ROLL";
                case "PCS": return "PIECE";
                case "PANE": return "BOARD";
                case "BOX-BTE": return "BOX";
                case "BOX": return "BOX";
                case "BAG-SAC": return "BAG";
                case "BUND-PQT": return "BUNDLE";
                case "EA-CH": return "EACH";
                case "KIT": return "KIT";
                case "SHT-FEUI": return "SHEET";
                case "SY-V2": return "SQUARE YARD";
                case "DRUM-BRL": return "DRUM";
                case "JUG-BDN": return "JUG";
                case "BOTTL": return "BOTTLE";
                case "PALLET": return "PALLET";
                case "SQFT": return "SQUARE FEET";
                default: return unit;
            }
        }

        /// <summary>
        /// Unknown or blank weight units return null instead of a default, so callers must handle
        /// the case where no unit is known.
        /// </summary>
        private static MesurePoid? MapFenvevioWeightUnitToMesurePoid(string weightUnit)
        {
            if (string.IsNullOrWhiteSpace(weightUnit)) return null;
            switch (weightUnit.ToUpper())
            {
                case "LB":
                case "LBS":
                    return MesurePoid.lb;
                case "OZ":
                    return MesurePoid.oz;
                case "KG":
                    return MesurePoid.kg;
                case "G":
                    return MesurePoid.g;
                default:
                    return null;
            }
        }

        #endregion Convertion Units

        #endregion Patch Classement

        #endregion Fenvevio

        #region Fonction diverses

        /// <summary>
        /// Codes such as "ab-12 c" and "AB_12C" both normalize to "AB12C", which lets them be
        /// compared regardless of separators. Blank input gives an empty string.
        /// </summary>
        internal static string NormalizeCode(string? valeur)
        {
            if (string.IsNullOrWhiteSpace(valeur)) return string.Empty;

            // ToUpperInvariant is used so the result does not depend on the machine's culture.
            var charges = valeur.Trim().ToUpperInvariant();

            charges = charges.Replace(" ", "");
            charges = charges.Replace("-", "");
            charges = charges.Replace("_", "");

            return charges;
        }

        internal static string? NormalizePhoneNumber(string? phone)
        {
            if (string.IsNullOrWhiteSpace(phone))
                return string.Empty;

            // Only ASCII digits are kept, e.g. "+1 (514) 555-0199" becomes "15145550199".
            var digits = new string(phone.Where(c => c is >= '0' and <= '9').ToArray());

            // An 11-digit number that starts with 1 loses the leading 1, so the example above
            // becomes "5145550199".
            if (digits.Length == 11 && digits[0] == '1')
                digits = digits.Substring(1);

            // The result is one of three things: an empty string for blank input, exactly 10
            // digits, or null for any other length.
            return digits.Length == 10 ? digits : null;
        }

        public partial class Product
        {
            public int IdProduit { get; set; }
            public string CodeProduit { get; set; }
            public string CodeProduitCompagnie { get; set; }
            public string TitleFr { get; set; }
            public string TitleAn { get; set; }
            public string CodeBarre { get; set; }
            public bool Discontinue { get; set; }
            public string CategorieFr { get; set; }
            public string CategorieAn { get; set; }
            public string Couleur { get; set; }
            public string Style { get; set; }
            public string Collection { get; set; }
            public string UniteMesure { get; set; }
            public string UnitVentes { get; set; }
            public string UniteMesurePhysique { get; set; }
            public decimal NbreBoiteParPalette { get; set; }
            public string CodeUmFr { get; set; }
            public string CodeUmAn { get; set; }
            public string UmDescriptionFr { get; set; }
            public string UmDescriptionAn { get; set; }

            /// <summary>
            /// The match is case-sensitive and expects lowercase codes such as "sqft". Any other
            /// code, including "SQFT", returns an empty string.
            /// </summary>
            public string CodeUmFRProsol(string code)
            {
                switch (code)
                {
                    case "sqft":
                        return "PC";
                    case "lf":
                        return "PL";
                    case "sqyd":
                        return "VC";
                    case "ea":
                        return "CH";
                    default:
                        return string.Empty;
                }
            }

            public string CodeUmENProsol(string code)
            {
                switch (code)
                {
                    case "sqft":
                        return "SQFT";
                    case "lf":
                        return "LF";
                    case "sqyd":
                        return "SQYD";
                    case "ea":
                        return "EA";
                    default:
                        return string.Empty;
                }
            }

            public string DescriptionUmFRProsol(string code)
            {
                switch (code)
                {
                    case "sqft":
                        return "PIEDS CARRÉS";
                    case "lf":
                        return "PIEDS LINÉAIRES";
                    case "sqyd":
                        return "VERGES CARRÉES";
                    case "ea":
                        return "CHAQUE";
                    default:
                        return string.Empty;
                }
            }

            public string DescriptionUmENProsol(string code)
            {
                switch (code)
                {
                    case "sqft":
                        return "SQUARE FEET";
                    case "lf":
                        return "LINEAR FEET";
                    case "sqyd":
                        return "SQUARE YARD";
                    case "ea":
                        return "EACH";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Input is trimmed and upper-cased before matching, so "ea " gives "CH". Unknown codes
            /// give an empty string rather than the input.
            /// </summary>
            public string CodeUmFRLumen(string code)
            {
                if (string.IsNullOrWhiteSpace(code))
                    return string.Empty;

                var normalized = code.Trim().ToUpperInvariant();

                switch (normalized)
                {
                    case "CH":
                    case "CHAQ":
                    case "EA":
                    case "EACH":
                    case "PC":
                        return "CH";

                    case "DOUZ":
                        return "DOUZ";

                    case "KG":
                        return "KG";

                    case "KT":
                        return "KT";

                    case "MT":
                    case "M":
                        return "M";

                    case "PAIR":
                        return "PAIR";

                    case "PI":
                        return "PI";

                    case "PK":
                    case "PK5":
                    case "PK6":
                    case "PK10":
                        return "PK";

                    case "PO":
                        return "PO";

                    case "RL":
                    case "ROUL":
                        return "RL";

                    default:
                        return string.Empty;
                }
            }

            public decimal QteTotal { get; set; }
            public decimal Longueur { get; set; }
            public decimal Largeur { get; set; }
            public decimal Epaisseur { get; set; }

            public decimal Poids { get; set; }
            public MesurePoid? UniteMesurePoids { get; set; }

            public TypeUniteMesure TypeMesure { get; set; }
            public decimal MSRP { get; set; }
            public decimal Cout { get; set; }

            public decimal QteDisponible { get; set; }
            public decimal QteCommande { get; set; }
            public DateTime? DateReceptionPrevue { get; set; }
            /// <summary>
            /// The date uses the current culture's short date format, and a missing date gives an
            /// empty string.
            /// </summary>
            public string DateReceptionPrevueString => DateReceptionPrevue?.ToShortDateString() ?? string.Empty;

            public string Fabricant { get; set; }

            public string CodeUM { get; set; }
            public string PriceUnit { get; set; }
            public string CategorieDescription { get; set; }

            public string QteTotalString { get; set; }
            public string NbreUniteString { get; set; }
            public string NbreBoiteParPaletteString { get; set; }
            public string LongueurString { get; set; }
            public string LargeurString { get; set; }
            public string EpaisseurString { get; set; }
            public string QteDisponibleToString { get; set; }
            public string QteCommandeToString { get; set; }
            public string PoidsToString { get; set; }
            public decimal NbreUnite { get; set; }

            public int IdFournisseur;
            public decimal PrixVenteModifie;
        }

        #endregion
    }
}
