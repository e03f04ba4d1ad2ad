/*
 * Builds authenticated HTTP clients for the FENVEVIO supplier API, keeps static caches of its unit
 * list and bearer tokens, and turns a local supplier order into a FenvevioOrderDto.
 * GetFenvevioUnits gets a client from BuildHttpClientFenvevio and keeps the result in _unitsCache
 * for 24 hours per staging flag. GetValidFenvevioTokenAsync keeps tokens in _tokenCache per
 * supplier id, until an expiry it reads from the token's payload. BuildFenvevioOrderDto uses the
 * unit list and per-SKU product lookups to choose each line's sales unit, adds shipping, dates and
 * notes, and attaches an encrypted key naming the order and database.
 */
using Interfaces;
using Newtonsoft.Json;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Windows.Forms;
using Province = RENSATIX.Comptabilite.Province;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        /// <summary>
        /// Returns a new client that the caller must dispose, as GetFenvevioUnits does with a using
        /// block. The token is taken from the context as given and is never fetched or refreshed
        /// here.
        /// </summary>
        public static HttpClient BuildHttpClientFenvevio(
            FenvevioContext context,
            bool isEnglish)
        {
            // Checked first because every later step reads from the context.
            if (context == null)
            {
                throw new ArgumentNullException(
                    nameof(context),
                    isEnglish
                        ? "FENVEVIO: The context cannot be null."
                        : "FENVEVIO : Le contexte ne peut pas être null."
                );
            }

            // With UseProxy false, the machine's proxy settings are ignored and requests go out
            // directly.
            var handler = new HttpClientHandler
            {
                Proxy = null,
                UseProxy = false
            };

            var httpClient = new HttpClient(handler);

            // The base address depends on the supplier catalogue, so relative paths such as the
            // one from FenvevioEndPoints.GetUnits resolve against it.
            httpClient.BaseAddress =
                FenvevioEndPoints.GetBaseUri(context.CatalogueFournisseur);

            httpClient.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json")
            );

            httpClient.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue(
                    "Bearer",
                    context.Token
                );

            return httpClient;
        }

        /// <summary>
        /// Serves the unit list from the static cache while the entry has not expired, otherwise
        /// fetches it over HTTP. Staging and production have separate entries because the cache key
        /// is the staging flag.
        /// </summary>
        public static List<FenvevioUnit> GetFenvevioUnits(
            FenvevioContext context,
            bool isEnglish)
        {
            if (_unitsCache.TryGetValue(context.IsStaging, out var cached) &&
                cached.ExpiresAt > DateTime.UtcNow)
            {
                return cached.Units;
            }

            using (var httpClient = BuildHttpClientFenvevio(context, isEnglish))
            {
                string url = FenvevioEndPoints.GetUnits();
                // Blocks the calling thread until the response arrives, because this method is
                // synchronous.
                var response = httpClient.GetAsync(url).Result;

                // A failed call returns an empty list and writes nothing to the cache, so the next
                // call tries again.
                if (!response.IsSuccessStatusCode)
                {
                    return new List<FenvevioUnit>();
                }

                string json = response.Content.ReadAsStringAsync().Result;
                var units = JsonConvert.DeserializeObject<List<FenvevioUnit>>(json);
                // A JSON body of null deserializes to null and is handled the same way: empty
                // list, not cached.
                if (units == null) return new List<FenvevioUnit>();

                // The cache entry is a tuple of the list and an expiry 24 hours from now.
                _unitsCache[context.IsStaging] = (units, DateTime.UtcNow.AddHours(24));
                return units;
            }
        }

        /// <summary>
        /// Returns the cached token for this supplier while its stored expiry is still ahead.
        /// Otherwise it requests a new token and caches it with the expiry decoded from its
        /// payload.
        /// </summary>
        public static async System.Threading.Tasks.Task<string> GetValidFenvevioTokenAsync(CatalogueFournisseur cf)
        {
            if (_tokenCache.TryGetValue(cf.IdFournisseur, out var cached)
                && cached.ExpiresAt > DateTime.UtcNow)
            {
                return cached.Token;
            }

            string token = await GetFenvevioTokenAsync(cf);

            DateTime expiration = GetFenvevioTokenExpiration(token);

            _tokenCache[cf.IdFournisseur] = (token, expiration);

            return token;
        }

        /// <summary>
        /// Reads the exp and nbf claims from the token's payload to decide how long to cache it. It
        /// falls back to 23 hours when the token has fewer than two dot-separated parts, exp is
        /// missing or not an integer, or exp is not after a positive nbf.
        /// </summary>
        private static DateTime GetFenvevioTokenExpiration(string token)
        {
            // A token of the form header.payload.signature splits into three parts, and the
            // payload is the second one.
            string[] parts = token.Split('.');
            if (parts.Length < 2) return DateTime.UtcNow.AddHours(23);

            // Base64url uses '-' and '_' where standard Base64 uses '+' and '/'.
            string payload = parts[1].Replace('-', '+').Replace('_', '/');

            // base64url -> base64
            int seg = payload.Length % 4;
            // Pads the length to a multiple of four. For example, a 10-character payload has
            // remainder 2, so "==" is added to make 12.
            if (seg > 0)
                payload += new string('=', 4 - seg);

            string json = Encoding.UTF8.GetString(
                Convert.FromBase64String(payload)
            );

            // Parsed dynamically, so a missing claim reads as null rather than throwing.
            dynamic claims = JsonConvert.DeserializeObject(json);

            if (claims?.exp == null) return DateTime.UtcNow.AddHours(23);

            // Goes through a string so that a numeric claim and a quoted numeric claim both parse
            // as a long.
            string strExp = Convert.ToString(claims.exp);
            long exp;
            if (!long.TryParse(strExp, out exp)) return DateTime.UtcNow.AddHours(23);

            long nbf = 0;

            if (claims?.nbf != null)
            {
                string strNbf = Convert.ToString(claims.nbf);
                // If parsing fails, nbf stays 0, and the nbf check below is skipped.
                long.TryParse(strNbf, out nbf);
            }

            DateTimeOffset expirationOffset =
                DateTimeOffset.FromUnixTimeSeconds(exp);

            // Keeps a 5-minute margin so the token is renewed before it really expires. For
            // example, an exp of 12:00 UTC is cached until 11:55 UTC.
            DateTime expirationUtc = expirationOffset.UtcDateTime.AddMinutes(-5);
            // An exp at or before a positive nbf is treated as inconsistent and gets the 23-hour
            // default.
            if (nbf > 0 && exp <= nbf) return DateTime.UtcNow.AddHours(23);

            // An exp already in the past (or within the 5-minute margin) is cached only until the
            // token's real exp, so a fresh token is requested once it lapses.
            if (expirationUtc <= DateTime.UtcNow) return expirationOffset.UtcDateTime;
            // This is the usual result: exp minus five minutes.
            return expirationUtc;
        }

        /// <summary>
        /// Builds the order in this sequence: shipping section from the delivery method, optional
        /// delivery address, one item per orderable line, the date field chosen by willAdvise, then
        /// the encrypted key. It may call the API once for units and once per distinct SKU.
        /// </summary>
        private static FenvevioOrderDto BuildFenvevioOrderDto(
            FenvevioContext context,
            DBContext dbContext,
            frmConfirmerSynchronisationCommande.MethodeLivraison modelivraison,
            string transporteur,
            frmConfirmerSynchronisationCommande.ShippingInfo? infoLivraison,
            List<DetailCommande> details,
            bool isEnglish,
            CommandeFournisseur commandeFournisseur,
            string commentaireCommande,
            bool willAdvise,
            DateTime datePrevueReception)
        {
            // Compose the shipping section
            var shipping = new FenvevioOrderShippingDto();

            // The delivery and carrier_pickup methods both set different_shipping_address, which
            // makes an address mandatory below. Any other method throws.
            switch (modelivraison)
            {
                case frmConfirmerSynchronisationCommande.MethodeLivraison.delivery:
                    shipping.option = 4; // Requires other transport (delivery)
                    shipping.different_shipping_address = true;
                    break;

                case frmConfirmerSynchronisationCommande.MethodeLivraison.pickup:
                    shipping.option = 1; // Pickup at business address
                    break;

                case frmConfirmerSynchronisationCommande.MethodeLivraison.carrier_pickup:
                    shipping.option = 0; // Our transport
                    shipping.other_transport_note = transporteur;
                    shipping.different_shipping_address = true;
                    break;

                default:
                    throw new Exception(isEnglish
                        ? "Delivery method not supported by FENVEVIO: " + modelivraison.ToString()
                        : "Méthode de livraison non supportée par FENVEVIO : " + modelivraison.ToString());
            }

            // Only methods that set the flag get address details. Pickup leaves them unset and
            // needs no infoLivraison.
            if (shipping.different_shipping_address == true)
            {
                if (infoLivraison == null)
                {
                    throw new ArgumentNullException(
                        nameof(infoLivraison),
                        isEnglish
                            ? "FENVEVIO: Shipping address should never be null when different_shipping_address is true."
                            : "FENVEVIO : L'adresse de livraison ne devrait jamais être null lorsque different_shipping_address est true."
                    );
                }

                // The province is looked up by id in the current database to get its ISO code. If
                // no province is found, the code is an empty string.
                Province? dbProvince = new GetDatabase().GetProvince.GetProvinceParId(
                    infoLivraison.IdProvince, dbContext.Database, dbContext.IpAddress);

                // Spaces are removed from the postal code, so "A1B 2C3" becomes "A1B2C3". A null
                // postal code becomes an empty string.
                shipping.different_shipping_address_details = new FenvevioOrderShippingAddressDto
                {
                    company = infoLivraison.NomCompagnie,
                    address1 = infoLivraison.Adresse,
                    address2 = infoLivraison.Adresse2,
                    city = infoLivraison.Ville,
                    state_province_code = dbProvince?.IsoCode ?? string.Empty,
                    zip_postal_code = (infoLivraison.CodePostal ?? string.Empty).Replace(" ", ""),
                    phone_number = infoLivraison.Telephone,
                    email = infoLivraison.Email
                };
            }

            // Build the items list (without prices)
            var validUnits = GetFenvevioUnits(context, isEnglish);
            // The set compares codes case-insensitively, and blank unit codes are left out.
            var validUnitCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var u in validUnits)
            {
                if (!string.IsNullOrWhiteSpace(u.Code))
                {
                    validUnitCodes.Add(u.Code);
                }
            }
            // These per-SKU caches mean a SKU that appears on several lines is looked up only once
            // per order. unitSalesCache also stores null, so a SKU without a sales unit is not
            // queried again.
            var unitSalesCache = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
            var qtyByCartCache = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            var items = new List<FenvevioOrderItemDto>();
            foreach (var d in details)
            {
                // Skips lines with no product, instruction lines, deleted lines, and lines with
                // zero or negative quantity.
                if (d.idProduit == 0 ||
                    d.TypeDeLigne == DetailCommande.TypeLigne.instruction ||
                    d.TypeDeLigne == DetailCommande.TypeLigne.supprime ||
                    d.qteCommande <= 0) continue;

                // Chooses the local unit in this order: the distributor unit, then the English
                // unit, then "pcs".
                string unit = !string.IsNullOrWhiteSpace(d.UniteMesureDistributeur)
                    ? d.UniteMesureDistributeur
                    : (!string.IsNullOrWhiteSpace(d.UniteMesureAn) ? d.UniteMesureAn : "pcs");

                string sku = d.Produit;

                string? detectedUnitSales;
                if (!unitSalesCache.TryGetValue(sku, out detectedUnitSales))
                {
                    FenvevioProduct? fenvevioProduit = GetProduitFenvevioParSku(context, isEnglish, sku);

                    // Prefer API's explicit sales unit (data.units.unitSales as confirmed by FENVEVIO support).
                    detectedUnitSales = fenvevioProduit?.units?.unitSales;
                    if (string.IsNullOrWhiteSpace(detectedUnitSales))
                    {
                        // Back-compat fallback for environments that still expose price.priceUnit.
                        detectedUnitSales = fenvevioProduit?.price?.priceUnit;
                        if (string.IsNullOrWhiteSpace(detectedUnitSales))
                        {
                            detectedUnitSales = null;
                        }
                    }
                    // Add cannot hit a duplicate key here, because this branch runs only when
                    // TryGetValue missed.
                    unitSalesCache.Add(sku, detectedUnitSales);

                    FenvevioPackaging? packaging = fenvevioProduit?.packaging;
                    // A positive packaging quantity is rounded away from zero, so 12.5 becomes 13.
                    // Other values are not cached.
                    if (packaging != null && packaging.qtyByCart > 0)
                    {
                        qtyByCartCache.Add(sku, (int)Math.Round(packaging.qtyByCart, MidpointRounding.AwayFromZero));
                    }
                }

                string unitSales;
                // Chooses the sales unit in this order: the API's value, then the local unit if
                // the API lists it as valid, then the result of MapToFenvevioUnitSales. All are
                // lowercased.
                if (!string.IsNullOrWhiteSpace(detectedUnitSales))
                {
                    unitSales = detectedUnitSales.ToLowerInvariant();
                }
                else if (validUnitCodes.Count > 0 && validUnitCodes.Contains(unit))
                {
                    unitSales = unit.ToLowerInvariant();
                }
                else
                {
                    unitSales = MapToFenvevioUnitSales(unit).ToLowerInvariant();
                }

                // Every note starts with the bracketed line id, for example "[42] ".
                string notePartA = $"[{d.idLigneCommande}] ";
                // When the ordered and actual quantities differ, the actual quantity is added with
                // its unit in the chosen language, for example "[42] QTY: " followed by the
                // quantity and the English unit.
                if (d.qteCommande != d.qteReelleDuMarchand)
                {
                    notePartA += (isEnglish ? "QTY: " : "QTÉ: ") +
                            Methodes.DecimalToString(d.qteReelleDuMarchand) + " " +
                            (isEnglish ? d.UniteMesureAn : d.UniteMesureFr);
                }

                // A positive delivery mode adds " | SHIP: " (or " | LIV: ") followed by its text.
                if (d.ModeLivraison > 0)
                {
                    if (!string.IsNullOrWhiteSpace(notePartA))
                    {
                        notePartA += " | ";
                    }

                    notePartA += (isEnglish ? "SHIP: " : "LIV: ") +
                            d.ModeLivraisonStr;
                }

                // Cuts the note to 255 characters at most.
                string? note = string.IsNullOrWhiteSpace(notePartA) ? null : notePartA.Length > 255 ? notePartA.Substring(0, 255) : notePartA;

                var itemDto = new FenvevioOrderItemDto();
                itemDto.sku = d.Produit;
                // The cast drops any fractional part, so 2.7 is sent as 2.
                itemDto.quantity = (int)d.qteCommande;
                itemDto.unit_sales = unitSales;
                itemDto.note = note;

                // Compared without regard to case because unitSales has already been lowercased to
                // "cart".
                if (string.Equals(unitSales, "CART", StringComparison.OrdinalIgnoreCase))
                {
                    int? qtyByCart = null;
                    // The API's packaging quantity takes precedence. The local quantity per carton
                    // is used only when no API value of at least 1 is available.
                    if (qtyByCartCache.TryGetValue(sku, out var cachedQtyByCart) && cachedQtyByCart >= 1)
                    {
                        qtyByCart = cachedQtyByCart;
                    }
                    else if (d.QteParCarton >= 1)
                    {
                        // Fallback to local order if CataloguePrix data is incomplete.
                        qtyByCart = (int)Math.Round(d.QteParCarton, MidpointRounding.AwayFromZero);
                    }

                    // Values below 1 are sent as null rather than as zero or a negative number.
                    if (qtyByCart.HasValue && qtyByCart.Value < 1)
                    {
                        qtyByCart = null;
                    }

                    itemDto.qty_by_cart_ordered = qtyByCart;
                }
                // An external id is sent only when it is present and positive.
                if (d.IdExterneFournisseur.HasValue && d.IdExterneFournisseur > 0)
                {
                    itemDto.external_id = d.IdExterneFournisseur;
                }

                items.Add(itemDto);
            }

            // Build the order DTO
            var order = new FenvevioOrderDto
            {
                reference_no = commandeFournisseur.NoCommande.ToString(),
                po_no = SanitizeFenvevioPoNo(commandeFournisseur.NoCommande),
                po_tag = "RENSATIX",
                comment = commentaireCommande,
                shipping = shipping,
                items = items
            };

            // Only one of the two date fields is set, both in yyyy-MM-dd form. When willAdvise is
            // true, the expected date goes out as an approximate installation date; otherwise it
            // goes out as the required date.
            if (willAdvise)
            {
                order.approx_installation_date = datePrevueReception.ToString("yyyy-MM-dd");
            }
            else
            {
                order.required_date = datePrevueReception.ToString("yyyy-MM-dd");
            }

            // Encrypt RensatixKey: {"order_no": int, "database": string}
            string currentDatabase = dbContext.Database ?? Util.DatabaseLoggedOn;
            // The payload holds the order number and the database name. The database falls back to
            // Util.DatabaseLoggedOn when the context's own value is null.
            var keyPayload = new FenvevioOrderKeyPayload(commandeFournisseur.NoCommande, currentDatabase);
            string keyJson = JsonConvert.SerializeObject(keyPayload);
            // The key JSON is encrypted with a service built from WebhookApiPublicKey, and the
            // result is sent as RensatixKey.
            var encryption = new Services.Cryptography.AsymmetricEncryptionService(WebhookApiPublicKey);
            order.RensatixKey = encryption.Encrypt(keyJson);

            return order;
        }
    }
}
