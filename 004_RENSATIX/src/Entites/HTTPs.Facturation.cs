/*
 * Sends billing operations from the desktop client to a remote web service and returns the
 * service's reply. Each public method of the nested Facturation class starts from BuildRequest,
 * which copies the current session into a new request. The method then fills one
 * operation-specific sub-object and hands the request to PostAsJsonAsync. PostAsJsonAsync chooses
 * the server address from configuration, posts the request as JSON and waits synchronously for the
 * reply. It throws on a non-success status. When the reply asks for an online inventory update,
 * that update runs locally before the reply is returned.
 */
using System.Collections.Generic;
using Interfaces.Entites;
using System.Net.Http;
using static Interfaces.Entites.Transaction;

namespace RENSATIX.Entites
{
    public class HTTPs
    {
        private const string BASEADDRESS = "https://backend.example";
        private const string BASEADDRESSPRODUCTIONSCRIPT = "https://backend-production-script.example";

        /// <summary>
        /// Reads Util, Auth, Langue and Singleton at the moment of the call, so every request
        /// carries the session as it is then. That includes the database name, the MySQL user and
        /// password, the instance, user and branch ids, the language and the active module flags.
        /// Only these shared fields are set here; the caller fills the operation part.
        /// </summary>
        private static Interfaces.Http.Request BuildRequest()
        {
            var request = new Interfaces.Http.Request();
            request.Database = Util.DatabaseLoggedOn;
            request.MySqlPassword = Util.MysqlAuthentication;
            request.MySqlUser = Util.MysqlUser;
            request.IdInstance = Util.IdInstance;
            request.IdUsager = Auth.Usager.Id;
            request.IdSuccursaleDeConnexion = Auth.IdSuccursale;
            request.NomUsager = Auth.Usager.Nom;
            request.IsAnglais = Langue.IsAnglais();
            request.ModuleCRMActif = Singleton.GetInstance.GetCrmActif;
            request.ModuleDistributeurActif = Singleton.GetInstance.GetModuleDistributeurActif;
            request.ModuleSiegeSocialActif = Singleton.GetInstance.EstSiegeSocialRegroupement;
            request.ModuleCatalogueDistribueActif = Singleton.GetInstance.GetModuleCatalogueDistribueActif;
            request.ModuleCatalogueFournisseurActif = Singleton.GetInstance.GetModuleCatalogueFournisseurActif;
            request.ModuleCatalogueInterneActif = Singleton.GetInstance.GetModuleCatalogueInterneActif;
            request.ModuleInventaireCamionActif = Singleton.GetInstance.GetInventaireCamionActif;
            return request;
        }

        /// <summary>
        /// Shared transport for every Facturation call. The optional form is used only to change
        /// its cursor, so non-UI callers can pass null. Returns the deserialized Response, or
        /// throws when the HTTP status is not in the 2xx range.
        /// </summary>
        private static Interfaces.Http.Response PostAsJsonAsync(string endpoint, Interfaces.Http.Request req, System.Windows.Forms.Form form)
        {
            // The AppStarting cursor shows that a call is in progress while this thread waits on
            // .Result below.
            if (form != null)
                form.Cursor = System.Windows.Forms.Cursors.AppStarting;

            var client = new System.Net.Http.HttpClient();

            // The VersionBeta and VersionDev flags come from Util.GetConfiguration, but the
            // AdresseApiFacturation override comes from ConfigurationManager.AppSettings. When
            // that override is present, it wins in all three branches. Convert.ToBoolean throws
            // FormatException for any text other than true or false (case-insensitive).
            var configuration = Util.GetConfiguration(null);
            // Example: with VersionBeta or VersionDev set to "true" and no AdresseApiFacturation,
            // the base is BASEADDRESS. When both flags are false or absent, or there is no
            // configuration at all, the base is BASEADDRESSPRODUCTIONSCRIPT.
            if (configuration != null && configuration.AppSettings.Settings["VersionBeta"] != null && System.Convert.ToBoolean(configuration.AppSettings.Settings["VersionBeta"].Value)) // utiliser la bd de développement du coté serveur
            {
                client.BaseAddress = new System.Uri(System.Configuration.ConfigurationManager.AppSettings["AdresseApiFacturation"] ?? BASEADDRESS);
            }
            else if (configuration != null && configuration.AppSettings.Settings["VersionDev"] != null && System.Convert.ToBoolean(configuration.AppSettings.Settings["VersionDev"].Value))//utiliser la bd de développement du coté serveur
            {
                client.BaseAddress = new System.Uri(System.Configuration.ConfigurationManager.AppSettings["AdresseApiFacturation"] ?? BASEADDRESS);
            }
            else//utiliser le serveur en production
            {
                client.BaseAddress = new System.Uri(System.Configuration.ConfigurationManager.AppSettings["AdresseApiFacturation"] ?? BASEADDRESSPRODUCTIONSCRIPT);
            }
            
            // .Result blocks the calling thread until the POST completes. A network failure
            // surfaces as an AggregateException that wraps the underlying HttpRequestException.
            System.Net.Http.HttpResponseMessage response = client.PostAsJsonAsync(endpoint, req).Result;
            // Any non-2xx status becomes a plain Exception and the body is not read. For example,
            // a 500 with reason "Internal Server Error" gives the message "Error 500 Internal
            // Server Error".
            if (!response.IsSuccessStatusCode)
            {
                throw new System.Exception("Error " + ((int)response.StatusCode).ToString() + " " + response.ReasonPhrase);
            }
            // ReadAsAsync deserializes the JSON body into Response using the
            // System.Net.Http.Formatting extensions, again blocking on .Result.
            Interfaces.Http.Response res = response.Content.ReadAsAsync<Interfaces.Http.Response>().Result;
            // The server can ask the client to refresh online inventory for one branch, stock and
            // transaction line. This runs before the caller receives the reply, so an exception
            // thrown by Methodes.UpdateInventaireEnLigne propagates instead of res being returned.
            if (res.ProcederUpdateInventaireEnLigne != null)
                Methodes.UpdateInventaireEnLigne(res.ProcederUpdateInventaireEnLigne.IdSuccursale, res.ProcederUpdateInventaireEnLigne.IdStock, res.ProcederUpdateInventaireEnLigne.IdLigneTransaction, null, null, null);

            // The cursor is restored only after the reply has been read and any inventory update
            // has run.
            if (form != null)
                form.Cursor = System.Windows.Forms.Cursors.Default;
            return res;
        }

