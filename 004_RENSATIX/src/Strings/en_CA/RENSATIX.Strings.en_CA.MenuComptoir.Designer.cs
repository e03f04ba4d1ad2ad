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
    internal class MenuComptoir {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MenuComptoir() {
        }
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.MenuComptoir", typeof(MenuComptoir).Assembly);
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
        internal static string AffTransac {
            get {
                return ResourceManager.GetString("AffTransac", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Appel de service.
        /// </summary>
        internal static string AppelService {
            get {
                return ResourceManager.GetString("AppelService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BV.
        /// </summary>
        internal static string BonVente {
            get {
                return ResourceManager.GetString("BonVente", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Comptoir caisse.
        /// </summary>
        internal static string ComptoirCaisse {
            get {
                return ResourceManager.GetString("ComptoirCaisse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consultation clients.
        /// </summary>
        internal static string ConsultationClient {
            get {
                return ResourceManager.GetString("ConsultationClient", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Dernier mois.
        /// </summary>
        internal static string DernierMois {
            get {
                return ResourceManager.GetString("DernierMois", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Non trans.
        /// </summary>
        internal static string FactNonTrans {
            get {
                return ResourceManager.GetString("FactNonTrans", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Facture.
        /// </summary>
        internal static string Facture {
            get {
                return ResourceManager.GetString("Facture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Facture directe.
        /// </summary>
        internal static string FactureDirecte {
            get {
                return ResourceManager.GetString("FactureDirecte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Facture transférée.
        /// </summary>
        internal static string FactureTransfere {
            get {
                return ResourceManager.GetString("FactureTransfere", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Horaire hebdo..
        /// </summary>
        internal static string HoraireHebdo {
            get {
                return ResourceManager.GetString("HoraireHebdo", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Liste de prix.
        /// </summary>
        internal static string ListePrix {
            get {
                return ResourceManager.GetString("ListePrix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No. client.
        /// </summary>
        internal static string NoClient {
            get {
                return ResourceManager.GetString("NoClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prov. Trans.
        /// </summary>
        internal static string ProvTrans {
            get {
                return ResourceManager.GetString("ProvTrans", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No. référence.
        /// </summary>
        internal static string ReferenceNoFact {
            get {
                return ResourceManager.GetString("ReferenceNoFact", resourceCulture);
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
        internal static string SoldeClient {
            get {
                return ResourceManager.GetString("SoldeClient", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Toutes les transac.
        /// </summary>
        internal static string ToutesTransac {
            get {
                return ResourceManager.GetString("ToutesTransac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transactions.
        /// </summary>
        internal static string Transactions {
            get {
                return ResourceManager.GetString("Transactions", resourceCulture);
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
