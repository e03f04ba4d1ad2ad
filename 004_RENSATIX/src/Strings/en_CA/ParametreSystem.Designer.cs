namespace RENSATIX.Strings.en_CA {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ParametreSystem {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParametreSystem() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ParametreSystem", typeof(ParametreSystem).Assembly);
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
        
        internal static string Actif {
            get {
                return ResourceManager.GetString("Actif", resourceCulture);
            }
        }
        
        internal static string Adresse {
            get {
                return ResourceManager.GetString("Adresse", resourceCulture);
            }
        }
        
        internal static string AjouterResponsable {
            get {
                return ResourceManager.GetString("AjouterResponsable", resourceCulture);
            }
        }
        
        internal static string AjustementBV {
            get {
                return ResourceManager.GetString("AjustementBV", resourceCulture);
            }
        }
        
        internal static string Annuler {
            get {
                return ResourceManager.GetString("Annuler", resourceCulture);
            }
        }
        
        internal static string AppelService {
            get {
                return ResourceManager.GetString("AppelService", resourceCulture);
            }
        }
        
        internal static string Applications {
            get {
                return ResourceManager.GetString("Applications", resourceCulture);
            }
        }
        
        internal static string Arrondir {
            get {
                return ResourceManager.GetString("Arrondir", resourceCulture);
            }
        }
        
        internal static string Automatique {
            get {
                return ResourceManager.GetString("Automatique", resourceCulture);
            }
        }
        
        internal static string AvecQteDispoSeulement {
            get {
                return ResourceManager.GetString("AvecQteDispoSeulement", resourceCulture);
            }
        }
        
        internal static string BonCommande {
            get {
                return ResourceManager.GetString("BonCommande", resourceCulture);
            }
        }
        
        internal static string BonRequisition {
            get {
                return ResourceManager.GetString("BonRequisition", resourceCulture);
            }
        }
        
        internal static string CatProduitAcombaDescrFacture {
            get {
                return ResourceManager.GetString("CatProduitAcombaDescrFacture", resourceCulture);
            }
        }
        
        internal static string CheminDacces {
            get {
                return ResourceManager.GetString("CheminDacces", resourceCulture);
            }
        }
        
        internal static string ClientAcombaDefaut {
            get {
                return ResourceManager.GetString("ClientAcombaDefaut", resourceCulture);
            }
        }
        
        internal static string CompteAchat {
            get {
                return ResourceManager.GetString("CompteAchat", resourceCulture);
            }
        }
        
        internal static string CompteBancaire {
            get {
                return ResourceManager.GetString("CompteBancaire", resourceCulture);
            }
        }
        
        internal static string CompteDepensePose {
            get {
                return ResourceManager.GetString("CompteDepensePose", resourceCulture);
            }
        }
        
        internal static string CompteEchantillon {
            get {
                return ResourceManager.GetString("CompteEchantillon", resourceCulture);
            }
        }
        
        internal static string CompteEscPose {
            get {
                return ResourceManager.GetString("CompteEscPose", resourceCulture);
            }
        }
        
        internal static string ComptePayable {
            get {
                return ResourceManager.GetString("ComptePayable", resourceCulture);
            }
        }
        
        internal static string ComptesGl {
            get {
                return ResourceManager.GetString("ComptesGl", resourceCulture);
            }
        }
        
        internal static string CompteTransport {
            get {
                return ResourceManager.GetString("CompteTransport", resourceCulture);
            }
        }
        
        internal static string Coordonnées {
            get {
                return ResourceManager.GetString("Coordonnées", resourceCulture);
            }
        }
        
        internal static string Courriel {
            get {
                return ResourceManager.GetString("Courriel", resourceCulture);
            }
        }
        
        internal static string DateRequiseObligatoire {
            get {
                return ResourceManager.GetString("DateRequiseObligatoire", resourceCulture);
            }
        }
        
        internal static string DebutAnnee {
            get {
                return ResourceManager.GetString("DebutAnnee", resourceCulture);
            }
        }
        
        internal static string Enregistrer {
            get {
                return ResourceManager.GetString("Enregistrer", resourceCulture);
            }
        }
        
        internal static string EnregistrerModif {
            get {
                return ResourceManager.GetString("EnregistrerModif", resourceCulture);
            }
        }
        
        internal static string EntrpotPrincipal {
            get {
                return ResourceManager.GetString("EntrpotPrincipal", resourceCulture);
            }
        }
        
        internal static string Environnement {
            get {
                return ResourceManager.GetString("Environnement", resourceCulture);
            }
        }
        
        internal static string EscAchat {
            get {
                return ResourceManager.GetString("EscAchat", resourceCulture);
            }
        }
        
        internal static string EscVente {
            get {
                return ResourceManager.GetString("EscVente", resourceCulture);
            }
        }
        
        internal static string Excel {
            get {
                return ResourceManager.GetString("Excel", resourceCulture);
            }
        }
        
        internal static string Facturation {
            get {
                return ResourceManager.GetString("Facturation", resourceCulture);
            }
        }
        
        internal static string FacturationBarre {
            get {
                return ResourceManager.GetString("FacturationBarre", resourceCulture);
            }
        }
        
        internal static string Facture {
            get {
                return ResourceManager.GetString("Facture", resourceCulture);
            }
        }
        
        internal static string FactureSurf {
            get {
                return ResourceManager.GetString("FactureSurf", resourceCulture);
            }
        }
        
        internal static string Fermer {
            get {
                return ResourceManager.GetString("Fermer", resourceCulture);
            }
        }
        
        internal static string Folio {
            get {
                return ResourceManager.GetString("Folio", resourceCulture);
            }
        }
        
        internal static string GestionSuccursaleMultiple {
            get {
                return ResourceManager.GetString("GestionSuccursaleMultiple", resourceCulture);
            }
        }
        
        internal static string GroupeTaxesDefaut {
            get {
                return ResourceManager.GetString("GroupeTaxesDefaut", resourceCulture);
            }
        }
        
        internal static string Heure {
            get {
                return ResourceManager.GetString("Heure", resourceCulture);
            }
        }
        
        internal static string IgnorerProduitInactif {
            get {
                return ResourceManager.GetString("IgnorerProduitInactif", resourceCulture);
            }
        }
        
        internal static string ImpBonsCueDefaut {
            get {
                return ResourceManager.GetString("ImpBonsCueDefaut", resourceCulture);
            }
        }
        
        internal static string ImpBonsLivDefaut {
            get {
                return ResourceManager.GetString("ImpBonsLivDefaut", resourceCulture);
            }
        }
        
        internal static string ImprimanteEtiquetteDefaut {
            get {
                return ResourceManager.GetString("ImprimanteEtiquetteDefaut", resourceCulture);
            }
        }
        
        internal static string Inactif {
            get {
                return ResourceManager.GetString("Inactif", resourceCulture);
            }
        }
        
        internal static string Inventaire {
            get {
                return ResourceManager.GetString("Inventaire", resourceCulture);
            }
        }
        
        internal static string Jour {
            get {
                return ResourceManager.GetString("Jour", resourceCulture);
            }
        }
        
        internal static string LicenseRBQ {
            get {
                return ResourceManager.GetString("LicenseRBQ", resourceCulture);
            }
        }
        
        internal static string ListePrix {
            get {
                return ResourceManager.GetString("ListePrix", resourceCulture);
            }
        }
        
        internal static string Logo {
            get {
                return ResourceManager.GetString("Logo", resourceCulture);
            }
        }
        
        internal static string LogoSecondaire {
            get {
                return ResourceManager.GetString("LogoSecondaire", resourceCulture);
            }
        }
        
        internal static string Manuelle {
            get {
                return ResourceManager.GetString("Manuelle", resourceCulture);
            }
        }
        
        internal static string MargeProfitDefaut {
            get {
                return ResourceManager.GetString("MargeProfitDefaut", resourceCulture);
            }
        }
        
        internal static string MarquePriveObligatoire {
            get {
                return ResourceManager.GetString("MarquePriveObligatoire", resourceCulture);
            }
        }
        
        internal static string MiseAJour {
            get {
                return ResourceManager.GetString("MiseAJour", resourceCulture);
            }
        }
        
        internal static string ModalitePaiementDefaut {
            get {
                return ResourceManager.GetString("ModalitePaiementDefaut", resourceCulture);
            }
        }
        
        internal static string ModeleEtiquetteDefaut {
            get {
                return ResourceManager.GetString("ModeleEtiquetteDefaut", resourceCulture);
            }
        }
        
        internal static string MsgEntrpotPrincipal {
            get {
                return ResourceManager.GetString("MsgEntrpotPrincipal", resourceCulture);
            }
        }
        
        internal static string MsgText {
            get {
                return ResourceManager.GetString("MsgText", resourceCulture);
            }
        }
        
        internal static string NbreCopieDefault {
            get {
                return ResourceManager.GetString("NbreCopieDefault", resourceCulture);
            }
        }
        
        internal static string NbreMoisDefaut {
            get {
                return ResourceManager.GetString("NbreMoisDefaut", resourceCulture);
            }
        }
        
        internal static string NEQ {
            get {
                return ResourceManager.GetString("NEQ", resourceCulture);
            }
        }
        
        internal static string NoIdCaisse {
            get {
                return ResourceManager.GetString("NoIdCaisse", resourceCulture);
            }
        }
        
        internal static string Nom {
            get {
                return ResourceManager.GetString("Nom", resourceCulture);
            }
        }
        
        internal static string NomCaisseMembre {
            get {
                return ResourceManager.GetString("NomCaisseMembre", resourceCulture);
            }
        }
        
        internal static string NomMembre {
            get {
                return ResourceManager.GetString("NomMembre", resourceCulture);
            }
        }
        
        internal static string NouveauTexte {
            get {
                return ResourceManager.GetString("NouveauTexte", resourceCulture);
            }
        }
        
        internal static string Nuage {
            get {
                return ResourceManager.GetString("Nuage", resourceCulture);
            }
        }
        
        internal static string Parametres {
            get {
                return ResourceManager.GetString("Parametres", resourceCulture);
            }
        }
        
        internal static string ParametresSupp {
            get {
                return ResourceManager.GetString("ParametresSupp", resourceCulture);
            }
        }
        
        internal static string PasImpNumeroProduit {
            get {
                return ResourceManager.GetString("PasImpNumeroProduit", resourceCulture);
            }
        }
        
        internal static string Photos {
            get {
                return ResourceManager.GetString("Photos", resourceCulture);
            }
        }
        
        internal static string PiecesJointes {
            get {
                return ResourceManager.GetString("PiecesJointes", resourceCulture);
            }
        }
        
        internal static string Prenom {
            get {
                return ResourceManager.GetString("Prenom", resourceCulture);
            }
        }
        
        internal static string Prix {
            get {
                return ResourceManager.GetString("Prix", resourceCulture);
            }
        }
        
        internal static string Rapports {
            get {
                return ResourceManager.GetString("Rapports", resourceCulture);
            }
        }
        
        internal static string Recherche {
            get {
                return ResourceManager.GetString("Recherche", resourceCulture);
            }
        }
        
        internal static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }
        
        internal static string Regroupement {
            get {
                return ResourceManager.GetString("Regroupement", resourceCulture);
            }
        }
        
        internal static string Repertoires {
            get {
                return ResourceManager.GetString("Repertoires", resourceCulture);
            }
        }
        
        internal static string Responsables {
            get {
                return ResourceManager.GetString("Responsables", resourceCulture);
            }
        }
        
        internal static string SequenceDepart {
            get {
                return ResourceManager.GetString("SequenceDepart", resourceCulture);
            }
        }
        
        internal static string SignatureRequise {
            get {
                return ResourceManager.GetString("SignatureRequise", resourceCulture);
            }
        }
        
        internal static string Societe {
            get {
                return ResourceManager.GetString("Societe", resourceCulture);
            }
        }
        
        internal static string Stock {
            get {
                return ResourceManager.GetString("Stock", resourceCulture);
            }
        }
        
        internal static string Succursales {
            get {
                return ResourceManager.GetString("Succursales", resourceCulture);
            }
        }
        
        internal static string SupprimerTexte {
            get {
                return ResourceManager.GetString("SupprimerTexte", resourceCulture);
            }
        }
        
        internal static string Tel {
            get {
                return ResourceManager.GetString("Tel", resourceCulture);
            }
        }
        
        internal static string TesterConnexion {
            get {
                return ResourceManager.GetString("TesterConnexion", resourceCulture);
            }
        }
        
        internal static string TexteDefaut {
            get {
                return ResourceManager.GetString("TexteDefaut", resourceCulture);
            }
        }
        
        internal static string TexteImp {
            get {
                return ResourceManager.GetString("TexteImp", resourceCulture);
            }
        }
        
        internal static string TextPiedPage {
            get {
                return ResourceManager.GetString("TextPiedPage", resourceCulture);
            }
        }
        
        internal static string Titre {
            get {
                return ResourceManager.GetString("Titre", resourceCulture);
            }
        }
        
        internal static string TPS {
            get {
                return ResourceManager.GetString("TPS", resourceCulture);
            }
        }
        
        internal static string TVH {
            get {
                return ResourceManager.GetString("TVH", resourceCulture);
            }
        }
        
        internal static string TVP {
            get {
                return ResourceManager.GetString("TVP", resourceCulture);
            }
        }
        
        internal static string TypeVente {
            get {
                return ResourceManager.GetString("TypeVente", resourceCulture);
            }
        }
        
        internal static string TypeVenteDefaut {
            get {
                return ResourceManager.GetString("TypeVenteDefaut", resourceCulture);
            }
        }
        
        internal static string Usager {
            get {
                return ResourceManager.GetString("Usager", resourceCulture);
            }
        }
        
        internal static string Verification {
            get {
                return ResourceManager.GetString("Verification", resourceCulture);
            }
        }
        
        internal static string VerificationMarge {
            get {
                return ResourceManager.GetString("VerificationMarge", resourceCulture);
            }
        }
        
        internal static string Word {
            get {
                return ResourceManager.GetString("Word", resourceCulture);
            }
        }
    }
}
