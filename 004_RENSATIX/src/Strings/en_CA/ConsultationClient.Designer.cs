namespace RENSATIX.Strings.en_CA {
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ConsultationClient {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConsultationClient() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ConsultationClient", typeof(ConsultationClient).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Catégorie.
        /// </summary>
        internal static string Categorie {
            get {
                return ResourceManager.GetString("Categorie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code produit.
        /// </summary>
        internal static string CodeProd {
            get {
                return ResourceManager.GetString("CodeProd", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consultation du client.
        /// </summary>
        internal static string ConsultationDuClient {
            get {
                return ResourceManager.GetString("ConsultationClient", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contenant.
        /// </summary>
        internal static string Contenant {
            get {
                return ResourceManager.GetString("Contenant", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur.
        /// </summary>
        internal static string Couleur {
            get {
                return ResourceManager.GetString("Couleur", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à CUP.
        /// </summary>
        internal static string CUP {
            get {
                return ResourceManager.GetString("CUP", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description.
        /// </summary>
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description anglaise.
        /// </summary>
        internal static string DescriptionAn {
            get {
                return ResourceManager.GetString("DescriptionAn", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disponible.
        /// </summary>
        internal static string Disponible {
            get {
                return ResourceManager.GetString("Disponible", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à En comm.
        /// </summary>
        internal static string EnComm {
            get {
                return ResourceManager.GetString("EnComm", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à En main.
        /// </summary>
        internal static string EnMain {
            get {
                return ResourceManager.GetString("EnMain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à [_Fermer].
        /// </summary>
        internal static string Fermer {
            get {
                return ResourceManager.GetString("Fermer", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Ignorer les produits sans stock.
        /// </summary>
        internal static string IgnorerStock {
            get {
                return ResourceManager.GetString("IgnorerStock", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Largeur.
        /// </summary>
        internal static string Largeur {
            get {
                return ResourceManager.GetString("Largeur", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Localisation.
        /// </summary>
        internal static string Localisation {
            get {
                return ResourceManager.GetString("Localisation", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Longueur.
        /// </summary>
        internal static string Longueur {
            get {
                return ResourceManager.GetString("Longueur", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lot de teinture.
        /// </summary>
        internal static string LotTeinture {
            get {
                return ResourceManager.GetString("LotTeinture", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code produit utilisé.
        /// </summary>
        internal static string MarquePrive {
            get {
                return ResourceManager.GetString("MarquePrive", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Marque privée anglais.
        /// </summary>
        internal static string MarquePriveAn {
            get {
                return ResourceManager.GetString("MarquePriveAn", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nb unités.
        /// </summary>
        internal static string NbreUnite {
            get {
                return ResourceManager.GetString("NbreUnite", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à No de stock.
        /// </summary>
        internal static string NoStock {
            get {
                return ResourceManager.GetString("NoStock", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à pc².
        /// </summary>
        internal static string PiedCarre {
            get {
                return ResourceManager.GetString("PiedCarre", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix de vente.
        /// </summary>
        internal static string Prix {
            get {
                return ResourceManager.GetString("Prix", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à [_Recherche].
        /// </summary>
        internal static string Recherche {
            get {
                return ResourceManager.GetString("Recherche", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réservé.
        /// </summary>
        internal static string Reserve {
            get {
                return ResourceManager.GetString("Reserve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Style.
        /// </summary>
        internal static string Style {
            get {
                return ResourceManager.GetString("Style", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Succursale.
        /// </summary>
        internal static string Succursale {
            get {
                return ResourceManager.GetString("Succursale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unité de vente.
        /// </summary>
        internal static string UniteVente {
            get {
                return ResourceManager.GetString("UniteVente", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à [_Vider l&apos;écran].
        /// </summary>
        internal static string ViderEcran {
            get {
                return ResourceManager.GetString("ViderEcran", resourceCulture);
            }
        }
    }
}
