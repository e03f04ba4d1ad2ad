/*
 * Wraps calls to a remote HTTP API in blocking static helpers for user accounts, SQL users,
 * privileges, licences, companies, connections and supplier activation keys. Each request helper
 * builds a fresh HttpClient through GetHttpClient and packs its arguments into an anonymous
 * object. It posts that object as JSON to a route relative to the configured base address through
 * HttpClientPostAsJsonAsync. It then maps the response to a bool, string, number, DTO, list or the
 * raw HttpResponseMessage. Most payloads also carry Util.MysqlUser and Util.MysqlAuthentication,
 * and several read Util.IdClientRensatix or Util.DatabaseLoggedOn at call time, so whatever those
 * statics hold then goes into the request. The nested classes are the shapes that response bodies
 * are read into.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using WELMEVEX;
using RENSATIX;


namespace RENSATIX.Entites
{
    /// <summary>
    /// Instances only carry an id, an email and a user name set through the constructor. All
    /// request logic is static and needs no instance.
    /// </summary>
    public class UserSql
    {
        public int IdUserSql { get; set; }
        public string Courriel { get; set; }
        public string NomUsager { get; set; }

        public UserSql(int id, string courriel, string nomusager)
        {
            IdUserSql = id;
            Courriel = courriel;
            NomUsager = nomusager;
        }

        #region fonctions

        /// <summary>
        /// Sends a GET on the given client and blocks on .Result, so a transport failure surfaces
        /// as an AggregateException rather than the inner exception. A non-success status throws an
        /// Exception whose message is the reason phrase. On success the thread sleeps half a second
        /// before the response is returned, so every successful call costs at least 500 ms.
        /// </summary>
        public static HttpResponseMessage HttpClientGetAsync(HttpClient http_client, string requestUri)
        {

            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            var response = http_client.GetAsync(requestUri).Result;

            watch.Stop();

            if (!response.IsSuccessStatusCode)
                throw new Exception(response.ReasonPhrase);

            System.Threading.Thread.Sleep(500);

            return response;
        }


        /// <summary>
        /// Posts entity serialized as JSON through the PostAsJsonAsync extension and blocks on
        /// .Result. Unlike HttpClientGetAsync it neither checks the status nor waits, so each
        /// caller decides what a failure status means. Transport errors and timeouts propagate as
        /// exceptions to the callers below; only SetMaxAllowedPacket catches around the post.
        /// </summary>
        public static HttpResponseMessage HttpClientPostAsJsonAsync<T>(HttpClient http_client, string requestUri, T entity)
        {
            var response = http_client.PostAsJsonAsync(requestUri, entity).Result;
            return response;
        }


        /// <summary>
        /// Builds a new handler and client on every call, with proxy use turned off so requests go
        /// straight to the host. The base address comes from the AdresseApiLicence app setting and
        /// falls back to a built-in address only when the key is absent (null). An empty value is
        /// not replaced and makes the Uri constructor throw. Routes such as usager/login/ resolve
        /// against this base under standard Uri rules, so a base path without a trailing slash
        /// loses its last segment. Accept asks for JSON, which ReadAsAsync below expects.
        /// </summary>
        public static HttpClient GetHttpClient()
        {
            HttpClientHandler handler = new HttpClientHandler()
            {
                UseProxy = false,
                Proxy = null
            };
            HttpClient httpClient = new HttpClient(handler)
            {
                BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["AdresseApiLicence"] ?? "https://licensing-api.example")
            };
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            return httpClient;
        }


        /// <summary>
        /// Posts the email and password to usager/login/. On a success status it returns the
        /// RootUsager read from the body; on any other status it returns null, so callers treat
        /// null as a rejected login. Unlike most helpers here, the body carries no MySQL values.
        /// </summary>
        public static RootUsager LoginCredential(string courriel, string motdepasse)
        {
            var httpclient = GetHttpClient(); ;

            var dataLogin = new
            {
                courriel = courriel,
                motdepasse = motdepasse
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/login/", dataLogin);

            if (response != null && response.IsSuccessStatusCode)
            {
                var usager = response.Content.ReadAsAsync<RootUsager>().Result;

                return usager;
            }
            else
                return null;
        }

        /// <summary>
        /// On a success status it returns only NomUsager from the RootUsager; otherwise it returns
        /// an empty string. An empty result can therefore come from either a failed call or a user
        /// without a name. If the body deserializes to null, reading NomUsager throws a
        /// NullReferenceException.
        /// </summary>
        public static string GetNomUsagerParCourriel(string courriel)
        {
            var httpclient = GetHttpClient(); ;

            var datausager = new
            {
                courriel = courriel,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/getnomusager/", datausager);


            if (response != null && response.IsSuccessStatusCode)
            {
                var usager = response.Content.ReadAsAsync<RootUsager>().Result;

                return usager.NomUsager;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Follows the same pattern as GetNomUsagerParCourriel, but it is keyed by database name
        /// and returns RootUsager.AdresseConnexion, or an empty string on a failure status.
        /// </summary>
        public static string GetAdresseParCompagnie(string database)
        {
            var httpclient = GetHttpClient(); ;

            var dataadress = new
            {
                database = database,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/getaddresscompagnie/", dataadress);


            if (response != null && response.IsSuccessStatusCode)
            {
                var usager = response.Content.ReadAsAsync<RootUsager>().Result;

                return usager.AdresseConnexion;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Unlike GetAdresseParCompagnie, this reads the body whatever the status code. An error
        /// status still reaches ReadAsAsync, which either yields whatever AdresseConnexion it finds
        /// or throws on a body that is not a RootUsager.
        /// </summary>
        public static string GetAdressePriveeParCompagnie(string database)
        {
            var httpclient = GetHttpClient(); ;

            var dataadresspivee = new
            {
                database = database,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/getaddressprivecompagnie/", dataadresspivee);


            if (response != null)
            {
                var usager = response.Content.ReadAsAsync<RootUsager>().Result;

                return usager.AdresseConnexion;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns the raw response from usager/getnomusagerupdate/; the caller inspects status and
        /// body itself.
        /// </summary>
        public static HttpResponseMessage GetResponseNomUsagerParCourriel(string courriel)
        {
            var httpclient = GetHttpClient(); ;

            var datausager = new
            {
                courriel = courriel,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };

            var response = HttpClientPostAsJsonAsync(httpclient, "usager/getnomusagerupdate/", datausager);


            return response;
        }

        /// <summary>
        /// Returns false only for a non-success status. Any success status yields true, and
        /// transport failures throw instead of returning false. The same check shapes
        /// CreerUsagerSql, RemoveUsagerSql, AjouterUsagerLicence, the email and password helpers
        /// and both GrantPrivilegeSurCompagnie overloads.
        /// </summary>
        public static bool AjouterUsagerRensatix(string courriel, string username, string motdepasse, string compagnie, int idclient)
        {
            var httpclient = GetHttpClient(); ;

            var datauser = new
            {
                courriel = courriel,
                nomusager = username,
                motdepasse = motdepasse,
                idclient = idclient,
                compagnie = compagnie,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };

            var response = HttpClientPostAsJsonAsync(httpclient, "usager/adduserupdate/", datauser);
            
            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Asks the API to create the SQL user for the given client id. The boolean follows the
        /// non-success-means-false rule of AjouterUsagerRensatix.
        /// </summary>
        public static bool CreerUsagerSql(string username, int idclient_)
        {
            var httpclient = GetHttpClient(); ;

            var datausager = new
            {
                nomusager = username,
                idclient = idclient_,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };



            var response = HttpClientPostAsJsonAsync(httpclient, "usager/creerusagersql/", datausager);

            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike CreerUsagerSql, this is keyed by instance id rather than client id. It returns
        /// false only on a non-success status.
        /// </summary>
        public static bool RemoveUsagerSql(string username, int idinstance_)
        {
            var httpclient = GetHttpClient(); ;

            var datausager = new
            {
                nomusager = username,
                idinstance = idinstance_,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };

            var response = HttpClientPostAsJsonAsync(httpclient, "usager/removeusagersql/", datausager);

            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The licence type travels as a raw int under the key typelicense; no mapping to
        /// Usager.License happens here.
        /// </summary>
        public static bool AjouterUsagerLicence(int id_usager, string compagnie, int typelicense)
        {
            var httpclient = GetHttpClient(); ;

            var datauser = new
            {
                idusager = id_usager,
                typelicense = typelicense,
                compagnie = compagnie,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };

            var response = HttpClientPostAsJsonAsync(httpclient, "usager/adduserlicence/", datauser);

            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the raw response of the user-name existence check, so the caller reads the
        /// answer from the status or the body.
        /// </summary>
        public static HttpResponseMessage UsagerExiste(string username)
        {
            var httpclient = GetHttpClient(); ;


            var datausager = new
            {
                nomusager = username,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/nomusagerexiste/", datausager);

            return response;
            
        }

        /// <summary>
        /// Same as UsagerExiste, but scoped to a client id and posted to the migration route.
        /// </summary>
        public static HttpResponseMessage UsagerSqlExistePourMigration(string username, int idclient_)
        {
            var httpclient = GetHttpClient(); ;


            var datausager = new
            {
                nomusager = username,
                idclient = idclient_,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/nomusagerexistesqlmigration/", datausager);

            return response;
        }
        /// <summary>
        /// The email comes first and the user name second. Both go into the body by field name, so
        /// swapped arguments at a call site are not caught here.
        /// </summary>
        public static bool UpdateCourrielParUsername(string courriel, string username)
        {
            var httpclient = GetHttpClient(); ;

            var updateDataCourriel = new
            {
                courriel = courriel,
                nomusager = username,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/setNouveauCourriel/", updateDataCourriel);


            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the client id explicitly, whereas the two-argument SetMotDePasseMigration uses
        /// Util.IdClientRensatix.
        /// </summary>
        public static bool UpdateMotDePasseParUsername(string username, string motdepasse, int idclientrensatix)
        {
            var httpclient = GetHttpClient(); ;

            var updateDataMotDePasse = new
            {
                nomusager = username,
                motdepasse = motdepasse,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
                idclientrensatix = idclientrensatix
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/setNouveauMotDePasse/", updateDataMotDePasse);


            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// This overload sends Util.IdClientRensatix as read at call time. The three-argument
        /// overload below posts the same fields to the same route with a caller-supplied id, so use
        /// it when the target client is not the current one.
        /// </summary>
        public static bool SetMotDePasseMigration(string username, string motdepasse)
        {
            var httpclient = GetHttpClient(); ;

            var updateDataMotDePasse = new
            {
                nomusager = username,
                motdepasse = motdepasse,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
                idclientrensatix = Util.IdClientRensatix
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/setNouveauMotDePasseMigration/", updateDataMotDePasse);


            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Identical request to the two-argument overload, except that idclientrensatix comes from
        /// idclient_.
        /// </summary>
        public static bool SetMotDePasseMigration(string username, string motdepasse, int idclient_)
        {
            var httpclient = GetHttpClient(); ;

            var updateDataMotDePasse = new
            {
                nomusager = username,
                motdepasse = motdepasse,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
                idclientrensatix = idclient_
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/setNouveauMotDePasseMigration/", updateDataMotDePasse);


            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the raw response for the companies of a client.
        /// GetAllCompagnieParClientIncluantClePartage posts the same payload to the route that also
        /// includes the shared key.
        /// </summary>
        public static HttpResponseMessage GetAllCompagnieParClient(int idclient)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                idclient = idclient,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getCompagniesParClientUpdate/", data);

            return response;
        }

        public static HttpResponseMessage GetAllCompagnieParClientIncluantClePartage(int idclient)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                idclient = idclient,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getCompagniesParClientIncluantClePartage/", data);

            return response;
        }

        /// <summary>
        /// Grants the user privileges on a company for the client in Util.IdClientRensatix. The
        /// overload below targets an explicit client id.
        /// </summary>
        public static bool GrantPrivilegeSurCompagnie(string username, string compagnie)
        {
            var httpclient = GetHttpClient(); ;

            var grantPrivilege = new
            {
                nomusager = username,
                compagnie = compagnie,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
                idclientrensatix = Util.IdClientRensatix
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/grantPrivilege/", grantPrivilege);


            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Same request as the overload above, except that idclientrensatix is idclient_.
        /// </summary>
        public static bool GrantPrivilegeSurCompagnie(string username, string compagnie, int idclient_)
        {
            var httpclient = GetHttpClient(); ;

            var grantPrivilege = new
            {
                nomusager = username,
                compagnie = compagnie,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
                idclientrensatix = idclient_
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/grantPrivilege/", grantPrivilege);


            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Posts only the client id, without MySQL values, to client/getlicences2/. It reads a
        /// Client from the body without checking the status, so an error status either deserializes
        /// into a Client or throws from ReadAsAsync.
        /// </summary>
        public static Client GetInformationClient(int idclient)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                idclient = idclient
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getlicences2/", data);


            if (response != null)
            {
                var infoClient = response.Content.ReadAsAsync<Client>().Result;

                return infoClient;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the ModuleRensatix read from the body on a success status, and null otherwise.
        /// </summary>
        public static ModuleRensatix GetModuleClient(int idclient)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                idclient = idclient,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/modulerensatix/", data);


            if (response != null && response.IsSuccessStatusCode)
            {
                var infoModule = response.Content.ReadAsAsync<ModuleRensatix>().Result;

                return infoModule;
            }
            else
                return null;
        }


        /// <summary>
        /// Sends only Util.IdClientRensatix and discards both the response and any exception. A
        /// failure here goes unnoticed and never stops the caller.
        /// </summary>
        public static void SetMaxAllowedPacket()
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                idclient = Util.IdClientRensatix,
            };

            try
            {
                var response = HttpClientPostAsJsonAsync(httpclient, "util/setMaxAllowedPacket/", data);
            }
            catch { }
        }

        /// <summary>
        /// lstVersions is first serialized by Json.NET into a string, and that string becomes the
        /// json_versions field. The outgoing JSON therefore holds the list as an escaped string,
        /// not a nested array, and the receiving route has to parse it again. On a non-success
        /// status the error body text is returned; otherwise the result is an empty string, which
        /// means success. For example, a 500 whose body describes a failed script returns that text
        /// to the caller.
        /// </summary>
        public static string MiseAJourCompagnie(string compagnie, List<Version> lstVersions)
        {
            var httpclient = GetHttpClient(); ;
            var json_versions = JsonConvert.SerializeObject(lstVersions);
            var data = new
            {
                json_versions = json_versions,
                compagnie = compagnie,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "util/scriptUpdateDatabase/", data);


            if (response != null)
            {
                if (!response.IsSuccessStatusCode)
                {
                    string content = response.Content.ReadAsStringAsync().Result;
                    return content;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Sends the current storage size and the four licence counts for the given client. The
        /// response is not read, so the method cannot report a failure status; only a transport
        /// exception reaches the caller.
        /// </summary>
        public static void UpdateLicenceEtStorageCloud(decimal size,int idclientcloud, int licence_complete, int licence_lite,int licence_proprietaire, int licence_nomade)
        {
            var httpClient = GetHttpClient();

            var dataUtil = new
            {
                sizestorageactuel = size,
                idclientrensatix = idclientcloud,
                licence_complete = licence_complete,
                licence_lite = licence_lite,
                licence_proprietaire = licence_proprietaire,
                licence_nomade = licence_nomade,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };

            var response = HttpClientPostAsJsonAsync(httpClient, "util/setLicenceClient/", dataUtil);
        }
        
        /// <summary>
        /// Returns the raw response. The payload holds only the MySQL values, with no client id or
        /// filter.
        /// </summary>
        public static HttpResponseMessage GetAllCompagniePourSupervisor()
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };

            var response = HttpClientPostAsJsonAsync(httpclient, "util/getCompagniesSupervisor/", data);

            return response;
        }
        /// <summary>
        /// Returns the raw response for the clients tied to cle_partage.
        /// </summary>
        public static HttpResponseMessage GetLstClientParClePartage(string cle_partage)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                cle_partage = cle_partage,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };

            var response = HttpClientPostAsJsonAsync(httpclient, "client/getClientParClePartage/", data);
                        
            return response;
        }

        /// <summary>
        /// Replaces an email for users of one company database, scoped to Util.IdClientRensatix.
        /// The response is ignored, so a failure status is silent.
        /// </summary>
        public static void UpdateCourrielUsagerParCompagnie(string database, string ancien_courriel, string nouveau_courriel)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                ancien_courriel = ancien_courriel,
                nouveau_courriel = nouveau_courriel,
                compagnie = database,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
                idclientrensatix = Util.IdClientRensatix
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/updatecourrielusager/", data);
        }

        /// <summary>
        /// Returns Client.IdClient on a success status and 0 otherwise. A result of 0 cannot tell a
        /// failed call from a client whose id is 0.
        /// </summary>
        public static int GetIdClientRensatixParDb(string database)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                database = database,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getIdClientpardb/", data);

            if (response != null && response.IsSuccessStatusCode)
            {
                var info = response.Content.ReadAsAsync<Client>().Result;

                return info.IdClient;
            }
            else
                return 0;
        }

        /// <summary>
        /// Unlike the other lookups, this one throws on failure. A non-success status raises an
        /// Exception with no message, and the status is read without testing the response for null.
        /// On success it returns the RootUsager from the body.
        /// </summary>
        public static RootUsager GetInfoConnexionParDB(string database)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                database = database,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/getInfoConnexionParDB/", data);

            if (response.IsSuccessStatusCode)
            {
                var info = response.Content.ReadAsAsync<RootUsager>().Result;

                return info;
            }
            else
                throw new Exception();
        }

        /// <summary>
        /// Starts from an empty list, so callers get an empty list rather than null on a failure
        /// status. On success the list is whatever ReadAsAsync yields from the body.
        /// </summary>
        public static List<Client> GetLstClientPourUsager(int id_usager)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                idusager = id_usager,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getClientsParIdUsager/", data);
            
            List<Client> lstclients = new List<Client>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                    lstclients = response.Content.ReadAsAsync<List<Client>>().Result;
            }
            return lstclients;
        }

        /// <summary>
        /// Changes the licence type of a user in one company. The response is ignored, so a failure
        /// status is silent.
        /// </summary>
        public static void UpdateTypeLicensePourUsager(string database, int id_usager, int type_licence)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                type_licence = type_licence,
                idusager = id_usager,
                compagnie = database,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/updatelicenceusager/", data);
        }

        /// <summary>
        /// Besides the client, user, licence type and process id, the body carries
        /// Util.DatabaseLoggedOn as read at call time. The result therefore depends on which
        /// database is logged on when the call runs. The raw response goes back to the caller.
        /// </summary>
        public static HttpResponseMessage GetAllConnexionParIdClientEtTypeLicence(int id_client, int id_usager, int type_licence, int processid)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                idclient = id_client,
                typelicence = type_licence,
                iduser = id_usager,
                pid = processid,
                database = Util.DatabaseLoggedOn,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getconnexionsclientpourconnexion2/", data);

            return response;
        }
        /// <summary>
        /// Returns the raw response for all connections of the client, without the user, licence or
        /// process fields sent by GetAllConnexionParIdClientEtTypeLicence.
        /// </summary>
        public static HttpResponseMessage GetAllConnexionParIdClient(int id_client)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                idclient = id_client,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            }
                ;


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getconnexionsclients2/", data);
           
            return response;
        }

        /// <summary>
        /// The licence type is fixed to Usager.License.nomade, cast to int. The count is read from
        /// Client.NbrLicenceNomadeActives without a status check, so an error status either
        /// deserializes or throws.
        /// </summary>
        public static int GetNbrLicenceNomadeActives(int id_client)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                idclient = id_client,
                typelicence = (int)Usager.License.nomade,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getNbrLicenceNomadeActives/", data);


            if (response != null)
            {
                var informationClientnomadeactive = response.Content.ReadAsAsync<Client>().Result;

                return informationClientnomadeactive.NbrLicenceNomadeActives;
            }
            else
                return 0;
        }

        /// <summary>
        /// Posts to the same route as GetNbrLicenceNomadeActives, but with the caller's licence
        /// type cast to int. The count is read from the same NbrLicenceNomadeActives field whatever
        /// type was asked for.
        /// </summary>
        public static int GetNbrLicenceActivesParTypeLicences(int id_client, Usager.License typelicence)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                idclient = id_client,
                typelicence = (int)typelicence,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getNbrLicenceNomadeActives/", data);


            if (response != null)
            {
                var informationClientnomadeactive = response.Content.ReadAsAsync<Client>().Result;

                return informationClientnomadeactive.NbrLicenceNomadeActives;
            }
            else
                return 0;
        }

        /// <summary>
        /// First step of ending connections: the API returns a query built from the process id,
        /// user, database and Util.IdClientRensatix. This returns Connexion.Query on a success
        /// status, or an empty string otherwise. Check for an empty string before handing the
        /// result to KillConnectionIds, which posts whatever text it is given.
        /// </summary>
        public static string GetQueryToKillConnections(int processid, string user, string database)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                pid = processid,
                database = database,
                user = user,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
                idclientrensatix = Util.IdClientRensatix
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/getConnectionIdToKillUpdate/", data);


            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    var data_string = response.Content.ReadAsAsync<Connexion>().Result;

                    return data_string.Query;
                }
            }

            return string.Empty;
        }



        /// <summary>
        /// Second step: posts the query text from GetQueryToKillConnections together with
        /// Util.IdClientRensatix. The response is ignored, so whether any connection was ended is
        /// not reported.
        /// </summary>
        public static void KillConnectionIds(string query)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                query = query,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication,
                idclientrensatix = Util.IdClientRensatix
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "usager/killConnectionId/", data);
        }

        /// <summary>
        /// Returns the raw response listing users for migration, for the given client and instance.
        /// </summary>
        public static HttpResponseMessage GetUsagerParClientPourMigration(int idclient_, int idinstance_)
        {
            var httpclient = GetHttpClient(); ;

            var datausager = new
            {
                idclient = idclient_,
                idinstance = idinstance_,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getusagerpourmigrationinstance/", datausager);

            return response;
        }

        /// <summary>
        /// Same request as GetUsagerParClientPourMigration, plus the shared key under clepartage.
        /// </summary>
        public static HttpResponseMessage GetUsagerParClientPourMigrationAvecClePartage(int idclient_, int idinstance_, string clepartage_)
        {
            var httpclient = GetHttpClient(); ;

            var datausager = new
            {
                idclient = idclient_,
                idinstance = idinstance_,
                clepartage = clepartage_,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };


            var response = HttpClientPostAsJsonAsync(httpclient, "client/getusagerpourmigrationinstanceavecclepartage/", datausager);

            return response;
        }


        /// <summary>
        /// Returns an empty list on a failure status, and otherwise the list deserialized from the
        /// body.
        /// </summary>
        public static List<SousTraitant> GetLstSousTraitant()
        {
            var httpclient = GetHttpClient(); ;

            var datausager = new
            {
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };

            var response = HttpClientPostAsJsonAsync(httpclient, "client/getLstSousTraitants/", datausager);

            List<SousTraitant> lstsoustraitant = new List<SousTraitant>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                    lstsoustraitant = response.Content.ReadAsAsync<List<SousTraitant>>().Result;

                return lstsoustraitant;
            }
            else
                return new List<SousTraitant>();
        }
        /// <summary>
        /// Unlike the update helpers, this defaults the other way: it returns true only when a
        /// response with a success status arrives, and false otherwise.
        /// </summary>
        public static bool SetTerminalPaiementClientEnCours(int terminal_paiement, int idclientcloud)
        {
            var httpclient = GetHttpClient(); ;

            var dataConnexion = new
            {
                terminal_paiement = terminal_paiement,
                idclientcloud = idclientcloud,
                mysqluser = Util.MysqlUser,
                mysqlpswd = Util.MysqlAuthentication
            };

            var response = HttpClientPostAsJsonAsync(httpclient, "client/setTerminalPaiementClient/", dataConnexion);

            if (response != null && response.IsSuccessStatusCode)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Posts the key and supplier name without MySQL values, so callers see three cases. A 204
        /// No Content means an external supplier: a new ConfigurationFournisseur is returned with
        /// FournisseurExterne true, a null CleActivation and Active false. Any other status, errors
        /// included, goes to deserialization, which gives a populated object. A deserialization
        /// failure is swallowed and leaves null.
        /// </summary>
        public static ConfigurationFournisseur GetCleActivationFournisseur(string cleactivation, string fournisseur)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                cleactivation = cleactivation,
                fournisseur = fournisseur
            }
                ;


            var response = HttpClientPostAsJsonAsync(httpclient, "util/getcleactivationfournisseur/", data);
            
            if (response != null)
            {
                ConfigurationFournisseur infoCle = null;

                if(response.StatusCode == System.Net.HttpStatusCode.NoContent)
                {
                    infoCle = new ConfigurationFournisseur();

                    infoCle.FournisseurExterne = true;
                }
                else
                {
                    try
                    {
                        infoCle = response.Content.ReadAsAsync<ConfigurationFournisseur>().Result;
                    }
                    catch { }
                }
                
                return infoCle;
            }
            else
                return null;
        }


        /// <summary>
        /// Posts the key and supplier name without MySQL values, and returns true only on a success
        /// status.
        /// </summary>
        public static bool ActiverCleFournisseur(string cleactivation, string fournisseur)
        {
            var httpclient = GetHttpClient(); ;

            var data = new
            {
                cleactivation = cleactivation,
                fournisseur = fournisseur
            };

            var response = HttpClientPostAsJsonAsync(httpclient, "util/activeclefournisseur/", data);

            if (response != null && response.IsSuccessStatusCode)
            {
                return true;
            }
            else
                return false;
        }

        #endregion

        /// <summary>
        /// Shared shape for several usager routes. LoginCredential and GetInfoConnexionParDB return
        /// it whole, while the single-value helpers read only NomUsager or AdresseConnexion.
        /// </summary>
        public class RootUsager
        {
            public int IdClient { get; set; }

            public string NomUsager { get; set; }

            public int IdClientRensatix { get; set; }

            public int IdUsagerRensatix { get; set; }

            public string AdresseConnexion { get; set; }

            public int IdInstance { get; set; }
        }

        /// <summary>
        /// GetIdClientRensatixParDb reads only IdClient, and both licence-count helpers read only
        /// NbrLicenceNomadeActives. GetInformationClient returns the whole object.
        /// </summary>
        public class Client
        {
            public int IdClient { get; set; }

            public string NomCompagnie { get; set; }

            public int NbreLicenceLite { get; set; }

            public int NbreLicenceComplete { get; set; }

            public int NbreLicenceProprietaire { get; set; }            

            public int NbreLicenceNomade { get; set; }

            public int NbreCompagnie { get; set; }

            public decimal SizeStorageMaximum { get; set; }

            public decimal SizeStorageActuel { get; set; }

            public string ClePartage { get; set; }

            public int TerminalPaiement { get; set; }

            public int NbrLicenceNomadeActives { get; set; }
        }


        public class CompanyUsager
        {
            public string Compagnie { get; set; }

            public string NomCompagnie { get; set; }
        }

        /// <summary>
        /// TypeLicence is typed as the Usager.License enum, so a numeric value in the JSON maps
        /// onto the enum member with that value.
        /// </summary>
        public class Licence
        {
            public int IdUsagerRensatix { get; set; }

            public string Courriel { get; set; }

            public Usager.License TypeLicence { get; set; }

            public string Compagnie { get; set; }

            public string NomCompagnie { get; set; }

            public int Pid { get; set; }

            public string NomUsagerSql { get; set; }
        }

        public class CompagnieConnexion
        {
            public string Db { get; set; }

            public string NomCompagnie { get; set; }

            public CompagnieConnexion(string db, string nom)
            {
                Db = db;
                NomCompagnie = nom;
            }
        }
        /// <summary>
        /// Only Query is read, in GetQueryToKillConnections, where ReadAsAsync builds the object
        /// from the response body.
        /// </summary>
        public class Connexion
        {
            public string Query { get; set; }

            public Connexion(string qry)
            {
                Query = qry;
            }
        }

        /// <summary>
        /// These are public fields, not properties; Json.NET fills public fields by name as well.
        /// When GetCleActivationFournisseur builds one for a 204, only FournisseurExterne is set.
        /// </summary>
        public class ConfigurationFournisseur
        {
            public string CleActivation;
            public bool Active;
            public bool FournisseurExterne;
        }


        public class UsagerMigration
        {
            public string Compagnie { get; set; }

            public string NomUsagerSql { get; set; }

            public string Auth { get; set; }
        }

        /// <summary>
        /// EstAnglais is an int rather than a bool, so the body's numeric value is kept as a
        /// number.
        /// </summary>
        public class SousTraitant
        {
            public int IdUsager { get; set; }
            public string Prenom { get; set; }
            public string Nom { get; set; }
            public string Courriel { get; set; }
            public string NomCompagnie { get; set; }
            public string AdresseCompagnie { get; set; }
            public int EstAnglais { get; set; }
        }

    }
}
