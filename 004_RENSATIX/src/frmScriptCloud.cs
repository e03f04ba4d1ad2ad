#region U s i n g   D i r e c t i v e s

using System;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using ClosedXML.Excel;
using System.Collections.Generic;
using ShopifySync;
using ShopifySync.Poco;
using System.Threading.Tasks;
using RENSATIX.Entites;
using DevExpress.XtraGrid.Columns;
using System.Data;
using System.Net;
using DevExpress.Spreadsheet;
using System.Text.RegularExpressions;
using MySqlConnector;
using Google.Cloud.Storage.V1;

using DevExpress.XtraPrinting.Native;
using DevExpress.XtraRichEdit.Import.Doc;

#endregion U s i n g   D i r e c t i v e s


namespace RENSATIX
{
    public partial class frmScriptCloud : QRibbonForm
    {
        #region P r o p r i é t é s   e t   C o n s t a n t e s

        private const string METAFIELD_KEY_BASE_UNIT_FR = "BaseUnitFr";
        private const string METAFIELD_KEY_BASE_UNIT_AN = "BaseUnitAn";

        private QRibbonCaption qRibbonCaption1;
        public ProgressBar pbQuantite;
        public Label lblQuantite;
        private Button btnLogoPrincipal;
        private Button btnSuccursaleImprimanteDefaut;
        private Button btnCourrielPersonnaliseTemplate;
        private Button btnListePrix;
        private Button btnRepertoireEtApplication;
        private GroupBox grpCloudMigration;
        private Button btnViderMotDePasse;
        private Button btnImporterUsagerCloud;
        private Button btnTesterImportationCloud;
        private Button btnImporterProduitShopifyLog;
        private Button btnImportationProduitShopify;
        private Button btnUpdateProduitsShopify;
        private Button btnInsertUsagerPourLicence;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button btnImporterNoteTransaction;
        private Button btnImporterNoteClients;
        private Button btnImporterAttestationFournisseur;
        private Button btnImporterNoteFournisseur;
        private Button btnImporterASE;
        private Button btnImporterRequisitions;
        private Button btnCreerUsagerWHC;
        private Button btnUpdateBoutique2;
        private Button btnDesactiverCupDoubles;
        private Button btnLogProduitProsol;
        private Button btnImporterVendorDansCollection;
        private Button btnProduitNonConnectes;
        private Button btnDesactiverCatalogueProduit;
        private Button btnUpdateMetafieldAlternateLangueUrl;
#if false // déjà déclaré dans frmScriptCloud.BoutonsScripts.cs
        private System.ComponentModel.IContainer components = null;
#endif

        #endregion P r o p r i é t é s   e t   C o n s t a n t e s


        #region C o n s t r u c t e u r

        public frmScriptCloud()
        {
            InitializeComponent();

            // Without a cloud client id the migration scripts have no target, so their group is
            // disabled.
            if(Util.IdClientRensatix == 0)
            {
                grpCloudMigration.Enabled = false;
            }
        }

        #endregion C o n s t r u c t e u r

        #region M e t h o d e s

