namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Importer {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.Importer", typeof(Importer).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Annuler {
            get { return ResourceManager.GetString("Annuler", resourceCulture); }
        }

        internal static string Description {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }

        internal static string Ligne {
            get { return ResourceManager.GetString("Ligne", resourceCulture); }
        }

        internal static string NomImporter {
            get { return ResourceManager.GetString("NomImporter", resourceCulture); }
        }

        internal static string Produit {
            get { return ResourceManager.GetString("Produit", resourceCulture); }
        }

        internal static string QteComm {
            get { return ResourceManager.GetString("QteComm", resourceCulture); }
        }

        internal static string QteExp {
            get { return ResourceManager.GetString("QteExp", resourceCulture); }
        }

        internal static string QteRes {
            get { return ResourceManager.GetString("QteRes", resourceCulture); }
        }

        internal static string Statut {
            get { return ResourceManager.GetString("Statut", resourceCulture); }
        }

        internal static string UM {
            get { return ResourceManager.GetString("UM", resourceCulture); }
        }
    }
}
