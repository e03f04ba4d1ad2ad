namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ParametreRabaisAuxClients {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParametreRabaisAuxClients() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ParametreRabaisAuxClients", typeof(ParametreRabaisAuxClients).Assembly);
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
        
        internal static string AppliquerModeles {
            get {
                return ResourceManager.GetString("AppliquerModeles", resourceCulture);
            }
        }
        
        internal static string AucunRabais {
            get {
                return ResourceManager.GetString("AucunRabais", resourceCulture);
            }
        }
        
        internal static string Cat {
            get {
                return ResourceManager.GetString("Cat", resourceCulture);
            }
        }
        
        internal static string CetteSelection {
            get {
                return ResourceManager.GetString("CetteSelection", resourceCulture);
            }
        }
        
        internal static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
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
        
        internal static string Imprimer {
            get {
                return ResourceManager.GetString("Imprimer", resourceCulture);
            }
        }
        
        internal static string ListeModeles {
            get {
                return ResourceManager.GetString("ListeModeles", resourceCulture);
            }
        }
        
        internal static string Nom {
            get {
                return ResourceManager.GetString("Nom", resourceCulture);
            }
        }
        
        internal static string NumeroClient {
            get {
                return ResourceManager.GetString("NumeroClient", resourceCulture);
            }
        }
        
        internal static string Prix {
            get {
                return ResourceManager.GetString("Prix", resourceCulture);
            }
        }
        
        internal static string Rabais {
            get {
                return ResourceManager.GetString("Rabais", resourceCulture);
            }
        }
        
        internal static string RabaisAuxClients {
            get {
                return ResourceManager.GetString("RabaisAuxClients", resourceCulture);
            }
        }
        
        internal static string ToutesLesCategories {
            get {
                return ResourceManager.GetString("ToutesLesCategories", resourceCulture);
            }
        }
        
        internal static string ViderLecran {
            get {
                return ResourceManager.GetString("ViderLecran", resourceCulture);
            }
        }
    }
}
