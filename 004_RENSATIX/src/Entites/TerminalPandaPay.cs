/*
 * Sends card transactions to a remote payment terminal service and turns its replies into user
 * messages. Each call builds a Request, serializes it to XML with SerializeToString, posts it to
 * the Transaction endpoint through a new client from BuildHttpClient, and deserializes the reply
 * into Xmp and Response. An empty string means the call went through; any other return is a
 * message in English or French for the user. After an accepted payment, the payment methods read
 * the card type from ExtData and choose the matching payment mode among those of the receivable,
 * then write it back through ref parameters.
 */
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using static RENSATIX.Entites.TerminalPandaPay;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Holds only static helpers and the nested XML types, with no instance state, so calls never
    /// share anything except what each one builds for itself.
    /// </summary>
    public class TerminalPandaPay
    {
        /// <summary>
        /// Format le code XML selon ce qu'il faut
        /// </summary>
        public static string SerializeToString<T>(T value)
        {
            // Mapping the empty prefix to an empty namespace keeps the serializer from adding the
            // xmlns:xsi and xmlns:xsd attributes to the root element, so the body starts as a bare
            // <request>.
            XmlSerializerNamespaces namspce = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
            // The serializer is built from the runtime type of value, not from T, so value must
            // not be null: GetType on null throws before anything is written.
            var serializer = new XmlSerializer(value.GetType());
            var settings = new XmlWriterSettings();
            settings.Indent = true;
            // Leaving out the <?xml ...?> declaration means the posted body holds only the element
            // tree.
            settings.OmitXmlDeclaration = true;

            using (var textWriter = new StringWriter())
            {
                // The XmlWriter writes into the StringWriter, and the text is read back from that
                // StringWriter once Serialize has returned.
                using (var xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    serializer.Serialize(xmlWriter, value, namspce);
                    return textWriter.ToString();
                }
            }
        }

        /// <summary>
        /// serts seulement à formatter le type de transaction selon un string
        /// </summary>        
        public static string TransactionTypeToString(TransactionType typeTransac)
        {
            // Maps each enum member to the exact word placed in the TransType element of the
            // request.
            switch (typeTransac)
            {
                case TransactionType.Sale:
                    return "Sale";
                case TransactionType.Return:
                    return "Return";
                case TransactionType.Void:
                    return "Void";
                case TransactionType.Status:
                    return "Status";
                // A value outside the four members, such as (TransactionType)9, gives an empty
                // string, so TransType is sent as an empty element.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// permet de créer un httpclient afin d'accéder au serveur de pandapay
        /// </summary>
        /// <returns></returns>
        public static HttpClient BuildHttpClient()
        {
            //La ligne suivante permet d'avoir accès à internet sans proxy.
            HttpClientHandler httpClientHandler = new HttpClientHandler() { Proxy = null, UseProxy = false };
            //peut avoir aussi des problèmes  avec SSL, Ici on le néglige
            HttpClient httpClient = new HttpClient();
            // Every endpoint path in this class is appended to the string form of this base
            // address, so changing it moves all calls together.
            httpClient.BaseAddress = new Uri("https://spinpos.net:443/spin/");
            // Both JSON and XML are accepted because the replies read here are either plain text
            // or XML.
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("text/xml"));
            // Each caller gets a fresh client, so no headers or state carry over from one request
            // to the next.
            return httpClient;
        }

        #region Action avec le terminal

        /// <summary>
        /// Indique si le terminal est actif 
        /// N'indique pas du tout si le terminal est en opération
        /// </summary>        
        public static bool isTerminalOnline(string registerID)
        {
            // Asks for the status of one register and does not send a transaction, so it tells
            // whether the terminal is reachable and not whether it is free.
            HttpClient client = BuildHttpClient();
            // .Result blocks the calling thread, the UI thread in a Windows Forms app, until the
            // reply arrives.
            var terminalOnline = client.GetAsync(client.BaseAddress.ToString() + "/GetTerminalStatus?RegisterID=" + registerID).Result;
            if (terminalOnline.IsSuccessStatusCode == false)
            {
                return false;
            }
            else
            {
                // The body is a plain word and not XML, so no deserialization happens here.
                var body = terminalOnline.Content.ReadAsStringAsync().Result;
                // The compare ignores case: "Online" or "ONLINE" gives true, and any other text,
                // including an empty body, gives false.
                if (body.ToLower() != "online") return false;
                else return true;
            }
        }
        #endregion

        #region Autres actions

        /// <summary>
        /// Cette méthode va recuperer la reponse lors d'une transaction de paiement
        /// </summary>        
        /// <returns></returns>
        public static string GetResponseTransactionPaiementPourDesktopApp(MySqlConnector.MySqlCommand commande, string registerID, string authKey, TransactionType typeTransac, decimal amount, string referenceID, string invoiceNumber, int idrecevable, ref Transaction.Paiement pmt, bool? isAnglais = null)
        {
            // When the caller gives no language, the current application language from Langue
            // decides which message text comes back.
            if (!isAnglais.HasValue) isAnglais = Langue.IsAnglais();
            HttpClient client = BuildHttpClient();

            //début de construction de la requete au serveur
            Request request = new Request();
            request.AuthKey = authKey;
            request.RegisterId = registerID;
            request.PaymentType = "Card";
            request.TransType = TransactionTypeToString(typeTransac);
            // The invariant culture keeps a dot as decimal separator even on a French system, and
            // the format always gives two decimals: 12.5 becomes "12.50" and 1234.567 becomes
            // "1234.57".
            request.Amount = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", amount);
            // Tip, frequency, receipt printing and signature capture are fixed, so every sale or
            // return sends no tip, asks for receipts on both sides and asks for no signature.
            request.Tip = "0.00";
            request.Frequency = "OneTime";
            request.InvNum = invoiceNumber;
            request.RefId = referenceID;
            request.PrintReceipt = "Both";
            request.SigCapture = "No";

            // Serialize our concrete class into a string
            string xml = SerializeToString(request);

            // Wrap our XML formatted string into a StringContent
            // which will be the HTTP body that is sent across the network
            var requestBody = new StringContent(xml, Encoding.UTF8, "application/xml");//end construction requete

            //on l'envoi
            HttpResponseMessage message = null;
            try
            {
                // Any exception from the send, whether a network failure or a timeout wrapped in
                // an AggregateException by .Result, is caught just below and turned into the
                // generic message.
                message = client.PostAsync(client.BaseAddress.ToString() + "/Transaction", requestBody).Result;
            }
            catch (Exception ex)
            {
                return isAnglais.Value ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }

            // A non-success HTTP status gets the same message as a failed send, so the user sees
            // no difference between the two.
            if (message == null || message.IsSuccessStatusCode == false)
            {
                return isAnglais.Value ? $"Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : $"Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            else
            {
                try
                {
                    // Everything from here to the mode update sits in one try: a body that is not
                    // valid XML, a missing response element or a non-numeric ResultCode all end in
                    // the generic message below.
                    string body = message.Content.ReadAsStringAsync().Result;
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(Xmp));
                    TextReader reader = new StringReader(body);
                    Xmp rep = (Xmp)xmlSerializer.Deserialize(reader);

                    // Convert.ToInt32 turns a null ResultCode into 0, so a reply without
                    // ResultCode is treated as accepted. Code 1 means the payment was cancelled on
                    // the terminal, and HostSpecific is appended for detail.
                    if (Convert.ToInt32(rep.Response.ResultCode) == 1)
                    {
                        return isAnglais.Value ? $"The payment was canceled on the terminal. " + rep.Response.HostSpecific : "Le paiement a été annulé sur le terminal. " + rep.Response.HostSpecific;
                    }

                    //si <2 cela signifie que la transaction a fonctionné.
                    if (Convert.ToInt32(rep.Response.ResultCode) >= 2)
                    {
                        // Codes of 2 or more are errors. HostSpecific is appended, and a RespMSG
                        // equal to "terminal in use" in any case adds a second line saying so.
                        string retour = isAnglais.Value ? $"Impossible to handle this request, an error occured. " + rep.Response.HostSpecific : "Impossible d'effectuer cette action, une erreur est survenue. " + rep.Response.HostSpecific;
                        if (!string.IsNullOrWhiteSpace(rep.Response.RespMSG) && rep.Response.RespMSG.ToLower() == "terminal in use")
                        {
                            retour += Environment.NewLine + (isAnglais.Value ? "The terminal is in use." : "Le terminal est en cours d'utilisation.");
                        }
                        return retour;
                    }
                    else
                    {
                        // ExtData is a comma-separated list of key=value pairs; if it is null,
                        // Split throws and the catch below returns the generic message.
                        List<string> list = rep.Response.ExtData.Split(',').ToList();
                        // The first entry that contains CARDTYPE in any case is used, for example
                        // "CardType=VISA" among "InvNum=5,CardType=VISA".
                        if (list.Find(d => d.ToUpper().Contains("CARDTYPE")) != null)
                        {
                            // The entry is upper-cased before "CARDTYPE=" is removed, so
                            // "CardType=Visa" gives "VISA". An entry with no value, such as
                            // "CardType=", leaves an empty string and skips the update.
                            string cardtype = list.Find(d => d.ToUpper().Contains("CARDTYPE")).ToUpper().Replace("CARDTYPE=", "");
                            if (!string.IsNullOrWhiteSpace(cardtype))
                            {
                                GetDatabase2 gd = new GetDatabase2();
                                // Loads the payment modes set up for this receivable through the
                                // caller's open command, so this runs on the caller's connection.
                                List<Recevable.ModePaiement> ls = gd.GetRecevable.GetLstModePaiementParIdRec(commande, idrecevable, true);
                                // mode is the receivable's first payment mode whose card type
                                // matches what TypeCarteFromCardName returns for the name from the
                                // terminal; it stays null when none matches.
                                Recevable.ModePaiement mode = ls.Find(p => p.TypeDeCarte == Comptabilite.ModePaiement.TypeCarteFromCardName(cardtype));
                                if (pmt != null)
                                {
                                    int idmodepaiement = pmt.IdModePaiement;
                                    // The lambda needs a plain local because pmt is a ref
                                    // parameter, and C# does not allow a ref parameter to be
                                    // captured in a lambda.
                                    Recevable.ModePaiement mode2 = ls.Find(p => p.IdModePaiement == idmodepaiement);
                                    // The mode is replaced when a matching card mode exists and
                                    // either the payment has no mode yet (0) or its current mode
                                    // is a different card type. Example: the payment holds mode 5
                                    // of type debit, the terminal reports VISA matching mode 7, so
                                    // the payment moves to 7. A current mode not in the list, with
                                    // a nonzero id, is left alone.
                                    if (mode != null && ((mode2 != null && mode2.TypeDeCarte != mode.TypeDeCarte) || idmodepaiement == 0))
                                    {
                                        pmt.IdModePaiement = mode.IdModePaiement;
                                        // Only a payment already saved (IdPaiement above 0) is
                                        // written to the database; an unsaved one keeps the new
                                        // mode in memory for the caller to save.
                                        if (pmt.IdPaiement > 0) pmt.UpdateModePaiement(commande);
                                    }
                                    else if (idmodepaiement == 0)
                                    {
                                        // With no matching card mode and no mode set, the first
                                        // credit card mode is taken, then a pre-authorized debit
                                        // mode, then a direct payment mode, in that order of
                                        // preference.
                                        Recevable.ModePaiement mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.carteCredit);
                                        if (mode3 == null) mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise);
                                        if (mode3 == null) mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.paiementDirect);
                                        pmt.IdModePaiement = mode3.IdModePaiement;
                                        if (pmt.IdPaiement > 0) pmt.UpdateModePaiement(commande);
                                    }
                                    // The terminal reference is stored on the payment whenever a
                                    // payment was passed in, even if its mode did not change.
                                    pmt.TRN_ID_GlobalPayment = referenceID;
                                }
                                else if (mode != null)
                                {
                                    // With no payment passed in and a matching mode found, a new
                                    // unsaved payment is created and handed back through the ref
                                    // parameter; with no match, pmt stays null.
                                    pmt = new Transaction.Paiement(0, 0);
                                    pmt.IdModePaiement = mode.IdModePaiement;
                                    pmt.TRN_ID_GlobalPayment = referenceID;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    return isAnglais.Value ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }
            }
            // Reached for an accepted payment, whether or not a card type was found, and for a
            // ResultCode below 1, so an empty string is the success signal for the caller.
            return string.Empty;
        }
        /// <summary>
        /// Does the same exchange as the method above, but loads payment modes and saves the
        /// payment through the database name and address given, instead of an open command; null
        /// for both is passed on unchanged.
        /// </summary>
        public static string GetResponseTransactionPaiement(string registerID, string authKey, TransactionType typeTransac, decimal amount, string referenceID, string invoiceNumber, int idrecevable, ref Transaction.Paiement pmt, bool? isAnglais = null, string database = null, string adresseip = null)
        {
            if (!isAnglais.HasValue) isAnglais = Langue.IsAnglais();
            HttpClient client = BuildHttpClient();

            //début de construction de la requete au serveur
            Request request = new Request();
            request.AuthKey = authKey;
            request.RegisterId = registerID;
            request.PaymentType = "Card";
            request.TransType = TransactionTypeToString(typeTransac);
            request.Amount = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", amount);
            request.Tip = "0.00";
            request.Frequency = "OneTime";
            request.InvNum = invoiceNumber;
            request.RefId = referenceID;
            request.PrintReceipt = "Both";
            request.SigCapture = "No";

            // Serialize our concrete class into a string
            string xml = SerializeToString(request);

            // Wrap our XML formatted string into a StringContent
            // which will be the HTTP body that is sent across the network
            var requestBody = new StringContent(xml, Encoding.UTF8, "application/xml");//end construction requete

            //on l'envoi
            HttpResponseMessage message = null;
            try
            {
                message = client.PostAsync(client.BaseAddress.ToString() + "/Transaction", requestBody).Result;
            }
            catch (Exception ex)
            {
                return isAnglais.Value ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }            

            if (message == null || message.IsSuccessStatusCode == false)
            {
                return isAnglais.Value ? $"Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : $"Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            else
            {
                try
                {
                    string body = message.Content.ReadAsStringAsync().Result;
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(Xmp));
                    TextReader reader = new StringReader(body);
                    Xmp rep = (Xmp)xmlSerializer.Deserialize(reader);

                    if (Convert.ToInt32(rep.Response.ResultCode) == 1)
                    {
                        return isAnglais.Value ? $"The payment was canceled on the terminal. " + rep.Response.HostSpecific : "Le paiement a été annulé sur le terminal. " + rep.Response.HostSpecific;
                    }

                    //si <2 cela signifie que la transaction a fonctionné.
                    if (Convert.ToInt32(rep.Response.ResultCode) >= 2)
                    {
                        string retour = isAnglais.Value ? $"Impossible to handle this request, an error occured. " + rep.Response.HostSpecific : "Impossible d'effectuer cette action, une erreur est survenue. " + rep.Response.HostSpecific;
                        if (!string.IsNullOrWhiteSpace(rep.Response.RespMSG) && rep.Response.RespMSG.ToLower() == "terminal in use")
                        {
                            retour += Environment.NewLine + (isAnglais.Value ? "The terminal is in use." : "Le terminal est en cours d'utilisation.");
                        }
                        return retour;
                    }
                    else
                    {
                        List<string> list = rep.Response.ExtData.Split(',').ToList();
                        if (list.Find(d => d.ToUpper().Contains("CARDTYPE")) != null)
                        {
                            string cardtype = list.Find(d => d.ToUpper().Contains("CARDTYPE")).ToUpper().Replace("CARDTYPE=", "");
                            if (!string.IsNullOrWhiteSpace(cardtype))
                            {
                                GetDatabase gd = new GetDatabase();
                                // The database and address are forwarded to the lookup, so the
                                // list comes from the chosen database and not from the caller's
                                // connection.
                                List<Recevable.ModePaiement> ls = gd.GetRecevable.GetLstModePaiementParIdRec(idrecevable, true, database, adresseip);
                                Recevable.ModePaiement mode = ls.Find(p => p.TypeDeCarte == Comptabilite.ModePaiement.TypeCarteFromCardName(cardtype));
                                if (pmt != null)
                                {
                                    int idmodepaiement = pmt.IdModePaiement;
                                    Recevable.ModePaiement mode2 = ls.Find(p => p.IdModePaiement == idmodepaiement);
                                    if (mode != null && ((mode2 != null && mode2.TypeDeCarte != mode.TypeDeCarte) || idmodepaiement == 0))
                                    {
                                        pmt.IdModePaiement = mode.IdModePaiement;
                                        // The save goes to the same database and address used for
                                        // the lookup, and again only when the payment already
                                        // exists.
                                        if (pmt.IdPaiement > 0) pmt.UpdateModePaiement(database, adresseip);
                                    }
                                    else if (idmodepaiement == 0)
                                    {
                                        Recevable.ModePaiement mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.carteCredit);
                                        if (mode3 == null) mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise);
                                        if (mode3 == null) mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.paiementDirect);
                                        pmt.IdModePaiement = mode3.IdModePaiement;
                                        if (pmt.IdPaiement > 0) pmt.UpdateModePaiement(database, adresseip);
                                    }
                                    pmt.TRN_ID_GlobalPayment = referenceID;
                                }
                                else if (mode != null)
                                {
                                    pmt = new Transaction.Paiement(0, 0);
                                    pmt.IdModePaiement = mode.IdModePaiement;
                                    pmt.TRN_ID_GlobalPayment = referenceID;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    return isAnglais.Value ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Same exchange as the payment methods, for a sample record: the chosen mode is written
        /// both to the sample payment and to the sample itself, through the caller's command.
        /// </summary>
        public static string GetResponseTransactionPaiementEchantillon(MySqlConnector.MySqlCommand commande, string registerID, string authKey, TransactionType typeTransac, decimal amount, string referenceID, string invoiceNumber, ref Echantillons.Paiement pmt, ref Echantillons echan, int idRecevable, bool? isAnglais = null, string database = null, string adresseip = null)
        {
            if (!isAnglais.HasValue) isAnglais = Langue.IsAnglais();
            HttpClient client = BuildHttpClient();

            //début de construction de la requete au serveur
            Request request = new Request();
            request.AuthKey = authKey;
            request.RegisterId = registerID;
            request.PaymentType = "Card";
            request.TransType = TransactionTypeToString(typeTransac);
            request.Amount = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", amount);
            request.Tip = "0.00";
            request.Frequency = "OneTime";
            request.InvNum = invoiceNumber;
            request.RefId = referenceID;
            request.PrintReceipt = "Both";
            request.SigCapture = "No";

            // Serialize our concrete class into a string
            string xml = SerializeToString(request);

            // Wrap our XML formatted string into a StringContent
            // which will be the HTTP body that is sent across the network
            var requestBody = new StringContent(xml, Encoding.UTF8, "application/xml");//end construction requete

            //on l'envoi
            HttpResponseMessage message = null;
            try
            {
                message = client.PostAsync(client.BaseAddress.ToString() + "/Transaction", requestBody).Result;
            }
            catch (Exception ex)
            {
                return isAnglais.Value ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }            

            if (message == null || message.IsSuccessStatusCode == false)
            {
                return isAnglais.Value ? $"Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : $"Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            else
            {
                try
                {
                    string body = message.Content.ReadAsStringAsync().Result;
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(Xmp));
                    TextReader reader = new StringReader(body);
                    Xmp rep = (Xmp)xmlSerializer.Deserialize(reader);

                    if (Convert.ToInt32(rep.Response.ResultCode) == 1)
                    {
                        return isAnglais.Value ? $"The payment was canceled on the terminal. " + rep.Response.HostSpecific : "Le paiement a été annulé sur le terminal. " + rep.Response.HostSpecific;
                    }

                    //si <2 cela signifie que la transaction a fonctionné.
                    if (Convert.ToInt32(rep.Response.ResultCode) >= 2)
                    {
                        string retour = isAnglais.Value ? $"Impossible to handle this request, an error occured. " + rep.Response.HostSpecific : "Impossible d'effectuer cette action, une erreur est survenue. " + rep.Response.HostSpecific;                        
                        if (!string.IsNullOrWhiteSpace(rep.Response.RespMSG) && rep.Response.RespMSG.ToLower() == "terminal in use")
                        {
                            retour += Environment.NewLine + (isAnglais.Value ? "The terminal is in use." : "Le terminal est en cours d'utilisation.");
                        }
                        return retour;
                    }
                    else
                    {
                        List<string> list = rep.Response.ExtData.Split(',').ToList();
                        if (list.Find(d => d.ToUpper().Contains("CARDTYPE")) != null)
                        {
                            string cardtype = list.Find(d => d.ToUpper().Contains("CARDTYPE")).ToUpper().Replace("CARDTYPE=", "");
                            if (!string.IsNullOrWhiteSpace(cardtype))
                            {
                                GetDatabase2 gd = new GetDatabase2();
                                List<Recevable.ModePaiement> ls = gd.GetRecevable.GetLstModePaiementParIdRec(commande, idRecevable, true);
                                Recevable.ModePaiement mode = ls.Find(p => p.TypeDeCarte == Comptabilite.ModePaiement.TypeCarteFromCardName(cardtype));
                                if (pmt != null)
                                {
                                    int idmodepaiement = pmt.IdModePaiement;
                                    Recevable.ModePaiement mode2 = ls.Find(p => p.IdModePaiement == idmodepaiement);
                                    if (mode != null && ((mode2 != null && mode2.TypeDeCarte != mode.TypeDeCarte) || idmodepaiement == 0))
                                    {
                                        pmt.IdModePaiement = mode.IdModePaiement;
                                        // Here the payment is saved without checking IdPaiement,
                                        // so pmt must already be a saved record when a mode is
                                        // changed.
                                        pmt.UpdateModePaiement(commande);
                                        // The sample carries its own payment mode, set to the same
                                        // id so both records agree after a change.
                                        echan.ModePaiement = mode.IdModePaiement;
                                        echan.UpdateModePaiement(commande);
                                    }
                                    else if (idmodepaiement == 0)
                                    {
                                        Recevable.ModePaiement mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.carteCredit);
                                        if (mode3 == null) mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise);
                                        if (mode3 == null) mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.paiementDirect);
                                        pmt.IdModePaiement = mode3.IdModePaiement;
                                        pmt.UpdateModePaiement(commande);
                                        echan.ModePaiement = mode3.IdModePaiement;
                                        // A null pmt skips this whole block, and no terminal
                                        // reference is stored on the sample payment here.
                                        echan.UpdateModePaiement(commande);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    return isAnglais.Value ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Cette méthode va recuperer la reponse lors d'une transaction de remboursement pour les échantillons
        /// </summary>        
        /// <returns></returns>
        public static string GetResponseTransactionRemboursementEchantillon(MySqlConnector.MySqlCommand commande, string registerID, string authKey, TransactionType typeTransac, decimal amount, string referenceID, string invoiceNumber, ref int idmodepaiement, int idRecevable, bool? isAnglais = null, string database = null, string adresseip = null)
        {
            // Handles a refund for samples: instead of a payment object, only the payment mode id
            // is adjusted and handed back through the ref parameter, and nothing is written to the
            // database.
            if (!isAnglais.HasValue) isAnglais = Langue.IsAnglais();
            HttpClient client = BuildHttpClient();

            //début de construction de la requete au serveur
            Request request = new Request();
            request.AuthKey = authKey;
            request.RegisterId = registerID;
            request.PaymentType = "Card";
            request.TransType = TransactionTypeToString(typeTransac);
            request.Amount = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", amount);
            request.Tip = "0.00";
            request.Frequency = "OneTime";
            request.InvNum = invoiceNumber;
            request.RefId = referenceID;
            request.PrintReceipt = "Both";
            request.SigCapture = "No";

            // Serialize our concrete class into a string
            string xml = SerializeToString(request);

            // Wrap our XML formatted string into a StringContent
            // which will be the HTTP body that is sent across the network
            var requestBody = new StringContent(xml, Encoding.UTF8, "application/xml");//end construction requete

            //on l'envoi
            HttpResponseMessage message = null;
            try
            {
                message = client.PostAsync(client.BaseAddress.ToString() + "/Transaction", requestBody).Result;
            }
            catch (Exception ex)
            {
                return isAnglais.Value ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }            

            if (message == null || message.IsSuccessStatusCode == false)
            {
                return isAnglais.Value ? $"Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : $"Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            else
            {
                try
                {
                    string body = message.Content.ReadAsStringAsync().Result;
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(Xmp));
                    TextReader reader = new StringReader(body);
                    Xmp rep = (Xmp)xmlSerializer.Deserialize(reader);

                    if (Convert.ToInt32(rep.Response.ResultCode) == 1)
                    {
                        return isAnglais.Value ? $"The payment was canceled on the terminal. " + rep.Response.HostSpecific : "Le paiement a été annulé sur le terminal. " + rep.Response.HostSpecific;
                    }

                    //si <2 cela signifie que la transaction a fonctionné.
                    if (Convert.ToInt32(rep.Response.ResultCode) >= 2)
                    {
                        string retour = isAnglais.Value ? $"Impossible to handle this request, an error occured. " + rep.Response.HostSpecific : "Impossible d'effectuer cette action, une erreur est survenue. " + rep.Response.HostSpecific;
                        if (!string.IsNullOrWhiteSpace(rep.Response.RespMSG) && rep.Response.RespMSG.ToLower() == "terminal in use")
                        {
                            retour += Environment.NewLine + (isAnglais.Value ? "The terminal is in use." : "Le terminal est en cours d'utilisation.");
                        }
                        return retour;
                    }
                    else
                    {
                        List<string> list = rep.Response.ExtData.Split(',').ToList();
                        if (list.Find(d => d.ToUpper().Contains("CARDTYPE")) != null)
                        {
                            string cardtype = list.Find(d => d.ToUpper().Contains("CARDTYPE")).ToUpper().Replace("CARDTYPE=", "");
                            if (!string.IsNullOrWhiteSpace(cardtype))
                            {
                                GetDatabase2 gd = new GetDatabase2();
                                List<Recevable.ModePaiement> ls = gd.GetRecevable.GetLstModePaiementParIdRec(commande, idRecevable, true);
                                Recevable.ModePaiement mode = ls.Find(p => p.TypeDeCarte == Comptabilite.ModePaiement.TypeCarteFromCardName(cardtype));
                                // A copy is taken because the ref parameter idmodepaiement cannot
                                // be used inside the lambda below.
                                int idmodepaiement2 = idmodepaiement;
                                Recevable.ModePaiement mode2 = ls.Find(p => p.IdModePaiement == idmodepaiement2);                                
                                if (mode != null && ((mode2 != null && mode2.TypeDeCarte != mode.TypeDeCarte) || idmodepaiement == 0))
                                {
                                    // The ref parameter is updated directly, so the caller sees
                                    // the new mode id once the method returns.
                                    idmodepaiement = mode.IdModePaiement;
                                }
                                else if (idmodepaiement == 0)
                                {
                                    Recevable.ModePaiement mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.carteCredit);
                                    if (mode3 == null) mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise);
                                    if (mode3 == null) mode3 = ls.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.paiementDirect);
                                    // Same fallback order as in the payment methods: credit card,
                                    // then pre-authorized debit, then direct payment.
                                    idmodepaiement = mode3.IdModePaiement;                                    
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    return isAnglais.Value ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }
            }
            // An empty string tells the caller the refund went through, with idmodepaiement
            // possibly changed.
            return string.Empty;
        }
        /// <summary>
        /// Cette méthode va recuperer le status lors d'une transaction 
        /// </summary>        
        /// <returns></returns>
        public static string GetResponseTransactionStatusRequest(string registerID, string authKey, TransactionType typeTransac, int referenceID)
        {
            // Asks the terminal for the state of an earlier transaction by its numeric reference;
            // the language is read from Langue on each message rather than passed in.
            HttpClient client = BuildHttpClient();

            //début de construction de la requete au serveur
            Request request = new Request();
            request.AuthKey = authKey;
            request.RegisterId = registerID;
            // Amount, tip, frequency, invoice and signature stay null, and XmlSerializer leaves
            // null string properties out, so the status request carries only type, register, key,
            // reference and receipt setting.
            request.PaymentType = "Card";
            request.TransType = TransactionTypeToString(typeTransac);
            request.PrintReceipt = "No";
            // The int reference is sent as its decimal text, for example 42 becomes "42".
            request.RefId = referenceID.ToString();

            // Serialize our concrete class into a string
            string xml = SerializeToString(request);

            // Wrap our XML formatted string into a StringContent
            // which will be the HTTP body that is sent across the network
            var requestBody = new StringContent(xml, Encoding.UTF8, "application/xml");//end construction requete

            //on l'envoi
            var message = client.PostAsync(client.BaseAddress.ToString() + "/Transaction", requestBody).Result;


            // Here the post has no try around it, so an exception from the send reaches the caller
            // instead of becoming a message.
            if (message.IsSuccessStatusCode == false)
            {
                return Langue.IsAnglais() ? $"Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : $"Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            else
            {
                try
                {
                    string body = message.Content.ReadAsStringAsync().Result;
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(Xmp));
                    TextReader reader = new StringReader(body);
                    Xmp rep = (Xmp)xmlSerializer.Deserialize(reader);

                    // A missing ResultCode is checked first and treated like code 1, so a reply
                    // without a code gives the retry message instead of counting as success.
                    if (rep.Response.ResultCode == null || Convert.ToInt32(rep.Response.ResultCode) == 1)
                    {
                        return Langue.IsAnglais() ? $"The payment cannot be processed, please try again. " + rep.Response.HostSpecific : "Le paiement n'a pas fonctionné, veuillez réessayer. " + rep.Response.HostSpecific;
                    }
                    //si <2 cela signifie que la transaction a fonctionné.                  
                    if (Convert.ToInt32(rep.Response.ResultCode) >= 2)
                    {
                        string retour =  Langue.IsAnglais() ? $"Impossible to handle this request, an error occured. " + rep.Response.HostSpecific : "Impossible d'effectuer cette action, une erreur est survenue. " + rep.Response.HostSpecific;
                        if (!string.IsNullOrWhiteSpace(rep.Response.RespMSG) && rep.Response.RespMSG.ToLower() == "terminal in use")
                        {
                            retour += Environment.NewLine + (Langue.IsAnglais() ? "The terminal is in use." : "Le terminal est en cours d'utilisation.");
                        }
                        return retour;
                    }

                }
                catch (Exception ex)
                {
                    return Langue.IsAnglais() ? $"Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : $"Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }
            }
            // An empty string means the earlier transaction reported a code below 1.
            return string.Empty;
        }
        /// <summary>
        /// Cette méthode va annuler une transaction de paiement en cours
        /// </summary>        
        public static string AnnulerPaiement(string registerID, string authKey, decimal amount, string referenceID, bool? isAnglais = null)
        {
            // Sends a Void for the given reference and amount so the terminal cancels that
            // transaction.
            if (!isAnglais.HasValue) isAnglais = Langue.IsAnglais();
            HttpClient client = BuildHttpClient();

            //début de construction de la requete au serveur
            Request request = new Request();
            request.AuthKey = authKey;
            request.RegisterId = registerID;
            request.PaymentType = "Card";
            // The type is fixed to Void whatever the caller wants, and tip, frequency, invoice and
            // signature fields are left out of the XML because they stay null.
            request.TransType = TransactionTypeToString(TransactionType.Void);
            request.Amount = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", amount);
            request.RefId = referenceID;
            request.PrintReceipt = "Both";

            // Serialize our concrete class into a string
            string xml = SerializeToString(request);

            // Wrap our XML formatted string into a StringContent
            // which will be the HTTP body that is sent across the network
            var requestBody = new StringContent(xml, Encoding.UTF8, "application/xml");//end construction requete

            //on l'envoi
            var message = client.PostAsync(client.BaseAddress.ToString() + "/Transaction", requestBody).Result;

            // Only the status code is checked; the send itself and the parsing below are not
            // wrapped in try, so their exceptions reach the caller.
            if (message.IsSuccessStatusCode == false)
            {
                return isAnglais.Value ? $"Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : $"Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            else
            {

                // A body that does not deserialize into Xmp, or lacks a response element, throws
                // here to the caller.
                string body = message.Content.ReadAsStringAsync().Result;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Xmp));
                TextReader reader = new StringReader(body);
                Xmp rep = (Xmp)xmlSerializer.Deserialize(reader);


                // Code 1 means the void request itself was cancelled on the terminal, so the
                // wording speaks of the request and not the payment.
                if (Convert.ToInt32(rep.Response.ResultCode) == 1)
                {
                    return isAnglais.Value ? $"The request was canceled on the terminal. " + rep.Response.HostSpecific : "La requête a été annulé sur le terminal. " + rep.Response.HostSpecific;
                }
                //si <2 cela signifie que la transaction a fonctionné.
                if (Convert.ToInt32(rep.Response.ResultCode) >= 2)
                {
                    string retour = isAnglais.Value ? $"Impossible to handle this request, an error occured. " + rep.Response.HostSpecific : "Impossible d'effectuer cette action, une erreur est survenue. " + rep.Response.HostSpecific;
                    if (!string.IsNullOrWhiteSpace(rep.Response.RespMSG) && rep.Response.RespMSG.ToLower() == "terminal in use")
                    {
                        retour += Environment.NewLine + (isAnglais.Value ? "The terminal is in use." : "Le terminal est en cours d'utilisation.");
                    }
                    return retour;
                }
            }
            // An empty string means the void was accepted, including a missing ResultCode, which
            // Convert.ToInt32 reads as 0.
            return string.Empty;
        }

        #endregion

        #region Classes XML

        /// <summary>
        /// Maps the response element of a terminal reply; every field is kept as text and converted
        /// only where it is used.
        /// </summary>
        [XmlRoot(ElementName = "response")]
        public class Response
        {
            [XmlElement(ElementName = "RefId")]
            public string RefId { get; set; }

            [XmlElement(ElementName = "RegisterId")]
            public string RegisterId { get; set; }

            [XmlElement(ElementName = "TransNum")]
            public string TransNum { get; set; }

            /// <summary>
            /// Read with Convert.ToInt32 by every caller: 1 is cancelled, 2 or more is an error,
            /// and anything lower, or null, goes down the success path.
            /// </summary>
            [XmlElement(ElementName = "ResultCode")]
            public string ResultCode { get; set; }

            /// <summary>
            /// Compared case-insensitively with "terminal in use" to add the busy notice to error
            /// messages.
            /// </summary>
            [XmlElement(ElementName = "RespMSG")]
            public string RespMSG { get; set; }

            [XmlElement(ElementName = "Message")]
            public string Message { get; set; }

            [XmlElement(ElementName = "AuthCode")]
            public string AuthCode { get; set; }

            [XmlElement(ElementName = "PaymentType")]
            public string PaymentType { get; set; }

            [XmlElement(ElementName = "Voided")]
            public string Voided { get; set; }

            [XmlElement(ElementName = "TransType")]
            public string TransType { get; set; }

            [XmlElement(ElementName = "TID")]
            public string TID { get; set; }

            [XmlElement(ElementName = "MID")]
            public string MID { get; set; }

            [XmlElement(ElementName = "SN")]
            public string SN { get; set; }

            /// <summary>
            /// Appended as is to the cancellation and error messages shown to the user.
            /// </summary>
            [XmlElement(ElementName = "HostSpecific")]
            public string HostSpecific { get; set; }

            /// <summary>
            /// Comma-separated key=value pairs; only the CARDTYPE entry is read, to pick the
            /// payment mode.
            /// </summary>
            [XmlElement(ElementName = "ExtData")]
            public string ExtData { get; set; }

            [XmlElement(ElementName = "EMVData")]
            public string EMVData { get; set; }

            [XmlElement(ElementName = "CVMResult")]
            public string CVMResult { get; set; }
        }

        /// <summary>
        /// Root of the reply: the service wraps the response element inside xmp, so replies are
        /// always deserialized as Xmp and then read through Response.
        /// </summary>
        [XmlRoot(ElementName = "xmp")]
        public class Xmp
        {
            [XmlElement(ElementName = "response")]
            public Response Response { get; set; }
        }

        /// <summary>
        /// Root of every request sent; SerializeToString writes it without namespaces or an XML
        /// declaration.
        /// </summary>
        [XmlRoot(ElementName = "request")]
        public class Request
        {
            [XmlElement(ElementName = "PaymentType")]
            public string PaymentType { get; set; }

            [XmlElement(ElementName = "TransType")]
            public string TransType { get; set; }

            [XmlElement(ElementName = "Amount")]
            public string Amount { get; set; }

            [XmlElement(ElementName = "Tip")]
            public string Tip { get; set; }

            [XmlElement(ElementName = "Frequency")]
            public string Frequency { get; set; }

            [XmlElement(ElementName = "InvNum")]
            public string InvNum { get; set; }

            [XmlElement(ElementName = "RefId")]
            public string RefId { get; set; }

            [XmlElement(ElementName = "RegisterId")]
            public string RegisterId { get; set; }

            [XmlElement(ElementName = "AuthKey")]
            public string AuthKey { get; set; }

            [XmlElement(ElementName = "PrintReceipt")]
            public string PrintReceipt { get; set; }

            [XmlElement(ElementName = "SigCapture")]
            public string SigCapture { get; set; }
        }

        /// <summary>
        /// Sale and Return feed the payment and refund methods, Void is used by the cancel method,
        /// and Status by the status request; TransactionTypeToString gives the word sent for each.
        /// </summary>
        public enum TransactionType
        {
            Sale = 0,
            Return = 1,
            Void = 2,
            Status = 3,
        }

        #endregion
    }
}
