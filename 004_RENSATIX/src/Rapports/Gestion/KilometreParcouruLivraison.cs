/*
 * Holds one row of a delivery-kilometre report, with static helpers that call the Google Maps
 * Geocoding and Distance Matrix web services. The instance properties hold several candidate
 * address fields, and GetAdresse picks one of them to show. GeocoderEtExtraireProvinces geocodes
 * each distinct address, sends Google's formatted address through ExtraireProvince, and stores
 * either a two-letter code or an error text for each input. CalculerDistanceKm asks for the
 * driving distance between two addresses and returns kilometres, or null. Both helpers wait
 * synchronously on the HTTP call and read the JSON through dynamic objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace RENSATIX.Rapports.Gestion
{
    public class KilometreParcouruLivraison
    {
        public DateTime Date { get; set; }
        public string Province { get; set; }
        public string Projet { get; set; }
        public string AdresseRoutage { get; set; }
        public string AdresseALHoraire { get; set; }
        public string AdresseTransaction { get; set; }
        public string AdresseClient { get; set; }
        public string AdresseProjetContracteur { get; set; }
        public decimal Kilometre { get; set; }
        public string Vehicule { get; set; }
        public string NomSuccursale { get; set; }
        public int? IdSuccursale { get; set; }
        public string AdresseSuccursale { get; set; }
        public string AdressePourAffichage { get; set; }
        public int? IdRoutage { get; set; }
        public int Ordre { get; set; }        // Position dans l'ordre chronologique
        public bool EstSuccursale { get; set; }   // Pour signaler visuellement dans le tableau
        public string LibelleRoutage { get; set; } // Pour savoir si on a "Livraison" / "Cueillette"
        
        /// <summary>
        /// Returns the first non-blank address in this order: routing, AL schedule, transaction,
        /// project contractor, then client. Client comes last even though it is declared before the
        /// contractor address. If every field is blank, it returns an empty string. For example,
        /// with AdresseRoutage "  " and AdresseALHoraire "12 rue X", the result is "12 rue X"
        /// formatted by Methodes.
        /// </summary>
        public string GetAdresse => 
            !string.IsNullOrWhiteSpace(AdresseRoutage) ? Methodes.ToLowerFirstLetterCapitalize(AdresseRoutage) :
            !string.IsNullOrWhiteSpace(AdresseALHoraire) ? Methodes.ToLowerFirstLetterCapitalize(AdresseALHoraire) :
            !string.IsNullOrWhiteSpace(AdresseTransaction) ? Methodes.ToLowerFirstLetterCapitalize(AdresseTransaction) :
            !string.IsNullOrWhiteSpace(AdresseProjetContracteur) ? Methodes.ToLowerFirstLetterCapitalize(AdresseProjetContracteur) :
            !string.IsNullOrWhiteSpace(AdresseClient) ? Methodes.ToLowerFirstLetterCapitalize(AdresseClient) :
            string.Empty;
        public string GetVehicule => Methodes.ToLowerFirstLetterCapitalize(Vehicule);
        public string GetProvince => Methodes.ToLowerFirstLetterCapitalize(Province);
        public string GetProjet => Methodes.ToLowerFirstLetterCapitalize(Projet);

        /// <summary>
        /// Shared by both web-service helpers and appended to each request URL.
        /// </summary>
        private static readonly string ApiKey = "YOUR_GOOGLE_MAPS_API_KEY"; // Clé API
        // Méthode batch pour géocoder et extraire la province de plusieurs adresses
        public static Dictionary<string, ProvinceLookupResult> GeocoderEtExtraireProvinces(List<string> adresses)
        {
            // Keys are the input strings exactly as given. Every failure becomes an Erreur entry
            // rather than an exception, so callers get one entry per distinct address.
            var resultats = new Dictionary<string, ProvinceLookupResult>();
            string apiKey = ApiKey; // doit être bien renseignée !
            // Distinct compares strings ordinally, so "Laval" and "laval" are each sent as a
            // separate request.
            foreach (var adresse in adresses.Distinct())
            {
                if (string.IsNullOrWhiteSpace(adresse))
                {
                    // A null address is stored under the empty-string key, while a whitespace-only
                    // address keeps its own key.
                    resultats[adresse ?? string.Empty] = new ProvinceLookupResult { Erreur = "Adresse vide" };
                    continue;
                }

                try
                {
                    // 1️⃣ Appel HTTP API Google Geocode
                    string url = $"https://maps.googleapis.com/maps/api/geocode/json?address={Uri.EscapeDataString(adresse)}&key={apiKey}";
                    using (var client = new HttpClient())
                    {
                        // A non-success status is recorded as "Erreur HTTP", and the body is not
                        // parsed.
                        var response = client.GetAsync(url).Result;
                        if (!response.IsSuccessStatusCode)
                        {
                            resultats[adresse] = new ProvinceLookupResult { Erreur = "Erreur HTTP" };
                            continue;
                        }

                        var content = response.Content.ReadAsStringAsync().Result;
                        // Member access on this dynamic object is resolved at runtime, so a
                        // missing field throws and is caught by the handler below.
                        dynamic data = JsonConvert.DeserializeObject(content);

                        // ✅ Vérifier le statut
                        if (data.status != "OK")
                        {
                            // Google's own status text, such as ZERO_RESULTS, becomes the error
                            // message.
                            resultats[adresse] = new ProvinceLookupResult { Erreur = data.status.ToString() };
                            continue;
                        }

                        // 2️⃣ Extraire l’adresse formatée complète
                        string adresseGoogle = data.results[0].formatted_address;

                        // 3️⃣ Extraire la province (premier segment contenant un code de 2 lettres)
                        string province = ExtraireProvince(adresseGoogle);

                        if (!string.IsNullOrWhiteSpace(province))
                        {
                            resultats[adresse] = new ProvinceLookupResult { ProvinceCode = province };
                        }
                        else
                        {
                            resultats[adresse] = new ProvinceLookupResult { Erreur = "Province non trouvée" };
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, whether from the network or from reading results[0], is
                    // stored under this address, and the loop moves on to the next one.
                    resultats[adresse] = new ProvinceLookupResult { Erreur = "Exception : " + ex.Message };
                }
            }

            return resultats;
        }

        private static string ExtraireProvince(string adresseGoogle)
        {
            // Splits the address on commas, trims each part, and returns the first standalone pair
            // of uppercase letters, scanning the parts in order. For "123 Rue Principale, Laval,
            // QC H7N 1A1, Canada", "Laval" has no match and "QC H7N 1A1" yields "QC".
            if (string.IsNullOrWhiteSpace(adresseGoogle)) return null;

            // On split sur les virgules
            var parties = adresseGoogle.Split(',').Select(s => s.Trim()).ToList();

            // On cherche un des segments qui correspond à un code de province de 2 lettres
            foreach (var partie in parties)
            {
                // The word boundaries stop a match inside longer tokens: "Laval" and "H7N" both
                // fail.
                var match = Regex.Match(partie, @"\b([A-Z]{2})\b");
                if (match.Success)
                {
                    return match.Groups[1].Value; // renvoie "QC", "AB", "ON", etc.
                }
            }

            return null; // rien trouvé
        }
        /// <summary>
        /// Returns null for blank input, an HTTP failure, or a non-OK status at either the response
        /// or the element level. Unlike the geocoder, it catches no exceptions, so network errors
        /// reach the caller.
        /// </summary>
        public static double? CalculerDistanceKm(string origine, string destination)
        {
            string apiKey = ApiKey;

            if (string.IsNullOrWhiteSpace(origine) || string.IsNullOrWhiteSpace(destination))
                return null;

            // With one origin and one destination, only rows[0].elements[0] is read.
            string url = $"https://maps.googleapis.com/maps/api/distancematrix/json" +
                         $"?origins={Uri.EscapeDataString(origine)}" +
                         $"&destinations={Uri.EscapeDataString(destination)}" +
                         $"&key={apiKey}&mode=driving";

            using (var client = new HttpClient())
            {
                var response = client.GetAsync(url).Result;
                if (!response.IsSuccessStatusCode)
                    return null;

                var content = response.Content.ReadAsStringAsync().Result;
                dynamic data = JsonConvert.DeserializeObject(content);

                if (data.status != "OK" ||
                    data.rows[0].elements[0].status != "OK")
                    return null;

                // Google gives the distance in metres. For example, 12345 becomes 12.345 km and is
                // rounded to 12.3.
                double distanceMetres = data.rows[0].elements[0].distance.value;

                // Conversion en kilomètres arrondie à 0.1 km
                return Math.Round(distanceMetres / 1000d, 1);
            }
        }
    }
}
