namespace RENSATIX.Strings.en_CA {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Menu {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Menu() {
        }
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.Menu", typeof(Menu).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos les produits.
        /// </summary>
        internal static string AfficherLes {
            get {
                return ResourceManager.GetString("AfficherLes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos transac.
        /// </summary>
        internal static string AfficherTransac {
            get {
                return ResourceManager.GetString("AfficherTransac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter.
        /// </summary>
        internal static string Ajouter {
            get {
                return ResourceManager.GetString("Ajouter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajustements manuels.
        /// </summary>
        internal static string Ajustement {
            get {
                return ResourceManager.GetString("Ajustement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appel de service.
        /// </summary>
        internal static string AppelService {
            get {
                return ResourceManager.GetString("AppelService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A propos.
        /// </summary>
        internal static string APropos {
            get {
                return ResourceManager.GetString("APropos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Balance caisse.
        /// </summary>
        internal static string BalanceCaisse {
            get {
                return ResourceManager.GetString("BalanceCaisse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sommaire des BL.
        /// </summary>
        internal static string BLSommaire {
            get {
                return ResourceManager.GetString("BLSommaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BC.
        /// </summary>
        internal static string BonComm {
            get {
                return ResourceManager.GetString("BonComm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BL.
        /// </summary>
        internal static string BonLiv {
            get {
                return ResourceManager.GetString("BonLiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BR.
        /// </summary>
        internal static string BonReq {
            get {
                return ResourceManager.GetString("BonReq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BV.
        /// </summary>
        internal static string BV {
            get {
                return ResourceManager.GetString("BV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégories prod.
        /// </summary>
        internal static string CatProd {
            get {
                return ResourceManager.GetString("CatProd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Client.
        /// </summary>
        internal static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Clients.
        /// </summary>
        internal static string Clients {
            get {
                return ResourceManager.GetString("Clients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consultation des commandes.
        /// </summary>
        internal static string Commandes {
            get {
                return ResourceManager.GetString("Commandes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptabilité.
        /// </summary>
        internal static string Comptabilite {
            get {
                return ResourceManager.GetString("Comptabilite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consultation.
        /// </summary>
        internal static string Consultation {
            get {
                return ResourceManager.GetString("Consultation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consultation inventaire.
        /// </summary>
        internal static string ConsultationInv {
            get {
                return ResourceManager.GetString("ConsultationInv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Courriel.
        /// </summary>
        internal static string Courriel {
            get {
                return ResourceManager.GetString("Courriel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création de codes.
        /// </summary>
        internal static string CreationCode {
            get {
                return ResourceManager.GetString("CreationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création d&apos;étiquettes.
        /// </summary>
        internal static string CreationEti {
            get {
                return ResourceManager.GetString("CreationEti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cr./Mod..
        /// </summary>
        internal static string CreerModifier {
            get {
                return ResourceManager.GetString("CreerModifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dernière Ref.
        /// </summary>
        internal static string DerniereRef {
            get {
                return ResourceManager.GetString("DerniereRef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Derniers 30 jours.
        /// </summary>
        internal static string DerniersMois {
            get {
                return ResourceManager.GetString("DerniersMois", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transac. du jour.
        /// </summary>
        internal static string DuJour {
            get {
                return ResourceManager.GetString("DuJour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echantillon.
        /// </summary>
        internal static string Echantillon {
            get {
                return ResourceManager.GetString("Echantillon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enlever.
        /// </summary>
        internal static string Enlever {
            get {
                return ResourceManager.GetString("Enlever", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entièrement pay..
        /// </summary>
        internal static string EntierementPaye {
            get {
                return ResourceManager.GetString("EntierementPaye", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entrée de données.
        /// </summary>
        internal static string EntreeDonnees {
            get {
                return ResourceManager.GetString("EntreeDonnees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Factures.
        /// </summary>
        internal static string Facture {
            get {
                return ResourceManager.GetString("Facture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Facture directe.
        /// </summary>
        internal static string FactureDirect {
            get {
                return ResourceManager.GetString("FactureDirect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Factures non trans.
        /// </summary>
        internal static string FactureNonTrans {
            get {
                return ResourceManager.GetString("FactureNonTrans", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Factures transférées.
        /// </summary>
        internal static string FactureTransfere {
            get {
                return ResourceManager.GetString("FactureTransfere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer tous.
        /// </summary>
        internal static string FermerTout {
            get {
                return ResourceManager.GetString("FermerTout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fiche client.
        /// </summary>
        internal static string FicheClient {
            get {
                return ResourceManager.GetString("FicheClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fournisseur.
        /// </summary>
        internal static string Fournisseur {
            get {
                return ResourceManager.GetString("Fournisseur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BF.
        /// </summary>
        internal static string FS {
            get {
                return ResourceManager.GetString("FS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion.
        /// </summary>
        internal static string Gestion {
            get {
                return ResourceManager.GetString("Gestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion agenda.
        /// </summary>
        internal static string GestionAgenda {
            get {
                return ResourceManager.GetString("GestionAgenda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion des entrepôts.
        /// </summary>
        internal static string GestionEntrepot {
            get {
                return ResourceManager.GetString("GestionEntrepot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion LOC.
        /// </summary>
        internal static string GestionLoc {
            get {
                return ResourceManager.GetString("GestionLoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion des localisations.
        /// </summary>
        internal static string GestionLocalisations {
            get {
                return ResourceManager.GetString("GestionLocalisations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion des préparations.
        /// </summary>
        internal static string GestionPreparations {
            get {
                return ResourceManager.GetString("GestionPreparations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion de projet.
        /// </summary>
        internal static string GestionProjet {
            get {
                return ResourceManager.GetString("GestionProjet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dernières 2 sem..
        /// </summary>
        internal static string Hebdomadaire {
            get {
                return ResourceManager.GetString("Hebdomadaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Historique.
        /// </summary>
        internal static string Historique {
            get {
                return ResourceManager.GetString("Historique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Horaire journée.
        /// </summary>
        internal static string HoraireJour {
            get {
                return ResourceManager.GetString("HoraireJour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impression Acomba.
        /// </summary>
        internal static string ImpAcomba {
            get {
                return ResourceManager.GetString("ImpAcomba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation de produits.
        /// </summary>
        internal static string ImportationProduit {
            get {
                return ResourceManager.GetString("ImportationProduit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inventaire.
        /// </summary>
        internal static string Inventaire {
            get {
                return ResourceManager.GetString("Inventaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste de prix.
        /// </summary>
        internal static string ListePrix {
            get {
                return ResourceManager.GetString("ListePrix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des transac..
        /// </summary>
        internal static string ListeTransaction {
            get {
                return ResourceManager.GetString("ListeTransaction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste de transferts.
        /// </summary>
        internal static string ListeTransferts {
            get {
                return ResourceManager.GetString("ListeTransferts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manuel SURF.
        /// </summary>
        internal static string ManuelSurf {
            get {
                return ResourceManager.GetString("ManuelSurf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour Acomba.
        /// </summary>
        internal static string MiseAJourAcomba {
            get {
                return ResourceManager.GetString("MiseAJourAcomba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mises à jour.
        /// </summary>
        internal static string MisesJour {
            get {
                return ResourceManager.GetString("MisesJour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveautées.
        /// </summary>
        internal static string Nouveaute {
            get {
                return ResourceManager.GetString("Nouveaute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acomba Nuage.
        /// </summary>
        internal static string Nuage {
            get {
                return ResourceManager.GetString("Nuage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Outil.
        /// </summary>
        internal static string Outil {
            get {
                return ResourceManager.GetString("Outil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entrée paiement.
        /// </summary>
        internal static string Paiement {
            get {
                return ResourceManager.GetString("Paiement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètre.
        /// </summary>
        internal static string Parametre {
            get {
                return ResourceManager.GetString("Parametre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prov.Trans.
        /// </summary>
        internal static string ProvisionTransport {
            get {
                return ResourceManager.GetString("ProvisionTransport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quitter.
        /// </summary>
        internal static string Quitter {
            get {
                return ResourceManager.GetString("Quitter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rabais client.
        /// </summary>
        internal static string RabaisClient {
            get {
                return ResourceManager.GetString("RabaisClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapport.
        /// </summary>
        internal static string Rapport {
            get {
                return ResourceManager.GetString("Rapport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réception.
        /// </summary>
        internal static string Reception {
            get {
                return ResourceManager.GetString("Reception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No. référence.
        /// </summary>
        internal static string ReferenceNo {
            get {
                return ResourceManager.GetString("ReferenceNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Selectionner.
        /// </summary>
        internal static string Selectionner {
            get {
                return ResourceManager.GetString("Selectionner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Solde client.
        /// </summary>
        internal static string Solde {
            get {
                return ResourceManager.GetString("Solde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Soumissions.
        /// </summary>
        internal static string Soumission {
            get {
                return ResourceManager.GetString("Soumission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Statistique.
        /// </summary>
        internal static string Statistique {
            get {
                return ResourceManager.GetString("Statistique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Systeme.
        /// </summary>
        internal static string Systeme {
            get {
                return ResourceManager.GetString("Systeme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Table de données.
        /// </summary>
        internal static string TableDonnees {
            get {
                return ResourceManager.GetString("TableDonnees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes les transac.
        /// </summary>
        internal static string TouteTransac {
            get {
                return ResourceManager.GetString("TouteTransac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transactions.
        /// </summary>
        internal static string Transaction {
            get {
                return ResourceManager.GetString("Transaction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Usagers.
        /// </summary>
        internal static string Usagers {
            get {
                return ResourceManager.GetString("Usagers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vendeur.
        /// </summary>
        internal static string Vendeur {
            get {
                return ResourceManager.GetString("Vendeur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vider écran.
        /// </summary>
        internal static string ViderEcran {
            get {
                return ResourceManager.GetString("ViderEcran", resourceCulture);
            }
        }
    }
}