        /// <summary>
        /// Progress updates from a worker thread are posted with BeginInvoke so the worker does not
        /// wait on the UI.
        /// </summary>
        private void SetProgress(int value)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                myDelegate d = new myDelegate(SetProgress);
                this.BeginInvoke(d, new object[] { value });
            }
            else
            {
                // A value above Maximum is dropped, because ProgressBar.Value throws outside its
                // range. Call SetMax before feeding values.
                if (value <= this.pbQuantite.Maximum)
                {
                    this.pbQuantite.Value = value;
                    this.pbQuantite.Update();
                }
            }
        }
        /// <summary>
        /// Uses Invoke so the label text is set before the worker goes on.
        /// </summary>
        private void SetQuantite(string message)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                myLabelDelegate d = new myLabelDelegate(SetQuantite);
                this.Invoke(d, new object[] { message });
            }
            else
            {
                this.lblQuantite.Text = message;
                this.lblQuantite.Update();
            }
        }
        /// <summary>
        /// Uses Invoke so the new Maximum is in place before later SetProgress calls compare
        /// against it.
        /// </summary>
        private void SetMax(int value)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                myMaxDelegate d = new myMaxDelegate(SetMax);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                this.pbQuantite.Maximum = value;
                this.pbQuantite.Update();
            }
        }

        /// <summary>
        /// Writes a header line naming the script, so each run stands apart in the shared log file.
        /// The params folder must already exist, otherwise both File calls throw.
        /// </summary>
        private void VerifierFichierLog(string description)
        {
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Log Cloud.txt"))
            {
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Log Cloud.txt", "--------------------------------------------- " + description + " -----------------------------------------------" + Environment.NewLine);
            }
            else
            {
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Log Cloud.txt", "--------------------------------------------- " + description + " -----------------------------------------------" + Environment.NewLine);
            }
        }
        /// <summary>
        /// Every script appends to the same file under params, one message per line.
        /// </summary>
        private void WriteToLog(string msg)
        {
            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Log Cloud.txt", msg + Environment.NewLine);
        }

        /// <summary>
        /// Collects every file under sDir, at any depth. An error is logged, and the files gathered
        /// at that level so far are still returned, so one unreadable folder does not stop the
        /// whole scan.
        /// </summary>
        private List<string> GetAllFilesInFolder(string sDir)
        {
            List<string> listOfFiles = new List<string>();
            try
            {
                listOfFiles.AddRange(Directory.GetFiles(sDir));
                foreach (string d in Directory.GetDirectories(sDir))
                {
                    listOfFiles.AddRange(GetAllFilesInFolder(d));
                }
            }
            catch (Exception ex)
            {
                WriteToLog(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return listOfFiles;
        }
        /// <summary>
        /// Mirrors a folder tree into price lists. The folder record is inserted first so that its
        /// IdDossier exists before the files refer to it.
        /// </summary>
        private void CreateDirectoryAndFiles(string d)
        {
            ListePrix.Dossier dossier = new ListePrix.Dossier(0, new DirectoryInfo(d).Name);
            dossier.Insert();

            foreach (string f in Directory.GetFiles(d))
            {
                ListePrix listePrix = new ListePrix(0, Path.GetFileName(f), Path.GetExtension(f), DateTime.Now, RENSATIX.Auth.Usager.Id, dossier.IdDossier);
                // A file that cannot be read or inserted is logged and skipped, and the rest of
                // the folder continues.
                try
                {
                    byte[] bytes = File.ReadAllBytes(f);
                    // Files are stored compressed in the blob.
                    listePrix.PieceJointe_Blob = Methodes.CompressByteArray(bytes);
                    listePrix.Insert();
                }
                catch (Exception ex)
                {
                    WriteToLog(ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }

            // Each subfolder is handled by the same method and becomes its own folder record,
            // named after the subfolder only.
            foreach (var item in Directory.GetDirectories(d))
            {
                CreateDirectoryAndFiles(item);
            }

        }

        /// <summary>
        /// Accepts a local part of word characters and listed symbols, possibly separated by single
        /// dots. The domain must end in 2 to 4 letters, or be four dotted groups of 1 to 3 digits.
        /// \z rejects a trailing newline that $ would let through.
        /// </summary>
        private bool ValiderCourriel(string courriel)
        {
            if (string.IsNullOrWhiteSpace(courriel))
                return false;
            string pattern = @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*@((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))\z";
            if (!Regex.IsMatch(courriel, pattern))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// A valid password has no space and at least 8 characters. It needs at least one digit,
        /// one capital, one lowercase letter and one listed symbol. Null or whitespace fails.
        /// </summary>
        private bool ValiderMotdepasse(String password)
        {
            if (string.IsNullOrWhiteSpace(password))
                return false;
            if (password.Contains(' '))
                return false;

            var hasNumber = new Regex(@"[0-9]+");
            var hasUpperChar = new Regex(@"[A-Z]+");
            var hasMinimum8Chars = new Regex(@".{8,}");
            var hasLowerChar = new Regex(@"[a-z]+");
            var hasSymbols = new Regex(@"[!@#$%^&*()_+=\[{\]};:<>|./?,-]");

            var isValidated = hasNumber.IsMatch(password) && hasUpperChar.IsMatch(password) && hasMinimum8Chars.IsMatch(password) && hasLowerChar.IsMatch(password) && hasSymbols.IsMatch(password);

            if (!isValidated)
                return false;
            return true;
        }

        /// <summary>
        /// Builds a name of 20 to 31 characters, because the upper bound of Next is exclusive. It
        /// uses only capital letters and digits. Each call seeds a new Random from the clock.
        /// </summary>
        private string RandomStringForUsername()
        {
            Random random = new Random();
            int stringLength = random.Next(20, 32);
            string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            return new string(Enumerable.Repeat(chars, stringLength)
              .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        /// <summary>
        /// Creates a cloud user for the logged-on company under a random user name, then gives it a
        /// complete licence. Returns false as soon as any existence check fails, so no account is
        /// created in that case.
        /// </summary>
        private bool AjouterUsagerRensatixAuCloud(string courriel, string motdepasse)
        {
            //Si le nomUsagerRensatix est déjà en place, je le change
            string nomUsagerRensatix = RandomStringForUsername();

            // The name is redrawn until the cloud reports it as unused. The service answers 0 or
            // 1, read here as a boolean.
            HttpResponseMessage response = RENSATIX.Entites.UserSql.UsagerExiste(nomUsagerRensatix);

            if (response == null || !response.IsSuccessStatusCode)
            {
                return false;
            }
            int boolexiste = Convert.ToInt16(response.Content.ReadAsStringAsync().Result);
            while (Convert.ToBoolean(boolexiste) == true)
            {
                nomUsagerRensatix = RandomStringForUsername();

                response = RENSATIX.Entites.UserSql.UsagerExiste(nomUsagerRensatix);

                if (response == null || !response.IsSuccessStatusCode)
                {
                    return false;
                }

                boolexiste = Convert.ToInt16(response.Content.ReadAsStringAsync().Result);
            }

            bool success = RENSATIX.Entites.UserSql.AjouterUsagerRensatix(courriel, nomUsagerRensatix, motdepasse, RENSATIX.Util.DatabaseLoggedOn, RENSATIX.Util.IdClientRensatix);
            // The privilege grant runs whether or not the account was added.
            RENSATIX.Entites.UserSql.GrantPrivilegeSurCompagnie(nomUsagerRensatix, RENSATIX.Util.DatabaseLoggedOn);
            if (success)
            {
                HttpResponseMessage response2 = RENSATIX.Entites.UserSql.GetResponseNomUsagerParCourriel(courriel);

                if (response2 == null || !response2.IsSuccessStatusCode)
                {
                    Cursor = Cursors.Default;
                    return false;
                }

                RENSATIX.Entites.UserSql.RootUsager rootUsager = response2.Content.ReadAsAsync<RENSATIX.Entites.UserSql.RootUsager>().Result;

                // Every account created by this script receives the complete licence.
                RENSATIX.Entites.Usager.License lic = RENSATIX.Entites.Usager.License.complete;

                RENSATIX.Entites.UserSql.AjouterUsagerLicence(rootUsager.IdUsagerRensatix, RENSATIX.Util.DatabaseLoggedOn, (int)lic);
            }

            return success;
        }

        private DevExpress.Spreadsheet.Worksheet LireFichierExcel()
        {
            DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
            workbook.LoadDocument(@"C:\Users\Administrator\Desktop\usagers2.xlsx");
            return workbook.Worksheets.ActiveWorksheet;
        }

        private void Sleep(long elapsed)
        {
            Thread.Sleep((int)elapsed);
        }
        /// <summary>
        /// Sends a GET and retries while the store answers 429 (too many requests) or 502 (bad
        /// gateway). Any other failure status throws at once, with the URI in the message. The
        /// counter caps the loop at five attempts, after which it throws.
        /// </summary>
        private HttpResponseMessage HttpClientGetAsync(HttpClient http_client, string requestUri)
        {
            HttpResponseMessage response;
            int i = 0;
            do
            {
                response = http_client.GetAsync(requestUri).Result;
                if (!response.IsSuccessStatusCode && (int)response.StatusCode != 429 && response.StatusCode != HttpStatusCode.BadGateway)
                    throw new Exception(response.ReasonPhrase + " " + requestUri);
                // Throttled or gateway answers ask for a longer pause than a normal answer. Both
                // pauses go through Sleep.
                if ((int)response.StatusCode == 429 || response.StatusCode == HttpStatusCode.BadGateway)
                    this.Sleep(10000);
                else
                    this.Sleep(500);
                ++i;
                if (i == 5)
                    throw new Exception("Compteur == 5 | " + response.ReasonPhrase);
            } while ((int)response.StatusCode == 429 || response.StatusCode == HttpStatusCode.BadGateway);
            return response;
        }
        /// <summary>
        /// The entry marked rel="next" among the values of a Shopify link header, or null when there is
        /// none. One value may hold several comma-separated entries (rel="previous" and rel="next").
        /// </summary>
        private static string LienSuivant(IEnumerable<string> valeurs) =>
            string.Join(",", valeurs).Split(',').FirstOrDefault(l => l.Contains("rel=\"next\""));
        /// <summary>
        /// Same retry rule as HttpClientGetAsync, applied to a JSON PUT. The entity is added to the
        /// exception text so the failing payload can be found in the log.
        /// </summary>
        private HttpResponseMessage HttpClientPutAsJsonAsync<T>(HttpClient http_client, string requestUri, T entity)
        {
            HttpResponseMessage response;
            int i = 0;
            do
            {
                response = http_client.PutAsJsonAsync<T>(requestUri, entity).Result;
                if (!response.IsSuccessStatusCode && (int)response.StatusCode != 429 && response.StatusCode != HttpStatusCode.BadGateway)
                    throw new Exception(response.ReasonPhrase + " " + requestUri + " " + entity);
                if ((int)response.StatusCode == 429 || response.StatusCode == HttpStatusCode.BadGateway)
                    this.Sleep(10000);
                else
                    this.Sleep(500);
                ++i;
                if (i == 5)
                    throw new Exception("Compteur == 5 | " + response.ReasonPhrase);
            } while ((int)response.StatusCode == 429 || response.StatusCode == HttpStatusCode.BadGateway);
            return response;
        }

        /// <summary>
        /// Returns the first non-blank SKU among the variants, or an empty string when none has
        /// one.
        /// </summary>
        private string GetSkuProduit(ShopifySync.Poco.Product prod)
        {
            string result = string.Empty;
            foreach(ShopifySync.Poco.Product.Variant v in prod.variants)
            {
                if (!string.IsNullOrWhiteSpace(v.sku))
                {
                    result = v.sku;
                    break;
                }
            }

            return result;
        }


        private ShopifySync.Poco.GraphQL.Collection GetCollectionGraphiQL(long id, ShopifySync.Synchronisation sync, ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            ShopifySync.Poco.GraphQL.Collection result = null;

            string body = "{ collection(id:\"gid://shopify/Collection/" + id.ToString() + "\") { description, title, seo { title, description } } }";
            // The empty URI posts to the base address set on the client built by
            // BuildHttpClientGraphQL.
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, "");
            req.Content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/graphql");
            ShopifySync.Poco.Parametre param = sync.GetParametreEnLigne();
            HttpClient http_client = sync.BuildHttpClientGraphQL(param, boutiqueASynchroniser);
            HttpResponseMessage response = http_client.SendAsync(req).Result;
            if (!response.IsSuccessStatusCode)
                throw new Exception(response.ReasonPhrase + " " + body);


            // Spaces out the calls to the store between requests.
            this.Sleep(500L);

            Synchronisation.RootObjectGraphQL rootObjCollectionGraphQL = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result;
            if (rootObjCollectionGraphQL.data.collection != null)
                result = rootObjCollectionGraphQL.data.collection;
            return result;
        }

        /// <summary>
        /// Returns the collection's translations for one locale. Null means none exist, or the
        /// resource was not found, never an empty array.
        /// </summary>
        private ShopifySync.Poco.GraphQL.Translation[] GetTranslationCollectionGraphiQl(long id, string locale, ShopifySync.Synchronisation sync, ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            ShopifySync.Poco.GraphQL.Translation[] result = null;

            string body = "{ translatableResource(resourceId:\"gid://shopify/Collection/" + id.ToString() + "\") { translations(locale:\"" + locale + "\") { key, value } } }";
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, "");
            req.Content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/graphql");
            ShopifySync.Poco.Parametre param = sync.GetParametreEnLigne();
            HttpClient http_client = sync.BuildHttpClientGraphQL(param, boutiqueASynchroniser);
            HttpResponseMessage response = http_client.SendAsync(req).Result;
            if (!response.IsSuccessStatusCode)
                throw new Exception(response.ReasonPhrase + " " + body);


            this.Sleep(500L);

            Synchronisation.RootObjectGraphQL rootObj = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result;
            if (rootObj.data != null && rootObj.data.translatableResource != null && (rootObj.data.translatableResource.translations != null && rootObj.data.translatableResource.translations.Length != 0))
            {
                result = rootObj.data.translatableResource.translations;
            }
            return result;
        }

        /// <summary>
        /// Reads a product's text, SEO fields and options. Returns null when the product is not
        /// found.
        /// </summary>
        private ShopifySync.Poco.GraphQL.Product GetProduitGraphiQL(long id, ShopifySync.Synchronisation sync, ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            ShopifySync.Poco.GraphQL.Product result = null;

            string body = "{ product(id:\"gid://shopify/Product/" + id.ToString() + "\") { description, title, seo{ title, description }, options{ name, id, position, values } } }";
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, "");
            req.Content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/graphql");
            ShopifySync.Poco.Parametre param = sync.GetParametreEnLigne();
            HttpClient http_client = sync.BuildHttpClientGraphQL(param, boutiqueASynchroniser);
            HttpResponseMessage response = http_client.SendAsync(req).Result;
            if (!response.IsSuccessStatusCode)
                throw new Exception(response.ReasonPhrase + " " + body);


            this.Sleep(500L);

            Synchronisation.RootObjectGraphQL rootObjProductGraphQL = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result;
            if (rootObjProductGraphQL.data.product != null)
                result = rootObjProductGraphQL.data.product;
            return result;
        }

        /// <summary>
        /// Product translations for one locale. Null when there are none.
        /// </summary>
        private ShopifySync.Poco.GraphQL.Translation[] GetTranslationProductGraphiQl(long id, string locale, ShopifySync.Synchronisation sync, ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            ShopifySync.Poco.GraphQL.Translation[] result = null;

            string body = "{ translatableResource(resourceId:\"gid://shopify/Product/" + id.ToString() + "\") { translations(locale:\"" + locale + "\") { key, value } } }";
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, "");
            req.Content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/graphql");
            ShopifySync.Poco.Parametre param = sync.GetParametreEnLigne();
            HttpClient http_client = sync.BuildHttpClientGraphQL(param, boutiqueASynchroniser);
            HttpResponseMessage response = http_client.SendAsync(req).Result;
            if (!response.IsSuccessStatusCode)
                throw new Exception(response.ReasonPhrase + " " + body);


            this.Sleep(500L);

            Synchronisation.RootObjectGraphQL rootObj = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result;
            if (rootObj.data != null && rootObj.data.translatableResource != null && (rootObj.data.translatableResource.translations != null && rootObj.data.translatableResource.translations.Length != 0))
            {
                result = rootObj.data.translatableResource.translations;
            }
            return result;
        }

        /// <summary>
        /// The id must already be a full gid, for example one read from a product's options.
        /// </summary>
        private ShopifySync.Poco.GraphQL.Translation[] GetTranslationOptionGraphiQl(string id, string locale, ShopifySync.Synchronisation sync, ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            ShopifySync.Poco.GraphQL.Translation[] result = null;

            string body = "{ translatableResource(resourceId:\"" + id + "\") { translations(locale:\"" + locale + "\") { key, value } } }";
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, "");
            req.Content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/graphql");
            ShopifySync.Poco.Parametre param = sync.GetParametreEnLigne();
            HttpClient http_client = sync.BuildHttpClientGraphQL(param, boutiqueASynchroniser);
            HttpResponseMessage response = http_client.SendAsync(req).Result;
            if (!response.IsSuccessStatusCode)
                throw new Exception(response.ReasonPhrase + " " + body);


            this.Sleep(500L);

            Synchronisation.RootObjectGraphQL rootObj = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result;
            if (rootObj.data != null && rootObj.data.translatableResource != null && (rootObj.data.translatableResource.translations != null && rootObj.data.translatableResource.translations.Length != 0))
            {
                result = rootObj.data.translatableResource.translations;
            }
            return result;
        }

        /// <summary>
        /// Reads one variant together with its translations for the given locale and its selected
        /// options. Returns null when the variant is not found.
        /// </summary>
        private ShopifySync.Poco.GraphQL.Productvariant GetProduitVariantGraphiQL(long id, ShopifySync.Synchronisation sync, string locale, ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            ShopifySync.Poco.GraphQL.Productvariant result = null;

            string body = "{ productVariant(id:\"gid://shopify/ProductVariant/" + id.ToString() + "\"){ id, title, weight, displayName, barcode, sku, compareAtPrice, translations(locale:\"" + locale + "\"){ key, value, locale }, selectedOptions{ value, name }, }}";
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, "");
            req.Content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/graphql");
            ShopifySync.Poco.Parametre param = sync.GetParametreEnLigne();
            HttpClient http_client = sync.BuildHttpClientGraphQL(param, boutiqueASynchroniser);
            HttpResponseMessage response = http_client.SendAsync(req).Result;
            if (!response.IsSuccessStatusCode)
                throw new Exception(response.ReasonPhrase + " " + body);


            this.Sleep(500L);

            Synchronisation.RootObjectGraphQL rootObjProductGraphQL = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result;
            if (rootObjProductGraphQL.data.productvariant != null)
                result = rootObjProductGraphQL.data.productvariant;
            return result;
        }

        /// <summary>
        /// The id must already be a full gid. Null when there are no translations.
        /// </summary>
        private ShopifySync.Poco.GraphQL.Translation[] GetTranslationProductVariantGraphiQl(string id, string locale, ShopifySync.Synchronisation sync, ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            ShopifySync.Poco.GraphQL.Translation[] result = null;

            string body = "{ translatableResource(resourceId:\"" + id + "\") { translations(locale:\"" + locale + "\") { key, value } } }";
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, "");
            req.Content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/graphql");
            ShopifySync.Poco.Parametre param = sync.GetParametreEnLigne();
            HttpClient http_client = sync.BuildHttpClientGraphQL(param, boutiqueASynchroniser);
            HttpResponseMessage response = http_client.SendAsync(req).Result;
            if (!response.IsSuccessStatusCode)
                throw new Exception(response.ReasonPhrase + " " + body);


            this.Sleep(500L);

            Synchronisation.RootObjectGraphQL rootObj = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result;
            if (rootObj.data != null && rootObj.data.translatableResource != null && (rootObj.data.translatableResource.translations != null && rootObj.data.translatableResource.translations.Length != 0))
            {
                result = rootObj.data.translatableResource.translations;
            }
            return result;
        }

        /// <summary>
        /// Returns the value of the first translation whose key matches. It returns an empty string
        /// when the key is absent or translations is null, so callers do not need a null check.
        /// </summary>
        private string GetTranslatedOptionValue(string key, ShopifySync.Poco.GraphQL.Translation[] translations)
        {
            string result = string.Empty;

            if (translations != null)
            {
                for (int i = 0; i < translations.Length; i++)
                {
                    if (translations[i].key == key)
                    {
                        result = translations[i].value;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first variant with a non-blank SKU, or null.
        /// </summary>
        private ShopifySync.Poco.Product.Variant GetPremierVariantAvecSkuProduit(ShopifySync.Poco.Product prod)
        {
            ShopifySync.Poco.Product.Variant result = null;
            foreach (ShopifySync.Poco.Product.Variant v in prod.variants)
            {
                if (!string.IsNullOrWhiteSpace(v.sku))
                {
                    result = v;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Picks the variant that stands for the product. A variant titled "Default Title" (a
        /// product without options) is taken as soon as it has a SKU. Any other variant is taken
        /// only if its master code exists in lstRensatixProduits. Returns null when no variant
        /// qualifies.
        /// </summary>
        private ShopifySync.Poco.Product.Variant GetPremierVariantAvecSkuProduit2(ShopifySync.Poco.Product prod, List<RENSATIX.Entites.Produit> lstRensatixProduits)
        {
            ShopifySync.Poco.Product.Variant result = null;
            foreach (ShopifySync.Poco.Product.Variant v in prod.variants)
            {
                if (!string.IsNullOrWhiteSpace(v.sku))
                {
                    if (v.title != "Default Title")
                    {
                        // The master code is kept to at most 40 characters. A 36-character SKU
                        // plus " MASTER" gives 43, so it becomes SKU + " MS" = 39. A 40-character
                        // SKU gives 43 both ways, so it becomes its first 37 characters + " MS" =
                        // 40.
                        string codeproduit = v.sku;
                        codeproduit += " MASTER";
                        if (codeproduit.Length > 40)
                            codeproduit = v.sku + " MS";
                        if (codeproduit.Length > 40)
                            codeproduit = v.sku.Substring(0, 37) + " MS";

                        // Compared in upper case so that a SKU differing only in letter case still
                        // matches.
                        if (lstRensatixProduits.Find(p => p.numero.ToUpper() == codeproduit.ToUpper()) != null)
                        {
                            result = v;
                            break;
                        }
                    }
                    else
                    {
                        result = v;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same rule as GetPremierVariantAvecSkuProduit2. When no variant qualifies, it falls back
        /// to the first variant with any SKU, so it returns null only when no variant has a SKU.
        /// </summary>
        private ShopifySync.Poco.Product.Variant GetPremierVariantAvecSkuProduit3(ShopifySync.Poco.Product prod, List<RENSATIX.Entites.Produit> lstRensatixProduits)
        {
            ShopifySync.Poco.Product.Variant result = null;
            foreach (ShopifySync.Poco.Product.Variant v in prod.variants)
            {
                if (!string.IsNullOrWhiteSpace(v.sku))
                {
                    if (v.title != "Default Title")
                    {
                        // Same 40-character master code rule: " MASTER", then " MS", then the
                        // first 37 characters + " MS".
                        string codeproduit = v.sku;
                        codeproduit += " MASTER";
                        if (codeproduit.Length > 40)
                            codeproduit = v.sku + " MS";
                        if (codeproduit.Length > 40)
                            codeproduit = v.sku.Substring(0, 37) + " MS";

                        if (lstRensatixProduits.Find(p => p.numero.ToUpper() == codeproduit.ToUpper()) != null)
                        {
                            result = v;
                            break;
                        }
                    }
                    else
                    {
                        result = v;
                        break;
                    }
                }
            }

            if (result == null)
                return GetPremierVariantAvecSkuProduit(prod);
            return result;
        }

        private void HandleTask(System.Threading.Tasks.Task task)
        {
            // The continuation runs off the UI thread, so label access goes through BeginInvoke.
            task.ContinueWith(p =>
            {
                if (task.Status == TaskStatus.Faulted)
                {
                    string entite = string.Empty;
                    this.lblQuantite.BeginInvoke(new Action(() =>
                    {
                        entite = this.lblQuantite.Text;
                        WriteToLog(entite + Environment.NewLine + task.Exception);
                        MessageBox.Show(entite + Environment.NewLine + task.Exception.GetBaseException().Message);
                    }));
                }
                else
                {
                    this.lblQuantite.BeginInvoke(new Action(() => { lblQuantite.Text = "Terminé avec succès !"; }));
                }
            });
        }
        #endregion M e t h o d e s
    }
}
