namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RechercheInventaire {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.RechercheInventaire", typeof(RechercheInventaire).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AvecQteDispo {
            get { return ResourceManager.GetString("AvecQteDispo", resourceCulture); }
        }

        internal static string CUP {
            get { return ResourceManager.GetString("CUP", resourceCulture); }
        }

        internal static string Categorie {
            get { return ResourceManager.GetString("Categorie", resourceCulture); }
        }

        internal static string CodeProd {
            get { return ResourceManager.GetString("CodeProd", resourceCulture); }
        }

        internal static string Couleur {
            get { return ResourceManager.GetString("Couleur", resourceCulture); }
        }

        internal static string Fournisseur {
            get { return ResourceManager.GetString("Fournisseur", resourceCulture); }
        }

        internal static string IgnorerProdInactif {
            get { return ResourceManager.GetString("IgnorerProdInactif", resourceCulture); }
        }

        internal static string Largeur {
            get { return ResourceManager.GetString("Largeur", resourceCulture); }
        }

        internal static string Localisation {
            get { return ResourceManager.GetString("Localisation", resourceCulture); }
        }

        internal static string Longueur {
            get { return ResourceManager.GetString("Longueur", resourceCulture); }
        }

        internal static string LotTeinture {
            get { return ResourceManager.GetString("LotTeinture", resourceCulture); }
        }

        internal static string NumStock {
            get { return ResourceManager.GetString("NumStock", resourceCulture); }
        }

        internal static string RechercheInv {
            get { return ResourceManager.GetString("RechercheInv", resourceCulture); }
        }

        internal static string Style {
            get { return ResourceManager.GetString("Style", resourceCulture); }
        }

        internal static string Succursale {
            get { return ResourceManager.GetString("Succursale", resourceCulture); }
        }
    }
}
