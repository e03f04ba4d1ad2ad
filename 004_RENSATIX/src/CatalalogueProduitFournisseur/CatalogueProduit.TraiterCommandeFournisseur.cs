/*
 * Sends a local supplier order to one of several external supplier systems and turns the outcome
 * into a TraiterCommandeFournisseurResult. The single static method picks a branch from the
 * supplier type: a JSON POST for prosol, a form-posted XML document for the types FournisseurLumen
 * accepts, helper calls for fenvevio, a NetSuite REST create-or-patch for grandeurflooring, and a
 * JSON synchronisation call for every other type. Each branch filters the order lines, builds its
 * payload and blocks on the HTTP reply, and the prosol, lumen, grandeurflooring and default
 * branches may store the supplier's order id through CommandeDistributeur. A RensatixException
 * carries user-facing text into the result, while any other exception becomes a generic message
 * with the technical text attached.
 */
#pragma warning disable CS0168, CS0219, CS1998, CS0162

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        #region Static Methods
        /// <summary>
        /// Pushes one local supplier order to the supplier's system and reports the outcome as a
        /// result object; any exception raised inside the body is caught at the end and returned as
        /// a failed result, so callers inspect the result rather than catching. An
        /// idtransactionfournisseur of 0 means a new order, and a positive value means the order
        /// already exists at the supplier; only the fenvevio, grandeurflooring and default branches
        /// look at it. The optional user fields and warehouselumen override values otherwise taken
        /// from the session or the supplier file.
        /// </summary>
        public static TraiterCommandeFournisseurResult TraiterCommandeFournisseur(
    Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType type,
    Entites.CommandeFournisseur commandeFournisseur,
    List<Entites.DetailCommande> details,
    Comptabilite.Fournisseur.CatalogueFournisseur cf,
    frmConfirmerSynchronisationCommande.MethodeLivraison modelivraison,
    DateTime datePrevueReception,
    string transporteur,
    frmConfirmerSynchronisationCommande.ShippingInfo infoLivraison,
    bool avisera,
    bool adresseDuClient,
    int idtransactionfournisseur,
    string commentaireAjustement,
    string commentaireCommande,
    string database = null,
    string adresseIP = null,
    string nomUsager = null,
    string prenomUsager = null,
    string courrielUsager = null,
        int idUsager = 0,
        bool isAnglais = false,
        string warehouselumen = null)
        {
            try
            {
                // Built for every call but consumed only by the fenvevio branch, which hands it to
                // FenvevioContext, the DTO builder and the create or update helper.
                DBContext dBContext = new DBContext(database, adresseIP);
                // prosol branch: a Commande object serialized to JSON and posted to the
                // customerPurchaseOrder endpoint of a client built from the activation key.
                if (type == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.prosol)
                {
                    Commande commande = new Commande();
                    var info = new Entites.Parametre.InfoCompagnie(database, adresseIP, true);
                    var nomClient = string.Empty;
                    var prenomClient = string.Empty;
                    var companie = string.Empty;
                    Comptabilite.Client cVal = null;
                    // The end customer's name is used only when the caller asks for the client's
                    // address and the order is linked to a client transaction; a ReferenceRensatix
                    // of 0 or less skips both lookups.
                    if (adresseDuClient && commandeFournisseur.ReferenceRensatix > 0)
                    {
                        var db = new Entites.GetDatabase();
                        var transactionclient = db.GetFacturation.GetTransactionParRef(commandeFournisseur.ReferenceRensatix, database, adresseIP);
                        // If either the transaction or its client cannot be found, cVal stays null
                        // and the user and company fallback below applies.
                        if (transactionclient != null)
                        {
                            cVal = db.GetClient.GetClientParId(transactionclient.IdClient, database, adresseIP, true);
                        }
                    }
                    if (cVal != null)
                    {
                        nomClient = cVal.Nom;
                        prenomClient = cVal.Prenom;
                        // For company clients the client name doubles as the company; a person
                        // client leaves companie empty.
                        if (cVal.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                            companie = cVal.Nom;
                        // A blank first name is filled with the last name, so a client with only
                        // Nom "X" ships with first name "X" and last name "X".
                        if (string.IsNullOrWhiteSpace(prenomClient))
                            prenomClient = nomClient;
                    }
                    else
                    {
                        // Without a client, the requesting user's names are used and the company
                        // is the local company name read from InfoCompagnie.
                        nomClient = nomUsager ?? string.Empty;
                        prenomClient = prenomUsager ?? string.Empty;
                        companie = info.Nom;
                    }
                    ShippingAddress shippingAdress = new ShippingAddress();
                    shippingAdress.first_name = prenomClient;
                    shippingAdress.last_name = nomClient;
                    shippingAdress.company = companie;
                    // Only a non-blank carrier is copied; otherwise carrier_name keeps whatever
                    // value Commande starts with.
                    if (!string.IsNullOrWhiteSpace(transporteur))
                        commande.carrier_name = transporteur;
                    // Spaces are stripped from the postal code, so a code typed as "A1B 2C3" is
                    // sent as "A1B2C3".
                    shippingAdress.zip = infoLivraison.CodePostal.Replace(" ", "");
                    shippingAdress.city = infoLivraison.Ville;
                    shippingAdress.address1 = infoLivraison.Adresse;
                    var db2 = new Entites.GetDatabase();
                    // province_code receives the province's ISO code; an unknown IdProvince leaves
                    // it unset instead of stopping the sync.
                    var province = db2.GetProvince.GetProvinceParId(infoLivraison.IdProvince, database, adresseIP);
                    if (province != null)
                        shippingAdress.province_code = province.IsoCode;
                    shippingAdress.phone = infoLivraison.Telephone;
                    // The client is configured from the supplier's activation key; its BaseAddress
                    // must end with "/" because the endpoint name is appended to it by plain
                    // string concatenation below.
                    var client = BuildHttpClient(cf.CleActivation, database);

                    commande.reference_number = commandeFournisseur.NoCommande;
                    commande.note = commentaireCommande;
                    // Dates go out as year-month-day strings without a time part; the expected
                    // reception date becomes the pickup date.
                    commande.pickup_date = datePrevueReception.ToString("yyyy-MM-dd");
                    commande.shipping_address = shippingAdress;
                    commande.shipping_method = GetShippingMethodProsol(modelivraison);
                    // When avisera is set, the same reception date is also sent as hold_until, so
                    // the order carries a hold date equal to its pickup date.
                    if (avisera)
                        commande.hold_until = datePrevueReception.ToString("yyyy-MM-dd");
                    var lstDtls = new List<Item>();
                    details.ForEach(d =>
                    {
                        // Only real product lines are sent: lines without a product id,
                        // instruction lines, deleted lines and lines with a zero or negative
                        // ordered quantity are skipped. The lumen and grandeurflooring branches
                        // apply the same filter, while the default branch keeps zero-quantity
                        // lines and lines without a product id.
                        if (d.idProduit != 0 && d.TypeDeLigne != Entites.DetailCommande.TypeLigne.instruction && d.TypeDeLigne != Entites.DetailCommande.TypeLigne.supprime && d.qteCommande > 0)
                        {
                            var ci = new Item();
                            ci.sku = d.Produit;
                            // The line's own description wins; the product description in the
                            // user's language is the fallback only when the line description is
                            // blank.
                            ci.title = d.DescriptionTransaction;

                            if (string.IsNullOrWhiteSpace(ci.title))
                                ci.title = isAnglais ? d.DescriptionProduitAn : d.DescriptionProduitFr;
                            ci.quantity = d.qteCommande;
                            // The unit cost is converted to float for the JSON price field.
                            ci.price = (float)d.cout;

                            // When the ordered quantity differs from the merchant's real quantity,
                            // the real quantity, formatted by Methodes.DecimalToString, and its
                            // unit are appended to the line note; a line ordered as 2 with a real
                            // quantity of 20 gets " QUANTITY: 20 <unit>" in English.
                            if (d.qteCommande != d.qteReelleDuMarchand)
                            {
                                if (isAnglais)
                                    ci.note += " QUANTITY: " + Methodes.DecimalToString(d.qteReelleDuMarchand) + " " + d.UniteMesureAn;
                                else
                                    ci.note += " QUANTITÉ: " + Methodes.DecimalToString(d.qteReelleDuMarchand) + " " + d.UniteMesureFr;
                            }
                            // A line-level delivery mode (ModeLivraison above 0) is appended after
                            // any quantity text; each appended fragment starts with a space so the
                            // two read as separate phrases.
                            if (d.ModeLivraison > 0)
                            {
                                if (isAnglais)
                                    ci.note += " SHIPPING METHOD: " + d.ModeLivraisonStr;
                                else
                                    ci.note += " MÉTHODE DE LIVRAISON: " + d.ModeLivraisonStr;
                            }
                            lstDtls.Add(ci);
                        }
                    });

                    commande.items = lstDtls.ToArray();
                    // The whole Commande is serialized with default Newtonsoft settings, so
                    // property names such as reference_number and shipping_address go out as
                    // declared unless the Commande type renames them.
                    var LeJson = Newtonsoft.Json.JsonConvert.SerializeObject(commande);
                    var httpContent = new System.Net.Http.StringContent(LeJson, System.Text.Encoding.UTF8, "application/json");
                    var urllCommande = client.BaseAddress?.ToString() + "customerPurchaseOrder";
                    // Result blocks the calling thread until the POST finishes; a transport
                    // failure surfaces as an AggregateException that ends in the generic catch.
                    var response = client.PostAsync(urllCommande, httpContent).Result;
                    // On a non-success status the supplier's JSON error body is read as RootError;
                    // its message, when present, is shown verbatim, otherwise a generic
                    // sync-failure text is used, and both go out as RensatixException so the text
                    // reaches the caller unchanged.
                    if (response == null || !response.IsSuccessStatusCode)
                    {
                        var rt = response.Content.ReadAsAsync<RootError>().Result;
                        if (rt != null && !string.IsNullOrWhiteSpace(rt.message))
                            throw new RensatixException(rt.message, "Attention");
                        else
                            throw new RensatixException(isAnglais ? "Unable to sync this order to the supplier, please contact Rensatix support" : "Impossible de synchroniser cette commande au fournisseur, veuillez communiquer avec le support de Rensatix", "Attention");
                    }
                    else
                    {
                        var leContenur = response.Content.ReadAsStringAsync().Result;
                        // On success the body is read as CommandeResult; when it or its data is
                        // null the branch falls through to the failed result at the end of the
                        // try.
                        CommandeResult httpresult = response.Content.ReadAsAsync<CommandeResult>().Result;
                        if (httpresult != null && httpresult.data != null)
                        {
                            int id = httpresult.data.id;
                            // The supplier's numeric order id is stored as a string against the
                            // local order Id, linking the two orders.
                            var commandeDist = new Entites.CommandeFournisseur.CommandeDistributeur(commandeFournisseur.Id, System.Convert.ToString(id));
                            commandeDist.Insert(database, adresseIP);

                            var result = httpresult.data.status;
                            // A non-null cancelled_at overrides whatever status the supplier
                            // reported, so a cancelled order always maps through
                            // StatutCommandeProsol as "cancelled".
                            if (httpresult.data.cancelled_at != null)
                            {
                                result = "cancelled";
                            }

                            // The text returned on success is the mapped status label, not the
                            // supplier's order id.
                            string statut = StatutCommandeProsol(result);
                            return new TraiterCommandeFournisseurResult(true, statut);
                        }
                    }
                }
                else if (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(type))
                {
                    // PROCESSUS LUMEN
                    var info = new Entites.Parametre.InfoCompagnie(database, adresseIP, true);

                    // Same client-or-user name resolution as the prosol branch; companie is used
                    // later as the shipping Name whenever it is non-blank.
                    var nomClient = string.Empty;
                    var prenomClient = string.Empty;
                    var companie = string.Empty;
                    Comptabilite.Client cVal = null;

                    if (adresseDuClient && commandeFournisseur.ReferenceRensatix > 0)
                    {
                        var db = new Entites.GetDatabase();
                        var transactionclient = db.GetFacturation.GetTransactionParRef(commandeFournisseur.ReferenceRensatix, database, adresseIP);
                        if (transactionclient != null)
                        {
                            cVal = db.GetClient.GetClientParId(transactionclient.IdClient, database, adresseIP, true);
                        }
                    }

                    if (cVal != null)
                    {
                        nomClient = cVal.Nom;
                        prenomClient = cVal.Prenom;
                        if (cVal.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                            companie = cVal.Nom;
                        if (string.IsNullOrWhiteSpace(prenomClient))
                            prenomClient = nomClient;
                    }
                    else
                    {
                        nomClient = nomUsager ?? string.Empty;
                        prenomClient = prenomUsager ?? string.Empty;
                        companie = info.Nom;
                    }

                    // A missing shipping block is rejected up front with a user-facing
                    // RensatixException, before any request is built.
                    if (infoLivraison == null)
                    {
                        throw new RensatixException(
                            isAnglais
                                ? "Shipping information is missing for this Lumen order. Please verify the shipping address."
                                : "Les informations de livraison sont manquantes pour cette commande Lumen. Veuillez vérifier l'adresse de livraison.",
                            "Attention"
                        );
                    }

                    // A blank postal code becomes an empty string instead of failing; any other
                    // code loses its spaces.
                    var postalCode = string.IsNullOrWhiteSpace(infoLivraison.CodePostal)
                        ? string.Empty
                        : infoLivraison.CodePostal.Replace(" ", string.Empty);

                    // An unknown province sends an empty province element rather than aborting the
                    // order.
                    var provinceLivraison = new Entites.GetDatabase().GetProvince.GetProvinceParId(infoLivraison.IdProvince, database, adresseIP);
                    var provinceCode = provinceLivraison != null ? provinceLivraison.IsoCode : string.Empty;

                    // Authentification / comptes chez le fournisseur
                    var loginLumen = cf.UsernameFournisseur;
                    var passwordLumen = cf.PasswordFournisseur;
                    // The login, password, customer number and warehouse from the supplier file go
                    // into the XML header and orderHeader built below.
                    var customerNumberLumen = cf.NumeroClientFournisseur;
                    var shiptoName = "";
                    var warehouseLumen = cf.NumeroEntrepotFournisseur;
                    // The caller's warehouselumen, when non-blank, replaces the warehouse number
                    // from the supplier file.
                    if (!string.IsNullOrWhiteSpace(warehouselumen))
                        warehouseLumen = warehouselumen;
                    // shipTo gets a value only for the lumenprojet type on two specific databases;
                    // in every other case an empty shipTo element is sent.
                    if (type == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.lumenprojet)
                    {
                        if (database == "melvabex" || database == "demo_melvabex")
                        {
                            shiptoName = "CANDIAC";
                        }
                    }

                    // Fixed order-header values sent with every order: constant partner and type
                    // strings, delivery flag "Y" and shipComplete "N".
                    var partnerName = "Lumen";
                    var typeCommande = "Order";
                    var deliveryFlag = "Y";
                    var shipComplete = "N";

                    // Order and adjustment comments are merged into one delivery-instructions
                    // string: "A" and "B" give "A | B", a blank order comment gives just "B", and
                    // a blank adjustment leaves "A".
                    var commentaires = commentaireCommande;
                    if (!string.IsNullOrWhiteSpace(commentaireAjustement))
                    {
                        if (!string.IsNullOrWhiteSpace(commentaires))
                            commentaires += " | ";
                        commentaires += commentaireAjustement;
                    }

                    // The shipping date is split into zero-padded parts, so month 3 becomes "03"
                    // and day 7 becomes "07"; the year is padded to four digits.
                    var yearStr = datePrevueReception.Year.ToString("D4");
                    var monthStr = datePrevueReception.Month.ToString("D2");
                    var dayStr = datePrevueReception.Day.ToString("D2");

                    var xmlLines = new List<XElement>();
                    // One product element is built per line that passes the same filter as the
                    // prosol branch; filtered lines are simply absent from the order.
                    foreach (var d in details)
                    {
                        if (d.idProduit != 0 &&
                            d.TypeDeLigne != Entites.DetailCommande.TypeLigne.instruction &&
                            d.TypeDeLigne != Entites.DetailCommande.TypeLigne.supprime &&
                            d.qteCommande > 0)
                        {
                            // The line description is preferred, with the product description in
                            // the user's language as the fallback when it is blank.
                            var desc = d.DescriptionTransaction;
                            if (string.IsNullOrWhiteSpace(desc))
                            {
                                desc = isAnglais ? d.DescriptionProduitAn : d.DescriptionProduitFr;
                            }

                            // InvariantCulture keeps a dot as the decimal separator, so a quantity
                            // of 2.5 is sent as "2.5" even when the current culture is French and
                            // would write "2,5".
                            var qteStr = d.qteCommande.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            // The cost goes through decimal before formatting so the price string
                            // also uses the invariant dot separator.
                            var priceStr = Convert.ToDecimal(d.cout).ToString(System.Globalization.CultureInfo.InvariantCulture);

                            // The per-line comment collects the real-quantity text and the
                            // delivery-mode text, joined by " | " when both exist, for example
                            // "QUANTITY: 20 <unit> | SHIPPING METHOD: <mode>".
                            var productComment = string.Empty;
                            if (d.qteCommande != d.qteReelleDuMarchand)
                            {
                                if (isAnglais)
                                    productComment += "QUANTITY: " + Methodes.DecimalToString(d.qteReelleDuMarchand) + " " + d.UniteMesureAn;
                                else
                                    productComment += "QUANTITÉ: " + Methodes.DecimalToString(d.qteReelleDuMarchand) + " " + d.UniteMesureFr;
                            }

                            if (d.ModeLivraison > 0)
                            {
                                // The separator is added only when quantity text already exists,
                                // so a line with just a delivery mode has no leading " | ".
                                if (!string.IsNullOrWhiteSpace(productComment))
                                    productComment += " | ";

                                if (isAnglais)
                                    productComment += "SHIPPING METHOD: " + d.ModeLivraisonStr;
                                else
                                    productComment += "MÉTHODE DE LIVRAISON: " + d.ModeLivraisonStr;
                            }

                            // Element names, including the capitalised Description and Comments,
                            // are emitted exactly as written; renaming any of them changes the
                            // document the supplier receives.
                            var xmlProduit = new XElement("product",
                                new XElement("productCode", d.Produit),
                                new XElement("qty", qteStr),
                                new XElement("Description", desc),
                                new XElement("price", priceStr)
                            );

                            // The Comments element is added only when there is text, so lines
                            // without notes carry no empty Comments tag.
                            if (!string.IsNullOrWhiteSpace(productComment))
                            {
                                xmlProduit.Add(new XElement("Comments", productComment));
                            }

                            xmlLines.Add(xmlProduit);
                        }
                    }

                    // Document layout: a header with version and supplier credentials, then a body
                    // holding the order header, the shipping address, the split shipping date and
                    // all product lines. The shipping Name is the company when companie is
                    // non-blank, otherwise "first last", so a person client with only Nom "X" is
                    // named "X X".
                    var xmlDoc = new XDocument(
                        new XDeclaration("1.0", "UTF-8", null),
                        new XElement("request",
                            new XElement("header",
                                new XElement("version", "1.0"),
                                new XElement("username", loginLumen),
                                new XElement("password", passwordLumen)
                            ),
                            new XElement("body",
                                new XElement("orderHeader",
                                    new XElement("partner", partnerName),
                                    new XElement("type", typeCommande),
                                    new XElement("custno", customerNumberLumen),
                                    new XElement("shipTo", shiptoName),
                                    new XElement("whse", warehouseLumen),
                                    new XElement("po", commandeFournisseur.NoCommande),
                                    new XElement("delivery", deliveryFlag),
                                    new XElement("shipComplete", shipComplete),
                                    new XElement("deliveryInstructions", commentaires ?? string.Empty),
                                    new XElement("shippingAddress",
                                        new XElement("Name", string.IsNullOrWhiteSpace(companie) ? prenomClient + " " + nomClient : companie),
                                        new XElement("address1", infoLivraison.Adresse),
                                        new XElement("address2", string.Empty),
                                        new XElement("postalCode", postalCode),
                                        new XElement("city", infoLivraison.Ville),
                                        new XElement("province", provinceCode)
                                    ),
                                    new XElement("shippingDate",
                                        new XElement("year", yearStr),
                                        new XElement("month", monthStr),
                                        new XElement("day", dayStr)
                                    )
                                ),
                                new XElement("orderLines", xmlLines)
                            )
                        )
                    );

                    // DisableFormatting writes the XML on one line without indentation whitespace,
                    // keeping the posted form value compact.
                    var xmlPost = xmlDoc.ToString(SaveOptions.DisableFormatting);

                    // The client is built from the activation key like the other branches, but the
                    // URL below is absolute, so HttpClient does not use its BaseAddress for this
                    // request.
                    var client = BuildHttpClient(cf.CleActivation, database);

                    var url = "https://integration.soneparcanada.io/services/XmlOrder/Send.aspx";
                    // An alternate integration host is selected when either the database passed in
                    // or the session's logged-on database matches one of two specific names.
                    if (database == "web_transac" || database == "demo_melvabex" || Util.DatabaseLoggedOn == "web_transac" || Util.DatabaseLoggedOn == "demo_melvabex")
                    {
                        url = "https://int.integration.soneparcanada.io/services/XmlOrder/Send.aspx";
                    }

                    // The XML travels as a single form field named xmlOrder in a URL-encoded form
                    // body, which escapes the markup characters.
                    var content = new System.Net.Http.FormUrlEncodedContent(new[]
                    {
                           new KeyValuePair<string, string>("xmlOrder", xmlPost)
                    });

                    var response = client.PostAsync(url, content).Result;

                    // A non-success HTTP status throws a plain Exception, so the caller receives
                    // the generic message with this text kept only as technical detail.
                    if (response == null || !response.IsSuccessStatusCode)
                    {
                        var messageErreur = isAnglais ? "Unable to sync this order to Lumen, please contact Rensatix support" : "Impossible de synchroniser cette commande chez Lumen, veuillez communiquer avec le support de Rensatix";
                        throw new Exception(messageErreur);
                    }

                    var responseContent = response.Content.ReadAsStringAsync().Result;

                    // XDocument.Parse throws on a body that is not XML, which likewise ends in the
                    // generic catch.
                    var xdocResponse = XDocument.Parse(responseContent);

                    // Le code <return returnCode="S" ...> est contenu dans le <header>.
                    var header = xdocResponse.Root?.Element("header");
                    // A reply without a header/return element cannot be interpreted and is treated
                    // as an error.
                    var returnNode = header?.Element("return");
                    if (returnNode == null)
                    {
                        var messageErreur = isAnglais ? "Invalid response received from Lumen (no header/return)." : "Réponse invalide reçue de Lumen (aucun header/return).";
                        throw new Exception(messageErreur);
                    }
                    var returnCode = (string)returnNode.Attribute("returnCode");
                    // Success is a returnCode of "S" in any letter case; any other value, or a
                    // missing attribute (which casts to null), takes the error path.
                    if (string.Equals(returnCode, "S", StringComparison.OrdinalIgnoreCase))
                    {
                        // Le numéro de commande de notre côté est dans <body><po>
                        var body = xdocResponse.Root.Element("body");
                        var poValue = body?.Element("po")?.Value;
                        // The supplier's own order number is read from body/orderNumber.
                        var orderNumberValue = body?.Element("orderNumber")?.Value;

                        // The link to the supplier order is stored only when an order number came
                        // back; the returned text is that number, which can be null or empty even
                        // on a successful reply.
                        if (!string.IsNullOrWhiteSpace(orderNumberValue))
                        {
                            var commandeDist = new Entites.CommandeFournisseur.CommandeDistributeur(commandeFournisseur.Id, orderNumberValue);
                            commandeDist.Insert(database, adresseIP);
                        }

                        return new TraiterCommandeFournisseurResult(true, orderNumberValue);
                    }
                    else
                    {
                        // An absent or blank returnMessage is normalised to "Order not created" so
                        // it maps to the explanatory text below.
                        var errMsg = returnNode.Element("returnMessage") != null ? returnNode.Element("returnMessage").Value : string.Empty;
                        if (string.IsNullOrWhiteSpace(errMsg)) errMsg = "Order not created";

                        // Messages bilingues pour l'utilisateur
                        string userFriendly;
                        // Two known supplier messages, "Order not created" and "Error" (compared
                        // ignoring case), are replaced by explanatory text in the user's language;
                        // any other message is passed through verbatim.
                        if (isAnglais)
                        {
                            if (string.Equals(errMsg, "Order not created", StringComparison.OrdinalIgnoreCase))
                            {
                                userFriendly =
                                   "The order could not be created by the supplier.\n" +
                                   "Please verify the information and try again.\n\n" +
                                   "If the issue continues, please contact Rensatix support: support@rensatix.example";
                            }
                            else if (string.Equals(errMsg, "Error", StringComparison.OrdinalIgnoreCase))
                            {
                                userFriendly =
                                   "An error occurred while sending the order to the supplier.\n" +
                                   "The communication could not be completed.\n\n" +
                                   "If the issue persists, please contact Rensatix support: support@rensatix.example";
                            }
                            else
                            {
                                userFriendly = errMsg;
                            }
                        }
                        else
                        {
                            if (string.Equals(errMsg, "Order not created", StringComparison.OrdinalIgnoreCase))
                            {
                                userFriendly =
                                    "La commande n’a pas été créée chez le fournisseur.\n" +
                                    "Veuillez vérifier les informations et réessayer.\n\n" +
                                    "Si le problème persiste, veuillez communiquer avec le support Rensatix : support@rensatix.example";
                            }
                            else if (string.Equals(errMsg, "Error", StringComparison.OrdinalIgnoreCase))
                            {
                                userFriendly =
                                    "Une erreur est survenue lors de l’envoi de la commande au fournisseur.\n" +
                                    "La communication n’a pas pu être complétée.\n\n" +
                                    "Si le problème persiste, veuillez communiquer avec le support Rensatix : support@rensatix.example";
                            }
                            else
                            {
                                userFriendly = errMsg;
                            }
                        }

                        // A plain Exception is thrown here, not RensatixException, so the generic
                        // catch replaces this text with the generic message and keeps it only as
                        // the technical detail.
                        throw new Exception(userFriendly);
                    }
                }
                else if (type == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
                {
                    // Processus FENVEVIO
                    string result = string.Empty;
                    // FenvevioContext is built from cf.GetCompagnie and the shared DBContext; both
                    // are passed on to the DTO builder and the create or update helper.
                    var ctx = new FenvevioContext(cf.GetCompagnie, dBContext, null);

                    // Préparer les données de commande
                    var orderDto = BuildFenvevioOrderDto(ctx, dBContext, modelivraison, transporteur, infoLivraison, details, isAnglais, commandeFournisseur, commentaireCommande, avisera, datePrevueReception);

                    // Créer ou mettre à jour la commande
                    if (idtransactionfournisseur == 0)
                    {
                        // An idtransactionfournisseur of 0 creates a new supplier order, and the
                        // create helper also receives the local order; any other value updates the
                        // existing one.
                        result = CreateFenvevioOrder(orderDto, ctx, dBContext, isAnglais, commandeFournisseur);
                    }
                    else
                    {
                        result = UpdateFenvevioOrder(orderDto, ctx, dBContext, isAnglais);
                    }

                    // An empty string from either helper counts as failure; otherwise the helper's
                    // text is returned as the reference.
                    if (string.IsNullOrEmpty(result))
                    {
                        throw new RensatixException(
                            isAnglais ? "An unexpected error occurred while processing the FENVEVIO order." : "Une erreur inattendue est survenue lors du traitement de la commande FENVEVIO.",
                            isAnglais ? "FENVEVIO Order Error" : "Erreur de commande FENVEVIO"
                        );
                    }

                    return new TraiterCommandeFournisseurResult(true, result);
                }
                else if (type == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.grandeurflooring)
                {
                    // PROCESSUS GRANDEUR FLOORING via NetSuite API REST
                    // La date requise est envoyée telle quelle (aucun fallback sur la date du jour).

                    // Recharger la configuration Grandeur directement depuis la base active.
                    var grandeurConfig = GetGrandeurFlooringConfiguration(cf.GetCompagnie, database, adresseIP);
                    // When the configuration cannot be reloaded from the active database, the
                    // supplier file passed in is used instead.
                    if (grandeurConfig == null)
                        grandeurConfig = cf;

                    // TryParseGrandeurCredentials extracts the token material, the OAuth mode and
                    // the customer id from the configuration; a false return stops the sync with a
                    // configuration message.
                    if (!TryParseGrandeurCredentials(
                        grandeurConfig,
                        out var grandeurAccessToken,
                        out var grandeurConsumerKey,
                        out var grandeurConsumerSecret,
                        out var grandeurTokenId,
                        out var grandeurTokenSecret,
                        out var grandeurUseOAuth1,
                        out var grandeurCustomerId))
                    {
                        throw new RensatixException(
                            isAnglais
                                ? "Grandeur Flooring credentials are not configured."
                                : "Les identifiants Grandeur Flooring ne sont pas configurés.",
                            "Grandeur Flooring"
                        );
                    }

                    // The customer id is required even when the credentials parse, because it
                    // becomes the entity of the sales order.
                    if (string.IsNullOrWhiteSpace(grandeurCustomerId))
                    {
                        throw new RensatixException(
                            isAnglais
                                ? "The Grandeur Flooring customer ID (NetSuite) is not configured. Please enter it in the supplier file (Client No. field)."
                                : "L'ID client Grandeur Flooring (NetSuite) n'est pas configuré. Veuillez l'entrer dans la fiche fournisseur (champ N° Client).",
                            "Grandeur Flooring"
                        );
                    }

                    // Province de l'adresse de livraison → code ISO pour l'état
                    string provinceLumen = string.Empty;
                    // state receives the ISO code of the shipping province; a missing shipping
                    // block or an IdProvince of 0 or less leaves it empty.
                    if (infoLivraison != null && infoLivraison.IdProvince > 0)
                    {
                        var provinceClient = new Entites.GetDatabase().GetProvince.GetProvinceParId(infoLivraison.IdProvince, database, adresseIP);
                        if (provinceClient != null) provinceLumen = provinceClient.IsoCode;
                    }

                    // Détails de commande à envoyer (on exclut les instructions, produits supprimés et lignes sans quantité)
                    var detailsToSend = details
                        .Where(d => d.idProduit != 0
                            && d.TypeDeLigne != Entites.DetailCommande.TypeLigne.instruction
                            && d.TypeDeLigne != Entites.DetailCommande.TypeLigne.supprime
                            && d.qteCommande > 0)
                        .ToList();

                    // Résoudre les internal ID NetSuite des articles via le cache CUP ; sinon lookup NetSuite item API
                    var nsItems = new List<NetSuiteItemLine>();
                    var missingSkus = new System.Text.StringBuilder();
                    var csvResult = new System.Text.StringBuilder();
                    // Each line resolves to an internal item id in one of two ways: a numeric CUP
                    // is taken directly as the id, otherwise the SKU is looked up remotely. Every
                    // line is resolved before any error is raised, so one message can list all
                    // missing items.
                    foreach (var d in detailsToSend)
                    {
                        // Si CodeFournisseur est renseigné, utiliser ce SKU pour l'envoi Grandeur Flooring.
                        var skuForGrandeur = !string.IsNullOrWhiteSpace(d.CodeFournisseur) ? d.CodeFournisseur : d.Produit;
                        NetSuiteItemRef itemRef = null;
                        // A CUP of "1234" becomes item id 1234 without a remote call; a
                        // non-numeric CUP such as "12-34" falls back to the SKU lookup.
                        if (!string.IsNullOrWhiteSpace(d.CUP) && int.TryParse(d.CUP, out int cupInternalId))
                        {
                            itemRef = new NetSuiteItemRef { id = cupInternalId };
                            csvResult.AppendLine("SKU: " + skuForGrandeur + " → NS ID (from CUP): " + d.CUP);
                        }
                        else
                        {
                            // Each lookup is a separate authenticated call, so an order with many
                            // lines lacking a CUP makes as many requests.
                            var nsItem = GetNetSuiteInventoryItemBySku(
                                grandeurAccessToken,
                                grandeurConsumerKey,
                                grandeurConsumerSecret,
                                grandeurTokenId,
                                grandeurTokenSecret,
                                grandeurUseOAuth1,
                                skuForGrandeur);
                            // A lookup hit counts only when its id parses as an integer; anything
                            // else is treated as missing.
                            if (nsItem != null && !string.IsNullOrWhiteSpace(nsItem.id) && int.TryParse(nsItem.id, out int nsInternalId))
                            {
                                itemRef = new NetSuiteItemRef { id = nsInternalId };
                                csvResult.AppendLine("SKU: " + skuForGrandeur + " → NS ID (lookup): " + nsItem.id);
                            }
                            else
                            {
                                // ABSENT si : CUP vide et aucun article correspondant à ce code trouvé dans NetSuite.
                                var descAbsent = isAnglais ? d.DescriptionProduitAn : d.DescriptionProduitFr;
                                // Missing items are listed by their description in the user's
                                // language, or by the SKU when that description is blank.
                                if (string.IsNullOrWhiteSpace(descAbsent)) descAbsent = skuForGrandeur;
                                missingSkus.AppendLine(descAbsent);
                                csvResult.AppendLine("SKU: " + skuForGrandeur + " → NOT FOUND in NetSuite");
                            }
                        }
                        if (itemRef != null)
                        {
                            // Lines carry quantity and rate as doubles, and their description is
                            // the product description, not the line's DescriptionTransaction.
                            nsItems.Add(new NetSuiteItemLine
                            {
                                item = itemRef,
                                quantity = (double)d.qteCommande,
                                rate = (double)d.cout,
                                description = isAnglais ? d.DescriptionProduitAn : d.DescriptionProduitFr
                            });
                        }
                    }

                    // Any unresolved item aborts the sync before a request is sent, so no partial
                    // order reaches the supplier; the message lists one item per line.
                    if (missingSkus.Length > 0)
                    {
                        throw new RensatixException(
                            isAnglais
                                ? "The following items do not exist at the supplier, please double-click each item to update the product code and sync again: " + Environment.NewLine + " " + missingSkus.ToString()
                                : "Les produits suivants n'existent pas chez le fournisseur, veuillez double-cliquer chacun des produits pour mettre à jour le code de produit et synchroniser de nouveau: " + Environment.NewLine + " " + missingSkus.ToString(),
                            "Grandeur Flooring"
                        );
                    }

                    // Once every line has resolved, an empty list means no line passed the filter,
                    // for example an order holding only instruction or deleted lines.
                    if (nsItems.Count == 0)
                    {
                        throw new RensatixException(
                            isAnglais
                                ? "No valid items to synchronize."
                                : "Aucun article valide à synchroniser.",
                            "Grandeur Flooring"
                        );
                    }

                    // Construire l'objet de commande NetSuite
                    var nsLumenOrder = new NetSuitePurchaseOrder
                    {
                        entity = new NetSuiteEntityRef { id = int.Parse(!string.IsNullOrEmpty(grandeurCustomerId) ? grandeurCustomerId : grandeurConfig.NumeroClientFournisseur) },
                        tranDate = DateTime.Now.ToString("yyyy-MM-dd"),
                        dueDate = datePrevueReception.ToString("yyyy-MM-dd"),
                        orderStatus = "A",
                        item = new NetSuiteItemList { items = nsItems },
                        shippingAddress = infoLivraison == null ? null : new NetSuiteAddress
                        {
                            addr1 = infoLivraison.Adresse,
                            addr2 = infoLivraison.Adresse2,
                            city = infoLivraison.Ville,
                            state = provinceLumen,
                            zip = (infoLivraison.CodePostal ?? "").Replace(" ", ""),
                            country = "CA"
                        },
                        memo = commandeFournisseur.NoCommande + (!string.IsNullOrWhiteSpace(commentaireCommande) ? " – " + commentaireCommande : "")
                    };

                    // Sérialiser en JSON
                    var jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(nsLumenOrder, new Newtonsoft.Json.JsonSerializerSettings
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                    });

                    // Modification d'une commande existante (PATCH) : on remplace les lignes du sales order NetSuite existant.
                    string nsExistingInternalId = null;
                    // The order built above takes its entity from the customer id (a non-numeric
                    // id makes int.Parse throw into the generic catch), today's date as tranDate,
                    // the reception date as dueDate, fixed status "A", country "CA", and a memo of
                    // the order number followed by " – comment" when a comment exists. A null
                    // shipping block is left out because nulls are ignored when serializing, and
                    // the same JSON serves both creation and update.
                    if (idtransactionfournisseur > 0)
                    {
                        // The stored supplier link for this local order supplies the internal id
                        // of the sales order to modify.
                        var commandeDistChk = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeDistributeurParId(commandeFournisseur.Id, database, adresseIP);
                        if (commandeDistChk != null && !string.IsNullOrWhiteSpace(commandeDistChk.Id))
                        {
                            nsExistingInternalId = commandeDistChk.Id;
                        }
                        else
                        {
                            // Aucun ID NetSuite connu pour cette commande : forcer une création.
                            idtransactionfournisseur = 0;
                        }
                    }

                    // Envoyer la requête directement à l'API REST NetSuite (OAuth selon type de jeton)
                    using (var nsClient = BuildHttpClientGrandeurFlooring(grandeurAccessToken, grandeurUseOAuth1))
                    {
                        // The using block disposes this dedicated client after the request; the
                        // OAuth mode parsed from the credentials decides how it is built.
                        System.Net.Http.HttpMethod httpMethod;
                        string nsUrl;
                        Dictionary<string, string> patchQueryParams = null;
                        // An update sends PATCH to salesOrder/{id} with the replace=item query
                        // parameter; a creation POSTs to salesOrder.
                        if (idtransactionfournisseur > 0)
                        {
                            httpMethod = new System.Net.Http.HttpMethod("PATCH");
                            nsUrl = nsClient.BaseAddress?.ToString() + "salesOrder/" + nsExistingInternalId;
                            patchQueryParams = new Dictionary<string, string> { { "replace", "item" } };
                        }
                        else
                        {
                            httpMethod = System.Net.Http.HttpMethod.Post;
                            nsUrl = nsClient.BaseAddress?.ToString() + "salesOrder";
                        }

                        // The query parameters are passed separately from the URL so the header
                        // generator can account for them, and the same dictionary is then appended
                        // to the request URL, keeping both sides identical.
                        var oauthHeader = GenerateNetSuiteOAuthHeader(
                            httpMethod.Method,
                            nsUrl,
                            grandeurAccessToken,
                            grandeurConsumerKey,
                            grandeurConsumerSecret,
                            grandeurTokenId,
                            grandeurTokenSecret,
                            patchQueryParams);

                        var urlForRequest = nsUrl;
                        if (patchQueryParams != null && patchQueryParams.Count > 0)
                        {
                            // For a patch of id 1234 the request URL becomes
                            // "<base>salesOrder/1234?replace=item"; keys and values are joined
                            // without URL encoding.
                            urlForRequest = urlForRequest + "?" + string.Join("&", patchQueryParams.Select(kv => kv.Key + "=" + kv.Value));
                        }

                        var httpReq = new System.Net.Http.HttpRequestMessage(httpMethod, urlForRequest);
                        // TryAddWithoutValidation adds the Authorization value without
                        // HttpClient's header-format checks.
                        httpReq.Headers.TryAddWithoutValidation("Authorization", oauthHeader);
                        httpReq.Content = new System.Net.Http.StringContent(jsonContent, System.Text.Encoding.UTF8, "application/json");

                        var nsResponse = nsClient.SendAsync(httpReq).Result;
                        // The body is read before the status check so the raw response text can be
                        // shown when the call fails.
                        var nsResponseContent = nsResponse.Content.ReadAsStringAsync().Result;

                        // A failure becomes a RensatixException whose details hold the response
                        // body (or "(no detail)"), the URL and the JSON sent, so the UI can show
                        // exactly what was rejected along with the HTTP status code.
                        if (!nsResponse.IsSuccessStatusCode)
                        {
                            // Afficher un message lisible, y compris si NetSuite refuse le payload JSON.
                            var messageErreur = isAnglais
                                ? string.Format("Unable to sync this order to Grandeur Flooring – HTTP {0}", (int)nsResponse.StatusCode)
                                : string.Format("Impossible de synchroniser cette commande chez Grandeur Flooring – HTTP {0}", (int)nsResponse.StatusCode);
                            var titleErreur = isAnglais ? string.Format("Grandeur Flooring Error – HTTP {0}", (int)nsResponse.StatusCode)
                                : string.Format("Erreur Grandeur Flooring – HTTP {0}", (int)nsResponse.StatusCode);
                            var detailsErreur = (string.IsNullOrWhiteSpace(nsResponseContent) ? "(no detail)" : nsResponseContent) + "\r\n\r\n--- URL ---\r\n" + nsUrl +
                                          "\r\n\r\n--- JSON envoyé ---\r\n" + jsonContent;
                            throw new RensatixException(messageErreur, titleErreur, detailsErreur);
                        }
                        // Internal ID NetSuite : en cas de création, extraire de Location header ou du corps de réponse.
                        // En cas de mise à jour, on conserve l'internal id existant.
                        var nsResult = string.Empty;
                        // An update keeps the internal id already known; a creation has to
                        // discover the new id from the response.
                        if (idtransactionfournisseur > 0)
                        {
                            nsResult = nsExistingInternalId;
                        }
                        else
                        {
                            // The new id is the last path segment of the Location header, so
                            // ".../salesOrder/1234" gives "1234"; a trailing slash yields nothing
                            // and leaves the body fallback to try.
                            if (nsResponse.Headers.Location != null)
                            {
                                var locationVal = nsResponse.Headers.Location.ToString();
                                var lastSlash = locationVal.LastIndexOf('/');
                                if (lastSlash >= 0 && lastSlash < locationVal.Length - 1)
                                    nsResult = locationVal.Substring(lastSlash + 1);
                            }

                            // Fallback : certaines APIs NetSuite retournent l'objet JSON créé au lieu d'un Location header.
                            // Tenter de parser le corps de réponse pour "id" ou "links" (href us.suitetalk.api.netsuite.com/.../salesOrder/NNNN).
                            if (string.IsNullOrEmpty(nsResult) && !string.IsNullOrWhiteSpace(nsResponseContent))
                            {
                                try
                                {
                                    // The body is parsed dynamically: a top-level id wins,
                                    // otherwise the first link whose href contains "/salesOrder/"
                                    // supplies its last segment. Any parsing problem is swallowed,
                                    // leaving nsResult empty.
                                    dynamic urlBody = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(nsResponseContent);
                                    if (urlBody != null)
                                    {
                                        if (urlBody.id != null)
                                        {
                                            nsResult = (string)urlBody.id;
                                        }
                                        else if (urlBody.links != null && urlBody.links.Count > 0)
                                        {
                                            foreach (var link in urlBody.links)
                                            {
                                                if (link != null && link.href != null)
                                                {
                                                    var lnk = (string)link.href;
                                                    if (lnk.Contains("/salesOrder/"))
                                                    {
                                                        var lastSlash = lnk.LastIndexOf('/');
                                                        if (lastSlash >= 0 && lastSlash < lnk.Length - 1)
                                                            nsResult = lnk.Substring(lastSlash + 1);
                                                        // The loop stops at the first sales-order link even
                                                        // when its last segment was empty.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    // Ignorer les erreurs de parsing
                                }
                            }

                            // Si on a extrait un ID interne, mettre à jour le CommandeFournisseur localement
                            if (!string.IsNullOrEmpty(nsResult))
                            {
                                // The discovered id is upserted as the supplier link and copied to
                                // ReferenceFournisseur only while that reference is still blank; a
                                // failure here is swallowed, so an order already created remotely
                                // is still reported as synchronised.
                                try
                                {
                                    var commandeDist = new Entites.CommandeFournisseur.CommandeDistributeur(commandeFournisseur.Id, nsResult);
                                    commandeDist.Upsert(database, adresseIP);
                                    if (string.IsNullOrWhiteSpace(commandeFournisseur.ReferenceFournisseur))
                                    {
                                        commandeFournisseur.ReferenceFournisseur = nsResult;
                                        commandeFournisseur.UpdateReferenceFournisseur(database, adresseIP);
                                    }
                                }
                                catch (Exception)
                                {
                                    // Ne pas échouer la synchronisation si l'UPDATE est problématique ici
                                }
                            }
                        }

                        var statutGrandeur = string.Empty;
                        // The live status is fetched only for a numeric id; otherwise, or when the
                        // lookup returns blank, the label for status "A", the status sent with the
                        // order, is used.
                        if (!string.IsNullOrEmpty(nsResult) && int.TryParse(nsResult, out int internalId))
                        {
                            statutGrandeur = GetStatutCommande(type, internalId, grandeurConfig, isAnglais, nsResult, database, adresseIP);
                        }
                        if (string.IsNullOrWhiteSpace(statutGrandeur))
                            statutGrandeur = StatutCommandeGrandeur("A", isAnglais);

                        // The returned reference is "id | status", with the local order number in
                        // place of the id when none could be found.
                        var reference = (string.IsNullOrEmpty(nsResult) ? commandeFournisseur.NoCommande : nsResult) + " | " + statutGrandeur;
                        return new TraiterCommandeFournisseurResult(true, reference);
                    }
                }
                else
                {
                    // PROCESSUS RENSATIX / RENSATIX AJUSTEMENT
                    CustomerOrder customerOrder = new CustomerOrder();
                    // The local order is sent as the payload with its Commentaire set to the order
                    // comment passed in.
                    customerOrder.commandefournisseur = commandeFournisseur;
                    customerOrder.commandefournisseur.Commentaire = commentaireCommande;
                    // Only instruction and deleted lines are removed here; zero-quantity lines and
                    // lines without a product id are still sent.
                    customerOrder.details = details.FindAll(new Predicate<Entites.DetailCommande>(d => d.TypeDeLigne != Entites.DetailCommande.TypeLigne.instruction && d.TypeDeLigne != Entites.DetailCommande.TypeLigne.supprime)).ToArray();
                    // The user id comes from the explicit parameter when positive, else from the
                    // signed-in session user, else 0.
                    customerOrder.idusager = idUsager > 0 ? idUsager : Auth.Usager != null ? Auth.Usager.Id : 0;
                    // courrielUsager replaces the session e-mail whenever it is non-null, even
                    // when empty, while the name needs a non-blank nomUsager; a null prenom with
                    // nom "X" gives " X", trimmed to "X".
                    customerOrder.courriel = courrielUsager ?? (Auth.Usager != null ? Auth.Usager.Courriel : string.Empty);
                    customerOrder.nomusager = !string.IsNullOrWhiteSpace(nomUsager) ? (prenomUsager + " " + nomUsager).Trim() : Auth.Usager != null ? Auth.Usager.NomComplet() : string.Empty;
                    // With no database passed, the session's logged-on database identifies the
                    // ordering company.
                    customerOrder.compagnie = database ?? Util.DatabaseLoggedOn;
                    customerOrder.fournisseur = cf.GetCompagnie;
                    customerOrder.DateRequise = datePrevueReception;
                    customerOrder.avisera = avisera;
                    customerOrder.idtransactionfournisseur = idtransactionfournisseur;
                    customerOrder.commentaireajustement = commentaireAjustement;

                    // The shipping address stored for this order is used when it exists; otherwise
                    // the branch address fills line one, "Ville (NomAn)" or just the city line
                    // two, and the postal code line three.
                    var adrLivraison = new Entites.GetDatabase().GetCommande.GetAdresseLivraison(commandeFournisseur.Id, database, adresseIP);
                    if (adrLivraison != null)
                    {
                        customerOrder.adresselivraison1 = adrLivraison.AdresseLivraison1;
                        customerOrder.adresselivraison2 = adrLivraison.AdresseLivraison2;
                        customerOrder.adresselivraison3 = adrLivraison.AdresseLivraison3;
                    }
                    else
                    {
                        var succ = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleParId(commandeFournisseur.IdSuccursale, database, adresseIP);
                        if (succ != null)
                        {
                            customerOrder.adresselivraison1 = succ.adresse;
                            var p = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succ.IdProvince, database, adresseIP);
                            if (p != null)
                                customerOrder.adresselivraison2 = string.Format("{0} ({1})", succ.Ville, p.NomAn);
                            else
                                customerOrder.adresselivraison2 = succ.Ville;
                            customerOrder.adresselivraison3 = succ.CodePostal;
                        }
                    }
                    // The delivery mode uses the same mapping as the prosol branch.
                    customerOrder.modelivraison = GetShippingMethodProsol(modelivraison);

                    var commandeClientDtls = new List<Entites.Transaction.Detail>();
                    // For an update, the supplier-side detail lines are fetched before sending, so
                    // quantities can be compared once the call succeeds.
                    if (idtransactionfournisseur > 0)
                        commandeClientDtls = GetLstDetailTransactionParIdTransaction(cf.GetCompagnie, cf.CleActivation, idtransactionfournisseur);

                    var client = BuildHttpClientRensatix(cf.CleActivation, database);
                    var url = client.BaseAddress?.ToString() + "SynchroniseCommandeFournisseur";
                    var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, url);
                    // The Token header repeats the activation key that was used to build the
                    // client.
                    request.Headers.Add("Token", cf.CleActivation);
                    // No encoding is given, so StringContent falls back to its default UTF-8
                    // encoding for the JSON body.
                    var httpContent = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(customerOrder), null, "application/json");
                    request.Content = httpContent;

                    var str = Newtonsoft.Json.JsonConvert.SerializeObject(customerOrder);
                    var response = client.SendAsync(request).Result;
                    // Any non-success status gives the same generic sync-failure message; the
                    // response body is not read.
                    if (response == null || !response.IsSuccessStatusCode)
                        throw new RensatixException(isAnglais ? "Unable to sync this order to the supplier, please contact Rensatix support" : "Impossible de synchroniser cette commande au fournisseur, veuillez communiquer avec le support de Rensatix", "Attention");
                    else
                    {
                        if (response != null && response.IsSuccessStatusCode)
                        {
                            ResponseOrder httpresult = response.Content.ReadAsAsync<ResponseOrder>().Result;
                            // A new order stores the supplier's orderid as the link; when the
                            // local supplier reference is still blank and a reference came back,
                            // it is saved and returned in place of the status text.
                            if (httpresult != null && idtransactionfournisseur == 0)
                            {
                                var commandeDist = new Entites.CommandeFournisseur.CommandeDistributeur(commandeFournisseur.Id, System.Convert.ToString(httpresult.orderid));
                                commandeDist.Insert(database, adresseIP);

                                if (string.IsNullOrWhiteSpace(commandeFournisseur.ReferenceFournisseur) && !string.IsNullOrWhiteSpace(httpresult.reference))
                                {
                                    commandeFournisseur.ReferenceFournisseur = httpresult.reference;
                                    commandeFournisseur.UpdateReferenceFournisseur(database, adresseIP);
                                    return new TraiterCommandeFournisseurResult(true, httpresult.reference);
                                }
                            }
                            else if (idtransactionfournisseur > 0)
                            {
                                // For an update, every line's ordered quantity is compared with
                                // the quantity the supplier holds, using one explicitly opened
                                // connection that is closed and disposed after the loop.
                                var helper = new Connexion(database, adresseIP, true);
                                helper.MySqlCommande.Connection.Open();
                                var db = new Entites.GetDatabase2();

                                // Lines already under a cancellation request, deleted lines and
                                // instruction lines are left out; lines without a matching
                                // supplier detail are not touched.
                                details.FindAll(d => d.StatutDemande != Entites.DetailCommande.DemandeModification.StatutDemande.demandeannulation && d.TypeDeLigne != Entites.DetailCommande.TypeLigne.supprime && d.TypeDeLigne != Entites.DetailCommande.TypeLigne.instruction).ForEach(d =>
                                {
                                    var commandeDetails = commandeClientDtls.Find(c => c.IdDetailCommandeClient == d.idLigneCommande);
                                    // A mismatch, with a null QteVendue counted as 0, flags the
                                    // line as a modification request: an existing request is
                                    // updated and its rejection comment cleared, otherwise a new
                                    // one is inserted. A supplier quantity of 5 against a local 8
                                    // is flagged.
                                    if (commandeDetails != null && commandeDetails.QteVendue.GetValueOrDefault() != d.qteCommande)
                                    {
                                        var demandeDetail = db.GetCommandeFournisseur.GetDetailCommandeDemandeParId(helper.MySqlCommande, d.idLigneCommande);
                                        if (demandeDetail != null)
                                        {
                                            demandeDetail.StatutDeLaDemande = Entites.DetailCommande.DemandeModification.StatutDemande.demandemodification;
                                            demandeDetail.CommentaireRejet = string.Empty;
                                            demandeDetail.Update(helper.MySqlCommande);
                                        }
                                        else
                                        {
                                            demandeDetail = new Entites.DetailCommande.DemandeModification(d.idLigneCommande, Entites.DetailCommande.DemandeModification.StatutDemande.demandemodification, null);
                                            demandeDetail.Insert(helper.MySqlCommande);
                                        }
                                    }
                                    else if (commandeDetails != null && commandeDetails.QteVendue.GetValueOrDefault() == d.qteCommande)
                                    {
                                        var demandeDetail = db.GetCommandeFournisseur.GetDetailCommandeDemandeParId(helper.MySqlCommande, d.idLigneCommande);
                                        if (demandeDetail != null && demandeDetail.StatutDeLaDemande == Entites.DetailCommande.DemandeModification.StatutDemande.demandemodification)
                                        {
                                            demandeDetail.StatutDeLaDemande = Entites.DetailCommande.DemandeModification.StatutDemande.na;
                                            demandeDetail.Update(helper.MySqlCommande);
                                        }
                                    }
                                });

                                helper.MySqlCommande.Connection.Close();
                                helper.Dispose();
                            }

                            // Every successful default-branch call that did not return a reference
                            // above reports the sent-but-unconfirmed status in the user's
                            // language.
                            var statut = isAnglais ? "SENT NOT CONFIRMED" : "ENVOYÉ NON CONFIRMÉ";
                            return new TraiterCommandeFournisseurResult(true, statut);
                        }
                    }
                }
                
                // Reached only from the prosol branch, when a successful reply carries no order
                // data; every other branch returns or throws before this point.
                return new TraiterCommandeFournisseurResult(false, string.Empty);
            }
            catch (RensatixException surfEx)
            {
                // Retourner avec les détails pour les afficher au UI
                return new TraiterCommandeFournisseurResult(false, "", surfEx.Message, surfEx.Title, surfEx.Details);
            }
            catch (Exception ex)
            {
                // Pour les autres erreurs, retourner un message générique avec le détail technique
                string userMessage = isAnglais
                    ? "An unexpected error occurred."
                    : "Une erreur inattendue est survenue.";
                // ex.Message becomes the technical detail; for exceptions raised by the blocking
                // Result calls this is the message of the wrapping AggregateException.
                string title = isAnglais ? "Rensatix Error" : "Erreur Rensatix";
                // The extra true argument and the technical text are passed only on this path,
                // while the RensatixException path forwards that exception's own title and details
                // instead.
                return new TraiterCommandeFournisseurResult(false, "", userMessage, title, "", true, ex.Message);
            }
        }
        #endregion
    }
}
