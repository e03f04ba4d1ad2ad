namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class HoraireAjout {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.HoraireAjout", typeof(HoraireAjout).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Au {
            get { return ResourceManager.GetString("Au", resourceCulture); }
        }

        internal static string Client {
            get { return ResourceManager.GetString("Client", resourceCulture); }
        }

        internal static string Commentaire {
            get { return ResourceManager.GetString("Commentaire", resourceCulture); }
        }

        internal static string CreerModifier {
            get { return ResourceManager.GetString("CreerModifier", resourceCulture); }
        }

        internal static string DateMultiple {
            get { return ResourceManager.GetString("DateMultiple", resourceCulture); }
        }

        internal static string DateSimple {
            get { return ResourceManager.GetString("DateSimple", resourceCulture); }
        }

        internal static string DimancheShort {
            get { return ResourceManager.GetString("DimancheShort", resourceCulture); }
        }

        internal static string JeudiShort {
            get { return ResourceManager.GetString("JeudiShort", resourceCulture); }
        }

        internal static string JoursAPartirDu {
            get { return ResourceManager.GetString("JoursAPartirDu", resourceCulture); }
        }

        internal static string LundiShort {
            get { return ResourceManager.GetString("LundiShort", resourceCulture); }
        }

        internal static string MardiShort {
            get { return ResourceManager.GetString("MardiShort", resourceCulture); }
        }

        internal static string MercrediShort {
            get { return ResourceManager.GetString("MercrediShort", resourceCulture); }
        }

        internal static string ModeLivraison {
            get { return ResourceManager.GetString("ModeLivraison", resourceCulture); }
        }

        internal static string Pendant {
            get { return ResourceManager.GetString("Pendant", resourceCulture); }
        }

        internal static string Reference {
            get { return ResourceManager.GetString("Reference", resourceCulture); }
        }

        internal static string SamediShort {
            get { return ResourceManager.GetString("SamediShort", resourceCulture); }
        }

        internal static string SemaineAPartirDu {
            get { return ResourceManager.GetString("SemaineAPartirDu", resourceCulture); }
        }

        internal static string TempsReserve {
            get { return ResourceManager.GetString("TempsReserve", resourceCulture); }
        }

        internal static string TousLes {
            get { return ResourceManager.GetString("TousLes", resourceCulture); }
        }

        internal static string Type {
            get { return ResourceManager.GetString("Type", resourceCulture); }
        }

        internal static string Vendeur {
            get { return ResourceManager.GetString("Vendeur", resourceCulture); }
        }

        internal static string VendrediShort {
            get { return ResourceManager.GetString("VendrediShort", resourceCulture); }
        }
    }
}
