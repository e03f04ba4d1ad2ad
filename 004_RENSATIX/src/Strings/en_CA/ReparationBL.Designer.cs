namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ReparationBL {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ReparationBL", typeof(ReparationBL).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string BLReparation {
            get { return ResourceManager.GetString("BLReparation", resourceCulture); }
        }

        internal static string Deduire {
            get { return ResourceManager.GetString("Deduire", resourceCulture); }
        }

        internal static string DeduireInventaire {
            get { return ResourceManager.GetString("DeduireInventaire", resourceCulture); }
        }

        internal static string Description {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }

        internal static string Details {
            get { return ResourceManager.GetString("Details", resourceCulture); }
        }

        internal static string Enregistrer {
            get { return ResourceManager.GetString("Enregistrer", resourceCulture); }
        }

        internal static string Fermer {
            get { return ResourceManager.GetString("Fermer", resourceCulture); }
        }

        internal static string FournisseurService {
            get { return ResourceManager.GetString("FournisseurService", resourceCulture); }
        }

        internal static string Imprimper {
            get { return ResourceManager.GetString("Imprimper", resourceCulture); }
        }

        internal static string LierHoraire {
            get { return ResourceManager.GetString("LierHoraire", resourceCulture); }
        }

        internal static string NoAppelService {
            get { return ResourceManager.GetString("NoAppelService", resourceCulture); }
        }

        internal static string NoReparation {
            get { return ResourceManager.GetString("NoReparation", resourceCulture); }
        }

        internal static string NomAdresseLivraison {
            get { return ResourceManager.GetString("NomAdresseLivraison", resourceCulture); }
        }

        internal static string Produit {
            get { return ResourceManager.GetString("Produit", resourceCulture); }
        }

        internal static string Qte {
            get { return ResourceManager.GetString("Qte", resourceCulture); }
        }

        internal static string Stock {
            get { return ResourceManager.GetString("Stock", resourceCulture); }
        }

        internal static string Succ {
            get { return ResourceManager.GetString("Succ", resourceCulture); }
        }

        internal static string UM {
            get { return ResourceManager.GetString("UM", resourceCulture); }
        }

        internal static string ViderEcran {
            get { return ResourceManager.GetString("ViderEcran", resourceCulture); }
        }
    }
}