        /// <summary>
        /// Somes utilité des methodes pour le web server, regroupés dans un meme endroit, avec une syntaxe plus professionnelle
        /// </summary>
        /// <remarks>
        /// Le but avec la creation des classes et fonctions pour les requetes http est de 
        /// minimiser le risque d'erreur, par la standardisation et la reutilisation des fonctions. 
        /// Cela évite d'avoir toute sorte d'autentifications, de serialisation et personnalisation 
        /// de requettes qui peuvent créer des problèmes.
        /// </remarks>
        public class Facturation
        {
            /// <summary>
            /// Route prefix shared by all three methods. For example, EnregistrerDetail posts to
            /// "/Facturation/EnregistrerDetail" relative to the base address chosen in
            /// PostAsJsonAsync.
            /// </summary>
            private const string endpoint = "/Facturation";

            /// <summary>
            /// Saves one transaction detail line on the server. Every argument is copied unchanged
            /// onto the matching field of GetEnregistrerDetail, with no client-side check or
            /// conversion. Nullable values such as tauxChange, statutCommande, dateExpedition,
            /// pdfStore and IdTransactionEnsembleMenuEnCours are sent as given, and the skip flags
            /// only reach the server as flags. A new parameter also needs a matching field on the
            /// request type.
            /// </summary>
            public static Interfaces.Http.Response EnregistrerDetail(Interfaces.Entites.Transaction transaction, string codeProduit, string numeroStock, bool prendreDernierStockSiNull, int countInvoicesClientSide, int idFournisseur, decimal quantite, string description, int idUM, int idLigneTransaction, decimal prix, decimal cout, decimal escompte, decimal? tauxChange, bool skipValidation, int idEnsembleTransaction, List<Interfaces.Entites.EnsembleProduit.Detail> detailsEnsemble, bool skipValidationEnsemble, string note, string pieces, List<InstallationDetaille> installationsDetailler, int autoriserPar, List<Detail> lignesTransactionEnsembleDetail, bool skipValidationDetailEnsemble, decimal prixTotalEnsemble, Detail detailTransactionEnCours, List<Detail> detailsTransaction, int? IdTransactionEnsembleMenuEnCours, bool skipValidationDetailTransaction, Detail.StatutCommande? statutCommande, System.DateTime? dateExpedition, List<Interfaces.Entites.Transaction.InventaireCamion.Detail> detailsInventaireCamion, CatalogueProduit.Product produitFournisseur, int idSuccursaleSelectionner, Dictionary<int, decimal> quantiteReserveParSuccursale, List<Interfaces.Entites.Structs.SelectionLocalisation> localisationSelectionner, bool reserveIgnorer, Interfaces.Entites.Structs.PDF? pdfStore, System.Windows.Forms.Form form)
            {
                var request = BuildRequest();
                request.GetFacturation.GetEnregistrerDetail.Transaction = transaction;
                request.GetFacturation.GetEnregistrerDetail.CodeProduit = codeProduit;
                request.GetFacturation.GetEnregistrerDetail.NumeroStock = numeroStock;
                request.GetFacturation.GetEnregistrerDetail.PrendreDernierStockSiNull = prendreDernierStockSiNull;
                request.GetFacturation.GetEnregistrerDetail.CountInvoicesClientSide = countInvoicesClientSide;
                request.GetFacturation.GetEnregistrerDetail.IdFournisseur = idFournisseur;
                request.GetFacturation.GetEnregistrerDetail.Quantite = quantite;
                request.GetFacturation.GetEnregistrerDetail.Description = description;
                request.GetFacturation.GetEnregistrerDetail.IdUM = idUM;
                request.GetFacturation.GetEnregistrerDetail.IdLigneTransaction = idLigneTransaction;
                request.GetFacturation.GetEnregistrerDetail.Prix = prix;
                request.GetFacturation.GetEnregistrerDetail.Cout = cout;
                request.GetFacturation.GetEnregistrerDetail.Escompte = escompte;
                request.GetFacturation.GetEnregistrerDetail.TauxChange = tauxChange;
                request.GetFacturation.GetEnregistrerDetail.SkipValidation = skipValidation;
                request.GetFacturation.GetEnregistrerDetail.IdEnsembleTransaction = idEnsembleTransaction;
                request.GetFacturation.GetEnregistrerDetail.DetailsEnsemble = detailsEnsemble;
                request.GetFacturation.GetEnregistrerDetail.SkipValidationEnsemble = skipValidationEnsemble;
                request.GetFacturation.GetEnregistrerDetail.Note = note;
                request.GetFacturation.GetEnregistrerDetail.Pieces = pieces;
                request.GetFacturation.GetEnregistrerDetail.InstallationsDetailler = installationsDetailler;
                request.GetFacturation.GetEnregistrerDetail.AutoriserPar = autoriserPar;
                request.GetFacturation.GetEnregistrerDetail.LignesTransactionEnsembleDetail = lignesTransactionEnsembleDetail;
                request.GetFacturation.GetEnregistrerDetail.SkipValidationDetailEnsemble = skipValidationDetailEnsemble;
                request.GetFacturation.GetEnregistrerDetail.PrixTotalEnsemble = prixTotalEnsemble;
                request.GetFacturation.GetEnregistrerDetail.DetailTransactionEnCours = detailTransactionEnCours;
                request.GetFacturation.GetEnregistrerDetail.IdTransactionEnsembleMenuEnCours = IdTransactionEnsembleMenuEnCours;
                request.GetFacturation.GetEnregistrerDetail.DetailsTransaction = detailsTransaction;
                request.GetFacturation.GetEnregistrerDetail.SkipValidationDetailTransaction = skipValidationDetailTransaction;
                request.GetFacturation.GetEnregistrerDetail.StatutCommande = statutCommande;
                request.GetFacturation.GetEnregistrerDetail.DateExpedition = dateExpedition;
                request.GetFacturation.GetEnregistrerDetail.DetailsInventaireCamion = detailsInventaireCamion;
                request.GetFacturation.GetEnregistrerDetail.ProduitFournisseur = produitFournisseur;
                request.GetFacturation.GetEnregistrerDetail.IdSuccursaleSelectionner = idSuccursaleSelectionner;
                request.GetFacturation.GetEnregistrerDetail.QuantiteReserveParSuccursale = quantiteReserveParSuccursale;
                // The parameter and field names differ here and on the next line:
                // localisationSelectionner goes to LocalisationsSelectionner, and reserveIgnorer
                // goes to ReserverIgnorer.
                request.GetFacturation.GetEnregistrerDetail.LocalisationsSelectionner = localisationSelectionner;
                request.GetFacturation.GetEnregistrerDetail.ReserverIgnorer = reserveIgnorer;
                request.GetFacturation.GetEnregistrerDetail.PDFStore = pdfStore;
                return PostAsJsonAsync(endpoint + "/EnregistrerDetail", request, form);
            }

