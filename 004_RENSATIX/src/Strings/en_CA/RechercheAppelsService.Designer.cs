namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RechercheAppelsService {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.RechercheAppelsService", typeof(RechercheAppelsService).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Client {
            get { return ResourceManager.GetString("Client", resourceCulture); }
        }

        internal static string Fermer {
            get { return ResourceManager.GetString("Fermer", resourceCulture); }
        }

        internal static string NePasAppelFerme {
            get { return ResourceManager.GetString("NePasAppelFerme", resourceCulture); }
        }

        internal static string NoClient {
            get { return ResourceManager.GetString("NoClient", resourceCulture); }
        }

        internal static string NomAdresse {
            get { return ResourceManager.GetString("NomAdresse", resourceCulture); }
        }

        internal static string Numero {
            get { return ResourceManager.GetString("Numero", resourceCulture); }
        }

        internal static string RechercheAppelService {
            get { return ResourceManager.GetString("RechercheAppelService", resourceCulture); }
        }

        internal static string Reference {
            get { return ResourceManager.GetString("Reference", resourceCulture); }
        }

        internal static string Representant {
            get { return ResourceManager.GetString("Representant", resourceCulture); }
        }

        internal static string Selectionner {
            get { return ResourceManager.GetString("Selectionner", resourceCulture); }
        }

        internal static string ViderEcran {
            get { return ResourceManager.GetString("ViderEcran", resourceCulture); }
        }
    }
}
