namespace RENSATIX.Strings.en_CA {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ParametreCategorie {
        
        /// <summary>
        /// Cached once per class and shared by every property below; stays null until the first
        /// lookup reaches the ResourceManager getter.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, so every lookup follows the calling thread's CurrentUICulture until
        /// Culture is assigned.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParametreCategorie() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The null test and the assignment are not locked. Two threads on the first access
                // may each build a manager; the last write wins, and both read the same embedded
                // resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name exactly (namespace plus
                    // class name). If the class or namespace is renamed without the .resx, lookups
                    // throw MissingManifestResourceException at the first GetString.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENSATIX.Strings.en_CA.ParametreCategorie", typeof(ParametreCategorie).Assembly);
                    resourceMan = temp;
                }
                // Later calls return the same instance, so resource sets already loaded for a
                // culture are reused.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Null here means "no override", not "invariant culture".
            get {
                return resourceCulture;
            }
            set {
                // This is a static for the whole class, so setting it changes the language of
                // every screen reading these strings, on every thread. Setting it back to null
                // returns to per-thread CurrentUICulture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Marquette au format XXXXX pour le poids.
        /// </summary>
        internal static string AjusterMorceau {
            get {
                // The key is a literal and must match the .resx entry name exactly. If the key is
                // absent in the chosen culture and all its fallbacks, GetString returns null and
                // the label shows nothing.
                return ResourceManager.GetString("AjusterMorceau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Allocation.
        /// </summary>
        internal static string Allocation {
            get {
                // Lookups fall back from the specific culture to the neutral one, then to the
                // default resources, before returning null.
                return ResourceManager.GetString("Allocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Calculer selon le contenant pour les activations.
        /// </summary>
        internal static string CalculParBoite {
            get {
                return ResourceManager.GetString("CalculParBoite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Calc. profit net.
        /// </summary>
        internal static string CalculProfit {
            get {
                return ResourceManager.GetString("CalculProfit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégories.
        /// </summary>
        internal static string Categorie {
            get {
                // Same key name as in the other classes, but each class reads its own resource
                // file, so changing the text here does not change it elsewhere.
                return ResourceManager.GetString("Categorie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégories produits.
        /// </summary>
        internal static string CategorieProd {
            get {
                return ResourceManager.GetString("CategorieProd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégories prod Acomba.
        /// </summary>
        internal static string CatProdAcomba {
            get {
                return ResourceManager.GetString("CatProdAcomba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Décoration.
        /// </summary>
        internal static string Decoration {
            get {
                return ResourceManager.GetString("Decoration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description.
        /// </summary>
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description anglaise.
        /// </summary>
        internal static string DescriptionAn {
            get {
                return ResourceManager.GetString("DescriptionAn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrer.
        /// </summary>
        internal static string Enregistrer {
            get {
                return ResourceManager.GetString("Enregistrer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Esc cout %.
        /// </summary>
        internal static string Escompte {
            get {
                return ResourceManager.GetString("Escompte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est un service.
        /// </summary>
        internal static string EstUnSevice {
            // The property and key spelling must stay identical to the .resx name. Correcting one
            // without the other makes the lookup return null.
            get {
                return ResourceManager.GetString("EstUnSevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        internal static string Fermer {
            get {
                return ResourceManager.GetString("Fermer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Frais tr $.
        /// </summary>
        internal static string FraisTr {
            get {
                return ResourceManager.GetString("FraisTr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Incidence.
        /// </summary>
        internal static string Incidence {
            get {
                return ResourceManager.GetString("Incidence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inclure sans pose.
        /// </summary>
        internal static string InclureSansPose {
            get {
                return ResourceManager.GetString("InclureSansPose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Info #1.
        /// </summary>
        internal static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installation.
        /// </summary>
        internal static string Installation {
            get {
                return ResourceManager.GetString("Installation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non retournable.
        /// </summary>
        internal static string NonRetournable {
            get {
                return ResourceManager.GetString("NonRetournable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options.
        /// </summary>
        internal static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas d&apos;incidence.
        /// </summary>
        internal static string PasDincidence {
            get {
                return ResourceManager.GetString("PasDincidence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Profit %.
        /// </summary>
        internal static string Profit {
            get {
                return ResourceManager.GetString("Profit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Recréer le stock des produits retournables.
        /// </summary>
        internal static string RecreerStockRetour {
            get {
                return ResourceManager.GetString("RecreerStockRetour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stkage auto.
        /// </summary>
        internal static string StockAuto {
            get {
                return ResourceManager.GetString("StockAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taux min.
        /// </summary>
        internal static string TauxMin {
            get {
                return ResourceManager.GetString("TauxMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vider l&apos;écran.
        /// </summary>
        internal static string ViderEcran {
            get {
                return ResourceManager.GetString("ViderEcran", resourceCulture);
            }
        }
    }
}
