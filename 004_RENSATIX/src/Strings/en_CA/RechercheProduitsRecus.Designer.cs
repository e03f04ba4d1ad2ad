namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RechercheProduitsRecus {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.RechercheProduitsRecus", typeof(RechercheProduitsRecus).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Commande {
            get { return ResourceManager.GetString("Commande", resourceCulture); }
        }

        internal static string Description {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }

        internal static string Fermer {
            get { return ResourceManager.GetString("Fermer", resourceCulture); }
        }

        internal static string Fournisseur {
            get { return ResourceManager.GetString("Fournisseur", resourceCulture); }
        }

        internal static string Produit {
            get { return ResourceManager.GetString("Produit", resourceCulture); }
        }

        internal static string QteRecu {
            get { return ResourceManager.GetString("QteRecu", resourceCulture); }
        }

        internal static string Selectionner {
            get { return ResourceManager.GetString("Selectionner", resourceCulture); }
        }
    }
}
