/*
 * Gathers helpers that schedule installation requests, split undelivered quantities into prepared
 * and unprepared parts, check supplier catalogue settings and product-code matches, build
 * accent-insensitive regex patterns, ensure a default location exists, choose a product's current
 * manufacturing station, create stations from the licence, and query remote regroupement services.
 * Most database helpers take the caller's MySqlCommand and do every read and insert through it, so
 * they run inside whatever connection or transaction the caller opened. The remote helpers build
 * an HttpClient from a banner derived from the client id, block on the response, and fall back to
 * an empty list or a default result when the call does not succeed.
 */
using WELMEVEX;
using MySqlConnector;
using Newtonsoft.Json;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.SolvaRia;
using static RENSATIX.Entites.Produit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Security.Policy;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Entites.Produit.Fabrication;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Transaction.DemandeInstallation;
using static RENSATIX.Entites.SuiviHoraire;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using CatalogueFournisseur = RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur;


namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Returns false before writing anything when the transaction, its vendor user or its
        /// client cannot be found. Otherwise it inserts, in this order, one Horaire, one
        /// InstallationAssignation, a set of linked rows for each kept day, and one
        /// Horaire-to-assignation link. It then stores the new horaire id on the demande. All
        /// writes go through the caller's command.
        /// </summary>
        public static bool AjouterInstallationHoraire(MySqlConnector.MySqlCommand commande, DemandeInstallation demande, bool inclureWeekEnd, int idusagerEnCours)
        {
            GetDatabase2 db = new GetDatabase2();

            Transaction transaction = db.GetFacturation.GetTransactionParId(commande, demande.IdTransaction);
            if (transaction == null) return false;

            Usager usager = db.GetUsager.GetUsagerParId(commande, transaction.IdUsagerVendeur);
            if (usager == null) return false;

            Client client = db.GetClient.GetClientParId(commande, transaction.IdClient);
            if (client == null) return false;

            // Shipping lines win over the client's address. ExpedieA1 "12 rue A" with ExpedieA2
            // "app 3" gives "12 rue A app 3". With no ExpedieA1, it gives "Adresse, Ville,
            // CodePostal", and a blank city or postal code is left out together with its comma.
            string adresse = string.Empty;
            if (!string.IsNullOrWhiteSpace(transaction.ExpedieA1))
            {
                adresse = transaction.ExpedieA1;
                if (!string.IsNullOrWhiteSpace(transaction.ExpedieA2)) adresse += " " + transaction.ExpedieA2;
            }
            else
            {
                adresse = client.Adresse;
                if (!string.IsNullOrWhiteSpace(client.Ville)) adresse += ", " + client.Ville;
                if (!string.IsNullOrWhiteSpace(client.CodePostal)) adresse += ", " + client.CodePostal;
            }

            Horaire horaire = new Horaire(0, transaction.IdClient, transaction.IdUsagerVendeur, transaction.IdSuccursale, demande.IdTransaction, Horaire.TypeHoraire.installation, Horaire.DispositionMateriel.na, null, adresse, 0);
            // The HoraireDetail, the final HoraireAssignation and the demande update all read
            // horaire.IdHoraire after this call, so this insert must come before them.
            horaire.Insert(commande);

            InstallationAssignation assignation = new InstallationAssignation()
            {
                IdSuccursale = transaction.IdSuccursale,
                IdUsagerVendeur = usager.Id,
                NoClient = client.Numero,
                NoReference = transaction.Reference.ToString(),
                TypeDAssignation = InstallationAssignation.Type.installation,
                DispositionDuMateriel = InstallationAssignation.DispositionMateriel.na
            };
            assignation.Insert(commande, transaction.IdSuccursale);

            // Read after the insert. Every occurrence in the loop and the final horaire link use
            // this id.
            int idassignation = assignation.Id;

            // One detail object is reused for every day. The loop overwrites its dates and inserts
            // it again on each pass. Its status is the "installation en attente" id, which is
            // fetched again for the occurrence below.
            Horaire.HoraireDetail horairedetail = new Horaire.HoraireDetail(0, horaire.IdHoraire, demande.DateDebut, demande.DateFin, true, db.GetTypeEntite.GetIdInstallationEnAttente(commande), demande.Commentaire);

            InstallationOccurence occurence = new InstallationOccurence();
            occurence.Commentaire = adresse + Environment.NewLine + horairedetail.Commentaire;
            occurence.Date = demande.DateDebut;
            occurence.IdAssignation = idassignation;
            occurence.Statut = db.GetTypeEntite.GetIdInstallationEnAttente(commande);
            occurence.IdFournService = 0;
            occurence.ModeLivraison = 0;
            // Each kept day is booked as a full day, not as a time slot.
            occurence.TempsReserve = InstallationTemps.JourneeComplete;
            occurence.IdFournService = demande.IdFournisseur;

            // Steps one day at a time and includes the day of DateFin. With DateDebut on a Friday,
            // DateFin on the following Monday and inclureWeekEnd false, only Friday and Monday get
            // rows.
            for (DateTime d = demande.DateDebut; d.Date <= demande.DateFin; d = d.AddDays(1))
            {
                if (!inclureWeekEnd)
                {
                    // A one-day request, where DateFin equals DateDebut, is kept even when it
                    // falls on Saturday or Sunday. Only multi-day ranges drop weekend days.
                    if ((d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) && demande.DateFin != demande.DateDebut)
                    {
                        continue;
                    }
                }
                // Start and end are both set to midnight of the current day, so each detail row
                // covers a single calendar date.
                horairedetail.DateDebut = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0);
                horairedetail.DateFin = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0);
                occurence.Date = d;
                // The detail and the occurrence are inserted first, because the link rows below
                // need both of their ids.
                horairedetail.Insert(commande);
                occurence.Id = occurence.Insert(commande, idassignation);

                Horaire.HoraireDetail.HoraireDetailOccurence hdo = new Horaire.HoraireDetail.HoraireDetailOccurence(horairedetail.IdHoraireDetail, occurence.Id);
                hdo.Insert(commande);

                InstallationOccurence.FournisseurService foursService = new InstallationOccurence.FournisseurService(occurence.Id, demande.IdFournisseur);
                foursService.Insert(commande);

                Horaire.HoraireDetail.HoraireDetailFournisseur hdf = new Horaire.HoraireDetail.HoraireDetailFournisseur(horairedetail.IdHoraireDetail, demande.IdFournisseur);
                hdf.Insert(commande);

                // The supplier is notified only for the occurrence dated today. Future days in the
                // range produce no notification here.
                if (DateTime.Now.Date == d.Date.Date)
                {
                    EnvoyerNotificationNouvelleDateHoraire(commande, demande.IdFournisseur, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(commande, assignation.NoClient));
                }

                // The object is never used afterwards, so recording the tracking entry for this
                // new occurrence relies on the constructor, which is given the command.
                SuiviHoraire suivi = new SuiviHoraire(commande, 0, DateTime.Now,idusagerEnCours, transaction.Reference.ToString(), client.IdClient, assignation.IdUsagerVendeur, occurence.IdFournService,
                     occurence.Statut, occurence.Date, assignation.TypeDAssignation, assignation.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.horaire);
            }

            // Exactly one link is written per call, after all days are processed. It is written
            // even when every day was skipped.
            Horaire.HoraireAssignation horaireAssignation = new Horaire.HoraireAssignation(horaire.IdHoraire, idassignation);
            horaireAssignation.Insert(commande);

            // Stores the new horaire id on the request so the request points to the schedule it
            // produced.
            demande.IdHoraire = horaire.IdHoraire;
            demande.Update(commande);

            return true;
        }


        /// <summary>
        /// Splits each row's undelivered quantity into a prepared part (QteNonExpediePrepDecimal)
        /// and the rest (QteNonExpedieDecimal). Rows with no prepared quantity keep their full
        /// undelivered quantity and a prepared part of 0. Example with QtePrepare 5, QteExpedie 0
        /// and undelivered 8: prepared becomes 5 and the rest 3. With undelivered 4, prepared
        /// becomes 4 and the rest 0.
        /// </summary>
        public static List<VMLivraison> GetLstLivraisonNonExpAvecPreparation(int idstock, TypeEntite statutEnAttente, bool isAnglais, string database = null, string adresseip = null)
        {
            GetDatabase db = new GetDatabase();
            List<VMLivraison> lstlivraisonnonexpedie = db.GetInventaire.GetLstLivraisonNonExpedieDetailleParStockMobileExclureCommande2(idstock, statutEnAttente.Id, isAnglais, database, adresseip);
            foreach (VMLivraison vm in lstlivraisonnonexpedie)
            {
                vm.QteNonExpediePrep = string.Empty;
                vm.QteNonExpediePrepDecimal = 0;
                if (vm.QtePrepare > 0)
                {

                    if (!string.IsNullOrWhiteSpace(vm.EmplacementCPMobile))
                    {
                        // Only rows with some prepared quantity are regrouped under their mobile
                        // location. Other rows keep their GroupeColonne.
                        vm.GroupeColonne = vm.EmplacementCPMobile;
                    }

                    if (vm.QteExpedie <= 0) //pas de qteexpedie ignore (affichage ancienne version d'avant)
                    {
                        if (vm.QteNonExpedieDecimal <= vm.QtePrepare) //qtenonexpediedecimal inférieur ou eg qteprepare
                        {
                            vm.QteNonExpediePrepDecimal = vm.QteNonExpedieDecimal;
                            vm.QteNonExpedieDecimal = 0;
                        }
                        else if (vm.QteNonExpedieDecimal > vm.QtePrepare) //qtenonexpediedecimal supérieur qteprepare
                        {
                            vm.QteNonExpediePrepDecimal = vm.QtePrepare;
                            vm.QteNonExpedieDecimal = vm.QteNonExpedieDecimal - vm.QtePrepare;
                        }
                    }
                    else //si qteexpedie
                    {
                        // When some quantity was already shipped, only prepared stock not yet
                        // shipped counts. With QtePrepare 5, QteExpedie 2 and undelivered 8, 3 is
                        // prepared and 5 remains. With QteExpedie 5 or more, nothing moves.
                        decimal qtepreparediffexpedie = vm.QtePrepare; //qtepreparer moins qteexpedier
                        qtepreparediffexpedie -= vm.QteExpedie;
                        if (qtepreparediffexpedie > 0)//si plus grand que zero
                        {
                            if (vm.QteNonExpedieDecimal > qtepreparediffexpedie)//qtenonexpedier superieur a qteprepare
                            {
                                vm.QteNonExpediePrepDecimal = qtepreparediffexpedie;
                                vm.QteNonExpedieDecimal = vm.QteNonExpedieDecimal - qtepreparediffexpedie;
                            }
                            else if (vm.QteNonExpedieDecimal <= qtepreparediffexpedie)
                            {
                                vm.QteNonExpediePrepDecimal = vm.QteNonExpedieDecimal;
                                vm.QteNonExpedieDecimal = 0;
                            }
                        }
                    }
                }
            }
            return lstlivraisonnonexpedie;
        }
        /// <summary>
        /// Applies the same split as the overload above. This version reads through the caller's
        /// command with GetDatabase2 instead of taking database and address parameters.
        /// </summary>
        public static List<VMLivraison> GetLstLivraisonNonExpAvecPreparation(MySqlConnector.MySqlCommand commande, int idstock, TypeEntite statutEnAttente, bool isAnglais)
        {

            GetDatabase2 db = new GetDatabase2();
            List<VMLivraison> lstlivraisonnonexpedie = db.GetInventaire.GetLstLivraisonNonExpedieDetailleParStockMobileExclureCommande2(commande, idstock, statutEnAttente.Id, isAnglais);
            foreach (VMLivraison vm in lstlivraisonnonexpedie)
            {
                vm.QteNonExpediePrep = string.Empty;
                vm.QteNonExpediePrepDecimal = 0;
                if (vm.QtePrepare > 0)
                {

                    if (!string.IsNullOrWhiteSpace(vm.EmplacementCPMobile))
                    {
                        vm.GroupeColonne = vm.EmplacementCPMobile;
                    }

                    if (vm.QteExpedie <= 0) //pas de qteexpedie ignore (affichage ancienne version d'avant)
                    {
                        if (vm.QteNonExpedieDecimal <= vm.QtePrepare) //qtenonexpediedecimal inférieur ou eg qteprepare
                        {
                            vm.QteNonExpediePrepDecimal = vm.QteNonExpedieDecimal;
                            vm.QteNonExpedieDecimal = 0;
                        }
                        else if (vm.QteNonExpedieDecimal > vm.QtePrepare) //qtenonexpediedecimal supérieur qteprepare
                        {
                            vm.QteNonExpediePrepDecimal = vm.QtePrepare;
                            vm.QteNonExpedieDecimal = vm.QteNonExpedieDecimal - vm.QtePrepare;
                        }
                    }
                    else //si qteexpedie
                    {
                        decimal qtepreparediffexpedie = vm.QtePrepare; //qtepreparer moins qteexpedier
                        qtepreparediffexpedie -= vm.QteExpedie;
                        if (qtepreparediffexpedie > 0)//si plus grand que zero
                        {
                            if (vm.QteNonExpedieDecimal > qtepreparediffexpedie)//qtenonexpedier superieur a qteprepare
                            {
                                vm.QteNonExpediePrepDecimal = qtepreparediffexpedie;
                                vm.QteNonExpedieDecimal = vm.QteNonExpedieDecimal - qtepreparediffexpedie;
                            }
                            else if (vm.QteNonExpedieDecimal <= qtepreparediffexpedie)
                            {
                                vm.QteNonExpediePrepDecimal = vm.QteNonExpedieDecimal;
                                vm.QteNonExpedieDecimal = 0;
                            }
                        }
                    }
                }
            }
            return lstlivraisonnonexpedie;
        }
        /// <summary>
        /// A null catalogue counts as not configured. Each supplier type needs its own credentials,
        /// and any type not listed needs only an activation key.
        /// </summary>
        public static bool EstCatalogueConfigured(CatalogueFournisseur cf)
        {
            if (cf == null) return false;

            switch (cf.TypeFournisseur)
            {
                // This type needs no credentials at all.
                case CatalogueFournisseur.FournisseurType.grandeurflooring:
                    return true;

                case CatalogueFournisseur.FournisseurType.lumen:
                case CatalogueFournisseur.FournisseurType.lumenprojet:
                    return !string.IsNullOrWhiteSpace(cf.UsernameFournisseur) &&
                           !string.IsNullOrWhiteSpace(cf.PasswordFournisseur) &&
                           !string.IsNullOrWhiteSpace(cf.NumeroClientFournisseur);

                case CatalogueFournisseur.FournisseurType.fenvevio:
                    return !string.IsNullOrWhiteSpace(cf.UsernameFournisseur) &&
                           !string.IsNullOrWhiteSpace(cf.PasswordFournisseur);

                default:
                    return !string.IsNullOrWhiteSpace(cf.CleActivation);

            }
        }
        /// <summary>
        /// Both codes must be non-null, because ToUpper is called on them before any other check. A
        /// direct case-insensitive match wins. Otherwise the supplier product registered under the
        /// merchant code is looked up, and its supplier code is compared. Example: catalogue
        /// "AB-12" and merchant "xy9" match when "xy9" is registered with CodeFournisseur "ab-12".
        /// </summary>
        public static bool ProduitFournisseurEnCoursMatchProduitEnCours(MySqlCommand commande, Fournisseur fournisseur, string codeproduitcatalogue, string codeproduitmarchand)
        {
            if (codeproduitcatalogue.ToUpper() == codeproduitmarchand.ToUpper()) return true;

            if (fournisseur != null && !string.IsNullOrWhiteSpace(codeproduitmarchand))
            {
                ProduitFournisseur pfoursenregistre = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitFournisseurParCodeProduit(commande, codeproduitmarchand, fournisseur.IdFournisseur);

                if (pfoursenregistre != null && pfoursenregistre.CodeFournisseur.ToUpper() == codeproduitcatalogue.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Gives the same answer as the overload above. This version opens its own Connexion only
        /// for the lookup and closes and disposes it before comparing codes.
        /// </summary>
        public static bool ProduitFournisseurEnCoursMatchProduitEnCours(Fournisseur fournisseur, string codeproduitcatalogue, string codeproduitmarchand)
        {
            if (codeproduitcatalogue.ToUpper() == codeproduitmarchand.ToUpper()) return true;

            if (fournisseur != null && !string.IsNullOrWhiteSpace(codeproduitmarchand))
            {
                Connexion cn = new Connexion(true);
                cn.MySqlCommande.Connection.Open();

                ProduitFournisseur pfoursenregistre = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitFournisseurParCodeProduit(cn.MySqlCommande, codeproduitmarchand, fournisseur.IdFournisseur);

                cn.MySqlCommande.Connection.Close();
                cn.Dispose();
                if (pfoursenregistre != null && pfoursenregistre.CodeFournisseur.ToUpper() == codeproduitcatalogue.ToUpper())
                {
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// First tries the supplier's own code mapped from the sku, then the raw sku. The language
        /// comes from Langue.IsAnglais, and the credential arguments are passed through unchanged.
        /// </summary>
        public static CatalogueProduit.Product GetProduitFournisseurCatalogue(MySqlCommand commande, CatalogueFournisseur.FournisseurType type, string sku, string cleactivation, string compagnie, Fournisseur fournisseur, string usernameFournisseur = null, string passwordFournisseur = null, string numeroClientFournisseur = null, string database = null, string address = null)
        {

            // Missing database and address values are taken from the command's connection when one
            // is available.
            if (string.IsNullOrWhiteSpace(database)) database = commande?.Connection?.Database;
            if (string.IsNullOrWhiteSpace(address)) address = commande?.Connection?.DataSource;
            // Blank values, including a blank name from the connection, become null so the
            // catalogue call never receives whitespace.
            if (string.IsNullOrWhiteSpace(database)) database = null;
            if (string.IsNullOrWhiteSpace(address)) address = null;

            CatalogueProduit.Product product = null;
            if (fournisseur != null)
            {
                ProduitFournisseur pfoursenregistre = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitFournisseurParCodeProduit(commande, sku, fournisseur.IdFournisseur);
                if (pfoursenregistre != null)
                {
                    product = CatalogueProduit.GetCoutProduitFournisseurParSku(type, pfoursenregistre.CodeFournisseur, cleactivation, compagnie, Langue.IsAnglais(), usernameFournisseur, passwordFournisseur, numeroClientFournisseur, database, address);
                }
            }

            // Used when the supplier is null, when no mapping exists, or when the mapped code
            // returned no product.
            if (product == null) product = CatalogueProduit.GetCoutProduitFournisseurParSku(type, sku, cleactivation, compagnie, Langue.IsAnglais(), usernameFournisseur, passwordFournisseur, numeroClientFournisseur, database, address);
            return product;
        }
        /// <summary>
        /// Turns each listed base letter into a character class holding its accented forms, and
        /// escapes every other character. "Cafe" becomes "[cçćč][aàáâãäåā]f[eèéêëēėę]". An accented
        /// input letter such as 'é' is not a key, so it is escaped and matches only itself. The
        /// classes hold lowercase forms only, so matching uppercase text depends on the options the
        /// caller gives the Regex.
        /// </summary>
        public static string AccentInsensitivePattern(string input)
        {
            var map = new Dictionary<char, string>
            {
                ['a'] = "aàáâãäåā",
                ['c'] = "cçćč",
                ['e'] = "eèéêëēėę",
                ['i'] = "iìíîïīį",
                ['n'] = "nñń",
                ['o'] = "oòóôõöøō",
                ['s'] = "sśš",
                ['u'] = "uùúûüū",
                ['y'] = "yÿý",
                ['z'] = "zžźż"
            };

            var sb = new StringBuilder();
            foreach (char c in input)
            {
                char lower = char.ToLowerInvariant(c);
                if (map.ContainsKey(lower))
                {
                    string set = map[lower];
                    sb.Append("[").Append(set).Append("]");
                }
                else
                {
                    // Escaping keeps characters such as '.', '(' or '*' in the input literal
                    // inside the pattern.
                    sb.Append(Regex.Escape(c.ToString()));
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Finds the branch's default location, or creates one labelled in the company language. It
        /// then finds the link between that location and the stock, or creates one. A second call
        /// with the same branch and stock reuses both rows.
        /// </summary>
        public static (LocalisationStock locstock, Localisation loc) GetLocalisationStockPourLocDefaut(MySqlCommand commande, int idsucc, int idstock, string database = null, string adresseip = null)
        {
            GetDatabase2 get = new GetDatabase2();
            Localisation loc = null;
            LocalisationStock locstock = null;
            loc = get.GetLocalisation.GetLocalisationParType(commande, Localisation.Type.parDefault, idsucc);
            if (loc == null)
            {
                Parametre.InfoCompagnie csers = new Parametre.InfoCompagnie(commande);
                // In English both labels are "DEFAULT LOC.". Otherwise the first label carries the
                // accent and the second does not.
                loc = new Localisation(0, idsucc, csers.Langue == Parametre.Langue.anglais ? "DEFAULT LOC." : "LOC. DÉFAUT", Localisation.Type.parDefault, csers.Langue == Parametre.Langue.anglais ? "DEFAULT LOC." : "LOC. DEFAUT", false, null, false, false, false, false);
                loc.Insert(commande);
            }
            locstock = get.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, loc.Id, idstock);
            if (locstock == null)
            {
                locstock = new LocalisationStock(idstock, loc.Id, 0);
                locstock.Insert(commande, idsucc, database, adresseip);
            }

            return (locstock, loc);
        }
        /// <summary>
        /// Picks the station that a product in manufacturing is currently at and saves it. It
        /// returns without saving when nothing is pending, when no stations exist, or when the
        /// product awaits approval. A pending procede is one not complete or one that must be
        /// approved.
        /// </summary>
        public static void CalculerPosteFabricationActuel(MySqlCommand commande, int idfabricationproduit)
        {
            GetDatabase2 get = new GetDatabase2();

            // A procede needing approval stays in the list even if it is complete.
            List<Procede> lsttousprocede = get.GetFabrication.GetLstProcedeParIdProduitFabricationAvecPosteFabrication(commande, idfabricationproduit)
                .FindAll(p => p.Complete == false || p.DoitEtreApprouve == true);
            if (!(lsttousprocede.Count > 0)) return;

            List<ProcedeFabrication.PosteFabrication> lstPosteFab = get.GetFabrication.GetLstPosteFabrication(commande)
                .Where(p => p != null && p.IdPosteFabrication > 0)
                .OrderBy(t => t.Ordre)
                .ToList();

            if (lstPosteFab.Count == 0) return;

            Fabrication prodenfab = get.GetFabrication.GetProduitFabricationParId(commande, idfabricationproduit);

            if (prodenfab.EnAttenteApprobation) return;

            // The loop starts from the stored station, so when it picks nothing, the stored value
            // is kept unless it is 0.
            int idPosteFabricationActuel = prodenfab.IdPosteFabricationActuel;

            // Station ids must be unique, because ToDictionary throws on a duplicate key.
            var postesParId = lstPosteFab.ToDictionary(p => p.IdPosteFabrication, p => p);

            // When the stored station is 0 or not in the list, int.MinValue makes every station's
            // order larger, so no station is skipped below.
            int ordrePosteActuel = postesParId.ContainsKey(idPosteFabricationActuel)
                ? postesParId[idPosteFabricationActuel].Ordre
                : int.MinValue;

            bool surSousTraitance = false;

            foreach (ProcedeFabrication.PosteFabrication poste in lstPosteFab)
            {
                // Sorting on the boolean puts procedes not done in subcontracting first. A
                // subcontracting procede is picked only when every pending procede at this station
                // is subcontracting.
                Procede procedePoste = lsttousprocede
                    .OrderBy(t=>t.PeutEtreFaitEnSousTraitance)
                    .FirstOrDefault(p => p.IdPosteFabrication == poste.IdPosteFabrication);

                if (procedePoste == null)
                    continue;

                // Reaching a subcontracting station clears the current station and ends the method
                // immediately.
                if (procedePoste.PeutEtreFaitEnSousTraitance)
                {
                    // trouve sous traitance -> arrêter
                    prodenfab.IdPosteFabricationActuel = 0;
                    prodenfab.UpdatePosteFabricationActuel(commande);
                    surSousTraitance = true;
                    return;
                }

                int currentOrdre = poste.Ordre;

                // saute poste si plus petit que le poste actuel
                if (ordrePosteActuel > currentOrdre)
                {
                    // regarde s'il y a poste plus grand ou egal dajouter
                    bool peutIncrementer = lsttousprocede.Any(p =>
                        p.IdProcedeFabrication == procedePoste.IdProcedeFabrication &&
                        postesParId.ContainsKey(p.IdPosteFabrication) &&
                        postesParId[p.IdPosteFabrication].Ordre >= ordrePosteActuel);

                    if (peutIncrementer)
                    {
                        continue;
                    }
                    else
                    {
                        // With no later work for that procede, the earlier station is chosen. This
                        // flag also bypasses the all-subcontracting check after the loop.
                        surSousTraitance = true;
                    }
                }

                // sinon c'est bon
                idPosteFabricationActuel = poste.IdPosteFabrication;
                break;
            }

            // Reached only when none of the subcontracting procedes sits on a listed station,
            // since the loop returns on the first one it meets. In that case the station is
            // cleared.
            if(surSousTraitance == false && lsttousprocede.Count > 0 && lsttousprocede.FindAll(p=> p.PeutEtreFaitEnSousTraitance).Count == lsttousprocede.Count)
            {
                prodenfab.IdPosteFabricationActuel = 0;
                prodenfab.UpdatePosteFabricationActuel(commande);
            }
            else
            {
                // aucun trouvé,  premier poste
                if (idPosteFabricationActuel == 0 && lstPosteFab.Count > 0)
                {
                    // Falls back to the lowest-ordered station when nothing was chosen and nothing
                    // was stored.
                    idPosteFabricationActuel = lstPosteFab[0].IdPosteFabrication;
                }
                prodenfab.IdPosteFabricationActuel = idPosteFabricationActuel;
                prodenfab.UpdatePosteFabricationActuel(commande);
            }
        }

        /// <summary>
        /// Creates NbrPosteFabrication stations from the client's module, numbered and ordered from
        /// 1. With 3 stations and French, it inserts "POSTE 1" to "POSTE 3" with orders 1 to 3. A
        /// count of 0 or less inserts nothing and returns an empty list. Every call inserts new
        /// rows.
        /// </summary>
        public static List<ProcedeFabrication.PosteFabrication> GenererPosteFabricationSelonLicence(MySqlCommand commande, int idclientrensatix)
        {
            ModuleRensatix module = UserSql.GetModuleClient(idclientrensatix);

            List<ProcedeFabrication.PosteFabrication> lstPostFab = new List<ProcedeFabrication.PosteFabrication>();
            Parametre.InfoCompagnie csers = new Parametre.InfoCompagnie(commande);
            for (int i = 1; i <= module.NbrPosteFabrication; i++)
            {
                ProcedeFabrication.PosteFabrication postfab = new ProcedeFabrication.PosteFabrication(0, csers.Langue == Parametre.Langue.anglais ? "STATION " + i.ToString() : "POSTE " + i.ToString(), i);
                postfab.Insert(commande);

                lstPostFab.Add(postfab);
            }
            return lstPostFab;

        }
        /// <summary>
        /// Concatenates the id text with ActivationKeyGenerator, Base64-encodes the UTF-8 bytes and
        /// adds the prefix. GetIdFromActivationKeyBanner reads the id back from the leading digits
        /// of the decoded text.
        /// </summary>
        public static string GenerateRensatixActivationKeyBanner(int id)
        {
            string input = id.ToString() + ActivationKeyGenerator;

            string encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(input));

            return "SURF_" + encoded;
        }
        /// <summary>
        /// Any failure returns null, because exceptions are swallowed. That covers a null key, bad
        /// Base64, text with no match, and digits too large for int.Parse.
        /// </summary>
        public static int? GetIdFromActivationKeyBanner(string activationkey)
        {
            try
            {
                string rawMeta = activationkey.Replace("SURF_", "");
                byte[] meta3Bytes = Convert.FromBase64String(rawMeta);

                string meta3 = Encoding.UTF8.GetString(meta3Bytes);
                // The prefix is added back so the pattern below can require the digits to sit
                // right after it and be followed by an underscore.
                meta3 = "SURF_" + meta3;

                // The match is case-insensitive and not anchored, so the first match anywhere in
                // the text is used.
                Match match = Regex.Match(meta3, @"SURF_(\d+)_", RegexOptions.IgnoreCase);

                if (match.Success)
                {
                    return int.Parse(match.Groups[1].Value);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Sends a GET request with the head-office company of the regroupement as the query value.
        /// A non-success status gives an empty list rather than an exception.
        /// </summary>
        public static List<FournisseurNonSynchronise> GetLstFournisseurRegroupementPourSynchronisation(int idclient, ControleRensatix.Regroupement regroupementDuClient)
        {
            HttpClient httpClient = CatalogueProduit.BuildHttpClientRensatix(GenerateRensatixActivationKeyBanner(idclient));
            string requestUrl = httpClient.BaseAddress + "GetLstFournisseurNonSynchronise?compagnie=" + ControleRensatix.GetCompagnieSiegeSocialRegroupement(regroupementDuClient);
            var response = httpClient.GetAsync(requestUrl).Result;
            List<FournisseurNonSynchronise> lstfnsnonsynchro = new List<FournisseurNonSynchronise>();

            if (response.IsSuccessStatusCode)
            {
                lstfnsnonsynchro = response.Content.ReadAsAsync<List<FournisseurNonSynchronise>>().Result;
            }
            return lstfnsnonsynchro;
        }

        /// <summary>
        /// Follows the same request pattern as the supplier list, with an empty list when the
        /// status is not a success.
        /// </summary>
        public static List<CategorieRegroupement> GetLstCategorieRegroupement(int idclient, ControleRensatix.Regroupement regroupementDuClient)
        {
            HttpClient httpClient = CatalogueProduit.BuildHttpClientRensatix(GenerateRensatixActivationKeyBanner(idclient));
            string requestUrl = httpClient.BaseAddress + "GetLstCategorieRegroupement?compagnie=" + ControleRensatix.GetCompagnieSiegeSocialRegroupement(regroupementDuClient);
            var response = httpClient.GetAsync(requestUrl).Result;
            List<CategorieRegroupement> lstcatreg = new List<CategorieRegroupement>();

            if (response.IsSuccessStatusCode)
            {
                lstcatreg = response.Content.ReadAsAsync<List<CategorieRegroupement>>().Result;
            }
            return lstcatreg;
        }

        /// <summary>
        /// Follows the same request pattern for sale units, with an empty list when the status is
        /// not a success.
        /// </summary>
        public static List<UMRegroupement> GetLstUniteVenteRegroupement(int idclient, ControleRensatix.Regroupement regroupementDuClient)
        {
            HttpClient httpClient = CatalogueProduit.BuildHttpClientRensatix(GenerateRensatixActivationKeyBanner(idclient));
            string requestUrl = httpClient.BaseAddress + "GetLstUMRegroupement?compagnie=" + ControleRensatix.GetCompagnieSiegeSocialRegroupement(regroupementDuClient);
            var response = httpClient.GetAsync(requestUrl).Result;
            List<UMRegroupement> lstumreg = new List<UMRegroupement>();

            if (response.IsSuccessStatusCode)
            {
                lstumreg = response.Content.ReadAsAsync<List<UMRegroupement>>().Result;
            }
            return lstumreg;
        }
        /// <summary>
        /// Posts the file name and the head-office company. The result is false only when the
        /// server succeeds and returns a non-blank message, and that message is returned with it. A
        /// blank reply or a failed call both return true with an empty string.
        /// </summary>
        public static (bool,string) ValiderSiMAJPourClient(int idclient, string nomfichier, ControleRensatix.Regroupement regroupementDuClient)
        {
            HttpClient httpClient = CatalogueProduit.BuildHttpClientRensatix(GenerateRensatixActivationKeyBanner(idclient));
            string requestUrl = httpClient.BaseAddress + "VerifierSiMAJAppliquerAuClient";

            var json = new
            {
                NomFichier = nomfichier,
                Compagnie = ControleRensatix.GetCompagnieSiegeSocialRegroupement(regroupementDuClient)
            };
            var response = httpClient.PostAsJsonAsync(requestUrl, json).Result;
            if (response != null && response.IsSuccessStatusCode)
            {
                string result = response.Content.ReadAsAsync<string>().Result;
                if (string.IsNullOrWhiteSpace(result))
                {
                    //found is true vu quil faut aller voir si on peut appliquer la mise aujourdhui
                    return (true, string.Empty);
                }
                else
                {
                    return (false, result);
                }
            } 
            else
            {
                //envoyee true pour jobliger a activer la mise a jour a toutes fins utiles
                return (true, string.Empty);
            }
        }

    }

   
}