            /// <summary>
            /// Asks the server to delete the selected detail line. The whole transaction and its
            /// full detail list are sent along with the selected line, and skipperValidation is
            /// stored as SkipperValidations.
            /// </summary>
            public static Interfaces.Http.Response SupprimerDetail(Interfaces.Entites.Transaction transaction, Detail detailSelectionner, List<Detail> details, bool skipperValidation, System.Windows.Forms.Form form)
            {
                var request = BuildRequest();
                request.GetFacturation.GetSupprimerDetail.TransactionEnCours = transaction;
                request.GetFacturation.GetSupprimerDetail.DetailTransactionSelectionner = detailSelectionner;
                request.GetFacturation.GetSupprimerDetail.DetailsTransaction = details;
                request.GetFacturation.GetSupprimerDetail.SkipperValidations = skipperValidation;
                return PostAsJsonAsync(endpoint + "/SupprimerDetail", request, form);
            }

            /// <summary>
            /// Validates a product set for one transaction type, client and branch. The request
            /// goes into GetProduitValidating and the route is
            /// "/Facturation/ValiderEnsembleDeProduits", so neither matches the method name.
            /// </summary>
            public static Interfaces.Http.Response ValiderEnsembleProduit(Interfaces.Entites.EnsembleProduit ensemble, TypeDeTransaction typeTransaction, int idClient, int idSuccursaleTransaction, System.Windows.Forms.Form form)
            {
                var request = BuildRequest();
                request.GetFacturation.GetProduitValidating.EnsembleProduit = ensemble;
                request.GetFacturation.GetProduitValidating.TypeTransaction = typeTransaction;
                request.GetFacturation.GetProduitValidating.IdClient = idClient;
                request.GetFacturation.GetProduitValidating.IdSuccursaleTransaction = idSuccursaleTransaction;
                return PostAsJsonAsync(endpoint + "/ValiderEnsembleDeProduits", request, form);
            }
        }
    }
}
