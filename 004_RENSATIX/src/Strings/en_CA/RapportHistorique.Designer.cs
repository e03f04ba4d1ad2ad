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
    internal class RapportHistorique {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RapportHistorique() {
        }
        
        /// <summary>
        ///     Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.RapportHistorique", typeof(RapportHistorique).Assembly);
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
        
        internal static string ActionPosee {
            get {
                return ResourceManager.GetString("ActionPosee", resourceCulture);
            }
        }
        
        internal static string Apres {
            get {
                return ResourceManager.GetString("Apres", resourceCulture);
            }
        }
        
        internal static string Au {
            get {
                return ResourceManager.GetString("Au", resourceCulture);
            }
        }
        
        internal static string Avant {
            get {
                return ResourceManager.GetString("Avant", resourceCulture);
            }
        }
        
        internal static string Commentaire {
            get {
                return ResourceManager.GetString("Commentaire", resourceCulture);
            }
        }
        
        internal static string Cout {
            get {
                return ResourceManager.GetString("Cout", resourceCulture);
            }
        }
        
        internal static string Cree {
            get {
                return ResourceManager.GetString("Cree", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string DateMouv {
            get {
                return ResourceManager.GetString("DateMouv", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        internal static string Detruit {
            get {
                return ResourceManager.GetString("Detruit", resourceCulture);
            }
        }
        
        internal static string Du {
            get {
                return ResourceManager.GetString("Du", resourceCulture);
            }
        }
        
        internal static string EnComm {
            get {
                return ResourceManager.GetString("EnComm", resourceCulture);
            }
        }
        
        internal static string EnMain {
            get {
                return ResourceManager.GetString("EnMain", resourceCulture);
            }
        }
        
        internal static string Femer {
            get {
                return ResourceManager.GetString("Femer", resourceCulture);
            }
        }
        
        internal static string GenererHisto {
            get {
                return ResourceManager.GetString("GenererHisto", resourceCulture);
            }
        }
        
        internal static string Historiqe {
            get {
                return ResourceManager.GetString("Historiqe", resourceCulture);
            }
        }
        
        internal static string Imprimer {
            get {
                return ResourceManager.GetString("Imprimer", resourceCulture);
            }
        }
        
        internal static string Inventaire {
            get {
                return ResourceManager.GetString("Inventaire", resourceCulture);
            }
        }
        
        internal static string Legende {
            get {
                return ResourceManager.GetString("Legende", resourceCulture);
            }
        }
        
        internal static string Ligne {
            get {
                return ResourceManager.GetString("Ligne", resourceCulture);
            }
        }
        
        internal static string Modifie {
            get {
                return ResourceManager.GetString("Modifie", resourceCulture);
            }
        }
        
        internal static string Produit {
            get {
                return ResourceManager.GetString("Produit", resourceCulture);
            }
        }
        
        internal static string ProduitStock {
            get {
                return ResourceManager.GetString("ProduitStock", resourceCulture);
            }
        }
        
        internal static string Provenance {
            get {
                return ResourceManager.GetString("Provenance", resourceCulture);
            }
        }
        
        internal static string Ref {
            get {
                return ResourceManager.GetString("Ref", resourceCulture);
            }
        }
        
        internal static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }
        
        internal static string Reserve {
            get {
                return ResourceManager.GetString("Reserve", resourceCulture);
            }
        }
        
        internal static string Stock {
            get {
                return ResourceManager.GetString("Stock", resourceCulture);
            }
        }
        
        internal static string Succ {
            get {
                return ResourceManager.GetString("Succ", resourceCulture);
            }
        }
        
        internal static string Succursale {
            get {
                return ResourceManager.GetString("Succursale", resourceCulture);
            }
        }
        
        internal static string Transactions {
            get {
                return ResourceManager.GetString("Transactions", resourceCulture);
            }
        }
        
        internal static string Usager {
            get {
                return ResourceManager.GetString("Usager", resourceCulture);
            }
        }
        
        internal static string ValeurModifie {
            get {
                return ResourceManager.GetString("ValeurModifie", resourceCulture);
            }
        }
        
        internal static string ViderEcran {
            get {
                return ResourceManager.GetString("ViderEcran", resourceCulture);
            }
        }
    }
}
