/*
 * Converts quantities and prices between TypeUniteMesure units, adds up manufacturing step costs,
 * sends push notifications and opens the web application from the desktop. The conversion helpers
 * return a pair (ran, value) so callers can keep the original value when a dimension is missing,
 * which CalculerCoutEtPrixLigneFabrication relies on. The web helpers share one flow: fetch the
 * server time from the API, build a query with database, user and branch, Base64-encode it and
 * register it through AddTokenForConnectionFromDesktop. They then open it in frmApplicationWeb, or
 * in the default browser when the form fails.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Transaction.Detail;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;

namespace RENSATIX
{
    public static partial class Methodes
    {
        #region Dimension
        /// <summary>
        /// Turns a client quantity into the supplier's unit. Quantities of zero or less come back
        /// unchanged, as do units other than piedcarre, vergecarre and piedlineraire. A piedcarre
        /// and vergecarre pair is converted with the factor 9; otherwise the quantity becomes a
        /// container count.
        /// </summary>
        public static decimal GetQteReelleFournisseurProsol(MySqlCommand commande, Entites.Mesure.TypeUniteMesure mesClient, Entites.Mesure.TypeUniteMesure mesFournisseur, CatalalogueProduitFournisseur.CatalogueProduit.Product prodfournisseur,
                                                            Produit produitrensatix, decimal qte)
        {
            if (qte <= 0)
            {
                return qte;
            }


            GetDatabase2 getDb = new();

            if (mesClient == Entites.Mesure.TypeUniteMesure.piedcarre || mesClient == Entites.Mesure.TypeUniteMesure.vergecarre || mesClient == Entites.Mesure.TypeUniteMesure.piedlineraire)
            {

                decimal qtecarreboite = 0;
                decimal nbreunite = 0;

                //check si la mesure client est la meme que fournisseur. Si oui pret a conversion
                if (mesClient == mesFournisseur)
                {
                    // When both sides use the same unit, the catalogue's container total and unit
                    // count are taken as they are, each only when positive.
                    if (prodfournisseur.QteTotal > 0)
                        qtecarreboite = prodfournisseur.QteTotal;
                    if (prodfournisseur.NbreUnite > 0)
                        nbreunite = prodfournisseur.NbreUnite;
                }

                // Any value still missing is filled from the latest stock row for the product, and
                // a value already found is never replaced.
                if (qtecarreboite <= 0 || nbreunite <= 0)
                {
                    //on va chercher le stock du client si actuellement le produit à une qte en stock.
                    Entites.Stock st = getDb.GetStock.GetDernierStockPourUnProduit(commande, produitrensatix.id);

                    if (st != null)
                    {
                        if (st.ContenantTotal > 0 && qtecarreboite <= 0)
                            qtecarreboite = st.ContenantTotal;
                        if (st.NbreUnite > 0 && nbreunite <= 0)
                            nbreunite = st.NbreUnite;
                    }
                }

                //si la qte est a 0, on va chercher les infot dans le catalogue du fournisseur
                if (qtecarreboite <= 0 && prodfournisseur.QteTotal > 0)
                {
                    // Still missing: derive it from the catalogue across units, dividing by 9 for
                    // a piedcarre client with a vergecarre supplier and multiplying the other way,
                    // to 4 decimals. Example: QteTotal 18 gives 2.0000.
                    if (mesClient == Entites.Mesure.TypeUniteMesure.piedcarre && mesFournisseur == Entites.Mesure.TypeUniteMesure.vergecarre)
                        qtecarreboite = Math.Round(prodfournisseur.QteTotal / 9, 4, MidpointRounding.AwayFromZero);
                    else if (mesClient == Entites.Mesure.TypeUniteMesure.vergecarre && mesFournisseur == Entites.Mesure.TypeUniteMesure.piedcarre)
                        qtecarreboite = Math.Round(prodfournisseur.QteTotal * 9, 4, MidpointRounding.AwayFromZero);
                }
                if (nbreunite <= 0 && prodfournisseur.NbreUnite > 0)
                {
                    if (mesClient == Entites.Mesure.TypeUniteMesure.piedcarre && mesFournisseur == Entites.Mesure.TypeUniteMesure.vergecarre)
                        nbreunite = Math.Round(prodfournisseur.NbreUnite / 9, 4, MidpointRounding.AwayFromZero);
                    else if (mesClient == Entites.Mesure.TypeUniteMesure.vergecarre && mesFournisseur == Entites.Mesure.TypeUniteMesure.piedcarre)
                        nbreunite = Math.Round(prodfournisseur.NbreUnite * 9, 4, MidpointRounding.AwayFromZero);
                }


                // Cross-unit pairs return at once, converted by 9 to 2 decimals, without the
                // container values. Example: 20 for a piedcarre client with a vergecarre supplier
                // gives 20 / 9 = 2.2222, rounded to 2.22.
                if (mesClient == Entites.Mesure.TypeUniteMesure.piedcarre && mesFournisseur == Entites.Mesure.TypeUniteMesure.vergecarre)
                {
                    qte = Math.Round(qte / 9, 2, MidpointRounding.AwayFromZero);
                    return qte;
                }
                else if (mesClient == Entites.Mesure.TypeUniteMesure.vergecarre && mesFournisseur == Entites.Mesure.TypeUniteMesure.piedcarre)
                {
                    qte = Math.Round(qte * 9, 2, MidpointRounding.AwayFromZero);
                    return qte;
                }


                // Same-unit or piedlineraire case: with a known container size, qte becomes
                // calcul.Boite, plus one when calcul.Unite is positive. Without a container size
                // it comes back unchanged.
                if (qtecarreboite > 0)
                {
                    var calcul = CalculDeLaQuantite(qtecarreboite, nbreunite, qte);
                    qte = calcul.Boite;
                    if (calcul.Unite > 0) qte += 1;
                }
            }
            return qte;
        }


        /// <summary>
        /// Returns the fractional part of the pallet count: quantity divided by container content
        /// (1 for boite) and by boxes per pallet. Example: 30 with ContenantTotal 2 and 10 boxes
        /// per pallet is 1.5 pallets, so 0.5. Missing stock, no pallet size or no content give 0.
        /// </summary>
        public static decimal GetQteRestantePalette(Entites.Mesure.TypeUniteMesure typemesure, decimal qteActuelle, Entites.Stock stck)
        {

            if (stck == null || (stck.BoiteParPalette ?? 0) <= 0)
                return 0;

            decimal cneantContenu = stck.ContenantTotal;
            if (typemesure == Entites.Mesure.TypeUniteMesure.boite)    //si mesure  boite, prendre le ratio de 1
                cneantContenu = 1;

            if (cneantContenu <= 0)
                return 0;


            decimal qte = qteActuelle / cneantContenu / (decimal)stck.BoiteParPalette;

            // Abs keeps the remainder positive for negative quantities: -1.5 minus its truncation
            // -1 is -0.5, returned as 0.5.
            decimal reste = Math.Abs(qte - Math.Truncate(qte));

            return reste;

        }

        /// <summary>
        /// Same calculation as GetQteRestantePalette, answering only whether a partial pallet is
        /// left. Example: 20 with content 2 and 10 per pallet is exactly 1 pallet, so false.
        /// </summary>
        public static bool QteRestanteParPalette(Entites.Mesure.TypeUniteMesure typemesure, decimal qteActuelle, Entites.Stock stck)
        {

            if (stck == null || (stck.BoiteParPalette ?? 0) <= 0)
                return false;

            decimal cneantContenu = stck.ContenantTotal;
            if (typemesure == Entites.Mesure.TypeUniteMesure.boite)    //si mesure  boite, prendre le ratio de 1
                cneantContenu = 1;

            if (cneantContenu <= 0)
                return false;


            decimal qte = qteActuelle / cneantContenu / (decimal)stck.BoiteParPalette;

            decimal reste = Math.Abs(qte - Math.Truncate(qte));

            if (reste > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Converts a quantity between piedcarrecouvrance, piedlineairecouvrance and pmp using the
        /// product's Epaisseur, Largeur and Couvrance. Item1 is false only when a needed dimension
        /// is zero or null, and Item2 is then the input unchanged. Pairs not listed, same-unit
        /// included, return true with the value unchanged.
        /// </summary>
        public static (bool, decimal) ConvertirQte(Produit prod, decimal valeurActuelle, Entites.Mesure.TypeUniteMesure mesActuelle, Entites.Mesure.TypeUniteMesure mesNouvelle, int rounddecimal = 4, decimal epaisseur = 0, decimal largeur = 0, decimal couvrance = 0)
        {
            bool macroRan = false;
            decimal valeurConvertie = valeurActuelle;

            // Without a product, the dimensions come from the optional arguments, so callers that
            // know only the sizes get the same formulas.
            if (prod == null)
            {
                //construire un faux produit avec les infos preenrempli au lieu d'avoir un produit
                prod = new Entites.Produit();
                prod.Epaisseur = epaisseur;
                prod.Largeur = Convert.ToSingle(largeur);
                prod.Couvrance = couvrance;

            }

            if (mesActuelle == Entites.Mesure.TypeUniteMesure.piedcarrecouvrance && mesNouvelle == Entites.Mesure.TypeUniteMesure.pmp)
            {
                if (prod.Epaisseur.GetValueOrDefault() == 0 || prod.Largeur == 0 || prod.Couvrance.GetValueOrDefault() == 0)
                    return (macroRan, valeurConvertie);

                // Example: 100 with Epaisseur 1, Largeur 6 and Couvrance 5.5 gives 100 * 1 * 6 /
                // 5.5 = 109.0909 at 4 decimals.
                valeurConvertie = Math.Round(valeurActuelle * (decimal)prod.Epaisseur * Convert.ToDecimal(prod.Largeur) / (decimal)prod.Couvrance, rounddecimal, MidpointRounding.AwayFromZero);
            }
            else if (mesActuelle == Entites.Mesure.TypeUniteMesure.pmp && mesNouvelle == Entites.Mesure.TypeUniteMesure.piedcarrecouvrance)
            {
                if (prod.Epaisseur.GetValueOrDefault() == 0 || prod.Largeur == 0 || prod.Couvrance.GetValueOrDefault() == 0)
                    return (macroRan, valeurConvertie);

                valeurConvertie = Math.Round(valeurActuelle * (decimal)prod.Couvrance / ((decimal)prod.Epaisseur * Convert.ToDecimal(prod.Largeur)), rounddecimal, MidpointRounding.AwayFromZero);
            }

            else if (mesActuelle == Entites.Mesure.TypeUniteMesure.piedlineairecouvrance && mesNouvelle == Entites.Mesure.TypeUniteMesure.pmp)
            {
                if (prod.Epaisseur.GetValueOrDefault() == 0 || prod.Largeur == 0)
                    return (macroRan, valeurConvertie);

                // The linear-to-pmp formula uses 12 in place of Couvrance. Example: 12 with
                // Epaisseur 1 and Largeur 6 gives 6.
                valeurConvertie = Math.Round(valeurActuelle * (decimal)prod.Epaisseur * Convert.ToDecimal(prod.Largeur) / 12, rounddecimal, MidpointRounding.AwayFromZero);
            }
            else if (mesActuelle == Entites.Mesure.TypeUniteMesure.pmp && mesNouvelle == Entites.Mesure.TypeUniteMesure.piedlineairecouvrance)
            {
                if (prod.Epaisseur.GetValueOrDefault() == 0 || prod.Largeur == 0)
                    return (macroRan, valeurConvertie);

                valeurConvertie = Math.Round(valeurActuelle * 12 / ((decimal)prod.Epaisseur * Convert.ToDecimal(prod.Largeur)), rounddecimal, MidpointRounding.AwayFromZero);
            }
            else if (mesActuelle == Entites.Mesure.TypeUniteMesure.piedcarrecouvrance && mesNouvelle == Entites.Mesure.TypeUniteMesure.piedlineairecouvrance)
            {
                if (prod.Couvrance.GetValueOrDefault() == 0)
                    return (macroRan, valeurConvertie);

                // Square to linear needs only Couvrance. Example: 5.5 with Couvrance 5.5 gives 12.
                valeurConvertie = Math.Round(valeurActuelle * 12 / (decimal)prod.Couvrance, rounddecimal, MidpointRounding.AwayFromZero);
            }
            else if (mesActuelle == Entites.Mesure.TypeUniteMesure.piedlineairecouvrance && mesNouvelle == Entites.Mesure.TypeUniteMesure.piedcarrecouvrance)
            {
                if (prod.Couvrance.GetValueOrDefault() == 0)
                    return (macroRan, valeurConvertie);

                valeurConvertie = Math.Round(valeurActuelle * (decimal)prod.Couvrance / 12, rounddecimal, MidpointRounding.AwayFromZero);
            }


            macroRan = true;
            return (macroRan, valeurConvertie);
        }



        /// <summary>
        /// Price counterpart of ConvertirQte: each pair uses the inverse factor, because a price
        /// per unit moves opposite to the quantity, and rounding is to 2 decimals by default.
        /// Example: 10.00 per piedcarrecouvrance with Epaisseur 1, Largeur 6 and Couvrance 5.5
        /// gives 10 * 5.5 / 6 = 9.17 per pmp. Same false and true rules as ConvertirQte.
        /// </summary>
        public static (bool, decimal) ConvertirPrix(Produit prod, decimal valeurActuelle, Entites.Mesure.TypeUniteMesure mesActuelle, Entites.Mesure.TypeUniteMesure mesNouvelle, int rounddecimal = 2, decimal epaisseur = 0, decimal largeur = 0, decimal couvrance = 0)
        {
            bool macroRan = false;
            decimal prixConvertie = valeurActuelle;

            if (prod == null)
            {
                //construire un faux produit avec les infos preenrempli au lieu d'avoir un produit
                prod = new Entites.Produit();
                prod.Epaisseur = epaisseur;
                prod.Largeur = Convert.ToSingle(largeur);
                prod.Couvrance = couvrance;

            }

            if (mesActuelle == Entites.Mesure.TypeUniteMesure.piedcarrecouvrance && mesNouvelle == Entites.Mesure.TypeUniteMesure.pmp)
            {
                if (prod.Epaisseur.GetValueOrDefault() == 0 || prod.Largeur == 0 || prod.Couvrance.GetValueOrDefault() == 0)
                    return (macroRan, prixConvertie);

                prixConvertie = Math.Round(valeurActuelle * (decimal)prod.Couvrance / ((decimal)prod.Epaisseur * Convert.ToDecimal(prod.Largeur)), rounddecimal, MidpointRounding.AwayFromZero);
            }
            else if (mesActuelle == Entites.Mesure.TypeUniteMesure.pmp && mesNouvelle == Entites.Mesure.TypeUniteMesure.piedcarrecouvrance)
            {
                if (prod.Epaisseur.GetValueOrDefault() == 0 || prod.Largeur == 0 || prod.Couvrance.GetValueOrDefault() == 0)
                    return (macroRan, prixConvertie);

                prixConvertie = Math.Round(valeurActuelle * (decimal)prod.Epaisseur * Convert.ToDecimal(prod.Largeur) / (decimal)prod.Couvrance, rounddecimal, MidpointRounding.AwayFromZero);
            }
            else if (mesActuelle == Entites.Mesure.TypeUniteMesure.piedlineairecouvrance && mesNouvelle == Entites.Mesure.TypeUniteMesure.pmp)
            {
                if (prod.Epaisseur.GetValueOrDefault() == 0 || prod.Largeur == 0)
                    return (macroRan, prixConvertie);

                prixConvertie = Math.Round(valeurActuelle * 12 / ((decimal)prod.Epaisseur * Convert.ToDecimal(prod.Largeur)), rounddecimal, MidpointRounding.AwayFromZero);
            }
            else if (mesActuelle == Entites.Mesure.TypeUniteMesure.pmp && mesNouvelle == Entites.Mesure.TypeUniteMesure.piedlineairecouvrance)
            {
                if (prod.Epaisseur.GetValueOrDefault() == 0 || prod.Largeur == 0)
                    return (macroRan, prixConvertie);

                prixConvertie = Math.Round(valeurActuelle * (decimal)prod.Epaisseur * Convert.ToDecimal(prod.Largeur) / 12, rounddecimal, MidpointRounding.AwayFromZero);
            }

            else if (mesActuelle == Entites.Mesure.TypeUniteMesure.piedcarrecouvrance && mesNouvelle == Entites.Mesure.TypeUniteMesure.piedlineairecouvrance)
            {
                if (prod.Couvrance.GetValueOrDefault() == 0)
                    return (macroRan, prixConvertie);

                prixConvertie = Math.Round(valeurActuelle * (decimal)prod.Couvrance / 12, rounddecimal, MidpointRounding.AwayFromZero);
            }
            else if (mesActuelle == Entites.Mesure.TypeUniteMesure.piedlineairecouvrance && mesNouvelle == Entites.Mesure.TypeUniteMesure.piedcarrecouvrance)
            {
                if (prod.Couvrance.GetValueOrDefault() == 0)
                    return (macroRan, prixConvertie);

                prixConvertie = Math.Round(valeurActuelle * 12 / (decimal)prod.Couvrance, rounddecimal, MidpointRounding.AwayFromZero);
            }



            macroRan = true;
            return (macroRan, prixConvertie);


        }
        #endregion



        /// <summary>
        /// Adds up the cost and price of each manufacturing step, each multiplied by
        /// FacteurMultipleProcede (1 when null). A step in another unit is first converted into the
        /// product's unit with ConvertirPrix, and the raw value is kept when that conversion cannot
        /// run. Both unit ids must be present in lstMesures. An empty list gives (0, 0). Example:
        /// one step with Cout 4, Prix 6, same unit and factor 2 gives (8, 12).
        /// </summary>
        public static (decimal, decimal) CalculerCoutEtPrixLigneFabrication(MySqlCommand commande, Produit prod, bool isAnglais, List<Entites.Mesure> lstMesures, List<DetailProcedeFabrication> lstEnCours)
        {
            GetDatabase2 getDb = new GetDatabase2();
            decimal cout = 0;
            decimal prix = 0;

            lstEnCours.ForEach(p =>
            {

                //s'assurer que l'unité de mesure du produit est la même que celle dans le procedesFabrication. Si non, convertir en qte
                if (p.IdUniteMesure != prod.uniteMesure)
                {
                    decimal coutactuel = p.Cout;
                    decimal prixactuel = p.Prix;

                    var rescout = Methodes.ConvertirPrix(prod, coutactuel, lstMesures.Find(m => m.Id == p.IdUniteMesure).TypeMesure, lstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, 2);
                    var resprix = Methodes.ConvertirPrix(prod, prixactuel, lstMesures.Find(m => m.Id == p.IdUniteMesure).TypeMesure, lstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, 2);

                    if (rescout.Item1) coutactuel = rescout.Item2;
                    if (resprix.Item1) prixactuel = resprix.Item2;


                    cout += (coutactuel) * prod.FacteurMultipleProcede.GetValueOrDefault(1);
                    prix += (prixactuel * prod.FacteurMultipleProcede.GetValueOrDefault(1));

                }
                else
                {
                    cout += (p.Cout) * prod.FacteurMultipleProcede.GetValueOrDefault(1);
                    prix += (p.Prix) * prod.FacteurMultipleProcede.GetValueOrDefault(1);
                }

            });


            return (cout, prix);
        }

        /// <summary>
        /// True for exactly the three units that ConvertirQte and ConvertirPrix convert between.
        /// </summary>
        public static bool UniteDeMesureAvecConversionPMP(Entites.Mesure mes)
        {
            if (mes.TypeMesure == Entites.Mesure.TypeUniteMesure.piedcarrecouvrance || mes.TypeMesure == Entites.Mesure.TypeUniteMesure.piedlineairecouvrance || mes.TypeMesure == Entites.Mesure.TypeUniteMesure.pmp)
                return true;

            return false;
        }

        /// <summary>
        /// Sends a bilingual push notice about a pick-up, with the company short name upper-cased
        /// in the titles. It passes user id 0 together with the responsableEntrepot group, the
        /// reverse of EnvoyerNotificationNouvelleDateHoraire, which passes a user id and group 0.
        /// </summary>
        public static void EnvoyerNotificationNouvelleCueilletteEntrepot(MySqlCommand commande, string numeroLivraison)
        {
            InfoCompagnie info = new(commande);


            string msgfr = $"Une nouvelle cueillette immédiate (#{numeroLivraison}) doit être préparée et remise au client par l'entrepôt.";
            string msgen = $"A new immediate pick-up (#{numeroLivraison}) must be prepared and given to the customer by the warehouse.";

            string titrefr = $"{info.NomAbrege.ToUpper()}: Cueillette remis par l'entrepôt";
            string titreen = $"{info.NomAbrege.ToUpper()}: Pick-up given by the warehouse";

            string page = "pick-up-given-by-the-warehouse";

            Entites.Notification.SendPushNotificationGlobal(titrefr, msgfr, titreen, msgen, page, 0, (int)Entites.Notification.GroupNotification.responsableEntrepot,
                commande.Connection.Database, (int)Entites.Notification.PushNotificationType.cueilletteapreparer);
        }

        /// <summary>
        /// Notifies the user linked to supplier idfournisseur that a job was added for the client.
        /// Nothing is sent when either the user or the client is not found.
        /// </summary>
        public static void EnvoyerNotificationNouvelleDateHoraire(MySqlCommand commande, int idfournisseur, int idclient)
        {
            GetDatabase2 getDb = new();
            InfoCompagnie info = new(commande);
            Usager? u = getDb.GetUsager.GetUsagerParIdFournisseur(commande, idfournisseur);
            if (u != null)
            {
                Client c = getDb.GetClient.GetClientParId(commande, idclient);
                if (c != null)
                {
                    string msgfr = $"Un nouveau travail a été ajouté dans votre horaire pour le client {c.NomToString}.";
                    string msgen = $"A new job has been added to your schedule for the customer {c.NomToString}.";

                    string titrefr = $"{info.NomAbrege.ToUpper()}: Nouveau travail à effectuer dans l'horaire";
                    string titreen = $"{info.NomAbrege.ToUpper()}: New work to be done in the schedule";

                    string page = "new-date-scheduler";

                    Entites.Notification.SendPushNotificationGlobal(titrefr, msgfr, titreen, msgen, page, u.Id, 0, commande.Connection.Database, (int)Entites.Notification.PushNotificationType.nouvelledatehoraire);
                }
            }
        }


        /// <summary>
        /// Asks the web API for its server time, which goes into the time field of the desktop
        /// tokens. Returns empty on a non-success status; the call waits on .Result.
        /// </summary>
        public static string GetTimeServerApi()
        {
            HttpClient httpClient = CatalalogueProduitFournisseur.CatalogueProduit.BuildHttpClientRensatixForDesktopWeb(Util.DatabaseLoggedOn);

            string url = httpClient.BaseAddress + "GetTimeServer";

            HttpResponseMessage response = httpClient.GetAsync(url).Result;

            string retval = string.Empty;
            if (response.IsSuccessStatusCode)
            {
                retval = response.Content.ReadAsAsync<string>().Result;
            }

            return retval;
        }

        /// <summary>
        /// Registers the Base64 token with the web API before any URL containing it is opened. The
        /// token is given to the client builder here, where GetTimeServerApi gives the database
        /// name.
        /// </summary>
        public static bool AddTokenForConnectionFromDesktop(string token)
        {
            HttpClient httpClient = CatalalogueProduitFournisseur.CatalogueProduit.BuildHttpClientRensatixForDesktopWeb(token);

            string url = httpClient.BaseAddress + "AddTokenForConnectionFromDesktop";

            HttpResponseMessage response = httpClient.GetAsync(url).Result;

            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens a controller/action of the web app in an embedded form. If the API does not accept
        /// the token, nothing opens and empty is returned. In dialog mode the method returns
        /// frm.Retval when it is set; every other path returns empty.
        /// </summary>
        public static string OuvrirApplicationWeb(string controllerName, string actionName, string titre, object mdiParent, bool openInShowDialog = false, bool maximizedWindow = true, string querySupplementaire = "",
            bool allowAutoClose = true)
        {
            try
            {
                string scheme = "https://";

                string timeserver = Methodes.GetTimeServerApi();

                string tokenToBuild = $"database={Util.DatabaseLoggedOn}&userid={Auth.Usager.Id}&succursaleActive={Auth.IdSuccursale}&time={timeserver}";
                if (!string.IsNullOrWhiteSpace(querySupplementaire))
                    tokenToBuild += "&" + querySupplementaire;

                // The same Base64 string is registered first and then placed in the URL, so both
                // sides see an identical token.
                string tokenbase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tokenToBuild));

                bool addToken = AddTokenForConnectionFromDesktop(tokenbase64);

                if (addToken)
                {
                    int port = 443;
                    var conf = Util.GetConfiguration();
                    // Port 44300 is used when the VersionProg setting is true in the app
                    // configuration; otherwise 443.
                    if (conf != null && conf.AppSettings.Settings["VersionProg"] != null && Convert.ToBoolean(conf.AppSettings.Settings["VersionProg"].Value))
                    {
                        port = 44300;
                    }

                    string url = $"{scheme}{Util.GetWebAppAddress(false)}:{port}/" + controllerName + "/" + actionName + "?token=" + tokenbase64;

                    try
                    {
                        frmApplicationWeb frm = new(url, titre, maximizedWindow, allowAutoClose);
                        if (openInShowDialog)
                        {
                            frm.ShowDialog();

                            if (!string.IsNullOrWhiteSpace(frm.Retval))
                            {
                                return frm.Retval;
                            }
                        }
                        else
                        {
                            // The form is shown modeless without an MDI parent, so control returns
                            // at once and the method gives an empty string.
                            frm.MdiParent = null;
                            frm.Show();
                        }

                    }
                    catch (Exception)
                    {
                        //ca ouvre le navigateur web en mode page. Ne fonctionne pas si aucun navigateur n'est associe au lien
                        Process.Start(url);
                    }
                }




            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return string.Empty;
        }


        /// <summary>
        /// Thin wrapper: the date goes through DateTime.ToString() in the current culture,
        /// idtransaction is always 0 and the two enums are sent as their numbers.
        /// </summary>
        public static List<int> OuvrirHoraireWeb(int typehoraire, DateTime datehoraire, int referencetransaction,
            frmHoraire.ModeOuverture modeouverture, frmLstOccurences.TypeAffiche typeaffiche, bool ouvrirNouvelleOccurence, int idfournisseur, string numeroclient, int idusager, string commentaire, object mdiParent, bool openInShowDialog = false, bool maximizedWindow = false)
        {
            return Methodes.OuvrirApplicationWebScheduler(typehoraire, datehoraire.ToString(), 0, referencetransaction, idfournisseur, idusager, commentaire, numeroclient, Convert.ToInt16(typeaffiche),
                Convert.ToInt16(modeouverture), ouvrirNouvelleOccurence, mdiParent, openInShowDialog, maximizedWindow);
        }

        /// <summary>
        /// Same token flow as OuvrirApplicationWeb with schedule fields added, and port 443 fixed.
        /// Only commentaire is URL-encoded, so it may contain &amp; or =. Returns the occurrences
        /// the form added; in modeless mode that list is read right after Show returns.
        /// </summary>
        public static List<int> OuvrirApplicationWebScheduler(int typehoraire, string datehoraire, int idtransaction, int referencetransaction, int idfournisseur,
            int idusager, string commentaire, string numeroclient, int typeaffiche, int modeouverture, bool ouvrirnouvelleoccurence, object mdiParent, bool openInShowDialog = false, bool maximizedWindow = true)
        {
            try
            {
                string scheme = "https://";
                string timeserver = Methodes.GetTimeServerApi();

                string tokenToBuild =
            $"database={Util.DatabaseLoggedOn}&userid={Auth.Usager.Id}&succursaleActive={Auth.IdSuccursale}&time={timeserver}&typehoraire={typehoraire}&" +
            $"datehoraire={datehoraire}&idtransaction={idtransaction}&referencetransaction={referencetransaction}&idfournisseur={idfournisseur}&idusager={idusager}&commentaire={WebUtility.UrlEncode(commentaire)}&" +
            $"numeroclient={numeroclient}&typeaffiche={typeaffiche}&modeouverture={modeouverture}&ouvrirnouvelleoccurence={Convert.ToInt16(ouvrirnouvelleoccurence)}";

                string tokenbase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tokenToBuild));

                bool addToken = AddTokenForConnectionFromDesktop(tokenbase64);

                if (addToken)
                {
                    string url = $"{scheme}{Util.GetWebAppAddress(false)}:{443}/Menu/SchedulerBureauAvecParametre?token=" + tokenbase64;

                    try
                    {
                        frmApplicationWeb frm = new(url, Langue.IsAnglais() ? "Schedule" : "Horaire", maximizedWindow, true);
                        if (openInShowDialog)
                        {
                            frm.ShowDialog();
                        }
                        else
                        {
                            frm.MdiParent = null;
                            frm.Show();
                        }

                        return frm.LstOccurenceAjoutes;
                    }
                    catch (Exception)
                    {
                        //ca ouvre le navigateur web en mode page. Ne fonctionne pas si aucun navigateur n'est associe au lien
                        Process.Start(url);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Returned when the token is refused, when the browser fallback ran, or after an error
            // was shown.
            return new();
        }

        /// <summary>
        /// Builds the same token as OuvrirApplicationWeb but does not register it with the API, and
        /// opens a fixed host and port.
        /// </summary>
        public static void OuvrirApplicationWebTest(string controllerName, string actionName, string titre, object mdiParent, bool openInShowDialog = false, bool maximizedWindow = true, string querySupplementaire = "")
        {
            try
            {
                string scheme = "https://";

                string timeserver = Methodes.GetTimeServerApi();

                string tokenToBuild = $"database={Util.DatabaseLoggedOn}&userid={Auth.Usager.Id}&succursaleActive={Auth.IdSuccursale}&time={timeserver}";
                if (!string.IsNullOrWhiteSpace(querySupplementaire))
                    tokenToBuild += "&" + querySupplementaire;

                string tokenbase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tokenToBuild));

                string url = $"{scheme}{"192.168.2.50"}:{44302}/" + controllerName + "/" + actionName + "?token=" + tokenbase64;

                try
                {
                    frmApplicationWeb frm = new(url, titre, maximizedWindow, true);
                    if (openInShowDialog)
                    {
                        frm.ShowDialog();
                    }
                    else
                    {
                        frm.MdiParent = null;
                        frm.Show();
                    }
                }
                catch (Exception)
                {
                    //ca ouvre le navigateur web en mode page. Ne fonctionne pas si aucun navigateur n'est associe au lien
                    Process.Start(url);
                }




            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds a service-request URL without server time and without registering the token, so
        /// no API call is made. anglais carries languefournisseur as given.
        /// </summary>
        public static string GetUrlPourDemandeService(int iddemandeinstallation, int languefournisseur)
        {
            string scheme = "https://";
            string tokenToBuild = $"database={Util.DatabaseLoggedOn}&anglais={languefournisseur}&iddemandeinstallation={iddemandeinstallation}";
            string tokenbase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tokenToBuild));

            string url = $"{scheme}{Util.GetWebAppAddress(false)}:{443}/Menu/ServiceRequest?token=" + tokenbase64;

            return url;
        }

        /// <summary>
        /// URL of the subcontractor registration page. The token holds only the client id and the
        /// server time, and clientbeta is passed to GetWebAppAddress to choose the address.
        /// </summary>
        public static string GetUrlPourCourrielSousTraitant(int idclientrensatix, bool clientbeta)
        {
            string timeserver = Methodes.GetTimeServerApi();
            string scheme = "https://";
            string tokenToBuild = $"customer={idclientrensatix}&time={timeserver}";
            string tokenbase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tokenToBuild));

            string controller = "Register/AuthenticationRegister";
            int port = 443;
            string url = $"{scheme}{Util.GetWebAppAddress(clientbeta)}:{port}/" + controller + "?token=" + tokenbase64;
            return url;
        }



    }

}
