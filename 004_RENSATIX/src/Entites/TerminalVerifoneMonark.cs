/*
 * Drives card payments, refunds and cancellations on a cloud-connected payment terminal over HTTP,
 * and turns the server's replies into user messages. A request method posts a JSON service request
 * under a fresh exchange identification. On an approved session reply, it hands that
 * identification to a polling method that queries the session endpoint every two seconds until the
 * payment is approved, refused, timed out or abandoned by the user. When the server reports
 * another payment still in progress, FixSomethingBroke sends a recover or cancel for that exchange
 * and the request is sent again. The public methods return an empty string on success and a
 * localized message otherwise.
 */
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    /// <summary>
    /// All members shown are static and no state is kept between calls. Each call builds its own
    /// HttpClient and exchange identification, and passes results back through return values and
    /// ref parameters.
    /// </summary>
    public class TerminalVerifoneMonark
    {
        /// <summary>
        /// Shape of the reply to a service request posted to the services endpoint. Only the
        /// session part is read, to tell an accepted request (APPR) from one blocked by a payment
        /// already in progress (INPR).
        /// </summary>
        public class ServiceResponse
        {
            /// <summary>
            /// Top-level JSON object. A reply with no sessionManagementResponse, or one that
            /// deserializes to null, makes the request methods return the generic support message.
            /// </summary>
            public class Rootobject
            {
                public Header header { get; set; }
                public Sessionmanagementresponse sessionManagementResponse { get; set; }
            }

            public class Header
            {
                public string messageFunction { get; set; }
                public string protocolVersion { get; set; }
                public string exchangeIdentification { get; set; }
                /// <summary>
                /// Parsed from the header's timestamp string. A value the JSON reader cannot turn
                /// into a DateTime makes the read throw, which the callers catch and report as a
                /// connection error.
                /// </summary>
                public DateTime creationDateTime { get; set; }
                public Initiatingparty initiatingParty { get; set; }
                public Recipientparty recipientParty { get; set; }
            }

            public class Initiatingparty
            {
                public string identification { get; set; }
                public string type { get; set; }
                public string shortName { get; set; }
                public string authenticationKey { get; set; }
            }

            public class Recipientparty
            {
                public string identification { get; set; }
                public string type { get; set; }
                public string shortName { get; set; }
            }

            /// <summary>
            /// sessionResponse carries the overall verdict. transactionInProcess names the exchange
            /// already running on the terminal when that verdict is INPR.
            /// </summary>
            public class Sessionmanagementresponse
            {
                public Sessionresponse sessionResponse { get; set; }
                public Transactioninprocess transactionInProcess { get; set; }
            }

            public class Sessionresponse
            {
                /// <summary>
                /// Compared against APPR and INPR by the request methods; any other code is passed
                /// to GetErrorReason.
                /// </summary>
                public string response { get; set; }
            }

            public class Transactioninprocess
            {
                /// <summary>
                /// RSPN leads to a Recover, and ACPT or INIT to a CancelTrans, of the exchange in
                /// exchangeIdentification before the request is resent.
                /// </summary>
                public string transactionStatus { get; set; }
                public string exchangeIdentification { get; set; }
            }
        }

        /// <summary>
        /// Shape of the replies to polling and to FixSomethingBroke on the session endpoint. Unlike
        /// ServiceResponse, it also carries a serviceResponse with the payment results and card
        /// data.
        /// </summary>
        public class ManagementResponse
        {
            public class Rootobject
            {
                public Header header { get; set; }
                public Sessionmanagementresponse sessionManagementResponse { get; set; }
                /// <summary>
                /// Resolves to the nested ManagementResponse.ServiceResponse class below, not the
                /// outer TerminalVerifoneMonark.ServiceResponse, because C# name lookup searches
                /// the nearest enclosing scope first.
                /// </summary>
                public ServiceResponse serviceResponse { get; set; }
            }

            public class Header
            {
                public string messageFunction { get; set; }
                public string protocolVersion { get; set; }
                public string exchangeIdentification { get; set; }
                public DateTime creationDateTime { get; set; }
                public Initiatingparty initiatingParty { get; set; }
                public Recipientparty recipientParty { get; set; }
            }

            public class Initiatingparty
            {
                public string identification { get; set; }
                public string type { get; set; }
                public string shortName { get; set; }
                public string authenticationKey { get; set; }
            }

            public class Recipientparty
            {
                public string identification { get; set; }
                public string type { get; set; }
                public string shortName { get; set; }
            }

            public class Sessionmanagementresponse
            {
                public Sessionresponse sessionResponse { get; set; }
                public Transactioninprocess transactionInProcess { get; set; }
                public ComponentPOS POSComponent { get; set; }
            }

            public class Sessionresponse
            {
                public string response { get; set; }
            }

            public class Transactioninprocess
            {
                public string transactionStatus { get; set; }
                public string exchangeIdentification { get; set; }
            }
            public class ComponentPOS
            {
                public Posgroupidentification POSGroupIdentification { get; set; }
            }

            public class Posgroupidentification
            {
                public string exchangeAction { get; set; }
                public string exchangeIdentification { get; set; }
                public string exchangeType { get; set; }
            }

            /// <summary>
            /// response holds the service-level code and paymentResponse lists per-payment
            /// outcomes. An empty array together with no session part means nothing happened on the
            /// terminal.
            /// </summary>
            public class ServiceResponse
            {
                public Response response { get; set; }
                public Paymentresponse[] paymentResponse { get; set; }
            }

            public class Paymentresponse
            {
                public Saletransactionidentification saleTransactionIdentification { get; set; }
                public Poitransactionidentification POITransactionIdentification { get; set; }
                /// <summary>
                /// Source of the authorisation verdict and of the card label read by the polling
                /// methods.
                /// </summary>
                public Retailerpaymentresult retailerPaymentResult { get; set; }
                public Receipt[] receipt { get; set; }
            }

            /// <summary>
            /// Its transactionReference is preferred over the POI one as the reference kept for a
            /// later cancellation.
            /// </summary>
            public class Saletransactionidentification
            {
                public DateTime transactionDateTime { get; set; }
                public string transactionReference { get; set; }
            }

            /// <summary>
            /// Fallback source of the reference, used when saleTransactionIdentification is absent.
            /// </summary>
            public class Poitransactionidentification
            {
                public DateTime transactionDateTime { get; set; }
                public string transactionReference { get; set; }
            }

            public class Retailerpaymentresult
            {
                public string transactionType { get; set; }
                public Transactionresponse transactionResponse { get; set; }
            }

            public class Transactionresponse
            {
                public Receiptdetails receiptDetails { get; set; }
                public Authorisationresult authorisationResult { get; set; }
                public Transactiondetails transactionDetails { get; set; }
            }

            /// <summary>
            /// Only cardLbl is read; a non-blank value is copied to the payment's NomCarteTerminal.
            /// </summary>
            public class Receiptdetails
            {
                public string cardDataNtryMd { get; set; }
                public string cardLbl { get; set; }
                public string accountType { get; set; }
                public string mskPan { get; set; }
                public string identificationType { get; set; }
                public string hostSequence { get; set; }
                public string hostInvoice { get; set; }
                public string apprdeclISO { get; set; }
            }

            public class Authorisationresult
            {
                public Responsetoauthorisation responseToAuthorisation { get; set; }
                public string authorisationCode { get; set; }
            }

            /// <summary>
            /// The polling methods read response first and fall back to responseCode when response
            /// is blank. They then treat APPR as approval and any IsErrorCode value as a refusal.
            /// </summary>
            public class Responsetoauthorisation
            {
                public string response { get; set; }
                public string responseCode { get; set; }
            }


            public class Transactiondetails
            {
                public string totalAmount { get; set; }
            }

            public class Receipt
            {
                public string documentQualifier { get; set; }
                public string outputContent { get; set; }
            }

            /// <summary>
            /// responseCode is the service-level verdict. APPR lets the polling methods examine
            /// each payment, while an error code ends polling with its reason.
            /// </summary>
            public class Response
            {
                public string responseCode { get; set; }
            }
        }

        /// <summary>
        /// Selects both the header messageFunction and the transaction or exchange type code
        /// through the two mapping methods below. Sale, Return and Void start a request on the
        /// services endpoint; Polling, Recover, CancelTrans and ForceCancel are used for session
        /// requests about an existing exchange.
        /// </summary>
        public enum TransactionType
        {
            Sale,
            Return,
            Void,
            Polling, //VIENT CHERCHER LE STATUS D'UNE TRANSACTION
            Recover, //FAIRE SORTIR LE TERMINAL SI PAS DE PROBLEME
            CancelTrans, //SERT A ANNULE UN TRASANCTION EN STATUT : INIT
            ForceCancel //ARRETE LE TERMINAL, TOUT LE PROCESSUS DU PAIEMENT SERA ANNULE
        }
        /// <summary>
        /// Creates a new client and handler on every call, with gzip and deflate responses
        /// decompressed transparently. isSession picks the path segment: true gives the session
        /// endpoint used by polling and FixSomethingBroke, and false gives the services endpoint
        /// used to start a payment or cancellation. Callers post to BaseAddress itself, so this
        /// address is the full request URL.
        /// </summary>
        public static HttpClient BuildHttpClient(bool isSession, string database = null)
        {
            var handler = new HttpClientHandler
            {
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            };
            var httpClient = new HttpClient(handler);
            // Production host by default, with the path chosen by isSession.
            httpClient.BaseAddress = new Uri("https://terminal.nuvei.com/omnichannel-cloudserver/" + (isSession ? "session" : "services"));

            // For the two database names listed, the same path is used on the sandbox host
            // instead; a null database keeps production. Example: BuildHttpClient(true,
            // "desktoplite") yields the sandbox session URL.
            if (database != null && (database == "web_transac" || database == "desktoplite"))
                httpClient.BaseAddress = new Uri("https://terminal-sandbox.nuvei.com/omnichannel-cloudserver/" + (isSession ? "session" : "services"));

            return httpClient;
        }

        /// <summary>
        /// Gives 32 lowercase hex digits without hyphens (Guid format N). Each request gets its
        /// own, and the one from a service request is later quoted as originalExcID when polling.
        /// </summary>
        public static string GenerateExchangeIdentification()
        {
            return Guid.NewGuid().ToString("N");
        }
        /// <summary>
        /// Gives the code placed in retailerPayment.transactionType and Payment.paymentType, or, in
        /// FixSomethingBroke, the exchangeType of the session request. Sale and Void both give CRDP
        /// and differ only in the messageFunction produced by the next method. Values outside the
        /// enum give an empty string.
        /// </summary>
        private static string TransactionTypeToString(TransactionType typeTransac)
        {
            switch (typeTransac)
            {
                case TransactionType.Sale: return "CRDP";
                case TransactionType.Return: return "RFND";
                case TransactionType.Void: return "CRDP";
                case TransactionType.Polling: return "RETR";
                case TransactionType.Recover: return "RCVR";
                case TransactionType.CancelTrans: return "CUCL";
                case TransactionType.ForceCancel: return "FCXL";
                default: return string.Empty;
            }
        }
        /// <summary>
        /// Header messageFunction for each type. The three payment types get distinct functions,
        /// while Polling, Recover, CancelTrans and ForceCancel all share SASQ and are told apart by
        /// the exchange type in the body. Unknown values map to an empty string.
        /// </summary>
        private static string TransactionTypeToMessageFunction(TransactionType typeTransac)
        {
            switch (typeTransac)
            {
                case TransactionType.Sale: return "AUTQ";
                case TransactionType.Return: return "RFNQ";
                case TransactionType.Void: return "FMPV";
                case TransactionType.Polling: return "SASQ";
                case TransactionType.Recover: return "SASQ";
                case TransactionType.CancelTrans: return "SASQ";
                case TransactionType.ForceCancel: return "SASQ";
                default: return string.Empty;
            }
        }

        //METHODE POUR LA DESKTOP APP
        /// <summary>
        /// GetResponseTransactionPaiementPourDesktopApp
        /// </summary>
        public static string GetResponseTransactionPaiementPourDesktopApp(MySqlCommand commande, TerminalPaiement terminal, TransactionType typeTransac, decimal amount,
            string invoiceNumber, ref Transaction.Paiement pmt, ref string transaction_id_globalpayment, bool paiementmoto, bool askQuestionToBreakLook = false, bool? isAnglais = null, string database = null, string adresseip = null, decimal cashback = 0)
        {
            // Desktop variant of GetResponseTransactionPaiement with the same request and retry
            // logic. It carries the caller's MySqlCommand through to
            // GetResultTransactionPaiementPourDesktopApp so the approved payment is saved with
            // that command. A null isAnglais is filled from Langue.IsAnglais() here, which is why
            // the later (bool) casts are safe to evaluate.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            // A null database falls back to the logged-on one. The value chooses production or
            // sandbox in BuildHttpClient and is passed down to every nested call.
            if (database == null)
                database = Util.DatabaseLoggedOn;

            // Kept in a local because the same identification must be given to the polling method
            // as originalExcID once the server accepts the request.
            var exchangeIdentification = GenerateExchangeIdentification();
            // false selects the services endpoint, where new payments are submitted.
            var httpClient = BuildHttpClient(false, database);
            // Builds the payload body. amount and cashback use the invariant culture and two
            // decimals, so 12.5m becomes "12.50" and 1234.567m becomes "1234.57" whatever the
            // Windows locale. invoiceNumber goes in as the sale reference and paiementmoto is sent
            // as isTip. creationDateTime is taken in UTC and written with a literal Z suffix.
            var obj = new
            {
                header = new
                {
                    messageFunction = TransactionTypeToMessageFunction(typeTransac),
                    protocolVersion = "2.0",
                    exchangeIdentification = exchangeIdentification,
                    creationDateTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.ffffffZ"),
                    initiatingParty = new
                    {
                        identification = terminal.RegisterID,
                        type = "PID",
                        shortName = "Rensatix",
                        authenticationKey = terminal.AuthKey
                    },
                    recipientParty = new
                    {
                        identification = terminal.TerminalID,
                        type = "TID",
                        shortName = "Rensatix terminal"
                    }
                },
                serviceRequest = new
                {
                    POIComponent = new
                    {
                        Identification = new { identification = terminal.MerchandID },
                        PMID = new { identification = terminal.TerminalID }
                    },
                    saleData = new
                    {
                        saleTransactionIdentification = new
                        {
                            transactionReference = invoiceNumber
                        }
                    },

                    exchangeType = "FSPQ",

                    retailerPayment = new
                    {
                        transactionType = TransactionTypeToString(typeTransac),
                        transactionDetails = new
                        {
                            isTip = paiementmoto,
                            transactionAmount = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", amount),
                            detailedAmount = new
                            {
                                cashBackAmount = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", cashback)
                            }
                        }
                    }
                }
            };

            //Envoi la requette au serveur en terminal
            HttpResponseMessage response = null;
            // PostAsJsonAsync serializes the anonymous object with its property names as written,
            // so renaming a property changes the JSON sent. .Result blocks the calling thread
            // until the reply arrives, and a network failure surfaces as an exception caught
            // below.
            try
            {
                response = httpClient.PostAsJsonAsync(httpClient.BaseAddress, obj).Result;
            }
            catch (Exception ex)
            {
                // Any exception from the send, including one wrapped in an AggregateException by
                // .Result, ends the call with the connection message; nothing is retried.
                return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                    "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }

            // A non-2xx status is reported the same way as a failed send, and the body is not
            // read.
            if (response == null || !response.IsSuccessStatusCode)
            {
                return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                    "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            else
            {
                // Only the session part of the reply is inspected; a body that cannot be
                // deserialized lands in the catch below.
                TerminalVerifoneMonark.ServiceResponse.Rootobject result = null;
                try
                {
                    result = response.Content.ReadAsAsync<TerminalVerifoneMonark.ServiceResponse.Rootobject>().Result;
                    // APPR means the server accepted the request. The outcome is then awaited by
                    // polling with this call's exchange identification, and whatever polling
                    // returns, empty or a message, is returned unchanged.
                    if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null &&
                        result.sessionManagementResponse.sessionResponse.response == "APPR")
                    {

                        // pmt and transaction_id_globalpayment are passed by ref so the approved
                        // reference and card label reach the caller's variables.
                        return GetResultTransactionPaiementPourDesktopApp(commande, terminal, exchangeIdentification, typeTransac, ref pmt, ref transaction_id_globalpayment,
                            paiementmoto, askQuestionToBreakLook, isAnglais, database, adresseip);

                    }
                    else if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null)
                    {
                        // Any session verdict other than APPR arrives here.
                        var messageErreur = string.Empty;
                        // INPR with one of these three statuses means an earlier exchange is still
                        // open on the terminal, so the method tries to clear it and then resend.
                        // INPR with any other status, or any other verdict, goes to the else
                        // branch and is reported.
                        if (result.sessionManagementResponse.sessionResponse.response == "INPR" && result.sessionManagementResponse.transactionInProcess != null &&
                            (result.sessionManagementResponse.transactionInProcess.transactionStatus == "RSPN" ||
                            result.sessionManagementResponse.transactionInProcess.transactionStatus == "ACPT" ||
                            result.sessionManagementResponse.transactionInProcess.transactionStatus == "INIT"))
                        {
                            // RSPN gets a Recover, while ACPT and INIT get a CancelTrans. Each fix
                            // acts on the blocking exchange named in transactionInProcess, not on
                            // the one just sent.
                            switch (result.sessionManagementResponse.transactionInProcess.transactionStatus)
                            {
                                case "RSPN":
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.Recover,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    break;
                                case "ACPT":
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.CancelTrans,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    break;
                                case "INIT":
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.CancelTrans,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    break;
                            }

                            // FixSomethingBroke returns an empty string when it has nothing to
                            // report, so the whole request is sent again with a new exchange
                            // identification. The recursion repeats for as long as the server
                            // keeps answering INPR with a clearable status and the fix keeps
                            // returning empty.
                            if (string.IsNullOrWhiteSpace(messageErreur))
                            {
                                return GetResponseTransactionPaiementPourDesktopApp(commande, terminal, typeTransac, amount, invoiceNumber, ref pmt, ref transaction_id_globalpayment,
                                    paiementmoto, askQuestionToBreakLook, isAnglais, database, adresseip, cashback);
                            }
                            else
                            {
                                // Builds the message from the INPR reason from GetErrorReason, a
                                // blank line, then the fix's own message. Example with isAnglais
                                // true: "There is an unfinished payment", two newlines, then the
                                // text returned by FixSomethingBroke.
                                messageErreur = GetErrorReason(result.sessionManagementResponse.sessionResponse.response, (bool)isAnglais) + Environment.NewLine + Environment.NewLine + messageErreur;
                                if (string.IsNullOrEmpty(messageErreur))
                                {
                                    return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                        "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                                }
                                else
                                {
                                    return messageErreur;
                                }
                            }
                        }
                        else
                        {
                            // Every other verdict is turned into its localized text. For example,
                            // BUSY with isAnglais false gives "Le terminal est occupé".
                            messageErreur = GetErrorReason(result.sessionManagementResponse.sessionResponse.response, (bool)isAnglais);
                            if (string.IsNullOrEmpty(messageErreur))
                            {
                                return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                    "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                            }
                            else
                            {
                                return messageErreur;
                            }
                        }
                    }
                    else
                    {
                        // Reached when the reply deserializes to null or lacks
                        // sessionManagementResponse or sessionResponse.
                        return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                            "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                    }
                }
                catch (Exception ex)
                {
                    // Covers a body that cannot be read as ServiceResponse.Rootobject, and any
                    // exception that escapes the nested calls made inside this try block.
                    return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                        "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }
            }
        }

        /// <summary>
        /// GetResponseTransactionPaiement
        /// </summary>
        public static string GetResponseTransactionPaiement(TerminalPaiement terminal, TransactionType typeTransac, decimal amount,
            string invoiceNumber, ref Transaction.Paiement pmt, ref string transaction_id_globalpayment, bool paiementmoto, bool askQuestionToBreakLook = false, bool? isAnglais = null, string database = null, string adresseip = null, decimal cashback = 0)
        {
            // Starts a sale, refund or void on the terminal and waits for its result. The request
            // goes to the services endpoint under a new exchange identification, and only an APPR
            // session verdict leads to polling through GetResultTransactionPaiement. That method
            // saves the approved payment using database and adresseip rather than a MySqlCommand.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            // Resolved once here and passed unchanged to polling, fixes and the retry, so every
            // nested request uses the same host.
            if (database == null)
                database = Util.DatabaseLoggedOn;

            // Passed to polling as originalExcID once the server approves the request.
            var exchangeIdentification = GenerateExchangeIdentification();
            var httpClient = BuildHttpClient(false, database);
            // Same body as the desktop variant. Amounts use two invariant decimals (5m gives
            // "5.00"), cashback defaults to 0 and is sent as "0.00", and paiementmoto is sent as
            // isTip.
            var obj = new
            {
                header = new
                {
                    messageFunction = TransactionTypeToMessageFunction(typeTransac),
                    protocolVersion = "2.0",
                    exchangeIdentification = exchangeIdentification,
                    creationDateTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.ffffffZ"),
                    initiatingParty = new
                    {
                        identification = terminal.RegisterID,
                        type = "PID",
                        shortName = "Rensatix",
                        authenticationKey = terminal.AuthKey
                    },
                    recipientParty = new
                    {
                        identification = terminal.TerminalID,
                        type = "TID",
                        shortName = "Rensatix terminal"
                    }
                },
                serviceRequest = new
                {
                    POIComponent = new
                    {
                        Identification = new { identification = terminal.MerchandID },
                        PMID = new { identification = terminal.TerminalID }
                    },
                    saleData = new
                    {
                        saleTransactionIdentification = new
                        {
                            transactionReference = invoiceNumber
                        }
                    },

                    exchangeType = "FSPQ",

                    retailerPayment = new
                    {
                        transactionType = TransactionTypeToString(typeTransac),
                        transactionDetails = new
                        {
                            isTip = paiementmoto,
                            transactionAmount = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", amount),
                            detailedAmount = new
                            {
                                cashBackAmount = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", cashback)
                            }
                        }
                    }
                }
            };

            //Envoi la requette au serveur en terminal
            HttpResponseMessage response = null;
            // Blocking send; the calling thread waits for the reply or the exception.
            try
            {
                response = httpClient.PostAsJsonAsync(httpClient.BaseAddress, obj).Result;
            }
            catch (Exception ex)
            {
                // A failed send returns the connection message without any retry or fix.
                return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                    "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }

            if (response == null || !response.IsSuccessStatusCode)
            {
                return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                    "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            else
            {
                TerminalVerifoneMonark.ServiceResponse.Rootobject result = null;
                try
                {
                    // Deserialized as ServiceResponse.Rootobject, whose only inspected part is
                    // sessionManagementResponse.
                    result = response.Content.ReadAsAsync<TerminalVerifoneMonark.ServiceResponse.Rootobject>().Result;
                    if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null &&
                        result.sessionManagementResponse.sessionResponse.response == "APPR")
                    {

                        // Polls the session endpoint using this request's exchange identification
                        // and returns polling's empty or message result directly.
                        return GetResultTransactionPaiement(terminal, exchangeIdentification, typeTransac, ref pmt, ref transaction_id_globalpayment,
                            paiementmoto, askQuestionToBreakLook, isAnglais, database, adresseip);

                    }
                    else if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null)
                    {
                        var messageErreur = string.Empty;
                        // Only an INPR blocked by an RSPN, ACPT or INIT status triggers the
                        // clear-and-resend path. Other INPR statuses are reported as "There is an
                        // unfinished payment".
                        if (result.sessionManagementResponse.sessionResponse.response == "INPR" && result.sessionManagementResponse.transactionInProcess != null &&
                            (result.sessionManagementResponse.transactionInProcess.transactionStatus == "RSPN" ||
                            result.sessionManagementResponse.transactionInProcess.transactionStatus == "ACPT" ||
                            result.sessionManagementResponse.transactionInProcess.transactionStatus == "INIT"))
                        {
                            // The chosen fix acts on transactionInProcess.exchangeIdentification,
                            // the exchange that is blocking the terminal.
                            switch (result.sessionManagementResponse.transactionInProcess.transactionStatus)
                            {
                                case "RSPN":
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.Recover,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    break;
                                case "ACPT":
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.CancelTrans,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    break;
                                case "INIT":
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.CancelTrans,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    break;
                            }

                            // An empty result means the fix succeeded or had nothing to report, so
                            // the request is resubmitted through a recursive call with the same
                            // arguments, including the ref parameters.
                            if (string.IsNullOrWhiteSpace(messageErreur))
                            {
                                return GetResponseTransactionPaiement(terminal, typeTransac, amount, invoiceNumber, ref pmt, ref transaction_id_globalpayment, paiementmoto,
                                    askQuestionToBreakLook, isAnglais, database, adresseip, cashback);
                            }
                            else
                            {
                                // Combined message: the INPR reason, a blank line, then the fix
                                // result.
                                messageErreur = GetErrorReason(result.sessionManagementResponse.sessionResponse.response, (bool)isAnglais) + Environment.NewLine + Environment.NewLine + messageErreur;
                                if (string.IsNullOrEmpty(messageErreur))
                                {
                                    return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                        "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                                }
                                else
                                {
                                    return messageErreur;
                                }
                            }
                        }
                        else
                        {
                            // Any other verdict becomes its localized reason; for example, DUTR
                            // gives "Duplicate transmission" in English.
                            messageErreur = GetErrorReason(result.sessionManagementResponse.sessionResponse.response, (bool)isAnglais);
                            if (string.IsNullOrEmpty(messageErreur))
                            {
                                return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                    "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                            }
                            else
                            {
                                return messageErreur;
                            }
                        }
                    }
                    else
                    {
                        // A null reply or a missing session part gives the generic support
                        // message.
                        return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                            "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                    }
                }
                catch (Exception ex)
                {
                    return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                        "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }
            }

        }

        /// <summary>
        /// GetResponseAnnulationPaiement
        /// </summary>
        public static string GetResponseAnnulationPaiement(TerminalPaiement terminal, string transaction_id_globalpayment, TransactionType typeTransac, decimal amount,
            bool askQuestionToBreakLook = false, bool? isAnglais = null, string database = null, string adresseip = null)
        {
            // Cancels an earlier payment whose reference is transaction_id_globalpayment, the
            // value stored by polling on approval. The flow mirrors
            // GetResponseTransactionPaiement, but the request is an FSRQ exchange that names the
            // original payment instead of an invoice, and it has no tip or cashback fields.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            if (database == null)
                database = Util.DatabaseLoggedOn;

            // Becomes originalExcID for the polling call below.
            var exchangeIdentification = GenerateExchangeIdentification();
            var httpClient = BuildHttpClient(false, database);
            // saleData carries an empty reference. The payment to cancel is named twice, in
            // retailerPayment.transactionReferenceSpecified and in Payment.paymentReference, both
            // taken from transaction_id_globalpayment. amount is formatted as in the payment
            // request, so 20m becomes "20.00".
            var obj = new
            {
                header = new
                {
                    messageFunction = TransactionTypeToMessageFunction(typeTransac),
                    protocolVersion = "2.0",
                    exchangeIdentification = exchangeIdentification,
                    creationDateTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.ffffffZ"),
                    initiatingParty = new
                    {
                        identification = terminal.RegisterID,
                        type = "PID",
                        shortName = "Rensatix",
                        authenticationKey = terminal.AuthKey
                    },
                    recipientParty = new
                    {
                        identification = terminal.TerminalID,
                        type = "TID",
                        shortName = "Rensatix terminal"
                    }
                },
                serviceRequest = new
                {
                    POIComponent = new
                    {
                        Identification = new { identification = terminal.MerchandID },
                        PMID = new { identification = terminal.TerminalID }
                    },
                    saleData = new
                    {
                        saleTransactionIdentification = new
                        {
                            transactionReference = ""
                        }
                    },
                    exchangeType = "FSRQ",
                    retailerPayment = new
                    {
                        transactionType = TransactionTypeToString(typeTransac),
                        transactionReferenceSpecified = transaction_id_globalpayment,
                        transactionDetails = new
                        {
                            transactionAmount = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", amount)
                        }
                    },
                    Payment = new
                    {
                        paymentType = TransactionTypeToString(typeTransac),
                        paymentReference = transaction_id_globalpayment
                    }
                }
            };

            //Envoi la requette au serveur en terminal
            HttpResponseMessage response = null;
            try
            {
                // Blocking send to the services endpoint; an exception is answered with the
                // connection message.
                response = httpClient.PostAsJsonAsync(httpClient.BaseAddress, obj).Result;
            }
            catch (Exception ex)
            {
                return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                    "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }

            if (response == null || !response.IsSuccessStatusCode)
            {
                return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                    "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            else
            {
                TerminalVerifoneMonark.ServiceResponse.Rootobject result = null;
                try
                {
                    // Same acceptance check as the payment request: only a sessionResponse of APPR
                    // starts polling.
                    result = response.Content.ReadAsAsync<TerminalVerifoneMonark.ServiceResponse.Rootobject>().Result;
                    if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null &&
                        result.sessionManagementResponse.sessionResponse.response == "APPR")
                    {
                        // A null pmt makes polling skip the payment update.
                        // transaction_id_globalpayment is a plain parameter here, so a reference
                        // stored by polling only changes this method's copy. Passing false for
                        // paiementmoto gives polling its 60-second limit.
                        Transaction.Paiement pmt = null;
                        return GetResultTransactionPaiement(terminal, exchangeIdentification, typeTransac, ref pmt, ref transaction_id_globalpayment,
                            false, askQuestionToBreakLook, isAnglais, database, adresseip);

                    }
                    else if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null)
                    {
                        var messageErreur = string.Empty;
                        // INPR with RSPN, ACPT or INIT clears the blocking exchange and then
                        // resends the cancellation.
                        if (result.sessionManagementResponse.sessionResponse.response == "INPR" && result.sessionManagementResponse.transactionInProcess != null &&
                            (result.sessionManagementResponse.transactionInProcess.transactionStatus == "RSPN" ||
                            result.sessionManagementResponse.transactionInProcess.transactionStatus == "ACPT" ||
                            result.sessionManagementResponse.transactionInProcess.transactionStatus == "INIT"))
                        {
                            switch (result.sessionManagementResponse.transactionInProcess.transactionStatus)
                            {
                                case "RSPN":
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.Recover, askQuestionToBreakLook, isAnglais, database, adresseip);
                                    break;
                                case "ACPT":
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.CancelTrans,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    break;
                                case "INIT":
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.CancelTrans,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    break;
                            }

                            if (string.IsNullOrWhiteSpace(messageErreur))
                            {
                                // Resends with the same reference and amount; the recursive call
                                // generates a new exchange identification.
                                return GetResponseAnnulationPaiement(terminal, transaction_id_globalpayment, typeTransac, amount, askQuestionToBreakLook, isAnglais, database, adresseip);
                            }
                            else
                            {
                                // Combined message: the INPR reason, a blank line, then the fix's
                                // message.
                                messageErreur = GetErrorReason(result.sessionManagementResponse.sessionResponse.response, (bool)isAnglais) + Environment.NewLine + Environment.NewLine + messageErreur;
                                if (string.IsNullOrEmpty(messageErreur))
                                {
                                    return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                        "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                                }
                                else
                                {
                                    return messageErreur;
                                }
                            }
                        }
                        else
                        {
                            // Other verdicts give their reason; for example, NOTF gives "Payment
                            // Not Found" in English.
                            messageErreur = GetErrorReason(result.sessionManagementResponse.sessionResponse.response, (bool)isAnglais);
                            if (string.IsNullOrEmpty(messageErreur))
                            {
                                return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                    "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                            }
                            else
                            {
                                return messageErreur;
                            }
                        }
                    }
                    else
                    {
                        return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                            "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                    }
                }
                catch (Exception ex)
                {
                    return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                        "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }
            }

        }

        //METHODE POUR LA DESKTOP APP
        /// <summary>
        /// GetResultTransactionPaiementPourDesktopApp
        /// </summary>
        public static string GetResultTransactionPaiementPourDesktopApp(MySqlCommand commande, TerminalPaiement terminal, string originalExcID, TransactionType typeTransac, ref Transaction.Paiement pmt, ref string transaction_id_globalpayment,
            bool paiementmoto, bool askQuestionToBreakLook = false, bool? isAnglais = null, string database = null, string adresseip = null)
        {
            // Polls the session endpoint for the outcome of the exchange originalExcID. On
            // approval it stores the payment reference in transaction_id_globalpayment. For a
            // non-Void with a pmt, it also stores the reference in pmt and saves it through
            // commande when pmt has an id above 0. It returns an empty string on approval, or on
            // an approved Void without payment details, and otherwise an error, timeout or
            // user-cancel message.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            if (database == null)
                database = Util.DatabaseLoggedOn;

            // New identification for the poll message itself. The same body is reused on every
            // poll, so all polls of one call share it.
            var exchangeIdentification = GenerateExchangeIdentification();
            // true selects the session endpoint.
            var httpClient = BuildHttpClient(true, database);
            // RETR poll for the exchange originalExcID, sent with an empty exchangeAction. The
            // header uses the Polling message function.
            var obj = new
            {
                header = new
                {
                    messageFunction = TransactionTypeToMessageFunction(TransactionType.Polling),
                    protocolVersion = "2.0",
                    exchangeIdentification = exchangeIdentification,
                    creationDateTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.ffffffZ"),
                    initiatingParty = new
                    {
                        identification = terminal.RegisterID,
                        type = "PID",
                        shortName = "Rensatix",
                        authenticationKey = terminal.AuthKey
                    },
                    recipientParty = new
                    {
                        identification = terminal.TerminalID,
                        type = "TID",
                        shortName = "Rensatix terminal"
                    }
                },
                sessionManagementRequest = new
                {
                    POIComponent = new
                    {
                        POIIdentification = new { identification = terminal.TerminalID },
                        POIGroupIdentification = new
                        {
                            exchangeType = "RETR",
                            exchangeIdentification = originalExcID,
                            exchangeAction = ""
                        }
                    }
                }
            };

            HttpResponseMessage response;
            // Start of the wait, measured against both the 45-second prompt and the 60- or
            // 120-second limit below.
            DateTime start = DateTime.Now;
            // Set by refusals found among payment entries, by fixes at timeout, or by the user
            // cancelling; returned after the loop breaks.
            var messageErreur = string.Empty;
            // This loop only ends through a return, a break on an approved Void, or the user
            // cancelling; without askQuestionToBreakLook it returns once the timeout passes.
            while (true)
            {
                // Each iteration waits before posting, so the first poll goes out two seconds
                // after the call and later polls are spaced by two seconds plus the request time.
                // Thread.Sleep holds the calling thread for the whole wait.
                Thread.Sleep(2000); //2 secondes d'attente

                //Envoi la requette au serveur en service
                try
                {
                    // Posts the same body each time; only the server's state changes between
                    // polls.
                    response = httpClient.PostAsJsonAsync(httpClient.BaseAddress, obj).Result;
                    // An HTTP error status ends polling at once with the connection message,
                    // without retry or cancellation.
                    if (response == null || !response.IsSuccessStatusCode)
                    {
                        return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                            "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                    }
                    else
                    {
                        TerminalVerifoneMonark.ManagementResponse.Rootobject result = null;
                        try
                        {
                            // Read as ManagementResponse.Rootobject so both the session part and
                            // the payment results are available.
                            result = response.Content.ReadAsAsync<TerminalVerifoneMonark.ManagementResponse.Rootobject>().Result;
                            // A non-empty payment list means the terminal has produced a result
                            // for the payment.
                            if (result != null && result.serviceResponse != null && result.serviceResponse.paymentResponse != null && result.serviceResponse.paymentResponse.Length > 0)
                            {
                                // Payment entries are examined only when the service-level code is
                                // APPR.
                                if (result.serviceResponse.response != null && !string.IsNullOrWhiteSpace(result.serviceResponse.response.responseCode) && result.serviceResponse.response.responseCode == "APPR")
                                {
                                    foreach (var paymentResponse in result.serviceResponse.paymentResponse)
                                    {
                                        // This chain is read with null-conditional access, so a
                                        // paymentResponse missing any of these levels gives a null
                                        // res and is skipped by the checks just below.
                                        var res = paymentResponse.retailerPaymentResult?.transactionResponse?.authorisationResult?.responseToAuthorisation?.response;
                                        // Falls back to responseCode when response is blank.
                                        if (string.IsNullOrWhiteSpace(res))
                                            res = paymentResponse.retailerPaymentResult?.transactionResponse?.authorisationResult?.responseToAuthorisation?.responseCode;

                                        if (paymentResponse.retailerPaymentResult != null && paymentResponse.retailerPaymentResult.transactionResponse != null &&
                                            paymentResponse.retailerPaymentResult.transactionResponse.authorisationResult != null && paymentResponse.retailerPaymentResult.transactionResponse.authorisationResult.responseToAuthorisation != null && !string.IsNullOrWhiteSpace(res))
                                        {
                                            // The first approved entry wins: the reference is
                                            // saved and the method returns at once, even if an
                                            // earlier entry in the array reported a refusal.
                                            if (res == "APPR")
                                            {
                                                // The sale reference is preferred, and the POI
                                                // reference is used only when
                                                // saleTransactionIdentification is missing. If both
                                                // are missing, transaction_id_globalpayment keeps
                                                // its incoming value.
                                                if (paymentResponse.saleTransactionIdentification != null)
                                                {
                                                    //on store le numero de reference de transaction pour dire a l'annulation de quoi qu'on veux annuler
                                                    transaction_id_globalpayment = paymentResponse.saleTransactionIdentification.transactionReference;
                                                }
                                                else if (paymentResponse.POITransactionIdentification != null)
                                                {
                                                    //on store le numero de reference de transaction pour dire a l'annulation de quoi qu'on veux annuler
                                                    transaction_id_globalpayment = paymentResponse.POITransactionIdentification.transactionReference;
                                                }
                                                // For a Void, the reference is stored in
                                                // transaction_id_globalpayment but pmt is left
                                                // untouched.
                                                if (pmt != null && typeTransac != TransactionType.Void)
                                                {
                                                    pmt.TRN_ID_GlobalPayment = transaction_id_globalpayment;
                                                    // The card label is copied only when non-blank, so a
                                                    // blank label never overwrites an existing
                                                    // NomCarteTerminal.
                                                    if (paymentResponse.retailerPaymentResult.transactionResponse != null && paymentResponse.retailerPaymentResult.transactionResponse.receiptDetails != null &&
                                                        !string.IsNullOrWhiteSpace(paymentResponse.retailerPaymentResult.transactionResponse.receiptDetails.cardLbl))
                                                        pmt.NomCarteTerminal = paymentResponse.retailerPaymentResult.transactionResponse.receiptDetails.cardLbl;

                                                    // Only a pmt with IdPaiement above 0 is written
                                                    // through the caller's MySqlCommand; otherwise the
                                                    // new values stay in the object for the caller.
                                                    if (pmt.IdPaiement > 0)
                                                        pmt.UpdateTransactionIdGlobalPaymentEtNomCarteTerminal(commande);
                                                }
                                                // An empty string is the success signal to every
                                                // caller.
                                                return string.Empty;
                                            }
                                            else if (IsErrorCode(res))
                                            {
                                                // A refusal is remembered but the loop continues, so
                                                // a later entry can still approve. If several
                                                // entries refuse, the last one's reason is kept.
                                                messageErreur = GetErrorReason(res, (bool)isAnglais);
                                            }
                                        }
                                    }

                                    // Returned only after all entries are checked and none
                                    // approved. With no approval and no recognized error code,
                                    // polling continues.
                                    if (!string.IsNullOrEmpty(messageErreur))
                                    {
                                        return messageErreur;
                                    }
                                }
                                else if (result.serviceResponse.response != null && !string.IsNullOrWhiteSpace(result.serviceResponse.response.responseCode) && IsErrorCode(result.serviceResponse.response.responseCode))
                                {
                                    // A service-level error code with payment entries present ends
                                    // polling with that code's reason.
                                    return GetErrorReason(result.serviceResponse.response.responseCode, (bool)isAnglais);
                                }
                            }
                            else
                            {
                                // An approved Void may come back without payment entries. Breaking
                                // here returns messageErreur, which is still empty on this path,
                                // so the Void counts as successful.
                                if (result != null && result.serviceResponse != null && result.serviceResponse.response != null && result.serviceResponse.response.responseCode == "APPR" && typeTransac == TransactionType.Void)
                                {
                                    break;
                                }
                                else if (result.serviceResponse != null && result.serviceResponse.response != null && !string.IsNullOrWhiteSpace(result.serviceResponse.response.responseCode) && IsErrorCode(result.serviceResponse.response.responseCode))
                                {
                                    // A service-level error code without payment entries ends
                                    // polling; for example, TOER gives "Timeout error".
                                    return GetErrorReason(result.serviceResponse.response.responseCode, (bool)isAnglais);
                                }
                                else
                                {
                                    // No session part and an empty payment array: nothing was done
                                    // on the terminal, so the payment is reported as cancelled.
                                    if (result != null && result.sessionManagementResponse == null && result.serviceResponse != null && result.serviceResponse.paymentResponse != null && result.serviceResponse.paymentResponse.Length == 0)
                                    {
                                        return (bool)isAnglais ? "No action was taken on the terminal. The transaction is canceled." : "Aucune action n'a été effectuée sur le terminal. Le paiement est annulé.";
                                    }
                                    else
                                    {
                                        // A session APPR only says the exchange is known. Polling
                                        // stops here only if its transactionInProcess status is an
                                        // error code such as TXCN or NOTF, described by
                                        // GetTransactionStatusReason. INIT, ACPT, RSPN and PEND
                                        // are not error codes, so polling continues for them.
                                        if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null && result.sessionManagementResponse.sessionResponse.response == "APPR")
                                        {
                                            if (result.sessionManagementResponse.transactionInProcess != null && IsErrorCode(result.sessionManagementResponse.transactionInProcess.transactionStatus))
                                            {
                                                messageErreur = GetTransactionStatusReason(result.sessionManagementResponse.transactionInProcess.transactionStatus, (bool)isAnglais);
                                                return messageErreur;
                                            }
                                        }
                                        else if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null && IsErrorCode(result.sessionManagementResponse.sessionResponse.response))
                                        {
                                            // A session verdict that is itself an error code, such
                                            // as BUSY or INPR, ends polling with its reason.
                                            messageErreur = GetErrorReason(result.sessionManagementResponse.sessionResponse.response, (bool)isAnglais);
                                            if (string.IsNullOrEmpty(messageErreur))
                                            {
                                                return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                                    "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                                            }
                                            else
                                            {
                                                return messageErreur;
                                            }
                                        }
                                    }
                                }
                            }

                            // temps is a count of minutes: 2 when paiementmoto is true, otherwise
                            // 1.
                            var temps = 0;
                            if (paiementmoto)
                                temps = 2;
                            else
                                temps = 1;
                            // Example: a non-moto payment still unresolved 61 seconds after start
                            // has passed its 60-second limit, while a moto payment may run to 120
                            // seconds. The check uses the last reply read in this iteration.
                            if (DateTime.Now - start > TimeSpan.FromSeconds(60 * temps)) //60 * 2 = 2 MINUTES
                            {
                                //LE CLIENT AU TERMINAL N'A PAS REPONDU, ARRET DE LA TRANSACTION SI LE STATUT EST RESTE A INIT / ACPT
                                if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null && result.sessionManagementResponse.sessionResponse.response == "APPR" &&
                                    result.sessionManagementResponse.transactionInProcess != null && (result.sessionManagementResponse.transactionInProcess.transactionStatus == "INIT" || result.sessionManagementResponse.transactionInProcess.transactionStatus == "ACPT"))
                                {
                                    // If the status is still INIT or ACPT at the limit, a
                                    // ForceCancel is sent for the exchange in
                                    // transactionInProcess.
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.ForceCancel,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    // An empty fix result means the cancel went through, so the
                                    // caller still gets a message saying the payment could not be
                                    // sent. A non-empty fix result is returned as is.
                                    if (string.IsNullOrWhiteSpace(messageErreur))
                                    {
                                        messageErreur = (bool)isAnglais ? "The payment could not be sent to the terminal. If the situation persists, please contact Rensatix support." :
                                        "Le paiement n'a pas pu être envoyé au terminal. Si la situation persiste, veuillez communiquer avec le support de Rensatix.";
                                    }
                                    return messageErreur;
                                }
                                else if (!askQuestionToBreakLook)
                                {
                                    // Without the user prompt, any other state at the limit forces
                                    // a cancel of originalExcID itself and returns. With the
                                    // prompt enabled and a state other than INIT or ACPT, nothing
                                    // happens here, and the loop continues until the user answers
                                    // Yes or another branch returns.
                                    messageErreur = FixSomethingBroke(terminal, originalExcID, TransactionType.ForceCancel,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    if (string.IsNullOrWhiteSpace(messageErreur))
                                    {
                                        // An empty fix result is replaced by the generic support
                                        // message, so this path never returns empty.
                                        messageErreur = (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                            "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                                    }
                                    return messageErreur;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception while reading or examining the reply, or raised by a
                            // fix call, ends polling with the connection message.
                            return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                                "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the send itself, including an HttpClient timeout, end
                    // polling the same way.
                    return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                        "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }

                // Make sure to break from the chatbox if we want so
                if (askQuestionToBreakLook && DateTime.Now - start > TimeSpan.FromSeconds(45))//45 = 45 seconde -> combien de seconde max de délai pour avoir le résultat que l'argent a passer ou pas
                {
                    // Checked after each poll once 45 seconds have passed. Answering No lets
                    // polling continue, and the question is asked again after the next poll.
                    var message = "Rensatix n'a reçue aucune réponse du terminal, désirez-vous annuler l'action en cours?";
                    if ((bool)isAnglais)
                        message = "Rensatix has not received any response from the terminal. Do you want to cancel the current action?";

                    // MessageBox.Show blocks until the user answers. Yes stores the user-cancel
                    // message and leaves the loop without sending anything to the terminal.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        messageErreur = (bool)isAnglais ? "The operation was canceled by the user during execution." : "L'opération a été annulée par l'usager en cours";
                        break;
                    }
                }
            }
            // Reached only through a break: empty after an approved Void, or the user-cancel
            // message.
            return messageErreur;
        }

        /// <summary>
        /// GetResultTransactionPaiement
        /// </summary>
        public static string GetResultTransactionPaiement(TerminalPaiement terminal, string originalExcID, TransactionType typeTransac, ref Transaction.Paiement pmt, ref string transaction_id_globalpayment,
            bool paiementmoto, bool askQuestionToBreakLook = false, bool? isAnglais = null, string database = null, string adresseip = null)
        {
            // Same polling as the desktop variant, except that an approved payment with IdPaiement
            // above 0 is saved through
            // UpdateTransactionIdGlobalPaymentEtNomCarteTerminal(database, adresseip) instead of a
            // caller's MySqlCommand. GetResponseAnnulationPaiement also uses it, with a null pmt,
            // to await a cancellation.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            if (database == null)
                database = Util.DatabaseLoggedOn;

            // Identifies the poll messages, while originalExcID in the body names the exchange
            // being watched.
            var exchangeIdentification = GenerateExchangeIdentification();

            var httpClient = BuildHttpClient(true, database);
            // Poll body: a RETR for originalExcID under the Polling (SASQ) message function. It is
            // built once and reused on every iteration.
            var obj = new
            {
                header = new
                {
                    messageFunction = TransactionTypeToMessageFunction(TransactionType.Polling),
                    protocolVersion = "2.0",
                    exchangeIdentification = exchangeIdentification,
                    creationDateTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.ffffffZ"),
                    initiatingParty = new
                    {
                        identification = terminal.RegisterID,
                        type = "PID",
                        shortName = "Rensatix",
                        authenticationKey = terminal.AuthKey
                    },
                    recipientParty = new
                    {
                        identification = terminal.TerminalID,
                        type = "TID",
                        shortName = "Rensatix terminal"
                    }
                },
                sessionManagementRequest = new
                {
                    POIComponent = new
                    {
                        POIIdentification = new { identification = terminal.TerminalID },
                        POIGroupIdentification = new
                        {
                            exchangeType = "RETR",
                            exchangeIdentification = originalExcID,
                            exchangeAction = ""
                        }
                    }
                }
            };

            HttpResponseMessage response;
            // Local clock at the start of polling. Both the 45-second prompt and the 60- or
            // 120-second limit are measured from here.
            DateTime start = DateTime.Now;

            // Stays empty unless a refusal, a timeout fix or the user's cancellation sets it.
            var messageErreur = string.Empty;
            while (true)
            {
                // Two-second pause before each poll, including the first.
                Thread.Sleep(2000); //2 secondes d'attente

                //Envoi la requette au serveur en service
                try
                {
                    response = httpClient.PostAsJsonAsync(httpClient.BaseAddress, obj).Result;
                    // An HTTP failure ends polling immediately with the connection message.
                    if (response == null || !response.IsSuccessStatusCode)
                    {
                        return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                            "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                    }
                    else
                    {
                        TerminalVerifoneMonark.ManagementResponse.Rootobject result = null;
                        try
                        {
                            result = response.Content.ReadAsAsync<TerminalVerifoneMonark.ManagementResponse.Rootobject>().Result;
                            // Payment results are present, so the service code is checked first
                            // and then each entry.
                            if (result != null && result.serviceResponse != null && result.serviceResponse.paymentResponse != null && result.serviceResponse.paymentResponse.Length > 0)
                            {
                                if (result.serviceResponse.response != null && !string.IsNullOrWhiteSpace(result.serviceResponse.response.responseCode) && result.serviceResponse.response.responseCode == "APPR")
                                {
                                    foreach (var paymentResponse in result.serviceResponse.paymentResponse)
                                    {
                                        // Read with null-conditional access; a missing level gives
                                        // a null res and the entry is skipped by the checks below.
                                        var res = paymentResponse.retailerPaymentResult?.transactionResponse?.authorisationResult?.responseToAuthorisation?.response;
                                        // A blank response falls back to responseCode.
                                        if (string.IsNullOrWhiteSpace(res))
                                            res = paymentResponse.retailerPaymentResult?.transactionResponse?.authorisationResult?.responseToAuthorisation?.responseCode;

                                        if (paymentResponse.retailerPaymentResult != null && paymentResponse.retailerPaymentResult.transactionResponse != null &&
                                            paymentResponse.retailerPaymentResult.transactionResponse.authorisationResult != null && paymentResponse.retailerPaymentResult.transactionResponse.authorisationResult.responseToAuthorisation != null && !string.IsNullOrWhiteSpace(res))
                                        {
                                            // An approved entry ends polling with success right
                                            // away, even after earlier refusals in the same array.
                                            if (res == "APPR")
                                            {
                                                // The sale reference is tried first and the POI
                                                // reference second; with neither, the incoming
                                                // reference is left unchanged.
                                                if (paymentResponse.saleTransactionIdentification != null)
                                                {
                                                    //on store le numero de reference de transaction pour dire a l'annulation de quoi qu'on veux annuler
                                                    transaction_id_globalpayment = paymentResponse.saleTransactionIdentification.transactionReference;
                                                }
                                                else if (paymentResponse.POITransactionIdentification != null)
                                                {
                                                    //on store le numero de reference de transaction pour dire a l'annulation de quoi qu'on veux annuler
                                                    transaction_id_globalpayment = paymentResponse.POITransactionIdentification.transactionReference;
                                                }
                                                // A Void updates only transaction_id_globalpayment;
                                                // pmt stays untouched, as it does when pmt is null.
                                                if (pmt != null && typeTransac != TransactionType.Void)
                                                {
                                                    pmt.TRN_ID_GlobalPayment = transaction_id_globalpayment;
                                                    // The label is copied only when it is non-blank.
                                                    if (paymentResponse.retailerPaymentResult.transactionResponse != null && paymentResponse.retailerPaymentResult.transactionResponse.receiptDetails != null &&
                                                        !string.IsNullOrWhiteSpace(paymentResponse.retailerPaymentResult.transactionResponse.receiptDetails.cardLbl))
                                                        pmt.NomCarteTerminal = paymentResponse.retailerPaymentResult.transactionResponse.receiptDetails.cardLbl;

                                                    // Persisted only for a pmt with IdPaiement above 0,
                                                    // using the database and adresseip passed down from
                                                    // the request method.
                                                    if (pmt.IdPaiement > 0)
                                                        pmt.UpdateTransactionIdGlobalPaymentEtNomCarteTerminal(database, adresseip);
                                                }
                                                return string.Empty;
                                            }
                                            else if (IsErrorCode(res))
                                            {
                                                // Kept while the remaining entries are checked; if
                                                // none approves, the last refusal's reason wins.
                                                messageErreur = GetErrorReason(res, (bool)isAnglais);
                                            }
                                        }
                                    }

                                    // After the loop, a refusal without any approval ends polling;
                                    // if nothing was recognized, polling continues.
                                    if (!string.IsNullOrEmpty(messageErreur))
                                    {
                                        return messageErreur;
                                    }
                                }
                                else if (result.serviceResponse.response != null && !string.IsNullOrWhiteSpace(result.serviceResponse.response.responseCode) && IsErrorCode(result.serviceResponse.response.responseCode))
                                {
                                    // A service-level error code with payments present ends
                                    // polling with its reason.
                                    return GetErrorReason(result.serviceResponse.response.responseCode, (bool)isAnglais);
                                }
                            }
                            else
                            {
                                // An approved Void without payment entries breaks out, returning
                                // the still-empty messageErreur as success.
                                if (result != null && result.serviceResponse != null && result.serviceResponse.response != null && result.serviceResponse.response.responseCode == "APPR" && typeTransac == TransactionType.Void)
                                {
                                    break;
                                }
                                else if (result.serviceResponse != null && result.serviceResponse.response != null && !string.IsNullOrWhiteSpace(result.serviceResponse.response.responseCode) && IsErrorCode(result.serviceResponse.response.responseCode))
                                {
                                    // A service-level error code without payments ends polling;
                                    // for example, UNMP gives "No relationship between register
                                    // and terminal".
                                    return GetErrorReason(result.serviceResponse.response.responseCode, (bool)isAnglais);
                                }
                                else
                                {
                                    // No session part and an empty payment array: the terminal did
                                    // nothing, so the payment is reported as cancelled.
                                    if (result != null && result.sessionManagementResponse == null && result.serviceResponse != null && result.serviceResponse.paymentResponse != null && result.serviceResponse.paymentResponse.Length == 0)
                                    {
                                        return (bool)isAnglais ? "No action was taken on the terminal. The transaction is canceled." : "Aucune action n'a été effectuée sur le terminal. Le paiement est annulé.";
                                    }
                                    else
                                    {
                                        // A session APPR with an error-code transaction status
                                        // ends polling with GetTransactionStatusReason; for
                                        // example, DUPL gives "Duplicate payment found".
                                        if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null && result.sessionManagementResponse.sessionResponse.response == "APPR")
                                        {
                                            if (result.sessionManagementResponse.transactionInProcess != null && IsErrorCode(result.sessionManagementResponse.transactionInProcess.transactionStatus))
                                            {
                                                messageErreur = GetTransactionStatusReason(result.sessionManagementResponse.transactionInProcess.transactionStatus, (bool)isAnglais);
                                                return messageErreur;
                                            }
                                        }
                                        else if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null && IsErrorCode(result.sessionManagementResponse.sessionResponse.response))
                                        {
                                            // A session verdict that is itself an error code, such
                                            // as INPR, ends polling with its reason.
                                            messageErreur = GetErrorReason(result.sessionManagementResponse.sessionResponse.response, (bool)isAnglais);
                                            if (string.IsNullOrEmpty(messageErreur))
                                            {
                                                return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                                    "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                                            }
                                            else
                                            {
                                                return messageErreur;
                                            }
                                        }
                                    }
                                }
                            }

                            // Limit in minutes: 2 for moto, 1 otherwise.
                            var temps = 0;
                            if (paiementmoto)
                                temps = 2;
                            else
                                temps = 1;
                            // After 62 seconds, a non-moto payment has passed its 60-second limit,
                            // while a moto one still has 58 seconds left.
                            if (DateTime.Now - start > TimeSpan.FromSeconds(60 * temps)) //60 * 2 = 2 MINUTES
                            {
                                //LE CLIENT AU TERMINAL N'A PAS REPONDU, ARRET DE LA TRANSACTION SI LE STATUT EST RESTE A INIT / ACPT
                                if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null && result.sessionManagementResponse.sessionResponse.response == "APPR" &&
                                    result.sessionManagementResponse.transactionInProcess != null && (result.sessionManagementResponse.transactionInProcess.transactionStatus == "INIT" || result.sessionManagementResponse.transactionInProcess.transactionStatus == "ACPT"))
                                {
                                    // If the status is still INIT or ACPT, a ForceCancel is sent
                                    // for the in-process exchange.
                                    messageErreur = FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.ForceCancel,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    // An empty fix result is replaced by the could-not-be-sent
                                    // message, so the caller never sees success on this path.
                                    if (string.IsNullOrWhiteSpace(messageErreur))
                                    {
                                        messageErreur = (bool)isAnglais ? "The payment could not be sent to the terminal. If the situation persists, please contact Rensatix support." :
                                        "Le paiement n'a pas pu être envoyé au terminal. Si la situation persiste, veuillez communiquer avec le support de Rensatix.";
                                    }
                                    return messageErreur;
                                }
                                else if (!askQuestionToBreakLook)
                                {
                                    // Without the prompt, other states at the limit force a cancel
                                    // of originalExcID. With the prompt, the loop continues and
                                    // relies on the user's answer.
                                    messageErreur = FixSomethingBroke(terminal, originalExcID, TransactionType.ForceCancel,
                                        askQuestionToBreakLook, isAnglais, database, adresseip);
                                    if (string.IsNullOrWhiteSpace(messageErreur))
                                    {
                                        // An empty fix result becomes the generic support message.
                                        messageErreur = (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                            "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                                    }
                                    return messageErreur;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failure to read or examine the reply ends polling with the
                            // connection message.
                            return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                                "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed send ends polling the same way.
                    return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                        "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }

                // Make sure to break from the chatbox if we want so
                if (askQuestionToBreakLook && DateTime.Now - start > TimeSpan.FromSeconds(45))//45 = 45 seconde -> combien de seconde max de délai pour avoir le résultat que l'argent a passer ou pas
                {
                    // From 45 seconds on, each poll that settles nothing asks the user whether to
                    // give up; No keeps polling.
                    var message = "Rensatix n'a reçue aucune réponse du terminal, désirez-vous annuler l'action en cours?";
                    if ((bool)isAnglais)
                        message = "Rensatix has not received any response from the terminal. Do you want to cancel the current action?";

                    // Yes breaks out with the user-cancel message and sends no cancel to the
                    // terminal.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        messageErreur = (bool)isAnglais ? "The operation was canceled by the user during execution." : "L'opération a été annulée par l'usager en cours";
                        break;
                    }
                }
            }
            // Empty only after an approved Void; otherwise the user-cancel message.
            return messageErreur;
        }

        /// <summary>
        /// FixSomethingBroke
        /// </summary>
        public static string FixSomethingBroke(TerminalPaiement terminal, string originalExcID, TransactionType typeTransac, bool askQuestionToBreakLook = false, bool? isAnglais = null, string database = null, string adresseip = null)
        {
            // Sends one session-management request of the given type (Recover, CancelTrans or
            // ForceCancel in this class) for the exchange originalExcID. It returns an empty
            // string when the reply leaves nothing to report, or a localized message otherwise.
            // Callers treat empty as success: the request methods then resend, and the polling
            // methods replace it with their own timeout message. An INPR reply with status RSPN
            // makes it call itself with Recover for the exchange named in that reply.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            if (database == null)
                database = Util.DatabaseLoggedOn;

            // Identifies this fix message, while originalExcID in the body names the exchange
            // acted upon.
            var exchangeIdentification = GenerateExchangeIdentification();
            // true sends fixes to the session endpoint, as polling does.
            var httpClient = BuildHttpClient(true, database);

            // exchangeType comes from TransactionTypeToString, so Recover sends RCVR, CancelTrans
            // sends CUCL and ForceCancel sends FCXL, while messageFunction is SASQ for all three.
            // Unlike a poll, no exchangeAction is sent.
            var obj = new
            {
                header = new
                {
                    messageFunction = TransactionTypeToMessageFunction(typeTransac),
                    protocolVersion = "2.0",
                    exchangeIdentification = exchangeIdentification,
                    creationDateTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.ffffffZ"),
                    initiatingParty = new
                    {
                        identification = terminal.RegisterID,
                        type = "PID",
                        shortName = "Rensatix",
                        authenticationKey = terminal.AuthKey
                    },
                    recipientParty = new
                    {
                        identification = terminal.TerminalID,
                        type = "TID",
                        shortName = "Rensatix terminal"
                    }
                },
                sessionManagementRequest = new
                {
                    POIComponent = new
                    {
                        POIIdentification = new { identification = terminal.TerminalID },
                        POIGroupIdentification = new
                        {
                            exchangeType = TransactionTypeToString(typeTransac),
                            exchangeIdentification = originalExcID
                        }
                    }
                }
            };

            //Envoi la requette au serveur
            HttpResponseMessage response = null;
            try
            {
                // Blocking send; on failure the connection message is returned, which the callers
                // return directly or append to their own text.
                response = httpClient.PostAsJsonAsync(httpClient.BaseAddress, obj).Result;
            }
            catch (Exception ex)
            {
                return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                    "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }

            // A non-2xx status is reported like a failed send.
            if (response == null || !response.IsSuccessStatusCode)
            {
                return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                    "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
            }
            else
            {
                TerminalVerifoneMonark.ManagementResponse.Rootobject result = null;

                try
                {
                    // Read as ManagementResponse.Rootobject, like a poll reply.
                    result = response.Content.ReadAsAsync<TerminalVerifoneMonark.ManagementResponse.Rootobject>().Result;
                    // For Recover, a reply with no session part and an empty payment list counts
                    // as success.
                    if (result != null && result.sessionManagementResponse == null && result.serviceResponse != null && result.serviceResponse.paymentResponse != null && result.serviceResponse.paymentResponse.Length == 0 &&
                        typeTransac == TransactionType.Recover)
                    {
                        return string.Empty;
                    }
                    else if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null && typeTransac != TransactionType.Recover)
                    {
                        // Handles CancelTrans and ForceCancel when a session verdict is present.
                        var messageErreur = string.Empty;
                        // The exchange has already answered (RSPN), so the method switches to a
                        // Recover of the exchange named in the reply and returns that result.
                        if (result.sessionManagementResponse.sessionResponse.response == "INPR" && result.sessionManagementResponse.transactionInProcess != null &&
                            (result.sessionManagementResponse.transactionInProcess.transactionStatus == "RSPN"))
                        {
                            return FixSomethingBroke(terminal, result.sessionManagementResponse.transactionInProcess.exchangeIdentification, TransactionType.Recover,
                                askQuestionToBreakLook, isAnglais, database, adresseip);
                        }
                        // INPR with PEND is treated as nothing to report, so the caller resends or
                        // carries on.
                        if (result.sessionManagementResponse.sessionResponse.response == "INPR" && result.sessionManagementResponse.transactionInProcess != null &&
                            (result.sessionManagementResponse.transactionInProcess.transactionStatus == "PEND"))
                        {
                            //meme comportement qu'avant la correction pour interac
                            return string.Empty;
                        }
                        else if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null &&
                            IsErrorCode(result.sessionManagementResponse.sessionResponse.response) && result.sessionManagementResponse.sessionResponse.response != "TXCN")
                        {
                            // Any other error verdict except TXCN becomes its reason. TXCN, which
                            // GetErrorReason describes as a cancelled payment, is excluded so an
                            // already-cancelled exchange counts as success.
                            messageErreur = GetErrorReason(result.sessionManagementResponse.sessionResponse.response, (bool)isAnglais);
                            if (string.IsNullOrEmpty(messageErreur))
                            {
                                return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                    "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                            }
                            else
                            {
                                return messageErreur;
                            }
                        }
                    }
                    else
                    {
                        // Reached for Recover replies not matched above, and for CancelTrans or
                        // ForceCancel replies without a session verdict. A service-level error
                        // code is reported first.
                        if (result != null && result.sessionManagementResponse == null && result.serviceResponse != null && result.serviceResponse.response != null &&
                            IsErrorCode(result.serviceResponse.response.responseCode))
                        {
                            return GetErrorReason(result.serviceResponse.response.responseCode, (bool)isAnglais);
                        }
                        else if (result != null && result.sessionManagementResponse != null && result.sessionManagementResponse.sessionResponse != null &&
                            IsErrorCode(result.sessionManagementResponse.sessionResponse.response) && result.sessionManagementResponse.sessionResponse.response != "TXCN")
                        {
                            // Otherwise a session error code other than TXCN is reported, as in
                            // the branch above.
                            var messageErreur = GetErrorReason(result.sessionManagementResponse.sessionResponse.response, (bool)isAnglais);
                            if (string.IsNullOrEmpty(messageErreur))
                            {
                                return (bool)isAnglais ? "Impossible to handle this request, an error occured. If the error persist, please contact Rensatix support." :
                                    "Impossible d'effectuer cette action, une erreur est survenue. Si l'erreur persiste, veuillez communiquer avec le support de Rensatix.";
                            }
                            else
                            {
                                return messageErreur;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure to read or examine the reply gives the connection message.
                    return (bool)isAnglais ? "Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." :
                        "Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                }

                // Every reply not matched above, such as an APPR verdict or TXCN, ends here with
                // an empty string, which callers read as success.
                return string.Empty;
            }
        }

        /// <summary>
        /// Maps a response code to a short English or French text. Matching uses code.ToUpper(), so
        /// "decl" and "DECL" both give "Service is declined". Unlisted codes give the unknown-code
        /// text, so the result is never empty. A null code throws NullReferenceException from
        /// ToUpper.
        /// </summary>
        public static string GetErrorReason(string code, bool isEnglish)
        {
            switch (code.ToUpper())
            {
                case "APPR": return isEnglish ? "Service has been successfully provided" : "Service fourni avec succès";
                // TXNC and TXCN are distinct codes with different texts: the first says the
                // payment cannot be cancelled, the second that it has been cancelled.
                case "TXNC": return isEnglish ? "Payment cannot be cancelled" : "Le paiement ne peut pas être annulée";
                case "DECL": return isEnglish ? "Service is declined" : "Service refusé";
                case "BUSY": return isEnglish ? "Device is busy" : "Le terminal est occupé";
                case "DUTR": return isEnglish ? "Duplicate transmission" : "Transmission en double";
                case "INTP": return isEnglish ? "Invalid identification data for the sender" : "Données d'identification invalides pour l'expéditeur";
                case "IMSG": return isEnglish ? "Invalid envelope of the message" : "Enveloppe du message invalide";
                case "MSGT": return isEnglish ? "Type of message the recipient receives is unknown or unsupported" : "Type de message inconnu ou non pris en charge par le destinataire";
                case "EMTY": return isEnglish ? "NO Ticket/Empty" : "Aucun ticket / vide";
                case "PARS": return isEnglish ? "Invalid message: At least one of the data element or data structure is missing or incorrect" : "Message invalide : au moins un élément de données ou une structure de données est manquant ou incorrect";
                case "VERS": return isEnglish ? "Version of the protocol couldn't be supported by the recipient" : "Version du protocole non prise en charge par le destinataire";
                case "RCPP": return isEnglish ? "Invalid identification data for the receiver" : "Données d'identification invalides pour le destinataire";
                case "TKTL": return isEnglish ? "Ticket is locked" : "Le ticket est verrouillé";
                case "TOER": return isEnglish ? "Timeout error" : "Erreur de délai";
                // INPR is the reason the request methods put in front of a fix's message when a
                // blocking exchange could not be cleared.
                case "INPR": return isEnglish ? "There is an unfinished payment" : "Il y a un paiement inachevé";
                case "TXCN": return isEnglish ? "Payment has been cancelled" : "Le paiement a été annulé";
                case "NOTF": return isEnglish ? "Payment Not Found" : "Paiement introuvable";
                case "UNPR": return isEnglish ? "Unable to process the message" : "Impossible de traiter le message";
                case "UNMP": return isEnglish ? "No relationship between register and terminal" : "Aucune relation entre le registre et le terminal";
                case "UATP": return isEnglish ? "Payment with unadjusted tip" : "Paiement avec pourboire non ajusté";
                default: return isEnglish ? "Unknown error code" : "Code d'erreur inconnu";
            }
        }

        /// <summary>
        /// Texts for transactionInProcess statuses, used by polling when a session-APPR reply
        /// carries an error-code status. Of the statuses listed, only TXNC, DUPL, TOER, NOTF and
        /// TXCN pass IsErrorCode, so those are the ones polling reports; other error codes give the
        /// unknown-status text. Case folding and null handling are the same as in GetErrorReason.
        /// </summary>
        public static string GetTransactionStatusReason(string code, bool isEnglish)
        {
            switch (code.ToUpper())
            {
                case "ACPT": return isEnglish ? "Accept the request from terminal" : "Accepte la demande du terminal";
                case "TXNC": return isEnglish ? "Payment cannot be cancelled" : "Le paiement ne peut pas être annulé";
                case "CMPT": return isEnglish ? "Register receives the response from terminal and ACK to cloud" : "Le registre reçoit la réponse du terminal et accuse réception au cloud";
                case "DUPL": return isEnglish ? "Duplicate payment found" : "Payment en double trouvée";
                // At the polling time limit, INIT and ACPT trigger a ForceCancel; at request time
                // they trigger a CancelTrans.
                case "INIT": return isEnglish ? "Cloud receives Auth from register" : "Le cloud reçoit l'autorisation du registre";
                case "PEND": return isEnglish ? "A pending payment on the cloud" : "Un paiement en attente sur le cloud";
                // RSPN at request time, or in the reply to a CancelTrans or ForceCancel, triggers
                // a Recover.
                case "RSPN": return isEnglish ? "Terminal sends response to cloud" : "Le terminal envoie la réponse au cloud";
                case "TOER": return isEnglish ? "Timeout / Expired" : "Délai expiré";
                case "TXCN": return isEnglish ? "Payment has been cancelled" : "Le paiement a été annulé";
                case "NOTF": return isEnglish ? "Payment not found" : "Paiement introuvable";
                default: return isEnglish ? "Unknown status code" : "Code d'état inconnu";
            }
        }

        /// <summary>
        /// Decides which codes end processing as failures. APPR, ACPT, INIT, RSPN, PEND, CMPT and
        /// any unlisted code return false, so polling keeps waiting on them. INPR counts as an
        /// error here, so an INPR verdict seen while polling ends the poll. Matching is on the
        /// upper-cased code, and a null code throws.
        /// </summary>
        public static bool IsErrorCode(string code)
        {
            switch (code.ToUpper())
            {
                case "TXNC":
                // DUPL appears among the status texts of GetTransactionStatusReason but not in
                // GetErrorReason.
                case "DUPL":
                case "TOER":
                case "NOTF":
                case "TXCN":
                case "UATP":
                case "UNMP":
                case "UNPR":
                case "INPR":
                case "TKTL":
                case "RCPP":
                case "VERS":
                case "PARS":
                case "EMTY":
                case "MSGT":
                case "IMSG":
                case "INTP":
                case "DUTR":
                case "BUSY":
                case "DECL": return true;
                default: return false;
            }
        }

    }
}
