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
    internal class RapportGestion {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RapportGestion() {
        }
        
        /// <summary>
        ///     Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.RapportGestion", typeof(RapportGestion).Assembly);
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
        
        internal static string Au {
            get {
                return ResourceManager.GetString("Au", resourceCulture);
            }
        }
        
        internal static string AvecPose {
            get {
                return ResourceManager.GetString("AvecPose", resourceCulture);
            }
        }
        
        internal static string Commission {
            get {
                return ResourceManager.GetString("Commission", resourceCulture);
            }
        }
        
        internal static string Du {
            get {
                return ResourceManager.GetString("Du", resourceCulture);
            }
        }
        
        internal static string EntierementLivre {
            get {
                return ResourceManager.GetString("EntierementLivre", resourceCulture);
            }
        }
        
        internal static string FacturePaye {
            get {
                return ResourceManager.GetString("FacturePaye", resourceCulture);
            }
        }
        
        internal static string Fermer {
            get {
                return ResourceManager.GetString("Fermer", resourceCulture);
            }
        }
        
        internal static string NonLivre {
            get {
                return ResourceManager.GetString("NonLivre", resourceCulture);
            }
        }
        
        internal static string Parametres {
            get {
                return ResourceManager.GetString("Parametres", resourceCulture);
            }
        }
        
        internal static string PartiellementLivre {
            get {
                return ResourceManager.GetString("PartiellementLivre", resourceCulture);
            }
        }
        
        internal static string Produire {
            get {
                return ResourceManager.GetString("Produire", resourceCulture);
            }
        }
        
        internal static string RapportGestionTitre {
            get {
                return ResourceManager.GetString("RapportGestionTitre", resourceCulture);
            }
        }
        
        internal static string SansPoses {
            get {
                return ResourceManager.GetString("SansPoses", resourceCulture);
            }
        }
        
        internal static string Selection {
            get {
                return ResourceManager.GetString("Selection", resourceCulture);
            }
        }
        
        internal static string Statut {
            get {
                return ResourceManager.GetString("Statut", resourceCulture);
            }
        }
        
        internal static string StatutBV {
            get {
                return ResourceManager.GetString("StatutBV", resourceCulture);
            }
        }
        
        internal static string Succursale {
            get {
                return ResourceManager.GetString("Succursale", resourceCulture);
            }
        }
        
        internal static string Tous {
            get {
                return ResourceManager.GetString("Tous", resourceCulture);
            }
        }
        
        internal static string TypeRapport {
            get {
                return ResourceManager.GetString("TypeRapport", resourceCulture);
            }
        }
        
        internal static string Vendeur {
            get {
                return ResourceManager.GetString("Vendeur", resourceCulture);
            }
        }
        
        internal static string VentesJour {
            get {
                return ResourceManager.GetString("VentesJour", resourceCulture);
            }
        }
    }
}
