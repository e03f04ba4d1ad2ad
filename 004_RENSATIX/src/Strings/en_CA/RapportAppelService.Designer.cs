namespace RENSATIX.Strings.en_CA {
    /// <summary>
    ///     Classe de ressource fortement typée, destinée, entre autres, à  la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RapportAppelService {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RapportAppelService() {
        }
        
        /// <summary>
        ///     Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.RapportAppelService", typeof(RapportAppelService).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///     Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///     les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Annuler {
            get {
                return ResourceManager.GetString("Annuler", resourceCulture);
            }
        }
        
        internal static string Au {
            get {
                return ResourceManager.GetString("Au", resourceCulture);
            }
        }
        
        internal static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string Du {
            get {
                return ResourceManager.GetString("Du", resourceCulture);
            }
        }
        
        internal static string Ecran {
            get {
                return ResourceManager.GetString("Ecran", resourceCulture);
            }
        }
        
        internal static string EnAttente {
            get {
                return ResourceManager.GetString("EnAttente", resourceCulture);
            }
        }
        
        internal static string Ferme {
            get {
                return ResourceManager.GetString("Ferme", resourceCulture);
            }
        }
        
        internal static string FichierPdf {
            get {
                return ResourceManager.GetString("FichierPdf", resourceCulture);
            }
        }
        
        internal static string FS {
            get {
                return ResourceManager.GetString("FS", resourceCulture);
            }
        }
        
        internal static string Graphique {
            get {
                return ResourceManager.GetString("Graphique", resourceCulture);
            }
        }
        
        internal static string ImpressionFacture {
            get {
                return ResourceManager.GetString("ImpressionFacture", resourceCulture);
            }
        }
        
        internal static string Imprimante {
            get {
                return ResourceManager.GetString("Imprimante", resourceCulture);
            }
        }
        
        internal static string ListeImprimante {
            get {
                return ResourceManager.GetString("ListeImprimante", resourceCulture);
            }
        }
        
        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        internal static string Ouvert {
            get {
                return ResourceManager.GetString("Ouvert", resourceCulture);
            }
        }
        
        internal static string Rapport {
            get {
                return ResourceManager.GetString("Rapport", resourceCulture);
            }
        }
        
        internal static string Sortie {
            get {
                return ResourceManager.GetString("Sortie", resourceCulture);
            }
        }
        
        internal static string Statut {
            get {
                return ResourceManager.GetString("Statut", resourceCulture);
            }
        }
        
        internal static string Tableur {
            get {
                return ResourceManager.GetString("Tableur", resourceCulture);
            }
        }
        
        internal static string Tous {
            get {
                return ResourceManager.GetString("Tous", resourceCulture);
            }
        }
        
        internal static string TypeAppel {
            get {
                return ResourceManager.GetString("TypeAppel", resourceCulture);
            }
        }
    }
}
