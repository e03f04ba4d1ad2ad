namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LivraisonNonSorti {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.LivraisonNonSorti", typeof(LivraisonNonSorti).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string DateLiv {
            get { return ResourceManager.GetString("DateLiv", resourceCulture); }
        }

        internal static string Fermer {
            get { return ResourceManager.GetString("Fermer", resourceCulture); }
        }

        internal static string Imprimer {
            get { return ResourceManager.GetString("Imprimer", resourceCulture); }
        }

        internal static string Loc {
            get { return ResourceManager.GetString("Loc", resourceCulture); }
        }

        internal static string Statut {
            get { return ResourceManager.GetString("Statut", resourceCulture); }
        }

        internal static string Succursale {
            get { return ResourceManager.GetString("Succursale", resourceCulture); }
        }

        internal static string Titre {
            get { return ResourceManager.GetString("Titre", resourceCulture); }
        }
    }
}
