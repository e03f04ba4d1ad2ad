namespace RENSATIX.Strings.en_CA {
    /// <summary>
    ///     Classe de ressource fortement typée, destinée, entre autres, à  la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RapportInventaire {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RapportInventaire() {
        }
        
        /// <summary>
        ///     Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.RapportInventaire", typeof(RapportInventaire).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///     Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///     les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        internal static string Categorie {
            get {
                return ResourceManager.GetString("Categorie", resourceCulture);
            }
        }
        
        internal static string Detaille {
            get {
                return ResourceManager.GetString("Detaille", resourceCulture);
            }
        }
        
        internal static string EvalInv {
            get {
                return ResourceManager.GetString("EvalInv", resourceCulture);
            }
        }
        
        internal static string ExclureQteZero {
            get {
                return ResourceManager.GetString("ExclureQteZero", resourceCulture);
            }
        }
        
        internal static string Fermer {
            get {
                return ResourceManager.GetString("Fermer", resourceCulture);
            }
        }
        
        internal static string InclureProdInactif {
            get {
                return ResourceManager.GetString("InclureProdInactif", resourceCulture);
            }
        }
        
        internal static string ListeInv {
            get {
                return ResourceManager.GetString("ListeInv", resourceCulture);
            }
        }
        
        internal static string ParCat {
            get {
                return ResourceManager.GetString("ParCat", resourceCulture);
            }
        }
        
        internal static string ParProd {
            get {
                return ResourceManager.GetString("ParProd", resourceCulture);
            }
        }
        
        internal static string ParStock {
            get {
                return ResourceManager.GetString("ParStock", resourceCulture);
            }
        }
        
        internal static string Produire {
            get {
                return ResourceManager.GetString("Produire", resourceCulture);
            }
        }
        
        internal static string RpportInv {
            get {
                return ResourceManager.GetString("RpportInv", resourceCulture);
            }
        }
        
        internal static string Sommaire {
            get {
                return ResourceManager.GetString("Sommaire", resourceCulture);
            }
        }
    }
}
