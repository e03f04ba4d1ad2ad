namespace RENSATIX.Strings.en_CA {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ListeAssignations {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ListeAssignations", typeof(ListeAssignations).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Commentaire {
            get { return ResourceManager.GetString("Commentaire", resourceCulture); }
        }

        internal static string DateAssignation {
            get { return ResourceManager.GetString("DateAssignation", resourceCulture); }
        }

        internal static string FS {
            get { return ResourceManager.GetString("FS", resourceCulture); }
        }

        internal static string Fermer {
            get { return ResourceManager.GetString("Fermer", resourceCulture); }
        }

        internal static string Imprimer {
            get { return ResourceManager.GetString("Imprimer", resourceCulture); }
        }

        internal static string ListeAssignation {
            get { return ResourceManager.GetString("ListeAssignation", resourceCulture); }
        }

        internal static string Livraison {
            get { return ResourceManager.GetString("Livraison", resourceCulture); }
        }

        internal static string ModeLiv {
            get { return ResourceManager.GetString("ModeLiv", resourceCulture); }
        }

        internal static string ModifieLe {
            get { return ResourceManager.GetString("ModifieLe", resourceCulture); }
        }

        internal static string Selectionner {
            get { return ResourceManager.GetString("Selectionner", resourceCulture); }
        }

        internal static string Statut {
            get { return ResourceManager.GetString("Statut", resourceCulture); }
        }

        internal static string TempsRes {
            get { return ResourceManager.GetString("TempsRes", resourceCulture); }
        }
    }
}
