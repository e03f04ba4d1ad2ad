namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ParametreProvision {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParametreProvision() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ParametreProvision", typeof(ParametreProvision).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AfficherProvision {
            get {
                return ResourceManager.GetString("AfficherProvision", resourceCulture);
            }
        }
        
        internal static string Cat {
            get {
                return ResourceManager.GetString("Cat", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string DateEntente {
            get {
                return ResourceManager.GetString("DateEntente", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        internal static string DetailEntente {
            get {
                return ResourceManager.GetString("DetailEntente", resourceCulture);
            }
        }
        
        internal static string Enregistrer {
            get {
                return ResourceManager.GetString("Enregistrer", resourceCulture);
            }
        }
        
        internal static string Fermer {
            get {
                return ResourceManager.GetString("Fermer", resourceCulture);
            }
        }
        
        internal static string Frequence {
            get {
                return ResourceManager.GetString("Frequence", resourceCulture);
            }
        }
        
        internal static string Imprimer {
            get {
                return ResourceManager.GetString("Imprimer", resourceCulture);
            }
        }
        
        internal static string JourLiv {
            get {
                return ResourceManager.GetString("JourLiv", resourceCulture);
            }
        }
        
        internal static string NoFourni {
            get {
                return ResourceManager.GetString("NoFourni", resourceCulture);
            }
        }
        
        internal static string Nom {
            get {
                return ResourceManager.GetString("Nom", resourceCulture);
            }
        }
        
        internal static string ProvFixe {
            get {
                return ResourceManager.GetString("ProvFixe", resourceCulture);
            }
        }
        
        internal static string ProvTransport {
            get {
                return ResourceManager.GetString("ProvTransport", resourceCulture);
            }
        }
        
        internal static string ProvUnitaire {
            get {
                return ResourceManager.GetString("ProvUnitaire", resourceCulture);
            }
        }
    }
}
