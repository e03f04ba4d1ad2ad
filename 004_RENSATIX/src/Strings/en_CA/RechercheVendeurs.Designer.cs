namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RechercheVendeurs {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.RechercheVendeurs", typeof(RechercheVendeurs).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Fermer {
            get { return ResourceManager.GetString("Fermer", resourceCulture); }
        }

        internal static string Nom {
            get { return ResourceManager.GetString("Nom", resourceCulture); }
        }

        internal static string Numero {
            get { return ResourceManager.GetString("Numero", resourceCulture); }
        }

        internal static string Prenom {
            get { return ResourceManager.GetString("Prenom", resourceCulture); }
        }

        internal static string RechercheVendeur {
            get { return ResourceManager.GetString("RechercheVendeur", resourceCulture); }
        }

        internal static string Selectionner {
            get { return ResourceManager.GetString("Selectionner", resourceCulture); }
        }

        internal static string ViderEcran {
            get { return ResourceManager.GetString("ViderEcran", resourceCulture); }
        }
    }
}
