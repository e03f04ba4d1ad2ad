namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ListeMouvementInventaire {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ListeMouvementInventaire", typeof(ListeMouvementInventaire).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ActionPosee {
            get { return ResourceManager.GetString("ActionPosee", resourceCulture); }
        }

        internal static string AfficherLes {
            get { return ResourceManager.GetString("AfficherLes", resourceCulture); }
        }

        internal static string Cout {
            get { return ResourceManager.GetString("Cout", resourceCulture); }
        }

        internal static string Date {
            get { return ResourceManager.GetString("Date", resourceCulture); }
        }

        internal static string DerniersMois {
            get { return ResourceManager.GetString("DerniersMois", resourceCulture); }
        }

        internal static string EnCommande {
            get { return ResourceManager.GetString("EnCommande", resourceCulture); }
        }

        internal static string EnMain {
            get { return ResourceManager.GetString("EnMain", resourceCulture); }
        }

        internal static string Fermer {
            get { return ResourceManager.GetString("Fermer", resourceCulture); }
        }

        internal static string Imprimer {
            get { return ResourceManager.GetString("Imprimer", resourceCulture); }
        }

        internal static string Legende {
            get { return ResourceManager.GetString("Legende", resourceCulture); }
        }

        internal static string ListeRoulementInventaire {
            get { return ResourceManager.GetString("ListeRoulementInventaire", resourceCulture); }
        }

        internal static string Provenance {
            get { return ResourceManager.GetString("Provenance", resourceCulture); }
        }

        internal static string Reserve {
            get { return ResourceManager.GetString("Reserve", resourceCulture); }
        }

        internal static string Succursale {
            get { return ResourceManager.GetString("Succursale", resourceCulture); }
        }

        internal static string Succursales {
            get { return ResourceManager.GetString("Succursales", resourceCulture); }
        }

        internal static string Transaction {
            get { return ResourceManager.GetString("Transaction", resourceCulture); }
        }

        internal static string Usager {
            get { return ResourceManager.GetString("Usager", resourceCulture); }
        }

        internal static string ValeurModifiee {
            get { return ResourceManager.GetString("ValeurModifiee", resourceCulture); }
        }

        internal static string ViderEcran {
            get { return ResourceManager.GetString("ViderEcran", resourceCulture); }
        }
    }
}
